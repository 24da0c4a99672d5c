/*
 * Declares a WCF service contract with a single parameterless void operation.
 */
namespace PelroRio.Services.UCP.Service {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_Custom {

		[System.ServiceModel.OperationContractAttribute()]
		void DoWork();
    }
}
