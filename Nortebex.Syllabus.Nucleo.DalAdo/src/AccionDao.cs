/*
 * Configures the shared data-access base to read security actions from the PKG_SEG_ACCION
 * procedures. The constructor binds a listing procedure and one lookup procedure, which can be
 * reached through the entity type, a Guid criterion or an int criterion. The AddCriteriaParameters
 * overloads supply the lookup key for the command, and LoadFields copies each result row onto an
 * AccionInfo.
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
  /// Objeto de acceso a datos para la entidad AccionInfo
  /// </summary>
  public class AccionDao : GenericDaoBase
  {
    /// <summary>
    /// The base always receives the database registered under the name SyllabusSecurity in the
    /// service locator.
    /// </summary>
    public AccionDao(IDatabase db)
        : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      #region "Configuración de procedimiento e identificador de parametros"

      SetParameterPrefix("acc_");
      RegisterQuery("PKG_SEG_ACCION.PRC_LIST_ACCION");
      RegisterQuery<AccionInfo>("PKG_SEG_ACCION.PRC_OBT_ACCION");
      // Three keys lead to the same lookup procedure: the entity type, a Guid criterion and an int
      // criterion.
      RegisterQuery<SingleCriteria<AccionInfo, Guid>>("PKG_SEG_ACCION.PRC_OBT_ACCION");
      RegisterQuery<SingleCriteria<AccionInfo, int>>("PKG_SEG_ACCION.PRC_OBT_ACCION");
      #endregion
    }

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(SafeDataReader sdr, AccionInfo item)
    {
      item.Nombre = sdr.GetString("acc_nombre");
      item.Codigo = sdr.GetString("acc_codigo");
      // The Guid arrives as a string column and is rebuilt here, while the Guid criterion overload
      // turns a Guid back into a string with GuidToString for the same procedure.
      item.Guid = UtilConvert.StringToGuid(sdr.GetString("acc_guid"));
    }

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    protected void AddCriteriaParameters(SingleCriteria<AccionInfo, Guid> criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
    }

    protected void AddCriteriaParameters(SingleCriteria<AccionInfo, int> criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "en_id", criteria.Value);
    }
  }
}
