/*
 * Builds a server-side Ext.Net panel for editing a person's basic record: identification type and
 * number, names, birth date, gender, nationality, blood type and disability data, plus tabbed
 * grids of addresses, phones and e-mails. OnInit calls InitDatos on every request to rebuild the
 * children. Each child gets an ID prefixed with this panel's ID, and InitDatos also wires the
 * stores, combos and layout. On a full page load, OnInit also binds the lookup stores and emits a
 * client script. That script hangs getters, reset, setDiabled, isValid, the combo-filling task and
 * the disability logic on the panel's client object. Mostrar and setValue load an entity into the
 * fields and pass combo values through that script's Valores object, and Validacion answers the
 * identification field's direct event on the server.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Web.UI.WebControls;
using Ext.Net;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Nucleo.BL;
using System.ComponentModel;
using Nortebex.Syllabus.Framework.Csla;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Markup the designer toolbox inserts when the control is dropped on a page; the tag name
    /// matches the class name.
    /// </summary>
    [ToolboxData("<{0}:pnlFichaBasica runat=server></{0}:pnlFichaBasica>")]
    public class pnlFichaBasica : SyPanel
    {
        /// <summary>
        /// Form panel holding the identification row and the two-column data panel, placed inside
        /// fdsDatos; the client isValid script checks its getForm().isValid() before anything else.
        /// </summary>
        private FormPanel frpFichaBasica = new FormPanel();
        /*Campos Ficha Basica*/
        /*Datos Básicos*/
        private FieldSet fdsDatos = new FieldSet();
        /// <summary>
        /// Column-layout container whose two children, pnlDatos_Primera and pnlDatos_Segunda, each
        /// take half the width.
        /// </summary>
        private Ext.Net.Panel pnlDatos = new Ext.Net.Panel();
        private Ext.Net.Panel pnlDatos_Primera = new Ext.Net.Panel();
        private Ext.Net.Panel pnlDatos_Segunda = new Ext.Net.Panel();
        //Identificacion (Combo / textField)
        private Ext.Net.Panel pnlIdentificacion = new Ext.Net.Panel();
        /// <summary>
        /// Column children of pnlIdentificacion: the type combo's panel takes 20% of the row and
        /// the number field's panel the remaining 80%.
        /// </summary>
        private Ext.Net.Panel pnlIdentificacionCombo = new Ext.Net.Panel();
        private Ext.Net.Panel pnlIdentificacionTexField = new Ext.Net.Panel();
        /// <summary>
        /// Holds the Id of the person being edited and stays empty for a new one; an empty value is
        /// what marks the record as new, both in the client Valid listener and in Validacion.
        /// </summary>
        private Hidden hddIdentificacion = new Hidden();
        /// <summary>
        /// TabIndex values run across both columns: type 1, number 2, surnames and names 3 to 6,
        /// birth date 7, nationality 8, gender 9, blood type 10, disability 11, percentage 12,
        /// carnet 13.
        /// </summary>
        private TextField txfApellidoPaterno = new TextField { TabIndex = 3 };
        private TextField txfApellidoMaterno = new TextField { TabIndex = 4 };
        private TextField txfPrimerNombre = new TextField { TabIndex = 5 };
        private TextField txfSegundoNombre = new TextField { TabIndex = 6 };
        private ComboBox cbbCedula = new ComboBox { TabIndex = 1 };
        private TextField txfCedula = new TextField { TabIndex = 2 };
        /// <summary>
        /// Each Store gets a JsonReader keyed on Id with Id and Nombre fields in InitDatos, and is
        /// filled from a lookup only on a full page load.
        /// </summary>
        private Store stoCedula = new Store();
        private ComboBox cbbGenero = new ComboBox { TabIndex = 9 };
        private ComboBox cbbTipoSangre = new ComboBox { TabIndex = 10 };
        private ComboBox cbbDiscapacidad = new ComboBox { TabIndex = 11 };
        private NumberField nfdPorcentajeDiscapacidad = new NumberField { TabIndex = 12 };
        private TextField txfNroCarnet = new TextField { TabIndex = 13 };
        private Store stoDiscapacidad = new Store();
        private Store stoTipoSangre = new Store();
        private Store stoGenero = new Store();
        private Store stoNacionalidad = new Store();
        private ComboBox cbbNacionalidad = new ComboBox { TabIndex = 8 };
        private DateField dtfFechaNacimiento = new DateField { TabIndex = 7 };
        /*Campos Ficha Basica*/
        //Directore|telefonos|Correos
        public TabPanel tbpDireccionesTelefonosCorreos = new TabPanel();
        /// <summary>
        /// Public so the host page can reach the grids; Mostrar and setValue fill them through
        /// their SetValue methods.
        /// </summary>
        public gdpFichaBasicaDirecciones gdpDirecciones = new gdpFichaBasicaDirecciones();
        public gdpInformacionUbicacionCorreos gdpCorreos = new gdpInformacionUbicacionCorreos();
        public gdpInformacionUbicacionTelefonos gdpTelefonos = new gdpInformacionUbicacionTelefonos();

        /// <summary>
        /// Used only as the target of the property-name lambdas passed to
        /// UtilidadesGenerales.GetName, so validation keys and Valores keys follow Persona's
        /// property names.
        /// </summary>
        private Persona instancePersona = Persona.NewPersona(new Guid());

        /// <summary>
        /// Defaults to the Persona type name and becomes the prefix of every PropiedadObjeto value;
        /// because InitDatos reads it during OnInit, a different value must be set before Init.
        /// OnInit replaces null with Estudiante.
        /// </summary>
        string _ClassNameValidacion = typeof(Persona).Name;
        /// <summary>
        /// Nombre de la clase que se envia al validador 
        /// </summary>
        public string ClassNameValidacion
        {
            get
            {
                return _ClassNameValidacion;
            }
            set
            {
                _ClassNameValidacion = value;
            }
        }

        /// <summary>
        /// Read once in InitDatos; when non-blank, it replaces the identification field's default
        /// Valid listener with a call to the named function.
        /// </summary>
        string _JsFunctionValidaIdentificacion = "";
        /// <summary>
        /// Funcion java script que valida la identificacion
        /// </summary>
        public string JsFunctionValidaIdentificacion
        {
            get
            {
                return _JsFunctionValidaIdentificacion;
            }
            set
            {
                _JsFunctionValidaIdentificacion = value;
            }
        }

        /// <summary>
        /// Copied to the e-mail grid in InitDatos and consulted while the client isValid script is
        /// generated, both during OnInit, so it only has effect when set in markup or before Init.
        /// </summary>
        bool _CorreosObligatorio = false;
        /// <summary>
        /// Indica si los correos son obligatorios o no.
        /// </summary>
        public bool CorreosObligatorio
        {
            get
            {
                return _CorreosObligatorio;
            }
            set
            {
                _CorreosObligatorio = value;
            }
        }

        /// <summary>
        /// Returns its argument unchanged; every property name passes through it before being used
        /// as a validation key or a Valores key.
        /// </summary>
        private string GetNameProperty(string nameID)
        {
            return nameID;
        }

        /// <summary>
        /// Attaches a PropiedadObjeto config item of the form ClassName.Property, naming the
        /// business property this field edits; with the default class name, the first surname field
        /// gets Persona.PrimerApellido. ParameterMode.Value sends it out as a string.
        /// </summary>
        protected void setCustomConfigValidacion(Ext.Net.Component componente, string value)
        {
            componente.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, value), Ext.Net.ParameterMode.Value));
        }

        /// <summary>
        /// Prefixes a child name with this control's ID: with ID ficha, setID("txfCedula") gives
        /// ficha_txfCedula. Two instances on one page therefore get distinct child IDs, and the
        /// #{...} tokens in the client scripts resolve against these IDs.
        /// </summary>
        protected string setID(string nameID)
        {
            return string.Format("{0}_{1}", this.ID, (nameID));
        }

        /// <summary>
        /// Builds the whole control tree, including IDs, stores, combos, layout and event wiring.
        /// The e argument is not read.
        /// </summary>
        private void InitDatos(EventArgs e)
        {
            //String Name de los controles que se envian a la capa de negocio para validaciones
            hddIdentificacion.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => hddIdentificacion));

            txfApellidoPaterno.ID = setID("txfApellidoPaterno");
            // The NOBR wrapper keeps the bold 11px surname label on one line.
            txfApellidoPaterno.FieldLabel = string.Format("<NOBR style=\"font-size:11px\"><b>{0}</b></NOBR>", Textos.ApellidoPaterno);
            txfApellidoPaterno.AnchorHorizontal = "100%";
            setCustomConfigValidacion(txfApellidoPaterno, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.PrimerApellido)));
            //**********************
            txfPrimerNombre.ID = setID("txfPrimerNombre");
            txfPrimerNombre.FieldLabel = Textos.PrimerNombre;
            txfPrimerNombre.AnchorHorizontal = "100%";
            setCustomConfigValidacion(txfPrimerNombre, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.PrimerNombre)));
            //**********************
            JsonReader ReaderStore = new JsonReader();
            ReaderStore.IDProperty = "Id";
            ReaderStore.Fields.Add(new RecordField { Name = "Id" });
            ReaderStore.Fields.Add(new RecordField { Name = "Nombre" });
            stoCedula.Reader.Add(ReaderStore);
            stoCedula.ID = setID("stoCedula");
            // Stores are added as direct children of this control rather than to a layout
            // container, so they are rendered without taking space in the layout.
            this.Controls.Add(stoCedula);

            cbbCedula.ID = setID("cbbCedula");
            cbbCedula.HideLabel = true;
            cbbCedula.AnchorHorizontal = "100%";
            cbbCedula.EmptyText = Textos.EmptyText;
            cbbCedula.DisplayField = "Nombre";
            cbbCedula.ValueField = "Id";
            // With ForceSelection and local mode, the list filters the already loaded store and
            // typed text cannot leave a value absent from it; TriggerAction.All shows every item
            // again when the trigger is clicked.
            cbbCedula.ForceSelection = true;
            cbbCedula.TriggerAction = Ext.Net.TriggerAction.All;
            cbbCedula.Mode = Ext.Net.DataLoadMode.Local;
            cbbCedula.Width = Unit.Pixel(150);
            cbbCedula.SelectOnFocus = true;
            cbbCedula.TypeAhead = true;
            cbbCedula.StoreID = stoCedula.ID;
            setCustomConfigValidacion(cbbCedula, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoIdentificacion)));
            //**********************
            txfCedula.ID = setID("txfCedula");
            txfCedula.HideLabel = true;
            txfCedula.Width = Unit.Pixel(200);
            // Each time the field becomes valid on the client, this raises a server round trip to
            // Validacion.
            txfCedula.DirectEvents.Valid.Event += new ComponentDirectEvent.DirectEventHandler(Validacion);
            // Default client listener, which returns true only when the hidden Id is empty (a new
            // person) and a type is selected. Given the hidden field's ID ficha_hddIdentificacion,
            // the pattern #{{{0}}} formats to #{ficha_hddIdentificacion}, which Ext.Net replaces
            // with that component's client reference.
            txfCedula.Listeners.Valid.Handler =
                    string.Format(" if (Ext.isEmpty(#{{{0}}}.getValue()) && !Ext.isEmpty(#{{{1}}}.getValue())){{\r\n" +
                                    "                                                                         return true; \r\n" +
                                    "                                                                         }} \r\n" +
                                    "                                                                         return false; ", hddIdentificacion.ID, cbbCedula.ID);

            // Raw mode sends each value as a JavaScript expression evaluated on the client when
            // the event fires, so the server receives the current Id, number and selected type
            // rather than text fixed at render time.
            txfCedula.DirectEvents.Valid.ExtraParams.Add(new Ext.Net.Parameter { Name = "Id", Mode = Ext.Net.ParameterMode.Raw, Value = string.Format("#{{{0}}}.getValue()", hddIdentificacion.ID) });
            txfCedula.DirectEvents.Valid.ExtraParams.Add(new Ext.Net.Parameter { Name = "Identificacion", Mode = Ext.Net.ParameterMode.Raw, Value = string.Format("#{{{0}}}.getValue()", txfCedula.ID) });
            txfCedula.DirectEvents.Valid.ExtraParams.Add(new Ext.Net.Parameter { Name = "TipoIdentificacion", Mode = Ext.Net.ParameterMode.Raw, Value = string.Format("#{{{0}}}.getValue()", cbbCedula.ID) });
            // A non-blank function name overrides the listener set above; the generated call
            // passes the type combo first, then the number field.
            if (this.JsFunctionValidaIdentificacion.ToString().Trim().Length > 0)
            {
                txfCedula.Listeners.Valid.Handler = string.Format("{0}(#{{{1}}}, #{{{2}}})", this.JsFunctionValidaIdentificacion, cbbCedula.ID, txfCedula.ID);
            }
            // Client validator run on each validation. Its result decides whether the field counts
            // as valid, and therefore whether the Valid event, and the server check tied to it,
            // can fire.
            txfCedula.Validator = string.Format("function(){{ return Syllabus.Js.ValidarIdentificaciones(#{{{0}}}, #{{{1}}}); }}", cbbCedula.ID, txfCedula.ID);
            setCustomConfigValidacion(txfCedula, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.Identificacion)));
            //**********************
            nfdPorcentajeDiscapacidad.ID = setID("nfdPorcentajeDiscapacidad");
            nfdPorcentajeDiscapacidad.FieldLabel = Textos.Porcentajedediscapacidad;
            // Required, whole numbers from 0 to 100, starting disabled. ControlOtroTipo in the
            // client script enables it and raises the minimum to 1 for any disability other than
            // the one looked up as NINGUNA.
            nfdPorcentajeDiscapacidad.AllowBlank = false;
            nfdPorcentajeDiscapacidad.Width = Unit.Pixel(39);
            nfdPorcentajeDiscapacidad.AllowDecimals = false;
            nfdPorcentajeDiscapacidad.MaxValue = 100;
            nfdPorcentajeDiscapacidad.MinValue = 0;
            nfdPorcentajeDiscapacidad.AllowNegative = false;
            nfdPorcentajeDiscapacidad.Disabled = true;
            setCustomConfigValidacion(nfdPorcentajeDiscapacidad, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.PorcentajeDiscapacidad)));
            //**********************
            txfNroCarnet.ID = setID("txfNroCarnet");
            txfNroCarnet.FieldLabel = Textos.Carnet;
            // Limited to 20 characters; like the percentage, it is enabled or cleared by
            // ControlOtroTipo according to the chosen disability.
            txfNroCarnet.MaxLength = 20;
            txfNroCarnet.AnchorHorizontal = "100%";
            // Picking a type revalidates the number field at once, so the format check and the
            // server duplicate check rerun against the new type without the user retyping.
            cbbCedula.Listeners.Select.Handler = string.Format("#{{{0}}}.validate(); #{{{0}}}.isValid();", txfCedula.ID);
            //***************
            //***************
            txfApellidoMaterno.ID = setID("txfApellidoMaterno");
            txfApellidoMaterno.FieldLabel = string.Format("<NOBR style=\"font-size:11px\"><b>{0}</b></NOBR>", Textos.ApellidoMaterno);
            txfApellidoMaterno.AnchorHorizontal = "100%";
            setCustomConfigValidacion(txfApellidoMaterno, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.SegundoApellido)));
            //**********************
            txfSegundoNombre.ID = setID("txfSegundoNombre");
            txfSegundoNombre.FieldLabel = Textos.SegundoNombre;
            txfSegundoNombre.AnchorHorizontal = "100%";
            setCustomConfigValidacion(txfSegundoNombre, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.SegundoNombre)));
            //**********************
            ReaderStore = new Ext.Net.JsonReader();
            ReaderStore.IDProperty = "Id";
            ReaderStore.Fields.Add(new RecordField { Name = "Id" });
            ReaderStore.Fields.Add(new RecordField { Name = "Nombre" });
            stoGenero.ID = setID("stoGenero");
            stoGenero.Reader.Add(ReaderStore);
            this.Controls.Add(stoGenero);

            cbbGenero.ID = setID("cbbGenero");
            cbbGenero.FieldLabel = Textos.Genero;
            cbbGenero.AnchorHorizontal = "100%";
            cbbGenero.EmptyText = Textos.EmptyText;
            cbbGenero.DisplayField = "Nombre";
            cbbGenero.ValueField = "Id";
            cbbGenero.ForceSelection = true;
            cbbGenero.TriggerAction = Ext.Net.TriggerAction.All;
            cbbGenero.Mode = Ext.Net.DataLoadMode.Local;
            cbbGenero.SelectOnFocus = true;
            cbbGenero.TypeAhead = true;
            cbbGenero.StoreID = stoGenero.ID;
            setCustomConfigValidacion(cbbGenero, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.Genero)));

            //**********************
            ReaderStore = new Ext.Net.JsonReader();
            ReaderStore.IDProperty = "Id";
            ReaderStore.Fields.Add(new RecordField("Id"));
            ReaderStore.Fields.Add(new RecordField("Nombre"));
            stoDiscapacidad.ID = setID("stoDiscapacidad");
            stoDiscapacidad.Reader.Add(ReaderStore);
            this.Controls.Add(stoDiscapacidad);

            cbbDiscapacidad.ID = setID("cbbDiscapacidad");
            cbbDiscapacidad.FieldLabel = Textos.Discapacidad;
            cbbDiscapacidad.AnchorHorizontal = "100%";
            cbbDiscapacidad.EmptyText = Textos.EmptyText;
            cbbDiscapacidad.DisplayField = "Nombre";
            cbbDiscapacidad.ValueField = "Id";
            cbbDiscapacidad.ForceSelection = true;
            // Required. Its Select listener, set just below, calls the Select function that the
            // first-load script attaches to the panel's client object (named by ClientID). That
            // function forwards the chosen record's Id to ControlOtroTipo.
            cbbDiscapacidad.AllowBlank = false;
            cbbDiscapacidad.TriggerAction = Ext.Net.TriggerAction.All;
            cbbDiscapacidad.Mode = Ext.Net.DataLoadMode.Local;
            cbbDiscapacidad.SelectOnFocus = true;
            cbbDiscapacidad.TypeAhead = true;
            cbbDiscapacidad.StoreID = stoDiscapacidad.ID;
            setCustomConfigValidacion(cbbDiscapacidad, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.DiscapacidadId)));
            //Añadiendo evento select
            cbbDiscapacidad.Listeners.Select.Handler = string.Format("return {0}.Select(item,record,index);", this.ClientID);
            //**********************
            ReaderStore = new Ext.Net.JsonReader();
            ReaderStore.IDProperty = "Id";
            ReaderStore.Fields.Add(new RecordField("Id"));
            ReaderStore.Fields.Add(new RecordField("Nombre"));
            stoTipoSangre.ID = setID("stoTipoSangre");
            stoTipoSangre.Reader.Add(ReaderStore);
            this.Controls.Add(stoTipoSangre);

            cbbTipoSangre.FieldLabel = Textos.TipoSangre;
            cbbTipoSangre.AnchorHorizontal = "99%";
            cbbTipoSangre.EmptyText = Textos.EmptyText;
            cbbTipoSangre.DisplayField = "Nombre";
            cbbTipoSangre.ValueField = "Id";
            cbbTipoSangre.ForceSelection = true;
            cbbTipoSangre.TriggerAction = Ext.Net.TriggerAction.All;
            cbbTipoSangre.Mode = Ext.Net.DataLoadMode.Local;
            cbbTipoSangre.SelectOnFocus = true;
            cbbTipoSangre.AllowBlank = false;
            cbbTipoSangre.TypeAhead = true;
            cbbTipoSangre.StoreID = stoTipoSangre.ID;
            setCustomConfigValidacion(cbbTipoSangre, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoSangreId)));
            //**********************
            ReaderStore = new Ext.Net.JsonReader();
            ReaderStore.IDProperty = "Id";
            ReaderStore.Fields.Add(new RecordField("Id"));
            ReaderStore.Fields.Add(new RecordField("Nombre"));
            stoNacionalidad.ID = setID("stoNacionalidad");
            stoNacionalidad.Reader.Add(ReaderStore);
            this.Controls.Add(stoNacionalidad);

            cbbNacionalidad.ID = setID("cbbNacionalidad");
            cbbNacionalidad.FieldLabel = Textos.Nacionalidad;
            cbbNacionalidad.AnchorHorizontal = "100%";
            cbbNacionalidad.EmptyText = Textos.EmptyText;
            cbbNacionalidad.DisplayField = "Nombre";
            cbbNacionalidad.ValueField = "Id";
            cbbNacionalidad.ForceSelection = true;
            cbbNacionalidad.TriggerAction = Ext.Net.TriggerAction.All;
            cbbNacionalidad.Mode = Ext.Net.DataLoadMode.Local;
            cbbNacionalidad.SelectOnFocus = true;
            cbbNacionalidad.TypeAhead = true;
            cbbNacionalidad.StoreID = stoNacionalidad.ID;
            setCustomConfigValidacion(cbbNacionalidad, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.NacionalidadId)));
            //**********************
            dtfFechaNacimiento.ID = setID("dtfFechaNacimiento");
            dtfFechaNacimiento.FieldLabel = Textos.FechaNacimiento;
            // A .NET date pattern, giving a two-digit day, abbreviated month and four-digit year
            // separated by dashes; with Editable false, the value can only come from the picker.
            dtfFechaNacimiento.Format = "dd-MMM-yyyy";
            dtfFechaNacimiento.AnchorHorizontal = "100%";
            dtfFechaNacimiento.Editable = false;
            setCustomConfigValidacion(dtfFechaNacimiento, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.FechaNacimiento)));

            // The upper limit comes from the server clock when the tree is built, so no future
            // birth date can be picked.
            dtfFechaNacimiento.MaxDate = DateTime.Now;
            gdpCorreos.ID = setID("gdpCorreos");
            gdpCorreos.Title = Titulos.CorreosElectronicos;
            // Passed to the e-mail grid here, inside OnInit, so a later change to
            // CorreosObligatorio does not reach the grid.
            gdpCorreos.CorreosObligatorio = CorreosObligatorio;
            gdpTelefonos.ID = setID("gdpTelefonos");
            gdpTelefonos.Title = Titulos.Telefonos;
            gdpDirecciones.ID = setID("gdpDirecciones");
            gdpDirecciones.Title = Titulos.Direcciones;        

            fdsDatos.ID = setID("fdsDatos");
            fdsDatos.Title = Titulos.DatosPersonales;

            pnlIdentificacion.ID = setID("pnlIdentificacion");
            // Column layout: the two children share the row by their ColumnWidth fractions, 0.2
            // and 0.8, and the row is fixed at 30 px for a single line of fields.
            pnlIdentificacion.Layout = "Column";
            pnlIdentificacion.Height = Unit.Pixel(30);
            pnlIdentificacion.Border = false;
            pnlIdentificacion.BodyStyle = this.BodyStyle;
            //**********
            pnlIdentificacionCombo.ID = setID("pnlIdentificacionCombo");
            pnlIdentificacionCombo.Layout = "Form";
            pnlIdentificacionCombo.Border = false;
            pnlIdentificacionCombo.BodyStyle = this.BodyStyle;
            pnlIdentificacionCombo.ColumnWidth = 0.2;
            //**********
            pnlIdentificacionTexField.ID = setID("pnlIdentificacionTexField");
            pnlIdentificacionTexField.Layout = "Form";
            pnlIdentificacionTexField.Border = false;
            pnlIdentificacionTexField.BodyStyle = this.BodyStyle;
            pnlIdentificacionTexField.ColumnWidth = 0.8;
            //**********
            cbbCedula.AnchorHorizontal = "90%";
            txfCedula.AnchorHorizontal = "25%";
            pnlIdentificacionCombo.Add(cbbCedula);
            pnlIdentificacionTexField.Add(txfCedula);
            pnlIdentificacion.Add(pnlIdentificacionCombo);
            pnlIdentificacion.Add(pnlIdentificacionTexField);

            frpFichaBasica.ID = setID("frpFichaBasica");
            frpFichaBasica.BodyStyle = this.BodyStyle;
            frpFichaBasica.Padding = 0;
            frpFichaBasica.Border = false;
            // pnlDatos is added here but configured further down; since the same object is
            // referenced, those later settings still apply before render.
            frpFichaBasica.Add(pnlIdentificacion);
            frpFichaBasica.Add(pnlDatos);
            fdsDatos.Add(frpFichaBasica);

            pnlDatos_Primera.ID = setID("pnlDatos_Primera");
            pnlDatos_Primera.ColumnWidth = 0.5;
            pnlDatos_Primera.Layout = "Form";
            // Fixed 180 px height for the six-field left column; the five-field right column has
            // no fixed height.
            pnlDatos_Primera.Height = Unit.Pixel(180);
            pnlDatos_Primera.Border = false;
            pnlDatos_Primera.BodyStyle = this.BodyStyle;
            pnlDatos_Primera.Padding = 6;
            pnlDatos_Primera.Items.Add(txfApellidoPaterno);
            pnlDatos_Primera.Items.Add(txfPrimerNombre);
            pnlDatos_Primera.Items.Add(dtfFechaNacimiento);
            pnlDatos_Primera.Items.Add(cbbGenero);
            pnlDatos_Primera.Items.Add(cbbDiscapacidad);
            pnlDatos_Primera.Items.Add(txfNroCarnet);

            pnlDatos_Segunda.ID = setID("pnlDatos_Segunda");
            pnlDatos_Segunda.ColumnWidth = 0.5;
            pnlDatos_Segunda.Layout = "Form";
            pnlDatos_Segunda.Border = false;
            pnlDatos_Segunda.BodyStyle = this.BodyStyle;
            pnlDatos_Segunda.Padding = 6;
            pnlDatos_Segunda.Items.Add(txfApellidoMaterno);
            pnlDatos_Segunda.Items.Add(txfSegundoNombre);
            pnlDatos_Segunda.Items.Add(cbbNacionalidad);
            pnlDatos_Segunda.Items.Add(cbbTipoSangre);
            // The percentage field sits at the bottom of the right column, while the carnet field
            // that ControlOtroTipo toggles with it sits at the bottom of the left column.
            pnlDatos_Segunda.Items.Add(nfdPorcentajeDiscapacidad);
            //***************
            //***************
            pnlDatos.ID = setID("pnlDatos");
            pnlDatos.Layout = "Column";
            pnlDatos.BodyStyle = this.BodyStyle;
            pnlDatos.Border = false;
            pnlDatos.Items.Add(pnlDatos_Primera);
            pnlDatos.Items.Add(pnlDatos_Segunda);


            // Tab positions follow the order of the Items.Add calls below: addresses 0, phones 1,
            // e-mails 2. The setActiveTab indices in the client isValid script depend on this
            // order.
            tbpDireccionesTelefonosCorreos.ID = setID("tbpDireccionesTelefonosCorreos");
            tbpDireccionesTelefonosCorreos.Flex = 1;
            tbpDireccionesTelefonosCorreos.AnchorVertical = "100%";
            //Items
            tbpDireccionesTelefonosCorreos.Items.Add(gdpDirecciones);
            tbpDireccionesTelefonosCorreos.Items.Add(gdpTelefonos);            
            tbpDireccionesTelefonosCorreos.Items.Add(gdpCorreos);

            // Vertical box with stretch alignment: both children take the panel's full width, and
            // the tab panel's Flex of 1 gives it all the height left below the fieldset.
            this.LayoutConfig.Add(new VBoxLayoutConfig { Align = VBoxAlign.Stretch });
            this.Items.Add(fdsDatos);
            this.Items.Add(tbpDireccionesTelefonosCorreos);

            // Added last and taking no visible space; it still takes part in the client reset and
            // feeds the Id parameter of the identification check.
            this.Items.Add(hddIdentificacion);
        }

        /// <summary>
        /// Children are rebuilt on every request, but lookups and the client script are produced
        /// only on a full load, since during a direct event the browser already holds both.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Only null is replaced; an empty string passes through, and the validation keys then
            // start with a dot, such as .PrimerNombre.
            if (ClassNameValidacion == null)
            {
                ClassNameValidacion = "Estudiante";
            }

            base.OnInit(e);

            // InitDatos has to run after base.OnInit and before the binding below, because it
            // creates the readers and IDs that the stores and scripts rely on.
            this.InitDatos(e);

            if (!ExtNet.IsAjaxRequest)
            {
                // Each store is filled from its lookup and bound immediately, so every lookup is
                // read once per full page load.
                stoCedula.DataSource = Nucleo.BL.IdentificacionTipoLookup.GetIdentificacionTipoEstudiantes();
                stoCedula.DataBind();

                stoGenero.DataSource = Nucleo.BL.GeneroLookup.GetGeneroLookup();
                stoGenero.DataBind();

                stoNacionalidad.DataSource = Nucleo.BL.NacionalidadLookup.GetNameValueList();
                stoNacionalidad.DataBind();

                stoDiscapacidad.DataSource = DiscapacidadLookup.GetDiscapacidadLookup();
                stoDiscapacidad.DataBind();

                stoTipoSangre.DataSource = Nucleo.BL.TipoSangreLookup.GetNameValueList();
                stoTipoSangre.DataBind();

                StringBuilder scripts = new StringBuilder();

                // Everything emitted below hangs off the panel's client object named by ClientID.
                // With ClientID ficha, this line yields ficha.controles = new Object(); each
                // getter such as ficha.controles.getGenero then returns the matching component's
                // client reference.
                scripts.Append(string.Format("\n{0}.controles = new Object();", this.ClientID));
                scripts.Append(string.Format("\n{0}.controles.getTipoIdentificacion = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.cbbCedula.ClientID));
                // With string.Format, }} produces a single closing brace, so this closes the
                // getter with }; and the empty argument array only satisfies the call.
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getIdentificacion = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.txfCedula.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getPrimerNombre = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.txfPrimerNombre.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getSegundoNombre = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.txfSegundoNombre.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getApellidoPaterno = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.txfApellidoPaterno.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getApellidoMaterno = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.txfApellidoMaterno.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getNacionalidad = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.cbbNacionalidad.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getGenero = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.cbbGenero.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getFechaNacimiento = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.dtfFechaNacimiento.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getDirecciones = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.gdpDirecciones.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getTelefonos = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.gdpTelefonos.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getCorreos = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.gdpCorreos.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getTipoSangre = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.cbbTipoSangre.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getDiscapacidad = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.cbbDiscapacidad.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getNumeroCarnet = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.txfNroCarnet.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n{0}.controles.getPorcentajeDiscapacidad = function(){{", this.ClientID));
                scripts.Append(string.Format("\n return {0};", this.nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                //RESET
                scripts.Append(string.Format("\n{0}.reset = function(){{", this.ClientID));
                // The reset function clears the hidden Id and every field, empties the three grid
                // stores, shows the first tab, and resets the type combo last.
                scripts.Append(string.Format("\n {0}.reset();", this.hddIdentificacion.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.txfCedula.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.txfPrimerNombre.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.txfSegundoNombre.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.txfApellidoPaterno.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.txfApellidoMaterno.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.cbbNacionalidad.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.cbbGenero.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.cbbTipoSangre.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.cbbDiscapacidad.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.txfNroCarnet.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.dtfFechaNacimiento.ClientID));
                scripts.Append(string.Format("\n {0}.getStore().removeAll();", this.gdpDirecciones.ClientID));
                scripts.Append(string.Format("\n {0}.getStore().removeAll();", this.gdpTelefonos.ClientID));
                scripts.Append(string.Format("\n {0}.getStore().removeAll();", this.gdpCorreos.ClientID));
                scripts.Append(string.Format("\n {0}.setActiveTab(0);", this.tbpDireccionesTelefonosCorreos.ClientID));
                scripts.Append(string.Format("\n {0}.reset();", this.cbbCedula.ClientID));                
                scripts.Append(string.Format("\n }};", new object[0]));
                //DISABLED
                scripts.Append(string.Format("\n{0}.setDiabled = function(disabled){{", this.ClientID));
                // setDiabled applies its boolean to every field and shows the first tab; it does
                // not touch the grids or the hidden field.
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.cbbCedula.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.txfCedula.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.txfPrimerNombre.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.txfSegundoNombre.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.txfApellidoPaterno.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.txfApellidoMaterno.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.cbbNacionalidad.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.cbbGenero.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.cbbTipoSangre.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.cbbDiscapacidad.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.txfNroCarnet.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n {0}.setDisabled(disabled);", this.dtfFechaNacimiento.ClientID));
                scripts.Append(string.Format("\n {0}.setActiveTab(0);", this.tbpDireccionesTelefonosCorreos.ClientID));
                scripts.Append(string.Format("\n }};", new object[0]));
                //isValid
                scripts.Append(string.Format("\n{0}.isValid = function(){{", this.ClientID));
                // The client isValid function first checks the form panel, which covers the
                // identification row and both data columns. On failure it shows the
                // incomplete-data alert and returns false without checking the grids.
                scripts.Append(string.Format("\n if (!{0}.getForm().isValid()){{", this.frpFichaBasica.ClientID));
                scripts.Append(string.Format("\n     Sy.showMsgAlerta(Sy.Recursos.get('Mensajes.DatosIncompletos'));", new object[0]));
                scripts.Append(string.Format("\n     return false;", new object[0]));
                scripts.Append(string.Format("\n }}", new object[0]));
                // The grids are then checked in turn, with each failure appending its message and
                // a line break; esInvalido makes only the first failing grid's tab active.
                // Example: if addresses pass, phones fail and e-mails are required but empty, tab
                // 1 is shown and the alert lists the phone error and the missing e-mail message.
                scripts.Append(string.Format("\n var mensajeValidacion = '';", new object[0]));
                scripts.Append(string.Format("\n var esInvalido = false;", new object[0]));
                scripts.Append(string.Format("\n if (!{0}.isValid()){{", this.gdpDirecciones.ClientID));
                scripts.Append(string.Format("\n     mensajeValidacion += {0}.ErrorValidacion + '<br />';", this.gdpDirecciones.ClientID));
                // #{...} with the tab panel's server ID resolves, through Ext.Net, to the same
                // client reference that ClientID names elsewhere.
                scripts.Append(string.Format("\n     if (esInvalido == false) #{{{0}}}.setActiveTab(0);", tbpDireccionesTelefonosCorreos.ID));
                scripts.Append(string.Format("\n     esInvalido = true;", new object[0]));
                scripts.Append(string.Format("\n }}", new object[0]));
                scripts.Append(string.Format("\n if (!{0}.isValid()){{", this.gdpTelefonos.ClientID));
                scripts.Append(string.Format("\n     mensajeValidacion += {0}.ErrorValidacion + '<br />';", this.gdpTelefonos.ClientID));
                scripts.Append(string.Format("\n     if (esInvalido == false) #{{{0}}}.setActiveTab(1);", tbpDireccionesTelefonosCorreos.ID));
                scripts.Append(string.Format("\n     esInvalido = true;", new object[0]));
                scripts.Append(string.Format("\n }}", new object[0]));
                // The e-mail grid's own isValid also asks for a principal type, which the server
                // gives on saving; only an empty grid is refused here, when e-mails are required.
                if (this.CorreosObligatorio)
                {
                    // This check is decided at render time; when e-mails are optional, it is
                    // absent from the emitted script.
                    scripts.Append(string.Format("\n if ({0}.getStore().getCount()==0){{", this.gdpCorreos.ClientID));
                    scripts.Append(string.Format("\n     mensajeValidacion += Sy.Recursos.Mensajes.Nohaingresadouncorreoelectronicoprincipal + '<br />';", new object[0]));
                    scripts.Append(string.Format("\n     if (esInvalido == false) #{{{0}}}.setActiveTab(2);", tbpDireccionesTelefonosCorreos.ID));
                    scripts.Append(string.Format("\n     esInvalido = true;", new object[0]));
                    scripts.Append(string.Format("\n }}", new object[0]));
                }
                // A single alert carries every collected message; true is returned only when the
                // form and every checked grid passed.
                scripts.Append(string.Format("\n if (esInvalido){{", new object[0]));
                scripts.Append(string.Format("\n     Sy.showMsgAlerta(mensajeValidacion);", new object[0]));
                scripts.Append(string.Format("\n     return false;", new object[0]));
                scripts.Append(string.Format("\n }}", new object[0]));
                scripts.Append(string.Format("\n return true;", new object[0]));
                scripts.Append(string.Format("\n}};", new object[0]));
                // Valores starts as null; Mostrar and setValue replace it with an object keyed by
                // the Persona property names used below.
                scripts.Append(string.Format("\n{0}.Valores = null;", this.ClientID));
                // setValuesCombos is a task object for Ext.TaskMgr. Mostrar and setValue start it,
                // and its run function stops the task on its first call, so the combo values are
                // applied once per start.
                scripts.Append(string.Format("\n{0}.setValuesCombos = {{", this.ClientID));
                scripts.Append(string.Format("\n    run: function(){{", new object[0]));
                scripts.Append(string.Format("\n         Ext.TaskMgr.stop({0}.setValuesCombos); ", this.ClientID));
                // Each combo is set only when its store holds a record with that Id; otherwise
                // find returns -1 and the combo keeps its current value. Example: with
                // Valores.Genero = 2, the gender combo is set only if a gender record with Id 2 is
                // loaded. Each key comes from the same GetName call as in Mostrar, so the names
                // match.
                scripts.Append(string.Format("\n         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ", this.stoCedula.ClientID, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoIdentificacion)), this.cbbCedula.ClientID, this.ClientID));
                scripts.Append(string.Format("\n         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ", this.stoGenero.ClientID, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.Genero)), this.cbbGenero.ClientID, this.ClientID));
                scripts.Append(string.Format("\n         if ({0}.find('Id', {3}.Valores.{1})!=-1)  {2}.setValue({3}.Valores.{1}); ", this.stoNacionalidad.ClientID, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.NacionalidadId)), this.cbbNacionalidad.ClientID, this.ClientID));
                scripts.Append(string.Format("\n         if ({0}.find('Id', {3}.Valores.{1})!=-1)  {2}.setValue({3}.Valores.{1}); ", this.stoTipoSangre.ClientID, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoSangreId)), this.cbbTipoSangre.ClientID, this.ClientID));
                scripts.Append(string.Format("\n         if ({0}.find('Id', {3}.Valores.{1})!=-1)  {2}.setValue({3}.Valores.{1}); ", this.stoDiscapacidad.ClientID, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.DiscapacidadId)), this.cbbDiscapacidad.ClientID, this.ClientID));
                scripts.Append(string.Format("\n    }},", new object[0]));
                scripts.Append(string.Format("\n    interval: 3000 //setea valores a los combobox después de 3 segundos", new object[0]));
                scripts.Append(string.Format("\n}};", new object[0]));
                scripts.Append(string.Format("\n", new object[0]));
                // Id of the disability item found by the codes NINGUNA and DISCAPAC, read on the
                // server during the full load and written into ControlOtroTipo as a constant.
                int SinDiscape = GetIdItemCmd.Execute("NINGUNA", "DISCAPAC");
                //SELECT
                scripts.Append(string.Format("\n{0}.Select = function(combo, record, index){{", this.ClientID));
                // Select receives the combo's select arguments and forwards only the record's Id.
                scripts.Append(string.Format("\n       {0}.ControlOtroTipo(record.get('Id'));", this.ClientID));
                scripts.Append(string.Format("\n}};", new object[0]));
                //CONTROLA TIPO DISCAPACIDAD
                scripts.Append(string.Format("\n{0}.ControlOtroTipo = function(tipoDiscapacidadId){{", this.ClientID));
                // If the Id is positive and equals that constant, the percentage and carnet fields
                // are disabled and cleared, and the minimum drops to 0. Any other Id enables both
                // and sets the minimum to 1, including text that parseInt reads as NaN. Example:
                // with constant 5, Id 5 disables them, and Id 3 enables them and requires a value
                // from 1 to 100.
                scripts.Append(string.Format("\n       if (parseInt(tipoDiscapacidadId) > 0 && parseInt(tipoDiscapacidadId)=={0}){{ ", SinDiscape));
                scripts.Append(string.Format("\n             {0}.setMinValue(0) ", nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n             {0}.setDisabled(true) ", nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n             {0}.setDisabled(true) ", txfNroCarnet.ClientID));
                scripts.Append(string.Format("\n             {0}.setValue('');", nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n             {0}.setValue('');", txfNroCarnet.ClientID));
                scripts.Append(string.Format("\n       }}else{{ ", new object[0]));
                scripts.Append(string.Format("\n             {0}.setMinValue(1) ", nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n             {0}.setDisabled(false) ", nfdPorcentajeDiscapacidad.ClientID));
                scripts.Append(string.Format("\n             {0}.setDisabled(false) ", txfNroCarnet.ClientID));
                scripts.Append(string.Format("\n       }} ", new object[0]));
                scripts.Append(string.Format("\n}};", new object[0]));

                // Attaches the assembled script to the output of this full page load.
                this.AddScript(scripts.ToString());
            }
        }

        /// <summary>
        /// Loads a Persona into the panel. Text fields and grids are set directly, while the five
        /// combos get their values through Valores and setValuesCombos. The type and number
        /// controls are disabled, so an existing person's identification cannot be changed here.
        /// </summary>
        public void Mostrar(Persona persona)
        {
            // A new persona leaves the hidden Id empty, which keeps Validacion's duplicate checks
            // active; a saved one stores its Id, which skips them.
            if (persona.IsNew)
            {
                hddIdentificacion.Reset();
            }
            else
            {
                hddIdentificacion.SetValue(persona.Id);
            }
            this.txfApellidoPaterno.SetValue(persona.PrimerApellido);
            this.txfApellidoMaterno.SetValue(persona.SegundoApellido);
            this.txfPrimerNombre.SetValue(persona.PrimerNombre);
            this.txfSegundoNombre.SetValue(persona.SegundoNombre);
            this.txfNroCarnet.SetValue(persona.CarnetNro);
            this.txfCedula.SetValue(persona.Identificacion);
            this.nfdPorcentajeDiscapacidad.SetValue(persona.PorcentajeDiscapacidad);
            this.dtfFechaNacimiento.SetValue(persona.FechaNacimiento);
            this.gdpTelefonos.SetValue(persona.Telefonos);
            this.gdpDirecciones.SetValue(persona.Direcciones);
            this.gdpCorreos.SetValue(persona.Correos);
            // These instance scripts run in order on the client: enable the whole panel, then
            // disable the two identification controls, then show the first tab.
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled(false);", this.ClientID));
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled(true);", this.cbbCedula.ClientID));
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled(true);", this.txfCedula.ClientID));
            ResourceManager.AddInstanceScript(string.Format("{0}.setActiveTab(0);", this.tbpDireccionesTelefonosCorreos.ClientID));
            /***************************/

            StringBuilder scripts = new StringBuilder();
            // Builds a JavaScript object literal from JSON.Serialize output, for example
            // ficha.Valores = {TipoIdentificacion:1, Genero:2, NacionalidadId:3, TipoSangreId:4,
            // DiscapacidadId:5 };
            scripts.Append(string.Format("{0}.Valores = {{", this.ClientID));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoIdentificacion)), JSON.Serialize(persona.TipoIdentificacion)));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.Genero)), JSON.Serialize(persona.Genero)));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.NacionalidadId)), JSON.Serialize(persona.NacionalidadId)));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoSangreId)), JSON.Serialize(persona.TipoSangreId)));
            scripts.Append(string.Format("{0}:{1} ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.DiscapacidadId)), JSON.Serialize(persona.DiscapacidadId)));
            scripts.Append(string.Format("}};", new object[0]));
            // When the person has a disability Id, the matching record is found in the disability
            // store and the combo's select event is fired by hand. The Select listener then runs
            // ControlOtroTipo, giving the percentage and carnet fields the matching enabled state.
            // The Id is inserted into the script as its text form.
            scripts.Append(string.Format(@"
                var idX = {1};
                if(idX){{
                    var r = {0}.findRecord('Id', idX);
                    {0}.fireEvent('select', {0}, r, 0);
                }}
            ", this.cbbDiscapacidad.ClientID, persona.DiscapacidadId));

            ResourceManager.AddInstanceScript(scripts.ToString());
            // Started after Valores is assigned, because its run function reads Valores.
            ResourceManager.AddInstanceScript(string.Format("Ext.TaskMgr.start({0}.setValuesCombos);", this.ClientID));
        }

        /// <summary>
        /// Clears the panel through its client reset, then sets the enabled state. By default the
        /// panel and both identification controls are disabled for viewing; nuevo set to true
        /// enables them for a new entry.
        /// </summary>
        public void Mostrar(bool nuevo = false)
        {
            // Reset only queues a client call, so it runs before the enable or disable calls
            // queued below.
            Reset();
            if(!nuevo)
            {
                ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.setDisabled(true);", this.cbbCedula.ID));
                ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.setDisabled(true);", this.txfCedula.ID));
                ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.setDisabled(true);", this.ID));
            }else{
                ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.setDisabled(false);", this.ID));
                ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.setDisabled(false);", this.cbbCedula.ID));
                ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.setDisabled(false);", this.txfCedula.ID));
            }
        }

        /// <summary>
        /// Follows the same loading path as Mostrar(Persona) for an Estudiante, still keying
        /// Valores by Persona property names; it does not fire the disability combo's select event.
        /// </summary>
        public void setValue(Estudiante estudiante)
        {
            if (estudiante.IsNew)
            {
                hddIdentificacion.Reset();
            }
            else
            {
                hddIdentificacion.SetValue(estudiante.Id);
            }
            this.txfApellidoPaterno.SetValue(estudiante.PrimerApellido);
            this.txfApellidoMaterno.SetValue(estudiante.SegundoApellido);
            this.txfPrimerNombre.SetValue(estudiante.PrimerNombre);
            this.txfSegundoNombre.SetValue(estudiante.SegundoNombre);
            this.txfCedula.SetValue(estudiante.Identificacion);
            this.nfdPorcentajeDiscapacidad.SetValue(estudiante.PorcentajeDiscapacidad);
            this.txfNroCarnet.SetValue(estudiante.CarnetNro);
            this.dtfFechaNacimiento.SetValue(estudiante.FechaNacimiento);
            this.gdpTelefonos.SetValue(estudiante.Telefonos);
            this.gdpDirecciones.SetValue(estudiante.Direcciones);
            this.gdpCorreos.SetValue(estudiante.Correos);
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled(false);", this.ClientID));
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled(true);", this.cbbCedula.ClientID));
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled(true);", this.txfCedula.ClientID));
            ResourceManager.AddInstanceScript(string.Format("{0}.setActiveTab(0);", this.tbpDireccionesTelefonosCorreos.ClientID));
            /***************************/

            StringBuilder scripts = new StringBuilder();
            scripts.Append(string.Format("{0}.Valores = {{", this.ClientID));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoIdentificacion)), JSON.Serialize(estudiante.TipoIdentificacion)));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.Genero)), JSON.Serialize(estudiante.Genero)));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.NacionalidadId)), JSON.Serialize(estudiante.NacionalidadId)));
            scripts.Append(string.Format("{0}:{1}, ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.TipoSangreId)), JSON.Serialize(estudiante.TipoSangreId)));
            scripts.Append(string.Format("{0}:{1} ", GetNameProperty(UtilidadesGenerales.GetName(() => instancePersona.DiscapacidadId)), JSON.Serialize(estudiante.DiscapacidadId)));
            scripts.Append(string.Format("}};", new object[0]));

            ResourceManager.AddInstanceScript(scripts.ToString());
            ResourceManager.AddInstanceScript(string.Format("Ext.TaskMgr.start({0}.setValuesCombos);", this.ClientID));
        }

        /// <summary>
        /// Calls the reset function that the first-load script attached to this panel's client
        /// object.
        /// </summary>
        public void Reset()
        {
            ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.reset();", this.ID));
        }

        /// <summary>
        /// Server side of the number field's Valid direct event. It checks the number's format for
        /// the chosen type. For a new person with no Id, it also checks that neither the number nor
        /// its related form is already registered. Any failure is shown only by marking the field
        /// invalid.
        /// </summary>
        protected void Validacion(object sender, DirectEventArgs e)
        {
            try
            {
                int tipoIdentificacion;
                // A missing or non-numeric type leaves tipoIdentificacion at 0, which skips the
                // format check.
                int.TryParse(e.ExtraParams["TipoIdentificacion"], out tipoIdentificacion);
                // A blank Id marks a new person; a non-numeric Id makes Convert throw, and
                // execution ends in the catch block.
                int? Id = string.IsNullOrWhiteSpace(e.ExtraParams["Id"]) ? new int?() : System.Convert.ToInt32(e.ExtraParams["Id"]);
                string identificacion = e.ExtraParams["Identificacion"];

                ValidadorIdentificacion validadorIdentificacion = new ValidadorIdentificacion();
                // The type's Codigo selects the format rule. If no type has that Id,
                // SingleOrDefault yields null, and reading Codigo throws into the catch block.
                if (tipoIdentificacion > 0)
                {
                    //Solo valida la estructura de la identificacion
                    var resultadoIdentificacionEstructura = validadorIdentificacion.ValidaIdentificacion(IdentificacionTipoLookup.GetIdentificacionTipo().Where(x => x.Id == tipoIdentificacion).SingleOrDefault().Codigo, identificacion);
                    if (!resultadoIdentificacionEstructura.resulado)
                    {
                        this.txfCedula.MarkInvalid(Mensajes.IdentificacionInvalida);
                        return;
                    }
                }
                // Duplicate checks run only for new persons; an existing person's identification
                // is not rechecked.
                if (Id == null)
                {
                    if (IdentificacionExisteCmd.Execute(identificacion))
                    {
                        // ValidaBaseIdentificacion repeats the existence query before marking the
                        // field with the message.
                        ValidaBaseIdentificacion(identificacion, Mensajes.YaExisteUsuario);
                        return;
                    }
                    else
                    {
                        // A number with no direct match is also checked in its related form. Ten
                        // characters: 001 is appended, and if the result passes the RUC rule it is
                        // looked up (0102030405 becomes 0102030405001). Thirteen characters: the
                        // first ten, if they pass the CED rule, are looked up. Any other length
                        // gets no further check.
                        switch (identificacion.Length)
                        {
                            case 10:
                                var identificacionAux = identificacion + "001";
                                var valida = validadorIdentificacion.ValidaIdentificacion("RUC", identificacionAux).resulado;
                                if (valida)
                                {
                                    ValidaBaseIdentificacion(identificacionAux, Mensajes.YaExisteUsuario);
                                }
                                break;
                            case 13:
                                var identificacionSecundaria = identificacion.Substring(0, 10);
                                var valido = validadorIdentificacion.ValidaIdentificacion("CED", identificacionSecundaria).resulado;
                                if (valido)
                                {
                                    ValidaBaseIdentificacion(identificacionSecundaria, Mensajes.YaExisteUsuario);
                                }
                                break;
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from parsing, lookups or validation go to
                // ManejadorExcepcionesHelper.CatchExceptionDirect instead of propagating out of
                // the direct event.
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        /// <summary>
        /// Marks the number field invalid with the given message when the identification is already
        /// registered; otherwise the field is left untouched.
        /// </summary>
        private void ValidaBaseIdentificacion(string identificacion, string mensaje)
        {
            if (IdentificacionExisteCmd.Execute(identificacion))
            {
                this.txfCedula.MarkInvalid(mensaje);
            }
        }

    }
}
