/*
 * Carries one spot quote for an asset as a WCF data contract, with codes, market and asset types,
 * spot, open, close, high, low, bid and ask values, and update details. Each [DataMember] property
 * is serialized by name.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.MarketServices.DataContract
{
  [DataContract()]
  public class DCUSDGetSpotRatesDetails
  {
    [DataMember()]
    public long ID { get; set; }
    [DataMember()]
    public string Code { get; set; }
    [DataMember()]
    public string TypeMarket { get; set; }
    [DataMember()]
    public string TypeAsset { get; set; }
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
    public string SpotBidQuote { get; set; }
    [DataMember()]
    public string SpotAskQuote { get; set; }
    [DataMember()]
    public string CurrencyDate { get; set; }
    [DataMember()]
    public string CurrencyTime { get; set; }
    [DataMember()]
    public string DisplayPriority { get; set; }
    [DataMember()]
    public string Misc3 { get; set; }
    [DataMember()]
    public string QuoteType { get; set; }
    [DataMember()]
    public string SpotRateId { get; set; }
    /// <summary>
    /// UpdatedAt is the only DateTime member and reads as DateTime.MinValue when unset.
    /// CurrencyDate and CurrencyTime are strings here, unlike their DateTime form in the cross
    /// contracts.
    /// </summary>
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
