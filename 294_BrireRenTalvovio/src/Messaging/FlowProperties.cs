using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging  {

    /// <summary>
    /// This class defines the properties that apply the creation of a Flow Object.
    /// </summary>
    [Serializable]
    public class FlowProperties : BaseProperties {
        #region CSDK Property Mapping
        //
        // Local properties
        //

        // default acknowledgment timer in milliseconds
        private const int TalvovioFlowPropDefaultAckTimer = 1000;
        // default acknowledgment threshold
        private const int TalvovioFlowPropAckThreshold = 60;
        // default param to block the bind until it is completed
        private const bool TalvovioFlowPropDefaultBindBlocking = true;
        // default param to notify the receiver that a message has been delivered
        private const bool TalvovioFlowPropDefaultAutoAck = true;
        // default bind timeout in milliseconds
        private const int TalvovioFlowPropDefaultBindTimeoutInMsecs = 10000;
        // default flow buffer to handle & process the packages: 255
        private const int TalvovioFlowPropDefaultWindowSize = 255;
        // default number of bind attempts
        private const int TalvovioFlowPropDefaultMaxBindTries = 3;
        // default bind id
        private const BIND_ENTITY TalvovioFlowPropDefaultBindEntityId = BIND_ENTITY.TALVOVIO_FLOW_PROP_BIND_ENTITY_SUB;
        // default bind name: empty
        private const string TalvovioFlowPropDefaultBindName = "";
        // default topic to use
        private const string TalvovioFlowPropDefaultTopic = "";

        #region Enums

        //
        // local properties names id
        //
        internal enum CSDKPROPERTY {
            /// <summary>
            /// Whether the Flow bind procedure is blocking.
            /// </summary>
            FLOW_BIND_BLOCKING,
            /// <summary>
            /// The timeout for the Flow bind procedure. 
            /// </summary>
            FLOW_BIND_TIMEOUT_MS,
            /// <summary>
            /// The type of endpoint to which the Flow will bind.
            /// </summary>
            FLOW_BIND_ENTITY_ID, // see BINDE_ENTITY
            /// <summary>
            /// The name of the endpoint to which the Flow will bind.
            /// </summary>
            FLOW_BIND_NAME,
            /// <summary>
            /// The size of the Flow receive window.
            /// </summary>
            FLOW_WINDOWSIZE,
            /// <summary>
            /// Whether message provisional response is to be sent upon receipt of the message.
            /// </summary>
            FLOW_AUTOACK,
            /// <summary>
            /// The topic name passed in the bind request to the router.
            /// This is applicable for only queue bind requests.
            /// This will be used when a new topic endpoint is to be created and added to the queue.
            /// </summary>
            FLOW_TOPIC,
            /// <summary>
            /// Bind attempt counter; when it is greater than 0, the bind operation will be reattempted.
            /// </summary>
            FLOW_MAX_BIND_TRIES,
            /// <summary>
            /// Time period of the acknowledgment timer in milliseconds.
            /// </summary>
            FLOW_ACK_TIMER_MS,
            /// <summary>
            /// The max number of outstanding, unacknowledged messages on a subscriber 
            /// before an acknowledgement is triggered.
            /// This parameter is a fallback in case low traffic leads to your timeout 
            /// being hit before the max number of unacknowledged messages is hit.
            /// </summary>
            FLOW_ACK_THRESHOLD,
            /// <summary>
            /// Whether the bound endpoint is durable.
            /// </summary>
            FLOW_BIND_ENTITY_DURABLE, // 0 or 1

            //
            // CSDK Dynamic Topic Subscription Support
            //

            /// <summary>
            /// Whether the Flow is started when it is created.
            /// </summary>
            FLOW_START_STATE, // 0 or 1

            /// <summary>
            /// The message selector of the Flow.
            /// </summary>
            FLOW_SELECTOR, // string

            /// <summary>
            /// The message acknowledgment mode of the Flow.
            /// </summary>
            FLOW_ACKMODE,

            /// <summary>
            /// Avoid receiving messages that are published via this session.
            /// </summary>
            FLOW_NO_LOCAL,

            // 
            // CSDK ACTIVE FLOW INDICATION
            //

            /// <summary>
            /// Enable active flow indication.
            /// </summary>
            FLOW_ACTIVE_FLOW_IND,

            //
            // Client initiated flow control.
            //

            /// <summary>
            /// Maximum number of unacked messages attribute.
            /// </summary>
            FLOW_MAX_UNACKED_MESSAGES,

            // 
            // local Entity properties
            //

            ENDPOINT_PERMISSION,
            /// <summary>
            /// These endpoint ids continue the numbering after FLOW_MAX_UNACKED_MESSAGES, so their
            /// integer values differ from the same names in EndpointProperties.CSDKPROPERTY.
            /// Properties are stored by the enum name string, so the two classes agree by name, not
            /// by number.
            /// </summary>
            ENDPOINT_ACCESSTYPE,
            ENDPOINT_QUOTA_MB,
            ENDPOINT_MAXMSG_SIZE,
            ENDPOINT_RESPECTS_MSG_TTL,
            ENDPOINT_DISCARD_BEHAVIOR,
            ENDPOINT_MAXMSG_REDELIVERY
        };

        //
        // BIND_ENTITY
        //

        internal enum BIND_ENTITY {
            /// <summary>
            /// Values start at 1, not 0, so a default(BIND_ENTITY) of 0 matches none of the named
            /// members.
            /// </summary>
            TALVOVIO_FLOW_PROP_BIND_ENTITY_SUB = 1,
            TALVOVIO_FLOW_PROP_BIND_ENTITY_QUEUE = 2,
            TALVOVIO_FLOW_PROP_BIND_ENTITY_TE = 3
        }

        #endregion

        /// <summary>
        /// PROPERTY defines the set of properties that can be modified by the User.
        /// </summary>
        public enum PROPERTY {
            /// <summary>
            /// Whether the Flow bind procedure is blocking.
            /// </summary>
            BindBlocking = CSDKPROPERTY.FLOW_BIND_BLOCKING,
            /// <summary>
            /// The timeout for the Flow bind procedure. 
            /// </summary>
            BindTimeoutInMsecs = CSDKPROPERTY.FLOW_BIND_TIMEOUT_MS,
            /// <summary>
            /// The size of the Flow receive window.
            /// </summary>
            WindowSize = CSDKPROPERTY.FLOW_WINDOWSIZE,
            /// <summary>
            /// Whether message provisional response is to be sent upon receipt of the message.
            /// </summary>
            [Obsolete("Use AckMode instead ",false)]
            AutoAck = CSDKPROPERTY.FLOW_AUTOACK,
            /// <summary>
            /// Bind attempt counter; when it is greater than 0, the bind operation will be reattempted.
            /// </summary>
            BindRetries = CSDKPROPERTY.FLOW_MAX_BIND_TRIES,
            /// <summary>
            /// Time period of the acknowledgment timer in milliseconds.
            /// </summary>
            AckTimerInMsecs = CSDKPROPERTY.FLOW_ACK_TIMER_MS,
            /// <summary>
            /// The max number of outstanding, unacknowledged messages on a subscriber 
            /// before an acknowledgement is triggered.
            /// This parameter is a fallback in case low traffic leads to your timeout 
            /// being hit before the max number of unacknowledged messages is hit.
            /// </summary>
            AckThreshold = CSDKPROPERTY.FLOW_ACK_THRESHOLD,
            //
            // Dynamic Topic Subscription support
            //
            FlowStartState = CSDKPROPERTY.FLOW_START_STATE,
            /// <summary>
            /// Selector, AckMode and NoLocal have no XML doc here; their meaning is documented on
            /// CSDKPROPERTY.
            /// </summary>
            Selector = CSDKPROPERTY.FLOW_SELECTOR,
            AckMode = CSDKPROPERTY.FLOW_ACKMODE,
            NoLocal = CSDKPROPERTY.FLOW_NO_LOCAL,
            //
            // Active Flow Indication
            //
            ActiveFlowInd = CSDKPROPERTY.FLOW_ACTIVE_FLOW_IND,
            //
            // Client initiated flow control.
            //
            MaxUnackedMessages = CSDKPROPERTY.FLOW_MAX_UNACKED_MESSAGES
        };

        #endregion

        /// <summary>
        /// Initializes an new instance of the <see cref="FlowProperties">FlowProperties</see> class, 
        /// setting up all properties to the default values.
        /// </summary>
        public FlowProperties() {
            // initialize the values
            BindBlocking = TalvovioFlowPropDefaultBindBlocking;
            // Every property whose getter casts to a non-nullable type is set here; a value left
            // unset would come back as null, and unboxing null into bool or int throws
            // NullReferenceException.
            BindName = TalvovioFlowPropDefaultBindName;
            BindRetries = TalvovioFlowPropDefaultMaxBindTries;
            TopicName = TalvovioFlowPropDefaultTopic;
            WindowSize = TalvovioFlowPropDefaultWindowSize;
            BindTimeoutInMsecs = TalvovioFlowPropDefaultBindTimeoutInMsecs;
            BindEntity = TalvovioFlowPropDefaultBindEntityId;
            AckTimerInMsecs = TalvovioFlowPropDefaultAckTimer;
            AckThreshold = TalvovioFlowPropAckThreshold;
            //
            // dynamic topic subscription support
            //

            FlowStartState = true;
            // Selector starts as an empty string rather than null, so readers of the default
            // object get "".
            Selector = "";
            ActiveFlowInd = false;
            NoLocal = false;
            BindEntityDurable = true;
            //
            // Entity Property Defaults - must not override
            //
            MaxMsgSize = null;
            // Entity settings start as null, meaning not set by the user; a null is kept as the
            // stored value and passed on unchanged.
            Quota = null;
            AccessType = null;
            Permission = null;
        }

        //
        // Entity Properties
        //

        internal int? MaxMsgSize {
            // Internal nullable view of the endpoint settings, kept under the same string keys
            // that EndpointProperties uses.
            get { return (int?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_SIZE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_SIZE.ToString(), value); }
        }
        internal int? Quota {
            get { return (int?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_QUOTA_MB.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_QUOTA_MB.ToString(), value); }
        }
        internal bool? RespectsMsgTTL {
            get { return (bool?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_RESPECTS_MSG_TTL.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_RESPECTS_MSG_TTL.ToString(), value); }
        }
        internal EndpointProperties.EndpointAccessType? AccessType {
            get { return (EndpointProperties.EndpointAccessType?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_ACCESSTYPE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_ACCESSTYPE.ToString(), value); }
        }
        internal EndpointProperties.EndpointPermission? Permission {
            get { return (EndpointProperties.EndpointPermission?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_PERMISSION.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_PERMISSION.ToString(), value); }
        }
        internal EndpointProperties.EndpointDiscardBehavior? DiscardBehavior {
            get { return (EndpointProperties.EndpointDiscardBehavior?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_DISCARD_BEHAVIOR.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_DISCARD_BEHAVIOR.ToString(), value); }
        }
        internal int? MaxMsgRedelivery {
            get { return (int?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_REDELIVERY.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_REDELIVERY.ToString(), value); }
        }

        //
        // Endpoint Props
        //

        public MessageAckMode AckMode {
            // AckMode is never set in the constructor, so the stored value is null until assigned
            // and the getter falls back to AutoAck. This keeps AutoAck reading true on a fresh
            // object.
            get { return (MessageAckMode)(GetPropertyValue(CSDKPROPERTY.FLOW_ACKMODE.ToString()) ?? MessageAckMode.AutoAck); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_ACKMODE.ToString(), value); }
        }
        public string Selector {
            get { return (string)GetPropertyValue(CSDKPROPERTY.FLOW_SELECTOR.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_SELECTOR.ToString(), value); }
        }

        //
        // local bind properties get/set methods
        //

        public bool BindBlocking {
            // The cast to bool throws if the stored value is null; the constructor sets a default
            // to avoid that.
            get { return (bool)GetPropertyValue(CSDKPROPERTY.FLOW_BIND_BLOCKING.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_BIND_BLOCKING.ToString(), value); }
        }

        public int BindTimeoutInMsecs {
            get { return (int)GetPropertyValue(CSDKPROPERTY.FLOW_BIND_TIMEOUT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_BIND_TIMEOUT_MS.ToString(), value); }
        }

        public int WindowSize {
            get { return (int)GetPropertyValue(CSDKPROPERTY.FLOW_WINDOWSIZE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_WINDOWSIZE.ToString(), value); }
        }

        public int BindRetries {
            get { return (int)GetPropertyValue(CSDKPROPERTY.FLOW_MAX_BIND_TRIES.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_MAX_BIND_TRIES.ToString(), value); }
        }


        [Obsolete("Use AckMode instead", false)]
        public bool AutoAck {
            // Only AutoAck maps to true; every other ack mode reads as false.
            get { if (AckMode == MessageAckMode.AutoAck) return true; else return false; }
            // Setting false always selects ClienAck, even when AckMode held some other non-auto
            // mode.
            set { if (value) { AckMode = MessageAckMode.AutoAck; } else { AckMode = MessageAckMode.ClienAck; } }
        }

        public int AckTimerInMsecs {
            get { return (int)GetPropertyValue(CSDKPROPERTY.FLOW_ACK_TIMER_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_ACK_TIMER_MS.ToString(), value); }
        }

        public int AckThreshold {
            get { return (int)GetPropertyValue(CSDKPROPERTY.FLOW_ACK_THRESHOLD.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_ACK_THRESHOLD.ToString(), value); }
        }

        //
        // Dynamic topic subscription support get/set methods
        //

        public bool FlowStartState {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.FLOW_START_STATE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_START_STATE.ToString(), value); }
        }

        public bool NoLocal {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.FLOW_NO_LOCAL.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_NO_LOCAL.ToString(), value); }
        }

        //
        // Active Flow Indication get/set methods
        //
        public bool ActiveFlowInd {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.FLOW_ACTIVE_FLOW_IND.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_ACTIVE_FLOW_IND.ToString(), value); }
        }

        //
        // Client Initaited Flow Control Get/Set methods
        //

        public int MaxUnackedMessages {
            // MaxUnackedMessages has no default in the constructor; reading it before it is set
            // unboxes null and throws.
            get { return (int)GetPropertyValue(CSDKPROPERTY.FLOW_MAX_UNACKED_MESSAGES.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_MAX_UNACKED_MESSAGES.ToString(), value); }
        }

        //
        // internal properties get/set methods
        //

        internal BIND_ENTITY BindEntity {
            // The stored value is the enum member itself, boxed; the constructor default is
            // BIND_ENTITY_SUB (1).
            get { return (BIND_ENTITY)GetPropertyValue(CSDKPROPERTY.FLOW_BIND_ENTITY_ID.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_BIND_ENTITY_ID.ToString(), value); }
        }

        internal bool BindEntityDurable {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.FLOW_BIND_ENTITY_DURABLE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_BIND_ENTITY_DURABLE.ToString(), value); }
        }

        internal string BindName {
            get { return (string)GetPropertyValue(CSDKPROPERTY.FLOW_BIND_NAME.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_BIND_NAME.ToString(), value); }
        }

        internal string TopicName {
            get { return (string)GetPropertyValue(CSDKPROPERTY.FLOW_TOPIC.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.FLOW_TOPIC.ToString(), value); }
        }

        #region ISerializable & Clone Members

        /// <summary>
        /// Creates a String representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // Only members listed in PROPERTY are printed, so internal bind and entity values do
            // not appear.
            return Utilities.ToString(this, typeof(PROPERTY));
        }

        /// <summary>
        /// Updates a FlowProperties instance with values from a dictionary, exactly like:
        /// 
        /// FlowProperties fp = new FlowProperties();
        /// foreach (KeyValuePair&lt;string, string> entry in dictionary)
        ///   fp.Replace(entry.Key, entry.Value);
        ///  
        /// Note:
        /// 
        /// * Any values in the dictionary that do not match a know key are simply ignored.
        /// * Any values in the dictionary that are not of the correct type are simply ignored.
        /// 
        /// </summary>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        public static FlowProperties FromDictionary(IDictionary<string, string> dictionary) {
            FlowProperties properties = new FlowProperties();
            // A null prefix here means unprefixed keys; the prefixed variant below uses
            // "FlowProperties" instead of null.
            BrireRen.Talvovio.Utils.Types.Utilities.UpdateProperties(dictionary, properties, null);
            return properties;
        }

        /// <summary>
        /// Returns a dictionary of properties. This dictionary can be edited an passed to FlowProperties.FromDictionary.
        /// Note: Dynamically added properties (via Replace methods) are NOT included.
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> ToDictionary() {
            return Utilities.ToDictionary(typeof(PROPERTY), this, null);
        }

        /// <summary>
        /// Updates a FlowProperties instance with values from a dictionary, exactly like:
        /// 
        /// FlowProperties fp = new FlowProperties();
        /// foreach (KeyValuePair&lt;string, string> entry in dictionary)
        ///   fp.Replace(prefix + entry.Key, entry.Value);
        ///   
        /// Note:
        /// 
        /// * Any values in the dictionary that do not match a know key are simply ignored.
        /// * Any values in the dictionary that are not of the correct type are simply ignored.
        /// 
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="prefix">String prefix to use, or NULL to use default prefix of 'FlowProperties'.</param>
        public static FlowProperties FromDictionaryWithPrefix(IDictionary<string, string> dictionary, string prefix) {
            FlowProperties properties = new FlowProperties();
            // Passing null for prefix becomes "FlowProperties", so keys like "FlowProperties" plus
            // the property name are matched. To round-trip, use the same prefix argument in
            // ToDictionaryWithPrefix.
            BrireRen.Talvovio.Utils.Types.Utilities.UpdateProperties(dictionary, properties, prefix == null ? "FlowProperties" : prefix);
            return properties;
        }

        /// <summary>
        /// Returns a dictionary of properties. This dictionary can be edited an passed to FlowProperties.FromDictionaryWithPrefix.
        /// Note: Dynamically added properties (via Replace methods) are NOT included.
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> ToDictionaryWithPrefix(string prefix) {
            // Null turns into the same default prefix as FromDictionaryWithPrefix, so the two
            // methods stay symmetric.
            return Utilities.ToDictionary(typeof(PROPERTY), this, prefix == null ? "FlowProperties" : prefix);
        }
        #endregion
    }
}
