/*
 * Resolves a functionality either from its code or from a resource string.
 */
namespace Nortebex.Syllabus.Framework.Core
{
    public interface IServicioFuncionalidad
    {
        IFuncionalidadInfo GetFuncionalidad(string codigoFuncionalidad);
        IFuncionalidadInfo GetFuncionalidadDesdeRecurso(string resource);
    }
}
