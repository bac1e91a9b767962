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
	public class EstructuraCurricularVariacionInfoDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase EstructuraCurricularVariacionInfoDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
		public EstructuraCurricularVariacionInfoDao(IDatabase db)
			: base(db)
		{

            this.SetParameterPrefix("ecv_");
            // Uses the same list procedure as the editable version, but maps it to the Info type.
            this.RegisterQuery<EstructuraCurricularVariacionInfo>("PKG_SGA_ECU_VARIACION.PRC_OBT_ECU_VARIACIONS");
		}
        
		#region private methods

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
        }

		#endregion
	}
}
