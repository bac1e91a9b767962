using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    /// <summary>
    /// Estructuras curriculares (programa, sistema de estudio y variaciones) que cumplen un criterio.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstructuraCurricularSimpleList;Assembly=Nortebex.Syllabus.ModuloEstructuraCurricular.BL")]
    public class EstructuraCurricularSimpleList : SyReadOnlyRootListBase<EstructuraCurricularSimpleList, EstructuraCurricularSimpleInfo>
    {
        /// <summary>
        /// Recupera las estructuras curriculares por programa, modalidad, unidad y nivel académico.
        /// </summary>
        public static EstructuraCurricularSimpleList Get(EstructuraCurricularCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");
            return DataPortal.Fetch<EstructuraCurricularSimpleList>(criteria);
        }

        private EstructuraCurricularSimpleList()
        { /* require use of factory methods */ }
    }
}
