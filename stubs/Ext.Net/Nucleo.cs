// Stand-in for Ext.NET 1.x (Ext.Net.dll), server side only, written from the project's callers.
// The Ext JS browser client is not available: components render plain HTML, direct events and store
// refreshes arrive as plain form posts (see ResourceManager) and queued scripts are written, unexecuted,
// into one script block of the page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ext.Net
{
    /// <summary>
    /// Base de todos los controles Ext: renderiza solo sus hijos, salvo que la clase derivada
    /// escriba su propio HTML.
    /// </summary>
    public abstract class XControl : WebControl
    {
        public bool AutoDataBind { get; set; }

        /// <summary>
        /// Static deja el ClientID igual al ID.
        /// </summary>
        public IDMode IDMode
        {
            get { return ClientIDMode == ClientIDMode.Static ? IDMode.Static : IDMode.Inherit; }
            set { ClientIDMode = value == IDMode.Static ? ClientIDMode.Static : ClientIDMode.Inherit; }
        }

        /// <summary>
        /// Encola un script formado con string.Format cuando hay argumentos.
        /// </summary>
        public void AddScript(string template, params object[] args)
        {
            ColaScripts.Agregar(template, args);
        }

        /// <summary>
        /// Escuchas del lado cliente de este control (null si no tiene).
        /// </summary>
        internal virtual ComponentListeners EscuchasPropias
        {
            get { return null; }
        }

        /// <summary>
        /// Eventos directos de este control (null si no tiene).
        /// </summary>
        internal virtual ComponentDirectEvents EventosDirectos
        {
            get { return null; }
        }

        internal void AsegurarHijos()
        {
            EnsureChildControls();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            RenderChildren(writer);
        }
    }

    public abstract class Observable : XControl
    {
        private ConfigItemCollection _customConfig;

        public ConfigItemCollection CustomConfig
        {
            get { return _customConfig ?? (_customConfig = new ConfigItemCollection()); }
        }
    }

    public abstract class LazyObservable : Observable
    {
    }

    /// <summary>
    /// Componente visible: escribe un elemento con id = ClientID y, si tiene FieldLabel, su etiqueta.
    /// </summary>
    public abstract class Component : Observable
    {
        private ItemsCollection<Plugin> _plugins;

        public bool Disabled { get; set; }
        public bool Hidden { get; set; }
        public bool HideLabel { get; set; }
        public double ColumnWidth { get; set; }
        public int Flex { get; set; }
        public int LabelWidth { get; set; }
        public string AnchorHorizontal { get; set; }
        public string AnchorVertical { get; set; }
        public string Cls { get; set; }
        public string FieldLabel { get; set; }

        public ItemsCollection<Plugin> Plugins
        {
            get
            {
                if (_plugins == null)
                {
                    _plugins = new ItemsCollection<Plugin>();
                    _plugins.AlAgregar = p => Controls.Add(p);
                }
                return _plugins;
            }
        }

        /// <summary>
        /// Encola el script tal cual (sin formato).
        /// </summary>
        public void AddScript(string script)
        {
            ColaScripts.Agregar(script, null);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(FieldLabel) && !HideLabel && !(this is Hidden))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "x-form-item");
                if (Hidden)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.AddAttribute(HtmlTextWriterAttribute.For, ClientID);
                writer.RenderBeginTag(HtmlTextWriterTag.Label);
                writer.WriteEncodedText(FieldLabel);
                writer.RenderEndTag();
                RenderComponente(writer);
                writer.RenderEndTag();
            }
            else
            {
                RenderComponente(writer);
            }
        }

        /// <summary>
        /// Escribe el elemento del componente; por omisión un div con sus hijos.
        /// </summary>
        internal virtual void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-component");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();
        }

        /// <summary>
        /// id, clase y, si está oculto, display:none.
        /// </summary>
        internal void AtributosBase(HtmlTextWriter writer, string clase)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(Cls) ? clase : clase + " " + Cls);
            if (Hidden)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }
        }
    }

    public abstract class BoxComponentBase : Component
    {
        public bool AutoHeight { get; set; }

        public void SetWidth(int width)
        {
            Width = Unit.Pixel(width);
        }
    }

    /// <summary>
    /// Cola de scripts de la petición en curso (HttpContext.Items; sin contexto, una por hilo).
    /// </summary>
    internal static class ColaScripts
    {
        private const string Clave = "Ext.Net.ColaScripts";

        [ThreadStatic]
        private static List<string> _sinContexto;

        internal static List<string> Actual
        {
            get
            {
                HttpContext contexto = HttpContext.Current;
                if (contexto == null)
                {
                    return _sinContexto ?? (_sinContexto = new List<string>());
                }
                List<string> lista = contexto.Items[Clave] as List<string>;
                if (lista == null)
                {
                    lista = new List<string>();
                    contexto.Items[Clave] = lista;
                }
                return lista;
            }
        }

        internal static void Agregar(string plantilla, object[] args)
        {
            if (string.IsNullOrEmpty(plantilla))
            {
                return;
            }
            Actual.Add(args == null || args.Length == 0 ? plantilla : string.Format(plantilla, args));
        }

        /// <summary>
        /// Llamada a una función cliente con sus argumentos en JSON: nombre(a1,a2);
        /// </summary>
        internal static string Llamada(string nombre, object[] args)
        {
            string lista = args == null ? "" : string.Join(",", args.Select(a => JSON.Serialize(a)).ToArray());
            return string.Format("{0}({1});", nombre, lista);
        }
    }

    /// <summary>
    /// Acceso estático a la petición en curso y a la cola de scripts.
    /// </summary>
    public class ExtNet
    {
        /// <summary>
        /// La recarga de un store (__ExtNetStore) y el envío de un evento directo (__ExtNetEvent) son
        /// peticiones Ajax.
        /// </summary>
        public static bool IsAjaxRequest
        {
            get
            {
                HttpContext contexto = HttpContext.Current;
                return contexto != null && (contexto.Request[ResourceManager.CampoStore] != null
                    || (contexto.Request.HttpMethod == "POST" && !string.IsNullOrEmpty(contexto.Request.Form[ResourceManager.CampoEvento])));
            }
        }

        public static Js Js
        {
            get { return new Js(); }
        }

        public static MessageBox MessageBox
        {
            get { return new MessageBox(); }
        }

        public static MessageBox Msg
        {
            get { return new MessageBox(); }
        }

        public static void AddScript(string script)
        {
            ColaScripts.Agregar(script, null);
        }

        public static void AddScript(string template, params object[] args)
        {
            ColaScripts.Agregar(template, args);
        }
    }

    public class X : ExtNet
    {
    }

    public abstract class ScriptClass
    {
        public void AddScript(string script)
        {
            ColaScripts.Agregar(script, null);
        }

        public void Call(string name)
        {
            ColaScripts.Agregar(ColaScripts.Llamada(name, null), null);
        }

        public void Call(string name, params object[] args)
        {
            ColaScripts.Agregar(ColaScripts.Llamada(name, args), null);
        }
    }

    public class Js : ScriptClass
    {
    }

    public class MessageBox : ScriptClass
    {
        public enum Button
        {
            OK,
            OKCANCEL,
            YESNO,
            YESNOCANCEL
        }

        public enum Icon
        {
            NONE,
            ERROR,
            INFO,
            QUESTION,
            WARNING
        }

        private string _script = "";

        /// <summary>
        /// Prepara (sin encolar) el script de una alerta; ToScript lo devuelve.
        /// </summary>
        public MessageBox Alert(string title, string msg)
        {
            _script = ColaScripts.Llamada("Ext.Msg.alert", new object[] { title, msg });
            return this;
        }

        public string ToScript()
        {
            return _script;
        }

        public void Show(MessageBoxConfig config)
        {
            var datos = new Dictionary<string, object>();
            datos["title"] = config.Title;
            datos["msg"] = config.Message;
            datos["buttons"] = config.Buttons.ToString();
            datos["icon"] = config.Icon.ToString();
            if (!config.Width.IsEmpty)
            {
                datos["width"] = config.Width.Value;
            }
            _script = ColaScripts.Llamada("Ext.Msg.show", new object[] { datos });
            ColaScripts.Agregar(_script, null);
        }
    }

    public class Notification : ScriptClass
    {
        public static Notification Show(NotificationConfig config)
        {
            var datos = new Dictionary<string, object>();
            datos["title"] = config.Title;
            datos["html"] = config.Html;
            datos["iconCls"] = config.Icon.ToString();
            datos["showPin"] = config.ShowPin;
            if (config.Tools != null && config.Tools.Count > 0)
            {
                datos["tools"] = config.Tools.Select(t => new Dictionary<string, object> { { "id", t.Type.ToString().ToLowerInvariant() }, { "handler", t.Handler } }).ToList();
            }
            var notificacion = new Notification();
            notificacion.Call("Ext.net.Notification.show", datos);
            return notificacion;
        }
    }

    public abstract class ExtObject
    {
    }

    public class MessageBoxConfig : ExtObject
    {
        public MessageBox.Button Buttons { get; set; }
        public MessageBox.Icon Icon { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
        public Unit Width { get; set; }
    }

    public class NotificationConfig : ExtObject
    {
        public bool ShowPin { get; set; }
        public Icon Icon { get; set; }
        public string Html { get; set; }
        public string Title { get; set; }
        public ToolsCollection Tools { get; set; }
    }

    public class Tool : StateManagedItem
    {
        public string Handler { get; set; }
        public ToolType Type { get; set; }
    }

    public class ToolsCollection : StateManagedCollection<Tool>
    {
        public ToolsCollection()
        {
        }
    }

    /// <summary>
    /// Serialización JSON sobre Newtonsoft.Json.
    /// </summary>
    public static class JSON
    {
        public static string Serialize(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        public static T Deserialize<T>(string value)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
        }

        public static object Deserialize(string value, Type type)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject(value, type);
        }
    }
}
