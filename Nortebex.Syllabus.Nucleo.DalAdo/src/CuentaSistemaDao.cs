/*
 * Persists the link between an account and a system through stored procedures in the security
 * database. The constructor resolves its connection from the service locator and registers one
 * read procedure for both the single link and the list by parent id. Saves send the system and
 * state ids. Inserts add a GUID output that PostInsert copies back, and two LoadFields overloads
 * map rows into either the full object or a list item.
 */
#region

using System;
using System.Data;
using System.Text;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;

#endregion

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class CuentaSistemaDao : GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="db"></param>
        public CuentaSistemaDao(IDatabase db)
            : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {

            this.SetParameterPrefix("cts_");

            #region Procedimientos almacenados

            this.SetAddProcedureName("PKG_SEG_CTA_SIS.PRC_INS_CTA_SIS");
            this.SetUpdateProcedureName("PKG_SEG_CTA_SIS.PRC_ACT_CTA_SIS");
            this.SetDeleteProcedureName("PKG_SEG_CTA_SIS.PRC_ELI_CTA_SIS");

            #endregion


            this.RegisterQuery<CuentaSistema>("PKG_SEG_CTA_SIS.PRC_OBT_CTA_SIS");
            // List reads reuse the single-record procedure; AddCriteriaParameters sends the parent
            // id for them as en_padre_id.
            this.RegisterQuery<SingleCriteria<CuentaSistemaList, int>>("PKG_SEG_CTA_SIS.PRC_OBT_CTA_SIS");

        }

        #endregion

        #region Methods
        #region Guardar
        private void CommonSaveParameters(CuentaSistema obj, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "en_sis_id", obj.SistemaId);
            this._db.AddParameterWithValue(comando, "en_cts_estado_id", obj.EstadoId);
            

        }

        private void AddInsertParameters(CuentaSistema obj, IDbCommand comando)
        {
            // The 32-character GUID output must be declared before the insert runs, so that
            // PostInsert can read it back by the same name.
            this._db.AddParameter(comando, "sc_guid", DbType.String, ParameterDirection.Output, 32);
        }

        #region Guardar
        protected void PostInsert(CuentaSistema obj, IDbCommand comando)
        {
            obj.Guid = UtilConvert.StringToGuid(this._db.GetOutputParameterValue(comando, "sc_guid").ToString());

        }
        #endregion
        #endregion

        #region Obtener
        /// <summary>
        /// Fills the editable link, including cts_version_registro, which the list mapping leaves
        /// out. Every numeric column must be non-null for Convert.ToInt32.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, CuentaSistema obj)
        {
            obj.EstadoId = Convert.ToInt32(sdr.GetValue("cts_estado_id"));
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
            obj.SistemaId = Convert.ToInt32(sdr.GetValue("sis_id"));
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("cts_version_registro"));
            obj.GuidSistema = UtilConvert.StringToGuid(sdr.GetString("sis_guid"));
            obj.Nombre = sdr.GetString("sis_nombre");

        }

        #endregion


        #region Listado

        #region Utilitario
        private void AddCriteriaParameters(SingleCriteria<CuentaSistemaList, int> criteria, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        /// <summary>
        /// The list item mapping reads the state id and also the state's display name from
        /// itc_nombre, which the full object does not read.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, CuentaSistemaInfo item)
        {
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
            item.EstadoId = Convert.ToInt32(sdr.GetValue("cts_estado_id"));
            item.Estado = sdr.GetString("itc_nombre");
            item.Nombre = sdr.GetString("sis_nombre");
            item.GuidSistema = UtilConvert.StringToGuid(sdr.GetString("sis_guid"));
        }

        #endregion
        #endregion

        #endregion
    }
}
