/*
 * Runs stored procedures against the common database and returns what they produce as DataTables,
 * one public method per procedure. Each method builds the same five string parameters from a
 * RequestData, lazily gets an accessor from the factory, calls its procedure and hands back the
 * accessor's table. In a finally block each method then resets the accessor, parameter and builder
 * fields to null, so every call starts again from the factory. EventAlert creates a new instance
 * for each request, so these fields are not shared between requests.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.EventAlert.V47
{
    internal class DB_EventAlert
    {
        private StringBuilder strSQL;
        /// <summary>
        /// Database accessor, null outside a call; it is obtained inside a method and released in
        /// that method's finally block.
        /// </summary>
        private IFINIQDBAccess objDBAcc;
        /// <summary>
        /// Parameter array for the procedure in progress, rebuilt on every call and cleared
        /// afterwards.
        /// </summary>
        private IDbDataParameter[] param;

        /// <summary>
        /// Runs EventAlert_UpcomingCoupons and returns the accessor's table directly, so column
        /// names come from the procedure.
        /// </summary>
        public DataTable GetUpcomingCoupon(RequestData CouponRequest)
        {
            DataTable dtbData = new DataTable("dtData");
            try
            {
                // The finally block nulls the field, so after any completed call this is true
                // again and a fresh accessor is fetched.
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // All five values, dates included, are sent as DbType.String, so the date text
                // reaches the procedure exactly as the caller wrote it. The names must match the
                // procedure's parameter names.
                param = new IDbDataParameter[5];
                param[0] = objDBAcc.GetINParameter("@CustomerID", CouponRequest.CustomerID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Entity_ID", CouponRequest.Entity_ID, DbType.String);
                param[2] = objDBAcc.GetINParameter("@fromDate", CouponRequest.fromDate, DbType.String);
                param[3] = objDBAcc.GetINParameter("@toDate", CouponRequest.toDate, DbType.String);
                param[4] = objDBAcc.GetINParameter("@Period", CouponRequest.Period, DbType.String);


                return objDBAcc.GetDataTableFromStProc("EventAlert_UpcomingCoupons", param);
            }
            catch (Exception ex)
            {
                // Any accessor or procedure failure goes on to the caller, and the finally block
                // still runs.
                throw ex;
            }
            finally
            {
                // The finally block runs after the return value has been obtained, so clearing the
                // fields does not affect the table already returned.
                objDBAcc = null;
                strSQL = null;
                param = null;
            }
        }


        /// <summary>
        /// Same five parameters as GetUpcomingCoupon, but calls the count procedure. EventAlert
        /// reads only the first row of the result.
        /// </summary>
        public DataTable GetUpcomingCouponCount(RequestData CouponRequest)
        {
            DataTable dtbData = new DataTable("dtData");
            try
            {
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param = new IDbDataParameter[5];
                param[0] = objDBAcc.GetINParameter("@CustomerID", CouponRequest.CustomerID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Entity_ID", CouponRequest.Entity_ID, DbType.String);
                param[2] = objDBAcc.GetINParameter("@fromDate", CouponRequest.fromDate, DbType.String);
                param[3] = objDBAcc.GetINParameter("@toDate", CouponRequest.toDate, DbType.String);
                param[4] = objDBAcc.GetINParameter("@Period", CouponRequest.Period, DbType.String);


                return objDBAcc.GetDataTableFromStProc("EventAlert_UpcomingCoupons_Count", param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }
        }


        /// <summary>
        /// Same parameter set, sent to the maturities detail procedure. EventAlert maps its rows to
        /// UpcomingMaturities.
        /// </summary>
        public DataTable GetUpcomingMaturities(RequestData CouponRequest)
        {
            DataTable dtbData = new DataTable("dtData");
            try
            {
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param = new IDbDataParameter[5];
                param[0] = objDBAcc.GetINParameter("@CustomerID", CouponRequest.CustomerID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Entity_ID", CouponRequest.Entity_ID, DbType.String);
                param[2] = objDBAcc.GetINParameter("@fromDate", CouponRequest.fromDate, DbType.String);
                param[3] = objDBAcc.GetINParameter("@toDate", CouponRequest.toDate, DbType.String);
                param[4] = objDBAcc.GetINParameter("@Period", CouponRequest.Period, DbType.String);


                return objDBAcc.GetDataTableFromStProc("EventAlert_UpcomingMaturitiesDetails", param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }
        }


        /// <summary>
        /// Same parameter set, sent to the maturities count procedure. EventAlert reads only the
        /// first row of the result.
        /// </summary>
        public DataTable GetUpcomingMaturitiesCount(RequestData CouponRequest)
        {
            DataTable dtbData = new DataTable("dtData");
            try
            {
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param = new IDbDataParameter[5];
                param[0] = objDBAcc.GetINParameter("@CustomerID", CouponRequest.CustomerID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Entity_ID", CouponRequest.Entity_ID, DbType.String);
                param[2] = objDBAcc.GetINParameter("@fromDate", CouponRequest.fromDate, DbType.String);
                param[3] = objDBAcc.GetINParameter("@toDate", CouponRequest.toDate, DbType.String);
                param[4] = objDBAcc.GetINParameter("@Period", CouponRequest.Period, DbType.String);


                return objDBAcc.GetDataTableFromStProc("EventAlert_UpcomingMaturitiesCount", param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }
        }
    }
}
