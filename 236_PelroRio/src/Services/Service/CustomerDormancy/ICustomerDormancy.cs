/*
 * Declares a one-operation WCF contract that returns customer transaction summary rows for a
 * customer id passed as a string.
 */
namespace PelroRio.Services.Service.CustomerDormancy {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface ICustomerDormancy {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContract.CustomerDormancy.CUSTOMER_TRANSACTION_SUMMARY_DETAILS[] Get_And_Show_Customer_Transaction_Summary(string strCustomerID);
    }
}
