/*
 * Builds a read-only list of parroquias, id to name, for one ciudad. It calls the stored procedure
 * PKG_ADM_CATALOGO.PRC_OBT_ITEMS_POR_JERARQUIA with the PARROQUIA catalogue code and the ciudad id
 * as parent. Either factory wraps its arguments in the private CriteriaParroquia and passes it to
 * DataPortal.Fetch, which runs DataPortal_Fetch. Extra caller-supplied pairs, when given, are
 * placed in the list before the rows read from the database.
 */
using System;
using Csla;
using System.Collections.Generic;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class ParroquiaLookup : NameValueListBase<int, string>
    {
        /// <summary>
        /// Serializable because it travels through the data portal as the fetch criteria.
        /// </summary>
        [Serializable]
        private class CriteriaParroquia
        {
            #region Atributos

            private int _ciudadID;
            private List<NameValuePair> _itemsAdicionales;//se usa este objeto para adicionar elementos ajenos a los definidos por el catalogo jerarquico
            #endregion

            #region Propiedades

            public int CiudadID
            {
                get { return _ciudadID; }
            }

            public List<NameValuePair> ItemsAdicionales
            {
                get { return _itemsAdicionales; }
            }     

            #endregion

            #region Constructores

            public CriteriaParroquia(int ciudadID)
            {
                _ciudadID = ciudadID;                
            }

            /// <summary>
            /// The single-argument constructor leaves ItemsAdicionales null, which DataPortal_Fetch
            /// treats as no extra items.
            /// </summary>
            public CriteriaParroquia(int ciudadID,List<NameValuePair> itemsAdicionales)
            {
                _ciudadID = ciudadID;
                _itemsAdicionales = itemsAdicionales;
            }

            #endregion

        }

        #region Factory Methods

        public static ParroquiaLookup GetNameValueList(int ciudadID)
        {
            return DataPortal.Fetch<ParroquiaLookup>(new CriteriaParroquia(ciudadID));
        }

        public static ParroquiaLookup GetNameValueList(int ciudadID, List<NameValuePair> itemsAdicionales)
        {
            return DataPortal.Fetch<ParroquiaLookup>(new CriteriaParroquia(ciudadID,itemsAdicionales));
        }

        #endregion

        #region Constructores

        private ParroquiaLookup()
        {
        }

        #endregion

        #region DataPortal Methods

        private void DataPortal_Fetch(CriteriaParroquia criteria)
        {
            // The list is normally read-only, so it is opened for Add and its list-change
            // notifications are muted while loading; both are restored at the end.
            RaiseListChangedEvents = false;            
            base.IsReadOnly = false;
            using (var ctx = Framework.Dal.DatabaseFactory.CreateDatabase())
            {
                var cmd = ctx.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_POR_JERARQUIA");
                ctx.AddParameterWithValue(cmd, "ec_cat_codigo", "PARROQUIA");
                ctx.AddParameterWithValue(cmd, "en_itc_id_padre", criteria.CiudadID);
                ctx.AddParameter(cmd, "sq_resultados", System.Data.DbType.Object, System.Data.ParameterDirection.Output);
                ctx.ExecuteNonQuery(cmd);
                using (var dr = ctx.ExecuteSafeDataReader(cmd))
                {

                    // Extra items go in first, so they come before the catalogue rows in the final
                    // order.
                    if (criteria.ItemsAdicionales != null)
                    {
                        foreach (NameValueListBase<int, string>.NameValuePair itemAdicional in criteria.ItemsAdicionales)
                            this.Add(itemAdicional);
                    }


                    // A null reader ends the loop at once, leaving only any extra items.
                    while (dr != null && dr.Read())
                    {
                        // itc_id goes through Convert.ToInt32, so any numeric column type the
                        // provider returns becomes the int key.
                        this.Add(new NameValuePair(Convert.ToInt32(dr.GetValue("itc_id")), dr.GetString("itc_nombre")));
                    }

                }

            }

            base.IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
