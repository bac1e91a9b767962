/*
 * Saves one child entity that belongs to a parent, routing it to delete, insert or update on a
 * connection already opened by an outer operation. Save picks the action from the Csla state
 * flags. Each Do method then chooses between the shared connection and database stored in
 * ApplicationContext.LocalContext and the plain DbConnection entry. It hands off to the
 * DoUniversal methods of EditableSingleDaoBehavior, and no method here opens or closes a
 * connection.
 */
using System;
using System.Data;
using Csla;
using Csla.Core;
using Csla.Data;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    internal class EditableChildSingleDaoBehavior<T> : EditableSingleDaoBehavior<T>
        where T : IEditableEntity
    {
        public EditableChildSingleDaoBehavior(IInternalGenericDao dao)
            : base(dao)
        {
        }

        /// <summary>
        /// IsDeleted is checked before IsNew, so a new item that was deleted goes to DoDelete,
        /// which then returns without touching the database.
        /// </summary>
        public void Save(T entity, IEditableEntity parent)
        {
            BusinessBase businessBaseEntity = entity as BusinessBase;
            if (businessBaseEntity == null)
                throw new ArgumentException("El objeto a guardar debería heredar de Csla.Core.BusinessBase");

            // Lets the save code write properties such as the id and version without Csla's
            // property checks.
            using (BypassPropertyChecks(businessBaseEntity))
            {
                if (businessBaseEntity.IsDeleted)
                    DoDelete(entity);
                else if (businessBaseEntity.IsNew)
                    DoInsert(entity, parent);
                else
                    DoUpdate(entity);
            }
        }


        protected internal virtual void DoInsert(T obj, IEditableEntity parent)
        {
            IDbConnection cn;
            IDatabase db = _dao.Database;

            //Cuando se comparten conexiones y transacciones
            IDbConnection cnShared = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            IDatabase dbConnectionShared = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            // The shared pair is used only when both entries exist and the shared database has the
            // same type and connection string as this dao's database. Otherwise db stays
            // _dao.Database and the connection comes from the DbConnection entry, which a caller
            // must have placed in the local context.
            if (cnShared != null && dbConnectionShared != null && dbConnectionShared.GetType() == _dao.Database.GetType()
                && dbConnectionShared.ConnectionString == _dao.Database.ConnectionString)
            {
                cn = cnShared;
                db = dbConnectionShared;
            }else
                cn = (IDbConnection)ApplicationContext.LocalContext["DbConnection"];


            // The parent is passed on so the insert can send its id as en_padre_id.
            DoUniversalInsert(obj, cn, db, parent);
        }

        protected internal override void DoUpdate(T obj)
        {
            // A clean child is skipped entirely, so its own children are not visited either.
            if (!obj.IsDirty) return;

            IDbConnection cn;
            IDatabase db = _dao.Database;

            //Cuando se comparten conexiones y transacciones
            IDbConnection cnShared = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            IDatabase dbConnectionShared = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (cnShared != null && dbConnectionShared != null && dbConnectionShared.GetType() == _dao.Database.GetType()
                && dbConnectionShared.ConnectionString == _dao.Database.ConnectionString)
            {
                cn = cnShared;
                db = dbConnectionShared;
            }
            else
                cn = (IDbConnection)ApplicationContext.LocalContext["DbConnection"];

            DoUniversalUpdate(obj, cn, db);
        }

        protected internal override void DoDelete(T obj)
        {
            
            // Only a dirty, already persisted child item is deleted; a new one has no row, so it
            // returns before any command is built.
            if (!obj.IsDirty) return;
            if (obj.IsNew) return;
            if (!obj.IsChild) return;
            

            IDbConnection cn;
            IDatabase db = _dao.Database;

            //Cuando se comparten conexiones y transacciones
            IDbConnection cnShared = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            IDatabase dbConnectionShared = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (cnShared != null && dbConnectionShared != null && dbConnectionShared.GetType() == _dao.Database.GetType()
                && dbConnectionShared.ConnectionString == _dao.Database.ConnectionString)
            {
                cn = cnShared;
                db = dbConnectionShared;
            }
            else
                cn = (IDbConnection)ApplicationContext.LocalContext["DbConnection"];

            DoUniversalDelete(obj, cn, db);
        }
    }
}
