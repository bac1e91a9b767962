using System.Linq;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    partial class CalendarioActividadDao
    {
        /// <summary>
        /// Nombre del valor de un ámbito: el del elemento cuyo Id es <paramref name="valor"/> entre
        /// los valores del origen de datos de su variable de negocio (<see
        /// cref="AmbitoGenericList"/>).
        /// </summary>
        /// <exception cref="System.InvalidOperationException">El elemento ya no existe en su origen
        /// de
        /// datos.</exception>
        private static string SetNombre(string origenDato, int valor)
        {
            var criterio = AmbitoGenericoCriterio.New();
            criterio.OrigenDato = origenDato;
            return AmbitoGenericList.GetAmbitoGenericList(criterio).First(item => item.Id == valor).Nombre;
        }
    }
}
