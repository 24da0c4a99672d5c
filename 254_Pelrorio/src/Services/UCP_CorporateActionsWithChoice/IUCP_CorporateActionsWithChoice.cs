/*
 * Declares the WCF contract for corporate actions that let a client choose an outcome, such as
 * cash or shares. It covers reading UDF values, share and holding details, ratios and defaults,
 * and saving choices through Update_Cash_Share_Price and SavedefaultRespones. All results cross
 * the wire as strings, bools or arrays of types from
 * PelroRio.DataContracts.UCP_CorporateActionsWithChoice. Each method is exposed to remote clients
 * only because it carries [OperationContract].
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_CorporateActionsWithChoice;


namespace PelroRio.Services.UCP_CorporateActionsWithChoice
{
    #region UCP Corp Actions WithChoice Service Contract
    [ServiceContract]
    public interface IUCP_CorporateActionsWithChoice
    {
         [OperationContract]
         DC_UDFValues[] GetUDF_Values(string I_strType, string I_strSubType, string strEntityId, string strNOtemasterId);
         
         [OperationContract]
         DC_ShareDetails[] Get_Share_Details_CorpAct(string DealId, string iNoteMasterId);

         [OperationContract]
         string Get_Share_Quantity(string strShare);

         /// <summary>
         /// The entity ID is typed long here, while Check_System_OnlineStatus in this contract
         /// takes it as a string.
         /// </summary>
         [OperationContract]
         string Get_RatioPerShare(string iNoteMasterId, string templateCode, long sEntityID);

         [OperationContract]
         DC_CashShare[] GetCashShareCorpWidChoice(string strCustId);

         /// <summary>
         /// Takes eight arguments, including the blnRecompute flag and a mode string, and returns
         /// an array of choice records; callers must pass them in this order.
         /// </summary>
         [OperationContract]
         DC_CorpActionsWithChoiceData[] Get_CorpActionWithChoiceDetails(string strNoteMasterId, string strCode, bool blnRecompute, string templateCode, string strQueueName, string StrCustomerID, string StrLoginID, string StrMode);

         /// <summary>
         /// Returns an array of DC_OnlineStatus records, whereas
         /// IUCP_CorporateActions.Check_System_OnlineStatus returns a bool for the same input.
         /// </summary>
         [OperationContract]
         DC_OnlineStatus[] Check_System_OnlineStatus(string entityID);

         [OperationContract]
         bool Update_Cash_Share_Price(DC_UpdateContract UpdateContract);

         [OperationContract]
         string GetQueueName(string strQueueId);

         [OperationContract]
         string GetDocHoldingQty(string iNoteMasterID, string CustomerID);
        
         [OperationContract]
         string Get_Template_Code(string CustomerID);

         /// <summary>
         /// Takes no arguments, so the result cannot vary by customer, template or note through the
         /// call itself; the same holds for Get_CA_TemplateCashdiv and
         /// Get_CA_AllowMultipleResponse.
         /// </summary>
         [OperationContract]
         string Get_CA_DefaultChoice();

         [OperationContract]
         string Get_CA_TemplateCashdiv();

         [OperationContract]
         DC_CAWithChoice_Metadata[] Get_CAWithChoice_MetadataC(string template);

         [OperationContract]
         string Get_CA_AllowMultipleResponse();

         [OperationContract]
         clientResChoice[] GetClientResYN(string template);
        
         [OperationContract]
         clientResChoice[] GetPaymentTp_CA(string template, string notemaster_ID);

         [OperationContract]
         DC_SecurityMethod[] GetSecurityMethod_CA(string template);

         [OperationContract]
         DC_LoginRMMap[] GetLoginRMMappedCustomer(string Login, string entityID);

         /// <summary>
         /// Saves several DC_UpdateContract entries in one call, unlike Update_Cash_Share_Price,
         /// which takes a single entry; the mode string travels alongside the array.
         /// </summary>
         [OperationContract]
         bool SavedefaultRespones(DC_UpdateContract[] updateresponse, string mode);

         [OperationContract]
         DC_HoldingqtyDetails[] GetAllHoldingdetails(string NotemasterID, string stockcode);

         [OperationContract]
         DC_ROHCount[] GetROHCount(string NotemasterID);
    }
    #endregion
}
