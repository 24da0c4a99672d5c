/*
 * Declares the WCF service contract with two operations and the data shapes they exchange. One
 * shape carries the mapping details returned by the lookup; the other carries mandate rows sent
 * for saving.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.Services.MandateInterface.DataContract;

namespace PelroRio.Services.MandateInterface.DataContract
{
	[DataContract]
	public class DC_INTMAPDetails
	{
		[DataMember]
		public string HTTPMethod { get; set; }

		[DataMember]
		public string URLPATH { get; set; }

		[DataMember]
		public string CertificatePath { get; set; }

		[DataMember]
		public string CertPassword { get; set; }

		[DataMember]
		public string Product_Name { get; set; }
	}
	/// <summary>
	/// The service converts an array of these into a DataTable before passing it to the save
	/// procedure.
	/// </summary>
	public class DC_SaveMandate
	{
		[DataMember]
		public string bookDate { get; set; }

		[DataMember]
		public string issues { get; set; }
	}
}

namespace PelroRio.Services.MandateInterface
{
	[ServiceContract]
	public interface IMandateInterface
	{
		/// <summary>
		/// The implementation builds this array from the stored procedure's result table.
		/// </summary>
		[OperationContract]
		DC_INTMAPDetails[] GetMandateInterfaceTemplateMapping(string TemplateCode, string EventCode, string ProductCode, long EntityID);

		[OperationContract]
		bool SaveMandateInterface(DC_SaveMandate[] oDC_SaveMandate);
	}
}
