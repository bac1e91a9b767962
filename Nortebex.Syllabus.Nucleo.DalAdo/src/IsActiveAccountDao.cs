using System;
using System.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad IsActiveAccountCmd
  /// </summary>
  public class IsActiveAccountDao : GenericDaoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public IsActiveAccountDao()
      : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      RegisterQuery<IsActiveAccountCmd>("PKG_SEG_CUENTA.PRC_OBT_CUENTA_ACTIVA");
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    protected void AddCriteriaParameters(IsActiveAccountCmd obj, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_login", obj.Username);
      _db.AddParameter(comando, "sn_activa", DbType.Int32, ParameterDirection.Output);
    }

    #endregion

    #region "Obtencion de valores de parámetros de salida"

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(IDbCommand comando, IsActiveAccountCmd item)
    {
      item.Result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_activa")) > 0;
    }

    #endregion
  }
}
