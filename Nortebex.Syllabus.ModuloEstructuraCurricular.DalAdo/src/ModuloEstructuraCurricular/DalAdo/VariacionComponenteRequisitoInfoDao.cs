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
	public class VariacionComponenteRequisitoInfoDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase VariacionComponenteRequisitoInfoDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
		public VariacionComponenteRequisitoInfoDao(IDatabase db)
			: base(db)
		{

            // Read-only version of the prerequisite DAO, built on the same read procedure.
            this.SetParameterPrefix("rce_");
		  
            this.RegisterQuery<VariacionComponenteRequisitoInfo>("PKG_SGA_ECU_CED_REQUISITO.PRC_OBT_ECU_CED_REQUISITOS");
		}

        #region private methods

        /// <summary>
        /// Carga los campos de la VariacionComponenteRequisito
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="item">Parámetro del tipo VariacionComponenteRequisito</param>
        private void LoadFields(SafeDataReader sdr, VariacionComponenteRequisitoInfo item)
        {
            // rce_vad_requisito is the id of the prerequisite link row.
            item.VariacionComponenteRequisitoId = Convert.ToInt32(sdr.GetValue("rce_vad_requisito"));
            item.ComponenteEducativoIdRequisito = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.Nivel = Convert.ToInt32(sdr.GetValue("vad_nivel"));
        }
		#endregion
	}
}
