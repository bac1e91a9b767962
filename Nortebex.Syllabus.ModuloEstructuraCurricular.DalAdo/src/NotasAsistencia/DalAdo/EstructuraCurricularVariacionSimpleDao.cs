namespace Nortebex.Syllabus.NotasAsistencia.DalAdo
{
    using System;
    using System.Text;
    using Csla.Data;
    using System.Data;
    using Nortebex.Syllabus.Infraestructure.DalAdo;
    using Nortebex.Syllabus.Framework.Common.Util;
    using Nortebex.Syllabus.Framework.Dal;
    using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
    using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
    using Nortebex.Syllabus.ModuloEstructuraCurricular;

	/// <summary>
	/// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad EstructuraCurricularVariacionSimple
	/// </summary>
    public class EstructuraCurricularVariacionSimpleDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase EstructuraCurricularVariacionSimpleDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
        public EstructuraCurricularVariacionSimpleDao(IDatabase db)
			: base(db)
		{
            // This DAO reuses the version read procedure but maps it to the simple type.
            this.SetParameterPrefix("ecv_");
            this.RegisterQuery<EstructuraCurricularVariacionSimpleInfo>("PKG_SGA_ECU_VARIACION.PRC_OBT_ECU_VARIACION");
		}

		#region private methods

        /// <summary>
        /// Carga los campos de la estructura curricular variación simple
        /// </summary>
        /// <param name="sdr">Variable del sql data reader</param>
        /// <param name="item">Parámetro del tipo EstructuraCurricularVariacionSimpleInfo</param>
        private void LoadFields(SafeDataReader sdr, EstructuraCurricularVariacionSimpleInfo item)
        {
            item.AutorizadoPorNombre = sdr.GetString("ent_nombre");
            item.VersionRegistro = Convert.ToInt32(sdr.GetValue("ecv_version_registro"));
            item.Nombre = sdr.GetString("ecv_nombre");
            item.FechaDesde = sdr.GetDateTime("ecv_fecha_desde");
            item.FechaHasta = sdr.GetDateTime("ecv_fecha_hasta");
            item.Descripcion = sdr.GetString("ecv_descripcion");
            // Vigente is kept as the raw text here and is not turned into a bool, unlike the other
            // version loaders.
            item.Vigente = sdr.GetString("ecv_vigente");
            item.TotalCreditos = Convert.ToInt32(sdr.GetValue("ecv_total_creditos"));
            item.AutorizadoPorId = Convert.ToInt32(sdr.GetValue("ent_id"));
            item.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
        }
		#endregion
	}
}
