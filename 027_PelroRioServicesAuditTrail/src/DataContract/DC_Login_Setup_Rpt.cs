/*
 * Holds one audit row for a login setup record, with L_Status, Active and Host among its string
 * fields. Elements keep their property names and are written in ordinal order, so L_Id and
 * L_Status precede Misc4. Absent elements deserialize as null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Login_Setup_Rpt
    {
        [DataMember]
		public string No {get;set;}
		[DataMember]
		public string Record_Id {get;set;}
		[DataMember]
		public string L_Id {get;set;}
		[DataMember]
		public string U_Id {get;set;}
		[DataMember]
		public string L_Status {get;set;}
		[DataMember]
		public string Active {get;set;}
		[DataMember]
		public string Misc4 {get;set;}
		[DataMember]
		public string Image {get;set;}
		[DataMember]
		public string Action {get;set;}
		[DataMember]
		public string AuditActionAt1 {get;set;}
		[DataMember]
		public string AuditActionBy {get;set;}
		[DataMember]
		public string Host {get;set;}
		
    }

}
