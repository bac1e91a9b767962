using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Lista de las formas de aprobación.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=FormaAprobacionList;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class FormaAprobacionList : SyReadOnlyRootListBase<FormaAprobacionList, FormaAprobacionInfo>
    {
        /// <summary>
        /// Recupera todas las formas de aprobación.
        /// </summary>
        public static FormaAprobacionList GetFormaAprobacionList()
        {
            return DataPortal.Fetch<FormaAprobacionList>();
        }

        private FormaAprobacionList()
        { /* require use of factory methods */ }
    }
}
