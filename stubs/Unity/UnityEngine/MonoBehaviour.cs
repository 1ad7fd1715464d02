// Stand-in for Unity's MonoBehaviour and coroutines: lifecycle methods stay ordinary methods; a host calls them (CallOn) and steps coroutines each frame (RunCoroutines).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            running.Add(c);
            c.Step();
            return c;
        }


        public static void RunCoroutines()
        {
            foreach (Coroutine c in running.ToArray())
                if (!c.done && c.owner) c.Step();
            running.RemoveAll(c => c.done || !c.owner);
        }

        public static void CallOn(Object target, string method)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            target.GetType().GetMethod(method, flags, null, System.Type.EmptyTypes, null)?.Invoke(target, null);
        }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal void Step()
        {
            if (wait is AsyncOperation op && !op.isDone || wait is Coroutine c && !c.done) return;
            while (stack.Count > 0 && !done)
            {
                if (!stack.Peek().MoveNext()) { stack.Pop(); continue; }
                object cur = stack.Peek().Current;
                if (cur is IEnumerator e) { stack.Push(e); continue; }
                wait = cur;
                return;
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds : CustomYieldInstruction
    {
        readonly float end;
        public WaitForSeconds(float seconds) { end = Time.time + seconds; }
        public override bool keepWaiting => Time.time < end;
    }

    /// <summary>
    /// Yielding this resumes on the next RunCoroutines call like any other value, unlike Unity,
    /// which resumes at the end of the same frame.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly System.Func<bool> predicate;
        public WaitUntil(System.Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
    }
}
