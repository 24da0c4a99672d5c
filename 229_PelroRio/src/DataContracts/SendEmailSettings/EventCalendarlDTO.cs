/*
 * Data contract holding 21 string members of event calendar data, serialized in the fixed order
 * given by each Order value.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SendEmailSettings
{
    /// <summary>
    /// Every member is IsRequired, so a message missing any one of the 21 elements fails to
    /// deserialize, though a null value is still written and accepted as a nil element.
    /// </summary>
    [DataContract]
    public class EventCalendarlDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string strProductID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string SchemeCode { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string Frequency { get; set; }

        /// <summary>
        /// FromDate and ToDate are plain strings, and nothing here parses them, checks their format
        /// or checks that FromDate precedes ToDate, so sender and receiver must agree on that
        /// themselves.
        /// </summary>
        [DataMember(IsRequired = true, Order = 4)]
        public string FromDate { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string ToDate { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string EventName { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string EntityID { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string ProductName { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string strEventgrouping { get; set; }

        /// <summary>
        /// Flags such as Processed and sendEmail are strings rather than bools, so the code that
        /// reads them sets which values they accept.
        /// </summary>
        [DataMember(IsRequired = true, Order = 10)]
        public string Processed { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string EventNameActual { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public string CboDailyValue { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public string chkLauchedProdState { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string cboShowEvents { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string CboDealValue { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string Str_Event_Group_Name { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string cboIssuer { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public string sendEmail { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public string cboTemplate { get; set; }

        [DataMember(IsRequired = true, Order = 20)]
        public string cboCustId { get; set; }

        [DataMember(IsRequired = true, Order = 21)]
        public string cboRM { get; set; }
    }
}
