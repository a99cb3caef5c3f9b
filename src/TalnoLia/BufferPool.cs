/*
 * Recycles NetBuffer objects through a thread-safe queue held by the singleton instance. Allocate
 * reuses a released buffer after calling Initialize on it, or creates a new one when the queue is
 * empty. Release only enqueues.
 */
namespace TalnoLia
{
    /// <summary>
    /// Packet관리 버퍼 풀 입니다.
    /// </summary>
    public class BufferPool : Singleton<BufferPool>
    {
        private LockQueue<NetBuffer> m_bufferList = new LockQueue<NetBuffer>();

        public BufferPool()
        {

        }

        public NetBuffer Allocate()
        {
            NetBuffer buffer;

            if (!m_bufferList.TryDequeue(out buffer))
            {
                buffer = new NetBuffer();
                return buffer;
            }

            buffer.Initialize();
            return buffer;
        }

        public void Release(NetBuffer buffer)
        {
            m_bufferList.Enqueue(buffer);
        }
    }
}
