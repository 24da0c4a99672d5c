/*
 * Declares a WCF service that reads an entity's business dates, returns its log count as a string,
 * updates the next local rollover date from a string, and sets the business date under an
 * application mode.
 */
using PelroRio.SVCLib.Core.Timezone;
using System;
using System.ServiceModel;

namespace PelroRio.Services.BusinessDate
{
    [ServiceContract]
    public interface IBusinessDate
    {
        [OperationContract]
        PelroRio.DataContract.BusinessDate.BusinessTradeDate[] GetBusinessDate(long Entity_ID);

        [OperationContract]
        string GetBusinessDateLogCount(long Entity_ID);

        [OperationContract]
        bool UpdateNextLocalRolloverDate(long Entity_ID, string NextLocalRollOverDate);

        [OperationContract]
        bool SetBusinessDate(Int64 Entity_ID, string ApplicationMode, PelroRio_Trade_Date FTD);
    }
}
