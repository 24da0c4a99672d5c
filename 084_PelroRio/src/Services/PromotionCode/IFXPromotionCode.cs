/*
 * Exposes one operation that returns promotion log rows for a from-to date range, with both dates
 * passed as strings.
 */
using System.Data.SqlClient;
using System.ServiceModel;
using PelroRio.DataContracts.PromotionCode;


using PelroRio.SVCLib.Core;


namespace PelroRio.Services.PromotionCode
{
    [ServiceContract()]
    public interface IFXPromotionCode
    {
        [OperationContract()]

        PromotionLogDetails[] GetPromotionLogData(string FromDate, string ToDate);

    }

}
