/*
 * Hands out ids from start through end from a thread-safe queue. Acquire returns 0 once every id
 * is taken. Release queues an id back for reuse.
 */
namespace TalnoLia
{
    internal class IdPool
    {
        private LockQueue<int> m_idQueue = new LockQueue<int>();

        public IdPool(int start, int end)
        {
            for (int i = start; i <= end; ++i)
            {
                m_idQueue.Enqueue(i);
            }
        }

        public int Acquire()
        {
            int id = 0;
            m_idQueue.TryDequeue(out id);
            return id;
        }

        public void Release(short id)
        {
            m_idQueue.Enqueue(id);
        }
    }
}
