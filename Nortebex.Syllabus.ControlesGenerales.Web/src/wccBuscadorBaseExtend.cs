using System;
using System.Collections.Generic;
using System.ComponentModel;
using Nortebex.Syllabus.Recursos.Web;
using DevEdge = Ext.Net;
using SWWebFrameworkUI = Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web;
using System.Web.UI;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public abstract class wccBuscadorBaseExtend : wccBuscadorBase
    {
        /// <summary>
        /// By default the window starts hidden at 600 by 450. Height, Width and Hidden read and
        /// write this window directly.
        /// </summary>
        protected Ext.Net.Window winBusquedaAvanazada = new Ext.Net.Window { Hidden = true, Height = new System.Web.UI.WebControls.Unit(450), Width = new System.Web.UI.WebControls.Unit(600) };
        protected Ext.Net.Store stoResultados = new Ext.Net.Store();
        protected Ext.Net.PagingToolbar pgtResultados = new Ext.Net.PagingToolbar();
        protected Ext.Net.GridPanel gdpResultados = new Ext.Net.GridPanel();
        protected List<BusquedaAvanzadaColumn> _Columnas = new List<BusquedaAvanzadaColumn>(); //Igual que Columnas pero solo en esta clase.
        protected Ext.Net.Button btnAceptar = new Ext.Net.Button();
        protected Ext.Net.Button btnNuevo = new Ext.Net.Button();
        protected Ext.Net.Button btnCancelar = new Ext.Net.Button();
        protected Ext.Net.Toolbar tlbBotonNuevo = new Ext.Net.Toolbar();
        protected Ext.Net.ToolbarFill tbfAjustable = new Ext.Net.ToolbarFill();
        protected Ext.Net.Label lblTexto = new Ext.Net.Label();
        /// <summary>
        /// The default is "Id". Accept passes this value to BuscadorAvanzadoBaseArgs together with
        /// the selected values.
        /// </summary>
        private string _IDProperty = "Id";
        private BuscadorAvanzadoBaseListeners listeners;
        /// <summary>
        /// Nos permite asignar de manera dinamica al control enlazado la propiedad que queremos que sea el Id, en esta propiedad se guardara el Id cuando se seleccione
        /// </summary>
        public string IDProperty
        {
            get { return _IDProperty; }
            set { _IDProperty = value; }
        }
        /// <summary>
        /// Variable para ocultar o mostar el paginador del buscadorAvanzado
        /// </summary>
        public bool HiddenPagingToolbar = false;
        /// <summary>
        /// Variable para ocultar o mostrar el botón de nuevo del buscador.
        /// </summary>
        public bool HiddenButtomNew = true;

        protected List<BusquedaAvanzadaColumn> Columnas
        {
            get { return _Columnas; }
            set { _Columnas = value; }
        }
        protected object DataSource
        {
            get { return stoResultados.DataSource; }
            set { stoResultados.DataSource = value; }
        }
        public bool Hidden
        {
            get { return winBusquedaAvanazada.Hidden; }
            set { winBusquedaAvanazada.Hidden = value; }
        }
        private bool _SeleccionSimple = true;
        public bool SeleccionSimple 
        {
            get { return _SeleccionSimple; }
            set { _SeleccionSimple = value; }
        }
        public string Title 
        {
            get { return winBusquedaAvanazada.Title; }
            set { winBusquedaAvanazada.Title = value; }
        }
        public System.Web.UI.WebControls.Unit Height
        {
            get { return winBusquedaAvanazada.Height; }
            set { winBusquedaAvanazada.Height = value; }
        }
        public System.Web.UI.WebControls.Unit Width
        {
            get { return winBusquedaAvanazada.Width; }
            set { winBusquedaAvanazada.Width = value; }
        }

        #region Métodos
        /// <summary>
        /// Este método configura la Paginación solo si la propiedad HiddenPagingToolbar es False.
        /// </summary>
        protected void ConfiguraPaginacion()
        {
            // When the paging toolbar is hidden, it is never added to the grid's bottom bar.
            if (!HiddenPagingToolbar)
            {
                this.pgtResultados.EmptyMsg = Textos.EmptyMsg;
                this.pgtResultados.Disabled = true;
                this.pgtResultados.DisplayMsg = Mensajes.VisualizandoDatos;
                // The page size comes from the TAMAÑO_PAGINA_GRILLA parameter, and the toolbar
                // starts disabled.
                this.pgtResultados.PageSize = ParametroInfo.GetParametro<int>("TAMAÑO_PAGINA_GRILLA");
                // Both the toolbar and the grid are linked to the store by its ID. The store's ID
                // must already be assigned when these configuration methods run.
                this.pgtResultados.StoreID = this.stoResultados.ID;
                this.gdpResultados.BottomBar.Add(this.pgtResultados);
            }
        }
        /// <summary>
        /// Este método enlaza los datos del store de resultados.
        /// </summary>
        protected void DataBind()
        {
            this.stoResultados.DataBind();
        }

        #endregion
        #region Eventos Buscador
        /// <summary>
        /// Evento asociado al botón Aceptar del control de búsqueda. Se encarga de levantar una excepción si se produjo alguna y esconder la venta.
        /// </summary>
        /// <param name="sender">Control que envía la señal de la acción realizada.</param>
        /// <param name="e">Argumentos del evento.</param>
        protected void btnAceptar_Click(object sender, DevEdge.DirectEventArgs e)
        {
            // Any exception from the before-handler, the accept handler or Hide goes to
            // CatchExceptionDirect. The window is hidden only after both handlers finish, so it
            // stays open whenever one of them throws.
            try
            {
                // The client sends the selected rows in the "Values" extra parameter. This string
                // and IDProperty are the only things passed to the accept handler.
                string Values = e.ExtraParams["Values"]; 
                // The before-search handler runs first, so subscribers can prepare state before
                // EventBuscarClickHandler reads the selection.
                this.OnEventBeforeBuscarClickHandler(sender, this);
                BuscadorAvanzadoBaseArgs BuscadorAvanzadoBaseArgs = new BuscadorAvanzadoBaseArgs(this.IDProperty, Values);
                this.OnEventBuscarClickHandler(sender, BuscadorAvanzadoBaseArgs);
                this.winBusquedaAvanazada.Hide();
            }
            catch (Exception ex)
            {
                SWWebFrameworkUI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }
        /// <summary>
        /// Evento asociado al botón Nuevo del control de búsqueda. Lanza el evento de nuevo y maneja la excepción si se produjo alguna.
        /// </summary>
        /// <param name="sender">Control que envía la señal de la acción realizada.</param>
        /// <param name="e">Argumentos del evento.</param>
        protected void btnNuevo_Click(object sender, DevEdge.DirectEventArgs e)
        {
            try
            {
                this.OnEventNuevoClickHandler(sender);
            }
            catch (Exception ex)
            {
                SWWebFrameworkUI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        #endregion
        public void setModo(ModoSetValue modo)
        {
            base.Modo = modo;
            // Sets Modo on the server and sends the same JSON-serialized value to the client
            // object, so both sides agree.
            this.AddScript(string.Format("{0}.Modo={1};", this.ClientID, DevEdge.JSON.Serialize(modo)));
        }


        #region Métodos InterFaz

        /// <summary>
        /// Este método configura el store en base a las columnas
        /// </summary>
        protected void ConfiguraStoreColumnasyCampos()
        {
            // HiddenButtomNew defaults to true, so the new-record toolbar appears only when a
            // caller sets it to false.
            if (!HiddenButtomNew)
            {
                // The grid title moves into the label on the left of the new-record toolbar and
                // the grid title is then cleared, so it is shown only once. This depends on the
                // title being set before this method runs.
                this.lblTexto.Text = this.gdpResultados.Title;
                this.gdpResultados.Title = "";
                this.tlbBotonNuevo.Items.Add(lblTexto);
                this.tlbBotonNuevo.Items.Add(tbfAjustable);
                this.tlbBotonNuevo.Items.Add(btnNuevo);
                this.gdpResultados.TopBar.Add(tlbBotonNuevo);
            }
            DevEdge.JsonReader jsonReader = new DevEdge.JsonReader();
            foreach (BusquedaAvanzadaColumn bac in Columnas)
            {
                jsonReader.Fields.Add(new DevEdge.RecordField { Name = bac.NombrePropiedad, Type = bac.Tipo });
                if (bac.EsPropiedadIdentificador)
                {
                    // When several columns are marked as identifier, the last one in Columnas
                    // becomes the reader's IDProperty.
                    jsonReader.IDProperty = bac.NombrePropiedad;
                }
                DevEdge.ColumnBase colum; 
                // Check columns get no text-wrap renderer. Every other column type becomes a plain
                // Column with wrapping text.
                if (bac.ControlTipo == ControlColumnTipo.CheckColumn) 
                { colum = new DevEdge.CheckColumn(); }
                else 
                { 

                    DevEdge.Column colum1 = new Ext.Net.Column();
                    colum1.Renderer.Fn = @"Syllabus.Js.Render.textoWrap";
                    colum = colum1; }
                
                
                if (bac.AutoExpandColumn)
                {
                    // Only one column can auto-expand, so the last flagged column wins.
                    gdpResultados.AutoExpandColumn = bac.NombrePropiedad;
                }
                //Propiedades de las columnas
                colum.Width = bac.AnchoColumna; 
                colum.DataIndex = bac.NombrePropiedad;
                colum.Hidden = !bac.EsVisible;
                colum.Sortable = false; //No se permite ordenar la grilla
                colum.Header = bac.Etiqueta;
                colum.Align = bac.Alineacion;
                // A custom Render replaces the whole renderer, including the text-wrap function
                // assigned above. Columns without one keep whatever renderer they already had.
                colum.Renderer = bac.Render != null ? bac.Render : colum.Renderer;
                
                gdpResultados.ColumnModel.Columns.Add(colum);
            }
            // The handler is attached on every call. Calling this method twice would subscribe
            // RefreshDataStore twice and run each refresh twice.
            this.stoResultados.RefreshData +=new DevEdge.Store.AjaxRefreshDataEventHandler(RefreshDataStore);
            DevEdge.PageProxy pageProxy = new DevEdge.PageProxy();
            stoResultados.Proxy.Add(pageProxy);
            // With AutoLoad off, the store holds no data until a refresh is triggered. That
            // refresh is what raises the before-search and refresh events.
            this.stoResultados.AutoLoad = false;
            this.stoResultados.Reader.Add(jsonReader);
            this.Controls.Add(stoResultados);
        }
        /// <summary>
        /// Este método realiza la configuración básica del gridpanel, selección de filas, paginación, id del store, etc.
        /// </summary>
        protected void ConfiguracionBásicaGridPanel()
        {
            this.gdpResultados.LoadMask.ShowMask = true;
            gdpResultados.StoreID = stoResultados.ID;
            gdpResultados.Flex = 1;
            if (!SeleccionSimple)
            {
                DevEdge.CheckboxSelectionModel checkboxSelectionModel = new DevEdge.CheckboxSelectionModel();
                // Both selection modes use the same ID, "<ID>_selFilasGrillas". Only one of them
                // is ever added to the grid.
                checkboxSelectionModel.ID = string.Format("{0}_{1}", this.ID, "selFilasGrillas");
                checkboxSelectionModel.SingleSelect = false;
                // Selecting and deselecting rows call guardarSeleccionados and
                // quitarDeseleccionados on this control's client object, so those functions must
                // exist there.
                checkboxSelectionModel.Listeners.RowSelect.Handler = string.Format("{0}.guardarSeleccionados(item,rowIndex,record);", this.ClientID);
                checkboxSelectionModel.Listeners.RowDeselect.Handler = string.Format("{0}.quitarDeseleccionados(item,rowIndex,record);", this.ClientID);
                gdpResultados.SelectionModel.Add(checkboxSelectionModel);
            }
            else
            {
                DevEdge.RowSelectionModel rowSelectionModel = new DevEdge.RowSelectionModel();
                rowSelectionModel.ID = string.Format("{0}_{1}", this.ID, "selFilasGrillas");
                // In simple mode only one row can be selected at a time. Deselect still fires when
                // the selection moves to another row.
                rowSelectionModel.SingleSelect = true;
                rowSelectionModel.Listeners.RowSelect.Handler = string.Format("{0}.guardarSeleccionados(item,rowIndex,record);", this.ClientID);
                rowSelectionModel.Listeners.RowDeselect.Handler = string.Format("{0}.quitarDeseleccionados(item,rowIndex,record);", this.ClientID);
                gdpResultados.SelectionModel.Add(rowSelectionModel);
            }
        }
        #endregion

        #region Validacion extra a campos 
        protected string getJsValidControl()
        {
            string listacontrol = "";
            string conector = "";
            foreach (BusquedaParametros item in ExtraParams)
            {
                // This builds a JavaScript OR expression that is true when any extra field is
                // invalid. With two items a and b it gives " a.isValid()==false  ||
                // b.isValid()==false ". It returns an empty string when there are no extra
                // parameters.
                listacontrol = listacontrol + conector + " " + item.Item.ClientID + ".isValid()==false ";
                conector = " || ";
            
            }

            return listacontrol;
             
        }

        #endregion
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Client-side JavaScript Event Handlers")]
        [DevEdge.ConfigOption("listeners", DevEdge.JsonMode.Object)]
        [Category("2. Observable")]
        [DevEdge.Meta]
        [DevEdge.ViewStateMember]
        public BuscadorAvanzadoBaseListeners Listeners
        {
            get
            {
                // Created lazily, so Listeners never returns null.
                if (listeners == null)
                {
                    listeners = new BuscadorAvanzadoBaseListeners();
                }
                return listeners;
            }
        }
        private void RefreshDataStore(object sender, DevEdge.StoreRefreshDataEventArgs e)
        {
            try
            {
                // The same before-search handler also runs on every store refresh. Its subscribers
                // must tolerate being called both for paging or reloading and for the Aceptar
                // click.
                this.OnEventBeforeBuscarClickHandler(sender, this);
                this.OnEventStoreRefreshData(sender, e);
            }
            catch (Exception ex)
            {
                SWWebFrameworkUI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }



        #region Eventos Interfaz
        public delegate void BuscarClickHandler(object sender, BuscadorAvanzadoBaseArgs e);
        protected delegate void StoreRefreshDataHandler(object sender, DevEdge.StoreRefreshDataEventArgs e);
        public delegate void NuevoClickHandler(object sender);
        /// <summary>
        /// Este evento se dispara antes de mostrar los datos en grilla
        /// </summary>
        protected event StoreRefreshDataHandler EventStoreRefreshData;
        /// <summary>
        /// Este método lanza un evento del tipo StoreRefreshDataHandler
        /// </summary>
        /// <param name="sender">Objetos Asociados al evento</param>
        /// <param name="e">Argumentos</param>
        protected void OnEventStoreRefreshData(object sender, DevEdge.StoreRefreshDataEventArgs e)
        {
            // If there are no subscribers, nothing happens.
            if (EventStoreRefreshData != null)
                EventStoreRefreshData(sender, e);
        }
        /// <summary>
        /// Este evento se dispara cuando se presiona el boton aceptar del buscador avanzado.
        /// </summary>
        public event BuscarClickHandler EventBuscarClickHandler;
        /// <summary>
        /// Este método lanza un eveto del tipo BuscarClickHandler
        /// </summary>
        /// <param name="sender">Objetos Asociados al evento</param>
        /// <param name="e">Argumentos</param>
        public void OnEventBuscarClickHandler(object sender, BuscadorAvanzadoBaseArgs e)
        {
            if (EventBuscarClickHandler != null)
                EventBuscarClickHandler(sender, e);
        }
        /// <summary>
        /// Este evento se dispara cuando se presiona el boton nuevo del buscador avanzado.
        /// </summary>
        public event NuevoClickHandler EventNuevoClickHandler;
        /// <summary>
        /// Este método lanza un eveto del tipo NuevoClickHandler
        /// </summary>
        /// <param name="sender">Objetos Asociados al evento</param>
        public void OnEventNuevoClickHandler(object sender)
        {
            if (EventNuevoClickHandler != null)
                EventNuevoClickHandler(sender);
        }
        #endregion
    }
}
