// Stand-in for Unity Visual Scripting: the client calls only its AddComponent extension on a component (NetworkMonitorPanel).
namespace Unity.VisualScripting
{
    public static class ComponentHolderProtocol
    {
        public static T AddComponent<T>(this UnityEngine.Component holder) where T : UnityEngine.Component
        {
            return holder.gameObject.AddComponent<T>();
        }
    }
}
