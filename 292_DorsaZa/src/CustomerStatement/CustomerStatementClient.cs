namespace DorsaZa.CustomerStatement {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerStatementClient : System.ServiceModel.ClientBase<ICustomerStatement>, ICustomerStatement {
        
        public DC_Cust_Details[] Cust_Details(string I_CustomerID, string strDateFromm, string strDateToo) {
            return base.Channel.Cust_Details(I_CustomerID, strDateFromm, strDateToo);
        }
        
        public System.Threading.Tasks.Task<DC_Cust_Details[]> Cust_DetailsAsync(string I_CustomerID, string strDateFromm, string strDateToo) {
            return base.Channel.Cust_DetailsAsync(I_CustomerID, strDateFromm, strDateToo);
        }
        
        public DC_Tran_Details_Acc_details Tran_Details(string _CustID, string dateFrom, string dateTO, DC_Cust_Details[] SMFACCNoTable) {
            return base.Channel.Tran_Details(_CustID, dateFrom, dateTO, SMFACCNoTable);
        }
        
        public System.Threading.Tasks.Task<DC_Tran_Details_Acc_details> Tran_DetailsAsync(string _CustID, string dateFrom, string dateTO, DC_Cust_Details[] SMFACCNoTable) {
            return base.Channel.Tran_DetailsAsync(_CustID, dateFrom, dateTO, SMFACCNoTable);
        }
        
        public DC_Holding_Details[] Holding_Details(string _CustID) {
            return base.Channel.Holding_Details(_CustID);
        }
        
        public System.Threading.Tasks.Task<DC_Holding_Details[]> Holding_DetailsAsync(string _CustID) {
            return base.Channel.Holding_DetailsAsync(_CustID);
        }
        
        public DC_BalDetails[] BalDetails(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo, DCAccounts[] AccNOTable) {
            return base.Channel.BalDetails(dateFrom, dateTo, _facilitycode, _CustID, AccNo, AccNOTable);
        }
        
        public System.Threading.Tasks.Task<DC_BalDetails[]> BalDetailsAsync(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo, DCAccounts[] AccNOTable) {
            return base.Channel.BalDetailsAsync(dateFrom, dateTo, _facilitycode, _CustID, AccNo, AccNOTable);
        }
        
        public DC_BalDetails[] ZeroBalDetails(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo) {
            return base.Channel.ZeroBalDetails(dateFrom, dateTo, _facilitycode, _CustID, AccNo);
        }
        
        public System.Threading.Tasks.Task<DC_BalDetails[]> ZeroBalDetailsAsync(string dateFrom, string dateTo, string _facilitycode, string _CustID, string AccNo) {
            return base.Channel.ZeroBalDetailsAsync(dateFrom, dateTo, _facilitycode, _CustID, AccNo);
        }
        
        public DC_TranctionDetails[] TransactiondDetails(string _CustID, string FromDate, string ToDate) {
            return base.Channel.TransactiondDetails(_CustID, FromDate, ToDate);
        }
        
        public System.Threading.Tasks.Task<DC_TranctionDetails[]> TransactiondDetailsAsync(string _CustID, string FromDate, string ToDate) {
            return base.Channel.TransactiondDetailsAsync(_CustID, FromDate, ToDate);
        }
    }
}
