/*
 * Holds the user name and state id that a session search filters on. Both values live in CSLA
 * managed properties registered in static fields, so they are serialized with the object when it
 * goes through the data portal.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Criterio de búsqueda de sesiones por usuario y estado.
    /// </summary>
    [Serializable]
    public class SesionCriteria : SyCriteriaBase<SesionCriteria>
    {
        private static readonly PropertyInfo<string> NombreUsuarioProperty = RegisterProperty<string>(p => p.NombreUsuario);
        private static readonly PropertyInfo<int> EstadoIdProperty = RegisterProperty<int>(p => p.EstadoId);

        public string NombreUsuario
        {
            get { return GetProperty(NombreUsuarioProperty); }
            set { SetProperty(NombreUsuarioProperty, value); }
        }

        /// <summary>
        /// Like any CSLA int property left unset, this reads back as 0.
        /// </summary>
        public int EstadoId
        {
            get { return GetProperty(EstadoIdProperty); }
            set { SetProperty(EstadoIdProperty, value); }
        }
    }
}
