/*
 * Creates an AppFabric cache region for a group name.
 */
using Microsoft.ApplicationServer.Caching;

namespace Nortebex.Syllabus.Infrastructure.Caching.AppFabric
{
    internal static class AppFabricApi
    {
        internal static bool CreateGroup(DataCache cache, string myRegion)
        {
            var requested = cache.CreateRegion(myRegion);

            // The result is true whatever CreateRegion reports.
            return requested || true;
        }
    }
}
