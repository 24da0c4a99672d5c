/*
 * Defines the WCF data contracts that carry rows back from the ReadAllProductAllEvent_CA,
 * GetCustomerDetails and GetClientResponsePending operations declared in IEventCalendar.
 * DataContractSerializer writes only the members marked [DataMember], each under its property
 * name. Renaming a property therefore changes the message shape that clients see.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.EventCalendar.DataContract
{
    /// <summary>
    /// Row type returned by ReadAllProductAllEvent_CA. Its DateTime members are not nullable, so a
    /// date that was never set is serialized as DateTime.MinValue rather than left out. A consumer
    /// can recognise a missing date only by that value.
    /// </summary>
    [DataContract()]
    public class ReadAllProductAllEventContracts_CA
    {
        [DataMember()]
        public string Series_NO { get; set; }
        [DataMember()]
        public string PrdID { get; set; }
        [DataMember()]
        public string Product_Name { get; set; }
        [DataMember()]
        public long Day { get; set; }
        [DataMember()]
        public long Days { get; set; }
        [DataMember()]
        public string Event_Name { get; set; }
        [DataMember()]
        public string RM_Frequency { get; set; }
        [DataMember()]
        public string RS_Status { get; set; }

        [DataMember()]
        public string Strategy_Code { get; set; }
        [DataMember()]
        public DateTime RS_Schedule_Date { get; set; }
        [DataMember()]
        public DateTime RS_Schedule_PreDate { get; set; }
        [DataMember()]
        public string RM_Description { get; set; }
        [DataMember()]
        public string Template_ID { get; set; }
        [DataMember()]
        public string title { get; set; }
        [DataMember()]
        public string Start { get; set; }
        [DataMember()]
        public string Note_Master_Id { get; set; }
        [DataMember()]
        public string Template_Name { get; set; }
        [DataMember()]
        public string Asset { get; set; }
        [DataMember()]
        public DateTime Published_DateTime { get; set; }
        [DataMember()]
        public DateTime Trade_Date { get; set; }
        [DataMember()]
        public DateTime Value_Date { get; set; }
        /// <summary>
        /// Template_Id and Template_ID are separate data members because member names are
        /// case-sensitive. Both appear in every serialized row, and each has to be filled on its
        /// own.
        /// </summary>
        [DataMember()]
        public string Template_Id { get; set; }
        [DataMember()]
        public string Client_response_applicable { get; set; }
        [DataMember()]
        public string Template_Code { get; set; }
        [DataMember()]
        public string Data_Type { get; set; }
        [DataMember()]
        public DateTime CEHDS_Record_Date { get; set; }
        [DataMember()]
        public DateTime Announcement_Date { get; set; }
        [DataMember()]
        public DateTime Record_Date { get; set; }
        [DataMember()]
        public DateTime Response_Date { get; set; }
        [DataMember()]
        public string ISIN { get; set; }
    }

    /// <summary>
    /// Row type returned by GetCustomerDetails. It carries three strings and no dates.
    /// </summary>
    [DataContract()]
    public class DC_CustData
    {
        [DataMember()]
        public string CustomerID { get; set; }
        [DataMember()]
        public string CustomerName { get; set; }
        [DataMember()]
        public string LongName { get; set; }
    }

    /// <summary>
    /// Row type returned by GetClientResponsePending. Unlike the _CA event row, all of its dates
    /// and the reply time are strings. Their format is set wholly by the side that builds the row,
    /// and no date parsing happens during deserialization.
    /// </summary>
    [DataContract()]
    public class DC_GetClientResponsePending
    {
        [DataMember()]
        public string ProductRefID { get; set; }
        [DataMember()]
        public string ProductName { get; set; }
        [DataMember()]
        public string CustomerName { get; set; }
        [DataMember()]
        public string ResponseYN { get; set; }
        [DataMember()]
        public string RepliedAt { get; set; }
        [DataMember()]
        public string RepliedBy { get; set; }
        [DataMember()]
        public string PaymentIn { get; set; }
        [DataMember()]
        public string AnnoucementDate { get; set; }
        [DataMember()]
        public string RecordDate { get; set; }
        [DataMember()]
        public string ResponseDate { get; set; }
    }
}
