using System;
using Csla.Core;
using Csla.Server;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    /// <summary>
    /// Forma parte de la capa de AccesoDatos y se encarga manejar el ciclo de vida de las instancias
    /// Todas las clases <see cref="ObjectFactory"/> deberían extender esta clase.
    /// </summary>
    /// <typeparam name="T">Dominio</typeparam>
    public abstract class GenericFactoryBase<T> : ObjectFactory
        where T : IBusinessObject
    {
        /// <summary>
        /// Instancia del Dao. Por lo general <see cref="GenericDaoBase{T}" />
        /// </summary>
        private readonly IInternalGenericDao _dao;

        /// <summary>
        /// The DAO comes in as IGenericDao but must also implement IInternalGenericDao. Otherwise
        /// construction throws ArgumentOutOfRangeException, so Dao is never null in a built
        /// factory.
        /// </summary>
        protected GenericFactoryBase(IGenericDao dao)
        {
            _dao = dao as IInternalGenericDao;

            if (_dao == null)
                throw new ArgumentOutOfRangeException("dao",
                                                      string.Format(
                                                          "{0} debería implementar la interfaz IInternalGenericDao",
                                                          dao.GetType()));
        }

        internal IInternalGenericDao Dao
        {
            get { return _dao; }
        }

        /// <summary>
        /// T comes from the located ICreateObject rather than from a constructor call. The domain
        /// type then sets its own defaults through DaoHelpers.
        /// </summary>
        public virtual T Create()
        {
            var createObject = ServiceLocator.Current.GetInstance<ICreateObject>();
            T obj = createObject.CreateInstance<T>();

            InitializeValues(obj);
            return obj;
        }

        /// <summary>
        /// Same as Create(), but param is handed on to the initialization of defaults.
        /// </summary>
        public virtual T Create(object param)
        {
            var createObject = ServiceLocator.Current.GetInstance<ICreateObject>();
            T obj = createObject.CreateInstance<T>();

            InitializeValues(obj, param);
            return obj;
        }

        protected virtual void InitializeValues(object obj, object param)
        {
            DaoHelpers.InvokeInitializeValues<T>(obj, param);
        }

        protected virtual void InitializeValues(object obj)
        {
            DaoHelpers.InvokeInitializeValues<T>(obj);
        }
    }
}
