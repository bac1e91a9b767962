/*
 * Builds a modal search window around a results grid and drives it from client-side JavaScript
 * generated on the server. OnInit names the child controls, wires the buttons, and subscribes the
 * refresh handler. It then calls the abstract hooks for columns, initial setup and extra criteria,
 * and configures grid, store, paging, window and script in that order. Concrete subclasses supply
 * the columns, the query parameters and the server-side refresh that fills the store. The
 * generated client functions (Buscar, Establecer, show, reset, BotonNuevo and the selection
 * helpers) share the grid, store and window ClientIDs, plus the Modo value emitted with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web.UI;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Clase base para crear un control buscador que devuelva objetos de negocio simple
    /// </summary>
    public abstract class wccBuscadorAvanzadoSimpleBase : wccBuscadorBaseExtend
    {
        /// <summary>
        /// Método para agregar los parámetros que establece el usuario.
        /// </summary>
        /// <param name="extraParams">Parámetros</param>
        public abstract void ClienteCriteriaParametros(List<BusquedaParametros> extraParams);

        /// <summary>
        /// Método para agregar las columnas que se mostrarán en el control.
        /// </summary>
        /// <param name="columnas">Columnas</param>
        public abstract void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas);

        /// <summary>
        /// Método que permite realizar la configuración inicial del Grid.
        /// </summary>
        /// <param name="manejadorValidaciones">Manejador de validaciones</param>
        public abstract void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones);

        /// <summary>
        /// Evento que permite refrescar el grid del control.
        /// </summary>
        /// <param name="sender">Objeto que invoca al método</param>
        /// <param name="e">Evento</param>
        public abstract void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e);

        /// <summary>
        /// Método para cargar el control.
        /// </summary>
        /// <param name="e">Evento de carga</param>
        protected override void OnInit(EventArgs e)
        {
            // Hidden is set before anything else because ConfiguraVentanaBuscador later copies it
            // into the window, so the search window starts hidden.
            base.Hidden = true;
            base.Border = false;

            base.OnInit(e);

            // IDs are assigned first so that every later step sees final IDs: the generated
            // script, which embeds the grid, store, paging toolbar and window ClientIDs, and the
            // #{...} reference in the Aceptar parameter.
            DefinicionIds();
            ConfiguracionBotones();
            ConfiguracionInicial();

            // Removing the handler before adding it keeps a single subscription of
            // StoreGrid_RefreshData on this event.
            this.EventStoreRefreshData -= this.StoreGrid_RefreshData;

            this.EventStoreRefreshData += this.StoreGrid_RefreshData;

            // Columns must be filled before ConfiguraStoreColumnasyCampos runs, because that step
            // builds the store and grid from this list.
            this.ClienteGridColumnas(this.Columnas);

            // On Ajax requests (direct events and store refreshes) the validation handler and the
            // subclass's initial setup are skipped; they only run on the full page load.
            if (!ExtNet.IsAjaxRequest)
            {
                if (this.GeneraValidacion)
                    this.Controls.Add(_mValidaciones);

                // Subclasses may change flags here that later steps read; for example, one sets
                // HiddenPagingToolbar and SeleccionSimple, which decide what ConfiguraJavaScript
                // emits.
                this.ClienteConfiguracionInicial(_mValidaciones);
            }

            // Extra criteria are collected before ConfiguraJavaScript, which turns each entry into
            // a baseParams property of the generated Buscar function.
            this.ClienteCriteriaParametros(this.ExtraParams);

            this.ConfiguracionBásicaGridPanel();
            this.ConfiguraStoreColumnasyCampos();
            this.ConfiguraPaginacion();
            this.ConfiguraVentanaBuscador();
            this.ConfiguraJavaScript();
        }

        /// <summary>
        /// Método para generar el javascript del control en el cliente.
        /// </summary>
        private void ConfiguraJavaScript()
        {
            // The script is emitted only on the initial page load; Ajax requests reuse the
            // functions already defined on the client.
            if (!ExtNet.IsAjaxRequest)
            {
                StringBuilder sbScript = new StringBuilder();
                // Modo is serialized with the same JSON.Serialize used for ModoSetValue.Local
                // below, so the client-side equality checks compare matching literals.
                sbScript.Append(string.Format("\n {0}.Modo = {1}; ", this.ClientID, JSON.Serialize(Modo)));
                sbScript.Append(string.Format("\n {0}.fnReturn = null; ", this.ClientID));
                // Establecer returns false when the store is empty or nothing is selected, showing
                // an alert in both cases. It also returns false after a rejecting afteraccept
                // listener, and in Local mode after hiding the window; only otherwise does it
                // return true.
                sbScript.Append(string.Format("\n {0}.Establecer = function(){{", this.ClientID));
                sbScript.Append(string.Format("\n     if({0}.getCount()==0){{", stoResultados.ClientID));
                sbScript.Append(string.Format("\n         Sy.showMsgAlerta(Syllabus.Js.Recursos.Mensajes.NohayRegistros); return false;"));
                sbScript.Append(string.Format("\n     }}else if({0}.getSelectionModel().getCount()==0){{", gdpResultados.ClientID));
                sbScript.Append(string.Format("\n         Sy.showMsgAlerta(Syllabus.Js.Recursos.Mensajes.Nohaseleccionadounregistro); return false;"));
                sbScript.Append(string.Format("\n     }}else{{"));
                sbScript.Append(string.Format("\n         var records = {0}.getSelectionModel().getSelections()", gdpResultados.ClientID));
                // The call to afteraccept is emitted only when that listener is valid, so it never
                // refers to a missing member of the listener object. A Handler-based listener
                // returns undefined, which is not false, so it does not stop acceptance.
                if (this.Listeners != null && EsListenerValido(this.Listeners.AfterAccept))
                {
                    sbScript.Append(string.Format("\n     if ({0}.listener.afteraccept(records)==false) return false;", this.ClientID));
                }
                sbScript.Append(string.Format("\n         if ({0}.Modo == {1}){{", this.ClientID, JSON.Serialize(ModoSetValue.Local)));
                sbScript.Append(string.Format("\n             {0}.hide();", winBusquedaAvanazada.ClientID));
                sbScript.Append(string.Format("\n             return false;"));
                sbScript.Append(string.Format("\n         }}else{{"));
                sbScript.Append(string.Format("\n             return true;"));
                sbScript.Append(string.Format("\n         }}"));
                sbScript.Append(string.Format("\n     }}"));
                sbScript.Append(string.Format("\n }}; "));
                sbScript.Append(string.Format("\n {0}.Buscar = function(){{", this.ClientID));
                // With no extra params, baseParams is left untouched and the load sends only start
                // and limit.
                if (ExtraParams.Count > 0)
                {
                    sbScript.Append(string.Format("\n             {0}.baseParams = {{", stoResultados.ClientID));
                    string coma = "";
                    foreach (BusquedaParametros parametro in this.ExtraParams)
                    {
                        // The comma goes before every entry except the first, keeping the object
                        // literal valid. For example, two custom entries EnteId/getEnte and
                        // ProgramaAcademicoId/getProg produce "EnteId:getEnte()" then
                        // ",ProgramaAcademicoId:getProg()", so each function is evaluated on every
                        // search.
                        sbScript.Append(string.Format("\n                 {0}{1}", coma, parametro.ToString()));
                        coma = ",";
                    }
                    sbScript.Append(string.Format("\n             }};"));
                }
                // Every search reloads from the first record (start 0), with the page size read
                // from the TAMAÑO_PAGINA_GRILLA parameter at render time.
                sbScript.Append(string.Format("\n             {0}.load({{ params: {{ start: 0, limit: {1} }}}})", stoResultados.ClientID, Framework.Core.ParametroInfo.GetParametro<int>("TAMAÑO_PAGINA_GRILLA").ToString()));
                // The paging toolbar is enabled after a search and disabled again in reset; both
                // steps are emitted only when the toolbar is shown.
                if(!HiddenPagingToolbar)
                    sbScript.Append(string.Format("\n     {0}.setDisabled(false);", pgtResultados.ClientID));
                sbScript.Append(string.Format("\n }};"));
                sbScript.Append(string.Format("\n {0}.hide = function(){{", this.ClientID));
                sbScript.Append(string.Format("\n     {0}.hide();", winBusquedaAvanazada.ClientID));
                sbScript.Append(string.Format("\n }}; "));
                // Each opening clears the previous selection and rows, shows the window, and runs
                // a fresh search. The fn argument is not used by the emitted body.
                sbScript.Append(string.Format("\n {0}.show = function(fn){{", this.ClientID));
                sbScript.Append(string.Format("\n     {0}.reset();", this.ClientID));
                sbScript.Append(string.Format("\n     {0}.show();", winBusquedaAvanazada.ClientID));
                sbScript.Append(string.Format("\n     {0}.Buscar();", this.ClientID));
                sbScript.Append(string.Format("\n }};"));
                sbScript.Append(string.Format("\n {0}.reset = function(){{", this.ClientID));
                sbScript.Append(string.Format("\n     {0}.getSelectionModel().clearSelections();", gdpResultados.ClientID));
                sbScript.Append(string.Format("\n     {0}.removeAll();", stoResultados.ClientID));
                if (!HiddenPagingToolbar)
                    sbScript.Append(string.Format("\n     {0}.setDisabled(true);", pgtResultados.ClientID));
                sbScript.Append(string.Format("\n }};"));
                // BotonNuevo first notifies the nuevoclick listener if one is valid. It returns
                // false in Local mode and true otherwise, which is the value the Nuevo button's
                // click handler returns.
                sbScript.Append(string.Format("\n {0}.BotonNuevo = function(){{", this.ClientID));
                
                if (this.Listeners != null && EsListenerValido(this.Listeners.NuevoClick))
                    sbScript.Append(string.Format("\n         {0}.listener.nuevoclick();", this.ClientID));

                sbScript.Append(string.Format("\n         if ({0}.Modo == {1}){{", this.ClientID, JSON.Serialize(ModoSetValue.Local)));
                sbScript.Append(string.Format("\n             return false;"));
                sbScript.Append(string.Format("\n         }}else{{"));
                sbScript.Append(string.Format("\n             return true;"));
                sbScript.Append(string.Format("\n         }}"));
                sbScript.Append(string.Format("\n }}; "));
                // isSelectSimple decides how guardarSeleccionados stores rows: one slot when true,
                // an accumulating list when false.
                sbScript.Append(string.Format("\n {0}.isSelectSimple = {1};", this.ClientID, JSON.Serialize(SeleccionSimple)));
                // itemsSeleccionados is kept on the store object and created on first use. In
                // multiple selection a record is pushed only if no stored record has the same
                // data.Id, so selecting the same row twice keeps one copy.
                sbScript.Append(string.Format("\n {0}.guardarSeleccionados = function(objeto, index, registro){{", this.ClientID));
                sbScript.Append(string.Format("\n             if(!{0}.itemsSeleccionados){{;", stoResultados.ClientID));
                sbScript.Append(string.Format("\n                 {0}.itemsSeleccionados = [];", stoResultados.ClientID));
                sbScript.Append(string.Format("\n             }}"));
                sbScript.Append(string.Format("\n             if(!{0}.isSelectSimple){{;", this.ClientID));
                sbScript.Append(string.Format("\n                 var encontrado = false;"));
                sbScript.Append(string.Format("\n                 for(var i = 0; i < {0}.itemsSeleccionados.length; i++){{", stoResultados.ClientID));
                sbScript.Append(string.Format("\n                     if({0}.itemsSeleccionados[i].data.Id == registro.data.Id){{", stoResultados.ClientID));
                sbScript.Append(string.Format("\n                         encontrado = true;"));
                sbScript.Append(string.Format("\n                     }}"));
                sbScript.Append(string.Format("\n                 }}"));
                sbScript.Append(string.Format("\n                 if(encontrado == false){{"));
                sbScript.Append(string.Format("\n                         {0}.itemsSeleccionados.push(registro);", stoResultados.ClientID));
                sbScript.Append(string.Format("\n                 }}"));
                sbScript.Append(string.Format("\n             }}else{{"));
                // In single selection the newest record overwrites slot 0, so the array never
                // holds more than one item.
                sbScript.Append(string.Format("\n                 {0}.itemsSeleccionados[0] = registro;", stoResultados.ClientID));
                sbScript.Append(string.Format("\n             }}"));
                sbScript.Append(string.Format("\n }};"));
                // Only the first stored record whose data.Id matches is removed; the loop returns
                // at that point.
                sbScript.Append(string.Format("\n {0}.quitarDeseleccionados = function(objeto, index, registro){{", this.ClientID));
                sbScript.Append(string.Format("\n             for( var i = 0; i < {0}.itemsSeleccionados.length; i++){{", stoResultados.ClientID));
                sbScript.Append(string.Format("\n                 if({0}.itemsSeleccionados[i].data.Id == registro.data.Id){{;", stoResultados.ClientID));
                sbScript.Append(string.Format("\n                     {0}.itemsSeleccionados.splice(i,1);;", stoResultados.ClientID));
                sbScript.Append(string.Format("\n                     return true;"));
                sbScript.Append(string.Format("\n                 }}"));
                sbScript.Append(string.Format("\n             }}"));
                sbScript.Append(string.Format("\n }};"));
                // The listener object is emitted after the functions that call it. Those calls
                // only run later on the client, after this whole script has executed.
                if (this.Listeners != null)
                {
                    sbScript.Append(string.Format("\n {0}.listener =  {{ ", this.ClientID));

                    if (EsListenerValido(this.Listeners.AfterAccept))
                    {
                        sbScript.Append(string.Format("\n afteraccept : function(records){{"));
                        // A Fn listener is called with records and its result returned; a Handler
                        // is inlined as a bare statement.
                        sbScript.Append(string.Format(this.Listeners.AfterAccept.Fn.Trim() != string.Empty ? "\n  return {0}(records);" : "\n  {0};", this.Listeners.AfterAccept.Fn.Trim() != string.Empty ? this.Listeners.AfterAccept.Fn.Trim() : this.Listeners.AfterAccept.Handler.Trim()));
                        // The trailing comma is emitted only when a nuevoclick member follows,
                        // keeping the object literal valid.
                        sbScript.Append(EsListenerValido(this.Listeners.NuevoClick) ? string.Format("\n }}, ") : string.Format("\n }} "));
                    }

                    if (EsListenerValido(this.Listeners.NuevoClick))
                    {
                        sbScript.Append(string.Format("\n nuevoclick : function(){{"));
                        sbScript.Append(string.Format(this.Listeners.NuevoClick.Fn.Trim() != string.Empty ? "\n  return {0}();" : "\n  {0};", this.Listeners.NuevoClick.Fn.Trim() != string.Empty ? this.Listeners.NuevoClick.Fn.Trim() : this.Listeners.NuevoClick.Handler.Trim()));
                        sbScript.Append(string.Format("\n }}"));
                    }

                    sbScript.Append(string.Format("\n }}; "));
                }

                // The assembled script is registered once, on the initial load, through AddScript.
                this.AddScript(sbScript.ToString());
            }
        }

        /// <summary>
        /// Método para configurar la ventana del Buscador.
        /// </summary>
        private void ConfiguraVentanaBuscador()
        {
            // Configuración de ventana
            winBusquedaAvanazada.Padding = 6;
            winBusquedaAvanazada.ConstrainHeader = true;
            winBusquedaAvanazada.InitCenter = true;
            winBusquedaAvanazada.Resizable = false;
            winBusquedaAvanazada.Closable = false;
            winBusquedaAvanazada.Modal = true;
            winBusquedaAvanazada.ButtonAlign = Alignment.Center;
            // The window takes the control's Hidden value, which OnInit set to true before this
            // method runs.
            winBusquedaAvanazada.Hidden = this.Hidden;
            winBusquedaAvanazada.ConstrainHeader = true;

            // A stretched VBox layout makes the grid fill the window's width.
            VBoxLayoutConfig dLayoutGridPanel = new VBoxLayoutConfig { Align = VBoxAlign.Stretch };
            winBusquedaAvanazada.LayoutConfig.Add(dLayoutGridPanel);

            winBusquedaAvanazada.Items.Add(this.gdpResultados);

            // The Values parameter is raw JavaScript evaluated on click: it encodes the values of
            // only the selected grid rows. Ext.Net resolves the #{ID} token to the grid's client
            // reference.
            btnAceptar.DirectEvents.Click.ExtraParams.Add(new Ext.Net.Parameter { Name = "Values", Mode = ParameterMode.Raw, Value = string.Format("Ext.encode(#{{{0}}}.getRowsValues({{selectedOnly:true}}))", this.gdpResultados.ID) });
            winBusquedaAvanazada.Buttons.Add(btnAceptar);
            winBusquedaAvanazada.Buttons.Add(btnCancelar);

            this.Controls.Add(winBusquedaAvanazada);
        }

        /// <summary>
        /// Método que permite realizar la configuraciones de los botones.
        /// </summary>
        private void ConfiguracionBotones()
        {
            #region Configuracion botones

            btnAceptar.Text = Recursos.Web.Textos.Aceptar;
            btnCancelar.Text = Recursos.Web.Textos.Cancelar;
            btnNuevo.Text = Recursos.Web.Textos.Nuevo;
            btnNuevo.Icon = Icon.Add;

            // The client handler returns the result of Establecer. In Ext.Net, a false result
            // stops the direct event, so btnAceptar_Click only runs when Establecer returns true.
            btnAceptar.Listeners.Click.Handler = string.Format("return {0}.Establecer();", this.ClientID);
            // A mask is shown for at least 300 ms while the Aceptar direct event is in progress.
            btnAceptar.DirectEvents.Click.EventMask.ShowMask = true;
            btnAceptar.DirectEvents.Click.EventMask.MinDelay = 300;
            btnAceptar.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(btnAceptar_Click);

            // Cancelar only hides the window on the client and sends no request.
            btnCancelar.Listeners.Click.Handler = string.Format("{0}.hide();", this.ClientID);

            // As with Aceptar, the Nuevo direct event proceeds only when BotonNuevo returns true,
            // that is, outside Local mode.
            btnNuevo.Listeners.Click.Handler = string.Format("return {0}.BotonNuevo();", this.ClientID);

            btnNuevo.DirectEvents.Click.EventMask.ShowMask = true;
            btnNuevo.DirectEvents.Click.EventMask.MinDelay = 300;
            btnNuevo.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(btnNuevo_Click);

            #endregion
        }

        // <summary>
        // Método para configurar las Ids.
        // </summary>
        private void DefinicionIds()
        {
            // Each child ID is passed through setID, so the ClientIDs the generated script relies
            // on are fixed here before any configuration step reads them.
            winBusquedaAvanazada.ID = this.setID(UtilidadesGenerales.GetName(() => winBusquedaAvanazada));
            stoResultados.ID = this.setID(UtilidadesGenerales.GetName(() => stoResultados));
            pgtResultados.ID = this.setID(UtilidadesGenerales.GetName(() => pgtResultados));
            gdpResultados.ID = this.setID(UtilidadesGenerales.GetName(() => gdpResultados));
            btnAceptar.ID = this.setID(UtilidadesGenerales.GetName(() => btnAceptar));
            btnCancelar.ID = this.setID(UtilidadesGenerales.GetName(() => btnCancelar));
            btnNuevo.ID = this.setID(UtilidadesGenerales.GetName(() => btnNuevo));
            tlbBotonNuevo.ID = this.setID(UtilidadesGenerales.GetName(() => tlbBotonNuevo));
            tbfAjustable.ID = this.setID(UtilidadesGenerales.GetName(() => tbfAjustable));
            lblTexto.ID = this.setID(UtilidadesGenerales.GetName(() => lblTexto));
        }

        /// <summary>
        /// Método que permite configurar los controles del buscador.
        /// </summary>
        private void ConfiguracionInicial()
        {
        }
    }
}
