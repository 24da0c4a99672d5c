/*
 * Holds one audit row for a login status change, with old and new status codes and a reason, all
 * as strings. Unattributed members serialize under their property names in ordinal order. The
 * image element is therefore named IMAGE, in capitals, and sits between Entity_ID and L_ID.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_LoginStatusChange_Rpt
    {
        [DataMember]
		public string No {get;set;}
		[DataMember]
		public string Record_Id {get;set;}
		[DataMember]
		public string L_ID {get;set;}
		[DataMember]
		public string U_ID {get;set;}
		[DataMember]
		public string Old_Status_Code {get;set;}
		[DataMember]
		public string New_Status_Code {get;set;}
		[DataMember]
		public string Reason {get;set;}
		[DataMember]
		public string Entity_ID {get;set;}
		[DataMember]
		public string AuditActionBy {get;set;}
		[DataMember]
		public string AuditActionAt1 {get;set;}
		[DataMember]
		public string Action {get;set;}
		[DataMember]
		public string IMAGE {get;set;}
		
    }

}
