/*
 * Declares data contract types for premium requests, market data, what-if and back-test results,
 * pricing-model comparison inputs, structured-product terms, pricing outputs and bond yield
 * inputs. The types hold no logic. Each is a set of auto-properties that a data contract
 * serializer reads and writes, and each DataMember Order fixes where that member appears in the
 * serialized sequence. Most numeric values, such as spot, strike, notional and barriers, are
 * declared as strings, so any code that uses them must parse the text and decide how to handle
 * empty or malformed values.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.PremiumCalculations
{
    /// <summary>
    /// Every member is a string, including dates, prices and flags. Deserialization therefore
    /// enforces no format: a value such as currentDate arrives exactly as the sender wrote it, and
    /// a bad value only fails where it is later converted.
    /// </summary>
    [DataContract]
    public class RequestPremiumJSONWrapper
    {
        /// <summary>
        /// Order values here run from 1 to 20 without gaps. A new member should take the next
        /// number so that existing members keep their place in the serialized sequence.
        /// </summary>
        [DataMember(Order = 1)]
        public string FunctionName { get; set; }
        [DataMember(Order = 2)]
        public string SoftTenorCode { get; set; }
        [DataMember(Order = 3)]
        public string currentDate { get; set; }
        [DataMember(Order = 4)]
        public string assetPair { get; set; }
        [DataMember(Order = 5)]
        public string spot { get; set; }
        [DataMember(Order = 6)]
        public string strike { get; set; }
        [DataMember(Order = 7)]
        public string KIbarrier { get; set; }
        [DataMember(Order = 8)]
        public string KObarrier { get; set; }
        [DataMember(Order = 9)]
        public string Notional { get; set; }
        [DataMember(Order = 10)]
        public string PricingModel { get; set; }
        [DataMember(Order = 11)]
        public string BuySell { get; set; }
        [DataMember(Order = 12)]
        public string EntityID { get; set; }
        [DataMember(Order = 13)]
        public string yearBasis { get; set; }
        [DataMember(Order = 14)]
        public string optiontype { get; set; }
        [DataMember(Order = 15)]
        public string investmentCurrency { get; set; }
        [DataMember(Order = 16)]
        public string premiumccy { get; set; }
        [DataMember(Order = 17)]
        public string BarrierStyle { get; set; }
        [DataMember(Order = 18)]
        public string ForALNOVIA { get; set; }
        [DataMember(Order = 19)]
        public string TSDFlag { get; set; }
        [DataMember(Order = 20)]
        public string BarrierList { get; set; }
    }

    /// <summary>
    /// A member left unset stays null. Because EmitDefaultValue defaults to true, it is still
    /// written out as a null entry rather than left out.
    /// </summary>
    [DataContract]
    public class MarketDataValues
    {
        [DataMember(Order = 1)]
        public string IR { get; set; }
        [DataMember(Order = 2)]
        public string Vol { get; set; }
        [DataMember(Order = 3)]
        public string Dividend { get; set; }
        [DataMember(Order = 4)]
        public string Correlation { get; set; }
    }

    /// <summary>
    /// Autocalled is an int rather than a string. It always serializes with a value, and it reads
    /// as 0 when the incoming data does not contain it.
    /// </summary>
    [DataContract]
    public class DCWhatIfOutputValues
    {
        [DataMember(Order = 1)]
        public string OutputSummary { get; set; }
        [DataMember(Order = 2)]
        public int Autocalled { get; set; }
    }

    /// <summary>
    /// A flat contract of 47 string members. Any member the sender does not set stays null after
    /// deserialization.
    /// </summary>
    [DataContract]
    public class PricingModelCompareInputs
    {
        [DataMember(Order = 1)]
        public string Spot { get; set; }
        [DataMember(Order = 2)]
        public string Strike { get; set; }
        [DataMember(Order = 3)]
        public string ForwardDays { get; set; }
        [DataMember(Order = 4)]
        public string OptionDays { get; set; }
        [DataMember(Order = 5)]
        public string DepositDays { get; set; }
        [DataMember(Order = 6)]
        public string RMMargin { get; set; }
        [DataMember(Order = 7)]
        public string CallPutFlag { get; set; }
        [DataMember(Order = 8)]
        public string entityID { get; set; }
        [DataMember(Order = 9)]
        public string CcyPair { get; set; }
        [DataMember(Order = 10)]
        public string bankBuySell { get; set; }
        [DataMember(Order = 11)]
        public string User { get; set; }
        [DataMember(Order = 12)]
        public string SoftTenorCode { get; set; }
        [DataMember(Order = 13)]
        public string CurrentDate { get; set; }
        [DataMember(Order = 14)]
        public string KIBarrier { get; set; }
        [DataMember(Order = 15)]
        public string KOBarrier { get; set; }
        [DataMember(Order = 16)]
        public string Barrier { get; set; }
        /// <summary>
        /// With no Name given, DataMember uses the property name, so the wire name is UpperBArrier
        /// with exactly this casing. Renaming the property changes what is serialized.
        /// </summary>
        [DataMember(Order = 17)]
        public string UpperBArrier { get; set; }
        [DataMember(Order = 18)]
        public string LowerBarrier { get; set; }
        [DataMember(Order = 19)]
        public string notionalAmount { get; set; }
        [DataMember(Order = 20)]
        public string optionType { get; set; }
        [DataMember(Order = 21)]
        public string InvestmentCurrency { get; set; }
        [DataMember(Order = 22)]
        public string premiumccy { get; set; }
        [DataMember(Order = 23)]
        public string BarrierStyle { get; set; }
        [DataMember(Order = 24)]
        public string PricingModel { get; set; }
        [DataMember(Order = 25)]
        public string ConnectionTest { get; set; }
        [DataMember(Order = 26)]
        public string StartValues { get; set; }
        [DataMember(Order = 27)]
        public string Abscissa2Use { get; set; }
        [DataMember(Order = 28)]
        public string Daybasis { get; set; }
        [DataMember(Order = 29)]
        public string CallAndPut { get; set; }
        [DataMember(Order = 30)]
        public string NumbersOfGeneration { get; set; }
        [DataMember(Order = 31)]
        public string NumbersofPopulation { get; set; }
        [DataMember(Order = 32)]
        public string CrossOverRatios { get; set; }
        [DataMember(Order = 33)]
        public string Mutationfactor { get; set; }
        [DataMember(Order = 34)]
        public string Seeded { get; set; }
        [DataMember(Order = 35)]
        public string DomesticRate { get; set; }
        [DataMember(Order = 36)]
        public string ForeignRate { get; set; }
        [DataMember(Order = 37)]
        public string simulations { get; set; }
        [DataMember(Order = 38)]
        public string greekListcsv { get; set; }
        [DataMember(Order = 39)]
        public string Method { get; set; }
        [DataMember(Order = 40)]
        public string Rebate { get; set; }
        [DataMember(Order = 41)]
        public string InputVol { get; set; }
        [DataMember(Order = 42)]
        public string RiskReversal_RS { get; set; }
        [DataMember(Order = 43)]
        public string Butterfly_25 { get; set; }
        [DataMember(Order = 44)]
        public string MarketValue { get; set; }        
        [DataMember(Order = 45)]
        public string ProductType { get; set; }
        [DataMember(Order = 46)]
        public string templateID { get; set; }
        /// <summary>
        /// Data member names are case-sensitive, so this barrierStyle and BarrierStyle at Order 23
        /// are two separate members. Setting one leaves the other null.
        /// </summary>
        [DataMember(Order = 47)]
        public string barrierStyle { get; set; }
    }

    /// <summary>
    /// Flags such as cappedLossYN and ITM are text too, so the spellings that are accepted are
    /// decided wherever these values get parsed.
    /// </summary>
    [DataContract]
    public class StructuredProductsInputs
    {
        [DataMember(Order = 1)]
        public string fixingFreq { get; set; }
        [DataMember(Order = 2)]
        public string lowerStrike { get; set; }
        [DataMember(Order = 3)]
        public string upperStrike { get; set; }
        [DataMember(Order = 4)]
        public string pivot { get; set; }
        [DataMember(Order = 5)]
        public string leverage { get; set; }
        [DataMember(Order = 6)]
        public string totalTenor { get; set; }
        [DataMember(Order = 7)]
        public string ITM { get; set; }
        [DataMember(Order = 8)]
        public string TargetAdjustmentType { get; set; }
        [DataMember(Order = 9)]
        public string capLoss { get; set; }
        [DataMember(Order = 10)]
        public string KIStyle { get; set; }
        [DataMember(Order = 11)]
        public string capType { get; set; }
        [DataMember(Order = 12)]
        public string capValue { get; set; }
        [DataMember(Order = 13)]
        public string cappedLossYN { get; set; }
    }

    /// <summary>
    /// Price, delta and vega are returned as strings next to the model, method and product type
    /// that produced them.
    /// </summary>
    [DataContract]
    public class PricingModelsResponse
    {
        [DataMember(Order = 1)]
        public string price { get; set; }
        [DataMember(Order = 2)]
        public string delta { get; set; }
        [DataMember(Order = 3)]
        public string vega { get; set; }
        [DataMember(Order = 4)]
        public string pricingModel { get; set; }
        [DataMember(Order = 5)]
        public string method { get; set; }
        [DataMember(Order = 6)]
        public string productTypeString { get; set; }
        [DataMember(Order = 7)]
        public string productType { get; set; }
    }

    /// <summary>
    /// Typed and string members are mixed. An unset date serializes as DateTime.MinValue and an
    /// unset couponRate or recordDays as 0, whereas unset string members serialize as null.
    /// </summary>
    [DataContract]
    public class BondsIRR
    {
        [DataMember(Order = 1)]
        public string noteMasterID { get; set; }
        [DataMember(Order = 2)]
        public DateTime settlementDate { get; set; }
        [DataMember(Order = 3)]
        public DateTime maturityDate { get; set; }
        [DataMember(Order = 4)]
        public string frequency { get; set; }
        [DataMember(Order = 5)]
        public string convention { get; set; }
        [DataMember(Order = 6)]
        public double couponRate { get; set; }
        [DataMember(Order = 7)]
        public string bondPrice { get; set; }
        [DataMember(Order = 8)]
        public string nominalAmount { get; set; }
        [DataMember(Order = 9)]
        public string faceValue { get; set; }
        [DataMember(Order = 10)]
        public string accruedInterest { get; set; }
        [DataMember(Order = 11)]
        public DateTime exDividendDate { get; set; }
        [DataMember(Order = 12)]
        public double recordDays { get; set; }        
    }

    /// <summary>
    /// ROIPercentage and AutocallDay are typed, so they always carry a number. StartDate and
    /// EndDate are strings whose format depends on whoever fills them.
    /// </summary>
    [DataContract]
    public class DC_UDT_WhatIf_GMC_BackTest
    {
        [DataMember(Order = 1)]
        public string Note_Master_ID { get; set; }
        [DataMember(Order = 2)]
        public string Asset { get; set; }
        [DataMember(Order = 3)]
        public string Scenario_CurveName { get; set; }
        [DataMember(Order = 4)]
        public string Test_Case_Number { get; set; }
        [DataMember(Order = 5)]
        public double ROIPercentage { get; set; }
        [DataMember(Order = 6)]
        public int AutocallDay { get; set; }   // Start from Day 0
        [DataMember(Order = 7)]
        public string KnockIn { get; set; }
        [DataMember(Order = 8)]
        public string PayOff_Outcome { get; set; }
        [DataMember(Order = 9)]
        public string PayOff_Outcome_String { get; set; }
        [DataMember(Order = 10)]
        public string StartDate { get; set; }
        [DataMember(Order = 11)]
        public string EndDate { get; set; }
        [DataMember(Order = 12)]
        public string Updated_By { get; set; }
        [DataMember(Order = 13)]
        public string ConfigError { get; set; }
    }

    /// <summary>
    /// Each row has room for five asset values next to TradingDays. When a row has fewer assets,
    /// the remaining AssetN members stay null.
    /// </summary>
    public class DC_IndexHistory_WhatIf_GMC_BackTest
    {
        [DataMember(Order = 1)]
        public string TradingDays { get; set; }
        [DataMember(Order = 2)]
        public string Asset1 { get; set; }
        [DataMember(Order = 3)]
        public string Asset2 { get; set; }
        [DataMember(Order = 4)]
        public string Asset3 { get; set; }
        [DataMember(Order = 5)]
        public string Asset4 { get; set; }
        [DataMember(Order = 6)]
        public string Asset5 { get; set; }
    }

}
