// Stand-in for Ext.NET 1.x: containers, panels, windows, toolbars, buttons and labels, written from the
// project's callers and rendered as plain HTML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ext.Net
{
    /// <summary>
    /// Contenedor: sus Items son también sus Controls y se renderizan en orden.
    /// </summary>
    public abstract class ContainerBase : BoxComponentBase
    {
        private ItemsCollection<Component> _items;
        private LayoutConfigCollection _layoutConfig;

        /// <summary>
        /// Layout and LayoutConfig are stored but never applied, and children are simply written
        /// one after another. In Ext.NET, the named layout sizes and places the items in the
        /// browser.
        /// </summary>
        public string Layout { get; set; }

        public ItemsCollection<Component> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new ItemsCollection<Component>();
                    _items.AlAgregar = c => Controls.Add(c);
                }
                return _items;
            }
        }

        public LayoutConfigCollection LayoutConfig
        {
            get { return _layoutConfig ?? (_layoutConfig = new LayoutConfigCollection()); }
        }

        public void Add(Component component)
        {
            Items.Add(component);
        }

        /// <summary>
        /// Controles que no van en el cuerpo (barras y botones del panel).
        /// </summary>
        internal virtual bool EsDeBarra(Control control)
        {
            return false;
        }

        internal void RenderCuerpo(HtmlTextWriter writer)
        {
            foreach (Control hijo in Controls.Cast<Control>().ToList())
            {
                if (!EsDeBarra(hijo))
                {
                    hijo.RenderControl(writer);
                }
            }
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-container");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderCuerpo(writer);
            writer.RenderEndTag();
        }
    }

    public class ToolbarCollection : ItemsCollection<ToolbarBase>
    {
    }

    /// <summary>
    /// Panel: título, barra superior, cuerpo, barra inferior y botones.
    /// </summary>
    public abstract class PanelBase : ContainerBase
    {
        private ItemsCollection<ButtonBase> _buttons;
        private KeyBindingCollection _keyMap;
        private ToolbarCollection _topBar;
        private ToolbarCollection _bottomBar;

        protected PanelBase()
        {
            Border = true;
        }

        public Alignment ButtonAlign { get; set; }
        public bool Border { get; set; }
        public int Padding { get; set; }
        public string BodyStyle { get; set; }
        public string Title { get; set; }

        public ItemsCollection<ButtonBase> Buttons
        {
            get
            {
                if (_buttons == null)
                {
                    _buttons = new ItemsCollection<ButtonBase>();
                    _buttons.AlAgregar = b => Controls.Add(b);
                }
                return _buttons;
            }
        }

        /// <summary>
        /// Key bindings are only kept in this collection and nothing renders them. Ext.NET binds
        /// the keys to the panel in the browser.
        /// </summary>
        public KeyBindingCollection KeyMap
        {
            get { return _keyMap ?? (_keyMap = new KeyBindingCollection()); }
        }

        public ToolbarCollection TopBar
        {
            get
            {
                if (_topBar == null)
                {
                    _topBar = new ToolbarCollection();
                    _topBar.AlAgregar = t => Controls.Add(t);
                }
                return _topBar;
            }
        }

        public ToolbarCollection BottomBar
        {
            get
            {
                if (_bottomBar == null)
                {
                    _bottomBar = new ToolbarCollection();
                    _bottomBar.AlAgregar = t => Controls.Add(t);
                }
                return _bottomBar;
            }
        }

        internal override bool EsDeBarra(Control control)
        {
            return (_buttons != null && _buttons.Contains(control as ButtonBase))
                || (_topBar != null && _topBar.Contains(control as ToolbarBase))
                || (_bottomBar != null && _bottomBar.Contains(control as ToolbarBase));
        }

        internal virtual HtmlTextWriterTag Etiqueta
        {
            get { return HtmlTextWriterTag.Div; }
        }

        internal virtual string Clase
        {
            get { return "x-panel"; }
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, Clase);
            writer.RenderBeginTag(Etiqueta);
            RenderTitulo(writer);
            RenderBarras(writer, _topBar);
            RenderContenido(writer);
            RenderBarras(writer, _bottomBar);
            if (_buttons != null && _buttons.Count > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "x-panel-buttons");
                writer.AddStyleAttribute("text-align", ButtonAlign.ToString().ToLowerInvariant());
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                foreach (ButtonBase boton in _buttons)
                {
                    boton.RenderControl(writer);
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        internal virtual void RenderTitulo(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Title))
            {
                writer.Write("<div class=\"x-panel-header\">{0}</div>", HttpUtility.HtmlEncode(Title));
            }
        }

        internal virtual void RenderContenido(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "x-panel-body");
            if (!string.IsNullOrEmpty(BodyStyle))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, BodyStyle);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderCuerpo(writer);
            writer.RenderEndTag();
        }

        private static void RenderBarras(HtmlTextWriter writer, ToolbarCollection barras)
        {
            if (barras != null)
            {
                foreach (ToolbarBase barra in barras)
                {
                    barra.RenderControl(writer);
                }
            }
        }
    }

    public class Panel : PanelBase
    {
        public Panel()
        {
        }
    }

    public class FieldSet : Panel
    {
        public FieldSet()
        {
        }

        internal override HtmlTextWriterTag Etiqueta
        {
            get { return HtmlTextWriterTag.Fieldset; }
        }

        internal override string Clase
        {
            get { return "x-fieldset"; }
        }

        internal override void RenderTitulo(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Title))
            {
                writer.Write("<legend>{0}</legend>", HttpUtility.HtmlEncode(Title));
            }
        }
    }

    public abstract class FormPanelBase : PanelBase
    {
        internal override string Clase
        {
            get { return "x-form-panel"; }
        }

        /// <summary>
        /// Limpia todos los campos contenidos.
        /// </summary>
        public void Reset()
        {
            foreach (Field campo in Recorrido.Descendientes(this).OfType<Field>())
            {
                campo.Reset();
            }
        }
    }

    public class FormPanel : FormPanelBase
    {
        public FormPanel()
        {
        }
    }

    public abstract class WindowBase : PanelBase
    {
        protected WindowBase()
        {
            Closable = true;
            Resizable = true;
        }

        public bool Closable { get; set; }
        public bool ConstrainHeader { get; set; }
        public bool Frame { get; set; }
        public bool InitCenter { get; set; }
        public bool Modal { get; set; }
        public bool Resizable { get; set; }

        /// <summary>
        /// Modal only adds a CSS class, and no mask is drawn. Closable, Resizable, ConstrainHeader
        /// and InitCenter are not rendered either, so the window is an ordinary block in the page
        /// rather than a floating ExtJS window.
        /// </summary>
        internal override string Clase
        {
            get { return Modal ? "x-window x-window-modal" : "x-window"; }
        }

        public void Hide()
        {
            Hidden = true;
            ColaScripts.Agregar("{0}.hide();", new object[] { ClientID });
        }

        public void Show()
        {
            Hidden = false;
            ColaScripts.Agregar("{0}.show();", new object[] { ClientID });
        }
    }

    public class Window : WindowBase
    {
        public Window()
        {
        }
    }

    public abstract class TabPanelBase : PanelBase
    {
        /// <summary>
        /// All items render at once in one body with no tab strip. Ext.NET's tab panel shows only
        /// the active tab and lets the user switch between tabs.
        /// </summary>
        internal override string Clase
        {
            get { return "x-tab-panel"; }
        }
    }

    public class TabPanel : TabPanelBase
    {
        public TabPanel()
        {
        }
    }

    public abstract class TreePanelBase : PanelBase
    {
        internal override string Clase
        {
            get { return "x-tree-panel"; }
        }
    }

    public class TreePanel : TreePanelBase
    {
    }

    public class TreeGrid : TreePanel
    {
    }

    public abstract class ToolbarBase : ContainerBase
    {
        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-toolbar");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderCuerpo(writer);
            writer.RenderEndTag();
        }
    }

    public class Toolbar : ToolbarBase
    {
        public Toolbar()
        {
        }
    }

    /// <summary>
    /// Barra de paginación: muestra el rango de registros del store que nombra StoreID.
    /// </summary>
    public class PagingToolbar : ToolbarBase
    {
        public PagingToolbar()
        {
            PageSize = 20;
            DisplayMsg = "{0} - {1} de {2}";
            EmptyMsg = "";
        }

        public int PageSize { get; set; }
        public string DisplayMsg { get; set; }
        public string EmptyMsg { get; set; }
        public string StoreID { get; set; }

        /// <summary>
        /// The bar shows every record as one range, from 1 to the store's count, and renders no
        /// page buttons; PageSize is ignored. For example, 45 records give 1 - 45 de 45. In
        /// Ext.NET, the bar shows the current page's range and lets the user move between pages.
        /// </summary>
        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-toolbar x-paging-toolbar");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderCuerpo(writer);
            Store store = Recorrido.BuscarStore(this, StoreID);
            int total = store == null ? 0 : store.Registros.Count;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "x-paging-info");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.WriteEncodedText(total == 0 ? EmptyMsg : string.Format(DisplayMsg, 1, total, total));
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }

    public abstract class ToolbarItem : BoxComponentBase
    {
    }

    public class ToolbarFill : ToolbarItem
    {
        public ToolbarFill()
        {
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-toolbar-fill");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.RenderEndTag();
        }
    }

    public class Label : BoxComponentBase
    {
        public Label()
        {
        }

        public string Html { get; set; }
        public string Text { get; set; }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-label");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            if (!string.IsNullOrEmpty(Html))
            {
                writer.Write(Html);
            }
            else
            {
                writer.WriteEncodedText(Text ?? "");
            }
            writer.RenderEndTag();
        }
    }

    public abstract class ButtonBase : BoxComponentBase
    {
        public Icon Icon { get; set; }
        public IconAlign IconAlign { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Botón; si tiene un evento directo Click con manejadores, es un botón de envío con
    /// name="__ExtNetEvent" y value="ClientID:Click".
    /// </summary>
    public class Button : ButtonBase
    {
        private ButtonDirectEvents _directEvents;
        private ButtonListeners _listeners;

        public Button()
        {
        }

        public ButtonDirectEvents DirectEvents
        {
            get { return _directEvents ?? (_directEvents = new ButtonDirectEvents()); }
        }

        public ButtonListeners Listeners
        {
            get { return _listeners ?? (_listeners = new ButtonListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }

        internal override ComponentDirectEvents EventosDirectos
        {
            get { return _directEvents; }
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-btn");
            ComponentDirectEvent click = _directEvents == null ? null : _directEvents.Buscar("Click");
            // A Click direct event with handlers becomes a submit button that posts ClientID and
            // Click in the field named by ResourceManager.CampoEvento. Ext.NET sends direct events
            // as Ajax requests from client script instead of submitting the form.
            if (click != null && click.TieneManejadores)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, ResourceManager.CampoEvento);
                writer.AddAttribute(HtmlTextWriterAttribute.Value, ClientID + ":Click");
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            }
            if (Disabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            if (Icon != Icon.None)
            {
                writer.AddAttribute("data-icon", Icon.ToString());
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Button);
            writer.WriteEncodedText(Text ?? "");
            writer.RenderEndTag();
        }
    }

    public class Key : StateManagedItem
    {
        public Key()
        {
        }

        public KeyCode Code { get; set; }
    }

    public class KeyCollection : StateManagedCollection<Key>
    {
    }

    public class KeyBinding : StateManagedItem
    {
        private KeyCollection _keys;
        private KeyListeners _listeners;

        public KeyBinding()
        {
        }

        public KeyCollection Keys
        {
            get { return _keys ?? (_keys = new KeyCollection()); }
        }

        public KeyListeners Listeners
        {
            get { return _listeners ?? (_listeners = new KeyListeners()); }
        }
    }

    public class KeyBindingCollection : StateManagedCollection<KeyBinding>
    {
    }

    public abstract class LayoutConfig : StateManagedItem
    {
    }

    public abstract class BoxLayoutConfig : LayoutConfig
    {
    }

    public class VBoxLayoutConfig : BoxLayoutConfig
    {
        public VBoxLayoutConfig()
        {
        }

        public VBoxAlign Align { get; set; }
    }

    public class LayoutConfigCollection : StateManagedCollection<LayoutConfig>
    {
    }

    public abstract class Plugin : LazyObservable
    {
    }

    /// <summary>
    /// Recorridos del árbol de controles.
    /// </summary>
    internal static class Recorrido
    {
        internal static IEnumerable<Control> Descendientes(Control raiz)
        {
            foreach (Control hijo in raiz.Controls.Cast<Control>().ToList())
            {
                XControl x = hijo as XControl;
                if (x != null)
                {
                    x.AsegurarHijos();
                }
                yield return hijo;
                foreach (Control nieto in Descendientes(hijo))
                {
                    yield return nieto;
                }
            }
        }

        /// <summary>
        /// Store por ID, buscado desde el control hacia toda la página.
        /// </summary>
        internal static Store BuscarStore(Control desde, string storeId)
        {
            return string.IsNullOrEmpty(storeId) ? null : Ext.Net.Utilities.ControlUtils.FindControl(desde, storeId) as Store;
        }
    }
}
