/*
 * Provides an abstract Ext.Net search dialog: a modal window with a criteria form and a results
 * grid whose parts are filled in by a subclass through abstract hooks. OnInit runs a fixed
 * sequence: assign child IDs, wire the buttons, call the subclass hooks, build the layout, and on
 * the first page load emit client JavaScript. That script adds methods to the control's client
 * object, including Establecer, Buscar, reset, show, hide, setDisabled and BotonNuevo. Selected
 * rows are tracked on the client in an itemsSeleccionados array on the results store. Aceptar runs
 * Establecer in the browser before its direct event sends the selected grid rows to the server.
 */
using Ext.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web.UI;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Subclasses implement the six abstract members to supply criteria controls, extra parameters,
    /// IDs, grid columns, validation setup and the store refresh handler; the base class decides
    /// when each one runs.
    /// </summary>
    public abstract class wccBuscadorAvanzadoBase : wccBuscadorBaseExtend
    {
        /// <summary>
        /// When this is null or whitespace, the generated script falls back to the shared resource
        /// message for "no record selected".
        /// </summary>
        private string _MensajePersonalizadoSeleccion;
        /// <summary>
        /// The subclass fills this form through ClienteCriteriaControles; ConfiguraVentanaBuscador
        /// then places it inside pnlContenedorCriteria.
        /// </summary>
        private FormPanel frpCriteria = new FormPanel();
        /// <summary>
        /// Wraps the criteria form and carries the Buscar button in its button bar.
        /// </summary>
        private Ext.Net.Panel pnlContenedorCriteria = new Ext.Net.Panel();
        /// <summary>
        /// The custom text is written into the script through JSON.Serialize, so it reaches the
        /// browser as a quoted, escaped string literal.
        /// </summary>
        public string MensajePersonalizadoSeleccion { get { return _MensajePersonalizadoSeleccion; } set { _MensajePersonalizadoSeleccion = value; } }
        /// <summary>
        /// OnInit calls the hooks in this order: ClienteDefinicionIds, ClienteGridColumnas,
        /// ClienteCriteriaControles, ClienteConfiguracionInicial (first load only), then
        /// ClienteCriteriaParametros.
        /// </summary>
        public abstract void ClienteCriteriaControles(Ext.Net.FormPanel contenedor);
        /// <summary>
        /// Entries added here become the store's baseParams in Buscar, and the controls they hold
        /// are disabled or enabled by the client setDisabled method.
        /// </summary>
        public abstract void ClienteCriteriaParametros(List<BusquedaParametros> extraParams);
        public abstract void ClienteDefinicionIds();
        public abstract void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas);
        /// <summary>
        /// Runs only when the request is not an Ext.Net AJAX request, so validation setup happens
        /// once per full page load.
        /// </summary>
        public abstract void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones);
        /// <summary>
        /// Subscribed to EventStoreRefreshData in OnInit, so it handles every refresh of the
        /// results store.
        /// </summary>
        public abstract void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e);
        /// <summary>
        /// Reads and writes the results grid's title directly; nothing is stored here.
        /// </summary>
        public string TitleGridResultados { get { return this.gdpResultados.Title; } set { this.gdpResultados.Title = value; } }
        /// <summary>
        /// The order matters: IDs come first because later steps embed ClientIDs in handlers and
        /// script, and ConfiguraJavaScript comes last because it reads ExtraParams and every
        /// child's ID.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            // ConfiguraVentanaBuscador copies this flag to the window, so the dialog starts hidden
            // unless a hook called in between changes Hidden.
            this.Hidden = true;
            this.Border = false;
            base.OnInit(e);
            this.DefinicionIds();
            this.ConfiguracionBotones();
            this.ConfiguracionInicial();
            // Runs after the base IDs are set, so the subclass can assign IDs to its own controls.
            this.ClienteDefinicionIds();
            this.ClienteGridColumnas(this.Columnas);
            // Gets the form before ExtraParams is filled, so parameters built at 44 can refer to
            // controls created here.
            this.ClienteCriteriaControles(this.frpCriteria);
            this.EventStoreRefreshData += new StoreRefreshDataHandler(this.StoreGrid_RefreshData);
            // On Ext.Net AJAX requests the validation control is not added again and the subclass
            // setup is skipped.
            if (!ExtNet.IsAjaxRequest)
            {
                if (this.GeneraValidacion) this.Controls.Add(this._mValidaciones);
                this.ClienteConfiguracionInicial(this._mValidaciones);
            }
            // Must run before ConfiguraJavaScript, which turns ExtraParams into baseParams and
            // setDisabled calls.
            this.ClienteCriteriaParametros(this.ExtraParams);
            this.ConfiguracionBásicaGridPanel();
            this.ConfiguraStoreColumnasyCampos();
            this.ConfiguraPaginacion();
            this.ConfiguraVentanaBuscador();
            this.ConfiguraJavaScript();
        }
        protected wccBuscadorAvanzadoBase() { }

        #region "Overrides"
        #region "Eventos Cliente"
        /// <summary>
        /// Builds a single script string, and only on full page loads. Doubled braces in the format
        /// strings produce literal JavaScript braces.
        /// </summary>
        private void ConfiguraJavaScript()
        {
            if (!ExtNet.IsAjaxRequest)
            {
                StringBuilder javaScript = new StringBuilder();
                // Modo is serialized here and compared later against the serialized
                // ModoSetValue.Local, so both sides use the same JSON form.
                javaScript.Append(string.Format("\n {0}.Modo = {1}; ", this.ClientID, JSON.Serialize(this.Modo)));
                // Cleared on each load; show(fn) later stores the caller's callback here.
                javaScript.Append(string.Format("\n {0}.fnReturn = null; ", this.ClientID));

                #region "Establecer"

                // Establecer returns false to stop the Aceptar click from going on, and true to
                // let the direct event run. It checks in turn: an empty store, an empty
                // multi-selection array, then no array at all. Each failing check shows an alert.
                javaScript.Append(string.Format("\n {0}.Establecer = function(){{", this.ClientID));
                javaScript.Append(string.Format("\n     if({0}.getCount()==0){{", this.stoResultados.ClientID));/*(Validacion de no existe ningun registro en el grid)*/
                javaScript.Append(string.Format("\n         Sy.showMsgAlerta(Syllabus.Js.Recursos.Mensajes.NohayRegistros); return false;"));
                // The array exists only after guardarSeleccionados has run at least once, so its
                // presence separates "something was selected before" from "nothing yet".
                javaScript.Append(string.Format("\n     }}if({0}.itemsSeleccionados){{", this.stoResultados.ClientID));/*(Validacion de seleccion simple o multiselección)*/
                javaScript.Append(string.Format("\n             if({0}.itemsSeleccionados.length === 0){{", this.stoResultados.ClientID));/*(Validacion de seleccion vacia en multiselección)*/
                //Mensaje personalizado de no selección en el botón de aceptar
                javaScript.Append(string.Format("\n                 Sy.showMsgAlerta({0}); return false;", String.IsNullOrWhiteSpace(MensajePersonalizadoSeleccion) ? "Syllabus.Js.Recursos.Mensajes.Nohaseleccionadounregistro" : JSON.Serialize(MensajePersonalizadoSeleccion)));
				javaScript.Append(string.Format("\n             }}"));
                // In single selection the array is created on the first pick, so a missing array
                // means nothing was ever selected.
                javaScript.Append(string.Format("\n     }}if(!{0}.itemsSeleccionados){{", this.stoResultados.ClientID));/*(Validacion de seleccion vacia en seleccion simple)*/
                javaScript.Append(string.Format("\n         Sy.showMsgAlerta({0}); return false;", String.IsNullOrWhiteSpace(MensajePersonalizadoSeleccion) ? "Syllabus.Js.Recursos.Mensajes.Nohaseleccionadounregistro" : JSON.Serialize(MensajePersonalizadoSeleccion)));
                javaScript.Append(string.Format("\n     }}"));
                // The callback registered through show receives the same records array kept on the
                // store.
                javaScript.Append(string.Format("\n         var records = {0}.itemsSeleccionados", this.stoResultados.ClientID));
                javaScript.Append(string.Format("\n         if ({0}.fnReturn) {0}.fnReturn(records);", this.ClientID));
                // Emitted only for a valid AfterAccept listener. If the listener returns exactly
                // false, the selection is dropped and Establecer returns false, so the window
                // stays open and no direct event runs.
                if (this.Listeners != null && EsListenerValido(this.Listeners.AfterAccept))
                {
                    javaScript.Append(string.Format("\n     if ({0}.listener.afteraccept(records)==false){{", this.ClientID));
                    javaScript.Append(string.Format("\n         {0}.itemsSeleccionados=null;", this.stoResultados.ClientID));
                    javaScript.Append(string.Format("\n         return false;"));
                    javaScript.Append(string.Format("\n     }}"));
                }
                // In Local mode the window is hidden in the browser and false is returned, so no
                // server round trip happens; any other mode returns true and the direct event
                // fires.
                javaScript.Append(string.Format("\n         if ({0}.Modo == {1}){{", this.ClientID, JSON.Serialize(ModoSetValue.Local)));
                javaScript.Append(string.Format("\n             {0}.hide();", this.winBusquedaAvanazada.ClientID));
                javaScript.Append(string.Format("\n             return false;"));
                javaScript.Append(string.Format("\n         }}else{{"));
                javaScript.Append(string.Format("\n             return true;"));
                javaScript.Append(string.Format("\n         }}"));
                javaScript.Append(string.Format("\n }}; "));

                #endregion
                #region "Buscar"

                // EsBusqueda switches the Buscar button between two jobs: true runs a search,
                // false clears the form.
                javaScript.Append(string.Format("\n {0}.EsBusqueda = true;", this.ClientID));
                javaScript.Append(string.Format("\n {0}.Buscar = function(){{", this.ClientID));
                javaScript.Append(string.Format("\n     if ({0}.EsBusqueda==true){{", this.ClientID));/*Aplica Busqueda*/
                // getJsValidControl supplies a JavaScript condition; when it is truthy, the
                // incomplete-data alert is shown and no search runs.
                javaScript.Append(string.Format("\n         if ({0}){{", getJsValidControl()));/*Validacion de Ingreso de Datos*/
                javaScript.Append(string.Format("\n             Sy.showMsgAlerta(Syllabus.Js.Recursos.Mensajes.DatosIncompletos);"));
                javaScript.Append(string.Format("\n         }}else{{"));
                #region "BaseParams"
                // Each parameter is written through its string form, with a comma before every
                // entry after the first. For example, two parameters produce an object literal
                // with two comma-separated entries.
                if (this.ExtraParams.Count > 0)
                {
                    javaScript.Append(string.Format("\n             {0}.baseParams = {{", this.stoResultados.ClientID));
                    string coma = "";
                    foreach (var param in this.ExtraParams)
                    {
                        javaScript.Append(string.Format("\n                 {0}{1}", coma, param));
                        coma = ",";
                    }
                    javaScript.Append(string.Format("\n             }};"));
                }
                #endregion
                // Always loads the first page. The page size comes from the TAMAÑO_PAGINA_GRILLA
                // setting, so a value of 20 gives start 0, limit 20.
                javaScript.Append(string.Format("\n             {0}.load({{ params: {{ start: 0, limit: {1} }}}})", this.stoResultados.ClientID, ParametroInfo.GetParametro<int>("TAMAÑO_PAGINA_GRILLA"))); /*Setear Busqueda*/
                // After a search, the button is relabeled Limpiar and the criteria controls are
                // disabled, so the criteria cannot change while results are on screen.
                javaScript.Append(string.Format("\n             {0}.setText(Syllabus.Js.Recursos.Textos.Limpiar)", this.btnBuscar.ClientID)); /*Mostrar Limpiar */
                javaScript.Append(string.Format("\n             {0}.setDisabled(true)", this.ClientID));/*Desactivar Metodos*/
                javaScript.Append(string.Format("\n             {0}.EsBusqueda=false;", this.ClientID));/*Cambia a Metodo de Limpiar*/
                //--------------------------------Eventos---------------------------------
                if (this.Listeners != null && EsListenerValido(this.Listeners.LimpiarClick))
                {
                    // The false argument tells the LimpiarClick listener that a search was run,
                    // not a clear.
                    javaScript.Append(string.Format("\n         {0}.listener.limpiarclick(false);", this.ClientID));
                }
                javaScript.Append(string.Format("\n         }}"));
                // Sits after the validation if/else inside the search branch, so it runs whenever
                // that branch runs.
                if (!this.HiddenPagingToolbar) javaScript.Append(string.Format("\n         {0}.setDisabled(false);", this.pgtResultados.ClientID));

                javaScript.Append(string.Format("\n     }}else{{")); /*Limpiar formulario */
                // reset also sets EsBusqueda back to true, which returns the button to search
                // mode.
                javaScript.Append(string.Format("\n         {0}.reset()", this.ClientID));//Limpiar datos del buscador avanzado
                //--------------------------------Eventos--------------------------------
                if (this.Listeners != null && EsListenerValido(this.Listeners.LimpiarClick))
                {
                    // The true argument tells the listener that the form was cleared.
                    javaScript.Append(string.Format("\n     {0}.listener.limpiarclick(true);", this.ClientID));
                }
                if (!this.HiddenPagingToolbar) javaScript.Append(string.Format("\n         {0}.setDisabled(true);", this.pgtResultados.ClientID));
                javaScript.Append(string.Format("\n     }}"));
                javaScript.Append(string.Format("\n }};"));

                #endregion
                #region "hide"

                // Replaces hide on the client object so the Cancelar handler closes the window.
                javaScript.Append(string.Format("\n {0}.hide = function(){{", this.ClientID));
                javaScript.Append(string.Format("\n     {0}.hide();", this.winBusquedaAvanazada.ClientID));
                javaScript.Append(string.Format("\n }};"));

                #endregion
                #region "show"

                // Each opening stores a new callback and resets everything, so the dialog always
                // starts with empty criteria and no results.
                javaScript.Append(string.Format("\n {0}.show = function(fn){{", this.ClientID));
                javaScript.Append(string.Format("\n     {0}.fnReturn = fn;", this.ClientID));
                javaScript.Append(string.Format("\n     {0}.reset()", this.ClientID));
                javaScript.Append(string.Format("\n     {0}.show();", this.winBusquedaAvanazada.ClientID));
                javaScript.Append(string.Format("\n }};"));

                #endregion
                #region "reset"

                // Undoes everything Buscar changed: grid selection, store records, criteria
                // values, button text and mode, disabled criteria, the tracked selection and the
                // paging toolbar.
                javaScript.Append(string.Format("\n {0}.reset = function(){{", this.ClientID));/*Contenido del metodo reset*/
                // Selections are cleared before the records are removed from the store.
                javaScript.Append(string.Format("\n     {0}.getSelectionModel().clearSelections();", this.gdpResultados.ClientID));
                javaScript.Append(string.Format("\n     {0}.removeAll();", this.stoResultados.ClientID));/*Limpia los resultados del buscador*/
                javaScript.Append(string.Format("\n     {0}.reset();", this.frpCriteria.ClientID));/*Limpia los valores de criterio*/
                javaScript.Append(string.Format("\n     {0}.EsBusqueda=true;", this.ClientID)); /* Cambia de nuevo a Metodo Buscar */
                javaScript.Append(string.Format("\n     {0}.setText(Syllabus.Js.Recursos.Textos.Buscar)", this.btnBuscar.ClientID));  /* MOstrar Buscar */
                javaScript.Append(string.Format("\n     {0}.setDisabled(false)", this.ClientID));
                javaScript.Append(string.Format("\n     {0}.baseParams=null;", this.ClientID));
                // Dropping the array makes Establecer report "no selection" until the user selects
                // again.
                javaScript.Append(string.Format("\n     if ({0}.itemsSeleccionados){{", this.stoResultados.ClientID));
                javaScript.Append(string.Format("\n             {0}.itemsSeleccionados=null;", this.stoResultados.ClientID));
                javaScript.Append(string.Format("\n     }}"));
                if (!this.HiddenPagingToolbar) javaScript.Append(string.Format("\n     {0}.setDisabled(true);", this.pgtResultados.ClientID));
                javaScript.Append(string.Format("\n }};"));

                #endregion
                #region "setDesable"

                // Replaces setDisabled on the client object and touches only the ExtraParams
                // controls; with no ExtraParams the function body is empty.
                javaScript.Append(string.Format("\n {0}.setDisabled = function(disabled){{", this.ClientID));/* Especificaciones para desabilitar controles haciendo referencia a la coleccion de ExtraParams*/
                foreach (var param in this.ExtraParams)
                {
                    javaScript.Append(string.Format("\n                 {0}.setDisabled(disabled);", param.Item.ClientID));
                }
                javaScript.Append(string.Format("\n }}; "));

                #endregion
                #region "BotonNuevo"

                // The NuevoClick listener runs first and its return value is ignored. Local mode
                // then returns false, which stops the btnNuevo direct event.
                javaScript.Append(string.Format("\n {0}.BotonNuevo = function(){{", this.ClientID));/*Primer metodo que lanza el evento*/

                if (this.Listeners != null && EsListenerValido(this.Listeners.NuevoClick))
                {
                    javaScript.Append(string.Format("\n         {0}.listener.nuevoclick();", this.ClientID));
                }
                javaScript.Append(string.Format("\n         if ({0}.Modo == {1}){{", this.ClientID, JSON.Serialize(ModoSetValue.Local)));
                javaScript.Append(string.Format("\n             return false;"));
                javaScript.Append(string.Format("\n         }}else{{"));
                javaScript.Append(string.Format("\n             return true;"));
                javaScript.Append(string.Format("\n         }}"));
                javaScript.Append(string.Format("\n }}; "));
                #endregion
                #region "isSelectSimple"

                // Read by guardarSeleccionados to choose between replacing the single slot and
                // adding to the list.
                javaScript.Append(string.Format("\n {0}.isSelectSimple = {1};", this.ClientID, JSON.Serialize(this.SeleccionSimple))); /*Verificando que sea una selecciòn simple*/
                #endregion
                #region "guardarSeleccionados"

                // The arguments follow a row-select handler's (objeto, index, registro) order. The
                // array is created on first use. In multi-selection, records are deduplicated by
                // data.Id, so selecting Id 5 twice keeps one entry. In single selection, slot 0 is
                // overwritten.
                javaScript.Append(string.Format("\n {0}.guardarSeleccionados = function(objeto, index, registro){{", this.ClientID));
                javaScript.Append(string.Format("\n             if(!{0}.itemsSeleccionados){{", this.stoResultados.ClientID));/* (Declaracion & Definicion) | (multiseleccion) */
                javaScript.Append(string.Format("\n                 {0}.itemsSeleccionados = [];", this.stoResultados.ClientID));
                javaScript.Append(string.Format("\n             }}"));
                javaScript.Append(string.Format("\n             if(!{0}.isSelectSimple){{", this.ClientID));/* (multiseleccion) */
                javaScript.Append(string.Format("\n                 var encontrado = false;"));
                javaScript.Append(string.Format("\n                 for(var i = 0; i < {0}.itemsSeleccionados.length; i++){{", this.stoResultados.ClientID));/* (se recorre la coleccion) */
                javaScript.Append(string.Format("\n                     if({0}.itemsSeleccionados[i].data.Id == registro.data.Id){{", this.stoResultados.ClientID));/* (verifica si existe) */
                javaScript.Append(string.Format("\n                         encontrado = true;"));
                javaScript.Append(string.Format("\n                     }}"));
                javaScript.Append(string.Format("\n                 }}"));
                javaScript.Append(string.Format("\n                 if(encontrado == false){{"));/* (Ingresa una nueva seleccion) */
                javaScript.Append(string.Format("\n                         {0}.itemsSeleccionados.push(registro);", this.stoResultados.ClientID));
                javaScript.Append(string.Format("\n                 }}"));
                javaScript.Append(string.Format("\n             }}else{{"));/* (selección simple) */
                javaScript.Append(string.Format("\n                 {0}.itemsSeleccionados[0] = registro;", this.stoResultados.ClientID));
                javaScript.Append(string.Format("\n             }}"));/* (fin_seleccion)*/
                javaScript.Append(string.Format("\n }};"));

                #endregion
                #region "quitarDeseleccionados"

                // Removes the first entry whose data.Id matches and returns true; it returns
                // undefined when no entry matches. It expects itemsSeleccionados to exist already.
                javaScript.Append(string.Format("\n {0}.quitarDeseleccionados = function(objeto, index, registro){{", this.ClientID));

                javaScript.Append(string.Format("\n             for( var i = 0; i < {0}.itemsSeleccionados.length; i++){{", this.stoResultados.ClientID));/* (recorre la collecion) */
                javaScript.Append(string.Format("\n                 if({0}.itemsSeleccionados[i].data.Id == registro.data.Id){{", this.stoResultados.ClientID));
                javaScript.Append(string.Format("\n                     {0}.itemsSeleccionados.splice(i,1);", this.stoResultados.ClientID));/*(Elimina el registro)*/
                javaScript.Append(string.Format("\n                     return true;"));
                javaScript.Append(string.Format("\n                 }}"));
                javaScript.Append(string.Format("\n             }}"));
                javaScript.Append(string.Format("\n }};"));

                #endregion
                #region "listener"
                // Builds an object literal with one entry per valid listener. A listener with a Fn
                // is called with the arguments and its result is returned; otherwise the Handler
                // text is inlined as a statement, and the result is undefined. Commas go only
                // between entries that are actually emitted.
                if (this.Listeners != null)
                {
                    javaScript.Append(string.Format("\n {0}.listener =  {{ ", this.ClientID));
                    if (EsListenerValido(this.Listeners.AfterAccept))
                    {
                        javaScript.Append(string.Format("\n afteraccept : function(records){{"));/*Especificaciones para ejecutar listener AfterAccept haciendo referencia a la propiedad de Fn del Listener*/
                        javaScript.Append(this.Listeners.AfterAccept.Fn.Trim() != string.Empty ? string.Format("\n  return {0}(records);", this.Listeners.AfterAccept.Fn.Trim()) : string.Format("\n  {0};", this.Listeners.AfterAccept.Handler.Trim()));
                        javaScript.Append((EsListenerValido(this.Listeners.NuevoClick) || EsListenerValido(this.Listeners.LimpiarClick)) ? string.Format("\n }}, ") : string.Format("\n }} "));
                    }
                    if (EsListenerValido(this.Listeners.NuevoClick))
                    {
                        javaScript.Append(string.Format("\n nuevoclick : function(){{"));/*Especificaciones para ejecutar listener NuevoClick haciendo referencia a la propiedad de Fn del Listener*/
                        javaScript.Append(this.Listeners.NuevoClick.Fn.Trim() != string.Empty ? string.Format("\n  return {0}();", this.Listeners.NuevoClick.Fn.Trim()) : string.Format("\n  {0};", this.Listeners.NuevoClick.Handler.Trim()));
                        javaScript.Append(EsListenerValido(this.Listeners.LimpiarClick) ? string.Format("\n }},") : string.Format("\n }}"));
                    }
                    if (EsListenerValido(this.Listeners.LimpiarClick))
                    {
                        javaScript.Append(string.Format("\n limpiarclick : function(limpiar){{"));/*Especificaciones para ejecutar listener LimpiarClick haciendo referencia a la propiedad de Fn del Listener*/
                        javaScript.Append(this.Listeners.LimpiarClick.Fn.Trim() != string.Empty ? string.Format("\n  return {0}(limpiar);", this.Listeners.LimpiarClick.Fn.Trim()) : string.Format("\n  {0};", this.Listeners.LimpiarClick.Handler.Trim()));
                        javaScript.Append(string.Format("\n }}"));
                    }
                    javaScript.Append(string.Format("\n }}; "));
                }
                #endregion
                // The script is added once, during the first page load.
                this.AddScript(javaScript.ToString());

            }
        }
        #endregion
        #region "Controles"
        /// <summary>
        /// Builds the window: a vertical box layout stretches the criteria panel (form plus Buscar
        /// button) and the results grid to full width, with Aceptar and Cancelar in the window's
        /// button bar.
        /// </summary>
        private void ConfiguraVentanaBuscador()
        {
            this.winBusquedaAvanazada.Padding = 6;
            this.winBusquedaAvanazada.ConstrainHeader = true;
            this.winBusquedaAvanazada.InitCenter = true;
            this.winBusquedaAvanazada.Resizable = false;
            this.winBusquedaAvanazada.Closable = false;
            this.winBusquedaAvanazada.Modal = true;
            this.winBusquedaAvanazada.ButtonAlign = Alignment.Right;
            this.winBusquedaAvanazada.Hidden = this.Hidden;
            this.winBusquedaAvanazada.ConstrainHeader = true;
            this.winBusquedaAvanazada.LayoutConfig.Add(new VBoxLayoutConfig() { Align = VBoxAlign.Stretch });

            this.pnlContenedorCriteria.Cls = "x-panel-search";
            this.pnlContenedorCriteria.BodyStyle = "background-color: Transparent;";
            this.pnlContenedorCriteria.Border = false;

            this.frpCriteria.LabelWidth = this.LabelWidth;
            this.frpCriteria.Cls = "x-panel-search-content";
            this.frpCriteria.BodyStyle = "background-color: Transparent;";
            this.frpCriteria.Border = false;
            KeyBinding enterEvent = new KeyBinding();
            enterEvent.Keys.Add(new Key() { Code = KeyCode.Enter });
            // The #{ID} token refers to Buscar's client component, so Enter in any criteria field
            // only moves focus to that button; it does not start a search.
            enterEvent.Listeners.Event.Handler = string.Format("#{{{0}}}.focus();", this.btnBuscar.ID);
            this.frpCriteria.KeyMap.Add(enterEvent);
            this.pnlContenedorCriteria.Items.Add(this.frpCriteria);

            this.pnlContenedorCriteria.ButtonAlign = Alignment.Right;
            this.pnlContenedorCriteria.Buttons.Add(this.btnBuscar);

            this.winBusquedaAvanazada.Items.Add(this.pnlContenedorCriteria);
            this.winBusquedaAvanazada.Items.Add(this.gdpResultados);

            // Values is a raw expression evaluated in the browser. It sends the grid's selected
            // rows as JSON, taken from the grid selection model rather than from
            // itemsSeleccionados.
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter() { Name = "Values", Mode = ParameterMode.Raw, Value = string.Format("Ext.encode(#{{{0}}}.getRowsValues({{selectedOnly:true}}))", this.gdpResultados.ID) });

            this.winBusquedaAvanazada.Buttons.Add(this.btnAceptar);
            this.winBusquedaAvanazada.Buttons.Add(this.btnCancelar);
            // Only the window is added to this control's Controls; the panels and buttons reach
            // the page as the window's items.
            this.Controls.Add(this.winBusquedaAvanazada);
        }
        /// <summary>
        /// rutina que asigna los valores y propiedades 
        /// a los controles de botones
        /// </summary>
        private void ConfiguracionBotones()
        {
            this.btnBuscar.Text = Recursos.Web.Textos.Buscar;
            this.btnAceptar.Text = Recursos.Web.Textos.Aceptar;
            this.btnCancelar.Text = Recursos.Web.Textos.Cancelar;
            this.btnNuevo.Text = Recursos.Web.Textos.Nuevo;
            this.btnNuevo.Icon = Icon.Add;

            // The same button both searches and clears; which one depends on the client flag
            // EsBusqueda.
            this.btnBuscar.Listeners.Click.Handler = string.Format("{0}.Buscar();", this.ClientID);

            // The listener returns Establecer's result, which decides whether the Aceptar click
            // goes on to the server.
            this.btnAceptar.Listeners.Click.Handler = string.Format("return {0}.Establecer();", this.ClientID);
            // The mask stays at least 300 ms, so very fast responses do not flicker.
            this.btnAceptar.DirectEvents.Click.EventMask.ShowMask = true;
            this.btnAceptar.DirectEvents.Click.EventMask.MinDelay = 300;
            this.btnAceptar.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(this.btnAceptar_Click);

            this.btnCancelar.Listeners.Click.Handler = string.Format("{0}.hide();", this.ClientID);

            // BotonNuevo's return value decides whether btnNuevo's direct event continues, as with
            // Aceptar.
            this.btnNuevo.Listeners.Click.Handler = string.Format("return {0}.BotonNuevo();", this.ClientID);
            this.btnNuevo.DirectEvents.Click.EventMask.ShowMask = true;
            this.btnNuevo.DirectEvents.Click.EventMask.MinDelay = 300;
            this.btnNuevo.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(this.btnNuevo_Click);
        }
        #endregion
        private void ConfiguracionInicial()
        {
            this.frpCriteria.BodyStyle = this.BodyStyle ?? "background-color:transparent;";
        }
        /// <summary>
        /// Each ID is the child member's own name, read from the lambda by GetName and passed
        /// through setID. Renaming a member therefore changes the client ID that the script and the
        /// #{...} tokens use.
        /// </summary>
        private void DefinicionIds()
        {
            this.winBusquedaAvanazada.ID = setID(UtilidadesGenerales.GetName(() => winBusquedaAvanazada));
            this.stoResultados.ID = setID(UtilidadesGenerales.GetName(() => stoResultados));
            this.pgtResultados.ID = setID(UtilidadesGenerales.GetName(() => pgtResultados));
            this.btnBuscar.ID = setID(UtilidadesGenerales.GetName(() => btnBuscar));
            this.gdpResultados.ID = setID(UtilidadesGenerales.GetName(() => gdpResultados));
            this.frpCriteria.ID = setID(UtilidadesGenerales.GetName(() => frpCriteria));
            this.pnlContenedorCriteria.ID = setID(UtilidadesGenerales.GetName(() => pnlContenedorCriteria));
            this.btnAceptar.ID = setID(UtilidadesGenerales.GetName(() => btnAceptar));
            this.btnCancelar.ID = setID(UtilidadesGenerales.GetName(() => btnCancelar));
            this.btnNuevo.ID = setID(UtilidadesGenerales.GetName(() => btnNuevo));
            this.tlbBotonNuevo.ID = setID(UtilidadesGenerales.GetName(() => tlbBotonNuevo));
            this.tbfAjustable.ID = setID(UtilidadesGenerales.GetName(() => tbfAjustable));
            this.lblTexto.ID = setID(UtilidadesGenerales.GetName(() => lblTexto));
        }
        #region Busqueda Avanzada Combos 
        /// <summary>
        /// Matches the list-item div class emitted by ComboTemplateHtml; the two are meant to be
        /// used together on the same combo.
        /// </summary>
        protected string ComboItemSelector
        {
            get { return "div.list-item"; }

        }
        /// <summary>
        /// An Ext template that loops over the records and renders each one's Nombre field in a
        /// list-item div. For example, two records named A and B produce two divs.
        /// </summary>
        protected string ComboTemplateHtml
        {
            get
            {
                StringBuilder templateHtml = new StringBuilder();
                templateHtml.Append("<tpl for=\".\">");
                templateHtml.Append("<div class=\"list-item\">");
                templateHtml.Append("{Nombre}");
                templateHtml.Append("</div>");
                templateHtml.Append("</tpl>");
                return templateHtml.ToString();
            }
        }
        #endregion
        #endregion
    }

}
