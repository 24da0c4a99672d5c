/*
 * Declares the WCF contract for maintaining equity dividends. Exchanges lead to share names, which
 * lead to dividend grid rows. Rows are inserted as EqiDivGridData records and deleted by key
 * strings.
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_EquityDividend;


namespace PelroRio.Services.UCP_EquityDividend
{
    #region UCP Service Interface
    [ServiceContract]
    public interface IUCP_EquityDividend
    {
        [OperationContract]
        Exchange[] GetExchangeName();

        [OperationContract]
        Share[] GetShareName(string strExchange);

        [OperationContract]
        EqiDivGridData[] GetEqiDivGridData(string strExchange, string strShare);

        [OperationContract]
        string GetCurrent_SharePrice(string strShare);

        [OperationContract]
        bool Insert_Note_Dividend(EqiDivGridData[] strEQ);

        /// <summary>
        /// Deletion takes three separate string arrays rather than the EqiDivGridData records used
        /// by Insert_Note_Dividend.
        /// </summary>
        [OperationContract]
        bool Delete_Note_Dividend(string[] strCode, string[] strDividend, string[] strID); 
         
    }
    #endregion
}
