namespace PelroRio.Services.DCI.WR_DEALENTRY {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Web_DCD_Deal_EntrySoap", Namespace="http://tempuri.org/")]
    public partial class Web_DCD_Deal_Entry : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback Save_PriceLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_SettlementInstructionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Customer_StaffStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestMultiEntryParentDealNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback Insert_Into_DealLifeCycleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEnhancedYieldAndTotalYieldFromPremiumOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_CustomerInfoByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_DefaultCustomerRMOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_CheckISCustomerMappedOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_OptionCut_By_BookOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_PriceProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_ddlAltBasket_PairOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_RM_List_From_LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_Cust_List_From_RMOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_Book_NameOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_Call_PutOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_DecimalRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_SpotRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_CLSFUN_GetYieldCurveRatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_Prem_VanilaOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_Vanilla_BS_StrikeOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_Boosted_DCD_PremiumOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_Boosted_DCD_LowerBarrierOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_Boosted_DCD_UpperBarrierOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_Boosted_DCD_BothBarrierOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_Boosted_DCD_FundingPercentageOperationCompleted;
        
        private System.Threading.SendOrPostCallback PelroRio_Get_MCD_MCOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_AssetOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_YearBasisOperationCompleted;
        
        private System.Threading.SendOrPostCallback PelroRio_Get_Prem_OptionType_FX_2TOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BSL_FXDoubleBarrierOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BSU_FXDoubleBarrierOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BS_LowerBarrier_DAOOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Barrier_BS_LowerBarrier_DAIOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_IR_Annualized2CompoundingOperationCompleted;
        
