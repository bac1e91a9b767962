namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Marca los tipos a los que se aplican las reglas de autorización por tipo.
    /// </summary>
    public interface IAuthorized
    {
    }
}
