using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// TotalResultSetCount can be larger than Count because it describes all rows, not one page.
    /// </summary>
    public interface IPagedList<T> : IList<T>
    {
        /// <summary>
        /// Establece el número total de las entidades del resultado sin paginar
        /// </summary>
        int TotalResultSetCount { get; set; }
    }
}
