/*
 * Exposes three WCF operations, each returning an array: DC_DealsLog records for a grid filter,
 * trade dates for a deal ID, and debit flags for Deal_Dir and RO_ID.
 */
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using Pelrorio.Services.DealsLog.DataContract;

namespace Pelrorio.Services.DealsLog.ServiceContract
{
    [ServiceContract]
    public interface IDealsLog
    {
        [OperationContract]
        DC_DealsLog[] Fill_Grid(DC_Input_Fill_Grid IpDealsLog);

        [OperationContract]
        DC_Get_Trade_Date[] Get_Trade_Date(string Deal_ID);

        [OperationContract]
        DC_Check_Debit_Settled[] Check_Debit_Settled(string Deal_Dir, string RO_ID);
    }
}
