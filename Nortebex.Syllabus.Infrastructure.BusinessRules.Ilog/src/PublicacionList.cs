using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    /// <summary>
    /// Read-only list of every publication of one rule flow, in the order the stored procedure
    /// returns them.
    /// </summary>
    [Serializable()]
    public class PublicacionList : SyReadOnlyListBase<PublicacionList, PublicacionInfo>
    {
        private PublicacionList() { }

        /// <summary>
        /// The filter is the flow name and is sent as ec_nombre_flujo.
        /// </summary>
        public static PublicacionList Get(string filter)
        {
            return DataPortal.Fetch<PublicacionList>(new SingleCriteria<PublicacionList, string>(filter));
        }


        /// <summary>
        /// Codigo que se ejecutara en el servidor al invocar este 
        /// caso de uso asi este en una capa diferente ya que no existe
        /// referencia entra esta clase y la capad de Persistencia
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<PublicacionList, string> criteria)
        {
            // List events stay off and the read-only flag stays lifted only while rows are added.
            // Both are restored after the load.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var database=DatabaseFactory.CreateDatabase("ilog"))
            {
                using (IDbCommand cmd = database.CreateSPCommand("PRC_OBT_PUBLICACIONES"))
                {
                    database.AddParameterWithValue(
                        cmd, "ec_nombre_flujo", criteria.Value);

                    using (var safe = database.ExecuteSafeDataReader(cmd))
                    {
                        // A null reader leaves the list empty instead of throwing.
                        while (safe != null && safe.Read())
                        {
                            Add(PublicacionInfo.GetPublicacionInfo(safe));
                        }
                    }
                }
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
