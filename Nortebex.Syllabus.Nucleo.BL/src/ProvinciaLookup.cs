/*
 * Loads one country's provinces as an int-to-string name/value list. The static factory passes the
 * country id to the CSLA data portal, which calls the private DataPortal_Fetch. That method runs a
 * catalog stored procedure for the items under that parent, adds each id/name row from the output
 * cursor, and then makes the list read-only.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using System.Data.Common;
using System.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class ProvinciaLookup : NameValueListBase<int, string>
    {
        #region Factory Methods

        public static ProvinciaLookup GetNameValueList(int paisId)
        {
            return DataPortal.Fetch<ProvinciaLookup>(new SingleCriteria<ProvinciaLookup, int>(paisId));
        }

        #endregion
        #region Constructor

        private ProvinciaLookup()
        { /* Require use of factory methods */ }

        #endregion
        #region Data Access

        private void DataPortal_Fetch(SingleCriteria<ProvinciaLookup, int> criterio)
        {
            try 
            {
                RaiseListChangedEvents = false;
                IsReadOnly = false;

                using (var ctx = DatabaseFactory.CreateDatabase())
                {
                    var cmd = ctx.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_POR_JERARQUIA");

                    ctx.AddParameterWithValue(cmd, "ec_cat_codigo", "PROVINCIA");
                    // The country id is sent as the parent item id, so only provinces under that
                    // country are returned.
                    ctx.AddParameterWithValue(cmd, "en_itc_id_padre", criterio.Value);
                    ctx.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);
                    ctx.ExecuteNonQuery(cmd);

                    using (SafeDataReader dr = ctx.ExecuteSafeDataReader(cmd))
                    {
                        while (dr != null && dr.Read())
                        {
                            // Convert.ToInt32 accepts whatever numeric type the provider returns
                            // for itc_id, while the name is read directly as a string.
                            Add(new NameValuePair(Convert.ToInt32(dr.GetValue("itc_id")), dr.GetString("itc_nombre")));
                        }
                    }
                }

                // The list becomes read-only and raises change events again only after every row
                // has been added.
                IsReadOnly = true;
                RaiseListChangedEvents = true;
            }
            catch (DbException ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
