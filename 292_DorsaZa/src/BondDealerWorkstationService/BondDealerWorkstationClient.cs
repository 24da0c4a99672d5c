namespace DorsaZa.BondDealerWorkstationService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BondDealerWorkstationClient : System.ServiceModel.ClientBase<DorsaZa.BondDealerWorkstationService.IBondDealerWorkstation>, DorsaZa.BondDealerWorkstationService.IBondDealerWorkstation {
        public string GetOrderDetails(int Entity_ID, string DealerCode, string Module_Code, string FromDate, string ToDate, string NotemasterId) {
            return base.Channel.GetOrderDetails(Entity_ID, DealerCode, Module_Code, FromDate, ToDate, NotemasterId);
        }
        
        public System.Threading.Tasks.Task<string> GetOrderDetailsAsync(int Entity_ID, string DealerCode, string Module_Code, string FromDate, string ToDate, string NotemasterId) {
            return base.Channel.GetOrderDetailsAsync(Entity_ID, DealerCode, Module_Code, FromDate, ToDate, NotemasterId);
        }
        
        public DC_DWColumnNames[] Get_DWColumnNames(int Entity_ID, string DealerCode, string Module_Code) {
            return base.Channel.Get_DWColumnNames(Entity_ID, DealerCode, Module_Code);
        }
        
        public System.Threading.Tasks.Task<DC_DWColumnNames[]> Get_DWColumnNamesAsync(int Entity_ID, string DealerCode, string Module_Code) {
            return base.Channel.Get_DWColumnNamesAsync(Entity_ID, DealerCode, Module_Code);
        }
        
        public DC_BondDealerWorkstation_HeatMap[] getDataForHeatMap(string NotemasterId, string Dealer, int noOfColumns) {
            return base.Channel.getDataForHeatMap(NotemasterId, Dealer, noOfColumns);
        }
        
        public System.Threading.Tasks.Task<DC_BondDealerWorkstation_HeatMap[]> getDataForHeatMapAsync(string NotemasterId, string Dealer, int noOfColumns) {
            return base.Channel.getDataForHeatMapAsync(NotemasterId, Dealer, noOfColumns);
        }
        
        public DC_Fill_Grid_Meta_Data[] Fill_Grid_Meta_Data(string DealerCode) {
            return base.Channel.Fill_Grid_Meta_Data(DealerCode);
        }
        
        public System.Threading.Tasks.Task<DC_Fill_Grid_Meta_Data[]> Fill_Grid_Meta_DataAsync(string DealerCode) {
            return base.Channel.Fill_Grid_Meta_DataAsync(DealerCode);
        }
        
        public DC_get_DealerCode[] Get_DealerCode() {
            return base.Channel.Get_DealerCode();
        }
        
        public System.Threading.Tasks.Task<DC_get_DealerCode[]> Get_DealerCodeAsync() {
            return base.Channel.Get_DealerCodeAsync();
        }
        
        public bool Update_Meta_Data(DC_UpdateMetaData[] obj) {
            return base.Channel.Update_Meta_Data(obj);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Meta_DataAsync(DC_UpdateMetaData[] obj) {
            return base.Channel.Update_Meta_DataAsync(obj);
        }
        
        public bool Insert_Meta_Data(string Dealer_Code) {
            return base.Channel.Insert_Meta_Data(Dealer_Code);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_Meta_DataAsync(string Dealer_Code) {
            return base.Channel.Insert_Meta_DataAsync(Dealer_Code);
        }
        
        public DC_TopOrderDetails[] getTopOrderDetails(string FromDate, string ToDate) {
            return base.Channel.getTopOrderDetails(FromDate, ToDate);
        }
        
        public System.Threading.Tasks.Task<DC_TopOrderDetails[]> getTopOrderDetailsAsync(string FromDate, string ToDate) {
            return base.Channel.getTopOrderDetailsAsync(FromDate, ToDate);
        }
        
        public DC_BondDealerWorkstation_PriceGraph[] getDataForPriceGraph(string NotemasterId) {
            return base.Channel.getDataForPriceGraph(NotemasterId);
        }
        
        public System.Threading.Tasks.Task<DC_BondDealerWorkstation_PriceGraph[]> getDataForPriceGraphAsync(string NotemasterId) {
            return base.Channel.getDataForPriceGraphAsync(NotemasterId);
        }
    }
}
