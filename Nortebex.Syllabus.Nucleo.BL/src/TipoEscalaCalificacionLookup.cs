/*
 * Loads the TipoEscalaCalificacion catalog as a read-only lookup through its one factory,
 * GetNameValueList. That method builds a LookupCriteria with the code "TIPOESCALACALIF" and
 * fetches it through the data portal.
 */
using System;
using Csla.Core;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Catálogo de TipoEscalaCalificacion.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=TipoEscalaCalificacionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoEscalaCalificacionLookup : SyCatalogoLookupBase<TipoEscalaCalificacionLookup>
    {
        #region "Metodos Factory"

        /// <summary>
        /// Devuelve los datos del catálogo de TipoEscalaCalificacion
        /// </summary>
        /// <returns>Datos Necesarios</returns>
        public static TipoEscalaCalificacionLookup GetNameValueList()
        {
            // This lookup passes false as the second argument, unlike the GradoAcademico and
            // ParteComponenteEducativo lookups, which pass true.
            LookupCriteria<TipoEscalaCalificacionLookup> filtro = new LookupCriteria<TipoEscalaCalificacionLookup>("TIPOESCALACALIF", false);
            return Csla.DataPortal.Fetch<TipoEscalaCalificacionLookup>(filtro);
        }
        /// <summary>
        /// Private so that only the factory method creates instances.
        /// </summary>
        private TipoEscalaCalificacionLookup()
        { /* Eviar instanciación directa*/ }
        #endregion
    }
}
