/*
 * Extends the advanced search base control with an academic-period filter and fills its result
 * grid with offered academic programs for that period. The overridden hooks assign the store id,
 * place a local combo of active periods in the criteria form, send its value as the
 * PeriodoAcademico parameter and define Id, Codigo and Nombre grid columns. On each grid refresh
 * that parameter is parsed into ProgramaAcademicoVigenteCriteria and validated. Valid criteria
 * bind the matching programs; invalid criteria show the broken rules as an alert.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.ConfiguracionSistema.BL;


namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [ToolboxData("<{0}:wccBuscadorProgramaAcademicoOfertados runat=server></{0}:wccBuscadorProgramaAcademicoOfertados>")]
    public class wccBuscadorProgramaAcademicoOfertados : wccBuscadorAvanzadoBase
    {
        /// <summary>
        /// The combo and its store are created with the control and shared across the hooks; the
        /// store's ID, reader and data are each set by a different hook.
        /// </summary>
        ComboBox cbbPeriodosAcademicos = new ComboBox();
        Store stoPeriodosAcademicos = new Store();

        /// <summary>
        /// Componentes extra para el criterio de busqueda
        /// </summary>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            //Periodo Academico srop
            JsonReader jrStoreResponsable = new JsonReader { IDProperty = "Id" };
            jrStoreResponsable.Fields.Add(new RecordField("Id"));
            jrStoreResponsable.Fields.Add(new RecordField("Nombre"));

            stoPeriodosAcademicos.Reader.Add(jrStoreResponsable);
            this.Controls.Add(stoPeriodosAcademicos);

            // A clear-icon trigger is attached with HideTrigger set, so it starts hidden.
            Ext.Net.FieldTrigger trigger1Responsable = new Ext.Net.FieldTrigger { Icon = Ext.Net.TriggerIcon.Clear, HideTrigger = true };
            cbbPeriodosAcademicos.Triggers.Add(trigger1Responsable);

            cbbPeriodosAcademicos.FieldLabel = Textos.PeriodoAcademicoVigente;
            cbbPeriodosAcademicos.AnchorHorizontal = "95%";
            cbbPeriodosAcademicos.EmptyText = Textos.EmptyText;
            cbbPeriodosAcademicos.DisplayField = "Nombre";
            cbbPeriodosAcademicos.ValueField = "Id";
            cbbPeriodosAcademicos.ForceSelection = true;
            cbbPeriodosAcademicos.TriggerAction = TriggerAction.All;
            cbbPeriodosAcademicos.Mode = Ext.Net.DataLoadMode.Local;
            cbbPeriodosAcademicos.SelectOnFocus = true;
            cbbPeriodosAcademicos.TypeAhead = true;
            cbbPeriodosAcademicos.ItemSelector = ComboItemSelector;
            cbbPeriodosAcademicos.Template.Html = ComboTemplateHtml;
            // StoreID copies the store's ID as it is when this method runs, so the id from
            // ClienteDefinicionIds must already be assigned for the combo to reference it.
            cbbPeriodosAcademicos.StoreID = stoPeriodosAcademicos.ID;
            // Value mode emits the property path as a quoted string; it links the combo to
            // ProgramaAcademicoVigenteCriteria.PeriodoAcademicoId.
            cbbPeriodosAcademicos.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoVigenteCriteria.PeriodoAcademicoId", ParameterMode.Value));


            //Contenedor
            Ext.Net.Panel pResponsable1 = new Ext.Net.Panel
            {
                Border = false,
                Layout = LayoutType.Column.ToString(),
                Height = Unit.Pixel(30)
            };

            // The outer column-layout panel, fixed at 30 px high, holds one form-layout panel
            // taking half the width, so the combo and its 95 px label fill the left half of the
            // row.
            Ext.Net.Panel pResponsable0 = new Ext.Net.Panel
            {
                Border = false,
                Layout = LayoutType.Form.ToString(),
                ColumnWidth = 0.5,
                LabelWidth = 95
            };

            pResponsable0.Add(this.cbbPeriodosAcademicos);

            pResponsable1.Add(pResponsable0);

            contenedor.Items.Add(pResponsable1);
        }

        /// <summary>
        /// Añadiendo Parametros extras que se enviaran a la data 
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            // The name PeriodoAcademico must match the key read from e.Parameters in
            // StoreGrid_RefreshData.
            extraParams.Add(new StoreParametros { Item = this.cbbPeriodosAcademicos, Parametro = "PeriodoAcademico" });
        }

        public override void ClienteDefinicionIds()
        {
            this.stoPeriodosAcademicos.ID = this.setID(UtilidadesGenerales.GetName(() => stoPeriodosAcademicos));
        }

        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
           
            // Id is flagged as the identifier property and kept hidden, while Codigo is explicitly
            // visible at width 100.
            columnas.Add(
                    new BusquedaAvanzadaColumn 
                    { 
                        NombrePropiedad = "Id", 
                        EsPropiedadIdentificador = true, 
                        Etiqueta = Textos.Id, 
                        EsVisible = false 
                    }
                );
            

            columnas.Add(
                new BusquedaAvanzadaColumn 
                { 
                    NombrePropiedad = "Codigo", 
                    Etiqueta=Textos.Codigo,
                    EsVisible = true,
                    AnchoColumna = 100
                }
            );

            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Nombre", Etiqueta = Textos.Nombre, AnchoColumna = 250 });
        }

        
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // Validation rules come from ProgramaAcademicoVigenteCriteria, the same type checked
            // with IsValid on refresh.
            manejadorValidaciones.GenerarValidaciones(typeof(ProgramaAcademicoVigenteCriteria));

            // Titles fall back to resource texts only when null or empty, but Width and Height
            // below are always overwritten with 400 and 350.
            this.Title = string.IsNullOrEmpty(this.Title) ? Titulos.ComponentesEducativos : this.Title;
            this.TitleGridResultados = string.IsNullOrEmpty(this.TitleGridResultados) ?
                Titulos.ResultadosBusqueda : this.TitleGridResultados;

            this.Width = 400;
            this.Height = 350;

            // The combo's options are the active academic periods, bound on the server when this
            // hook runs.
            stoPeriodosAcademicos.DataSource = PeriodoAcademicoList.GetPeriodosAcademicosActivos();
            stoPeriodosAcademicos.DataBind();

            EventStoreRefreshData += StoreGrid_RefreshData;
        }

        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            ProgramaAcademicoVigenteCriteria criteria = ProgramaAcademicoVigenteCriteria.New();

            int startIndex = e.Start != -1 ? e.Start : 0;

            Int32 periodoAcademico = 0;
            // A missing or non-numeric value leaves periodoAcademico at 0; an empty combo sending
            // "" gives PeriodoAcademicoId 0, which is then judged by IsValid.
            Int32.TryParse(e.Parameters["PeriodoAcademico"], out periodoAcademico);
            criteria.PeriodoAcademicoId = periodoAcademico;
            
            if (criteria.IsValid)
            {              

                var result = ProgramaOfertadoEtiquetaPeriodoList.Get(criteria);

                // e.Total comes from TotalResultSetCount rather than result.Count; the grid binds
                // even when empty, and an informative message follows when no rows come back.
                e.Total = result.TotalResultSetCount;
                this.DataSource = result;
                this.DataBind();

                if (result.Count == 0)
                {
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
                }
            }
            else
            {
                // Invalid criteria bind nothing and show the broken rules text as an alert.
                Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta", criteria.BrokenRulesCollection.ToString());
            }
        }
    }
}
