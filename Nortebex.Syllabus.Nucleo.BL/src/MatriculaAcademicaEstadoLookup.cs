using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion de la entidad CatalogoItem
    /// del catalogo ESTADOMATACAD. Utilizado para la entidad MatriculaAcademica.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=MatriculaAcademicaEstadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class MatriculaAcademicaEstadoLookup : SyCatalogoLookupBase<MatriculaAcademicaEstadoLookup>
    {
        /// <summary>
        /// Obtiene una lista de items del catálogo ESTADOMATACAD.
        /// </summary>
        /// <returns>
        /// Retorna lista de catálogos ItemCatalogoInfo
        /// </returns>
        public static MatriculaAcademicaEstadoLookup GetNameValueList()
        {
            // Fetches the ESTADOMATACAD catalog with the flag set to false, like the
            // ESTADOCOESOLMAT lookup.
            return DataPortal.Fetch<MatriculaAcademicaEstadoLookup>
                (new LookupCriteria<MatriculaAcademicaEstadoLookup>("ESTADOMATACAD", false));
        }       

        /// <summary>
        /// Private so instances come only from the factory method or the data portal.
        /// </summary>
        private MatriculaAcademicaEstadoLookup()
        {
        }
    }
}
