/*
 * Groups session, system, user, role, functionality and channel data for auditing. Every member is
 * a getter, so consumers can read these values through this interface but never set them.
 */
namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Parametro para Auditoria
    /// </summary>
    public interface IParamAudit
    {
        int SessionId { get; }
        string SessionCurrentCulture { get; }
        string NameSystem { get; }
        int UserId { get; }
        string UserCurrentLogin { get; }
        string UserCurrentName { get; }
        int RolId { get; }
        string NameRolAuthenticated { get; }
        int FunctionalityId { get; }
        string FunctionalityNombre { get; }
        string FunctionalityCode { get; }
        string FunctionalityModule { get; }
        string Channel { get; }
    }
}
