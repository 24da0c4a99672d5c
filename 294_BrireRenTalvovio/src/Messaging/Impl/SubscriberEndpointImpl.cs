/*
 * A subscriber endpoint whose stored Name always begins with "#sol/". Equality and hashing use
 * that prefixed name, and Durable is always true.
 */
using System;
using System.Text;
using BrireRen.Talvovio.Utils.Logger;
using static BrireRen.Talvovio.Utils.Types.Utilities;

namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class SubscriberEndpointImpl : AbstractEntity, ISubscriberEndpoint
    {
        private static readonly string PREFIX = "#sol/";

        /// <summary>
        /// The prefix is always added. "abc" becomes "#sol/abc", and a name that already begins
        /// with "#sol/" gets a second prefix.
        /// </summary>
        public SubscriberEndpointImpl(string name, bool allocate)
            : base(PREFIX + name, allocate)
        {
        }

        /// <summary>
        /// Matches any ISubscriberEndpoint whose Name equals this prefixed name.
        /// </summary>
        public override bool Equals(object obj)
        {
            var inst = obj as ISubscriberEndpoint;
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
            builder.Append("ISubscriberEndpoint=[ ").Append("name: ").Append(this.Name).Append(" ]");
            return builder.ToString();
        }

        public bool Durable
        {
            get
            {
                return true;
            }
        }
    }
}
