/*
 * Carries one row of the cross definition report through the DataContractSerializer. Every member
 * is a string except AuditActionAt, so numeric-looking values such as LotSize or PointShift travel
 * as text, and whoever reads them has to parse them. No member sets Order, so the serializer
 * writes the elements in ordinal alphabetical order of their names, not in declaration order. For
 * example, Action is written before ActivationFlag, and ID comes after GeoCity.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCCrossDef_Rpt
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string Asset1 { get; set; }
        [DataMember]
        public string Asset2 { get; set; }
        /// <summary>
        /// DecimalAmount and DecimalRate are strings, so an empty or non-numeric value serializes
        /// unchanged and only fails where a consumer parses it.
        /// </summary>
        [DataMember]
        public string DecimalAmount { get; set; }
        [DataMember]
        public string DecimalRate { get; set; }
        [DataMember]
        public string AssetOrder { get; set; }
        [DataMember]
        public string GeoCountry { get; set; }
        [DataMember]
        public string SettlementMode { get; set; }
        [DataMember]
        public string TypeAsset { get; set; }
        [DataMember]
        public string TypeMarket { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        [DataMember]
        public string AuditID { get; set; }
        /// <summary>
        /// The underscore is part of the wire element name, so renaming this property also renames
        /// the element that clients must match.
        /// </summary>
        [DataMember]
        public string Sequence_Id { get; set; }
        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Image { get; set; }
        /// <summary>
        /// AuditActionAt is a non-nullable DateTime, so it is always written; if a row never sets
        /// it, DateTime.MinValue is sent instead of the element being left out.
        /// </summary>
        [DataMember]
        public DateTime AuditActionAt { get; set; }
        [DataMember]
        public string AuditActionBy { get; set; }
        [DataMember]
        public string AuditIP { get; set; }
        [DataMember]
        public string YearBasisShortTerm { get; set; }
        [DataMember]
        public string YearBasisLongTerm { get; set; }
        [DataMember]
        public string GeoCity { get; set; }
        [DataMember]
        public string Unit { get; set; }
        [DataMember]
        public string AlternateIdentifierAlias { get; set; }
        [DataMember]
        public string AlternateIdentifierAmount { get; set; }
        [DataMember]
        public string AlternateIdentifierNumeric { get; set; }
        [DataMember]
        public string ActivationFlag { get; set; }
        [DataMember]
        public string LotSize { get; set; }
        [DataMember]
        public string AssetCross { get; set; }
        [DataMember]
        public string RateSave { get; set; }
        [DataMember]
        public string Spot_Factor { get; set; }
        [DataMember]
        public string FX_Spot_DecimalRate { get; set; }
        [DataMember]
        public string FX_Spot_Factor { get; set; }
        [DataMember]
        public string FX_Swap_Factor { get; set; }
        [DataMember]
        public string PointShift { get; set; }
        [DataMember]
        public string Remark { get; set; }
    }
}
