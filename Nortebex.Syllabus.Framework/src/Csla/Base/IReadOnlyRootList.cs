using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: lista de solo lectura raíz.
    /// </summary>
    public interface IReadOnlyRootList<TLista, TItem> : IList<TItem>, IBusinessCollectionObject<TLista, TItem>
    {
    }
}
