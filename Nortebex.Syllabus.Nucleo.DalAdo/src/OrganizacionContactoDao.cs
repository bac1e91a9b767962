using System.Text;
using System.Data;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Objeto de acceso a datos para la entidad OrganizacionContacto
  /// </summary>
  public class OrganizacionContactoDao : GenericDaoBase
  {
    public OrganizacionContactoDao(IDatabase db)
        : base(db)
    {
      #region "Configuración de procedimiento e identificador de parametros"

      // "orc_" is the prefix for this entity, although the name read below comes from a "per_"
      // column.
      SetParameterPrefix("orc_");

      // Lookup procedure whose rows fill generic ItemInfo entries instead of a dedicated info
      // type.
      RegisterQuery("PKG_SGA_ORG_CONTACTO.PRC_OBT_ORG_CONTACTOS_LOOKUP");
      #endregion
    }

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(SafeDataReader sdr, ItemInfo item)
    {
      // The contact's display name is taken from the person table column "per_nombre".
      item.Nombre = sdr.GetString("per_nombre");
    }
  }
}
