/*
 * A growable array list that exposes its backing array directly through Buffer, with only the
 * first Count slots holding items. Adds and inserts grow the array to about one and a half times
 * the needed size via Acquire. Removals shift later items down and clear the freed slot. The
 * indexer, First and Last index the whole array rather than checking Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TalnoLia
{
    /// <summary>
    /// A faster, partially non-allocating implementation of List<T>.
    /// </summary>

    public class FastList<T> : IList<T>, IList
    {
        /// <summary>
        /// This is the smallest array that Acquire allocates, and it is the starting size for the
        /// capacity and enumerable constructors.
        /// </summary>
        public const int MINIMUM_CAPACITY = 8;

        private T[] m_array;

        private int m_count = 0;

        public FastList()
        {
            m_array = new T[0];
            m_count = 0;
        }

        public FastList(int capacity)
        {
            // Capacities below MINIMUM_CAPACITY, including zero or negative values, are raised to
            // it.
            capacity = Math.Max(capacity, MINIMUM_CAPACITY);
            m_array = new T[capacity];
            m_count = 0;
        }

        public FastList(IEnumerable<T> array)
        {
            m_array = new T[MINIMUM_CAPACITY];
            m_count = 0;
            AddRange(array);
        }

        /// <summary>
        /// Returns the live backing array, which can be longer than Count. Writes through it change
        /// the list.
        /// </summary>
        public T[] Buffer
        {
            get
            {
                return m_array;
            }
        }
        public T[] BufferTrimmed
        {
            get
            {
                // Shrinks the array to exactly Count items before returning it. This allocates a
                // new array whenever there is spare capacity.
                Trim();
                return m_array;
            }
        }

        /// <summary>
        /// Indexes the backing array directly. An index at or past Count but within capacity
        /// returns whatever the slot holds, without throwing.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return m_array[index];
            }
            set
            {
                m_array[index] = value;
            }
        }

        public int Count
        {
            get
            {
                return m_count;
            }
        }

        public T Last
        {
            get
            {
                // Reads index Count - 1, so on an empty list the index is -1 and the read throws
                // IndexOutOfRangeException.
                return m_array[m_count - 1];
            }
        }
        public T First
        {
            get
            {
                // Returns slot 0 whatever Count is. It throws only when the array has length 0.
                return m_array[0];
            }
        }

        /// <summary>
        /// Add a new entry to the array.
        /// </summary>
        public void Add(T item)
        {
            AddInternal(item);
        }

        private void AddInternal(T value)
        {
            Acquire(1);
            m_array[m_count++] = value;
        }

        /// <summary>
        /// Acquire additional room for more allocations within the array.
        /// </summary>
        private void Acquire(int addCount)
        {
            // Returns without reallocating when the current array already has room for the extra
            // items.
            if (addCount + m_count <= m_array.Length)
            {
                return;
            }
            int capacity = addCount + m_count;
            // Grows to one and a half times the needed size, with a floor of 8. With 8 items and
            // one more needed, capacity is 9, so the new size is 9 + 4 = 13.
            capacity = Math.Max(MINIMUM_CAPACITY, capacity + (capacity >> 1));
            T[] bigger = new T[capacity];

            // Only the first m_count items are copied into the new array.
            if (m_count > 0)
                Array.Copy(m_array, bigger, m_count);
            m_array = bigger;
        }

        public void AddRange(IEnumerable<T> array)
        {
            // Adds items one at a time, so a large range may reallocate several times.
            IEnumerator<T> enumerator = array.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Add(enumerator.Current);
            }
        }

        public void Clear()
        {
            Clear(true);
        }

        /// <summary>
        /// With assignDefault false, only the count resets and old items stay referenced in the
        /// array. With true, every slot of the array is cleared, not only the first Count.
        /// </summary>
        public void Clear(bool assignDefault)
        {
            if (assignDefault)
            {
                for (int i = 0; i < m_array.Length; i++)
                {
                    m_array[i] = default(T);
                }
            }
            m_count = 0;
        }

        public void Trim()
        {
            // Does nothing when the array is exactly full. Otherwise it replaces the array with an
            // exact-size copy, so an empty list ends with a zero-length array.
            if (m_count < m_array.Length)
            {
                m_array = ToArray();
            }
        }

        public void Wipe()
        {
            // Unlike Clear, this drops the backing array entirely.
            m_array = new T[0];
            m_count = 0;
        }

        public bool Contains(T item)
        {
            for (int i = 0; i < m_count; i++)
            {
                if (EqualityComparer<T>.Default.Equals(m_array[i], item))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            if (m_count > 0)
            {
                System.Array.Copy(m_array, 0, array, arrayIndex, m_count);
            }
        }

        public int IndexOf(T item)
        {
            // Searches only the first Count slots using default equality, and returns -1 if the
            // item is absent.
            return Array.IndexOf(m_array, item, 0, m_count);
        }

        public void Insert(int index, T item)
        {
            // index may equal Count, which appends the item.
            if (index < 0 || index > m_count)
            {
                throw new ArgumentOutOfRangeException();
            }

            Acquire(1);
            // Shifts items up one slot, copying from the end down so no item is overwritten before
            // it is moved.
            for (int i = m_count - 1; i >= index; i--)
            {
                m_array[i + 1] = m_array[i];
            }

            m_array[index] = item;
            m_count++;
        }

        /// <summary>
        /// Removes only the first matching item.
        /// </summary>
        public bool Remove(T item)
        {
            for (int i = 0; i < m_count; i++)
            {
                T cur = m_array[i];
                if (EqualityComparer<T>.Default.Equals(cur, item))
                {
                    RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_count)
            {
                throw new ArgumentOutOfRangeException();
            }

            for (int i = index + 1; i < m_count; i++)
            {
                m_array[i - 1] = m_array[i];
            }

            // Clears the vacated last slot so the array keeps no reference to the removed item.
            m_array[m_count - 1] = default(T);
            m_count--;
        }

        public T[] ToArray()
        {
            // Always allocates a new array of exactly Count items.
            return ToArray(new T[m_count]);
        }

        /// <summary>
        /// buffer must have at least Count slots. Items are copied to its start.
        /// </summary>
        public T[] ToArray(T[] buffer)
        {
            CopyTo(buffer, 0);
            return buffer;
        }

        public void Sort(IComparer<T> comp)
        {
            if (m_count > 0)
            {
                Array.Sort(m_array, 0, m_count, comp);
            }
        }

        public void Sort(Comparison<T> comp)
        {
            if (m_count > 0)
            {
                Array.Sort(m_array, 0, m_count, Comparer<T>.Create(comp));
            }
        }

        /// <summary>
        /// ToList and OrdeyBy Func.
        /// </summary>
        public void SortOrderBy<TResult>(Func<T, TResult> func)
        {
            if (m_count > 0)
            {
                // Unlike the Sort overloads, this builds a new exact-size array through LINQ, so
                // spare capacity is dropped. OrderBy keeps equal items in their original order.
                m_array = m_array.Take(m_count).OrderBy(func).ToArray();
            }
        }

        public void ForEach(Action<T> each)
        {
            for (int i = 0; i < m_count; i++)
            {
                each(m_array[i]);
            }
        }
        public void ForEach(Action<int, T> each)
        {
            for (int i = 0; i < m_count; i++)
            {
                each(i, m_array[i]);
            }
        }

        /// <summary>
        /// Reads Count on every step and does not detect changes, so modifying the list during
        /// enumeration can skip or repeat items.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < m_count; ++i)
            {
                yield return m_array[i];
            }
        }

        #region interface member

        object IList.this[int index]
        {
            get
            {
                return m_array[index];
            }
            set
            {
                // A null value stores default(T). A value of another type throws
                // InvalidCastException.
                m_array[index] = value != null ? (T)value : default(T);
            }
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
        bool IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }
        bool IList.IsReadOnly
        {
            get
            {
                return false;
            }
        }
        bool ICollection<T>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        int IList.Add(object value)
        {
            AddInternal(value != null ? (T)value : default(T));
            // Returns the new Count, which is one past the index the item was stored at.
            return m_count;
        }
        bool IList.Contains(object value)
        {
            for (int i = 0; i < m_count; i++)
            {
                var v = m_array[i];
                if (object.Equals(value, (object)v))
                {
                    return true;
                }
            }
            return false;
        }
        void ICollection.CopyTo(Array array, int index)
        {
            if (m_count > 0)
            {
                System.Array.Copy(m_array, 0, array, index, m_count);
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            for (int i = 0; i < m_count; ++i)
            {
                yield return m_array[i];
            }
        }
        int IList.IndexOf(object value)
        {
            return Array.IndexOf(m_array, value, 0, m_count);
        }
        void IList.Insert(int index, object value)
        {
            Insert(index, value != null ? (T)value : default(T));
        }
        void IList.Remove(object value)
        {
            Remove(value != null ? (T)value : default(T));
        }

        #endregion
    }
}
