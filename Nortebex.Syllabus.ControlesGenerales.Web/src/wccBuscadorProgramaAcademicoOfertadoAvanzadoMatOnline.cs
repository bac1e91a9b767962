/*
 * Builds an advanced search form for offered academic programs and runs the search on the server
 * when its results grid refreshes. The client-side overrides create one required academic-unit
 * combo, four optional combos with clear triggers, and code and name text boxes. They also
 * register one client expression per field, so each refresh sends the current values as named
 * parameters. StoreGrid_RefreshData reads those same parameter names back, builds a criteria
 * object and validates it. It then loads one page of results into the grid, or shows the broken
 * validation rules, and logs how long the whole search took. The control fields are created once
 * per instance and shared by every override, so control IDs must be assigned before StoreID values
 * are copied from the stores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web.UI;
using Ext.Net;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [ToolboxData("<{0}:wccBuscadorProgramaAcademicoOfertadoAvanzadoMatOnline runat=server Border=false></{0}:wccBuscadorProgramaAcademicoOfertadoAvanzadoMatOnline>")]
    public class wccBuscadorProgramaAcademicoOfertadoAvanzadoMatOnline : wccBuscadorAvanzadoBase
    {

        /// <summary>
        /// Shared by all instances and resolved once through the service locator when the type is
        /// first initialized; it is only used to log the duration of each search.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(wccBuscadorProgramaAcademicoOfertadoAvanzadoMatOnline));

        #region Controles

        /// <summary>
        /// Each combo reads its items from the store of the same suffix below; the link is made by
        /// copying the store's ID, not by holding a reference.
        /// </summary>
        readonly ComboBox cbbModalidad = new ComboBox();
        readonly ComboBox cbbNivelAcademico = new ComboBox();
        readonly ComboBox cbbUnidadAcademica = new ComboBox();
        readonly ComboBox cbbCentro = new ComboBox();
        readonly ComboBox cbbPeriodoAcademico = new ComboBox();

        /// <summary>
        /// Row containers: the two Column-layout panels each place two Form-layout panels side by
        /// side, with the separator panel between them.
        /// </summary>
        readonly Panel pnlModalidad = new Panel();
        readonly Panel pnlNivelAcademico = new Panel();
        readonly Panel pnlCentro = new Panel();
        readonly Panel pnlPeriodoAcademico = new Panel();
        readonly Panel pnlSeparador = new Panel();
        readonly Panel pnlNivelAcademicoModalidad = new Panel();
        readonly Panel pnlCentroPeriodoAcademico = new Panel();

        /// <summary>
        /// Hold the lookup lists bound on the server in ClienteConfiguracionInicial; the combos
        /// filter these records locally and never query the server themselves.
        /// </summary>
        readonly Store stoModalidad = new Store();
        readonly Store stoNivelAcademico = new Store();
        readonly Store stoUnidadAcademica = new Store();
        readonly Store stoCentro = new Store();
        readonly Store stoPeriodoAcademico = new Store();

        /// <summary>
        /// Unlike the controls above, these three fields are not readonly, but they are only
        /// assigned here at construction.
        /// </summary>
        CompositeField cfdCodigoNombre = new CompositeField();
        TextField txfCodigo = new TextField();
        TextField txfNombe = new TextField();

        #endregion


        #region Cliente

        /// <summary>
        /// Configures every store, reader, combo and text field, then adds them to the form in
        /// display order. StoreID is read from each store's ID at the moment it is set, so
        /// ClienteDefinicionIds must already have run, or the combos would point at unset store
        /// IDs.
        /// </summary>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            // Width in pixels reserved for field labels in the form; this applies to every
            // labelled field added below.
            LabelWidth = 120;

            Controls.Add(stoUnidadAcademica);
            // This reader keeps the raw field names Id and Nombre, so the combo below uses them
            // directly as value and display fields; the other readers remap the same two fields to
            // Key and Value.
            JsonReader jrUnidadAcademica = new JsonReader();
            jrUnidadAcademica.IDProperty = "Id";
            jrUnidadAcademica.Fields.Add(new RecordField("Id"));
            jrUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            stoUnidadAcademica.Reader.Add(jrUnidadAcademica);

            cbbUnidadAcademica.FieldLabel = Textos.UnidadAcademica;
            cbbUnidadAcademica.AnchorHorizontal = "100%";
            cbbUnidadAcademica.EmptyText = Textos.EmptyText;
            cbbUnidadAcademica.DisplayField = "Nombre";
            cbbUnidadAcademica.ValueField = "Id";
            // ForceSelection limits the value to an item from the list, and AllowBlank false makes
            // this the only combo the client marks as required; the other combos may stay empty.
            cbbUnidadAcademica.ForceSelection = true;
            cbbUnidadAcademica.AllowBlank = false;
            cbbUnidadAcademica.TriggerAction = TriggerAction.All;
            // Local mode together with TriggerAction.All means opening the list shows every loaded
            // record, and typing filters only the records already in the store.
            cbbUnidadAcademica.Mode = DataLoadMode.Local;
            cbbUnidadAcademica.SelectOnFocus = true;
            cbbUnidadAcademica.TypeAhead = true;
            cbbUnidadAcademica.StoreID = stoUnidadAcademica.ID;
            // Custom client config that ties this field to the criteria property of that name;
            // every input field carries one such entry.
            cbbUnidadAcademica.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoOfertadoMatOnlineCriteria.UnidadAcademicaId", ParameterMode.Value));

            Controls.Add(stoNivelAcademico);
            JsonReader jrNivelAcademico = new JsonReader();
            jrNivelAcademico.IDProperty = "Id";
            // Remaps the server's Id and Nombre to Key and Value, which is why this combo's
            // DisplayField and ValueField use Key and Value.
            jrNivelAcademico.Fields.Add(new RecordField() { Name = "Key", Mapping = "Id" });
            jrNivelAcademico.Fields.Add(new RecordField() { Name = "Value", Mapping = "Nombre" });
            stoNivelAcademico.Reader.Add(jrNivelAcademico);

            cbbNivelAcademico.FieldLabel = Textos.NivelAcademico;
            cbbNivelAcademico.AnchorHorizontal = "100%";
            cbbNivelAcademico.EmptyText = Textos.EmptyText;
            cbbNivelAcademico.DisplayField = "Value";
            cbbNivelAcademico.ValueField = "Key";
            cbbNivelAcademico.ForceSelection = true;
            cbbNivelAcademico.TriggerAction = TriggerAction.All;
            cbbNivelAcademico.Mode = DataLoadMode.Local;
            cbbNivelAcademico.SelectOnFocus = true;
            cbbNivelAcademico.TypeAhead = true;
            cbbNivelAcademico.StoreID = stoNivelAcademico.ID;
            // Adds a clear icon trigger that starts hidden; the shared script functions wired
            // below handle selection, the pre-query step and clicks on this trigger.
            cbbNivelAcademico.Triggers.Add(new FieldTrigger());
            cbbNivelAcademico.Triggers[0].Icon = TriggerIcon.Clear;
            cbbNivelAcademico.Triggers[0].HideTrigger = true;
            // string.Format with no arguments returns the text unchanged, so the handler is just
            // this literal script call.
            cbbNivelAcademico.Listeners.Select.Handler = string.Format("Syllabus.Js.Controles.ComboBox.ComboSelect(item,record,index);");
            cbbNivelAcademico.Listeners.BeforeQuery.Handler = string.Format("Syllabus.Js.Controles.ComboBox.BeforeQuery(queryEvent)");
            // Fn takes a function reference, not a statement, so the client passes its own
            // arguments to it.
            cbbNivelAcademico.Listeners.TriggerClick.Fn = "Syllabus.Js.Controles.ComboBox.TriggerClick";
            cbbNivelAcademico.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoOfertadoMatOnlineCriteria.NivelAcademicoId", ParameterMode.Value));

            Controls.Add(stoModalidad);
            JsonReader jrModalidad = new JsonReader();
            jrModalidad.IDProperty = "Key";
            jrModalidad.Fields.Add(new RecordField() { Name = "Key", Mapping = "Id" });
            jrModalidad.Fields.Add(new RecordField() { Name = "Value", Mapping = "Nombre" });
            stoModalidad.Reader.Add(jrModalidad);

            cbbModalidad.FieldLabel = Textos.Modalidad;
            cbbModalidad.AnchorHorizontal = "100%";
            cbbModalidad.EmptyText = Textos.EmptyText;
            cbbModalidad.DisplayField = "Value";
            cbbModalidad.ValueField = "Key";
            cbbModalidad.ForceSelection = true;
            cbbModalidad.TriggerAction = TriggerAction.All;
            cbbModalidad.Mode = DataLoadMode.Local;
            cbbModalidad.SelectOnFocus = true;
            cbbModalidad.TypeAhead = true;
            cbbModalidad.StoreID = stoModalidad.ID;
            // Same clear-trigger and listener setup as the academic level combo, so this optional
            // filter can be emptied after a selection.
            cbbModalidad.Triggers.Add(new FieldTrigger());
            cbbModalidad.Triggers[0].Icon = TriggerIcon.Clear;
            cbbModalidad.Triggers[0].HideTrigger = true;
            cbbModalidad.Listeners.Select.Handler = string.Format("Syllabus.Js.Controles.ComboBox.ComboSelect(item,record,index);");
            cbbModalidad.Listeners.BeforeQuery.Handler = string.Format("Syllabus.Js.Controles.ComboBox.BeforeQuery(queryEvent)");
            cbbModalidad.Listeners.TriggerClick.Fn = "Sy.Controles.ComboBox.TriggerClick";
            cbbModalidad.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoOfertadoMatOnlineCriteria.ModalidadId", ParameterMode.Value));

            Controls.Add(stoCentro);
            JsonReader jrCentro = new JsonReader();
            jrCentro.IDProperty = "Key";
            jrCentro.Fields.Add(new RecordField() { Name = "Key", Mapping = "Id" });
            jrCentro.Fields.Add(new RecordField() { Name = "Value", Mapping = "Nombre" });
            stoCentro.Reader.Add(jrCentro);

            cbbCentro.FieldLabel = Textos.Centro;
            cbbCentro.AnchorHorizontal = "100%";
            cbbCentro.EmptyText = Textos.EmptyText;
            cbbCentro.DisplayField = "Value";
            cbbCentro.ValueField = "Key";
            cbbCentro.ForceSelection = true;
            cbbCentro.TriggerAction = TriggerAction.All;
            cbbCentro.Mode = DataLoadMode.Local;
            cbbCentro.SelectOnFocus = true;
            cbbCentro.TypeAhead = true;
            cbbCentro.StoreID = stoCentro.ID;
            // Same optional, clearable configuration as the other lookup combos, backed by the
            // centre store.
            cbbCentro.Triggers.Add(new FieldTrigger());
            cbbCentro.Triggers[0].Icon = TriggerIcon.Clear;
            cbbCentro.Triggers[0].HideTrigger = true;
            cbbCentro.Listeners.Select.Handler = string.Format("Syllabus.Js.Controles.ComboBox.ComboSelect(item,record,index);");
            cbbCentro.Listeners.BeforeQuery.Handler = string.Format("Syllabus.Js.Controles.ComboBox.BeforeQuery(queryEvent)");
            cbbCentro.Listeners.TriggerClick.Fn = "Sy.Controles.ComboBox.TriggerClick";
            cbbCentro.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoOfertadoMatOnlineCriteria.CentroId", ParameterMode.Value));

            Controls.Add(stoPeriodoAcademico);
            JsonReader jrPeriodoAcademico = new JsonReader();
            jrPeriodoAcademico.IDProperty = "Key";
            jrPeriodoAcademico.Fields.Add(new RecordField() { Name = "Key", Mapping = "Id" });
            jrPeriodoAcademico.Fields.Add(new RecordField() { Name = "Value", Mapping = "Nombre" });
            stoPeriodoAcademico.Reader.Add(jrPeriodoAcademico);

            cbbPeriodoAcademico.FieldLabel = Textos.PeridoAcademico;
            cbbPeriodoAcademico.AnchorHorizontal = "100%";
            cbbPeriodoAcademico.EmptyText = Textos.EmptyText;
            cbbPeriodoAcademico.DisplayField = "Value";
            cbbPeriodoAcademico.ValueField = "Key";
            cbbPeriodoAcademico.ForceSelection = true;
            cbbPeriodoAcademico.TriggerAction = TriggerAction.All;
            cbbPeriodoAcademico.Mode = DataLoadMode.Local;
            cbbPeriodoAcademico.SelectOnFocus = true;
            cbbPeriodoAcademico.TypeAhead = true;
            cbbPeriodoAcademico.StoreID = stoPeriodoAcademico.ID;
            // Same optional, clearable configuration, backed by the academic period store.
            cbbPeriodoAcademico.Triggers.Add(new FieldTrigger());
            cbbPeriodoAcademico.Triggers[0].Icon = TriggerIcon.Clear;
            cbbPeriodoAcademico.Triggers[0].HideTrigger = true;
            cbbPeriodoAcademico.Listeners.Select.Handler = string.Format("Syllabus.Js.Controles.ComboBox.ComboSelect(item,record,index);");
            cbbPeriodoAcademico.Listeners.BeforeQuery.Handler = string.Format("Syllabus.Js.Controles.ComboBox.BeforeQuery(queryEvent)");
            cbbPeriodoAcademico.Listeners.TriggerClick.Fn = "Sy.Controles.ComboBox.TriggerClick";
            cbbPeriodoAcademico.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoOfertadoMatOnlineCriteria.PeriodoAcademicoId", ParameterMode.Value));

            //Codigo y Nombre
            cfdCodigoNombre.AnchorHorizontal = "100%";
            // The composite field puts the code and name boxes on one line under a single label,
            // so each box hides its own label.
            cfdCodigoNombre.FieldLabel = Textos.ProgramaAcademico;

            txfCodigo.HideLabel = true;
            txfCodigo.EmptyText = Textos.Codigo;
            // Fixed widths: the code box is 100 pixels and the name box 300 pixels wide.
            txfCodigo.Width = 100;
            // Maps the code box to the criteria's program code property; the name box below maps
            // to the program name property in the same way.
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoOfertadoMatOnlineCriteria.ProgramaAcademicoCodigo", ParameterMode.Value));

            txfNombe.HideLabel = true;
            txfNombe.EmptyText = Textos.Nombre;
            txfNombe.Width = 300;
            txfNombe.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ProgramaAcademicoOfertadoMatOnlineCriteria.ProgramaAcademicoNombre", ParameterMode.Value));

            cfdCodigoNombre.Items.Add(txfCodigo);
            cfdCodigoNombre.Items.Add(txfNombe);

            //Panel Nivel Academico
            pnlNivelAcademico.Layout = "Form";
            // Only the left-hand panels of each row get an explicit height of 40; the right-hand
            // panels size to their content.
            pnlNivelAcademico.Height = 40;
            // In a Column layout, fixed-width items are subtracted first and fractions share the
            // rest. For example, in a 608-pixel row the 8-pixel separator leaves 600 pixels, so
            // each half-width panel gets 300.
            pnlNivelAcademico.ColumnWidth = .5;
            pnlNivelAcademico.Items.Add(cbbNivelAcademico);

            //Panel Modalidad
            pnlModalidad.Layout = "Form";
            pnlModalidad.ColumnWidth = .5;
            pnlModalidad.Items.Add(cbbModalidad);

            //Panel Periodo Academico
            pnlPeriodoAcademico.Layout = "Form";
            pnlPeriodoAcademico.Height = 40;
            pnlPeriodoAcademico.ColumnWidth = .5;
            pnlPeriodoAcademico.Items.Add(cbbPeriodoAcademico);

            //Panel Centro
            pnlCentro.Layout = "Form";
            pnlCentro.ColumnWidth = .5;
            pnlCentro.Items.Add(cbbCentro);

            //Panel Nivel Academico Modalidad
            this.pnlNivelAcademicoModalidad.Layout = "Column";
            this.pnlNivelAcademicoModalidad.Items.Add(this.pnlNivelAcademico);
            // The separator keeps a fixed 8-pixel gap between the two half-width columns.
            this.pnlSeparador.Width = 8;
            this.pnlNivelAcademicoModalidad.Items.Add(this.pnlSeparador);
            this.pnlNivelAcademicoModalidad.Items.Add(this.pnlModalidad);

            //Panel Centro Periodo Academico
            this.pnlCentroPeriodoAcademico.Layout = "Column";
            this.pnlCentroPeriodoAcademico.Items.Add(this.pnlCentro);
            this.pnlSeparador.Width = 8;
            this.pnlCentroPeriodoAcademico.Items.Add(this.pnlSeparador);
            this.pnlCentroPeriodoAcademico.Items.Add(this.pnlPeriodoAcademico);

            // Contenedor formulario
            contenedor.Items.Add(cbbUnidadAcademica);
            contenedor.Items.Add(this.pnlNivelAcademicoModalidad);
            contenedor.Items.Add(this.pnlCentroPeriodoAcademico);
            contenedor.Items.Add(cfdCodigoNombre);

        }

        /// <summary>
        /// Registers one client-side value source per field: on each grid refresh the client calls
        /// the given method on the item and sends the result under the given name. The names must
        /// match the keys read in StoreGrid_RefreshData; for example, "UnidadAcademica" reaches the
        /// server as e.Parameters["UnidadAcademica"].
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {

            extraParams.Add(new StoreParametros() { Item = cbbUnidadAcademica, Parametro = "UnidadAcademica", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = cbbNivelAcademico, Parametro = "NivelAcademico", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = cbbModalidad, Parametro = "Modalidad", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = cbbCentro, Parametro = "Centro", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = cbbPeriodoAcademico, Parametro = "PeriodoAcademico", Metodo = "getValue()" });
            // Text boxes use the same getValue() call, so their contents reach the server as plain
            // strings under Codigo and Nombre.
            extraParams.Add(new StoreParametros() { Item = txfCodigo, Parametro = "Codigo", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = txfNombe, Parametro = "Nombre", Metodo = "getValue()" });


        }

        /// <summary>
        /// Gives every store, panel and field an ID built from its member name: GetName returns the
        /// name of the member in the lambda, and setID turns it into the final ID. The stores must
        /// get their IDs here before ClienteCriteriaControles copies them into each combo's
        /// StoreID.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            this.stoModalidad.ID = this.setID(UtilidadesGenerales.GetName(() => this.stoModalidad));
            this.stoUnidadAcademica.ID = this.setID(UtilidadesGenerales.GetName(() => this.stoUnidadAcademica));
            this.stoNivelAcademico.ID = this.setID(UtilidadesGenerales.GetName(() => this.stoNivelAcademico));
            this.stoCentro.ID = this.setID(UtilidadesGenerales.GetName(() => this.stoCentro));
            this.stoPeriodoAcademico.ID = this.setID(UtilidadesGenerales.GetName(() => this.stoPeriodoAcademico));
            this.pnlCentro.ID = this.setID(UtilidadesGenerales.GetName(() => this.pnlCentro));
            this.pnlPeriodoAcademico.ID = this.setID(UtilidadesGenerales.GetName(() => this.pnlPeriodoAcademico));
            this.pnlCentroPeriodoAcademico.ID = this.setID(UtilidadesGenerales.GetName(() => this.pnlCentroPeriodoAcademico));
            this.pnlNivelAcademico.ID = this.setID(UtilidadesGenerales.GetName(() => this.pnlNivelAcademico));
            this.pnlNivelAcademicoModalidad.ID = this.setID(UtilidadesGenerales.GetName(() => this.pnlNivelAcademicoModalidad));
            this.pnlModalidad.ID = this.setID(UtilidadesGenerales.GetName(() => this.pnlModalidad));
            this.cfdCodigoNombre.ID = this.setID(UtilidadesGenerales.GetName(() => this.cfdCodigoNombre));
            this.txfCodigo.ID = this.setID(UtilidadesGenerales.GetName(() => this.txfCodigo));
            this.txfNombe.ID = this.setID(UtilidadesGenerales.GetName(() => this.txfNombe));
            // The separator gets a single ID even though the same panel instance is added to both
            // rows.
            this.pnlSeparador.ID = this.setID(UtilidadesGenerales.GetName(() => this.pnlSeparador));
            this.cbbNivelAcademico.ID = this.setID(UtilidadesGenerales.GetName(() => this.cbbNivelAcademico));
            this.cbbModalidad.ID = this.setID(UtilidadesGenerales.GetName(() => this.cbbModalidad));
            this.cbbUnidadAcademica.ID = this.setID(UtilidadesGenerales.GetName(() => this.cbbUnidadAcademica));
            this.cbbCentro.ID = this.setID(UtilidadesGenerales.GetName(() => this.cbbCentro));
            this.cbbPeriodoAcademico.ID = this.setID(UtilidadesGenerales.GetName(() => this.cbbPeriodoAcademico));
        }

        /// <summary>
        /// Defines the result grid columns. Id is the hidden identifier column, and the name column
        /// auto-expands to fill the remaining width. Hidden columns are still defined, so their
        /// values stay available in each record even though they are not shown.
        /// </summary>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "Id", EsPropiedadIdentificador = true, Etiqueta = Textos.Identificador, EsVisible = false, Tipo = RecordFieldType.Int, AnchoColumna = 200 });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "ProgramaAcademicoCodigo", EsPropiedadIdentificador = false, Etiqueta = Textos.Codigo, Tipo = RecordFieldType.String, EsVisible = true, AnchoColumna = 100 });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "ProgramaAcademicoNombre", EsPropiedadIdentificador = false, Etiqueta = Textos.Nombre, EsVisible = true, Tipo = RecordFieldType.String, AutoExpandColumn = true });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "Modalidad", EsPropiedadIdentificador = false, Etiqueta = Textos.Modalidad, EsVisible = true, Tipo = RecordFieldType.String, AnchoColumna = 70 });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "SistemaEstudioNombre", EsPropiedadIdentificador = false, Etiqueta = Textos.SistemaEstudio, EsVisible = true, Tipo = RecordFieldType.String, AnchoColumna = 200 });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "UnidadAcademicaNombre", EsPropiedadIdentificador = false, Etiqueta = Textos.UnidadAcademica, EsVisible = false, Tipo = RecordFieldType.String, AnchoColumna = 200 });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "UnidadAcademicaId", EsPropiedadIdentificador = false, Etiqueta = Textos.UnidadAcademica, Tipo = RecordFieldType.Int, EsVisible = false, AnchoColumna = 110 });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "ModalidadId", EsPropiedadIdentificador = false, Etiqueta = Textos.Nivel, Tipo = RecordFieldType.Int, EsVisible = false, AnchoColumna = 110 });
        }

        /// <summary>
        /// Runs server-side setup: default titles, lookup data and validation rules.
        /// </summary>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // The default title is used only when the current value equals the empty string; any
            // other value, including null, is kept as is.
            Title = Title == string.Empty ? Titulos.BusquedadeProgramasAcademicosOfertados : Title;
            TitleGridResultados = TitleGridResultados == string.Empty ? Titulos.ResultadosBusqueda : TitleGridResultados;

            // Each store is filled and bound on the server, so the combos already hold their full
            // lists when the page reaches the client.
            stoModalidad.DataSource = ModalidadEstudioLookup.GetNameValueList();
            stoModalidad.DataBind();

            stoNivelAcademico.DataSource = NivelAcademicoLookup.GetNameValueList();
            stoNivelAcademico.DataBind();

            stoUnidadAcademica.DataSource = UnidadAcademicaLookup.GetNameValueList();
            stoUnidadAcademica.DataBind();

            stoCentro.DataSource = CentroUniversitarioLookup.GetCentrosUniversitariosLookup();
            stoCentro.DataBind();

            stoPeriodoAcademico.DataSource = PeriodosAcademicoLookup.Get();
            stoPeriodoAcademico.DataBind();

            // The validation handler is added to this control's children before it generates
            // client validations from the criteria type's rules.
            this.Controls.Add(manejadorValidaciones);
            manejadorValidaciones.GenerarValidaciones(typeof(ProgramaAcademicoOfertadoMatOnlineCriteria));
        }

        /// <summary>
        /// Handles the grid store's refresh: builds criteria from the posted parameters, validates
        /// them and binds one page of results. It shows a message when the form is invalid or
        /// nothing is found, and logs the time taken in every case.
        /// </summary>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            // The stopwatch covers both the valid and the invalid branch, so the logged time
            // includes validation-only requests.
            var sw = Stopwatch.StartNew();

            ProgramaAcademicoOfertadoMatOnlineCriteria criteria = ProgramaAcademicoOfertadoMatOnlineCriteria.New();


            // When TryParse fails, the out value is zero, so an empty or cleared combo becomes 0.
            // For example, "" gives 0 and "12" gives 12.
            int UnidadAcademicaId; int.TryParse(e.Parameters["UnidadAcademica"], out UnidadAcademicaId);
            int NivelAcademicoId; int.TryParse(e.Parameters["NivelAcademico"], out NivelAcademicoId);
            int ModalidadId; int.TryParse(e.Parameters["Modalidad"], out ModalidadId);
            int PeridoAcademicoId; int.TryParse(e.Parameters["PeriodoAcademico"], out PeridoAcademicoId);
            int CentroId; int.TryParse(e.Parameters["Centro"], out CentroId);

            criteria.UnidadAcademicaId = UnidadAcademicaId;
            criteria.NivelAcademicoId = NivelAcademicoId;
            criteria.ModalidadId = ModalidadId;
            criteria.CentroId = CentroId;
            criteria.PeriodoAcademicoId = PeridoAcademicoId;
            // Code and name go to the criteria as the raw strings sent by the client, with no
            // parsing.
            criteria.ProgramaAcademicoCodigo = e.Parameters["Codigo"].ToString();
            criteria.ProgramaAcademicoNombre = e.Parameters["Nombre"].ToString();

            // IsValid applies the criteria's business rules; when they fail, the broken rules are
            // shown in a warning box with an OK button and no query runs.
            if (criteria.IsValid)
            {
                // e.Start is the row offset of the page being requested, for example 20 when the
                // third page of 10 rows is asked for.
                var clientes = ProgramaAcademicoOfertadoMatOnlineList.GetProgramaAcademicoOfertadoMatOnlineList(criteria, e.Start);
                // Setting e.Total to the full result count, not the page size, lets the grid's
                // paging work out how many pages exist.
                e.Total = clientes.TotalResultSetCount;
                DataSource = clientes;
                DataBind();

                // With zero results the grid is still bound to the empty list, and a client-side
                // informative message is also shown.
                if (clientes.TotalResultSetCount == 0)
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
            }
            else
                Util.MostrarMensajeValidacion(criteria.BrokenRulesCollection, Mensajes.Alerta, Mensajes.DatosIncompletos, MessageBox.Button.OK, MessageBox.Icon.WARNING);

            // Stopped after both branches, so the logged elapsed time covers parsing, validation,
            // the query and binding.
            sw.Stop();
            log.InfoFormat(Textos.FormatoCadenaLogs, "Busqueda de Programa Academico Avanzado", sw.Elapsed);
        }


        #endregion
    }
}
