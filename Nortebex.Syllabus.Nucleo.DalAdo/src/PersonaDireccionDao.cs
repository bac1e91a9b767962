/*
 * Stores and reads a person's addresses. The constructor binds insert, update, delete and
 * single-read procedures for PersonaDireccion, and a list query keyed by an integer parent id.
 * Editable rows carry numeric ids for country, province, canton, parish and residence zone
 * alongside their display names. PersonaDireccionInfo rows carry Guids and names for those places
 * instead. On save, CommonSaveParameters turns any non-positive location id into a null parameter
 * and always sends null for building, floor, apartment and office.
 */
using System;
using System.Text;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Nucleo.BL;
using Csla;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class PersonaDireccionDao : GenericDaoBase
    {
        public PersonaDireccionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("det_");

            SetAddProcedureName("PKG_SGA_ESTUDIANTE_DIRECCION.PRC_INS_ESTUDIANTE_DIRECCION");
            SetUpdateProcedureName("PKG_SGA_ESTUDIANTE_DIRECCION.PRC_ACT_ESTUDIANTE_DIRECCION");
            SetDeleteProcedureName("PKG_SGA_ESTUDIANTE_DIRECCION.PRC_ELI_ESTUDIANTE_DIRECCION");

            RegisterQuery<PersonaDireccion>("PKG_SGA_ESTUDIANTE_DIRECCION.PRC_OBT_ESTUDIANTE_DIRECCIONS");
            // The list query sits in a different package from the write procedures and receives
            // the parent id from AddCriteriaParameters at the end of this class.
            RegisterQuery<SingleCriteria<PersonaDireccionList, int>>("PKG_SGA_DIRECCION.PRC_OBT_DIRECCIONES_ENTE");
        }
        #region LoadFields

        private void LoadFields(SafeDataReader sdr, PersonaDireccion obj)
        {
            // Each id column goes through Convert.ToInt32, so the provider's numeric type does not
            // matter; for example, a decimal 17 becomes 17.
            obj.Tipo = Convert.ToInt32(sdr.GetValue("dir_tipo_id"));
            obj.PaisId = Convert.ToInt32(sdr.GetValue("dir_pais_id"));
            obj.ProvinciaId = Convert.ToInt32(sdr.GetValue("dir_provincia_id"));
            obj.CantonId = Convert.ToInt32(sdr.GetValue("dir_canton_id"));
            obj.ParroquiaId = Convert.ToInt32(sdr.GetValue("dir_parroquia_id"));
            obj.ZonaResidenciaId = Convert.ToInt32(sdr.GetValue("dir_zona"));

            // Text columns use SafeDataReader.GetString, which gives an empty string for a
            // database null. dir_calle_secundaria fills CalleTransversal here but CalleSecundaria
            // in the Info overload.
            obj.CallePrincipal = sdr.GetString("dir_calle_principal");
            obj.CalleTransversal = sdr.GetString("dir_calle_secundaria");
            obj.Barrio = sdr.GetString("dir_barrio");
            obj.Referencia = sdr.GetString("dir_referencia");
            obj.NumeroCasa = sdr.GetString("dir_numero");
            obj.PaisNombre = sdr.GetString("pais_nombre");
            obj.ProvinciaNombre = sdr.GetString("provincia_nombre");
            obj.CantonNombre = sdr.GetString("canton_nombre");
            obj.ParroquiaNombre = sdr.GetString("parroquia_nombre");
            obj.ZonaNombre = sdr.GetString("zona_nombre");
        }

        /// <summary>
        /// In this read-only projection, the location parts are identified by Guid and name; only
        /// the address type keeps a numeric id.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, PersonaDireccionInfo obj)
        {
            obj.CallePrincipal = sdr.GetString("dir_calle_principal");
            obj.CalleSecundaria = sdr.GetString("dir_calle_secundaria");
            obj.NumeroCasa = sdr.GetString("dir_numero");
            obj.TipoDireccionNombre = sdr.GetString("tipodireccion_nombre");
            obj.Referencia = sdr.GetString("dir_referencia");
            obj.TipoDireccionId = Convert.ToInt32(sdr.GetValue("dir_tipo_id"));
            // The record Guid comes from det_guid, matching the det_ prefix set in the
            // constructor, whereas the data columns use dir_.
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("det_guid"));
            obj.CantonGuid = UtilConvert.StringToGuid(sdr.GetString("canton_guid"));
            obj.Canton = sdr.GetString("canton_nombre");
            obj.PaisGuid = UtilConvert.StringToGuid(sdr.GetString("pais_guid"));
            obj.Pais = sdr.GetString("pais_nombre");
            obj.ParroquiaGuid = UtilConvert.StringToGuid(sdr.GetString("parroquia_guid"));
            obj.Parroquia = sdr.GetString("parroquia_nombre");
            obj.ProvinciaGuid = UtilConvert.StringToGuid(sdr.GetString("provincia_guid"));
            obj.Provincia = sdr.GetString("provincia_nombre");
            obj.ZonaResidenciaGuid = UtilConvert.StringToGuid(sdr.GetString("zona_guid"));
            obj.ZonaResidencia = sdr.GetString("zona_nombre");
            obj.TipoDireccionGuid = UtilConvert.StringToGuid(sdr.GetString("tipodireccion_guid"));
            obj.TipoDireccionNombre = sdr.GetString("tipodireccion_nombre");
            obj.Barrio = sdr.GetString("dir_barrio");
        }
        #endregion

        #region AddParameter
        private void CommonSaveParameters(PersonaDireccion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_dir_tipo_id", obj.Tipo);
            // A location id of zero or less means no selection and is sent as null rather than 0;
            // for example, PaisId 0 sends null and PaisId 5 sends 5.
            if (obj.PaisId > 0)
            {
                _db.AddParameterWithValue(comando, "en_dir_pais_id", obj.PaisId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_dir_pais_id", null);
            }
            // The same rule repeats for province, canton, parish and zone. Each is checked on its
            // own, so a country can be sent while the province is null.
            if (obj.ProvinciaId > 0)
            {
                _db.AddParameterWithValue(comando, "en_dir_provincia_id", obj.ProvinciaId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_dir_provincia_id", null);
            }
            if (obj.CantonId > 0)
            {
                _db.AddParameterWithValue(comando, "en_dir_canton_id", obj.CantonId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_dir_canton_id", null);
            }
            if (obj.ParroquiaId > 0)
            {
                _db.AddParameterWithValue(comando, "en_dir_parroquia_id", obj.ParroquiaId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_dir_parroquia_id", null);
            }
            if (obj.ZonaResidenciaId > 0)
            {
                _db.AddParameterWithValue(comando, "en_dir_zona", obj.ZonaResidenciaId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_dir_zona", null);
            }
            // Street, neighbourhood, reference and number are passed as they stand, without the
            // null substitution applied to the ids.
            _db.AddParameterWithValue(comando, "ec_dir_calle_principal", obj.CallePrincipal);
            _db.AddParameterWithValue(comando, "ec_dir_calle_secundaria", obj.CalleTransversal);
            _db.AddParameterWithValue(comando, "ec_dir_barrio", obj.Barrio);
            // Building, floor, apartment and office are always added with a null value; no
            // property of the object is read for them.
            _db.AddParameterWithValue(comando, "ec_dir_edificio", null);
            _db.AddParameterWithValue(comando, "en_dir_piso", null);
            _db.AddParameterWithValue(comando, "ec_dir_departamento", null);
            _db.AddParameterWithValue(comando, "ec_dir_oficina", null);
            _db.AddParameterWithValue(comando, "ec_dir_referencia", obj.Referencia);
            _db.AddParameterWithValue(comando, "ec_dir_numero", obj.NumeroCasa);
        }
        #endregion
        #region Crtieria

        /// <summary>
        /// Adds the integer parent id as en_padre_id for the list query registered with this
        /// criteria type.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<PersonaDireccionList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }
        #endregion

    }
}
