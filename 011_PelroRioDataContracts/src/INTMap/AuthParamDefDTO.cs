/*
 * Holds the authentication settings of an HTTP POST template as one data-contract record: client
 * credentials, grant and token type, the token endpoint, current access and refresh tokens with
 * expiry and update time, and templates for the authentication and authorization requests and
 * responses.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// Authentication parameters of an HTTP POST template.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/AuthParamDefDTO/")]
	public class AuthParamDefDTO
	{
		[DataMember]
		public string Access_Token { get; set; }
		[DataMember]
		public string Auth_Realm { get; set; }
		[DataMember]
		public string Auth_Type { get; set; }
		[DataMember]
		public string ClientID { get; set; }
		[DataMember]
		public string Client_Secret { get; set; }
		[DataMember]
		public int Entity_ID { get; set; }
		[DataMember]
		public string Grant_Type { get; set; }
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string Refresh_Token { get; set; }
		[DataMember]
		public string Token_EndPoint { get; set; }
		/// <summary>
		/// An int with no null state, so an unset expiry travels as 0.
		/// </summary>
		[DataMember]
		public int Token_Expiry_Seconds { get; set; }
		[DataMember]
		public string Token_Type { get; set; }
		/// <summary>
		/// Not nullable, so a record whose token time was never set carries DateTime.MinValue.
		/// </summary>
		[DataMember]
		public DateTime Token_Updated_At { get; set; }
		[DataMember]
		public string Authentication_Request_Template { get; set; }
		[DataMember]
		public string Authentication_Response_Template { get; set; }
		[DataMember]
		public string Authorization_Request_Template { get; set; }
		[DataMember]
		public string Authorization_Response_Template { get; set; }
	}
}
