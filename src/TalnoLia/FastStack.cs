/*
 * A last-in, first-out stack built on a FastList, with the end of the list as the top. Push
 * appends and Peek reads the last item. Pop reads that item, then removes it with RemoveAt, which
 * clears the freed slot. Counting, clearing, trimming and copying pass straight through to the
 * list, so the same capacity rules apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TalnoLia
{
    /// <summary>
    /// A faster, partially non-allocating implementation of Stack<T>.
    /// </summary>
    public class FastStack<T> : ICollection, IEnumerable<T>
    {
        private FastList<T> m_list = null;

        public FastStack()
        {
            m_list = new FastList<T>();
        }

        public FastStack(int capacity)
        {
            m_list = new FastList<T>(capacity);
        }

        public FastStack(IEnumerable<T> array)
        {
            m_list = new FastList<T>(array);
        }

        /// <summary>
        /// return Stack Count.
        /// </summary>
		public int Count
        {
            get
            {
                return m_list.Count;
            }
        }

        /// <summary>
        /// return empty state.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return m_list.Count == 0;
            }
        }

        public void Push(T item)
        {
            m_list.Add(item);
        }

        /// <summary>
        /// Stack의 상단을 가져옵니다.
        /// </summary>
        public T Peek()
        {
            // On an empty stack this throws IndexOutOfRangeException from FastList.Last.
            return m_list.Last;
        }

        public T Pop()
        {
            // Peek runs first, so popping an empty stack throws before anything is removed.
            var item = Peek();
            m_list.RemoveAt(m_list.Count - 1);
            return item;
        }

        public void CopyTo(T[] array, int index)
        {
            m_list.CopyTo(array, index);
        }

        public bool Contains(T item)
        {
            return m_list.Contains(item);
        }

        public void Clear()
        {
            Clear(true);
        }

        /// <summary>
        /// assignDefault is stack contents clear.
        /// </summary>
		public void Clear(bool assignDefault)
        {
            m_list.Clear(assignDefault);
        }

        public void Trim()
        {
            m_list.Trim();
        }

        public void Wipe()
        {
            m_list.Wipe();
        }

        /// <summary>
        /// The array runs from the bottom of the stack to the top, the reverse of the order Pop
        /// returns items.
        /// </summary>
        public T[] ToArray()
        {
            return m_list.ToArray();
        }

        /// <summary>
        /// Enumerates from bottom to top, unlike System.Collections.Generic.Stack&lt;T&gt;, which
        /// enumerates from the top down.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #region interface member
        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
        void ICollection.CopyTo(Array array, int index)
        {
            // Only a T[] works here. Any other array becomes null through the as cast, and the
            // copy then throws once the stack holds items.
            m_list.CopyTo(array as T[], index);
        }
        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }
        object ICollection.SyncRoot
        {
            get
            {
                return this;
            }
        }
        #endregion
    }
}
