namespace Nortebex.Syllabus.ModuloEstructuraCurricular.DalAdo
{
    using System;
    using System.Text;
    using Csla.Data;
    using System.Data;
    using Nortebex.Syllabus.Infraestructure.DalAdo;
    using Nortebex.Syllabus.Framework.Common.Util;
    using Nortebex.Syllabus.Framework.Dal;
    using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
    using Csla;

    /// <summary>
    /// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad EstructuraCurricularVariacion
    /// </summary>
    public class EstructuraCurricularVariacionDao : GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase EstructuraCurricularVariacionDao
        /// </summary>
        /// <param name="db">Driver de acceso a datos</param>
        public EstructuraCurricularVariacionDao(IDatabase db)
            : base(db)
        {
            // This prefix and the add, update and delete procedures below define the whole save
            // cycle of a curriculum version.
            this.SetParameterPrefix("ecv_");

            this.SetAddProcedureName("PKG_SGA_ECU_VARIACION.PRC_INS_ECU_VARIACION");
            this.SetUpdateProcedureName("PKG_SGA_ECU_VARIACION.PRC_ACT_ECU_VARIACION");
            this.SetDeleteProcedureName("PKG_SGA_ECU_VARIACION.PRC_ELI_ECU_VARIACION");

            // The delete check comes from the structure package, not from the version package, and
            // returns its answer through sn_resultado.
            this.RegisterQuery<EstructuraCurricularVariacionCmd>("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_COMPRUEBA_ELIMINACION");
            this.RegisterQuery<EstructuraCurricularVariacion>("PKG_SGA_ECU_VARIACION.PRC_OBT_ECU_VARIACIONS");
            // The list by parent id and the single editable object share one procedure, while the
            // Guid lookup uses the singular PRC_OBT_ECU_VARIACION.
            this.RegisterQuery<SingleCriteria<EstructuraCurricularVariacionList, int>>("PKG_SGA_ECU_VARIACION.PRC_OBT_ECU_VARIACIONS");
            this.RegisterQuery<SingleCriteria<EstructuraCurricularVariacionInfo, Guid>>("PKG_SGA_ECU_VARIACION.PRC_OBT_ECU_VARIACION");
            this.RegisterQuery<EstructuraCurricularVariacionCriteria>("PKG_SGA_ECU_VARIACION.PRC_OBT_VARIACION_MAT_REG");
            // Registered with no criteria type, so this list takes no filter parameters.
            this.RegisterQuery("PKG_SGA_ECU_VARIACION.PRC_LIST_ECU_VARIACIONS");

        }
        #region Public Methods

