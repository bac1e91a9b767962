using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Lista de nombres de los períodos académicos para los combos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PeriodosAcademicoLookup;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class PeriodosAcademicoLookup : SyLookupBase<PeriodosAcademicoLookup>
    {
        /// <summary>
        /// Obtiene todos los períodos académicos (Id y nombre).
        /// </summary>
        public static PeriodosAcademicoLookup Get()
        {
            return DataPortal.Fetch<PeriodosAcademicoLookup>();
        }

        private PeriodosAcademicoLookup()
        { /* require use of factory method */ }
    }
}
