/*
 * Carries one record of a pool listing across a service boundary as a data contract, with all 35
 * members typed as string. Every member has its own Order from 0 to 34, so the
 * System.Runtime.Serialization serializers write them in the declared sequence instead of
 * alphabetically: er_Type goes first and BookingCenter last. No member sets IsRequired, so input
 * that leaves a member out still deserializes, and that property stays null.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.ELNRFQ
{
	[DataContract]
	public class ACCDECPoolRecordDC
	{

		/// <summary>
		/// The Order numbers are part of the wire layout, and renumbering a member moves its field.
		/// A new member added at Order 35 leaves every existing position where it is.
		/// </summary>
		[DataMember(Order = 0)]
		public string er_Type { get; set; }

		[DataMember(Order = 1)]
		public string Exchange { get; set; }

		[DataMember(Order = 2)]
		public string Share { get; set; }

		[DataMember(Order = 3)]
		public string ACCDECType { get; set; }

		[DataMember(Order = 4)]
		public string Tenor { get; set; }

		[DataMember(Order = 5)]
		public string TenorType { get; set; }

		[DataMember(Order = 6)]
		public string Currency { get; set; }

		[DataMember(Order = 7)]
		public string SolveFor { get; set; }

		[DataMember(Order = 8)]
		public string StrikePercentage { get; set; }

		/// <summary>
		/// Prices, percentages, levels and sizes are plain strings, so a value such as "98.5" stays
		/// exactly as received. Nothing in this class parses it or checks its range.
		/// </summary>
		[DataMember(Order = 9)]
		public string OfferPrice { get; set; }

		[DataMember(Order = 10)]
		public string CouponPercentage { get; set; }

		[DataMember(Order = 11)]
		public string Upfront { get; set; }

		[DataMember(Order = 12)]
		public string KI_Level { get; set; }

		[DataMember(Order = 13)]
		public string KI_Type { get; set; }

		[DataMember(Order = 14)]
		public string KO_Level { get; set; }

		[DataMember(Order = 15)]
		public string KO_Type { get; set; }

		[DataMember(Order = 16)]
		public string GuDuration { get; set; }

		[DataMember(Order = 17)]
		public string GuDurationType { get; set; }

		[DataMember(Order = 18)]
		public string KI_ObservationFrequency { get; set; }

		[DataMember(Order = 19)]
		public string RecommendedFlag { get; set; }

		[DataMember(Order = 20)]
		public string Notional { get; set; }

		[DataMember(Order = 21)]
		public string PPCODE { get; set; }

		[DataMember(Order = 22)]
		public string RFQID { get; set; }

		[DataMember(Order = 23)]
		public string PPID { get; set; }

		[DataMember(Order = 24)]
		public string LockVal { get; set; }

		[DataMember(Order = 25)]
		public string EOP_OrderPoolCode { get; set; }

		[DataMember(Order = 26)]
		public string PoolMinimum { get; set; }

		[DataMember(Order = 27)]
		public string PoolMaximum { get; set; }

		[DataMember(Order = 28)]
		public string MinOrderSize { get; set; }

		[DataMember(Order = 29)]
		public string MinIncrement { get; set; }

		[DataMember(Order = 30)]
		public string ELNType { get; set; }

		[DataMember(Order = 31)]
		public string EOP_LeverageRatio { get; set; }

		[DataMember(Order = 32)]
		public string EOP_Frequency { get; set; }

		[DataMember(Order = 33)]
		public string KOPercentage { get; set; }

		[DataMember(Order = 34)]
		public string BookingCenter { get; set; }
	}
}
