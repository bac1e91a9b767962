namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Framework.Csla.Base;
    using Nortebex.Syllabus.Framework.Dal;
    using Csla;
    using Csla.Data;
    using System.Data;

    /// <summary>
    /// ItemsCatalogoList (read only list).<br/>
    /// This is a generated <see cref="ItemsCatalogoList"/> business object.
    /// </summary>
    [Serializable]
    public class ItemsCatalogoList : SyReadOnlyListBase<ItemsCatalogoList, ItemsCatalogoInfo>
    {
        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsCatalogoList"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ItemsCatalogoList()
        {
            /* Force use of Factory Methods */
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="ItemsCatalogoList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ItemsCatalogoList"/> collection.</returns>
        public static ItemsCatalogoList GetItemsCatalogoList(string criteria)
        {
            return DataPortal.Fetch<ItemsCatalogoList>
               (new SingleCriteria<ItemsCatalogoList, string>(criteria));
        }

        #endregion

        #region Data Access Portal

        #region Fetch

        /// <summary>
        /// Load ItemsCatalogoList collection from database by giving specific criteria.
        /// </summary>
        /// <param name="criteria">Provide lookup parameters to retrieve collection entities</param>
        private void DataPortal_Fetch(SingleCriteria<ItemsCatalogoList, string> criteria)
        {
            // Change notifications stay off and the list is unlocked while rows are added.
            // Otherwise Add would throw on a read-only list, and binders would get one event per
            // row.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // Disposing the database releases the connection even if the reader throws. The flags
            // are not restored on that path, because no finally block runs them.
            using (var database = DatabaseFactory.CreateDatabase())
            {
                // The stored procedure returns its rows through the output cursor parameter
                // "sq_resultados", not as a plain result set.
                using (var command = database.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO"))
                {
                    // The catalog code given to the factory goes straight to "ec_cat_codigo", so
                    // an unknown code just yields an empty list.
                    database.AddParameterWithValue(command, "ec_cat_codigo", criteria.Value);
                    database.AddParameter(command, "sq_resultados", System.Data.DbType.Object, System.Data.ParameterDirection.Output);
                    // The null check means a missing reader gives an empty list rather than an
                    // exception.
                    using (var reader = database.ExecuteSafeDataReader(command))
                        while (reader != null && reader.Read())
                        {
                            // Each row becomes a child object read from the reader's current
                            // position, so it must be built before the next Read.
                            Add(ItemsCatalogoInfo.GetItemsCatalogoInfo(reader));
                        }
                }
            }
            // The list is locked and notifications are switched back on only after every row is
            // in. Callers therefore see one complete, read-only collection.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion

        #endregion
    }
}
