using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Interface para entidades editables
    /// </summary>
    public interface IEditableEntity : IEntity, global::Csla.Core.IEditableBusinessObject
    {

         /// <summary>
         /// Returns the child objects of the entity, for example so they can be processed along
         /// with it.
         /// </summary>
         IList<object> GetChildren();

        /// <summary>
        /// Verifica que el <see cref="global::Csla.Core.IEditableBusinessObject"/> sea el hijo y no la raíz del objeto de negocio.
        /// </summary>
        bool IsChild { get; }
    }
}
