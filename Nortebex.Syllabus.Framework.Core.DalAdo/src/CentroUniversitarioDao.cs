/*
 * Reads university centres through stored procedures, with one procedure for each kind of fetch.
 * The constructor sets the cen_ prefix and maps each kind to a procedure. The untyped
 * registration, CentroUniversitarioList and CentroUniversitarioInfo share
 * PRC_OBT_CENTRO_UNIVERSITARIO. CentroUniversitarioCriteria filters by centre type and site type,
 * and a Guid SingleCriteria uses the guid procedure. One LoadFields overload gives a bare ItemInfo
 * only its name, the other fills a full CentroUniversitarioInfo, and the AddCriteriaParameters
 * overloads supply the filter values.
 */
namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    using System;
    using Nortebex.Syllabus.Framework.Common.Util;
    using Nortebex.Syllabus.Framework.Csla.Base;
    using global::Csla.Data;
    using global::Csla;
    using Nortebex.Syllabus.Framework.Dal;
    using System.Data;
    using Nortebex.Syllabus.Infraestructure.DalAdo;

    public class CentroUniversitarioDao : GenericDaoBase
    {
        public CentroUniversitarioDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("cen_");
            RegisterQuery(ConstantesDal.PRC_OBT_CENTRO_UNIVERSITARIO);
            RegisterQuery<CentroUniversitarioList>(ConstantesDal.PRC_OBT_CENTRO_UNIVERSITARIO);
            RegisterQuery<CentroUniversitarioCriteria>(ConstantesDal.PRC_OBT_CENTRO_UNIVERSITARIO_CRITERIA);
            RegisterQuery<SingleCriteria<CentroUniversitarioInfo, Guid>>(ConstantesDal.PRC_OBT_CEN_UNI_GUID);
            RegisterQuery<CentroUniversitarioInfo>(ConstantesDal.PRC_OBT_CENTRO_UNIVERSITARIO);
        }

        #region Métodos privados

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("cen_nombre");
        }

        private void LoadFields(SafeDataReader sdr, CentroUniversitarioInfo item)
        {
            item.Nombre = sdr.GetString("cen_nombre");
            item.Codigo = sdr.GetString("cen_codigo");
            item.Descripcion = sdr.GetString("cen_descripcion");
            item.Direccion = sdr.GetString("cen_direccion");
            // This column is read as plain guid, without the cen_ prefix that the other columns
            // carry.
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
            // Numeric columns go through GetValue and Convert.ToInt32, so whatever numeric type
            // the provider returns becomes an int.
            item.TipoCentroId = Convert.ToInt32(sdr.GetValue("cen_tipo_centro"));
            item.TipoCentro = sdr.GetString("tipo_centro_nombre");
            item.TipoCentroGuid = Common.Util.UtilConvert.StringToGuid(sdr.GetString("tipo_centro_guid"));
            item.TipoSedeId = Convert.ToInt32(sdr.GetValue("cen_tipo_sede"));
            item.TipoSede = sdr.GetString("tipo_sede_nombre");
            item.TipoSedeGuid = Common.Util.UtilConvert.StringToGuid(sdr.GetString("tipo_sede_guid"));
            // The state text is mapped to a bool by UtilConvert.ToBoolFromStateActivoInactive.
            item.Estado = UtilConvert.ToBoolFromStateActivoInactive(sdr.GetString("cen_estado"));
        }

        private void AddCriteriaParameters(CentroUniversitarioCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo_centro_id", criteria.TipoCentroId);
            _db.AddParameterWithValue(comando, "en_tipo_sede_id", criteria.TipoSedeId);
        }

        private void AddCriteriaParameters(SingleCriteria<CentroUniversitarioInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid is sent as text, which matches how guid columns are read back as strings.
            _db.AddParameterWithValue(comando, "ec_guid",
                UtilConvert.GuidToString(criteria.Value));
        }
        #endregion
    }
}
