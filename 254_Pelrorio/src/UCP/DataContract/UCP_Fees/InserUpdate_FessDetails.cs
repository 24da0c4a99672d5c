/*
 * Data contract for updating a fee record with its FTM_Id, carrying the actual, proposed and plain
 * fee amounts, rounding, settlement currency, exchange rate and remark. All eight are strings in
 * Order 1 to 8, so amounts and rates are passed through without numeric checks.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class InserUpdate_FessDetails
    {
		[DataMember(Order = 1)]
        public string FTM_Actual_Fee_Amt {get;set;}
		
		[DataMember(Order = 2)]
        public string FTM_Default_Rounding {get;set;}
		
		[DataMember(Order = 3)]
        public string FTM_Proposed_Fee_Amt {get;set;}
		
		[DataMember(Order = 4)]
        public string FTM_Fee_Amt {get;set;}
		
		[DataMember(Order = 5)]
        public string Sett_Currency {get;set;}
		
		[DataMember(Order = 6)]
        public string Exchange_Rate {get;set;}
		
		[DataMember(Order = 7)]
        public string FTM_Remark {get;set;}
		
		[DataMember(Order = 8)]
        public string FTM_Id {get;set;}
	}
}
