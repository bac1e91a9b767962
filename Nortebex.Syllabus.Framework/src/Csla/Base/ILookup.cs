using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: lista de consulta (código, nombre) para combos.
    /// </summary>
    public interface ILookup<TLista, TItem> : IList<TItem>, IBusinessCollectionObject<TLista, TItem>
    {
    }
}
