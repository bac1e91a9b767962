using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Auditoria
    /// </summary>
    public interface IAudit
    {
        /// <summary>
        /// Espera un paremetro de una entidad que extiende IEditableEntity
        /// /// </summary>
        /// <param name="entity">Entidad que extiende IEditableEntity</param>
        /// <returns>Parametro que encapsula,la entidad,la sesión,el usuario,rol y funcionalidad para la auditoria</returns>
        IParamAudit GenerateParam(IEditableEntity entity);
    }
}
