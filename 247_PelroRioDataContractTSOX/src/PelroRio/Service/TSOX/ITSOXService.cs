/*
 * Declares the WCF contract that clients call for TSOX work: inserting, amending, replacing and
 * cancelling orders, reading reference lists, blotter queries by FBMId and date range, RFQ data,
 * and dealer-to-execution-venue mappings. [ServiceContract] makes the interface the endpoint's
 * contract, and each [OperationContract] method becomes one exposed request/reply operation; a
 * method without that attribute would not be callable remotely. Every parameter is a string, so
 * dates, amounts, prices and flags arrive as text and any parsing happens in the implementation.
 * Lookups return arrays of data contracts, many writes return CommonReportResponse, and the
 * mapping, review and validation calls return bool.
 */
using System.ServiceModel;
using PelroRio.DataContract.TSOX;

namespace PelroRio.Service.TSOX
{
    [ServiceContract]
    public interface ITSOXService
    {
        /// <summary>
        /// The order itself arrives as one XML string beside separate text fields; this contract
        /// fixes only that it is a string, and the XML layout is whatever the implementation reads.
        /// </summary>
        [OperationContract]
        CommonReportResponse InsertTSOXDetails(string OrderDetailsInXMLFormat, string Ro_ID, string UserID, string Link_Transaction_ID, string ExecutionMode, string AccIntrst, string SettleAMt, string ExectutionTime, string Units);

        [OperationContract]
        PelroRioGetTSOXISINCodes[] GetTSOXISINCode();

        [OperationContract]
        PelroRioGetTSOXISINDetails[] GetTSOXISINDetails(string ISINCode);

        [OperationContract]
        PelroRioGetTSOXBondOrderDetails[] GetTSOXBondOrderDetails();

        [OperationContract]
        PelroRioGetTSOXBondCancelOrderDetails[] GetTSOXBondCancelOrderDetails();

        [OperationContract]
        PelroRioGetTSOXSettlementType[] GetTSOXSettlementType();

        [OperationContract]
        PelroRioGetTSOXPriceType[] GetTSOXPriceType();

        [OperationContract]
        PelroRioGetTSOXOrderType[] GetTSOXOrderType();

        [OperationContract]
        PelroRioGetTSOXQuantityType[] GetTSOXQuantityType();

        [OperationContract]
        PelroRioGetTSOXTimeInForce[] GetTSOXTimeInForce();

        [OperationContract]
        PelroRioGetTSOXMaxOrderID[] GetTSOXMaxOrderID();

        [OperationContract]
        PelroRioGetTSOXCommonData[] GetTSOXCommonData();

        /// <summary>
        /// OrderCancelID is the shared key for this lookup and the next four operations, so all
        /// five must agree on how that ID is formed.
        /// </summary>
        [OperationContract]
        PelroRioGetTSOXResponse[] GetTSOXResponse(string OrderCancelID);

        [OperationContract]
        PelroRioGetTSOXExtOrderID[] GetTSOXExtOrderID(string OrderCancelID);

        [OperationContract]
        CommonReportResponse UpdateTSOXCancelOrder(string OrderCancelID);

        [OperationContract]
        CommonReportResponse UpdateTSOXReplaceOrder(string OrderCancelID,string UserId);

        /// <summary>
        /// Receives the new and the old OrderCancelID together with ExtOrderID in a single call, so
        /// all three values must be known to the caller at once.
        /// </summary>
        [OperationContract]
        CommonReportResponse UpdateTSOXNewReplaceOrderID(string NewOrderCancelID, string OldOrderCancelID, string ExtOrderID);

        [OperationContract]
        PelroRioGetTSOXProductFilter[] GetTSOXProductFilter(string ServerDate, string Search);

        [OperationContract]
        CommonReportResponse AmendTSOXorderWrapper(string RO_ID, string OrderQty, string UserId, string Units);

        [OperationContract]
        PelroRioGetTSOXBondDetails[] GetTSOXBondDetails(string ServerDate, string FBMId);

        /// <summary>
        /// This query and the next three share FBMId, FromDate and ToDate as text; the
        /// requested-orders query also takes ISINCode as an extra filter.
        /// </summary>
        [OperationContract]
        PelroRioGetTSOXRespondedOrderDetails[] GetTSOXRespondedOrderDetails(string FBMId, string FromDate, string ToDate);

        [OperationContract]
        PelroRioGetTSOXCancelledBlotterOrderDetails[] GetTSOXCancelledBlotterOrderDetails(string FBMId, string FromDate, string ToDate);

        [OperationContract]
        PelroRioGetTSOXRequestedOrderDetails[] GetTSOXRequestedOrderDetails(string FBMId, string FromDate, string ToDate, string ISINCode);

