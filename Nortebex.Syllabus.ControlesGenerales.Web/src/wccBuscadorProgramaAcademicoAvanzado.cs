/*
 * Advanced search control for academic programs, built on Ext.Net. It lays out filter fields for
 * academic unit, academic level, modality, code and name, and fills their lookup stores on the
 * server. It also defines the result grid columns. When the grid refreshes, it rebuilds a
 * ProgramaAcademicoListCriteria from the posted parameters and binds one page of
 * ProgramaAcademicoList results. The base class invokes the overridden methods. The parameter
 * names registered in ClienteCriteriaParametros are the same keys StoreGrid_RefreshData reads
 * back, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Nortebex.Syllabus.Nucleo.BL;
using ModalidadEstudioLookup = Nortebex.Syllabus.Nucleo.BL.ModalidadEstudioLookup;
using NivelAcademicoLookup = Nortebex.Syllabus.Nucleo.BL.NivelAcademicoLookup;
using UnidadAcademicaLookup = Nortebex.Syllabus.Nucleo.BL.UnidadAcademicaLookup;
using Util = Nortebex.Syllabus.Framework.Web.UI.Util;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Markup the designer emits when the control is dropped onto a page, using the registered tag
    /// prefix in place of {0}.
    /// </summary>
    [ToolboxData("<{0}:wccBuscadorProgramaAcademicoAvanzado runat=server></{0}:wccBuscadorProgramaAcademicoAvanzado>")]
    public class wccBuscadorProgramaAcademicoAvanzado : wccBuscadorAvanzadoBase
    {
        #region Global

        /// <summary>
        /// Built from ProgramaAcademicoListCriteria in ClienteConfiguracionInicial and then added
        /// to Controls there.
        /// </summary>
        private readonly ManejadorValidaciones GenerarValidaciones = new ManejadorValidaciones();
        private readonly ComboBox cbbModalidad = new ComboBox();
        private readonly ComboBox cbbNivelAcademico = new ComboBox();
        private readonly ComboBox cbbUnidadAcademica = new ComboBox();
        private readonly TextField txfCodigo = new TextField();
        private readonly TextField txfNombe = new TextField();
        private readonly Panel pnlModalidad = new Panel();
        private readonly Panel pnlNivelAcademico = new Panel();
        private readonly Panel pnlSeparador = new Panel();
        private readonly Panel pnlNivelAcademicoModalidad = new Panel();
        private readonly Store stoModalidad = new Store();
        private readonly Store stoNivelAcademico = new Store();
        private readonly Store stoUnidadAcademica = new Store();
        private CompositeField cfdCodigoNombre = new CompositeField();

        #endregion

        #region Propiedades

        /// <summary>
        /// Copied into the criteria on every refresh. When true and a search returns no rows, an
        /// extra existence check runs before the no-data message.
        /// </summary>
        public bool Estructura { get; set; }

        #endregion Propiedades

        #region Abstractos

        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            #region UnidadAcademica

            // The store is added to Controls so it renders, while the combo only points at it
            // through StoreID. StoreID at the end of this block copies the store's ID as it stands
            // when this method runs, and ClienteDefinicionIds is what sets that ID.
            Controls.Add(stoUnidadAcademica);
            // This reader keeps the raw Id and Nombre names, so this combo displays Nombre and
            // submits Id. The level and modality readers rename them to Key and Value instead.
            var jrUnidadAcademica = new JsonReader {IDProperty = "Id"};
            jrUnidadAcademica.Fields.Add(new RecordField("Id"));
            jrUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            stoUnidadAcademica.Reader.Add(jrUnidadAcademica);
            cbbUnidadAcademica.FieldLabel = Recursos.Web.Textos.UnidadAcademica;
            cbbUnidadAcademica.AnchorHorizontal = "100%";
            cbbUnidadAcademica.EmptyText = Recursos.Web.Textos.EmptyText;
            cbbUnidadAcademica.DisplayField = "Nombre";
            cbbUnidadAcademica.ValueField = "Id";
            cbbUnidadAcademica.ForceSelection = true;
            cbbUnidadAcademica.TriggerAction = TriggerAction.All;
            // In local mode, typed text is filtered against rows already loaded in the store, with
            // no server query. TriggerAction All shows every row when the drop-down opens.
            cbbUnidadAcademica.Mode = DataLoadMode.Local;
            cbbUnidadAcademica.SelectOnFocus = true;
            cbbUnidadAcademica.TypeAhead = true;
            cbbUnidadAcademica.StoreID = stoUnidadAcademica.ID;
            // Tags the field with the criteria property it feeds, named on
            // ProgramaAcademicoListCriteria, the same type whose validations are generated in
            // ClienteConfiguracionInicial.
            cbbUnidadAcademica.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoListCriteria.UnidadAcademicaId", ParameterMode.Value));

            #endregion

            #region NivelAcademico

            Controls.Add(stoNivelAcademico);
            var jrNivelAcademico = new JsonReader {IDProperty = "Id"};
            // Maps the server's Id and Nombre onto Key and Value, which is why DisplayField and
            // ValueField below use those names.
            jrNivelAcademico.Fields.Add(new RecordField {Name = "Key", Mapping = "Id"});
            jrNivelAcademico.Fields.Add(new RecordField {Name = "Value", Mapping = "Nombre"});
            stoNivelAcademico.Reader.Add(jrNivelAcademico);
            cbbNivelAcademico.FieldLabel = Recursos.Web.Textos.NivelAcademico;
            cbbNivelAcademico.AnchorHorizontal = "100%";
            cbbNivelAcademico.EmptyText = Recursos.Web.Textos.EmptyText;
            cbbNivelAcademico.DisplayField = "Value";
            cbbNivelAcademico.ValueField = "Key";
            cbbNivelAcademico.ForceSelection = true;
            cbbNivelAcademico.TriggerAction = TriggerAction.All;
            cbbNivelAcademico.Mode = DataLoadMode.Local;
            cbbNivelAcademico.SelectOnFocus = true;
            cbbNivelAcademico.TypeAhead = true;
            cbbNivelAcademico.StoreID = stoNivelAcademico.ID;
            cbbNivelAcademico.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoListCriteria.NivelAcademicoId", ParameterMode.Value));
            // Adds a clear trigger, hidden at first. Triggers[0] refers to it only because it is
            // the first trigger added to this combo. The academic unit combo gets no such trigger.
            cbbNivelAcademico.Triggers.Add(new FieldTrigger());
            cbbNivelAcademico.Triggers[0].Icon = TriggerIcon.Clear;
            cbbNivelAcademico.Triggers[0].HideTrigger = true;
            // These handlers are client-side script functions referenced by name; they run in the
            // browser, not on the server.
            cbbNivelAcademico.Listeners.Select.Handler = "Syllabus.Js.Controles.ComboBox.ComboSelect(item,record,index);";
            cbbNivelAcademico.Listeners.BeforeQuery.Handler = "Syllabus.Js.Controles.ComboBox.BeforeQuery(queryEvent)";
            cbbNivelAcademico.Listeners.TriggerClick.Fn = "Sy.Controles.ComboBox.TriggerClick";

            #endregion

            #region Modalidad

            Controls.Add(stoModalidad);
            // Unlike the level reader, the record identity here comes from the mapped Key field
            // rather than Id.
            var jrModalidad = new JsonReader {IDProperty = "Key"};
            jrModalidad.Fields.Add(new RecordField {Name = "Key", Mapping = "Id"});
            jrModalidad.Fields.Add(new RecordField {Name = "Value", Mapping = "Nombre"});
            stoModalidad.Reader.Add(jrModalidad);
            cbbModalidad.FieldLabel = Recursos.Web.Textos.Modalidad;
            cbbModalidad.AnchorHorizontal = "100%";
            cbbModalidad.EmptyText = Recursos.Web.Textos.EmptyText;
            cbbModalidad.DisplayField = "Value";
            cbbModalidad.ValueField = "Key";
            cbbModalidad.ForceSelection = true;
            cbbModalidad.TriggerAction = TriggerAction.All;
            cbbModalidad.Mode = DataLoadMode.Local;
            cbbModalidad.SelectOnFocus = true;
            cbbModalidad.TypeAhead = true;
            cbbModalidad.StoreID = stoModalidad.ID;
            cbbModalidad.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoListCriteria.ModalidadId", ParameterMode.Value));
            cbbModalidad.Triggers.Add(new FieldTrigger());
            cbbModalidad.Triggers[0].Icon = TriggerIcon.Clear;
            cbbModalidad.Triggers[0].HideTrigger = true;
            cbbModalidad.Listeners.Select.Handler = "Syllabus.Js.Controles.ComboBox.ComboSelect(item,record,index);";
            cbbModalidad.Listeners.BeforeQuery.Handler = "Syllabus.Js.Controles.ComboBox.BeforeQuery(queryEvent)";
            cbbModalidad.Listeners.TriggerClick.Fn = "Sy.Controles.ComboBox.TriggerClick";

            #endregion

            #region Codigo y Nombre

            // Puts code (125 px) and name (275 px) on one row under a single label, so each inner
            // text field hides its own label and uses EmptyText as its hint.
            cfdCodigoNombre.AnchorHorizontal = "100%";
            cfdCodigoNombre.FieldLabel = Recursos.Web.Textos.ProgramaAcademico;
            txfCodigo.HideLabel = true;
            txfCodigo.EmptyText = Recursos.Web.Textos.Codigo;
            txfCodigo.Width = 125;
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoListCriteria.Codigo", ParameterMode.Value));
            txfNombe.HideLabel = true;
            txfNombe.EmptyText = Recursos.Web.Textos.Nombre;
            txfNombe.Width = 275;
            txfNombe.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoListCriteria.Nombre", ParameterMode.Value));
            cfdCodigoNombre.Items.Add(txfCodigo);
            cfdCodigoNombre.Items.Add(txfNombe);

            #endregion

            #region Layout Nivel Academico y Modalidad

            // The level and modality combos sit side by side in a column layout. Ext gives fixed
            // widths first and splits the rest by ColumnWidth. For example, with 830 px available
            // the 30 px separator leaves 800 px, so each half gets 400 px.
            pnlNivelAcademico.Layout = "Form";
            pnlNivelAcademico.Height = 26;
            pnlNivelAcademico.ColumnWidth = .5;
            pnlNivelAcademico.AnchorHorizontal = "95%";
            pnlNivelAcademico.Items.Add(cbbNivelAcademico);

            pnlModalidad.Layout = "Form";
            pnlModalidad.ColumnWidth = .5;
            pnlModalidad.Items.Add(cbbModalidad);
            // The modality label is narrower than the form's 120 px because it shares a row with
            // the level combo.
            pnlModalidad.LabelWidth = 70;

            pnlNivelAcademicoModalidad.Layout = "Column";
            pnlNivelAcademicoModalidad.Items.Add(pnlNivelAcademico);
            pnlSeparador.Width = 30;
            pnlNivelAcademicoModalidad.Items.Add(pnlSeparador);
            pnlNivelAcademicoModalidad.Items.Add(pnlModalidad);

            #endregion

            // Insertion order sets the vertical order: unit first, then the level/modality row,
            // then code and name.
            contenedor.Items.Add(cbbUnidadAcademica);
            contenedor.Items.Add(pnlNivelAcademicoModalidad);
            contenedor.Items.Add(cfdCodigoNombre);
            LabelWidth = 120;
        }

        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            // Each entry makes the grid store send the field's getValue() result under the given
            // name. StoreGrid_RefreshData reads exactly these five keys, so renaming one here
            // breaks that lookup.
            extraParams.Add(new StoreParametros { Item = cbbUnidadAcademica, Parametro = "UnidadAcademica", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros { Item = cbbNivelAcademico, Parametro = "NivelAcademico", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros { Item = cbbModalidad, Parametro = "Modalidad", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros { Item = txfCodigo, Parametro = "Codigo", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros { Item = txfNombe, Parametro = "Nombre", Metodo = "getValue()" });
        }

        public override void ClienteDefinicionIds()
        {
            // Every client ID comes from setID applied to what GetName returns for the field
            // lambda. These IDs include the store IDs that the combos copy into StoreID.
            cbbUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => cbbUnidadAcademica));
            cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbNivelAcademico));
            cbbModalidad.ID = setID(UtilidadesGenerales.GetName(() => cbbModalidad));
            cfdCodigoNombre.ID = setID(UtilidadesGenerales.GetName(() => cfdCodigoNombre));
            txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));
            txfNombe.ID = setID(UtilidadesGenerales.GetName(() => txfNombe));
            pnlSeparador.ID = setID(UtilidadesGenerales.GetName(() => pnlSeparador)); ;
            stoModalidad.ID = setID(UtilidadesGenerales.GetName(() => stoModalidad)); ;
            stoUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => stoUnidadAcademica));
            stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoNivelAcademico));
            pnlNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => pnlNivelAcademico));
            pnlNivelAcademicoModalidad.ID = setID(UtilidadesGenerales.GetName(() => pnlNivelAcademicoModalidad));
            pnlModalidad.ID = setID(UtilidadesGenerales.GetName(() => pnlModalidad));
        }

        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // Fifteen columns are registered, and only Codigo, Nombre, NombreModalidad,
            // NombreNivelAcademico and SistemaEstudioNombre are visible. Id is marked as the
            // identifier. Nombre auto-expands to take whatever width the fixed-width columns
            // leave.
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Id", EsPropiedadIdentificador = true, Etiqueta = Recursos.Web.Textos.Identificador, EsVisible = false, Tipo = RecordFieldType.Int, AnchoColumna = 200 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Codigo", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.Codigo, Tipo = RecordFieldType.String, EsVisible = true, AnchoColumna = 90 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Nombre", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.Nombre, EsVisible = true, Tipo = RecordFieldType.String, AutoExpandColumn = true });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "NombreModalidad", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.Modalidad, EsVisible = true, Tipo = RecordFieldType.String, AnchoColumna = 70 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "NombreNivelAcademico", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.NivelAcademico, EsVisible = true, Tipo = RecordFieldType.String, AnchoColumna = 90 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "SistemaEstudioNombre", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.SistemaEstudio, EsVisible = true, Tipo = RecordFieldType.String, AnchoColumna = 125 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "NombreUnidadAcademica", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.UnidadAcademica, EsVisible = false, Tipo = RecordFieldType.String, AnchoColumna = 200 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "AreaFormacionId", EsPropiedadIdentificador = false, EsVisible = false, Tipo = RecordFieldType.Int });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "TotalUnidadesAprobacion", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.UnidadesdeAprobacion, Tipo = RecordFieldType.Int, EsVisible = false, AnchoColumna = 140 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "FechaAprobacion", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.FechaCreacion, Tipo = RecordFieldType.Date, EsVisible = false, AnchoColumna =110 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "FechaCaducidad", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.FechaCaducidad, Tipo = RecordFieldType.Date, EsVisible = false, AnchoColumna = 110 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "ModalidadId", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.Modalidad, Tipo = RecordFieldType.Int, EsVisible = false, AnchoColumna = 110 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "NivelAcademicoId", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.NivelAcademico, Tipo = RecordFieldType.Int, EsVisible = false, AnchoColumna = 110 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "UnidadAcademicaId", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.UnidadAcademica, Tipo = RecordFieldType.Int, EsVisible = false, AnchoColumna = 110 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "NumeroPeriodo", EsPropiedadIdentificador = false, Etiqueta = Recursos.Web.Textos.Nivel, Tipo = RecordFieldType.Int, EsVisible = false, AnchoColumna = 110 });
        }

        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // The validation control built here is added to Controls only after the lookup stores
            // are bound.
            GenerarValidaciones.GenerarValidaciones(typeof(ProgramaAcademicoListCriteria));
            // Defaults apply only when the title is exactly the empty string; a null title is kept
            // as null because the comparison fails.
            Title = Title == String.Empty ? Recursos.Web.Titulos.BusquedadeProgramasAcademicos : Title;
            TitleGridResultados = TitleGridResultados == String.Empty ? Recursos.Web.Titulos.ResultadosBusqueda : TitleGridResultados;
            // Each lookup list is bound server-side on every call, so the combos filter locally
            // over whatever these lists return.
            stoModalidad.DataSource = ModalidadEstudioLookup.GetNameValueList();
            stoModalidad.DataBind();
            stoNivelAcademico.DataSource = NivelAcademicoLookup.GetNameValueList();
            stoNivelAcademico.DataBind();
            stoUnidadAcademica.DataSource = UnidadAcademicaLookup.GetNameValueList();
            stoUnidadAcademica.DataBind();
            Controls.Add(GenerarValidaciones);
            // Keeps a label width already set elsewhere and falls back to 120 only when it is
            // still zero.
            LabelWidth = LabelWidth == 0 ? 120 : LabelWidth;
        }

        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            // The posted values arrive as strings. An empty string means no filter, so that
            // criteria id keeps the value New() gave it. For example, UnidadAcademica "12" with
            // NivelAcademico "" sets UnidadAcademicaId to 12 and leaves NivelAcademicoId
            // untouched. A non-numeric value would make Convert.ToInt32 throw FormatException.
            string unidadAcademica = e.Parameters["UnidadAcademica"];
            string nivelAcademico = e.Parameters["NivelAcademico"];
            string modalidad = e.Parameters["Modalidad"];

            var paramCriteria = ProgramaAcademicoListCriteria.New();
            paramCriteria.Estructura = Estructura;
            if(unidadAcademica != "")
                paramCriteria.UnidadAcademicaId = Convert.ToInt32(e.Parameters["UnidadAcademica"]);
            if (nivelAcademico != "")
                paramCriteria.NivelAcademicoId = Convert.ToInt32(e.Parameters["NivelAcademico"]);
            if (modalidad != "")
                paramCriteria.ModalidadId = Convert.ToInt32(e.Parameters["Modalidad"]);
            // Name and code are copied as received, including empty strings, without the empty
            // check the numeric ids get.
            paramCriteria.Nombre = e.Parameters["Nombre"];
            paramCriteria.Codigo = e.Parameters["Codigo"];

            // When business rules fail, no query runs; the broken rules are shown in an error
            // message box instead.
            if (paramCriteria.IsValid)
            {
                // Fetches one page using the grid's Start and Limit. e.Total receives the full
                // match count rather than the page size so the pager can size itself. For example,
                // Start 20, Limit 10 and 57 matches bind rows 21 to 30 and report 57, giving six
                // pages.
                ProgramaAcademicoList listResult = ProgramaAcademicoList.Get(paramCriteria, e.Start, e.Limit);
                DataSource = listResult;
                e.Total = listResult.TotalResultSetCount;
                DataBind();
                // With zero matches and Estructura set, the command is run with the same five
                // filters. If it returns true, the "structure already configured" message is shown
                // and the method returns early, skipping the generic no-data message.
                if (listResult.TotalResultSetCount == 0)
                {
                    if (Estructura)
                    {
                        if (ProgramaAcademicoConEstructuraCmd.Execute(paramCriteria.UnidadAcademicaId, paramCriteria.NivelAcademicoId, paramCriteria.ModalidadId, paramCriteria.Nombre, paramCriteria.Codigo))
                        {
                            ExtNet.Js.Call("Sy.showMsgInformativo", Recursos.Web.Mensajes.YaexisteEstructuraCurricularconfigurada);
                            return;
                        }
                    }
                    ExtNet.Js.Call("Sy.showMsgInformativo", Recursos.Web.Mensajes.NoExisteDatosBusqueda);
                }
            }
            else
                Util.MostrarMensajeValidacion(paramCriteria.BrokenRulesCollection, Recursos.Web.Mensajes.Alerta, Recursos.Web.Mensajes.DatosIncompletos, MessageBox.Button.OK, MessageBox.Icon.ERROR);
        }

        #endregion
    }
}
