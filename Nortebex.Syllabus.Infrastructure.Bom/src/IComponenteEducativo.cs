using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Componente educativo de una solicitud de matrícula.
    /// </summary>
    public interface IComponenteEducativo
    {
        /// <summary>
        /// Horarios del componente educativo.
        /// </summary>
        IList<IHorario> Horarios { get; }
    }
}
