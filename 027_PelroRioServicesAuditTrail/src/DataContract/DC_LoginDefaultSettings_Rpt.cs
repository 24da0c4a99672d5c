/*
 * Holds one audit row for a login's default settings as strings. Every member has an explicit Name
 * equal to its property, IsRequired, and a distinct Order from 0 to 15. The XML sequence is
 * therefore exactly the declaration order, and renaming a property alone does not alter its
 * element.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    /// <summary>
    /// All sixteen members are required, so an incoming message missing any element, for example
    /// Customer_Name, fails deserialization with a SerializationException. A null value is still
    /// sent, as a nil element, because EmitDefaultValue keeps its default.
    /// </summary>
    [DataContract]
    public class DC_LoginDefaultSettings_Rpt
    {
        [DataMember(Name="No", IsRequired=true, Order=0)]
		public string No {get;set;}
		[DataMember(Name="Login_Entity_Id", IsRequired=true, Order=1)]
		public string Login_Entity_Id {get;set;}
		[DataMember(Name="Sequence_Id", IsRequired=true, Order=2)]
		public string Sequence_Id {get;set;}
		[DataMember(Name="Record_Id", IsRequired=true, Order=3)]
		public string Record_Id {get;set;}
		[DataMember(Name="PS_Id", IsRequired=true, Order=4)]
		public string PS_Id {get;set;}
		[DataMember(Name="Object_Name", IsRequired=true, Order=5)]
		public string Object_Name {get;set;}
		[DataMember(Name="Login_Name", IsRequired=true, Order=6)]
		public string Login_Name {get;set;}
		[DataMember(Name="Depo_Ccy", IsRequired=true, Order=7)]
		public string Depo_Ccy {get;set;}
		[DataMember(Name="Audit_Action_By", IsRequired=true, Order=8)]
		public string Audit_Action_By {get;set;}
		[DataMember(Name="Audit_Action_At1", IsRequired=true, Order=9)]
		public string Audit_Action_At1 {get;set;}
		[DataMember(Name="Action", IsRequired=true, Order=10)]
		public string Action {get;set;}
		[DataMember(Name="Image", IsRequired=true, Order=11)]
		public string Image {get;set;}
		[DataMember(Name="Alt_Ccy", IsRequired=true, Order=12)]
		public string Alt_Ccy {get;set;}
		[DataMember(Name="Maturity", IsRequired=true, Order=13)]
		public string Maturity {get;set;}
		[DataMember(Name="Notional", IsRequired=true, Order=14)]
		public string Notional {get;set;}
		[DataMember(Name="Customer_Name", IsRequired=true, Order=15)]
		public string Customer_Name {get;set;}
		
    }

}
