using System;
using System.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad UserBlockedCmd
  /// </summary>
  public class UserBlockedDao : GenericDaoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public UserBlockedDao()
      : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      RegisterQuery<UserBlockedCmd>("PKG_SEG_CTA_SIS.PRC_OBT_CTA_SIS_BLOQUEADA");
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    protected void AddCriteriaParameters(UserBlockedCmd obj, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_login", obj.NombreUsuario);
      _db.AddParameterWithValue(comando, "ec_sistema", obj.CodigoSistema);
      _db.AddParameter(comando, "sn_bloqueada", DbType.Int32, ParameterDirection.Output);
    }

    #endregion

    #region "Obtencion de valores de parámetros de salida"

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(IDbCommand comando, UserBlockedCmd item)
    {
      item._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_bloqueada")) > 0;
    }

    #endregion
  }
}
