/*
 * Implements stored-procedure data access for Csla objects: CommandDaoBehavior runs one command
 * object and SingleDaoBehavior fetches a single entity. EditableSingleDaoBehavior inserts, updates
 * and deletes entities and cascades saves to their children. Each entry point first looks for a
 * shared connection and database in ApplicationContext.LocalContext and uses them only when they
 * match the dao's database; otherwise it works on its own connection. Procedure names, the
 * parameter prefix and the field mapping come from the IInternalGenericDao. Child saves are
 * dispatched by reflection to a dao resolved from the service locator by the child type's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Server;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Csla.Data;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    /// <summary>
    /// Runs the stored procedure resolved for T with the criteria object's parameters and copies
    /// results back into that same object.
    /// </summary>
    internal class CommandDaoBehavior<T> : ObjectFactory where T : IBusinessObject
    {
        private readonly IInternalGenericDao _dao;

        public CommandDaoBehavior(IInternalGenericDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// With a matching shared pair, the command runs on the shared connection and nothing is
        /// disposed. Otherwise a new connection is opened and disposed after the call. Either way
        /// the returned object is the criteria passed in, now filled from the command.
        /// </summary>
        public T Execute(T criteria)
        {
            IDatabase db = _dao.Database;

            //Cuando se comparten conexiones y transacciones
            IDbConnection cnShared = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            IDatabase dbConnectionShared = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (cnShared != null && dbConnectionShared != null && dbConnectionShared.GetType() == _dao.Database.GetType()
                && dbConnectionShared.ConnectionString == _dao.Database.ConnectionString)
                _Execute(cnShared, criteria, dbConnectionShared);
            else
                using (IDbConnection cn = db.CreateConnection())
                {
                    //Se abre la conexion
                    cn.Open();
                    _Execute(cn, criteria, _dao.Database);
                }

            return criteria;
        }

        protected void _Execute(IDbConnection cnShared, T criteria, IDatabase db)
        {
            string commandName = _dao.ResolveCommandName(typeof(T));

            using (IDbCommand cmd = db.CreateSPCommand(commandName, cnShared))
            {
                // Criteria parameters must be added before execution, and fields are loaded only
                // after it, from the executed command.
                DaoHelpers.InvokeAddCriteriaParameters(_dao, criteria, cmd);

                _dao.Database.ExecuteNonQuery(cmd);
                DaoHelpers.InvokeLoadFields(_dao, cmd, criteria);
            }
        }
    }

    /// <summary>
    /// Read side: fetches one entity of type T through a procedure whose name the dao resolves.
    /// </summary>
    internal class SingleDaoBehavior<T> : ObjectFactory where T : IEntity
    {
        protected readonly IInternalGenericDao _dao;

        public SingleDaoBehavior(IInternalGenericDao dao)
        {
            _dao = dao;
        }

        internal T GetObject(int id)
        {
            IDbConnection cn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            IDatabase db = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            // The shared pair is used only when both entries exist and match the dao's database
            // type and connection string; that connection is left open for its owner. Otherwise a
            // connection is opened for this call and closed by the using block.
            if (cn != null && db != null && db.GetType() == _dao.Database.GetType() &&
                db.ConnectionString == _dao.Database.ConnectionString)
                return _GetObject(db, cn, id);

            IDatabase database = _dao.Database;
            T ret;
            using (IDbConnection newCn = database.CreateConnection())
            {
                newCn.Open();
                ret = _GetObject(database, newCn, id);
            }
            return ret;
        }

        private T _GetObject(IDatabase db, IDbConnection cn, int id)
        {
            T ret = default(T);

            string commandName = _dao.ResolveCommandName(typeof(T));

            using (IDbCommand command = db.CreateSPCommand(commandName, cn))
            {
                // The id goes in as en_id and sq_resultados is declared as a DbType.Object output
                // before the reader opens; if no row comes back, the method returns default(T).
                db.AddParameterWithValue(command, "en_id", id);
                db.AddParameter(command, "sq_resultados", DbType.Object, ParameterDirection.Output);

                using (IDataReader dr = db.ExecuteDataReader(command))
                    if (dr.Read())
                        ret = GetItem(dr);
            }
            return ret;
        }

        /// <summary>
        /// Same connection choice as the id overload, but the procedure is picked from the criteria
        /// object instead of from T.
        /// </summary>
        internal T GetObject(object criteria)
        {
            IDbConnection cn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            IDatabase db = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (cn != null && db != null && db.GetType() == _dao.Database.GetType() &&
                db.ConnectionString == _dao.Database.ConnectionString)
                return _GetObject(db, cn, criteria);

            IDatabase database = _dao.Database;
            T ret;
            using (IDbConnection newCn = database.CreateConnection())
            {
                newCn.Open();
                ret = _GetObject(database, newCn, criteria);
            }
            return ret;
        }

        private T _GetObject(IDatabase db, IDbConnection cn, object criteria)
        {
            T ret = default(T);

            string commandName = _dao.ResolveCommandName(criteria);

            using (IDbCommand cmd = db.CreateSPCommand(commandName, cn))
            {
                // A null criteria adds no criteria parameters, so only sq_resultados is sent.
                if (criteria != null)
                    DaoHelpers.InvokeAddCriteriaParameters(_dao, criteria, cmd);

                db.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);

                using (IDataReader dr = db.ExecuteDataReader(cmd))
                    if (dr.Read())
                        ret = GetItem(dr);
            }
            return ret;
        }

        /// <summary>
        /// Expects the reader already on its first row. Builds T through ICreateObject and sets its
        /// id from the column named ParameterPrefix plus id; a prefix of p_ would read p_id. It
        /// then loads the remaining fields and throws if a second row follows, so a fetch must
        /// match exactly one row.
        /// </summary>
        protected T GetItem(IDataReader dr)
        {
            ICreateObject createObject = ServiceLocator.Current.GetInstance<ICreateObject>();
            T retValue = createObject.CreateInstance<T>();
            

            SafeDataReader sdr = new SafeDataReader(dr);
            string idParamName = string.Format("{0}id", _dao.ParameterPrefix);
            int id = Convert.ToInt32(sdr.GetValue(idParamName));
            // The id can only be set through IInternalEntity, so a T without it cannot be loaded.
            IInternalEntity childIntance = retValue as IInternalEntity;
            if (childIntance != null)
            {
                IInternalEntity internalEntity = (IInternalEntity) retValue;
                internalEntity.SetId(id);
            }
            else
                throw new Exception(string.Format("El objeto {0} no implementa la interfaz IInternalEntity", retValue));

            DoLoadFields(sdr, retValue);

            if (dr.Read()) throw new ArgumentOutOfRangeException("dr");
            return retValue;
        }

        /// <summary>
        /// Overridable hook; the editable subclass wraps it to also read the version and mark the
        /// entity old.
        /// </summary>
        protected virtual void DoLoadFields(SafeDataReader sdr, T entity)
        {
            DaoHelpers.InvokeLoadFields(_dao, sdr, entity);
        }

    }

    /// <summary>
    /// Write side: adds insert, update and delete on top of fetching, plus the cascade to child
    /// objects.
    /// </summary>
    internal class EditableSingleDaoBehavior<T> : SingleDaoBehavior<T> where T : IEntity
    {
        public EditableSingleDaoBehavior(IInternalGenericDao dao)
            : base(dao)
        {
        }

        /// <summary>
        /// Forwards to DoDelete, whose body in this class is empty; the work is done by overrides
        /// such as the child behavior's.
        /// </summary>
        public virtual void Delete(T obj)
        {
            DoDelete(obj);
        }

        /// <summary>
        /// Fields load with property checks bypassed, and for an IVersionable entity the column
        /// ParameterPrefix plus version_registro fills VersionRegistro. MarkOld then leaves a
        /// fetched entity flagged as existing and clean, so a later save updates instead of
        /// inserting.
        /// </summary>
        protected override void DoLoadFields(SafeDataReader sdr, T entity)
        {
            BusinessBase businessBaseEntity = entity as BusinessBase;
            using (BypassPropertyChecks(businessBaseEntity))
            {
                base.DoLoadFields(sdr, entity);

                if (entity is IVersionable)
                {
                    string versionParamName = string.Format("{0}version_registro", _dao.ParameterPrefix);
                    ((IVersionable)entity).VersionRegistro = Convert.ToInt32(sdr.GetValue(versionParamName));
                }
            }
            MarkOld(entity);
        }

        /// <summary>
        /// An Id above zero is forced: it is sent as en_id and kept. Otherwise sn_id is declared as
        /// an output and becomes the entity's id after execution, so Id 0 turns into whatever sn_id
        /// returns. A parent adds en_padre_id with the parent's id.
        /// </summary>
        protected internal void DoUniversalInsert(IEditableEntity obj, IDbConnection cn, IDatabase db,
                                                  IEditableEntity parent = null)
        {
            var isInsertForce = obj.Id > 0;

            if (string.IsNullOrEmpty(_dao.AddProcedureName))
            {
                throw new InvalidOperationException(
                    "Debería definir un nombre de command para la acción Agregar");
            }

            using (IDbCommand cmd = db.CreateSPCommand(_dao.AddProcedureName, cn))
            {
                if (parent != null)
                {
                    db.AddParameterWithValue(cmd, "en_padre_id", parent.Id);
                }

                if (isInsertForce)
                {
                    db.AddParameterWithValue(cmd, "en_id", obj.Id);    
                }else
                    db.AddParameter(cmd, "sn_id", DbType.Int32, ParameterDirection.Output);

                // Common save parameters are added before the insert-only ones.
                DaoHelpers.InvokeCommonSaveParameters(_dao, obj, cmd);
                DaoHelpers.InvokeAddInsertParameters(_dao, obj, cmd);

                // When the dao records the session, the audit names and values go as two parallel
                // string array parameters.
                if (_dao.InsertSession)
                {
                    IAudit auditUow = ServiceLocator.Current.GetInstance<IAudit>();
                    IParamAudit paramAudit = auditUow.GenerateParam(obj);
                    AuditParamsPersistence paramsPersistence = AuditoriaHelper.GenerateParamsPersistence(paramAudit);
                    
                    //Parametros auditoria
                    db.AddParameterArray(cmd, ParameterDirection.Input, "em_ses_det_parametros", paramsPersistence.Nombres, DbType.String);
                    db.AddParameterArray(cmd, ParameterDirection.Input, "em_ses_det_valores", paramsPersistence.Valores, DbType.String);
                }

                db.ExecuteNonQuery(cmd);

                //Cuando se inserto y no se forzo un Id se recupera el parametro de base de datos
                if (!isInsertForce)
                {
                    IInternalEntity childIntance = obj as IInternalEntity;
                    if (childIntance != null)
                    {
                        childIntance.SetId(Convert.ToInt32(db.GetOutputParameterValue(cmd, "sn_id").ToString()));    
                    }
                    else
                        throw new ArgumentException(string.Format("El objeto de tipo {0} debería implementar la interfaz IInternalEntity", obj.GetType().Name), "obj");
                }

                // A freshly inserted versionable row starts at version 1, the value the next
                // update sends as en_version_registro.
                if (obj is IVersionable)
                    ((IVersionable)obj).VersionRegistro = 1;

                DaoHelpers.InvokePostInsert(_dao, obj, cmd);
                
            }

            //Se actualizan los hijos
            UpdateChildren(obj);

            // Children are saved only after the parent's id is set, since a child insert sends
            // parent.Id as en_padre_id; MarkOld runs last so the parent reads as existing and
            // clean.
            MarkOld(obj);
        }


        /// <summary>
        /// Empty in this class; the child behavior overrides it.
        /// </summary>
        protected internal virtual void DoUpdate(T obj)
        {
            
        }

        /// <summary>
        /// The procedure runs only when the entity's own fields changed (IsSelfDirty). Children are
        /// still visited and MarkOld still applied when it does not run.
        /// </summary>
        protected internal void DoUniversalUpdate(IEditableEntity obj, IDbConnection cn, IDatabase db)
        {
            bool isUpdate = obj.IsSelfDirty;
            if (isUpdate)
            {
                if (string.IsNullOrEmpty(_dao.UpdateProcedureName))
                {
                    throw new InvalidOperationException(
                        "Debería definir un nombre de command para la acción Actualizar");
                }

                using (IDbCommand cmd = db.CreateSPCommand(_dao.UpdateProcedureName, cn))
                {
                    db.AddParameterWithValue(cmd, "en_id", obj.Id);
                    DaoHelpers.InvokeCommonSaveParameters(_dao, obj, cmd);
                    DaoHelpers.InvokeAddUpdateParameters(_dao, obj, cmd);
                 

                    //Cuando se requiere grabar la sesión
                    if (_dao.InsertSession)
                    {
                        IAudit auditUow = ServiceLocator.Current.GetInstance<IAudit>();
                        IParamAudit paramAudit = auditUow.GenerateParam(obj);
                        AuditParamsPersistence paramsPersistence = AuditoriaHelper.GenerateParamsPersistence(paramAudit);
                        //Parametros auditoria
                        db.AddParameterArray(cmd, ParameterDirection.Input, "em_ses_det_parametros", paramsPersistence.Nombres, DbType.String);
                        db.AddParameterArray(cmd, ParameterDirection.Input, "em_ses_det_valores", paramsPersistence.Valores, DbType.String);
                    }

                    // For IVersionable entities the current version is sent, and the procedure
                    // reports affected rows through sn_filas_afectadas.
                    var isVersionable = obj as IVersionable;
                    if (isVersionable != null)
                    {
                        db.AddParameterWithValue(cmd, "en_version_registro", isVersionable.VersionRegistro);
                        db.AddParameter(cmd, "sn_filas_afectadas", DbType.Int32, ParameterDirection.Output);
                    }

                    db.ExecuteNonQuery(cmd);



                    // 0 rows means the version no longer matched, which raises
                    // ConcurrenciaException, and -2 raises a generic Exception. Any other count
                    // bumps the in-memory version, so 3 becomes 4 to match the row. If the output
                    // cannot be parsed, TryParse leaves 0 and the concurrency exception is raised.
                    if (isVersionable != null)
                    {
                        int filasAfectadas;
                        int.TryParse(db.GetOutputParameterValue(cmd, "sn_filas_afectadas").ToString(), out filasAfectadas);

                        //Concurrencia optimista
                        if (filasAfectadas == 0)
                            throw new ConcurrenciaException();
                        if (filasAfectadas == -2)
                        {
                            throw new Exception("No se puede editar ya que está siendo utilizado en otro proceso");
                        }
                        isVersionable.VersionRegistro++;
                    
                    }

                }
            }

            //Se actualizan los hijos
            UpdateChildren(obj);

            MarkOld(obj);
        }

        protected internal virtual void DoDelete(T obj)
        {
            
        }

        /// <summary>
        /// Deletes by en_id with the same audit and version handling as update, but without
        /// visiting children. MarkNew at the end makes the entity read as not persisted.
        /// </summary>
        protected internal void DoUniversalDelete(IEditableEntity obj, IDbConnection cn, IDatabase db)
        { 
            if (string.IsNullOrEmpty(_dao.DeleteProcedureName))
            {
                throw new InvalidOperationException(
                    "Debería definir un nombre de command para la acción Eliminar");
            }

            using (IDbCommand cmd = db.CreateSPCommand(_dao.DeleteProcedureName, cn))
            {
                db.AddParameterWithValue(cmd, "en_id", obj.Id);
                DaoHelpers.InvokeAddDeleteParameters(_dao, obj, cmd);

                if (_dao.InsertSession)
                {
                    IAudit auditUow = ServiceLocator.Current.GetInstance<IAudit>();
                    IParamAudit paramAudit = auditUow.GenerateParam(obj);
                    AuditParamsPersistence paramsPersistence = AuditoriaHelper.GenerateParamsPersistence(paramAudit);
                    //Parametros auditoria
                    db.AddParameterArray(cmd, ParameterDirection.Input, "em_ses_det_parametros", paramsPersistence.Nombres, DbType.String);
                    db.AddParameterArray(cmd, ParameterDirection.Input, "em_ses_det_valores", paramsPersistence.Valores, DbType.String);
                }

                var isVersionable = obj as IVersionable;
                if (isVersionable != null)
                {
                    db.AddParameterWithValue(cmd, "en_version_registro", isVersionable.VersionRegistro);
                    db.AddParameter(cmd, "sn_filas_afectadas", DbType.Int32, ParameterDirection.Output);
                }

                db.ExecuteNonQuery(cmd);

                // 0 raises ConcurrenciaException and -1 raises EliminacionException; any other
                // count is accepted and the version is left unchanged.
                if (isVersionable != null)
                {
                    int filasAfectadas;
                    int.TryParse(db.GetOutputParameterValue(cmd, "sn_filas_afectadas").ToString(), out filasAfectadas);

                    //Concurrencia optimista
                    if (filasAfectadas == 0)
                        throw new ConcurrenciaException();
                    if (filasAfectadas == -1)
                        throw new EliminacionException();
                }
            }
            MarkNew(obj);
        }

        /// <summary>
        /// Each value from GetChildren is saved according to its kind: a single editable object
        /// directly, an editable enumerable collection item by item. Any other value is skipped.
        /// </summary>
        protected void UpdateChildren(IEditableEntity parent)
        {
            IList<object> children = parent.GetChildren();
            foreach (var child in children)
            {
                if (child is IEditableBusinessObject)
                {
                    InvokeUpdateItem(parent, child);
                }
                else if (child is IEditableCollection && (child is IEnumerable))
                {
                    UpdateChildList(parent, child);
                }
            }
        }

        /// <summary>
        /// Takes the item type as the second generic argument of the list's direct base type, as in
        /// Csla's BusinessListBase&lt;TList, TChild&gt;. It then calls UpdateChildListHelper closed
        /// over that type by reflection, because the item type is not known at compile time.
        /// </summary>
        private void UpdateChildList(IEditableEntity obj, object list)
        {
            Type listType = list.GetType();
            Type baseType = listType.BaseType;
            Type[] argTypes = baseType.GetGenericArguments();

            MethodInfo curMethod = typeof(EditableSingleDaoBehavior<T>).GetMethod("UpdateChildListHelper",
                                                                                  BindingFlags.Instance |
                                                                                  BindingFlags.Public |
                                                                                  BindingFlags.NonPublic);

            MethodInfo method = curMethod.MakeGenericMethod(new[] { argTypes[1] });

            method.Invoke(this, new[] { obj, list });
        }

        /// <summary>
        /// Change notifications are off while items are saved and are restored to their previous
        /// setting afterwards. Deleted items are saved first and the deleted list is then cleared,
        /// so the same deletions are not sent again on a later save; the live items follow.
        /// </summary>
        private void UpdateChildListHelper<TChild>(IEditableEntity obj, object list)
        {
            BindingList<TChild> childList = (BindingList<TChild>)list;
            bool raiseListChangedEvents = childList.RaiseListChangedEvents;
            childList.RaiseListChangedEvents = false;

            MobileList<TChild> deletedList = this.GetDeletedList<TChild>(list);

            foreach (TChild item in deletedList)
                InvokeUpdateItem(obj, item);

            deletedList.Clear();

            IEnumerable enumerableList = (IEnumerable)list;
            foreach (object child in enumerableList)
            {
                InvokeUpdateItem(obj, child);
            }

            childList.RaiseListChangedEvents = raiseListChangedEvents;
        }

        /// <summary>
        /// Resolves an IGenericDao registered under the child's simple type name and takes the
        /// first generic SaveChild method definition found on it. It closes that method over the
        /// child's runtime type and calls it with child and parent in that order.
        /// </summary>
        private void InvokeUpdateItem(IEditableEntity parent, object child)
        {
            Type childType = child.GetType();
            string nameBusinessType = childType.Name;

            //Se resuelve por el contenedor un dao para ese tipo
            IGenericDao daoChild = ServiceLocator.Current.GetInstance<IGenericDao>(nameBusinessType);

            MethodInfo method = daoChild.GetType().GetMethods(BindingFlags.Instance
                | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.IsGenericMethod && m.Name == "SaveChild")
                    .Where(m => m.ContainsGenericParameters).First().GetGenericMethodDefinition();

            var generic = method.MakeGenericMethod(childType);

            generic.Invoke(daoChild, new[] { child, parent });
        }

    }
}
