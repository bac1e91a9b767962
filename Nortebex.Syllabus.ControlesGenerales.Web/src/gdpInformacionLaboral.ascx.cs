/*
 * Builds a grid of a person's work-history rows, plus a hidden modal window for adding or changing
 * a row. OnInit first builds the window and its form, then the grid's store, toolbar, command
 * column and columns. On the first full page request it also binds the employment-type list and
 * adds one client script that hangs functions and state on the grid's client object. The toolbar
 * button, command menu, window buttons and checkbox call those functions. The functions share
 * RecordSelected to choose between adding a row and updating one in the client store. SetValue
 * loads the rows from the server.
 */
using System;
using System.Linq;
using System.Text;
using Nortebex.Syllabus.Infrastructure.Logging;
using Acciones = Nortebex.Syllabus.Framework.Web.UI.Formularios.Acciones;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Componente que muestra la información laboral del estudiante.
    /// </summary>
    [System.Web.UI.ToolboxData("<{0}:gdpInformacionLaboral runat=server></{0}:gdpInformacionLaboral>")]
    public class gdpInformacionLaboral : Ext.Net.GridPanel
    {
        #region Variables
        // Objetos de la grilla
        private Ext.Net.Button btnNuevo = new Ext.Net.Button();
        /// <summary>
        /// Holds a ToolbarFill followed by btnNuevo and is placed in the grid's TopBar, so the
        /// new-row button sits at the right edge.
        /// </summary>
        private Ext.Net.Toolbar tlbInformacionLaboral = new Ext.Net.Toolbar();
        /// <summary>
        /// Backing store of the grid. SetValue fills it on the server; the client scripts add,
        /// update and remove its records.
        /// </summary>
        private Ext.Net.Store stoDatos = new Ext.Net.Store();
        /// <summary>
        /// Configured for single selection, so one click selects at most one row.
        /// </summary>
        private Ext.Net.RowSelectionModel selFilasGrillas = new Ext.Net.RowSelectionModel();
        private Ext.Net.RowEditor rweRowEditorInformacionLaboral = new Ext.Net.RowEditor();

        //Objetos de ventana de edición
        private Ext.Net.Window winEdicion = new Ext.Net.Window();
        /// <summary>
        /// Form inside winEdicion. The scripts reset it before each use and call
        /// getForm().isValid() on it before accepting.
        /// </summary>
        private Ext.Net.FormPanel frpEdicion = new Ext.Net.FormPanel();

        /// Objetos de controles.
        private Ext.Net.Panel pnlContenedor = new Ext.Net.Panel();
        /// <summary>
        /// Left and right halves of pnlContenedor. Each has ColumnWidth 0.5 inside a Column layout,
        /// so each gets half the width.
        /// </summary>
        private Ext.Net.Panel pnlContenedor_Primera = new Ext.Net.Panel();
        private Ext.Net.Panel pnlContenedor_Segunda = new Ext.Net.Panel();
        private Ext.Net.TextField txfEmpresaoInstitucion = new Ext.Net.TextField();
        private Ext.Net.TextField txfCargo = new Ext.Net.TextField();
        private Ext.Net.TextField txfPersonaReferencia = new Ext.Net.TextField();
        private Ext.Net.TextField nfdTelefono = new Ext.Net.TextField();
        /// <summary>
        /// A NumberField, while the store declares the extension field as String, so the value the
        /// grid shows is what setValue and getValue pass through the script.
        /// </summary>
        private Ext.Net.NumberField nfdExtension = new Ext.Net.NumberField();
        private Ext.Net.DateField dtfInicioLabores = new Ext.Net.DateField();
        private Ext.Net.DateField dtfFinLabores = new Ext.Net.DateField();
        /// <summary>
        /// Its checked state decides through ControlEsActual whether the end-date field is enabled
        /// and whether btnAceptarClick requires an end date.
        /// </summary>
        private Ext.Net.Checkbox chkActual = new Ext.Net.Checkbox();
        private Ext.Net.Panel pnlTelefonoExtension = new Ext.Net.Panel();
        private Ext.Net.Panel pnlTelefono = new Ext.Net.Panel();
        private Ext.Net.Panel pnlFinLaboresyActual = new Ext.Net.Panel();
        private Ext.Net.Panel pnlFinLabores = new Ext.Net.Panel();
        private Ext.Net.Panel pnlFinLaboresSeparador = new Ext.Net.Panel();
        private Ext.Net.Panel pnlTelefonoSeparador = new Ext.Net.Panel();

        // Tipo de empleo
        private Ext.Net.Panel pnlContenedorTipoEmpleo = new Ext.Net.Panel();
        private Ext.Net.Panel pnlContenedorTipoEmpleo_primera = new Ext.Net.Panel();
        private Ext.Net.Panel pnlContenedorTipoEmpleo_segunda = new Ext.Net.Panel();
        /// <summary>
        /// Bound to stoTipoEmpleo by StoreID. It shows Nombre and its value is Id. The selected Id
        /// is what btnAceptarClick compares with the id read for OTRO/TIPOEMPLEO.
        /// </summary>
        private Ext.Net.ComboBox cbbTipoEmpleo = new Ext.Net.ComboBox();
        private Ext.Net.Store stoTipoEmpleo = new Ext.Net.Store();
        /// <summary>
        /// Enabled only when the selected employment type equals that id, and reset on every type
        /// change by ControlOtroTipo.
        /// </summary>
        private Ext.Net.TextField txfOtroTipo = new Ext.Net.TextField();

        ///// Botonera ventana de edición.
        private Ext.Net.Button btnAceptar = new Ext.Net.Button();
        private Ext.Net.Button btnCancelar = new Ext.Net.Button();

        /// <summary>
        /// Store field names shared by the JsonReader, the grid columns, the PropiedadObjeto
        /// strings and the generated script. The data bound by SetValue must expose properties with
        /// these exact names, so renaming one breaks all of those at once.
        /// </summary>
        private const string cntId = "Id";
        private const string cntTipoEmpleoId = "TipoEmpleoId";
        private const string cntTipoEmpleo = "TipoEmpleo";
        /// <summary>
        /// Used as the column's ColumnID as well as its DataIndex, because AutoExpandColumn refers
        /// to the column by this same string.
        /// </summary>
        private const string cntEmpresaoInstitucion = "NombreEmpresa";
        private const string cntCargo = "Cargo";
        private const string cntPersonaReferencia = "PersonaReferencia";
        private const string cntTelefonoPersona = "TelefonoPersona";
        private const string cntExtension = "ExtensionTelefonoPersona";
        private const string cntLaboresInicio = "FechaInicio";
        private const string cntLaboresFin = "FechaFin";
        private const string cntActual = "TrabajoActual";
        /// <summary>
        /// Starts as the type name of PersonaInformacionLaboral. It is the prefix of every
        /// PropiedadObjeto value built in InitDatosWindows, so changing ClassNameValidacion only
        /// has effect if done before OnInit.
        /// </summary>
        private string _ClassNameValidacion = typeof(PersonaInformacionLaboral).Name;

        #endregion

        #region Propiedades
        /// <summary>
        /// Indica el nombre de la clase con la que se genera el DataIndex de las columnas y los campos de edición.
        /// </summary>
        public string ClassNameValidacion { get { return _ClassNameValidacion; } set { _ClassNameValidacion = value; } }
        #endregion

        /// <summary>
        /// Inicializa los datos de las ventanas.
        /// </summary>
        private void InitDatosWindows(System.EventArgs e)
        {
            // Set before anything else because every panel below copies winEdicion.BodyStyle when
            // it is assigned, so a value set later would not reach them.
            winEdicion.BodyStyle = "background-color:Transparent;";
            // Child IDs are the control's own ID plus a suffix. With ID "gdpLaboral" this gives
            // "gdpLaboral_pnlContenedorTipoEmpleo", so two instances on one page get distinct IDs.
            pnlContenedorTipoEmpleo.ID = string.Format("{0}_{1}", this.ID, "pnlContenedorTipoEmpleo");
            pnlContenedorTipoEmpleo_primera.ID = string.Format("{0}_{1}", this.ID, "pnlContenedorTipoEmpleo_primera");
            pnlContenedorTipoEmpleo_segunda.ID = string.Format("{0}_{1}", this.ID, "pnlContenedorTipoEmpleo_segunda");
            cbbTipoEmpleo.ID = string.Format("{0}_{1}", this.ID, "cbbTipoEmpleo");
            stoTipoEmpleo.ID = string.Format("{0}_{1}", this.ID, "stoTipoEmpleo");
            txfOtroTipo.ID = string.Format("{0}_{1}", this.ID, "txfOtroTipo");
            pnlFinLaboresSeparador.ID = string.Format("{0}_{1}", this.ID, "pnlFinLaboresSeparador");
            pnlTelefonoSeparador.ID = string.Format("{0}_{1}", this.ID, "pnlTelefonoSeparador");

            //stoTipoEmpleo
            Ext.Net.JsonReader jrIdentificacionReader = new Ext.Net.JsonReader();
            // Records are keyed by Id and carry only Id and Nombre, the two names the combo's
            // ValueField and DisplayField and the TipoEmpleo renderer read.
            jrIdentificacionReader.IDProperty = cntId;
            jrIdentificacionReader.Fields.Add(new Ext.Net.RecordField { Name = cntId });
            jrIdentificacionReader.Fields.Add(new Ext.Net.RecordField { Name = "Nombre" });
            stoTipoEmpleo.Reader.Add(jrIdentificacionReader);
            // Added to Controls so it is rendered. The combo finds it only through StoreID, which
            // must match the ID assigned to stoTipoEmpleo above.
            this.Controls.Add(stoTipoEmpleo);

            //cbbTipoEmpleo
            cbbTipoEmpleo.FieldLabel = Recursos.Web.Textos.TipoEmpleo;
            cbbTipoEmpleo.AnchorHorizontal = "100%";
            cbbTipoEmpleo.EmptyText = Recursos.Web.Textos.EmptyText;
            cbbTipoEmpleo.DisplayField = "Nombre";
            cbbTipoEmpleo.ValueField = cntId;
            // ForceSelection keeps free text out of the value. Local mode with TriggerAction All
            // filters the already-loaded list on the client and shows every item when the trigger
            // is clicked, with no server request.
            cbbTipoEmpleo.ForceSelection = true;
            cbbTipoEmpleo.TriggerAction = Ext.Net.TriggerAction.All;
            cbbTipoEmpleo.Mode = Ext.Net.DataLoadMode.Local;
            cbbTipoEmpleo.SelectOnFocus = true;
            cbbTipoEmpleo.TypeAhead = true;
            cbbTipoEmpleo.StoreID = stoTipoEmpleo.ID;
            // With the default class name this adds PropiedadObjeto =
            // "PersonaInformacionLaboral.TipoEmpleoId" to the client config. Each field below gets
            // the same prefix followed by its own constant.
            cbbTipoEmpleo.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntTipoEmpleoId), Ext.Net.ParameterMode.Value));
            // Calls the client Select function that OnInit's script defines on this control's
            // client object. Ext passes combo, record and index, here named item, record and
            // index.
            cbbTipoEmpleo.Listeners.Select.Handler = string.Format("return {0}.Select(item,record,index);", this.ClientID);

            //pnlContenedorTipoEmpleo_primera
            pnlContenedorTipoEmpleo_primera.ColumnWidth = 0.5;
            pnlContenedorTipoEmpleo_primera.Height = 40;
            pnlContenedorTipoEmpleo_primera.Layout = "Form";
            pnlContenedorTipoEmpleo_primera.Border = false;
            pnlContenedorTipoEmpleo_primera.BodyStyle = winEdicion.BodyStyle;
            pnlContenedorTipoEmpleo_primera.Padding = 6;
            pnlContenedorTipoEmpleo_primera.Items.Add(cbbTipoEmpleo);

            //txfOtroTipo
            txfOtroTipo.HideLabel = true;
            txfOtroTipo.AnchorHorizontal = "100%";
            // Required while enabled. btnAceptarClick also checks it separately when the selected
            // type is the OTRO id, showing DatosIncompletos if it is blank after trimming.
            txfOtroTipo.AllowBlank = false;
            txfOtroTipo.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntTipoEmpleo), Ext.Net.ParameterMode.Value));

            //pnlContenedorTipoEmpleo_segunda
            pnlContenedorTipoEmpleo_segunda.ColumnWidth = 0.5;
            pnlContenedorTipoEmpleo_segunda.Height = 40;
            pnlContenedorTipoEmpleo_segunda.Layout = "Form";
            pnlContenedorTipoEmpleo_segunda.Border = false;
            pnlContenedorTipoEmpleo_segunda.BodyStyle = winEdicion.BodyStyle;
            pnlContenedorTipoEmpleo_segunda.Padding = 6;
            pnlContenedorTipoEmpleo_segunda.Items.Add(txfOtroTipo);

            //pnlContenedorTipoEmpleo
            pnlContenedorTipoEmpleo.Layout = "Column";
            pnlContenedorTipoEmpleo.Height = 40;
            pnlContenedorTipoEmpleo.BodyStyle = winEdicion.BodyStyle;
            pnlContenedorTipoEmpleo.Border = false;
            pnlContenedorTipoEmpleo.Items.Add(pnlContenedorTipoEmpleo_primera);
            pnlContenedorTipoEmpleo.Items.Add(pnlContenedorTipoEmpleo_segunda);

            pnlContenedor.ID = string.Format("{0}_{1}", this.ID, "pnlContenedor");
            pnlContenedor_Primera.ID = string.Format("{0}_{1}", this.ID, "pnlContenedor_Primera");
            pnlContenedor_Segunda.ID = string.Format("{0}_{1}", this.ID, "pnlContenedor_Segunda");
            txfEmpresaoInstitucion.ID = string.Format("{0}_{1}", this.ID, "txfEmpresaoInstitucion");
            txfCargo.ID = string.Format("{0}_{1}", this.ID, "txfCargo");
            txfPersonaReferencia.ID = string.Format("{0}_{1}", this.ID, "txfPersonaReferencia");
            // The ID suffix is "txfTelefono", not the field's name, so look for that suffix in the
            // rendered page. The scripts reach the field through its ClientID, so they are
            // unaffected.
            nfdTelefono.ID = string.Format("{0}_{1}", this.ID, "txfTelefono");
            nfdExtension.ID = string.Format("{0}_{1}", this.ID, "txfExtension");
            dtfInicioLabores.ID = string.Format("{0}_{1}", this.ID, "dtfInicioLabores");
            dtfFinLabores.ID = string.Format("{0}_{1}", this.ID, "dtfFinLabores");
            chkActual.ID = string.Format("{0}_{1}", this.ID, "chkActual");
            // The suffixes here ("cpfTelefonoExtension") and for pnlFinLabores ("pnlActual") also
            // differ from the field names.
            pnlTelefonoExtension.ID = string.Format("{0}_{1}", this.ID, "cpfTelefonoExtension");
            pnlTelefono.ID = string.Format("{0}_{1}", this.ID, "pnlTelefono");
            pnlFinLaboresyActual.ID = string.Format("{0}_{1}", this.ID, "pnlFinLaboresyActual");
            pnlFinLabores.ID = string.Format("{0}_{1}", this.ID, "pnlActual");
            //---------------------------------------------------
            // Campel de texto Institución o Empresa
            //---------------------------------------------------
            txfEmpresaoInstitucion.FieldLabel = Recursos.Web.Textos.EmpresaoInstitucion;
            txfEmpresaoInstitucion.AnchorHorizontal = "100%";
            txfEmpresaoInstitucion.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntEmpresaoInstitucion), Ext.Net.ParameterMode.Value));
            //---------------------------------------------------
            // Campel de texto Cargo
            //---------------------------------------------------
            txfCargo.FieldLabel = Recursos.Web.Textos.Cargo;
            txfCargo.AnchorHorizontal = "100%";
            txfCargo.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntCargo), Ext.Net.ParameterMode.Value));
            //---------------------------------------------------
            // Campel de texto Persona de referencia
            //---------------------------------------------------
            txfPersonaReferencia.FieldLabel = Recursos.Web.Textos.PersonaReferencia;
            txfPersonaReferencia.AnchorHorizontal = "100%";
            txfPersonaReferencia.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntPersonaReferencia), Ext.Net.ParameterMode.Value));
            //---------------------------------------------------
            // Pnl columna 1 principal
            //---------------------------------------------------
            pnlContenedor_Primera.ColumnWidth = 0.5;
            pnlContenedor_Primera.Height = 200;
            pnlContenedor_Primera.Layout = "Form";
            pnlContenedor_Primera.Border = false;
            pnlContenedor_Primera.BodyStyle = winEdicion.BodyStyle;
            pnlContenedor_Primera.Padding = 6;
            pnlContenedor_Primera.Items.Add(txfEmpresaoInstitucion);
            pnlContenedor_Primera.Items.Add(txfCargo);
            pnlContenedor_Primera.Items.Add(txfPersonaReferencia);
            //---------------------------------------------------
            // Campo de texto fecha inicio labores
            //---------------------------------------------------
            dtfInicioLabores.FieldLabel = Recursos.Web.Textos.Iniciolabores;
            dtfInicioLabores.Width = 100;
            // Display format inside the edit window only. The grid columns render the same dates
            // with their own 'd-M-Y' pattern, so changing one does not change the other.
            dtfInicioLabores.Format = "dd-MMM-yyyy";
            // The daterange Vtype with the endDateField config pairs this field with the end date.
            // The partner is named by this.ClientID + "_dtfFinLabores", which must equal the
            // client id of the other field.
            dtfInicioLabores.Vtype = "daterange";
            // Not editable, so a date can only come from the picker.
            dtfInicioLabores.Editable = false;
            dtfInicioLabores.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntLaboresInicio), Ext.Net.ParameterMode.Value));
            dtfInicioLabores.CustomConfig.Add(new Ext.Net.ConfigItem("endDateField", string.Format("{0}_{1}", this.ClientID, "dtfFinLabores"), Ext.Net.ParameterMode.Value));
            //---------------------------------------------------
            // Campo de texto fecha fin labores
            //---------------------------------------------------
            dtfFinLabores.AnchorHorizontal = "100%";
            dtfFinLabores.HideLabel = true;
            // Required while enabled. ControlEsActual disables it when chkActual is checked, and
            // btnAceptarClick rechecks it only when chkActual is false.
            dtfFinLabores.AllowBlank = false;
            dtfFinLabores.Editable = false;
            dtfFinLabores.Format = "dd-MMM-yyyy";
            dtfFinLabores.Vtype = "daterange";
            dtfFinLabores.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntLaboresFin), Ext.Net.ParameterMode.Value));
            // Mirror of endDateField above: names the start-date field by this.ClientID +
            // "_dtfInicioLabores" so the two pickers stay in range of each other.
            dtfFinLabores.CustomConfig.Add(new Ext.Net.ConfigItem("startDateField", string.Format("{0}_{1}", this.ClientID, "dtfInicioLabores"), Ext.Net.ParameterMode.Value));
            //---------------------------------------------------
            // Panel contenedor del campo de texto fecha fin labores
            //---------------------------------------------------
            pnlFinLabores.Width = 100;
            pnlFinLabores.Height = 24;
            pnlFinLabores.Border = false;
            pnlFinLabores.Layout = "Form";
            pnlFinLabores.BodyStyle = winEdicion.BodyStyle;
            pnlFinLabores.Items.Add(dtfFinLabores);
            //---------------------------------------------------
            //Separado de campo de texto fecha fin labores y el checkbox que indica un trabajo actual
            //---------------------------------------------------
            pnlFinLaboresSeparador.BodyStyle = winEdicion.BodyStyle;
            pnlFinLaboresSeparador.Width = 6;
            pnlFinLaboresSeparador.Border = false;
            //---------------------------------------------------
            //Checkbox indica que el estudiante se encuentra laborando actualmente
            //---------------------------------------------------
            chkActual.ColumnWidth = 0.5;
            chkActual.BoxLabel = Recursos.Web.Textos.Actual;
            chkActual.HideLabel = false;
            // Calls the client check function, which resets the end date and then applies
            // ControlEsActual with the new checked state.
            chkActual.Listeners.Check.Handler = string.Format("{0}.check(this,checked);", this.ClientID);
            //---------------------------------------------------
            // Contenedor del campo de texto fecha fin labores y el checkbox Actual
            //---------------------------------------------------
            pnlFinLaboresyActual.FieldLabel = Recursos.Web.Textos.Finlabores;
            pnlFinLaboresyActual.Layout = "Column";
            pnlFinLaboresyActual.Border = false;
            pnlFinLaboresyActual.BodyStyle = winEdicion.BodyStyle;
            pnlFinLaboresyActual.Items.Add(pnlFinLabores);
            pnlFinLaboresyActual.Items.Add(pnlFinLaboresSeparador);
            pnlFinLaboresyActual.Items.Add(chkActual);
            // Only 10 px of label width for the items inside this column panel; the visible label
            // comes from FieldLabel in pnlContenedor_Segunda's form layout.
            pnlFinLaboresyActual.LabelWidth = 10;
            //---------------------------------------------------
            //Campo de texto que muestra el numero de teléfono de la empresa
            //---------------------------------------------------
            nfdTelefono.HideLabel = true;
            // At most 16 characters, kept as typed, leading zeros included. The store holds the
            // value as a string.
            nfdTelefono.MaxLength = 16;
            nfdTelefono.AnchorHorizontal = "100%";
            nfdTelefono.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntTelefonoPersona), Ext.Net.ParameterMode.Value));
            //---------------------------------------------------
            //Panel contenedor del campo de texto número de teléfono
            //---------------------------------------------------
            pnlTelefono.ColumnWidth = 0.6;
            pnlTelefono.Layout = "Form";
            pnlTelefono.BodyStyle = winEdicion.BodyStyle;
            pnlTelefono.Items.Add(nfdTelefono);
            pnlTelefono.Border = false;
            //---------------------------------------------------
            //Separado de campo de texto número de teléfono y campo de extensión
            //---------------------------------------------------
            pnlTelefonoSeparador.BodyStyle = winEdicion.BodyStyle;
            pnlTelefonoSeparador.Width = 8;
            pnlTelefonoSeparador.Border = false;
            //---------------------------------------------------
            //Campo de texto número del Teléfono en extensión
            //---------------------------------------------------
            nfdExtension.FieldLabel = Recursos.Web.Textos.Ext;
            // FieldLabel and LabelWidth are set but HideLabel is true, so no label is drawn next
            // to the extension; the shared "Telefono" label comes from pnlTelefonoExtension.
            nfdExtension.LabelWidth = 20;
            nfdExtension.AllowBlank = true;
            // Caps the extension input at 10 characters, against 16 for the phone.
            nfdExtension.MaxLength = 10;
            nfdExtension.HideLabel = true;
            nfdExtension.ColumnWidth = 0.4;
            nfdExtension.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntExtension), Ext.Net.ParameterMode.Value));
            //---------------------------------------------------
            //Contenedor de campos de textos, número de teléfono y extensión
            //---------------------------------------------------
            pnlTelefonoExtension.FieldLabel = Recursos.Web.Textos.Telefono;
            pnlTelefonoExtension.Layout = "Column";
            pnlTelefonoExtension.Border = false;
            pnlTelefonoExtension.HideLabel = false;
            pnlTelefonoExtension.BodyStyle = winEdicion.BodyStyle;
            pnlTelefonoExtension.Items.Add(pnlTelefono);
            pnlTelefonoExtension.Items.Add(pnlTelefonoSeparador);
            pnlTelefonoExtension.Items.Add(nfdExtension);
            //---------------------------------------------------
            //Pnl columna 2 principal
            //---------------------------------------------------
            pnlContenedor_Segunda.ColumnWidth = 0.5;
            pnlContenedor_Segunda.Height = 200;
            pnlContenedor_Segunda.Layout = "Form";
            pnlContenedor_Segunda.Border = false;
            pnlContenedor_Segunda.BodyStyle = winEdicion.BodyStyle;
            pnlContenedor_Segunda.Padding = 6;
            // Wider labels for the right-hand column only. The left column uses frpEdicion's
            // LabelWidth of 130.
            pnlContenedor_Segunda.LabelWidth = 110;
            pnlContenedor_Segunda.Items.Add(dtfInicioLabores);
            pnlContenedor_Segunda.Items.Add(pnlFinLaboresyActual);
            pnlContenedor_Segunda.Items.Add(pnlTelefonoExtension);
            //---------------------------------------------------
            //Pnl principal
            //---------------------------------------------------
            pnlContenedor.Layout = "Column";
            // Two half-width columns: company, position and reference on the left; start date, end
            // date with checkbox, and phone with extension on the right.
            pnlContenedor.Height = 240;
            pnlContenedor.BodyStyle = winEdicion.BodyStyle;
            pnlContenedor.Border = false;
            pnlContenedor.Items.Add(pnlContenedor_Primera);
            pnlContenedor.Items.Add(pnlContenedor_Segunda);
            //btnAceptar
            btnAceptar.ID = string.Format("{0}_{1}", this.ID, "btnAceptar");
            btnCancelar.ID = string.Format("{0}_{1}", this.ID, "btnCancelar");

            // Window and form IDs follow the same per-instance prefix. The script reaches them
            // through ClientID.
            winEdicion.ID = string.Format("{0}_{1}", this.ID, "winEdicion");
            frpEdicion.ID = string.Format("{0}_{1}", this.ID, "frpEdicion");

            frpEdicion.LabelWidth = 130;
            frpEdicion.BodyStyle = winEdicion.BodyStyle;
            frpEdicion.Border = false;
            // The employment-type row comes first, then the two-column block; the script resets
            // the form as a whole.
            frpEdicion.Items.Add(pnlContenedorTipoEmpleo);
            frpEdicion.Items.Add(pnlContenedor);

            btnAceptar.Text = Recursos.Web.Textos.Aceptar;
            // Both buttons call functions added by OnInit's script, so they work only on pages
            // where that script was registered on the first request.
            btnAceptar.Listeners.Click.Handler = string.Format("{0}.btnAceptarClick();", this.ClientID);
            btnCancelar.Text = Recursos.Web.Textos.Cancelar;
            btnCancelar.Listeners.Click.Handler = string.Format("{0}.btnCancelarClick();", this.ClientID);
            winEdicion.Title = Recursos.Web.Titulos.Empleo;
            winEdicion.Frame = true;
            winEdicion.ConstrainHeader = true;
            winEdicion.ButtonAlign = Ext.Net.Alignment.Right;
            winEdicion.Width = 800;
            winEdicion.Layout = "Fit";
            // Modal, and Hidden until shown, so the grid is blocked while a row is being entered
            // or edited.
            winEdicion.Modal = true;
            winEdicion.Hidden = true;
            winEdicion.Height = 220;
            winEdicion.Resizable = false;
            winEdicion.Items.Add(frpEdicion);
            winEdicion.Buttons.Add(btnAceptar);
            winEdicion.Buttons.Add(btnCancelar);
            // Added to the grid's own Controls so the window renders with this control.
            this.Controls.Add(winEdicion);
        }

        /// <summary>
        /// Inicializa los datos de la grilla principal.
        /// </summary>
        private void InitDatosGrid(System.EventArgs e)
        {
            btnNuevo.ID = string.Format("{0}_{1}", this.ID, "btnNuevo");
            tlbInformacionLaboral.ID = string.Format("{0}_{1}", this.ID, "tlbInformacionLaboral");
            stoDatos.ID = string.Format("{0}_{1}", this.ID, "stoDatos");
            selFilasGrillas.ID = string.Format("{0}_{1}", this.ID, "selFilasGrillas");

            //---------------------------------------------------
            //btnNuevo
            //---------------------------------------------------
            btnNuevo.Text = Recursos.Web.Textos.Nueva;
            // Opens the edit window empty through the client NuevoRecord function.
            btnNuevo.Listeners.Click.Handler = string.Format("{0}.NuevoRecord();", this.ClientID);
            btnNuevo.Icon = Ext.Net.Icon.Add;

            //---------------------------------------------------
            //Toolbar
            //---------------------------------------------------
            tlbInformacionLaboral.Items.Add(new Ext.Net.ToolbarFill());
            tlbInformacionLaboral.Items.Add(btnNuevo);
            this.TopBar.Add(tlbInformacionLaboral);

            //---------------------------------------------------
            //Configurar panel verdadero contenedor.
            //---------------------------------------------------
            this.Flex = 1;

            //---------------------------------------------------
            //SelectionModel - rowSelectionModel
            //---------------------------------------------------
            selFilasGrillas.SingleSelect = true;
            this.SelectionModel.Add(selFilasGrillas);

            //---------------------------------------------------
            //Store
            //---------------------------------------------------
            Ext.Net.JsonReader jrReader = new Ext.Net.JsonReader();
            // Id is an integer with a default of "0", and it is the reader's IDProperty. Rows
            // created by addRecord carry no Id field in the script.
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntId, Type = Ext.Net.RecordFieldType.Int, DefaultValue = "0" });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntTipoEmpleoId, Type = Ext.Net.RecordFieldType.Int });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntTipoEmpleo, Type = Ext.Net.RecordFieldType.String });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntEmpresaoInstitucion, Type = Ext.Net.RecordFieldType.String });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntCargo, Type = Ext.Net.RecordFieldType.String });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntPersonaReferencia, Type = Ext.Net.RecordFieldType.String });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntTelefonoPersona, Type = Ext.Net.RecordFieldType.String });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntExtension, Type = Ext.Net.RecordFieldType.String });
            // Both dates are typed as Date so the 'd-M-Y' date renderers of the grid receive Date
            // values.
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntLaboresInicio, Type = Ext.Net.RecordFieldType.Date });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntLaboresFin, Type = Ext.Net.RecordFieldType.Date });
            jrReader.Fields.Add(new Ext.Net.RecordField { Name = cntActual, Type = Ext.Net.RecordFieldType.Boolean });
            jrReader.IDProperty = cntId;
            // Set to false so Ext.Net does not skip the id of new records when it handles the
            // store's data.
            stoDatos.SkipIdForNewRecords = false;
            stoDatos.Reader.Add(jrReader);
            this.Controls.Add(stoDatos);
            //---------------------------------------------------
            //CommandColumn - Columna de comandos.
            //---------------------------------------------------
            Ext.Net.CommandColumn ccCommandColumn = new Ext.Net.CommandColumn();
            // A narrow column holding one cog command. Its menu carries the Editar and Eliminar
            // actions.
            ccCommandColumn.Width = 35;
            //
            Ext.Net.GridCommand gcBurbujaMenu = new Ext.Net.GridCommand();
            gcBurbujaMenu.Icon = Ext.Net.Icon.Cog;
            gcBurbujaMenu.ToolTip.Text = Recursos.Web.Textos.Opciones;

            ccCommandColumn.Commands.Add(gcBurbujaMenu);
            //
            Ext.Net.MenuCommand mcEditar = new Ext.Net.MenuCommand()
            {
                Icon = Ext.Net.Icon.Pencil,
                Text = Recursos.Web.Textos.Editar,
                CommandName = Enum.GetName(typeof(Acciones), Acciones.Editar)
            };
            Ext.Net.MenuCommand mcEliminar = new Ext.Net.MenuCommand()
            {
                Icon = Ext.Net.Icon.Delete,
                Text = Recursos.Web.Textos.Eliminar,
                CommandName = Enum.GetName(typeof(Acciones), Acciones.Eliminar)
            };
            gcBurbujaMenu.Menu.Items.Add(mcEditar);
            gcBurbujaMenu.Menu.Items.Add(mcEliminar);
            //
            this.ColumnModel.Columns.Add(ccCommandColumn);

            // Every command from the command column goes to ListenerCommand, which receives the
            // command name and the row's record.
            base.Listeners.Command.Handler = string.Format("return {0}.ListenerCommand(command,record,rowIndex,colIndex);", this.ClientID);

            //---------------------------------------------------
            //Columnas
            //---------------------------------------------------
            this.AutoExpandColumn = cntEmpresaoInstitucion;
            ///
            ///Columna de Identificador tipo de empleo
            ///
            this.ColumnModel.Columns.Add(new Ext.Net.Column { DataIndex = cntId, Hidden = true, Sortable = false, Header = "" });
            Ext.Net.Column colTipoEmpleoId = new Ext.Net.Column
            {
                DataIndex = cntTipoEmpleoId,
                Sortable = false,
                Header = Recursos.Web.Textos.TipoEmpleo
            };
            // Shows the type's Nombre instead of its id by looking the value up in stoTipoEmpleo.
            // An id that is missing from the list, such as a new row with no type, renders as an
            // empty string.
            colTipoEmpleoId.Renderer.Handler = string.Format("return {0}.Renders.TipoEmpleo(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);
            this.ColumnModel.Columns.Add(colTipoEmpleoId);
            ///
            ///Columna Empresa o Institución
            ///
            this.ColumnModel.Columns.Add(new Ext.Net.Column
            {
                ColumnID = cntEmpresaoInstitucion,
                DataIndex = cntEmpresaoInstitucion,
                Sortable = false,
                Header = Recursos.Web.Textos.EmpresaoInstitucion
            });
            ///
            ///Columna Cargo
            ///
            this.ColumnModel.Columns.Add(new Ext.Net.Column
            {
                DataIndex = cntCargo,
                Sortable = false,
                Header = Recursos.Web.Textos.Cargo,
                Width = 200
            });
            ///
            ///Columna Persona de Referencia
            ///
            this.ColumnModel.Columns.Add(new Ext.Net.Column
            {
                DataIndex = cntPersonaReferencia,
                Sortable = false,
                Header = Recursos.Web.Textos.PersonaReferencia,
                Width = 200
            });
            ///
            ///Columna Teléfono
            ///
            this.ColumnModel.Columns.Add(new Ext.Net.Column
            {
                DataIndex = cntTelefonoPersona,
                Sortable = false,
                Header = Recursos.Web.Textos.Telefono
            });
            ///
            ///Columna Inicio de labores
            ///
            Ext.Net.Column colInicioLabores = new Ext.Net.Column
            {
                DataIndex = cntLaboresInicio,
                Sortable = false,
                Header = Recursos.Web.Textos.Iniciolabores
            };
            // Ext's dateRenderer with 'd-M-Y' formats the Date field, for example a 5 March value
            // as "05-Mar-…" with its year.
            colInicioLabores.Renderer.Fn = "Ext.util.Format.dateRenderer('d-M-Y')";
            this.ColumnModel.Columns.Add(colInicioLabores);
            ///
            ///Columna Fin de labores
            ///
            Ext.Net.Column colFinLabores = new Ext.Net.Column
            {
                DataIndex = cntLaboresFin,
                Sortable = false,
                Header = Recursos.Web.Textos.Finlabores
            };
            colFinLabores.Renderer.Fn = "Ext.util.Format.dateRenderer('d-M-Y')";
            this.ColumnModel.Columns.Add(colFinLabores);
            ///
            ///Columna Actual
            ///
            this.ColumnModel.Columns.Add(new Ext.Net.BooleanColumn
            {
                DataIndex = cntActual,
                Sortable = false,
                Header = Recursos.Web.Textos.Actual,
                TrueText = Recursos.Web.Textos.Si,
                FalseText = Recursos.Web.Textos.No
            });

            // Links the grid to stoDatos. This works only because stoDatos.ID was assigned at the
            // top of this method.
            this.StoreID = stoDatos.ID;
        }

        /// <summary>
        ///Evento Inicial.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            // A page that sets ClassNameValidacion to null falls back to "Estudiante". This must
            // run before InitDatosWindows, which builds every PropiedadObjeto string from it.
            if (_ClassNameValidacion == null)
            {
                _ClassNameValidacion = "Estudiante";
            }
            // base.OnInit runs first, then the window and grid are built; both builders must
            // finish before the script below reads the ClientIDs of the configured controls.
            base.OnInit(e);
            InitDatosWindows(e);
            InitDatosGrid(e);

            // Only on a normal page request, not an Ext.Net AJAX request: the lookup data and the
            // client functions are sent once and then stay on the page for later AJAX calls.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                //stoTipoEmpleo
                this.stoTipoEmpleo.DataSource = TipoEmpleoLookup.GetTipoEmpleoLookup();
                this.stoTipoEmpleo.DataBind();
                //Script
                StringBuilder sbScript = new StringBuilder();
                // The id read for the keys "OTRO" and "TIPOEMPLEO" is written into the script as a
                // number literal and used in ControlOtroTipo and btnAceptarClick.
                int tipoEmpleoOtro = GetIdItemCmd.Execute("OTRO", "TIPOEMPLEO");
                // Select only forwards the chosen record's Id to ControlOtroTipo.
                sbScript.Append(string.Format("\n{0}.Select = function(combo, record, index){{", this.ClientID)); //Inicio - Select
                sbScript.Append(string.Format("\n       {0}.ControlOtroTipo(record.get('Id'));", this.ClientID));
                sbScript.Append(string.Format("\n}};")); //Fin - Select
                //
                sbScript.Append(string.Format("\n{0}.ControlOtroTipo = function(tipoEmpleoId){{", this.ClientID)); //Inicio - ControlOtroTipo
                sbScript.Append(string.Format("\n       if (tipoEmpleoId=={1}){{ ", cntTipoEmpleoId, tipoEmpleoOtro));
                sbScript.Append(string.Format("\n             {0}.reset();", txfOtroTipo.ClientID));
                sbScript.Append(string.Format("\n             {0}.setDisabled(false) ", txfOtroTipo.ClientID));
                sbScript.Append(string.Format("\n       }}else{{ ", winEdicion.ClientID));
                sbScript.Append(string.Format("\n             {0}.reset();", txfOtroTipo.ClientID));
                sbScript.Append(string.Format("\n             {0}.setDisabled(true) ", txfOtroTipo.ClientID));
                sbScript.Append(string.Format("\n       }} "));
                sbScript.Append(string.Format("\n}};")); //Fin - ControlOtroTipo
                //
                sbScript.Append(string.Format("\n{0}.RecordSelected = null;", this.ClientID)); //Variable RecordSelectedt
                // Any command other than Editar falls through to the delete confirmation.
                // Returning false there stops further handling of the command.
                sbScript.Append(string.Format("\n{0}.ListenerCommand = function(cmd, record, Index){{", this.ClientID)); //Inicio - ListenerCommand
                // Stored before branching so the edit path and the delete callback both act on the
                // row that was clicked.
                sbScript.Append(string.Format("\n     {0}.RecordSelected = record;", this.ClientID));
                sbScript.Append(string.Format("\n     if (cmd == '{0}') {{", Enum.GetName(typeof(Acciones), Acciones.Editar)));
                sbScript.Append(string.Format("\n         {0}.EditarRecord(record);", this.ClientID));
                sbScript.Append(string.Format("\n     }}else{{"));
                // Passes EjecutaEliminacion as the callback. The row is removed only there, never
                // directly in this handler.
                sbScript.Append(string.Format("\n         Sy.confirmarAceptarCancelarAlerta(Sy.Recursos.Mensajes.EstaSeguroEliminar, {0}.EjecutaEliminacion);", this.ClientID));
                sbScript.Append(string.Format("\n         return false; "));
                sbScript.Append(string.Format("\n     }}"));
                sbScript.Append(string.Format("\n}};")); //Fin - ListenerCommand
                //
                sbScript.Append(string.Format("\n{0}.EjecutaEliminacion = function(btn){{", this.ClientID));
                // Only the 'ok' answer removes the row; any other answer leaves the store and
                // RecordSelected untouched.
                sbScript.Append(string.Format("\n   if (btn == 'ok') {{"));
                // Removal happens in the client store only; the grid refreshes from it.
                sbScript.Append(string.Format("\n       {0}.getStore().remove({0}.RecordSelected); ", this.ClientID));
                sbScript.Append(string.Format("\n       {0}.RecordSelected = null;", this.ClientID));
                sbScript.Append(string.Format("\n   }}"));
                sbScript.Append(string.Format("\n}};"));

                //
                sbScript.Append(string.Format("\n{0}.EditarRecord = function(record){{", this.ClientID)); //Inicio - EditarRecord
                // Resets the form first so values from a previous edit do not carry over into
                // fields that are not set below.
                sbScript.Append(string.Format("\n         {0}.reset();", frpEdicion.ClientID));
                // chkActual is set before the dates, so if its check listener runs and resets the
                // end date, that happens before the stored end date is loaded below.
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", chkActual.ClientID, this.ClientID, cntActual));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", cbbTipoEmpleo.ClientID, this.ClientID, cntTipoEmpleoId));
                // ControlOtroTipo resets txfOtroTipo, so it must run before the next line loads
                // the stored TipoEmpleo text, or that text would be wiped.
                sbScript.Append(string.Format("\n         {0}.ControlOtroTipo({1}.RecordSelected.get('{2}'));", this.ClientID, this.ClientID, cntTipoEmpleoId));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", txfOtroTipo.ClientID, this.ClientID, cntTipoEmpleo));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", txfEmpresaoInstitucion.ClientID, this.ClientID, cntEmpresaoInstitucion));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", txfEmpresaoInstitucion.ClientID, this.ClientID, cntEmpresaoInstitucion));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", txfCargo.ClientID, this.ClientID, cntCargo));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", txfPersonaReferencia.ClientID, this.ClientID, cntPersonaReferencia));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", nfdTelefono.ClientID, this.ClientID, cntTelefonoPersona));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", nfdExtension.ClientID, this.ClientID, cntExtension));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", dtfInicioLabores.ClientID, this.ClientID, cntLaboresInicio));
                sbScript.Append(string.Format("\n         {0}.setValue({1}.RecordSelected.get('{2}'));", dtfFinLabores.ClientID, this.ClientID, cntLaboresFin));
                // Runs after the dates are loaded and applies the checkbox state, disabling the
                // end date when the row is marked as current.
                sbScript.Append(string.Format("\n         {0}.ControlEsActual({1}.getValue());", this.ClientID, chkActual.ClientID));
                sbScript.Append(string.Format("\n         {0}.show(); ", winEdicion.ClientID));
                sbScript.Append(string.Format("\n}};")); //Fin - EditarRecord
                //
                sbScript.Append(string.Format("\n{0}.NuevoRecord = function(){{", this.ClientID)); //Inicio - NuevoRecord
                // Clearing RecordSelected makes btnAceptarClick add a new row instead of
                // overwriting the last row edited.
                sbScript.Append(string.Format("\n         {0}.RecordSelected = null;", this.ClientID));
                sbScript.Append(string.Format("\n         {0}.reset();", frpEdicion.ClientID));
                sbScript.Append(string.Format("\n         {0}.setValue(false);", chkActual.ClientID));
                // Id 0 disables and empties txfOtroTipo, unless the id read for OTRO is itself 0.
                sbScript.Append(string.Format("\n         {0}.ControlOtroTipo(0);", this.ClientID));
                // A new row starts as not current, so the end-date field is enabled and required.
                sbScript.Append(string.Format("\n         {0}.ControlEsActual(false);", this.ClientID));
                sbScript.Append(string.Format("\n         {0}.show(); ", winEdicion.ClientID));
                sbScript.Append(string.Format("\n}};")); //Fin - NuevoRecord
                //
                sbScript.Append(string.Format("\n{0}.btnAceptarClick = function(cmd, record, Index){{", this.ClientID));//Inicio - btnAceptarClick
                sbScript.Append(string.Format("\n     if ({0}.getForm().isValid() == false){{", frpEdicion.ClientID));
                sbScript.Append(string.Format("\n             Sy.showMsgAlerta(Sy.Recursos.Mensajes.DatosIncompletos);"));
                sbScript.Append(string.Format("\n             return false;"));
                sbScript.Append(string.Format("\n     }}"));
                // Loose == against a number literal, so a combo value of "7" still matches an id
                // of 7.
                sbScript.Append(string.Format("\n     if ({0}.getValue() == {1}){{", cbbTipoEmpleo.ClientID, tipoEmpleoOtro));
                // Spaces-only text counts as empty: "  " trims to '' and is rejected.
                sbScript.Append(string.Format("\n             if ({0}.getValue().toString().trim() == ''){{", txfOtroTipo.ClientID));
                sbScript.Append(string.Format("\n                 Sy.showMsgAlerta(Sy.Recursos.Mensajes.DatosIncompletos);"));
                sbScript.Append(string.Format("\n                 return false;"));
                sbScript.Append(string.Format("\n             }}"));
                sbScript.Append(string.Format("\n     }}"));
                // When the row is not current, an end date is required; a blank date field gives
                // '' and is rejected, while a chosen Date converts to non-empty text.
                sbScript.Append(string.Format("\n     if ({0}.getValue() == false){{", chkActual.ClientID));
                sbScript.Append(string.Format("\n             if ({0}.getValue().toString().trim() == ''){{", dtfFinLabores.ClientID));
                sbScript.Append(string.Format("\n                 Sy.showMsgAlerta(Sy.Recursos.Mensajes.DatosIncompletos);"));
                sbScript.Append(string.Format("\n                 return false;"));
                sbScript.Append(string.Format("\n             }}"));
                sbScript.Append(string.Format("\n     }}"));
                // RecordSelected chooses the path: null adds a record built from the field values,
                // otherwise the fields of the existing record are overwritten.
                sbScript.Append(string.Format("\n     if ({0}.RecordSelected == null){{", this.ClientID));
                // addRecord on the grid's client object adds the new record to its store; the
                // object lists every store field except Id.
                sbScript.Append(string.Format("\n         {0}.addRecord({{", this.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntTipoEmpleoId, cbbTipoEmpleo.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntTipoEmpleo, txfOtroTipo.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntEmpresaoInstitucion, txfEmpresaoInstitucion.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntCargo, txfCargo.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntPersonaReferencia, txfPersonaReferencia.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntTelefonoPersona, nfdTelefono.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntExtension, nfdExtension.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntLaboresInicio, dtfInicioLabores.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue(),", cntLaboresFin, dtfFinLabores.ClientID));
                sbScript.Append(string.Format("\n         {0}:{1}.getValue()", cntActual, chkActual.ClientID));
                sbScript.Append(string.Format("\n         }}); ", this.ClientID));
                sbScript.Append(string.Format("\n     }}else{{", this.ClientID));
                // Sets each field on the selected record one at a time. The TipoEmpleo column
                // re-renders from the new TipoEmpleoId through the stoTipoEmpleo lookup.
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntTipoEmpleoId, cbbTipoEmpleo.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntTipoEmpleo, txfOtroTipo.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntEmpresaoInstitucion, txfEmpresaoInstitucion.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntCargo, txfCargo.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntPersonaReferencia, txfPersonaReferencia.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntTelefonoPersona, nfdTelefono.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntExtension, nfdExtension.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntLaboresInicio, dtfInicioLabores.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntLaboresFin, dtfFinLabores.ClientID));
                sbScript.Append(string.Format("\n         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntActual, chkActual.ClientID));
                sbScript.Append(string.Format("\n     }}"));
                // Reached only after every check has passed, so the window closes only on a
                // successful add or update.
                sbScript.Append(string.Format("\n     {0}.hide(); ", winEdicion.ClientID));
                sbScript.Append(string.Format("\n}};")); //Fin - btnAceptarClick
                //
                sbScript.Append(string.Format("\n{0}.btnCancelarClick = function(){{", this.ClientID)); //Inicio - btnCancelarClick
                // Hides the window without touching the store; RecordSelected keeps its value
                // until the next command or new row.
                sbScript.Append(string.Format("\n       {0}.hide(); ", winEdicion.ClientID));
                sbScript.Append(string.Format("\n}};")); //Fin - btnCancelarClick
                //
                sbScript.Append(string.Format("\n{0}.check = function(obj,value){{", this.ClientID)); //Inicio - check
                sbScript.Append(string.Format("\n     {0}.reset();", dtfFinLabores.ClientID));
                sbScript.Append(string.Format("\n     {0}.ControlEsActual(value);", this.ClientID));
                sbScript.Append(string.Format("\n}};")); //Fin - check
                //
                sbScript.Append(string.Format("\n{0}.ControlEsActual = function(value){{", this.ClientID)); //Inicio - ControlEsActual
                sbScript.Append(string.Format("\n       if (value==false){{ "));
                sbScript.Append(string.Format("\n             {0}.setDisabled(false) ", dtfFinLabores.ClientID));
                sbScript.Append(string.Format("\n             {0}.setMaxValue(new Date());", dtfInicioLabores.ClientID));
                sbScript.Append(string.Format("\n       }}else{{ "));
                sbScript.Append(string.Format("\n             {0}.setDisabled(true) ", dtfFinLabores.ClientID));
                sbScript.Append(string.Format("\n             {0}.setMaxValue(new Date());", dtfInicioLabores.ClientID));
                sbScript.Append(string.Format("\n       }} "));
                sbScript.Append(string.Format("\n}};")); //Fin - ControlEsActual
                //
                //Renders
                sbScript.Append(string.Format("\n{0}.Renders = new Object();", this.ClientID));
                sbScript.Append(string.Format("\n{0}.Renders.TipoEmpleo = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                // Searches stoTipoEmpleo for an item whose 'Id' equals the cell value and returns
                // its Nombre, or '' when none is found.
                sbScript.Append(string.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id',value);", stoTipoEmpleo.ClientID));
                sbScript.Append(string.Format("\n if (item_find) return item_find.get('Nombre');"));
                sbScript.Append(string.Format("\n return '';"));
                sbScript.Append(string.Format("\n }}; "));

                // Exposes ErrorValidacion and isValid on the client object; as built here, isValid
                // clears the message and returns true.
                sbScript.Append(string.Format("\n{0}.ErrorValidacion = '';", this.ClientID));
                sbScript.Append(string.Format("\n{0}.isValid = function(){{", this.ClientID));
                sbScript.Append(string.Format("\n     {0}.ErrorValidacion = '';", this.ClientID));
                sbScript.Append(string.Format("\n     return true;"));
                sbScript.Append(string.Format("\n}}; \n"));
                // Registers the whole script once with the page. Every client handler wired above
                // by name depends on it.
                this.AddScript(sbScript.ToString());
            }
        }

        /// <summary>
        /// Carga la información laboral en la grilla.
        /// </summary>
        /// <param name="informacionesLaboral">Información laboral a mostrar.</param>
        public void SetValue(PersonaInformacionLaborals informacionesLaboral)
        {
            // Binds the given collection to stoDatos on the server. Its items must expose
            // properties named as the cnt constants for the reader to map them to grid fields.
            this.stoDatos.DataSource = informacionesLaboral;
            this.stoDatos.DataBind();
        }
    }
}
