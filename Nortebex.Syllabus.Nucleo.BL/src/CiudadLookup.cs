using System;
using System.Collections.Generic;
using System.Data;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de valores de la Ciudad.
    /// </summary>
    [Serializable]
    public class CiudadLookup : NameValueListBase<int, string>
    {
        #region Factory Methods

        /// <summary>
        /// Obtiene la lista de valores de las ciudades para un cantón determinado.
        /// </summary>
        /// <returns>Retorna una instancia de tipo <see cref="CiudadLookup"/> que contiene un Nombre/Valor de ciudades.</returns>
        public static CiudadLookup GetNameValueList(int CantonID)
        {
            // Fetches the child items of the given canton from the CIUDAD catalog. The list comes
            // back read-only.
            return DataPortal.Fetch<CiudadLookup>(new CriteriaCiudad(CantonID));
        }


         /// <summary>
        /// Obtiene la lista de valores de todas las ciudades.
        /// </summary>
        /// <returns>Retorna una instancia de tipo <see cref="CiudadLookup"/> que contiene un Nombre/Valor de ciudades.</returns>
        public static CiudadLookup GetNameValueList(string Codigo)
        {
            // The code is carried in the criteria, but the matching fetch filters only by the
            // CIUDAD catalog code. Every value therefore returns the same full list of cities.
            return DataPortal.Fetch<CiudadLookup>(new SingleCriteria<CiudadLookup, string>(Codigo));
        }

        /// <summary>
        /// Obtiene la lista de valores de las ciudades para un cantón determinado, precedida de items adicionales.
        /// </summary>
        /// <returns>Retorna una instancia de tipo <see cref="CiudadLookup"/> que contiene un Nombre/Valor de ciudades.</returns>
        public static CiudadLookup GetNameValueList(int CantonID, List<NameValuePair> itemsAdicionales)
        {
            // The extra items are placed ahead of the cities, in the order given. A null list adds
            // nothing.
            return DataPortal.Fetch<CiudadLookup>(new CriteriaCiudad(CantonID, itemsAdicionales));
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private CiudadLookup() 
        {

        }

        #endregion

        #region DataPortal methods

        /// <summary>
        /// Obtiene la lista de valores de las ciudades para un cantón determinado.
        /// </summary>
        /// <param name="criteria">El criterio de búsqueda de las ciudades.</param>
        private void DataPortal_Fetch(CriteriaCiudad criteria)
        {
            try
            {
                // Adds fail on a read-only list, so the list is unlocked and its notifications
                // muted before filling. Both flags are restored at the end of the try block.
                RaiseListChangedEvents = false;
                IsReadOnly = false;

                using (var ctx = DatabaseFactory.CreateDatabase())
                {
                    // Rows are filtered by catalog code CIUDAD and by parent item id, so only
                    // cities under the canton are returned.
                    var comando = ctx.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_POR_JERARQUIA"); //Obtiene items de un catalogo por jerarquia
                    ctx.AddParameterWithValue(comando, "ec_cat_codigo", "CIUDAD"); //Codigo de catalogo ciudades
                    ctx.AddParameterWithValue(comando, "en_itc_id_padre", criteria.CantonID); //Items hijos de canton
                    // The rows read below come from this output cursor parameter.
                    ctx.AddParameter(comando, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    ctx.ExecuteNonQuery(comando);

                    using (var dr = ctx.ExecuteSafeDataReader(comando))
                    {

                        // These items go in before the query rows so they head the list, for
                        // example a leading placeholder entry.
                        if (criteria.ItemsAdicionales != null)
                        {
                            foreach (var p in criteria.ItemsAdicionales)
                            {
                                Add(p);
                            }
                        }

                        // A null reader or an empty cursor leaves the list empty, or holding only
                        // the extra items. It does not throw.
                        while (dr != null && dr.Read())
                        {
                            // itc_id goes through Convert.ToInt32 so that wider numeric types from
                            // the provider fit the int key. A DBNull value there throws.
                            this.Add(
                                 new NameValuePair(
                                    Convert.ToInt32(dr.GetValue("itc_id")),
                                    dr.GetString("itc_nombre")));
                        }
                    }
                }


                // The list is locked before events are turned back on, so listeners never see it
                // in a writable state.
                IsReadOnly = true;
                RaiseListChangedEvents = true;
            }
            catch (System.Data.Common.DbException ex)
            {
                throw ex;
            }
        }

         /// <summary>
        /// Obtiene la lista de valores de todas las ciudades.
        /// </summary>
        /// <param name="criterio">El criterio de búsqueda de las ciudades.</param>
        private void DataPortal_Fetch(SingleCriteria<CiudadLookup, string> criterio)
        {
            // The list is unlocked and its notifications muted while rows are added. Both flags
            // are restored after the load.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var ctx = DatabaseFactory.CreateDatabase())
            {
                // This procedure takes no parent filter, so every item of the CIUDAD catalog is
                // returned.
                var comando = ctx.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO");
                ctx.AddParameterWithValue(comando, "ec_cat_codigo", "CIUDAD");
                ctx.AddParameter(comando, "sq_resultados", DbType.Object, ParameterDirection.Output);
                ctx.ExecuteNonQuery(comando);

                using (var dr = ctx.ExecuteSafeDataReader(comando))
                {
                    while (dr != null && dr.Read())
                    {
                        this.Add(
                             new NameValuePair(
                                Convert.ToInt32(dr.GetValue("itc_id")),
                                dr.GetString("itc_nombre")));
                    }
                }
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion

        #region "Criteria"

        /// <summary>
        /// Criteria de Ciudades
        /// </summary>
        [Serializable]
        private class CriteriaCiudad
        {
            #region Private Members

            /// <summary>
            /// Id del cantón de las ciudades a buscar.
            /// </summary>
            private int _cantonID;
            /// <summary>
            /// This stays null when the single-argument constructor is used. The fetch checks for
            /// null before adding.
            /// </summary>
            private List<NameValuePair> _itemsAdicionales;

            #endregion
            #region Properties

            public int CantonID
            {
                get { return _cantonID; }
            }

            public List<NameValuePair> ItemsAdicionales
            {
                get {return _itemsAdicionales; }
            }

            #endregion

            #region Constructor

            /// <summary>
            /// Constructor por defecto de la clase.
            /// </summary>
            /// <param name="cantonID">Código del cantón</param>
            public CriteriaCiudad(int cantonID)
            {
                // ItemsAdicionales is left null here, so the fetch adds only the cities.
                _cantonID = cantonID;
            }

            /// <summary>
            /// Constructor con items adicionales.
            /// </summary>
            /// <param name="cantonID">Código del cantón</param>
            /// <param name="itemsAdicionales">Items que se agregan antes de las ciudades.</param>
            public CriteriaCiudad(int cantonID, List<NameValuePair> itemsAdicionales)
            {
                // The list is kept by reference, not copied. Changes the caller makes before the
                // fetch runs are seen by the fetch.
                _cantonID = cantonID;
                _itemsAdicionales = itemsAdicionales;
            }

            #endregion
        }

        #endregion
    }
}
