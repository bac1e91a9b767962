// Stand-in for Ext.NET 1.x: collections, listeners, direct events and parameters, written from the
// project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;

namespace Ext.Net
{
    /// <summary>
    /// Empty in this stub, so nothing derived from it keeps any view state between requests, unlike
    /// Ext.NET, whose StateManagedItem implements IStateManager and stores its settings in view
    /// state.
    /// </summary>
    public abstract class StateManagedItem
    {
    }

    public abstract class StateManagedCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                Add(item);
            }
        }
    }

    /// <summary>
    /// Lista de componentes hijos: cada Add avisa al dueño, que lo agrega a sus Controls.
    /// </summary>
    public class ItemsCollection<T> : List<T>, IList
    {
        internal Action<T> AlAgregar;

        public new void Add(T item)
        {
            base.Add(item);
            if (AlAgregar != null)
            {
                AlAgregar(item);
            }
        }

        int IList.Add(object value)
        {
            Add((T)value);
            return Count - 1;
        }
    }

    /// <summary>
    /// Colección de un elemento (store, lector, vista...): cada inserción avisa al dueño.
    /// </summary>
    public class SingleItemCollection<T> : Collection<T>
    {
        internal Action<T> AlAgregar;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (AlAgregar != null)
            {
                AlAgregar(item);
            }
        }
    }

    public class SingleItemStateCollection<T> : SingleItemCollection<T>
    {
    }

    #region Parámetros

    public abstract class BaseParameter : StateManagedItem
    {
        protected BaseParameter()
        {
            Name = "";
            Value = "";
            Mode = ParameterMode.Value;
        }

        protected BaseParameter(string name, string value, ParameterMode mode)
        {
            Name = name;
            Value = value;
            Mode = mode;
        }

        public ParameterMode Mode { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class Parameter : BaseParameter
    {
        public Parameter()
        {
        }

        public Parameter(string name, string value, ParameterMode mode)
            : base(name, value, mode)
        {
        }

        public Parameter(string name, string value, ParameterMode mode, bool encode)
            : base(name, value, mode)
        {
            Encode = encode;
        }

        internal bool Encode { get; set; }
    }

    public class ConfigItem : BaseParameter
    {
        public ConfigItem()
        {
        }

        public ConfigItem(string name, string value, ParameterMode mode)
            : base(name, value, mode)
        {
        }
    }

    /// <summary>
    /// Parámetros con acceso por nombre: devuelve el Value del primero con ese nombre, o null.
    /// </summary>
    public class ParameterCollection : StateManagedCollection<Parameter>
    {
        public string this[string name]
        {
            get
            {
                Parameter parametro = this.FirstOrDefault(p => p.Name == name);
                return parametro == null ? null : parametro.Value;
            }
        }
    }

    public class ConfigItemCollection : StateManagedCollection<ConfigItem>
    {
    }

    #endregion

    #region Escuchas (lado cliente)

    public abstract class BaseListener : StateManagedItem
    {
    }

    public class ComponentListener : BaseListener
    {
        public ComponentListener()
        {
            Fn = "";
            Handler = "";
        }

        public string Fn { get; set; }
        public string Handler { get; set; }

        internal bool Definido
        {
            get { return !string.IsNullOrEmpty(Fn) || !string.IsNullOrEmpty(Handler); }
        }

        /// <summary>
        /// Función cliente del escucha: Fn tal cual, o Handler envuelto en una función.
        /// </summary>
        internal string Funcion()
        {
            return !string.IsNullOrEmpty(Fn) ? Fn : "function(){" + Handler + "}";
        }
    }

    public class SimpleListener : StateManagedItem
    {
        public SimpleListener()
        {
            Handler = "";
        }

        public string Handler { get; set; }
    }

    /// <summary>
    /// Base de los grupos de escuchas: cada escucha se crea al pedirlo y queda registrado por nombre.
    /// </summary>
    public abstract class ComponentListeners : StateManagedItem
    {
        private readonly Dictionary<string, ComponentListener> _escuchas = new Dictionary<string, ComponentListener>();

        internal ComponentListener Escucha(string nombre)
        {
            ComponentListener escucha;
            if (!_escuchas.TryGetValue(nombre, out escucha))
            {
                escucha = new ComponentListener();
                _escuchas[nombre] = escucha;
            }
            return escucha;
        }

        internal IEnumerable<KeyValuePair<string, ComponentListener>> Definidos
        {
            get { return _escuchas.Where(p => p.Value.Definido); }
        }
    }

    public abstract class ComponentBaseListeners : ComponentListeners
    {
        public ComponentListener Show { get { return Escucha("show"); } }
    }

    public class BoxComponentListeners : ComponentBaseListeners
    {
    }

    public class FieldListeners : BoxComponentListeners
    {
        public ComponentListener Valid { get { return Escucha("valid"); } }
    }

    public class TextFieldListeners : FieldListeners
    {
    }

    public class TriggerFieldListeners : TextFieldListeners
    {
        public ComponentListener TriggerClick { get { return Escucha("triggerclick"); } }
    }

    public class ComboBoxListeners : TriggerFieldListeners
    {
        public ComponentListener BeforeQuery { get { return Escucha("beforequery"); } }
        public ComponentListener BeforeSelect { get { return Escucha("beforeselect"); } }
        public ComponentListener Expand { get { return Escucha("expand"); } }
        public ComponentListener Select { get { return Escucha("select"); } }
    }

    public class CheckboxListeners : FieldListeners
    {
        public ComponentListener Check { get { return Escucha("check"); } }
    }

    public class ButtonListeners : BoxComponentListeners
    {
        public ComponentListener Click { get { return Escucha("click"); } }
    }

    public class ContainerListeners : BoxComponentListeners
    {
    }

    public class PanelListeners : ContainerListeners
    {
    }

    public class GridPanelListeners : PanelListeners
    {
        public ComponentListener BeforeEdit { get { return Escucha("beforeedit"); } }
        public ComponentListener Command { get { return Escucha("command"); } }
    }

    public class RowEditorListeners : ComponentListeners
    {
        public ComponentListener AfterEdit { get { return Escucha("afteredit"); } }
        public ComponentListener BeforeEdit { get { return Escucha("beforeedit"); } }
        public ComponentListener CancelEdit { get { return Escucha("canceledit"); } }
        public ComponentListener ValidateEdit { get { return Escucha("validateedit"); } }
    }

    public class RowSelectionModelListeners : ComponentBaseListeners
    {
        public ComponentListener RowDeselect { get { return Escucha("rowdeselect"); } }
        public ComponentListener RowSelect { get { return Escucha("rowselect"); } }
    }

    public class KeyListeners : StateManagedItem
    {
        private SimpleListener _event;

        public SimpleListener Event
        {
            get { return _event ?? (_event = new SimpleListener()); }
        }
    }

    #endregion

    #region Eventos directos (lado servidor)

    public class LoadMask : StateManagedItem
    {
        public bool RemoveMask { get; set; }
        public bool ShowMask { get; set; }
    }

    public class EventMask : LoadMask
    {
        public int MinDelay { get; set; }
        public MaskTarget Target { get; set; }
        public string CustomTarget { get; set; }
        public string Msg { get; set; }
    }

    public class DirectEventConfirmation : StateManagedItem
    {
        public bool ConfirmRequest { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
    }

    public class BaseDirectEvent : BaseListener
    {
        private EventMask _eventMask;
        private ParameterCollection _extraParams;

        public EventMask EventMask
        {
            get { return _eventMask ?? (_eventMask = new EventMask()); }
        }

        public ParameterCollection ExtraParams
        {
            get { return _extraParams ?? (_extraParams = new ParameterCollection()); }
        }
    }

    public class ObservableDirectEvent : BaseDirectEvent
    {
        public ObservableDirectEvent()
        {
            Before = "";
        }

        public string Before { get; set; }
    }

    public class ComponentDirectEvent : ObservableDirectEvent
    {
        public delegate void DirectEventHandler(object sender, DirectEventArgs e);

        private DirectEventConfirmation _confirmation;

        public event DirectEventHandler Event;

        public DirectEventConfirmation Confirmation
        {
            get { return _confirmation ?? (_confirmation = new DirectEventConfirmation()); }
        }

        internal bool TieneManejadores
        {
            get { return Event != null; }
        }

        internal void Disparar(object sender, DirectEventArgs e)
        {
            if (Event != null)
            {
                Event(sender, e);
            }
        }
    }

    /// <summary>
    /// Base de los grupos de eventos directos: cada evento se crea al pedirlo y queda registrado por
    /// nombre (sin distinguir mayúsculas), que es el nombre que llega en __ExtNetEvent.
    /// </summary>
    public abstract class ComponentDirectEvents : StateManagedItem
    {
        private readonly Dictionary<string, ComponentDirectEvent> _eventos = new Dictionary<string, ComponentDirectEvent>(StringComparer.OrdinalIgnoreCase);

        internal ComponentDirectEvent Evento(string nombre)
        {
            ComponentDirectEvent evento;
            if (!_eventos.TryGetValue(nombre, out evento))
            {
                evento = new ComponentDirectEvent();
                _eventos[nombre] = evento;
            }
            return evento;
        }

        internal ComponentDirectEvent Buscar(string nombre)
        {
            ComponentDirectEvent evento;
            return _eventos.TryGetValue(nombre, out evento) ? evento : null;
        }
    }

    public abstract class ComponentBaseDirectEvents : ComponentDirectEvents
    {
    }

    public class BoxComponentDirectEvents : ComponentBaseDirectEvents
    {
    }

    public class FieldDirectEvents : BoxComponentDirectEvents
    {
        public ComponentDirectEvent Valid { get { return Evento("Valid"); } }
    }

    public class TextFieldDirectEvents : FieldDirectEvents
    {
    }

    public class TriggerFieldDirectEvents : TextFieldDirectEvents
    {
    }

    public class ComboBoxDirectEvents : TriggerFieldDirectEvents
    {
        public ComponentDirectEvent Select { get { return Evento("Select"); } }
    }

    public class ButtonDirectEvents : BoxComponentDirectEvents
    {
        public ComponentDirectEvent Click { get { return Evento("Click"); } }
    }

    public class ContainerDirectEvents : BoxComponentDirectEvents
    {
    }

    public class PanelDirectEvents : ContainerDirectEvents
    {
    }

    public class GridPanelDirectEvents : PanelDirectEvents
    {
        public ComponentDirectEvent Command { get { return Evento("Command"); } }
    }

    /// <summary>
    /// Argumentos de un evento directo: los parámetros extra ya resueltos contra el envío.
    /// </summary>
    public class DirectEventArgs : EventArgs
    {
        private readonly ParameterCollection _extraParams;

        public DirectEventArgs(ParameterCollection extraParams)
        {
            _extraParams = extraParams ?? new ParameterCollection();
            Success = true;
        }

        public bool Success { get; set; }
        public string ErrorMessage { get; set; }

        public ParameterCollection ExtraParams
        {
            get { return _extraParams; }
        }
    }

    #endregion

    #region Atributos y conversores

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ConfigOptionAttribute : Attribute
    {
        public ConfigOptionAttribute()
        {
        }

        public ConfigOptionAttribute(string name, JsonMode mode)
        {
            Name = name;
            Mode = mode;
        }

        public ConfigOptionAttribute(string name, Type jsonConverter)
        {
            Name = name;
            JsonConverter = jsonConverter;
        }

        public string Name { get; private set; }
        public JsonMode Mode { get; private set; }
        public Type JsonConverter { get; private set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class MetaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ViewStateMemberAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ListenerArgumentAttribute : Attribute
    {
        public ListenerArgumentAttribute(int index, string name, Type type, string description)
        {
            Index = index;
            Name = name;
            Type = type;
            Description = description;
        }

        public int Index { get; private set; }
        public string Name { get; private set; }
        public Type Type { get; private set; }
        public string Description { get; private set; }
    }

    public abstract class ExtJsonConverter : JsonConverter
    {
    }

    /// <summary>
    /// Escribe un escucha como su función cliente.
    /// </summary>
    public class ListenerJsonConverter : ExtJsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(ComponentListener).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            ComponentListener escucha = value as ComponentListener;
            if (escucha == null || !escucha.Definido)
            {
                writer.WriteNull();
            }
            else
            {
                writer.WriteRawValue(escucha.Funcion());
            }
        }

        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == JsonToken.Null ? null : new ComponentListener { Fn = Convert.ToString(reader.Value) };
        }
    }

    /// <summary>
    /// Escribe un evento directo como su configuración: Before y los parámetros extra.
    /// </summary>
    public class DirectEventJsonConverter : ExtJsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(ComponentDirectEvent).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            ComponentDirectEvent evento = value as ComponentDirectEvent;
            if (evento == null)
            {
                writer.WriteNull();
                return;
            }
            writer.WriteStartObject();
            writer.WritePropertyName("before");
            writer.WriteValue(evento.Before);
            writer.WritePropertyName("extraParams");
            writer.WriteStartObject();
            foreach (Parameter parametro in evento.ExtraParams)
            {
                writer.WritePropertyName(parametro.Name);
                if (parametro.Mode == ParameterMode.Raw)
                {
                    writer.WriteRawValue(parametro.Value);
                }
                else
                {
                    writer.WriteValue(parametro.Value);
                }
            }
            writer.WriteEndObject();
            writer.WriteEndObject();
        }

        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            Newtonsoft.Json.Linq.JObject datos = Newtonsoft.Json.Linq.JObject.Load(reader);
            var evento = new ComponentDirectEvent { Before = (string)datos["before"] ?? "" };
            Newtonsoft.Json.Linq.JObject parametros = datos["extraParams"] as Newtonsoft.Json.Linq.JObject;
            if (parametros != null)
            {
                foreach (Newtonsoft.Json.Linq.JProperty parametro in parametros.Properties())
                {
                    evento.ExtraParams.Add(new Parameter(parametro.Name, parametro.Value.ToString(), ParameterMode.Value));
                }
            }
            return evento;
        }
    }

    #endregion

    #region Enumeraciones

    public enum Alignment
    {
        Left,
        Center,
        Right
    }

    public enum DataLoadMode
    {
        Remote,
        Local
    }

    /// <summary>
    /// Only these icons are defined in this stub, while Ext.NET's Icon enumeration names many more.
    /// Using any other icon will not compile until it is added here.
    /// </summary>
    public enum Icon
    {
        None,
        Add,
        ApplicationAdd,
        BookOpenList,
        Cog,
        Delete,
        Monitor,
        Pencil
    }

    public enum IconAlign
    {
        Left,
        Right
    }

    public enum IDMode
    {
        Inherit,
        Static
    }

    public enum JsonMode
    {
        Object,
        ToStringAlways
    }

    /// <summary>
    /// Enter is the only key defined in this stub, while Ext.NET's KeyCode lists the other keys as
    /// well.
    /// </summary>
    public enum KeyCode
    {
        Enter = 13
    }

    public enum LayoutType
    {
        Column,
        Form
    }

    public enum MaskTarget
    {
        Page,
        CustomTarget
    }

    public enum ParameterMode
    {
        Value,
        Raw
    }

    /// <summary>
    /// This stub has no Float member, unlike Ext.NET's RecordFieldType. StoreDataBound.Convertir
    /// handles String, Int, Boolean and Date here, and sends Auto to Simple.
    /// </summary>
    public enum RecordFieldType
    {
        Auto,
        String,
        Int,
        Boolean,
        Date
    }

    public enum SortDirection
    {
        Default,
        ASC,
        DESC
    }

    public enum ToolType
    {
        Help
    }

    public enum TriggerAction
    {
        Query,
        All
    }

    public enum TriggerIcon
    {
        Combo,
        Clear
    }

    public enum VBoxAlign
    {
        Left,
        Stretch
    }

    #endregion
}
