/*
 * Asks the security database whether a role is allowed a given action on a given functionality.
 * AddCriteriaParameters sends the three Guids as strings plus an Int32 output parameter, and
 * PRC_VRF_FUN_ROL_ACC writes its answer into that parameter. LoadFields then reads the answer back
 * into the command object's result flag.
 */
using System;
using System.Data;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Objeto de acceso a datos para la entidad ExistePermisoRolFunAccCmd
  /// </summary>
  public class ExistePermisoRolFunAccDao : GenericDaoBase
  {
    public ExistePermisoRolFunAccDao()
      : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      #region "Configuración de procedimiento e identificador de parametros"

      RegisterQuery<ExistePermisoRolFunAccCmd>("PKG_SEG_PERMISO.PRC_VRF_FUN_ROL_ACC");
      #endregion
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    protected void AddCriteriaParameters(ExistePermisoRolFunAccCmd obj, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_rol_guid", UtilConvert.GuidToString(obj.rolGuid));
      _db.AddParameterWithValue(comando, "ec_func_guid", UtilConvert.GuidToString(obj.funcionalidadGuid));
      _db.AddParameterWithValue(comando, "ec_acc_guid", UtilConvert.GuidToString(obj.accionGuid));
      // Declared here so the procedure has somewhere to write its answer; LoadFields reads it back
      // under the same name after execution.
      _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
    }

    #endregion

    #region "Obtencion de valores de parámetros de salida"

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    protected void LoadFields(IDbCommand comando, ExistePermisoRolFunAccCmd item)
    {
      int parseResult = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado"));
      // Any positive number counts as permitted: 1 or 3 gives true, while 0 or -1 gives false.
      item._result = parseResult > 0 ? true : false;
    }

    #endregion
  }
}
