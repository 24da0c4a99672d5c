/*
 * Describes one listed instrument entry, with its identifiers, exchange, sector and display
 * details, all as strings. No member sets Order, so the serializer writes them alphabetically:
 * Active_YN comes first, although RIC is declared first.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
	[DataContract]
	public class Fav_exchange_name_json_DC
	{
		/// <summary>
		/// Every member is IsRequired, so deserializing input that lacks any one of these names
		/// fails with a SerializationException instead of leaving the property null.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string RIC { get; set; }
		[DataMember(IsRequired = true)]
		public string Issuer_Name { get; set; }
		[DataMember(IsRequired = true)]
		public string Currency_Code { get; set; }
		[DataMember(IsRequired = true)]
		public string Exchange_Code { get; set; }
		[DataMember(IsRequired = true)]
		public string Exchange_Description { get; set; }
		[DataMember(IsRequired = true)]
		public string Economic_Sector_Code_Description { get; set; }
		[DataMember(IsRequired = true)]
		public string Market_MIC { get; set; }
		[DataMember(IsRequired = true)]
		public string ISIN { get; set; }
		[DataMember(IsRequired = true)]
		public string PelroRio_Exchange_Code { get; set; }
		[DataMember(IsRequired = true)]
		public string Display_Priority { get; set; }
		[DataMember(IsRequired = true)]
		public string Country_Code { get; set; }
		[DataMember(IsRequired = true)]
		public string Active_YN { get; set; }
		[DataMember(IsRequired = true)]
		public string Size { get; set; }
		[DataMember(IsRequired = true)]
		public string Sector_Colour { get; set; }
	}
}
