/*
 * Implements the WCF service by passing each operation to a DB_loginApprovals and turning the
 * DataTable it returns into a contract array through the ToList extension. Any exception from the
 * data layer is rethrown wrapped in PelroRioServiceException.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.loginApprovals {
    public class loginApprovals : IloginApprovals {
        DB_loginApprovals dbObj = new DB_loginApprovals();

        public DC_GetGroupID[] DB_GetGroupID()
        {
            // A new instance per call keeps the accessor held in its oConn field separate from any
            // other request.
            DB_loginApprovals oDB = new DB_loginApprovals();
            try
            {
                return oDB.DB_GetGroupID().ToList<DC_GetGroupID>().ToArray();
            }
            catch (Exception e)
            {

                // Every failure reaches the client wrapped in PelroRioServiceException rather than
                // as the raw exception.
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oDB = null;
            }
        }
        public DC_Get_PendingApproval_Data[] DB_Get_PendingApproval_Data(string strGroupID)
        {
            DB_loginApprovals oDB = new DB_loginApprovals();
            try
            {
                // strGroupID goes to the data layer unchanged, and each row of the table becomes
                // one array element.
                return oDB.DB_Get_PendingApproval_Data(strGroupID).ToList<DC_Get_PendingApproval_Data>().ToArray();
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
            finally
            {
                oDB = null;
            }
        }
    }
}
