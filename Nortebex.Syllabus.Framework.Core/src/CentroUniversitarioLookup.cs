using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Centros universitarios para combos (Id y Nombre).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CentroUniversitarioLookup;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class CentroUniversitarioLookup : SyLookupBase<CentroUniversitarioLookup>
    {
        /// <summary>
        /// Obtiene todos los centros universitarios.
        /// </summary>
        public static CentroUniversitarioLookup GetCentrosUniversitariosLookup()
        {
            return DataPortal.Fetch<CentroUniversitarioLookup>();
        }

        /// <summary>
        /// Obtiene los centros universitarios del tipo de centro y de sede del criterio.
        /// </summary>
        public static CentroUniversitarioLookup GetCentrosUniversitariosLookup(CentroUniversitarioCriteria criteria)
        {
            return DataPortal.Fetch<CentroUniversitarioLookup>(criteria);
        }

        private CentroUniversitarioLookup()
        {
        }
    }
}
