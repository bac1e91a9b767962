// Stand-in for CSLA .NET 3.8: namespaces that the project imports but uses nothing from; each holds
// one internal type so that its using directives resolve.
namespace Csla.Rules
{
    internal static class NamespaceMarker
    {
    }
}

namespace Csla.Rules.CommonRules
{
    internal static class NamespaceMarker
    {
    }
}

namespace Csla.Serialization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Csla.Serialization.Mobile
{
    internal static class NamespaceMarker
    {
    }
}

namespace Csla.DataPortalClient
{
    internal static class NamespaceMarker
    {
    }
}

namespace Csla.Linq
{
    internal static class NamespaceMarker
    {
    }
}
