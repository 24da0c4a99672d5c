using System;
using System.Text;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// SolLogInfo provides general logging information
    /// about logging done within the C# API
    /// </summary>
	public sealed class SolLogInfo  
	{
        private string m_logMessage;

        private Exception m_exception;

        private SolLogLevel m_logLevel;

        private DateTime m_dateTime;

        private string m_loggerName;

        /// <summary>
        /// The constructor is internal and leaves every field at its default, so the library fills
        /// the properties after creating the object.
        /// </summary>
        internal SolLogInfo()
        {			
		}

        /// <summary>
        /// Information about the exception if any
        /// </summary>
        public string LogMessage {
            get { return m_logMessage; }
            set { m_logMessage = value; }
        }

        /// <summary>
        /// The level for the SolLogInfo
        /// </summary>
        public SolLogLevel LogLevel {
            get { return m_logLevel; }
            set { m_logLevel = value; }
        }

        /// <summary>
        /// If an exception was thrown its available here
        /// </summary>
        public Exception LogException {
            get { return m_exception; }
            set { m_exception = value; }
        }

        /// <summary>
        /// The date/time of the object creation
        /// </summary>
        public DateTime DateTime {
            get { return m_dateTime; }
            set { m_dateTime = value; }
        }

        /// <summary>
        /// The name of the logger.
        /// </summary>
        public string LoggerName {
            get { return m_loggerName; }
            set { m_loggerName = value; }
        }

        /// <summary>
        /// Dumps the information out
        /// </summary>
        public override String ToString() {
            // The LogException text is appended after the message; null parts are handled by the
            // wrapped builder.
            var buffer = new Utilities.SafeStringBuilder(new StringBuilder());
            buffer.Append(LogLevel.ToString()).Append(" - ").Append(LoggerName).Append(": ");
            // ToLongTimeString keeps only the time of day and follows the current culture; the
            // date is dropped.
            buffer.Append(DateTime.ToLongTimeString()).Append("\t|\t");
            buffer.Append(LogMessage).Append("\t|\t").Append(LogException);
            return buffer.ToString();
        }

	}
}
