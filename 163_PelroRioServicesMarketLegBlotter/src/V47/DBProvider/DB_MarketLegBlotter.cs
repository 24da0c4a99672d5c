/*
 * Runs the blotter stored procedures against the common database and returns their raw result sets
 * as DataTables. Each method gets an accessor from the factory, builds string IN parameters, calls
 * the procedure, and rethrows any error to the service layer, which wraps it.
 */
namespace PelroRio.Services.MarketLegBlotter.V47.DBProvider
{
    using PelroRio.SVCLib.Core.DB;
    using System;
    using System.Data;
    using System.Collections.Generic;

    /// <summary>
    /// Wraps the two SYTAREL stored procedures. The accessor is fetched fresh on each call and
    /// cleared afterwards.
    /// </summary>
    internal class DB_MarketLegBlotter
    {
        /// <summary>
        /// Instance field written by both methods, so one object must not run two calls at once;
        /// the service creates a new object per request.
        /// </summary>
        private IFINIQDBAccess I_dbConn;

        internal DataTable DB_Get_MarketLegBlotterDetails(string I_FromDate, string I_Todate)
        {
            List<IDbDataParameter> I_Param;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_Param = new List<IDbDataParameter>();

                // Both dates go to the procedure as strings, and no parsing or validation of them
                // happens in this code.
                I_Param.Add(I_dbConn.GetINParameter("@FromDate", I_FromDate, DbType.String));
                I_Param.Add(I_dbConn.GetINParameter("@Todate", I_Todate, DbType.String));
                return I_dbConn.GetDataTableFromStProc("USP_Market_Leg_Blotter", I_Param.ToArray());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                I_Param = null;
            }
        }

        internal DataTable DB_Get_MarketLegBlotterOrderDetails(string I_DealID)
        {
            List<IDbDataParameter> I_Param;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_Param = new List<IDbDataParameter>();

                I_Param.Add(I_dbConn.GetINParameter("@DealID", I_DealID, DbType.String));
                // The deal filter is a single string parameter, and the result table is returned
                // without reshaping.
                return I_dbConn.GetDataTableFromStProc("USP_Market_Leg_Blotter_Order_Details", I_Param.ToArray());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                I_Param = null;
            }
        }
    }
}
