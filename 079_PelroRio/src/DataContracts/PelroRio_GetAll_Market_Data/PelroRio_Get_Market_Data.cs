/*
 * Defines flat data contracts for market data: currency-pair settings, soft maturities, rollover
 * deals and their roots, metal pair settings, computed dates, products, and four kinds of numeric
 * bands. The classes hold no logic and do not reference each other, and only members marked
 * DataMember are serialized. No DataMember sets Name or Order. Each wire name is therefore the
 * exact C# property name, and under DataContractSerializer members are written in ordinal
 * alphabetical order, not declaration order. Many notionals, rates, dates and sizes are declared
 * as string, so parsing and range checks happen wherever these objects are read.
 */
using System.Runtime.Serialization;
using System;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// Puts pair-level, Asset1, Asset2 and Entity_ values side by side in one record with no nested
    /// types, so a reader gets everything about a pair from a single object.
    /// </summary>
    [DataContract]
    public class Pair_Details
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Asset_Pair { get; set; }
        [DataMember]
        public string Pair_Asset1 { get; set; }
        [DataMember]
        public string Pair_Asset2 { get; set; }
        [DataMember]
        public string Pair_GoodorderYN { get; set; }
        /// <summary>
        /// Decimal counts, point shift, lot size and unit are float, which keeps about seven
        /// significant digits; for example 16777217 would be stored as 16777216.
        /// </summary>
        [DataMember]
        public float Pair_DecimalAmount { get; set; }
        [DataMember]
        public float Pair_DecimalRate { get; set; }
        [DataMember]
        public float Pair_PointShift { get; set; }
        [DataMember]
        public string Pair_Cross_YN { get; set; }
        [DataMember]
        public string Pair_Market_Type { get; set; }
        [DataMember]
        public string Pair_Asset_Type { get; set; }
        /// <summary>
        /// This flag is an integer while the *_YN members are strings, so it deserializes to 0 when
        /// absent rather than null.
        /// </summary>
        [DataMember]
        public Int32 Pair_Activation_Flag { get; set; }
        [DataMember]
        public float Pair_LotSize { get; set; }
        [DataMember]
        public float Pair_Unit { get; set; }
        [DataMember]
        public string Pair_Quote_Type { get; set; }
        [DataMember]
        public Int32 Entity_Priority { get; set; }
        [DataMember]
        public string Allowed_YN { get; set; }
        [DataMember]
        public float Asset1_DecimalAmount { get; set; }
        [DataMember]
        public float Asset1_DecimalRate { get; set; }
        [DataMember]
        public string Asset1 { get; set; }
        /// <summary>
        /// The Asset1 and Asset2 year and leap-year bases are float here, while the
        /// Entity_Asset*_Year_Basis and Entity_Asset*_LeapYear_Basis members further down are
        /// strings; nothing in the class links the two sets, so each must be filled on its own.
        /// </summary>
        [DataMember]
        public float Asset1_Year_Basis { get; set; }
        [DataMember]
        public float Asset1_LeapYear_Basis { get; set; }
        [DataMember]
        public float Asset2_DecimalAmount { get; set; }
        [DataMember]
        public float Asset2_DecimalRate { get; set; }
        [DataMember]
        public string Asset2 { get; set; }
        [DataMember]
        public float Asset2_Year_Basis { get; set; }
        [DataMember]
        public float Asset2_LeapYear_Basis { get; set; }
        [DataMember]
        public Int32 Pair_Id { get; set; }
        [DataMember]
        public string Left_USD_Pair { get; set; }
        [DataMember]
        public string Right_USD_Pair { get; set; }
        /// <summary>
        /// Int32 basis values that sit apart from the string Entity_Asset*_Year_Basis members
        /// below; a missing value reads as 0.
        /// </summary>
        [DataMember]
        public Int32 Entity_Asset1_Basis { get; set; }
        [DataMember]
        public Int32 Entity_Asset2_Basis { get; set; }
        [DataMember]
        public string Delta_Hedge_Spot_Spread { get; set; }
        [DataMember]
        public string OPPOS_StaticField1 { get; set; }
        /// <summary>
        /// LCY_Type and RCY_Type also appear on Metal_Currency_Pair_Details; the classes share no
        /// base type, so a change to one declaration does not carry over to the other.
        /// </summary>
        [DataMember]
        public string LCY_Type { get; set; }
        [DataMember]
        public string RCY_Type { get; set; }
        [DataMember]
        public string Entity_Asset1_Year_Basis { get; set; }
        [DataMember]
        public string Entity_Asset2_Year_Basis { get; set; }
        [DataMember]
        public string Entity_Asset1_LeapYear_Basis { get; set; }
        [DataMember]
        public string Entity_Asset2_LeapYear_Basis { get; set; }
        [DataMember]
        public string Asset1_RateInterpolationBasis { get; set; }
        [DataMember]
        public string Asset2_RateInterpolationBasis { get; set; }
    }

    /// <summary>
    /// Soft_Maturities is one string, not a collection, so any splitting into several maturities
    /// has to happen outside this type.
    /// </summary>
    [DataContract]
    public class Maturities
    {
        [DataMember]
        public string Soft_Maturities { get; set; }
    }

    /// <summary>
    /// The identifiers RM_Id, OptionId, CustomerId, CurrencyPairId, DealerId, BookId and
    /// Profit_Centre are long and come back as 0 when absent, while every other member is a string
    /// and comes back as null; a missing id cannot be told apart from an id of 0.
    /// </summary>
    [DataContract]
    public class Rollover_Deal_Details
    {
        [DataMember]
        public long RM_Id { get; set; }
        [DataMember]
        public string Business_Unit { get; set; }
        [DataMember]
        public long OptionId { get; set; }
        [DataMember]
        public string OptionDate { get; set; }
        [DataMember]
        public long CustomerId { get; set; }
        [DataMember]
        public string Customer { get; set; }
        [DataMember]
        public long CurrencyPairId { get; set; }
        [DataMember]
        public string MktYield { get; set; }
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember]
        public string DepositCurrency { get; set; }
        [DataMember]
        public string AlternateCurrency { get; set; }
        [DataMember]
        public string OptionNotional { get; set; }
        [DataMember]
        public string OptionSpotRate { get; set; }
        [DataMember]
        public string OptionStrikeRate { get; set; }
        [DataMember]
        public string OptionValueDate { get; set; }
        [DataMember]
        public string MaturityDays { get; set; }
        [DataMember]
        public string OptionMaturity { get; set; }
        [DataMember]
        public long DealerId { get; set; }
        [DataMember]
        public string DealerName { get; set; }
        [DataMember]
        public long BookId { get; set; }
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public string TotalPremium { get; set; }
        [DataMember]
        public string AnnualPremium { get; set; }
        [DataMember]
        public string OptionEnhancedYield { get; set; }
        [DataMember]
        public string TotalYield { get; set; }
        [DataMember]
        public string OptionFixingDate { get; set; }
        [DataMember]
        public string Repayment1 { get; set; }
        [DataMember]
        public string Repayment2 { get; set; }
        /// <summary>
        /// Serialized under the lowercase name opt_type, which clients must match exactly.
        /// </summary>
        [DataMember]
        public string opt_type { get; set; }
        [DataMember]
        public string OriginalSpotRate { get; set; }
        [DataMember]
        public string OriginalDelta { get; set; }
        [DataMember]
        public string OriginalVol { get; set; }
        [DataMember]
        public long Profit_Centre { get; set; }
        /// <summary>
        /// Binds only to the exact spelling Converted_FLag, including the capital L.
        /// </summary>
        [DataMember]
        public string Converted_FLag { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string RoundingFactor { get; set; }
        [DataMember]
        public string TotalMarginAmount { get; set; }
        [DataMember]
        public string Product_Type { get; set; }
        [DataMember]
        public string Suspend_YN { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string CustomerActivationFlag { get; set; }
        [DataMember]
        public string DisabledFlag { get; set; }
        [DataMember]
        public string ParentDeal_DepositCcy { get; set; }
        [DataMember]
        public string ParentDeal_AlternateCcy { get; set; }
        [DataMember]
        public string OptionNotionalBasis { get; set; }
        [DataMember]
        public string CustGroup { get; set; }
        [DataMember]
        public string Contact1 { get; set; }
        [DataMember]
        public string Cust_Bank_Staff_YN { get; set; }
    }

    /// <summary>
    /// All four members are strings, including the amount and interest values, so their numeric
    /// format is set by the producer and reader.
    /// </summary>
    [DataContract]
    public class Rollover_Root_Details
    {
        [DataMember]
        public string Deal_Root { get; set; }
        [DataMember]
        public string Ccy_Root { get; set; }
        [DataMember]
        public string Amt_Root { get; set; }
        [DataMember]
        public string Root_Interest_Amt { get; set; }
    }

    /// <summary>
    /// Every member is a string, including minimum and maximum sizes, point shifts, lot sizes and
    /// conversion factors, so numbers must be parsed before any arithmetic.
    /// </summary>
    [DataContract]
    public class Metal_Currency_Pair_Details
    {
        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string SubProductCode { get; set; }
        [DataMember]
        public string Pair_SubProductCode { get; set; }
        [DataMember]
        public string Metal_Option_Counterparty { get; set; }
        [DataMember]
        public string Metal_Option_Portfolio { get; set; }
        [DataMember]
        public string Metal_Minimum_Size { get; set; }
        [DataMember]
        public string Metal_Maximum_Size { get; set; }
        [DataMember]
        public string LCY_Type { get; set; }
        [DataMember]
        public string RCY_Type { get; set; }
        [DataMember]
        public string Metal_GO_PointShift { get; set; }
        [DataMember]
        public string Metal_NGO_PointShift { get; set; }
        [DataMember]
        public string PP_SubProductCode { get; set; }
        [DataMember]
        public string PP_Pair_SubProductCode { get; set; }
        [DataMember]
        public string LCY_LotSize { get; set; }
        [DataMember]
        public string RCY_LotSize { get; set; }
        [DataMember]
        public string Presentation_Unit { get; set; }
        [DataMember]
        public string Calculation_Unit { get; set; }
        /// <summary>
        /// Conversion_Factor and V_Conversion_Factor are both plain strings; nothing here ties them
        /// to Calculation_Unit or Validation_Unit.
        /// </summary>
        [DataMember]
        public string Conversion_Factor { get; set; }
        [DataMember]
        public string Validation_Unit { get; set; }
        [DataMember]
        public string V_Conversion_Factor { get; set; }
    } 

    /// <summary>
    /// Every member is a string, including the day counts and IsDateLookUpUsed, so the contract
    /// enforces no date format, numeric range or flag values.
    /// </summary>
    [DataContract]
    public class Dates
    {
        [DataMember]
        public string SpotDate { get; set; }
        [DataMember]
        public string ValueDate { get; set; }
        [DataMember]
        public string FixingDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string ExpiryDays { get; set; }
        [DataMember]
        public string FwdDays { get; set; }
        [DataMember]
        public string DepositDays { get; set; }
        [DataMember]
        public string IsDateLookUpUsed { get; set; }
        [DataMember]
        public string PairType { get; set; }
        [DataMember]
        public string Pair { get; set; }
    }   

    /// <summary>
    /// Product_Id is a string here, unlike the Int64 ID used by the band classes below.
    /// </summary>
    [DataContract]
    public class Product_Details
    {
        [DataMember]
        public string Product_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Internal_Product_Class { get; set; }
    }

    /// <summary>
    /// Notional_Band, Maturity_Band, Yield_Band and Delta_Band each repeat ID, BandCode,
    /// BandDescription, LowerBound and UpperBound without a shared base class. Each also names its
    /// entity id differently (BN_, BM_, BY_, BD_ prefixes), so code that treats bands generically
    /// must map each type separately.
    /// </summary>
    [DataContract]
    public class Notional_Band
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public string BandCode { get; set; }
        [DataMember]
        public string BandDescription { get; set; }
        /// <summary>
        /// Bounds are double. The contract itself neither states whether a bound is inclusive nor
        /// checks that LowerBound does not exceed UpperBound.
        /// </summary>
        [DataMember]
        public Double LowerBound { get; set; }
        [DataMember]
        public Double UpperBound { get; set; }
        [DataMember]
        public string ProductCcy { get; set; }
        [DataMember]
        public string DenominationCcy { get; set; }
        [DataMember]
        public Int64 BN_Entity_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }

    }

    /// <summary>
    /// Besides its own DenominationMat, this band also carries ProductCcyPair and
    /// DenominationDelta, names it shares with Delta_Band.
    /// </summary>
    [DataContract]

    //Maturity_Band
    public class Maturity_Band
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public string BandCode { get; set; }
        [DataMember]
        public string BandDescription { get; set; }
        [DataMember]
        public Double LowerBound { get; set; }
        [DataMember]
        public Double UpperBound { get; set; }
        [DataMember]
        public string ProductCcy { get; set; }
        [DataMember]
        public string DenominationMat { get; set; }
        [DataMember]
        public Int64 BM_Entity_Id { get; set; }
        [DataMember]
        public string ProductCcyPair { get; set; }
        [DataMember]
        public string DenominationDelta { get; set; }
        [DataMember]
        public string Product_Code { get; set; }



    }

    /// <summary>
    /// The only band here without a product code member.
    /// </summary>
    [DataContract]
    //Yield_Band
    public class Yield_Band
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public string BandCode { get; set; }
        [DataMember]
        public string BandDescription { get; set; }
        [DataMember]
        public Double LowerBound { get; set; }
        [DataMember]
        public Double UpperBound { get; set; }
        [DataMember]
        public string ProductCcy { get; set; }
        [DataMember]
        public string DenominationYield { get; set; }
        [DataMember]
        public Int64 BY_Entity_Id { get; set; }
    }

    /// <summary>
    /// Keyed by ProductCcyPair rather than ProductCcy, unlike the notional and yield bands.
    /// </summary>
    [DataContract]

    //Delta_Band
    public class Delta_Band
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public string BandCode { get; set; }
        [DataMember]
        public string BandDescription { get; set; }
        [DataMember]
        public Double LowerBound { get; set; }
        [DataMember]
        public Double UpperBound { get; set; }
        [DataMember]
        public string ProductCcyPair { get; set; }
        [DataMember]
        public string DenominationDelta { get; set; }
        [DataMember]
        public Int64 BD_Entity_Id { get; set; }
        /// <summary>
        /// Lowercase product_code is a different wire name from Product_Code on the other bands,
        /// since serialized member names are case-sensitive.
        /// </summary>
        [DataMember]
        public string product_code { get; set; }
    }

}
