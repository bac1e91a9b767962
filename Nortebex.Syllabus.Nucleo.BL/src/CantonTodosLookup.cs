/*
 * A catalog lookup list that is filled through the CSLA data portal, routed to the factory named
 * in the ObjectFactory attribute. Get sends the string "CANTON" and false as its LookupCriteria
 * arguments.
 */
using System;
using Csla;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=CantonTodosLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CantonTodosLookup : Nortebex.Syllabus.Framework.Csla.Base.SyCatalogoLookupBase<CantonTodosLookup>
    {
        #region Factory Methods

        /// <summary>
        /// The constructor is private, so Get is the only way to obtain an instance. Each call
        /// makes a fresh data portal fetch; this class caches nothing.
        /// </summary>
        public static CantonTodosLookup Get()
        {
            return DataPortal.Fetch<CantonTodosLookup>(new Nortebex.Syllabus.Framework.Csla.Base.LookupCriteria<CantonTodosLookup>("CANTON", false));
        }

        #endregion

        #region Métodos
        private CantonTodosLookup() {  }

        #endregion
    }
}
