using System;
using System.Data;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    /// <summary>
    /// Saves a root entity by choosing delete, insert or update from its CSLA state flags; the
    /// entity must derive from Csla.Core.BusinessBase or Save throws.
    /// </summary>
    internal class EditableRootSingleDaoBehavior<T> : EditableSingleDaoBehavior<T>
        where T : IEditableEntity
    {
        public EditableRootSingleDaoBehavior(IInternalGenericDao dao)
            : base(dao){}

        public T Save(T entity)
        {
            var csla = entity as Csla.Core.BusinessBase;

            if (csla == null)
                throw new ArgumentException("El objeto a guardar debería heredar de " +
                                            "Csla.Core.BusinessBase");

            // Property checks stay bypassed for the whole save, so values written back during
            // insert, update or delete skip authorization and rules.
            using (BypassPropertyChecks(csla))
            {
                //Si está eliminado se elimina de la base de datos
                if (csla.IsDeleted)
                {
                    // Deleted is checked before new, so an object that is both new and marked
                    // deleted goes to DoDelete, which then returns without touching the database.
                    DoDelete(entity);
                }
                //Si el objeto es nuevo se inserta en la base de datos
                else if (csla.IsNew)
                {
                    DoInsert(entity);
                }
                else //Si el objeto no es nuevo entonces se actualiza
                {
                    DoUpdate(entity);
                }
            }

            // The same instance is returned, carrying any values set during the save.
            return entity;
        }

        /// <summary>
        /// <see cref="Csla.DataPortal.Insert"/>
        /// </summary>
        /// <param name="obj">Objeto que será guardado</param>
        protected internal virtual void DoInsert(T obj)
        {
            //verifica si la conexión ya existe (si ya se ejecuta en el contexto de una trnsacción
            //entonces usará la conexión de la primera transacción para no volver a crear conexiones)         
            IDbConnection dbCn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            
            IDatabase dbIn = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            // The shared connection is reused only when the shared database has the same concrete
            // type and connection string as this dao's; otherwise a private connection is opened.
            if (dbCn != null && dbIn != null && dbIn.GetType() == _dao.Database.GetType() &&
                dbIn.ConnectionString == _dao.Database.ConnectionString)
            {
                DoUniversalInsert(obj, dbCn, dbIn);
                // On the shared path the connection is neither opened nor disposed here; whoever
                // stored it in LocalContext owns it.
                return;
            }

            using (var cn = _dao.Database.CreateConnection())
            {
                cn.Open();

                //Global database connection. Utilizado en CslaDataProvider (DPM) sup. ObjectContainers
                //lo reutiliza en las operaciones de las conexiones hijas
                ApplicationContext.LocalContext["DbConnection"] = cn;

                DoUniversalInsert(obj, cn, _dao.Database);

                // The "DbConnection" entry is removed only on the client; elsewhere it stays in
                // LocalContext after the using block has disposed the connection.
                if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Client)
                {
                    ApplicationContext.LocalContext.Remove("DbConnection");
                }
            }
        }

        /// <summary>
        /// <see cref="Csla.DataPortal.Update"/>
        /// </summary>
        /// <param name="obj">Objeto que será guardado</param>
        protected internal override void DoUpdate(T obj)
        {
            // Clean objects are not sent to the database at all, so an update with no changes is a
            // no-op.
            if (!obj.IsDirty) return;

            //verifica si la conexión ya existe (si ya se ejecuta en el contexto de una trnsacción
            //entonces usará la conexión de la primera transacción para no volver a crear conexiones)         
            IDbConnection dbCn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;

            IDatabase dbIn = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (dbCn != null && dbIn != null && dbIn.GetType() == _dao.Database.GetType() &&
                dbIn.ConnectionString == _dao.Database.ConnectionString)
            {
                DoUniversalUpdate(obj, dbCn, dbIn);
                return;
            }

            using (var cn = _dao.Database.CreateConnection())
            {
                cn.Open();

                //Global database connection. Utilizado en CslaDataProvider (DPM) sup. ObjectContainers
                //lo reutiliza en las operaciones de las conexiones hijas
                ApplicationContext.LocalContext["DbConnection"] = cn;

                DoUniversalUpdate(obj, cn, _dao.Database);

                if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Client)
                {
                    ApplicationContext.LocalContext.Remove("DbConnection");
                }
            }
        }

        /// <summary>
        /// <see cref="Csla.DataPortal.Delete"/>
        /// </summary>
        /// <param name="obj">Objeto que será guardado</param>
        protected internal override void DoDelete(T obj)
        {
            // Only dirty, persisted root objects are deleted here; new objects never existed in
            // the database and children are deleted through their parent.
            if (!obj.IsDirty || obj.IsNew || obj.IsChild) return;

            //verifica si la conexión ya existe (si ya se ejecuta en el contexto de una trnsacción
            //entonces usará la conexión de la primera transacción para no volver a crear conexiones)         
            IDbConnection dbCn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;

            IDatabase dbIn = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (dbCn != null && dbIn != null && dbIn.GetType() == _dao.Database.GetType() &&
                dbIn.ConnectionString == _dao.Database.ConnectionString)
            {
                DoUniversalDelete(obj, dbCn, dbIn);
                return;
            }

            // Unlike insert and update, this path does not publish the connection as
            // "DbConnection", so child operations cannot pick it up from LocalContext.
            IDatabase db = _dao.Database;
            using (IDbConnection cn = db.CreateConnection())
            {
                cn.Open();
                DoUniversalDelete(obj, cn, _dao.Database);
            }
        }
    }
}
