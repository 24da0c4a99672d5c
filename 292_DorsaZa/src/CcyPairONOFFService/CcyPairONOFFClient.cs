#pragma warning disable 1591

namespace DorsaZa.CcyPairONOFFService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CcyPairONOFFClient : System.ServiceModel.ClientBase<ICcyPairONOFF>, ICcyPairONOFF {
        public Currency[] GetHeaderName(string ProductID) {
            return base.Channel.GetHeaderName(ProductID);
        }
        
        public System.Threading.Tasks.Task<Currency[]> GetHeaderNameAsync(string ProductID) {
            return base.Channel.GetHeaderNameAsync(ProductID);
        }
        
        public Product[] AllProducts() {
            return base.Channel.AllProducts();
        }
        
        public System.Threading.Tasks.Task<Product[]> AllProductsAsync() {
            return base.Channel.AllProductsAsync();
        }
        
        public bool Update_PairInfo(string strPairStatus, string strUpdatedBy, string strProductID, string strEntityID, string strCcyPair, string strPairControl) {
            return base.Channel.Update_PairInfo(strPairStatus, strUpdatedBy, strProductID, strEntityID, strCcyPair, strPairControl);
        }
        
        public System.Threading.Tasks.Task<bool> Update_PairInfoAsync(string strPairStatus, string strUpdatedBy, string strProductID, string strEntityID, string strCcyPair, string strPairControl) {
            return base.Channel.Update_PairInfoAsync(strPairStatus, strUpdatedBy, strProductID, strEntityID, strCcyPair, strPairControl);
        }
        
        public DealCountDetails[] DB_GetDealDetails(string CcyPair) {
            return base.Channel.DB_GetDealDetails(CcyPair);
        }
        
        public System.Threading.Tasks.Task<DealCountDetails[]> DB_GetDealDetailsAsync(string CcyPair) {
            return base.Channel.DB_GetDealDetailsAsync(CcyPair);
        }
        
        public Share[] GetShareName(string strExchange) {
            return base.Channel.GetShareName(strExchange);
        }
        
        public System.Threading.Tasks.Task<Share[]> GetShareNameAsync(string strExchange) {
            return base.Channel.GetShareNameAsync(strExchange);
        }
        
        public DistinctSahres[] GetDistinctShares(string strShare) {
            return base.Channel.GetDistinctShares(strShare);
        }
        
        public System.Threading.Tasks.Task<DistinctSahres[]> GetDistinctSharesAsync(string strShare) {
            return base.Channel.GetDistinctSharesAsync(strShare);
        }
        
        public DealCount[] GetDealCount(string Im_Id) {
            return base.Channel.GetDealCount(Im_Id);
        }
        
        public System.Threading.Tasks.Task<DealCount[]> GetDealCountAsync(string Im_Id) {
            return base.Channel.GetDealCountAsync(Im_Id);
        }
        
        public ShareDetails[] Get_ProductInformation_Share(string strShare) {
            return base.Channel.Get_ProductInformation_Share(strShare);
        }
        
        public System.Threading.Tasks.Task<ShareDetails[]> Get_ProductInformation_ShareAsync(string strShare) {
            return base.Channel.Get_ProductInformation_ShareAsync(strShare);
        }
        
        public bool Insert_Share_Price(string strExchange, string strShare, string strPrice, string date) {
            return base.Channel.Insert_Share_Price(strExchange, strShare, strPrice, date);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_Share_PriceAsync(string strExchange, string strShare, string strPrice, string date) {
            return base.Channel.Insert_Share_PriceAsync(strExchange, strShare, strPrice, date);
        }
        
        public ExpandAllExchange[] AllExchanges() {
            return base.Channel.AllExchanges();
        }
        
        public System.Threading.Tasks.Task<ExpandAllExchange[]> AllExchangesAsync() {
            return base.Channel.AllExchangesAsync();
        }
        
        public DCExpandAllFunds[] AllFunds(string ProductID, string EntityID) {
            return base.Channel.AllFunds(ProductID, EntityID);
        }
        
        public System.Threading.Tasks.Task<DCExpandAllFunds[]> AllFundsAsync(string ProductID, string EntityID) {
            return base.Channel.AllFundsAsync(ProductID, EntityID);
        }
        
        public price_Graph[] pricegraph() {
            return base.Channel.pricegraph();
        }
        
        public System.Threading.Tasks.Task<price_Graph[]> pricegraphAsync() {
            return base.Channel.pricegraphAsync();
        }
        
        public sector_filter_types[] Sector_filterTypes() {
            return base.Channel.Sector_filterTypes();
        }
        
        public System.Threading.Tasks.Task<sector_filter_types[]> Sector_filterTypesAsync() {
            return base.Channel.Sector_filterTypesAsync();
        }
        
        public sector_filter_expand[] Sector_filterExpand() {
            return base.Channel.Sector_filterExpand();
        }
        
        public System.Threading.Tasks.Task<sector_filter_expand[]> Sector_filterExpandAsync() {
            return base.Channel.Sector_filterExpandAsync();
        }
        
        public HolidayList[] GetHolidayList() {
            return base.Channel.GetHolidayList();
        }
        
        public System.Threading.Tasks.Task<HolidayList[]> GetHolidayListAsync() {
            return base.Channel.GetHolidayListAsync();
        }
    }
}

#pragma warning restore 1591
