// Stand-in for Ext.NET 1.x ResourceManager, written from the project's callers. It loads posted field
// values, dispatches direct events and store refreshes sent as plain requests, and writes the
// registered CSS/JS includes and the queued scripts of the page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;

namespace Ext.Net
{
    /// <summary>
    /// Gestor de la página (uno por página).
    /// <list type="bullet">
    /// <item>Envío con __ExtNetEvent=ClientID:Evento: tras Load invoca los manejadores de
    /// DirectEvents.Evento de ese componente; ExtraParams[nombre] es el campo enviado con ese nombre
    /// o, si no llegó, el Value del parámetro.</item>
    /// <item>El envío de un evento directo es Ajax: no se renderiza la página; tras PreRender responde
    /// {"success":..,"script":"..","values":{ClientID:valor}} con los scripts encolados y los valores
    /// que el servidor dejó en los campos distintos de los enviados.</item>
    /// <item>Petición con __ExtNetStore=ClientID del store (y start, limit, sort, dir y otros
    /// parámetros): invoca RefreshData y responde {"total":N,"data":[...]}, o
    /// {"success":false,"errorMessage":".."} si el manejador falla.</item>
    /// </list>
    /// </summary>
    public class ResourceManager : XControl
    {
        internal const string CampoEvento = "__ExtNetEvent";
        internal const string CampoStore = "__ExtNetStore";

        private static readonly string[] CamposStore = { CampoStore, "start", "limit", "sort", "dir" };

        private readonly List<KeyValuePair<string, string>> _scripts = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<string, string>> _estilos = new List<KeyValuePair<string, string>>();
        private List<string> _escuchas = new List<string>();
        private string _error;

        public static ResourceManager GetInstance(Page page)
        {
            return page == null ? null : Buscar(page);
        }

        public static void AddInstanceScript(string script)
        {
            ColaScripts.Agregar(script, null);
        }

        public void RegisterClientScriptInclude(string key, string url)
        {
            Registrar(_scripts, key, url);
        }

        public void RegisterClientStyleInclude(string key, string url)
        {
            Registrar(_estilos, key, url);
        }

        private static void Registrar(List<KeyValuePair<string, string>> lista, string clave, string url)
        {
            if (!lista.Any(p => p.Key == clave))
            {
                lista.Add(new KeyValuePair<string, string>(clave, url));
            }
        }

        private static ResourceManager Buscar(Control padre)
        {
            foreach (Control hijo in padre.Controls)
            {
                ResourceManager encontrado = hijo as ResourceManager ?? Buscar(hijo);
                if (encontrado != null)
                {
                    return encontrado;
                }
            }
            return null;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.PreLoad += CargarValoresPosteados;
            Page.LoadComplete += Despachar;
            Page.PreRenderComplete += RecogerEscuchas;
            Page.PreRenderComplete += ResponderEvento;
        }

        #region Valores enviados

        /// <summary>
        /// Carga una sola vez el valor enviado del campo, en envíos POST que no son recarga de store.
        /// </summary>
        internal static void CargarPosteado(Field campo)
        {
            HttpContext contexto = HttpContext.Current;
            if (campo.ValorCargado || contexto == null)
            {
                return;
            }
            HttpRequest peticion = contexto.Request;
            if (peticion.HttpMethod != "POST" || peticion[CampoStore] != null)
            {
                return;
            }
            campo.ValorCargado = true;
            campo.CargarPosteado(peticion.Form);
            campo.TextoCargado = campo.TextoValor;
        }

        private void CargarValoresPosteados(object sender, EventArgs e)
        {
            foreach (Field campo in Recorrido.Descendientes(Page).OfType<Field>())
            {
                CargarPosteado(campo);
            }
        }

        #endregion

        #region Eventos directos y recarga de stores

        private XControl BuscarPorClientID(string clientId)
        {
            return Recorrido.Descendientes(Page).OfType<XControl>().FirstOrDefault(c => c.ClientID == clientId);
        }

