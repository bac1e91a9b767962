using System;
using System.Data;

using Csla.Data;

using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo.Seguridad
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad CuentaSistemaExisteCmd
  /// </summary>
  public class CuentaSistemaExisteDao : GenericDaoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="db">Base de datos: SyllabusSecurity</param>
    public CuentaSistemaExisteDao(IDatabase db)
      : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      // Counts the accounts for a login in a system. The count is reduced to a yes/no answer
      // below.
      RegisterQuery<CuentaSistemaExisteCmd>("PKG_SEG_CTA_SIS.PRC_OBT_CTA_SIS_CANT");
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    private void AddCriteriaParameters(CuentaSistemaExisteCmd criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_login", criteria.Login);
      _db.AddParameterWithValue(comando, "ec_sis_codigo", criteria.SistemaCodigo);
      // Output-only count that the procedure fills.
      _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
    }

    #endregion

    #region "Obtencion de valores de parámetros de salida"

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(IDbCommand comando, CuentaSistemaExisteCmd criteria)
    {
      int parseResult;
      // A DBNull or non-numeric count parses to 0 instead of throwing.
      int.TryParse(_db.GetOutputParameterValue(comando, "sn_cantidad").ToString(), out parseResult);
      // One or more accounts means it exists. For example, 2 gives true and 0 gives false.
      criteria._result = parseResult > 0 ? true : false;
    }

    #endregion
  }
}
