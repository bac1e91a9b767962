/*
 * Reads offered academic programmes for online enrolment. The constructor registers the same
 * lookup procedure as the general offered-programme class, and PRC_OBT_PRA_OFER_MAT_ONLINE under
 * two criteria types. AddCriteriaParameters sends nine search inputs for the detailed criteria.
 * LoadFields fills ProgramaAcademicoOfertadoMatOnlineInfo with ids, names and Guids for programme,
 * study system, unit, centre, modality, level and variation, plus two version numbers.
 */
using System;
using System.Text;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Data;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Nortebex.Syllabus.Framework.Common.Util;


namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ProgramaAcademicoOfertadoMatOnlineDao : GenericDaoBase
    {
        public ProgramaAcademicoOfertadoMatOnlineDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pra_");

            RegisterQuery("PKG_SGA_PROGRAMA_ACADEMICO.prc_obt_prograofertados_lookup");

            // Both criteria types are registered against the same procedure.
            RegisterQuery<ProgramaAcademicoOfertadoMatOnlineCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PRA_OFER_MAT_ONLINE");
            RegisterQuery<SingleCriteria<ProgramaAcademicoOfertadoMatOnlineList, int>>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PRA_OFER_MAT_ONLINE");


        }


        #region LoadFields
        #region LoadLookup
        /// <summary>
        /// The lookup row reads only code and name, the same columns as the general
        /// offered-programme lookup.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Codigo = sdr.GetString("pra_codigo");
            item.Nombre = sdr.GetString("pra_nombre");
        }
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoOfertadoMatOnlineDao item)
        {

        }

        #endregion
        #endregion
        #region AddParameter
        private void CommonSaveParameters(ProgramaAcademicoOfertadoMatOnlineDao obj, IDbCommand comando)
        {

        }
        #endregion
        #region Method

        /// <summary>
        /// Every criteria property is sent on each call: text inputs under ec_ names and ids under
        /// en_ names.
        /// </summary>
        private void AddCriteriaParameters(ProgramaAcademicoOfertadoMatOnlineCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_pra_codigo", criteria.ProgramaAcademicoCodigo);
            _db.AddParameterWithValue(comando, "ec_pra_nombre", criteria.ProgramaAcademicoNombre);
            _db.AddParameterWithValue(comando, "ec_mod_nombre", criteria.ModalidadNombre);
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "en_cen_id", criteria.CentroId);
            _db.AddParameterWithValue(comando, "en_uop_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_pac_id", criteria.PeriodoAcademicoId);
        }
        #endregion Method

        /// <summary>
        /// Id is written through a cast to SyReadOnlyChildBase, so the base type's Id member
        /// receives pra_id.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoOfertadoMatOnlineInfo obj)
        {
            ((SyReadOnlyChildBase<ProgramaAcademicoOfertadoMatOnlineInfo>)obj).Id = Convert.ToInt32(sdr.GetValue("pra_id"));
            obj.ProgramaAcademicoCodigo = sdr.GetString("pra_codigo");
            // The programme name comes from pra_ecv_nombre rather than pra_nombre. The variation's
            // own name is read separately from ecv_nombre.
            obj.ProgramaAcademicoNombre = sdr.GetString("pra_ecv_nombre");
            obj.SistemaEstudioNombre = sdr.GetString("sie_nombre");
            // Numeric ids go through Convert.ToInt32, which accepts whatever numeric type the
            // reader returns; for example, a decimal 4 becomes 4.
            obj.SistemaEstudiosId = Convert.ToInt32(sdr.GetValue("sie_id"));
            obj.SistemaEstudiosCodigo = sdr.GetString("sie_codigo");
            obj.UnidadAcademicaNombre = sdr.GetString("uop_nombre");
            obj.UnidadAcademicaId = Convert.ToInt32(sdr.GetValue("uop_id"));
            obj.CentroNombre = sdr.GetString("cen_nombre");
            obj.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            obj.Modalidad = sdr.GetString("mod_nombre");
            obj.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            obj.TituloNombre = sdr.GetString("pra_titulo");
            obj.ProgramaPeriodo = sdr.GetString("pra_periodo");
            obj.VariacionNombre = sdr.GetString("ecv_nombre");
            obj.VariacionId = Convert.ToInt32(sdr.GetValue("ecv_id"));
            obj.ProgramaNumeroPeriodo = Convert.ToInt32(sdr.GetValue("pra_numero_periodo"));
            obj.ModalidadGuid = UtilConvert.StringToGuid(sdr.GetString("mod_guid"));
            obj.UnidadAcademicaGuid = UtilConvert.StringToGuid(sdr.GetString("uop_guid"));
            obj.ProgramaAcademicoGuid = UtilConvert.StringToGuid(sdr.GetString("pra_guid"));
            obj.NivelAcademicoGuid = UtilConvert.StringToGuid(sdr.GetString("nac_guid"));
            obj.SistemaEstudioGuid = UtilConvert.StringToGuid(sdr.GetString("sie_guid"));
            obj.VariacionGuid = UtilConvert.StringToGuid(sdr.GetString("ecv_guid"));
            // Two centre Guids are read: cee_guid fills CentroEstudioEjecucionGuid and cen_guid
            // fills CentroUniversitarioGuid. For the centre, only cen_nombre is read besides
            // these, and no centre id.
            obj.CentroEstudioEjecucionGuid = UtilConvert.StringToGuid(sdr.GetString("cee_guid"));
            obj.CentroUniversitarioGuid = UtilConvert.StringToGuid(sdr.GetString("cen_guid"));
            obj.PeriodoGuid = UtilConvert.StringToGuid(sdr.GetString("pra_periodo_guid"));
            // Two versions are kept: the offer-variation version from ofv_version_registro and the
            // programme's own from pra_version_registro.
            obj.OfertaVariacionVerRegistro = Convert.ToInt32(sdr.GetValue("ofv_version_registro"));
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("pra_version_registro"));
        }

    }
}
