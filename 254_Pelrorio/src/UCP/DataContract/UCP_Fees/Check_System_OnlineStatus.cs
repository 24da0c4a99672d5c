/*
 * Data contract describing a change to a keyed system object. It carries the before and after
 * values, the action with its prompt, who made the change, when and why, plus three general Misc
 * strings, in serialization order 1 to 14. All fourteen members are strings, Updated_At included.
 * The serializer therefore does no date or number parsing, and the formats are whatever the caller
 * writes.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Check_System_OnlineStatus
    {
		[DataMember(Order = 1)]
        public string Entity_Id {get;set;}
		
		[DataMember(Order = 2)]
        public string System_Object {get;set;}
		
		[DataMember(Order = 3)]
        public string Key_Field {get;set;}
		
		[DataMember(Order = 4)]
        public string Key_Value {get;set;}
		
		[DataMember(Order = 5)]
        public string Current_Value {get;set;}
		
		[DataMember(Order = 6)]
        public string Prev_Value {get;set;}
		
		[DataMember(Order = 7)]
        public string Action_Type {get;set;}
		
		[DataMember(Order = 8)]
        public string Action_Prompt {get;set;}
		
		[DataMember(Order = 9)]
        public string Updated_At {get;set;}
		
		[DataMember(Order = 10)]
        public string Updated_By {get;set;}
		
		[DataMember(Order = 11)]
        public string Reason {get;set;}
		
		[DataMember(Order = 12)]
        public string Misc1 {get;set;}
		
		[DataMember(Order = 13)]
        public string Misc2 {get;set;}
		
		[DataMember(Order = 14)]
        public string Misc3 {get;set;}
	}
}
