using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Una forma de aprobación con su proceso de validación.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=FormaAprobacionInfo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class FormaAprobacionInfo : SyReadOnlyChildBase<FormaAprobacionInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public int ProcesoValidacionId { get; internal set; }
        /// <summary>
        /// Named NombreProcesoValidacion here but ProcesoValidacionNombre on FormaAprobacion.
        /// Mapping code must use each name as it stands.
        /// </summary>
        public string NombreProcesoValidacion { get; internal set; }
        public Guid Guid { get; internal set; }

        private FormaAprobacionInfo()
        { /* require use of factory methods */ }
    }
}
