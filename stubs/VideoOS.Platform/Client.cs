// Stand-in for the host SDK's client namespace, which the plug-in names in a using and calls nothing from.
namespace VideoOS.Platform.Client
{
    internal static class NamespaceMarker
    {
    }
}
