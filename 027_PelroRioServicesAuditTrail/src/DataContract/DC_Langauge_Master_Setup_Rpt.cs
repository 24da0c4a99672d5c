/*
 * Holds one audit row for a language master record, with every value as a string. No member sets
 * Name, Order or IsRequired, so elements take their property names and a missing element
 * deserializes as null. Output follows ordinal name order, in which Audit_Action_At1 precedes
 * Audit_Action_By.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Langauge_Master_Setup_Rpt
    {
        [DataMember]
		public string No {get;set;}
		[DataMember]
		public string Language_Name {get;set;}
		[DataMember]
		public string Misc1 {get;set;}
		[DataMember]
		public string Misc2 {get;set;}
		[DataMember]
		public string Misc3 {get;set;}
		[DataMember]
		public string Record_Id {get;set;}
		[DataMember]
		public string Image {get;set;}
		[DataMember]
		public string Audit_Action_By {get;set;}
		[DataMember]
		public string Audit_Action_At1 {get;set;}
		[DataMember]
		public string Action {get;set;}
		
    }

}
