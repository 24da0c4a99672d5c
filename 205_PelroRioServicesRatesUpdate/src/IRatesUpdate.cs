/*
 * Defines the WCF service contract for the five rate operations that RatesUpdate implements:
 * reading rates for one pair or ALL, listing pairs, updating one rate row, running the sync-data
 * procedure and bulk-importing rates.
 */
namespace PelroRio.Services.RatesUpdate
{
    using System.ServiceModel;

    /// <summary> Rates Update Interface Class</summary>
    [ServiceContract]
    public interface IRatesUpdate
    {
        [OperationContract]
        DC_RatesUpdate[] Get_RatesUpdate(string CcyPair);

        [OperationContract]
        bool UpdateRates(string RBR_Bid, string RBR_Ask, string RBR_Mid, string RBR_Id, string strDecimal, string Unit, string RBR_Updated_By);

        [OperationContract]
        DC_CCY[] DB_Get_ddlCCY();

        [OperationContract]
        bool DB_UpdateAllData(string RBR_Updated_By);

        [OperationContract]
        bool ImportUpdate(DC_RatesUpdate[] rates);
    }
}
