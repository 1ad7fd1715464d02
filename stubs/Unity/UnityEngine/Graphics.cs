// Stand-in for Unity's rendering, audio and canvas objects: plain holders of their settings; nothing is drawn or played.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public enum TextureFormat { BGRA32 = 14 }
    public enum RenderTextureFormat { BGRA32 = 20 }

    public class Texture2D : Texture
    {
        readonly byte[] data;
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            this.width = width; this.height = height; data = new byte[width * height * 4];
        }
        /// <summary>
        /// The body is empty, so the texture's bytes stay zero, unlike Unity, which copies pixels
        /// from the active RenderTexture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public Unity.Collections.NativeArray<T> GetRawTextureData<T>() where T : struct => new Unity.Collections.NativeArray<T>(data as T[]);
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }

    public class Font : Object { }
    public class AudioClip : Object { }

    public class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        /// <summary>
        /// The body is empty; Unity would draw the scene into the camera's target.
        /// </summary>
        public void Render() { }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The camera and rotation are ignored and the result is always true; Unity projects the
        /// point through the camera onto the rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector3.Scale((Vector3)screenPoint - rect.position, rect.lossyScale.Inverse());
            return true;
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth { get; set; }
        public float endWidth { get; set; }
        public int positionCount { get => positions.Length; set => System.Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }
}
