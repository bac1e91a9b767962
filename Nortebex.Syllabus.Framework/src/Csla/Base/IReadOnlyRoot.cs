namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: entidad de solo lectura raíz.
    /// </summary>
    public interface IReadOnlyRoot : IEntity
    {
    }
}
