/*
 * Declares the WCF service contract for a customer holdings report. Every operation marked here is
 * exposed to clients, and the interface itself keeps no state and fixes no order of calls. Most
 * holding queries take the same four filter strings (entity, customer CIF, customer name, account
 * number) and return arrays of data-contract rows. The chart, summary and feed queries return a
 * DataTable or DataSet, and the rest return single strings or a string array.
 */
using System.Data;
using System.ServiceModel;
using PelroRio.Services.CustomerHoldingReport.DataContract;

namespace PelroRio.Services.CustomerHoldingReport.Service
{
    /// <summary>
    /// The customer holding report service's contract (not in the code; written from CustHoldingReport's
    /// operations): the holdings of each product type, the portfolio look-ups and charts.
    /// </summary>
    [ServiceContract]
    public interface ICustHoldingReport
    {
        /// <summary>
        /// Renaming an operation or any of its parameters changes the message names WCF puts on the
        /// wire. Clients built from the old contract then stop matching, even though the C# still
        /// compiles.
        /// </summary>
        [OperationContract]
        DC_get_CustSDData[] get_CustSDData(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_GetUTData[] DB_get_UT(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_Get_CASA_Data[] DB_Get_CASA_Data(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_Get_GTD_Data[] Get_GTDData(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_get_CustELNData[] get_CustELNData(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_CustMax_YieldData[] get_CustMax_YieldData(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_Cust_Bond_Details[] get_Cust_Bond_Details_dData(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_Cust_Structured_Notes[] get_Cust_Structured_Notes_Data(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_Cust_Shares[] get_Cust_Shares_Data(string Entity, string CustomerCif, string customer_name, string accountNo);
        /// <summary>
        /// Unlike the holding queries, this takes only an entity id and no customer filter.
        /// </summary>
        [OperationContract]
        DC_Get_Portfolio_Summary_Headers[] Get_Portfolio_Summary_Headers(string strEntityID);
        [OperationContract]
        DC_Get_Insurance[] Get_Insurance_Data(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        string GetCustIDfromCIF(string CifNO);
        [OperationContract]
        DC_GetGraphDataForAllocation[] GetGraphDataForAllocation(string CIFNO);
        [OperationContract]
        DC_GetChartsData[] GetChartData(string CIFNO, string benchmark, string investmentobjective);
        /// <summary>
        /// WCF serializes a returned DataTable as XML together with its schema, and serialization
        /// throws if the table has no TableName, so every table returned through this contract must
        /// be named.
        /// </summary>
        [OperationContract]
        DataTable GetCompound_AR(string strCustomerId, string strInvObjective);
        [OperationContract]
        DataTable GetCalendar_YR(string strCustomerId, string strInvObjective);
        [OperationContract]
        DataTable GetAlertFeed(string strCustomerId,string strEntityId);
        [OperationContract]
        DC_GetCommonData[] GetCommonData(string datatype);
        [OperationContract]
        DataTable GetExpRet(string CIFNO, string benchmark, string investmentobjective);
        /// <summary>
        /// A WCF contract cannot hold two operations with the same name unless OperationContract
        /// sets Name, which is why this one and Get_AUM need distinct method names. The date range
        /// arrives as strings, so the contract does not check its format.
        /// </summary>
        [OperationContract]
        DataTable Get_AUM1(string CustomerID, string fromDate, string toDate);
        [OperationContract]
        string[] Get_AccountNo_ForCIF(string CIFNo);
        [OperationContract]
        DataTable GetCustomerInvestObjective(string CustomerID);
        [OperationContract]
        DataTable Get_AUM(string strCustomerId);
        [OperationContract]
        DataTable Get_PRR(string strEntityID, string strCustomerId, string strCustName, string strAccNo);
        [OperationContract]
        string GetCustNameFromID(string CustomerID);
        [OperationContract]
        string Get_Benchmark(string CustomerID);
        [OperationContract]
        DataSet Get_StockSector_Chart_Data(string assetclass, string CustomerID);
        /// <summary>
        /// Takes the customer id as an int, where the other operations here take customer ids as
        /// strings.
        /// </summary>
        [OperationContract]
        string GetCIF(int CustomerID);
        /// <summary>
        /// Filters only by a date range and a customer name, with no entity, CIF or account number.
        /// </summary>
        [OperationContract]
        DC_OtherTransactions[] Get_OtherTransationsData(string FromDate, string ToDate, string customer_name);
        [OperationContract]
        DC_XAUGold[] Get_XAUGold_Data(string Entity, string CustomerCif, string customer_name, string accountNo);
        [OperationContract]
        DC_ModelPortfolio[] Get_ModelPortfolioDetails(string strCustomerId);
        [OperationContract]
        string GetportfolioName(string Customer_ID, string InvestmentObj);
        [OperationContract]
        string GetGroupIDForCustomer(string Customer_ID);
        [OperationContract]
        string Get_Configvalue(string configName);
        [OperationContract]
        DC_KYCFeedbackdetails[] Get_KYCFeedbackdetails(string FeedbackID);
    }
}
