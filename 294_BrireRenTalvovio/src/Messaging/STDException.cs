using System;
using System.Runtime.Serialization;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// A members of this class is thrown when there is a standard run-time failure. 
    /// It usually occurs in a unit of work.
    /// </summary>
    /// <seealso cref="InvalidArgumentException">InvalidArgumentException</seealso>
    /// 
    [Serializable]
    public class STDException : Exception {
        /// <summary>
        /// Creates a standard exception with a string description.
        /// </summary>
        /// <param name="message">Standard exception.</param>
        public STDException(String message)
            : base(message) {
        }

        /// <summary>
        /// Creates a standard exception with a string description and childException.
        /// </summary>
        /// <param name="message">Standard exception</param>
        /// <param name="cause">Child of Exception</param>
        public STDException(String message, Exception cause)
            : base(message, cause) {
        }

        /// <summary>
        /// Creates a standard exception with serlization information
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected STDException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }


    /// <summary>
    /// Field not found exception thrown when a field is invalid.
    /// This could occur during deserialization of map or stream messages. 
    /// </summary>
    /// <seealso cref="STDException">STDException</seealso> 
    [Serializable]
    public class FieldNotFoundException : STDException {
        /// <summary>
        /// This field stays null when the object is rebuilt through the serialization constructor,
        /// which does not restore it.
        /// </summary>
        private readonly String m_entity;
        
        /// <summary>
        /// Returns entity that was not found.
        /// </summary>
        public String EntityNotFound {
            get { return m_entity; }
        }

        /// <summary>
        /// Constructors 
        /// </summary>
        public FieldNotFoundException(String entity, String message)
            : base(message) {
            m_entity = entity;
        }

        /// <summary>
        /// Instantiates a FieldNotFoundException 
        /// </summary>
        /// <param name="entity">entity name</param>
        /// <param name="message">message</param>
        /// <param name="cause">STDException</param>
        public FieldNotFoundException(String entity, String message, Exception cause)
            : base(message, cause) {
            m_entity = entity;
        }

        /// <summary>
        /// Instantiates a FieldNotFoundException
        /// </summary>
        /// <param name="info">SerializationInfo</param> 
        /// <param name="context">StreamingContext</param>
        protected FieldNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        /// <summary>
        /// Retrieves the string representation of this object.
        /// </summary>
        /// <returns>A string description of this object.</returns>
        public override String ToString() {
            // m_entity is concatenated as is, so a null entity prints as an empty name.
            return "Field: " + m_entity + " not found\r\n" + base.ToString();
        }
    }


    [Serializable]
    public class OperationErrorException : Exception {
        /// <summary>
        /// Each constructor sets only one of these two fields, so the other keeps its default: null
        /// for the error info, or the default ReturnCode.
        /// </summary>
        private readonly ReturnCode m_returnCode;
        private readonly SDKErrorInfo m_errorInfo;

        // Package local constructor

        internal OperationErrorException(SDKErrorInfo errorInfo, String message)
            :
            base(message) {
            m_errorInfo = errorInfo;
        }

        // Package local constructor

        internal OperationErrorException(ReturnCode returnCode, String message)
            :
            base(message) {
            m_returnCode = returnCode;
        }

        // Package local constructor
        internal OperationErrorException(ReturnCode returnCode, String message, Exception cause, bool fetchLastSDKError)
            :
            base(message, cause) {
            // The last error is read at construction time, so the error info reflects the native
            // state on the throwing thread at that moment.
            m_returnCode = returnCode;
            // When the flag is false, ErrorInfo stays null.
            if (fetchLastSDKError) {
                m_errorInfo = Talvovio.Messaging.Native.MAdapter.MGetLastError();
            }
        }

        /// <summary>
        /// The ReturnCode received as a return value from a message receive API
        /// </summary>
        public ReturnCode ReturnCode {
            get { return m_returnCode; }
        }

        /// <summary>
        /// If a RC_NATIVE_ERROR is returned from a PublisherReceive() or ConsumerReceive() then
        /// the error info is available prior to the PublisherReceive() or ConsumerReceive() call.  
        /// Should the call 'return' RC_NATIVE_ERROR then the SDKErrorInfo will return null.
        /// 
        /// </summary>
        /// <returns>the last SDK error containing subCode, responseCode and error string</returns>
        public SDKErrorInfo ErrorInfo {
            get {return m_errorInfo;}
        }

        /// <summary>
        /// This serialization constructor restores only the base Exception state; the return code
        /// and error info are not restored.
        /// </summary>
        internal OperationErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        /// <summary>
        /// Retrieves the string representation of this object.
        /// </summary>
        /// <returns>A string description of this object.</returns>
        public override String ToString() {
            // A null m_errorInfo prints as an empty string in this concatenation.
            return "Operation Error: ReturnCode = " + m_returnCode + " Error Info: " + m_errorInfo + "\r\n" + base.ToString();
        }
    }


    /// <summary>
    /// Machine or system fatal error needs to restarted
    /// </summary>
    [Serializable]
    public class FatalErrorException : Exception {
        /// <summary>
        /// Creates a fatal exception with a string description.
        /// </summary>
        /// <param name="message">Fatal exception</param>
        public FatalErrorException(String message)
            : base(message) {
        }

        /// <summary>
        /// Creates a fatal exception with a string description and childException.
        /// </summary>
        /// <param name="message">Fatal exception</param>
        /// <param name="cause">Child of Exception</param>
        public FatalErrorException(String message, Exception cause)
            : base(message, cause) {
        }

        /// <summary>
        /// Creates a fatal exception with serlization information
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected FatalErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
