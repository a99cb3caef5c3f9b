using System.Threading;

namespace TalnoLia
{
    /// <summary>
    /// Threading을 위한 레퍼렌스 카운팅 오브젝트입니다.
    /// </summary>
    public abstract class ReferenceObject
    {
        private int m_closeSync; // 한번만 허락

        /// <summary>
        /// Starts at 1 so that the creator holds the first reference.
        /// </summary>
        protected int m_ref = 1;

        public ReferenceObject()
        {
            m_ref = 1;
            m_closeSync = 0;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Re-arms a pooled object: one reference, and destruction allowed again.
            m_ref = 1;
            m_closeSync = 0;
        }

        /// <summary>
        /// 소멸자 부분 - 하위 객체들에서 Override됨
        /// </summary>
        protected virtual void InternalDestruct()
        {

        }

        /// <summary>
        /// Acquire a reference to this object.
        /// </summary>
        public int AddRef()
        {
            int newRefCount = Interlocked.Increment(ref m_ref);
            return newRefCount;
        }

        /// <summary>
        /// Add to the reference counter.
        /// </summary>
        public int AddRef(int count)
        {
            int newRefCount = Interlocked.Add(ref m_ref, count);
            return newRefCount;
        }

        /// <summary>
        /// Release the reference to this object
        /// </summary>
        public int RelRef()
        {
            int newRefCount = Interlocked.Decrement(ref m_ref);

            if (newRefCount == 0)
            {
                // The exchange makes InternalDestruct run at most once per Initialize, even if the
                // count reaches zero again after a later AddRef.
                if (Interlocked.Exchange(ref m_closeSync, 1) == 0)
                {
                    this.InternalDestruct();
                }
            }

            return newRefCount;
        }

        /// <summary>
        /// Get reference count.
        /// </summary>
        public int Unsafe_GetRef()
        {
            // Read without synchronization; the value may be stale.
            return m_ref;
        }
    }
}
