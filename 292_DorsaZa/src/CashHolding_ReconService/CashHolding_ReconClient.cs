#pragma warning disable 1591

namespace DorsaZa.CashHolding_ReconService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CashHolding_ReconClient : System.ServiceModel.ClientBase<ICashHolding_Recon>, ICashHolding_Recon {
        public DC_CashHoldingRecon_MainGrid[] Get_DC_CashHoldingRecon_MainGrid_Data(string EntityID, string FromDate, string ToDate) {
            return base.Channel.Get_DC_CashHoldingRecon_MainGrid_Data(EntityID, FromDate, ToDate);
        }
        
        public System.Threading.Tasks.Task<DC_CashHoldingRecon_MainGrid[]> Get_DC_CashHoldingRecon_MainGrid_DataAsync(string EntityID, string FromDate, string ToDate) {
            return base.Channel.Get_DC_CashHoldingRecon_MainGrid_DataAsync(EntityID, FromDate, ToDate);
        }
        
        public DC_CashHoldingRecon_HistoryGrid[] DB_Get_DC_CashHoldingRecon_HistoryGrid_Data(string EntityId, string FromDate, string ToDate, string Ccy) {
            return base.Channel.DB_Get_DC_CashHoldingRecon_HistoryGrid_Data(EntityId, FromDate, ToDate, Ccy);
        }
        
        public System.Threading.Tasks.Task<DC_CashHoldingRecon_HistoryGrid[]> DB_Get_DC_CashHoldingRecon_HistoryGrid_DataAsync(string EntityId, string FromDate, string ToDate, string Ccy) {
            return base.Channel.DB_Get_DC_CashHoldingRecon_HistoryGrid_DataAsync(EntityId, FromDate, ToDate, Ccy);
        }
    }
}

#pragma warning restore 1591
