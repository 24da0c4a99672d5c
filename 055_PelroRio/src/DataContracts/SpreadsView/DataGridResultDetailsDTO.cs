/*
 * Carries one spread row returned by ISpreadsView.DisplayGridData, keyed by Spread_ID. It ties a
 * product and a source system, each given by id and code, to a customer segment, tier, event,
 * tenor and currency pair. Bid and ask spreads and the notional bounds are float, while the
 * update, rate-received and creation times are strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SpreadsView
{
	[DataContract]
	public class DataGridResultDetailsDTO
	{
		[DataMember(Order = 1)]
		public Int64 Spread_ID { get; set; }
		[DataMember(Order = 2)]
		public Int64 Product_Id { get; set; }
		[DataMember(Order = 3)]
		public String Product_Code { get; set; }
		[DataMember(Order = 4)]
		public Int64 SourceSystemId { get; set; }
		[DataMember(Order = 5)]
		public String SourceSystemCode { get; set; }
		[DataMember(Order = 6)]
		public String CustomerSegment { get; set; }
		[DataMember(Order = 7)]
		public String TierCode { get; set; }
		[DataMember(Order = 8)]
		public String Event { get; set; }
		[DataMember(Order = 9)]
		public String Tenor { get; set; }
		[DataMember(Order = 10)]
		public String Interpolation { get; set; }
		[DataMember(Order = 11)]
		public String Ccy1 { get; set; }
		[DataMember(Order = 12)]
		public String Ccy2 { get; set; }
		[DataMember(Order = 13)]
		public float BidSpread { get; set; }
		[DataMember(Order = 14)]
		public float AskSpread { get; set; }
		/// <summary>
		/// float keeps about seven significant digits, so a notional bound of 123456789 arrives as
		/// 123456792.
		/// </summary>
		[DataMember(Order = 15)]
		public float MinimumNotional { get; set; }
		[DataMember(Order = 16)]
		public float MaximumNotional { get; set; }
		[DataMember(Order = 17)]
		public Int64 EntityID { get; set; }
		[DataMember(Order = 18)]
		public String ActiveYN { get; set; }
		[DataMember(Order = 19)]
		public String UpdatedAt { get; set; }
		[DataMember(Order = 20)]
		public String UpdatedBy { get; set; }
		[DataMember(Order = 21)]
		public String Rate_Received_At { get; set; }
		[DataMember(Order = 22)]
		public string CreatedOn { get; set; }
		[DataMember(Order = 23)]
		public string CreatedBy { get; set; }
	}
}
