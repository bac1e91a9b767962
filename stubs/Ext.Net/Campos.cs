// Stand-in for Ext.NET 1.x: form fields, written from the project's callers. Each field renders an
// input named by its ClientID and takes its posted value back on postback.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Ext.Net
{
    public abstract class Field : BoxComponentBase
    {
        private object _value;
        private string _textoInvalido;

        public bool ReadOnly { get; set; }

        public object Value
        {
            get { return _value; }
            set { _value = Normalizar(value); }
        }

        public void SetValue(object value)
        {
            Value = value;
        }

        public void Reset()
        {
            Value = null;
            _textoInvalido = null;
        }

        public void MarkInvalid()
        {
            MarkInvalid("");
        }

        /// <summary>
        /// Marca el campo; en una petición Ajax también encola el markInvalid del cliente.
        /// </summary>
        public void MarkInvalid(string msg)
        {
            _textoInvalido = msg ?? "";
            if (ExtNet.IsAjaxRequest)
            {
                ColaScripts.Agregar(ColaScripts.Llamada(ClientID + ".markInvalid", new object[] { _textoInvalido }), null);
            }
        }

        internal bool ValorCargado { get; set; }

        /// <summary>
        /// Texto del valor tras cargar lo enviado: lo que el navegador tiene.
        /// </summary>
        internal string TextoCargado { get; set; }

        internal virtual object Normalizar(object valor)
        {
            return valor;
        }

        /// <summary>
        /// Valor como texto del formulario.
        /// </summary>
        internal virtual string TextoValor
        {
            get { return _value == null ? "" : Convert.ToString(_value, CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Carga el valor enviado con el nombre ClientID; si no llegó, deja el actual.
        /// </summary>
        internal virtual void CargarPosteado(NameValueCollection form)
        {
            string posteado = form[ClientID];
            if (posteado != null)
            {
                Value = posteado;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            ResourceManager.CargarPosteado(this);
            base.OnLoad(e);
        }

        /// <summary>
        /// id, name, clase y los atributos comunes de una entrada.
        /// </summary>
        internal void AtributosEntrada(HtmlTextWriter writer, string clase, string nombre = null)
        {
            AtributosBase(writer, _textoInvalido == null ? clase : clase + " x-form-invalid");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, nombre ?? ClientID);
            if (Disabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            if (ReadOnly)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            }
            if (TabIndex != 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString(CultureInfo.InvariantCulture));
            }
        }

        internal void RenderInvalido(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(_textoInvalido))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "x-form-invalid-msg");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(_textoInvalido);
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// The field is written as a plain HTML input carrying its value. Ext.NET instead emits
        /// script that has ExtJS build the field in the browser.
        /// </summary>
        internal void RenderInput(HtmlTextWriter writer, string tipo, string clase)
        {
            AtributosEntrada(writer, clase);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, tipo);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, TextoValor);
            TextFieldBase texto = this as TextFieldBase;
            if (texto != null)
            {
                if (texto.MaxLength > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, texto.MaxLength.ToString(CultureInfo.InvariantCulture));
                }
                if (!string.IsNullOrEmpty(texto.EmptyText))
                {
                    writer.AddAttribute("placeholder", texto.EmptyText);
                }
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            RenderInvalido(writer);
        }
    }

    public class Hidden : Field
    {
        public Hidden()
        {
        }

        public string Text
        {
            get { return TextoValor; }
            set { Value = value; }
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            RenderInput(writer, "hidden", "x-hidden");
        }
    }

    public abstract class TextFieldBase : Field
    {
        protected TextFieldBase()
        {
            AllowBlank = true;
        }

        /// <summary>
        /// AllowBlank, SelectOnFocus, Vtype and Validator are only stored. Nothing here renders,
        /// loads or checks them, unlike Ext.NET, where ExtJS applies them in the browser.
        /// </summary>
        public bool AllowBlank { get; set; }
        public bool SelectOnFocus { get; set; }
        public int MaxLength { get; set; }
        public string EmptyText { get; set; }
        public string Validator { get; set; }
        public string Vtype { get; set; }

        public string Text
        {
            get { return TextoValor; }
            set { Value = value; }
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            RenderInput(writer, "text", "x-form-text");
        }
    }

    public class TextField : TextFieldBase
    {
        private TextFieldDirectEvents _directEvents;
        private TextFieldListeners _listeners;

        public TextField()
        {
        }

        public TextFieldDirectEvents DirectEvents
        {
            get { return _directEvents ?? (_directEvents = new TextFieldDirectEvents()); }
        }

        public TextFieldListeners Listeners
        {
            get { return _listeners ?? (_listeners = new TextFieldListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }

        internal override ComponentDirectEvents EventosDirectos
        {
            get { return _directEvents; }
        }
    }

    public class TextArea : TextFieldBase
    {
        public TextArea()
        {
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosEntrada(writer, "x-form-textarea");
            if (!string.IsNullOrEmpty(EmptyText))
            {
                writer.AddAttribute("placeholder", EmptyText);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.WriteEncodedText(TextoValor);
            writer.RenderEndTag();
            RenderInvalido(writer);
        }
    }

    public abstract class NumberFieldBase : TextFieldBase
    {
        protected NumberFieldBase()
        {
            AllowDecimals = true;
            AllowNegative = true;
            MaxValue = double.MaxValue;
            MinValue = double.MinValue;
        }

        /// <summary>
        /// AllowDecimals, AllowNegative, MaxValue and MinValue are stored but never checked, and
        /// posted text becomes the value unparsed. Ext.NET's number field instead validates these
        /// limits in the browser.
        /// </summary>
        public bool AllowDecimals { get; set; }
        public bool AllowNegative { get; set; }
        public double MaxValue { get; set; }
        public double MinValue { get; set; }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            RenderInput(writer, "text", "x-form-num-field");
        }
    }

    public class NumberField : NumberFieldBase
    {
        public NumberField()
        {
        }
    }

    public class FieldTrigger : StateManagedItem
    {
        public FieldTrigger()
        {
        }

        public bool HideTrigger { get; set; }
        public string IconCls { get; set; }
        public string Qtip { get; set; }
        public TriggerIcon Icon { get; set; }
    }

    public class FieldTrigerCollection : StateManagedCollection<FieldTrigger>
    {
    }

    public abstract class TriggerFieldBase : TextFieldBase
    {
        private FieldTrigerCollection _triggers;

        protected TriggerFieldBase()
        {
            Editable = true;
        }

        /// <summary>
        /// Editable and Triggers are only stored, so no trigger button is drawn beside the input.
        /// The ExtJS trigger field renders its buttons next to the text box.
        /// </summary>
        public bool Editable { get; set; }

        public FieldTrigerCollection Triggers
        {
            get { return _triggers ?? (_triggers = new FieldTrigerCollection()); }
        }
    }

    /// <summary>
    /// Fecha: se muestra y se lee con Format (formato Ext: d, j, m, n, Y, y, H, G, i, s).
    /// </summary>
    public class DateField : TriggerFieldBase
    {
        public DateField()
        {
            Format = "d/m/Y";
            MaxDate = DateTime.MaxValue;
        }

        public DateTime MaxDate { get; set; }
        public string Format { get; set; }

        internal override string TextoValor
        {
            get
            {
                return Value is DateTime ? ((DateTime)Value).ToString(FormatoNet(Format), CultureInfo.InvariantCulture) : base.TextoValor;
            }
        }

        internal override object Normalizar(object valor)
        {
            string texto = valor as string;
            if (texto == null)
            {
                return valor;
            }
            if (texto.Length == 0)
            {
                return null;
            }
            DateTime fecha;
            if (DateTime.TryParseExact(texto, FormatoNet(Format), CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha)
                || DateTime.TryParse(texto, CultureInfo.CurrentCulture, DateTimeStyles.None, out fecha))
            {
                return fecha;
            }
            return texto;
        }

        /// <summary>
        /// The date is a plain text input with no picker, and MaxDate is never checked. Ext.NET's
        /// date field has a trigger that opens a calendar.
        /// </summary>
        internal override void RenderComponente(HtmlTextWriter writer)
        {
            RenderInput(writer, "text", "x-form-date");
        }

        private static string FormatoNet(string formatoExt)
        {
            var equivalencias = new Dictionary<char, string>
            {
                { 'd', "dd" }, { 'j', "d" }, { 'm', "MM" }, { 'n', "M" }, { 'Y', "yyyy" },
                { 'y', "yy" }, { 'H', "HH" }, { 'G', "H" }, { 'i', "mm" }, { 's', "ss" }
            };
            var resultado = new StringBuilder();
            foreach (char c in formatoExt ?? "d/m/Y")
            {
                string equivalente;
                if (equivalencias.TryGetValue(c, out equivalente))
                {
                    resultado.Append(equivalente);
                }
                else
                {
                    resultado.Append('\'').Append(c).Append('\'');
                }
            }
            return resultado.ToString();
        }
    }

    public class ListItem : StateManagedItem
    {
        public ListItem()
        {
            Text = "";
            Value = "";
        }

        public ListItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class ListItemCollection<T> : StateManagedCollection<T> where T : ListItem
    {
    }

    public class XTemplate : LazyObservable
    {
        public string Html { get; set; }
    }

    public class StoreCollection : SingleItemCollection<Store>
    {
    }

    /// <summary>
    /// Combo: se renderiza como select con las opciones del store (ValueField / DisplayField) o de
    /// Items.
    /// </summary>
    public abstract class ComboBoxBase<T> : TriggerFieldBase where T : ListItem
    {
        private ListItemCollection<T> _items;
        private StoreCollection _store;
        private XTemplate _template;

        protected ComboBoxBase()
        {
            DisplayField = "text";
            ValueField = "value";
        }

        public bool ForceSelection { get; set; }
        public bool TypeAhead { get; set; }
        public DataLoadMode Mode { get; set; }
        public string DisplayField { get; set; }
        public string ItemSelector { get; set; }
        public string StoreID { get; set; }
        public string ValueField { get; set; }
        public TriggerAction TriggerAction { get; set; }
        public System.Web.UI.WebControls.Unit ListWidth { get; set; }

        public ListItemCollection<T> Items
        {
            get { return _items ?? (_items = new ListItemCollection<T>()); }
        }

        public StoreCollection Store
        {
            get
            {
                if (_store == null)
                {
                    _store = new StoreCollection();
                    _store.AlAgregar = s => Controls.Add(s);
                }
                return _store;
            }
        }

        public XTemplate Template
        {
            get { return _template ?? (_template = new XTemplate()); }
        }

        /// <summary>
        /// El store propio o, si no hay, el que nombra StoreID.
        /// </summary>
        public Store GetStore()
        {
            if (_store != null && _store.Count > 0)
            {
                return _store[0];
            }
            return Recorrido.BuscarStore(this, StoreID);
        }

        /// <summary>
        /// Opciones (valor, texto) del store o de Items.
        /// </summary>
        internal List<KeyValuePair<string, string>> Opciones()
        {
            Store store = GetStore();
            if (store != null)
            {
                return store.Registros.Select(r => new KeyValuePair<string, string>(Texto(r, ValueField), Texto(r, DisplayField))).ToList();
            }
            return Items.Select(i => new KeyValuePair<string, string>(i.Value, i.Text)).ToList();
        }

        private static string Texto(IDictionary<string, object> registro, string campo)
        {
            object valor;
            return campo != null && registro.TryGetValue(campo, out valor) && valor != null ? Convert.ToString(valor, CultureInfo.CurrentCulture) : "";
        }

        internal virtual bool Seleccionado(string valor)
        {
            return valor == TextoValor;
        }

        /// <summary>
        /// The combo is rendered as a native select listing every option. An Ext.NET combo box is
        /// an ExtJS text input with a drop-down list. Because of this, TypeAhead, ForceSelection,
        /// Mode, TriggerAction, ListWidth, ItemSelector and Template have no effect here.
        /// </summary>
        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosEntrada(writer, "x-form-combo");
            if (this is ComboBoxBaseMulti<T>)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            if (!(this is ComboBoxBaseMulti<T>))
            {
                writer.Write("<option value=\"\">{0}</option>", HttpUtility.HtmlEncode(EmptyText ?? ""));
            }
            foreach (KeyValuePair<string, string> opcion in Opciones())
            {
                writer.Write("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(opcion.Key),
                    Seleccionado(opcion.Key) ? " selected=\"selected\"" : "", HttpUtility.HtmlEncode(opcion.Value));
            }
            writer.RenderEndTag();
            RenderInvalido(writer);
        }
    }

    public abstract class ComboBoxBaseSingle<T> : ComboBoxBase<T> where T : ListItem
    {
        /// <summary>
        /// Opción del valor actual (Value vacío si no hay selección).
        /// </summary>
        public ListItem SelectedItem
        {
            get
            {
                string valor = TextoValor;
                KeyValuePair<string, string> opcion = Opciones().FirstOrDefault(o => o.Key == valor);
                return new ListItem(opcion.Key == null ? "" : opcion.Value, valor);
            }
        }
    }

    /// <summary>
    /// Combo de selección múltiple: el valor son los valores elegidos separados por comas.
    /// </summary>
    public abstract class ComboBoxBaseMulti<T> : ComboBoxBase<T> where T : ListItem
    {
        internal override bool Seleccionado(string valor)
        {
            return TextoValor.Split(',').Select(v => v.Trim()).Contains(valor);
        }

        internal override void CargarPosteado(NameValueCollection form)
        {
            string[] posteados = form.GetValues(ClientID);
            if (posteados != null)
            {
                Value = string.Join(",", posteados);
            }
        }
    }

    public class ComboBox : ComboBoxBaseSingle<ListItem>
    {
        private ComboBoxDirectEvents _directEvents;
        private ComboBoxListeners _listeners;

        public ComboBox()
        {
        }

        public ComboBoxDirectEvents DirectEvents
        {
            get { return _directEvents ?? (_directEvents = new ComboBoxDirectEvents()); }
        }

        public ComboBoxListeners Listeners
        {
            get { return _listeners ?? (_listeners = new ComboBoxListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }

        internal override ComponentDirectEvents EventosDirectos
        {
            get { return _directEvents; }
        }
    }

    public class MultiCombo : ComboBoxBaseMulti<ListItem>
    {
        private ComboBoxListeners _listeners;

        public MultiCombo()
        {
        }

        public ComboBoxListeners Listeners
        {
            get { return _listeners ?? (_listeners = new ComboBoxListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }
    }

    /// <summary>
    /// Casilla: el valor es bool; en un envío, marcada si llegó su nombre.
    /// </summary>
    public abstract class CheckboxBase : Field
    {
        public string BoxLabel { get; set; }

        internal override object Normalizar(object valor)
        {
            if (valor == null || valor is bool)
            {
                return valor ?? false;
            }
            string texto = Convert.ToString(valor, CultureInfo.InvariantCulture).Trim().ToLowerInvariant();
            return texto == "true" || texto == "1" || texto == "on";
        }

        internal bool Marcado
        {
            get { return Value is bool && (bool)Value; }
        }

        internal virtual string NombreEntrada
        {
            get { return ClientID; }
        }

        internal virtual string ValorEntrada
        {
            get { return "true"; }
        }

        internal override void CargarPosteado(NameValueCollection form)
        {
            if (!Disabled)
            {
                Value = form[NombreEntrada] == ValorEntrada || (ValorEntrada == "true" && form[NombreEntrada] == "on");
            }
        }

        internal void RenderCasilla(HtmlTextWriter writer, string tipo)
        {
            AtributosEntrada(writer, "x-form-" + tipo, NombreEntrada);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, tipo);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, ValorEntrada);
            if (Marcado)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            if (!string.IsNullOrEmpty(BoxLabel))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.For, ClientID);
                writer.RenderBeginTag(HtmlTextWriterTag.Label);
                writer.WriteEncodedText(BoxLabel);
                writer.RenderEndTag();
            }
        }
    }

    public class Checkbox : CheckboxBase
    {
        private CheckboxListeners _listeners;

        public Checkbox()
        {
            Value = false;
        }

        public CheckboxListeners Listeners
        {
            get { return _listeners ?? (_listeners = new CheckboxListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            RenderCasilla(writer, "checkbox");
        }
    }

    /// <summary>
    /// Opción: dentro de un RadioGroup comparte el nombre del grupo y envía su ClientID como valor.
    /// </summary>
    public class Radio : CheckboxBase
    {
        public Radio()
        {
            Value = false;
        }

        internal override string NombreEntrada
        {
            get { return Parent is RadioGroup ? Parent.ClientID : ClientID; }
        }

        internal override string ValorEntrada
        {
            get { return Parent is RadioGroup ? ClientID : "true"; }
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            RenderCasilla(writer, "radio");
        }
    }

    /// <summary>
    /// Campo compuesto de otros componentes, que se renderizan en orden.
    /// </summary>
    public class CompositeField : Field
    {
        private ItemsCollection<Component> _items;

        public CompositeField()
        {
        }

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

        internal override void CargarPosteado(NameValueCollection form)
        {
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-form-composite-field");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();
        }
    }

    public abstract class CheckboxGroupBase : Field
    {
        internal override void CargarPosteado(NameValueCollection form)
        {
        }

        internal override void RenderComponente(HtmlTextWriter writer)
        {
            AtributosBase(writer, "x-form-check-group");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();
        }
    }

    public class RadioGroup : CheckboxGroupBase
    {
        private ItemsCollection<Radio> _items;

        public RadioGroup()
        {
        }

        public ItemsCollection<Radio> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new ItemsCollection<Radio>();
                    _items.AlAgregar = r => Controls.Add(r);
                }
                return _items;
            }
        }
    }

    public class EditorCollection : SingleItemCollection<Field>
    {
    }
}
