/*
 * Handles phone numbers attached directly to a supporting organization. The constructor reuses the
 * PKG_SGA_TELEFONO insert, update and delete procedures and registers two fetches: one for a
 * single OrganizacionApoyoTelefono and one list keyed by a parent id in SingleCriteria.
 * AddCriteriaParameters supplies that id, and CommonSaveParameters binds the editable phone. Two
 * LoadFields overloads map a row into either the editable phone or its read-only summary.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class OrganizacionApoyoTelefonoDao : GenericDaoBase
    {
        public OrganizacionApoyoTelefonoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("tel_");

            SetAddProcedureName("PKG_SGA_TELEFONO.PRC_INS_TELEFONO_COMPLETO");
            SetUpdateProcedureName("PKG_SGA_TELEFONO.PRC_ACT_TELEFONO_COMPLETO");
            SetDeleteProcedureName("PKG_SGA_TELEFONO.PRC_ELI_TELEFONO_COMPLETO");

            RegisterQuery<OrganizacionApoyoTelefono>("PKG_SGA_TELEFONO.PRC_OBT_TEL_ENTE_ORG");

            RegisterQuery<SingleCriteria<OrganizacionApoyoTelefonoList, int>>("PKG_SGA_ESTUDIANTE_TELEFONO.PRC_OBT_ESTUDIANTE_TELEFONOS");
        }

        /// <summary>
        /// Sends the parent id held in the SingleCriteria as en_padre_id to the list procedure.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<OrganizacionApoyoTelefonoList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        /// <summary>
        /// CodigoLocal is the only string here. The other columns come back from GetValue as
        /// objects and go through Convert.ToInt32, so each must convert to int.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoTelefono obj)
        {
            obj.IdEnteDir = Convert.ToInt32(sdr.GetValue("det_id"));
            obj.Operadora = Convert.ToInt32(sdr.GetValue("tel_operadora"));
            obj.CodigoPais = Convert.ToInt32(sdr.GetValue("tel_codigo_pais"));
            obj.CodigoLocal = sdr.GetString("tel_codigo_local");
            obj.Numero = Convert.ToInt32(sdr.GetValue("tel_numero_usuario"));
            obj.TelefonoTipo = Convert.ToInt32(sdr.GetValue("tel_tipo"));
            obj.NumeroExtension = Convert.ToInt32(sdr.GetValue("tel_extension"));
        }

        /// <summary>
        /// Binds five values. Unlike the address-phone DAO it adds no organization id, and like it,
        /// it sends no extension.
        /// </summary>
        private void CommonSaveParameters(OrganizacionApoyoTelefono obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_operadora", obj.Operadora);
            _db.AddParameterWithValue(comando, "en_codigo_pais", obj.CodigoPais);
            _db.AddParameterWithValue(comando, "en_codigo_local", obj.CodigoLocal);
            _db.AddParameterWithValue(comando, "en_numero_usuario", obj.Numero);
            _db.AddParameterWithValue(comando, "en_tipo", obj.TelefonoTipo);
        }

        /// <summary>
        /// The summary keeps display values. Numero stays a string, and Operadora and TipoTelefono
        /// hold the names from operadora_nombre and tipo instead of the int ids the editable
        /// overload reads. Their guids are loaded alongside.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoTelefonoInfo obj)
        {
            obj.CodigoArea = sdr.GetString("tel_codigo_local");
            obj.CodigoPais = Convert.ToInt32(sdr.GetValue("tel_codigo_pais"));
            obj.Extension = Convert.ToInt32(sdr.GetValue("tel_extension"));
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("tel_guid"));
            obj.Numero = sdr.GetString("tel_numero_usuario");
            obj.Operadora = sdr.GetString("operadora_nombre");
            obj.OperadoraGuid = UtilConvert.StringToGuid(sdr.GetString("operadora_guid"));
            obj.TipoTelefono = sdr.GetString("tipo");
            obj.TipoTelefonoGuid = UtilConvert.StringToGuid(sdr.GetString("tipo_guid"));

        }
    }
}
