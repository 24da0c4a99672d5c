/*
 * Row shape returned by GetGeneratedDocumentDetails, which looks documents up by tranche
 * reference, event code and pan id. All nine members are strings, including the two dates, so any
 * date format comes from the data layer unchanged.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
     Name = "DCGeneratedDocumentDetails")]
    public class DCGeneratedDocumentDetails
    {
        /// <summary>
        /// Each wire name equals its property name; setting Name explicitly keeps the contract the
        /// same if a property is renamed.
        /// </summary>
        [DataMember(
        Order = 1,
        Name = "TrancheRefId")]
        public string TrancheRefId { get; set; }

        [DataMember(
            Order = 2,
            Name = "ProductType")]
        public string ProductType { get; set; }

        [DataMember(
            Order = 3,
            Name = "ProductName")]
        public string ProductName { get; set; }

        [DataMember(
            Order = 4,
            Name = "Event")]
        public string Event { get; set; }

        /// <summary>
        /// TradeDate and MaturityDate stay text here, so callers must parse them themselves.
        /// </summary>
        [DataMember(
            Order = 5,
            Name = "TradeDate")]
        public string TradeDate { get; set; }

        [DataMember(
            Order = 6,
            Name = "MaturityDate")]
        public string MaturityDate { get; set; }

        [DataMember(
            Order = 7,
            Name = "DealNo")]
        public string DealNo { get; set; }

        [DataMember(
            Order = 8,
            Name = "PanID")]
        public string PanID { get; set; }

        [DataMember(
            Order = 9,
            Name = "DGTID")]
        public string DGTID { get; set; }
    }
}
