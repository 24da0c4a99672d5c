/*
 * Holds one audit row with group, role, status and contact fields, all as strings, and a missing
 * element deserializes as null. Elements are named after their properties and written in ordinal
 * order. In that order uppercase sorts before lowercase, so NU_Id and NU_Status come before Name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Login_New_Group_Rpt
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
		public string NU_Id {get;set;}
		[DataMember]
		public string NU_Status {get;set;}
		[DataMember]
		public string Name {get;set;}
		[DataMember]
		public string Group {get;set;}
		[DataMember]
		public string Role {get;set;}
		[DataMember]
		public string Address {get;set;}
		[DataMember]
		public string Mobile {get;set;}
		[DataMember]
		public string Phone {get;set;}
		[DataMember]
		public string Fax {get;set;}
		[DataMember]
		public string Email {get;set;}
		
    }

}
