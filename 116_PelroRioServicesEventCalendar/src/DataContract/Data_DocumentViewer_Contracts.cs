/*
 * Declares three data contracts for document rows, document history entries and customer entries.
 * Every property is a [DataMember], so each is serialized under its exact property name, and
 * renaming one changes the name on the wire. None of the types validates its values or refers to
 * another, and any string member left unset stays null.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
    [DataContract]
    public class Data_DocumentViewer
    {
        [DataMember]
        public string Doc_Type { get; set; }
        [DataMember]
        public string Event { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string Date_Sent { get; set; }
        /// <summary>
        /// Order = 1 makes the serializer write Link after every member with no Order, which come
        /// first in alphabetical order, so Link is written after all eight other members.
        /// </summary>
        [DataMember(Order = 1)]
        public string Link { get; set; }
        [DataMember]
        public string DGTID { get; set; }
        [DataMember]
        public string DealNo { get; set; }
        [DataMember]
        public string DocOpPath { get; set; }
        [DataMember]
        public string DGI_Image { get; set; }
    }
    [DataContract]
    public class DocumentHistory
    {
        [DataMember]
        public long Serial_No { get; set; }
        /// <summary>
        /// Date_Time is a non-nullable DateTime, so if the element is absent on deserialization it
        /// stays at DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Date_Time { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Resultin_Status { get; set; }
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public string DVH_Image { get; set; }
        [DataMember]
        public string DVH_DocumentPath { get; set; }
        [DataMember]
        public long DVH_ID { get; set; }
    }

    /// <summary>
    /// Customer_Id is a long here, and Active_YNFlag and Deal_Customer_Type are free strings with
    /// no allowed set of values enforced by this type.
    /// </summary>
    [DataContract]
    public class Document_CustCpy
    {
        [DataMember]
        public long Customer_Id { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string Active_YNFlag { get; set; }
        [DataMember]
        public string Deal_Customer_Type { get; set; }
    }
}
