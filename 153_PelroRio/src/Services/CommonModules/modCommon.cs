/*
 * Converts a database transaction result into the common service response that service methods
 * hand back to callers.
 */
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.CommonModules
{
    static class modCommon
    {
        internal static PelroRioCommonResponse GetFCRFromDTR(Database_Transaction_Response DTR)
        {
            PelroRioCommonResponse ret = new PelroRioCommonResponse();

            switch (DTR)
            {
                // Only Db_Successful is mapped to Success.
                case Database_Transaction_Response.Db_Successful:
                    {
                        ret.Status = PelroRioProcessStatus.Success;
                        break;
                    }
                // These four outcomes are not treated as failures: the case leaves Status at the
                // value a new response starts with, while any result not listed falls to default
                // and is marked Failed.
                case Database_Transaction_Response.DB_Unsuccessful:
                case Database_Transaction_Response.MC_COPY_PENDING:
                case Database_Transaction_Response.Db_No_Data:
                case Database_Transaction_Response.NO_CHANGE:
                    {
                        break;
                    }
                default:
                    {
                        ret.Status = PelroRioProcessStatus.Failed;
                        break;
                    }
            }
            return ret;
        }
        
    }
}
