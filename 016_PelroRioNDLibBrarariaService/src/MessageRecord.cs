/*
 * Wraps one message with acknowledged and accepted flags, a numeric id and free text. A new record
 * starts unacknowledged and unaccepted, with id -1 and null text. Only the message is fixed at
 * construction; the other values change through setters.
 */
using BrireRen.Talvovio.Messaging;

namespace PelroRio.NDLib.BrarariaService
{
    public class MessageRecord
    {
        private bool m_isAcked;
        private bool m_isAccepted;
        private long m_messageId;
        /// <summary>
        /// Readonly, so the wrapped message cannot be replaced later. The constructor does not
        /// check it for null.
        /// </summary>
        private readonly IMessage m_message;
        private string m_MessageInfo;

        public MessageRecord(IMessage message)
        { m_message = message;
            m_isAcked = false;
            m_isAccepted = false;
            m_messageId = -1;
        }

        public IMessage Message
        {
            get { return m_message; }
        }

        public bool Acknowledged
        {
            get { return m_isAcked; }
            set { m_isAcked = value; }
        }

        public bool Accepted
        {
            get { return m_isAccepted; }
            set { m_isAccepted = value; }
        }

        public long MessageId
        {
            get { return m_messageId; }
            set { m_messageId = value; }
        }

        public string MessageInfo
        {
            get { return m_MessageInfo; }
            set { m_MessageInfo = value; }
        }
    }
}
