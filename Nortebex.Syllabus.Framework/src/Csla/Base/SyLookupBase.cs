/*
 * A read-only list of ItemInfo entries, typed by the derived list itself.
 */
using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public class SyLookupBase<TLista> : SyReadOnlyListBase<TLista, ItemInfo>, ILookup<TLista, ItemInfo>
       where TLista : SyLookupBase<TLista>, ILookup<TLista, ItemInfo>
    {
    }
}
