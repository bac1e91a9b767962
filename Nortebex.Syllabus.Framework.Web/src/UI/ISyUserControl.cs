namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Marca los controles de usuario de Syllabus, que obtienen sus manejadores del
    /// localizador de servicios.
    /// </summary>
    public interface ISyUserControl
    {
    }
}
