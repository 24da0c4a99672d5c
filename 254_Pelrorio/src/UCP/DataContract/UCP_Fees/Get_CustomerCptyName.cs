/*
 * Data contract for a customer on a note deal. It identifies the customer, the deal and the note,
 * and carries the currency, share count, amount method and proceeds tied to them. All nine members
 * are strings in Order 1 to 9.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_CustomerCptyName
    {
		[DataMember(Order = 1)]
        public string Customer_Id {get;set;}
		
		[DataMember(Order = 2)]
        public string Customer_Name {get;set;}
		
		[DataMember(Order = 3)]
        public string note_deal_id {get;set;}

		[DataMember(Order = 4)]
        public string Deal_Customer_Type {get;set;}

		[DataMember(Order = 5)]
        public string Currency {get;set;}

		[DataMember(Order=6)]
		public string No_Of_Shares { get; set; }

		[DataMember(Order = 7)]
		public string AmtMethod { get; set; }

		[DataMember(Order = 8)]
		public string Note_Master_Id { get; set; }

		[DataMember(Order = 9)]
		public string Proceeds { get; set; }

	}
}
