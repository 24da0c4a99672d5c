using System.Runtime.Serialization;

namespace PelroRio.DataContracts.MAD
{
	/// <summary>
	/// List single assets or asset pairs.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Enums/MAD/09/SEP/2015/EN_AssetDataType/")]
	public enum EN_AssetDataType
	{
		[EnumMember]
		Asset = 0,
		[EnumMember]
		AssetPair = 1
	}
}
