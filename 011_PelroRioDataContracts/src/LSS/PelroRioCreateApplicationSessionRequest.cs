/*
 * Asks, as a WCF message contract, for an application session under an existing user session. Each
 * MessageBodyMember is written as its own body element inside a wrapper of the given namespace.
 * The request carries the user session token and user id, the host and application path, and the
 * launch time. It also carries the same mode and Arg04 to Arg13 members as
 * PelroRioApplicationProfile, so a profile can be filled member for member from it.
 */
using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// A user session's request to open an application session.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionRequest/")]
	public class PelroRioCreateApplicationSessionRequest
	{
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string ApplicationMode { get; set; }
		/// <summary>
		/// Argument numbering begins at 04, and this contract has no Arg01 to Arg03 members.
		/// </summary>
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg04_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg05_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg06_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg07_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg08_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg09_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg10_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg11_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg12_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string Arg13_Misc { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string FullyQualifiedApplicationPath { get; set; }
		/// <summary>
		/// The host IP and host name are separate strings, and nothing here checks that they agree.
		/// </summary>
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string HostIP { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string HostName { get; set; }
		/// <summary>
		/// LaunchedAt has no time zone member beside it, so its Kind is the only marker of local or
		/// UTC time. A default instance holds DateTime.MinValue.
		/// </summary>
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public DateTime LaunchedAt { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string SessionUserID { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string UserSessionToken { get; set; }
	}
}
