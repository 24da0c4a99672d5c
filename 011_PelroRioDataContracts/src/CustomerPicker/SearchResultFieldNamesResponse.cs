using System.Runtime.Serialization;
using PelroRio.DataContracts.Enums.CustomerPicker;

namespace PelroRio.DataContracts.CustomerPicker
{
	/// <summary>
	/// The result column names as code/value pairs.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/CustomerPicker/12/JUL/2016/SearchResultFieldNamesResponse/")]
	public class SearchResultFieldNamesResponse
	{
		[DataMember]
		public PelroRio.DataContracts.CVP.CVPair[] KeyValuePair { get; set; }
	}
}
