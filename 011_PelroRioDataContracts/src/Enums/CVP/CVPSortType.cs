using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Enums.CVP
{
	/// <summary>
	/// Sort a code/value list by its description or by its code.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Enums/CVP/09/SEP/2015/CVPSortType/")]
	public enum CVPSortType
	{
		[EnumMember]
		DescriptionAsc = 0,
		[EnumMember]
		BY_ID = 1
	}
}
