using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componente educativo reconocido en un programa académico, elemento de <see
    /// cref="CoeReconocimientoList"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CoeReconocimientoInfo;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class CoeReconocimientoInfo : SyReadOnlyChildBase<CoeReconocimientoInfo>
    {
        /// <summary>
        /// Identificador del reconocimiento del componente.
        /// </summary>
        public int CoeId { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }

        private CoeReconocimientoInfo()
        { /* Require use of factory methods */ }
    }
}
