namespace DorsaZa.CustomerPnLService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerPnLClient : System.ServiceModel.ClientBase<ICustomerPnL>, ICustomerPnL {
        public DC_Stock_Pnl_Report[] GetProfitNLossData(string I_CustomerID, string RptMod) {
            return base.Channel.GetProfitNLossData(I_CustomerID, RptMod);
        }

        public System.Threading.Tasks.Task<DC_Stock_Pnl_Report[]> GetProfitNLossDataAsync(string I_CustomerID, string RptMod) {
            return base.Channel.GetProfitNLossDataAsync(I_CustomerID, RptMod);
        }

        public DC_Stock_PNLData_Rpt_BYFacility[] Stock_PNLData_Rpt_BYFacility(string I_CustomerID1, string RptMod1) {
            return base.Channel.Stock_PNLData_Rpt_BYFacility(I_CustomerID1, RptMod1);
        }

        public System.Threading.Tasks.Task<DC_Stock_PNLData_Rpt_BYFacility[]> Stock_PNLData_Rpt_BYFacilityAsync(string I_CustomerID1, string RptMod1) {
            return base.Channel.Stock_PNLData_Rpt_BYFacilityAsync(I_CustomerID1, RptMod1);
        }

        public DC_TWRRMWRR[] Get_TWRRMWRR(string CustomerID) {
            return base.Channel.Get_TWRRMWRR(CustomerID);
        }

        public System.Threading.Tasks.Task<DC_TWRRMWRR[]> Get_TWRRMWRRAsync(string CustomerID) {
            return base.Channel.Get_TWRRMWRRAsync(CustomerID);
        }

        public DC_CustTWRRMWRR[] Get_CustTWRRMWRR(string CustomerID) {
            return base.Channel.Get_CustTWRRMWRR(CustomerID);
        }

        public System.Threading.Tasks.Task<DC_CustTWRRMWRR[]> Get_CustTWRRMWRRAsync(string CustomerID) {
            return base.Channel.Get_CustTWRRMWRRAsync(CustomerID);
        }

        public DC_Stock_Pnl_Report[] GetProfitNLossDataByPortfolio(string I_CustomerID, string RptMod, string sFacDesc) {
            return base.Channel.GetProfitNLossDataByPortfolio(I_CustomerID, RptMod, sFacDesc);
        }

        public System.Threading.Tasks.Task<DC_Stock_Pnl_Report[]> GetProfitNLossDataByPortfolioAsync(string I_CustomerID, string RptMod, string sFacDesc) {
            return base.Channel.GetProfitNLossDataByPortfolioAsync(I_CustomerID, RptMod, sFacDesc);
        }
    }
}
