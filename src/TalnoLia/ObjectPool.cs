/*
 * Reuses instances of a class through the LockQueue it inherits. Initialize can pre-fill the queue
 * with new objects. Allocate takes a queued object, or makes a new one when the queue is empty,
 * and calls _Initialize on it either way. Release ignores null, then calls _Finalize and enqueues
 * the object. Objects made by Initialize get _Initialize only when allocated.
 */
using System;

namespace TalnoLia
{
    /// <summary>
    /// 오브젝트 풀 오브젝트에만 제약된 함수들
    /// </summary>
    public interface IPoolObject
    {
        void _Initialize();
        void _Finalize();
    }

    /// <summary>
    /// 클래스들의 메모리/GC 부하를 경감시키기 위한 오브젝트 풀 
    /// </summary>
    public sealed class ObjectPool<T> : LockQueue<T> where T : class, IPoolObject, new()
    {
        public ObjectPool() : base()
        {

        }

        public void Initialize(int objectCount)
        {
            for (int i = 0; i < objectCount; ++i)
            {
                T Object = new T();
                Enqueue(Object);
            }
        }

        public T Allocate()
        {
            T obj = (T)null;

            if (false == TryDequeue(out obj))
            {
                obj = new T();
            }

            obj._Initialize();
            return obj;
        }

        public void Release(T obj)
        {
            if (null == obj)
            {
                return;
            }

            obj._Finalize();
            Enqueue(obj);
        }
    }
}
