/*
 * Answers a session check as a WCF message contract. Each MessageBodyMember becomes its own
 * element in the message body under one namespace, wrapped in an element of the wrapper namespace.
 * ValidSession tells whether the session holds, FailureReason is text beside it, and the user,
 * entity and profile members describe the session.
 */
using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// Whether a session is valid, and its user, entities and application profile.
	/// </summary>
	[MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/ApplicationSessionResponse/")]
	public class ApplicationSessionResponse
	{
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public PelroRioApplicationProfile ApplicationProfile { get; set; }
		/// <summary>
		/// This is one string, not a collection, so any list of ids in it must be split by the
		/// reader.
		/// </summary>
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string CSVMappedEntityIDs { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string FailureReason { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public PelroRioEntityDTO HomeEntity { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string ReceivedApplicationToken { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string ReceivedUserToken { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string SessionUserGroupID { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string SessionUserID { get; set; }
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public string SessionUserRole { get; set; }
		/// <summary>
		/// This is false on a new instance, so a response built without setting it reports an
		/// invalid session.
		/// </summary>
		[MessageBodyMember(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
		public bool ValidSession { get; set; }
	}
}
