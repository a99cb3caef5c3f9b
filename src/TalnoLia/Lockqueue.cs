/*
 * A first-in, first-out queue whose Enqueue and TryDequeue run under one lock, so several threads
 * can share it. TryDequeue reports an empty queue by returning false with default(T) instead of
 * throwing.
 */
using System.Collections.Generic;

namespace TalnoLia
{
    public class LockQueue<T>
    {
        private Queue<T> m_queue;
        private object m_lock = new object();

        public LockQueue(int maxQueueSize = 0)
        {
            // maxQueueSize is only the starting capacity of the inner Queue. Nothing limits how
            // far it grows.
            m_queue = new Queue<T>(maxQueueSize);
        }

        public bool TryDequeue(out T t)
        {
            lock (m_lock)
            {
                if (m_queue.Count > 0)
                {
                    t = m_queue.Dequeue();
                    return true;
                }
            }
            t = default(T);
            return false;
        }

        public void Enqueue(T t)
        {
            lock (m_lock)
            {
                m_queue.Enqueue(t);
            }
        }

        public int Unsafe_Size()
        {
            return m_queue.Count;
        }

        public void Clear()
        {
            m_queue.Clear();
        }
    }
}
