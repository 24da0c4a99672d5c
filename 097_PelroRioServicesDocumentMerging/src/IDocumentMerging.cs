using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using PelroRio.Services.DocumentMerging.Configuration;
using Aspose.Pdf;

using System.Xml.Serialization;
using PelroRio.SVCLib.Core;
using System.Runtime.Serialization.Json;
namespace PelroRio.Services.DocumentMerging
{
	/// <summary>
	/// Holds the operation contractor for the document merging
	/// </summary>
	[ServiceContract]
	internal interface IDocumentMerging
	{
		#region Document merging
		/// <summary>
		/// Merges Docs
		/// </summary>
		/// <returns></returns>
		[OperationContract(Name = "MergDocument")]
		bool MergDocument(DcDocumentMerging oDcDocumentMerging);
		#endregion Document merging
	}
}
