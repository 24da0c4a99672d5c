using System;
using System.Text;

namespace BrireRen.Talvovio.Messaging 
{
    /// <summary>    
    /// The EventArgs wrapper for the FlowEvents.
    /// </summary>
    public sealed class FlowEventArgs : EventArgs 
    {
        private readonly string m_info;
        private readonly int m_resonseCode;
        private readonly FlowEvent m_eventEnum;
        private readonly IProperties m_eventProperties;

        /// <summary>
        /// All four values are stored as given; none is checked for null.
        /// </summary>
        internal FlowEventArgs(int responseCode, string info, FlowEvent eventEnum, IProperties eventProperties) {
            m_resonseCode = responseCode;
            m_info = info;
            m_eventEnum = eventEnum;
            m_eventProperties = eventProperties;
        }

        /// <summary>
        /// The error code defined in talvovio_Errors.h
        /// </summary>
        public int ResponseCode
        {
            get { return m_resonseCode; }
        }

        /// <summary>
        /// The detailed informatin associate with the event and the ReturnCode
        /// </summary>
        public string Info
        {
            get { return m_info; }
        }

        /// <summary>
        ///  Flow Event Properties
        /// </summary>
        public IProperties EventProperties
        {
            get { return m_eventProperties; }
        }

        /// <summary>
        /// The <code>FlowEvent</code> structure.
        /// </summary>
        public FlowEvent Event
        {
            get { return m_eventEnum; }
        }


        /// <summary>
        /// Retrieves the string representation of this object.
        /// </summary>
        /// <returns>A string description of this object.</returns>
        public override String ToString() {
            // This uses a plain StringBuilder, which appends nothing for a null Info.
            var eventstr = new StringBuilder();
            eventstr.Append("FlowEventArgs=[");
            eventstr.Append("Response Code: ").Append(m_resonseCode);
            eventstr.Append(" , Info: ").Append(Info);
            eventstr.Append(" , Event: ").Append(Event.ToString());
            eventstr.Append("]");
            return eventstr.ToString();
        }
    }
}
