using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Períodos académicos (lista de solo lectura de <see cref="PeriodoAcademicoInfo"/>).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PeriodoAcademicoList;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class PeriodoAcademicoList : SyReadOnlyRootListBase<PeriodoAcademicoList, PeriodoAcademicoInfo>
    {
        /// <summary>
        /// Obtiene todos los períodos académicos.
        /// </summary>
        public static PeriodoAcademicoList GetPeriodosAcademicosList()
        {
            return DataPortal.Fetch<PeriodoAcademicoList>();
        }

        /// <summary>
        /// Obtiene los períodos académicos vigentes.
        /// </summary>
        public static PeriodoAcademicoList GetPeriodosAcademicosActivos()
        {
            return DataPortal.Fetch<PeriodoAcademicoList>(new PeriodoAcademicoVigenteCriteria(true));
        }

        private PeriodoAcademicoList()
        { /* Require use of factory methods */ }
    }
}
