#pragma warning disable 1591

namespace DorsaZa.Asset_RMModeService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Asset_RMModeClient : System.ServiceModel.ClientBase<IAsset_RMMode>, IAsset_RMMode {
        
        public DC_Asset_PriceData[] Get_AssetPriceData(string LoginID, string AssetCode, string AssetName, string AssetType) {
            return base.Channel.Get_AssetPriceData(LoginID, AssetCode, AssetName, AssetType);
        }
        
        public System.Threading.Tasks.Task<DC_Asset_PriceData[]> Get_AssetPriceDataAsync(string LoginID, string AssetCode, string AssetName, string AssetType) {
            return base.Channel.Get_AssetPriceDataAsync(LoginID, AssetCode, AssetName, AssetType);
        }
        
        public DC_PriceHistory[] Get_PriceHistoryData(string StockCode, string FromDate, string ToDate, string TimePeriod) {
            return base.Channel.Get_PriceHistoryData(StockCode, FromDate, ToDate, TimePeriod);
        }
        
        public System.Threading.Tasks.Task<DC_PriceHistory[]> Get_PriceHistoryDataAsync(string StockCode, string FromDate, string ToDate, string TimePeriod) {
            return base.Channel.Get_PriceHistoryDataAsync(StockCode, FromDate, ToDate, TimePeriod);
        }
        
        public DC_CustomerShareHoldingDetails[] GetCustomerHoldingsData(string Id, string custId, string sharename, string RM) {
            return base.Channel.GetCustomerHoldingsData(Id, custId, sharename, RM);
        }
        
        public System.Threading.Tasks.Task<DC_CustomerShareHoldingDetails[]> GetCustomerHoldingsDataAsync(string Id, string custId, string sharename, string RM) {
            return base.Channel.GetCustomerHoldingsDataAsync(Id, custId, sharename, RM);
        }
        
        public string GetObjectName_RM() {
            return base.Channel.GetObjectName_RM();
        }
        
        public System.Threading.Tasks.Task<string> GetObjectName_RMAsync() {
            return base.Channel.GetObjectName_RMAsync();
        }
        
        public ExpandAllExchange[] AllExchanges(string RM) {
            return base.Channel.AllExchanges(RM);
        }
        
        public System.Threading.Tasks.Task<ExpandAllExchange[]> AllExchangesAsync(string RM) {
            return base.Channel.AllExchangesAsync(RM);
        }
        
        public Exchange[] GetExchange(string RM) {
            return base.Channel.GetExchange(RM);
        }
        
        public System.Threading.Tasks.Task<Exchange[]> GetExchangeAsync(string RM) {
            return base.Channel.GetExchangeAsync(RM);
        }
        
        public price_Graph[] Get_PricegraphData() {
            return base.Channel.Get_PricegraphData();
        }
        
        public System.Threading.Tasks.Task<price_Graph[]> Get_PricegraphDataAsync() {
            return base.Channel.Get_PricegraphDataAsync();
        }
        
        public string GetExchangeCcy_RM(string security) {
            return base.Channel.GetExchangeCcy_RM(security);
        }
        
        public System.Threading.Tasks.Task<string> GetExchangeCcy_RMAsync(string security) {
            return base.Channel.GetExchangeCcy_RMAsync(security);
        }
        
        public DC_RMName[] GetRMnames(string User, string entityID) {
            return base.Channel.GetRMnames(User, entityID);
        }
        
        public System.Threading.Tasks.Task<DC_RMName[]> GetRMnamesAsync(string User, string entityID) {
            return base.Channel.GetRMnamesAsync(User, entityID);
        }
    }
}
#pragma warning restore 1591
