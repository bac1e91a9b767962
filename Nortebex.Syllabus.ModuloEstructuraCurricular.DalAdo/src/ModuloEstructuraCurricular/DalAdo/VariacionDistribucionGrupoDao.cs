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
    /// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad VariacionDistribucionGrupo
    /// </summary>
    public class VariacionDistribucionGrupoDao : GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase VariacionDistribucionGrupoDao
        /// </summary>
        /// <param name="db">Driver de acceso a datos</param>
        public VariacionDistribucionGrupoDao(IDatabase db)
            : base(db)
        {
            // The insert, update and delete procedures belong to package 2 of the group
            // distribution, which is also used by the read procedures below.
            this.SetParameterPrefix("gpv_");

            this.SetAddProcedureName("PKG_SGA_GSE_VARIACION2.PRC_INS_GSE_VARIACION");
            this.SetUpdateProcedureName("PKG_SGA_GSE_VARIACION2.PRC_ACT_GSE_VARIACION");
            this.SetDeleteProcedureName("PKG_SGA_GSE_VARIACION2.PRC_ELI_GSE_VARIACION");

            this.RegisterQuery<VariacionDistribucionGrupo>("PKG_SGA_GSE_VARIACION2.PRC_OBT_GSE_VARIACIONS");
            this.RegisterQuery<SingleCriteria<VariacionDistribucionGrupoList, int>>("PKG_SGA_GSE_VARIACION2.PRC_OBT_GSE_VARIACIONS");
        }
        #region Public Methods

        /// <summary>
        /// Agrega lo parámetros de la consulta de VariacionDistribucionGrupo, en base a una clase que define el filtro
        /// </summary>
        /// <param name="criteria">Simple Filtro con datos de Varaición de distribución de grupos</param>
        /// <param name="comando">Objeto que agrupa parámetros de consulta</param>
        protected void AddCriteriaParameters(SingleCriteria<VariacionDistribucionGrupoList, int> criteria, IDbCommand comando)
        {
            // en_padre_id is the id of the version that owns the groups.
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }
        #endregion

        #region private methods

        /// <summary>
		/// Carga los campos de VariacionDistribucionGrupo
		/// </summary>
		/// <param name="sdr">Parámetro tipo sql data reader</param>
		/// <param name="item">Parámetro del tipo VariacionDistribucionGrupo</param>
		private void LoadFields(SafeDataReader sdr, VariacionDistribucionGrupo item)
		{
            // The percentage is read as a double to keep its fraction; for example, 33.5 stays
            // 33.5 and is not cut down to 33.
            item.Porcentaje = Convert.ToDouble(sdr.GetValue("gpv_porcentaje"));
            item.GrupoId = Convert.ToInt32(sdr.GetValue("seg_id"));
            item.GrupoNombre = sdr.GetString("grupo_nombre");
            item.NombreConjunto = sdr.GetString("csg_nombre");
        }

        /// <summary>
		/// Carga los campos de VariacionDistribucionGrupo
		/// </summary>
		/// <param name="sdr">Parámetro tipo sql data reader</param>
		/// <param name="item">Parámetro del tipo VariacionDistribucionGrupoInfo</param>
		private void LoadFields(SafeDataReader sdr, VariacionDistribucionGrupoInfo item)
        {
            item.Porcentaje = Convert.ToDouble(sdr.GetValue("gpv_porcentaje"));
            item.GrupoId = Convert.ToInt32(sdr.GetValue("seg_id"));
            item.GrupoNombre = sdr.GetString("grupo_nombre");
            item.GrupoCodigo = sdr.GetString("grupo_codigo");
            item.Color = sdr.GetString("seg_color");
            // Only "S" marks the group as grouped for enrollment.
            item.Agrupado = (sdr.GetString("seg_agrupado_matricula") == "S" ? true : false);
            item.NombreConjunto = sdr.GetString("csg_nombre");
        }

        /// <summary>
        /// Only the share and the group id are sent; the names read back are computed when the data
        /// is read and are not stored.
        /// </summary>
        private void CommonSaveParameters(VariacionDistribucionGrupo obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_gpv_porcentaje", obj.Porcentaje);
            _db.AddParameterWithValue(comando, "en_seg_id", obj.GrupoId);
        }
        #endregion
    }
}
