/*
 * Persists academic periods through PKG_SGA_PERIODO_ACADEMICO and serves the period lookups in
 * PKG_SGA_PERIODO_GENERAL. The constructor registers each query procedure against a criteria or
 * result type. The overloads of AddCriteriaParameters, keyed by those same types, supply each
 * procedure's inputs. LoadFields and CommonSaveParameters move the editable fields between rows
 * and commands. Several types share PRC_OBT_PERIODO_ACADEMICO, so they differ only in which
 * parameters they send.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    ///   Clase encargada de gestionar las operaciones de persistencia de un Periodo académico.
    /// </summary>
    public partial class PeriodoAcademicoDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"> </param>
        public PeriodoAcademicoDao(IDatabase db)
            : base(db)
        {
            // The prefix is set before any procedure name or query is registered.
            SetParameterPrefix("pac_");

            SetAddProcedureName("PKG_SGA_PERIODO_ACADEMICO.PRC_INS_PERIODO_ACADEMICO");
            SetUpdateProcedureName("PKG_SGA_PERIODO_ACADEMICO.PRC_ACT_PERIODO_ACADEMICO");
            SetDeleteProcedureName("PKG_SGA_PERIODO_ACADEMICO.PRC_ELI_PERIODO_ACADEMICO");

            RegisterQuery<PeriodoAcademico>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PERIODO_ACADEMICO");
            // This is the one registration without a type. No criteria overload binds parameters
            // for it.
            RegisterQuery("PKG_SGA_PERIODO_GENERAL.PRC_OBT_PERIODOS");
            RegisterQuery<PeriodoAcademicoVigenteCriteria>("PKG_SGA_PERIODO_GENERAL.PRC_OBT_PERIODOS_VIGENTES");
            RegisterQuery<PeriodoAcademicoCriteria>("PKG_SGA_PERIODO_GENERAL.PRC_OBT_PERIODOS_FECHAS");
            RegisterQuery<PeriodoAcademicoCodNomEstCriteria>("PKG_SGA_PERIODO_ACADEMICO.PRC_LIST_PERIODO_ACADEMICOS");
            // Lookup by GUID, by PeriodoAcademicoInfo and by activity code all share
            // PRC_OBT_PERIODO_ACADEMICO. Each sends its own parameters, such as ec_guid_id or the
            // two code parameters.
            RegisterQuery<SingleCriteria<PeriodoAcademicoInfo, Guid>>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PERIODO_ACADEMICO");
            RegisterQuery<PeriodoAcademicoInfo>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PERIODO_ACADEMICO");            
            RegisterQuery<PeriodoAcademicoEstadoCriteria>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PER_ACAD_ESTADO");
            RegisterQuery<PeriodoAcademicoCmd>("PKG_SGA_PERIODO_ACADEMICO.PRC_VER_PER_ACADEMICO");
            RegisterQuery<PeriodoAcademicoActividadCriteria>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PERIODO_ACADEMICO");
            RegisterQuery<PeriodoAcademicoMatRegCriteria>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PERIODOS_MAT_REG");
            RegisterQuery<PeriodoAcademicoAutorizacionIngResCriteria>("PKG_SGA_PERIODO_ACADEMICO.PRC_OBT_PER_ACAD_AUT_ING_RES");
            RegisterQuery<PeriodoAcademicoResponsableIngNotCriteria>("PKG_SGA_PERIODO_ACADEMICO.PRC_LIST_PER_RESP_ING");
        }
        #endregion

        #region Private Methods
        #region Load registers Methods

        /// <summary>
        /// Reads neither pac_id nor any column for Vigente, although Vigente is saved. Vigente is
        /// therefore not refreshed by a load.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, PeriodoAcademico obj)
        {
            obj.Nombre = sdr.GetString("pac_nombre");
            obj.Codigo = sdr.GetString("pac_codigo");
            obj.FechaFin = sdr.GetDateTime("pac_fecha_fin");
            obj.FechaInico = sdr.GetDateTime("pac_fecha_inicio");
            obj.Estado = Convert.ToInt32(sdr.GetValue("pac_estado"));
            obj.Descripcion = sdr.GetString("pac_descripcion");
        }

        /// <summary>
        /// FechaInico goes to ef_pac_fecha_desde and FechaFin to ef_pac_fecha_hasta. Swapping them
        /// would store an inverted range.
        /// </summary>
        private void CommonSaveParameters(PeriodoAcademico obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_pac_descripcion", obj.Descripcion);
            _db.AddParameterWithValue(comando, "en_pac_estado", obj.Estado);
            _db.AddParameterWithValue(comando, "ec_pac_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_pac_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ef_pac_fecha_hasta", obj.FechaFin);
            _db.AddParameterWithValue(comando, "ef_pac_fecha_desde", obj.FechaInico);
            _db.AddParameterWithValue(comando, "ec_vigente", obj.Vigente);
        }
        #endregion
        #region Get registers methods

        /// <summary>
        /// Sends a date range taken from the criteria's fields, matching PRC_OBT_PERIODOS_FECHAS.
        /// </summary>
        private void AddCriteriaParameters(PeriodoAcademicoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ef_fecha_desde", criteria._fechaDesde);
            _db.AddParameterWithValue(comando, "ef_fecha_hasta", criteria._fechaHasta);
        }

        /// <summary>
        /// Filters the periods a given ente is responsible for.
        /// </summary>
        private void AddCriteriaParameters(PeriodoAcademicoResponsableIngNotCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ente_id", criteria.EnteId);
        }

        /// <summary>
        /// Filters by a state sent as text (ec_estado), not as a number.
        /// </summary>
        private void AddCriteriaParameters(PeriodoAcademicoEstadoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_estado", criteria._Estado);
        }

        /// <summary>
        /// All three filters are always sent. How empty values are treated is left to the
        /// procedure.
        /// </summary>
        private void AddCriteriaParameters(PeriodoAcademicoCodNomEstCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "en_estado", criteria.Estado);
        }

        /// <summary>
        /// The service code is always an empty string, so only the activity code narrows the
        /// search.
        /// </summary>
        private void AddCriteriaParameters(PeriodoAcademicoActividadCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_servicio_cod", string.Empty);
            _db.AddParameterWithValue(comando, "ec_actividad_cod", criteria._codigoActividad);
        }

        /// <summary>
        /// ResponsableAutorizacionId is sent under the same en_ente_id name as the responsible-ente
        /// search.
        /// </summary>
        private void AddCriteriaParameters(PeriodoAcademicoAutorizacionIngResCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ente_id", criteria.ResponsableAutorizacionId);
        }        

        #endregion
        #endregion
        #region Colaboracion

        /// <summary>
        /// Sends the criteria's _vigente value as ec_vigente.
        /// </summary>
        protected void AddCriteriaParameters(PeriodoAcademicoVigenteCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_vigente", criteria._vigente);
        }

        /// <summary>
        /// Sends the ente id and the variation id for PRC_OBT_PERIODOS_MAT_REG.
        /// </summary>
        protected void AddCriteriaParameters(PeriodoAcademicoMatRegCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ent_id", criteria.EnteId);
            _db.AddParameterWithValue(comando, "en_ecv_id", criteria.VariacionId);
        }

        /// <summary>
        /// The GUID travels as text through UtilConvert.GuidToString, matching the string GUID
        /// column that StringToGuid reads.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<PeriodoAcademicoInfo, System.Guid> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_guid_id", UtilConvert.GuidToString(criteria.Value));
        }

        #endregion
    }
}
