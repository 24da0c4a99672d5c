/*
 * Carries one record of funding or floating-rate details as a WCF data contract, with an integer
 * ID and string values for the codes, names, decimal settings, year bases and settlement mode.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Only members marked DataMember are serialized, and no Name or Order is set, so each element
    /// takes its property's name and members are written alphabetically; renaming a property
    /// changes the wire format.
    /// </summary>
    [DataContract]
    public class DC_FundingFloatingDetails
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string QuotedAgainst { get; set; }
        [DataMember]
        public string QuotationOrder { get; set; }
        [DataMember]
        public string DecimalAmount { get; set; }
        [DataMember]
        public string DecimalRate { get; set; }
        [DataMember]
        public string YearBasisShortTerm { get; set; }
        [DataMember]
        public string YearBasisLongTerm { get; set; }
        [DataMember]
        public string SettlementMode { get; set; }
        [DataMember]
        public string CategoryGroup { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        [DataMember]
        public string Underlying_Risk_Rating { get; set; }
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string Actual_Ccy { get; set; }
        [DataMember]
        public string LongName2 { get; set; }
    }
}
