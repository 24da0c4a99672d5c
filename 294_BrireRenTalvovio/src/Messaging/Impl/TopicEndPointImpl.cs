/*
 * Base topic endpoint entity that records a durability flag. Equality and hashing depend on Name
 * alone, so a durable endpoint and a non-durable one with the same name are equal even though
 * ToString shows them differently.
 */
using System;
using System.Text;
using BrireRen.Talvovio.Utils.Logger;
using static BrireRen.Talvovio.Utils.Types.Utilities;

namespace BrireRen.Talvovio.Messaging.Impl
{
    internal abstract class TopicEndPointImpl : AbstractEntity, ITopicEndpoint
    {
        private readonly bool m_isDurable = true;

        public TopicEndPointImpl(string name, bool allocate, bool durable)
            : base(name, allocate)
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
        /// Exposes the base entity's unmanaged handle to other internal code.
        /// </summary>
        internal IntPtr GetUnmanaged()
        {
            return this.GetUnmanagedHandle();
        }

        /// <summary>
        /// Durability is ignored here. Only Name is compared, between any two TopicEndPointImpl
        /// subclasses.
        /// </summary>
        public override bool Equals(object obj)
        {
            var inst = obj as TopicEndPointImpl;
            if (inst == null)
            {
                return false;
            }

            return this.Name.Equals(inst.Name);
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            var builder = new SafeStringBuilder(new StringBuilder());
            builder.Append("ITopicEndpoint=[ ").Append("name: ").Append(this.Name).Append(" , Durable: ").Append(this.Durable).Append(" ]");
            return builder.ToString();
        }
    }
}
