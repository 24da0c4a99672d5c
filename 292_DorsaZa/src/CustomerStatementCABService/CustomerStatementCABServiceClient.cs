#pragma warning disable 1591

namespace DorsaZa.CustomerStatementCABService {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CustomerStatementCABServiceClient : System.ServiceModel.ClientBase<ICustomerStatementCABService>, ICustomerStatementCABService {
        
        
        public string useFolderBYRWM(string Cust_Id, 
                    string PF_Folder_Name, 
                    string note_Mater_ID) {
            return base.Channel.useFolderBYRWM(Cust_Id, PF_Folder_Name, note_Mater_ID);
        }
        
        public System.Threading.Tasks.Task<string> useFolderBYRWMAsync(string Cust_Id, string PF_Folder_Name, string note_Mater_ID) {
            return base.Channel.useFolderBYRWMAsync(Cust_Id, PF_Folder_Name, note_Mater_ID);
        }
        
        public GetFolderNameDTO[] GetFolderName(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetFolderName(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetFolderNameDTO[]> GetFolderNameAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetFolderNameAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerAccountnewDTO[] GetCustomerAccountnew(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAccountnew(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerAccountnewDTO[]> GetCustomerAccountnewAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAccountnewAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerOrderPlacedDTO[] GetCustomerOrderPlaced(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerOrderPlaced(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerOrderPlacedDTO[]> GetCustomerOrderPlacedAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerOrderPlacedAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetTileOrderDTO[] GetTileOrder() {
            return base.Channel.GetTileOrder();
        }
        
        public System.Threading.Tasks.Task<GetTileOrderDTO[]> GetTileOrderAsync() {
            return base.Channel.GetTileOrderAsync();
        }
        
        public bool UpdateTileOrder(string TileOrder) {
            return base.Channel.UpdateTileOrder(TileOrder);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateTileOrderAsync(string TileOrder) {
            return base.Channel.UpdateTileOrderAsync(TileOrder);
        }
        
        public GetCustomerOrderPlaced_ChartDTO[] GetCustomerOrderPlaced_Chart(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerOrderPlaced_Chart(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerOrderPlaced_ChartDTO[]> GetCustomerOrderPlaced_ChartAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerOrderPlaced_ChartAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetRFQChart_DonutDTO[] GetRFQChart_Donut(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetRFQChart_Donut(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetRFQChart_DonutDTO[]> GetRFQChart_DonutAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetRFQChart_DonutAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerPositionSpeedometerDTO[] GetCustomerPositionSpeedometer(string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPositionSpeedometer(I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerPositionSpeedometerDTO[]> GetCustomerPositionSpeedometerAsync(string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPositionSpeedometerAsync(I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerDocGeneratedDTO[] GetCustomerDocGenerated(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerDocGenerated(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerDocGeneratedDTO[]> GetCustomerDocGeneratedAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerDocGeneratedAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public DB_Get_CustomerPosition1DTO[] GetCustomerPosition1(string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPosition1(I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<DB_Get_CustomerPosition1DTO[]> GetCustomerPosition1Async(string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPosition1Async(I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerPosition_ELNDTO[] GetCustomerPositionELN(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPositionELN(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerPosition_ELNDTO[]> GetCustomerPositionELNAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPositionELNAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerPosition_ELNDTO[] GetCustomerPosition(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPosition(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerPosition_ELNDTO[]> GetCustomerPositionAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerPositionAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public string GetCustomerKYCDate(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerKYCDate(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<string> GetCustomerKYCDateAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerKYCDateAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public string GetCustomerSignatory(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerSignatory(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<string> GetCustomerSignatoryAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerSignatoryAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerAcStatusAndRMNameDTO[] GetCustomerAcStatusAndRMName(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAcStatusAndRMName(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerAcStatusAndRMNameDTO[]> GetCustomerAcStatusAndRMNameAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAcStatusAndRMNameAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerDefaultSettlementInstructionsDTO[] GetCustomerDefaultSettlementInstructions(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerDefaultSettlementInstructions(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerDefaultSettlementInstructionsDTO[]> GetCustomerDefaultSettlementInstructionsAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerDefaultSettlementInstructionsAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerDefaultSettlementInstructionsDTO[] GetCustomerSpecialSettlementInstructions(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerSpecialSettlementInstructions(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerDefaultSettlementInstructionsDTO[]> GetCustomerSpecialSettlementInstructionsAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerSpecialSettlementInstructionsAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerAccHoldersDTO[] GetCustomerAccHolders(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAccHolders(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerAccHoldersDTO[]> GetCustomerAccHoldersAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAccHoldersAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerRelatedCustomersDTO[] GetCustomerRelatedCustomers(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerRelatedCustomers(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerRelatedCustomersDTO[]> GetCustomerRelatedCustomersAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerRelatedCustomersAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetUpcomingMaturitiesDTO[] GetUpcomingMaturities(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetUpcomingMaturities(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetUpcomingMaturitiesDTO[]> GetUpcomingMaturitiesAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetUpcomingMaturitiesAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetNextMaturitiesDTO[] GetNextMaturities(string Cust_Id) {
            return base.Channel.GetNextMaturities(Cust_Id);
        }
        
        public System.Threading.Tasks.Task<GetNextMaturitiesDTO[]> GetNextMaturitiesAsync(string Cust_Id) {
            return base.Channel.GetNextMaturitiesAsync(Cust_Id);
        }
        
        public int GetDueMaturities(string Cust_Id) {
            return base.Channel.GetDueMaturities(Cust_Id);
        }
        
        public System.Threading.Tasks.Task<int> GetDueMaturitiesAsync(string Cust_Id) {
            return base.Channel.GetDueMaturitiesAsync(Cust_Id);
        }
        
        public GetUpcomingCouponsDTO[] GetUpcomingCoupons(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetUpcomingCoupons(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetUpcomingCouponsDTO[]> GetUpcomingCouponsAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetUpcomingCouponsAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }

        public GetUpcomingCouponsDTO[] GetNextCouponDate(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName)
        {
            return base.Channel.GetNextCouponDate(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }

        public System.Threading.Tasks.Task<GetUpcomingCouponsDTO[]> GetNextCouponDateAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName)
        {
            return base.Channel.GetNextCouponDateAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }

        public GetLastCoupons_PaidDTO[] GetLastCoupons_Paid(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetLastCoupons_Paid(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetLastCoupons_PaidDTO[]> GetLastCoupons_PaidAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetLastCoupons_PaidAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetPortfolioDTO[] GetPortfolio(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetPortfolio(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetPortfolioDTO[]> GetPortfolioAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetPortfolioAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerAllocationDTO[] GetCustomerAllocation(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAllocation(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerAllocationDTO[]> GetCustomerAllocationAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerAllocationAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetBenchmarkNameDTO[] GetBenchmarkName(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetBenchmarkName(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetBenchmarkNameDTO[]> GetBenchmarkNameAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetBenchmarkNameAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetProductAgreementsDTO[] Get_ProductAgreements(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.Get_ProductAgreements(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetProductAgreementsDTO[]> Get_ProductAgreementsAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.Get_ProductAgreementsAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetProductOffersDTO[] GetProductOffers(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetProductOffers(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetProductOffersDTO[]> GetProductOffersAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetProductOffersAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerNoteRFQDTO[] GetCustomerNoteRFQ(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerNoteRFQ(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerNoteRFQDTO[]> GetCustomerNoteRFQAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerNoteRFQAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerNoteRFQChartDataDTO[] GetCustomerNoteRFQChartData(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.GetCustomerNoteRFQChartData(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<GetCustomerNoteRFQChartDataDTO[]> GetCustomerNoteRFQChartDataAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.GetCustomerNoteRFQChartDataAsync(PF_Folder_Name, Cust_Id);
        }
        
        public GetAvgRFQRepliedDTO[] GetAvgRFQReplied(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.GetAvgRFQReplied(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<GetAvgRFQRepliedDTO[]> GetAvgRFQRepliedAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.GetAvgRFQRepliedAsync(PF_Folder_Name, Cust_Id);
        }
        
        public GetPastEventsDTO[] GetPastEvents(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetPastEvents(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetPastEventsDTO[]> GetPastEventsAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetPastEventsAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetColDataDistDTO[] GetColDataDist(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetColDataDist(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetColDataDistDTO[]> GetColDataDistAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetColDataDistAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetExpDataDistDTO[] GetExpDataDist(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetExpDataDist(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetExpDataDistDTO[]> GetExpDataDistAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetExpDataDistAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetLimitUtilizationDTO[] GetLimitUtilization(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetLimitUtilization(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetLimitUtilizationDTO[]> GetLimitUtilizationAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetLimitUtilizationAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public string GetGroupId(string PF_Folder_Name, string LoginID, string EntityId, string Cust_Id) {
            return base.Channel.GetGroupId(PF_Folder_Name, LoginID, EntityId, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<string> GetGroupIdAsync(string PF_Folder_Name, string LoginID, string EntityId, string Cust_Id) {
            return base.Channel.GetGroupIdAsync(PF_Folder_Name, LoginID, EntityId, Cust_Id);
        }
        
        public GetGroupMemberDTO[] Get_GroupMember(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.Get_GroupMember(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetGroupMemberDTO[]> Get_GroupMemberAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.Get_GroupMemberAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCorporateActionsDTO[] GetCorporateActions(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCorporateActions(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCorporateActionsDTO[]> GetCorporateActionsAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCorporateActionsAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetContactRMDetailsDTO[] GetContactRM_Details(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetContactRM_Details(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetContactRMDetailsDTO[]> GetContactRM_DetailsAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetContactRM_DetailsAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetBranchLocationjsonDTO[] GetBranchLocation(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetBranchLocation(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetBranchLocationjsonDTO[]> GetBranchLocationAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetBranchLocationAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCallHistoryLogDTO[] GetCallHistoryLog(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCallHistoryLog(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCallHistoryLogDTO[]> GetCallHistoryLogAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCallHistoryLogAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetAUM1DTO[] GetAUM1(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetAUM1(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetAUM1DTO[]> GetAUM1Async(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetAUM1Async(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetBenchmarkParamDTO[] GetBenchmarkParam(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetBenchmarkParam(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetBenchmarkParamDTO[]> GetBenchmarkParamAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetBenchmarkParamAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerGroupDTO[] GetCustomerGroup(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerGroup(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<GetCustomerGroupDTO[]> GetCustomerGroupAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.GetCustomerGroupAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCustomerFromGroupDTO[] GetCustomerFromGroup(string PF_Folder_Name, string CustomerGroup) {
            return base.Channel.GetCustomerFromGroup(PF_Folder_Name, CustomerGroup);
        }
        
        public System.Threading.Tasks.Task<GetCustomerFromGroupDTO[]> GetCustomerFromGroupAsync(string PF_Folder_Name, string CustomerGroup) {
            return base.Channel.GetCustomerFromGroupAsync(PF_Folder_Name, CustomerGroup);
        }
        
        public PelroRioCommonResponse UpdateClientRiskRating(string PF_Folder_Name, string CustId, string RiskRating) {
            return base.Channel.UpdateClientRiskRating(PF_Folder_Name, CustId, RiskRating);
        }
        
        public System.Threading.Tasks.Task<PelroRioCommonResponse> UpdateClientRiskRatingAsync(string PF_Folder_Name, string CustId, string RiskRating) {
            return base.Channel.UpdateClientRiskRatingAsync(PF_Folder_Name, CustId, RiskRating);
        }
        
        public string Get_ClientRiskRating(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.Get_ClientRiskRating(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public System.Threading.Tasks.Task<string> Get_ClientRiskRatingAsync(string PF_Folder_Name, string I_FromDate, string I_Todate, long I_Entity_Id, string Cust_Id, string serverName) {
            return base.Channel.Get_ClientRiskRatingAsync(PF_Folder_Name, I_FromDate, I_Todate, I_Entity_Id, Cust_Id, serverName);
        }
        
        public GetCreditSummaryeventgridDTO[] GetCreditSummary_event_grid(string PF_Folder_Name, string LoginID, string EntityId, string Cust_Id, string TblNo) {
            return base.Channel.GetCreditSummary_event_grid(PF_Folder_Name, LoginID, EntityId, Cust_Id, TblNo);
        }
        
        public System.Threading.Tasks.Task<GetCreditSummaryeventgridDTO[]> GetCreditSummary_event_gridAsync(string PF_Folder_Name, string LoginID, string EntityId, string Cust_Id, string TblNo) {
            return base.Channel.GetCreditSummary_event_gridAsync(PF_Folder_Name, LoginID, EntityId, Cust_Id, TblNo);
        }
        
        public GetCreditSummaryDTO[] Get_CreditSummary(string PF_Folder_Name, string Cust_Id, string TblNo) {
            return base.Channel.Get_CreditSummary(PF_Folder_Name, Cust_Id, TblNo);
        }
        
        public System.Threading.Tasks.Task<GetCreditSummaryDTO[]> Get_CreditSummaryAsync(string PF_Folder_Name, string Cust_Id, string TblNo) {
            return base.Channel.Get_CreditSummaryAsync(PF_Folder_Name, Cust_Id, TblNo);
        }
        
        public GetPA_Avg_usd_bymonthgDTO[] Get_PA_Avg_usd_revenue_bymonth(string PF_Folder_Name, string Cust_Id, string Month, string Year) {
            return base.Channel.Get_PA_Avg_usd_revenue_bymonth(PF_Folder_Name, Cust_Id, Month, Year);
        }
        
        public System.Threading.Tasks.Task<GetPA_Avg_usd_bymonthgDTO[]> Get_PA_Avg_usd_revenue_bymonthAsync(string PF_Folder_Name, string Cust_Id, string Month, string Year) {
            return base.Channel.Get_PA_Avg_usd_revenue_bymonthAsync(PF_Folder_Name, Cust_Id, Month, Year);
        }
        
        public GetPA_Avg_usd_bymonthgDTO[] Get_PA_Avg_usd_volume_bymonth(string PF_Folder_Name, string Cust_Id, string Month, string Year) {
            return base.Channel.Get_PA_Avg_usd_volume_bymonth(PF_Folder_Name, Cust_Id, Month, Year);
        }
        
        public System.Threading.Tasks.Task<GetPA_Avg_usd_bymonthgDTO[]> Get_PA_Avg_usd_volume_bymonthAsync(string PF_Folder_Name, string Cust_Id, string Month, string Year) {
            return base.Channel.Get_PA_Avg_usd_volume_bymonthAsync(PF_Folder_Name, Cust_Id, Month, Year);
        }
        
        public Get_PA_Highest_usd_revenue_ofanydealDTO[] Get_PA_Highest_usd_revenue_ofanydeal(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_PA_Highest_usd_revenue_ofanydeal(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<Get_PA_Highest_usd_revenue_ofanydealDTO[]> Get_PA_Highest_usd_revenue_ofanydealAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_PA_Highest_usd_revenue_ofanydealAsync(PF_Folder_Name, Cust_Id);
        }
        
        public GetPA_Avgtime_ofday_fordeal_bookingDTO[] Get_PA_Avg_time_ofday_fordeal_booking(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_PA_Avg_time_ofday_fordeal_booking(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<GetPA_Avgtime_ofday_fordeal_bookingDTO[]> Get_PA_Avg_time_ofday_fordeal_bookingAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_PA_Avg_time_ofday_fordeal_bookingAsync(PF_Folder_Name, Cust_Id);
        }
        
        public Get_PA_Avg_Product_TenorDTO[] Get_PA_Avg_Product_Tenor(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_PA_Avg_Product_Tenor(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<Get_PA_Avg_Product_TenorDTO[]> Get_PA_Avg_Product_TenorAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_PA_Avg_Product_TenorAsync(PF_Folder_Name, Cust_Id);
        }
        
        public string Insert_Workflow_Token_forCustomer(string PF_Folder_Name, string Cust_Id, string Cust_Name, string loginID, string workflowType, string workflowID) {
            return base.Channel.Insert_Workflow_Token_forCustomer(PF_Folder_Name, Cust_Id, Cust_Name, loginID, workflowType, workflowID);
        }
        
        public System.Threading.Tasks.Task<string> Insert_Workflow_Token_forCustomerAsync(string PF_Folder_Name, string Cust_Id, string Cust_Name, string loginID, string workflowType, string workflowID) {
            return base.Channel.Insert_Workflow_Token_forCustomerAsync(PF_Folder_Name, Cust_Id, Cust_Name, loginID, workflowType, workflowID);
        }
        
        public Get_FXDerivativesTransactionsDTO[] Get_FXDerivativesTransactions(string PF_Folder_Name, string I_Entity_Id, string Cust_Id, string ServerName) {
            return base.Channel.Get_FXDerivativesTransactions(PF_Folder_Name, I_Entity_Id, Cust_Id, ServerName);
        }
        
        public System.Threading.Tasks.Task<Get_FXDerivativesTransactionsDTO[]> Get_FXDerivativesTransactionsAsync(string PF_Folder_Name, string I_Entity_Id, string Cust_Id, string ServerName) {
            return base.Channel.Get_FXDerivativesTransactionsAsync(PF_Folder_Name, I_Entity_Id, Cust_Id, ServerName);
        }
        
        public Get_CashequityTransactionsDTO[] GetCashequityTransactions(string PF_Folder_Name, string I_Entity_Id, string Cust_Id, string ServerName) {
            return base.Channel.GetCashequityTransactions(PF_Folder_Name, I_Entity_Id, Cust_Id, ServerName);
        }
        
        public System.Threading.Tasks.Task<Get_CashequityTransactionsDTO[]> GetCashequityTransactionsAsync(string PF_Folder_Name, string I_Entity_Id, string Cust_Id, string ServerName) {
            return base.Channel.GetCashequityTransactionsAsync(PF_Folder_Name, I_Entity_Id, Cust_Id, ServerName);
        }
        
        public Get_CorporateActionsDetailsDTO[] Get_CorporateActionsDetails(string PF_Folder_Name, string I_Entity_Id, string Cust_Id, string ServerName) {
            return base.Channel.Get_CorporateActionsDetails(PF_Folder_Name, I_Entity_Id, Cust_Id, ServerName);
        }
        
        public System.Threading.Tasks.Task<Get_CorporateActionsDetailsDTO[]> Get_CorporateActionsDetailsAsync(string PF_Folder_Name, string I_Entity_Id, string Cust_Id, string ServerName) {
            return base.Channel.Get_CorporateActionsDetailsAsync(PF_Folder_Name, I_Entity_Id, Cust_Id, ServerName);
        }
        
        public Get_RecommondationBSDTO[] Get_RecommondationBS(string PF_Folder_Name, string Cust_Id, string BS_Direction, string Recommendation_Direction) {
            return base.Channel.Get_RecommondationBS(PF_Folder_Name, Cust_Id, BS_Direction, Recommendation_Direction);
        }
        
        public System.Threading.Tasks.Task<Get_RecommondationBSDTO[]> Get_RecommondationBSAsync(string PF_Folder_Name, string Cust_Id, string BS_Direction, string Recommendation_Direction) {
            return base.Channel.Get_RecommondationBSAsync(PF_Folder_Name, Cust_Id, BS_Direction, Recommendation_Direction);
        }
        
        public Get_TotalPerMonthDTO[] Get_TotalRevenuePerMonth(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_TotalRevenuePerMonth(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<Get_TotalPerMonthDTO[]> Get_TotalRevenuePerMonthAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_TotalRevenuePerMonthAsync(PF_Folder_Name, Cust_Id);
        }
        
        public Get_TotalPerMonthDTO[] Get_VolumePerMonth(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_VolumePerMonth(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<Get_TotalPerMonthDTO[]> Get_VolumePerMonthAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_VolumePerMonthAsync(PF_Folder_Name, Cust_Id);
        }
        
        public Get_Top5DTO[] Get_Top5Products(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_Top5Products(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<Get_Top5DTO[]> Get_Top5ProductsAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_Top5ProductsAsync(PF_Folder_Name, Cust_Id);
        }
        
        public Get_Top5DTO[] Get_Top5Rms(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_Top5Rms(PF_Folder_Name, Cust_Id);
        }
        
        public System.Threading.Tasks.Task<Get_Top5DTO[]> Get_Top5RmsAsync(string PF_Folder_Name, string Cust_Id) {
            return base.Channel.Get_Top5RmsAsync(PF_Folder_Name, Cust_Id);
        }
        
        public Get_GapAnalysisDTO[] Get_GapAnalysis(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_GapAnalysis(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public System.Threading.Tasks.Task<Get_GapAnalysisDTO[]> Get_GapAnalysisAsync(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_GapAnalysisAsync(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public Get_BenchmarkStrategiesDTO[] Get_BenchmarkStrategies(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_BenchmarkStrategies(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public System.Threading.Tasks.Task<Get_BenchmarkStrategiesDTO[]> Get_BenchmarkStrategiesAsync(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_BenchmarkStrategiesAsync(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public Get_ActualPortfolioDTO[] Get_ActualPortfolio(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_ActualPortfolio(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public System.Threading.Tasks.Task<Get_ActualPortfolioDTO[]> Get_ActualPortfolioAsync(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_ActualPortfolioAsync(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public Get_Allocation_ByCCYDTO[] Get_Allocation_By_CCY(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_Allocation_By_CCY(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public System.Threading.Tasks.Task<Get_Allocation_ByCCYDTO[]> Get_Allocation_By_CCYAsync(string PF_Folder_Name, string Cust_Id, string i_EntityID) {
            return base.Channel.Get_Allocation_By_CCYAsync(PF_Folder_Name, Cust_Id, i_EntityID);
        }
        
        public GetPortfolioConstraintsDTO[] GetPortfolioConstraints(string PF_Folder_Name, string CustId) {
            return base.Channel.GetPortfolioConstraints(PF_Folder_Name, CustId);
        }
        
        public System.Threading.Tasks.Task<GetPortfolioConstraintsDTO[]> GetPortfolioConstraintsAsync(string PF_Folder_Name, string CustId) {
            return base.Channel.GetPortfolioConstraintsAsync(PF_Folder_Name, CustId);
        }
    }
}

#pragma warning restore 1591
