using System;

using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [ObjectFactory("Object=MenuItemList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class MenuItemList : SyReadOnlyRootListBase<MenuItemList, MenuItemInfo>
    {
        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        private MenuItemList()
        { /* Prevent direct creation */ }

        /// <summary>
        /// Metodo que devuelve una lista de solo lectura de Objetos de tipo MenuItem.
        /// </summary>
        public static MenuItemList GetMenuItemList(MenuItemCriteria criteria)
        {
            // The criteria is rejected before it reaches the portal: a null raises the argument
            // guard, and broken rules raise ArgumentException with their text.
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<MenuItemList>(criteria);
        }

        /// <summary>
        /// Metodo que devuelve una lista de solo lectura de Objetos de tipo MenuItem.
        /// </summary>
        public static MenuItemList GetMenuItemList(int usuarioId)
        {
            // The user-id overload skips that validation and passes the id straight to the portal.
            return DataPortal.Fetch<MenuItemList>(new SingleCriteria<MenuItemList, int>(usuarioId));
        }
    }
}
