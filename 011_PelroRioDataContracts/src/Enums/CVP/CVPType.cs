using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Enums.CVP
{
	/// <summary>
	/// Which code/value list PELRORIO_CVP_DATA returns; sent as its name.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Enums/CVP/09/SEP/2015/CVPType/")]
	public enum CVPType
	{
		[EnumMember]
		CVP_PICKER_NAMES = 0
	}
}
