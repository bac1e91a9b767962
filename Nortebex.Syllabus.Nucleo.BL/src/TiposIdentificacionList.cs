/*
 * Read-only list of identification types read from the catalog code "IDENTPRINC", with lookups by
 * code and by id. GetTiposIdentificacionList loads it through FetchChild, which calls the private
 * Child_Fetch. Child_Fetch runs the catalog procedure and adds one TiposIdentificacionInfo per
 * row. The list is writable only while that load runs.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class TiposIdentificacionList : SyReadOnlyListBase<TiposIdentificacionList, TiposIdentificacionInfo>
    {
        #region [ Métodos ]

        /// <summary>
        /// Scans linearly and returns the first item whose code matches exactly, case-sensitively.
        /// It returns null when nothing matches. With duplicate codes the earlier row wins.
        /// </summary>
        public TiposIdentificacionInfo ObtenerItem(string codigo)
        {
            foreach (var item in this)
            {
                if (item.Codigo == codigo)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Same scan, matched on Id. It returns null when no item has that id.
        /// </summary>
        public TiposIdentificacionInfo ObtenerItem(int identificador)
        {
            foreach (var item in this)
            {
                if (item.Id == identificador)
                {
                    return item;
                }
            }

            return null;
        }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Factory method. Loads a <see cref="TiposIdentificacionList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="TiposIdentificacionList"/> collection.</returns>
        public static TiposIdentificacionList GetTiposIdentificacionList()
        {
            // No criteria is passed, so the parameterless Child_Fetch handles the load.
            return DataPortal.FetchChild<TiposIdentificacionList>();
        }

        #endregion
        
        #region [ Constructors ]

        private TiposIdentificacionList()
        { /* require use of factory method */ }

        #endregion

        #region Data Access Portal

        private void Child_Fetch()
        {
            // Events are switched off and the list unlocked before any Add. Both settings are
            // restored only after the last row is read.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var database = DatabaseFactory.CreateDatabase())
            {
                var command = database.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO");
                // The catalog code is fixed here, the same one IdentificacionTipoLookup uses.
                database.AddParameterWithValue(command, "ec_cat_codigo", "IDENTPRINC");
                database.AddParameter(command, "sq_resultados", System.Data.DbType.Object, System.Data.ParameterDirection.Output);

                using (var reader = database.ExecuteSafeDataReader(command))
                    while (reader != null && reader.Read())
                    {
                        Add(TiposIdentificacionInfo.GetTiposIdentificacionInfo(reader));
                    }
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
