/*
 * Read-only base for child lists whose items implement IReadOnlyChild; it adds no members.
 */
using Csla;
using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public class SyReadOnlyChildListBase<TLista, TItem> : SyReadOnlyListBase<TLista, TItem>, IReadOnlyChildList<TLista, TItem>
        where TLista : SyReadOnlyChildListBase<TLista, TItem>, IReadOnlyChildList<TLista, TItem>
        where TItem : IReadOnlyChild
    {

    }
}
