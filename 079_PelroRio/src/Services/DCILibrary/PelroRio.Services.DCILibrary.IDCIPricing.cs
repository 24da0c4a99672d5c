/*
 * Declares a WCF service contract with one operation, DCI_Pricing, which takes a pricing request
 * contract and returns a pricing response contract.
 */
namespace PelroRio.Services.DCILibrary
{
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IDCIPricing
    {
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_Response DCI_Pricing(PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_Request DCIPricing_Req);
    }
}
