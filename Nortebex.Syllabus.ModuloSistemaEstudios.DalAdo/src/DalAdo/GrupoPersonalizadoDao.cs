/*
 * Maintains custom groups through insert, update and delete procedures. Groups are read through
 * two procedures: one returning all groups, registered without a criteria type, and one returning
 * a single group. The single-group procedure is registered for the entity and for lookups by int
 * id or by Guid, and each of these two keys has an AddCriteriaParameters overload that sends the
 * matching input. LoadFields has one overload for GrupoPersonalizado and one for
 * GrupoPersonalizadoInfo, and only the Info overload also reads the guid column.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
using Csla;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class GrupoPersonalizadoDao : GenericDaoBase
    {
        public GrupoPersonalizadoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("gcr_"); 
            SetAddProcedureName("PKG_SGA_GRUPO_PERSONALIZADO.PRC_INS_GRUPO_PERSONALIZADO");
            SetUpdateProcedureName("PKG_SGA_GRUPO_PERSONALIZADO.PRC_ACT_GRUPO_PERSONALIZADO");
            SetDeleteProcedureName("PKG_SGA_GRUPO_PERSONALIZADO.PRC_ELI_GRUPO_PERSONALIZADO");
            RegisterQuery("PKG_SGA_GRUPO_PERSONALIZADO.PRC_OBT_GRUPO_PERSONALIZADOS");
            RegisterQuery<GrupoPersonalizado>("PKG_SGA_GRUPO_PERSONALIZADO.PRC_OBT_GRUPO_PERSONALIZADO");
            // Three keys share PRC_OBT_GRUPO_PERSONALIZADO. The overload for each key decides
            // whether en_gcr_id or ec_guid is filled.
            RegisterQuery<SingleCriteria<GrupoPersonalizadoInfo, int>>("PKG_SGA_GRUPO_PERSONALIZADO.PRC_OBT_GRUPO_PERSONALIZADO");
            RegisterQuery<SingleCriteria<GrupoPersonalizadoInfo, Guid>>("PKG_SGA_GRUPO_PERSONALIZADO.PRC_OBT_GRUPO_PERSONALIZADO");
        }


        #region [Independientes]

        private void LoadFields(Csla.Data.SafeDataReader sdr, GrupoPersonalizado item)
        {
            item.Codigo = sdr.GetString("gcr_codigo");
            item.Abreviatura = sdr.GetString("gcr_abreviatura");
            item.Nombre = sdr.GetString("gcr_nombre");
            item.Descripcion = sdr.GetString("gcr_descripcion");
        }

        /// <summary>
        /// Code, abbreviation, name and description go to both insert and update. Their parameter
        /// names keep the gcr_ part after ec_.
        /// </summary>
        private void CommonSaveParameters(GrupoPersonalizado obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_gcr_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_gcr_abreviatura", obj.Abreviatura);
            _db.AddParameterWithValue(comando, "ec_gcr_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_gcr_descripcion", obj.Descripcion);
        }

 

        #endregion


        #region search methods





        private void AddCriteriaParameters(SingleCriteria<GrupoPersonalizadoInfo, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_gcr_id", criteria.Value);
        }

        private void AddCriteriaParameters(SingleCriteria<GrupoPersonalizadoInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid is sent as text through UtilConvert.GuidToString, the reverse of the
            // StringToGuid call used when reading the guid column.
            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
        }
        #endregion

        private void LoadFields(Csla.Data.SafeDataReader sdr, GrupoPersonalizadoInfo obj)
        {
            obj.Codigo = sdr.GetString("gcr_codigo");
            obj.Nombre = sdr.GetString("gcr_nombre");
            obj.Descripcion = sdr.GetString("gcr_descripcion");
            obj.Abreviatura = sdr.GetString("gcr_abreviatura");
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
        }

    }
}
