/*
 * Holds one login registration audit record with typed members. The numeric members are long or
 * short, Registeration_Date and AuditActionAt1 are DateTime, and the rest, App_Expiry_Date
 * included, are strings with no format check.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_LoginRegistration
    {
        /// <summary>
        /// None of these members is required. An element absent from incoming XML leaves a long or
        /// short at 0 and a DateTime at DateTime.MinValue rather than failing, and that cannot be
        /// told apart from a value that was actually sent.
        /// </summary>
        [DataMember]
		public long No {get;set;}
		[DataMember]
		public long Record_Id {get;set;}
		[DataMember]
		public long App_No {get;set;}
		[DataMember]
		public string App_Id {get;set;}
		[DataMember]
		public string App_Name {get;set;}
		[DataMember]
		public string App_Help {get;set;}
		[DataMember]
		public string App_Version {get;set;}
		[DataMember]
		public string App_Expiry_Date {get;set;}
		[DataMember]
		public short App_Warning_Days {get;set;}
		[DataMember]
		public DateTime Registeration_Date {get;set;}
		[DataMember]
		public string Created_By {get;set;}
		[DataMember]
		public short App_Max_Copies {get;set;}
		[DataMember]
		public long Entity_Id {get;set;}
		[DataMember]
		public string AuditActionBy {get;set;}
		[DataMember]
		public DateTime AuditActionAt1 {get;set;}
		[DataMember]
		public string Action {get;set;}
		[DataMember]
		public string Image {get;set;}
		
    }

}
