using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Matricula.BL
{
    /// <summary>
    /// Detalle (componente educativo matriculado) de una <see cref="SolicitudMatricula"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SolicitudMatriculaDetalle;Assembly=Nortebex.Syllabus.Matricula.BL")]
    public class SolicitudMatriculaDetalle : SyEditableChildBase<SolicitudMatriculaDetalle>
    {
        /// <summary>
        /// Un detalle es otro ya guardado si tiene su mismo Id.
        /// </summary>
        public override bool Equals(SolicitudMatriculaDetalle other)
        {
            return ReferenceEquals(this, other) || (!IsNew && !other.IsNew && Id == other.Id);
        }

        public override int GetHashCode()
        {
            return Id;
        }

        private SolicitudMatriculaDetalle()
        { /* Require use of factory methods */ }
    }
}
