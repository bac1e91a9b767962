using System;


using System.ComponentModel;
using System.Collections;
using System.Globalization;
using Nortebex.Syllabus.Infrastructure.RuleConverters.Servicio;
using System.ServiceModel;
using System.Diagnostics;
using System.Configuration;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using ILOG.Rules;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Nortebex.Syllabus.Infrastructure.RuleConverters
{
    #region COVERTIDORES

    public class Constantes
    {
        public static String PRC_OBT_CENTRO_UNIVERSITARIO = "PKG_SGA_CENTRO_UNIVERSITARIO.PRC_OBT_CENTRO_UNIVERSITARIO";
        public static String PRC_OBT_MODALIDADES = "PKG_SGA_MODALIDAD.PRC_OBT_MODALIDADES";
        public static String PRC_OBT_NIVEL_ACADEMICO = "PKG_SGA_TIPO_ESTUDIO.PRC_OBT_TIPOS_ESTUDIO";
        public static String PRC_OBT_UNIDADES_ACADEMICAS = "PKG_SGA_UNIDAD_OPERATIVA.PRC_OBT_UNIDADES_OPERATIVAS";
        public static String PRC_OBT_AREAS_FORMACION = "PKG_SGA_AREA_FORMACION.PRC_OBT_AREAS_FORMACION";
        public static String PRC_OBT_TODOS_PROG_ACAD = "PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_TODOS_PROG_ACAD";
        public static String PRC_OBT_PERIODO_ACADEMICO = "PKG_SGA_PERIODO_GENERAL.PRC_OBT_PERIODOS";
        public static String PRC_OBT_RECONOCIMIENTOS2 = "PKG_SGA_TIPO_REC_ESTUDIO.PRC_OBT_RECONOCIMIENTOS2";
        public static String PRC_OBT_TRE_SUBTIPO = "PKG_SGA_TRE_SUBTIPO.PRC_OBT_TRE_SUBTIPOS";
    }

    public class Util
    {
        public static IServicio CrearClienteServicio()
        {
            WSHttpBinding binding = new WSHttpBinding();
            binding.Security.Mode = SecurityMode.None;
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            EndpointAddress endpoint = new EndpointAddress(Global.CONVERTIDORESENDPOINT);
            IServicio client = null;
            ChannelFactory<IServicio> cn = new ChannelFactory<IServicio>(binding, endpoint);
            client = cn.CreateChannel();
            return client;
        }
    }

    public interface IDescriptor
    {
        int Codigo
        {
            get;
            set;
        }

        string Valor
        {
            get;
            set;
        }
    }

    public abstract class Converter<TDescriptor> : TypeConverter where TDescriptor : IDescriptor
    {
        private Hashtable _items;
        protected Converter() {
            _items = new Hashtable();
            // Mono's WCF client leaves an ambient transaction of its own on the calling thread,
            // which the thread's next database work would join: the thread's own is put back.
            System.Transactions.Transaction propia = System.Transactions.Transaction.Current;
            try
            {
                InitializeData();
            }
            finally
            {
                System.Transactions.Transaction.Current = propia;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                if (culture != null && culture.LCID == CultureInfo.InvariantCulture.LCID)
                {
                    return (TDescriptor)Activator.CreateInstance(typeof(TDescriptor), Convert.ToInt32(value));
                }
                else
                {
                    return FindEntity((string)value);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                IDescriptor entity = (IDescriptor)value;
                if (culture != null && culture.LCID == CultureInfo.InvariantCulture.LCID)
                {
                    return entity.Codigo.ToString();
                }
                string stringValue = (string)_items[entity];
                if (stringValue == null)
                {
                    return entity.Codigo.ToString();
                }
                else
                {
                    return stringValue;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(_items.Keys);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            return value is TDescriptor;
        }

        private TDescriptor FindEntity(string entityName)
        {
            foreach (DictionaryEntry item in _items)
            {
                if (entityName.Equals(item.Value))
                {
                    return (TDescriptor)item.Key;
                }
            }
            throw new ArgumentException(String.Format("{0} desconocido: '{1}'", typeof(TDescriptor), entityName));
        }

        protected void AddItem(int id, string value)
        {
            _items.Add(Activator.CreateInstance(typeof(TDescriptor), id), value);
        }

        public virtual void InitializeData()
        {
            LoggerSingleton.Instance.Debug("Converter InitializeData");
        }
    }

    public class Descriptor<T> : IDescriptor where T : IDescriptor
    {
        public static bool operator ==(Descriptor<T> a, T b)
        {
            return a.Codigo == b.Codigo;
        }

        public static bool operator !=(Descriptor<T> a, T b)
        {
            return !(a.Codigo == b.Codigo);
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is T && ((IDescriptor)obj).Codigo == Codigo;
        }

        public int Codigo
        {
            get;set;
        }

        public string Valor
        {
            get;set;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }
    }

    public class Global
    {
        public static readonly string SERVICIOCONVERTIDORES = ConfigurationManager.AppSettings["Syllabus.Convertidores.Servicio"];
        public static readonly string CONVERTIDORESENDPOINT = SERVICIOCONVERTIDORES + "/Servicio";
    }

    [TypeConverter(typeof(ActividadServicioConverter))]
    public class ActividadServicioDescriptor : Descriptor<ActividadServicioDescriptor>
    {
        public ActividadServicioDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.ActividadServicio")]
    public class ActividadServicioConverter : Converter<ActividadServicioDescriptor>
    {
        public override void InitializeData()
        {
            this.AddItem(1, "Solicitar reconocimiento");
            this.AddItem(2, "Registrar resultados de validación");
            this.AddItem(3, "Evaluar reconocimiento validación");
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(ModalidadConverter))]
    public class ModalidadDescriptor : Descriptor<ModalidadDescriptor>
    {
        public ModalidadDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.Modalidad")]
    public class ModalidadConverter : Converter<ModalidadDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_MODALIDADES, "mod_id", "mod_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(PeriodoAcademicoConverter))]
    public class PeriodoAcademicoDescriptor : Descriptor<PeriodoAcademicoDescriptor>
    {
        public PeriodoAcademicoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.PeriodoAcademico")]
    public class PeriodoAcademicoConverter : Converter<PeriodoAcademicoDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_PERIODO_ACADEMICO, "pac_id", "pac_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(ProgramaAcademicoConverter))]
    public class ProgramaAcademicoDescriptor : Descriptor<ProgramaAcademicoDescriptor>
    {
        public ProgramaAcademicoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.ProgramaAcademico")]
    public class ProgramaAcademicoConverter : Converter<ProgramaAcademicoDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_TODOS_PROG_ACAD, "pra_id", "pra_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(SubtipoReconocimientoConverter))]
    public class SubtipoReconocimientoDescriptor : Descriptor<SubtipoReconocimientoDescriptor>
    {
        public SubtipoReconocimientoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.SubtipoReconocimiento")]
    public class SubtipoReconocimientoConverter : Converter<SubtipoReconocimientoDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_TRE_SUBTIPO, "str_id", "str_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(NivelAcademicoConverter))]
    public class NivelAcademicoDescriptor : Descriptor<NivelAcademicoDescriptor>
    {
        public NivelAcademicoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.NivelAcademico")]
    public class NivelAcademicoConverter : Converter<NivelAcademicoDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_NIVEL_ACADEMICO, "nac_id", "nac_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(CentroUniversitarioConverter))]
    public class CentroUniversitarioDescriptor : Descriptor<CentroUniversitarioDescriptor>
    {
        public CentroUniversitarioDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.CentroUniversitario")]
    public class CentroUniversitarioConverter : Converter<CentroUniversitarioDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_CENTRO_UNIVERSITARIO, "cen_id", "cen_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(TipoReconocimientoConverter))]
    public class TipoReconocimientoDescriptor : Descriptor<TipoReconocimientoDescriptor>
    {
        public TipoReconocimientoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.TipoReconocimiento")]
    public class TipoReconocimientoConverter : Converter<TipoReconocimientoDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_RECONOCIMIENTOS2, "tre_id", "tre_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    [TypeConverter(typeof(UnidadAcademicaConverter))]
    public class UnidadAcademicaDescriptor : Descriptor<UnidadAcademicaDescriptor>
    {
        public UnidadAcademicaDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }

    [RuleExtension(default(RuleExtensionCategory), "Nortebex.Syllabus.Infrastructure.RuleConverters.UnidadAcademica")]
    public class UnidadAcademicaConverter : Converter<UnidadAcademicaDescriptor>
    {
        public override void InitializeData()
        {
            IServicio cliente = Util.CrearClienteServicio();
            ItemConvertidor[] arrayConvertidor = cliente.ObtenerMedianteProcedimiento(Constantes.PRC_OBT_UNIDADES_ACADEMICAS, "uop_id", "uop_nombre");
            foreach (ItemConvertidor row in arrayConvertidor)
            {
                this.AddItem(row.Id, row.Valor);
            }
            base.InitializeData();
        }
    }

    #endregion

    public class LoggerSingleton
    {
        private static Logger _logger;

        public static Logger Instance
        {
            get
            {
                if(_logger == null)
                _logger = LogManager.GetCurrentClassLogger();
                return _logger;
            }
        }
    }
    
    public class EventViewerLog
    {
        private const string Source = "Syllabus RuleConverters";

        static EventViewerLog()
        {
            if (!EventLog.SourceExists(Source))
                EventLog.CreateEventSource(Source, "Application");
        }

        public static void Write(Type type, string message)
        {
            EventLog.WriteEntry(Source, FormatMessage(type, message, null, null));
        }

        public static void Write(Type type, string message, Exception exception)
        {
            EventLog.WriteEntry(Source, FormatMessage(type, message, exception, exception.StackTrace));
        }

        private static string FormatMessage(Type type, string message, Exception exception, string st)
        {
            return string.Format("{0} {1} {2} {3} {4}", DateTime.Now, type.Name, message, exception, st);
        }
    }

}


namespace Nortebex.Syllabus.Infrastructure.RuleConverters.Servicio
{
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0"), Serializable, DebuggerStepThrough, DataContract(Name = "ItemConvertidor", Namespace = "http://schemas.datacontract.org/2004/07/Nortebex.Syllabus.ServicioConvertidores")]
    public class ItemConvertidor : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private int IdField;
        [OptionalField]
        private string ValorField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember]
        public int Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if (!this.IdField.Equals(value))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public string Valor
        {
            get
            {
                return this.ValorField;
            }
            set
            {
                if (!object.ReferenceEquals(this.ValorField, value))
                {
                    this.ValorField = value;
                    this.RaisePropertyChanged("Valor");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [ServiceContract(ConfigurationName = "Servicio.IServicio"), GeneratedCode("System.ServiceModel", "3.0.0.0")]
    public interface IServicio
    {
        [OperationContract(Action = "http://tempuri.org/IServicio/ObtenerMedianteProcedimiento", ReplyAction = "http://tempuri.org/IServicio/ObtenerMedianteProcedimientoResponse")]
        ItemConvertidor[] ObtenerMedianteProcedimiento(string nombreProcedimiento, string nombreColumnaCodigo, string nombreColumnaDescripcion);
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0"), DebuggerStepThrough]
    public class ServicioClient : ClientBase<IServicio>, IServicio
    {
        public ServicioClient()
        {
        }

        public ServicioClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public ServicioClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServicioClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServicioClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public ItemConvertidor[] ObtenerMedianteProcedimiento(string nombreProcedimiento, string nombreColumnaCodigo, string nombreColumnaDescripcion)
        {
            return base.Channel.ObtenerMedianteProcedimiento(nombreProcedimiento, nombreColumnaCodigo, nombreColumnaDescripcion);
        }
    }
}
