/*
 * Checks whether a calendar configuration already exists for one academic period and one service.
 * It registers a single verification procedure and binds both ids as inputs plus an integer
 * output. It then reads that output into ExistePlanificacionyCalendarizacionCmd._result.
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
    ///   Clase encargada de gestionar los eventos de verificar que no exista una configuracion 
    ///   de calendarizcion para un periodo academico y un servicio determinado
    /// </summary>
    public class ExistePlanificacionyCalendarizacionDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"></param>
        public ExistePlanificacionyCalendarizacionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("..._");
            // The procedure receives the period and service pair and reports a count in
            // sn_resultado.
            RegisterQuery<ExistePlanificacionyCalendarizacionCmd>("PKG_SGA_CALENDARIZACION.PRC_VRF_DUP_X_PER_SER_CAL");
        }
        #endregion

        #region Private Methods
        #region Parameter Methods

        /// <summary>
        /// Binds the command's period and service fields, in that order, before declaring the
        /// output.
        /// </summary>
        private void AddCriteriaParameters(ExistePlanificacionyCalendarizacionCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pac_id", criteria._PeriodoAcademicoId);
            _db.AddParameterWithValue(comando, "en_ser_id", criteria._ServicioId);
            // The output has to be declared here so that LoadFields can read sn_resultado after
            // execution.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }
        
        /// <summary>
        /// Runs after execution and only ever sets _result to true.
        /// </summary>
        private void LoadFields(IDbCommand comando, ExistePlanificacionyCalendarizacionCmd criteria)
        {
            var resultado = 0;
            // A null database value reaches TryParse as "", which leaves resultado at 0.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out resultado);
            // When the count is zero or unparseable, _result is left unchanged, so a false answer
            // depends on the value it already held. A count of 2, for example, sets it to true.
            if (resultado > 0)
            {
                criteria._result = true;
            }
        }
        #endregion
        #endregion
    }
}
