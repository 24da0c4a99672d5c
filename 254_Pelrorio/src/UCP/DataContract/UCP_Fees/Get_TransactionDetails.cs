/*
 * Data contract for a transaction summary, holding FTM_ID, the deal direction, the customer,
 * scheme and template names, and the proposed and actual fee amounts in Order 1 to 7. Every member
 * also appears by the same name in Get_TranDetails.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_TransactionDetails
    {
		[DataMember(Order = 1)]
        public string FTM_ID {get;set;}
		
		[DataMember(Order = 2)]
        public string FTM_Deal_Direction {get;set;}
		
		[DataMember(Order = 3)]
        public string Customer_Name {get;set;}
		
		[DataMember(Order = 4)]
        public string Scheme_Name {get;set;}
		
		[DataMember(Order = 5)]
        public string Template_Name {get;set;}
		
		[DataMember(Order = 6)]
        public string FTM_Proposed_Fee_Amt {get;set;}

		[DataMember(Order = 7)]
		public string FTM_Actual_Fee_Amt { get; set; }

	}
}
