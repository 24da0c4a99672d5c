/*
 * Carries one asset definition report row as a data contract in which every property is marked
 * DataMember, so DataContractSerializer writes all of them under their property names. Apart from
 * AuditActionAt, every value travels as a string, including the decimal, lot size and FixedHoliday
 * day fields, so callers convert and check them themselves.
 */
namespace PelroRio.Services.MarketServices.DataContract
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class DCAssetDef_Rpt
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string QuotedAgainst { get; set; }

        [DataMember]
        public string DecimalAmount { get; set; }

        [DataMember]
        public string DecimalRate { get; set; }

        [DataMember]
        public string YearBasisShortTerm { get; set; }

        [DataMember]
        public string YearBasisLongTerm { get; set; }

        [DataMember]
        public string GeoCity { get; set; }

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
        public string CategoryRisk { get; set; }

        /// <summary>
        /// LotSize and Unit are strings too, so deserialization checks no numeric form or range.
        /// </summary>
        [DataMember]
        public string LotSize { get; set; }

        [DataMember]
        public string Unit { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string AuditID { get; set; }

        [DataMember]
        public string Sequence_Id { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Image { get; set; }

        /// <summary>
        /// The only member that is not a string; as a non-nullable DateTime it is serialized as
        /// DateTime.MinValue when never set.
        /// </summary>
        [DataMember]
        public DateTime AuditActionAt { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string AuditIP { get; set; }

        [DataMember]
        public string AlternateIdentifierAlias { get; set; }

        [DataMember]
        public string AlternateIdentifierAmount { get; set; }

        [DataMember]
        public string AlternateIdentifierNumeric { get; set; }

        [DataMember]
        public string ActivationFlag { get; set; }

        /// <summary>
        /// One FixedHoliday property per weekday from Monday to Sunday, each a separate string
        /// member.
        /// </summary>
        [DataMember]
        public string FixedHolidayMonday { get; set; }

        [DataMember]
        public string FixedHolidayTuesday { get; set; }

        [DataMember]
        public string FixedHolidayWednesday { get; set; }

        [DataMember]
        public string FixedHolidayThursday { get; set; }

        [DataMember]
        public string FixedHolidayFriday { get; set; }

        [DataMember]
        public string FixedHolidaySaturday { get; set; }

        [DataMember]
        public string FixedHolidaySunday { get; set; }
    }
}
