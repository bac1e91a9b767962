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
    /// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad VariacionDistribucionGrupo
    /// </summary>
    public class VariacionDistribucionGrupoInfoDao : GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase VariacionDistribucionGrupoInfoDao
        /// </summary>
        /// <param name="db">Driver de acceso a datos</param>
        public VariacionDistribucionGrupoInfoDao(IDatabase db)
            : base(db)
        {
            this.SetParameterPrefix("gpv_");
            // Registered for the Info type that this DAO loads.
            this.RegisterQuery<VariacionDistribucionGrupoInfo>("PKG_SGA_GSE_VARIACION2.PRC_OBT_GSE_VARIACIONS");
        }

        #region private methods
        /// <summary>
        /// Carga los campos de VariacionDistribucionGrupo
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="item">Parámetro del tipo VariacionDistribucionGrupoInfo</param>
        private void LoadFields(SafeDataReader sdr, VariacionDistribucionGrupoInfo item)
        {
            // gpv_total_unid_aprob is read only by this loader, so the procedure must return that
            // column.
            item.UnidadesAprobacion = Convert.ToInt32(sdr.GetValue("gpv_total_unid_aprob"));
            item.Porcentaje = Convert.ToDouble(sdr.GetValue("gpv_porcentaje"));
            item.GrupoId = Convert.ToInt32(sdr.GetValue("seg_id"));
            item.GrupoNombre = sdr.GetString("grupo_nombre");
        }
        #endregion
    }
}
