/*
 * Pairs a session identifier with the user who started that session.
 */
namespace Nortebex.Syllabus.Framework.Core
{
    public interface IInicioSesionUsuarioInfo
    {
        int SesionId { get; }
        UsuarioInfo Usuario { get; }
    }
}
