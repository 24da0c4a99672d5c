using System;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging 
{
    /// <summary>
    /// This structure is used to give information to the client application on a message
    /// receive event or just with an session event
    /// </summary>
    public sealed class MessageEventArgs : EventArgs 
    {
        private readonly BaseProperties m_properties;

        private readonly IMessage m_message;
   
        /// <summary>
        /// Both values are stored as given, so the message or the properties may be null.
        /// </summary>
        internal MessageEventArgs(IMessage message, BaseProperties eventProperties)
        {
            m_message = message;
            m_properties = eventProperties;
        }

        /// <summary>
        /// The message contained within the event
        /// </summary>
        public IMessage Message
        {
            get { return m_message; }
        }

        /// <summary>
        /// This allows the inspection of attributes within the events.
        /// </summary>
        public BaseProperties EventProperties
        {
            get { return m_properties; }
        }


    }
}
