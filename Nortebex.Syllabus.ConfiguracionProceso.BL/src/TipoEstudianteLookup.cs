/*
 * Provides a read-only catalog lookup fetched through the data portal. The static Get wraps a
 * fixed catalog code in a LookupCriteria and passes false as its second argument.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using System.Transactions;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=TipoEstudianteLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class TipoEstudianteLookup : SyCatalogoLookupBase<TipoEstudianteLookup>
    {
        #region Factory Methods

        public static TipoEstudianteLookup Get()
        {
            // Each call fetches again. Nothing is cached here.
            return DataPortal.Fetch<TipoEstudianteLookup>(new LookupCriteria<TipoEstudianteLookup>("TIPOESTUDIANTE",false));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so the factory fetch is the only creation path.
        /// </summary>
        private TipoEstudianteLookup()
        {
            // require use of factory methods
        }

        #endregion
    }
}
