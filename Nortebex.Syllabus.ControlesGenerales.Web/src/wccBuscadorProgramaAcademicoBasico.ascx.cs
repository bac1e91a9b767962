/*
 * Provides a basic lookup for offered academic programs. It shows a required code field, a
 * disabled name field, and five hidden fields. The hidden fields hold the program Id, ModalidadId,
 * UnidadAcademicaId, NivelAcademicoId and AreaFormacionId. A search builds a criteria object from
 * the typed code, validates it, fetches the program and passes it to setValue. setValue raises a
 * before-select event whose handlers can cancel the selection; otherwise it fills the fields and
 * raises the select-item event. Loading by id, through setValue(int) or setDataAvanzado, takes the
 * same path with a criteria object that has only its Id set.
 */
using Ext.Net;
using System;
using System.Collections.Generic;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [System.Web.UI.ToolboxData("<{0}:wccBuscadorProgramaAcademicoBasico runat=server></{0}:wccBuscadorProgramaAcademicoBasico>")]
    public class wccBuscadorProgramaAcademicoBasico : wccBuscadorBasicaBase
    {
        #region Cliente

        //Datos Ocultos
        Ext.Net.Hidden hddIdentificador = new Ext.Net.Hidden();
        Ext.Net.Hidden hddModalidadId = new Ext.Net.Hidden();
        Ext.Net.Hidden hddUnidadAcademicaId = new Ext.Net.Hidden();
        Ext.Net.Hidden hddNivelAcademicoId = new Ext.Net.Hidden();
        Ext.Net.Hidden hddAreaFormacionId = new Ext.Net.Hidden();

        //Busquedas
        Ext.Net.TextField txfCodigo = new Ext.Net.TextField();
        Ext.Net.TextField txfProgramaAcademico = new Ext.Net.TextField();

        //Paneles
        Ext.Net.Panel pnlCodigo = new Ext.Net.Panel();
        Ext.Net.Panel pnlNombre = new Ext.Net.Panel();

        public void setValue(int ProgramaAcademicoId)
        {
            // Only Id is set on the criteria, so Get looks the program up by id alone.
            ProgramaAcademicoBasicoCriteria pabc = ProgramaAcademicoBasicoCriteria.New();
            pabc.Id = ProgramaAcademicoId;
            ProgramaAcademicoOfertadoSimpleInfo pai = ProgramaAcademicoOfertadoSimpleInfo.Get(pabc);

            this.setValue(pai);
        }

        private System.Nullable<int> periodoAcademicoId;
        public System.Nullable<int> PeriodoAcademicoId
        {
            get { return periodoAcademicoId; }
            set { periodoAcademicoId = value; }
        }

        /// <summary>
        /// A program counts as found only when it is not null and its Id is above zero. For
        /// example, a program with Id 0 leaves the fields alone and raises the select-item event
        /// with Encontrado false.
        /// </summary>
        public void setValue(ProgramaAcademicoOfertadoSimpleInfo programaAcademico)
        {
            BusquedaBasicaBaseArgs busquedaBasica = new BusquedaBasicaBaseArgs();
            busquedaBasica.Encontrado = false;

            if (programaAcademico != null)
            {
                if (programaAcademico.Id > 0)
                {
                    BeforeSelectItemDataArgs args = new BeforeSelectItemDataArgs { Item = programaAcademico };
                    // Handlers receive the program before any field changes. If one of them sets
                    // Continua to false, the method returns at once: no field is written and no
                    // select-item event is raised.
                    OnEventBeforeSelectItemDataHandler(this, args);

                    if (!args.Continua)
                        return;

                    //data Item
                    this.hddIdentificador.Text = programaAcademico.Id.ToString();

                    // The four related ids are kept in hidden fields only, and
                    // ClienteMappingColumnasControles maps each one under its property name.
                    this.hddModalidadId.Text = programaAcademico.ModalidadId.ToString();
                    this.hddUnidadAcademicaId.Text = programaAcademico.UnidadAcademicaId.ToString();
                    this.hddNivelAcademicoId.Text = programaAcademico.NivelAcademicoId.ToString();
                    this.hddAreaFormacionId.Text = programaAcademico.AreaFormacionId.ToString();

                    //data basica Item
                    this.txfCodigo.Text = programaAcademico.Codigo;
                    this.txfProgramaAcademico.Text = programaAcademico.Nombre;


                    busquedaBasica.Item = programaAcademico;
                    busquedaBasica.Encontrado = true;

                }
            }

            OnEventSelectItemDataHandler(this, busquedaBasica);
        }

        public override void ClienteCriteriaControles(Panel contenedor)
        {
            // The code panel is fixed at 110 px. The name panel's ColumnWidth of 0.99 gives it 99%
            // of the remaining width in the column layout.
            contenedor.Layout = "Column";

            txfCodigo.EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.Codigo;
            this.txfCodigo.HideLabel = true;
            this.txfCodigo.AllowBlank = false;
            // typeof(...).Name gives the class name, so the value reads
            // "ProgramaAcademicoOfertadoIdCodCriteria.Codigo". This is the same class whose
            // validations ClienteConfiguracionInicial generates.
            this.txfCodigo.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", typeof(ProgramaAcademicoOfertadoIdCodCriteria).Name, "Codigo"), ParameterMode.Value));

            // The name is shown only, never typed; setValue fills it from the selected program.
            this.txfProgramaAcademico.Disabled = true;
            txfProgramaAcademico.EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.Nombre;
            this.txfProgramaAcademico.HideLabel = true;

            //configuracion paneles codigo
            pnlCodigo.Layout = "Form";
            pnlCodigo.Height = 30;
            pnlCodigo.Width = 110;
            pnlCodigo.Border = false;
            pnlCodigo.BodyStyle = this.BodyStyle;
            txfCodigo.AnchorHorizontal = "95%";

            pnlNombre.Layout = "Form";
            pnlNombre.ColumnWidth = 0.99;
            pnlNombre.Border = false;
            pnlNombre.BodyStyle = this.BodyStyle;
            txfProgramaAcademico.AnchorHorizontal = "95%";

            pnlCodigo.Add(this.txfCodigo);
            pnlNombre.Add(this.txfProgramaAcademico);

            //contenedor
            contenedor.Items.Add(pnlCodigo);
            contenedor.Items.Add(pnlNombre);
            contenedor.Items.Add(hddIdentificador);
            contenedor.Items.Add(hddModalidadId);
            contenedor.Items.Add(hddUnidadAcademicaId);
            contenedor.Items.Add(hddNivelAcademicoId);
            contenedor.Items.Add(hddAreaFormacionId);


        }

        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            // The code is sent under the key "Codigo", which BotonBuscar_Click reads back from
            // e.ExtraParams.
            extraParams.Add(new BusquedaParametros { Item = this.txfCodigo, Parametro = "Codigo" });
        }

        public override void ClienteDefinicionIds()
        {
            // Ids are set for the five hidden fields, two text fields and two panels, which are
            // all the controls ClienteCriteriaControles adds.
            hddIdentificador.ID = setID(UtilidadesGenerales.GetName(() => hddIdentificador));
            hddModalidadId.ID = setID(UtilidadesGenerales.GetName(() => hddModalidadId));
            hddUnidadAcademicaId.ID = setID(UtilidadesGenerales.GetName(() => hddUnidadAcademicaId));
            hddNivelAcademicoId.ID = setID(UtilidadesGenerales.GetName(() => hddNivelAcademicoId));
            hddAreaFormacionId.ID = setID(UtilidadesGenerales.GetName(() => hddAreaFormacionId));
            
            txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));
            txfProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => txfProgramaAcademico));
            //paneles
            pnlCodigo.ID = setID(UtilidadesGenerales.GetName(() => pnlCodigo));
            pnlNombre.ID = setID(UtilidadesGenerales.GetName(() => pnlNombre));

        }

        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {
            // Id and the four related ids map to hidden fields. Codigo and Nombre map straight
            // onto the visible fields.
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Id", Item = hddIdentificador });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = txfCodigo });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = txfProgramaAcademico });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "ModalidadId", Item = hddModalidadId });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "UnidadAcademicaId", Item = hddUnidadAcademicaId });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "NivelAcademicoId", Item = hddNivelAcademicoId });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "AreaFormacionId", Item = hddAreaFormacionId });

        }

        public override void ClienteConfiguracionInicial(Nortebex.Syllabus.Framework.Web.UI.ManejadorValidaciones manejadorValidaciones)
        {
            // A label already set is kept. The resource text fills it only when it is null or
            // empty, and the label column is fixed at 120 px.
            this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? Nortebex.Syllabus.Recursos.Web.Textos.ProgramaAcademicoOfertado : this.FieldLabel;
            this.LabelWidth = 120;

            this.EventBuscarClickHandler += new BuscarClickHandler(BotonBuscar_Click);
            // Validations come from ProgramaAcademicoOfertadoIdCodCriteria, which is the class
            // named in the code field's PropiedadObjeto config.
            manejadorValidaciones.GenerarValidaciones(typeof(ProgramaAcademicoOfertadoIdCodCriteria));

        }

        public override void setDataAvanzado(int id, Dictionary<string, string> data)
        {
            // The data dictionary is not read here; only the id is used, and it is reloaded
            // through setValue(int).
            this.setValue(Convert.ToInt32(id));

        }

        public override void BotonBuscar_Click(object sender, Ext.Net.DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {
            ProgramaAcademicoBasicoCriteria criteria = ProgramaAcademicoBasicoCriteria.New();
            criteria.Codigo = e.ExtraParams["Codigo"].ToString();

            // IsValid reflects the criteria's business rules for the code just set. When it fails,
            // the broken rules are shown as an alert and the fields are not reset.
            if (criteria.IsValid == true)
            {
                ProgramaAcademicoOfertadoSimpleInfo item = ProgramaAcademicoOfertadoSimpleInfo.Get(criteria);

                if (item != null)
                {

                    // Both null and a non-positive Id fall through to the reset below.
                    if (item.Id > 0)
                    {
                        this.setValue(item);
                        eBasica.Encontrado = true;
                        eBasica.Item = item;
                        // Returning here skips the reset and the "no data" message that follow.
                        return;
                    }
                }

                // This is reached for a valid code with no usable program: the fields are cleared
                // and an informative message is shown on the client.
                this.Reset();
                Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Nortebex.Syllabus.Recursos.Web.Mensajes.NoExisteDatosBusqueda);
            }
            else
            {
                Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta", criteria.BrokenRulesCollection.ToString());
            }

        }

        #endregion
    }
}
