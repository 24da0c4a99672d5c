/*
 * WCF contract behind an equity volatility surface grid: list the exchanges, then the shares of
 * one exchange, then load grid rows for an exchange and share pair, and write back by inserting
 * rows or deleting them by id.
 */
namespace PelroRio.Services.Equity_VolatilitySurface {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_Equity_VolatilitySurface {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContract.Equity_VolatilitySurface.Exchange[] GetExchangeName();
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContract.Equity_VolatilitySurface.Share[] GetShareName(string exchange);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContract.Equity_VolatilitySurface.EqVolGridData[] GetEqiVolGridData(string exchange, string share);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_Volatility_Surface(PelroRio.DataContract.Equity_VolatilitySurface.EqVolGridData[] data);
        
        /// <summary>
        /// This returns nothing, so unlike the insert it reports no result to the caller.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void Delete_Volatility_Surface(string[] idArr);
    }
}
