/*
 * Presents a count of consumer ids held by a native message as a read-only IList<long>. Nothing is
 * copied up front. The indexer asks the native adapter for one id on each access, and enumeration,
 * IndexOf, Contains and CopyTo all walk indices 0 to Count-1 through that indexer. Every mutating
 * member throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{
    class ConsumerIdList : IList<long>
    {
        private IntPtr m_opaqueMessagePtr = IntPtr.Zero;
        private int m_count;

        /// <summary>
        /// A zero pointer leaves m_count at 0 and ignores the count argument, so the list reads as
        /// empty and no enumeration or search reaches the native call.
        /// </summary>
        public ConsumerIdList(IntPtr opaqueMessagePtr, int count)
        {
            if (opaqueMessagePtr != IntPtr.Zero)
            {
                m_opaqueMessagePtr = opaqueMessagePtr;
                m_count = count;
            }
        }

        public IEnumerator<long> GetEnumerator()
        {
            // Count is read once before the loop. m_count is only set in the constructor and every
            // mutator throws, so the bound cannot go stale.
            int count = this.Count;
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Contains(long item)
        {
            return this.IndexOf(item) != -1;
        }

        public void CopyTo(long[] array, int arrayIndex)
        {
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex is < 0");
            if(array == null)
                throw new ArgumentNullException("array");
            // There must be room for every item from arrayIndex onward. For example, a 5-slot
            // array at arrayIndex 3 leaves 2 slots, so a Count of 3 throws here.
            if (array.Length - arrayIndex < this.Count)
                throw new ArgumentOutOfRangeException("Not enough available space in array");

            for (int i = 0; i < this.Count; i++)
            {
                array[arrayIndex + i] = this[i];
            }
        }

        public int Count
        {
            get { return m_count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Linear scan with one native lookup per element. It returns the first match, so a
        /// duplicate id reports its earliest position, and an empty list returns -1 without any
        /// native call.
        /// </summary>
        public int IndexOf(long item)
        {
            int n = this.Count;
            for (int i = 0; i < n; i++)
            {
                if(this[i] == item)
                {
                    return i;
                }
            }
            return -1;
        }

        public long this[int index]
        {
            get 
            {
                // The index goes straight to the native call without a range check here. On a
                // non-OK return code, the code is handed to GuardAgainstNotOk, and if that
                // returns, whatever is left in id is returned.
                long id = 0;
                ReturnCode rc = MAdapter.MMessageGetConsumerIdAt(m_opaqueMessagePtr, index, out id);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return id;
                }
                else
                {
                    Utilities.GuardAgainstNotOk(rc, "Failed to get consumer id at " + index);
                    return id;
                }
            }
            set 
            {
                throw new NotSupportedException("Not supported on ConsumerIdList");
            }
        }

        public void Add(long item)
        {
            throw new NotSupportedException("Not supported on ConsumerIdList");
        }

        public void Clear()
        {
            throw new NotSupportedException("Not supported on ConsumerIdList");
        }

        public bool Remove(long item)
        {
            throw new NotSupportedException("Not supported on ConsumerIdList");
        }

        public void Insert(int index, long item)
        {
            throw new NotSupportedException("Not supported on ConsumerIdList");
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException("Not supported on ConsumerIdList");
        }
    }
}
