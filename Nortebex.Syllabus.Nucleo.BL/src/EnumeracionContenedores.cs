/*
 * Enumerates the two named containers: one for trámite requests and one for their files.
 */
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Names of containers.
    /// </summary>
    public enum EnumeracionContenedores
    {
        SolicitudTramites,
        SolicitudTramitesArchivos
    }
}
