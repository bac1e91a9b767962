/*
 * A catalog lookup fetched through the data portal and built by the factory named in
 * ObjectFactory. Its factory method passes the string "VIVIENDASERV" and true as LookupCriteria
 * arguments, where the Canton and Tramite lookups pass false.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ViviendaServicioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ViviendaServicioLookup : Nortebex.Syllabus.Framework.Csla.Base.SyCatalogoLookupBase<ViviendaServicioLookup>
    {
        #region Factory Methods

        /// <summary>
        /// Each call fetches anew, and the private constructor leaves this as the only way to
        /// obtain an instance.
        /// </summary>
        public static ViviendaServicioLookup GetViviendaServicioLookup()
        {
            return DataPortal.Fetch<ViviendaServicioLookup>(new LookupCriteria<ViviendaServicioLookup>("VIVIENDASERV", true));
        }

        #endregion

        #region Métodos
        private ViviendaServicioLookup() {  }

        #endregion
    }
}
