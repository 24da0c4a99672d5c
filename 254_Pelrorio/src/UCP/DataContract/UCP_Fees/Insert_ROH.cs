/*
 * Data contract carrying one FTM fee record, covering the note and deal ids, the dynamic-fee flag,
 * template and rule references, currencies, transaction and GL codes, account number, remarks,
 * amounts and the DRCR flag. All twenty-three members are strings in Order 1 to 23, so flags and
 * amounts pass through serialization unparsed.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Insert_ROH
    {
		[DataMember(Order = 1)]
        public string FTM_Note_MAster_Id {get;set;}
		
		[DataMember(Order = 2)]
        public string FTM_Note_Deal_Id {get;set;}
		
		[DataMember(Order = 3)]
        public string FTM_Dynamic_Fee_YN {get;set;}
		
		[DataMember(Order = 4)]
        public string FTM_Template_Sr_No {get;set;}
		
		[DataMember(Order = 5)]
        public string FTM_RS_ID {get;set;}
		
		[DataMember(Order = 6)]
        public string FTM_Currency {get;set;}
		
		[DataMember(Order = 7)]
        public string FTM_Actual_Fee_Amt {get;set;}
		
		[DataMember(Order = 8)]
        public string FTM_SubTransaction_Code {get;set;}
		
		[DataMember(Order = 9)]
        public string FTM_Misc2 {get;set;}
		
		[DataMember(Order = 10)]
        public string FTM_Transaction_Code {get;set;}
		
		[DataMember(Order = 11)]
        public string FTM_Rule_Description {get;set;}
		
		/// <summary>
		/// FTM_Fee_Template_ID here and FTM_Template_ID at Order 21 are separate members, each
		/// serialized on its own, so setting one leaves the other null.
		/// </summary>
		[DataMember(Order = 12)]
        public string FTM_Fee_Template_ID {get;set;}
		
		[DataMember(Order = 13)]
        public string FTM_Settlement_Currency {get;set;}
		
		[DataMember(Order = 14)]
        public string FTM_Account_NO {get;set;}
		
		[DataMember(Order = 15)]
        public string FTM_GL_Amount_Code {get;set;}
		
		[DataMember(Order = 16)]
        public string FTM_Docgen_Remark {get;set;}
		
		[DataMember(Order = 17)]
        public string FTM_Remark {get;set;}
		
		[DataMember(Order = 18)]
        public string FTM_Fee_Amt {get;set;}
		
		[DataMember(Order = 19)]
        public string FTM_DRCR_Flag {get;set;}
		
		[DataMember(Order = 20)]
        public string FTM_Id {get;set;}
		
		[DataMember(Order = 21)]
        public string FTM_Template_ID {get;set;}
		
		[DataMember(Order = 22)]
        public string FTM_Intersection_Field {get;set;}
		
		/// <summary>
		/// The three amounts are spread across the payload rather than grouped: FTM_Actual_Fee_Amt
		/// sits at Order 7, FTM_Fee_Amt at 18 and FTM_Proposed_Fee_Amt last at 23.
		/// </summary>
		[DataMember(Order = 23)]
        public string FTM_Proposed_Fee_Amt {get;set;}
	}
}
