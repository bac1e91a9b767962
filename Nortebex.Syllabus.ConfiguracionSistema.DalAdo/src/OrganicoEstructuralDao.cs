/*
 * Saves, loads, lists and checks organic-structure positions. Insert, update and delete share
 * CommonSaveParameters. A search criterion filters the list procedure and yields display rows, and
 * a command runs a verification procedure whose numeric output becomes a boolean. The five scope
 * ids (area, academic unit, level, modality, programme) appear in every parameter set and are read
 * with Convertir.ToIntNullable, while the cargo type is treated as a plain integer.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="OrganicoEstructural"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: EsoOrganicoDalAdo</remarks>
    public class OrganicoEstructuralDao : GenericDaoBase
    {
        public OrganicoEstructuralDao(IDatabase db) 
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("eso_");
            SetAddProcedureName("PKG_SGA_ESTRUCTURA_ORGANI.PRC_INS_ESTRUCTURA_ORGANI");
            SetUpdateProcedureName("PKG_SGA_ESTRUCTURA_ORGANI.PRC_ACT_ESTRUCTURA_ORGANI");
            SetDeleteProcedureName("PKG_SGA_ESTRUCTURA_ORGANI.PRC_ELI_ESTRUCTURA_ORGANI");
			RegisterQuery<OrganicoEstructural>("PKG_SGA_ESTRUCTURA_ORGANI.PRC_OBT_ESTRUCTURA_ORGANI");
            RegisterQuery<OrganicoEstructuralCriteria>("PKG_SGA_ESTRUCTURA_ORGANI.PRC_LIST_ESTRUCTURA_ORGANI");
            RegisterQuery<OrganicoEstructuralCmd>("PKG_SGA_ESTRUCTURA_ORGANI.PRC_VRF_ESTRUC_ORGAN");
        }

        void LoadFields(SafeDataReader sdr, OrganicoEstructural item)
        {
            // The cargo type goes through Convert.ToInt32, unlike the scope columns below.
            item.TipoCargoId = Convert.ToInt32(sdr.GetValue("eso_tipo_cargo"));
            item.NombreCargo = sdr.GetString("eso_descripcion_cargo");
            item.NombreFuncionario = sdr.GetString("eso_nombre_titulo");
            // The eso_area column feeds AreaFormacionId; the other four ids come from their own id
            // columns.
            item.AreaFormacionId = Convertir.ToIntNullable( sdr.GetValue("eso_area"));
            item.UnidadAcademicaId = Convertir.ToIntNullable(sdr.GetValue("uop_id"));
            item.NivelAcademicoId = Convertir.ToIntNullable(sdr.GetValue("nac_id"));
            item.ModalidadId = Convertir.ToIntNullable(sdr.GetValue("mod_id"));
            item.ProgramaAcademicoId = Convertir.ToIntNullable(sdr.GetValue("pra_id"));
        }

		#region Busqueda parametrizada

		void CommonSaveParameters(OrganicoEstructural obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_eso_tipo_cargo", obj.TipoCargoId);
            // Text values are bound under ec_ names, while numeric ones use en_ names.
            _db.AddParameterWithValue(comando, "ec_eso_descripcion_cargo", obj.NombreCargo); 
            _db.AddParameterWithValue(comando, "ec_eso_nombre_titulo", obj.NombreFuncionario);
            _db.AddParameterWithValue(comando, "en_eso_area", obj.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_uop_id", obj.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nac_id", obj.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_mod_id", obj.ModalidadId);
            _db.AddParameterWithValue(comando, "en_pra_id", obj.ProgramaAcademicoId);
        }

        #region SplittedData

        void AddCriteriaParameters(OrganicoEstructuralCriteria criteria, IDbCommand comando)
        {
            // The list filter leaves out the description and the title, so a search narrows only
            // by cargo type and the five scope ids.
            _db.AddParameterWithValue(comando, "en_eso_tipo_cargo", criteria.TipoCargoId);
            _db.AddParameterWithValue(comando, "en_eso_area", criteria.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_uop_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
        }

        void AddCriteriaParameters(OrganicoEstructuralCmd comand, IDbCommand comando)
        {
            // This procedure names the cargo-type parameter en_tipo_cargo, not en_eso_tipo_cargo
            // as in the save and list calls, so each name must stay as written for its own
            // procedure.
            _db.AddParameterWithValue(comando, "en_tipo_cargo", comand.TipoCargoId);
            _db.AddParameterWithValue(comando, "en_eso_area", comand.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_uop_id", comand.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nac_id", comand.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_mod_id", comand.ModalidadId);
            _db.AddParameterWithValue(comando, "en_pra_id", comand.ProgramaAcademicoId);
            // sn_resultado is read back after the call by LoadFields(IDbCommand,
            // OrganicoEstructuralCmd).
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        /// <summary>
        /// Fills the display row from the name columns of the list query, so it carries names
        /// rather than ids.
        /// </summary>
        void LoadFields(SafeDataReader sdr, OrganicoEstructuralInfo item)
        {
            item.TipoCargoNombre = sdr.GetString("tipo_cargo_nombre");
            item.NombreFuncionario = sdr.GetString("eso_nombre_titulo");
            item.NombreCargo = sdr.GetString("eso_descripcion_cargo");
            item.ModalidadNombre = sdr.GetString("mod_nombre");
            item.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            item.AreaFormacionNombre = sdr.GetString("area_nombre");
            item.UnidadAcademicaNombre = sdr.GetString("uop_nombre");
            item.ProgramaAcademicoNombre = sdr.GetString("pra_nombre");
        }

        void LoadFields(IDbCommand comando, OrganicoEstructuralCmd cmd)
        {
            int t;
            // The output value is parsed from its text form; if parsing fails, t stays 0.
            Int32.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(),out t );
            // Only a positive number gives true. "3" becomes true, while "0", a negative number or
            // text that cannot be parsed becomes false.
            cmd._result = t > 0;
        }

        #endregion
		#endregion
    }
}
