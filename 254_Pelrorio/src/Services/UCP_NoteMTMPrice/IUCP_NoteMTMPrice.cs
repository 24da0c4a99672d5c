/*
 * Declares the WCF contract for note MTM prices: a read from an input object, a single edit, and
 * an insert of several rows in one array.
 */
using PelroRio.DataContract.UCP_NoteMTMPrice;
using System.ServiceModel;

namespace PelroRio.Services.UCP_NoteMTMPrice
{
    #region UCP_NoteMTMPrice Service Contract
    [ServiceContract]
    public interface IUCP_NoteMTMPrice
    {
        [OperationContract]
        MTM_Price_Data[] GetMTMPriceDetails(MTM_Price_Input_Data MTM_Input);

        [OperationContract]
        bool UpdateMTMPriceDetails(MTM_Price_Edit_Data MTM_Edit);

        [OperationContract]
        bool InsertMTMPriceDetails(MTM_Price_Insert_Data[] MTM_Insert);
    }
    #endregion
}
