/*
 * Loads catalog entries from stored procedures into a read-only list of integer-keyed,
 * string-valued pairs. There is one static factory per lookup: all items, the items of one catalog
 * code, or a page of catalogs chosen by criteria. Each factory calls DataPortal.Fetch, which runs
 * the private DataPortal_Fetch overload whose parameter type matches the argument. Each fetch
 * unlocks the list and silences change events while it adds rows, then restores both. Only the
 * paged fetch fills the total row count, which TotalRecordCount and the IReportTotalRowCount
 * implementation both expose.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Dal;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para recuperar el catalogo
    /// </summary>
    [Serializable]
    [Obsolete("Se la utilizará más adelante")]
    public class CatalogoLookup : NameValueListBase<int,string>, Csla.Core.IReportTotalRowCount
    {

        /// <summary>
        /// Holds the row count reported through IReportTotalRowCount; only the paged criteria fetch
        /// assigns it, so it stays 0 for the other fetches.
        /// </summary>
        private int _totalRowCount = 0;

        /// <summary>
        /// Retorna el total de registros que se han consultado en la operación de recuperación de datos.
        /// </summary>
        public int TotalRecordCount
        {
            get { return _totalRowCount; }
        }

        /// <summary>
        /// Explicit interface member so CSLA-aware callers can read the total through
        /// IReportTotalRowCount; it returns the same field as TotalRecordCount.
        /// </summary>
        int Csla.Core.IReportTotalRowCount.TotalRowCount
        {
            get { return _totalRowCount; }
        }
        
        /// <summary>
        /// Recupera la lista de catalogos
        /// </summary>
        public static CatalogoLookup GetCatalogoLookup()
        {
            return DataPortal.Fetch<CatalogoLookup>();
        }

        /// <summary>
        /// Recupera los items del catalogo
        /// </summary>
        /// <param name="codigo">
        /// Código del catalógo a
        /// recuperar
        /// </param>
        public static CatalogoLookup GetCatalogoLookup(string codigo)
        {
            // The code is wrapped in a SingleCriteria so the data portal routes the call to the
            // overload that reads the items of a single catalog.
            return DataPortal.Fetch<CatalogoLookup>(new SingleCriteria<CatalogoLookup, string>(codigo));
        }
       
       
        /// <summary>
        /// Recupera los catalogos
        /// </summary>
        /// <param name="criteria">Criterios de busqueda</param>
        public static CatalogoLookup GetCatalogoLookup(CatalogoCriteria criteria)
        {

            return DataPortal.Fetch<CatalogoLookup>(criteria);
        }

        /// <summary>
        /// Private so instances are created only through the static factories and the data portal.
        /// </summary>
        private CatalogoLookup()
        { }

        #region DataPortal

        private void DataPortal_Fetch()
        {
            // Events are off and the list is writable only while rows are added; the matching
            // lines at the end of the method restore read-only state and notifications.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (Database db = DatabaseFactory.CreateDatabase())
            {
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void DataPortal_Fetch(SingleCriteria<CatalogoLookup, string> codigo)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (Database db = DatabaseFactory.CreateDatabase())
            {
                IDbCommand cmd = db.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO");
                // The catalog code is upper-cased before it is sent, so "dur" and "DUR" request
                // the same catalog.
                db.AddParameterWithValue(cmd, "ec_cat_codigo", codigo.Value.ToUpper());
                db.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);

                db.ExecuteNonQuery(cmd);
                using (SafeDataReader dr = db.ExecuteSafeDataReader(cmd))
                {
                    while (dr != null && dr.Read())
                    {
                        // Each row becomes one pair: itc_id converted to int is the key and
                        // itc_nombre is the value shown.
                        this.Add(new NameValuePair(Convert.ToInt32(dr.GetValue("itc_id")), dr.GetString("itc_nombre")));
                    }
                }
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void DataPortal_Fetch(CatalogoCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (Database db = DatabaseFactory.CreateDatabase())
            {
                IDbCommand cmd = db.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_CATALOGO_PAG");
                // Unlike the single-code fetch, this code is passed as given, without
                // upper-casing; Desde and Hasta bound the requested page.
                db.AddParameterWithValue(cmd, "ec_cat_codigo", criteria.Codigo);                
                db.AddParameterWithValue(cmd, "en_desde", criteria.Desde);
                db.AddParameterWithValue(cmd, "en_hasta", criteria.Hasta);
                // The total-records output parameter is read back after execution to fill
                // TotalRecordCount.
                db.AddParameter(cmd, "sn_total_registros", DbType.Int32, ParameterDirection.Output);
                db.AddParameter(cmd, "sq_resultado", DbType.Object, ParameterDirection.Output);

                db.ExecuteNonQuery(cmd);                
                // The total is taken from the output parameter after ExecuteNonQuery; a null or
                // DBNull value leaves the count at its initial 0.
                object total = ((IDataParameter)cmd.Parameters["sn_total_registros"]).Value;
                if (total != null && total != DBNull.Value)
                    _totalRowCount = Convert.ToInt32(total);
                using (SafeDataReader dr = db.ExecuteSafeDataReader(cmd))
                {
                    while (dr != null && dr.Read())
                    {
                        // Here the value of each pair is cat_codigo, the catalog code, keyed by
                        // cat_id.
                        this.Add(new NameValuePair(Convert.ToInt32(dr.GetValue("cat_id")), dr.GetString("cat_codigo")));
                    }
                }
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
