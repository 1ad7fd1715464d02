// Stand-in for the DarkTonic Master Audio package: the client only names its namespace (a using directive) and calls nothing in it.
namespace DarkTonic.MasterAudio
{
    internal static class NamespaceMarker
    {
    }
}
