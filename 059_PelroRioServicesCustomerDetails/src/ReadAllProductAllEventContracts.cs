/*
 * Data contract for one event-calendar row returned by ReadAllProductAllEvent, built from the
 * stored procedure's result table.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.Customer_Details
{
    [DataContract]
    public class ReadAllProductAllEventContracts
    {
        [DataMember]
        public string Series_NO { get; set; }
        [DataMember]
        public string PrdID { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        /// <summary>
        /// A 64-bit number, unlike the text members around it.
        /// </summary>
        [DataMember]
        public long Day { get; set; }
        [DataMember]
        public string Event_Name { get; set; }
        [DataMember]
        public string RM_Frequency { get; set; }
        [DataMember]
        public string RS_Status { get; set; }
        [DataMember]
        public string Strategy_Code { get; set; }
        /// <summary>
        /// Non-nullable, so every row carries a value for both schedule dates, unlike the string
        /// members, which may be null.
        /// </summary>
        [DataMember]
        public DateTime RS_Schedule_Date { get; set; }
        [DataMember]
        public DateTime RS_Schedule_PreDate { get; set; }
        [DataMember]
        public string RM_Description { get; set; }
    }
}
