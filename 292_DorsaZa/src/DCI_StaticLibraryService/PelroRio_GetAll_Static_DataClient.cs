namespace DorsaZa.DCI_StaticLibraryService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PelroRio_GetAll_Static_DataClient : System.ServiceModel.ClientBase<IPelroRio_GetAll_Static_Data>, IPelroRio_GetAll_Static_Data {
        
        public DCI_GetAll_Entity_Data[] GetEntityDetails(string LoginID) {
            return base.Channel.GetEntityDetails(LoginID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Entity_Data[]> GetEntityDetailsAsync(string LoginID) {
            return base.Channel.GetEntityDetailsAsync(LoginID);
        }
        
        public DCI_GetAll_Dealer_Data[] GetBooks(long EntityID) {
            return base.Channel.GetBooks(EntityID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Dealer_Data[]> GetBooksAsync(long EntityID) {
            return base.Channel.GetBooksAsync(EntityID);
        }
        
        public DCI_GetAll_Customer_Data[] GetCustomers(long I_EntityID, string I_strRM) {
            return base.Channel.GetCustomers(I_EntityID, I_strRM);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Customer_Data[]> GetCustomersAsync(long I_EntityID, string I_strRM) {
            return base.Channel.GetCustomersAsync(I_EntityID, I_strRM);
        }
        
        public DCI_GetAll_Dealer_Data[] GetDealers(string I_LoginID, long I_EntityID, string I_strMode) {
            return base.Channel.GetDealers(I_LoginID, I_EntityID, I_strMode);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Dealer_Data[]> GetDealersAsync(string I_LoginID, long I_EntityID, string I_strMode) {
            return base.Channel.GetDealersAsync(I_LoginID, I_EntityID, I_strMode);
        }
        
        public DCI_GetAll_Entity_Data[] GetRateSetName_FromEntity(long EntityID) {
            return base.Channel.GetRateSetName_FromEntity(EntityID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Entity_Data[]> GetRateSetName_FromEntityAsync(long EntityID) {
            return base.Channel.GetRateSetName_FromEntityAsync(EntityID);
        }
        
        public DCI_GetAll_Book_Counterparty_Data[] Get_AdvanceOptionCut(long I_EntityID, string Map_Value) {
            return base.Channel.Get_AdvanceOptionCut(I_EntityID, Map_Value);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Book_Counterparty_Data[]> Get_AdvanceOptionCutAsync(long I_EntityID, string Map_Value) {
            return base.Channel.Get_AdvanceOptionCutAsync(I_EntityID, Map_Value);
        }
        
        public DCI_GetAll_Customer_Data[] GetCustomer_Info(long CustomerID, long I_EntityID) {
            return base.Channel.GetCustomer_Info(CustomerID, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Customer_Data[]> GetCustomer_InfoAsync(long CustomerID, long I_EntityID) {
            return base.Channel.GetCustomer_InfoAsync(CustomerID, I_EntityID);
        }
        
        public DCI_GetAll_Book_Counterparty_Data[] Get_BookbasedOptionCut(long I_RM_ID) {
            return base.Channel.Get_BookbasedOptionCut(I_RM_ID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Book_Counterparty_Data[]> Get_BookbasedOptionCutAsync(long I_RM_ID) {
            return base.Channel.Get_BookbasedOptionCutAsync(I_RM_ID);
        }
        
        public DCI_GetAll_Dealer_Data[] GetBookForRelationshipManager(long I_RM_ID) {
            return base.Channel.GetBookForRelationshipManager(I_RM_ID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Dealer_Data[]> GetBookForRelationshipManagerAsync(long I_RM_ID) {
            return base.Channel.GetBookForRelationshipManagerAsync(I_RM_ID);
        }
        
        public bool Is_PAN_Individual(long I_PAN) {
            return base.Channel.Is_PAN_Individual(I_PAN);
        }
        
        public System.Threading.Tasks.Task<bool> Is_PAN_IndividualAsync(long I_PAN) {
            return base.Channel.Is_PAN_IndividualAsync(I_PAN);
        }
        
        public string Is_This_Shared_Customer(long I_EntityID, long I_CustomerID) {
            return base.Channel.Is_This_Shared_Customer(I_EntityID, I_CustomerID);
        }
        
        public System.Threading.Tasks.Task<string> Is_This_Shared_CustomerAsync(long I_EntityID, long I_CustomerID) {
            return base.Channel.Is_This_Shared_CustomerAsync(I_EntityID, I_CustomerID);
        }
        
        public DCI_GetAll_Book_Counterparty_Data[] GetBookCounterparty(long I_BookID) {
            return base.Channel.GetBookCounterparty(I_BookID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Book_Counterparty_Data[]> GetBookCounterpartyAsync(long I_BookID) {
            return base.Channel.GetBookCounterpartyAsync(I_BookID);
        }
        
        public string Get_BookGroupName(string I_udeFindBookGroupFrom, long I_EntityID, long I_SearchKey) {
            return base.Channel.Get_BookGroupName(I_udeFindBookGroupFrom, I_EntityID, I_SearchKey);
        }
        
        public System.Threading.Tasks.Task<string> Get_BookGroupNameAsync(string I_udeFindBookGroupFrom, long I_EntityID, long I_SearchKey) {
            return base.Channel.Get_BookGroupNameAsync(I_udeFindBookGroupFrom, I_EntityID, I_SearchKey);
        }
        
        public string GetBookType(long I_BookID) {
            return base.Channel.GetBookType(I_BookID);
        }
        
        public System.Threading.Tasks.Task<string> GetBookTypeAsync(long I_BookID) {
            return base.Channel.GetBookTypeAsync(I_BookID);
        }
        
        public DCI_GetAll_Customer_Data[] FillCustomerControlMapRM(long I_RMID, long I_EntityID, bool I_blnLoadAllMappedRMCustomer, string I_UserID) {
            return base.Channel.FillCustomerControlMapRM(I_RMID, I_EntityID, I_blnLoadAllMappedRMCustomer, I_UserID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Customer_Data[]> FillCustomerControlMapRMAsync(long I_RMID, long I_EntityID, bool I_blnLoadAllMappedRMCustomer, string I_UserID) {
            return base.Channel.FillCustomerControlMapRMAsync(I_RMID, I_EntityID, I_blnLoadAllMappedRMCustomer, I_UserID);
        }
        
        public string GetPersonalSettings(string ObjectName, string LoginName, string FieldCodeNo, string I_EntityID) {
            return base.Channel.GetPersonalSettings(ObjectName, LoginName, FieldCodeNo, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<string> GetPersonalSettingsAsync(string ObjectName, string LoginName, string FieldCodeNo, string I_EntityID) {
            return base.Channel.GetPersonalSettingsAsync(ObjectName, LoginName, FieldCodeNo, I_EntityID);
        }
        
        public DCI_GetAll_Dealer_Data[] Get_SCSCode_For_RM(string ID_Name_Flag, long I_RM_ID, string I_RM_Name, long I_Entity_ID) {
            return base.Channel.Get_SCSCode_For_RM(ID_Name_Flag, I_RM_ID, I_RM_Name, I_Entity_ID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Dealer_Data[]> Get_SCSCode_For_RMAsync(string ID_Name_Flag, long I_RM_ID, string I_RM_Name, long I_Entity_ID) {
            return base.Channel.Get_SCSCode_For_RMAsync(ID_Name_Flag, I_RM_ID, I_RM_Name, I_Entity_ID);
        }
        
        public DCI_GetAll_Entity_Data[] DB_GetEntityName_FromBookName(long I_strBookID) {
            return base.Channel.DB_GetEntityName_FromBookName(I_strBookID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Entity_Data[]> DB_GetEntityName_FromBookNameAsync(long I_strBookID) {
            return base.Channel.DB_GetEntityName_FromBookNameAsync(I_strBookID);
        }
        
        public KYC_Alert_Details[] DB_Read_PelroRio_Alert_Messages() {
            return base.Channel.DB_Read_PelroRio_Alert_Messages();
        }
        
        public System.Threading.Tasks.Task<KYC_Alert_Details[]> DB_Read_PelroRio_Alert_MessagesAsync() {
            return base.Channel.DB_Read_PelroRio_Alert_MessagesAsync();
        }
        
        public DCI_GetAll_Entity_Data[] Get_Config_Setting_By_Entity(string I_SettingName, string I_EntityID) {
            return base.Channel.Get_Config_Setting_By_Entity(I_SettingName, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Entity_Data[]> Get_Config_Setting_By_EntityAsync(string I_SettingName, string I_EntityID) {
            return base.Channel.Get_Config_Setting_By_EntityAsync(I_SettingName, I_EntityID);
        }
        
        public DCI_GetAll_Entity_Data[] DB_GetRateSetName_FromBook(long I_strBookID) {
            return base.Channel.DB_GetRateSetName_FromBook(I_strBookID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Entity_Data[]> DB_GetRateSetName_FromBookAsync(long I_strBookID) {
            return base.Channel.DB_GetRateSetName_FromBookAsync(I_strBookID);
        }
        
        public DCI_GetAll_Book_Counterparty_Data[] DB_GetOptionCutMappedToBook(long I_BookID) {
            return base.Channel.DB_GetOptionCutMappedToBook(I_BookID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Book_Counterparty_Data[]> DB_GetOptionCutMappedToBookAsync(long I_BookID) {
            return base.Channel.DB_GetOptionCutMappedToBookAsync(I_BookID);
        }
        
        public bool DB_IsPersonalSettingsDefined(string I_ObjectName, string I_LoginName) {
            return base.Channel.DB_IsPersonalSettingsDefined(I_ObjectName, I_LoginName);
        }
        
        public System.Threading.Tasks.Task<bool> DB_IsPersonalSettingsDefinedAsync(string I_ObjectName, string I_LoginName) {
            return base.Channel.DB_IsPersonalSettingsDefinedAsync(I_ObjectName, I_LoginName);
        }
        
        public DCI_GetAll_Dealer_Data[] getRMfromLogin(long I_EntityID, long I_HomeEntityID, string I_LoginID, string I_Mode, bool I_blnIsPorxy_Dealing) {
            return base.Channel.getRMfromLogin(I_EntityID, I_HomeEntityID, I_LoginID, I_Mode, I_blnIsPorxy_Dealing);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Dealer_Data[]> getRMfromLoginAsync(long I_EntityID, long I_HomeEntityID, string I_LoginID, string I_Mode, bool I_blnIsPorxy_Dealing) {
            return base.Channel.getRMfromLoginAsync(I_EntityID, I_HomeEntityID, I_LoginID, I_Mode, I_blnIsPorxy_Dealing);
        }
        
        public DCI_GetAll_Book_Counterparty_Data[] DB_GetCounterparties() {
            return base.Channel.DB_GetCounterparties();
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Book_Counterparty_Data[]> DB_GetCounterpartiesAsync() {
            return base.Channel.DB_GetCounterpartiesAsync();
        }
        
        public string IS_DCDMasterAgreementTobeSignedWithIssuer(long I_CustomerID, long I_EntityID, string I_ProductCode, string I_Mode) {
            return base.Channel.IS_DCDMasterAgreementTobeSignedWithIssuer(I_CustomerID, I_EntityID, I_ProductCode, I_Mode);
        }
        
        public System.Threading.Tasks.Task<string> IS_DCDMasterAgreementTobeSignedWithIssuerAsync(long I_CustomerID, long I_EntityID, string I_ProductCode, string I_Mode) {
            return base.Channel.IS_DCDMasterAgreementTobeSignedWithIssuerAsync(I_CustomerID, I_EntityID, I_ProductCode, I_Mode);
        }
        
        public bool ValidateAccreditedInvestorStatusDuringDealBooking(long I_CustomerID, string I_ProductCode, string I_Mode) {
            return base.Channel.ValidateAccreditedInvestorStatusDuringDealBooking(I_CustomerID, I_ProductCode, I_Mode);
        }
        
        public System.Threading.Tasks.Task<bool> ValidateAccreditedInvestorStatusDuringDealBookingAsync(long I_CustomerID, string I_ProductCode, string I_Mode) {
            return base.Channel.ValidateAccreditedInvestorStatusDuringDealBookingAsync(I_CustomerID, I_ProductCode, I_Mode);
        }
        
        public string DB_Get_CustomerType(string I_CustomerName) {
            return base.Channel.DB_Get_CustomerType(I_CustomerName);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_CustomerTypeAsync(string I_CustomerName) {
            return base.Channel.DB_Get_CustomerTypeAsync(I_CustomerName);
        }
        
        public string DB_Get_CustomerGroup(string I_CustomerCode) {
            return base.Channel.DB_Get_CustomerGroup(I_CustomerCode);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_CustomerGroupAsync(string I_CustomerCode) {
            return base.Channel.DB_Get_CustomerGroupAsync(I_CustomerCode);
        }
        
        public string DB_Get_DealerGroup(string I_DealerName, long I_EntityID) {
            return base.Channel.DB_Get_DealerGroup(I_DealerName, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_DealerGroupAsync(string I_DealerName, long I_EntityID) {
            return base.Channel.DB_Get_DealerGroupAsync(I_DealerName, I_EntityID);
        }
        
        public string DB_Get_Dealer_BookName(string I_DealerName, string EntityId) {
            return base.Channel.DB_Get_Dealer_BookName(I_DealerName, EntityId);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_Dealer_BookNameAsync(string I_DealerName, string EntityId) {
            return base.Channel.DB_Get_Dealer_BookNameAsync(I_DealerName, EntityId);
        }
        
        public string DB_Get_BookId(string I_BookName, string EntityId) {
            return base.Channel.DB_Get_BookId(I_BookName, EntityId);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_BookIdAsync(string I_BookName, string EntityId) {
            return base.Channel.DB_Get_BookIdAsync(I_BookName, EntityId);
        }
        
        public string DB_Get_DealerId(string I_DealerName, string EntityId) {
            return base.Channel.DB_Get_DealerId(I_DealerName, EntityId);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_DealerIdAsync(string I_DealerName, string EntityId) {
            return base.Channel.DB_Get_DealerIdAsync(I_DealerName, EntityId);
        }
        
        public CustomerStatus[] DB_ValidateCustomerStatus(string CustomerId) {
            return base.Channel.DB_ValidateCustomerStatus(CustomerId);
        }
        
        public System.Threading.Tasks.Task<CustomerStatus[]> DB_ValidateCustomerStatusAsync(string CustomerId) {
            return base.Channel.DB_ValidateCustomerStatusAsync(CustomerId);
        }
        
        public string DB_Get_CustomerTaxStatus(string I_CustomerId) {
            return base.Channel.DB_Get_CustomerTaxStatus(I_CustomerId);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_CustomerTaxStatusAsync(string I_CustomerId) {
            return base.Channel.DB_Get_CustomerTaxStatusAsync(I_CustomerId);
        }
        
        public PersonalSettings[] DB_Get_DefaultPersonalSettingsInfo(string sObjectName, string I_UserID, string I_EntityID) {
            return base.Channel.DB_Get_DefaultPersonalSettingsInfo(sObjectName, I_UserID, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<PersonalSettings[]> DB_Get_DefaultPersonalSettingsInfoAsync(string sObjectName, string I_UserID, string I_EntityID) {
            return base.Channel.DB_Get_DefaultPersonalSettingsInfoAsync(sObjectName, I_UserID, I_EntityID);
        }
        
        public CustomerTaxRates[] DB_Get_CustomerTaxRates(string CustomerId, string sMaturityDate, string I_EntityID) {
            return base.Channel.DB_Get_CustomerTaxRates(CustomerId, sMaturityDate, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<CustomerTaxRates[]> DB_Get_CustomerTaxRatesAsync(string CustomerId, string sMaturityDate, string I_EntityID) {
            return base.Channel.DB_Get_CustomerTaxRatesAsync(CustomerId, sMaturityDate, I_EntityID);
        }
        
        public string DB_Get_Multileg_Total_Tax_Rate(string TaxType, string sMaturityDate, string I_EntityID) {
            return base.Channel.DB_Get_Multileg_Total_Tax_Rate(TaxType, sMaturityDate, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_Multileg_Total_Tax_RateAsync(string TaxType, string sMaturityDate, string I_EntityID) {
            return base.Channel.DB_Get_Multileg_Total_Tax_RateAsync(TaxType, sMaturityDate, I_EntityID);
        }
        
        public string DB_Get_CustomerResidentStatus(string I_CustomerId) {
            return base.Channel.DB_Get_CustomerResidentStatus(I_CustomerId);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_CustomerResidentStatusAsync(string I_CustomerId) {
            return base.Channel.DB_Get_CustomerResidentStatusAsync(I_CustomerId);
        }
        
        public string DB_Get_RateSetName(string EntityId) {
            return base.Channel.DB_Get_RateSetName(EntityId);
        }
        
        public System.Threading.Tasks.Task<string> DB_Get_RateSetNameAsync(string EntityId) {
            return base.Channel.DB_Get_RateSetNameAsync(EntityId);
        }
        
        public MainRMFromCustomer[] DB_Get_CustomerMainRM(string LoginId, string CustomerId, string CustomerName, string I_EntityID) {
            return base.Channel.DB_Get_CustomerMainRM(LoginId, CustomerId, CustomerName, I_EntityID);
        }
        
        public System.Threading.Tasks.Task<MainRMFromCustomer[]> DB_Get_CustomerMainRMAsync(string LoginId, string CustomerId, string CustomerName, string I_EntityID) {
            return base.Channel.DB_Get_CustomerMainRMAsync(LoginId, CustomerId, CustomerName, I_EntityID);
        }
        
        public LanguageDetails[] DB_Get_Language() {
            return base.Channel.DB_Get_Language();
        }
        
        public System.Threading.Tasks.Task<LanguageDetails[]> DB_Get_LanguageAsync() {
            return base.Channel.DB_Get_LanguageAsync();
        }
        
        public SSIDetails[] DB_Get_SettlementInstructions(SSI_Request oReq) {
            return base.Channel.DB_Get_SettlementInstructions(oReq);
        }
        
        public System.Threading.Tasks.Task<SSIDetails[]> DB_Get_SettlementInstructionsAsync(SSI_Request oReq) {
            return base.Channel.DB_Get_SettlementInstructionsAsync(oReq);
        }
        
        public bool Is_Active_Customer(string CustomerID) {
            return base.Channel.Is_Active_Customer(CustomerID);
        }
        
        public System.Threading.Tasks.Task<bool> Is_Active_CustomerAsync(string CustomerID) {
            return base.Channel.Is_Active_CustomerAsync(CustomerID);
        }
        
        public bool IS_Dealer_Active(string I_DealerName) {
            return base.Channel.IS_Dealer_Active(I_DealerName);
        }
        
        public System.Threading.Tasks.Task<bool> IS_Dealer_ActiveAsync(string I_DealerName) {
            return base.Channel.IS_Dealer_ActiveAsync(I_DealerName);
        }
        
        public DCI_GetAll_Entity_Data[] GetAllEntityDetailsList(string LoginID) {
            return base.Channel.GetAllEntityDetailsList(LoginID);
        }
        
        public System.Threading.Tasks.Task<DCI_GetAll_Entity_Data[]> GetAllEntityDetailsListAsync(string LoginID) {
            return base.Channel.GetAllEntityDetailsListAsync(LoginID);
        }
        
        public CustomerCIFNo_Response GetCustomerCIFnoByCustID(CustomerCIFNo_Request Req) {
            return base.Channel.GetCustomerCIFnoByCustID(Req);
        }
        
        public System.Threading.Tasks.Task<CustomerCIFNo_Response> GetCustomerCIFnoByCustIDAsync(CustomerCIFNo_Request Req) {
            return base.Channel.GetCustomerCIFnoByCustIDAsync(Req);
        }
        
        public DC_OptionCut_Response[] Get_OptionCut(DC_OptionCut_Request oReq) {
            return base.Channel.Get_OptionCut(oReq);
        }
        
        public System.Threading.Tasks.Task<DC_OptionCut_Response[]> Get_OptionCutAsync(DC_OptionCut_Request oReq) {
            return base.Channel.Get_OptionCutAsync(oReq);
        }
        
        public PCI_Customer_Omni_Bus_Acc_Response Get_PCI_Customer_Omni_Bus_Acc(PCI_Customer_Omni_Bus_Acc_Request oReq) {
            return base.Channel.Get_PCI_Customer_Omni_Bus_Acc(oReq);
        }

        public System.Threading.Tasks.Task<PCI_Customer_Omni_Bus_Acc_Response> Get_PCI_Customer_Omni_Bus_AccAsync(PCI_Customer_Omni_Bus_Acc_Request oReq) {
            return base.Channel.Get_PCI_Customer_Omni_Bus_AccAsync(oReq);
        }
        
        public bool Check_RelManager_Mapped_To_Login(string I_UserID, string RelManager) {
            return base.Channel.Check_RelManager_Mapped_To_Login(I_UserID, RelManager);
        }
        
        public System.Threading.Tasks.Task<bool> Check_RelManager_Mapped_To_LoginAsync(string I_UserID, string RelManager) {
            return base.Channel.Check_RelManager_Mapped_To_LoginAsync(I_UserID, RelManager);
        }
        
        public SegmentCodes_Response[] GetSegmentCodesList(SegmentCodes_Request Req) {
            return base.Channel.GetSegmentCodesList(Req);
        }
        
        public System.Threading.Tasks.Task<SegmentCodes_Response[]> GetSegmentCodesListAsync(SegmentCodes_Request Req) {
            return base.Channel.GetSegmentCodesListAsync(Req);
        }
        
        public CIFForCustomer_Response[] GetCIFForCustomer(CIFForCustomer_Request oReq) {
            return base.Channel.GetCIFForCustomer(oReq);
        }
        
        public System.Threading.Tasks.Task<CIFForCustomer_Response[]> GetCIFForCustomerAsync(CIFForCustomer_Request oReq) {
            return base.Channel.GetCIFForCustomerAsync(oReq);
        }
        
        public GetDocumentTypes_Response[] GetDocumentTypes(GetDocumentTypes_Request oReq) {
            return base.Channel.GetDocumentTypes(oReq);
        }
        
        public System.Threading.Tasks.Task<GetDocumentTypes_Response[]> GetDocumentTypesAsync(GetDocumentTypes_Request oReq) {
            return base.Channel.GetDocumentTypesAsync(oReq);
        }
        
        public bool isFirstDeal_ForCustomer(string CustomerID) {
            return base.Channel.isFirstDeal_ForCustomer(CustomerID);
        }
        
        public System.Threading.Tasks.Task<bool> isFirstDeal_ForCustomerAsync(string CustomerID) {
            return base.Channel.isFirstDeal_ForCustomerAsync(CustomerID);
        }
    }
}
