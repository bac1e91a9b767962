using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de PlantillaPropiedadDinamica en modo de sólo lectura
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PlantillaPropiedadDinamicaList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PlantillaPropiedadDinamicaList : SyReadOnlyRootListBase<PlantillaPropiedadDinamicaList, PlantillaPropiedadDinamicaInfo>
    {
        /// <summary>
        /// Obtiene una lista de PlantillaPropiedadDinamica dependiendo de su filtro
        /// </summary>
        /// <param name="codigoEntidad">Código de la entidad.</param>
        /// <returns></returns>
        public static PlantillaPropiedadDinamicaList GetPlantillaPropiedadDinamicaList(string codigoEntidad)
        {
            // The entity code goes to the fetch unchanged; the rows come back as
            // PlantillaPropiedadDinamicaInfo items.
            return DataPortal.Fetch<PlantillaPropiedadDinamicaList>(new SingleCriteria<PlantillaPropiedadDinamicaList, string>(codigoEntidad));
        }

        private PlantillaPropiedadDinamicaList()
        {
            /* force use of factory methods */
        }
    }
}
