using System.Linq;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    partial class ParametrizacionDao
    {
        /// <summary>
        /// Nombre del valor de un detalle. Un valor elegido de una lista es el Id de un elemento
        /// del
        /// origen de datos de su variable de negocio (<see cref="AmbitoGenericList"/>) y se muestra
        /// con el nombre de ese elemento; un valor escrito (texto, número, casilla), o cuyo
        /// elemento
        /// no está en la lista, se muestra tal como está.
        /// </summary>
        private static string SetNombre(string origenDato, string valor)
        {
            int id;
            if (string.IsNullOrEmpty(origenDato) || !int.TryParse(valor, out id))
            {
                return valor;
            }
            var criterio = AmbitoGenericoCriterio.New();
            criterio.OrigenDato = origenDato;
            var item = AmbitoGenericList.GetAmbitoGenericList(criterio).FirstOrDefault(i => i.Id == id);
            return item != null ? item.Nombre : valor;
        }
    }
}
