namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Marca los controles web personalizados de Syllabus, que obtienen sus manejadores del
    /// localizador de servicios.
    /// </summary>
    public interface ISyWebCustomControl
    {
    }
}
