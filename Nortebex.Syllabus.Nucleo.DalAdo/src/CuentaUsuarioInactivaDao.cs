using System;
using System.Data;

using Csla.Data;

using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad CuentaUsuarioInactivaCmd
  /// </summary>
  public class CuentaUsuarioInactivaDao : GenericDaoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="db">Base de datos: SyllabusSecurity</param>
    public CuentaUsuarioInactivaDao(IDatabase db)
      : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      // Always queries the "SyllabusSecurity" database from the service locator, whatever database
      // is passed in.
      RegisterQuery<CuentaUsuarioInactivaCmd>("PKG_SEG_SESION.PRC_OBT_CUENTA_INACTIVA");
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    protected void AddCriteriaParameters(CuentaUsuarioInactivaCmd obj, IDbCommand comando)
    {
      // The account is identified by login and system code together. The same login can therefore
      // have a different status in each system.
      _db.AddParameterWithValue(comando, "ec_login", obj.NombreUsuario);
      _db.AddParameterWithValue(comando, "ec_sistema", obj.CodigoSistema);
      // Output-only flag that the procedure fills. It is read back in LoadFields after execution.
      _db.AddParameter(comando, "sn_cuenta_inactiva", DbType.Int32, ParameterDirection.Output);
    }

    #endregion

    #region "Obtencion de valores de parámetros de salida"

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(IDbCommand comando, CuentaUsuarioInactivaCmd item)
    {
      // Convert.ToInt32 throws if the procedure leaves the flag as DBNull.
      int parseResult = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_cuenta_inactiva"));
      // Any positive flag marks the account as inactive. For example, 1 gives true and 0 gives
      // false.
      item._result = parseResult > 0 ? true : false;
    }

    #endregion
  }
}
