namespace DorsaZa.BoardRateDayCountService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BoardRateDayCountClient : System.ServiceModel.ClientBase<DorsaZa.BoardRateDayCountService.IBoardRateDayCount>, DorsaZa.BoardRateDayCountService.IBoardRateDayCount {
        public bool call_UpdateBoardRate_BatchDayCount(string strUser, string EntityIDs, string ProductCode, string TradeDate, string bnkLocalCurrency, string EnableDynamicWeekendcheck, string DebugOn) {
            return base.Channel.call_UpdateBoardRate_BatchDayCount(strUser, EntityIDs, ProductCode, TradeDate, bnkLocalCurrency, EnableDynamicWeekendcheck, DebugOn);
        }
        
        public System.Threading.Tasks.Task<bool> call_UpdateBoardRate_BatchDayCountAsync(string strUser, string EntityIDs, string ProductCode, string TradeDate, string bnkLocalCurrency, string EnableDynamicWeekendcheck, string DebugOn) {
            return base.Channel.call_UpdateBoardRate_BatchDayCountAsync(strUser, EntityIDs, ProductCode, TradeDate, bnkLocalCurrency, EnableDynamicWeekendcheck, DebugOn);
        }
    }
}
