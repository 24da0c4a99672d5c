/*
 * Declares the WCF service contract for the client-wise portfolio holding service, where each
 * method marked OperationContract becomes a callable operation. Inputs arrive as the listed
 * parameters and results return as data-contract arrays, strings or bools. Only calculateCRR is
 * also bound for web HTTP, taking one JSON request body and answering in JSON. The interface holds
 * no state and sets no call order; an implementing service class supplies the behavior.
 */
using System.ServiceModel;
using System.ServiceModel.Web;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    /// <summary>
    /// With no access modifier the interface is internal. Operation names default to the method
    /// names, and parameter names become message element names, so renaming either changes the
    /// contract that existing clients call.
    /// </summary>
    [ServiceContract]
    interface IClientWiseportfolioHolding
    {
        /// <summary>
        /// Results come back as arrays of data-contract types, which serialize as lists; a null
        /// array and an empty array are distinct on the wire.
        /// </summary>
        [OperationContract]
        DC_GetGraphDataForPortfolioAll[] GetGraphDataForPortfolioAll(string CustID);

        [OperationContract]
        DC_GetGraphDataForPortfolio[] GetGraphDataForPortfolioSPV(string CustID, string Portfolio);

        [OperationContract]
        string GetIframeYesNo();

        [OperationContract]
        DC_BusinessDate[] GetBusinessDateDetails(string entityID);

        [OperationContract]
        Dc_Commondata[] GetSODBatchDetails();

        [OperationContract]
        string GetSODProcessingPWD();

        [OperationContract]
        RepoData[] GetRepoDetails(RepoDataRequest[] RepoDataRequest);

        [OperationContract]
        TempDetails[] Get_RepoTempDetails();

        [OperationContract]
        DC_GetPortfolios[] GetPortfolios(string CustId, string Ccy);

        [OperationContract]
        DC_GetRepodefaultvalues[] Get_RepoDefaultValues();

        [OperationContract]
        string GetSchemeName(string NotemasterID);

        /// <summary>
        /// All four amounts arrive as strings, so parsing, number format and handling of empty
        /// values rest with the implementation, and the verdict is also returned as a string.
        /// </summary>
        [OperationContract]
        string GetNominalAmtvalidation(string minimumnominal, string incrementalnominal, string availablenominal, string actualnominal);

        [OperationContract]
        string Get_minimum_nominal(string nm_id);

        [OperationContract]
        string Getincremental_nominal(string nm_id);

        /// <summary>
        /// Dates are passed as strings rather than DateTime, so the accepted format is set by the
        /// implementation and not by the contract.
        /// </summary>
        [OperationContract]
        DC_FundIPODetails[] Get_FundIPODetails(string fromDate, string ToDate);

        [OperationContract]
        DC_FundIPOSubscriptionDetails[] Get_FundIPOSubscriptionDetails(string NotemasterID, string TranType, string entityID);

        [OperationContract]
        DC_FundIPOOrderDetails[] Get_FundIPOOrderDetails(string NoteMasterID, string EntityID, string Mode, string TranType);

        /// <summary>
        /// The amount and ids here are strings too, and the bool result is the only outcome a
        /// caller sees, with no error code.
        /// </summary>
        [OperationContract]
        bool UpdatefundManualAllocation(string NoteDealID, string AllocatedAmt, string CounterPartyNotedealID);

        [OperationContract]
        DC_FundHouse[] GetFundHouse_AllocBlotter();

        /// <summary>
        /// Operations that take arrays of deal details receive the whole batch in one message, so
        /// the binding's message size limits apply to the batch as a whole.
        /// </summary>
        [OperationContract]
        bool updatefilled_status(DC_DealconfirmationDetails[] objdealdetails, string LoginID);

        [OperationContract]
        DC_FundAllocSubscriptionUnits[] GetFundAllocSubscriptionUnits(string NotemasterID, string EntityID, string TranType);

        [OperationContract]
        DC_Qty[] GetFundAllocClientQty(string NotemasterID, string EntityID, string TranType);

        [OperationContract]
        DC_FundAllocSubdetails[] Get_FundAllocsub_CP_details(string NotemasterID, string EntityID, string TranType);

        [OperationContract]
        bool Get_FIFO_Allocation_Funds(string notemasterID, string loginid, string counterpartynoteDealID);

        [OperationContract]
        bool ApproveAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID);

        [OperationContract]
        bool RejectAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID);

        [OperationContract]
        string Allow_ApproveReject_Allocation(DC_DealconfirmationDetails[] objdealdetails, string loginID, string counterpartynoteDealID);

        [OperationContract]
        DC_Deals[] ValidationPendingRO_ID(DC_DealconfirmationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID);

        [OperationContract]
        bool DB_CustomerDealAndUpdateOrder(DC_DealCreationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID, string Mode, string notemasterID);

        [OperationContract]
        bool ValidationPendingRO_ID_row(string note_deal_id, string LoginID, string notemasterID, string counterpartynoteDealID);

        [OperationContract]
        bool ResetAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID);

        [OperationContract]
        DC_PrivatelistProduct[] GetPrivateListProduct(string I_strListName, string I_strLoginId);

        [OperationContract]
        DC_SwiftSSITagmapping[] GetSwiftSSITagMapping(string BrokerId);

        [OperationContract]
        bool SaveSwiftSSITagmapping(DC_SaveSwiftSSITagMapping[] SaveSwiftSSITagMapping, string Mode);

        [OperationContract]
        bool DeleteSwiftSSITagmapping(string BrokerId, string StrTagValue);

        [OperationContract]
        bool CHKDuplicateSwiftSSITagmapping(string BrokerId, string StrTagValue);

        [OperationContract]
        DC_AllfundsBatchNo[] GetReconTotalBatches(string ReconDate, string custodian, string mode);

        [OperationContract]
        DC_CustodianDetails[] DB_USP_GetCustodian();

        /// <summary>
        /// The document bytes travel inside the message, base64-encoded by the serializer, which
        /// adds about a third to their size; large files are bounded by the binding's message size
        /// limits.
        /// </summary>
        [OperationContract]
        bool SaveCustProposalDocument(byte[] byteData, string Doctype, string Login, string ProposalID, string customerId);

        [OperationContract]
        DC_TemplateList[] GetTemplateList(string riskprofile, string invobjective);

        /// <summary>
        /// WebInvoke sets POST with JSON in and out. With no UriTemplate the address is the
        /// operation name. The Bare body style maps the whole request body to the single CRRRequest
        /// parameter, so adding a second body parameter would require a wrapped style.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   RequestFormat = WebMessageFormat.Json,
                   ResponseFormat = WebMessageFormat.Json,
                   BodyStyle = WebMessageBodyStyle.Bare)]
        CRRResponse calculateCRR(CRRRequest cRRRequest);

        /// <summary>
        /// The cash reconciliation results come back as single strings rather than typed contracts,
        /// so only the implementation defines their layout.
        /// </summary>
        [OperationContract]
        string GetCashReconDetails(string ReconDate, string ReconBatch);

        [OperationContract]
        string GetCashREconClosingBalance(string ReconDate, string ReconBatch);

        [OperationContract]
        string GetCashREconOpeningBalance(string ReconDate, string ReconBatch);

        [OperationContract]
        DC_OpeningBalCcy[] Get_OpeningBalCcy(string ReconDate, string ReconBatch);

        /// <summary>
        /// ProductRef is the only double parameter; the other filters are strings, and
        /// MiscConditions is passed as one string.
        /// </summary>
        [OperationContract]
        DC_ProductEvtmapping[] GetMandatoryDocument(string LoginUser, string Template, string segment, string OrderPlacementMode, string TransactionType, double ProductRef, string MiscConditions);

        [OperationContract]
        DC_uploadedDocDetails[] GetUploadedDocuments(string LoginUser, string Template, string NotemasterID);

        [OperationContract]
        DC_EventMaster[] GetDocumentEvent(string LoginUser);

        [OperationContract]
        DC_CDProdDetails[] GetCDRedempProdDetails(string strNoteMasterId, string strMINo);

        [OperationContract]
        DC_CDDealDetails[] GetCDDealDetails(string strDealID);

        [OperationContract]
        bool CancelOrderCD(string NoteDealID, string Remark);

        [OperationContract]
        bool InsertCustomerHodling(string UserId, string EntityName, string GlobalServerDate);

        [OperationContract]
        DC_FundOrderExpiry[] GetFundExpiryOrders(string EntityID, string TemplateCode);

        [OperationContract]
        bool ExpiredFundOrder(string EntityID, string LoginUser, string TemplateCode, string NoteDealID);

        [OperationContract]
        DC_GenericDataContract[] GetSecuritiesList(string TypeAsset);

        [OperationContract]
        DC_RMUpload[] DB_GetRMDetails(string LoginID, string userprofileCond, string mode);

        /// <summary>
        /// Returns an array of DC_RMuploadresult rather than a single bool, so outcomes can be
        /// reported per uploaded row.
        /// </summary>
        [OperationContract]
        DC_RMuploadresult[] SaveRMUpload(DC_RMUpload[] DC_RMUpload, string loginID);

        [OperationContract]
        DC_TransferOrderDetails[] FillOrderDetails(string notemasterID, string templateCode);

        [OperationContract]
        bool CancelTransferTrade(string TradeId, string Remark, string LoginID);

        [OperationContract]
        bool DeleteDoc_UploadDoc(string NoterefID, string eventcode, string DGI_ID);

        [OperationContract]
        DC_TBillDealDetails[] GetTBillDealDetails(string strDealID);

        [OperationContract]
        bool CancelOrderTBill(string NoteDealID, string Remark);

        /// <summary>
        /// Takes the custodian and all HoldingReconInsertUpdateDTO rows in one call and reports
        /// only a bool.
        /// </summary>
        [OperationContract]
        bool HoldingReconInsertUpdate(string LoginID, string Custodian, HoldingReconInsertUpdateDTO[] HoldingReconDataArray);

    }
}
