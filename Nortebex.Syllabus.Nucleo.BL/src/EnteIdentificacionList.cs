using System;
using System.Collections.Generic;
using Csla;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Representa el listado de todos los identificadores registrados por este tambien ya vinculados a un ente
    /// </summary>
    [Serializable]
    public class EnteIdentificacionList : ReadOnlyListBase<EnteIdentificacionList, EnteIdentificacionInfo>
    {
       

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="EnteIdentificacionList"/> collection.
        /// </summary>
        /// <param name="childData">The child data.</param>
        /// <returns>A reference to the fetched <see cref="EnteIdentificacionList"/> collection.</returns>
        internal static EnteIdentificacionList GetEnteIdentificacionList(object childData)
        {
            // childData must be a List<object>; Child_Fetch casts it and throws
            // InvalidCastException for any other type, or NullReferenceException for null.
            return DataPortal.FetchChild<EnteIdentificacionList>(childData);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EnteIdentificacionList"/> class.
        /// </summary>
        private EnteIdentificacionList()
        { }

        #endregion

        #region Child Fetch

        /// <summary>
        /// Loads this instance with the specified child data.
        /// </summary>
        /// <param name="childData">The list of objects used to load the items.</param>
        private void Child_Fetch(Object childData)
        {
            // Events are suppressed and the list unlocked only for the duration of the load, then
            // restored so callers receive a read-only list.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            
            foreach (Object tempObject in (List<Object>)childData)
            {
                
                // Each element is converted by EnteIdentificacionInfo, so the element type it
                // expects is decided there; order follows the source list.
                this.Add(EnteIdentificacionInfo.GetEnteIdentificacionInfo(tempObject));
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
