/*
 * Maps a calendar ("Calendario") to the PKG_SGA_CALENDARIZACION stored procedures. The constructor
 * names the insert, update and delete procedures and links two query procedures to the Calendario
 * and CalendarioCriteria types. The private methods are overloads keyed by those same types and by
 * CalendarioInfo. They fill the command parameters for a save or a search, and copy reader columns
 * into the business objects. Saves and searches send parameter names without the "cal_" prefix,
 * while the columns read back carry it.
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
    ///   Clase encargada de gestionar las operaciones de persistencia de una Calendarizacion.
    /// </summary>
    public class CalendarioDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"> </param>
        public CalendarioDao(IDatabase db)
            : base(db)
        {
            // The prefix is handed to the base class before any procedure is registered.
            SetParameterPrefix("cal_");            
            SetAddProcedureName("PKG_SGA_CALENDARIZACION.PRC_INS_CALENDARIZACION");
            SetUpdateProcedureName("PKG_SGA_CALENDARIZACION.PRC_ACT_CALENDARIZACION");
            SetDeleteProcedureName("PKG_SGA_CALENDARIZACION.PRC_ELI_CALENDARIZACION");

            // A single calendar is fetched by the Calendario type, and the filtered list by
            // CalendarioCriteria.
            RegisterQuery<Calendario>("PKG_SGA_CALENDARIZACION.PRC_OBT_CALENDARIZACION");
            RegisterQuery<CalendarioCriteria>("PKG_SGA_CALENDARIZACION.PRC_LIST_CALENDARIZACIONS");
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Reads the editable fields only. The cal_id column is not read here, so the object's
        /// identity has to come from somewhere else.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, Calendario item)
        {
            item.Codigo = sdr.GetString("cal_codigo");
            item.Descripcion = sdr.GetString("cal_descripcion");
            item.Nombre = sdr.GetString("cal_nombre");
            // Convert.ToInt32 throws InvalidCastException on DBNull, so a calendar with no pac_id
            // or ser_id fails to load instead of getting 0.
            item.PeriodoAcademicoId = Convert.ToInt32(sdr.GetValue("pac_id"));
            item.ServicioId = Convert.ToInt32(sdr.GetValue("ser_id"));
        }

        /// <summary>
        /// The same five values serve insert and update. If the provider binds by position, the
        /// order of these calls must match the procedure's parameter order.
        /// </summary>
        private void CommonSaveParameters(Calendario obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
            _db.AddParameterWithValue(comando, "en_servicio", obj.ServicioId);
            _db.AddParameterWithValue(comando, "en_periodo_academico", obj.PeriodoAcademicoId);
        }

        /// <summary>
        /// Adds nombre after codigo, the reverse of the save order, and sends no description.
        /// Positional binding would depend on that order.
        /// </summary>
        private void AddCriteriaParameters(CalendarioCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "en_servicio", criteria.ServicioId);
            _db.AddParameterWithValue(comando, "en_periodo_academico", criteria.PeriodoAcademicoId);
        }
    	/// <summary>
    	/// Fills a list row from joined service and period names rather than their ids, and also
    	/// reads cal_id, which the full-object loader skips.
    	/// </summary>
    	private void LoadFields(SafeDataReader sdr, CalendarioInfo obj)
        {
            obj.Id = Convert.ToInt32(sdr.GetValue("cal_id"));
            obj.Nombre = sdr.GetString("cal_nombre");
            obj.Codigo=sdr.GetString("cal_codigo");
            obj.ServicioNombre = sdr.GetString("ser_nombre");
            obj.PeriodoAcademicoNombre = sdr.GetString("pac_nombre");
        }
        #endregion
    }
}
