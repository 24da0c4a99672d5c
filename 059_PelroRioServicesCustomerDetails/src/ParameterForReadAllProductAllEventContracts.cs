/*
 * Filter values for the event-calendar stored procedure. Most members are passed to the procedure
 * as string parameters of the same or a similar name. Non-string members are converted to text
 * before binding.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.Customer_Details
{
    [DataContract]
    public class ParameterForReadAllProductAllEventContracts
    {
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string SchemeCode { get; set; }
        [DataMember]
        public string EventName { get; set; }
        [DataMember]
        public string EntityID { get; set; }
        /// <summary>
        /// Sent as dd-MMM-yyyy text, so any time-of-day part is dropped. ToDate is handled the same
        /// way.
        /// </summary>
        [DataMember]
        public DateTime FromDate { get; set; }
        [DataMember]
        public DateTime ToDate { get; set; }
        [DataMember]
        public string ProductID { get; set; }
        [DataMember]
        public string strSelectedEventName { get; set; }
        [DataMember]
        public string Frequency { get; set; }
        [DataMember]
        public string CboDailyValue { get; set; }
        [DataMember]
        public string CboDealValue { get; set; }
        [DataMember]
        public string Processed { get; set; }
        [DataMember]
        public string strEventgrouping { get; set; }
        /// <summary>
        /// Sent as the text True or False. Being a bool, it defaults to false when a client omits
        /// it.
        /// </summary>
        [DataMember]
        public bool chkLauchedProdState { get; set; }
        [DataMember]
        public string EventNameActual { get; set; }
        [DataMember]
        public string cboShowEvents { get; set; }
        [DataMember]
        public string cboIssuer { get; set; }
        [DataMember]
        public string sendEmail { get; set; }
        [DataMember]
        public string cboTemplate { get; set; }
        [DataMember]
        public string Str_Event_Group_Name { get; set; }
        [DataMember]
        public string cboRM { get; set; }
        [DataMember]
        public string cboCustid { get; set; }
        [DataMember]
        public string todatefilter { get; set; }
    }
}
