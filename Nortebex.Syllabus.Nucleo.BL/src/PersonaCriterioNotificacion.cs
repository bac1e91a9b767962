using System;
using Csla.Core;
using Csla.Rules;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion del criterio busqueda por la entidad del entenete a la que pertenece
    /// la entidad persona
    /// </summary>
    [Serializable]
    public class PersonaCriterioNotificacion : SyCriteriaBase<PersonaCriterioNotificacion>
    {
        #region Atributos

        /// <summary>
        /// EnteId has no validation attribute, so zero is accepted.
        /// </summary>
        private static PropertyInfo<int> EnteIdProperty =
       RegisterProperty<int>(_ => _.EnteId);

        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el Id del Ente
        /// </summary>
        public int EnteId
        {
            get { return GetProperty(EnteIdProperty); }
            set { SetProperty(EnteIdProperty, value); }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Created through the data portal so the criteria is initialized and its rules are run.
        /// </summary>
        public static PersonaCriterioNotificacion New()
        {
            return DataPortal.Create<PersonaCriterioNotificacion>();
        }

        /// <summary>
        /// Public constructor kept for serialization and the data portal; it skips the data portal
        /// create.
        /// </summary>
        public PersonaCriterioNotificacion()
        { }

        #endregion

    }
}
