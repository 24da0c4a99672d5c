using System;

namespace BrireRen.Talvovio.Messaging {

    /// <summary>
    /// Context errors are propagated through this <code>EventArgs</code>
    /// </summary>
    public sealed class ContextEventArgs : EventArgs {

        /// <summary>
        /// Either field may be null; a handler should check both before use.
        /// </summary>
        private readonly SDKErrorInfo m_errorInfo;
        private readonly Exception m_ex;
        /// <summary>
        /// Only this library creates these arguments, since the constructor is internal.
        /// </summary>
        internal ContextEventArgs(SDKErrorInfo errorInfo, Exception ex) {
            m_ex = ex;
            m_errorInfo = errorInfo;
        }

        /// <summary>
        /// The error representation of a context get.
        /// If null, there isn't any error information.
        /// </summary>
        public SDKErrorInfo ErrorInfo {
            get { return m_errorInfo; }
        }


        /// <summary>
        /// The exception if the client application callback handler encounters a CLR exception
        /// </summary>
        public Exception Exception {
            get { return m_ex; }
        }
    }
}
