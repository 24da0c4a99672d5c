/*
 * Exposes a reflection call taking a note master id and a path, a read of the latest RFQ id as a
 * string, and a UDF table update that takes no inputs.
 */
using System.ServiceModel;

using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.UCP_Reflection
{
    [ServiceContract()]
    interface ISrvUCP_Reflection
    {
        [OperationContract()]
        Database_Transaction_Response Call_Reflection(string sNoteMasterId, string spath);

        [OperationContract()]
        string DB_GetLatestRFQID();

        [OperationContract()]
        Database_Transaction_Response DB_UpdateUDFTableRFQ(); 
    }
}