        /// <summary>
        /// Agrega lo parámetros de la consulta de Estructura Curricular, en base a una clase que define el filtro
        /// </summary>
        /// <param name="criteria">Simple Filtro con datos de Estructura Curricular</param>
        /// <param name="comando">Objeto que agrupa parámetros de consulta</param>
        protected void AddCriteriaParameters(SingleCriteria<EstructuraCurricularVariacionList, int> criteria, IDbCommand comando)
        {
            // en_padre_id is the id of the owning structure, so the list holds only that
            // structure's versions.
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        /// <summary>
        /// Agrega lo parámetros de la consulta de Estructura Curricular, en base a una clase que define el filtro
        /// </summary>
        /// <param name="criteria">Simple Filtro con datos de Estructura Curricular</param>
        /// <param name="comando">Objeto que agrupa parámetros de consulta</param>
        private void AddCriteriaParameters(SingleCriteria<EstructuraCurricularVariacionInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid is sent as text, so the value written by GuidToString must match the format
            // the guid column is read back with through StringToGuid.
            _db.AddParameterWithValue(comando, "ec_guid", Framework.Common.Util.UtilConvert.GuidToString(criteria.Value));
        }

        #endregion

        #region private methods

        /// <summary>
        /// Agrega los parametros para invocar al procedimiento que valida el eliminado de la estructura curricular
        /// </summary>
        /// <param name="criteria">Objeto del tipo EstructuraCurricularVariacionCmd</param>
        /// <param name="comando">Comando de la ejecución</param>
        private void AddCriteriaParameters(EstructuraCurricularVariacionCmd criteria, IDbCommand comando)
        {
            // en_ecv_id is the id of the version being checked for deletion.
            _db.AddParameterWithValue(comando, "en_ecv_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        /// <summary>
        /// Agrega lo parámetros de la consulta de Estructura Curricular, con un simple filtro
        /// </summary>
        /// <param name="criteria">Simple Filtro con datos de Estructura Curricular</param>
        /// <param name="comando">Objeto que agrupa parámetros de consulta</param>
        private void AddCriteriaParameters(EstructuraCurricularVariacionCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ent_id", criteria.EnteId);
        }

        /// <summary>
		/// Carga los campos de Estructura Curricular variación
		/// </summary>
		/// <param name="sdr">Parámetro tipo sql data reader</param>
		/// <param name="item">Parámetro del tipo EstructuraCurricularVariacion</param>
		private void LoadFields(SafeDataReader sdr, EstructuraCurricularVariacion item)
		{
            item.Nombre = sdr.GetString("ecv_nombre");
            // The fecha_desde and fecha_hasta columns map to FechaCreacion and FechaCaducidad; a
            // null date column would fail here.
            item.FechaCreacion = sdr.GetDateTime("ecv_fecha_desde");
            item.FechaCaducidad = sdr.GetDateTime("ecv_fecha_hasta");
            item.Descripcion = sdr.GetString("ecv_descripcion");
            item.TotalCreditos = Convert.ToInt32(sdr.GetValue("ecv_total_creditos"));
            item.AutorizadoPorId = Convert.ToInt32(sdr.GetValue("ent_id"));
            item.AutorizadoPorNombre = sdr.GetString("ent_nombre");
            // Only an exact "S" counts as current; "s", "N" or any other value gives false.
            item.Vigente = (sdr.GetString("ecv_vigente") == "S" ? true : false);
		}

        /// <summary>
        /// Carga los campos de Estructura Curricular variación
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="item">Parámetro del tipo EstructuraCurricularVariacionInfo</param>
        private void LoadFields(SafeDataReader sdr, EstructuraCurricularVariacionInfo item)
        {
            item.Nombre = sdr.GetString("ecv_nombre");
            item.FechaCreacion = sdr.GetDateTime("ecv_fecha_desde");
            item.FechaCaducidad = sdr.GetDateTime("ecv_fecha_hasta");
            item.Descripcion = sdr.GetString("ecv_descripcion");
            item.TotalCreditos = Convert.ToInt32(sdr.GetValue("ecv_total_creditos"));
            item.AutorizadoPorId = Convert.ToInt32(sdr.GetValue("ent_id"));
            item.AutorizadoPorNombre = sdr.GetString("ent_nombre");
            item.Vigente = (sdr.GetString("ecv_vigente") == "S" ? true : false);
            // This loader reads more columns than the editable version, so the
            // PRC_OBT_ECU_VARIACION procedure must return guid, program, modality, level and
            // approval form.
            item.Guid = Framework.Common.Util.UtilConvert.StringToGuid(sdr.GetString("guid"));
            item.ProgramaAcademicoNombre = sdr.GetString("pra_nombre");
            item.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            item.ModalidadNombre = sdr.GetString("mod_nombre");
            item.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
            item.NivelAcademicoCodigo = sdr.GetString("nac_codigo");
            item.FormaAprobacionCodigo = sdr.GetString("fap_codigo");
            item.ProgramaAcademicoGuid = Framework.Common.Util.UtilConvert.StringToGuid(sdr.GetString("pra_guid"));
        }

        /// <summary>
        /// Shared by insert and update, so a parameter added here must exist in both procedures.
        /// The version id and total credits are sent, but the Vigente flag is not saved.
        /// </summary>
        private void CommonSaveParameters(EstructuraCurricularVariacion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_ecv_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ef_ecv_fecha_desde", obj.FechaCreacion);
            _db.AddParameterWithValue(comando, "ef_ecv_fecha_hasta", obj.FechaCaducidad);
            _db.AddParameterWithValue(comando, "ec_ecv_descripcion", obj.Descripcion);
            _db.AddParameterWithValue(comando, "en_ent_id", obj.AutorizadoPorId);
            _db.AddParameterWithValue(comando, "en_ecv_total_creditos", obj.TotalCreditos);

        }

        /// <summary>
        /// Carga los parámetros en el comando
        /// </summary>
        /// <param name="comando">Comando de ejecución</param>
        /// <param name="criteria">Criterio de eliminación de la estructura curricular</param>
        private void LoadFields(IDbCommand comando, EstructuraCurricularVariacionCmd criteria)
        {
            // A positive count means the version is still in use and must not be deleted.
            criteria._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado").ToString()) > 0;
        }
        #endregion
    }
}
