using System;
using System.ComponentModel;
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Extensions;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    ///   Base de negocio para crear un objeto raiz editable tipado.
    ///   Soporte para PermissionToken contra la base de datos de seguridad
    /// </summary>
    /// <typeparam name="T">Tipo de Objeto</typeparam>
    [Serializable]
    public abstract class SyEditableRootBase<T> : SyBusinessBase<T>, IEditableRoot, IInternalEntity
        where T : SyBusinessBase<T>, IEntity
    {
        #region Implemented Properties

        /// <summary>
        /// Registered once for every editable root, like the Id of the editable children.
        /// </summary>
        protected static PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);

        [DataObjectField(true, true)]
        public int Id
        {
            get { return GetProperty(IdProperty); }

            protected set { SetProperty(IdProperty, value); }
        }

        #endregion

        #region Implemented methods

        /// <summary>
        /// Lets persistence code assign the generated key while the public setter stays protected.
        /// </summary>
        void IInternalEntity.SetId(int value)
        {
            Id = value;
        }

        #endregion

        /// <summary>
        /// Registers permissions for T through whichever IAplicarReglasAutorizacion the service
        /// locator returns; the result is ignored.
        /// </summary>
        protected static void AddObjectAuthorizationRules()
        {
            IAplicarReglasAutorizacion aplicarReglasAutorizacion =
                ServiceLocator.Current.GetInstance<IAplicarReglasAutorizacion>();
            aplicarReglasAutorizacion.Aplicar<T>();
        }
    }
}
