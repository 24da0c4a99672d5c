using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// The user token and application token of a session, separated by a space.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/2015/09/15/ApplicationSessionRequest/")]
	public class ApplicationSessionRequest
	{
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string CommandLine { get; set; }
	}
}
