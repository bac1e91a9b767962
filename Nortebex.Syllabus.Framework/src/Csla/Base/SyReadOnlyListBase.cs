/*
 * Common base of the read-only lists here; it adds nothing to ReadOnlyListBase.
 */
using Csla;
using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public class SyReadOnlyListBase<L, I> :
      ReadOnlyListBase<L, I>
      where L : SyReadOnlyListBase<L, I>
    {

    }
}
