/*
 * Holds one row of rate-viewer data as a WCF data contract: a pair code and ID, bid, ask and mid
 * rates with their previous values, and update details. DataContractSerializer serializes each
 * member under its property name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
  [DataContract()]
  public class DCGetRatesViewerDetails
  {

    [DataMember()]
    public string Code { get; set; }
    [DataMember()]
    public long ID { get; set; }


    [DataMember()]
    public string QuoteType { get; set; }


    /// <summary>
    /// Every rate is carried as a string, and DecimalRate is a string too, so no numeric parsing or
    /// rounding happens here.
    /// </summary>
    [DataMember()]
    public string PairBidRate { get; set; }


    [DataMember()]
    public string PairAskRate { get; set; }


    [DataMember()]
    public string PairMidRate { get; set; }


    [DataMember()]
    public string PairPreviousBidRate { get; set; }


    [DataMember()]
    public string PairPreviousAskRate { get; set; }


    [DataMember()]
    public string PairPreviousMidRate { get; set; }


    [DataMember()]
    public DateTime UpdatedAt { get; set; }


    [DataMember()]
    public string UpdatedBy { get; set; }


    [DataMember()]
    public string DecimalRate { get; set; }


    [DataMember()]
    public string Asset1 { get; set; }


    [DataMember()]
    public string Asset2 { get; set; }


    [DataMember()]
    public string Status { get; set; }


    [DataMember()]
    public DateTime TRDSS_Last_Updated_At { get; set; }
  }
}
