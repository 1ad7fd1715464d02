// Stand-in for the MGOBE game-backend SDK's protocol classes: the client only names the namespace (a using directive) and calls nothing in it.
namespace com.unity.mgobe.src.protocol
{
    internal static class NamespaceMarker
    {
    }
}
