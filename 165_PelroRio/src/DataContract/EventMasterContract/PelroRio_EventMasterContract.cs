/*
 * Exposes an event's id, name and code as data members whose properties only read and write
 * private fields, with no checks.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.EventMasterContract
{
    [DataContract]
    public class PelroRio_EventMasterContract
    {
        /// <summary>
        /// These fields have no DataMember attribute, so only the properties are serialized, as
        /// EventId, EventName and EventCode.
        /// </summary>
        private int mEventID;
        private string mEventName;
        private string mEventCode;

        [DataMember]
        public int EventId
        {
            get { return mEventID; }
            set { mEventID = value; }
        }

        [DataMember]
        public string EventName
        {
            get { return mEventName; }
            set { mEventName = value; }
        }

        [DataMember]
        public string EventCode
        {
            get { return mEventCode; }
            set { mEventCode = value; }
        }
    }
}
