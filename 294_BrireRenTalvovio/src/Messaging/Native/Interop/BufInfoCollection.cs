/*
 * Tracks up to seven native buffers for a message's parts, held as pointer and size pairs in a
 * BufInfo array. Each slot also has a flag that says whether this collection owns the buffer. The
 * public Set methods write a pointer, a length and that flag into one fixed BufInfoIndex slot, and
 * the Get methods read a slot back. Reset releases owned buffers and empties every slot so the
 * collection can be reused. Dispose and the finalizer release owned buffers once and leave slots
 * it does not own alone.
 */
using System;
using System.Runtime.InteropServices;

namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    /// <summary>
    /// Holds the BufInfo entries for a message's parts, indexed by BufInfoIndex values. A per-part
    /// flag says whether this collection frees that part's buffer with FreeHGlobal.
    /// </summary>
    internal sealed class BufInfoCollection : IDisposable
    {
        /// <summary>
        /// Size of the flag array and of the default BufInfo array. BufInfoIndex values used as
        /// indexes must be below it.
        /// </summary>
        public const int MAX_PARTS = 7;
        /// <summary>
        /// Set by CleanUp on its first run, so later Dispose or finalizer calls free nothing a
        /// second time.
        /// </summary>
        private bool m_isDisposed;
        private BufInfo[] m_bufInfoPtrs;
        /// <summary>
        /// One flag per slot. True means this collection releases that slot's buffer with
        /// FreeHGlobal in Reset or CleanUp.
        /// </summary>
        private bool[] m_autoDisposeBufInfo;

        public BufInfoCollection()
        {
            // All flags start false, so nothing is freed until a setter passes autoDispose as
            // true.
            Init(false);
            m_bufInfoPtrs = new BufInfo[MAX_PARTS];
        }

        public BufInfoCollection(BufInfo[] bufInfoPtrs)
        {
            Init(false);
            // The caller's array is kept by reference. Reset and CleanUp visit every index below
            // MAX_PARTS, so an array shorter than that makes them throw IndexOutOfRangeException.
            m_bufInfoPtrs = bufInfoPtrs;
        }

        private void Init(bool autodispose)
        {
            m_autoDisposeBufInfo = new bool[MAX_PARTS];
            for (int i = 0; i < MAX_PARTS; i++)
            {
                m_autoDisposeBufInfo[i] = autodispose;
            }
        }

        public void Dispose()
        {
            CleanUp(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Owned slots that hold data are freed and cleared. Slots that are not owned are only
        /// cleared, and their memory is left to whoever owns it. An owned slot with no data,
        /// meaning size 0 or a zero pointer, is left as it is, flag included.
        /// </summary>
        public void Reset()
        {
            // clean up
            for (int i = 0; i < m_autoDisposeBufInfo.Length; i++)
            {
                if (m_autoDisposeBufInfo[i])
                {
                    IntPtr data;
                    uint length;

                    if (GetPartPayloadExtracted(i, out data, out length))
                    {
                        Marshal.FreeHGlobal(data);
                        SetPartPayloadExtracted(i, IntPtr.Zero, 0, false);
                    }
                }
                else
                {
                    SetPartPayloadExtracted(i, IntPtr.Zero, 0, false);
                }
            }
        }
        /// <summary>
        /// Dispose passes true and the finalizer passes false, and both run the same path. Only
        /// owned slots with data are freed. Slots that are not owned keep their pointer and size.
        /// </summary>
        internal void CleanUp(Boolean disposing)
        {
            if (!m_isDisposed)
            {
                for (int i = 0; i < m_autoDisposeBufInfo.Length; i++)
                {
                    IntPtr data;
                    uint length;

                    if (m_autoDisposeBufInfo[i] && GetPartPayloadExtracted(i, out data, out length))
                    {
                        Marshal.FreeHGlobal(data);
                        SetPartPayloadExtracted(i, IntPtr.Zero, 0, false);
                    }
                }

                m_isDisposed = true;
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~BufInfoCollection()
        {
            CleanUp(false);
        }

        #region Public access to underlying buffers

        /// <summary>
        /// Returns the array instance itself, so callers can write slots directly without changing
        /// any ownership flag.
        /// </summary>
        internal BufInfo[] BufInfoPtrs
        {
            get { return m_bufInfoPtrs; }
        } 

        #endregion

        // may return a null ptr and zero length
        #region getters/setters

        private bool GetPartPayloadExtracted(int index, out IntPtr data, out uint length)
        {
            data = IntPtr.Zero;
            length = 0;

            // A size of 0 returns false before the pointer is read, and the out values stay zero.
            if (m_bufInfoPtrs[index].BufferSize == 0)
            {
                return false;
            }

            BufInfo info = m_bufInfoPtrs[index];
            data = info.Buffer;
            length = info.BufferSize;
            // Both values must be nonzero to count as present. For example, size 5 with a zero
            // pointer returns false but still reports length 5.
            return (data != IntPtr.Zero && length != 0);
        }

        /// <summary>
        /// Overwrites the slot and its ownership flag. A buffer that was already in this slot is
        /// not released by this call.
        /// </summary>
        private void SetPartPayloadExtracted(int index, IntPtr data, uint length, bool autoDispose)
        {
            m_bufInfoPtrs[index].Buffer = data;
            m_bufInfoPtrs[index].BufferSize = length;
            m_autoDisposeBufInfo[index] = autoDispose;
        }

        public void SetBinaryPayload(IntPtr data, uint length, bool autoDispose)
        {
            SetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_BINARY_ATTACHMENT_PART, data, length, autoDispose);
        }

        public void SetTopic(IntPtr data, uint length, bool autoDispose)
        {
            SetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_TOPIC_PART, data, length, autoDispose);
        }

        public void SetQueue(IntPtr data, uint length, bool autoDispose)
        {
            SetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_QUEUENAME_PART, data, length, autoDispose);
        }

        public void SetUserData(IntPtr data, uint length, bool autoDispose)
        {
            SetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_USER_DATA_PART, data, length, autoDispose);
        }

        public void SetXmlPayload(IntPtr data, uint length, bool autoDispose)
        {
            SetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_XML_PART, data, length, autoDispose);
        }

        public void SetCorrelationTag(IntPtr data, uint length, bool autoDispose)
        {
            SetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_CORRELATION_TAG_PART, data, length, autoDispose);
        }

        public bool GetTopic(out IntPtr data, out uint length)
        {
            return GetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_TOPIC_PART, out data, out length);
        }

        public bool GetQueue(out IntPtr data, out uint length)
        {
            return GetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_QUEUENAME_PART, out data, out length);
        }

        public bool GetBinaryPayload(out IntPtr data, out uint length)
        {
            return GetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_BINARY_ATTACHMENT_PART, out data, out length);
        }

        public bool GetConsumerIDArray(out IntPtr data, out uint length)
        {
            return GetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_CONSUMER_ID_PART, out data, out length);
        }

        public bool GetUserData(out IntPtr data, out uint length)
        {
            return GetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_USER_DATA_PART, out data, out length);
        }

        public bool GetXmlPayload(out IntPtr data, out uint length)
        {
            return GetPartPayloadExtracted((int)BufInfoIndex.TALVOVIO_BUFINFO_XML_PART, out data, out length);
        }

        #endregion
    }
}
