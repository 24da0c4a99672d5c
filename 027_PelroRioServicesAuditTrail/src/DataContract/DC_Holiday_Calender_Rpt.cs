/*
 * Holds one audit row for a holiday calendar entry, with every value as a string. Because the
 * DataMember attributes are bare, each element is named after its property and none is required.
 * The serializer writes them in ordinal name order, starting with Action, AuditActionAt1,
 * AuditActionBy.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Holiday_Calender_Rpt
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
		public string AuditActionAt1 {get;set;}
		[DataMember]
		public string AuditActionBy {get;set;}
		[DataMember]
		public string Holiday_Currency {get;set;}
		[DataMember]
		public string Holiday_Date {get;set;}
		[DataMember]
		public string Holiday_Name {get;set;}
		[DataMember]
		public string Holiday_Type {get;set;}
		
    }

}
