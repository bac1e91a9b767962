/*
 * Maps study-system groups to stored procedures for insert, update and delete, and to four query
 * registrations. Three of them (untyped, keyed by a Guid criteria for SistemaEstudioGrupoInfo, and
 * keyed by SistemaEstudioGrupo) share PRC_OBT_SIS_ESTUDIO_GRUPOS, while the list, keyed by an
 * integer parent id, uses PRC_LIST_SIS_ESTUDIO_GRUPOS. The readers convert numeric columns with
 * Convert.ToInt32 and turn the stored S/N enrollment-grouping flag into Si/No. The save helper
 * reverses that flag and nulls non-positive optional ids.
 */
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    using Nortebex.Syllabus.Infraestructure.DalAdo;
    using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
    using System.Data;
    using Nortebex.Syllabus.Framework.Dal;
    using Nortebex.Syllabus.Framework.Common.Util;

    public class SistemaEstudioGrupoDao : GenericDaoBase
    {
        #region Constructors

        public SistemaEstudioGrupoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("seg_");

            SetAddProcedureName("PKG_SGA_SIS_ESTUDIO_GRUPO.PRC_INS_SIS_ESTUDIO_GRUPO");
            SetUpdateProcedureName("PKG_SGA_SIS_ESTUDIO_GRUPO.PRC_ACT_SIS_ESTUDIO_GRUPO");
            SetDeleteProcedureName("PKG_SGA_SIS_ESTUDIO_GRUPO.PRC_ELI_SIS_ESTUDIO_GRUPO");

            RegisterQuery("PKG_SGA_SIS_ESTUDIO_GRUPO.PRC_OBT_SIS_ESTUDIO_GRUPOS");
            // Same procedure as the untyped and entity registrations; the Guid criteria is sent as
            // text through the ec_guid overload below.
            RegisterQuery<SingleCriteria<SistemaEstudioGrupoInfo, System.Guid>>("PKG_SGA_SIS_ESTUDIO_GRUPO.PRC_OBT_SIS_ESTUDIO_GRUPOS");
            RegisterQuery<SistemaEstudioGrupo>("PKG_SGA_SIS_ESTUDIO_GRUPO.PRC_OBT_SIS_ESTUDIO_GRUPOS");

            RegisterQuery<SingleCriteria<SistemaEstudioGrupoList, int>>("PKG_SGA_SIS_ESTUDIO_GRUPO.PRC_LIST_SIS_ESTUDIO_GRUPOS");
        }

        #endregion

        #region Procedures

        void LoadFields(SafeDataReader sdr, SistemaEstudioGrupoInfo item)
        {
            // Convert.ToInt32 throws on DBNull, so every column read this way must hold a number
            // in each row; a decimal such as 12.0 becomes 12.
            item.EjeFormacionId = System.Convert.ToInt32(sdr.GetValue("eje_id"));            
            item.GrupoPersonalizadoId = System.Convert.ToInt32(sdr.GetValue("gcr_id"));
            item.Codigo = sdr.GetString("codigo");
            item.Nombre = sdr.GetString("nombre");
            item.Descripcion = sdr.GetString("descripcion");
            item.FormaSeleccionId = System.Convert.ToInt32(sdr.GetValue("fse_id"));
            item.FormaSeleccionCodigo = sdr.GetString("fse_codigo");
            item.FormaSeleccionNombre = sdr.GetString("fse_nombre");
            item.Color = sdr.GetString("seg_color");
            item.ConjuntoId = System.Convert.ToInt32(sdr.GetValue("csg_id"));
            item.CojuntoNombre = sdr.GetString("csg_nombre");
            // The entity loader reads this same seg_porcentaje column into ValorPorcentual.
            item.Porcentaje = System.Convert.ToInt32(sdr.GetValue("seg_porcentaje"));
            item.GrupoId = System.Convert.ToInt32(sdr.GetValue("seg_id"));
            // Only an exact "S" yields "Si"; "s", "N" or the empty string SafeDataReader returns
            // for null all yield "No".
            item.AgrupadoMatricula = (sdr.GetString("seg_agrupado_matricula") == "S") ? "Si" : "No";
            // The guid column is text; the Guid criteria overload converts the other way with
            // UtilConvert.GuidToString.
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
        }

        void LoadFields(SafeDataReader sdr, SistemaEstudioGrupo item)
        {
            item.FormaSeleccionId = System.Convert.ToInt32(sdr.GetValue("fse_id"));
            item.GrupoPersonalizadoId = System.Convert.ToInt32(sdr.GetValue("gcr_id"));
            item.EjeFormacionId = System.Convert.ToInt32(sdr.GetValue("eje_id"));
            item.ValorPorcentual = System.Convert.ToInt32(sdr.GetValue("seg_porcentaje"));
            item.Color = sdr.GetString("seg_color");
            item.Nombre = sdr.GetString("nombre");
            item.Descripcion = sdr.GetString("descripcion");
            item.AgrupadoMatricula = (sdr.GetString("seg_agrupado_matricula") == "S") ? "Si" : "No";
            item.VersionRegistro = System.Convert.ToInt32(sdr.GetValue("seg_version_registro"));
            item.Codigo = sdr.GetString("codigo");
        }

        void CommonSaveParameters(SistemaEstudioGrupo obj, IDbCommand comando)
        {
            // Zero or negative ids are replaced by null on the entity itself before binding, so
            // saving changes the object. For example, GrupoPersonalizadoId 0 becomes null and is
            // sent as a null en_gcr_id.
            obj.GrupoPersonalizadoId = (obj.GrupoPersonalizadoId > 0) ? obj.GrupoPersonalizadoId : null;
            obj.EjeFormacionId = (obj.EjeFormacionId > 0) ? obj.EjeFormacionId : null;
            _db.AddParameterWithValue(comando, "en_fse_id", obj.FormaSeleccionId);
            _db.AddParameterWithValue(comando, "en_gcr_id", obj.GrupoPersonalizadoId);
            _db.AddParameterWithValue(comando, "en_eje_id", obj.EjeFormacionId);
            _db.AddParameterWithValue(comando, "en_porcentaje", obj.ValorPorcentual);
            _db.AddParameterWithValue(comando, "ec_color", obj.Color);
            // Only the exact text "Si" sends "S"; any other value, including null, sends "N". A
            // loaded "Si" therefore saves back as "S".
            _db.AddParameterWithValue(comando, "ec_agrupado_matricula", (obj.AgrupadoMatricula == "Si") ? "S" : "N"); 
            
        }

        #endregion

        #region CommandProc

        /// <summary>
        /// The integer criteria value is the parent id that filters the list.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<SistemaEstudioGrupoList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        protected void AddCriteriaParameters(SingleCriteria<SistemaEstudioGrupoInfo, System.Guid> criteria, IDbCommand comando)
        {
            // Sent as text so that it matches the string guid column read in LoadFields.
            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
        }
        #endregion
    }
}
