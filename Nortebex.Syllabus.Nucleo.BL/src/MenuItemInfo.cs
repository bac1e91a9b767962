/*
 * Read-only menu entry with its parent, linked transaction, item type, functionality code, URLs,
 * icon and parameters.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class MenuItemInfo : SyReadOnlyChildBase<MenuItemInfo>
    {
        public int PadreId { get; internal set; }
        public string Nombre { get; internal set; }
        /// <summary>
        /// This setter and those from MenuAsociadoId down are public, unlike the internal ones
        /// above.
        /// </summary>
        public int TransaccionId { get; set; }
        public string TipoItem { get; internal set; }
        public string CodigoFuncionalidad { get; internal set; }
        public string Url { get; internal set; }
        public string UrlAyuda { get; internal set; }
        public int MenuAsociadoId { get; set; }
        public string NombreIcono { get; set; }
        public string Descripcion { get; set; }
        public string CodigoMenu { get; set; }
        public string Parametros { get; set; }

        private MenuItemInfo()
        { /* Prevent direct creation */ }

        /// <summary>
        /// Builds one item from the row the reader is currently on, so the caller must call Read
        /// first and advance the reader between items.
        /// </summary>
        internal static MenuItemInfo GetMenuItemInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<MenuItemInfo>(childData);
        }

    }
}
