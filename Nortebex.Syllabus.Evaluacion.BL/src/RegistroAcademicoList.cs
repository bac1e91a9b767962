using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Evaluacion.BL
{
    /// <summary>
    /// Entradas del registro académico de un estudiante en un programa (lista paginada de solo
    /// lectura de <see cref="RegistroAcademicoInfo"/>).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=RegistroAcademicoList;Assembly=Nortebex.Syllabus.Evaluacion.BL")]
    public class RegistroAcademicoList : SyReadOnlyRootListBase<RegistroAcademicoList, RegistroAcademicoInfo>, IPagedList<RegistroAcademicoInfo>
    {
        /// <summary>
        /// Obtiene una página de las entradas que cumplen el criterio.
        /// </summary>
        public static RegistroAcademicoList Get(RegistroAcademicoCriteria criteria, int start, int limit)
        {
            if (criteria == null) throw new ArgumentNullException("criteria");
            return DataPortal.Fetch<RegistroAcademicoList>(new PagingCriteria(criteria, start, limit));
        }

        private RegistroAcademicoList()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Total de entradas que cumplen el criterio, no solo las de esta página.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
