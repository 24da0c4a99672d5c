/*
 * Base topic destination that stores the receive-all deliver-to-one flag. Equality covers name,
 * that flag and Temporary, while the hash uses only Name. Like QueueImpl, it builds and caches a
 * zero-terminated UTF-8 form of the name the first time it is asked for.
 */
using System;
using System.Text;
using BrireRen.Talvovio.Utils.Logger;
using static BrireRen.Talvovio.Utils.Types.Utilities;

namespace BrireRen.Talvovio.Messaging.Impl
{
    internal abstract class TopicImpl : AbstractDestination, ITopic
    {
        private readonly bool m_isReceiveAllDTO;
        private byte[] nameBytes;

        public TopicImpl(string name, bool allocate, bool receiveAllDeliverToOne, bool temporary)
            : base(name, allocate, temporary)
        {
            this.m_isReceiveAllDTO = receiveAllDeliverToOne;
        }

        public bool IsReceiveAllDeliverToOne
        {
            get
            {
                return this.m_isReceiveAllDTO;
            }
        }

        /// <summary>
        /// Accepts any ITopic implementation, unlike QueueImpl, which needs a QueueImpl. The name,
        /// the flag and Temporary must all match, so a temporary "t" and a non-temporary "t" are
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var inst = obj as ITopic;
            if (inst == null)
            {
                return false;
            }

            return this.Name.Equals(inst.Name) && this.IsReceiveAllDeliverToOne == inst.IsReceiveAllDeliverToOne
                   && this.Temporary == inst.Temporary;
        }

        /// <summary>
        /// Equal topics always share a Name, so hashing on Name alone stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            var builder = new SafeStringBuilder(new StringBuilder());
            builder.Append("Topic=[ ").Append("name: ").Append(this.Name).Append(" , IsReceiveAllDeliverToOne: ");
            builder.Append(this.IsReceiveAllDeliverToOne).Append(" , Temporary: ").Append(this.Temporary).Append(" ]");
            return builder.ToString();
        }

        internal override byte[] GetTrmTopicRepresentation()
        {
            // Built only on the first call and reused afterwards. A change to Name would not be
            // reflected.
            if (this.nameBytes == null)
            {
                try
                {
                    byte[] encodedName = Encoding.UTF8.GetBytes(this.Name);
                    // One byte is added for the zero terminator. For example, "a/b" encodes to 3
                    // bytes and is stored in 4.
                    byte[] zeroTerminatedEncodedName = new byte[encodedName.Length + 1];
                    Array.Copy(encodedName, 0, zeroTerminatedEncodedName, 0, encodedName.Length);
                    this.nameBytes = zeroTerminatedEncodedName;
                }
                catch (EncoderFallbackException)
                {
                    // On encoding failure an empty, unterminated array is cached, and every later
                    // call returns it.
                    this.nameBytes = new byte[0];
                }
            }

            return this.nameBytes;
        }
    }
}
