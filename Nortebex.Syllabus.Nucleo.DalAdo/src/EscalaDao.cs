using System.Data;
using System.Text;

using Nortebex.Syllabus.Framework.Dal;

using Nortebex.Syllabus.Infraestructure.DalAdo;

using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;
using Csla.Data;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad Escala
  /// </summary>
  public class EscalaDao : GenericDaoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="db">Base de datos</param>
    public EscalaDao(IDatabase db)
      : base(db)
    {
      SetParameterPrefix("esc_");

      SetAddProcedureName("Constantes.PRC_INS_...");
      SetUpdateProcedureName("Constantes.PRC_ACT_...");
      SetDeleteProcedureName("Constantes.PRC_ELI_...");

      // The list of scales is registered without criteria, so all scales are returned.
      RegisterQuery("PKG_SGA_ESCALA.PRC_LIST_ESCALAS");
    }

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(SafeDataReader sdr, ItemInfo item)
    {
      // Each scale fills a generic ItemInfo with only its name.
      item.Nombre = sdr.GetString("esc_nombre");
    }
  }
}
