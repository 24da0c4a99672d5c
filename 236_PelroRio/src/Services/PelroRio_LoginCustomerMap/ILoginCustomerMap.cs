/*
 * Declares the WCF contract for login-to-customer maps: LoginCustMap takes and returns arrays of
 * the same DC_loginCustomerMap type, one operation deletes a map by its string id, and one inserts
 * a batch.
 */
namespace PelroRio.Services.PelroRio_LoginCustomerMap {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface ILoginCustomerMap {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_LoginCustomerMap.DC_loginCustomerMap[] LoginCustMap(PelroRio.DataContracts.PelroRio_LoginCustomerMap.DC_loginCustomerMap[] I_LoginCustomerMap);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_DeleteLoginCustomerMap(string LoginCustMapID);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_InsertLoginCustomerMap(PelroRio.DataContracts.PelroRio_LoginCustomerMap.DC_loginCustomerMap[] I_LoginCustomerMap);
    }
}
