/*
 * Defines the WCF contract for reading and updating counterparty limits. Grid queries and a
 * date-ranged monitoring query return arrays of the data contracts, and one operation writes limit
 * fields passed as strings and reports success as a bool. Lookups supply currency decimal counts
 * and code/value lists.
 */
using PelroRio.Service.CounterpartyLimit.Data_Contract;
using System;
using System.ServiceModel;


namespace PelroRio.Service.CounterpartyLimit
{
    [ServiceContract]
    public interface ICounterpartyLimit
    {

        #region "Methods"
        [OperationContract]
        CounterpartyDetails[] DB_BindDataGrid(string I_EntityID, string strCust_CountptyID, string strAIOAccNo);

        [OperationContract]
        CounterpartyDetails[] DB_BindDataGridCust(string I_EntityID, string strCust_CountptyID, string strAIOAccNo);

        [OperationContract]
        CounterpartyMonitor[] DB_GetCounterpartyLimitData(string strFromDate, string strtodate, long I_lngCustID, long I_lngEntityID);

        /// <summary>
        /// The empty-string defaults are C# compile-time values applied only by callers compiled
        /// against this interface; they are not carried in the service message.
        /// </summary>
        [OperationContract]
        bool DB_UpdatdeDatagrid(String strCustomerId, String strLimitCcy, String strCollThresholdPercentage = "", String strDerivativeLimitperc = "", String strDerivativeLimitAmount = "", String strFx_Exposore_Limit_per = "", String strFx_Exposore_Limit_Amount = "", String strSettlementCcy = "", String strSettlementLimitperc = "", String strSettlementLimitAmount = "", String strUSerID = "");

        [OperationContract]
        int DecimalAmount(String Currency);

        [OperationContract]
        CodeAndValue[] GetCounterparty();

        [OperationContract]
        CodeAndValue[] GetCurrencies();
        #endregion
    }


}
