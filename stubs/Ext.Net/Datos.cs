// Stand-in for Ext.NET 1.x: stores, readers and record fields, written from the project's callers.
// DataBind turns DataSource into records (one dictionary per item, by the reader's fields); a store
// refresh request answers those records as JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Ext.Net
{
    public class RecordField : StateManagedItem
    {
        public RecordField()
        {
        }

        public RecordField(string name)
        {
            Name = name;
        }

        public RecordField(string name, RecordFieldType type)
        {
            Name = name;
            Type = type;
        }

        public bool IsComplex { get; set; }
        public RecordFieldType Type { get; set; }
        public string DefaultValue { get; set; }
        public string Mapping { get; set; }
        public string Name { get; set; }
    }

    public class RecordFieldCollection : StateManagedCollection<RecordField>
    {
        public void Add(string name)
        {
            Add(new RecordField(name));
        }

        public void Add(string name, RecordFieldType type)
        {
            Add(new RecordField(name, type));
        }
    }

    public abstract class DataReader : StateManagedItem
    {
        private RecordFieldCollection _fields;

        public RecordFieldCollection Fields
        {
            get { return _fields ?? (_fields = new RecordFieldCollection()); }
        }
    }

    public class JsonReader : DataReader
    {
        public JsonReader()
        {
        }

        public string IDProperty { get; set; }
    }

    public class ReaderCollection : SingleItemStateCollection<DataReader>
    {
    }

    public abstract class DataProxy : StateManagedItem
    {
    }

    /// <summary>
    /// Proxy que recarga el store pidiéndolo a la misma página (__ExtNetStore).
    /// </summary>
    public class PageProxy : DataProxy
    {
        public PageProxy()
        {
        }
    }

    public class ProxyCollection : SingleItemStateCollection<DataProxy>
    {
    }

    public abstract class StoreBase : LazyObservable
    {
        private ProxyCollection _proxy;
        private ReaderCollection _reader;

        protected StoreBase()
        {
            AutoLoad = true;
            SkipIdForNewRecords = true;
            Registros = new List<Dictionary<string, object>>();
        }

        public bool AutoLoad { get; set; }
        public bool SkipIdForNewRecords { get; set; }

        public ProxyCollection Proxy
        {
            get { return _proxy ?? (_proxy = new ProxyCollection()); }
        }

        public ReaderCollection Reader
        {
            get { return _reader ?? (_reader = new ReaderCollection()); }
        }

        /// <summary>
        /// Registros enlazados (uno por elemento del origen de datos).
        /// </summary>
        internal List<Dictionary<string, object>> Registros { get; set; }

        internal RecordFieldCollection Campos
        {
            get
            {
                if (Reader.Count == 0)
                {
                    Reader.Add(new JsonReader());
                }
                return Reader[0].Fields;
            }
        }

        public void AddField(RecordField field)
        {
            Campos.Add(field);
        }

        public void RemoveFields()
        {
            Campos.Clear();
        }

        /// <summary>
        /// This only replaces the server-side records and queues no client call, unlike Ext.NET's
        /// Store.RemoveAll, which also empties the store in the browser.
        /// </summary>
        public void RemoveAll()
        {
            Registros = new List<Dictionary<string, object>>();
        }

        /// <summary>
        /// Los registros del servidor no llevan marcas de cambio: se encarga al cliente.
        /// </summary>
        public void CommitChanges()
        {
            ColaScripts.Agregar("{0}.commitChanges();", new object[] { ClientID });
        }
    }

    public abstract class StoreDataBound : StoreBase
    {
        public object DataSource { get; set; }

        /// <summary>
        /// Convierte DataSource en registros con los campos del lector (Mapping o Name, admite
        /// rutas con punto); sin campos, toma las propiedades simples de cada elemento. En un
        /// evento directo (Ajax) encola además el loadData del cliente con esos registros.
        /// </summary>
        public override void DataBind()
        {
            var registros = new List<Dictionary<string, object>>();
            IEnumerable elementos = Elementos(DataSource);
            if (elementos != null)
            {
                List<RecordField> campos = Campos.ToList();
                foreach (object elemento in elementos)
                {
                    registros.Add(Registro(elemento, campos));
                }
            }
            Registros = registros;
            System.Web.HttpContext contexto = System.Web.HttpContext.Current;
            if (ExtNet.IsAjaxRequest && contexto.Request[ResourceManager.CampoStore] == null)
            {
                ColaScripts.Agregar(ColaScripts.Llamada(ClientID + ".loadData", new object[] { registros }), null);
            }
        }

        private static IEnumerable Elementos(object origen)
        {
            if (origen == null)
            {
                return null;
            }
            IListSource fuente = origen as IListSource;
            if (fuente != null)
            {
                return fuente.GetList();
            }
            if (origen is IEnumerable && !(origen is string) && !(origen is IDictionary))
            {
                return (IEnumerable)origen;
            }
            return new[] { origen };
        }

        private static Dictionary<string, object> Registro(object elemento, List<RecordField> campos)
        {
            var registro = new Dictionary<string, object>();
            if (campos.Count == 0)
            {
                IDictionary diccionario = elemento as IDictionary;
                if (diccionario != null)
                {
                    foreach (DictionaryEntry entrada in diccionario)
                    {
                        registro[Convert.ToString(entrada.Key, CultureInfo.InvariantCulture)] = Simple(entrada.Value);
                    }
                }
                else
                {
                    foreach (PropertyDescriptor propiedad in TypeDescriptor.GetProperties(elemento))
                    {
                        if (EsSimple(propiedad.PropertyType))
                        {
                            registro[propiedad.Name] = Simple(propiedad.GetValue(elemento));
                        }
                    }
                }
                return registro;
            }
            foreach (RecordField campo in campos)
            {
                object valor = Leer(elemento, string.IsNullOrEmpty(campo.Mapping) ? campo.Name : campo.Mapping);
                registro[campo.Name] = Convertir(valor ?? campo.DefaultValue, campo);
            }
            return registro;
        }

        private static object Leer(object elemento, string ruta)
        {
            object actual = elemento;
            foreach (string parte in ruta.Split('.'))
            {
                if (actual == null)
                {
                    return null;
                }
                IDictionary diccionario = actual as IDictionary;
                if (diccionario != null)
                {
                    actual = diccionario.Contains(parte) ? diccionario[parte] : null;
                    continue;
                }
                PropertyDescriptor propiedad = TypeDescriptor.GetProperties(actual).Find(parte, false);
                actual = propiedad == null ? null : propiedad.GetValue(actual);
            }
            return actual;
        }

        private static object Convertir(object valor, RecordField campo)
        {
            if (valor == null || campo.IsComplex)
            {
                return valor;
            }
            try
            {
                switch (campo.Type)
                {
                    case RecordFieldType.Int:
                        return Convert.ToInt32(valor, CultureInfo.InvariantCulture);
                    case RecordFieldType.Boolean:
                        return Convert.ToBoolean(valor, CultureInfo.InvariantCulture);
                    case RecordFieldType.Date:
                        return Convert.ToDateTime(valor, CultureInfo.CurrentCulture);
                    case RecordFieldType.String:
                        return Convert.ToString(valor, CultureInfo.CurrentCulture);
                    default:
                        return Simple(valor);
                }
            }
            catch (FormatException)
            {
                return Convert.ToString(valor, CultureInfo.CurrentCulture);
            }
            catch (InvalidCastException)
            {
                return Convert.ToString(valor, CultureInfo.CurrentCulture);
            }
        }

        private static bool EsSimple(Type tipo)
        {
            Type basico = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return basico.IsPrimitive || basico.IsEnum || basico == typeof(string) || basico == typeof(decimal)
                || basico == typeof(DateTime) || basico == typeof(Guid);
        }

        private static object Simple(object valor)
        {
            return valor == null || EsSimple(valor.GetType()) ? valor : Convert.ToString(valor, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Store: no se renderiza; sus registros los muestran el grid o el combo que lo nombran.
    /// </summary>
    public class Store : StoreDataBound
    {
        public delegate void AjaxRefreshDataEventHandler(object sender, StoreRefreshDataEventArgs e);

        public event AjaxRefreshDataEventHandler RefreshData;

        public Store()
        {
        }

        internal void DispararRefresco(StoreRefreshDataEventArgs e)
        {
            if (RefreshData != null)
            {
                RefreshData(this, e);
            }
        }
    }

    /// <summary>
    /// Argumentos de una recarga: página, orden y parámetros enviados.
    /// </summary>
    public class StoreRefreshDataEventArgs : EventArgs
    {
        private readonly ParameterCollection _parameters;

        public StoreRefreshDataEventArgs(int start, int limit, string sort, SortDirection dir, ParameterCollection parameters)
        {
            Start = start;
            Limit = limit;
            Sort = sort;
            Dir = dir;
            _parameters = parameters ?? new ParameterCollection();
            Total = -1;
        }

        public int Limit { get; private set; }
        public int Start { get; private set; }
        public int Total { get; set; }
        public SortDirection Dir { get; private set; }
        public string Sort { get; private set; }

        public ParameterCollection Parameters
        {
            get { return _parameters; }
        }
    }
}
