/*
 * Carries one email notification as a data contract: subject, body, sender and recipient lists,
 * attachment and document fields, and the ids tying it to an event, RFQ, note, document and user,
 * all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContracts
{
    [DataContract]
    public class EmailNotificationDetails
    {
        /// <summary>
        /// Without Name or Order, each property name is its element name, and members serialize in
        /// alphabetical order.
        /// </summary>
        [DataMember]
        public string EmailSubject { get; set; }

        [DataMember]
        public string EmailBody { get; set; }

        [DataMember]
        public string FROMEmail { get; set; }

        [DataMember]
        public string TOEmail { get; set; }

        [DataMember]
        public string CCEmail { get; set; }

        [DataMember]
        public string BCCEmail { get; set; }

        [DataMember]
        public string ENS_ID { get; set; }

        [DataMember]
        public string EventName { get; set; }

        [DataMember]
        public string AttachmentFileName { get; set; }

        [DataMember]
        public string EmailDocuments { get; set; }

        [DataMember]
        public string RFQID { get; set; }

        [DataMember]
        public string NoteMasterID { get; set; }

        [DataMember]
        public string DOCID { get; set; }

        [DataMember]
        public string UserID { get; set; }
    }
}
