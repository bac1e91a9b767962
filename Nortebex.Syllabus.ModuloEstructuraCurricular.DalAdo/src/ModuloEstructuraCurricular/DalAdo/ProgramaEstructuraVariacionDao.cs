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

    /// <summary>
	/// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad ProgramaEstructuraVariacion
	/// </summary>
    public class ProgramaEstructuraVariacionDao : GenericDaoBase
	{
		/// <summary>
        /// Constructor de la clase ProgramaEstructuraVariacionDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
        public ProgramaEstructuraVariacionDao(IDatabase db)
			: base(db)
		{
            // The prefix is shared with EstructuraCurricularVariacionDao, since both read the same
            // ecv_ tables.
            this.SetParameterPrefix("ecv_");

            this.RegisterQuery<ProgramaEstructuraVariacionCriteria>("PKG_SGA_ECU_VARIACION.PRC_LIST_ECU_VARIACIONES_VIG");

        }
        #region Public Methods

        /// <summary>
        /// Agrega lo parámetros de la consulta de estructura curricular variación, en base a una clase que define el filtro
        /// </summary>
        /// <param name="criteria">Simple Filtro con datos de Estructura Curricular</param>
        /// <param name="comando">Objeto que agrupa parámetros de consulta</param>
        protected void AddCriteriaParameters(ProgramaEstructuraVariacionCriteria criteria, IDbCommand comando)
        {
            // The ef_, en_ and ec_ prefixes follow the date, number and text typing used by the
            // procedure signature; all thirteen filters are always sent, with none left out.
            _db.AddParameterWithValue(comando, "ef_pac_fecha_inicio", criteria.PeriodoFechaInicio);
            _db.AddParameterWithValue(comando, "ef_pac_fecha_fin", criteria.PeriodoFechaFin);
            _db.AddParameterWithValue(comando, "en_itc_area_formacion", criteria.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_uop_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_nac_id",criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "ec_pra_codigo", criteria.ProgramaAcademicoCodigo);
            _db.AddParameterWithValue(comando, "ec_pra_nombre", criteria.ProgramaAcademicoNombre);
            _db.AddParameterWithValue(comando, "en_eje_id", criteria.EjeFormacionId);
            _db.AddParameterWithValue(comando, "en_gcr_id", criteria.GrupoPersonalizadoId);
            _db.AddParameterWithValue(comando, "ec_fap_creditos", criteria.FormaAprobacionCreditos);
            _db.AddParameterWithValue(comando, "ec_fap_componentes", criteria.FormaAprobacionComponentes);
            _db.AddParameterWithValue(comando, "en_coe_id", criteria.ComponenteEducativoId);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Carga los campos de programa estructura variación
        /// </summary>
        /// <param name="sdr">Variable del sql data reader</param>
        /// <param name="item">Parámetro del tipo ProgramaEstructuraVariacionInfo</param>
        private void LoadFields(SafeDataReader sdr, ProgramaEstructuraVariacionInfo item)
        {
            item.VariacionNombre = sdr.GetString("ecv_nombre");
            // Numeric columns go through Convert.ToInt32 because the provider returns decimal
            // values; a null in pra_id, mod_id, nac_id or fap_id throws here.
            item.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
            item.ProgramaAcademicoNombre = sdr.GetString("pra_nombre");
            item.ProgramaAcademicoCodigo = sdr.GetString("pra_codigo");
            item.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            item.ModalidadNombre = sdr.GetString("mod_nombre");
            item.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
            item.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            item.FormaAprobacionId = Convert.ToInt32(sdr.GetValue("fap_id"));
            // gpv_id may be empty for versions without a group; in that case GrupoVariacionId
            // keeps whatever value it had before.
            object valor = sdr.GetValue("gpv_id");
            if (valor != null)
                item.GrupoVariacionId = Convert.ToInt32(sdr.GetValue("gpv_id"));
        }
        #endregion
    }
}
