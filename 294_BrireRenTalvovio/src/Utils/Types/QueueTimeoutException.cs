using System;

namespace BrireRen.Talvovio.Utils.Types
{
    /// <summary>
    /// An exception to be thrown when queue methods receive a timeout.
    /// </summary>
    internal class QueueTimeoutException : Exception
    {
        /// <summary>
        /// QueueTimeoutException Constructor.
        /// </summary>
        public QueueTimeoutException()
            : base("Queue method timed out on wait.")
        {

        }
    } // class QueueTimeoutException

} // namespace BrireRen.Talvovio.Utils.Types
