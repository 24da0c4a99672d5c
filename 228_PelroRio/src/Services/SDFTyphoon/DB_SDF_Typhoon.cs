/*
 * Bulk-saves each kind of imported SDF record by turning the record list into a DataTable and
 * passing it as one table-valued parameter to a stored procedure on the common database. All four
 * save methods follow the same steps: get an accessor from the factory, build the parameter list,
 * execute, and return the accessor's boolean result. On failure each logs the message when a
 * logger is supplied and rethrows, so callers see the exception rather than a false result. The
 * connection and parameter list are instance fields reset per call, so one instance should not run
 * two saves at the same time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.SDFTyphoon;

namespace PelroRio.Services.SDFTyphoon
{
    class DB_SDF_Typhoon
    {
        private StringBuilder strSQL = new StringBuilder();
        /// <summary>
        /// Rebuilt at the start of every save, so no parameter carries over from one call to the
        /// next.
        /// </summary>
        private List<IDbDataParameter> ParamList;
        /// <summary>
        /// Set per call and cleared in finally, so it is null between calls.
        /// </summary>
        private IFINIQDBAccess oConn;

        internal bool SaveFXSpotData(List<SDFFXSpotRecordImport> records, InterfaceLogger oLogger)
        {
            strSQL = new StringBuilder();
            bool bRetVal = false;

            try
            {
                DataTable dt = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                // SQL Server matches table-valued parameter columns by position, so the table
                // built here must follow the column order of the procedure's table type; adding or
                // reordering record members can break the save.
                dt = records.ToDataTable();
                // The name has to match the procedure's table-valued parameter exactly.
                ParamList.Add(new SqlParameter("@udt_SDFTyphoonFXSpot", dt));
                // A false result from the accessor is returned as is; only exceptions take the
                // catch path.
                bRetVal = oConn.ExecuteStoredProc("USP_UpdateSDFTyphoonFXSpot", ParamList.ToArray());
            }
            catch (Exception ex)
            {
                bRetVal = false;
                if (oLogger != null)
                    oLogger.LogErrorMessage(string.Format("SDF Typhoon FX Spot :: Error occurred in SaveFXSpotData. Error message: {0}", ex.Message));

                // Rethrowing means the false set above never reaches the caller on this path.
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
            return bRetVal;
        }

        internal bool SaveEquitySpotData(List<SDFEquitySpotRecordImport> records, InterfaceLogger oLogger)
        {
            strSQL = new StringBuilder();
            bool bRetVal = false;

            try
            {
                DataTable dt = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                dt = records.ToDataTable();
                ParamList.Add(new SqlParameter("@udt_SDFTyphoonEquitySpot", dt));
                bRetVal = oConn.ExecuteStoredProc("USP_UpdateSDFTyphoonEquitySpot", ParamList.ToArray());
            }
            catch (Exception ex)
            {
                bRetVal = false;
                if (oLogger != null)
                    oLogger.LogErrorMessage(string.Format("SDF Typhoon Equity Spot :: Error occurred in SaveEquitySpotData. Error message: {0}", ex.Message));

                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
            return bRetVal;
        }

        internal bool SaveLiquidityData(List<SDFLiquidityRecordImport> records, InterfaceLogger oLogger)
        {
            strSQL = new StringBuilder();
            bool bRetVal = false;

            try
            {
                DataTable dt = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                dt = records.ToDataTable();
                ParamList.Add(new SqlParameter("@udt_SDFLiquidity", dt));
                bRetVal = oConn.ExecuteStoredProc("USP_UpdateSDFLiquidity", ParamList.ToArray());
            }
            catch (Exception ex)
            {
                bRetVal = false;
                if (oLogger != null)
                    oLogger.LogErrorMessage(string.Format("SDF Liquidity :: Error occurred in SaveLiquidityData. Error message: {0}", ex.Message));

                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
            return bRetVal;
        }
        internal bool SaveVolatilityData(List<SDFVolatilityRecordImport> records, InterfaceLogger oLogger)
        {
            strSQL = new StringBuilder();
            bool bRetVal = false;

            try
            {
                DataTable dt = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                dt = records.ToDataTable();
                // Unlike the other saves, this parameter name carries a _1y suffix, and it must
                // match what the volatility procedure declares.
                ParamList.Add(new SqlParameter("@udt_SDFVolatility_1y", dt));
                bRetVal = oConn.ExecuteStoredProc("USP_UpdateSDFVolatility", ParamList.ToArray());
            }
            catch (Exception ex)
            {
                bRetVal = false;
                if (oLogger != null)
                    oLogger.LogErrorMessage(string.Format("SDF Volatility :: Error occurred in SaveVolatilityData. Error message: {0}", ex.Message));

                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
            return bRetVal;
        }
    }
}
