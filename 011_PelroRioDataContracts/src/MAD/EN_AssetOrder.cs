using System.Runtime.Serialization;

namespace PelroRio.DataContracts.MAD
{
	/// <summary>
	/// Quote order of an asset pair.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Enums/MAD/09/SEP/2015/EN_AssetOrder/")]
	public enum EN_AssetOrder
	{
		[EnumMember]
		Standard = 0,
		[EnumMember]
		Reverse = 1
	}
}
