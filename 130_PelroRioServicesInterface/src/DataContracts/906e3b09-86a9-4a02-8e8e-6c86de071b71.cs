/*
 * Data contracts for an asynchronous request and its reply, plus a loose key/value list type. The
 * request and the response share LoginID, RequestId and RequestContent, so a response can echo the
 * request it answers. DataContractSerializer names each member exactly after its property, so
 * renaming a property such as RequestDatetTime changes the wire contract.
 */
namespace PelroRio.Services.Interface.DataContracts
{
	[System.Runtime.Serialization.DataContractAttribute()]
	public class PelroRioAsyncRequestDTO
    {

		/// <summary>
		/// These defaults apply only to objects built in code. DataContractSerializer does not run
		/// the constructor when deserialising, so a message without UseCutOffTime or
		/// UseDbToExtractDealData yields null and false, not "N" and true.
		/// </summary>
		public PelroRioAsyncRequestDTO()
		{
			this.UseDbToExtractDealData = true;
		    this.UseCutOffTime = "N";
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string LoginID { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime RequestDatetTime { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string RequestContent { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string RequestId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterfaceDealType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPButtonId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPTemplateRef { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPTokenId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UseCutOffTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseDbToExtractDealData { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class PelroRioAsyncResponseDTO
    {
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string LoginID { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime ResponseDatetTime { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ErrorMessage { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ErrorCode { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestContent { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseContent { get; set; }
    }

    /// <summary>
    /// Neither this class nor KeyValueList carries DataContract attributes, so each serializer
    /// falls back to its default rules. Data is a public field, not a property.
    /// </summary>
    public class PelroRioJsonToKeyValueListResponse
    {
        public KeyValueList[] Data;
    }

    public class KeyValueList
    {
        public string Key { get; set; }
        /// <summary>
        /// Value is typed object, so it can hold a string, a number, a nested structure or null. A
        /// consumer must check its runtime type before using it.
        /// </summary>
        public object Value { get; set; }
    }
}
