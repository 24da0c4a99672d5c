using System;
using System.Text;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging 
{
    /// <summary>
    /// The EventArgs wrapper for the SessionEvents.
    /// </summary>
    public sealed class SessionEventArgs : EventArgs 
    {
        private readonly string m_info;
        private readonly int m_resonseCode;
        private readonly SessionEvent m_eventEnum;
        private readonly IProperties m_eventProperties;
        private readonly object m_correlationKey;

        /// <summary>
        /// The correlation key is stored as passed and may be null when the caller supplied none.
        /// </summary>
        internal SessionEventArgs(int responseCode, string info, SessionEvent eventEnum, object correlationKey, IProperties eventProperties) {
            m_resonseCode = responseCode;
            m_info = info;
            m_eventEnum = eventEnum;
            m_eventProperties = eventProperties;
            m_correlationKey = correlationKey;
        }

        /// <summary>
        /// The process response code received from the API
        /// </summary>
        public int ResponseCode
        {
            get { return m_resonseCode; }
        }

        /// <summary>
        /// Informational string sent by the API
        /// </summary>
        public string Info
        {
            get { return m_info; }
        }

        /// <summary>
        /// The <code>SessionEvent</code> structure.
        /// </summary>
        public SessionEvent Event
        {
            get { return m_eventEnum; }
        }

        /// <summary>
        /// Session Event Properties
        /// </summary>
        public IProperties EventProperties
        {
            get { return m_eventProperties; }
        }

        /// <summary>
        /// The user's correlation object.
        /// Valid for subscribe, unsubscribe, delete, connect, block, connect for durable 
        /// endpoint and dynamic temporary endpoint creation.
        /// The value is null if no user's correlation object was used.
        /// Note that the provider can send the object to the client even
        /// if the call fails.
        /// </summary>
        public object CorrelationKey {
            get { return m_correlationKey; }
        }

        /// <summary>
        /// Retrieves the string representation of this object.
        /// </summary>
        /// <returns>A string description of this object.</returns>
        public override String ToString() {
            // The response code is cast to object so the builder takes the general Append
            // overload.
            Utilities.SafeStringBuilder eventstr = new Utilities.SafeStringBuilder(new StringBuilder());
            // Info may be null; the builder is wrapped so that null text can be appended.
            eventstr.Append("SessionEventArgs=[info: ").Append(Info).Append(" , ResponseCode: ").Append((object)ResponseCode);
            eventstr.Append(" , Event: ").Append(Event.ToString()) ;
            eventstr.Append("]");
            return eventstr.ToString();
        }


    }
}
