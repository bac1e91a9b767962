/*
 * Holds one role given to a user as an editable child, with the date the role was assigned and the
 * date it expires. Its values live in CSLA managed properties, so each setter goes through
 * SetProperty and marks the object changed. Two records count as equal when their Id matches, and
 * the hash code is that same Id, so hashed collections treat records with one Id as the same
 * entry.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Asignación editable de un rol a un usuario, con su vigencia.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UsuarioRol;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class UsuarioRol : SyEditableChildBase<UsuarioRol>
    {
        #region Propiedades

        private static PropertyInfo<Guid> GuidProperty = RegisterProperty<Guid>(c => c.Guid);
        private static PropertyInfo<int> RolIdProperty = RegisterProperty<int>(c => c.RolId);
        private static PropertyInfo<DateTime> FechaAsignacionProperty = RegisterProperty<DateTime>(c => c.FechaAsignacion);
        private static PropertyInfo<DateTime> FechaVenceProperty = RegisterProperty<DateTime>(c => c.FechaVence);

        public Guid Guid
        {
            get { return GetProperty(GuidProperty); }
            // The internal setter lets code in this assembly fill the Guid, while callers
            // elsewhere can only read it.
            internal set { SetProperty(GuidProperty, value); }
        }

        /// <summary>
        /// Identificador del rol asignado.
        /// </summary>
        public int RolId
        {
            get { return GetProperty(RolIdProperty); }
            set { SetProperty(RolIdProperty, value); }
        }

        public DateTime FechaAsignacion
        {
            get { return GetProperty(FechaAsignacionProperty); }
            set { SetProperty(FechaAsignacionProperty, value); }
        }

        /// <summary>
        /// Fecha de vencimiento de la asignación.
        /// </summary>
        public DateTime FechaVence
        {
            get { return GetProperty(FechaVenceProperty); }
            set { SetProperty(FechaVenceProperty, value); }
        }

        #endregion

        #region OverRide

        public override bool Equals(UsuarioRol other)
        {
            // Only Id is compared, so records with different roles or dates but the same Id are
            // equal.
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }

        #endregion

        private UsuarioRol() { /* Para ser utilizado únicamente dentro de la colección de registros */ }
    }
}
