/*
 * Defines the data contract shapes for currency pair cross records: a full record, two narrower
 * list rows, a verification and rejection status update, two variants of a result holding an error
 * message with bid and ask methods and left and right USD pairs, and a three-field asset pair. No
 * type holds logic, so all rules about allowed values sit in the code that fills or reads them.
 * The same field name often has a different CLR type from one class to another, so copying between
 * these classes needs explicit conversion rather than plain assignment.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// Its members carry no Order, so the data contract serializer writes them alphabetically by
    /// name. Moving a property in source leaves the wire format unchanged, but renaming one, even
    /// only its casing, breaks the match with the peer and the value falls back to its default.
    /// </summary>
    [DataContract]
    public class DCPairCrossesReq
    {
        /// <summary>
        /// The _YN and Is flags throughout these classes are plain strings; any text passes through
        /// and nothing maps them to a bool.
        /// </summary>
        [DataMember]
        public string TRDS_YN { get; set; }
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string Asset1 { get; set; }
        [DataMember]
        public string Asset2 { get; set; }
        /// <summary>
        /// Numeric ids travel alongside the Asset1 and Asset2 codes, and nothing in this class
        /// keeps a code and its id consistent.
        /// </summary>
        [DataMember]
        public long Asset1ID { get; set; }
        [DataMember]
        public long Asset2ID { get; set; }
        [DataMember]
        public long DecimalAmount { get; set; }
        [DataMember]
        public long DecimalRate { get; set; }
        [DataMember]
        public double PointShift { get; set; }
        [DataMember]
        public double YearBasisShortTerm { get; set; }
        [DataMember]
        public double YearBasisLongTerm { get; set; }
        [DataMember]
        public string AssetCross { get; set; }
        [DataMember]
        public string AssetOrder { get; set; }
        [DataMember]
        public string GeoCity { get; set; }
        [DataMember]
        public string GeoCountry { get; set; }
        [DataMember]
        public string GeoRegion { get; set; }
        /// <summary>
        /// Each weekday holiday flag is a long rather than a bool, so any integer is accepted and
        /// round-trips unchanged.
        /// </summary>
        [DataMember]
        public long FixedHolidayFriday { get; set; }
        [DataMember]
        public long FixedHolidaySaturday { get; set; }
        [DataMember]
        public long FixedHolidaySunday { get; set; }
        /// <summary>
        /// The blank line below does not detach this attribute; it still applies to
        /// SettlementCutoff.
        /// </summary>
        [DataMember]

        public string SettlementCutoff { get; set; }
        [DataMember]
        public string SettlementMode { get; set; }
        [DataMember]
        public long SettlementRealTime { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public double DisplayPriority { get; set; }
        [DataMember]
        public double DisplayColor { get; set; }
        [DataMember]
        public string AlternateIdentifierAlias { get; set; }
        [DataMember]
        public string AlternateIdentifierAmount { get; set; }
        [DataMember]
        public double AlternateIdentifierNumeric { get; set; }
        [DataMember]
        public string TypeMarket { get; set; }
        [DataMember]
        public string TypeAsset { get; set; }
        [DataMember]
        public string CategoryRisk { get; set; }
        [DataMember]
        public string CategoryGroup { get; set; }
        [DataMember]
        public double RiskIRVol { get; set; }
        [DataMember]
        public double RiskFXVol { get; set; }
        [DataMember]
        public double LotSize { get; set; }
        [DataMember]
        public double Unit { get; set; }
        [DataMember]
        public string RateSave { get; set; }
        [DataMember]
        public double RateCurrent { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        /// <summary>
        /// A long here, a string in both priority order rows and an int in DCVerifyByChecker, so
        /// moving the flag between these types needs a parse or a cast, and a long outside int
        /// range will not fit.
        /// </summary>
        [DataMember]
        public long ActivationFlag { get; set; }       
        /// <summary>
        /// Bid_Calc_Method and Bid_Calculation_Method further down, and likewise the Ask pair, are
        /// distinct members with distinct wire names; setting one leaves the other untouched, so a
        /// reader must know which one the sender filled.
        /// </summary>
        [DataMember]
        public string Bid_Calc_Method { get; set; }
        [DataMember]
        public string Ask_Calc_Method { get; set; }
        [DataMember]
        public string Delta_Reference_Ccy { get; set; }
        [DataMember]
        public string Left_USD_Pair { get; set; }
        [DataMember]
        public string Right_USD_Pair { get; set; }
        [DataMember]
        public string NDF { get; set; }
        [DataMember]
        public string UsePairLevelDeltaHedgeSpotSpread { get; set; }
        [DataMember]
        public string CD_NDF_YN { get; set; }
        [DataMember]
        public string ExternalOptionPositionSystemStaticField1Value { get; set; }
        [DataMember]
        public string CCY1BasisExtCode { get; set; }
        [DataMember]
        public string CCY2BasisExtCode { get; set; }
        [DataMember]
        public string Asset_group { get; set; }
        [DataMember]
        public string Trade_Time_Start { get; set; }
        [DataMember]
        public string Trade_Time_End { get; set; }
        [DataMember]
        public string Spot_Factor { get; set; }
        [DataMember]
        public string Spot_Factor_RevalRate { get; set; }
        [DataMember]
        public string Ext_Ref_location { get; set; }
        [DataMember]
        public string Source_Smile_Input_Term { get; set; }
        [DataMember]
        public string Source_Delta_Type_Term { get; set; }
        [DataMember]
        public string Source_ATM_Type { get; set; }
        [DataMember]
        public string FX_Spot_DecimalRate { get; set; }
        [DataMember]
        public string FX_Swap_DecimalRate { get; set; }
        [DataMember]
        public string FX_Spot_Factor { get; set; }
        [DataMember]
        public string FX_Swap_Factor { get; set; }
        [DataMember]
        public string CDF_Ccy1_Basis_Ext_Code { get; set; }
        [DataMember]
        public string CDF_Ccy2_Basis_Ext_Code { get; set; }
        [DataMember]
        public string Delta_Hedge_Spot_Spread { get; set; }
        [DataMember]
        public string OPPOS_STATICFIELD1 { get; set; }
        [DataMember]
        public string CD_Ext_Ref_Location { get; set; }
        [DataMember]
        public string ExternalRate_YN { get; set; }
        [DataMember]
        public string Bid_Calculation_Method { get; set; }
        [DataMember]
        public string Ask_Calculation_Method { get; set; }
        [DataMember]
        public string IsVerify { get; set; }
        [DataMember]
        public string Verified_By { get; set; }
        /// <summary>
        /// Non-nullable, so a record that was never verified still carries a value: the default
        /// DateTime unless one is set. Compare against default(DateTime) to detect the unset case.
        /// </summary>
        [DataMember]
        public DateTime Verified_At { get; set; }

        [DataMember]
        public string IsPending { get; set; }
        [DataMember]
        public string Rejected_YN { get; set; }
        [DataMember]
        public string IUDFlag { get; set; }
        [DataMember]
        public string MakerActiveYN { get; set; }

        [DataMember]
        public string CD_OP_Global_Portfolio { get; set; }

        [DataMember]
        public string CD_SIBS_Product_Code_PUT { get; set; }

        /// <summary>
        /// Wire names are case sensitive, so this lower-case softMaturity_Term and the source_
        /// fields below must be spelled exactly so by the peer; Source_ATM_Type_Term and
        /// source_ATM_Type_Term2 are matched separately.
        /// </summary>
        [DataMember]
        public string softMaturity_Term { get; set; }

        [DataMember]
        public string softMaturity_Term2 { get; set; }

        [DataMember]
        public string Source_ATM_Type_Term { get; set; }

        [DataMember]
        public string source_ATM_Type_Term2 { get; set; }

        [DataMember]
        public string source_ATM_Type_Term3 { get; set; }

        [DataMember]
        public string source_Delta_Type_Term2 { get; set; }

        [DataMember]
        public string source_Delta_Type_Term3 { get; set; }

        [DataMember]
        public string Interpolation_Method { get; set; }

        [DataMember]
        public string DeltaAxis_Interpolation_Method { get; set; }
        [DataMember]
        public string PivotCcy { get; set; }
        /// <summary>
        /// Declared as int, unlike the long and double numbers above; when the incoming data omits
        /// it, it deserializes as 0.
        /// </summary>
        [DataMember]
        public int Divide_Factor { get; set; }
    }

    /// <summary>
    /// Explicit Order values fix the wire sequence to 1 through 26 instead of alphabetical order.
    /// Inserting a member means choosing an Order that places it correctly, and changing an
    /// existing Order changes the element sequence the peer expects.
    /// </summary>
    [DataContract]
    public class DCAllAssetCrossPrioOrderDetails
    {
        [DataMember (Order = 1)]
        public long ID { get; set; }
        [DataMember(Order = 2)]
        public string Code { get; set; }
        [DataMember(Order = 3)]
        public string LongName { get; set; }
        [DataMember(Order = 4)]
        public string TypeMarket { get; set; }
        [DataMember(Order = 5)]
        public string TypeAsset { get; set; }
        [DataMember(Order = 6)]
        public long DecimalAmount { get; set; }
        [DataMember(Order = 7)]
        public long DecimalRate { get; set; }
        [DataMember(Order = 8)]
        public string ExternalRate_YN { get; set; }
        [DataMember(Order = 9)]
        public string SettlementMode { get; set; }
        [DataMember(Order = 10)]
        public string QuoteType { get; set; }
        [DataMember(Order = 11)]
        public string AlternateIdentifierAlias { get; set; }
        [DataMember(Order = 12)]
        public double LotSize { get; set; }
        [DataMember(Order = 13)]
        public double Unit { get; set; }
        [DataMember(Order = 14)]
        public string ActivationFlag { get; set; }
        [DataMember(Order = 15)]
        public string Source_Smile_Input_Term { get; set; }
        [DataMember(Order = 16)]
        public string Source_Delta_Type_Term { get; set; }
        [DataMember(Order = 17)]
        public string Source_Atm_Type { get; set; }
        [DataMember(Order = 18)]
        public string FX_Spot_DecimalRate { get; set; }
        /// <summary>
        /// A long here but a string in DCPairCrossesReq, while FX_Spot_DecimalRate above stays a
        /// string, so spot and swap values are read differently.
        /// </summary>
        [DataMember(Order = 19)]
        public long FX_Swap_DecimalRate { get; set; }
        [DataMember(Order = 20)]
        public string FX_Spot_Factor { get; set; }
        [DataMember(Order = 21)]
        public string FX_Swap_Factor { get; set; }

        /// <summary>
        /// A second string flag beside ActivationFlag; nothing here ties its value to
        /// ActivationFlag.
        /// </summary>
        [DataMember(Order = 22)]
        public string ActivationFlag1 { get; set; }  
        /// <summary>
        /// YearBasisShortTerm, YearBasisLongTerm and PointShift are strings here but doubles in
        /// DCPairCrossesReq, so a value such as 365 has to be formatted as text when a row is built
        /// from the full record.
        /// </summary>
        [DataMember(Order = 23)]
        public string YearBasisShortTerm { get; set; }
        [DataMember(Order = 24)]
        public string YearBasisLongTerm { get; set; }
        [DataMember(Order = 25)]
        public string AssetOrder { get; set; }
        [DataMember(Order = 26)]
        public string PointShift { get; set; }        

    }

    /// <summary>
    /// List row variant that adds a leading Selection column, display color fields and verification
    /// fields. Order values run 1 to 32 with 29 unused; the serializer only needs increasing
    /// values, so the gap changes nothing on the wire.
    /// </summary>
    [DataContract]
    public class DCAllAssetCrossPrioOrderDetails_EQC
    {
        [DataMember(Order = 1)]
        public string Selection { get; set; }
        [DataMember(Order = 2)]
        public long ID { get; set; }
        [DataMember(Order = 3)]
        public string Code { get; set; }
        [DataMember(Order = 4)]
        public string LongName { get; set; }
        [DataMember(Order = 5)]
        public string TypeMarket { get; set; }
        [DataMember(Order = 6)]
        public string TypeAsset { get; set; }
        [DataMember(Order = 7)]
        public long DecimalAmount { get; set; }
        [DataMember(Order = 8)]
        public long DecimalRate { get; set; }
        [DataMember(Order = 9)]
        public string ExternalRate_YN { get; set; }
        [DataMember(Order = 10)]
        public string SettlementMode { get; set; }
        [DataMember(Order = 11)]
        public string QuoteType { get; set; }
        [DataMember(Order = 12)]
        public string AlternateIdentifierAlias { get; set; }
        [DataMember(Order = 13)]
        public double LotSize { get; set; }
        [DataMember(Order = 14)]
        public double Unit { get; set; }
        [DataMember(Order = 15)]
        public string ActivationFlag { get; set; }
        /// <summary>
        /// DisplayColor is a double and displayColor1 a string; they are separate members, each
        /// with its own wire name.
        /// </summary>
        [DataMember(Order = 16)]
        public double DisplayColor { get; set; }
        /// <summary>
        /// A long here and a string in DCPairCrossesReq; CDF_Ccy2_Basis_Ext_Code below is a double
        /// while its Ccy1 sibling is a string.
        /// </summary>
        [DataMember(Order = 17)]
        public long CD_NDF_YN { get; set; }
        [DataMember(Order = 18)]
        public string CDF_Ccy1_Basis_Ext_Code { get; set; }
        [DataMember(Order = 19)]
        public double CDF_Ccy2_Basis_Ext_Code { get; set; }
        [DataMember(Order = 20)]
        public string displayColor1 { get; set; }
        [DataMember(Order = 21)]
        public string Source_Smile_Input_Term { get; set; }
       
        [DataMember(Order = 22)]
        public string Source_Delta_Type_Term { get; set; }
        [DataMember(Order = 23)]
        public string Source_Atm_Type { get; set; }

        [DataMember(Order = 24)]
        public string FX_Spot_DecimalRate { get; set; }
        [DataMember(Order = 25)]
        public long FX_Swap_DecimalRate { get; set; }
        [DataMember(Order = 26)]
        public string FX_Spot_Factor { get; set; }
        [DataMember(Order = 27)]
        public string FX_Swap_Factor { get; set; }
        [DataMember(Order = 28)]
        public string IsVerify { get; set; }

        [DataMember(Order = 30)]
        public string Verified_By { get; set; }
        [DataMember(Order = 31)]
        public DateTime Verified_At { get; set; }

        [DataMember(Order = 32)]
        public string IsPending { get; set; }
    }

    /// <summary>
    /// Carries an error message string in the same object as the four result strings, so a single
    /// reply can hold both an error and results.
    /// </summary>
    [DataContract]
    public class DCCreateLeft_RightPair_IXVITO
    {
        [DataMember]
        public string O_StrErrorMsg { get; set; }
        [DataMember]
        public string O_BidCalmethod { get; set; }
        [DataMember]
        public string O_AskCalmethod { get; set; }
        [DataMember]
        public string O_LeftUSDPair { get; set; }
        [DataMember]
        public string O_RightUSDPair { get; set; }
    }

    /// <summary>
    /// Same outputs as the _IXVITO variant, but the member names differ in casing. Data contract names
    /// are case sensitive, so the two shapes are not interchangeable on the wire.
    /// </summary>
    [DataContract]
    public class DCCreateLeft_RightPair
    {
        [DataMember]
        public string O_strErrorMsg { get; set; }
        [DataMember]
        public string O_BidCalMethod { get; set; }
        /// <summary>
        /// Beyond casing, this name is spelled Calc where the _IXVITO class uses Cal, so an Ask
        /// method sent under one name is not read by the other class.
        /// </summary>
        [DataMember]
        public string O_AskCalcMethod { get; set; }
        [DataMember]
        public string O_LeftUSDPair { get; set; }
        [DataMember]
        public string O_RightUSDPair { get; set; }
    }

    /// <summary>
    /// Holds verification and rejection status for one record, keyed by a string ID where the
    /// record classes use long ids, so the ID must be formatted or parsed when moving between them.
    /// </summary>
    [DataContract]
    public class DCVerifyByChecker
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string IsVerify { get; set; }
        [DataMember]
        public string Verified_By { get; set; }
        [DataMember]
        public DateTime Verified_At { get; set; }
        [DataMember]
        public string IsPending { get; set; }
        [DataMember]
        public string Rejected_YN { get; set; }
        [DataMember]
        public string Rejected_By { get; set; }
        [DataMember]
        public int ActivationFlag { get; set; }
    }

    [DataContract]
    public class DCLeftRightPair
    {
        /// <summary>
        /// Assetorder with a lower-case o is its own wire name, distinct from AssetOrder in the
        /// other classes, so values do not bind across them.
        /// </summary>
        [DataMember]
        public string Assetorder { get; set; }
        [DataMember]
        public string Asset1 { get; set; }
        [DataMember]
        public string Asset2 { get; set; }
    }
}
