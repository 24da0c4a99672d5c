using System.Runtime.Serialization;
using PelroRio.DataContracts.Enums.CustomerPicker;

namespace PelroRio.DataContracts.CustomerPicker
{
	/// <summary>
	/// The entity, account type and customer-or-account filter whose search fields are asked for.
	/// </summary>
	[DataContract]
	public class CustomerSearchFieldRequest
	{
		[DataMember]
		public EN_Account_Type AccountType { get; set; }
		[DataMember]
		public EN_Customer_Or_Account_Filter C_Or_A_Filter { get; set; }
		[DataMember]
		public int EntityID { get; set; }
	}
}
