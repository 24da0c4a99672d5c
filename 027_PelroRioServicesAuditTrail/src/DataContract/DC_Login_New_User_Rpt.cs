/*
 * Holds one audit row for a login, with its group and primary and secondary e-mail and phone
 * values as strings. Elements are optional and ordered ordinally by name. Primary_Email_Address
 * therefore precedes Primary_Phone_Number, and the Secondary_ fields follow Record_Id.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Login_New_User_Rpt
    {
         [DataMember]
		public string No {get;set;}
		[DataMember]
		public string Record_Id {get;set;}
		[DataMember]
		public string Image {get;set;}
		[DataMember]
		public string Action {get;set;}
		[DataMember]
		public string Audit_Action_At1 {get;set;}
		[DataMember]
		public string Audit_Action_By {get;set;}
		[DataMember]
		public string Login {get;set;}
		[DataMember]
		public string Group {get;set;}
		[DataMember]
		public string Primary_Email_Address {get;set;}
		[DataMember]
		public string Secondary_Email_Address {get;set;}
		[DataMember]
		public string Primary_Phone_Number {get;set;}
		[DataMember]
		public string Secondary_Phone_Number {get;set;}
		
    }

}
