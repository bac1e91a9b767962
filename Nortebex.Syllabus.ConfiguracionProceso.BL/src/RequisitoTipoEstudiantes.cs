/*
 * Holds the editable student-type entries of one Requisito. New gives an empty list for an unsaved
 * requisito, and Get fetches the saved entries through the data portal using the parent's Id.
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
    [Serializable]
    [ObjectFactory("Object=RequisitoTipoEstudiantes;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoTipoEstudiantes : SyEditableChildListBase<RequisitoTipoEstudiantes, RequisitoTipoEstudiante>
    {
        #region Factory Methods

        internal static RequisitoTipoEstudiantes New()
        {
            return DataPortal.Create<RequisitoTipoEstudiantes>();
        }
        internal static RequisitoTipoEstudiantes Get(Requisito padre)
        {
            // Only padre.Id goes into the criteria, so a parent with no saved Id has no rows to
            // match.
            return DataPortal.Fetch<RequisitoTipoEstudiantes>(new SingleCriteria<RequisitoTipoEstudiantes, int>(padre.Id));
        }

        #endregion

        #region Constructors

        private RequisitoTipoEstudiantes()
        {
            // require use of factory methods
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Creates an entry but does not add it. The caller must add it to this list.
        /// </summary>
        public RequisitoTipoEstudiante NewRequisitoTipoEstudiante()   
        {
            return RequisitoTipoEstudiante.New();   
        }

        #endregion
    }
}
