/*
 * Stores and reads a person's employment history entries through insert, update, delete and get
 * procedures registered in the constructor. CommonSaveParameters writes each field under a
 * parameter name made of an en_, ec_ or ef_ prefix and the inl_ column name. LoadFields reads the
 * same fields back from those inl_ columns, so both methods must change together when a field is
 * added or renamed.
 */
using System;
using System.Data;
using System.Data.Common;
using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;

using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class PersonaInformacionLaboralDao : GenericDaoBase
    {
        public PersonaInformacionLaboralDao(IDatabase db)
            : base(db)
        {

            SetParameterPrefix("inl_");

            SetAddProcedureName("PKG_SGA_INFORMACION_LABORAL.PRC_INS_INFORMACION_LABORAL");
            SetUpdateProcedureName("PKG_SGA_INFORMACION_LABORAL.PRC_ACT_INFORMACION_LABORAL");
            SetDeleteProcedureName("PKG_SGA_INFORMACION_LABORAL.PRC_ELI_INFORMACION_LABORAL");

            RegisterQuery<PersonaInformacionLaboral>("PKG_SGA_INFORMACION_LABORAL.PRC_OBT_INFORMACION_LABORALS");
        }



        #region LoadFields


        private void LoadFields(SafeDataReader sdr, PersonaInformacionLaboral obj)
        {

            obj.TipoEmpleoId = Convert.ToInt32(sdr.GetValue("inl_tipo_empleo"));
            obj.NombreEmpresa = sdr.GetString("inl_nombre_empresa");
            obj.Cargo = sdr.GetString("inl_cargo");
            obj.PersonaReferencia = sdr.GetString("inl_persona_referencia");
            // The phone is read through Convert.ToString, so a numeric column comes back as text.
            obj.TelefonoPersona = Convert.ToString(sdr.GetValue("inl_telefono"));
            // An extension of 0 leaves ExtensionTelefonoPersona untouched, keeping whatever value
            // the object already had. For example, 45 is copied but 0 is skipped.
            int extension = Convert.ToInt32(sdr.GetValue("inl_extension"));
            if (extension != 0)
                obj.ExtensionTelefonoPersona = Convert.ToInt32(sdr.GetValue("inl_extension"));
            // Only an exact "S" marks the current job, and CommonSaveParameters writes "S" or "N"
            // back.
            obj.TrabajoActual = sdr.GetString("inl_trabajo_actual") == "S";
            // Convert.ToDateTime throws on DBNull, so both dates must be present in every row
            // read.
            obj.FechaInicio = Convert.ToDateTime(sdr.GetValue("inl_fecha_inicio"));
            obj.FechaFin = Convert.ToDateTime(sdr.GetValue("inl_fecha_fin"));
            obj.JornadaLaboral = sdr.GetString("inl_jornada_laboral");
            obj.TipoEmpleo = sdr.GetString("inl_tipo_empleo_ingresado");
            obj.AnioLabores = Convert.ToInt32(sdr.GetValue("inl_anios_labor"));
            obj.IngresoMensual = Convert.ToDouble(sdr.GetValue("inl_ingreso_mensual"));
        }

        #endregion

        #region CommonSaveParameters 

        private void CommonSaveParameters(PersonaInformacionLaboral obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_inl_tipo_empleo", obj.TipoEmpleoId);
            _db.AddParameterWithValue(comando, "ec_inl_nombre_empresa", obj.NombreEmpresa);
            _db.AddParameterWithValue(comando, "ec_inl_cargo", obj.Cargo);
            _db.AddParameterWithValue(comando, "ec_inl_persona_referencia", obj.PersonaReferencia);
            _db.AddParameterWithValue(comando, "en_inl_telefono", obj.TelefonoPersona);
            // The extension is sent as the object holds it, including any earlier value kept when
            // LoadFields skipped a zero.
            _db.AddParameterWithValue(comando, "en_inl_extension", obj.ExtensionTelefonoPersona);
            // The boolean becomes "S" or "N", matching the "S" test in LoadFields.
            _db.AddParameterWithValue(comando, "ec_inl_trabajo_actual", obj.TrabajoActual ? "S" : "N");
            _db.AddParameterWithValue(comando, "ef_inl_fecha_inicio", obj.FechaInicio);
            _db.AddParameterWithValue(comando, "ef_inl_fecha_fin", obj.FechaFin);
            _db.AddParameterWithValue(comando, "ec_inl_jornada_laboral", obj.JornadaLaboral);
            _db.AddParameterWithValue(comando, "ec_inl_tipo_empleo_ingresado", obj.TipoEmpleo);
            _db.AddParameterWithValue(comando, "en_inl_anios_labor", obj.AnioLabores);
            _db.AddParameterWithValue(comando, "en_inl_ingreso_mensual", obj.IngresoMensual);

        }



        #endregion
    }

}
