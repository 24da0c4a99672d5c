/*
 * Defines three WCF data contracts that hold data and have no logic: a document row with its file
 * bytes, a history entry for a document, and a customer entry linked to a deal. Dates, statuses
 * and most ids travel as plain strings, so callers must format and parse them. The XML namespace
 * of each contract comes from its CLR namespace, so moving a class to another namespace changes
 * its wire identity.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DC_UCP_Documents
{
    /// <summary>
    /// No Name is set on the contract or its members, so the XML element names are the property
    /// names. Renaming a property breaks any client built against the old name.
    /// </summary>
    [DataContract]
    public class Data_DocumentViewer
    {
        [DataMember(Order = 1)]
        public string Doc_Type { get; set; }
        [DataMember(Order = 2)]
        public string Event { get; set; }
        [DataMember(Order = 3)]
        public string Event_Code { get; set; }
        [DataMember(Order = 4)]
        public string Status { get; set; }
        [DataMember(Order = 5)]
        public string Date_Sent { get; set; }
        [DataMember(Order = 6)]
        public string Link { get; set; }
        [DataMember(Order = 7)]
        public string DGTID { get; set; }
        [DataMember(Order = 8)]
        public string DealNo { get; set; }
        [DataMember(Order = 9)]
        public string DocOpPath { get; set; }
        /// <summary>
        /// DataContractSerializer writes a byte array as base64 text, so the payload grows by about
        /// a third of the raw size. For example, a 300-byte image becomes 400 characters.
        /// </summary>
        [DataMember(Order = 10)]
        public byte[] DGI_Image { get; set; }
        [DataMember(Order = 11)]
        public string Version { get; set; }
        [DataMember(Order = 12)]
        public string DTStamp { get; set; }
    }

    [DataContract]
    public class DocumentHistory
    {
        [DataMember(Order = 1)]
        public long Serial_No { get; set; }
        [DataMember(Order = 2)]
        public string Date_Time { get; set; }
        [DataMember(Order = 3)]
        public string User { get; set; }
        [DataMember(Order = 4)]
        public string Action { get; set; }
        [DataMember(Order = 5)]
        public string Resulting_Status { get; set; }
        [DataMember(Order = 6)]
        public string Link { get; set; }
        /// <summary>
        /// Unlike DGI_Image, this image is a string, so the sender must encode any binary content
        /// itself.
        /// </summary>
        [DataMember(Order = 7)]
        public string DVH_Image { get; set; }
        [DataMember(Order = 8)]
        public string DVH_DocumentPath { get; set; }


        [DataMember(Order = 9)]
        public  long DVH_ID { get; set; }
    }

    [DataContract]
    public class  Document_CustCpy
    {
        [DataMember(Order = 1)]
        public long Customer_Id { get; set; }

        [DataMember(Order = 2)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 3)]
        public string Active_YNFlag { get; set; }

        [DataMember(Order = 4)]
        public string Deal_Customer_Type { get; set; }
    }
}
