/*
 * Declares the WCF contract for splitting a parent deal into child deals. It reads children and
 * split data, saves or removes split deals, moves split transactions, updates the parent's split
 * details, and checks save-send and verified state.
 */
using System.ServiceModel;
using PelroRio.DataContracts.DealEntry.Split;
using PelroRio.DataContracts.DealEntry.FX;


namespace PelroRio.Services.Split
{
    [ServiceContract()]
    public interface IFXSplit
    {
        [OperationContract()]
        ChildDealDetails[] GetChildDeals(string ParentDealNumber, string ActiveYN);
        [OperationContract()]
        bool CheckSaveSend(string DealNo);
        [OperationContract()]
        bool MoveSplitTransactions(string strdealno, string strloginID, string strbtname, string strTokenID);
        [OperationContract()]
        bool UpdateParentDetails(string ParentDealNo, string Splitted_By, string Splitted_YN, string Data_Input);
        /// <summary>
        /// Saving and removing return the same DealInsertResponse array type, so callers can handle
        /// both results along one path.
        /// </summary>
        [OperationContract()]
        DealInsertResponse[] SaveSplitDeals(SplitSaveDetails SplitDealDetails);
        [OperationContract()]
        DealInsertResponse[] RemoveSplitDeals(SplitRemoveDetails SplitDealDetails);
        
        [OperationContract()]
        SplitDealDetails[] GetSplitDealData(string DealNo);
        [OperationContract()]
        GetSchemeforTemplateResponse[] GetSchemeforTemplate(string TemplateID);

        [OperationContract()]
        bool GetVerifiedYN(string DealNo);
    }

}
