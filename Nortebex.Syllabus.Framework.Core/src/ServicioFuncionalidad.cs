using System.Linq;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Busca las funcionalidades entre las del sistema de la aplicación actual
    /// (<see cref="ISyllabusApplication.GetFuncionalidades"/>).
    /// </summary>
    public class ServicioFuncionalidad : IServicioFuncionalidad
    {
        /// <summary>
        /// La funcionalidad con el código dado, o null.
        /// </summary>
        public IFuncionalidadInfo GetFuncionalidad(string codigoFuncionalidad)
        {
            return GetFuncionalidades().FirstOrDefault(f => f.Codigo == codigoFuncionalidad);
        }

        /// <summary>
        /// La funcionalidad que tiene entre sus recursos uno con el nombre dado, o null.
        /// </summary>
        public IFuncionalidadInfo GetFuncionalidadDesdeRecurso(string resource)
        {
            return GetFuncionalidades().FirstOrDefault(f => f.Recursos.Any(r => r.Nombre == resource));
        }

        private static FuncionalidadList GetFuncionalidades()
        {
            return ServiceLocator.Current.GetInstance<ISyllabusApplication>().GetFuncionalidades();
        }
    }
}
