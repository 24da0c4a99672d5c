using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Utils.Types;
namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// This class defines the properties for an endpoint.
    /// </summary>
    [Serializable]
    public class EndpointProperties : BaseProperties {
        #region CSDK Property Mapping

        /// <summary>
        /// Indexed by the integer value of EndpointPermission, from None = 0 to Delete = 4.
        /// Reordering either one breaks the mapping, and adding a permission needs a matching entry
        /// here.
        /// </summary>
        internal static string[] EndpointPermissionToCSDKValues =  { "n", "r", "c", "m", "d" };

        //
        // Entity Prop ids
        //

        internal enum CSDKPROPERTY {
            /// <summary>
            /// The names are used as property keys, and FlowProperties stores the same endpoint
            /// settings under the same names. Renaming one here has to be matched there.
            /// </summary>
            ENDPOINT_ID,
            ENDPOINT_NAME,
            ENDPOINT_DURABLE,
            ENDPOINT_PERMISSION,
            ENDPOINT_ACCESSTYPE,
            ENDPOINT_QUOTA_MB,
            ENDPOINT_MAXMSG_SIZE,
            ENDPOINT_RESPECTS_MSG_TTL,
            ENDPOINT_DISCARD_BEHAVIOR,
            ENDPOINT_MAXMSG_REDELIVERY
        };

        internal enum ENDPOINT_ENTITY
        {
            /// <summary>
            /// QUEUE = 2 and TE = 3 match FlowProperties.BIND_ENTITY's queue and topic endpoint
            /// values. CLIENT_NAME = 4 has no counterpart there.
            /// </summary>
            QUEUE = 2,
            TE = 3,
            CLIENT_NAME = 4
        }

        #endregion

        /// <summary>
        /// PROPERTY defines the set of properties that can be modified by the User.
        /// </summary>
        public enum PROPERTY {
            /// <summary>
            /// The maximum message size the Queue can receive.
            /// </summary>
            MaxMsgSize = CSDKPROPERTY.ENDPOINT_MAXMSG_SIZE,
            /// <summary>
            /// The maximum amount of memory the Queue can use before a Producer gets a Reject Notification
            /// </summary>
            Quota = CSDKPROPERTY.ENDPOINT_QUOTA_MB,
            /// <summary>
            /// A queue is considered exclusive with respect to message selection. All consumers receive all messages received by the Queue (regardless of the Selector)
            /// </summary>
            AccessType = CSDKPROPERTY.ENDPOINT_ACCESSTYPE,
            /// <summary>
            /// The discard behavior of the Endpoint.
            /// </summary>
            DiscardBehavior = CSDKPROPERTY.ENDPOINT_DISCARD_BEHAVIOR,
            /// <summary>
            /// Permission level to use when a client provisions this queue and does not explicity specify a Permission level.
            /// </summary>
            Permission = CSDKPROPERTY.ENDPOINT_PERMISSION,
            /// <summary>
            /// State whether the message router is to consider max-time-to-live in the message.
            /// </summary>
            RespectsMsgTTL = CSDKPROPERTY.ENDPOINT_RESPECTS_MSG_TTL,
            /// <summary>
            /// the maximum redelivery to set for messages consumed from this Endpoint.
            /// </summary>
            MaxMsgRedelivery = CSDKPROPERTY.ENDPOINT_MAXMSG_REDELIVERY
        };

        /// <summary>
        /// The access type of the Endpoint
        /// </summary>
        public enum EndpointAccessType {
            /// <summary>Endpoint will share the received messages among consumers on their arrival order.</summary>
            NonExclusive = 0,
            /// <summary>Endpoint will deliver all messages to each consumer.</summary>
            Exclusive = 1
        }

        /// <summary>
        /// The discard behavior of the Endpoint.
        /// </summary>
        public enum EndpointDiscardBehavior {
            /// <summary>
            /// Message discard notification to sender enabled.
            /// </summary>
            NotifySenderOn = 1,
            /// <summary>
            /// Message discard notification to sender disabled.
            /// </summary>
            NotifySenderOff = 2,
        }

        /// <summary>
        /// The maximum permission level when a client dynamically provisions this Endpoint and does not explicitly specify a permission level.
        /// </summary>
        public enum EndpointPermission {
            /// <summary>No permission.</summary>
            None = 0,
            /// <summary>Permission to receive a message from the endpoint.</summary>
            ReadOnly = 1,
            /// <summary>Permission to <see cref="IQueue"/> or <see cref="ITopicEndpoint"/> access, createProducer, createConsumer and delete a message on the Endpoint. </summary>
            Consume = 2,
            /// <summary>Can modify the topic of a message when publishing messages via the Endpoint.</summary>
            ModifyTopic = 3,
            /// <summary>Permission to delete the Endpoint.</summary>
            Delete = 4
        }


        /// <summary>
        /// Creates an instance of the <see cref="EndpointProperties">EndpointProperties</see> with default settings.
        /// </summary>
        public EndpointProperties() {
            //
            // MaxMsgSize.Nullable == TRUE, means the max message size is not set by the user. the Appliance
            // uses it's default support size.
            //
            MaxMsgSize = null;
            //
            // Initial byte capacity of the endpoint; the maximum memory the endpoint can use before
            // a producer receives a Guaranteed Message Reject Notification. For endpoints with 
            // an AccessType of Exclusive, this value has to be shared between all endpoints within
            // the endpoint group.
            //
            Quota = null;
            //
            // A queue type is exclusive with respect to message selection.
            //
            AccessType = null;
            //
            // Client requests to dynamically create an Endpoint that does not exist on 
            // the Appliance should set this value to indicate the maximum permissions that 
            // a client may have when managing this endpoint.
            //
            Permission = null;
            //
            // Even though the endpoint can be temporary, the client will be able to get access 
            // to the previously existing endpoint. That is, the client will be able to 
            // acquire a flow to consume messages from it regardless of any previous settings
            // (temporary/durable).
            //
            EndpointDurable = true;
            //
            // The endpoint defaults to a topic endpoint
            //
            EndpointId = ENDPOINT_ENTITY.TE;
            //
            // Endpoint name can be empty, where the endpoint is anonymous, otherwise it is 
            // the queue or topic endpoint name.
            //
            EndpointName = "";
            //
            // Time To Live expiry has the same semantics as DMQ eligibity. The Queue only respects TTL if this property is set to true.
            //
            RespectsMsgTTL = false;

            // DiscardBehavior starts unset (null); its enum has no 0 member, so
            // default(EndpointDiscardBehavior) is not a named value.
            DiscardBehavior = null;
            //
            // max-redelivery to set for messages consumed from this Endpoint.
            //
            MaxMsgRedelivery = null;
        }
        //
        //
        // Entity Property set/get methods
        //

        internal ENDPOINT_ENTITY EndpointId {
            // EndpointId and EndpointDurable are read with non-nullable casts; they rely on the
            // constructor defaults (TE, durable).
            get { return (ENDPOINT_ENTITY)GetPropertyValue(CSDKPROPERTY.ENDPOINT_ID.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_ID.ToString(), value); }
        }

        internal bool EndpointDurable {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.ENDPOINT_DURABLE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_DURABLE.ToString(), value); }
        }

        internal string EndpointName {
            get { return (string)GetPropertyValue(CSDKPROPERTY.ENDPOINT_NAME.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_NAME.ToString(), value); }
        }

        //
        // MaxMsgSize get/set methods
        //
        /// <summary>
        /// The maximum message size the Queue can receive.
        /// </summary>
        public int? MaxMsgSize {
            get { return (int?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_SIZE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_SIZE.ToString(), value); }
        }

        //
        // Quota get/set methods
        //
        /// <summary>
        /// The maximum amount of memory the Queue can use before a Producer gets a Reject Notification
        /// </summary>
        public int? Quota {
            get { return (int?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_QUOTA_MB.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_QUOTA_MB.ToString(), value); }
        }

        //
        // AccessType get/set methods
        //
        /// <summary>
        /// A queue is considered exclusive with respect to message selection. All consumers receive all messages received by the Queue (regardless of the Selector)
        /// </summary>
        public EndpointAccessType? AccessType {
            get { return (EndpointAccessType?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_ACCESSTYPE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_ACCESSTYPE.ToString(), value); }
        }

        //
        // DiscardBehavior get/set methods
        //
        /// <summary>
        /// The discard behavior of the Endpoint.
        /// </summary>
        public EndpointDiscardBehavior? DiscardBehavior {
            get { return (EndpointDiscardBehavior?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_DISCARD_BEHAVIOR.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_DISCARD_BEHAVIOR.ToString(), value); }
        }

        //
        // Permission get/set methods
        //
        /// <summary>
        /// Permission level to use when a client provisions this queue and does not explicity specify a Permission level.
        /// </summary>
        public EndpointPermission? Permission {
            get { return (EndpointPermission?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_PERMISSION.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_PERMISSION.ToString(), value); }
        }

        //
        // RespectsMsgTTL get/set methods
        //
        /// <summary>
        /// State whether the message router is to consider max-time-to-live in the message.
        /// </summary>
        public bool RespectsMsgTTL {
            // The public type is non-nullable bool here, while FlowProperties exposes the same key
            // as bool?. Assigning null through FlowProperties and reading it from here would
            // throw.
            get { return (bool)GetPropertyValue(CSDKPROPERTY.ENDPOINT_RESPECTS_MSG_TTL.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_RESPECTS_MSG_TTL.ToString(), value); }
        }

        //
        // MaxMsgRedelivery get/set methods
        //
        /// <summary>
        /// the maximum redelivery to set for messages consumed from this Endpoint.
        /// </summary>
        public int? MaxMsgRedelivery {
            get { return (int?)GetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_REDELIVERY.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.ENDPOINT_MAXMSG_REDELIVERY.ToString(), value); }
        }

        #region ISerializable & Clone Members

        public override string ToString() {
            return Utilities.ToString(this, typeof(PROPERTY));
        }
        #endregion
    }
}
