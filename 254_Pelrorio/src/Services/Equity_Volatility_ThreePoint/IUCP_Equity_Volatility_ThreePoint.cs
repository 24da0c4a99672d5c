/*
 * WCF contract for three-point equity volatility data: read all rows and shares, insert one row,
 * delete a set of rows, and look up a deal's share by note master id.
 */
namespace PelroRio.Services.Equity_Volatility_ThreePoint {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_Equity_Volatility_ThreePoint {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContract.Equity_Volatility_ThreePoint.EquityVolData[] GetEquityVolData();
        
        [System.ServiceModel.OperationContractAttribute()]
        bool InsertEquityVolData(PelroRio.DataContract.Equity_Volatility_ThreePoint.EquityVolData EquityVolData);
        
        /// <summary>
        /// The rows to delete travel as a DataTable, which is serialized together with its schema.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool DeleteEquityVolData(System.Data.DataTable CheckedData);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContract.Equity_Volatility_ThreePoint.ShareData[] GetShareData();
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetDealShare(int NoteMasterId);
    }
}
