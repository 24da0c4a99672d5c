/*
 * Defines the WCF data contracts for an FX rates call and the row types its services read from the
 * database. A caller sends an FXRatesRequestDTO carrying pair, direction, product and entity, plus
 * optional near, far, additional and rollover leg blocks. The reply is an FXRatesResponseDTO
 * holding a status flag, one FXRatesLegWiseResponseDTO per leg and a ResponseDetails block.
 * RollOverCostRequest and RollOverCostResponse form a separate request and reply pair. PairInfo
 * and CCyInfo have default internal access, carry no contract attributes, and are filled from
 * query rows by MarketPairFunctions.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Xml.Serialization;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

using PelroRio.DataContracts.FXCash;

namespace PelroRio.DataContracts.FXCashRates
{
    #region [ Response Classes ]

    /// <summary>
    /// DataContractSerializer reads members in Order sequence and skips elements that arrive out of
    /// that sequence, so renumbering existing members breaks peers built against the current
    /// numbers.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXRatesResponseDTO")]
    public class FXRatesResponseDTO
    {
        [DataMember(Order = 1)]
        public bool RequestStatus { get; set; }
        [DataMember(Order = 2)]
        public FXRatesLegWiseResponseDTO NearLegResponse { get; set; }
        [DataMember(Order = 3)]
        public FXRatesLegWiseResponseDTO FarLegResponse { get; set; }
        [DataMember(Order = 4)]
        public ResponseDetails ResponseDetails { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXLegWiseResponseDTO")]
    public class FXRatesLegWiseResponseDTO
    {
        /// <summary>
        /// Each leg carries three separate FXPairRatesDTO values: one for the requested pair and
        /// one each for the left and right pairs.
        /// </summary>
        [DataMember(Order = 1)]
        public FXPairRatesDTO CurrencyPairRates { get; set; }
        [DataMember(Order = 2)]
        public FXPairRatesDTO LeftCurrencyPairRates { get; set; }
        [DataMember(Order = 3)]
        public FXPairRatesDTO RightCurrencyPairRates { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/ResponseDetails")]
    public class ResponseDetails
    {
        [DataMember(Order = 1)]
        public string ResponseCode { get; set; }
        [DataMember(Order = 2)]
        public string ResponseMessage { get; set; }
        [DataMember(Order = 3)]
        public string ExceptionDetails { get; set; }
    }
    /// <summary>
    /// Uses the same contract namespace URI as ResponseDetails, so on the wire the two types are
    /// told apart only by their type names.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/ResponseDetails")]
    public class RollOverCostResponse
    {
        /// <summary>
        /// Both values are nullable, so a reply can carry no value for either amount; a null is
        /// written as a nil element because EmitDefaultValue is left at its default.
        /// </summary>
        [DataMember(Order = 1)]
        public decimal? NewRate { get; set; }
        [DataMember(Order = 2)]
        public decimal? PLAmount { get; set; }
    }
    #endregion

    #region [ Request Classes ]
    
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXRatesRequestDTO")]
    public class FXRatesRequestDTO
    {
        [DataMember(Order = 1)]
        public string CurrencyPair { get; set; }
        [DataMember(Order = 2)]
        public string BankDealDirection { get; set; }
        [DataMember(Order = 3)]
        public string ProductCode { get; set; }
        [DataMember(Order = 4)]
        public Int64 EntityID { get; set; }
        [DataMember(Order = 5)]
        public string LoginID { get; set; }
        /// <summary>
        /// oLogger here is a plain string member of the contract, not a Logger object.
        /// </summary>
        [DataMember(Order = 6)]
        public string oLogger { get; set; }
        [DataMember(Order = 7)]
        public string RateSource { get; set; }
        [DataMember(Order = 8)]
        public FXRatesLegWiseRequest NearLegDetails { get; set; }
        [DataMember(Order = 9)]
        public FXRatesLegWiseRequest FarLegDetails { get; set; }
        [DataMember(Order = 10)]
        public AdditionalLegFXRatesRequest AdditionalLegDetails { get; set; }
        [DataMember(Order = 11)]
        public RolloverLegFXRatesRequest RolloverLegDetails { get; set; }

        [DataMember(Order = 12)]
        public string bookingEntityName { get; set; }
        [DataMember(Order = 13)]
        public bool IsRFS { get; set; }
        /// <summary>
        /// Returns a shallow clone of inputobj, not of this instance. Strings and value members are
        /// independent in the clone, but the four leg blocks still point at the same objects as the
        /// original, so assign a new leg object rather than editing one in place. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public FXRatesRequestDTO Copy(FXRatesRequestDTO inputobj)
        {
            return (FXRatesRequestDTO)inputobj.MemberwiseClone();
        }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXRatesLegWiseRequest")]
    public class FXRatesLegWiseRequest
    {
        [DataMember(Order = 1)]
        public string TenorCode { get; set; }
        [DataMember(Order = 2)]
        public PairDateInfoDTO PairDates { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXRatesLegWiseRequest")]
    public class AdditionalLegFXRatesRequest
    {
        [DataMember(Order = 1)]
        public string RateType { get; set; }
        [DataMember(Order = 2)]
        public bool TOMExists { get; set; }
        [DataMember(Order = 3)]
        public PairDateInfoDTO TOMPairDates { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXRatesLegWiseRequest")]
    public class RolloverLegFXRatesRequest
    {
        [DataMember(Order = 1)]
        public decimal DealRate { get; set; }
        /// <summary>
        /// DealRate and OrignalDealSpotRate both have Order 1, and members sharing an Order are
        /// written alphabetically, so the wire order is DealRate, then OrignalDealSpotRate, then
        /// CustBuyAmount at Order 3.
        /// </summary>
        [DataMember(Order = 1)]
        public decimal OrignalDealSpotRate { get; set; }
        [DataMember(Order = 3)]
        public decimal CustBuyAmount { get; set; }
        [DataMember(Order = 4)]
        public decimal CustSellAmount { get; set; }
        [DataMember(Order = 5)]
        public string PLCcy { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXRatesLegWiseRequest")]
    public class RollOverCostRequest
    {
        [DataMember(Order = 1)]
        public decimal DealRate { get; set; }
        [DataMember(Order = 2)]
        public string ProductCode { get; set; }
        [DataMember(Order = 3)]
        public decimal CoverSwap { get; set; }
        [DataMember(Order = 4)]
        public decimal CloseRate { get; set; }
        [DataMember(Order = 5)]
        public decimal Spread { get; set; }
        /// <summary>
        /// PLCcy, BuyCcy, SellCcy and BuyAmount all use Order 6 and are written alphabetically
        /// within it: BuyAmount, BuyCcy, PLCcy, SellCcy. SellAmount and StandardCcyPair likewise
        /// share Order 7.
        /// </summary>
        [DataMember(Order = 6)]
        public string PLCcy { get; set; }
        [DataMember(Order = 6)]
        public string BuyCcy { get; set; }
        [DataMember(Order = 6)]
        public string SellCcy { get; set; }
        [DataMember(Order = 6)]
        public decimal BuyAmount { get; set; }
        [DataMember(Order = 7)]
        public decimal SellAmount { get; set; }
        [DataMember(Order = 7)]
        public string StandardCcyPair { get; set; }
        [DataMember(Order = 8)]
        public decimal CoverRate { get; set; }
        [DataMember(Order = 9)]
        public decimal TenorDays { get; set; }
        [DataMember(Order = 10)]
        public DateTime TradeDate { get; set; }
        [DataMember(Order = 11)]
        public DateTime MaturityDate { get; set; }
        [DataMember(Order = 12)]
        public decimal OrgBuyAmt { get; set; }
        [DataMember(Order = 13)]
        public decimal OrgSellAmt{ get; set; }
        /// <summary>
        /// EntityID is declared last but carries Order 4, the same as CloseRate, so on the wire it
        /// follows CloseRate and comes before Spread.
        /// </summary>
        [DataMember(Order = 4)]
        public Int64 EntityID { get; set; }
    }

    #endregion
  

    #region [ Local Classes ]

    // Collects Pair Info
    class PairInfo
    {
        /// <summary>
        /// GetCurrencyPairDetails fills these from one CrossDef row whose select aliases columns to
        /// these names, for example Id as PairID, DecimalRate as RateDecimalPlaces and
        /// FX_Spot_Factor as SpotFactor. The select renames AssetCross to AssetCrossFlag, and it
        /// also returns ActivationFlag, which has no property here.
        /// </summary>
        public Int64 PairID { get; set; }
        public string PairCode { get; set; }
        public string LongName { get; set; }
        public double RateDecimalPlaces { get; set; }
        public double PointShift { get; set; }
        public string AssetCross { get; set; }
        public string AssetCrossFlag { get; set; }
        public string AssetOrder { get; set; }
        public string ExoticTradableYN { get; set; }
        public string MinExoticPointsAllowed { get; set; }
        public string MaxExoticPointsAllowed { get; set; }
        public string QuoteType { get; set; }
        public string TypeMarket { get; set; }
        public string TypeAsset { get; set; }
        public string Left_USD_Pair { get; set; }
        public string Right_USD_Pair { get; set; }
        public string Asset1 { get; set; }
        public string Asset2 { get; set; }
        public string Bid_Calculation_Method { get; set; }
        public string Ask_Calculation_Method { get; set; }
        public int SpotFactor { get; set; }
        public string YearBasisShortTerm { get; set; }
        public string YearBasisLongTerm { get; set; }
        public double FX_Swap_DecimalRate { get; set; }
    }

    // Collects Currency Info
    class CCyInfo
    {      
        /// <summary>
        /// Filled by GetCurrencyDetails, which selects only YearBasisShortTerm from AssetDef.
        /// </summary>
        public string YearBasisShortTerm { get; set; }
    }
    #endregion
}
