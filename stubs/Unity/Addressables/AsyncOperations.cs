// Stand-in for the Addressables operation handles (UnityEngine.ResourceManagement): each operation is done when its handle is made.
using System;
using System.Collections;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { Succeeded, Failed }

    public struct DownloadStatus
    {
        public float Percent;
    }

    // Every operation succeeds at once, so a yielded handle ends straight away in a coroutine.
    public class AsyncOperationHandle : IEnumerator
    {
        public AsyncOperationStatus Status => AsyncOperationStatus.Succeeded;
        public Exception OperationException => null;
        public bool IsDone => true;

        public DownloadStatus GetDownloadStatus()
        {
            return new DownloadStatus { Percent = 1f };
        }

        internal virtual object Asset => null;

        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => !IsDone;
        void IEnumerator.Reset() { }
    }

    public class AsyncOperationHandle<TObject> : AsyncOperationHandle
    {
        public TObject Result { get; internal set; }

        internal override object Asset => Result;

        public TObject WaitForCompletion()
        {
            return Result;
        }

        // A handler added to a done operation is called straight away.
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add { value?.Invoke(this); }
            remove { }
        }
    }

    // A handle field that was never loaded holds no handle.
    public static class AsyncOperationHandleExtensions
    {
        public static bool IsValid(this AsyncOperationHandle handle)
        {
            return handle != null;
        }
    }
}
