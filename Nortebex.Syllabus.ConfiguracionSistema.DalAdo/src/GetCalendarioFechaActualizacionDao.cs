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
    ///   Clase encargada de gestionar el obtener la fecha maxima de actualizacion de las calendarizaciones.
    /// </summary>
    public class GetCalendarioFechaActualizacionDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"> </param>
        public GetCalendarioFechaActualizacionDao(IDatabase db)
            : base(db)
        {            
            // This command takes no inputs; it only reads the latest update date of the calendars.
            RegisterQuery<GetCalendarioFechaActualizacionCmd>("PKG_SGA_CALENDARIZACION.PRC_GET_MAXIMA_FECHA_CAL");
        }
        #endregion

        #region Private Methods
        #region Load registers Methods
        private void AddCriteriaParameters(GetCalendarioFechaActualizacionCmd criteria, IDbCommand comando)
        {
            // Declared as DbType.Date, so the output has no time-of-day part.
            _db.AddParameter(comando, "sf_resultado", DbType.Date, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, GetCalendarioFechaActualizacionCmd criteria)
        {
            // With no calendar the output is DBNull, read as DateTime.MinValue.
            var fecha = _db.GetOutputParameterValue(comando, "sf_resultado");
            criteria._result = fecha == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(fecha);
        }
        #endregion
        #endregion
    }
}
