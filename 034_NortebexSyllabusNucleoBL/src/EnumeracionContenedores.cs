using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Names of containers; SolicitudTramites is its only member.
    /// </summary>
    public enum EnumeracionContenedores
    {
        SolicitudTramites
    }
}
