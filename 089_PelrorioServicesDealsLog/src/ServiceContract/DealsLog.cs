/*
 * Exposes deal-log lookups as service operations: grid rows, trade dates for a deal and
 * debit-settlement checks. Each operation passes its arguments to the shared database provider,
 * maps the result into contract objects with the ToList extension, and returns an array. Any
 * failure is rethrown as a FaultException carrying only the innermost exception's message.
 */
using System;
using System.ServiceModel;
using Pelrorio.Services.DealsLog.DB_DataProvider;
using PelroRio.NDLib.Core.ExtendedMethods;
using Pelrorio.Services.DealsLog.DataContract;

namespace Pelrorio.Services.DealsLog.ServiceContract
{
    public class DealsLog : IDealsLog
    {
        private DealsLog()
        {
            // One provider is created per service instance and is used by all three operations.
            oDB = new DP_DealsLog();        // Creating Instance of DB_Provider Layer
        }

        private DP_DealsLog oDB;

        DC_DealsLog[] IDealsLog.Fill_Grid(DC_Input_Fill_Grid IpDealsLog)
        {
            try
            {
                var list = oDB.DB_Get_Deals_Details(IpDealsLog).ToList<DC_DealsLog>();
                return list.ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps nested exceptions, so the client gets the root cause's
                // message instead of the outer wrapper's.
                throw (new FaultException(ex.GetBaseException().Message));
            }
        }

        DC_Get_Trade_Date[] IDealsLog.Get_Trade_Date(string Deal_ID)
        {
            try
            {
                var list = oDB.DB_GetTradeDate(Deal_ID).ToList<DC_Get_Trade_Date>();
                return list.ToArray();
            }
            catch (Exception ex)
            {
                throw (new FaultException(ex.GetBaseException().Message));
            }
        }

        DC_Check_Debit_Settled[] IDealsLog.Check_Debit_Settled(string Deal_Dir, string RO_ID)
        {
            try
            {
                var list = oDB.DB_Check_Debit_For_Settled(Deal_Dir, RO_ID).ToList<DC_Check_Debit_Settled>();
                return list.ToArray();
            }
            catch (Exception ex)
            {
                throw (new FaultException(ex.GetBaseException().Message));
            }
        }
    }
}
