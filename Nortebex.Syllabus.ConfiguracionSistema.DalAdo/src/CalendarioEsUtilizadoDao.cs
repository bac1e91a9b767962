/*
 * Asks the database whether a calendar is referenced anywhere and turns the count it returns into
 * a boolean on CalendarioEsUtilizadoCmd. One procedure is registered, and its input and output
 * parameters are added by one method. Another method reads the output back once the command has
 * run.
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
    ///   Clase encargada de gestionar los eventos de verificar si una calendarizacion esta asociada a algun proceso.
    /// </summary>
    public class CalendarioEsUtilizadoDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"></param>
        public CalendarioEsUtilizadoDao(IDatabase db)
            : base(db)
        {
            RegisterQuery<CalendarioEsUtilizadoCmd>("PKG_SGA_CALENDARIZACION.PRC_VRF_ES_UTIL_CALENDARIO");
        }
        #endregion

        #region Private Methods
        #region Parameter Methods

        /// <summary>
        /// Sends the calendar id and declares sn_cantidad as an Int32 output, which must exist
        /// before execution for LoadFields to read it.
        /// </summary>
        private void AddCriteriaParameters(CalendarioEsUtilizadoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.CalendarioId);
            _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
        }
        #endregion
        #region Load registers Methods

        /// <summary>
        /// Reads the output only after the command has executed.
        /// </summary>
        private void LoadFields(IDbCommand comando, CalendarioEsUtilizadoCmd criteria)
        {
            var cantidad = 0;
            // The value is read through its string form. A returned 3 gives "3" and 3. DBNull
            // gives "", the parse fails and cantidad is 0.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_cantidad").ToString(), out cantidad);            
            // Any positive count marks the calendar as used. Zero, negatives and unparseable
            // values give false.
            if (cantidad > 0)
                criteria._result = true;
            else
                criteria._result = false;
        }
        #endregion
        #endregion
    }
}
