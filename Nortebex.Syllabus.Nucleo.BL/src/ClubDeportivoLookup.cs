/*
 * Loads the sports club catalog as a lookup list through the CSLA data portal, passing the catalog
 * code CATALOGO_CLUB_DEPORTIVO in a LookupCriteria.
 */
using System;
using System.Linq;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Core;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lookup con club deportivo
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ClubDeportivoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ClubDeportivoLookup : SyCatalogoLookupBase<ClubDeportivoLookup>
    {
        #region OBTENER
        static ClubDeportivoLookup _list;

        public static ClubDeportivoLookup GetClubDeportivoLookup()
        {
            // Each call runs a new fetch, which the ObjectFactory attribute routes to the named
            // factory, and stores the result in the static field before returning it.
            _list = Csla.DataPortal.Fetch<ClubDeportivoLookup>(
                new LookupCriteria<ClubDeportivoLookup>(
                    CodigosCatalogos.CATALOGO_CLUB_DEPORTIVO, true)
                        );
            return _list;
        }

        public static void InvalidateCache()
        {
            // Only clears the static reference; the next GetClubDeportivoLookup call sets it
            // again.
            _list = null;
        }

        #endregion

        /// <summary>
        /// Private so that instances are created only by the data portal.
        /// </summary>
        private ClubDeportivoLookup()
        { }
    }
}
