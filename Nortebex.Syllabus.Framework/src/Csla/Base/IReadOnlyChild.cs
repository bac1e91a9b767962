namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: entidad de solo lectura hija, elemento de una lista.
    /// </summary>
    public interface IReadOnlyChild : IEntity
    {
    }
}
