/*
 * Persists phone numbers that hang off an organization's address, using the same PKG_SGA_TELEFONO
 * insert, update and delete procedures as the organization-level phone DAO. It registers one fetch
 * procedure for OrganizacionApoyoDireccionTelefono and loads a row into that type. For a save it
 * binds the phone's values plus the organization id reached through the phone's parent address.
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

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class OrganizacionApoyoDireccionTelefonoDao : GenericDaoBase
    {
        public OrganizacionApoyoDireccionTelefonoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("tel_");


            SetAddProcedureName("PKG_SGA_TELEFONO.PRC_INS_TELEFONO_COMPLETO");
            SetUpdateProcedureName("PKG_SGA_TELEFONO.PRC_ACT_TELEFONO_COMPLETO");
            SetDeleteProcedureName("PKG_SGA_TELEFONO.PRC_ELI_TELEFONO_COMPLETO");

            RegisterQuery<OrganizacionApoyoDireccionTelefono>("PKG_SGA_TELEFONO.PRC_OBT_TEL_ENTE_DIR");
        }

        /// <summary>
        /// NumeroExtension is read from tel_extension, but CommonSaveParameters sends no extension
        /// value.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoDireccionTelefono item)
        {
            item.IdEnteDir = Convert.ToInt32(sdr.GetValue("det_id"));
            item.Operadora = Convert.ToInt32(sdr.GetValue("tel_operadora"));
            item.CodigoPais = Convert.ToInt32(sdr.GetValue("tel_codigo_pais"));
            item.CodigoLocal = sdr.GetString("tel_codigo_local");
            item.Numero = Convert.ToInt32(sdr.GetValue("tel_numero_usuario"));
            item.TelefonoTipo = Convert.ToInt32(sdr.GetValue("tel_tipo"));
            item.NumeroExtension = Convert.ToInt32(sdr.GetValue("tel_extension"));
        }

        private void CommonSaveParameters(OrganizacionApoyoDireccionTelefono obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_operadora", obj.Operadora);
            _db.AddParameterWithValue(comando, "en_codigo_pais", obj.CodigoPais);
            _db.AddParameterWithValue(comando, "en_codigo_local", obj.CodigoLocal);
            _db.AddParameterWithValue(comando, "en_numero_usuario", obj.Numero);
            _db.AddParameterWithValue(comando, "en_tipo", obj.TelefonoTipo);

            // Walks from the phone to its parent address and from there to the organization to get
            // the int id sent as en_org_id. If GetParentDireccion() returns null, this chained
            // call throws a NullReferenceException.
            int padreId = obj.GetParentDireccion().GetParentOrganizacionApoyo();
            _db.AddParameterWithValue(comando, "en_org_id", padreId);
        }

        private void AddInsertParameters(OrganizacionApoyoDireccionTelefono obj, IDbCommand comando)
        {
            
        }

    }
}
