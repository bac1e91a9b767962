using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion de la entidad CatalogoItem
    /// del catalogo ESTADOCOESOLMAT utilizado por las entidades ComponenteEducativoMatriculaEstado.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=ComponenteEducativoMatriculaEstadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ComponenteEducativoMatriculaEstadoLookup : SyCatalogoLookupBase<ComponenteEducativoMatriculaEstadoLookup>
    {

        /// <summary>
        /// Obtiene una lista de items del catálogo ESTADOCOESOLMAT.
        /// </summary>
        /// <returns></returns>
        public static ComponenteEducativoMatriculaEstadoLookup GetNameValueList()
        {
            // Fetches the ESTADOCOESOLMAT catalog; the false flag differs from the TIPOVIVIENDA
            // and ABREVTITULO lookups, which pass true.
            return DataPortal.Fetch<ComponenteEducativoMatriculaEstadoLookup>(
                new LookupCriteria<ComponenteEducativoMatriculaEstadoLookup>(
                    "ESTADOCOESOLMAT", false));
        }        

        /// <summary>
        /// Private so instances come only from the factory method or the data portal.
        /// </summary>
        private ComponenteEducativoMatriculaEstadoLookup()
        {
        }
    }
}
