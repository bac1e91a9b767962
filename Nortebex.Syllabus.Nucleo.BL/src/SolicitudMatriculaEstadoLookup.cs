/*
 * Fetches a catalog lookup through the data portal, using LookupCriteria with the code
 * ESTADOSOLMAT and false. The ObjectFactory attribute sends the fetch to the named factory object.
 */
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [System.Serializable]
    [ObjectFactory("Object=SolicitudMatriculaEstadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class SolicitudMatriculaEstadoLookup : SyCatalogoLookupBase<SolicitudMatriculaEstadoLookup>
    {

        public static SolicitudMatriculaEstadoLookup GetNameValueList()
        {
            return DataPortal.Fetch<SolicitudMatriculaEstadoLookup>(new
                  LookupCriteria<SolicitudMatriculaEstadoLookup>("ESTADOSOLMAT", false));
        }

        #region conctructores
        /// <summary>
        /// Private, so GetNameValueList is the public entry point.
        /// </summary>
        private SolicitudMatriculaEstadoLookup()
        {
        }
        #endregion
    }
}
