/*
 * Request for price providers with two boolean switches, which read as false when omitted, plus an
 * entity ID, an internal product class and an exotic long name.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
	using System.Runtime.Serialization;

    [DataContract()]
	public class PriceProviderList_Request
	{
		[DataMember]
		public bool EnableEntityProductPriceProviderMap { get; set; }
		[DataMember]
		public string EntityId { get; set; }
		[DataMember]
		public string InternalProductClass { get; set; }
		[DataMember]
		public bool DisplayPriceProvidersMappedToSubProducts { get; set; }
		[DataMember]
		public string ExoticLongName { get; set; }
	}
}
