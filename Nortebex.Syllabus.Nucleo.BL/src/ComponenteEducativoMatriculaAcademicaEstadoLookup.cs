/*
 * Loads, through the CSLA data portal, the catalog of student states within an educational
 * component. It builds a lookup criteria from a fixed catalog code and a false flag, and the
 * factory named in the attribute performs the fetch.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Cat&#225;logo con los estados de los estudiantes en un componente educativo
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteEducativoMatriculaAcademicaEstadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ComponenteEducativoMatriculaAcademicaEstadoLookup : SyCatalogoLookupBase<ComponenteEducativoMatriculaAcademicaEstadoLookup>
    {
        public static ComponenteEducativoMatriculaAcademicaEstadoLookup GetNameValueList()
        {
            return Csla.DataPortal.Fetch<ComponenteEducativoMatriculaAcademicaEstadoLookup>(new LookupCriteria<ComponenteEducativoMatriculaAcademicaEstadoLookup>("ESTCOEMATACAD", false));
        }
        /// <summary>
        /// Being private, the constructor leaves GetNameValueList as the entry point for code
        /// outside the class.
        /// </summary>
        private ComponenteEducativoMatriculaAcademicaEstadoLookup()
        {
        }
    }
}
