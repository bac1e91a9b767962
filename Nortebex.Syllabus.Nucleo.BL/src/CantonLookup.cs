using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Data;
using System.Data.Common;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Read-only list of canton id/name pairs. Callers obtain it only through the GetNameValueList
    /// factories, because the constructor is private.
    /// </summary>
    [Serializable]
    public class CantonLookup : NameValueListBase<int, string>
    {
        #region Constructor Miembro

        ///<summary>
        ///Consulta una lista de cantones de acuerdo a la provincia con clave ProvinciaID
        ///</summary>
        ///<param name="ProvinciaID">Clave de la provincia.</param>
        /// <returns>Listado de cantones de la base de datos</returns>
        public static CantonLookup GetNameValueList(int ProvinciaID)
        {
            // Loads only the cantons whose parent catalog item is the given province.
            return DataPortal.Fetch<CantonLookup>(new CriteriaCanton(ProvinciaID));
        }

        ///<summary>
        ///Consulta la lista completa de cantones del catálogo
        ///</summary>
        ///<param name="Codigo"> Conjunto de caracteres que identifican una entidad </param>
        /// <returns>Listado de cantones de la base de datos</returns>
        public static CantonLookup GetNameValueList(string Codigo)
        {
            // Codigo travels in the criteria, but the fetch below always asks for the CANTON
            // catalog, whatever value is passed.
            return DataPortal.Fetch<CantonLookup>(new SingleCriteria<CantonLookup, string>(Codigo));
        }

        /// <summary>
        /// Consulta una lista de cantones de la base de datos de acuerdo a la provincia,
        /// agregando los items adicionales al inicio de la lista.
        /// </summary>
        /// <returns>Listado de cantones</returns>
        public static CantonLookup GetNameValueList(int ProvinciaID, List<NameValueListBase<int, string>.NameValuePair> itemsAdicionales)
        {
            // The extra items come first and the database cantons follow. A null list adds
            // nothing.
            return DataPortal.Fetch<CantonLookup>(new CriteriaCanton(ProvinciaID, itemsAdicionales));
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private CantonLookup() { /* Require use of factory methods */ }
        #endregion

        #region Procedimientos
        #region DataPortal_Fetch (Criteria)
        ///<summary>
        ///Consulta una lista de cantones de acuerdo a la provincia con clave ProvinciaID
        ///</summary>
        /// <param name="criteria">Listado de campo de busqueda</param>
        /// <returns>Listado de cantones de la base de datos</returns>
        void DataPortal_Fetch(CriteriaCanton criteria)
        {
            try
            {
                // Notifications are silenced and the read-only lock is lifted so Add is allowed
                // and bound controls are not refreshed once per item. Both are restored after the
                // load.
                this.RaiseListChangedEvents = false;
                IsReadOnly = false;

                using (var ctx = DatabaseFactory.CreateDatabase())
                {
                    // The province id goes in as the parent item, so only its children come back.
                    var cmd = ctx.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_POR_JERARQUIA");
                    ctx.AddParameterWithValue(cmd, "ec_cat_codigo", "CANTON");
                    ctx.AddParameterWithValue(cmd, "en_itc_id_padre", criteria.ProvinciaId);
                    ctx.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);
                    ctx.ExecuteNonQuery(cmd);
                    using (var dr = ctx.ExecuteSafeDataReader(cmd))
                    {
                        // Extra items are added before any row is read so they stay at the top of
                        // the list, for example a leading "select" entry.
                        if (criteria.ItemsAdicionales != null)
                        {
                            foreach (var itemAdicional in criteria.ItemsAdicionales)
                            {
                                Add(itemAdicional);
                            }
                        }
                        // A null reader or an empty result leaves the list with only the extra
                        // items, or empty.
                        while (dr != null && dr.Read())
                        {
                            // Agrega el cantón.
                            this.Add(new NameValuePair(Convert.ToInt32(dr.GetValue("itc_id")), dr.GetString("itc_nombre")));
                        }
                    }
                }
                // Locks the list again so consumers cannot add or remove entries.
                IsReadOnly = true;
                this.RaiseListChangedEvents = true;
            }
            catch (DbException ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DataPortal_Fetch (Criteria Código)
        ///<summary>
        ///Consulta la lista completa de cantones del catálogo
        ///</summary>
        /// <param name="criterio">Código del catálogo del cual se desea obtener los ítems.</param>
        /// <returns>Listado de cantones de la base de datos</returns>
        void DataPortal_Fetch(SingleCriteria<CantonLookup, string> criterio)
        {
            // Same unlock and silence as the per-province fetch, here for the whole CANTON
            // catalog.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var ctx = DatabaseFactory.CreateDatabase())
            {
                var cmd = ctx.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO");
                ctx.AddParameterWithValue(cmd, "ec_cat_codigo", "CANTON");
                ctx.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);
                ctx.ExecuteNonQuery(cmd);
                using (var dr = ctx.ExecuteSafeDataReader(cmd))
                {
                    while (dr != null && dr.Read())
                    {
                        // Agrega el catálogo.
                        this.Add(new NameValuePair(Convert.ToInt32(dr.GetValue("itc_id")), dr.GetString("itc_nombre")));
                    }
                }
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }
        #endregion
        #endregion

        #region Criterios
        /// <summary>
        /// Clase que contiene los campos de búsqueda para cantones
        /// </summary>
        [Serializable]
        private class CriteriaCanton
        {
            private int _provinciaId;

            public int ProvinciaId
            {
                get { return _provinciaId; }
            }

            private List<NameValuePair> _itemsAdicionales;

            public List<NameValuePair> ItemsAdicionales
            {
                get { return _itemsAdicionales; }
            }

            /// <summary>
            /// With this constructor ItemsAdicionales stays null, so the fetch adds no extra items.
            /// </summary>
            public CriteriaCanton(int provinciaID)
            {
                _provinciaId = provinciaID;
            }

            public CriteriaCanton(int id, List<NameValuePair> itemsAdicionales)
            {
                _provinciaId = id;
                _itemsAdicionales = itemsAdicionales;
            }
        }
        #endregion
    }
}
