/*
 * Data contract for a message generation request. It carries the login entity and user, a
 * transaction number, the message to parse, the function names to apply and the response format
 * wanted. Order 1 to 7 makes the element order follow declaration order.
 */
namespace PelroRio.Services.Interface.DataContracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using PelroRioVariable = System.Collections.Generic.Dictionary<string, object>;
	
	[System.Runtime.Serialization.DataContractAttribute()]
	public class MessageGenRequest
    {
		/// <summary>
		/// An int, so a request without this member deserialises as 0.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
		public int LoginEntityId { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
		public string LoginEntityName { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
		public string LoginUser { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
		public string TransactionNumber { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
		public string MessageForParsing { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
		public string FunctionNames { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
		public string ResponseFormat { get; set; }
    }
}
