/*
 * Declares a WCF service contract for reading and updating subscription-related records, using
 * data-contract types from the Pelrorio.DataContract.UCP_Subscription namespace; the implementing
 * service and its clients both bind to it, so changing a signature changes the wire contract.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Pelrorio.DataContract.UCP_Subscription;

namespace Pelrorio.Services.UCP_Subscription
{
	/// <summary>
	/// Only members marked OperationContract are exposed to clients, and each operation name must
	/// stay unique, so adding an overload needs a distinct Name on the attribute.
	/// </summary>
	[ServiceContract]
	public interface IUCP_Subscription
	{
		[OperationContract]
		Get_RM_Group_Login[] DB_Get_RM_Group_From_Login(string strEntityID, string UserID);

		[OperationContract]
		GET_Dealers_Book_Name[] DB_GET_Dealers_Book_Name(string DealerID, string EntityId, string strAllowCrossEntityLRMapping);
		[OperationContract]
		Boolean DB_Update_Subscription(SubscriptionData[] udt_EPA_Map, string Note_Master_Id);

		[OperationContract]
		SubscriptionData[] DB_Get_Subscription_Parameter_Details(string Note_Master_Id, string TemplateId, string Mode);
		[OperationContract]
		Product_Group[] DB_Get_Product_Group();

		/// <summary>
		/// Get Issuer List
		/// </summary>
		[OperationContract]
		Note_Issuer[] Db_Get_Issuer_Master_Details();
		
		[OperationContract]
		Asset_Class[] DB_GetAssetClass_Details();

		[OperationContract]
		Customer_Segment[] DB_GetCustomerSegment(ReqCustomerSegment oReq);

		[OperationContract]
		RMClass_Mapping[] DB_GetRMClass();

		[OperationContract]
		RMClass_Mapping[] DB_GetRMClassByNoteMasterID(string noteMasterID);

		[OperationContract]
		Customer_Segment[] DB_GetCustomerSegmentByNoteMasterID(string NoteMasterID);

		[OperationContract]
		Boolean DB_UpdateCustomerSegment(string NoteMasterID, string RMName);

		[OperationContract]
		Boolean DB_UpdateRMMapping(string NoteMasterID, string RMName);

		/// <summary>
		/// The template identifier is a 64-bit integer here, whereas
		/// DB_Get_Subscription_Parameter_Details takes it as a string.
		/// </summary>
		[OperationContract]
		SubScriptionDefaultData[] GetDefaultSubscriptionParam(Int64 TemplateID);

		/// <summary>
		/// A method to get product risk assessment
		/// </summary>
		[OperationContract]
		RiskProfile[] GetProductRisk();

		/// <summary>
		/// A method to get customer tradability countries
		/// </summary>
		[OperationContract]
		CustomerTradability[] GetCustomerTradability();
	}
}
