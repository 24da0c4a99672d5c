/*
 * Answers a request to open an application session as a message contract. It returns a success
 * flag, the new application token, and a failure reason as text.
 */
using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// The token of the application session opened, or why none was.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionResponse/")]
	public class PelroRioCreateApplicationSessionResponse
	{
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string ApplicationToken { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string FailureReason { get; set; }
		/// <summary>
		/// This is false by default, so a response left unset reads as a failure.
		/// </summary>
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public bool SuccessFlag { get; set; }
	}
}
