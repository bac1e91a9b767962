using System;

namespace Nortebex.Syllabus.Nucleo.BL
{
using System;
using Csla;
using Nortebex.Syllabus.Nucleo.BL.Entes;

    /// <summary>
    /// EnteDireccionList (read only list).<br/>
    /// This is a generated <see cref="EnteDireccionList"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is a child collection.<br/>
    /// The items of the collection are <see cref="EnteDireccionInfo"/> objects.
    /// </remarks>
    [Serializable]
    public class EnteDireccionList : ReadOnlyListBase<EnteDireccionList, EnteDireccionInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Loaded as a child (FetchChild), so it runs in the caller's data portal context and never
        /// opens its own root fetch. Only ente.Id is sent, and a null ente throws here.
        /// </summary>
        internal static EnteDireccionList GetEnteDireccionList(IEnteInfo ente)
        {
            return DataPortal.FetchChild<EnteDireccionList>(new SingleCriteria<EnteDireccionList, int>(ente.Id));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creation is only possible through GetEnteDireccionList.
        /// </summary>
        private EnteDireccionList()
        { /* require use of factory methods */ }

        #endregion
    }
}
