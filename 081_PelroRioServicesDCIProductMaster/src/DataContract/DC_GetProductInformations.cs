/*
 * WCF data contract for one product row, returned as an array by GetProduct_Informations.
 * Product_Id is the only numeric member, and every other member, including flags, ratings and
 * mapped user groups, travels as text. DataContractSerializer writes only the properties marked
 * DataMember, so a new property without the attribute would not reach the client.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCIProductMaster.V47.DataContract
{
	[DataContract]
	public class DC_GetProductInformations
	{
		/// <summary>
		/// Because this is an int, a value missing from the incoming message deserializes as 0
		/// rather than null.
		/// </summary>
		[DataMember]
		public int Product_Id { get; set; }
		[DataMember]
		public string Product_Code { get; set; }
		[DataMember]
		public string Product_Name { get; set; }
		[DataMember]
		public string Internal_Product_Class { get; set; }
		[DataMember]
		public string	Customer_Include_Exclude { get; set; }
		[DataMember]
		public string Product_Document_Type { get; set; }
		[DataMember]
		public string Market { get; set; }
		[DataMember]
		public string PC_Misc1 { get; set; }
		[DataMember]
		public string Product_Rating { get; set; }
		[DataMember]
		public string Sell_Product_Rating { get; set; }
		[DataMember]
		public string Visibility_Map { get; set; }
		[DataMember]
		public string OptionBasedOnFlag { get; set; }
		[DataMember]
		public string MappedUserGroups { get; set; }
		[DataMember]
		public string SettlementType { get; set; }
		[DataMember]
		public string MultiSettlementMode { get; set; }

        [DataMember]
        public string PC_ProductType { get; set; }



    }
}
