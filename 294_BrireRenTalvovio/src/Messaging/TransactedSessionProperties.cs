using System;
using BrireRen.Talvovio.Utils.Types;
namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// Defines the transacted session properties.
    /// </summary>
    [Serializable]
    public class TransactedSessionProperties : BaseProperties {
 
        #region CSDK Property Mapping

        internal enum CSDKPROPERTY {
            TRANSACTEDSESSION_HAS_PUBLISHER,
            TRANSACTEDSESSION_CREATE_MESSAGE_DISPATCHER,
            TRANSACTEDSESSION_REQUEST_TIMEOUT_MS
        };
        #endregion

        /// <summary>
        /// Defines the set of transacted session properties that can be modified by the user.
        /// </summary>
        public enum PROPERTY {
            /// <summary>
            /// The transacted session is going to have producer(s) for publishing
            /// </summary>
            Publisher = CSDKPROPERTY.TRANSACTEDSESSION_HAS_PUBLISHER,
            /// <summary>
            /// Create internal dispatcher to send messages upwards
            /// </summary>
            CreateMessageDispatcher = CSDKPROPERTY.TRANSACTEDSESSION_CREATE_MESSAGE_DISPATCHER,
            /// <summary>
            /// Timeout for try operations, such as commit() 
            /// </summary>
            OperationTimeoutInMsecs = CSDKPROPERTY.TRANSACTEDSESSION_REQUEST_TIMEOUT_MS
        }

        //
        // Publisher get/set methods
        //
        /// <summary>
        /// The transacted session is going to have producer(s) for publishing
        /// </summary>
        public Nullable<bool> HasPublisher {
            // All three values are nullable and set by no constructor, so each reads null until
            // assigned. Null means not specified, as opposed to false or 0.
            get { return (Nullable<bool>)GetPropertyValue(CSDKPROPERTY.TRANSACTEDSESSION_HAS_PUBLISHER.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.TRANSACTEDSESSION_HAS_PUBLISHER.ToString(), value); }
        }

        //
        // CreateMessageDispatcher get/set methods
        //
        /// <summary>
        /// Create internal dispatcher to send messages upwards
        /// </summary>
        public Nullable<bool> CreateMessageDispatcher {
            get { return (Nullable<bool>)GetPropertyValue(CSDKPROPERTY.TRANSACTEDSESSION_CREATE_MESSAGE_DISPATCHER.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.TRANSACTEDSESSION_CREATE_MESSAGE_DISPATCHER.ToString(), value); }
        }

        //
        // OperationTimeoutInMsecs get/set methods
        //
        /// <summary>
        /// Timeout for try operations, such as commit() 
        /// </summary>
        public Nullable<int> OperationTimeoutInMsecs {
            // The unit is milliseconds; no range check is applied here, so zero or negative values
            // are stored as given.
            get { return (Nullable<int>)GetPropertyValue(CSDKPROPERTY.TRANSACTEDSESSION_REQUEST_TIMEOUT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.TRANSACTEDSESSION_REQUEST_TIMEOUT_MS.ToString(), value); }
        }
    }
}
