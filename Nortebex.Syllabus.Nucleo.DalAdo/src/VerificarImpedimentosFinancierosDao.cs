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
  /// Objeto de acceso a datos para la entidad VerificarImpedimentosFinancierosCmd
  /// </summary>
  public class VerificarImpedimentosFinancierosDao : GenericDaoBase
  {
    /// <summary>
    /// Builds the financial-hold check against the database it is given. The command object carries
    /// both the input entity id and the boolean answer, so one instance is both the query and its
    /// result.
    /// </summary>
    public VerificarImpedimentosFinancierosDao(IDatabase db)
        : base(db)
    {
      #region "Configuración de procedimiento e identificador de parametros"

      // Parameter prefix used by the base class for this command's parameter naming.
      SetParameterPrefix("..._");

      RegisterQuery<VerificarImpedimentosFinancierosCmd>("PKG_SGA_IMPEDIMENTO.PRC_VRF_IMP_FINACIEROS");
      #endregion
    }

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    private void AddCriteriaParameters(VerificarImpedimentosFinancierosCmd criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "en_ent_id", criteria._EnteId);
      _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);

    }

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(IDbCommand comando, VerificarImpedimentosFinancierosCmd criteria)
    {
      int parseResult;
      // TryParse leaves parseResult at 0 when the text is not an integer. A DBNull output turns
      // into an empty string and so reads as "no hold" instead of throwing.
      int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out parseResult);
      // Any positive value counts as a hold. For example, 2 gives true, while 0 or a negative
      // value gives false.
      criteria._result = parseResult > 0;
    }
  }
}
