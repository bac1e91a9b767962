/*
 * Loads the menu entries available to a user from the security database. Both a MenuItemCriteria
 * (entity id, role id, menu code) and a bare int id are bound to PRC_OBT_MENU_ITEMS_USU.
 * LoadFields turns each row into a MenuItemInfo and reads transaction details only for entries
 * that are functionalities.
 */
using System;
using System.Text;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using CommonServiceLocator;
using Csla;
using Nortebex.Syllabus.Nucleo.BL;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad MenuItem
  /// </summary>
  public class MenuItemDao : GenericDaoBase
  {
    public MenuItemDao()
      : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
    {
      SetParameterPrefix("mit_");

      RegisterQuery<MenuItemCriteria>("PKG_SEG_MENU_ITEM.PRC_OBT_MENU_ITEMS_USU");

      // The int form sends only en_id, so on this path the procedure gets no role id and no menu
      // code.
      RegisterQuery<SingleCriteria<MenuItemList, int>>("PKG_SEG_MENU_ITEM.PRC_OBT_MENU_ITEMS_USU");
    }

    #region "Agregar parámetros"

    protected void AddCriteriaParameters(MenuItemCriteria criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "en_id", criteria.EnteId);
      _db.AddParameterWithValue(comando, "en_rol_id", criteria.RolId);
      _db.AddParameterWithValue(comando, "ec_codigo", criteria.CodigoMenu);
    }

    protected void AddCriteriaParameters(SingleCriteria<MenuItemList, int> criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "en_id", criteria.Value);
    }

    private void LoadFields(SafeDataReader sdr, MenuItemInfo item)
    {
      item.Nombre = sdr.GetString("mit_nombre");
      item.PadreId = Convert.ToInt32(sdr.GetValue("mit_padre_id"));
      // The item type comes from an itc_ column rather than a mit_ one, and it decides the branch
      // below.
      item.TipoItem = sdr.GetString("itc_nombre");
      item.MenuAsociadoId = Convert.ToInt32(sdr.GetValue("mit_men_id"));
      item.NombreIcono = sdr.GetString("mit_nombre_icono");
      item.Descripcion = sdr.GetString("mit_descripcion");
      item.Parametros = sdr.GetString("mit_parametro");
      item.CodigoMenu = sdr.GetString("mit_codigo");
      // This is an exact, case-sensitive string match; for any other item type the trx_ columns
      // are not read, and those four properties keep whatever values they already had.
      if (item.TipoItem == "Funcionalidad")
      {
        item.TransaccionId = Convert.ToInt32(sdr.GetValue("trx_id"));
        item.Url = sdr.GetString("trx_url");
        item.UrlAyuda = sdr.GetString("trx_url_ayuda");
        item.CodigoFuncionalidad = sdr.GetString("trx_codigo_funcionalidad");
      }
    }
    #endregion
  }
}