        private System.Threading.SendOrPostCallback PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback PelroRio_Vanilla_Get_BS_Strike_Using_IterationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_VolQueryValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEnhancedYieldFromPremiumOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_AssetDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDealOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_Get_CalculatedGreeksOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_ValidatePairOnlineOfflineOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateHegdePairOnlineOfflineOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_ValidateSystemStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_ExceptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_BidAskRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_CommonDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQuoteValidityPeriodDCDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVolUpdatedTimeStampOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_DefaultPersonalSettingsInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailsFromEntityMemberMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_RolloverDeal_VerifyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_Deal_DetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_CustomerMainRMOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_RMDetails_ForDefaultingMainRMOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_IdOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_DB_ValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Book_Details_Of_RMOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_CustomerBookAndGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_DB_GetRolloverInfoFrom_DealNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback GET_DB_FindDealRootDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RollOver_Update_ParentDealOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_ProductDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Customer_Txn_SummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddWorkingDays_ValueDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWorkingDays_ValueDaysOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public Web_DCD_Deal_Entry() {
            this.Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_DEALENTRY_Web_DCD_Deal_Entry;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event Save_PriceLogCompletedEventHandler Save_PriceLogCompleted;
        
        public event Get_SettlementInstructionsCompletedEventHandler Get_SettlementInstructionsCompleted;
        
        public event Get_Customer_StaffStatusCompletedEventHandler Get_Customer_StaffStatusCompleted;
        
        public event GetLatestMultiEntryParentDealNumberCompletedEventHandler GetLatestMultiEntryParentDealNumberCompleted;
        
        public event Insert_Into_DealLifeCycleCompletedEventHandler Insert_Into_DealLifeCycleCompleted;
        
        public event GetEnhancedYieldAndTotalYieldFromPremiumCompletedEventHandler GetEnhancedYieldAndTotalYieldFromPremiumCompleted;
        
        public event Get_CustomerInfoByIDCompletedEventHandler Get_CustomerInfoByIDCompleted;
        
        public event DB_Get_DefaultCustomerRMCompletedEventHandler DB_Get_DefaultCustomerRMCompleted;
        
        public event DB_CheckISCustomerMappedCompletedEventHandler DB_CheckISCustomerMappedCompleted;
        
        public event Get_OptionCut_By_BookCompletedEventHandler Get_OptionCut_By_BookCompleted;
        
        public event DB_Get_PriceProviderCompletedEventHandler DB_Get_PriceProviderCompleted;
        
        public event DB_Get_ddlAltBasket_PairCompletedEventHandler DB_Get_ddlAltBasket_PairCompleted;
        
        public event DB_Get_RM_List_From_LoginCompletedEventHandler DB_Get_RM_List_From_LoginCompleted;
        
        public event DB_Get_Cust_List_From_RMCompletedEventHandler DB_Get_Cust_List_From_RMCompleted;
        
        public event DB_GET_Book_NameCompletedEventHandler DB_GET_Book_NameCompleted;
        
        public event DB_GET_Call_PutCompletedEventHandler DB_GET_Call_PutCompleted;
        
        public event DB_GET_DecimalRateCompletedEventHandler DB_GET_DecimalRateCompleted;
        
        public event DB_GET_SpotRateCompletedEventHandler DB_GET_SpotRateCompleted;
        
        public event PELRORIO_CLSFUN_GetYieldCurveRatesCompletedEventHandler PELRORIO_CLSFUN_GetYieldCurveRatesCompleted;
        
        public event PELRORIO_Get_Prem_VanilaCompletedEventHandler PELRORIO_Get_Prem_VanilaCompleted;
        
        public event PELRORIO_Get_Vanilla_BS_StrikeCompletedEventHandler PELRORIO_Get_Vanilla_BS_StrikeCompleted;
        
        public event PELRORIO_Get_Boosted_DCD_PremiumCompletedEventHandler PELRORIO_Get_Boosted_DCD_PremiumCompleted;
        
        public event PELRORIO_Get_Boosted_DCD_LowerBarrierCompletedEventHandler PELRORIO_Get_Boosted_DCD_LowerBarrierCompleted;
        
        public event PELRORIO_Get_Boosted_DCD_UpperBarrierCompletedEventHandler PELRORIO_Get_Boosted_DCD_UpperBarrierCompleted;
        
        public event PELRORIO_Get_Boosted_DCD_BothBarrierCompletedEventHandler PELRORIO_Get_Boosted_DCD_BothBarrierCompleted;
        
        public event PELRORIO_Get_Boosted_DCD_FundingPercentageCompletedEventHandler PELRORIO_Get_Boosted_DCD_FundingPercentageCompleted;
        
        public event PelroRio_Get_MCD_MCCompletedEventHandler PelroRio_Get_MCD_MCCompleted;
        
        public event DB_GET_AssetOrderCompletedEventHandler DB_GET_AssetOrderCompleted;
        
        public event DB_GET_YearBasisCompletedEventHandler DB_GET_YearBasisCompleted;
        
        public event PelroRio_Get_Prem_OptionType_FX_2TCompletedEventHandler PelroRio_Get_Prem_OptionType_FX_2TCompleted;
        
        public event PELRORIO_Barrier_BSL_FXDoubleBarrierCompletedEventHandler PELRORIO_Barrier_BSL_FXDoubleBarrierCompleted;
        
        public event PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompletedEventHandler PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompleted;
        
        public event PELRORIO_Barrier_BSU_FXDoubleBarrierCompletedEventHandler PELRORIO_Barrier_BSU_FXDoubleBarrierCompleted;
        
        public event PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompletedEventHandler PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompleted;
        
        public event PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompletedEventHandler PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompleted;
        
        public event PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompletedEventHandler PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompleted;
        
        public event PELRORIO_Barrier_BS_LowerBarrier_DAOCompletedEventHandler PELRORIO_Barrier_BS_LowerBarrier_DAOCompleted;
        
        public event PELRORIO_Barrier_BS_LowerBarrier_DAICompletedEventHandler PELRORIO_Barrier_BS_LowerBarrier_DAICompleted;
        
        public event PELRORIO_IR_Annualized2CompoundingCompletedEventHandler PELRORIO_IR_Annualized2CompoundingCompleted;
        
        public event PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompletedEventHandler PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompleted;
        
        public event PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompletedEventHandler PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompleted;
        
        public event Get_VolQueryValuesCompletedEventHandler Get_VolQueryValuesCompleted;
        
        public event GetEnhancedYieldFromPremiumCompletedEventHandler GetEnhancedYieldFromPremiumCompleted;
        
        public event DB_Get_AssetDetailsCompletedEventHandler DB_Get_AssetDetailsCompleted;
        
        public event SaveDealCompletedEventHandler SaveDealCompleted;
        
        public event PELRORIO_Get_CalculatedGreeksCompletedEventHandler PELRORIO_Get_CalculatedGreeksCompleted;
        
        public event DB_GET_ValidatePairOnlineOfflineCompletedEventHandler DB_GET_ValidatePairOnlineOfflineCompleted;
        
        public event ValidateHegdePairOnlineOfflineCompletedEventHandler ValidateHegdePairOnlineOfflineCompleted;
        
        public event DB_GET_ValidateSystemStateCompletedEventHandler DB_GET_ValidateSystemStateCompleted;
        
        public event DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompletedEventHandler DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompleted;
        
        public event DB_GET_ExceptionsCompletedEventHandler DB_GET_ExceptionsCompleted;
        
        public event DB_Get_BidAskRateCompletedEventHandler DB_Get_BidAskRateCompleted;
        
        public event DB_GET_CommonDataCompletedEventHandler DB_GET_CommonDataCompleted;
        
        public event GetQuoteValidityPeriodDCDCompletedEventHandler GetQuoteValidityPeriodDCDCompleted;
        
        public event GetVolUpdatedTimeStampCompletedEventHandler GetVolUpdatedTimeStampCompleted;
        
        public event DB_Get_DefaultPersonalSettingsInfoCompletedEventHandler DB_Get_DefaultPersonalSettingsInfoCompleted;
        
        public event GetDetailsFromEntityMemberMapCompletedEventHandler GetDetailsFromEntityMemberMapCompleted;
        
        public event DB_GET_RolloverDeal_VerifyCompletedEventHandler DB_GET_RolloverDeal_VerifyCompleted;
        
        public event DB_GET_Deal_DetailsCompletedEventHandler DB_GET_Deal_DetailsCompleted;
        
        public event Get_CustomerMainRMCompletedEventHandler Get_CustomerMainRMCompleted;
        
        public event Get_RMDetails_ForDefaultingMainRMCompletedEventHandler Get_RMDetails_ForDefaultingMainRMCompleted;
        
        public event Get_IdCompletedEventHandler Get_IdCompleted;
        
        public event Get_DB_ValuesCompletedEventHandler Get_DB_ValuesCompleted;
        
        public event Get_Book_Details_Of_RMCompletedEventHandler Get_Book_Details_Of_RMCompleted;
        
        public event Get_CustomerBookAndGroupCompletedEventHandler Get_CustomerBookAndGroupCompleted;
        
        public event Get_DB_GetRolloverInfoFrom_DealNumberCompletedEventHandler Get_DB_GetRolloverInfoFrom_DealNumberCompleted;
        
        public event GET_DB_FindDealRootDetailsCompletedEventHandler GET_DB_FindDealRootDetailsCompleted;
        
        public event RollOver_Update_ParentDealCompletedEventHandler RollOver_Update_ParentDealCompleted;
        
        public event Get_ProductDetailsCompletedEventHandler Get_ProductDetailsCompleted;
        
        public event Get_Customer_Txn_SummaryCompletedEventHandler Get_Customer_Txn_SummaryCompleted;
        
        public event AddWorkingDays_ValueDateCompletedEventHandler AddWorkingDays_ValueDateCompleted;
        
        public event GetWorkingDays_ValueDaysCompletedEventHandler GetWorkingDays_ValueDaysCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Save_PriceLog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Save_PriceLog(string strXML, ref long RFQID) {
            object[] results = this.Invoke("Save_PriceLog", new object[] {
                        strXML,
                        RFQID});
            RFQID = ((long)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Save_PriceLogAsync(string strXML, long RFQID) {
            this.Save_PriceLogAsync(strXML, RFQID, null);
        }
        
        public void Save_PriceLogAsync(string strXML, long RFQID, object userState) {
            if ((this.Save_PriceLogOperationCompleted == null)) {
                this.Save_PriceLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSave_PriceLogOperationCompleted);
            }
            this.InvokeAsync("Save_PriceLog", new object[] {
                        strXML,
                        RFQID}, this.Save_PriceLogOperationCompleted, userState);
        }
        
        private void OnSave_PriceLogOperationCompleted(object arg) {
            if ((this.Save_PriceLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Save_PriceLogCompleted(this, new Save_PriceLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_SettlementInstructions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_SettlementInstructions(string CustomerID, string Product, string Currency, string strDefaultCcyForSSIExcludes, ref System.Data.DataTable dtSSI) {
            object[] results = this.Invoke("Get_SettlementInstructions", new object[] {
                        CustomerID,
                        Product,
                        Currency,
                        strDefaultCcyForSSIExcludes,
                        dtSSI});
            dtSSI = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Get_SettlementInstructionsAsync(string CustomerID, string Product, string Currency, string strDefaultCcyForSSIExcludes, System.Data.DataTable dtSSI) {
            this.Get_SettlementInstructionsAsync(CustomerID, Product, Currency, strDefaultCcyForSSIExcludes, dtSSI, null);
        }
        
        public void Get_SettlementInstructionsAsync(string CustomerID, string Product, string Currency, string strDefaultCcyForSSIExcludes, System.Data.DataTable dtSSI, object userState) {
            if ((this.Get_SettlementInstructionsOperationCompleted == null)) {
                this.Get_SettlementInstructionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_SettlementInstructionsOperationCompleted);
            }
            this.InvokeAsync("Get_SettlementInstructions", new object[] {
                        CustomerID,
                        Product,
                        Currency,
                        strDefaultCcyForSSIExcludes,
                        dtSSI}, this.Get_SettlementInstructionsOperationCompleted, userState);
        }
        
        private void OnGet_SettlementInstructionsOperationCompleted(object arg) {
            if ((this.Get_SettlementInstructionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_SettlementInstructionsCompleted(this, new Get_SettlementInstructionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Customer_StaffStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_Customer_StaffStatus(string CustomerID, ref string strStaffStatus) {
            object[] results = this.Invoke("Get_Customer_StaffStatus", new object[] {
                        CustomerID,
                        strStaffStatus});
            strStaffStatus = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Get_Customer_StaffStatusAsync(string CustomerID, string strStaffStatus) {
            this.Get_Customer_StaffStatusAsync(CustomerID, strStaffStatus, null);
        }
        
        public void Get_Customer_StaffStatusAsync(string CustomerID, string strStaffStatus, object userState) {
            if ((this.Get_Customer_StaffStatusOperationCompleted == null)) {
                this.Get_Customer_StaffStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Customer_StaffStatusOperationCompleted);
            }
            this.InvokeAsync("Get_Customer_StaffStatus", new object[] {
                        CustomerID,
                        strStaffStatus}, this.Get_Customer_StaffStatusOperationCompleted, userState);
        }
        
        private void OnGet_Customer_StaffStatusOperationCompleted(object arg) {
            if ((this.Get_Customer_StaffStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_Customer_StaffStatusCompleted(this, new Get_Customer_StaffStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLatestMultiEntryParentDealNumber", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetLatestMultiEntryParentDealNumber(ref long iLatestMENParentDealNo) {
            object[] results = this.Invoke("GetLatestMultiEntryParentDealNumber", new object[] {
                        iLatestMENParentDealNo});
            iLatestMENParentDealNo = ((long)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetLatestMultiEntryParentDealNumberAsync(long iLatestMENParentDealNo) {
            this.GetLatestMultiEntryParentDealNumberAsync(iLatestMENParentDealNo, null);
        }
        
        public void GetLatestMultiEntryParentDealNumberAsync(long iLatestMENParentDealNo, object userState) {
            if ((this.GetLatestMultiEntryParentDealNumberOperationCompleted == null)) {
                this.GetLatestMultiEntryParentDealNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestMultiEntryParentDealNumberOperationCompleted);
            }
            this.InvokeAsync("GetLatestMultiEntryParentDealNumber", new object[] {
                        iLatestMENParentDealNo}, this.GetLatestMultiEntryParentDealNumberOperationCompleted, userState);
        }
        
        private void OnGetLatestMultiEntryParentDealNumberOperationCompleted(object arg) {
            if ((this.GetLatestMultiEntryParentDealNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestMultiEntryParentDealNumberCompleted(this, new GetLatestMultiEntryParentDealNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Insert_Into_DealLifeCycle", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Insert_Into_DealLifeCycle(string RFQ_ID, string User_Id, string Entity_Id, string CustID, string BaseCCY, string notional, string ServerDate, ref string DLCID) {
            object[] results = this.Invoke("Insert_Into_DealLifeCycle", new object[] {
                        RFQ_ID,
                        User_Id,
                        Entity_Id,
                        CustID,
                        BaseCCY,
                        notional,
                        ServerDate,
                        DLCID});
            DLCID = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Insert_Into_DealLifeCycleAsync(string RFQ_ID, string User_Id, string Entity_Id, string CustID, string BaseCCY, string notional, string ServerDate, string DLCID) {
            this.Insert_Into_DealLifeCycleAsync(RFQ_ID, User_Id, Entity_Id, CustID, BaseCCY, notional, ServerDate, DLCID, null);
        }
        
        public void Insert_Into_DealLifeCycleAsync(string RFQ_ID, string User_Id, string Entity_Id, string CustID, string BaseCCY, string notional, string ServerDate, string DLCID, object userState) {
            if ((this.Insert_Into_DealLifeCycleOperationCompleted == null)) {
                this.Insert_Into_DealLifeCycleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsert_Into_DealLifeCycleOperationCompleted);
            }
            this.InvokeAsync("Insert_Into_DealLifeCycle", new object[] {
                        RFQ_ID,
                        User_Id,
                        Entity_Id,
                        CustID,
                        BaseCCY,
                        notional,
                        ServerDate,
                        DLCID}, this.Insert_Into_DealLifeCycleOperationCompleted, userState);
        }
        
        private void OnInsert_Into_DealLifeCycleOperationCompleted(object arg) {
            if ((this.Insert_Into_DealLifeCycleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Insert_Into_DealLifeCycleCompleted(this, new Insert_Into_DealLifeCycleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEnhancedYieldAndTotalYieldFromPremium", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetEnhancedYieldAndTotalYieldFromPremium(double premium, double BoardRate, double T_days, double CcyBasis, double PremiumSpread, double MMSpread, double RMMargin, ref double EnhancedYield, ref double ScaledUpPremium, ref double ScalingFactor, ref double Misc1, ref double Misc2, ref string excludeRMMarginFromInternalCost, ref double TotalYield) {
            object[] results = this.Invoke("GetEnhancedYieldAndTotalYieldFromPremium", new object[] {
                        premium,
                        BoardRate,
                        T_days,
                        CcyBasis,
                        PremiumSpread,
                        MMSpread,
                        RMMargin,
                        EnhancedYield,
                        ScaledUpPremium,
                        ScalingFactor,
                        Misc1,
                        Misc2,
                        excludeRMMarginFromInternalCost,
                        TotalYield});
            EnhancedYield = ((double)(results[1]));
            ScaledUpPremium = ((double)(results[2]));
            ScalingFactor = ((double)(results[3]));
            Misc1 = ((double)(results[4]));
            Misc2 = ((double)(results[5]));
            excludeRMMarginFromInternalCost = ((string)(results[6]));
            TotalYield = ((double)(results[7]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetEnhancedYieldAndTotalYieldFromPremiumAsync(double premium, double BoardRate, double T_days, double CcyBasis, double PremiumSpread, double MMSpread, double RMMargin, double EnhancedYield, double ScaledUpPremium, double ScalingFactor, double Misc1, double Misc2, string excludeRMMarginFromInternalCost, double TotalYield) {
            this.GetEnhancedYieldAndTotalYieldFromPremiumAsync(premium, BoardRate, T_days, CcyBasis, PremiumSpread, MMSpread, RMMargin, EnhancedYield, ScaledUpPremium, ScalingFactor, Misc1, Misc2, excludeRMMarginFromInternalCost, TotalYield, null);
        }
        
        public void GetEnhancedYieldAndTotalYieldFromPremiumAsync(double premium, double BoardRate, double T_days, double CcyBasis, double PremiumSpread, double MMSpread, double RMMargin, double EnhancedYield, double ScaledUpPremium, double ScalingFactor, double Misc1, double Misc2, string excludeRMMarginFromInternalCost, double TotalYield, object userState) {
            if ((this.GetEnhancedYieldAndTotalYieldFromPremiumOperationCompleted == null)) {
                this.GetEnhancedYieldAndTotalYieldFromPremiumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEnhancedYieldAndTotalYieldFromPremiumOperationCompleted);
            }
            this.InvokeAsync("GetEnhancedYieldAndTotalYieldFromPremium", new object[] {
                        premium,
                        BoardRate,
                        T_days,
                        CcyBasis,
                        PremiumSpread,
                        MMSpread,
                        RMMargin,
                        EnhancedYield,
                        ScaledUpPremium,
                        ScalingFactor,
                        Misc1,
                        Misc2,
                        excludeRMMarginFromInternalCost,
                        TotalYield}, this.GetEnhancedYieldAndTotalYieldFromPremiumOperationCompleted, userState);
        }
    }
}
