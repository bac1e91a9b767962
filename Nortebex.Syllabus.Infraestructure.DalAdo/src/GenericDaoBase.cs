using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Extensions;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    /// <summary>
    /// Implementa todos los métodos necesarios para la recuperación y almacenamiento
    /// de los objetos. Es el responsable de controlar las transacciones y las conexiones
    /// a la base de datos.
    /// </summary>
    public abstract class GenericDaoBase : ObjectFactory, IInternalGenericDao
    {
        /// <summary>
        /// Instancia de <see cref="ILogger"/>, utilizado para procesar los
        /// mensajes de información.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(GenericDaoBase));

        /// <summary>
        /// Instancia de la base de datos configurada para cada <see cref="IDao"/>
        /// </summary>
        protected readonly IDatabase _db;

        /// <summary>
        /// Prefijo utilizado para los parámetros conocidos de los procedimientos almacenados. Por ejemplo[i_][f_]
        /// </summary>
        private string _parameterPrefix;

        /// <summary>
        /// Nombre del procedimiento almacenado para las operaciones de inserción para
        /// los objetos que serán almacenados en base a esta <see cref="GenericDaoBase"/>
        /// </summary>
        private string _addProcedureName;

        /// <summary>
        /// Nombre del procedimiento almacenado para las operaciones de actualización para
        /// los objetos que serán almacenados en base a esta <see cref="GenericDaoBase"/>
        /// </summary>
        private string _updateProcedureName;

        /// <summary>
        /// Nombre del procedimiento almacenado para las operaciones de eliminación para
        /// los objetos que serán almacenados en base a esta <see cref="GenericDaoBase"/>
        /// </summary>
        private string _deleteProcedureName;

        /// <summary>
        /// Nombre de procedimiento almacenado que será utilizado si no existe un procedimiento específico
        /// para un objeto determinado.
        /// </summary>
        private string _defaultQueryCommandName;

        /// <summary>
        /// Maps a criteria or entity type, or an open generic definition, to a builder of the
        /// stored procedure name.
        /// </summary>
        private readonly IDictionary<Type, Func<object, string>> _queries = new Dictionary<Type, Func<object, string>>();
        /// <summary>
        /// Flags exposed for callers to read and set; this class only stores them.
        /// </summary>
        public bool _insertSession = true;
        public bool _applyCache = false;

        IDictionary<Type, Func<object, string>> IInternalGenericDao.RegisteredQueries
        {
            get { return _queries; }
        }

        public bool InsertSession
        {
            get { return _insertSession; }
            set { _insertSession = value; }
        }

        public bool ApplyCache
        {
            get { return _applyCache; }
            set { _applyCache =  value; }
        }

        /// <summary>
        /// Constructor de la clase <see cref="GenericDaoBase"/>
        /// </summary>
        /// <param name="db">Instancia de <see cref="IDatabase"/> a utilizar.</param>
        public GenericDaoBase(IDatabase db)
        {
            // The logger created here is discarded; logging goes through the static log field.
            _db = db;
            ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(GenericDaoBase));
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.Database"/>
        /// </summary>
        public IDatabase Database
        {
            get { return _db; }
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.DefaultQueryCommandName"/>
        /// </summary>
        public string DefaultQueryCommandName
        {
            get { return _defaultQueryCommandName; }
        }

        /// <summary>
        /// Define el prefijo que será utilizado por los parámetros del procedimiento almacenado.
        /// </summary>
        /// <param name="prefix">Prefijo que será utilizado en los parámetros</param>
        protected void SetParameterPrefix(string prefix)
        {
            _parameterPrefix = prefix;
        }

        /// <summary>
        /// Define el procedimiento almacenado de inserción para este <see cref="IInternalGenericDao"/>
        /// </summary>
        /// <param name="name"></param>
        protected void SetAddProcedureName(string name)
        {
            _addProcedureName = name;
        }

        /// <summary>
        /// Define el procedimiento almacenado de actualización para este <see cref="IInternalGenericDao"/>
        /// </summary>
        /// <param name="name"></param>
        protected void SetUpdateProcedureName(string name)
        {
            _updateProcedureName = name;
        }

        /// <summary>
        /// Define el procedimiento almacenado de eliminación para este <see cref="IInternalGenericDao"/>
        /// </summary>
        /// <param name="name"></param>
        protected void SetDeleteProcedureName(string name)
        {
            _deleteProcedureName = name;
        }
        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.ParameterPrefix"/>
        /// </summary>
        public string ParameterPrefix
        {
            get { return _parameterPrefix; }
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.AddProcedureName"/>
        /// </summary>
        public string AddProcedureName
        {
            get { return _addProcedureName; }
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.UpdateProcedureName"/>
        /// </summary>
        public string UpdateProcedureName
        {
            get { return _updateProcedureName; }
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.DeleteProcedureName"/>
        /// </summary>
        public string DeleteProcedureName
        {
            get { return _deleteProcedureName; }
        }

        /// <summary>
        /// Registra un nombre de procedimiento por defecto que será utilizado para todas aquellas
        /// consultas que no tengan un procedimiento registrado de manera particular.
        /// </summary>
        /// <param name="defaultCommandName">Nombre del Procedimiento almacenado</param>
        protected void RegisterQuery(string defaultCommandName)
        {
            // The default command serves every query whose criteria is null.
            Guard.AgainstNullOrEmptyString(defaultCommandName, "defaultCommandName");
            _defaultQueryCommandName = defaultCommandName;
        }

        /// <summary>
        /// Registra un procedimiento almacenado específico para consultar objetos de tipo
        /// <typeparam name="T"></typeparam>. Este procedimiento será utilizado de manera específica también
        /// para aquellas funciones que desencadenen en <code><see cref="FindByPagingCriteria{T}"/></code>,
        /// <code><see cref="FindByCriteria{T}"/></code>,<code><see cref="FindAll{T}"/></code> y
        /// <code><see cref="FindByParentId{T}"/></code>.
        /// </summary>
        /// <typeparam name="T">Tipo de la entidad utilizada como criterio</typeparam>
        /// <param name="commandName">Nombre del procedimiento que será utilizado</param>
        protected void RegisterQuery<T>(string commandName) where T:class
        {
            RegisterQuery(typeof(T), commandName);
        }

        /// <summary>
        /// Registra un procedimiento almacenado específico para consultar objetos que implementen
        /// la interface <see cref="IEntity"/>.
        /// </summary>
        /// <param name="objectType">Tipo de objeto con el que se verificará la intancia</param>
        /// <param name="commandName">Nombre del procedimiento que será utilizado</param>
        protected void RegisterQuery(Type objectType, string commandName)
        {
            Guard.AgainstNullOrEmptyString(commandName, "commandName");
            // The fixed name is wrapped as a builder that ignores its argument.
            RegisterQuery(objectType, () =>  commandName);
        }

        protected void RegisterQuery<T>(Func<string> commandNameBuilder) where T : class
        {
            RegisterQuery(typeof(T), commandNameBuilder);
        }

        protected void RegisterQuery(Type objectType, Func<string> commandNameBuilder)
        {
            RegisterQuery(objectType, (obj) => commandNameBuilder());
        }

        protected void RegisterQuery<T>(Func<T,string> commandNameBuilder) where T: class
        {
            // The builder receives the criteria object and can choose the procedure name from its
            // values; the cast fails if a different type is passed.
            RegisterQuery(typeof(T), criteria => commandNameBuilder((T)criteria));
        }

        protected void RegisterQuery(Type objectType, Func<object, string> commandNameBuilder)
        {
            // Dictionary.Add throws when the same type is registered twice, so each type may be
            // registered only once per dao.
            _queries.Add(objectType, commandNameBuilder);
        }

        /// <summary>
        /// Resolves by the runtime type of obj, not a declared base type; subclasses need their own
        /// registration.
        /// </summary>
        public string ResolveCommandName(object obj)
        {
            if (obj == null)
                return DefaultQueryCommandName;
            Type t = obj.GetType();

            return DoResolveCommandName(t, obj);
        }

        public string ResolveCommandName<T>() where T: class
        {
            return ResolveCommandName(typeof (T));
        }

        public string ResolveCommandName(Type objectType)
        {
            return DoResolveCommandName(objectType);
        }

        private string DoResolveCommandName(Type objectType, object obj = null)
        {
            Func<object, string> builder;

            _queries.TryGetValue(objectType, out builder);
            // A closed generic type falls back to its open definition, so registering Foo<> covers
            // Foo<int>, Foo<string> and so on.
            if (builder == null && objectType.IsGenericType) _queries.TryGetValue(objectType.GetGenericTypeDefinition(), out builder);

            if (builder == null)
                throw new ArgumentException(string.Format("El tipo de objeto [{0}] debería estar registrado."
                    + "\n\nDebe registrar de la siguiente manera en el constructor del Dao correspondiente"
                    + "[{1}]\n\nRegisterQuery<{0}>(\"NombreProcedimientoAlmacenado\");", objectType, GetType()),
                    "obj");

            // When resolving from a Type, builders get a null argument, so builders that read the
            // criteria must only be used through ResolveCommandName(object).
            return builder(obj);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.FindAll{T}"/>
        /// </summary>
        IList<T> IInternalGenericDao.FindAll<T>()
        {
            var behavior = new ListDaoBehavior<T>(this);
            return behavior.GetList();
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.FindByCriteria{T}"/>
        /// </summary>
        public virtual IList<T> FindByCriteria<T>(ICriteria criteria) where T : IEntity
        {
            var behavior = new ListDaoBehavior<T>(this);
            return behavior.GetList(criteria);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.FindByParentId{T}"/>
        /// </summary>
        IList<T> IInternalGenericDao.FindByParentId<T>(int parentId)
        {
            var behavior = new ListDaoBehavior<T>(this);
            return behavior.GetList(parentId);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.FindByPagingCriteria{T}"/>
        /// </summary>
        IPagedList<T> IInternalGenericDao.FindByPagingCriteria<T>(IPagingCriteria criteria)
        {
            var behavior = new ListDaoBehavior<T>(this);
            return behavior.GetPagedList(criteria);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.GetById{T}"/>
        /// </summary>
        T IInternalGenericDao.GetById<T>(int id)
        {
            // Editable roots are loaded through the editable behavior; everything else through the
            // read-only one.
            return typeof(T).Implements<IEditableRoot>() ?
                new EditableSingleDaoBehavior<T>(this).GetObject(id) :
                new SingleDaoBehavior<T>(this).GetObject(id);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.GetByCriteria{T}"/> 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="criteria"></param>
        /// <returns></returns>
        T IInternalGenericDao.GetByCriteria<T>(Csla.ICriteria criteria)
        {
            return typeof(T).Implements<IEditableRoot>() ?
                new EditableSingleDaoBehavior<T>(this).GetObject(criteria) :
                new SingleDaoBehavior<T>(this).GetObject(criteria);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.Save{T}"/>
        /// </summary>
        T IInternalGenericDao.Save<T>(T entity)
        {
            // Delete, insert or update is decided inside Save from the entity's CSLA state.
            return new EditableRootSingleDaoBehavior<T>(this).Save(entity);
        }

        internal void SaveChild<T>(T entity, IEditableEntity parent) where T : IEditableEntity
        {
            new EditableChildSingleDaoBehavior<T>(this).Save(entity, parent);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.Delete{T}"/>
        /// </summary>
        void IInternalGenericDao.Delete<T>(T entity)
        {
            new EditableRootSingleDaoBehavior<T>(this).Delete(entity);
        }

        /// <summary>
        /// <see cref="Nortebex.Syllabus.Infraestructure.DalAdo.IDao.Execute(T)"/>
        /// <para>Utiliza el <see cref="CommandDaoBehavior{T}"/>.</para>
        /// </summary>
        /// <typeparam name="T">Tipo de la entidad utilizada como comando</typeparam>
        /// <param name="criteria">Instancia que será enviada como comando hacia la base de datos</param>
        /// <returns></returns>
        T IInternalGenericDao.Execute<T>(T criteria)
        {
            return new CommandDaoBehavior<T>(this).Execute(criteria);
        }

        /// <summary>
        /// Asigna el valor <code>id</code> al objeto <code>obj</code> siempre y cuando este
        /// último implemente la interface <see cref="IInternalEntity"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">Objeto que será modificado</param>
        /// <param name="id">Valor que será definido para el objeto</param>
        public void SetId<T>(T obj, int id)
        {
            // Unlike GetItem, this reports a missing IInternalEntity with a descriptive exception
            // instead of an invalid cast.
            var entity = obj as IInternalEntity;
            if (entity != null)
            {
                ((IInternalEntity) obj).SetId(id);
            }
            else
                throw new Exception(string.Format("El objeto {0} no implementa la interfaz IInternalEntity", obj));
        }
    }
}
