using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componente educativo del sistema de estudios de un programa académico, elemento de <see
    /// cref="CoeSistemaEstudioList"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CoeSistemaEstudioInfo;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class CoeSistemaEstudioInfo : SyReadOnlyChildBase<CoeSistemaEstudioInfo>
    {
        /// <summary>
        /// Identificador del reconocimiento del componente.
        /// </summary>
        public int CoeId { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        /// <summary>
        /// Nombre de la unidad académica.
        /// </summary>
        public string UnidadAcademica { get; internal set; }

        private CoeSistemaEstudioInfo()
        { /* Require use of factory methods */ }
    }
}
