/*
 * Maintains links to educative components through the PKG_SGA_SEG_COE procedures. The entity
 * GruposComponentesDefinido is read by PRC_OBT_SEG_COES and saved with only its component id.
 * SistemaEstudioSimpleCriteria drives PRC_LIST_SEG_COES with group, modality and academic-level
 * ids. Two LoadFields overloads map rows to the entity (component id, name, code, unit name) and
 * to GruposComponentesDefinidoInfo, which adds the group name and id, credits, child count and
 * component id.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class GruposComponentesDefinidoDao : GenericDaoBase
    {
        public GruposComponentesDefinidoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("sgc_"); //prefijo de parametros
            SetAddProcedureName("PKG_SGA_SEG_COE.PRC_INS_SEG_COE");
            SetUpdateProcedureName("PKG_SGA_SEG_COE.PRC_ACT_SEG_COE");
            SetDeleteProcedureName("PKG_SGA_SEG_COE.PRC_ELI_SEG_COE");

            RegisterQuery<GruposComponentesDefinido>("PKG_SGA_SEG_COE.PRC_OBT_SEG_COES");
            RegisterQuery<SistemaEstudioSimpleCriteria>("PKG_SGA_SEG_COE.PRC_LIST_SEG_COES");
        }


        #region [Independientes]
        private void LoadFields(Csla.Data.SafeDataReader sdr, GruposComponentesDefinidoInfo item)
        {
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.GrupoNombre = sdr.GetString("grupo_ec_nombre");
            item.GrupoSistemaEstudiosId = Convert.ToInt32(sdr.GetValue("seg_id"));                        
            object creditos = sdr.GetValue("coe_numero_creditos");
            // Credits may be missing. A null from GetValue becomes a null int?; otherwise the
            // value is converted, so a column holding 4 gives 4.
            item.Creditos = creditos == null ? (int?)null : Convert.ToInt32(creditos);
            item.NumeroHijos = Convert.ToInt32(sdr.GetValue("num_hijos"));
            item.ComponenteEducativoId = Convert.ToInt32(sdr.GetValue("coe_id"));
        }

        private void LoadFields(Csla.Data.SafeDataReader sdr, GruposComponentesDefinido item)
        {
            item.ComponenteId = Convert.ToInt32(sdr.GetValue("coe_id"));            
            item.Nombre = sdr.GetString("coe_nombre");
            item.Codigo = sdr.GetString("coe_codigo");
            item.UnidadAcademicaNombre = sdr.GetString("uop_nombre");

        }


        #endregion

        #region maintenance methods


        void CommonSaveParameters(GruposComponentesDefinido obj, IDbCommand comando)
        {
            // Only the component id is sent on insert and update. Name, code and unit name are
            // values read from the query and are not saved.
            _db.AddParameterWithValue(comando, "en_sgc_coe_id", obj.ComponenteId);
        }


        #endregion


        #region search methods

        protected void AddCriteriaParameters(SistemaEstudioSimpleCriteria criteria, IDbCommand comando)
        {
            // Group, modality and academic-level ids filter the list. The group id goes out under
            // the name en_seg.
            _db.AddParameterWithValue(comando, "en_seg", criteria.GrupoId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
        }


        #endregion
    }
}
