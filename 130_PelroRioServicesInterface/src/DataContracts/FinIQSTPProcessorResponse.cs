/*
 * Data contract that pairs a request ID with the list of per-deal processing statuses produced for
 * it.
 */
namespace PelroRio.Services.Interface.DataContracts {
    #region NameSpaceInclude     
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using System.Dynamic;
    
    #endregion NameSpaceInclude 
    
	/// <summary>
	/// Both properties carry DataMember, so with DataContract applied, DataContractSerializer
	/// serialises both of them.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class FinIQSTPProcessorResponse
    {
		/// <summary>
		/// Starts with an empty string and an empty list, so replies built in code never expose
		/// nulls. Deserialisation skips this constructor, so a message missing either member still
		/// leaves that member null.
		/// </summary>
		public FinIQSTPProcessorResponse()
		{
			this.RequestID = "";
			this.DealProcessStatus = new List<DealProcessStatus>();
		}
	
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string RequestID { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public List<DealProcessStatus> DealProcessStatus { get; set; }
    }
}
