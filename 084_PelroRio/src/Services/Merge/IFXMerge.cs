/*
 * Declares the WCF contract for merging deals. It moves merge transactions, updates parent and
 * child merge records, removes or deactivates a child, lists merge candidates for a popup, and
 * verifies, saves and sends merges. It also reads log data and early-reverse deal data. Several
 * operations take a DealInsertionMode alongside deal numbers, and most report success as a bool.
 */
using System.ServiceModel;
using System.Data.SqlClient;

using PelroRio.SVCLib.Core;

using PelroRio.DataContracts.Merge;
using PelroRio.DataContracts.DealEntry.FX;

namespace PelroRio.Services.Merge
{
    [ServiceContract()]
    public interface IFXMerge
    {
        [OperationContract()]
        bool MoveMergeTransactions(string DealNo, string LoginID, string ButtonName, string TokenID);
        [OperationContract()]
        bool UpdateChildMerge(UpdateChildMergeReq Request);

        [OperationContract()]
        bool RemoveMergedDealFromParent(string ChildDealNo, string ParentDealNo, string UserId, DealInsertionMode Mode);
        [OperationContract()]
        MergePopupResponse[] Get_DealMergeall_popup(MergePopUpInput MergeInput);
        [OperationContract()]
        bool UpdateParentMerge(UpdateParentMergeInput UpdatedMergeInput);
        [OperationContract()]
        bool SaveAndSendMerge(string DealNumber, DealInsertionMode Mode);

        [OperationContract()]
        bool VerifyDeal_ForMerge(string MergeVerifyAt, string MergeVerifyBy, string childDealNo, DealInsertionMode Mode);

        [OperationContract()]
        PelroRio.DataContracts.FXCash.DealDetailsDTO[] GetLogDealData(string ChildDealID);

        [OperationContract()]
        bool DeactivateChild(string childDealNo);

        /// <summary>
        /// The null default for strMode applies only to code that calls this interface directly in
        /// C#. WCF metadata does not carry parameter defaults, so generated proxies may require the
        /// value.
        /// </summary>
        [OperationContract()]
        bool UpdateParentMerge_VerifyStatus(string strVerifiedBy, string DealNo, string strVerifiedYN, string strMode = null);

        [OperationContract()]
        bool CheckDeals(string strDealNos);

        [OperationContract()]
        Early_Reverse_Deal_Details[] Get_EarlyTakeup_ReverseDeal(string Parent_Ref_DealNo);
    }


}
