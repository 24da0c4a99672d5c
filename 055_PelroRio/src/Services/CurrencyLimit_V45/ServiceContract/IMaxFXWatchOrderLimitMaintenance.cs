/*
 * Declares the internal WCF operations for the maximum order limit. They cover reading default and
 * viewer records, an update that passes the count as a string along with the modifier and an int
 * entity, verify and reject on a CheckerMaxOrderLimit_DTO, and the audit report.
 */
using PelroRio.Services.CurrencyLimit_V45.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.CurrencyLimit_V45.ServiceContract
{
    [ServiceContract]
    internal interface IMaxFXWatchOrderLimitMaintenance
    {
        [OperationContract]
        MaxOrderLimit_DTO[] setDefaultMaxOrderLimit();

        [OperationContract]
        MaxOrderLimit_DTO[] viewerRecord();

        [OperationContract]
        bool UpdateMaxOrderLimit(string VerifiedMaxOrderCount, string LastModifiedBy, int EntityId);

        [OperationContract]
        bool VerifyMaxOrderLimit(CheckerMaxOrderLimit_DTO oVerifyMaxOrderLimit);

        [OperationContract]
        bool rejectMaxOrderLimit(CheckerMaxOrderLimit_DTO oVerifyMaxOrderLimit);

        [OperationContract]
        CheckerMaxOrderLimitLog_DTO[] MaxFXWatchOrderLimitMaintenance_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
    }
}
