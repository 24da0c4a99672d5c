/*
 * Carrier for one log message, its target file path and the sender's identifier.
 */
using System;

namespace PelroRio.NDLib.LogAdapter.DTO
{
    [Serializable]
    public class LogData
    {
        public string LogMessage { get; set; }
        public string LoggerIdentifier { get; set; }
        public string FullyQualifiedLogFilePath { get; set;}
        /// <summary>
        /// Overwritten by the queue processor to order entries.
        /// </summary>
        internal string MessageSequence { get; set; }
    }
}
