/*
 * Holds the editable gender entries of one Requisito. New gives an empty list for an unsaved
 * requisito, and Get fetches the saved entries through the data portal using only the parent's Id.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using System.Reflection;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Lista de RequisitosGenero
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=RequisitoGeneros;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoGeneros : SyEditableChildListBase<RequisitoGeneros, RequisitoGenero>
    {
        #region Factory Methods

        internal static RequisitoGeneros New()
        {
            return DataPortal.Create<RequisitoGeneros>();
        }
        internal static RequisitoGeneros Get(Requisito padre)
        {
            // Only padre.Id goes into the criteria, so a parent with no saved Id has no rows to
            // match.
            return DataPortal.Fetch<RequisitoGeneros>(new SingleCriteria<RequisitoGeneros, int>(padre.Id));
        }

        #endregion

        #region Constructors

        private RequisitoGeneros()
        {
            // require use of factory methods
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Creates an entry but does not add it. The caller must add it to this list.
        /// </summary>
        public RequisitoGenero NewRequisitoGenero()   
        {
            return RequisitoGenero.New();   
        }

        #endregion
    }
}
