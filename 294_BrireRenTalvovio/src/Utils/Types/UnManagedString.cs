using System;
using System.Runtime.InteropServices;
using System.Threading;
using BrireRen.Talvovio.Messaging;

namespace BrireRen.Talvovio.Utils.Types
{
    /// <summary>
    /// UnManagedString class is a wrapper for unmanaged string objects hosted by the
    /// client library that are subject to changing managed memory, such as during
    /// a message dispatch callback.
    /// </summary>
    internal sealed class UnManagedString
    {
        private String m_name;
        private IntPtr m_unmanaged = IntPtr.Zero;
        private uint m_unmanagedLength;
        /// <summary>
        /// An int rather than a bool so Interlocked.Exchange can flip it atomically in Dispose.
        /// </summary>
        private volatile int m_isDisposed = Utilities.FALSE;

        /// <summary>
        /// UnManagedString Constructor.  
        /// </summary>
        /// <param name="name">The managed reference to the string to bind to.</param>
        public UnManagedString(String name, bool allocateUnmanaged)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            this.m_name = name;
            // Without allocation the handle stays IntPtr.Zero, which FreeUnmanaged skips, so
            // disposal then frees nothing.
            if (allocateUnmanaged == true)
            {
                int len = 0;
                m_unmanaged = Utilities.StringToHGlobalUTF8(this.m_name, out len);
                m_unmanagedLength = (uint)len;
            }
        }

        /// <summary>
        /// Destructor.  
        /// </summary>
        ~UnManagedString()
        {
            // The finalizer passes false so only unmanaged memory is released; managed aggregates
            // may already have been finalized.
            this.Dispose(false);
        }

        /// <summary>
        /// Dispose method.  The only way the user should dispose and free resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Once Dispose has freed the memory the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Frees the managed aggregate objects for this object.
        /// </summary>
        private void FreeAggregates()
        {
        }


        /// <summary>
        /// Actually does the unmanaged resource cleanup.
        /// </summary>
        /// <returns>Always returns TALVOVIO_OK since there isnt any failure we can detect or deal with.</returns>
        private ReturnCode FreeUnmanaged()
        {
            if (this.m_unmanaged != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this.m_unmanaged); // allocated via AllocHGlobal()
            }
            return ReturnCode.TALVOVIO_OK;
        }

        /// <summary>
        /// Dispose pattern implementation.
        /// </summary>
        /// <param name="disposing">Flag indicating if this instance is disposing.</param>
        private void Dispose(bool disposing)
        {
            // Exchange returns the old value, so only the first caller, whether Dispose or the
            // finalizer, runs the cleanup; repeated calls do nothing and the memory is freed once.
            if (Interlocked.Exchange(ref this.m_isDisposed, Utilities.TRUE) != Utilities.TRUE)
            {
                if (disposing == true)
                {
                    // called by user code try to free managed and unmanaged memory
                    this.FreeAggregates();
                }
                // called by user code or garbage collector try to free any unmanaged memory first
                this.FreeUnmanaged();
            }
        }

        /// <summary>
        /// Accessor method to obtain this unmanaged memory pointer referenced by this instance.
        /// </summary>
        /// <returns>Unmanaged memory pointer for this instance - maybe NULL if the unmanaged memory was never created for this instance.</returns>
        internal IntPtr GetUnmanagedHandle()
        {
            return this.m_unmanaged;
        }

        /// <summary>
        /// Accessor method to get the length of the unmanaged string.
        /// </summary>
        /// <returns>Length of the unmanaged string.</returns>
        internal uint GetLength()
        {
            return m_unmanagedLength;
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
