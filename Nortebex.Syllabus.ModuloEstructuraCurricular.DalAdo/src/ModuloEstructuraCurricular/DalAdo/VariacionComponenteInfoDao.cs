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
	/// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad VariacionComponente
	/// </summary>
	public class VariacionComponenteInfoDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase VariacionComponenteInfoDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
		public VariacionComponenteInfoDao(IDatabase db)
			: base(db)
		{

            // Read-only; there is no save procedure for this Info type.
            this.SetParameterPrefix("vad_");
            this.RegisterQuery<VariacionComponenteInfo>("PKG_SGA_VARIACION_DETALLE.PRC_OBT_VARIACION_DETALLES");
		}
        
        #region private methods

        /// <summary>
        /// Carga los campos de VariacionComponente
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="item">Parámetro del tipo VariacionComponente</param>
        private void LoadFields(SafeDataReader sdr, VariacionComponenteInfo item)
        {
            item.ComponenteEducativoId = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.CreditosRequisitos = Convert.ToInt32(sdr.GetValue("vad_num_cred_requeridos"));
            item.Nivel = Convert.ToInt32(sdr.GetValue("vad_nivel"));
            // gpv_id is converted without a null check, so every detail row must belong to a
            // group.
            item.GrupoId = Convert.ToInt32(sdr.GetValue("gpv_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.GrupoNombre = sdr.GetString("grupo_nombre");
            item.Creditos =Convert.ToInt32(sdr.GetValue("coe_numero_creditos"));
            // The obligatory flag is converted by UtilConvert.ToBool from the text column.
            item.Obligatorio = UtilConvert.ToBool(sdr.GetString("obligatorio"));
        }

        #endregion

    }
}
