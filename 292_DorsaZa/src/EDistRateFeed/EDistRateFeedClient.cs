namespace DorsaZa.EDistRateFeed {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class EDistRateFeedClient : System.ServiceModel.ClientBase<IEDistRateFeed>, IEDistRateFeed {
        
        public string Save_EDist_Rate_Feed(EDistFeedRateDTO[] arrEDistRateFeed) {
            return base.Channel.Save_EDist_Rate_Feed(arrEDistRateFeed);
        }
        
        public System.Threading.Tasks.Task<string> Save_EDist_Rate_FeedAsync(EDistFeedRateDTO[] arrEDistRateFeed) {
            return base.Channel.Save_EDist_Rate_FeedAsync(arrEDistRateFeed);
        }
        
        public bool Save_FX_Tier_Spread(SpreadManagementDTO[] arrSpreadData, string instrument, string SourceSystem, long EntityId, string UserId) {
            return base.Channel.Save_FX_Tier_Spread(arrSpreadData, instrument, SourceSystem, EntityId, UserId);
        }
        
        public System.Threading.Tasks.Task<bool> Save_FX_Tier_SpreadAsync(SpreadManagementDTO[] arrSpreadData, string instrument, string SourceSystem, long EntityId, string UserId) {
            return base.Channel.Save_FX_Tier_SpreadAsync(arrSpreadData, instrument, SourceSystem, EntityId, UserId);
        }
        
        public bool Save_FX_EOD_Rates(long EntityId, string UserId) {
            return base.Channel.Save_FX_EOD_Rates(EntityId, UserId);
        }
        
        public System.Threading.Tasks.Task<bool> Save_FX_EOD_RatesAsync(long EntityId, string UserId) {
            return base.Channel.Save_FX_EOD_RatesAsync(EntityId, UserId);
        }
        
        public CrossDefDTO[] CrossDef() {
            return base.Channel.CrossDef();
        }
        
        public System.Threading.Tasks.Task<CrossDefDTO[]> CrossDefAsync() {
            return base.Channel.CrossDefAsync();
        }
        
        public bool InitiateFXTierSpreadSaving(SPMParamsDTO oParams) {
            return base.Channel.InitiateFXTierSpreadSaving(oParams);
        }
        
        public System.Threading.Tasks.Task<bool> InitiateFXTierSpreadSavingAsync(SPMParamsDTO oParams) {
            return base.Channel.InitiateFXTierSpreadSavingAsync(oParams);
        }
        
        public bool RefreshConfigurationCache() {
            return base.Channel.RefreshConfigurationCache();
        }
        
        public System.Threading.Tasks.Task<bool> RefreshConfigurationCacheAsync() {
            return base.Channel.RefreshConfigurationCacheAsync();
        }
        
        public RateFeedStatusDTO[] GetRateFeedRunningStatus(int ThresholdToAlertOpsInSecond) {
            return base.Channel.GetRateFeedRunningStatus(ThresholdToAlertOpsInSecond);
        }
        
        public System.Threading.Tasks.Task<RateFeedStatusDTO[]> GetRateFeedRunningStatusAsync(int ThresholdToAlertOpsInSecond) {
            return base.Channel.GetRateFeedRunningStatusAsync(ThresholdToAlertOpsInSecond);
        }
        
        public EDistFeedRateDTO[] GetNonCrossRates() {
            return base.Channel.GetNonCrossRates();
        }
        
        public System.Threading.Tasks.Task<EDistFeedRateDTO[]> GetNonCrossRatesAsync() {
            return base.Channel.GetNonCrossRatesAsync();
        }
    }
}
