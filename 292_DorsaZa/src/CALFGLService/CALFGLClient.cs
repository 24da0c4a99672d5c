namespace DorsaZa.CALFGLService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CALFGLClient : System.ServiceModel.ClientBase<DorsaZa.CALFGLService.ICALFGL>, DorsaZa.CALFGLService.ICALFGL {
        
        public Get_NoteDealsDetails[] DB_Get_NoteDealDetails() {
            return base.Channel.DB_Get_NoteDealDetails();
        }
        
        public System.Threading.Tasks.Task<Get_NoteDealsDetails[]> DB_Get_NoteDealDetailsAsync() {
            return base.Channel.DB_Get_NoteDealDetailsAsync();
        }
        
        public Get_NoteDeals_CRPACT_Details[] DB_Get_Note_Master_CRPACT_Details() {
            return base.Channel.DB_Get_Note_Master_CRPACT_Details();
        }
        
        public System.Threading.Tasks.Task<Get_NoteDeals_CRPACT_Details[]> DB_Get_Note_Master_CRPACT_DetailsAsync() {
            return base.Channel.DB_Get_Note_Master_CRPACT_DetailsAsync();
        }
        
        public Get_Rule_Output_Records[] DB_Get_Rule_Output_Records() {
            return base.Channel.DB_Get_Rule_Output_Records();
        }
        
        public System.Threading.Tasks.Task<Get_Rule_Output_Records[]> DB_Get_Rule_Output_RecordsAsync() {
            return base.Channel.DB_Get_Rule_Output_RecordsAsync();
        }
        
        public bool Update_NoteMaster_CRPACT_Records(long sNMId) {
            return base.Channel.Update_NoteMaster_CRPACT_Records(sNMId);
        }
        
        public System.Threading.Tasks.Task<bool> Update_NoteMaster_CRPACT_RecordsAsync(long sNMId) {
            return base.Channel.Update_NoteMaster_CRPACT_RecordsAsync(sNMId);
        }
        
        public bool Update_Rule_Output_Records(string sNMId, string strBusinessDate, string UserID) {
            return base.Channel.Update_Rule_Output_Records(sNMId, strBusinessDate, UserID);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Rule_Output_RecordsAsync(string sNMId, string strBusinessDate, string UserID) {
            return base.Channel.Update_Rule_Output_RecordsAsync(sNMId, strBusinessDate, UserID);
        }
        
        public Get_ProductID[] DB_Get_Product_Id(string sNoteMasterId) {
            return base.Channel.DB_Get_Product_Id(sNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<Get_ProductID[]> DB_Get_Product_IdAsync(string sNoteMasterId) {
            return base.Channel.DB_Get_Product_IdAsync(sNoteMasterId);
        }
        
        public SP_Check_NoteDetails[] DB_Check_NoteDealDetails() {
            return base.Channel.DB_Check_NoteDealDetails();
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Check_NoteDealDetailsAsync() {
            return base.Channel.DB_Check_NoteDealDetailsAsync();
        }
        
        public SP_Check_NoteDetails[] DB_Check_NoteDealDetailsSP() {
            return base.Channel.DB_Check_NoteDealDetailsSP();
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Check_NoteDealDetailsSPAsync() {
            return base.Channel.DB_Check_NoteDealDetailsSPAsync();
        }
        
        public Get_RO_Unverified[] DB_Get_Rule_Output_Unverified_Records() {
            return base.Channel.DB_Get_Rule_Output_Unverified_Records();
        }
        
        public System.Threading.Tasks.Task<Get_RO_Unverified[]> DB_Get_Rule_Output_Unverified_RecordsAsync() {
            return base.Channel.DB_Get_Rule_Output_Unverified_RecordsAsync();
        }
        
        public bool DB_UpdateCustomerCash(SP_Check_NoteDetails[] arrData, string UserID, string str_Case, string strApp, int Cnt) {
            return base.Channel.DB_UpdateCustomerCash(arrData, UserID, str_Case, strApp, Cnt);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UpdateCustomerCashAsync(SP_Check_NoteDetails[] arrData, string UserID, string str_Case, string strApp, int Cnt) {
            return base.Channel.DB_UpdateCustomerCashAsync(arrData, UserID, str_Case, strApp, Cnt);
        }
        
        public bool DB_UpdateCustomerStock(SP_Check_NoteDetails[] arrData, string UserID, string strApp, int cnt) {
            return base.Channel.DB_UpdateCustomerStock(arrData, UserID, strApp, cnt);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UpdateCustomerStockAsync(SP_Check_NoteDetails[] arrData, string UserID, string strApp, int cnt) {
            return base.Channel.DB_UpdateCustomerStockAsync(arrData, UserID, strApp, cnt);
        }
        
        public bool DB_Update_ND_Pair_Flag(string _Pos, string _sNoteDealId, string strApp) {
            return base.Channel.DB_Update_ND_Pair_Flag(_Pos, _sNoteDealId, strApp);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_ND_Pair_FlagAsync(string _Pos, string _sNoteDealId, string strApp) {
            return base.Channel.DB_Update_ND_Pair_FlagAsync(_Pos, _sNoteDealId, strApp);
        }
        
        public bool DB_UpdateCustomerCash_Unverified(Get_RO_Unverified[] arrData, string UserID, string strApp, int cnt) {
            return base.Channel.DB_UpdateCustomerCash_Unverified(arrData, UserID, strApp, cnt);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UpdateCustomerCash_UnverifiedAsync(Get_RO_Unverified[] arrData, string UserID, string strApp, int cnt) {
            return base.Channel.DB_UpdateCustomerCash_UnverifiedAsync(arrData, UserID, strApp, cnt);
        }
        
        public bool DB_UpdateCustomerStock_CorpAction(Get_RO_Unverified[] arrData, string UserID, int Cnt) {
            return base.Channel.DB_UpdateCustomerStock_CorpAction(arrData, UserID, Cnt);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UpdateCustomerStock_CorpActionAsync(Get_RO_Unverified[] arrData, string UserID, int Cnt) {
            return base.Channel.DB_UpdateCustomerStock_CorpActionAsync(arrData, UserID, Cnt);
        }
        
        public bool DB_Update_Verified_Flag(string _sRHId) {
            return base.Channel.DB_Update_Verified_Flag(_sRHId);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Verified_FlagAsync(string _sRHId) {
            return base.Channel.DB_Update_Verified_FlagAsync(_sRHId);
        }
        
        public bool DB_UnLock_CALFGL(long I_strObjectId, string I_strObjectType, string I_strUser, string O_strLockedBy, string O_strLockedAt) {
            return base.Channel.DB_UnLock_CALFGL(I_strObjectId, I_strObjectType, I_strUser, O_strLockedBy, O_strLockedAt);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UnLock_CALFGLAsync(long I_strObjectId, string I_strObjectType, string I_strUser, string O_strLockedBy, string O_strLockedAt) {
            return base.Channel.DB_UnLock_CALFGLAsync(I_strObjectId, I_strObjectType, I_strUser, O_strLockedBy, O_strLockedAt);
        }
        
        public SP_Check_NoteDetails[] DB_Get_Settlement_Type_Cash(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_Cash(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Get_Settlement_Type_CashAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_CashAsync(strNextTransactionDate);
        }
        
        public bool DB_Update_Settlement_Flag_Cash(string _sNoteDealId) {
            return base.Channel.DB_Update_Settlement_Flag_Cash(_sNoteDealId);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Settlement_Flag_CashAsync(string _sNoteDealId) {
            return base.Channel.DB_Update_Settlement_Flag_CashAsync(_sNoteDealId);
        }
        
        public SP_Check_NoteDetails[] DB_Get_Settlement_Type_Share(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_Share(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Get_Settlement_Type_ShareAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_ShareAsync(strNextTransactionDate);
        }
        
        public bool DB_Update_Settlement_Flag_share(string _sNoteDealId) {
            return base.Channel.DB_Update_Settlement_Flag_share(_sNoteDealId);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Settlement_Flag_shareAsync(string _sNoteDealId) {
            return base.Channel.DB_Update_Settlement_Flag_shareAsync(_sNoteDealId);
        }
        
        public SP_Check_NoteDetails[] DB_Get_ROH_Unverified_CRPACT_Records_Cash(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_Cash(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Get_ROH_Unverified_CRPACT_Records_CashAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_CashAsync(strNextTransactionDate);
        }
        
        public Get_RO_Unverified[] DB_Get_ROH_Unverified_CRPACT_Records_Share(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_Share(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<Get_RO_Unverified[]> DB_Get_ROH_Unverified_CRPACT_Records_ShareAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_ShareAsync(strNextTransactionDate);
        }
        
        public bool DB_Update_CRPACT_Verified_Flag(string _sRHId) {
            return base.Channel.DB_Update_CRPACT_Verified_Flag(_sRHId);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_CRPACT_Verified_FlagAsync(string _sRHId) {
            return base.Channel.DB_Update_CRPACT_Verified_FlagAsync(_sRHId);
        }
        
        public Get_Date[] DB_Get_Transaction_Date(string EntityID) {
            return base.Channel.DB_Get_Transaction_Date(EntityID);
        }
        
        public System.Threading.Tasks.Task<Get_Date[]> DB_Get_Transaction_DateAsync(string EntityID) {
            return base.Channel.DB_Get_Transaction_DateAsync(EntityID);
        }
        
        public bool DB_UpdateCustomerStock_DEMO(string UserID) {
            return base.Channel.DB_UpdateCustomerStock_DEMO(UserID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UpdateCustomerStock_DEMOAsync(string UserID) {
            return base.Channel.DB_UpdateCustomerStock_DEMOAsync(UserID);
        }
        
        public string DB_Get_DEMOCunt() {
            return base.Channel.DB_Get_DEMOCunt();
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_DEMOCuntAsync() {
            return base.Channel.DB_Get_DEMOCuntAsync();
        }
        
        public bool DB_Update_TradeDateForBO_Processing(string transaction_Date, string Previous_Date, string Next_Transaction_Date, string EntityID) {
            return base.Channel.DB_Update_TradeDateForBO_Processing(transaction_Date, Previous_Date, Next_Transaction_Date, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_TradeDateForBO_ProcessingAsync(string transaction_Date, string Previous_Date, string Next_Transaction_Date, string EntityID) {
            return base.Channel.DB_Update_TradeDateForBO_ProcessingAsync(transaction_Date, Previous_Date, Next_Transaction_Date, EntityID);
        }
        
        public bool DB_Update_ND_Pair_Flag_SP(string _Pos, string _sNoteDealId, string _Type, string _misc1, string _misc2) {
            return base.Channel.DB_Update_ND_Pair_Flag_SP(_Pos, _sNoteDealId, _Type, _misc1, _misc2);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_ND_Pair_Flag_SPAsync(string _Pos, string _sNoteDealId, string _Type, string _misc1, string _misc2) {
            return base.Channel.DB_Update_ND_Pair_Flag_SPAsync(_Pos, _sNoteDealId, _Type, _misc1, _misc2);
        }
        
        public Get_NoteDealsDetails[] DB_Get_NoteDealDetails_SP() {
            return base.Channel.DB_Get_NoteDealDetails_SP();
        }
        
        public System.Threading.Tasks.Task<Get_NoteDealsDetails[]> DB_Get_NoteDealDetails_SPAsync() {
            return base.Channel.DB_Get_NoteDealDetails_SPAsync();
        }
        
        public Get_NoteDeals_CRPACT_Details[] DB_Get_Note_Master_CRPACT_Details_SP() {
            return base.Channel.DB_Get_Note_Master_CRPACT_Details_SP();
        }
        
        public System.Threading.Tasks.Task<Get_NoteDeals_CRPACT_Details[]> DB_Get_Note_Master_CRPACT_Details_SPAsync() {
            return base.Channel.DB_Get_Note_Master_CRPACT_Details_SPAsync();
        }
        
        public bool Update_NoteMaster_CRPACT_Records_SP(string sNMId) {
            return base.Channel.Update_NoteMaster_CRPACT_Records_SP(sNMId);
        }
        
        public System.Threading.Tasks.Task<bool> Update_NoteMaster_CRPACT_Records_SPAsync(string sNMId) {
            return base.Channel.Update_NoteMaster_CRPACT_Records_SPAsync(sNMId);
        }
        
        public Get_RO_Unverified[] DB_Get_Rule_Output_Unverified_Records_SP() {
            return base.Channel.DB_Get_Rule_Output_Unverified_Records_SP();
        }
        
        public System.Threading.Tasks.Task<Get_RO_Unverified[]> DB_Get_Rule_Output_Unverified_Records_SPAsync() {
            return base.Channel.DB_Get_Rule_Output_Unverified_Records_SPAsync();
        }
        
        public bool DB_Update_Verified_Flag_SP(string _sRHId) {
            return base.Channel.DB_Update_Verified_Flag_SP(_sRHId);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Verified_Flag_SPAsync(string _sRHId) {
            return base.Channel.DB_Update_Verified_Flag_SPAsync(_sRHId);
        }
        
        public SP_Check_NoteDetails[] DB_Get_Settlement_Type_Cash_SP(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_Cash_SP(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Get_Settlement_Type_Cash_SPAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_Cash_SPAsync(strNextTransactionDate);
        }
        
        public SP_Check_NoteDetails[] DB_Get_Settlement_Type_Share_SP(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_Share_SP(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Get_Settlement_Type_Share_SPAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_Settlement_Type_Share_SPAsync(strNextTransactionDate);
        }
        
        public SP_Check_NoteDetails[] DB_Get_ROH_Unverified_CRPACT_Records_Cash_SP(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_Cash_SP(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<SP_Check_NoteDetails[]> DB_Get_ROH_Unverified_CRPACT_Records_Cash_SPAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_Cash_SPAsync(strNextTransactionDate);
        }
        
        public Get_RO_Unverified[] DB_Get_ROH_Unverified_CRPACT_Records_Share_SP(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_Share_SP(strNextTransactionDate);
        }
        
        public System.Threading.Tasks.Task<Get_RO_Unverified[]> DB_Get_ROH_Unverified_CRPACT_Records_Share_SPAsync(string strNextTransactionDate) {
            return base.Channel.DB_Get_ROH_Unverified_CRPACT_Records_Share_SPAsync(strNextTransactionDate);
        }
        
        public bool DB_Insert_Update_Fee_Details(string strNoteMasterId, string strDealId, InserUpdate_FessDetails[] objFessDetails, string EntityID, string UserID, string TradeDate, string StartDate) {
            return base.Channel.DB_Insert_Update_Fee_Details(strNoteMasterId, strDealId, objFessDetails, EntityID, UserID, TradeDate, StartDate);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Insert_Update_Fee_DetailsAsync(string strNoteMasterId, string strDealId, InserUpdate_FessDetails[] objFessDetails, string EntityID, string UserID, string TradeDate, string StartDate) {
            return base.Channel.DB_Insert_Update_Fee_DetailsAsync(strNoteMasterId, strDealId, objFessDetails, EntityID, UserID, TradeDate, StartDate);
        }
        
        public bool DB_Rule_Reset_Trade(int iNMID, string sRuleEngBatch) {
            return base.Channel.DB_Rule_Reset_Trade(iNMID, sRuleEngBatch);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Rule_Reset_TradeAsync(int iNMID, string sRuleEngBatch) {
            return base.Channel.DB_Rule_Reset_TradeAsync(iNMID, sRuleEngBatch);
        }
        
        public bool DB_Update_Fee_Details_NoteDeals(string sTotalAmount, string snoteDealId) {
            return base.Channel.DB_Update_Fee_Details_NoteDeals(sTotalAmount, snoteDealId);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_Fee_Details_NoteDealsAsync(string sTotalAmount, string snoteDealId) {
            return base.Channel.DB_Update_Fee_Details_NoteDealsAsync(sTotalAmount, snoteDealId);
        }
        
        public InserUpdate_FessDetails[] DB_Get_FeeTransactionMaster_SP(string strNoteMasterId) {
            return base.Channel.DB_Get_FeeTransactionMaster_SP(strNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<InserUpdate_FessDetails[]> DB_Get_FeeTransactionMaster_SPAsync(string strNoteMasterId) {
            return base.Channel.DB_Get_FeeTransactionMaster_SPAsync(strNoteMasterId);
        }
        
        public bool DB_UpdateCustomerStock_Custodian(SP_Check_NoteDetails[] arrData, string UserID, string strApp, int cnt) {
            return base.Channel.DB_UpdateCustomerStock_Custodian(arrData, UserID, strApp, cnt);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UpdateCustomerStock_CustodianAsync(SP_Check_NoteDetails[] arrData, string UserID, string strApp, int cnt) {
            return base.Channel.DB_UpdateCustomerStock_CustodianAsync(arrData, UserID, strApp, cnt);
        }
    }
}
