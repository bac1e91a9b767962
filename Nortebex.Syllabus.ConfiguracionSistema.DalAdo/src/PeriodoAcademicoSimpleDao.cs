/*
 * Loads one academic period as the lighter PeriodoAcademicoSimpleInfo. It reuses the same
 * single-period procedure as PeriodoAcademicoDao, but maps more of its columns, including the
 * state name and the row version.
 */
using System;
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
    ///   Clase encargada de gestionar el obtener un Periodo academico simple.
    /// </summary>
    public class PeriodoAcademicoSimpleDao: GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"> </param>
        public PeriodoAcademicoSimpleDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pac_");            
            // Shares PRC_OBT_PERIODO_ACADEMICO with PeriodoAcademicoDao. No criteria overload is
            // defined here for this type.
            RegisterQuery<PeriodoAcademicoSimpleInfo>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PERIODO_ACADEMICO");           
        }
        #endregion

        #region Private Methods
        #region Load registers Methods
        /// <summary>
        /// Each numeric column goes through Convert.ToInt32, which throws on DBNull. The string and
        /// date columns go through SafeDataReader.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, PeriodoAcademicoSimpleInfo item)
        {
            // Keeps pac_version_registro in VerisonRegistro, the only loader here that reads the
            // row version.
            item.VerisonRegistro = Convert.ToInt32(sdr.GetValue("pac_version_registro"));
            item.Descripcion = sdr.GetString("pac_descripcion");
            item.EstadoId = Convert.ToInt32(sdr.GetValue("pac_estado"));
            item.Codigo = sdr.GetString("pac_codigo");
            // Vigente is read as text, not as a boolean.
            item.Vigente = sdr.GetString("pac_vigente");
            item.Nombre = sdr.GetString("pac_nombre");
            item.FechaHasta = sdr.GetDateTime("pac_fecha_fin");
            item.FechaDesde = sdr.GetDateTime("pac_fecha_inicio");
            item.EstadoNombre = sdr.GetString("itc_nombre");
        }        
        #endregion
        #endregion
    }
}
