using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
	/// <summary>
	/// Data Entity class for Spot Rates
	/// </summary>
	[DataContract()]
	public class DCSpotRatesReq
	{
		
		/// <returns>this is ID column in the ER_Spot_Rates</returns>
		[DataMember()]
		public long CurrencyPairID { get; set; }
		
		/// <returns>this is Code column in the ER_Spot_Rates</returns>
		[DataMember()]
		public string CurrencyPairMnemonic { get; set; }
      
      
		/// <returns>this is LastRate column in the ER_Spot_Rates</returns>
    [DataMember()]
    public double LastRate { get; set; }
    
		/// <returns>this is PerDiff column in the ER_Spot_Rates</returns>
    [DataMember()]
    public string PervDiff { get; set; }
      
		/// <returns>this is NewRate column in the ER_Spot_Rates</returns>
		[DataMember()]
		public double NewRate { get; set; }
		
		/// <returns>this is CurrencyDate column in the ER_Spot_Rates</returns>
		[DataMember()]
		public string CurrencyDate { get; set; }
		
		/// <returns>this is CurrencyTime column in the ER_Spot_Rates</returns>
		[DataMember()]
		public string CurrencyTime { get; set; }
		
		/// <returns>this is UpdatedBy column in the ER_Spot_Rates</returns>
		[DataMember()]
		public string UpdatedBy { get; set; }
		
		/// <returns>this is DisplayPriority column in the ER_Spot_Rates</returns>
		[DataMember()]
		public string DisplayPriority { get; set; }
		
		/// <returns>this is SpotBidQuote column in the ER_Spot_Rates</returns>
		[DataMember()]
		public double SpotBidQuote { get; set; }
		
		/// <returns>this is SpotAskQuote column in the ER_Spot_Rates</returns>
		[DataMember()]
		public double SpotAskQuote { get; set; }
		
		
		/// <returns>this is QuoteType column in the ER_Spot_Rates</returns>
		[DataMember()]
		public string QuoteType { get; set; }

    /// <summary>
    /// This member goes over the wire under the lowercase name "user". Member names are matched
    /// case-sensitively, so renaming it breaks callers that send it.
    /// </summary>
    [DataMember()]
    public string user { get; set; }

    [DataMember()]
    public string Source { get; set; }
    [DataMember()]
    public string PreviousClose { get; set; }
    /// <summary>
    /// CloseRate and OpenRate are doubles, but PreviousClose, DayHigh and DayLow are strings. A
    /// close or open rate that was never set therefore arrives as 0, not null.
    /// </summary>
    [DataMember()]
    public double CloseRate { get; set; }
    [DataMember()]
    public string DayHigh { get; set; }
    [DataMember()]
    public string DayLow { get; set; }
    [DataMember()]
    public double OpenRate { get; set; }
    /// <summary>
    /// No member sets Order, so the serializer writes these members in alphabetical order by name,
    /// not in declaration order. Adding a member does not shift existing ones.
    /// </summary>
    [DataMember()]
    public string Rateset { get; set; }

  }
}
