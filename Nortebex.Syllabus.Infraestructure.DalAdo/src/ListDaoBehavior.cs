/*
 * Loads lists of entities through stored procedures: a full or criteria-filtered list, children of
 * a parent id, or one page with a total row count. Each public method first looks in the CSLA
 * local context for a shared connection and database, and reuses them when the shared database has
 * the same concrete type and connection string as the DAO's own. Otherwise it opens its own
 * connection, which is disposed when the method returns. The private helpers resolve the command
 * name through the DAO, add parameters, run the command and turn each row into an entity through
 * GetItem.
 */
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Server;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Extensions;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    /// <summary>
    /// Handler que permite implementar la porción de código específica para
    /// la recuperación de una lista de objetos. 
    /// </summary>
    /// <typeparam name="T">Tipo de objeto que será recuperado</typeparam>
    internal class ListDaoBehavior<T> : ObjectFactory where T : IEntity
    {
        /// <summary>
        /// Supplies the database, command-name resolution, parameter prefix and field-loading hooks
        /// that every method here relies on.
        /// </summary>
        private readonly IInternalGenericDao _dao;

        public ListDaoBehavior(IInternalGenericDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// With no criteria, ResolveCommandName(null) returns the DAO's default query name and no
        /// criteria parameters are added.
        /// </summary>
        public IList<T> GetList(ICriteria criteria = null)
        {
            //verifica si la conexión ya existe (si ya se ejecuta en el contexto de una trnsacción
            //entonces usará la conexión de la primera transacción para no volver a crear conexiones)         
            IDbConnection dbCn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;
            IDatabase dbIn = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            // A shared connection is used as found: it is neither opened nor disposed here, so its
            // owner keeps control of its lifetime and any transaction on it.
            if (dbCn !=null && dbIn != null && dbIn.GetType() == _dao.Database.GetType() &&
                dbIn.ConnectionString == _dao.Database.ConnectionString)
            {
                return _GetList(dbIn, dbCn, criteria);
            }
            
            IDatabase db = _dao.Database;
            // Disposing at the end of the using block is safe for the caller, because _GetList
            // reads every row into a List before it returns.
            using (IDbConnection cn = db.CreateConnection())
            {
                cn.Open();
                return _GetList(db, cn, criteria);
            }
        }

        private List<T> _GetList(IDatabase db, IDbConnection cn, ICriteria criteria = null)
        {
            var objetos = new List<T>();
            // The name is resolved from the runtime type of the criteria, and an unregistered type
            // throws ArgumentException before any command is created.
            string cmdName = _dao.ResolveCommandName(criteria);

            using (var cm = db.CreateSPCommand(cmdName,cn))
            {
                if (criteria != null)
                {
                    DaoHelpers.InvokeAddCriteriaParameters(_dao, criteria, cm);
                }

                // The rows come from the reader returned by executing this command, so the stored
                // procedure must declare an output parameter with this name.
                db.AddParameter(cm, "sq_resultados", DbType.Object, ParameterDirection.Output);

                using (var dr = db.ExecuteDataReader(cm))
                {
                    while (dr.Read())
                    {
                        objetos.Add(GetItem(dr));
                    }
                }
            }
            return objetos;
        }

        public IList<T> GetList(int parentId)
        {
            //verifica si la conexión ya existe (si ya se ejecuta en el contexto de una trnsacción
            //entonces usará la conexión de la primera transacción para no volver a crear conexiones)         
            IDbConnection dbCn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;

            IDatabase dbIn = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (dbCn != null  && dbIn != null && dbIn.GetType() == _dao.Database.GetType() &&
                dbIn.ConnectionString == _dao.Database.ConnectionString)
            {
                return _GetList(dbIn, dbCn, parentId);
            }
            
            IDatabase db = _dao.Database;
            using (IDbConnection cn = db.CreateConnection())
            {
                cn.Open();
                return _GetList(db, cn, parentId);
            }
        }

        private List<T> _GetList(IDatabase db, IDbConnection cn, int parentId)
        {
            var objetos = new List<T>();
            // Unlike the criteria overload, this resolves by T itself, so T, or its generic
            // definition, must be registered in the DAO.
            string cmdName = _dao.ResolveCommandName(typeof (T));

            using (var cm = db.CreateSPCommand(cmdName,cn))
            {
                // Parameter names here have no ParameterPrefix, so the procedure must use exactly
                // these names.
                db.AddParameterWithValue(cm, "en_padre_id", parentId);

                db.AddParameter(cm, "sq_resultados", DbType.Object, ParameterDirection.Output);
                
                using (var dr = db.ExecuteDataReader(cm))
                {
                    while (dr.Read())
                    {
                        objetos.Add(GetItem(dr));
                    }
                }
            }
            return objetos;
        }

        public IPagedList<T> GetPagedList(IPagingCriteria criteria)
        {
            //verifica si la conexión ya existe (si ya se ejecuta en el contexto de una trnsacción
            //entonces usará la conexión de la primera transacción para no volver a crear conexiones)         
            IDbConnection dbCn = ApplicationContext.LocalContext["DbConnectionShared"] as IDbConnection;

            IDatabase dbIn = ApplicationContext.LocalContext["DbDatabaseShared"] as IDatabase;

            if (dbCn != null && dbIn != null && dbIn.GetType() == _dao.Database.GetType() &&
                dbIn.ConnectionString == _dao.Database.ConnectionString)
            {
                return _GetPagedList(dbIn, dbCn, criteria);
            }

            IDatabase db = _dao.Database;

            using (IDbConnection cn = db.CreateConnection())
            {
                cn.Open();
                return _GetPagedList(db, cn, criteria);
            }
        }

        private IPagedList<T> _GetPagedList(IDatabase db, IDbConnection cn, IPagingCriteria criteria)
        {
            // start is a 0-based offset. For example, start 20 and limit 10 give startRow 21 and
            // endRow 30, a 1-based inclusive range for en_desde and en_hasta.
            int startRowIndex = criteria.start;
            int maximumRows = criteria.limit;

            int startRow = startRowIndex + 1;
            int endRow = startRowIndex + maximumRows;

            IBusinessCriteria businessCriteria = criteria.BusinessCriteria;
            var list = new PagedList<T>();

            // The business criteria chooses both the procedure and the filter parameters, while
            // the paging bounds are added as separate parameters.
            string cmdName = _dao.ResolveCommandName(businessCriteria);

            using (var cm = db.CreateSPCommand(cmdName,cn))
            {
                DaoHelpers.InvokeAddCriteriaParameters(_dao, businessCriteria, cm);

                db.AddParameterWithValue(cm, "en_desde", startRow);

                db.AddParameterWithValue(cm, "en_hasta", endRow);
                
                db.AddParameter(cm, "sn_total_registros", DbType.Int32, ParameterDirection.Output);
                db.AddParameter(cm, "sq_resultados", DbType.Object, ParameterDirection.Output);

                int totalRecords = 0;

                using (IDataReader rdr = db.ExecuteDataReader(cm))
                {
                    // If the parameter is absent or its text does not parse as an int,
                    // totalRecords stays 0.
                    if (cm.Parameters["sn_total_registros"] != null)
                    {
                        int.TryParse(db.GetOutputParameterValue(cm, "sn_total_registros").ToString(), out totalRecords);
                    }

                    while (rdr.Read())
                    {                        
                        list.Add(GetItem(rdr));                        
                    }
                }
                // This count covers every matching row, not just the rows on this page, so a pager
                // can work out the number of pages.
                list.TotalResultSetCount = totalRecords;
            }

            return list;
        }

        protected T GetItem(IDataReader dr)
        {
            T item;

            var sdr = new SafeDataReader(dr);
            // The column name is the DAO prefix followed by "id". For example, prefix "i_" reads
            // column "i_id".
            string idFieldName = string.Format("{0}id", _dao.ParameterPrefix);

            var id = System.Convert.ToInt32(sdr.GetValue(idFieldName));

            // An interface cannot be constructed, so the DAO helper creates the instance from the
            // row data. Concrete types come from the ICreateObject service instead.
            if (typeof(T).IsInterface)
            {
                item = DaoHelpers.InvokeCreateInstance<T>(_dao ,sdr, typeof (T));
            }
            else
            {
                var objectCi = ServiceLocator.Current.GetInstance<ICreateObject>();
                item = objectCi.CreateInstance<T>();
            }

            // Editable children are filled inside BypassPropertyChecks, so loading their fields
            // does not run the object's property checks.
            if (item.GetType().Implements<IEditableChild>())
            {
                var child_EditableItem = (object) item as Csla.Core.BusinessBase;
                using (BypassPropertyChecks(child_EditableItem))
                {
                    DaoHelpers.InvokeLoadFields<T>(_dao, sdr, item);
                }
            }
            else
            {
                DaoHelpers.InvokeLoadFields<T>(_dao, sdr, item);
            }

            ((IInternalEntity) item).SetId(id);

            // Only versionable entities read the version column, named the same way with the
            // prefix, for example "i_version_registro".
            if (item is IVersionable)
            {
                string versionFieldName = string.Format("{0}version_registro", _dao.ParameterPrefix);
                ((IVersionable) item).VersionRegistro = System.Convert.ToInt32(sdr.GetValue(versionFieldName));
            }

            return item;
        }
    }

}
