/*
 * Lists all academic periods as generic ItemInfo entries. The list is filled from
 * PRC_OBT_PERIODOS, and only each period's name is copied.
 */
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    ///   Clase encargada de listar todos los Periodos academicoss.
    /// </summary>
    public class PeriodosAcademicoDao: GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"> </param>
        public PeriodosAcademicoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pac_");
            // Registered without a type, so no criteria parameters are bound for this procedure.
            RegisterQuery("PKG_SGA_PERIODO_GENERAL.PRC_OBT_PERIODOS");   
        }
        #endregion

        #region Private Methods
        #region Load registers Methods
        /// <summary>
        /// Only Nombre is filled. Every other ItemInfo member is left as it was.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("pac_nombre");
        }
        #endregion
        #endregion
    }
}