        private void Despachar(object sender, EventArgs e)
        {
            HttpRequest peticion = Context.Request;
            string store = peticion[CampoStore];
            if (store != null)
            {
                RecargarStore(peticion, store);
                return;
            }
            string evento = peticion.Form[CampoEvento];
            if (!string.IsNullOrEmpty(evento))
            {
                DispararEvento(peticion, evento);
            }
        }

        private void DispararEvento(HttpRequest peticion, string valor)
        {
            int separador = valor.LastIndexOf(':');
            string clientId = separador < 0 ? valor : valor.Substring(0, separador);
            string nombre = separador < 0 ? "Click" : valor.Substring(separador + 1);
            XControl control = BuscarPorClientID(clientId);
            ComponentDirectEvent evento = control == null || control.EventosDirectos == null ? null : control.EventosDirectos.Buscar(nombre);
            if (evento == null)
            {
                _error = string.Format("No existe el evento directo {0}.", valor);
                return;
            }

            var parametros = new ParameterCollection();
            foreach (Parameter parametro in evento.ExtraParams)
            {
                parametros.Add(new Parameter(parametro.Name, peticion.Form[parametro.Name] ?? parametro.Value, parametro.Mode));
            }
            foreach (string clave in peticion.Form.AllKeys)
            {
                if (clave != null && !clave.StartsWith("__", StringComparison.Ordinal) && parametros[clave] == null)
                {
                    parametros.Add(new Parameter(clave, peticion.Form[clave], ParameterMode.Value));
                }
            }

            var argumentos = new DirectEventArgs(parametros);
            try
            {
                evento.Disparar(control, argumentos);
            }
            catch (Exception ex)
            {
                argumentos.Success = false;
                argumentos.ErrorMessage = ex.Message;
            }
            if (!argumentos.Success)
            {
                _error = argumentos.ErrorMessage ?? "";
            }
        }

        private void RecargarStore(HttpRequest peticion, string clientId)
        {
            Store store = BuscarPorClientID(clientId) as Store;
            if (store == null)
            {
                throw new HttpException(404, string.Format("No existe el store {0}.", clientId));
            }
            int start;
            int limit;
            int.TryParse(peticion["start"], NumberStyles.Integer, CultureInfo.InvariantCulture, out start);
            int.TryParse(peticion["limit"], NumberStyles.Integer, CultureInfo.InvariantCulture, out limit);
            SortDirection dir;
            if (!Enum.TryParse(peticion["dir"] ?? "", true, out dir))
            {
                dir = SortDirection.Default;
            }

            var parametros = new ParameterCollection();
            foreach (string clave in peticion.QueryString.AllKeys.Concat(peticion.Form.AllKeys))
            {
                if (clave != null && !clave.StartsWith("__", StringComparison.Ordinal) && !CamposStore.Contains(clave) && parametros[clave] == null)
                {
                    parametros.Add(new Parameter(clave, peticion[clave], ParameterMode.Value));
                }
            }

            var argumentos = new StoreRefreshDataEventArgs(start, limit, peticion["sort"] ?? "", dir, parametros);
            var respuesta = new Dictionary<string, object>();
            try
            {
                store.DispararRefresco(argumentos);
                respuesta["total"] = argumentos.Total >= 0 ? argumentos.Total : store.Registros.Count;
                respuesta["data"] = store.Registros;
            }
            catch (Exception ex)
            {
                // Como el evento directo fallido: la respuesta lleva el mensaje, no una página de error.
                respuesta["success"] = false;
                respuesta["errorMessage"] = ex.Message;
            }
            HttpResponse salida = Context.Response;
            salida.Clear();
            salida.ContentType = "application/json";
            salida.Write(JsonConvert.SerializeObject(respuesta, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));
            salida.End();
        }

