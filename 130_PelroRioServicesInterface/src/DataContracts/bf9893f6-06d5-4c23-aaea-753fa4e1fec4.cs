/*
 * Data contracts for a message generation reply. The reply holds the generated FIX message text
 * plus an optional error made of a code, a message and an exception, each member in a fixed Order.
 */
namespace PelroRio.Services.Interface.DataContracts
{
	[System.Runtime.Serialization.DataContractAttribute()]
	public class MessageGenResponse
    {
		[System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
		public string FIXMessageResponse { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
		public PelroRioErrorMessage Error { get; set; }
    }
	
	[System.Runtime.Serialization.DataContractAttribute()]
	public class PelroRioErrorMessage {
		
		[System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
		public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Message { get; set; }

        /// <summary>
        /// Typed as System.Exception, so the serializer goes through the exception's own
        /// serialisation support rather than through plain data members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.Exception DetailError { get; set; }

    }
}
