using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Utils.Types;
namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// A dynamically created XPath expression.
    /// </summary>
    [Serializable]
    public class XpeProperties {

        /// <summary>
        /// The NULL constant for consumer ID
        /// </summary>
        public static readonly long NULL_CONSUMERID = 4294967295;

        private string m_expression;
        private bool m_isFilter;
        /// <summary>
        /// The sentinel 4294967295 is 2^32 − 1, the largest unsigned 32-bit value; it is held in a
        /// long because it overflows int.
        /// </summary>
        private long m_consumerId = NULL_CONSUMERID;
        /// <summary>
        /// Stays null until assigned; ToString then omits the Namespaces section.
        /// </summary>
        private IDictionary<string, string> m_nameSpaces;

        /// <summary>
        /// XPath 2.0 expression.
        /// </summary>
        public string Expression {
            get { return m_expression; }
            set { m_expression = value; }
        }

        /// <summary>
        /// Determines whether the given XPath expression is a filter expression to be matched against each arriving message.
        /// </summary>
        public bool IsFilter {
            get { return m_isFilter; }
            set { m_isFilter = value; }
        }

        /// <summary>
        /// The ID of the consumer that is associated with an Xpath filter expression for ADB routing.
        /// </summary>
        public long ConsumerId {
            get { return m_consumerId; }
            set { m_consumerId = value; }
        }

        /// <summary>
        /// Namespaces: This property is currently read-only; you cannot set it directly.
        /// The extracted namespaces and namespace prefix mappings from the XPath expression are stored here. 
        /// Any namespaces displayed here are the default namespaces from the SDK and namespaces matched from the provided XPath expression. 
        /// Any namespace prefixes declared within the XPath expression will be matched within this mapping.
        /// </summary>
        public IDictionary<string, string> Namespaces { 
            get { return m_nameSpaces; }
            set { m_nameSpaces = value; }
        }
        
        #region ISerializable & Clone Members

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            // This class does not derive from BaseProperties, so it defines its own Clone.
            // Namespaces is copied deeply along with the rest, not shared.
            return Utilities.DeepCopy<XpeProperties>(this);
        }

        /// <summary>
        /// Creates a String representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            Utilities.SafeStringBuilder sb = new Utilities.SafeStringBuilder(new System.Text.StringBuilder());
            sb.Append("XpeProperties=[ ");
            sb.Append("Expression: ").Append(Expression);
            sb.Append(" , isFilter: ").Append(IsFilter).Append(" , ConsumerId: ").Append(ConsumerId);
            // Entries are printed in the dictionary's enumeration order.
            if(m_nameSpaces != null){
               sb.Append(", Namespaces=[");
               foreach(KeyValuePair<string, string> nameSpace in m_nameSpaces) {
                  sb.Append("(").Append(nameSpace.Key).Append(",").Append(nameSpace.Value).Append(")");
               }
               sb.Append("]");
            }
            sb.Append(" ]");
            return sb.ToString();
        }
        #endregion
    }
}