        /// <summary>
        /// Respuesta Ajax del evento directo: scripts encolados y valores que el servidor cambió.
        /// </summary>
        private void ResponderEvento(object sender, EventArgs e)
        {
            if (!ExtNet.IsAjaxRequest)
            {
                return;
            }
            var valores = new Dictionary<string, string>();
            foreach (Field campo in Recorrido.Descendientes(Page).OfType<Field>())
            {
                if (campo.TextoValor != (campo.TextoCargado ?? ""))
                {
                    valores[campo.ClientID] = campo.TextoValor;
                }
            }
            var respuesta = new Dictionary<string, object>();
            respuesta["success"] = _error == null;
            if (_error != null)
            {
                respuesta["errorMessage"] = _error;
            }
            respuesta["script"] = string.Join("\n", ColaScripts.Actual.Select(ResolverIds).ToArray());
            respuesta["values"] = valores;
            HttpResponse salida = Context.Response;
            salida.Clear();
            salida.ContentType = "application/json";
            salida.Write(JsonConvert.SerializeObject(respuesta));
            salida.End();
        }

        #endregion

        #region Escritura

        /// <summary>
        /// Escuchas cliente de los componentes y atajos de teclado de los paneles, como scripts.
        /// </summary>
        private void RecogerEscuchas(object sender, EventArgs e)
        {
            var lineas = new List<string>();
            foreach (XControl control in Recorrido.Descendientes(Page).OfType<XControl>())
            {
                ComponentListeners escuchas = control.EscuchasPropias;
                if (escuchas != null)
                {
                    foreach (KeyValuePair<string, ComponentListener> escucha in escuchas.Definidos)
                    {
                        lineas.Add(string.Format("{0}.on(\"{1}\", {2});", control.ClientID, escucha.Key, escucha.Value.Funcion()));
                    }
                }
                PanelBase panel = control as PanelBase;
                if (panel != null)
                {
                    foreach (KeyBinding atajo in panel.KeyMap)
                    {
                        string teclas = string.Join(",", atajo.Keys.Select(k => ((int)k.Code).ToString(CultureInfo.InvariantCulture)).ToArray());
                        lineas.Add(string.Format("new Ext.KeyMap(\"{0}\", {{ key: [{1}], fn: function(){{{2}}} }});", control.ClientID, teclas, atajo.Listeners.Event.Handler));
                    }
                }
            }
            _escuchas = lineas;
        }

        /// <summary>
        /// Only the includes registered through RegisterClientScriptInclude and
        /// RegisterClientStyleInclude are written here, unlike the real Ext.NET ResourceManager,
        /// which also emits the Ext JS framework's own script and style resources by default.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            foreach (KeyValuePair<string, string> estilo in _estilos)
            {
                writer.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\" />", HttpUtility.HtmlAttributeEncode(estilo.Value));
            }
            foreach (KeyValuePair<string, string> script in _scripts)
            {
                writer.WriteLine("<script type=\"text/javascript\" src=\"{0}\"></script>", HttpUtility.HtmlAttributeEncode(script.Value));
            }
            if (_error != null)
            {
                writer.WriteLine("<div id=\"__ExtNetError\" class=\"x-error\">{0}</div>", HttpUtility.HtmlEncode(_error));
            }
            // The listeners and queued scripts go into a block of type text/x-extnet, which the
            // browser does not run by itself, whereas the real ResourceManager emits them as
            // JavaScript run when the page is ready.
            writer.WriteLine("<script type=\"text/x-extnet\" id=\"__ExtNetScripts\">");
            foreach (string linea in _escuchas.Concat(ColaScripts.Actual))
            {
                writer.WriteLine(ResolverIds(linea).Replace("</", "<\\/"));
            }
            writer.WriteLine("</script>");
        }

        /// <summary>
        /// Cambia cada #{ID} por el ClientID del control con ese ID.
        /// </summary>
        private string ResolverIds(string script)
        {
            return Regex.Replace(script, @"#\{(\w+)\}", m =>
            {
                Control control = Ext.Net.Utilities.ControlUtils.FindControl(Page, m.Groups[1].Value);
                return control == null ? m.Groups[1].Value : control.ClientID;
            });
        }

        #endregion
    }
}
