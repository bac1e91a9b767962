/*
 * Handles roles in the security database through PKG_SEG_ROL. Insert, update and delete procedures
 * are set for the editable Rol, and several criteria types share procedures: three are bound to
 * PRC_LIST_ROLES and three to PRC_OBT_ROL. For each criterion, the matching AddCriteriaParameters
 * overload fills the command, and two LoadFields overloads map a row onto Rol or RolInfo from the
 * same columns. On insert, CommonSaveParameters and AddInsertParameters build the command, and
 * PostInsert copies back the Guid that the procedure returns.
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
  /// Objeto de acceso a datos para la entidad Rol
  /// </summary>
  public class RolDao : GenericDaoBase
  {
    /// <summary>
    /// The base always receives the database registered as SyllabusSecurity in the service locator.
    /// </summary>
    public RolDao(IDatabase db)
        : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      #region "Configuración de procedimiento e identificador de parametros"
      SetParameterPrefix("rol_");

      SetAddProcedureName("PKG_SEG_ROL.PRC_INS_ROL");
      SetUpdateProcedureName("PKG_SEG_ROL.PRC_ACT_ROL");
      SetDeleteProcedureName("PKG_SEG_ROL.PRC_ELI_ROL");

      RegisterQuery("PKG_SEG_ROL.PRC_LIST_ROLES");

      RegisterQuery<SingleCriteria<RolList, int>>("PKG_SEG_ROL.PRC_LIST_ROLES");

      // The listing procedure is shared by three callers: one with no criterion, one with only
      // en_id, and one with code, name and system filters, so it has to accept each of these
      // parameter sets.
      RegisterQuery<RolCriteria>("PKG_SEG_ROL.PRC_LIST_ROLES");
      RegisterQuery<Rol>("PKG_SEG_ROL.PRC_OBT_ROL");
      RegisterQuery<SingleCriteria<Rol, Guid>>("PKG_SEG_ROL.PRC_OBT_ROL");
      RegisterQuery<SingleCriteria<RolInfo, Guid>>("PKG_SEG_ROL.PRC_OBT_ROL");
      #endregion
    }

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(SafeDataReader sdr, Rol entidad)
    {
      entidad.Codigo = sdr.GetString("rol_codigo");
      entidad.Nombre = sdr.GetString("rol_nombre");
      entidad.Descripcion = sdr.GetString("rol_descripcion");
      entidad.SistemaId = Convert.ToInt32(sdr.GetValue("sis_id"));
      // Flags are stored as strings and decoded with UtilConvert.ToBool, while
      // CommonSaveParameters encodes them with UtilConvert.ToString, so both sides must use the
      // same pair.
      entidad.Activo = UtilConvert.ToBool(sdr.GetString("rol_activo"));
      entidad.PuedeEliminar = UtilConvert.ToBool(sdr.GetString("rol_eliminacion"));
      entidad.Guid = UtilConvert.StringToGuid(sdr.GetString("rol_guid"));
      entidad.SistemaGuid = UtilConvert.StringToGuid(sdr.GetString("sis_guid"));
    }

		#region "Agregar parámetros"

		/// <summary>
		/// Agrega los parámetros de entrada del objeto a ser invocado
		/// </summary>
		private void CommonSaveParameters(Rol obj, IDbCommand comando)
		{
			_db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
			_db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
			_db.AddParameterWithValue(comando, "ec_activo", UtilConvert.ToString(obj.Activo));
			// PuedeEliminar is sent as ec_eliminado and read back from the rol_eliminacion column.
			_db.AddParameterWithValue(comando, "ec_eliminado", UtilConvert.ToString(obj.PuedeEliminar));
			_db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
			_db.AddParameterWithValue(comando, "en_sistema", obj.SistemaId);
		}

		/// <summary>
		/// Agrega parámetros para procedimiento de insersion
		/// </summary>
		private void AddInsertParameters(Rol obj, IDbCommand comando)
		{
			// A 32-character string output filled by the insert procedure, which PostInsert reads
			// under the same name.
			_db.AddParameter(comando, "sc_guid", DbType.String, ParameterDirection.Output,32);
		}

		protected void PostInsert(Rol obj, IDbCommand comando)
		{
			// Only meaningful after the insert has run, because sc_guid is the output parameter
			// declared in AddInsertParameters.
			obj.Guid = UtilConvert.StringToGuid(_db.GetOutputParameterValue(comando, "sc_guid").ToString());
		}

		/// <summary>
		/// Agrega los parámetros de entrada del objeto a ser invocado
		/// </summary>
		protected void AddCriteriaParameters(RolCriteria criteria, IDbCommand comando)
		{
		  _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
      _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
      _db.AddParameterWithValue(comando, "en_sistema", criteria.SistemaId);
		}

		/// <summary>
		/// Agrega los parámetros de entrada del objeto a ser invocado
		/// </summary>
		protected void AddCriteriaParameters(SingleCriteria<RolList, int> criteria, IDbCommand comando)
		{
		  _db.AddParameterWithValue(comando, "en_id", criteria.Value);
		}

		/// <summary>
		/// Agrega los parámetros de entrada del objeto a ser invocado
		/// </summary>
		protected void AddCriteriaParameters(SingleCriteria<Rol, Guid> criteria, IDbCommand comando)
		{
		  // The Guid criteria for Rol and RolInfo both send the key as text under ec_guid to
		  // PRC_OBT_ROL.
		  _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
		}

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    protected void AddCriteriaParameters(SingleCriteria<RolInfo, Guid> criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
    }
		#endregion


    private void LoadFields(SafeDataReader sdr, RolInfo obj)
    {
      obj.SistemaId = Convert.ToInt32(sdr.GetValue("sis_id"));
      obj.Codigo = sdr.GetString("rol_codigo");
      obj.Nombre = sdr.GetString("rol_nombre");
      obj.Descripcion = sdr.GetString("rol_descripcion");
      obj.Activo = UtilConvert.ToBool(sdr.GetString("rol_activo"));
      obj.PuedeEliminar = UtilConvert.ToBool(sdr.GetString("rol_eliminacion"));
      obj.Guid = UtilConvert.StringToGuid(sdr.GetString("rol_guid"));
      obj.SistemaGuid = UtilConvert.StringToGuid(sdr.GetString("sis_guid"));
    }
  
  }
}
