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
	/// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad VariacionComponenteRequisito
	/// </summary>
	public class VariacionComponenteRequisitoDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase VariacionComponenteRequisitoDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
		public VariacionComponenteRequisitoDao(IDatabase db)
			: base(db)
		{

            this.SetParameterPrefix("rce_");
            // The prefix and procedures are shared with the Info DAO, which reads from the same
            // package.
            this.SetAddProcedureName("PKG_SGA_ECU_CED_REQUISITO.PRC_INS_ECU_CED_REQUISITO");
            this.SetUpdateProcedureName("PKG_SGA_ECU_CED_REQUISITO.PRC_ACT_ECU_CED_REQUISITO");
            this.SetDeleteProcedureName("PKG_SGA_ECU_CED_REQUISITO.PRC_ELI_ECU_CED_REQUISITO");
		  
            this.RegisterQuery<VariacionComponenteRequisito>("PKG_SGA_ECU_CED_REQUISITO.PRC_OBT_ECU_CED_REQUISITOS");
            this.RegisterQuery<SingleCriteria<VariacionComponenteRequisitoList, int>>("PKG_SGA_ECU_CED_REQUISITO.PRC_OBT_ECU_CED_REQUISITOS");
            // Lists every prerequisite in a version, unlike the list keyed by parent above it.
            this.RegisterQuery<VariacionComponenteRequisitoCriteria>("PKG_SGA_ECU_CED_REQUISITO.PRC_OBT_ECU_ALL_REQUISITOS");
		}

        #region Public Methods

        /// <summary>
        /// Agrega lo parámetros de la consulta de VariacionComponenteRequisito, en base a una clase que define el filtro
        /// </summary>
        /// <param name="criteria">Simple Filtro con datos de Varaición de distribución de grupos</param>
        /// <param name="comando">Objeto que agrupa parámetros de consulta</param>
        protected void AddCriteriaParameters(SingleCriteria<VariacionComponenteRequisitoList, int> criteria, IDbCommand comando)
        {
            // en_padre_id is the id of the detail row that owns the prerequisites.
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        /// <summary>
        /// Agrega lo parámetros de la consulta de VariacionComponenteRequisito, en base a una clase que define el filtro
        /// </summary>
        /// <param name="criteria">Simple Filtro con datos de Varaición de distribución de grupos</param>
        /// <param name="comando">Objeto que agrupa parámetros de consulta</param>
        protected void AddCriteriaParameters(VariacionComponenteRequisitoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ecv_id", criteria.EstructuraCurricularId);
        }

        #endregion

        #region private methods


        /// <summary>
        /// Carga los campos de la VariacionComponenteRequisito
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="item">Parámetro del tipo VariacionComponenteRequisito</param>
        private void LoadFields(SafeDataReader sdr, VariacionComponenteRequisito item)
        {
            // The editable object stores the owning detail id in VariacionDetalle, and that same
            // property is later sent as en_vad_id on save.
            item.VariacionDetalle = Convert.ToInt32(sdr.GetValue("vad_id"));
            item.ComponenteEducativoIdRequisito = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.Nivel = Convert.ToInt32(sdr.GetValue("vad_nivel"));
        }

        /// <summary>
        /// Carga los campos de la VariacionComponenteRequisito
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="item">Parámetro del tipo VariacionComponenteRequisitoInfo</param>
        private void LoadFields(SafeDataReader sdr, VariacionComponenteRequisitoInfo item)
        {
            item.VariacionComponenteRequisitoId = Convert.ToInt32(sdr.GetValue("rce_vad_requisito"));
            item.VariacionComponenteId = Convert.ToInt32(sdr.GetValue("vad_id"));
            item.ComponenteEducativoIdRequisito = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.Nivel = Convert.ToInt32(sdr.GetValue("vad_nivel"));
        }

        /// <summary>
        /// These five values are sent on both insert and update, so CreditosRequisitos, Nivel and
        /// GrupoId must be set even though LoadFields never fills the first and last of them.
        /// </summary>
        private void CommonSaveParameters(VariacionComponenteRequisito obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_vad_id", obj.VariacionDetalle);
            _db.AddParameterWithValue(comando, "en_req_coe_id", obj.ComponenteEducativoIdRequisito);
            _db.AddParameterWithValue(comando, "en_vad_num_cred_requeridos", obj.CreditosRequisitos);
            _db.AddParameterWithValue(comando, "en_vad_nivel", obj.Nivel);
            _db.AddParameterWithValue(comando, "en_gpv_id", obj.GrupoId);
        }
        #endregion
	}
}
