namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: entidad editable raíz, que se guarda por sí misma.
    /// </summary>
    public interface IEditableRoot : IEditableEntity
    {
    }
}
