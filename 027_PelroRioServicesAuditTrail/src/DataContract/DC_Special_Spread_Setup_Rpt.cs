/*
 * Carries one audit row for a special-spread setup record as a WCF data contract. It holds the
 * priorities and fields naming product, customer, dealer, book, bands, currency pair and rate set,
 * the spread values, and who changed the record and when. Unlike most sibling rows, it uses typed
 * members (long, int, double, DateTime), and every member is required with a fixed order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Special_Spread_Setup_Rpt
    {
        /// <summary>
        /// This is a value type, so an unassigned property still serializes as 0. IsRequired
        /// therefore only catches an element missing from incoming data, not a value nobody set.
        /// </summary>
        [DataMember(IsRequired = true, Order = 0, Name = "No")]
        public long No { get; set; }

        [DataMember(IsRequired = true, Order = 1, Name = "Record_Id")]
        public string Record_Id { get; set; }

        [DataMember(IsRequired = true, Order = 2, Name = "SpreadID")]
        public long SpreadID { get; set; }

        [DataMember(IsRequired = true, Order = 3, Name = "ManualPriority")]
        public int ManualPriority { get; set; }

        [DataMember(IsRequired = true, Order = 4, Name = "SystemPriority")]
        public int SystemPriority { get; set; }

        [DataMember(IsRequired = true, Order = 5, Name = "Product")]
        public string Product { get; set; }

        [DataMember(IsRequired = true, Order = 6, Name = "CustomerKey")]
        public string CustomerKey { get; set; }

        [DataMember(IsRequired = true, Order = 7, Name = "CustomerCode")]
        public string CustomerCode { get; set; }

        [DataMember(IsRequired = true, Order = 8, Name = "DealerKey")]
        public string DealerKey { get; set; }

        [DataMember(IsRequired = true, Order = 9, Name = "DealerCode")]
        public string DealerCode { get; set; }

        [DataMember(IsRequired = true, Order = 10, Name = "BookKey")]
        public string BookKey { get; set; }

        [DataMember(IsRequired = true, Order = 11, Name = "BookCode")]
        public string BookCode { get; set; }

        [DataMember(IsRequired = true, Order = 12, Name = "MaturityBand")]
        public string MaturityBand { get; set; }

        [DataMember(IsRequired = true, Order = 13, Name = "NotionalBand")]
        public string NotionalBand { get; set; }

        [DataMember(IsRequired = true, Order = 14, Name = "DeltaBand")]
        public string DeltaBand { get; set; }

        [DataMember(IsRequired = true, Order = 15, Name = "YieldBand")]
        public string YieldBand { get; set; }

        [DataMember(IsRequired = true, Order = 16, Name = "CurrencyPair")]
        public string CurrencyPair { get; set; }

        /// <summary>
        /// SalesSpread is a double, while Bid_Spread and Ask_Spread below are strings, so only this
        /// spread value must be a valid number when the contract is read.
        /// </summary>
        [DataMember(IsRequired = true, Order = 17, Name = "SalesSpread")]
        public double SalesSpread { get; set; }

        [DataMember(IsRequired = true, Order = 18, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }

        [DataMember(IsRequired = true, Order = 19, Name = "Spread_Entity_ID")]
        public long Spread_Entity_ID { get; set; }

        /// <summary>
        /// A DateTime is written in xsd:dateTime form. A never-assigned value goes out as
        /// DateTime.MinValue instead of being omitted, and IsRequired does not prevent that.
        /// </summary>
        [DataMember(IsRequired = true, Order = 20, Name = "AuditActionAt1")]
        public DateTime AuditActionAt1 { get; set; }
        [DataMember(IsRequired = true, Order = 21, Name = "RateSet")]
        public string RateSet { get; set; }
        [DataMember(IsRequired =true, Order =22, Name ="Bid_Spread")]
        public string Bid_Spread { get; set; }
        [DataMember(IsRequired = true, Order = 23, Name = "Ask_Spread")]
        public string Ask_Spread { get; set; }


        [DataMember(IsRequired = true, Order = 24, Name = "Image")]
        public string Image { get; set; }

        [DataMember(IsRequired = true, Order = 25, Name = "Action")]
        public string Action { get; set; }
    }
}
