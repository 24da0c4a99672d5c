/*
 * Declares the WCF contract that supplies two dynamic hedging grids. Each grid is read for a note
 * master ID passed as a long, filtered by an order status string.
 */
using System.ServiceModel;
using PelroRio.DataContract.UCP_DynamicHedging;

namespace PelroRio.Services.UCP_DynamicHedging
{
    #region UCP_DynamicHedging Service Contract
    [ServiceContract]
    public interface IUCP_DynamicHedging
    {
        [OperationContract]
        DynamicHedgingData[] GetDataForLeftGrid(long iNoteMasterID, string sOrderStatus);

        [OperationContract]
        DynamicHedgingData[] GetDataForRightGrid(long iNoteMasterID, string sOrderStatus);

    }
    #endregion
}
