/*
 * Builds a basic search bar: criteria fields supplied by a subclass sit beside a search button and
 * an advanced-search button, and JavaScript functions are generated on the control's client
 * object. OnInit runs in a fixed order. It resolves the linked advanced searcher, assigns IDs and
 * configures the buttons, then lets the subclass add controls, parameters and field mappings, and
 * only then builds the panels and the script that reads them. The mappings drive the generated
 * fill, read and reset functions, while ExtraParams drive validation and the search button's
 * DirectEvent parameters. A server search goes from btnBuscar_Click to the abstract
 * BotonBuscar_Click, and OnEventSelectItemDataHandler sends the outcome back to the client through
 * raiseEventSet, gated by StopEvents/StartEvents.
 */
using Ext.Net;
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using Nortebex.Syllabus.Framework.Web.UI;
using Ext.Net.Utilities;
using Nortebex.Syllabus.Recursos.Web;
using System.Xml.Serialization;



namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Abstract base: a concrete searcher supplies its criteria controls, parameters and mappings
    /// through the Cliente* hooks, and handles searches in BotonBuscar_Click.
    /// </summary>
    public abstract class wccBuscadorBasicaBase : wccBuscadorBase
    {
        /// <summary>
        /// Filled by the subclass in ClienteMappingColumnasControles on every OnInit. Each entry
        /// ties a control to a data property (NombrePropiedad), one or more record fields (Mapping)
        /// and client getter/setter names. List order is the order of the generated statements.
        /// </summary>
        private List<MappingBasicaAvanzada> _MapeoBasicaAvanzado = new List<MappingBasicaAvanzada>();

        private Button btnBuscarAvanzado = new Button();
        /// <summary>
        /// Holds the subclass's criteria controls; it gets ColumnWidth 0.99 of the space left after
        /// the fixed-width separator and button panel.
        /// </summary>
        private Panel pnlContenedor = new Panel() { Border = false };
        private Panel pnlSeparador = new Panel();
        private Panel pnlButtons = new Panel();
        private Panel pnlBotonesColumnBuscar = new Panel();
        private Panel pnlBotonesColumnBuscarAvanzado = new Panel();

        /// <summary>
        /// Root column-layout panel holding criteria, separator and buttons; it is the only item
        /// this control adds to its own Items.
        /// </summary>
        private Panel pnlContainerPanels = new Panel();

        /// <summary>
        /// Backing flag for EjecutaEventos. It is a plain field rather than ViewState, so it starts
        /// as true on every request until StopEvents is called.
        /// </summary>
        public bool _ejecutaEvetos = true;

        private List<MappingBasicaAvanzada> Mapeo
        {
            get { return _MapeoBasicaAvanzado; }
            set { _MapeoBasicaAvanzado = value; }
        }

        #region Metodos Abstractos

        /// <summary>
        /// Receives pnlContenedor and must add the criteria controls to it. It runs on every
        /// request, Ajax included, so the controls exist when events are processed.
        /// </summary>
        public abstract void ClienteCriteriaControles(Panel contenedor);

        /// <summary>
        /// Entries whose runtime type name is exactly BusquedaParametros count as plain fields:
        /// they are validated, made read-only and sent via ToString.
        /// BusquedaParametrosPersonalizado entries send their FuncionJavaScript instead.
        /// </summary>
        public abstract void ClienteCriteriaParametros(List<BusquedaParametros> extraParams);

        /// <summary>
        /// Runs after the base IDs have been assigned, on every request.
        /// </summary>
        public abstract void ClienteDefinicionIds();

        public abstract void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo);

        /// <summary>
        /// Called only on non-Ajax requests, after the validation manager has been added to
        /// Controls when GeneraValidacion is set.
        /// </summary>
        public abstract void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones);

        /// <summary>
        /// Used only in server mode. It receives the Id parsed from the first row the advanced
        /// searcher returns, together with that whole row.
        /// </summary>
        public abstract void setDataAvanzado(int id, Dictionary<string, string> data);

        /// <summary>
        /// Subscribed to EventBuscarClickHandler in OnInit. Each click passes it a fresh
        /// BusquedaBasicaBaseArgs.
        /// </summary>
        public abstract void BotonBuscar_Click(object sender, DirectEventArgs e, BusquedaBasicaBaseArgs eBasica);

        #endregion

        #region Propiedades

        /// <summary>
        /// Kept in ViewState with "" as the default. Setting it resolves the advanced searcher
        /// immediately. The generated btnBuscarAvanzado_Click only opens an advanced searcher when
        /// this is non-blank.
        /// </summary>
        [Description("El buscador avanzado a usar.")]
        [IDReferenceProperty(typeof(Store))]
        [DefaultValue("")]
        [Meta, ConfigOption("_BuscadorAvanzado", JsonMode.ToStringAlways), Category("7. Buscador Avanzado")]
        public virtual string BuscadorAvanzadoID
        {
            get { return (string)(ViewState["BuscadorAvanzadoID"] ?? ""); }
            set { ViewState["BuscadorAvanzadoID"] = value; ListenBuscadorAvanzado(); }
        }

        #endregion

        #region Propiedades Basicas

        private Panel PanelControles
        {
            get
            {
                return pnlContenedor;
            }
        }

        private bool EjecutaEventos
        {
            get { return _ejecutaEvetos; }
            set { _ejecutaEvetos = value; }
        }

        #endregion

        #region Buscador Avanzado

        /// <summary>
        /// Remains null when no control with BuscadorAvanzadoID exists on the page, or when the
        /// control found is not a wccBuscadorAvanzadoBase, because of the "as" cast.
        /// </summary>
        private wccBuscadorAvanzadoBase BuscadorAvanzado { get; set; }

        /// <summary>
        /// Searches the page only while BuscadorAvanzado is still null; once found, the reference
        /// is kept. ConfiguraModo still runs on every call, both from the ID setter and from
        /// OnInit.
        /// </summary>
        private void ListenBuscadorAvanzado()
        {
            BuscadorAvanzado = BuscadorAvanzado ?? ControlUtils.FindControl(this.Page, BuscadorAvanzadoID) as wccBuscadorAvanzadoBase;
            ConfiguraModo();
        }

        /// <summary>
        /// Deserializes e.JSONValues into rows of string pairs and uses only the first row; an
        /// empty array does nothing. Example: [{"Id":"42","Nombre":"x"}] calls setDataAvanzado(42,
        /// that row). Convert.ToInt32 throws when "Id" is not numeric, and the indexer throws when
        /// the key is absent.
        /// </summary>
        private void Primary_EventBuscarClickHandler(object sender, BuscadorAvanzadoBaseArgs e)
        {
            var data = JSON.Deserialize<Dictionary<string, string>[]>(e.JSONValues);

            if (data.Count() > 0)
            {
                setDataAvanzado(Convert.ToInt32(data[0]["Id"]), data[0]);
            }
        }

        #endregion
        #region Listeners

        [Description("Client-side JavaScript Event Handlers"), NotifyParentProperty(true), Category("2. Observable")]
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ViewStateMember, ConfigOption("listeners", JsonMode.Object), Meta()]
        public BuscadorBasicaBaseListeners Listeners
        {
            get
            {
                if (this.listeners == null)
                {
                    this.listeners = new BuscadorBasicaBaseListeners();
                }

                return this.listeners;
            }
        }

        private BuscadorBasicaBaseListeners listeners = null;

        #endregion

        #region Eventos Genericos

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            #region "Codigo Inicial"

            // Must run first so that, in server mode, the handler on the advanced searcher is
            // attached before events are processed.
            ListenBuscadorAvanzado();

            // IDs must exist before the panels are built: the Enter key binding uses btnBuscar.ID,
            // and the generated script uses the ClientIDs.
            DefinicionIds();

            ConfiguracionInicial();
            ConfiguracionBotones();

            #endregion

            #region "Evento Manejados"

            // Route server search clicks to the subclass: btnBuscar_Click, then
            // OnEventBuscarClickHandler, then BotonBuscar_Click.
            EventBuscarClickHandler += new BuscarClickHandler(this.BotonBuscar_Click);

            #endregion

            #region "Generales / Control"

            // Only on the initial page load: add the validation manager when requested, default
            // the height to 25 when it is unset (0), and run the subclass's one-time setup.
            if (!ExtNet.IsAjaxRequest)
            {
                if (GeneraValidacion)
                    this.Controls.Add(_mValidaciones);

                this.Height = (this.Height.Value == 0 ? 25 : this.Height);
                ClienteConfiguracionInicial(_mValidaciones);
            }

            // The subclass hooks run on every request, in this order, so that controls,
            // ExtraParams and Mapeo are filled before the layout and script steps below read them.
            ClienteDefinicionIds();
            ClienteCriteriaControles(pnlContenedor);
            ClienteCriteriaParametros(this.ExtraParams);
            ClienteMappingColumnasControles(this.Mapeo);

            // Fills the two button columns before the main container adds their parent pnlButtons.
            ConfiguraPanelBotones();

            ConfiguraContendorPrincipalPaneles();

            // Last, because it reads Mapeo, ExtraParams, the listeners and the final ClientIDs.
            ConfiguraJavaScript();

            #endregion
        }

        /// <summary>
        /// Only in server mode, and only with a resolved advanced searcher, does it subscribe to
        /// that searcher's search click and pass it the mode. In local mode the generated client
        /// setValue fills the fields instead.
        /// </summary>
        private void ConfiguraModo()
        {
            if (this.Modo == ModoSetValue.Server)
            {
                if (BuscadorAvanzado != null)
                {
                    BuscadorAvanzado.EventBuscarClickHandler += new wccBuscadorBaseExtend.BuscarClickHandler(this.Primary_EventBuscarClickHandler);
                    BuscadorAvanzado.setModo(this.Modo);
                }
            }
        }

        /// <summary>
        /// On the initial load only, builds one script that defines functions on the client object
        /// named by ClientID and registers it with AddScript. Braces are doubled throughout because
        /// each fragment passes through string.Format.
        /// </summary>
        private void ConfiguraJavaScript()
        {
            if (!ExtNet.IsAjaxRequest)
            {
                StringBuilder scriptSetValueFromControls = new StringBuilder();

                // setValueFromControls rebuilds data from scratch. For example, a mapping with
                // NombrePropiedad Codigo, control txtCod and MetodoGet "getValue()" emits
                // "X.data.Codigo = txtCod.getValue();". MetodoGet is pasted verbatim, so it must
                // form a complete expression.
                scriptSetValueFromControls.Append(string.Format("\n {0}.setValueFromControls = function(){{", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n {0}.data = new Object(); ", this.ClientID));
                foreach (MappingBasicaAvanzada mapping in Mapeo)
                {
                    MappingBasicaAvanzada itemMapping = mapping;
                    scriptSetValueFromControls.Append(string.Format("\n {0}.data.{1} = {2}.{3};",
                                                                    this.ClientID,
                                                                    itemMapping.NombrePropiedad,
                                                                    itemMapping.Item.ClientID,
                                                                    itemMapping.MetodoGet));
                }
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                #region Funciones de Eventos

                //Llamado de afterfind
                scriptSetValueFromControls.Append(string.Format(" \r\n                /*llama al evento after find\r\n                * @data: Objeto de datos\r\n                * @encontrado: indica si se encontro o no el registro de bd\r\n                * @lanzaeventos: Indica si lanza eventos o no\r\n                */\r\n                {0}.raiseEventSet = function(data, encontrado, lanzaeventos){{ ", this.ClientID));

                // raiseEventSet calls afterfind only when a valid AfterFind listener exists and
                // lanzaeventos is true. When found, it locks the criteria and switches the button
                // to clear. Otherwise it unlocks the criteria, returns to search mode and calls
                // reset() without force, which consults any Reset listener.
                if (listeners != null && EsListenerValido(listeners.AfterFind))
                {
                    scriptSetValueFromControls.Append(string.Format(@"
                                            if (lanzaeventos)  
                                            {0}.listener.afterfind(data, encontrado);", this.ClientID));
                }

                // The second argument true makes setDisabled affect only the plain criteria
                // controls and leave both buttons enabled.
                scriptSetValueFromControls.Append(string.Format(@"
                                            if (encontrado) {{ 
                                                {0}.setDisabled(true, true);
                                                {0}.ChangeSearchTextIsBusqueda(false);
                                            }}else{{ 
                                                {0}.setDisabled(false, true); 
                                                {0}.ChangeSearchTextIsBusqueda(true);
                                                {0}.reset();
                                            }}", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n }}", new object[] { }));

                #endregion

                scriptSetValueFromControls.Append(string.Format("\n {0}.setValue = function(records){{", this.ClientID));
                // In server mode setValue is emitted with an empty body, since the server-side
                // handler fills the data instead.
                if (this.Modo == ModoSetValue.Local)
                {
                    foreach (MappingBasicaAvanzada mapping in Mapeo)
                    {
                        MappingBasicaAvanzada itemMapping = mapping;
                        // A Mapping may list several comma-separated record fields, which are
                        // merged into one String.format call.
                        string[] mappings = itemMapping.Mapping.Split(',');

                        if (mappings.Count() > 1)
                        {
                            int cm = 0;
                            string scriptParams = "";
                            string scriptvalues = "";
                            string sep = "";
                            string sepP = "";

                            foreach (string itemMap in mappings)
                            {
                                string itemMapping2 = itemMap;
                                // A part is used only when it equals, after trimming, another
                                // entry's Mapping; cm counts only the matched parts, so the
                                // placeholders stay contiguous. Example: "Codigo, Nombre" with
                                // both matched emits txt.setValue(String.format("{0} {1}",
                                // records[0].get("Codigo"),records[0].get("Nombre"))).
                                var nmMapping = Mapeo.Where(whr => whr.Mapping == itemMapping2.Trim()).FirstOrDefault();

                                if (nmMapping != null)
                                {
                                    scriptParams = scriptParams + sepP + string.Format("{{{0}}}", cm);
                                    scriptvalues = scriptvalues + sep + string.Format("records[0].get(\"{0}\")", itemMapping2.Trim());

                                    sep = ",";
                                    sepP = " ";
                                    cm += 1;
                                }
                            }

                            scriptSetValueFromControls.Append(string.Format("\n     {0}.{1}(String.format(\"{2}\", {3}));",
                                                                  itemMapping.Item.ClientID,
                                                                  itemMapping.MetodoSet,
                                                                  scriptParams,
                                                                  scriptvalues));
                        }
                        else
                        { 
                            // Single field: Mapping is used verbatim as the field name read from
                            // the first record.
                            scriptSetValueFromControls.Append(string.Format("\n     {0}.{1}(records[0].get(\"{2}\"));",
                                                                  itemMapping.Item.ClientID,
                                                                  itemMapping.MetodoSet,
                                                                  itemMapping.Mapping));
                        }
                    }
                    // After the controls are filled, data is rebuilt from them and a found result
                    // is raised with events enabled.
                    scriptSetValueFromControls.Append(string.Format("\n {0}.setValueFromControls();", this.ClientID));
                    scriptSetValueFromControls.Append(string.Format("\n  {0}.raiseEventSet({0}.data, true, true);", this.ClientID));
                }
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                // getValue returns null after reset or preFind, and an object after
                // setValueFromControls.
                scriptSetValueFromControls.Append(string.Format("\n {0}.getValue = function(){{", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n return this.data; ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                // isValid fails when any plain criteria field is invalid. It also fails, and marks
                // fields, when no completed search has filled data.
                scriptSetValueFromControls.Append(string.Format("\n {0}.isValid = function(){{", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n     if ({0}) return false;  ", getJsValidControl()));
                scriptSetValueFromControls.Append(string.Format("\n     if (!this.data){{", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n        {0}.MarckInValid(); ", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n        return false; ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n     }} ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n     return true; ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                // Keeps the mappings whose NombrePropiedad matches no ExtraParams.Parametro,
                // meaning result-only fields. Example: mappings Codigo and Nombre with a Codigo
                // parameter mark only Nombre's control.
                var whrMapeos = Mapeo.Where(whrMapeo => ExtraParams.Where(whr => whr.Parametro == whrMapeo.NombrePropiedad).Count() <= 0).ToList();

                scriptSetValueFromControls.Append(string.Format("\n {0}.MarckInValid = function(){{", this.ClientID));
                foreach (MappingBasicaAvanzada item in whrMapeos)
                {
                    scriptSetValueFromControls.Append(string.Format("\n     {0}.markInvalid(Syllabus.Js.Recursos.get('Mensajes.BuscadorBasicoDeberealizarlabusqueda')); ", item.Item.ClientID));
                }
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                // getValueId depends on a mapping whose NombrePropiedad is Id; without data it
                // returns null.
                scriptSetValueFromControls.Append(string.Format("\n {0}.getValueId = function(){{", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n     if (!this.data) return null; ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n     return this.data.Id", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                // preFind is the search button's Before script; returning false cancels the server
                // request. In search mode it blocks on invalid criteria, otherwise it clears data
                // and switches to clear mode. In clear mode it resets, re-enables and cancels, so
                // the second click clears instead of searching.
                scriptSetValueFromControls.Append(string.Format("\n {0}.EsBusqueda = true; ", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n {0}.preFind = function(){{", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n     if ({0}.EsBusqueda){{ ", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n         if ({0}){{ ", this.getJsValidControl()));
                scriptSetValueFromControls.Append(string.Format("\n             Sy.showMsgAlerta(Syllabus.Js.Recursos.get('Mensajes.DatosIncompletos'));", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n             return false; ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n         }}else{{", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n             {0}.data = null; ", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n             {0}.ChangeSearchTextIsBusqueda(false); ", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n             return true; ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n         }}", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n     }}else{{", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n             {0}.reset(); ", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n             {0}.setDisabled(false);", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n             return false;", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n     }}", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                // With a valid Reset listener, reset() or reset(false) first calls
                // listener.reset(), and a result of exactly false aborts the reset; reset(true)
                // skips the listener. Without that listener, force has no effect.
                scriptSetValueFromControls.Append(string.Format("\n {0}.reset = function(force){{", this.ClientID));
                if (listeners != null && EsListenerValido(listeners.Reset))
                {
                    scriptSetValueFromControls.Append(string.Format("\n if (force==undefined) {{ ", new object[] { }));
                    scriptSetValueFromControls.Append(string.Format("\n force=false; ", new object[] { }));
                    scriptSetValueFromControls.Append(string.Format("\n }} ", new object[] { }));
                    scriptSetValueFromControls.Append(string.Format("\n if (!force) {{ ", new object[] { }));
                    scriptSetValueFromControls.Append(string.Format("\n     var rslistener = {0}.listener.reset();", this.ClientID));
                    scriptSetValueFromControls.Append(string.Format("\n     if (rslistener==false) {{ ", new object[] { }));
                    scriptSetValueFromControls.Append(string.Format("\n         return; ", new object[] { }));
                    scriptSetValueFromControls.Append(string.Format("\n     }};", new object[] { }));
                    scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));
                }
                foreach (MappingBasicaAvanzada mapping in Mapeo)
                {
                    MappingBasicaAvanzada itemMapping = mapping;
                    scriptSetValueFromControls.Append(string.Format("\n     {0}.{1}", itemMapping.Item.ClientID, "reset();"));
                }
                scriptSetValueFromControls.Append(string.Format("\n     this.data = null; ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n     {0}.ChangeSearchTextIsBusqueda(true); ", this.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));

                // Buscar fires the search button's click, so the search still goes through
                // preFind.
                scriptSetValueFromControls.Append(string.Format(" \r\n                                                {0}.Buscar = function(){{\r\n                                                        {1}.fireEvent(\"click\");\r\n                                                }};",
                                                        this.ClientID,
                                                        btnBuscar.ClientID));

                scriptSetValueFromControls.Append(string.Format(@"
                                                {0}.ChangeSearchTextIsBusqueda = function(esBusqueda){{
                                                    if (esBusqueda){{
                                                        {0}.EsBusqueda = true;
                                                        {1}.setText(Syllabus.Js.Recursos.Textos.Buscar);
                                                    }}else{{
                                                        {0}.EsBusqueda = false;
                                                        {1}.setText(Syllabus.Js.Recursos.Textos.Limpiar);
                                                    }}
                                                }};",
                                                        this.ClientID,
                                                        btnBuscar.ClientID));


                // Plain criteria controls are toggled read-only. Both buttons are also toggled
                // unless appliesOnlyControls is true.
                scriptSetValueFromControls.Append(string.Format("\n {0}.setDisabled = function(disabled, appliesOnlyControls){{", this.ClientID));

                foreach (BusquedaParametros item in this.ExtraParams)
                {
                    // Compares type names, so only entries whose type is named exactly
                    // BusquedaParametros are affected; BusquedaParametrosPersonalizado entries are
                    // skipped.
                    if (typeof(BusquedaParametros).Name == item.GetType().Name)
                    {
                        scriptSetValueFromControls.Append(string.Format("\n     {0}.setReadOnly(disabled);", item.Item.ClientID));
                    }
                }

                scriptSetValueFromControls.Append(string.Format("\n     if (appliesOnlyControls == undefined || appliesOnlyControls == false ){{", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n         {0}.setDisabled(disabled);", btnBuscar.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n         {0}.setDisabled(disabled);", btnBuscarAvanzado.ClientID));
                scriptSetValueFromControls.Append(string.Format("\n     }} ", new object[] { }));
                scriptSetValueFromControls.Append(string.Format("\n }}; \n", new object[] { }));

                #region "Listeners"

                scriptSetValueFromControls.Append(string.Format("\n {0}.btnBuscarAvanzado_Click = function(){{", this.ClientID));

                // Passes this object's setValue to the advanced searcher's show, using Ext.Net's
                // #{...} ID token.
                if (BuscadorAvanzadoID.Trim() != string.Empty)
                {
                    scriptSetValueFromControls.Append(string.Format("\n         #{{{0}}}.show(this.setValue);", BuscadorAvanzadoID));
                }

                if (listeners != null && EsListenerValido(listeners.BotonAvanzadoClick))
                {
                    scriptSetValueFromControls.Append(string.Format("\n         {0}.listener.botonavanzadoclick();", this.ClientID));
                }

                scriptSetValueFromControls.Append(string.Format("\n }};", new object[] { }));



                // Each valid listener becomes a function that calls Fn when Fn is set, otherwise
                // inlines Handler. A comma is added only when a later listener is valid: with
                // AfterFind and Reset valid, afterfind ends with "}," and reset ends with "}".
                if (listeners != null)
                {
                    scriptSetValueFromControls.Append(string.Format("\n {0}.listener =  {{ ", ClientID));

                    if (EsListenerValido(listeners.AfterFind))
                    {
                        scriptSetValueFromControls.Append(string.Format("\n afterfind : function(data, encontrado){{", new object[] { }));

                        // A named Fn takes precedence over Handler and receives (data,
                        // encontrado).
                        scriptSetValueFromControls.Append(listeners.AfterFind.Fn.Trim() != string.Empty ?
                            string.Format("\n  {0}(data, encontrado);", listeners.AfterFind.Fn.Trim()) :
                            string.Format("\n  {0};", listeners.AfterFind.Handler.Trim()));

                        scriptSetValueFromControls.Append((EsListenerValido(listeners.BotonAvanzadoClick) || EsListenerValido(listeners.Reset)) ? string.Format("\n }}, ", new object[] { }) : string.Format("\n }} ", new object[] { }));
                    }

                    if (EsListenerValido(listeners.BotonAvanzadoClick))
                    {
                        scriptSetValueFromControls.Append(string.Format("\n botonavanzadoclick : function(){{", new object[] { }));

                        scriptSetValueFromControls.Append(listeners.BotonAvanzadoClick.Fn.Trim() != string.Empty ?
                                string.Format("\n  {0}();", listeners.BotonAvanzadoClick.Fn.Trim()) :
                                string.Format("\n  {0};", listeners.BotonAvanzadoClick.Handler.Trim()));

                        scriptSetValueFromControls.Append(EsListenerValido(listeners.Reset) ? string.Format("\n }}, ", new object[] { }) : string.Format("\n }} ", new object[] { }));
                    }

                    if (EsListenerValido(listeners.Reset))
                    {
                        scriptSetValueFromControls.Append(string.Format("\n reset : function(){{", new object[] { }));

                        scriptSetValueFromControls.Append(listeners.Reset.Fn.Trim() != string.Empty ?
                                string.Format("\n  {0}();", listeners.Reset.Fn.Trim()) :
                                string.Format("\n  {0};", listeners.Reset.Handler.Trim()));

                        scriptSetValueFromControls.Append(string.Format("\n }} ", new object[] { }));
                    }

                    scriptSetValueFromControls.Append(string.Format("\n }}; ", new object[] { }));
                }


                #endregion

                this.AddScript(scriptSetValueFromControls.ToString());
            }
        }
        /// <summary>
        /// Column layout with an 8px separator, a 200px button panel and the criteria panel in the
        /// remaining width. BodyStyle is copied only on the initial load.
        /// </summary>
        private void ConfiguraContendorPrincipalPaneles()
        {
            pnlContainerPanels.Layout = "Column";
            pnlContainerPanels.Height = (this.Height);
            if (!ExtNet.IsAjaxRequest) pnlContainerPanels.BodyStyle = this.BodyStyle;
            pnlContainerPanels.Border = false;

            pnlContenedor.ColumnWidth = 0.99;
            pnlContenedor.Border = false;
            if (!ExtNet.IsAjaxRequest) pnlContenedor.BodyStyle = this.BodyStyle;

            pnlContainerPanels.Items.Add(pnlContenedor);

            pnlSeparador.Width = 8;
            if (!ExtNet.IsAjaxRequest) pnlSeparador.BodyStyle = this.BodyStyle;
            pnlSeparador.Border = false;

            pnlContainerPanels.Items.Add(pnlSeparador);

            pnlButtons.Border = false;
            if (!ExtNet.IsAjaxRequest) pnlButtons.BodyStyle = this.BodyStyle;

            pnlButtons.Layout = "Column";

            pnlButtons.Items.Add(pnlBotonesColumnBuscar);
            pnlButtons.Items.Add(pnlBotonesColumnBuscarAvanzado);
            pnlButtons.Width = 200;

            pnlContainerPanels.Items.Add(pnlButtons);

            this.Items.Add(pnlContainerPanels);

            // Pressing Enter inside the control moves focus to the search button; it does not
            // click it.
            KeyBinding kb = new KeyBinding();
            kb.Keys.Add(new Key() { Code = KeyCode.Enter });
            kb.Listeners.Event.Handler = string.Format("#{{{0}}}.focus();", btnBuscar.ID);

            this.KeyMap.Add(kb);

            // Each parameter becomes a Raw DirectEvent parameter evaluated as JavaScript at click
            // time. Exact BusquedaParametrosPersonalizado instances send FuncionJavaScript, all
            // others send ToString(). This check compares types exactly, unlike the name
            // comparison elsewhere.
            foreach (BusquedaParametros parametro in this.ExtraParams)
            {
                if (typeof(BusquedaParametrosPersonalizado) == parametro.GetType())
                {
                    BusquedaParametrosPersonalizado pr = (BusquedaParametrosPersonalizado)parametro;

                    btnBuscar.DirectEvents.Click.ExtraParams.Add(new Parameter() { Name = pr.Parametro, Mode = ParameterMode.Raw, Value = pr.FuncionJavaScript });
                }
                else
                {
                    btnBuscar.DirectEvents.Click.ExtraParams.Add(new Parameter() { Name = parametro.Parametro, Mode = ParameterMode.Raw, Value = parametro.ToString() });
                }
            }
        }
        /// <summary>
        /// The search button gets a fixed 50px column and the advanced button takes 0.9 of the
        /// rest. Both columns use form layout and copy BodyStyle on the initial load.
        /// </summary>
        private void ConfiguraPanelBotones()
        {
            pnlBotonesColumnBuscar.ID = setID("pnlBotonesColumnBuscar");
            pnlBotonesColumnBuscar.Border = false;
            pnlBotonesColumnBuscar.Width = 50;
            pnlBotonesColumnBuscar.Layout = "Form";
            if (!ExtNet.IsAjaxRequest) pnlBotonesColumnBuscar.BodyStyle = this.BodyStyle;

            pnlBotonesColumnBuscar.Items.Add(btnBuscar);

            pnlBotonesColumnBuscarAvanzado.ID = setID("pnlBotonesColumnBuscarAvanzado");
            pnlBotonesColumnBuscarAvanzado.Border = false;
            pnlBotonesColumnBuscarAvanzado.ColumnWidth = 0.9;
            pnlBotonesColumnBuscarAvanzado.Layout = "Form";
            if (!ExtNet.IsAjaxRequest) pnlBotonesColumnBuscarAvanzado.BodyStyle = this.BodyStyle;

            pnlBotonesColumnBuscarAvanzado.Items.Add(btnBuscarAvanzado);
        }
        private void ConfiguracionBotones()
        {
            #region "btnBuscar"

            btnBuscar.Text = Nortebex.Syllabus.Recursos.Web.Textos.Buscar; ;

            // The load mask stays up at least 300 ms. The server handler runs only when the client
            // preFind returns true.
            btnBuscar.DirectEvents.Click.EventMask.ShowMask = true;
            btnBuscar.DirectEvents.Click.EventMask.MinDelay = 300;
            btnBuscar.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(this.btnBuscar_Click);
            btnBuscar.DirectEvents.Click.Before = string.Format("return {0}.preFind();", this.ClientID);

            #endregion

            #region "btnBuscarAvanzado"

            btnBuscarAvanzado.Text = Nortebex.Syllabus.Recursos.Web.Textos.BusquedaAvanzada;
            // The advanced button uses only a client listener, so clicking it causes no server
            // round trip.
            btnBuscarAvanzado.Listeners.Click.Handler = string.Format("{0}.btnBuscarAvanzado_Click();", this.ClientID);

            #endregion
        }
        private void DefinicionIds()
        {
            // setID is applied to each field's name as returned by GetName, and the result becomes
            // that child's ID.
            pnlContainerPanels.ID = setID(UtilidadesGenerales.GetName(() => pnlContainerPanels));
            pnlContenedor.ID = setID(UtilidadesGenerales.GetName(() => pnlContenedor));
            pnlSeparador.ID = setID(UtilidadesGenerales.GetName(() => pnlSeparador));
            pnlButtons.ID = setID(UtilidadesGenerales.GetName(() => pnlButtons));
            btnBuscar.ID = setID(UtilidadesGenerales.GetName(() => btnBuscar));
            btnBuscarAvanzado.ID = setID(UtilidadesGenerales.GetName(() => btnBuscarAvanzado));
        }
        private void ConfiguracionInicial()
        {
            // Defaults to a transparent background when none is set; the inner panels later copy
            // this BodyStyle.
            if (!ExtNet.IsAjaxRequest) this.BodyStyle = string.IsNullOrEmpty(this.BodyStyle) ? "background-color:transparent;" : this.BodyStyle;
            this.Border = false;
        }

        #endregion

        #region "Manejo de Funciones"

        /// <summary>
        /// Queues a client reset on the current response through the #{ID} token. Without force,
        /// any Reset listener may veto it.
        /// </summary>
        public void Reset()
        {
            ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.reset();", this.ID));
        }

        /// <summary>
        /// force is serialized as a JavaScript boolean; true bypasses the Reset listener.
        /// </summary>
        public void Reset(bool force)
        {
            ResourceManager.AddInstanceScript(string.Format("#{{{0}}}.reset({1});", this.ID, JSON.Serialize(force)));
        }

        /// <summary>
        /// Calls the client setDisabled with one argument, so the buttons are toggled as well.
        /// </summary>
        public void setDisabled(bool disable)
        {
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled({1});", this.ClientID, JSON.Serialize(disable)));
        }

        /// <summary>
        /// With appliesOnlyControls set to true, only the criteria fields change and the buttons
        /// keep their state.
        /// </summary>
        public void setDisabled(bool disable, bool appliesOnlyControls)
        {
            ResourceManager.AddInstanceScript(string.Format("{0}.setDisabled({1},{2});", this.ClientID, JSON.Serialize(disable), JSON.Serialize(appliesOnlyControls)));
        }

        /// <summary>
        /// Builds a client expression that is true when any plain criteria field is invalid. For
        /// example, two fields a and b give " a.isValid()==false  ||  b.isValid()==false ". With no
        /// such fields it returns "false".
        /// </summary>
        private string getJsValidControl()
        {
            string resultScript = "";
            string sep = "";
            foreach (BusquedaParametros item in this.ExtraParams)
            {
                if (typeof(BusquedaParametros).Name == item.GetType().Name)
                {
                    resultScript += sep + " " + item.Item.ClientID + ".isValid()==false ";

                    sep = " || ";
                }
            }
            return resultScript == "" ? "false" : resultScript;
        }

        public void StartEvents()
        {
            EjecutaEventos = true;
        }

        /// <summary>
        /// Suppresses the server SelectItemData and BeforeSelectItemData events and the client
        /// afterfind listener. raiseEventSet still locks or resets the fields.
        /// </summary>
        public void StopEvents()
        {
            EjecutaEventos = false;
        }

        #endregion

        #region "Eventos Manejados"

        /// <summary>
        /// Raises the before event, then calls the subscribed handler with fresh args. Any
        /// exception goes to CatchExceptionDirect instead of propagating.
        /// </summary>
        private void btnBuscar_Click(object sender, DirectEventArgs e)
        {
            try
            {
                OnEventBeforeBuscarClickHandler(sender, this);
                BusquedaBasicaBaseArgs eBasica = new BusquedaBasicaBaseArgs();

                OnEventBuscarClickHandler(sender, e, eBasica);
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        protected event BuscarClickHandler EventBuscarClickHandler;

        protected void OnEventBuscarClickHandler(object sender, DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {
            if (EventBuscarClickHandler != null)
                EventBuscarClickHandler(sender, e, eBasica);
        }

        public event SelectItemDataHandler SelectItemData;

        /// <summary>
        /// Queues client scripts even while events are stopped. When found, data is rebuilt from
        /// the controls first. Example: Encontrado false with events on emits
        /// "X.raiseEventSet(X.data, false, true);", which calls afterfind and resets.
        /// SelectItemData is raised only while events run.
        /// </summary>
        public void OnEventSelectItemDataHandler(object sender, BusquedaBasicaBaseArgs e)
        {
            if (e.Encontrado)
                this.AddScript(string.Format("{0}.setValueFromControls();", this.ClientID));

            this.AddScript(string.Format("{0}.raiseEventSet({0}.data, {1}, {2});", 
                this.ClientID, JSON.Serialize(e.Encontrado), JSON.Serialize(EjecutaEventos)));

            if (!EjecutaEventos)
                return;

            if (SelectItemData != null)
                SelectItemData(sender, e);
        }

        public event BeforeSelectItemDataHandler BeforeSelectItemData;

        /// <summary>
        /// Returns without raising anything while events are stopped.
        /// </summary>
        public void OnEventBeforeSelectItemDataHandler(object sender, BeforeSelectItemDataArgs e)
        {
            if (!EjecutaEventos)
                return;
            if (BeforeSelectItemData != null)
                BeforeSelectItemData(sender, e);
        }

        #endregion

        #region "Delegados"

        public delegate void BeforeSelectItemDataHandler(object sender, BeforeSelectItemDataArgs e);

        protected delegate void BuscarClickHandler(object sender, DirectEventArgs e, BusquedaBasicaBaseArgs eBasica);

        public delegate void SelectItemDataHandler(object sender, BusquedaBasicaBaseArgs e);

        #endregion
    }
}
