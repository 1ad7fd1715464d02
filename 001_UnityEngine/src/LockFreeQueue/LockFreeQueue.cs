/*
 * A linked FIFO queue updated with Interlocked compare-exchange instead of locks. head always
 * points at a dummy node, and the dummy's next holds the first item.
 */
using System.Threading;

namespace LockFreeQueue
{
    public class LockFreeQueue<T>
    {
        private class Node<T2>
        {
            public T2 value;

            public Node<T2> next;
        }

        private Node<T> head;

        private Node<T> tail;

        private int count;

        public int Count => count;

        public LockFreeQueue()
        {
            head = new Node<T>();
            tail = head;
        }

        public void Enqueue(T item)
        {
            Node<T> node = new Node<T>();
            node.value = item;
            node.next = null;
            Node<T> node2 = null;
            bool flag = false;
            do
            {
                node2 = tail;
                // tail moves only after a node is linked, so it can lag behind; walking next finds
                // the real last node.
                for (; node2.next != null; node2 = node2.next)
                {
                }
                // On success the exchange returns null while node2.next now holds node, which
                // makes flag true; otherwise the loop retries.
                flag = Interlocked.CompareExchange(ref node2.next, node, null) != node2.next;
            }
            while (!flag);
            Interlocked.Exchange(ref tail, node);
            Interlocked.Increment(ref count);
        }

        public T Dequeue()
        {
            bool flag = false;
            Node<T> node = null;
            Node<T> node2 = null;
            do
            {
                node = head;
                node2 = head.next;
                if (node2 == null)
                {
                    // An empty queue returns default(T), which cannot be told apart from a stored
                    // default value.
                    return default(T);
                }
                flag = Interlocked.CompareExchange(ref head, node2, node) == node;
            }
            while (!flag);
            Interlocked.Decrement(ref count);
            // The dequeued node becomes the new dummy, so its value stays referenced.
            return node2.value;
        }
    }
}
