using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: lista de solo lectura hija.
    /// </summary>
    public interface IReadOnlyChildList<TLista, TItem> : IList<TItem>, IBusinessCollectionObject<TLista, TItem>
    {
    }
}
