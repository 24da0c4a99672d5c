namespace DorsaZa.ClientWisePortfolioHoldingsService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ClientWiseportfolioHoldingClient : System.ServiceModel.ClientBase<IClientWiseportfolioHolding>, IClientWiseportfolioHolding {
        
        public DC_GetGraphDataForPortfolioAll[] GetGraphDataForPortfolioAll(string CustID) {
            return base.Channel.GetGraphDataForPortfolioAll(CustID);
        }
        
        public System.Threading.Tasks.Task<DC_GetGraphDataForPortfolioAll[]> GetGraphDataForPortfolioAllAsync(string CustID) {
            return base.Channel.GetGraphDataForPortfolioAllAsync(CustID);
        }
        
        public DC_GetGraphDataForPortfolio[] GetGraphDataForPortfolioSPV(string CustID, string Portfolio) {
            return base.Channel.GetGraphDataForPortfolioSPV(CustID, Portfolio);
        }
        
        public System.Threading.Tasks.Task<DC_GetGraphDataForPortfolio[]> GetGraphDataForPortfolioSPVAsync(string CustID, string Portfolio) {
            return base.Channel.GetGraphDataForPortfolioSPVAsync(CustID, Portfolio);
        }
        
        public string GetIframeYesNo() {
            return base.Channel.GetIframeYesNo();
        }
        
        public System.Threading.Tasks.Task<string> GetIframeYesNoAsync() {
            return base.Channel.GetIframeYesNoAsync();
        }
        
        public DC_BusinessDate[] GetBusinessDateDetails(string entityID) {
            return base.Channel.GetBusinessDateDetails(entityID);
        }
        
        public System.Threading.Tasks.Task<DC_BusinessDate[]> GetBusinessDateDetailsAsync(string entityID) {
            return base.Channel.GetBusinessDateDetailsAsync(entityID);
        }
        
        public Dc_Commondata[] GetSODBatchDetails() {
            return base.Channel.GetSODBatchDetails();
        }
        
        public System.Threading.Tasks.Task<Dc_Commondata[]> GetSODBatchDetailsAsync() {
            return base.Channel.GetSODBatchDetailsAsync();
        }
        
        public string GetSODProcessingPWD() {
            return base.Channel.GetSODProcessingPWD();
        }
        
        public System.Threading.Tasks.Task<string> GetSODProcessingPWDAsync() {
            return base.Channel.GetSODProcessingPWDAsync();
        }
        
        public RepoData[] GetRepoDetails(RepoDataRequest[] RepoDataRequest) {
            return base.Channel.GetRepoDetails(RepoDataRequest);
        }
        
        public System.Threading.Tasks.Task<RepoData[]> GetRepoDetailsAsync(RepoDataRequest[] RepoDataRequest) {
            return base.Channel.GetRepoDetailsAsync(RepoDataRequest);
        }
        
        public TempDetails[] Get_RepoTempDetails() {
            return base.Channel.Get_RepoTempDetails();
        }
        
        public System.Threading.Tasks.Task<TempDetails[]> Get_RepoTempDetailsAsync() {
            return base.Channel.Get_RepoTempDetailsAsync();
        }
        
        public DC_GetPortfolios[] GetPortfolios(string CustId, string Ccy) {
            return base.Channel.GetPortfolios(CustId, Ccy);
        }
        
        public System.Threading.Tasks.Task<DC_GetPortfolios[]> GetPortfoliosAsync(string CustId, string Ccy) {
            return base.Channel.GetPortfoliosAsync(CustId, Ccy);
        }
        
        public DC_GetRepodefaultvalues[] Get_RepoDefaultValues() {
            return base.Channel.Get_RepoDefaultValues();
        }
        
        public System.Threading.Tasks.Task<DC_GetRepodefaultvalues[]> Get_RepoDefaultValuesAsync() {
            return base.Channel.Get_RepoDefaultValuesAsync();
        }
        
        public string GetSchemeName(string NotemasterID) {
            return base.Channel.GetSchemeName(NotemasterID);
        }
        
        public System.Threading.Tasks.Task<string> GetSchemeNameAsync(string NotemasterID) {
            return base.Channel.GetSchemeNameAsync(NotemasterID);
        }
        
        public string GetNominalAmtvalidation(string minimumnominal, string incrementalnominal, string availablenominal, string actualnominal) {
            return base.Channel.GetNominalAmtvalidation(minimumnominal, incrementalnominal, availablenominal, actualnominal);
        }
        
        public System.Threading.Tasks.Task<string> GetNominalAmtvalidationAsync(string minimumnominal, string incrementalnominal, string availablenominal, string actualnominal) {
            return base.Channel.GetNominalAmtvalidationAsync(minimumnominal, incrementalnominal, availablenominal, actualnominal);
        }
        
        public string Get_minimum_nominal(string nm_id) {
            return base.Channel.Get_minimum_nominal(nm_id);
        }
        
        public System.Threading.Tasks.Task<string> Get_minimum_nominalAsync(string nm_id) {
            return base.Channel.Get_minimum_nominalAsync(nm_id);
        }
        
        public string Getincremental_nominal(string nm_id) {
            return base.Channel.Getincremental_nominal(nm_id);
        }
        
        public System.Threading.Tasks.Task<string> Getincremental_nominalAsync(string nm_id) {
            return base.Channel.Getincremental_nominalAsync(nm_id);
        }
        
        public DC_FundIPODetails[] Get_FundIPODetails(string fromDate, string ToDate) {
            return base.Channel.Get_FundIPODetails(fromDate, ToDate);
        }
        
        public System.Threading.Tasks.Task<DC_FundIPODetails[]> Get_FundIPODetailsAsync(string fromDate, string ToDate) {
            return base.Channel.Get_FundIPODetailsAsync(fromDate, ToDate);
        }
        
        public DC_FundIPOSubscriptionDetails[] Get_FundIPOSubscriptionDetails(string NotemasterID, string TranType, string entityID) {
            return base.Channel.Get_FundIPOSubscriptionDetails(NotemasterID, TranType, entityID);
        }
        
        public System.Threading.Tasks.Task<DC_FundIPOSubscriptionDetails[]> Get_FundIPOSubscriptionDetailsAsync(string NotemasterID, string TranType, string entityID) {
            return base.Channel.Get_FundIPOSubscriptionDetailsAsync(NotemasterID, TranType, entityID);
        }
        
        public DC_FundIPOOrderDetails[] Get_FundIPOOrderDetails(string NoteMasterID, string EntityID, string Mode, string TranType) {
            return base.Channel.Get_FundIPOOrderDetails(NoteMasterID, EntityID, Mode, TranType);
        }
        
        public System.Threading.Tasks.Task<DC_FundIPOOrderDetails[]> Get_FundIPOOrderDetailsAsync(string NoteMasterID, string EntityID, string Mode, string TranType) {
            return base.Channel.Get_FundIPOOrderDetailsAsync(NoteMasterID, EntityID, Mode, TranType);
        }
        
        public bool UpdatefundManualAllocation(string NoteDealID, string AllocatedAmt, string CounterPartyNotedealID) {
            return base.Channel.UpdatefundManualAllocation(NoteDealID, AllocatedAmt, CounterPartyNotedealID);
        }
        
        public System.Threading.Tasks.Task<bool> UpdatefundManualAllocationAsync(string NoteDealID, string AllocatedAmt, string CounterPartyNotedealID) {
            return base.Channel.UpdatefundManualAllocationAsync(NoteDealID, AllocatedAmt, CounterPartyNotedealID);
        }
        
        public DC_FundHouse[] GetFundHouse_AllocBlotter() {
            return base.Channel.GetFundHouse_AllocBlotter();
        }
        
        public System.Threading.Tasks.Task<DC_FundHouse[]> GetFundHouse_AllocBlotterAsync() {
            return base.Channel.GetFundHouse_AllocBlotterAsync();
        }
        
        public bool updatefilled_status(DC_DealconfirmationDetails[] objdealdetails, string LoginID) {
            return base.Channel.updatefilled_status(objdealdetails, LoginID);
        }
        
        public System.Threading.Tasks.Task<bool> updatefilled_statusAsync(DC_DealconfirmationDetails[] objdealdetails, string LoginID) {
            return base.Channel.updatefilled_statusAsync(objdealdetails, LoginID);
        }
        
        public DC_FundAllocSubscriptionUnits[] GetFundAllocSubscriptionUnits(string NotemasterID, string EntityID, string TranType) {
            return base.Channel.GetFundAllocSubscriptionUnits(NotemasterID, EntityID, TranType);
        }
        
        public System.Threading.Tasks.Task<DC_FundAllocSubscriptionUnits[]> GetFundAllocSubscriptionUnitsAsync(string NotemasterID, string EntityID, string TranType) {
            return base.Channel.GetFundAllocSubscriptionUnitsAsync(NotemasterID, EntityID, TranType);
        }
        
        public DC_Qty[] GetFundAllocClientQty(string NotemasterID, string EntityID, string TranType) {
            return base.Channel.GetFundAllocClientQty(NotemasterID, EntityID, TranType);
        }
        
        public System.Threading.Tasks.Task<DC_Qty[]> GetFundAllocClientQtyAsync(string NotemasterID, string EntityID, string TranType) {
            return base.Channel.GetFundAllocClientQtyAsync(NotemasterID, EntityID, TranType);
        }
        
        public DC_FundAllocSubdetails[] Get_FundAllocsub_CP_details(string NotemasterID, string EntityID, string TranType) {
            return base.Channel.Get_FundAllocsub_CP_details(NotemasterID, EntityID, TranType);
        }
        
        public System.Threading.Tasks.Task<DC_FundAllocSubdetails[]> Get_FundAllocsub_CP_detailsAsync(string NotemasterID, string EntityID, string TranType) {
            return base.Channel.Get_FundAllocsub_CP_detailsAsync(NotemasterID, EntityID, TranType);
        }
        
        public bool Get_FIFO_Allocation_Funds(string notemasterID, string loginid, string counterpartynoteDealID) {
            return base.Channel.Get_FIFO_Allocation_Funds(notemasterID, loginid, counterpartynoteDealID);
        }
        
        public System.Threading.Tasks.Task<bool> Get_FIFO_Allocation_FundsAsync(string notemasterID, string loginid, string counterpartynoteDealID) {
            return base.Channel.Get_FIFO_Allocation_FundsAsync(notemasterID, loginid, counterpartynoteDealID);
        }
        
        public bool ApproveAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.ApproveAllocation(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public System.Threading.Tasks.Task<bool> ApproveAllocationAsync(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.ApproveAllocationAsync(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public bool RejectAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.RejectAllocation(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public System.Threading.Tasks.Task<bool> RejectAllocationAsync(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.RejectAllocationAsync(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public string Allow_ApproveReject_Allocation(DC_DealconfirmationDetails[] objdealdetails, string loginID, string counterpartynoteDealID) {
            return base.Channel.Allow_ApproveReject_Allocation(objdealdetails, loginID, counterpartynoteDealID);
        }
        
        public System.Threading.Tasks.Task<string> Allow_ApproveReject_AllocationAsync(DC_DealconfirmationDetails[] objdealdetails, string loginID, string counterpartynoteDealID) {
            return base.Channel.Allow_ApproveReject_AllocationAsync(objdealdetails, loginID, counterpartynoteDealID);
        }
        
        public DC_Deals[] ValidationPendingRO_ID(DC_DealconfirmationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID) {
            return base.Channel.ValidationPendingRO_ID(objdealdetails, LoginID, counterpartynoteDealID);
        }
        
        public System.Threading.Tasks.Task<DC_Deals[]> ValidationPendingRO_IDAsync(DC_DealconfirmationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID) {
            return base.Channel.ValidationPendingRO_IDAsync(objdealdetails, LoginID, counterpartynoteDealID);
        }
        
        public bool DB_CustomerDealAndUpdateOrder(DC_DealCreationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID, string Mode, string notemasterID) {
            return base.Channel.DB_CustomerDealAndUpdateOrder(objdealdetails, LoginID, counterpartynoteDealID, Mode, notemasterID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_CustomerDealAndUpdateOrderAsync(DC_DealCreationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID, string Mode, string notemasterID) {
            return base.Channel.DB_CustomerDealAndUpdateOrderAsync(objdealdetails, LoginID, counterpartynoteDealID, Mode, notemasterID);
        }
        
        public bool ValidationPendingRO_ID_row(string note_deal_id, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.ValidationPendingRO_ID_row(note_deal_id, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public System.Threading.Tasks.Task<bool> ValidationPendingRO_ID_rowAsync(string note_deal_id, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.ValidationPendingRO_ID_rowAsync(note_deal_id, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public bool ResetAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.ResetAllocation(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public System.Threading.Tasks.Task<bool> ResetAllocationAsync(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID) {
            return base.Channel.ResetAllocationAsync(objdealdetails, entityID, LoginID, notemasterID, counterpartynoteDealID);
        }
        
        public DC_PrivatelistProduct[] GetPrivateListProduct(string I_strListName, string I_strLoginId) {
            return base.Channel.GetPrivateListProduct(I_strListName, I_strLoginId);
        }
        
        public System.Threading.Tasks.Task<DC_PrivatelistProduct[]> GetPrivateListProductAsync(string I_strListName, string I_strLoginId) {
            return base.Channel.GetPrivateListProductAsync(I_strListName, I_strLoginId);
        }
        
        public DC_SwiftSSITagmapping[] GetSwiftSSITagMapping(string BrokerId) {
            return base.Channel.GetSwiftSSITagMapping(BrokerId);
        }
        
        public System.Threading.Tasks.Task<DC_SwiftSSITagmapping[]> GetSwiftSSITagMappingAsync(string BrokerId) {
            return base.Channel.GetSwiftSSITagMappingAsync(BrokerId);
        }
        
        public bool SaveSwiftSSITagmapping(DC_SaveSwiftSSITagMapping[] SaveSwiftSSITagMapping1, string Mode) {
            return base.Channel.SaveSwiftSSITagmapping(SaveSwiftSSITagMapping1, Mode);
        }
        
        public System.Threading.Tasks.Task<bool> SaveSwiftSSITagmappingAsync(DC_SaveSwiftSSITagMapping[] SaveSwiftSSITagMapping, string Mode) {
            return base.Channel.SaveSwiftSSITagmappingAsync(SaveSwiftSSITagMapping, Mode);
        }
        
        public bool DeleteSwiftSSITagmapping(string BrokerId, string StrTagValue) {
            return base.Channel.DeleteSwiftSSITagmapping(BrokerId, StrTagValue);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteSwiftSSITagmappingAsync(string BrokerId, string StrTagValue) {
            return base.Channel.DeleteSwiftSSITagmappingAsync(BrokerId, StrTagValue);
        }
        
        public bool CHKDuplicateSwiftSSITagmapping(string BrokerId, string StrTagValue) {
            return base.Channel.CHKDuplicateSwiftSSITagmapping(BrokerId, StrTagValue);
        }
        
        public System.Threading.Tasks.Task<bool> CHKDuplicateSwiftSSITagmappingAsync(string BrokerId, string StrTagValue) {
            return base.Channel.CHKDuplicateSwiftSSITagmappingAsync(BrokerId, StrTagValue);
        }
        
        public DC_AllfundsBatchNo[] GetReconTotalBatches(string ReconDate, string custodian, string mode) {
            return base.Channel.GetReconTotalBatches(ReconDate, custodian, mode);
        }
        
        public System.Threading.Tasks.Task<DC_AllfundsBatchNo[]> GetReconTotalBatchesAsync(string ReconDate, string custodian, string mode) {
            return base.Channel.GetReconTotalBatchesAsync(ReconDate, custodian, mode);
        }
        
        public DC_CustodianDetails[] DB_USP_GetCustodian() {
            return base.Channel.DB_USP_GetCustodian();
        }
        
        public System.Threading.Tasks.Task<DC_CustodianDetails[]> DB_USP_GetCustodianAsync() {
            return base.Channel.DB_USP_GetCustodianAsync();
        }
        
        public bool SaveCustProposalDocument(byte[] byteData, string Doctype, string Login, string ProposalID, string customerId) {
            return base.Channel.SaveCustProposalDocument(byteData, Doctype, Login, ProposalID, customerId);
        }
        
        public System.Threading.Tasks.Task<bool> SaveCustProposalDocumentAsync(byte[] byteData, string Doctype, string Login, string ProposalID, string customerId) {
            return base.Channel.SaveCustProposalDocumentAsync(byteData, Doctype, Login, ProposalID, customerId);
        }
        
        public DC_TemplateList[] GetTemplateList(string riskprofile, string invobjective) {
            return base.Channel.GetTemplateList(riskprofile, invobjective);
        }
        
        public System.Threading.Tasks.Task<DC_TemplateList[]> GetTemplateListAsync(string riskprofile, string invobjective) {
            return base.Channel.GetTemplateListAsync(riskprofile, invobjective);
        }
        
        public CRRResponse calculateCRR(CRRRequest cRRRequest) {
            return base.Channel.calculateCRR(cRRRequest);
        }
        
        public System.Threading.Tasks.Task<CRRResponse> calculateCRRAsync(CRRRequest cRRRequest) {
            return base.Channel.calculateCRRAsync(cRRRequest);
        }
        
        public string GetCashReconDetails(string ReconDate, string ReconBatch) {
            return base.Channel.GetCashReconDetails(ReconDate, ReconBatch);
        }
        
        public System.Threading.Tasks.Task<string> GetCashReconDetailsAsync(string ReconDate, string ReconBatch) {
            return base.Channel.GetCashReconDetailsAsync(ReconDate, ReconBatch);
        }
        
        public string GetCashREconClosingBalance(string ReconDate, string ReconBatch) {
            return base.Channel.GetCashREconClosingBalance(ReconDate, ReconBatch);
        }
        
        public System.Threading.Tasks.Task<string> GetCashREconClosingBalanceAsync(string ReconDate, string ReconBatch) {
            return base.Channel.GetCashREconClosingBalanceAsync(ReconDate, ReconBatch);
        }
        
        public string GetCashREconOpeningBalance(string ReconDate, string ReconBatch) {
            return base.Channel.GetCashREconOpeningBalance(ReconDate, ReconBatch);
        }
        
        public System.Threading.Tasks.Task<string> GetCashREconOpeningBalanceAsync(string ReconDate, string ReconBatch) {
            return base.Channel.GetCashREconOpeningBalanceAsync(ReconDate, ReconBatch);
        }
        
        public DC_OpeningBalCcy[] Get_OpeningBalCcy(string ReconDate, string ReconBatch) {
            return base.Channel.Get_OpeningBalCcy(ReconDate, ReconBatch);
        }
        
        public System.Threading.Tasks.Task<DC_OpeningBalCcy[]> Get_OpeningBalCcyAsync(string ReconDate, string ReconBatch) {
            return base.Channel.Get_OpeningBalCcyAsync(ReconDate, ReconBatch);
        }
        
        public DC_ProductEvtmapping[] GetMandatoryDocument(string LoginUser, string Template, string segment, string OrderPlacementMode, string TransactionType, double ProductRef, string MiscConditions) {
            return base.Channel.GetMandatoryDocument(LoginUser, Template, segment, OrderPlacementMode, TransactionType, ProductRef, MiscConditions);
        }
        
        public System.Threading.Tasks.Task<DC_ProductEvtmapping[]> GetMandatoryDocumentAsync(string LoginUser, string Template, string segment, string OrderPlacementMode, string TransactionType, double ProductRef, string MiscConditions) {
            return base.Channel.GetMandatoryDocumentAsync(LoginUser, Template, segment, OrderPlacementMode, TransactionType, ProductRef, MiscConditions);
        }
        
        public DC_uploadedDocDetails[] GetUploadedDocuments(string LoginUser, string Template, string NotemasterID) {
            return base.Channel.GetUploadedDocuments(LoginUser, Template, NotemasterID);
        }
        
        public System.Threading.Tasks.Task<DC_uploadedDocDetails[]> GetUploadedDocumentsAsync(string LoginUser, string Template, string NotemasterID) {
            return base.Channel.GetUploadedDocumentsAsync(LoginUser, Template, NotemasterID);
        }
        
        public DC_EventMaster[] GetDocumentEvent(string LoginUser) {
            return base.Channel.GetDocumentEvent(LoginUser);
        }
        
        public System.Threading.Tasks.Task<DC_EventMaster[]> GetDocumentEventAsync(string LoginUser) {
            return base.Channel.GetDocumentEventAsync(LoginUser);
        }
        
        public DC_CDProdDetails[] GetCDRedempProdDetails(string strNoteMasterId, string strMINo) {
            return base.Channel.GetCDRedempProdDetails(strNoteMasterId, strMINo);
        }
        
        public System.Threading.Tasks.Task<DC_CDProdDetails[]> GetCDRedempProdDetailsAsync(string strNoteMasterId, string strMINo) {
            return base.Channel.GetCDRedempProdDetailsAsync(strNoteMasterId, strMINo);
        }
        
        public DC_CDDealDetails[] GetCDDealDetails(string strDealID) {
            return base.Channel.GetCDDealDetails(strDealID);
        }
        
        public System.Threading.Tasks.Task<DC_CDDealDetails[]> GetCDDealDetailsAsync(string strDealID) {
            return base.Channel.GetCDDealDetailsAsync(strDealID);
        }
        
        public bool CancelOrderCD(string NoteDealID, string Remark) {
            return base.Channel.CancelOrderCD(NoteDealID, Remark);
        }
        
        public System.Threading.Tasks.Task<bool> CancelOrderCDAsync(string NoteDealID, string Remark) {
            return base.Channel.CancelOrderCDAsync(NoteDealID, Remark);
        }
        
        public bool InsertCustomerHodling(string UserId, string EntityName, string GlobalServerDate) {
            return base.Channel.InsertCustomerHodling(UserId, EntityName, GlobalServerDate);
        }
        
        public System.Threading.Tasks.Task<bool> InsertCustomerHodlingAsync(string UserId, string EntityName, string GlobalServerDate) {
            return base.Channel.InsertCustomerHodlingAsync(UserId, EntityName, GlobalServerDate);
        }
        
        public DC_FundOrderExpiry[] GetFundExpiryOrders(string EntityID, string TemplateCode) {
            return base.Channel.GetFundExpiryOrders(EntityID, TemplateCode);
        }
        
        public System.Threading.Tasks.Task<DC_FundOrderExpiry[]> GetFundExpiryOrdersAsync(string EntityID, string TemplateCode) {
            return base.Channel.GetFundExpiryOrdersAsync(EntityID, TemplateCode);
        }
        
        public bool ExpiredFundOrder(string EntityID, string LoginUser, string TemplateCode, string NoteDealID) {
            return base.Channel.ExpiredFundOrder(EntityID, LoginUser, TemplateCode, NoteDealID);
        }
        
        public System.Threading.Tasks.Task<bool> ExpiredFundOrderAsync(string EntityID, string LoginUser, string TemplateCode, string NoteDealID) {
            return base.Channel.ExpiredFundOrderAsync(EntityID, LoginUser, TemplateCode, NoteDealID);
        }
        
        public DC_GenericDataContract[] GetSecuritiesList(string TypeAsset) {
            return base.Channel.GetSecuritiesList(TypeAsset);
        }
        
        public System.Threading.Tasks.Task<DC_GenericDataContract[]> GetSecuritiesListAsync(string TypeAsset) {
            return base.Channel.GetSecuritiesListAsync(TypeAsset);
        }
        
        public DC_RMUpload[] DB_GetRMDetails(string LoginID, string userprofileCond, string mode) {
            return base.Channel.DB_GetRMDetails(LoginID, userprofileCond, mode);
        }
        
        public System.Threading.Tasks.Task<DC_RMUpload[]> DB_GetRMDetailsAsync(string LoginID, string userprofileCond, string mode) {
            return base.Channel.DB_GetRMDetailsAsync(LoginID, userprofileCond, mode);
        }
        
        public DC_RMuploadresult[] SaveRMUpload(DC_RMUpload[] DC_RMUpload, string loginID) {
            return base.Channel.SaveRMUpload(DC_RMUpload, loginID);
        }
        
        public System.Threading.Tasks.Task<DC_RMuploadresult[]> SaveRMUploadAsync(DC_RMUpload[] DC_RMUpload, string loginID) {
            return base.Channel.SaveRMUploadAsync(DC_RMUpload, loginID);
        }
        
        public DC_TransferOrderDetails[] FillOrderDetails(string notemasterID, string templateCode) {
            return base.Channel.FillOrderDetails(notemasterID, templateCode);
        }
        
        public System.Threading.Tasks.Task<DC_TransferOrderDetails[]> FillOrderDetailsAsync(string notemasterID, string templateCode) {
            return base.Channel.FillOrderDetailsAsync(notemasterID, templateCode);
        }
        
        public bool CancelTransferTrade(string TradeId, string Remark, string LoginID) {
            return base.Channel.CancelTransferTrade(TradeId, Remark, LoginID);
        }
        
        public System.Threading.Tasks.Task<bool> CancelTransferTradeAsync(string TradeId, string Remark, string LoginID) {
            return base.Channel.CancelTransferTradeAsync(TradeId, Remark, LoginID);
        }
        
        public bool DeleteDoc_UploadDoc(string NoterefID, string eventcode, string DGI_ID) {
            return base.Channel.DeleteDoc_UploadDoc(NoterefID, eventcode, DGI_ID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteDoc_UploadDocAsync(string NoterefID, string eventcode, string DGI_ID) {
            return base.Channel.DeleteDoc_UploadDocAsync(NoterefID, eventcode, DGI_ID);
        }
        
        public DC_TBillDealDetails[] GetTBillDealDetails(string strDealID) {
            return base.Channel.GetTBillDealDetails(strDealID);
        }
        
        public System.Threading.Tasks.Task<DC_TBillDealDetails[]> GetTBillDealDetailsAsync(string strDealID) {
            return base.Channel.GetTBillDealDetailsAsync(strDealID);
        }
        
        public bool CancelOrderTBill(string NoteDealID, string Remark) {
            return base.Channel.CancelOrderTBill(NoteDealID, Remark);
        }
        
        public System.Threading.Tasks.Task<bool> CancelOrderTBillAsync(string NoteDealID, string Remark) {
            return base.Channel.CancelOrderTBillAsync(NoteDealID, Remark);
        }
        
        public bool HoldingReconInsertUpdate(string LoginID, string Custodian, HoldingReconInsertUpdateDTO[] HoldingReconDataArray) {
            return base.Channel.HoldingReconInsertUpdate(LoginID, Custodian, HoldingReconDataArray);
        }
        
        public System.Threading.Tasks.Task<bool> HoldingReconInsertUpdateAsync(string LoginID, string Custodian, HoldingReconInsertUpdateDTO[] HoldingReconDataArray) {
            return base.Channel.HoldingReconInsertUpdateAsync(LoginID, Custodian, HoldingReconDataArray);
        }
    }
}
