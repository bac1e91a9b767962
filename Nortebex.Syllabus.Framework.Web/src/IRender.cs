namespace Nortebex.Syllabus.Framework.Web
{
    /// <summary>
    /// Marca los objetos que construyen componentes de la interfaz a partir de datos.
    /// </summary>
    public interface IRender
    {
    }
}
