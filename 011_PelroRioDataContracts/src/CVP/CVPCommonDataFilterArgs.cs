using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CVP
{
	/// <summary>
	/// Filters a code/value list to the Common_Data rows of one data type.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPCommonDataFilterArgs/")]
	public class CVPCommonDataFilterArgs : CVPFilterArgs
	{
		[DataMember]
		public string CommonDataType { get; set; }

		public override string FilterString()
		{
			return " Data_Type = '" + CommonDataType.Replace("'", "''") + "' ";
		}
	}
}
