/*
 * Holds one audit row for an exception-rule setup as strings: priorities, customer, book and
 * dealer keys and codes, the bands and the currency pair. No member sets Order or Name, so
 * DataContractSerializer writes them alphabetically under their property names, and none is
 * required on read.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Exception_Rules_Setup_Rpt
    {

        [DataMember]
        public string No { get; set; }

        [DataMember]
        public string Record_Id { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public string Action { get; set; }

        /// <summary>
        /// The audit time is the only non-string member. Its wire name is AuditActionAt1, the
        /// property name, because no Name is given.
        /// </summary>
        [DataMember]
        public DateTime AuditActionAt1 { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string ManualPriority { get; set; }

        [DataMember]
        public string SystemPriority { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string CustomerKey { get; set; }

        [DataMember]
        public string CustomerCode { get; set; }

        [DataMember]
        public string BookKey { get; set; }

        [DataMember]
        public string BookCode { get; set; }

        [DataMember]
        public string DealerKey { get; set; }

        [DataMember]
        public string DealerCode { get; set; }

        [DataMember]
        public string NotionalBand { get; set; }

        [DataMember]
        public string MaturityBand { get; set; }

        [DataMember]
        public string DeltaBand { get; set; }

        [DataMember]
        public string CurrencyPair { get; set; }

        [DataMember]
        public string ExceptionType { get; set; }
    }
}
