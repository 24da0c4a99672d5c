/*
 * Holds a client name entity. Equality and hashing are both based only on Name, and Durable is
 * always true.
 */
using System;
using System.Text;
using BrireRen.Talvovio.Utils.Logger;
using static BrireRen.Talvovio.Utils.Types.Utilities;

namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class ClientNameImpl : AbstractEntity, IClientName
    {
        public ClientNameImpl(string name, bool allocate)
            : base(name, allocate)
        {
        }

        /// <summary>
        /// Matches any IClientName implementation with the same Name, not only ClientNameImpl.
        /// Because GetHashCode also uses Name alone, equal objects hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            var inst = obj as IClientName;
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
            builder.Append("IClientName=[ ").Append("name: ").Append(this.Name).Append(" ]");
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
