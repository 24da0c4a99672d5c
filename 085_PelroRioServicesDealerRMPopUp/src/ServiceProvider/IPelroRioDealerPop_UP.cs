/*
 * Declares an internal WCF service contract whose operations read or change records identified by
 * note master, RFQ, token and button parameters. Lookup operations return arrays of data-contract
 * types. Most update operations return only a bool. One notify operation returns ErrorDetailsDC
 * instead.
 */
using PelroRio.Services.DealerRMPopUp.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.DealerRMPopUp.ServiceProvider
{
    /// <summary>
    /// Only methods carrying OperationContract are exposed through this contract, so a new method
    /// without that attribute cannot be called remotely.
    /// </summary>
    [ServiceContract]
    internal interface IPelroRioDealerPop_UP
    {
         /// <summary>
         /// NoteMasterID is an int here and in DealerPopUpTable_EmailPri, but a string in the other
         /// operations.
         /// </summary>
         [OperationContract]
        DC_Dealer_Pop_Up[] DealerPopUpTable(int NoteMasterID,string CallFrom);

        /// <summary>
        /// The blank line does not detach the attribute, so the following method is still an
        /// operation.
        /// </summary>
        [OperationContract]

        bool DealerPopUpSendSelectedPrice(string PP_Id, string RFQID, int TokenId, int ButtonId, string Remark, string LoginId, int NoteMasterID, string DealConfirmReason);
        
         [OperationContract]
        bool RMPopUpSendSelectedPricesForOrderBooking(string PP_Id, string RFQID, int TokenId, int ButtonId, string Remark, string LoginId, int NoteMasterID);

        [OperationContract]
        bool UpdateAmendedPriceOnPopup(string RFQId,string price);

        [OperationContract]
        bool UpdateForPullbackOnPopup(string NoteMasterId, string RFQId);

        [OperationContract]
        DC_Exchange_Cutoff[] GetExchangeCutoffTable();

        [OperationContract]
        bool UpdateCutoffTimeForExchange(string exchange,string cutofftime);

        [OperationContract]
        ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage,
                                                        string sNotifySubject, string filepath);
        
        [OperationContract]
       bool UpdateRejectionReasonOnPopup(string NoteMasterId,string reason,int TokenId, int ButtonId, string Remark, string LoginId);

        [OperationContract]
        DC_RejectionReason[] GetRejectionReason(string NoteMasterID);

        [OperationContract]
        string PdfToHtml(string SourceFile, string DestFile1, string HtmlString);

        [OperationContract]
        DC_Dealer_RFQDetails[] GetDetails_RFQDealerPopUp(string RFQID);

        [OperationContract]
        bool UpdateSoftBlockStatus(string NoteMasterID, string flag);

        [OperationContract]
        DC_Dealer_SoftBlock[] GetDealerFlag_SoftBlock(string NoteMasterID);

        [OperationContract]
        DC_Dealer_ProductName[] GetProductNameNF(string NoteMasterID);

        [OperationContract]
        DC_Dealer_Pop_Up[] DealerPopUpTable_EmailPri(int NoteMasterID, string CallFrom);
    }
}
