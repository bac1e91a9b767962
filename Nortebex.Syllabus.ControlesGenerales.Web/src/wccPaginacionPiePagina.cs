using Ext.Net;
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nortebex.Syllabus.Framework.Web.UI;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Clase para el componente del pie de página de la paginación de los webparts SCA y SACA
    /// </summary>
    public class wccPaginacionPiePagina : SyPanel
    {
        #region Propiedades
        /// <summary>
        /// Get-Set para la propiedad IconBotonAtras del componente de la paginación.
        /// Permite colocar un icono en el boton Atras del componente de la paginación
        /// </summary>
        public Ext.Net.Icon IconBotonAtras
        {
            // This property and those below forward directly to the inner buttons. The values live
            // on the buttons and are not copied into this panel.
            get { return btnAtras.Icon; }
            set { btnAtras.Icon = value; }
        }

        /// <summary>
        /// Get-Set para la propiedad IconBotonSiguiente del componente de la paginación.
        /// Permite colocar un icono en el boton Siguiente del componente de la paginación
        /// </summary>
        public Ext.Net.Icon IconBotonSiguiente
        {
            get { return btnSiguiente.Icon; }
            set { btnSiguiente.Icon = value; }
        }

        /// <summary>
        /// Get-Set para la propiedad HiddenBotonAtras del componente de la paginación.
        /// Permite ocultar el boton Atras
        /// </summary>
        /// <remarks>
        /// La visibilidad predeterminada del botón Atras es False
        /// HiddenBotonAtras False - Muestra el botón Atras
        /// HiddenBotonAtras True  - Oculta el botón Atras
        /// </remarks>
        public bool HiddenBotonAtras
        {
            get { return btnAtras.Hidden; }
            set { btnAtras.Hidden = value; }
        }

        /// <summary>
        /// Get-Set para la propiedad HiddenBotonSiguiente del componente de la paginación.
        /// Permite ocultar el boton Siguiente
        /// </summary>
        /// <remarks>
        /// La visibilidad predeterminada del botón Siguiente es False
        /// HiddenBotonSiguiente False - Muestra el botón Siguiente
        /// HiddenBotonSiguiente True  - Oculta el botón Siguiente
        /// </remarks>
        public bool HiddenBotonSiguiente
        {
            get { return btnSiguiente.Hidden; }
            set { btnSiguiente.Hidden = value; }
        }

        /// <summary>
        /// Get-Set para la propiedad WidthBotonAtras del componente de la paginación.
        /// Permite asignar un ancho fijo para el boton Atras
        /// </summary>
        public Unit WidthBotonAtras
        {
            get { return btnAtras.Width; }
            set { btnAtras.Width = value; }
        }

        /// <summary>
        /// Get-Set para la propiedad WidthBotonSiguiente del componente de la paginación.
        /// Permite asignar un ancho fijo para el boton Siguiente
        /// </summary>
        public Unit WidthBotonSiguiente
        {
            get { return btnSiguiente.Width; }
            set { btnSiguiente.Width = value; }
        }

        /// <summary>
        /// Get-Set para la propiedad TextBotonAtras del componente de la paginación.
        /// Permite agregar un texto al boton Atras
        /// </summary>
        public string TextBotonAtras
        {
            get { return btnAtras.Text; }
            set { btnAtras.Text = value; }
        }

        /// <summary>
        /// Get-Set para la propiedad TextBotonSiguiente del componente de la paginación.
        /// Permite agregar un texto al boton Siguiente
        /// </summary>
        public string TextBotonSiguiente
        {
            get { return btnSiguiente.Text; }
            set { btnSiguiente.Text = value; }
        }

        #region Variables


        /// <summary>
        /// These values are only stored. This class never reads them or navigates to them; the page
        /// handling the click events decides what to do with them.
        /// </summary>
        private string _paginaAtras;
        /// <summary>
        /// Get-Set de la variable local _paginaAtras
        /// </summary>
        public string PaginaAtras
        {
            get { return _paginaAtras; }
            set { _paginaAtras = value; }
        }


        private string _paginaSiguiente;
        /// <summary>
        /// Get-Set de la variable local _paginaSiguiente
        /// </summary>
        public string PaginaSiguiente
        {
            get { return _paginaSiguiente; }
            set { _paginaSiguiente = value; }
        }
        #endregion

        #endregion

        #region Eventos

        #region Eventos de Botón Atras

        /// <summary>
        /// Property "ListenersBotonAtras" para el evento del boton Atras de la paginación.
        /// </summary>
        /// <remarks>
        /// Ejemplo:
        /// wccPaginacionPiePagina.ListenersBotonAtras.{NombreEvento}.Handler += "{logica javascript}"
        /// </remarks>
        [Meta]
        [Description("Client-side JavaScript Event Handlers")]
        [ConfigOption("listeners", JsonMode.Object)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        [Category("2. Observable")]
        [ViewStateMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ButtonListeners ListenersBotonAtras
        {
            get
            {
                // Client-side handlers are attached to the inner button, so inside a handler
                // "this" is the button and not this footer panel.
                return this.btnAtras.Listeners;
            }
        }

        /// <summary>
        /// Event "ClickBotonAtras" para el evento del boton Atras de la paginación.
        /// </summary>
        /// <remarks>
        /// Ejemplo:
        /// wccPaginacionPiePagina.ClickBotonAtras.Event += delegate{{lógica}}
        /// </remarks>
        [Description("Fires when this button is clicked.")]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ListenerArgument(0, "item", typeof(Ext.Net.Button), "this")]
        [ListenerArgument(1, "e", typeof(object), "The click event")]
        [ConfigOption("click", typeof(DirectEventJsonConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ComponentDirectEvent ClickBotonAtras
        {
            get
            {
                // The server click handler is registered on the back button's DirectEvents. This
                // getter returns that button's event object, so handlers added through it fire
                // only for the back button.
                return this.btnAtras.DirectEvents.Click;
            }
        }

        #endregion

        #region Eventos de Botón Siguiente

        /// <summary>
        /// Property "ListenersBotonSiguiente" para el evento del boton Siguiente de la paginación.
        /// </summary>
        /// <remarks>
        /// Ejemplo:
        /// wccPaginacionPiePagina.ListenersBotonSiguiente.{NombreEvento}.Handler += "{logica javascript}"
        /// </remarks>
        [Meta]
        [Description("Client-side JavaScript Event Handlers")]
        [ConfigOption("listeners", JsonMode.Object)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        [Category("2. Observable")]
        [ViewStateMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ButtonListeners ListenersBotonSiguiente
        {
            get
            {
                return this.btnSiguiente.Listeners;
            }
        }

        /// <summary>
        /// Event "ClickBotonSiguiente" para el evento del boton Siguiente de la paginación.
        /// </summary>
        /// <remarks>
        /// Ejemplo:
        /// wccPaginacionPiePagina.ClickBotonSiguiente.Event += delegate{{lógica}}
        /// </remarks>
        [Description("Fires when this button is clicked.")]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ListenerArgument(0, "item", typeof(Ext.Net.Button), "this")]
        [ListenerArgument(1, "e", typeof(object), "The click event")]
        [ConfigOption("click", typeof(DirectEventJsonConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ComponentDirectEvent ClickBotonSiguiente
        {
            get
            {
                // Same as ClickBotonAtras, but for the next button.
                return this.btnSiguiente.DirectEvents.Click;
            }
        }
        #endregion

        #endregion

        #region Componentes del control
        /// <summary>
        /// Componente Button para el botón 'Atras'
        /// </summary>
        private Ext.Net.Button btnAtras;
        /// <summary>
        /// Componente Button para el botón 'Siguiente'
        /// </summary>
        private Ext.Net.Button btnSiguiente;
        /// <summary>
        /// Componente Panel para el panel del botón 'Atras'
        /// </summary>
        private Ext.Net.Panel pnlButtonAtras;
        /// <summary>
        /// Componente Panel para el separador entre los 2 botones
        /// </summary>
        private Ext.Net.Panel pnlSeparator;
        /// <summary>
        /// Componente Panel para el panel del botón 'Siguiente'
        /// </summary>
        private Ext.Net.Panel pnlButtonSiguiente;
        #endregion

        #region Constructor

        /// <summary>
        /// Crea los botones y los paneles del control
        /// </summary>
        public wccPaginacionPiePagina()
        {
            // The child controls are created in the constructor so the Icon, Text, Width, Hidden,
            // Listeners and DirectEvents properties can be set from markup before OnInit runs.
            btnAtras = new Ext.Net.Button();
            btnSiguiente = new Ext.Net.Button();
            pnlButtonAtras = new Ext.Net.Panel { Border = false };
            pnlSeparator = new Ext.Net.Panel { Border = false };
            pnlButtonSiguiente = new Ext.Net.Panel { Border = false };
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Método para inicializar el control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // Children are added to Items on every request, including Ajax ones, while the layout,
            // sizes and styles below are set only on a full page load; on a DirectEvent request
            // the column panels and buttons are rebuilt without this configuration.
            base.OnInit(e);
            // The layout setup is skipped on Ext.NET Ajax requests (DirectEvents). Changing a
            // property below from a DirectEvent has no effect here; the client must be updated
            // through the components themselves.
            if (!ExtNet.IsAjaxRequest)
            {
                Layout = "Column";
                Border = false;
                // The fixed 35 px height leaves about 25 px for the buttons after the default 5 px
                // padding on top and bottom.
                Height = new Unit(35);
                btnSiguiente.IconAlign = IconAlign.Left;
                // A page-supplied padding is kept; only an unset or zero padding becomes 5. As a
                // result, an explicit padding of 0 cannot be requested.
                if (this.Padding == 0)
                    Padding = 5;
                BodyStyle = "background-color:#FFF;";
                AnchorHorizontal = "100%";

                pnlButtonAtras.Layout = "Form";
                // The panel width is copied from the button width at this point. A WidthBotonAtras
                // set after OnInit resizes the button but not its column panel, so the two can
                // disagree.
                pnlButtonAtras.Width = WidthBotonAtras;
                pnlButtonAtras.Border = false;
                pnlButtonAtras.BodyStyle = "background-color:transparent;";

                pnlSeparator.Layout = "Form";
                pnlSeparator.Border = false;
                pnlSeparator.BodyStyle = "background-color:transparent;";
                // ColumnWidth = 1 makes the separator take all width left after the two
                // fixed-width button panels. This keeps Atras at the left edge and Siguiente at
                // the right edge.
                pnlSeparator.ColumnWidth = 1;

                pnlButtonSiguiente.Layout = "Form";
                // As with the back panel, WidthBotonSiguiente must be set before OnInit for the
                // column to match the button width.
                pnlButtonSiguiente.Width = WidthBotonSiguiente;
                pnlButtonSiguiente.Border = false;
                pnlButtonSiguiente.BodyStyle = "background-color:transparent;";
            }
            #region Agregar Atras - Separador - Siguiente
            #region Boton Atras
            // Each button sits in its own panel so the column layout can size it as a fixed-width
            // column next to the stretching separator.
            pnlButtonAtras.Add(this.btnAtras);
            #endregion
            #region Boton Siguiente
            pnlButtonSiguiente.Add(this.btnSiguiente);
            #endregion
            // The order Atras, separator, Siguiente is what the column layout renders left to
            // right; reordering these Add calls moves the buttons.
            Items.Add(this.pnlButtonAtras);
            Items.Add(this.pnlSeparator);
            Items.Add(this.pnlButtonSiguiente);
            #endregion
        }
        #endregion
    }

}
