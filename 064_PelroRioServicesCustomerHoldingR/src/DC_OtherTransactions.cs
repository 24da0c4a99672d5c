/*
 * Describes one client deal: asset class, reference, currency, notional, trade and order dates,
 * product, template and direction. All of these are strings, serialized in Order 0 to 10.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_OtherTransactions
    {
        [DataMember(Order = 0)]
        public string ClientID { get; set; }
        [DataMember(Order = 1)]
        public string Client { get; set; }
        [DataMember(Order = 2)]
        public string AssetClass { get; set; }
        [DataMember(Order = 3)]
        public string DealRef { get; set; }
        [DataMember(Order = 4)]
        public string DealCcy { get; set; }
        /// <summary>
        /// The notional is a string, so no numeric format or range is enforced here, and any
        /// arithmetic needs parsing first.
        /// </summary>
        [DataMember(Order = 5)]
        public string DealNotional { get; set; }
        [DataMember(Order = 6)]
        public string Trade_Date { get; set; }
        [DataMember(Order = 7)]
        public string ProductDescription { get; set; }
        [DataMember(Order = 8)]
        public string TemplateName { get; set; }
        [DataMember(Order = 9)]
        public string OrderDateTime { get; set; }
        [DataMember(Order = 10)]
        public string Direction { get; set; }
    }
}
