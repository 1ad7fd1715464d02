// Stand-in for smaller Unity modules the client names: sprite atlases, GPU readback, analytics switches, scene and assertion namespaces.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public List<Sprite> sprites { get; } = new List<Sprite>();
        public int spriteCount => sprites.Count;
        public int GetSprites(Sprite[] result) { sprites.CopyTo(0, result, 0, System.Math.Min(result.Length, sprites.Count)); return sprites.Count; }
    }
}

namespace Unity.Collections
{
    public struct NativeArray<T>
    {
        readonly T[] items;
        public NativeArray(T[] items) { this.items = items; }
        public int Length => items.Length;
        public void CopyTo(T[] array) => items.CopyTo(array, 0);
    }
}

namespace UnityEngine.Rendering
{
    public struct AsyncGPUReadbackRequest
    {
        internal byte[] data;
        public bool done => true;
        public bool hasError => data == null;
        public Unity.Collections.NativeArray<T> GetData<T>() where T : struct => new Unity.Collections.NativeArray<T>(data as T[]);
    }

    public static class AsyncGPUReadback
    {
        /// <summary>
        /// The request completes at once with a zero-filled buffer, unlike Unity, which fills it
        /// with the texture's pixels some frames later.
        /// </summary>
        public static AsyncGPUReadbackRequest Request(Texture src) => new AsyncGPUReadbackRequest { data = new byte[src.width * src.height * 4] };
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static bool enabled { get; set; }
        public static bool deviceStatsEnabled { get; set; }
        public static bool limitUserTracking { get; set; }
    }

    public static class PerformanceReporting
    {
        public static bool enabled { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.Assertions
{
    public static class Assert { }
}
