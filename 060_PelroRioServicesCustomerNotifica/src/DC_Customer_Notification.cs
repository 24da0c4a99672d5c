/*
 * Carries one customer notification, or one event name, between the service and its clients;
 * DataContract and DataMember let WCF serialize every property. All values are strings, including
 * Sr_No and the timestamps.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Customer_Notification
{
    [DataContract()]
    public class DC_Customer_Notification
    {
        [DataMember()]
        public string Sr_No { get; set; }

        [DataMember()]
        public string Corporate_Action { get; set; }

        [DataMember()]
        public string Event { get; set; }

        [DataMember()]
        public string Customer_Name { get; set; }

        [DataMember()]
        public string Customer_ID { get; set; }

        [DataMember()]
        public string Created_By { get; set; }

        [DataMember()]
        public string Created_At { get; set; }

        [DataMember()]
        public string Updated_By { get; set; }

        [DataMember()]
        public string Updated_At { get; set; }

        /// <summary>
        /// The write methods never read this property; it matches the Event_Name column returned by
        /// the event queries.
        /// </summary>
        [DataMember()]
        public string Event_Name { get; set; }
    }
}
