namespace DorsaZa.CustAccDetails_APIService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CustAccDetailsClient : System.ServiceModel.ClientBase<DorsaZa.CustAccDetails_APIService.ICustAccDetails>, DorsaZa.CustAccDetails_APIService.ICustAccDetails {
        public DorsaZa.CustAccDetails_APIService.CustAccResponse[] Get_CustAccountDetails(DorsaZa.CustAccDetails_APIService.CustAccRequest CashAccDetails_Req) {
            return base.Channel.Get_CustAccountDetails(CashAccDetails_Req);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.CustAccResponse[]> Get_CustAccountDetailsAsync(DorsaZa.CustAccDetails_APIService.CustAccRequest CashAccDetails_Req) {
            return base.Channel.Get_CustAccountDetailsAsync(CashAccDetails_Req);
        }
        
        public DorsaZa.CustAccDetails_APIService.KYCFormResponse[] Get_RiskAccessmentForm(DorsaZa.CustAccDetails_APIService.KYCFormRequest KYCFormRequest) {
            return base.Channel.Get_RiskAccessmentForm(KYCFormRequest);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.KYCFormResponse[]> Get_RiskAccessmentFormAsync(DorsaZa.CustAccDetails_APIService.KYCFormRequest KYCFormRequest) {
            return base.Channel.Get_RiskAccessmentFormAsync(KYCFormRequest);
        }
        
        public string InsertKYCFormDetails(DorsaZa.CustAccDetails_APIService.KYCFormInsertRequest KYCFormInsertRequest) {
            return base.Channel.InsertKYCFormDetails(KYCFormInsertRequest);
        }
        
        public System.Threading.Tasks.Task<string> InsertKYCFormDetailsAsync(DorsaZa.CustAccDetails_APIService.KYCFormInsertRequest KYCFormInsertRequest) {
            return base.Channel.InsertKYCFormDetailsAsync(KYCFormInsertRequest);
        }
        
        public string Get_MaxFeedbackID() {
            return base.Channel.Get_MaxFeedbackID();
        }
        
        public System.Threading.Tasks.Task<string> Get_MaxFeedbackIDAsync() {
            return base.Channel.Get_MaxFeedbackIDAsync();
        }
        
        public DorsaZa.CustAccDetails_APIService.KYCFeedbackResponse[] GetKYCRiskRating(DorsaZa.CustAccDetails_APIService.KYCRiskRatingRequest KYCFormInsertRequest) {
            return base.Channel.GetKYCRiskRating(KYCFormInsertRequest);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.KYCFeedbackResponse[]> GetKYCRiskRatingAsync(DorsaZa.CustAccDetails_APIService.KYCRiskRatingRequest KYCFormInsertRequest) {
            return base.Channel.GetKYCRiskRatingAsync(KYCFormInsertRequest);
        }
        
        public bool Get_KYCFeedbackIDCheck(DorsaZa.CustAccDetails_APIService.KYCFeedbackIDRequest KYCFormInsertRequest) {
            return base.Channel.Get_KYCFeedbackIDCheck(KYCFormInsertRequest);
        }
        
        public System.Threading.Tasks.Task<bool> Get_KYCFeedbackIDCheckAsync(DorsaZa.CustAccDetails_APIService.KYCFeedbackIDRequest KYCFormInsertRequest) {
            return base.Channel.Get_KYCFeedbackIDCheckAsync(KYCFormInsertRequest);
        }
        
        public string Insert_CustPortfolioDetails(DorsaZa.CustAccDetails_APIService.CustomerPortfoliodetailsrequest CustomerPortfoliodetailsrequest) {
            return base.Channel.Insert_CustPortfolioDetails(CustomerPortfoliodetailsrequest);
        }
        
        public System.Threading.Tasks.Task<string> Insert_CustPortfolioDetailsAsync(DorsaZa.CustAccDetails_APIService.CustomerPortfoliodetailsrequest CustomerPortfoliodetailsrequest) {
            return base.Channel.Insert_CustPortfolioDetailsAsync(CustomerPortfoliodetailsrequest);
        }
        
        public DorsaZa.CustAccDetails_APIService.KYCFormInsertResponse_New[] InsertKYCFormDetails_New(DorsaZa.CustAccDetails_APIService.KYCFormInsertRequest_New KYCFormInsertRequest_New) {
            return base.Channel.InsertKYCFormDetails_New(KYCFormInsertRequest_New);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.KYCFormInsertResponse_New[]> InsertKYCFormDetails_NewAsync(DorsaZa.CustAccDetails_APIService.KYCFormInsertRequest_New KYCFormInsertRequest_New) {
            return base.Channel.InsertKYCFormDetails_NewAsync(KYCFormInsertRequest_New);
        }
        
        public string Get_CustAccountDetails_REST(DorsaZa.CustAccDetails_APIService.CustAccRequest CashAccDetails_Req) {
            return base.Channel.Get_CustAccountDetails_REST(CashAccDetails_Req);
        }
        
        public System.Threading.Tasks.Task<string> Get_CustAccountDetails_RESTAsync(DorsaZa.CustAccDetails_APIService.CustAccRequest CashAccDetails_Req) {
            return base.Channel.Get_CustAccountDetails_RESTAsync(CashAccDetails_Req);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_PortfolioWatchDetails[] Get_PortfolioWatchDetails(DorsaZa.CustAccDetails_APIService.DC_CustomerIDRequest CustomerID) {
            return base.Channel.Get_PortfolioWatchDetails(CustomerID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_PortfolioWatchDetails[]> Get_PortfolioWatchDetailsAsync(DorsaZa.CustAccDetails_APIService.DC_CustomerIDRequest CustomerID) {
            return base.Channel.Get_PortfolioWatchDetailsAsync(CustomerID);
        }
        
        public DorsaZa.CustAccDetails_APIService.RiskprofileGraphDetailsTemp[] Get_TargetAllocationGraph(DorsaZa.CustAccDetails_APIService.TargetAllocationRequest TargetAllocationRequest) {
            return base.Channel.Get_TargetAllocationGraph(TargetAllocationRequest);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.RiskprofileGraphDetailsTemp[]> Get_TargetAllocationGraphAsync(DorsaZa.CustAccDetails_APIService.TargetAllocationRequest TargetAllocationRequest) {
            return base.Channel.Get_TargetAllocationGraphAsync(TargetAllocationRequest);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_GetCust_Cashbalnce[] GetCust_AggCashbalance(DorsaZa.CustAccDetails_APIService.DC_Getcustaggrrequest Getcustaggrrequest) {
            return base.Channel.GetCust_AggCashbalance(Getcustaggrrequest);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_GetCust_Cashbalnce[]> GetCust_AggCashbalanceAsync(DorsaZa.CustAccDetails_APIService.DC_Getcustaggrrequest Getcustaggrrequest) {
            return base.Channel.GetCust_AggCashbalanceAsync(Getcustaggrrequest);
        }
        
        public DorsaZa.CustAccDetails_APIService.OrderDetails[] Get_CustOrderDetails(DorsaZa.CustAccDetails_APIService.DC_CustomerIDRequest DC_CustomerIDRequest) {
            return base.Channel.Get_CustOrderDetails(DC_CustomerIDRequest);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.OrderDetails[]> Get_CustOrderDetailsAsync(DorsaZa.CustAccDetails_APIService.DC_CustomerIDRequest DC_CustomerIDRequest) {
            return base.Channel.Get_CustOrderDetailsAsync(DC_CustomerIDRequest);
        }
        
        public System.IO.Stream GenerateSPVReport(string EntityId, string CustomerID, string CustomerName, string Mode, string Format) {
            return base.Channel.GenerateSPVReport(EntityId, CustomerID, CustomerName, Mode, Format);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> GenerateSPVReportAsync(string EntityId, string CustomerID, string CustomerName, string Mode, string Format) {
            return base.Channel.GenerateSPVReportAsync(EntityId, CustomerID, CustomerName, Mode, Format);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_Get_Insurance[] Get_CustInsuranceDetails(string EntityId, string CustomerID, string CustomerName) {
            return base.Channel.Get_CustInsuranceDetails(EntityId, CustomerID, CustomerName);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_Get_Insurance[]> Get_CustInsuranceDetailsAsync(string EntityId, string CustomerID, string CustomerName) {
            return base.Channel.Get_CustInsuranceDetailsAsync(EntityId, CustomerID, CustomerName);
        }
        
        public DorsaZa.CustAccDetails_APIService.InsuranceDetails[] GetInsurancePremiumDetails(string LoginID, string CustomerID) {
            return base.Channel.GetInsurancePremiumDetails(LoginID, CustomerID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.InsuranceDetails[]> GetInsurancePremiumDetailsAsync(string LoginID, string CustomerID) {
            return base.Channel.GetInsurancePremiumDetailsAsync(LoginID, CustomerID);
        }
        
        public DorsaZa.CustAccDetails_APIService.RISPaymentScheduleDetails[] GetRISPaymentScheduleDetails(string LoginID, string CustomerID) {
            return base.Channel.GetRISPaymentScheduleDetails(LoginID, CustomerID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.RISPaymentScheduleDetails[]> GetRISPaymentScheduleDetailsAsync(string LoginID, string CustomerID) {
            return base.Channel.GetRISPaymentScheduleDetailsAsync(LoginID, CustomerID);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_GetCustFeesAndCharge[] GetCustomerFeesandCharge(string LoginID, string CustomerID) {
            return base.Channel.GetCustomerFeesandCharge(LoginID, CustomerID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_GetCustFeesAndCharge[]> GetCustomerFeesandChargeAsync(string LoginID, string CustomerID) {
            return base.Channel.GetCustomerFeesandChargeAsync(LoginID, CustomerID);
        }
        
        public string GetCustProfiledetails(DorsaZa.CustAccDetails_APIService.CustAccRequest CashAccDetails_Req) {
            return base.Channel.GetCustProfiledetails(CashAccDetails_Req);
        }
        
        public System.Threading.Tasks.Task<string> GetCustProfiledetailsAsync(DorsaZa.CustAccDetails_APIService.CustAccRequest CashAccDetails_Req) {
            return base.Channel.GetCustProfiledetailsAsync(CashAccDetails_Req);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_RMOrderDetails[] GetRMOrderDetails(DorsaZa.CustAccDetails_APIService.DC_RMOrderDetailsRequest RM_Id) {
            return base.Channel.GetRMOrderDetails(RM_Id);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_RMOrderDetails[]> GetRMOrderDetailsAsync(DorsaZa.CustAccDetails_APIService.DC_RMOrderDetailsRequest RM_Id) {
            return base.Channel.GetRMOrderDetailsAsync(RM_Id);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_CSPGetNotification[] GetCSPNotifications() {
            return base.Channel.GetCSPNotifications();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_CSPGetNotification[]> GetCSPNotificationsAsync() {
            return base.Channel.GetCSPNotificationsAsync();
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_GetCustomersOfRM_Response[] GetCustomersOfRM(DorsaZa.CustAccDetails_APIService.DC_GetCustomersOfRM_Request LoginId) {
            return base.Channel.GetCustomersOfRM(LoginId);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_GetCustomersOfRM_Response[]> GetCustomersOfRMAsync(DorsaZa.CustAccDetails_APIService.DC_GetCustomersOfRM_Request LoginId) {
            return base.Channel.GetCustomersOfRMAsync(LoginId);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_Get_CustProfileDetails_from_CustID_Response[] GetCustProfileDetailsFromCustID(DorsaZa.CustAccDetails_APIService.DC_Get_CustProfileDetails_from_CustID_Request CustomerID) {
            return base.Channel.GetCustProfileDetailsFromCustID(CustomerID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_Get_CustProfileDetails_from_CustID_Response[]> GetCustProfileDetailsFromCustIDAsync(DorsaZa.CustAccDetails_APIService.DC_Get_CustProfileDetails_from_CustID_Request CustomerID) {
            return base.Channel.GetCustProfileDetailsFromCustIDAsync(CustomerID);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_CSPGetEvents[] GetCSPEvents() {
            return base.Channel.GetCSPEvents();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_CSPGetEvents[]> GetCSPEventsAsync() {
            return base.Channel.GetCSPEventsAsync();
        }
        
        public DorsaZa.CustAccDetails_APIService.ViewKYC[] getKYCData(string RiskRating, string CustomerID) {
            return base.Channel.getKYCData(RiskRating, CustomerID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.ViewKYC[]> getKYCDataAsync(string RiskRating, string CustomerID) {
            return base.Channel.getKYCDataAsync(RiskRating, CustomerID);
        }
        
        public string Insert_Update_RM_Info(string login, string EntityId) {
            return base.Channel.Insert_Update_RM_Info(login, EntityId);
        }
        
        public System.Threading.Tasks.Task<string> Insert_Update_RM_InfoAsync(string login, string EntityId) {
            return base.Channel.Insert_Update_RM_InfoAsync(login, EntityId);
        }
        
        public bool UpdateKYCFlags(string FormName, string CustomerId, string RiskRating, string LoginId) {
            return base.Channel.UpdateKYCFlags(FormName, CustomerId, RiskRating, LoginId);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateKYCFlagsAsync(string FormName, string CustomerId, string RiskRating, string LoginId) {
            return base.Channel.UpdateKYCFlagsAsync(FormName, CustomerId, RiskRating, LoginId);
        }
        
        public string GetRMPortalClientSummary(string Entity_ID, string I_User_Id) {
            return base.Channel.GetRMPortalClientSummary(Entity_ID, I_User_Id);
        }
        
        public System.Threading.Tasks.Task<string> GetRMPortalClientSummaryAsync(string Entity_ID, string I_User_Id) {
            return base.Channel.GetRMPortalClientSummaryAsync(Entity_ID, I_User_Id);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_Get_Insurance[] Get_CustInsuranceDetails_LCYE(string EntityId, string CustomerID, string CustomerName, string Currency) {
            return base.Channel.Get_CustInsuranceDetails_LCYE(EntityId, CustomerID, CustomerName, Currency);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_Get_Insurance[]> Get_CustInsuranceDetails_LCYEAsync(string EntityId, string CustomerID, string CustomerName, string Currency) {
            return base.Channel.Get_CustInsuranceDetails_LCYEAsync(EntityId, CustomerID, CustomerName, Currency);
        }
        
        public DorsaZa.CustAccDetails_APIService.InsuranceDetails[] GetInsurancePremiumDetails_LCYE(string LoginID, string CustomerID, string Currency) {
            return base.Channel.GetInsurancePremiumDetails_LCYE(LoginID, CustomerID, Currency);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.InsuranceDetails[]> GetInsurancePremiumDetails_LCYEAsync(string LoginID, string CustomerID, string Currency) {
            return base.Channel.GetInsurancePremiumDetails_LCYEAsync(LoginID, CustomerID, Currency);
        }
        
        public string GetRMPortalClientSummary_LCYE(string Entity_ID, string I_User_Id, string Currency) {
            return base.Channel.GetRMPortalClientSummary_LCYE(Entity_ID, I_User_Id, Currency);
        }
        
        public System.Threading.Tasks.Task<string> GetRMPortalClientSummary_LCYEAsync(string Entity_ID, string I_User_Id, string Currency) {
            return base.Channel.GetRMPortalClientSummary_LCYEAsync(Entity_ID, I_User_Id, Currency);
        }
        
        public string GetRiskRatingFormLogin(string LoginId, string FormName) {
            return base.Channel.GetRiskRatingFormLogin(LoginId, FormName);
        }
        
        public System.Threading.Tasks.Task<string> GetRiskRatingFormLoginAsync(string LoginId, string FormName) {
            return base.Channel.GetRiskRatingFormLoginAsync(LoginId, FormName);
        }
        
        public DorsaZa.CustAccDetails_APIService.DC_KYCFormQueAns[] GetKYCForm_From_LoginId(string LoginId, string FormName) {
            return base.Channel.GetKYCForm_From_LoginId(LoginId, FormName);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CustAccDetails_APIService.DC_KYCFormQueAns[]> GetKYCForm_From_LoginIdAsync(string LoginId, string FormName) {
            return base.Channel.GetKYCForm_From_LoginIdAsync(LoginId, FormName);
        }
    }
}
