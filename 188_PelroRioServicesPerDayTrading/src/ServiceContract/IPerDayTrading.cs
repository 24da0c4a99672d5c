/*
 * Declares the WCF service contract for per-day trading: grid data queries, insert and update of a
 * trading record, counterparty and login-entity lookups, and limit triggers, with inputs passed
 * mostly as strings.
 */
using System.ServiceModel;
using PelroRio.Services.PerDayTrading.DataContract;

namespace PelroRio.Services.PerDayTrading.ServiceContract
{
    /// <summary>
    /// Only members marked OperationContract are exposed to WCF clients.
    /// </summary>
    [ServiceContract]
    public interface IPerDayTrading
    {
        [OperationContract]
        FillDataGridDTO[] GetFill_DataGrid(string EntityID, string strIssuerbuyerEntity, string strAppUser);

        /// <summary>
        /// Takes the same arguments as GetFill_DataGrid plus a TradeDate string.
        /// </summary>
        [OperationContract]
        FillDataGridDTO[] GetFill_DataGrid_withTradeDate(string EntityID, string strIssuerbuyerEntity, string strAppUser, string TradeDate);

        [OperationContract]
        bool Insert_PerDayTrading(PerDayTradingTypeDef objPerDayTradingTypeDef, string StrAppUser);

        [OperationContract]
        bool Update_PerDayTrading(PerDayTradingTypeDef objPerDayTradingTypeDef, string I_StrAppUser);

        [OperationContract]
        GetCounterpartyDTO[] GetCounterparty();

        [OperationContract]
        Get_LoginEntityDTO[] Get_LoginEntity(string LoginId, string LoginName);

        [OperationContract]
        bool PerDayTrading_TriggerLimit(string strProduct, string strPP_CODE, string strEntity_ID, string strOrderQty, string strCcy);

        /// <summary>
        /// The default value for tradedate applies only to C# callers using this interface
        /// directly. WCF metadata does not carry it, so proxy callers must pass the argument.
        /// </summary>
        [OperationContract]
        bool PerDayTrading_TriggerLimit_withTradeDate(string strProduct, string strPP_CODE, string strEntity_ID, string strOrderQty, string strCcy, string tradedate = "");
    }
}
