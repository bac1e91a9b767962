using System.Text;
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
  /// Objeto de acceso a datos para la entidad OrganizacionInterna
  /// </summary>
  public class OrganizacionInternaDao : GenericDaoBase
  {
    public OrganizacionInternaDao(IDatabase db)
        : base(db)
    {
      #region "Configuración de procedimiento e identificador de parametros"

      // "ori_" is the column prefix this entity's parameters and columns are named with.
      SetParameterPrefix("ori_");

      // Registered without a criteria type, so it serves the unfiltered fetch of internal
      // organizations.
      RegisterQuery("PKG_SGA_ORGANIZACION_INTERNA.PRC_OBT_ORGANIZACION_INTERNAS");
      #endregion
    }

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(SafeDataReader sdr, OrganizacionInternaInfo obj)
    {
      // Only the name is mapped. Any other column the procedure returns is ignored.
      obj.Nombre = sdr.GetString("ori_nombre");
    }
  }
}
