/*
 * Holds an entity's name as an UnManagedString, so one object gives both a managed Name and a
 * native pointer to the same text. It frees that native copy through the Dispose/finalizer
 * pattern. AbstractDestination adds a temporary flag, fixed at construction, and protected fields
 * for a cached TRM topic byte array with an offset and length into it, which its accessors return
 * as stored.
 */
using BrireRen.Talvovio.Utils.Types;
using System;

namespace BrireRen.Talvovio.Messaging.Impl
{
    internal abstract class AbstractEntity : IDisposable
    {
        private UnManagedString m_physicalName;

        protected AbstractEntity(String name, bool allocateUnmanaged)
        {
            m_physicalName = new UnManagedString(name, allocateUnmanaged);
        }

        //This pointer is used by the interconnects.
        internal IntPtr GetUnmanagedHandle()
        {
            return m_physicalName.GetUnmanagedHandle();
        }

        public String Name
        {
            get { return m_physicalName.ToString(); }
        }

        /// <summary>
        /// Replaces the wrapper with a new one, so later GetUnmanagedHandle calls return the new
        /// wrapper's pointer rather than the one handed out before.
        /// </summary>
        public void UpdateName(String name, bool allocateUnmanaged)
        {
            m_physicalName = new UnManagedString(name, allocateUnmanaged);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~AbstractEntity()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs from both Dispose and the finalizer. fromDispose is not consulted, so the name
        /// wrapper is disposed on either path. The null check covers a wrapper that was never
        /// assigned, for example when the constructor threw.
        /// </summary>
        protected virtual void Dispose(bool fromDispose)
        {
            if (m_physicalName != null)
            {
                m_physicalName.Dispose();
            }
        }

        public override String ToString()
        {
            return Name;
        }
    }

    internal abstract class AbstractDestination : AbstractEntity, IDestination
    {
        private bool m_isTemporary = false;

        // Cache of TRM topic byte[]'s for performance
        protected byte[] m_trmTopicBytes; // Note, not a COPY, so don't modify the bytes
        /// <summary>
        /// Offset and length describe a slice within m_trmTopicBytes. Nothing in these classes
        /// assigns them, so they read 0 unless derived code sets them.
        /// </summary>
        protected int m_trmDestOffset;
        protected int m_trmDestLength;

        /// <summary>
        /// Gets the TRM topic representation of the destination.
        /// </summary>
        abstract internal byte[] GetTrmTopicRepresentation();

        protected AbstractDestination(String name, bool allocateUnmanaged)
            : base(name, allocateUnmanaged)
        {
        }

        protected AbstractDestination(String name, bool allocateUnmanaged, bool temporary)
            : base(name, allocateUnmanaged)
        {
            m_isTemporary = temporary;
        }

        public bool Temporary
        {
            get { return m_isTemporary; }
        }

        internal int GetTrmDestOffset()
        {
            return m_trmDestOffset;
        }

        internal int GetTrmDestLength()
        {
            return m_trmDestLength;
        }
    }
}