        [OperationContract]
        PelroRioGetTSOXReplacedOrderDetails[] GetTSOXReplacedOrderDetails(string FBMId, string FromDate, string ToDate);

        [OperationContract]
        PelroRioGetTSOXCounterPartyID[] GetTSOXCounterPartyID(string DealNO);

        [OperationContract]
        CommonReportResponse UpdateTSOXActiveYN(string ActiveYN, string FillRefNo);

        [OperationContract]
        PelroRioGetTSOXSettleTypeOnDate[] GetSettleTypeOnDate(string NoteMasterId);

        [OperationContract]
        PelroRioGetTSOXExecutionTypeStatus[] GetTSOXExecutionTypeStatus(string OrderId);

        [OperationContract]
        CommonReportResponse InsertTSOXSplitOrderDetails(string OrderDetailsInXMLFormat);

        /// <summary>
        /// Carries every trade field as its own string parameter rather than as XML as
        /// InsertTSOXDetails does; renaming any parameter changes the message shape, so clients
        /// built from the old contract would no longer match.
        /// </summary>
        [OperationContract]
        CommonReportResponse InsertTSOXDetailsFromMultiBlotter(string ISIN, string RO_ID, string Amount, string UserID, string Link_Transaction_ID, string ExecutionMode, string BondPrice, string Counterparty, string AccIntrst,
                                                        string SettleAMt, string ExectutionTime, string YTM, string FXRate, string FXOps, string SettlementAmtInAlternateCcy, string ExOrderID,
                                                        string SettlDate, string DealerBloombergID, string TradeDate, string Units);

        /// <summary>
        /// The value comes back as a string, so a caller that needs a number must parse it itself.
        /// </summary>
        [OperationContract]
        string GetMaxTransactionID();

        [OperationContract]
        bool InsertTrasactionMapping(string RO_ID, string TransactionID, string TsoxID, string UserID);

        [OperationContract]
        CommonReportResponse InsertRFQDetails(string RFQDetailsInXMLFormat);

        [OperationContract]
        RFQ_Details[] GetROIDDetails(string RO_Id);

        [OperationContract]
        RFQ_Details[] GetCustDetails(string RO_Id);

        [OperationContract]
        RFQ_Details[] GetAmendDetails(string RO_Id);

        [OperationContract]
        RFQ_Details[] GetMarketOrderDetails(string RO_Id);

        [OperationContract]
        Manual_RFQ_Details[] GetManualRFQDetails(string RFQ_Id);

        /// <summary>
        /// Prices and currency travel as text, and the outcome is a bool rather than a
        /// CommonReportResponse.
        /// </summary>
        [OperationContract]
        bool InsertManualRFQResponseDetails(string UserId, string BidPrice, string OfferPrice, string Rfq_Id, string Ccy);

        [OperationContract]
        DealerExecVenueId_Details[] CheckDealerBloombergIDMapping(string UserId);

        [OperationContract]
        DealerExecVenueId_Details[] GetDealerExecVenueIdDetails(string User_Id,string Execution_Venue,string Execution_Venue_Id);

        [OperationContract]
        bool Insert_DealerExecVenIdmap(string UserId, string Execution_Venue, string Execution_Venue_Id, string Active_YN, string Created_By);

        [OperationContract]
        bool Delete_DealerExecVenIdmap(string UserId);

        [OperationContract]
        bool ActivateDeactivate_DealerExecVenIdmap(string StrActiveDeactivate,string UserId);

        [OperationContract]
        string GetOrderPlacedBy(string RO_ID);
        
        /// <summary>
        /// A void operation still waits for a reply, so the caller learns of a failure only through
        /// a fault raised by the service.
        /// </summary>
        [OperationContract]
        void CancelOutStandingOrders(string Entity_Code);

        [OperationContract]
        bool ValidateBrokerCode(string brokerCode);
        
        [OperationContract]
        bool CheckTSOXLinkStatus();

        /// <summary>
        /// Takes the same four parameters as RejectReviewRequest below, so both operations share
        /// one calling pattern.
        /// </summary>
        [OperationContract]
        bool SendOrderForReview(string tokenId, string remark, string UserId, string ButtonID);

        [OperationContract]
        bool RejectReviewRequest(string tokenId, string remark, string UserId, string ButtonID);

        [OperationContract]
        TSOXRepairDealDetails[] GetTSOXRepairDealDetails(string MO_ID);

        /// <summary>
        /// Returns only a bool, so the caller learns whether the ID passed the check but not why it
        /// failed.
        /// </summary>
        [OperationContract]
        bool ValidateExecutionID(string ExecutionID);
    }
}
