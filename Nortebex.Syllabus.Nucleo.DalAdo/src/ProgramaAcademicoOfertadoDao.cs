/*
 * Reads academic programmes offered in a period; no insert, update or delete procedure is set
 * here. The constructor registers a lookup procedure, one list procedure shared by two criteria
 * classes, and a per-period procedure reachable by integer id or by Guid. Each
 * AddCriteriaParameters overload fills the inputs for one of those criteria types. LoadFields
 * fills either a short ItemInfo with code and name, or a full ProgramaAcademicoOfertadoInfo row
 * with ids, names, Guids and a version number.
 */
using System;
using System.Text;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ProgramaAcademicoOfertadoDao : GenericDaoBase
    {
        public ProgramaAcademicoOfertadoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pra_");

            // Registered without a criteria type, unlike every other query in this class.
            RegisterQuery("PKG_SGA_PROGRAMA_ACADEMICO.prc_obt_prograofertados_lookup");

            RegisterQuery<ProgramaAcademicoOfertadoUopNivModNomCodCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PROGRACADOFER");
            // Both criteria classes call PRC_LIST_PROGRACADOFER. One searches by level, unit,
            // modality, name and code, and the other by programme id and code; both also send the
            // period.
            RegisterQuery<ProgramaAcademicoOfertadoIdCodCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PROGRACADOFER");

            RegisterQuery<SingleCriteria<ProgramaAcademicoOfertadoList, int>>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PRG_ACA_OFER_PERIODO");
            // The per-period list can be reached by integer period id or by period Guid. The
            // matching overloads below send en_pac_id or ec_pac_guid respectively.
            RegisterQuery<SingleCriteria<ProgramaAcademicoOfertadoList, Guid>>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PRG_ACA_OFER_PERIODO");
        }

        #region LoadFields
        #region LoadLookup
        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Codigo = sdr.GetString("pra_codigo");
            item.Nombre = sdr.GetString("pra_nombre");
        }
        #endregion

        #endregion

        #region Method

        private void AddCriteriaParameters(ProgramaAcademicoOfertadoUopNivModNomCodCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_uop_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModadlidadId);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            // Here the period goes under an ec_ name, while the integer per-period overload sends
            // it as en_pac_id.
            _db.AddParameterWithValue(comando, "ec_pac_id", criteria.PeriodoAcademicoId);
        }

        private void AddCriteriaParameters(ProgramaAcademicoOfertadoIdCodCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_pac_id", criteria.PeriodoAcademicoId);
        }

        #region ObtenerProgramasPorPeriodoAcademico
        private void AddCriteriaParameters(SingleCriteria<ProgramaAcademicoOfertadoList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pac_id", criteria.Value);
        }

        /// <summary>
        /// The Guid is sent as text through UtilConvert.GuidToString, the reverse of the
        /// StringToGuid calls in LoadFields.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<ProgramaAcademicoOfertadoList, Guid> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_pac_guid", UtilConvert.GuidToString(criteria.Value));
        }
        #endregion
        #endregion

        #region Load Field

        /// <summary>
        /// Id is written through a cast to SyReadOnlyChildBase, so the base type's Id member
        /// receives pra_id.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoOfertadoInfo obj)
        {
            ((SyReadOnlyChildBase<ProgramaAcademicoOfertadoInfo>)obj).Id = Convert.ToInt32(sdr.GetValue("pra_id"));
            obj.Nombre = sdr.GetString("pra_nombre");
            obj.Codigo = sdr.GetString("pra_codigo");
            obj.UnidadAcademicaId = Convert.ToInt32(sdr.GetValue("uop_id"));
            obj.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            obj.SistemaEstudio = sdr.GetString("sie_nombre");
            obj.Modalidad = sdr.GetString("mod_nombre");
            obj.UnidadAcademica = sdr.GetString("uop_nombre");
            // Guid columns arrive as text and are converted with UtilConvert.StringToGuid.
            // mod_guid, nac_guid and sie_guid fill the modality, level and study-system Guids.
            obj.guid = UtilConvert.StringToGuid(sdr.GetString("pra_guid"));

            obj.ModalidadGuid = UtilConvert.StringToGuid(sdr.GetString("mod_guid"));

            obj.NivelAcademicoGuid = UtilConvert.StringToGuid(sdr.GetString("nac_guid"));

            obj.SistemaEstudioGuid = UtilConvert.StringToGuid(sdr.GetString("sie_guid"));

            obj.TituloNombre = sdr.GetString("pra_titulo");
            // Convert.ToInt32 accepts whatever numeric type the reader returns for the period
            // count.
            obj.NumeroPeriodo = Convert.ToInt32(sdr.GetValue("pra_numero_periodo"));
            obj.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            obj.Periodo = sdr.GetString("pra_periodo");
            obj.PeriodoGuid = UtilConvert.StringToGuid(sdr.GetString("pra_periodo_guid"));
            // VersionRegistro comes from an ofv_ column, not a pra_ one. The online variant reads
            // pra_version_registro for the same property.
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("ofv_version_registro"));
        }
        #endregion

    }
}
