using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    /// <summary>
    /// Variaciones de una estructura curricular.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstructuraCurricularVariacionList;Assembly=Nortebex.Syllabus.ModuloEstructuraCurricular.BL")]
    public class EstructuraCurricularVariacionList : SyReadOnlyRootListBase<EstructuraCurricularVariacionList, EstructuraCurricularVariacionInfo>
    {
        /// <summary>
        /// Recupera las variaciones de la estructura curricular indicada.
        /// </summary>
        /// <param name="padreId">Id de la estructura curricular</param>
        public static EstructuraCurricularVariacionList Get(int padreId)
        {
            return DataPortal.Fetch<EstructuraCurricularVariacionList>(new SingleCriteria<EstructuraCurricularVariacionList, int>(padreId));
        }

        private EstructuraCurricularVariacionList()
        { /* require use of factory methods */ }
    }
}
