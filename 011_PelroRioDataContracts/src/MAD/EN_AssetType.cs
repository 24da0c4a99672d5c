using System.Runtime.Serialization;

namespace PelroRio.DataContracts.MAD
{
	/// <summary>
	/// Market or asset type of an asset.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Enums/MAD/09/SEP/2015/EN_AssetType/")]
	public enum EN_AssetType
	{
		[EnumMember]
		Money = 0,
		[EnumMember]
		Equity = 1,
		[EnumMember]
		FX = 2,
		[EnumMember]
		IR = 3
	}
}
