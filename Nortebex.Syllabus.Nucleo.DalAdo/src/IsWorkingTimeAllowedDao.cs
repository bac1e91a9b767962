using System;
using System.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad IsWorkingTimeAllowedCmd
  /// </summary>
  public class IsWorkingTimeAllowedDao : GenericDaoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public IsWorkingTimeAllowedDao()
      : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      RegisterQuery<IsWorkingTimeAllowedCmd>("PKG_SEG_ROL.PRC_VRF_HORARIO_ROL");
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    protected void AddCriteriaParameters(IsWorkingTimeAllowedCmd obj, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_login", obj.Username);
      _db.AddParameterWithValue(comando, "en_rol_id", obj.RolId);
      _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
    }

    #endregion

    #region "Obtencion de valores de parámetros de salida"

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(IDbCommand comando, IsWorkingTimeAllowedCmd item)
    {
      item.Result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado")) > 0;
    }

    #endregion
  }
}
