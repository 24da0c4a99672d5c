/*
 * Declares the WCF contract for fund valuation. It returns grid and graph data for a customer ID
 * and a customer name for a note master.
 */
using System.ServiceModel;
using PelroRio.DataContract.UCP.DataContract;

namespace PelroRio.Services.UCP_Fund_Valuation
{
    #region UCP Service Interface
    [ServiceContract]
    public interface IUCP_Fund_Valuation
    {
        [OperationContract]
        DC_getGridFundsValuation[] getGridFundValuation(string custId);

        [OperationContract]
        DC_getFundsValuationGraphDetails[] getFundValuationGraphDetails(string custId);

        [OperationContract]
        DC_getCustNameOnly[] getCustNameOnly(string noteMaster);
    }
    #endregion
}
