namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Nortebex.Syllabus.Framework.Dal;
    using Nortebex.Syllabus.Framework.Csla.Base;
    using Csla;
    using Csla.Data;
    using System.Data;

    /// <summary>
    /// OrganizacionContactoTelefonoList (read only list).<br/>
    /// This is a generated <see cref="OrganizacionContactoTelefonoList"/> business object.
    /// </summary>
    [Serializable]
    public class OrganizacionContactoTelefonoList : SyReadOnlyListBase<OrganizacionContactoTelefonoList, OrganizacionContactoTelefonoInfo>
    {
        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizacionContactoTelefonoList"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private OrganizacionContactoTelefonoList()
        {
            /* Force use of Factory Methods */
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="OrganizacionContactoTelefonoList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="OrganizacionContactoTelefonoList"/> collection.</returns>
        public static OrganizacionContactoTelefonoList GetOrganizacionContactoTelefonoList(int filter)
        {
            // The int filter is the organisation contact id sent as "en_orc_id".
            return DataPortal.Fetch<OrganizacionContactoTelefonoList>
               (new SingleCriteria<OrganizacionContactoTelefonoList, int>(filter));
        }

        #endregion

        #region Data Access Portal

        #region Fetch

        /// <summary>
        /// Load OrganizacionContactoTelefonoList collection from database by giving specific criteria.
        /// </summary>
        /// <param name="criteria">Provide lookup parameters to retrieve collection entities</param>
        private void DataPortal_Fetch(SingleCriteria<OrganizacionContactoTelefonoList, int> criteria)
        {
            // Notifications are off and the list is unlocked while loading. Both are restored only
            // when loading succeeds.
            RaiseListChangedEvents = false;
            IsReadOnly = false;            

            using (var database = DatabaseFactory.CreateDatabase())
            {
                // This command is not disposed. Only the database object is wrapped in a using
                // block.
                var command = database.CreateSPCommand("PKG_SGA_ORG_CONTACTO.PRC_OBT_ORG_CONTACTO_TELEFONO");
                database.AddParameterWithValue(command, "en_orc_id", criteria.Value);
                database.AddParameter(command, "sq_resultados", System.Data.DbType.Object, System.Data.ParameterDirection.Output);

                // A null reader leaves the list empty.
                using (var reader = database.ExecuteSafeDataReader(command))
                    while (reader != null && reader.Read())
                    {
                        // Each phone is built from the current row before the next Read.
                        Add(OrganizacionContactoTelefonoInfo.GetOrganizacionContactoTelefonoInfo(reader));
                    }
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion

        #endregion
    }
}
