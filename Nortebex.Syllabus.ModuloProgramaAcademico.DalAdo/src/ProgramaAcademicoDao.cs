/*
 * Maps academic programs onto one stored-procedure package. It covers insert, update and delete
 * for the editable program, plus reads for single programs, filtered and paged lists, a usage
 * check and a full listing. The constructor ties each read procedure to a criteria or business
 * type, and several types share one procedure while binding different parameters. The private
 * overloads, chosen only by parameter type, divide the work four ways: parameters common to insert
 * and update, insert-only extras, per-criteria filters, and loaders that copy result columns onto
 * the editable program, its info view and its list item.
 */
using Csla;
using Csla.Data;
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo
{
    public class ProgramaAcademicoDao : GenericDaoBase
    {
        #region Constructor
        public ProgramaAcademicoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("pra_");
            //Instrucciones de escritura
            SetAddProcedureName("PKG_SGA_PROGRAMA_ACADEMICO.PRC_INS_PROGRAMA_ACADEMICO");
            SetUpdateProcedureName("PKG_SGA_PROGRAMA_ACADEMICO.PRC_ACT_PROGRAMA_ACADEMICO");
            SetDeleteProcedureName("PKG_SGA_PROGRAMA_ACADEMICO.PRC_ELI_PROGRAMA_ACADEMICO");
            //Instrucciones de lectura
            RegisterQuery<ProgramaAcademico>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_ACADEMICO");
            RegisterQuery<ProgramaAcademicoInfo>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_INFO");
            RegisterQuery<ProgramaAcademicoCmd>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_PRA_VERIFICAR_USADO");
            RegisterQuery<ProgramaAcademicoListCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_ACADEMICOS_PG");
            // This type and the next share PRC_OBT_PROGRAMA_ACADEMICOS but bind differently named
            // parameters. This one sends en_nac_id, en_sie_id and en_mod_id;
            // ProgramaAcademicoCriteria sends en_nivel_academico_id and en_modalidad_id. Each set
            // must match what the procedure accepts.
            RegisterQuery<ProgramaAcademicoModNacSieCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_ACADEMICOS");
            RegisterQuery<ProgramaAcademicoCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_ACADEMICOS");
            // Registered without a type; ProgramaAcademicoTodosCriteria below uses the same
            // listing procedure and binds no parameters.
            RegisterQuery("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PROGRAMA_ACADEMICOS");
            // Shares PRC_OBT_PROGRAMA_INFO with ProgramaAcademicoInfo; this criteria looks a
            // program up by its Guid, which is sent as a string.
            RegisterQuery<SingleCriteria<ProgramaAcademicoInfo, Guid>>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_INFO");
            RegisterQuery<ProgramaAcademicoTodosCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PROGRAMA_ACADEMICOS");
        }
        #endregion

        #region Metodos
        #region Privados
        private void LoadFields(SafeDataReader sdr, ProgramaAcademico obj)
        {
            // Read first because CreditosAcademicos is derived from it below.
            int totUnities = Convert.ToInt32(sdr.GetValue("pra_tot_uni_apr"));
            obj.Codigo = sdr.GetString("pra_codigo");
            obj.Nombre = sdr.GetString("pra_nombre");
            obj.UnidadOperativaId = Convert.ToInt32(sdr.GetValue("uop_id"));
            obj.SistemaEstudioId = Convert.ToInt32(sdr.GetValue("sie_id"));
            // Editable dates come through SmartDate and are cast, whereas the info and list
            // loaders call GetDateTime directly.
            obj.FechaAprobacion = (DateTime)sdr.GetSmartDate("pra_fecha_aprobacion");
            obj.FechaCaducidad = (DateTime)sdr.GetSmartDate("pra_fecha_caducidad");
            // Start of activities is nullable on the object, so the SmartDate is cast to DateTime?
            // rather than DateTime.
            obj.FechaInicioActividades = (DateTime?)sdr.GetSmartDate("pra_fecha_ini_activ");
            obj.Titulo = sdr.GetString("pra_titulo");
            obj.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            obj.Periodo = Convert.ToInt32(sdr.GetValue("pra_periodo_pra_acad"));
            // A stored total of zero means no credits: 0 becomes null, while 36 stays 36. The info
            // and list loaders keep the raw number.
            obj.CreditosAcademicos = totUnities == 0 ? (int?)null : totUnities;
            obj.PerfilProfesional = sdr.GetString("pra_perfil");
            obj.Competencia = sdr.GetString("pra_competencias");
            obj.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
            // The issuing entity id comes from the pra_responsable column, while the name placed
            // in Responsable comes from the joined ent_nombre.
            obj.EnteEmisorId = Convert.ToInt32(sdr.GetValue("pra_responsable"));
            // Percentages are whole numbers on the editable program; the info and list loaders
            // read the same columns as double.
            obj.PorcentajeMinimoAsistencias = Convert.ToInt32(sdr.GetValue("pra_por_min_asistencia"));
            obj.PorcentajeMinimoNotaCuantitativa = Convert.ToInt32(sdr.GetValue("pra_por_min_cuantitativa"));
            obj.TiempoDuracion = Convert.ToInt32(sdr.GetValue("pra_numero_periodo"));
            obj.Responsable = sdr.GetString("ent_nombre");
        }

        /// <summary>
        /// Bound for both insert and update. It sends every field the editable loader fills except
        /// Responsable, which is only read from the joined entity.
        /// </summary>
        private void CommonSaveParameters(ProgramaAcademico obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_pra_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_pra_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "en_uop_id", obj.UnidadOperativaId);
            _db.AddParameterWithValue(comando, "en_sie_id", obj.SistemaEstudioId);
            _db.AddParameterWithValue(comando, "ef_pra_fecha_aprobacion", obj.FechaAprobacion);
            _db.AddParameterWithValue(comando, "ef_pra_fecha_caducidad", obj.FechaCaducidad);
            _db.AddParameterWithValue(comando, "ef_pra_fecha_ini_activ", obj.FechaInicioActividades);
            _db.AddParameterWithValue(comando, "ec_pra_titulo", obj.Titulo);
            _db.AddParameterWithValue(comando, "en_mod_id", obj.ModalidadId);
            _db.AddParameterWithValue(comando, "en_pra_periodo_pra_acad", obj.Periodo);
            // May be null when the stored total was zero, because of the zero-to-null mapping in
            // the loader.
            _db.AddParameterWithValue(comando, "en_pra_tot_uni_apr", obj.CreditosAcademicos);
            _db.AddParameterWithValue(comando, "ec_pra_perfil", obj.PerfilProfesional);
            _db.AddParameterWithValue(comando, "ec_pra_competencias", obj.Competencia);
            _db.AddParameterWithValue(comando, "en_nac_id", obj.NivelAcademicoId);
            // EnteEmisorId goes out as en_tsg_ent_id, although it was loaded from pra_responsable.
            _db.AddParameterWithValue(comando, "en_tsg_ent_id", obj.EnteEmisorId);
            _db.AddParameterWithValue(comando, "en_pra_por_min_asistencia", obj.PorcentajeMinimoAsistencias);
            _db.AddParameterWithValue(comando, "en_pra_por_min_cuantitativa", obj.PorcentajeMinimoNotaCuantitativa);
            _db.AddParameterWithValue(comando, "en_pra_numero_periodo", obj.TiempoDuracion);

        }

        /// <summary>
        /// Update adds nothing beyond the common parameters.
        /// </summary>
        private void AddUpdateParameters(ProgramaAcademico obj, IDbCommand comando)
        {
        }

        private void AddInsertParameters(ProgramaAcademico obj, IDbCommand comando)
        {
            // Only inserts send the vigente flag, set to the UtilConvert text form of true;
            // updates do not send it.
            _db.AddParameterWithValue(comando, "ec_vigente", UtilConvert.ToString(true));
        }

        protected void PostInsert(ProgramaAcademico obj, IDbCommand comando)
        {
        }

        /// <summary>
        /// Paged list filter: sends the criteria fields, a constant en_maxdato and an output slot.
        /// </summary>
        private void AddCriteriaParameters(ProgramaAcademicoListCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_uop_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_estado", criteria.Estado);
            // Estructura goes through the same UtilConvert.ToString used for the insert flag,
            // rather than being passed as a raw value.
            _db.AddParameterWithValue(comando, "ec_estructura", UtilConvert.ToString(criteria.Estructura));

            // The same constant for every call, not taken from the criteria.
            _db.AddParameterWithValue(comando, "en_maxdato", 200);

            // Has direction Output and no value, so the procedure call fills it rather than the
            // criteria.
            _db.AddParameter(comando, "sn_excepcion", DbType.Int32, ParameterDirection.Output);

        }

        /// <summary>
        /// Filters by level and modality only.
        /// </summary>
        private void AddCriteriaParameters(ProgramaAcademicoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_nivel_academico_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_modalidad_id", criteria.ModalidadId);
        }

        /// <summary>
        /// Usage check: the program id travels in criteria.Parametro, and the answer comes back in
        /// sn_resultado, which the LoadFields overload taking the command reads.
        /// </summary>
        private void AddCriteriaParameters(ProgramaAcademicoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void AddCriteriaParameters(ProgramaAcademicoModNacSieCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoIds);
            _db.AddParameterWithValue(comando, "en_sie_id", criteria.SistemaEstudioId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModalidadIds);
        }

        private void AddCriteriaParameters(SingleCriteria<ProgramaAcademicoInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid is sent as a string, the inverse of the StringToGuid calls the loaders
            // apply to the *_guid columns.
            _db.AddParameterWithValue(comando, "en_guid", UtilConvert.GuidToString(criteria.Value));
        }

        /// <summary>
        /// The full listing takes no filter, so nothing is bound.
        /// </summary>
        private void AddCriteriaParameters(ProgramaAcademicoTodosCriteria criteria, IDbCommand comando)
        {
        }

        /// <summary>
        /// Read-only view that adds joined names, codes and Guids for the related study system,
        /// approval form, modality, level, unit and entity; its dates use GetDateTime.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoInfo obj)
        {
            obj.Codigo = sdr.GetString("pra_codigo");
            obj.Nombre = sdr.GetString("pra_nombre");
            obj.UnidadOperativaId = Convert.ToInt32(sdr.GetValue("uop_id"));
            obj.FechaAprobacion = sdr.GetDateTime("pra_fecha_aprobacion");
            obj.FechaCaducidad = sdr.GetDateTime("pra_fecha_caducidad");
            obj.FechaInicio = sdr.GetDateTime("pra_fecha_ini_activ");
            obj.Titulo = sdr.GetString("pra_titulo");
            obj.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            obj.PeriodoId = Convert.ToInt32(sdr.GetValue("pra_periodo_pra_acad"));
            // Raw total, so zero stays zero here, unlike CreditosAcademicos in the editable
            // loader.
            obj.UnidadesAprobacion = Convert.ToInt32(sdr.GetValue("pra_tot_uni_apr"));
            obj.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
            obj.SistemaEstudioId = Convert.ToInt32(sdr.GetValue("sie_id"));
            obj.SistemaEstudioCodigo = sdr.GetString("sie_codigo");
            obj.SistemaEstudioNombre = sdr.GetString("sie_nombre");
            obj.FormaAprobacionCodigo = sdr.GetString("fap_codigo");
            obj.FormaAprobacionId = Convert.ToInt32(sdr.GetValue("fap_id"));
            obj.FormaAprobacionNombre = sdr.GetString("fap_nombre");
            obj.ModalidadNombre = sdr.GetString("mod_nombre");
            obj.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            obj.UnidadOperativaNombre = sdr.GetString("uop_nombre");
            obj.NumeroPeriodo = Convert.ToInt32(sdr.GetValue("pra_numero_periodo"));
            // Filled from the same fap_codigo column as FormaAprobacionCodigo.
            obj.CodigoPantallaUsar = sdr.GetString("fap_codigo");
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("pra_guid"));
            obj.ModalidadGuid = UtilConvert.StringToGuid(sdr.GetString("mod_guid"));
            obj.ResponsableGuid = UtilConvert.StringToGuid(sdr.GetString("ent_guid"));
            obj.NivelAcademicoGuid = UtilConvert.StringToGuid(sdr.GetString("nac_guid"));
            obj.SistemaEstudioGuid = UtilConvert.StringToGuid(sdr.GetString("sie_guid"));
            obj.UnidadAcademicaGuid = UtilConvert.StringToGuid(sdr.GetString("uop_guid"));
            obj.Compentencias = sdr.GetString("pra_competencias");
            obj.Perfil = sdr.GetString("pra_perfil");
            obj.PorcetajeMinimoAsistencia = Convert.ToDouble(sdr.GetValue("pra_por_min_asistencia"));
            obj.PorcetajeMinimoCuantitativa = Convert.ToDouble(sdr.GetValue("pra_por_min_cuantitativa"));
            obj.RespNombre = sdr.GetString("ent_nombre");
            // Periodo here is text from pra_periodo; the numeric pra_periodo_pra_acad column goes
            // into PeriodoId.
            obj.Periodo = sdr.GetString("pra_periodo");
            obj.PeriodoGuid = UtilConvert.StringToGuid(sdr.GetString("pra_periodo_guid"));
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("pra_version_registro"));
        }

        private void LoadFields(IDbCommand comando, ProgramaAcademicoCmd criteria)
        {
            int resultado;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out resultado);
            // Only a positive parsed output gives true. For example, "2" becomes true, while "0",
            // a negative number or unparsable text becomes false.
            criteria._result = resultado > 0;
        }

        /// <summary>
        /// List item loader. It overlaps the info loader and adds the formation area: the id goes
        /// through a nullable conversion, so the row may carry no area, and the name is read with
        /// GetString.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoListInfo obj)
        {
            obj.Codigo = sdr.GetString("pra_codigo");
            obj.Nombre = sdr.GetString("pra_nombre");
            obj.TituloNombre = sdr.GetString("pra_titulo");
            obj.SistemaEstudioNombre = sdr.GetString("sie_nombre");
            obj.FechaAprobacion = sdr.GetDateTime("pra_fecha_aprobacion");
            obj.FechaCaducidad = sdr.GetDateTime("pra_fecha_caducidad");
            obj.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            obj.UnidadAcademicaId = Convert.ToInt32(sdr.GetValue("uop_id"));
            obj.UnidadAcademicaGuid = UtilConvert.StringToGuid(sdr.GetString("uop_guid"));
            obj.NombreUnidadAcademica = sdr.GetString("uop_nombre");
            obj.NombreModalidad = sdr.GetString("mod_nombre");
            obj.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
            obj.NombreNivelAcademico = sdr.GetString("nac_nombre");
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("pra_guid"));
            obj.ModalidadGuid = UtilConvert.StringToGuid(sdr.GetString("mod_guid"));
            obj.ResponsableGuid = UtilConvert.StringToGuid(sdr.GetString("ent_guid"));
            obj.NivelAcademicoGuid = UtilConvert.StringToGuid(sdr.GetString("nac_guid"));
            obj.SistemaEstudioGuid = UtilConvert.StringToGuid(sdr.GetString("sie_guid"));
            obj.Compentencias = sdr.GetString("pra_competencias");
            obj.FechaInicioActivividades = sdr.GetDateTime("pra_fecha_ini_activ");
            obj.Perfil = sdr.GetString("pra_perfil");
            obj.PorcetajeMinimoAsistencia = Convert.ToDouble(sdr.GetValue("pra_por_min_asistencia"));
            obj.PorcetajeMinimoCuantitativa = Convert.ToDouble(sdr.GetValue("pra_por_min_cuantitativa"));
            obj.ResponsableNombre = sdr.GetString("ent_nombre");
            obj.Periodo = sdr.GetString("pra_periodo");
            obj.PeriodoGuid = UtilConvert.StringToGuid(sdr.GetString("pra_periodo_guid"));
            obj.NumeroPeriodo = Convert.ToInt32(sdr.GetValue("pra_numero_periodo"));
            obj.TotalUnidadesAprobacion = Convert.ToInt32(sdr.GetValue("pra_tot_uni_apr"));
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("pra_version_registro"));
            obj.AreaFormacionId = Convertir.ToIntNullable(sdr.GetValue("area_formacion"));
            obj.AreaFormacion = sdr.GetString("area_formacion_nombre");
        }
        #endregion
        #endregion
    }
}
