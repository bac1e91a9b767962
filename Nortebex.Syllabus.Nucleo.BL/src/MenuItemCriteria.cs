using System;
using Nortebex.Syllabus.Framework;
using Csla;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Criterio de búsqueda del Ítem del Menú
    /// </summary>
    [Serializable]
    public class MenuItemCriteria : SyCriteriaBase<MenuItemCriteria>
    {
        #region Propiedades

        /// <summary>
        /// Identificador de la persona
        /// </summary>
        private static PropertyInfo<int> EnteIdProperty = RegisterProperty<int>(p => p.EnteId);
        /// <summary>
        /// Identificador de la persona
        /// </summary>
        [IdentificadorEnteroValido()]
        public int EnteId
        {
            get { return GetProperty(EnteIdProperty); }
            set { SetProperty(EnteIdProperty, value); }
        }

        private static readonly PropertyInfo<int> RolIdProperty = RegisterProperty<int>(p => p.RolId);
        /// <summary>
        /// Identificador del rol
        /// </summary>
        [IdentificadorEnteroValido()]
        public int RolId
        {
            get { return GetProperty(RolIdProperty); }
            set { SetProperty(RolIdProperty, value); }
        }

        /// <summary>
        /// The field is named CodigoProperty but registers CodigoMenu.
        /// </summary>
        private static readonly PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.CodigoMenu);
        /// <summary>
        /// Código del item a consultar
        /// </summary>
        public string CodigoMenu
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        #endregion

        /// <summary>
        /// Crea un nuevo MenuItemCriteria y carga los datos correspondientes
        /// </summary>
        /// <returns></returns>
        public static MenuItemCriteria NewMenuItemCriteria()
        {
            // Created through the data portal so the create routine can load the defaults
            // mentioned in the summary.
            return Csla.DataPortal.Create<MenuItemCriteria>();
        }
    }
}
