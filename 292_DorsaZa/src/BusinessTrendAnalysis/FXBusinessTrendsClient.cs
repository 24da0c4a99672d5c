namespace DorsaZa.BusinessTrendAnalysis {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FXBusinessTrendsClient : System.ServiceModel.ClientBase<DorsaZa.BusinessTrendAnalysis.IFXBusinessTrends>, DorsaZa.BusinessTrendAnalysis.IFXBusinessTrends {
        
        public Volume_details[] Web_GetUSDVolumeAverage_Details() {
            return base.Channel.Web_GetUSDVolumeAverage_Details();
        }
        
        public System.Threading.Tasks.Task<Volume_details[]> Web_GetUSDVolumeAverage_DetailsAsync() {
            return base.Channel.Web_GetUSDVolumeAverage_DetailsAsync();
        }
        
        public Volumes[] Web_GetUSDVolume_Details(RequestParam oRequestParam) {
            return base.Channel.Web_GetUSDVolume_Details(oRequestParam);
        }
        
        public System.Threading.Tasks.Task<Volumes[]> Web_GetUSDVolume_DetailsAsync(RequestParam oRequestParam) {
            return base.Channel.Web_GetUSDVolume_DetailsAsync(oRequestParam);
        }
        
        public double Web_GetTotalAverageSpread(RequestParam oRequestParam) {
            return base.Channel.Web_GetTotalAverageSpread(oRequestParam);
        }
        
        public System.Threading.Tasks.Task<double> Web_GetTotalAverageSpreadAsync(RequestParam oRequestParam) {
            return base.Channel.Web_GetTotalAverageSpreadAsync(oRequestParam);
        }
        
        public AvgSpreads[] Web_GetAvgSpreads_Details() {
            return base.Channel.Web_GetAvgSpreads_Details();
        }
        
        public System.Threading.Tasks.Task<AvgSpreads[]> Web_GetAvgSpreads_DetailsAsync() {
            return base.Channel.Web_GetAvgSpreads_DetailsAsync();
        }
        
        public OrderDetails[] Web_GetOrder_Details(RequestParam oRequestParam) {
            return base.Channel.Web_GetOrder_Details(oRequestParam);
        }
        
        public System.Threading.Tasks.Task<OrderDetails[]> Web_GetOrder_DetailsAsync(RequestParam oRequestParam) {
            return base.Channel.Web_GetOrder_DetailsAsync(oRequestParam);
        }
        
        public RFQDetails[] Web_GetRFQ_Details(RequestParam oRequestParam) {
            return base.Channel.Web_GetRFQ_Details(oRequestParam);
        }
        
        public System.Threading.Tasks.Task<RFQDetails[]> Web_GetRFQ_DetailsAsync(RequestParam oRequestParam) {
            return base.Channel.Web_GetRFQ_DetailsAsync(oRequestParam);
        }
        
        public CancelDetails[] Web_GetCancel_Details(RequestParam oRequestParam) {
            return base.Channel.Web_GetCancel_Details(oRequestParam);
        }
        
        public System.Threading.Tasks.Task<CancelDetails[]> Web_GetCancel_DetailsAsync(RequestParam oRequestParam) {
            return base.Channel.Web_GetCancel_DetailsAsync(oRequestParam);
        }
        
        public DIDetails[] Web_GetDI_Details(RequestParam oRequestParam) {
            return base.Channel.Web_GetDI_Details(oRequestParam);
        }
        
        public System.Threading.Tasks.Task<DIDetails[]> Web_GetDI_DetailsAsync(RequestParam oRequestParam) {
            return base.Channel.Web_GetDI_DetailsAsync(oRequestParam);
        }
        
        public AmendDetails[] Web_GetAmend_Details(RequestParam oRequestParam) {
            return base.Channel.Web_GetAmend_Details(oRequestParam);
        }
        
        public System.Threading.Tasks.Task<AmendDetails[]> Web_GetAmend_DetailsAsync(RequestParam oRequestParam) {
            return base.Channel.Web_GetAmend_DetailsAsync(oRequestParam);
        }
        
        public CustomerResponse[] Web_GetCustomer_Details_WithMapping(CustomerRequest oCustomerRequest) {
            return base.Channel.Web_GetCustomer_Details_WithMapping(oCustomerRequest);
        }
        
        public System.Threading.Tasks.Task<CustomerResponse[]> Web_GetCustomer_Details_WithMappingAsync(CustomerRequest oCustomerRequest) {
            return base.Channel.Web_GetCustomer_Details_WithMappingAsync(oCustomerRequest);
        }
        
        public CustomerResponse[] Web_GetCustomer_Details(CustomerRequest oCustomerRequest) {
            return base.Channel.Web_GetCustomer_Details(oCustomerRequest);
        }
        
        public System.Threading.Tasks.Task<CustomerResponse[]> Web_GetCustomer_DetailsAsync(CustomerRequest oCustomerRequest) {
            return base.Channel.Web_GetCustomer_DetailsAsync(oCustomerRequest);
        }
        
        public RMResponse[] Web_RM_Details(RMRequest oRMRequest) {
            return base.Channel.Web_RM_Details(oRMRequest);
        }
        
        public System.Threading.Tasks.Task<RMResponse[]> Web_RM_DetailsAsync(RMRequest oRMRequest) {
            return base.Channel.Web_RM_DetailsAsync(oRMRequest);
        }
        
        public CounyterPartyResponse[] Get_Counterparty_Details(CounyterPartyRequest oCounyterPartyRequest) {
            return base.Channel.Get_Counterparty_Details(oCounyterPartyRequest);
        }
        
        public System.Threading.Tasks.Task<CounyterPartyResponse[]> Get_Counterparty_DetailsAsync(CounyterPartyRequest oCounyterPartyRequest) {
            return base.Channel.Get_Counterparty_DetailsAsync(oCounyterPartyRequest);
        }
        
        public EntityIDResponse[] Get_EntityID_Details(EntityIDRequest oEntityIDRequest) {
            return base.Channel.Get_EntityID_Details(oEntityIDRequest);
        }
        
        public System.Threading.Tasks.Task<EntityIDResponse[]> Get_EntityID_DetailsAsync(EntityIDRequest oEntityIDRequest) {
            return base.Channel.Get_EntityID_DetailsAsync(oEntityIDRequest);
        }
        
        public string Save_Filter(BusinessFilterReq oBusinessFilterReq) {
            return base.Channel.Save_Filter(oBusinessFilterReq);
        }
        
        public System.Threading.Tasks.Task<string> Save_FilterAsync(BusinessFilterReq oBusinessFilterReq) {
            return base.Channel.Save_FilterAsync(oBusinessFilterReq);
        }
        
        public FilterResponse[] Get_Filter_Details(FilterReq oFilterReq) {
            return base.Channel.Get_Filter_Details(oFilterReq);
        }
        
        public System.Threading.Tasks.Task<FilterResponse[]> Get_Filter_DetailsAsync(FilterReq oFilterReq) {
            return base.Channel.Get_Filter_DetailsAsync(oFilterReq);
        }
        
        public string Update_Filter(BusinessFilterReq oBusinessFilterReq) {
            return base.Channel.Update_Filter(oBusinessFilterReq);
        }
        
        public System.Threading.Tasks.Task<string> Update_FilterAsync(BusinessFilterReq oBusinessFilterReq) {
            return base.Channel.Update_FilterAsync(oBusinessFilterReq);
        }
        
        public bool Delete_Filter(BusinessFilterReq oBusinessFilterReq) {
            return base.Channel.Delete_Filter(oBusinessFilterReq);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_FilterAsync(BusinessFilterReq oBusinessFilterReq) {
            return base.Channel.Delete_FilterAsync(oBusinessFilterReq);
        }
        
        public TargetResponse[] Target_Details() {
            return base.Channel.Target_Details();
        }
        
        public System.Threading.Tasks.Task<TargetResponse[]> Target_DetailsAsync() {
            return base.Channel.Target_DetailsAsync();
        }
        
        public bool Update_Target_Details(TargetRequest[] oTargetRequest) {
            return base.Channel.Update_Target_Details(oTargetRequest);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Target_DetailsAsync(TargetRequest[] oTargetRequest) {
            return base.Channel.Update_Target_DetailsAsync(oTargetRequest);
        }
        
        public TargetLogResponse[] Get_TargetLog_Details(TargetLogRequest oTargetLogRequest) {
            return base.Channel.Get_TargetLog_Details(oTargetLogRequest);
        }
        
        public System.Threading.Tasks.Task<TargetLogResponse[]> Get_TargetLog_DetailsAsync(TargetLogRequest oTargetLogRequest) {
            return base.Channel.Get_TargetLog_DetailsAsync(oTargetLogRequest);
        }
    }
}
