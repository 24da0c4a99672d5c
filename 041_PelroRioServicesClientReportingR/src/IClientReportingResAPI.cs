/*
 * Declares the service contract: a single operation that takes eleven strings describing a
 * generated-document response and returns the tracking message from the last document saved.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.ClientReportingResAPI.V47.DataContract;
using System;

namespace PelroRio.Services.ClientReportingResAPI
{
	[ServiceContract]
	public interface IClientReportingResAPI
	{
		#region operation contracts

		[OperationContract]
		string Get_ClientReporting_Response(String responseJSON, String DealRef, String Product_Code, String Template_Code, String Event_Code, String UCP_Template_Id, String App_UID, String Entity_Id, String UCPTokenId, String UCPButtonId,String responseTemplateContent);
		#endregion
	}
}
