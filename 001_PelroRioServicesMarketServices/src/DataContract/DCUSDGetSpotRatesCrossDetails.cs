/*
 * Carries one cross-rate spot quote as a WCF data contract. It pairs an asset code with a paircode
 * and holds the spot, open, close, high, low, bid and ask values plus update details. It has no
 * behavior; DataContractSerializer copies each [DataMember] property by name.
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
  public class DCUSDGetSpotRatesCrossDetails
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
    /// All rate values here are strings, unlike the float members of the _Fund variant, so values
    /// copied between the two need parsing.
    /// </summary>
    [DataMember()]
    public string CurrencySpotRate { get; set; }

    

    [DataMember()]
    public string PreviousClose { get; set; }

    [DataMember()]
    public string CloseRate { get; set; }

    [DataMember()]
    public string DayHigh { get; set; }

    [DataMember()]
    public string DayLow { get; set; }

    [DataMember()]
    public string OpenRate { get; set; }

    [DataMember()]
    public string Pair_Bid_Rate { get; set; }

    [DataMember()]
    public string Pair_ASK_Rate { get; set; }

    /// <summary>
    /// CurrencyDate, CurrencyTime and UpdatedAt are DateTime values that cannot be null; when unset
    /// they hold DateTime.MinValue.
    /// </summary>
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


    [DataMember()]
    public DateTime UpdatedAt { get; set; }
    [DataMember()]
    public string UpdatedBy { get; set; }
    [DataMember()]
    public string LastRate { get; set; }
    [DataMember()]
    public string PerDiff { get; set; }
  }
}
