/*
 * Reads and saves a person's telephones through PKG_SGA_ESTUDIANTE_TELEFONO. Insert, update and
 * delete procedures are registered for the editable PersonaTelefono, and both the entity and a
 * list criterion holding the parent id are bound to the same listing procedure. One LoadFields
 * overload maps rows to PersonaTelefono with numeric operator and type ids, and the other maps
 * them to the read-only PersonaTelefonoInfo with names and Guids. CommonSaveParameters sends the
 * editable fields back.
 */
using System;
using System.Text;
using System.Data;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using CommonServiceLocator;
using Csla;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{ 
  /// <summary>
  /// Objeto de acceso a datos para la entidad PersonaTelefono
  /// </summary>
  public class PersonaTelefonoDao : GenericDaoBase
  {
    public PersonaTelefonoDao(IDatabase db)
        : base(db)
    {
      #region "Configuración de procedimiento e identificador de parametros"
      SetParameterPrefix("det_");

      SetAddProcedureName("PKG_SGA_ESTUDIANTE_TELEFONO.PRC_INS_ESTUDIANTE_TELEFONO");
      SetUpdateProcedureName("PKG_SGA_ESTUDIANTE_TELEFONO.PRC_ACT_ESTUDIANTE_TELEFONO");
      SetDeleteProcedureName("PKG_SGA_ESTUDIANTE_TELEFONO.PRC_ELI_ESTUDIANTE_TELEFONO");

      RegisterQuery<PersonaTelefono>("PKG_SGA_ESTUDIANTE_TELEFONO.PRC_OBT_ESTUDIANTE_TELEFONOS");

      RegisterQuery<SingleCriteria<PersonaTelefonoList, int>>("PKG_SGA_ESTUDIANTE_TELEFONO.PRC_OBT_ESTUDIANTE_TELEFONOS");
      #endregion
    }

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(SafeDataReader sdr, PersonaTelefono obj)
    {
      int parseResult = Convert.ToInt32(sdr.GetValue("tel_extension"));
      obj.Operadora = Convert.ToInt32(sdr.GetValue("tel_operadora"));
      obj.CodigoPais = sdr.GetString("tel_codigo_pais");
      obj.CodigoArea = sdr.GetString("tel_codigo_local");
      // Read through GetValue and ToString rather than GetString, so the column value is kept as
      // its text whatever its type.
      obj.Numero = sdr.GetValue("tel_numero_usuario").ToString();
      obj.Tipo = Convert.ToInt32(sdr.GetValue("tel_tipo"));
      // An extension of 0 is stored as no extension: 0 gives null, while 105 gives 105.
      obj.Extension = parseResult != 0 ? parseResult : null as int?; 
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    private void AddCriteriaParameters(SingleCriteria<PersonaTelefonoList, int> criteria, IDbCommand comando)
    {
      // The list criterion's value is sent as the parent id that the listing procedure filters on.
      _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
    }

    #endregion

    private void LoadFields(SafeDataReader sdr, PersonaTelefonoInfo obj)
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

    private void CommonSaveParameters(PersonaTelefono obj, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "en_tel_operadora", obj.Operadora);
      _db.AddParameterWithValue(comando, "ec_tel_codigo_pais", obj.CodigoPais);
      // The area code sent as en_tel_codigo_local is the same value that LoadFields reads from
      // tel_codigo_local.
      _db.AddParameterWithValue(comando, "en_tel_codigo_local", obj.CodigoArea);
      _db.AddParameterWithValue(comando, "ec_tel_numero_usuario", obj.Numero);
      _db.AddParameterWithValue(comando, "en_tel_tipo", obj.Tipo);
      // Extension is nullable here, matching LoadFields, which turns a stored 0 into null.
      _db.AddParameterWithValue(comando, "en_tel_extension", obj.Extension);
    }
  }
}
