using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// The launch arguments of an interface's session, separated by spaces (a tilde stands for a space within one).
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/2015/12/09/InterfaceApplicationSessionRequest/")]
	public class InterfaceApplicationSessionRequest
	{
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string ApplicationName { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string CommandLine { get; set; }
	}
}
