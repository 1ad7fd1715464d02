// Stand-in for Unity Visual Scripting: the client only names its namespace (a using directive) and calls nothing in it.
namespace Unity.VisualScripting
{
    internal static class NamespaceMarker
    {
    }
}
