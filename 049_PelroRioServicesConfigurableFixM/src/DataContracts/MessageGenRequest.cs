using System.Runtime.Serialization;


namespace PelroRio.Services.ConfigurableFixMessageGen.DataContracts
{
    /// <summary>
    /// MessageGenRequest Datacontract.
    /// </summary>
    [DataContract]
    public class MessageGenRequest
    {
        /// <summary>
        /// LoginEntityId : int
        /// </summary>
        [DataMember(Order = 1)]
        public int LoginEntityId { get; set; }

		/// <summary>
		/// LoginEntityName : string
		/// </summary>
        [DataMember(Order = 2)]
        public string LoginEntityName { get; set; }

		/// <summary>
		/// LoginUser : string
		/// </summary>
		[DataMember(Order = 3)]
        public string LoginUser { get; set; }

		/// <summary>
		/// TransactionNumber : string
		/// </summary>
		[DataMember(Order = 4)]
        public string TransactionNumber { get; set; }

		/// <summary>
		/// MessageForParsing : string
		/// </summary>
		[DataMember(Order = 5)]
        public string MessageForParsing { get; set; }

		/// <summary>
		/// FunctionNames : string
		/// </summary>
        [DataMember(Order = 6)]
        public string FunctionNames { get; set; }

		/// <summary>
		/// ResponseFormat : string
		/// </summary>
		[DataMember(Order = 7)]
        public string ResponseFormat { get; set; }

		/// <summary>
		/// AppTableNames : string
		/// </summary>
		[DataMember(Order = 8)]
        public string AppTableNames { get; set; }

		/// <summary>
		/// NoteMasterID : string
		/// </summary>
        [DataMember(Order = 9)]
        public string NoteMasterID { get; set; }

		/// <summary>
		/// FIXMessage : string
		/// </summary>
		[DataMember(Order = 10)]
        public string FIXMessage { get; set; }

		/// <summary>
		/// FIXSessionId : string
		/// </summary>
		[DataMember(Order = 11)]
        public string FIXSessionId { get; set; }

		/// <summary>
		/// FIXDataDictionary : string
		/// </summary>
		[DataMember(Order = 12)]
        public string FIXDataDictionary { get; set; }
    
	}
}
