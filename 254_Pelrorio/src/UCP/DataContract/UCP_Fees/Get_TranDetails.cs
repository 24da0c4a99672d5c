/*
 * Data contract for one fee transaction row, joining the FTM transaction fields with the customer,
 * scheme and template names and the fee amounts, currency and exchange rate. No member sets Order,
 * so the data contract serializer writes all nineteen alphabetically by name rather than in
 * declared order. Moving a property within the class does not change the wire layout, but renaming
 * one does, because names act as element names.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_TranDetails
    {
		[DataMember]
        public string FTM_UDF_Note_Master_Id {get;set;}
		
		[DataMember]
        public string FTM_Note_Deal_Id {get;set;}
		
		[DataMember]
        public string FTM_ID {get;set;}
		
		[DataMember]
        public string FTM_Deal_Direction {get;set;}
		
		[DataMember]
        public string Customer_Name {get;set;}
		
		[DataMember]
        public string Scheme_Name {get;set;}
		
		[DataMember]
        public string Template_Name {get;set;}
		
		[DataMember]
        public string FTM_Proposed_Fee_Amt {get;set;}
		
		[DataMember]
        public string FTM_Actual_Fee_Amt {get;set;}
		
		[DataMember]
        public string FTM_Currency {get;set;}
		
		[DataMember]
        public string Exchange_Rate {get;set;}
		
		[DataMember]
        public string Sett_Currency {get;set;}
		
		[DataMember]
        public string FTM_Remark {get;set;}
		
		[DataMember]
        public string FTM_Default_Rounding {get;set;}
		
		[DataMember]
        public string FTM_Misc3 {get;set;}

		[DataMember]
		public string FTM_Fee_Amt { get; set; }

		[DataMember]
		public string Customer_Id { get; set; }

		[DataMember]
		public string no_of_shares { get; set; }

		[DataMember]
		public string Status { get; set; }
	}
}
