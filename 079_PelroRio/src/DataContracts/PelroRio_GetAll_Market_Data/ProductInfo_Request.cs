/*
 * Carries a single internal product class string as the whole request.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
	using System.Runtime.Serialization;

    [DataContract()]
	public class ProductInfo_Request
	{
		[DataMember]
		public string InternalProductClass { get; set; }
	}
}
