/*
 * Holds one audit row for a login-to-member mapping as strings. Elements use property names, are
 * optional, and are written in ordinal name order, with Member_Id before Member_Type.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Login_Entity_Map_Rpt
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
		public string Member_Id {get;set;}
		[DataMember]
		public string Member_Type {get;set;}
		
    }

}
