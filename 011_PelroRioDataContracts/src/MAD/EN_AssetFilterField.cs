using System.Runtime.Serialization;

namespace PelroRio.DataContracts.MAD
{
	/// <summary>
	/// The field that FilterByAsset filters on, or none.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Enums/MAD/09/SEP/2015/EN_AssetFilterField/")]
	public enum EN_AssetFilterField
	{
		[EnumMember]
		NONE = 0,
		[EnumMember]
		Asset = 1,
		[EnumMember]
		AssetPair = 2
	}
}
