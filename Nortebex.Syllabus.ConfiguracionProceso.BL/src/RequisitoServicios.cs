/*
 * Holds the editable service links of one Requisito. The list is created empty for a new
 * requisito, or fetched through the data portal by the parent's Id for a saved one.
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
    [ObjectFactory("Object=RequisitoServicios;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoServicios : SyEditableChildListBase<RequisitoServicios, RequisitoServicio>
    {
        #region Factory Methods

        internal static RequisitoServicios NewRequisitoServicios()
        {
            // Created through CreateChild, so the data portal runs the child create path for this
            // list.
            return DataPortal.CreateChild<RequisitoServicios>();
        }
        internal static RequisitoServicios GetRequisitoServicios(Requisito padre)
        {
            // Only padre.Id goes into the criteria.
            return DataPortal.Fetch<RequisitoServicios>(new SingleCriteria<RequisitoServicios, int>(padre.Id));     
        }

        #endregion

        #region Constructors

        private RequisitoServicios()
        {
            // require use of factory methods
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Returns a new entry without adding it. The caller must add it to this list.
        /// </summary>
        public RequisitoServicio NewRequisitoServicio()   
        {
            return RequisitoServicio.NewRequisitoServicio();   
        }

        #endregion
    }
}
