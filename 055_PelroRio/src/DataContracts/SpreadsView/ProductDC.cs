/*
 * Carries one product's code and name, the item type returned by ISpreadsView.Get_Product.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SpreadsView
{
	[DataContract]
	public class ProductDC
	{
		[DataMember]
		public string Product_Code { get; set; }
		[DataMember]
		public string Product_Name { get; set; }
	}
}
