using System.Runtime.Serialization;
using PelroRio.DataContracts.Enums.CustomerPicker;

namespace PelroRio.DataContracts.CustomerPicker
{
	/// <summary>
	/// The entity, account type and customer-or-account filter whose result column names are asked for.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/CustomerPicker/12/JUL/2016/SearchResultFieldNamesRequest/")]
	public class SearchResultFieldNamesRequest
	{
		[DataMember]
		public EN_Account_Type AccountType { get; set; }
		[DataMember]
		public EN_Customer_Or_Account_Filter C_Or_A_Filter { get; set; }
		[DataMember]
		public int EntityID { get; set; }
	}
}
