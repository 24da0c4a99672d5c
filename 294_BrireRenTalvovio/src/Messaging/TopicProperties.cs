using System;
using BrireRen.Talvovio.Utils.Types;
namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// A dynamically created topic.
    /// </summary>
    [Serializable]
    public class TopicProperties {
        private string m_topic;
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        private bool m_isRxAllDeliverToOne;

        /// <summary>
        /// Topic name; might have standard topic wildcards in it.
        /// </summary>
        public string Topic {
            get { return m_topic; }
            set { m_topic = value; }
        }

        /// <summary>
        /// For this topic, receive all messages delivered to one consumer at each consuming client.
        /// </summary>
        public bool IsReceiveAllDeliverToOne {
            get { return m_isRxAllDeliverToOne; }
            set { m_isRxAllDeliverToOne = value; }
        }
        
        #region ISerializable & Clone Members

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            // The copy is deep, so it shares no references with this object.
            return Utilities.DeepCopy<TopicProperties>(this);
        }

        /// <summary>
        /// Creates a String representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            Utilities.SafeStringBuilder sb = new Utilities.SafeStringBuilder(new System.Text.StringBuilder());
            sb.Append("TopicProperties=[ ");
            sb.Append("Topic: ").Append(Topic);
            sb.Append(" , IsReceiveAllDeliverToOne: ")
                .Append(IsReceiveAllDeliverToOne).Append(" ]");
            return sb.ToString();
        }
        #endregion
    }
}
