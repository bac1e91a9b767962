namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Lista de consulta de los ítems de un catálogo; todas comparten el DAO CatalogoLookup.
    /// </summary>
    public interface ICatalogoLookup
    {
    }
}
