/*
 * Declares the wire types for currency-pair definitions, option and sales spreads, money-market
 * rates and rate history, plus one message contract for save status. Every type here is a plain
 * property bag with no logic, and the DataContractSerializer or the WCF message formatter turns it
 * into XML. A member marked IsRequired=true must appear in every incoming message or
 * deserialization throws a SerializationException. The Order values fix the element sequence, so
 * renaming, retyping or reordering a member changes the contract clients bind to. No data contract
 * here sets a Namespace, so each one's XML namespace is derived from this CLR namespace.
 */
namespace PelroRio.Services.MarketServices.DataContract{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System;
    
    /// <summary>
    /// Definition record for one currency pair: the two assets and their keys, quoting and
    /// precision settings, location, weekend holiday values, settlement, display, risk, exotic
    /// limits and FX spot and swap quoting. Every member is required, so a message lacking any one
    /// element fails to deserialize, though a string member may still arrive as nil and become
    /// null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DB_CrossDefCcyDTO
    {
        /// <summary>
        /// ID is a long while the asset keys below are int, so this value does not fit an int field
        /// once it passes 2,147,483,647.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string LongName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Asset1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Asset2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public int Asset1ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int Asset2ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public double DecimalAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public double DecimalRate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public double PointShift { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public double YearBasisShortTerm { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public double YearBasisLongTerm { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string AssetCross { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string AssetOrder { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string GeoCity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string GeoCountry { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string GeoRegion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public int FixedHolidayFriday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public int FixedHolidaySaturday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public int FixedHolidaySunday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string SettlementCutoff { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string SettlementMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public int SettlementRealTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public string Misc1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public string Misc2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public string Misc3 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public string Remark { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public double DisplayPriority { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public double DisplayColor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string AlternateIdentifierAlias { get; set; }

        /// <summary>
        /// AlternateIdentifierAmount is a string while AlternateIdentifierNumeric below is a
        /// double, so the two alternate identifiers compare and sort differently: as text, "10"
        /// sorts before "9".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public string AlternateIdentifierAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public double AlternateIdentifierNumeric { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public string TypeMarket { get; set; }
    
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public string TypeAsset { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public string CategoryRisk { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public string CategoryGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public double RiskIRVol { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public double RiskFXVol { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=40)]
        public int ActivationFlag { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=41)]
        public double LotSize { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=42)]
        public double Unit { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public int RateSave { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
        public string QuoteType { get; set; }
        /// <summary>
        /// Left_USD_Pair and Right_USD_Pair are plain strings, and their element names keep the
        /// underscores exactly, so a client must match each name character for character.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public string Left_USD_Pair { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=46)]
        public string Right_USD_Pair { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=47)]
        public string Bid_Calculation_Method { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=48)]
        public string Ask_Calculation_Method { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=49)]
        public string Spot_Factor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=50)]
        public char ExoticTradableYN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string MinExoticPointsAllowed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=51)]
        public string MaxExoticPointsAllowed { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=52)]
        public string Delta_Reference_Ccy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=53)]
        public string CD_OP_Global_Portfolio { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=54)]
        public long SP_RateFeedDownTimeThreshold { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=55)]
        public string CD_NDF_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=56)]
        public string CDF_Ccy1_Basis_Ext_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=57)]
        public string CDF_Ccy2_Basis_Ext_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public string Delta_Hedge_Spot_Spread { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=59)]
        public string OPPDS_STATICFIELD1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=60)]
        public string OPPDS_STATICFILD1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=61)]
        public string OPPOS_STATICFILED1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=62)]
        public string OPPOS_STATICFIELD1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=63)]
        public string Source_Smile_Input_Term { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=64)]
        public string Source_Delta_Type_Term { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=65)]
        public string Source_Atm_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=66)]
        public double FX_Spot_DecimalRate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=67)]
        public double FX_Swap_DecimalRate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=68)]
        public string FX_Spot_Factor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=69)]
        public string FX_Swap_Factor { get; set; }
    }
    
    /// <summary>
    /// Generic type-and-value pair with three spare strings. All five members are required strings,
    /// so nil values are accepted but an absent element is not.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class OptionSpread_CommonDataDTO
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Data_Type { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Data_Value { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Misc1 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Misc2 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Misc3 { get; set; }
    }
    
    /// <summary>
    /// One option-spread row per currency pair, maturity and entity. OptionMaturity is a double
    /// here but an int in Update_RatesSet_OptionSpread_DetailsDTO, so a cast between them drops the
    /// fraction: 2.5 becomes 2.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class GetCcyPair_Spreads_optionSpreadDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Code { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string AssetOrder { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string TypeAsset { get; set; }
        
        /// <summary>
        /// CurrencyPairMnemonic is the text key for the pair; Code and AssetOrder are also present,
        /// so a row can be matched by either.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string CurrencyPairMnemonic { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public double OptionMaturity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public double OptionSpread { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Entity_Name { get; set; }
        
        /// <summary>
        /// ROS_Entity_ID is a long here, while EntityDTO1 carries entity_id as a string, so joining
        /// the two needs a parse or a ToString.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public long ROS_Entity_ID { get; set; }
    }
    
    /// <summary>
    /// Holds one option-spread row keyed by entity, option and currency pair, with date and time
    /// kept as separate strings instead of one DateTime.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DB_InsertMissingCcyPair_In_Rateset_OptionspreadDTO
    {
        
        public long ROS_Entity_ID { get; set; }
        
        public long OptionId { get; set; }
        
        public string Entity_Name { get; set; }
        
        public long CurrencyPairId { get; set; }
        
        public double OptionMaturity { get; set; }
        
        public double OptionSpread { get; set; }
        
        public string OptionDate { get; set; }
        
        public string OptionTime { get; set; }
        
        public string DepositCurrency { get; set; }
        
        public string AlternateCurrency { get; set; }
        
        public string CurrencyPairMnemonic { get; set; }
    }
    
    /// <summary>
    /// Same shape as the option-spread insert type except that its entity key is RSS_Entity_ID, so
    /// code copying from one to the other must map ROS_Entity_ID to RSS_Entity_ID by hand.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DB_InsertMissingCcyPair_In_Rateset_SalesspreadDTO
    {
        
        public long RSS_Entity_ID { get; set; }
        
        public long OptionId { get; set; }
        
        public string Entity_Name { get; set; }
        
        public long CurrencyPairId { get; set; }
        
        public double OptionMaturity { get; set; }
        
        public double OptionSpread { get; set; }
        
        public string OptionDate { get; set; }
        
        public string OptionTime { get; set; }
        
        public string DepositCurrency { get; set; }
        
        public string AlternateCurrency { get; set; }
        
        public string CurrencyPairMnemonic { get; set; }
    }
    
    /// <summary>
    /// A message contract rather than a data contract: with IsWrapped, the three body members are
    /// written inside a wrapper element named after this class, in the order 1, 2, 3 given by
    /// MessageBodyMember. Nothing in the type keeps SaveSuccessful and SaveUnSuccessful opposite,
    /// and a new instance has all three at false, so a reader has to check the flag it relies on.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped = true)]
    public class TransactionStatus
    {
        [System.ServiceModel.MessageBodyMember(Order=1)]
        public bool SaveSuccessful { get; set; }
        
        [System.ServiceModel.MessageBodyMember(Order=2)]
        public bool SaveUnSuccessful { get; set; }
        
        [System.ServiceModel.MessageBodyMember(Order=3)]
        public bool ErrrDetails { get; set; }
    }
    
    /// <summary>
    /// Identifies an option-spread row by pair mnemonic, maturity and entity name rather than by
    /// numeric IDs, and carries a spread value for it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Update_RatesSet_OptionSpread_DetailsDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string CurrencyPairMnemonic { get; set; }
        
        /// <summary>
        /// Maturity is an int here, so a maturity of 2.5 taken from
        /// GetCcyPair_Spreads_optionSpreadDTO cannot be sent without rounding or truncating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int OptionMaturity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public double OptionSpread { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string EntityName { get; set; }
    }
    
    /// <summary>
    /// Both entity fields are strings, and the element names are lower case; XML names are
    /// case-sensitive, so Entity_Name elsewhere and entity_name here are different elements.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EntityDTO1 {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string entity_id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string entity_name { get; set; }
    }
    
    /// <summary>
    /// Wraps one required string, so each instance stands for one value and a list of them for a
    /// column.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DB_Check_For_Common_DataDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Data_Value { get; set; }
    }
    
    /// <summary>
    /// The single member is named CODE in capitals, a different element from Code in
    /// AssetDefCcyDTO, so the two types do not read each other's XML.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BRT_DB_AssetDefCcyDTO {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string CODE { get; set; }
    }
    
    /// <summary>
    /// Same single required Data_Value shape as DB_Check_For_Common_DataDTO, but as a separate
    /// contract with its own XML name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BRT_DB_Get_Missing_QuotedDaysDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Data_Value { get; set; }
    }
    
    /// <summary>
    /// Carries only a currency code under the element YCCurrency.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BRT_DB_RateSet_RatesMoneyCcyDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string YCCurrency { get; set; }
    }
    
    /// <summary>
    /// Keys on a single Currency and a tenor code, not a pair, and carries an interbank
    /// money-market rate with who and when it was last updated.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DB_GETCcyPairSpreadsDTO
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Currency { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string YCTenorCode { get; set; }
        
        /// <summary>
        /// TenorDays is a double, while dtSaveDTO sends Days as a string and DB_Display_HistoryDTO
        /// uses an int tenor, so each of these needs converting to match the others.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public double TenorDays { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public double Interbank_MMRate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string UpdatedBy { get; set; }
        
        /// <summary>
        /// UpdatedAt is a DateTime; DataContractSerializer writes its Kind, so a local or UTC value
        /// carries an offset or Z while an Unspecified one carries neither.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime UpdatedAt { get; set; }
    }
    
    /// <summary>
    /// A lighter rate shape than DB_GETCcyPairSpreadsDTO: maturity is free text instead of a tenor
    /// code plus day count, and there are no ID or update fields.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class udtInterBankMM_RateDTO {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Maturity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string CCy { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public double MMrate { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class dtSetAssetDefDTO
    {
    }
    
    /// <summary>
    /// Carries one required Currency string and nothing else.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class dtImportBoardRateDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Currency { get; set; }
    }
    
    /// <summary>
    /// Both rate-set fields are strings with lower-case names, while getGetEntityRateDetailsDTO
    /// carries RateSet_Id as a long, so the two types need conversion between them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class dtEntrateDTO
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string rateset_id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string rateset_name { get; set; }
    }
    
    /// <summary>
    /// Currency, tenor and days all travel as text; Days must be parsed before any arithmetic, for
    /// example "30" to 30.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class dtSaveDTO
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string CCY { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Tenor { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Days { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DB_GetQuoted_DaysDTO
    {
    }
    
    /// <summary>
    /// One history entry for a money-market rate: ID, soft maturity, currency, tenor, rate and time
    /// stamp, all required.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DB_Display_HistoryDTO
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long MMRH_ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string MMRH_Soft_Maturity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string MMRH_Currency { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int MMRH_Tenor { get; set; }
        
        /// <summary>
        /// MMRH_Rate is a float, about seven significant digits, unlike the double rates elsewhere;
        /// 0.1 stored here reads back as 0.100000001 when widened to double.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public float MMRH_Rate { get; set; }
        
        /// <summary>
        /// MMRH_Time_Stamp is a DateTime and is written with its Kind, the same as UpdatedAt above.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime MMRH_Time_Stamp { get; set; }
    }
}
