/*
 * Loads the ParteComponenteEducativo catalog as a read-only lookup. The single factory method
 * passes the catalog code "PARTE" in a LookupCriteria to the data portal, which uses the object
 * factory named in the class attribute.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Catálogo de ParteComponenteEducativo.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ParteComponenteEducativoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ParteComponenteEducativoLookup : SyCatalogoLookupBase<ParteComponenteEducativoLookup>
    {
        #region "Metodos Factory"
        /// <summary>
        /// Obtiene el catálogo de ParteComponenteEducativo
        /// </summary>
        /// <returns></returns>
        public static ParteComponenteEducativoLookup GetParteComponenteEducativoLookup()
        {
            // The second argument is true, the same as in GradoAcademicoLookup;
            // TipoEscalaCalificacionLookup passes false instead.
            LookupCriteria<ParteComponenteEducativoLookup> filtro = new LookupCriteria<ParteComponenteEducativoLookup>("PARTE", true);
            return DataPortal.Fetch<ParteComponenteEducativoLookup>(filtro);
        }

        /// <summary>
        /// Private so that the factory is the only way to get an instance.
        /// </summary>
        private ParteComponenteEducativoLookup()
        { /* force use of factory methods */ }
        #endregion
    }
}
