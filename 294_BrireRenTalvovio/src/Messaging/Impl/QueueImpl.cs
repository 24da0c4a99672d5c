/*
 * Base queue destination that records durability and compares queues by name and durability. It
 * also builds, on first request, a zero-terminated UTF-8 copy of the name and caches it for every
 * later call.
 */
using System;
using System.Text;
using BrireRen.Talvovio.Utils.Logger;
using static BrireRen.Talvovio.Utils.Types.Utilities;

namespace BrireRen.Talvovio.Messaging.Impl
{
    internal abstract class QueueImpl : AbstractDestination, IQueue
    {
        /// <summary>
        /// The initial true is always overwritten by the constructor.
        /// </summary>
        private readonly bool m_isDurable = true;
        private byte[] nameBytes;

        public QueueImpl(string name, bool allocate, bool durable, bool temporary)
            : base(name, allocate, temporary)
        {
            this.m_isDurable = durable;
        }

        public bool Durable
        {
            get
            {
                return this.m_isDurable;
            }
        }

        /// <summary>
        /// Both objects must be QueueImpl. A durable "q1" and a non-durable "q1" are unequal but
        /// share a hash code, which is still consistent because equal queues always have the same
        /// Name.
        /// </summary>
        public override bool Equals(object obj)
        {
            var inst = obj as QueueImpl;
            if (inst == null)
            {
                return false;
            }

            return this.Name.Equals(inst.Name) && this.Durable == inst.Durable;
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            var builder = new SafeStringBuilder(new StringBuilder());
            builder.Append("Queue=[ ").Append("name: ").Append(this.Name).Append(", durable: ").Append(this.Durable).Append(" ]");
            return builder.ToString();
        }

        internal override byte[] GetTrmTopicRepresentation()
        {
            // Encoded once and then reused, on the assumption that Name does not change.
            if (this.nameBytes == null)
            {
                try
                {
                    byte[] encodedName = Encoding.UTF8.GetBytes(this.Name);
                    // The extra byte stays zero and acts as a C-style terminator. For example,
                    // "abc" becomes the 4 bytes 61 62 63 00.
                    byte[] zeroTerminatedEncodedName = new byte[encodedName.Length + 1];
                    Array.Copy(encodedName, 0, zeroTerminatedEncodedName, 0, encodedName.Length);
                    this.nameBytes = zeroTerminatedEncodedName;
                }
                catch (EncoderFallbackException)
                {
                    // The empty array is cached, so later calls return it without trying to encode
                    // again. It has no terminator byte.
                    this.nameBytes = new byte[0];
                }
            }

            return this.nameBytes;
        }
    }
}
