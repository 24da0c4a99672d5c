/*
 * Passes the request's customer ID and portfolio to the data layer, converts the returned table
 * into contract objects, and wraps any failure in a service exception.
 */
namespace PelroRio.Services.LTransAPI.V47 {
    using System;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.SVCLib.Core.Com;
    public class LTransAPI : ILTransAPI {

        #region GetCustomerLatestTransactions
        public DC_CustomerLatestTransactions[] GetCustomerLatestTransactions(Request request) {
            try {
                DB_LTransAPI DB = new DB_LTransAPI();
                // A null request fails here, and that failure is also wrapped below.
                return DB.DB_GetCustomerLatestTransactions(request.CustomerID, request.Portfolio).ToList<DC_CustomerLatestTransactions>().ToArray();
            } catch (Exception ex) {
                throw new PelroRioServiceException(ex);
            } finally {
            }
        }
        #endregion
    }
}
