namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Marca los manejadores de variables de sesión. No define miembros: sus implementaciones
    /// reinician la sesión con un Reset estático.
    /// </summary>
    public interface ISessionManager
    {
    }
}
