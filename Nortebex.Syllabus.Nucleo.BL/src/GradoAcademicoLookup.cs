/*
 * Loads the academic degree catalog as a read-only lookup. The only public entry point builds a
 * lookup criteria and hands it to the CSLA data portal, which fetches through the object factory
 * named in the class attribute.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Core;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Catálogo de GradoAcademico.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=GradoAcademicoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class GradoAcademicoLookup : SyCatalogoLookupBase<GradoAcademicoLookup>
    {
        #region "Metodos Factory"
        /// <summary>
        /// Obtiene el catálogo de grados académicos
        /// </summary>
        /// <returns>Datos Necesarios</returns>
        public static GradoAcademicoLookup GetGradoAcademicoLookup()
        {
            // The string is the catalog code for this lookup. The second argument is true here, as
            // in ParteComponenteEducativoLookup.
            LookupCriteria<GradoAcademicoLookup> filtro = new LookupCriteria<GradoAcademicoLookup>("GRADOACADEMICO", true);
            return Csla.DataPortal.Fetch<GradoAcademicoLookup>(filtro);
        }

        /// <summary>
        /// Private so that instances come only from the data portal.
        /// </summary>
        private GradoAcademicoLookup()
        {
            //Constructor predeterminado
        }
        #endregion
    }
}
