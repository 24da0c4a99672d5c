// The completion events of the asynchronous calls of the web reference, as the proxy generator writes them:
// the proxy in this folder raises them, and their types were not in the code.
namespace PelroRio.Services.DCI.WR_DEALENTRY {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void AddWorkingDays_ValueDateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_CheckISCustomerMappedCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_AssetOrderCompletedEventHandler(object sender, DB_GET_AssetOrderCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_Book_NameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_Call_PutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_CommonDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_Deal_DetailsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_DecimalRateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_ExceptionsCompletedEventHandler(object sender, DB_GET_ExceptionsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompletedEventHandler(object sender, DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_RolloverDeal_VerifyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_SpotRateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_ValidatePairOnlineOfflineCompletedEventHandler(object sender, DB_GET_ValidatePairOnlineOfflineCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_ValidateSystemStateCompletedEventHandler(object sender, DB_GET_ValidateSystemStateCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_GET_YearBasisCompletedEventHandler(object sender, DB_GET_YearBasisCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_AssetDetailsCompletedEventHandler(object sender, DB_Get_AssetDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_BidAskRateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_Cust_List_From_RMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_DefaultCustomerRMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_DefaultPersonalSettingsInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_PriceProviderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_RM_List_From_LoginCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DB_Get_ddlAltBasket_PairCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GET_DB_FindDealRootDetailsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetDetailsFromEntityMemberMapCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetEnhancedYieldAndTotalYieldFromPremiumCompletedEventHandler(object sender, GetEnhancedYieldAndTotalYieldFromPremiumCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetEnhancedYieldFromPremiumCompletedEventHandler(object sender, GetEnhancedYieldFromPremiumCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetLatestMultiEntryParentDealNumberCompletedEventHandler(object sender, GetLatestMultiEntryParentDealNumberCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetQuoteValidityPeriodDCDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetVolUpdatedTimeStampCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetWorkingDays_ValueDaysCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_Book_Details_Of_RMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_CustomerBookAndGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_CustomerInfoByIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_CustomerMainRMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_Customer_StaffStatusCompletedEventHandler(object sender, Get_Customer_StaffStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_Customer_Txn_SummaryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_DB_GetRolloverInfoFrom_DealNumberCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_DB_ValuesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_IdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_OptionCut_By_BookCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_ProductDetailsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_RMDetails_ForDefaultingMainRMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_SettlementInstructionsCompletedEventHandler(object sender, Get_SettlementInstructionsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_VolQueryValuesCompletedEventHandler(object sender, Get_VolQueryValuesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Insert_Into_DealLifeCycleCompletedEventHandler(object sender, Insert_Into_DealLifeCycleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BSL_FXDoubleBarrierCompletedEventHandler(object sender, PELRORIO_Barrier_BSL_FXDoubleBarrierCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompletedEventHandler(object sender, PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BSU_FXDoubleBarrierCompletedEventHandler(object sender, PELRORIO_Barrier_BSU_FXDoubleBarrierCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompletedEventHandler(object sender, PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompletedEventHandler(object sender, PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompletedEventHandler(object sender, PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BS_LowerBarrier_DAICompletedEventHandler(object sender, PELRORIO_Barrier_BS_LowerBarrier_DAICompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Barrier_BS_LowerBarrier_DAOCompletedEventHandler(object sender, PELRORIO_Barrier_BS_LowerBarrier_DAOCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_CLSFUN_GetYieldCurveRatesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_Boosted_DCD_BothBarrierCompletedEventHandler(object sender, PELRORIO_Get_Boosted_DCD_BothBarrierCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_Boosted_DCD_FundingPercentageCompletedEventHandler(object sender, PELRORIO_Get_Boosted_DCD_FundingPercentageCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_Boosted_DCD_LowerBarrierCompletedEventHandler(object sender, PELRORIO_Get_Boosted_DCD_LowerBarrierCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_Boosted_DCD_PremiumCompletedEventHandler(object sender, PELRORIO_Get_Boosted_DCD_PremiumCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_Boosted_DCD_UpperBarrierCompletedEventHandler(object sender, PELRORIO_Get_Boosted_DCD_UpperBarrierCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_CalculatedGreeksCompletedEventHandler(object sender, PELRORIO_Get_CalculatedGreeksCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_Prem_VanilaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_Get_Vanilla_BS_StrikeCompletedEventHandler(object sender, PELRORIO_Get_Vanilla_BS_StrikeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_IR_Annualized2CompoundingCompletedEventHandler(object sender, PELRORIO_IR_Annualized2CompoundingCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_Get_MCD_MCCompletedEventHandler(object sender, PelroRio_Get_MCD_MCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_Get_Prem_OptionType_FX_2TCompletedEventHandler(object sender, PelroRio_Get_Prem_OptionType_FX_2TCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompletedEventHandler(object sender, PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompletedEventHandler(object sender, PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void RollOver_Update_ParentDealCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void SaveDealCompletedEventHandler(object sender, SaveDealCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Save_PriceLogCompletedEventHandler(object sender, Save_PriceLogCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void ValidateHegdePairOnlineOfflineCompletedEventHandler(object sender, ValidateHegdePairOnlineOfflineCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DB_GET_AssetOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DB_GET_AssetOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DB_GET_ExceptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DB_GET_ExceptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DB_GET_ValidatePairOnlineOfflineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DB_GET_ValidatePairOnlineOfflineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DB_GET_ValidateSystemStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DB_GET_ValidateSystemStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DB_GET_YearBasisCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DB_GET_YearBasisCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DB_Get_AssetDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DB_Get_AssetDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class GetEnhancedYieldAndTotalYieldFromPremiumCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEnhancedYieldAndTotalYieldFromPremiumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class GetEnhancedYieldFromPremiumCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEnhancedYieldFromPremiumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class GetLatestMultiEntryParentDealNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLatestMultiEntryParentDealNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_Customer_StaffStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_Customer_StaffStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_SettlementInstructionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_SettlementInstructionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_VolQueryValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_VolQueryValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Insert_Into_DealLifeCycleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Insert_Into_DealLifeCycleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BSL_FXDoubleBarrierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BSL_FXDoubleBarrierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BSU_FXDoubleBarrierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BSU_FXDoubleBarrierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BS_LowerBarrier_DAICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BS_LowerBarrier_DAICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Barrier_BS_LowerBarrier_DAOCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Barrier_BS_LowerBarrier_DAOCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Get_Boosted_DCD_BothBarrierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Get_Boosted_DCD_BothBarrierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Get_Boosted_DCD_FundingPercentageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Get_Boosted_DCD_FundingPercentageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Get_Boosted_DCD_LowerBarrierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Get_Boosted_DCD_LowerBarrierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Get_Boosted_DCD_PremiumCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Get_Boosted_DCD_PremiumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Get_Boosted_DCD_UpperBarrierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Get_Boosted_DCD_UpperBarrierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Get_CalculatedGreeksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Get_CalculatedGreeksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_Get_Vanilla_BS_StrikeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_Get_Vanilla_BS_StrikeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_IR_Annualized2CompoundingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_IR_Annualized2CompoundingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PelroRio_Get_MCD_MCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PelroRio_Get_MCD_MCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PelroRio_Get_Prem_OptionType_FX_2TCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PelroRio_Get_Prem_OptionType_FX_2TCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public double Result { get { this.RaiseExceptionIfNecessary(); return ((double)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class SaveDealCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveDealCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Save_PriceLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Save_PriceLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class ValidateHegdePairOnlineOfflineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateHegdePairOnlineOfflineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
}
