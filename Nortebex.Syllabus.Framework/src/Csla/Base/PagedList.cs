/*
 * A List<T> plus a settable TotalResultSetCount, kept separately from Count.
 */
using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    public class PagedList<T> : List<T>, IPagedList<T>
    {
        public int TotalResultSetCount { get; set; }
    }
}
