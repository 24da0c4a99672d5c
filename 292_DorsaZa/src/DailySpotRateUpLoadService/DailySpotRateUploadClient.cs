namespace DorsaZa.DailySpotRateUpLoadService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DailySpotRateUploadClient : System.ServiceModel.ClientBase<IDailySpotRateUpload>, IDailySpotRateUpload {
        
        public Asset_DTO[] GetCurrencyOrAsset() {
            return base.Channel.GetCurrencyOrAsset();
        }
        
        public System.Threading.Tasks.Task<Asset_DTO[]> GetCurrencyOrAssetAsync() {
            return base.Channel.GetCurrencyOrAssetAsync();
        }
        
        public bool SaveSpotRates(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strCfgGL_FXRate_Rounding_Decimal, long strEntityID, string strUserID, string StrRoundingRequired, string StrCurrentHostIPAddress) {
            return base.Channel.SaveSpotRates(OA_udfSpotRate, intCount, strCfgGL_FXRate_Rounding_Decimal, strEntityID, strUserID, StrRoundingRequired, StrCurrentHostIPAddress);
        }
        
        public System.Threading.Tasks.Task<bool> SaveSpotRatesAsync(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strCfgGL_FXRate_Rounding_Decimal, long strEntityID, string strUserID, string StrRoundingRequired, string StrCurrentHostIPAddress) {
            return base.Channel.SaveSpotRatesAsync(OA_udfSpotRate, intCount, strCfgGL_FXRate_Rounding_Decimal, strEntityID, strUserID, StrRoundingRequired, StrCurrentHostIPAddress);
        }
        
        public DailySpotRateDeatils[] GetAllPairs(string strDate, string strPairType, string strLocalCCY, string strfindPair) {
            return base.Channel.GetAllPairs(strDate, strPairType, strLocalCCY, strfindPair);
        }
        
        public System.Threading.Tasks.Task<DailySpotRateDeatils[]> GetAllPairsAsync(string strDate, string strPairType, string strLocalCCY, string strfindPair) {
            return base.Channel.GetAllPairsAsync(strDate, strPairType, strLocalCCY, strfindPair);
        }
    }
}
