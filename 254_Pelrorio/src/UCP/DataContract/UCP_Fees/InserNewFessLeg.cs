/*
 * Data contract carrying a new fee leg as strings. Orders 1 to 8 repeat the eight members of
 * InserUpdate_FessDetails with the same names and positions. Orders 9 to 15 then add the
 * description, direction, customer, GL amount, fee type, transaction code and note deal id.
 * Because the first eight line up, an update payload's values sit in the same positions in a
 * new-leg payload, and those eight can be copied across unchanged.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class InserNewFessLeg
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
		
		[DataMember(Order = 9)]
        public string FeeDesc {get;set;}
		
		[DataMember(Order = 10)]
        public string DealDirection {get;set;}
		
		[DataMember(Order = 11)]
        public string Customer {get;set;}
		
		[DataMember(Order = 12)]
        public string GLAmount {get;set;}
		
		[DataMember(Order = 13)]
        public string FeeType {get;set;}
		
		[DataMember(Order = 14)]
        public string TransactionCode {get;set;}
		
		[DataMember(Order = 15)]
        public string NoteDealID {get;set;}
	}
}
