/*
 * Holds one audit row for a login status master entry, including its status code and description,
 * as strings. Elements take property names and are optional on input. They serialize in ordinal
 * name order, so Action comes first and Status_Description last.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_LoginStatusMaster_Rpt
    {
        [DataMember]
		public string No {get;set;}
		[DataMember]
		public string Record_Id {get;set;}
		[DataMember]
		public string Status_Code {get;set;}
		[DataMember]
		public string Status_Description {get;set;}
		[DataMember]
		public string Entity_ID {get;set;}
		[DataMember]
		public string AuditActionBy {get;set;}
		[DataMember]
		public string AuditActionAt1 {get;set;}
		[DataMember]
		public string Action {get;set;}
		[DataMember]
		public string Image {get;set;}
		
    }

}
