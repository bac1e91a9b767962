/*
 * Reads and writes the addresses of a supporting organization through the PKG_SGA_DIRECCION
 * procedures. The constructor sets the insert, update and delete procedures and registers one
 * fetch for a single OrganizacionApoyoDireccion. A second fetch, keyed by an int in
 * SingleCriteria, returns the addresses of a parent record. AddCriteriaParameters binds that
 * parent id, and CommonSaveParameters binds the editable address for a save. The two LoadFields
 * overloads map a row into the editable address or into the richer read-only summary.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class OrganizacionApoyoDireccionDao : GenericDaoBase
    {
        public OrganizacionApoyoDireccionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("dir_");

            SetAddProcedureName("PKG_SGA_DIRECCION.PRC_INS_DIRECCION_COMPLETA");
            SetUpdateProcedureName("PKG_SGA_DIRECCION.PRC_ACT_DIRECCION_COMPLETA");
            SetDeleteProcedureName("PKG_SGA_DIRECCION.PRC_ELI_DIRECCION_COMPLETA");

            RegisterQuery<OrganizacionApoyoDireccion>("PKG_SGA_DIRECCION.PRC_OBT_DIR_ENTE_ORG");
            RegisterQuery<SingleCriteria<OrganizacionApoyoDireccionList, int>>("PKG_SGA_DIRECCION.PRC_OBT_DIRECCIONES_ENTE");
        }

        /// <summary>
        /// The SingleCriteria value is the id of the owning record, sent as en_padre_id to
        /// PRC_OBT_DIRECCIONES_ENTE.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<OrganizacionApoyoDireccionList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        /// <summary>
        /// IdDirEnte is taken from det_id rather than a dir_ column. CalleTransversal is filled
        /// from dir_calle_secundaria, the same column the summary overload loads into
        /// CalleSecundaria.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoDireccion obj)
        {
            obj.TipoDireccionId = Convert.ToInt32(sdr.GetValue("dir_tipo_id"));
            obj.IdDirEnte = Convert.ToInt32(sdr.GetValue("det_id"));
            obj.CallePrincipal = sdr.GetString("dir_calle_principal");
            obj.Numero = sdr.GetString("dir_numero");
            obj.CalleTransversal = sdr.GetString("dir_calle_secundaria");
            obj.Referencia = sdr.GetString("dir_referencia");
        }

        /// <summary>
        /// Sends only type, both streets, reference and number. The location guids and Barrio that
        /// the summary reads are not part of the save parameters.
        /// </summary>
        private void CommonSaveParameters(OrganizacionApoyoDireccion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo_id", obj.TipoDireccionId);
            _db.AddParameterWithValue(comando, "ec_calle_principal", obj.CallePrincipal);
            _db.AddParameterWithValue(comando, "ec_calle_secundaria", obj.CalleTransversal);
            _db.AddParameterWithValue(comando, "ec_referencia", obj.Referencia);
            _db.AddParameterWithValue(comando, "ec_numero", obj.Numero);
        }

        /// <summary>
        /// Each *_guid column is read as a string through GetString and turned into a Guid by
        /// UtilConvert.StringToGuid. Names and guids for type, canton, country and zone come back
        /// in the same row as the address fields, while parish and province arrive only as guids.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoDireccionInfo obj)
        {
            obj.CallePrincipal = sdr.GetString("dir_calle_principal");
            obj.CalleSecundaria = sdr.GetString("dir_calle_secundaria");
            obj.Numero = sdr.GetString("dir_numero");
            obj.TipoDireccionNombre = sdr.GetString("tipodireccion_nombre");
            obj.TipoDireccionId = Convert.ToInt32(sdr.GetValue("dir_tipo_id"));
            obj.TipoDireccionGuid = UtilConvert.StringToGuid(sdr.GetString("tipodireccion_guid"));
            obj.Referencia = sdr.GetString("dir_referencia");
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("det_guid"));
            obj.CantonGuid = UtilConvert.StringToGuid(sdr.GetString("canton_guid"));
            obj.Canton = sdr.GetString("canton_nombre");
            obj.PaisGuid = UtilConvert.StringToGuid(sdr.GetString("pais_guid"));
            obj.Pais = sdr.GetString("pais_nombre");
            obj.ParroquiaGuid = UtilConvert.StringToGuid(sdr.GetString("parroquia_guid"));
            obj.ProvinciaGuid = UtilConvert.StringToGuid(sdr.GetString("provincia_guid"));
            obj.ZonaResidenciaGuid = UtilConvert.StringToGuid(sdr.GetString("zona_guid"));
            obj.ZonaResidencia = sdr.GetString("zona_nombre");
            obj.Barrio = sdr.GetString("dir_barrio");

        }
    }
}
