namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Marca los paneles de Syllabus, que obtienen sus manejadores del
    /// localizador de servicios.
    /// </summary>
    public interface ISyPanel
    {
    }
}
