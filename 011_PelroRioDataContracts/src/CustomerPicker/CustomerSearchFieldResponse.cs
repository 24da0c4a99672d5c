using System.Runtime.Serialization;
using PelroRio.DataContracts.Enums.CustomerPicker;

namespace PelroRio.DataContracts.CustomerPicker
{
	/// <summary>
	/// The search fields and the index of the default one.
	/// </summary>
	[DataContract]
	public class CustomerSearchFieldResponse
	{
		[DataMember]
		public int DefaultSearchFieldIndex { get; set; }
		[DataMember]
		public string[] SearchFields { get; set; }
	}
}
