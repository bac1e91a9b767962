/*
 * Asks whether an academic period is in use. The period id is sent with an integer output count,
 * and the count becomes a boolean on PeriodoAcademicoEsUtilizadoCmd. The parameter method declares
 * the output before execution, and LoadFields reads it afterwards.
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
    //PeriodoAcademico
    /// <summary>
    ///   Clase encargada de gestionar los eventos de verificar si un Periodo academico esta siendo utilizado.
    /// </summary>
    public class PeriodoAcademicoEsUtilizadoDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"></param>
        public PeriodoAcademicoEsUtilizadoDao(IDatabase db)
            : base(db)
        {
            RegisterQuery<PeriodoAcademicoEsUtilizadoCmd>("PKG_SGA_PERIODO_ACADEMICO.PRC_VRF_PERIODO_ACADEMICO_ES_U");
        }
        #endregion

        #region Private Methods
        #region Parameter Methods

        /// <summary>
        /// Declares sn_cantidad as the output that LoadFields reads. Without it,
        /// GetOutputParameterValue has nothing to return.
        /// </summary>
        private void AddCriteriaParameters(PeriodoAcademicoEsUtilizadoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.PeriodoId);
            _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
        }
        #endregion
        #region Load registers Methods

        /// <summary>
        /// Must run after the command has executed, because it reads the value the procedure wrote
        /// to sn_cantidad.
        /// </summary>
        private void LoadFields(IDbCommand comando, PeriodoAcademicoEsUtilizadoCmd criteria)
        {
            var cantidad = 0;
            // DBNull or any non-numeric output reaches TryParse as "", which leaves cantidad at 0
            // and so gives false. A returned 5 gives true.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_cantidad").ToString(), out cantidad);
            if (cantidad > 0)
                criteria._result = true;
            else
                criteria._result = false;
        }
        #endregion
        #endregion
    }
}
