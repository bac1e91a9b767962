/*
 * Catalog lookup of identification types under the catalog code "IDENTPRINC". A second method
 * returns the same items without the "DNI" entry, for student forms.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{

    using System.Linq;
    using System.Collections.Generic;

    using System;
    using Framework.Csla.Base;
    using Csla.Server;

    [Serializable()]
    [ObjectFactory("Object=IdentificacionTipoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class IdentificacionTipoLookup : SyCatalogoLookupBase<IdentificacionTipoLookup>
    {
        #region [ Constructors ]

        private IdentificacionTipoLookup() { }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Retrieves a IdentificacionTipoLookup object with all children populated from the database.
        /// </summary>
        public static IdentificacionTipoLookup GetIdentificacionTipo()
        {
            // Each call runs a new fetch. Nothing is cached here, so repeated calls hit the data
            // portal each time.
            return Csla.DataPortal.Fetch<IdentificacionTipoLookup>(
                                                new LookupCriteria<IdentificacionTipoLookup>("IDENTPRINC", false)
                                    );
        }

        /// <summary>
        /// Retrieves the identification types available for students, excluding DNI.
        /// </summary>
        public static List<ItemInfo> GetIdentificacionTipoEstudiantes()
        {
            // The comparison is exact and case-sensitive, so an item coded "dni" stays in. The
            // result is a new List, so editing it does not change any lookup.
            var identificacionTipo = GetIdentificacionTipo().Where(whr => whr.Codigo != "DNI").ToList();
            return identificacionTipo;
        }

        #endregion
    }
}
