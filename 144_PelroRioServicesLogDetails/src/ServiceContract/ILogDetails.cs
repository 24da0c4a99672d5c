/*
 * Declares the WCF operations of the log-details service: a filtered deal query, four queries that
 * share one DCDeletionViewerParams argument and return DC_GetData rows, a per-currency rounding
 * lookup and a DCRelManager lookup by an entity string.
 */
using PelroRio.Services.LogDetails.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.LogDetails.ServiceContract
{
    [ServiceContract]
    public interface ILogDetails
    {
        /// <summary>
        /// Every filter is a string that defaults to empty. C# callers compiled against this
        /// interface fill in those defaults; the defaults are not part of the message contract.
        /// </summary>
        [OperationContract]
        DC_GetData[] DB_Get_Data(string DealNo = "", string Deal_Type = "", string Entity_ID = "", string FromDate = "", string ToDate = "", string Product = "", string DateFilterChoice = "", string Deleted = "", string Matured = "", string GlobalServerDate = "", string SegmentCode = "", string HomeEntityId = "", string RelManager = "");

        [OperationContract]
        double GetAssetDefAmountRounding(string Ccy);

        [OperationContract]
        DC_GetData[] GetDeletionViewerDetails(DCDeletionViewerParams IDCDeletionViewerParams);

        [OperationContract]
        DC_GetData[] GetDeletionDueToAmendment(DCDeletionViewerParams IDCDeletionViewerParams);

        [OperationContract]
        DC_GetData[] GetDeletionDueToCancellation(DCDeletionViewerParams IDCDeletionViewerParams);

        [OperationContract]
        DC_GetData[] GetDeletionDueToWrongEntry(DCDeletionViewerParams IDCDeletionViewerParams);

        [OperationContract]
        DCRelManager[] DB_GetRelManager(string strEntity);

    }
}
