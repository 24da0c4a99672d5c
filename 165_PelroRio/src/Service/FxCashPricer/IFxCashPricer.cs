/*
 * Declares a WCF service for FX cash pricer records: a paged, searchable fetch per entity and
 * mode, single-record insert or update, delete by id, and a duplicate check on a named field.
 */
using PelroRio.DataContract.FxCashPricer;
using System.ServiceModel;

namespace PelroRio.Service.FxCashPricer
{
    [ServiceContract]
    public interface IFxCashPricer
    {
        [OperationContract]
        FxCashPricerContracts[] GetFxCashPricerDetail(long EntityId, string Mode, int PageNumber, int PageSize, string SearchText);

        [OperationContract]
        bool Insert_UpdateFXCashPricer(FxCashPricerContracts FxCashPricerContracts);

        [OperationContract]
        bool DeleteFXCashPricerDetail(string ID);

        [OperationContract]
        bool CheckDuplicateRecords(string FieldName, string Mode, long EntityID, string ID);
    }
}
