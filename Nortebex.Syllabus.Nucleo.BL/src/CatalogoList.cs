/*
 * Fetches catalog entries from stored procedures and keeps them as a read-only list, together with
 * the total number of matching records. GetCatalogoList goes through the root data portal to
 * DataPortal_Fetch, while GetCatalogoListCriteria goes through the child portal to Child_Fetch.
 * The two call different procedures, and Child_Fetch also sends code and state. Both unlock the
 * list, turn each reader row into a CatalogoInfo, store the output total in _totalRowCount and
 * lock the list again, and both public counters read that field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla.Data;
using Csla.Rules.CommonRules;
using Csla.Server;
using Csla.Serialization;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene informaci&#243;n de una lista de cat&#225;logos
    /// </summary>
    [Serializable]
    [Obsolete("Se la utilizará más adelante")]
    public class CatalogoList : Csla.ReadOnlyListBase<CatalogoList, CatalogoInfo>, Csla.Core.IReportTotalRowCount
    {
        /// <summary>
        /// Total the procedure reports for the whole query, which can exceed Count when Desde and
        /// Hasta select a range; each fetch overwrites it.
        /// </summary>
        private int _totalRowCount;
        public int TotalRecordCount
        {
            get { return _totalRowCount; }
        }

        int Csla.Core.IReportTotalRowCount.TotalRowCount
        {
            get
            {
                return this._totalRowCount;
            }
        }

        public static CatalogoList GetCatalogoList(CatalogoCriteria criteria)
        {
            return Csla.DataPortal.Fetch<CatalogoList>(criteria);
        }

        public static CatalogoList GetCatalogoListCriteria(CatalogoCriteria criteria)
        {
            // A null criteria yields null instead of an empty list, so callers must check the
            // result.
            if (criteria != null)
            {
                return Csla.DataPortal.FetchChild<CatalogoList>(criteria);
            }
            return null;
        }

        private CatalogoList()
        { }

        /// <summary>
        /// Reached through GetCatalogoList; a null criteria throws a NullReferenceException as soon
        /// as its Nombre is read.
        /// </summary>
        private void DataPortal_Fetch(CatalogoCriteria criteria)
        {
            // Notifications are suspended and the read-only flag is lifted so rows can be added
            // without a list-changed event per item; both are restored after loading.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (Database database = DatabaseFactory.CreateDatabase())
            {
                IDbCommand command = database.CreateSPCommand("PKG_ADM_CATALOGO_EXTENDIDO.PRC_OBT_CATALOGO_EXTENDIDO");
                database.AddParameterWithValue(command, "ec_nombre", criteria.Nombre);
                database.AddParameterWithValue(command, "en_desde", criteria.Desde);
                database.AddParameterWithValue(command, "en_hasta", criteria.Hasta);
                // Both output parameters are declared before execution so the procedure can fill
                // them.
                database.AddParameter(command, "sn_total_registros", DbType.Int32, ParameterDirection.Output);
                database.AddParameter(command, "sq_resultado", DbType.Object, ParameterDirection.Output);
                using (SafeDataReader reader = database.ExecuteSafeDataReader(command))
                {
                    // An absent output parameter gives a total of 0; otherwise its value is
                    // converted to int, e.g. an output of 57 stays 57 even when the reader yields
                    // fewer rows.
                    _totalRowCount = command.Parameters["sn_total_registros"] == null ? 0 : Convert.ToInt32(((IDataParameter)command.Parameters["sn_total_registros"]).Value);
                    // A null reader ends the loop at once and leaves the list empty.
                    while (reader != null && reader.Read())
                    {
                        this.Add(CatalogoInfo.GetCatalogoInfo(reader));
                    }
                }
            }
            // The list is locked again and notifications are turned back on only after every row
            // has been added.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Same steps as DataPortal_Fetch, reached through FetchChild, but it calls another
        /// procedure that also receives Codigo and Estado.
        /// </summary>
        private void Child_Fetch(CatalogoCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (Database database = DatabaseFactory.CreateDatabase())
            {
                IDbCommand command = database.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_CATALOGOS_CRITERIA");
                database.AddParameterWithValue(command, "ec_cat_codigo", criteria.Codigo);
                database.AddParameterWithValue(command, "ec_cat_nombre", criteria.Nombre);
                database.AddParameterWithValue(command, "ec_cat_estado", criteria.Estado);
                database.AddParameterWithValue(command, "en_desde", criteria.Desde);
                database.AddParameterWithValue(command, "en_hasta", criteria.Hasta);
                database.AddParameter(command, "sn_total_registros", DbType.Int32, ParameterDirection.Output);
                database.AddParameter(command, "sq_resultado", DbType.Object, ParameterDirection.Output);
                using (SafeDataReader reader = database.ExecuteSafeDataReader(command))
                {
                    _totalRowCount = command.Parameters["sn_total_registros"] == null ? 0 : Convert.ToInt32(((IDataParameter)command.Parameters["sn_total_registros"]).Value);
                    while (reader != null && reader.Read())
                    {
                        this.Add(CatalogoInfo.GetCatalogoInfo(reader));
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
