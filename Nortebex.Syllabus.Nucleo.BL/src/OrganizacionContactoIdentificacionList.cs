/*
 * Fetches the identifications of one organization contact into a read-only list. The static
 * factory wraps the contact id in a SingleCriteria, and the data portal passes it to
 * DataPortal_Fetch. That method runs a stored procedure and turns each returned row into an
 * OrganizacionContactoIdentificacionInfo through that class's child fetch.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Data.SqlClient;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de OrganizationContactoIdentificacion en modo de sólo lectura
    /// </summary>
    [Serializable]
    public class OrganizacionContactoIdentificacionList : SyReadOnlyListBase<OrganizacionContactoIdentificacionList, OrganizacionContactoIdentificacionInfo>
    {
        #region "Metodos Factory"
        /// <summary>
        /// Obtiene una lista de OrganizationContactoIdentificacion dependiendo de su filtro
        /// </summary>
        /// <param name="filter">Filtro</param>
        /// <returns></returns>
        public static OrganizacionContactoIdentificacionList GetOrganizacionContactoIdentificacionList(int filter)
        {
            return DataPortal.Fetch<OrganizacionContactoIdentificacionList>(new Csla.SingleCriteria<OrganizacionContactoIdentificacionList, int>(filter));
        }

        private OrganizacionContactoIdentificacionList()
        {
            /* force use of factory methods */
        }
        #endregion

        #region "Procesos de acceso a datos"

        private void DataPortal_Fetch(Csla.SingleCriteria<OrganizacionContactoIdentificacionList, int> criteria)
        {
            // A read-only list rejects Add, so it is unlocked while loading. List-changed events
            // are muted so that bound consumers are not notified once for each row.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            using (Database objDatabase = DatabaseFactory.CreateDatabase())
            {
                IDbCommand dbCommandWrapper = objDatabase.CreateSPCommand("PKG_SGA_ORG_CONTACTO.PRC_OBT_ORG_CONTACTO_IDENTI");

                objDatabase.AddParameterWithValue(dbCommandWrapper, "en_orc_id", criteria.Value);
                // The procedure's rows come back through this output parameter, declared with
                // DbType.Object.
                objDatabase.AddParameter(dbCommandWrapper, "sq_resultados", DbType.Object, ParameterDirection.Output);

                using (var dataReader = (SafeDataReader)objDatabase.ExecuteSafeDataReader(dbCommandWrapper))
                {
                    // If the reader is null or returns no rows, the list stays empty. Otherwise
                    // each row adds exactly one child item.
                    while (dataReader != null && dataReader.Read())
                    {
                        this.Add(OrganizacionContactoIdentificacionInfo.GetOrganizacionContactoIdentificacionInfo(dataReader));
                    }
                }
            }
            // Locking the list again after loading keeps callers from adding or removing items.
            // Events are turned back on last.
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
