/*
 * WCF contract for a note master's entitlements: refresh the computed entitlements, read and save
 * entitlement rows for a template and mode, and read the custodian's entitled quantity and the
 * share details.
 */
namespace PelroRio.ServiceContract.UCP_Entitlements {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_Entitlements {

		/// <summary>
		/// The empty default for StrCustomerID is not carried in WCF metadata, so a client using a
		/// generated proxy must pass it explicitly.
		/// </summary>
		[System.ServiceModel.OperationContractAttribute()]
		bool RefreshEntitlementDetails(string strNoteMasterId, string strCode, bool blnRecompute, string templateCode, string strQueueName, string LoginId, string StrCustomerID = "");

		[System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.UCP_Entitlements.DC_Entitlements[] GetEntitlementDetails(long NoteMasterId, string TemplateCode, string Mode);
        
        [System.ServiceModel.OperationContractAttribute()]
        string SaveEntitlementDetails(PelroRio.DataContracts.UCP_Entitlements.DC_Entitlements UpdateContract, string LoginId, string Mode);
        
        [System.ServiceModel.OperationContractAttribute()]
        double GetCustodianEntitledQty(long NoteMasterId, string TemplateCode);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.UCP_Entitlements.DC_ShareDetails[] GetShareDetails(long NoteMasterId);
    }
}
