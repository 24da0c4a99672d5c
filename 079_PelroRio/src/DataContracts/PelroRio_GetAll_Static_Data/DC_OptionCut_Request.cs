/*
 * Bundles the filters for an option cut lookup: numeric entity and product ids, string codes,
 * mode, pair and location, and three boolean switches.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
	[DataContract()]
	public class DC_OptionCut_Request
	{
		/// <summary>
		/// This EntityID is an int, unlike the string EntityID in the other requests, so a missing
		/// value deserializes as 0 rather than null.
		/// </summary>
		[DataMember()]
		public int EntityID { get; set; }

		[DataMember()]
		public int ProductId { get; set; }

		[DataMember()]
		public string ProductCode { get; set; }

		[DataMember()]
		public string Mode { get; set; }

		[DataMember()]
		public string Pair { get; set; }

		[DataMember()]
		public string CustomerID { get; set; }

		[DataMember()]
		public string OPTIONCUTLOCATION { get; set; }

		/// <summary>
		/// These three flags each deserialize as false when they are not sent.
		/// </summary>
		[DataMember()]
		public bool DisplayMultipleOptionCutMappedToPair { get; set; }

		[DataMember()]
		public bool DisplayOptionCutMappedToCustomer { get; set; }

		[DataMember()]
		public bool AllowMultipleOptionCut { get; set; }

	}
}
