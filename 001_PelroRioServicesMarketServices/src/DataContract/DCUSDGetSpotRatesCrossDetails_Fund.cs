/*
 * Carries the fund form of a cross-rate spot quote as a WCF data contract. It has the same codes
 * and quote fields as the non-fund cross contract, adds NAV, SpotBidQuote and SpotAskQuote, and
 * has no Pair_Bid_Rate or Pair_ASK_Rate. Each property is serialized by name through its
 * [DataMember] attribute.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;


namespace PelroRio.Services.MarketServices.DataContract
{
  /// <summary>
  /// Data Entity class for Get Spot Rates USD Details
  /// </summary>
  [DataContract()]
  public class DCUSDGetSpotRatesCrossDetails_Fund
  {


    [DataMember()]
    public long ID { get; set; }

    [DataMember()]
    public string Code { get; set; }

     [DataMember()]
    public string paircode { get; set; }


    [DataMember()]
    public string TypeMarket { get; set; }

   

    [DataMember()]
    public string TypeAsset { get; set; }

    

    /// <summary>
    /// Rates are single-precision floats, which keep about seven significant digits, so a rate such
    /// as 1.23456789 is stored rounded to about 1.234568. They default to 0 when unset.
    /// </summary>
    [DataMember()]
    public float CurrencySpotRate { get; set; }

    

    [DataMember()]
    public float PreviousClose { get; set; }

    [DataMember()]
    public float CloseRate { get; set; }

    [DataMember()]
    public float DayHigh { get; set; }

    [DataMember()]
    public float DayLow { get; set; }

    [DataMember()]
    public float OpenRate { get; set; }

    [DataMember()]
    public float NAV { get; set; }

    [DataMember()]
    public float SpotBidQuote { get; set; }

    [DataMember()]
    public float SpotAskQuote { get; set; }

    [DataMember()]
    public DateTime CurrencyDate { get; set; }

    [DataMember()]
    public DateTime CurrencyTime { get; set; }

    

    [DataMember()]
    public string DisplayPriority { get; set; }

    

    [DataMember()]
    public string Misc3 { get; set; }

    

    [DataMember()]
    public string QuoteType { get; set; }
   
    [DataMember()]
    public string SpotRateId { get; set; }


    /// <summary>
    /// UpdatedAt is a string here, while CurrencyDate and CurrencyTime are DateTime, so only those
    /// two are read as dates during deserialization.
    /// </summary>
    [DataMember()]
    public string UpdatedAt { get; set; }
    [DataMember()]
    public string UpdatedBy { get; set; }
    [DataMember()]
    public float LastRate { get; set; }
    [DataMember()]
    public float PerDiff { get; set; }
  }
}
