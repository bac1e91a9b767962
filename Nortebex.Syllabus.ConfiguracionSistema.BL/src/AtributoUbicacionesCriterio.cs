using System;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Criterio de <see cref="AtributoUbicaciones"/>: el grupo de datos cuyas ubicaciones se
    /// recuperan.
    /// </summary>
    [Serializable]
    public class AtributoUbicacionesCriterio
    {
        /// <summary>
        /// Identificador del grupo de datos.
        /// </summary>
        public int GrupoId { get; set; }
    }
}
