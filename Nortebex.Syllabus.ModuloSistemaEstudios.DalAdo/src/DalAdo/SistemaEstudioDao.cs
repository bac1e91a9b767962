/*
 * Maps study systems to the PKG_SGA_SISTEMA_ESTUDIO procedures: insert, update and delete for
 * SistemaEstudio, a single read, a filtered list for SistemaEstudioCriteria and an unfiltered
 * list. PRC_OBT_SISTEMA_ESTUDIO is registered for both SistemaEstudio and SistemaEstudioInfo. The
 * two LoadFields overloads read mostly the same columns into different property names, for example
 * FechaCreacion and FechaCaducidad versus FechaDesde and FechaHasta. CommonSaveParameters fills
 * the values written on save, and the AddCriteriaParameters overloads fill the query inputs.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class SistemaEstudioDao : GenericDaoBase
    {
        public SistemaEstudioDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("sie_");
            //Procesos de actualización.            
            SetAddProcedureName("PKG_SGA_SISTEMA_ESTUDIO.PRC_INS_SISTEMA_ESTUDIO");            
            SetUpdateProcedureName("PKG_SGA_SISTEMA_ESTUDIO.PRC_ACT_SISTEMA_ESTUDIO");
            SetDeleteProcedureName("PKG_SGA_SISTEMA_ESTUDIO.PRC_ELI_SISTEMA_ESTUDIO");
            RegisterQuery<SistemaEstudio>("PKG_SGA_SISTEMA_ESTUDIO.PRC_OBT_SISTEMA_ESTUDIO");
            RegisterQuery<SistemaEstudioCriteria>("PKG_SGA_SISTEMA_ESTUDIO.PRC_OBT_SISTEMA_ESTUDIOS");
            RegisterQuery("PKG_SGA_SISTEMA_ESTUDIO.PRC_OBT_SISTEMAS_ESTUDIOS");
            // The Info type reuses the single-record procedure. Its LoadFields also reads
            // fap_nombre and leaves out the group type.
            RegisterQuery<SistemaEstudioInfo>("PKG_SGA_SISTEMA_ESTUDIO.PRC_OBT_SISTEMA_ESTUDIO");
        }


        #region [Independientes]
        private void LoadFields(Csla.Data.SafeDataReader sdr, SistemaEstudioInfo item)
        {
            item.Codigo = sdr.GetString("sie_codigo");
            item.Nombre = sdr.GetString("sie_nombre");
            // fap_nombre is read only for the Info type. The entity keeps just the approval form
            // id.
            item.FormaAprobacionNombre = sdr.GetString("fap_nombre");
            item.FechaDesde = sdr.GetDateTime("sie_fecha_creacion");
            item.FechaHasta = sdr.GetDateTime("sie_fecha_caducidad");
            item.FormasAprobacionId = Convert.ToInt32(sdr.GetValue("fap_id"));            
        }

        private void LoadFields(Csla.Data.SafeDataReader sdr, SistemaEstudio item)
        {
            item.Codigo = sdr.GetString("sie_codigo");
            item.Nombre = sdr.GetString("sie_nombre");
            item.FechaCreacion = sdr.GetDateTime("sie_fecha_creacion");
            item.FechaCaducidad = sdr.GetDateTime("sie_fecha_caducidad");
            item.FormasAprobacionId = Convert.ToInt32(sdr.GetValue("fap_id"));
            // Only the entity reads sie_tipo_grupo, and CommonSaveParameters sends it back as
            // en_tipo_grupo.
            item.TipoGrupoId = Convert.ToInt32(sdr.GetValue("sie_tipo_grupo"));
        }
        #endregion

        #region maintenance methods

        private void CommonSaveParameters(SistemaEstudio obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ef_fecha_creacion", obj.FechaCreacion);
            _db.AddParameterWithValue(comando, "ef_fecha_caducidad", obj.FechaCaducidad);
            _db.AddParameterWithValue(comando, "en_tipo_grupo", obj.TipoGrupoId);
            _db.AddParameterWithValue(comando, "en_fap_id", obj.FormasAprobacionId);
            // The modality id is always sent as null on insert and update from this method.
            _db.AddParameterWithValue(comando, "en_mod_id", null);
        }


        #endregion        

        #region search methods
        /// <summary>
        /// Name, code and approval-form id are sent as the filters for PRC_OBT_SISTEMA_ESTUDIOS.
        /// </summary>
        protected void AddCriteriaParameters(SistemaEstudioCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "en_forma_aprobacion", criteria.FormaAprobacionId);
        }

        private void AddCriteriaParameters(SingleCriteria<SistemaEstudioInfo,int> criteria, IDbCommand comando)
        {
            // The int key goes to the procedure as en_id.
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }

        #endregion


    }
}
