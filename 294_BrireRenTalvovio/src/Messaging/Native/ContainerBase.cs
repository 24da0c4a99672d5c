/*
 * Wraps a native structured-data container handle behind ISDTContainer and forwards HasNext and
 * Rewind to the adapter, refusing both once closed. The closed flag is an int so Close can flip it
 * atomically with Interlocked.Exchange. Only one caller then closes the native handle, and any
 * later Close throws. A container built with its own unmanaged byte buffer counts as
 * message-independent: Close also frees that buffer, and Dispose or the finalizer close the
 * container. Dispose leaves containers without such a buffer untouched.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;
using SDT = BrireRen.Talvovio.Messaging.SDT;

namespace BrireRen.Talvovio.Messaging.Native
{
    class ContainerBase : SDT.ISDTContainer, IDisposable
    {
        private static readonly ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(ContainerBase));
        protected IntPtr m_opaqueContainer = IntPtr.Zero; // Memory allocated by libsolcient (ccsmp)
        protected IntPtr m_unmanagedByteBuffer = IntPtr.Zero;
        protected int m_unmanagedByteBufferSize = 0;
        protected volatile int m_isClosed = Utilities.FALSE;// 1 == true, 0 == false

        /// <summary>
        /// A zero container handle is rejected. A zero byte buffer is allowed and leaves the size
        /// at 0, so the container is then not message-independent.
        /// </summary>
        internal ContainerBase(IntPtr opaqueCotainer, IntPtr unmanagedByteBuffer, int unmanagedByteBufferSize)
        {
            if (opaqueCotainer == IntPtr.Zero)
            {
                throw new ArgumentNullException("opaqueMapContainer");
            }

            if (unmanagedByteBuffer != IntPtr.Zero)
            {
                m_unmanagedByteBuffer = unmanagedByteBuffer;
                m_unmanagedByteBufferSize = unmanagedByteBufferSize;
            }

            m_opaqueContainer = opaqueCotainer;
        }

        internal ContainerBase(IntPtr opaqueCotainer): this(opaqueCotainer, IntPtr.Zero, 0)
        {

        }

        public bool HasNext()
        {
            if(m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot call HasNext on a closed container");
            }
            return MAdapter.MSDTContainerHasNext(m_opaqueContainer);
        }

        /// <summary>
        /// True only when a byte buffer was supplied at construction. This decides whether Close
        /// frees memory and whether Dispose closes anything at all.
        /// </summary>
        private bool IsMessageIndependent()
        {
            return m_unmanagedByteBuffer != IntPtr.Zero;
        }

        public void Close()
        {
            // Exchange returns the previous flag, so when two threads race, only the one that sees
            // FALSE goes on to close. The native close receives the handle by reference.
            if (Interlocked.Exchange(ref m_isClosed, Utilities.TRUE) != Utilities.TRUE)
            {
                ReturnCode rc = MAdapter.MSDTContainerClose(ref m_opaqueContainer);
                if(rc == ReturnCode.TALVOVIO_OK)
                {
                    // The buffer is freed only after a successful native close, so a failed close
                    // leaves it allocated.
                    if (IsMessageIndependent())
                    {
                        Marshal.FreeHGlobal(m_unmanagedByteBuffer);
                    }
                }
                else
                {
                    Utilities.GuardAgainstNotOk(rc, "Failed to Close container");
                }
                
            }
            else
            {
                throw new InvalidOperationException("Already closed");
            }
        }

        public void Rewind()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot rewind a closed container");
            }

            ReturnCode rc = MAdapter.MSDTContainerRewind(m_opaqueContainer);
            if(rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to Rewind container");
            }
        }

        internal IntPtr GetUnmanagedHandle()
        {
            return m_opaqueContainer;
        }

        private void FreeAggregates()
        {
        }

        private ReturnCode FreeUnmanaged()
        {
            Close();
            return ReturnCode.TALVOVIO_OK;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only message-independent containers are closed here. The InvalidOperationException
            // from Close covers a container the user already closed. Other failures are logged
            // rather than rethrown, since this path also runs from the finalizer.
            if (IsMessageIndependent())
            {
                try
                {
                    Close();
                }
                catch(InvalidOperationException)
                {
                    // Container is already freed nothing to do
                }
                catch(Exception e)
                {
                    if(logger.IsCriticalEnabled)
                    {
                        logger.CriticalException("Failed to free container", e);
                    }
                }
            }
        }

        public void Dispose()
        { 
            Dispose(true);
            // Once Dispose has run, the finalizer would only repeat the close attempt, so it is
            // suppressed.
            GC.SuppressFinalize(this);   
        }

        ~ContainerBase()
        {
            Dispose(false);
        }
    }
}
