/*
 * Contract for announcing that a list of cache keys was removed.
 */
using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    public interface INotifierCache
    {
        void NotifyRemove(List<string> keys);
    }
}
