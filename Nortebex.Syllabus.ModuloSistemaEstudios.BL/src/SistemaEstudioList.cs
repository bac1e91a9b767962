using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Lista de los sistemas de estudio.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioList;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioList : SyReadOnlyRootListBase<SistemaEstudioList, SistemaEstudioInfo>
    {
        /// <summary>
        /// Recupera todos los sistemas de estudio.
        /// </summary>
        public static SistemaEstudioList Get()
        {
            return DataPortal.Fetch<SistemaEstudioList>();
        }

        private SistemaEstudioList()
        { /* require use of factory methods */ }
    }
}
