using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UnderlyingSetup
{
    /// <summary>
    /// Prices and dates are carried as strings, so no culture-specific number or date format is
    /// applied at the service boundary. Their format is whatever the sender wrote.
    /// </summary>
    [DataContractAttribute]
    public class DCIPOShareDetails
    {
        [DataMemberAttribute]
        public string PrimaryMarket { get; set; }

        [DataMemberAttribute]
        public string OpenDate { get; set; }

        [DataMemberAttribute]
        public string CloseDate { get; set; }

        [DataMemberAttribute]
        public string MinPrice { get; set; }

        [DataMemberAttribute]
        public string MaxPrice { get; set; }

        [DataMemberAttribute]
        public string IssuePrice { get; set; }

        [DataMemberAttribute]
        public string PriceList { get; set; }

        [DataMemberAttribute]
        public string SettlementDate { get; set; }
    }

    /// <summary>
    /// Without an Order setting, the data contract serializer writes members alphabetically: Code,
    /// Misc3, Value. Adding a member changes where it appears in XML, not the names of the others.
    /// </summary>
    [DataContractAttribute]
    public class DC_CommonData
    {
        [DataMemberAttribute]
        public string Value { get; set; }

        [DataMemberAttribute]
        public string Code { get; set; }
        /// <summary>
        /// String and string are the same type, so the differing spelling has no effect on the
        /// contract.
        /// </summary>
        [DataMemberAttribute]
        public String Misc3 { set; get; }

    }
    /// <summary>
    /// The int ID and EntityCode default to 0 when absent, and the string codes default to null.
    /// Callers need to handle both cases when matching across code systems.
    /// </summary>
    [DataContractAttribute]
    public class DC_AssetVariations
    {
        [DataMemberAttribute]
        public int ID { get; set; }

        // Gets or sets the EntityCode code.
        [DataMemberAttribute]
        public int EntityCode { get; set; }

        // Gets or sets the MurexCode code.
        [DataMemberAttribute]
        public string MurexCode { get; set; }

        // Gets or sets the AssetCode code.
        [DataMemberAttribute]
        public string AssetCode { get; set; }

        // Gets or sets the RIC code.
        [DataMemberAttribute]
        public string RIC { get; set; }

        // Gets or sets the BloombergCode code.
        [DataMemberAttribute]
        public string BloombergCode { get; set; }
    }
    /// <summary>
    /// Unlike DC_AssetVariations, EntityCodes here is a single string rather than an int. The two
    /// records do not share a type for that value.
    /// </summary>
    [DataContractAttribute]
    public class DC_Underlying_AdditionalFields
    {        
        // Gets or sets the AssetCode code.
        [DataMemberAttribute]
        public string AssetCode { get; set; }

        // Gets or sets the Blacklisted code.
        [DataMemberAttribute]
        public string Blacklisted { get; set; }

        // Gets or sets the BloombergCode code.
        [DataMemberAttribute]
        public string BloombergCode { get; set; }

        // Gets or sets the Calendar code.
        [DataMemberAttribute]
        public string Calendar { get; set; }

        // Gets or sets the DecimalAmount code.
        [DataMemberAttribute]
        public int DecimalAmount { get; set; }

        // Gets or sets the DecimalRate code.
        [DataMemberAttribute]
        public int DecimalRate { get; set; }

        // Gets or sets the DigitalYN code.
        [DataMemberAttribute]
        public string DigitalYN { get; set; }

        // Gets or sets the Exchange code.
        [DataMemberAttribute]
        public string Exchange { get; set; }

        // Gets or sets the ID code.
        [DataMemberAttribute]
        public int ID { get; set; }

        // Gets or sets the ISIN code.
        [DataMemberAttribute]
        public string ISIN { get; set; }

        // Gets or sets the MaxMaturity code.
        [DataMemberAttribute]
        public string MaxMaturity { get; set; }

        // Gets or sets the MaxNotional code.
        [DataMemberAttribute]
        public float MaxNotional { get; set; }

        // Gets or sets the MurexCode code.
        [DataMemberAttribute]
        public string MurexCode { get; set; }

        // Gets or sets the Region code.
        [DataMemberAttribute]
        public string Region { get; set; }

        // Gets or sets the Restricted code.
        [DataMemberAttribute]
        public int Restricted { get; set; }

        // Gets or sets the RIC code.
        [DataMemberAttribute]
        public string RIC { get; set; }

        // Gets or sets the Sector code.
        [DataMemberAttribute]
        public string Sector { get; set; }

        // Gets or sets the SubSector code.
        [DataMemberAttribute]
        public string SubSector { get; set; }

        // Gets or sets the TempBlacklisted code.
        [DataMemberAttribute]
        public string TempBlacklisted { get; set; }

        // Gets or sets the TradingStartTime code.
        [DataMemberAttribute]
        public string TradingStartTime { get; set; }

        // Gets or sets the TradingEndTime code.
        [DataMemberAttribute]
        public string TradingEndTime { get; set; }

        // Gets or sets the Underlying_Type code.
        [DataMemberAttribute]
        public string Underlying_Type { get; set; }

        /// <summary>
        /// These members have no Order or IsRequired setting. A missing value deserializes as null
        /// instead of failing the call.
        /// </summary>
        [DataMemberAttribute]
        public string QuotedAgainst { get; set; }

        [DataMemberAttribute]
        public string TypeMarket { get; set; }

        [DataMemberAttribute]
        public string TypeAsset { get; set; }

        [DataMemberAttribute]
        public string GeoCity { get; set; }
        [DataMemberAttribute]
        public string GeoCountry { get; set; }

        [DataMemberAttribute]
        public string LongName { get; set; }

        [DataMemberAttribute]
        public string Blacklist_Reason { get; set; }

        [DataMemberAttribute]
        public string QISUnderlyingYN { get; set; }

        [DataMemberAttribute]
        public string QISBasketName { get; set; }

        // Gets or sets the EntityCodes code.
        [DataMemberAttribute]
        public string EntityCodes { get; set; }
    }
    [DataContractAttribute]
    public class DC_QuotepadUnderlyingsJSONDataResponse
    {
        /// <summary>
        /// Wire names come from the property names, so the lowercase "content" and the other
        /// mixed-case members below must keep their exact spelling and casing. Renaming any of them
        /// drops that value from the feed without an error.
        /// </summary>
        [DataMemberAttribute]
        public DC_QuotepadUnderlyingsData[] content { set; get; }
        [DataMemberAttribute]
        public String Objectlist { get; set; }
    }
    /// <summary>
    /// All members are strings, so no dates, flags or tenors are parsed during deserialization. A
    /// malformed value reaches the caller as text and has to be checked wherever it is used.
    /// </summary>
    [DataContractAttribute]
    public class DC_QuotepadUnderlyingsData
    {
        [DataMemberAttribute]
        public string calendar { get; set; }
        [DataMemberAttribute]
        public string IS_BLACKLISTED { get; set; }
        [DataMemberAttribute]
        public string UNDERLYING_TYPE { get; set; }
        [DataMemberAttribute]
        public string ticker { get; set; }
        [DataMemberAttribute]
        public string Market { get; set; }
        [DataMemberAttribute]
        public string IS_TEMPORAL_BLACKLISTED { get; set; }
        [DataMemberAttribute]
        public string MAX_MATURITY_BOOSTER { get; set; }
        [DataMemberAttribute]
        public string SECTOR { get; set; }
        [DataMemberAttribute]
        public string MAX_MATURITY_REVERSE { get; set; }
        [DataMemberAttribute]
        public string DES_MX_QTPD { get; set; }
        [DataMemberAttribute]
        public string MAX_MATURITY_TWIN_WIN { get; set; }
        [DataMemberAttribute]
        public string   ISIN { get; set; }
        [DataMemberAttribute]
        public string SECURITY_EXCHANGE { get; set; }
        [DataMemberAttribute]
        public string REGION { get; set; }
        [DataMemberAttribute]
        public string MAX_MATURITY_GUARANTEED_C { get; set; }
        [DataMemberAttribute]
        public string COUNTRY { get; set; }
        [DataMemberAttribute]
        public string INIT_TRADABLE { get; set; }
        [DataMemberAttribute]
        public string MAX_MATURITY_AUTOCALL { get; set; }
        [DataMemberAttribute]
        public string FULL_NAME { get; set; }
        [DataMemberAttribute]
        public string currency { get; set; }
        [DataMemberAttribute]
        public string MANUAL { get; set; }
        [DataMemberAttribute]
        public string END_TRADABLE { get; set; }
        /// <summary>
        /// This sits alongside the per-product MAX_MATURITY_* members as a separate member. Both
        /// are kept, and neither is derived from the other here.
        /// </summary>
        [DataMemberAttribute]
        public string MaxMaturity { get; set; }
    }
    /// <summary>
    /// Tenor is a string, so any comparison between tenors has to parse it first. Ordering the raw
    /// text does not order tenors.
    /// </summary>
    [DataContractAttribute]
    public class DC_MaxMaturityForUnderlyings
    {
        [DataMemberAttribute]
        public string Product { get; set; }
        [DataMemberAttribute]
        public string Tenor { get; set; }
    }
    /// <summary>
    /// The only member is a single string, so any list of codes travels in one value. Splitting it
    /// is up to the caller.
    /// </summary>
    [DataContractAttribute]
    public class DC_EntityCodes
    {
        [DataMemberAttribute]
        public string EntityCodes { get; set; }
    }
}
