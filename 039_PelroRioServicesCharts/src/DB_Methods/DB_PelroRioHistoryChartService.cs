/*
 * Wraps the common database's stored procedures for the history chart service. It reads adjusted
 * price series, active stocks and RFQ details, bulk-loads price and adjustment-factor history,
 * clears market data, and reads a user-defined table type's columns. Each method gets a fresh
 * accessor from the factory, stores it in the shared objDBAcc field, binds its parameters, runs
 * one procedure or query and returns the result directly. Failures are logged at critical level
 * with the full exception text and rethrown; the service layer then logs them again and wraps
 * them. Every method except the schema query clears objDBAcc in its finally block.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.Charts.DB_Methods
{
    internal class DB_PelroRioHistoryChartService
    {
        /// <summary>
        /// Accessor shared by all methods of one instance. Each method replaces it at the start of
        /// its call, and most set it back to null afterwards, so its value lasts only for that
        /// call.
        /// </summary>
        private IFINIQDBAccess objDBAcc;
        /// <summary>
        /// Returns the adjusted price rows for one underlying in the context of an RFQ. The chart
        /// code treats column 0 as the date and every other column as a plotted series, so the
        /// procedure's column order shapes the chart.
        /// </summary>
        public DataTable DB_GetChartData(Logger oLogger, string UnderlyingCode, string RFQID)
        {
            IDbDataParameter[] oInParam = new IDbDataParameter[2];
            DataTable Results = new DataTable();
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                oInParam[0] = objDBAcc.GetINParameter("@RIC", UnderlyingCode, DbType.String);
                oInParam[1] = objDBAcc.GetINParameter("@RFQID", RFQID, DbType.String);
             
                


                // The return value is built before the finally block runs, so the accessor is
                // cleared only after the table has been filled.
                return objDBAcc.GetDataTableFromStProc("usp_getAdjustedPrice", oInParam);


            }
            catch (Exception e)
            {
                // Logs the full exception text, stack trace included, before rethrowing; the
                // calling service operation logs it again at its own level.
                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
                objDBAcc = null;
            }

        }

        /// <summary>
        /// Returns the simple adjusted price series for one underlying with no RFQ context; both
        /// price-history service operations use it.
        /// </summary>
        public DataTable DB_GetPriceHistoryData(Logger oLogger, string UnderlyingCode)
        {
            IDbDataParameter[] oInParam = new IDbDataParameter[2];
            
            DataTable Results = new DataTable();
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                oInParam[0] = objDBAcc.GetINParameter("@RIC", UnderlyingCode, DbType.String);
                

                return objDBAcc.GetDataTableFromStProc("usp_getAdjustedPrice_Simple", oInParam);


            }
            catch (Exception e)
            {
                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
                objDBAcc = null;
            }

        }

        /// <summary>
        /// Returns the stocks active for one entity, with EntityID bound as a string. Unlike its
        /// siblings, it takes the logger as the second argument.
        /// </summary>
        public DataTable DB_getActiveStocks(string EntityID, Logger oLogger)
        {


            DataTable Results = new DataTable();

            StringBuilder sb = new StringBuilder();
           
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oInParam = new IDbDataParameter[2];
                oInParam[0] = objDBAcc.GetINParameter("@EntityID", EntityID, DbType.String);


           
                return objDBAcc.GetDataTableFromStProc("USP_Get_ActiveStocks_HistoryDataExtraction", oInParam);
            }
            catch (Exception e)
            {

                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
                objDBAcc = null;
            }


        }

        /// <summary>
        /// Returns the RFQ rows that the service maps onto RFQDetails, whose only member is
        /// RIC_CODE.
        /// </summary>
        public DataTable DB_getRFQDetails(Logger oLogger, string RFQID)
        {
          

            DataTable Results = new DataTable();
             IDbDataParameter[] oInParam = new IDbDataParameter[1];
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
              
                oInParam[0] = objDBAcc.GetINParameter("@RFQID", RFQID, DbType.String);

                
                return objDBAcc.GetDataTableFromStProc("usp_Get_RFQ_Details_For_TR_Chart", oInParam);
            }
            catch (Exception e)
            {

                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
                objDBAcc = null;
            }

        }


        /// <summary>
        /// Sends a whole DataTable of adjustment factors to the procedure in one call and returns
        /// whatever table the procedure yields.
        /// </summary>
        public DataTable DB_InsertUpdateMarketAdjustmentFactorHistory(Logger oLogger, DataTable dtAdjustmentFactor)
        {


            DataTable Results = new DataTable();
            IDbDataParameter[] oInParam = new IDbDataParameter[2];
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // ADO.NET infers a SqlParameter holding a DataTable as a structured (table-valued)
                // parameter. Its columns are matched to the procedure's table type by position, so
                // their order and types must line up.
                oInParam[0] = new SqlParameter("@UnderlyingData", dtAdjustmentFactor);
                // Output parameter of up to 500 characters for the procedure's log message.
                oInParam[1] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);

                return objDBAcc.GetDataTableFromStProc("usp_Insert_MarketAdjustmentFactorHistory", oInParam);
            }
            catch (Exception e)
            {

                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
               objDBAcc = null;
            }

        }


        /// <summary>
        /// Same table-valued pattern as the adjustment-factor load, aimed at the market price
        /// history procedure.
        /// </summary>
        public DataTable DB_InsertUpdateMarketPriceHistory(Logger oLogger, DataTable dtMarketHistoryPrice)
        {


            DataTable Results = new DataTable();

            IDbDataParameter[] oInParam = new IDbDataParameter[2];
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oInParam[0] = new SqlParameter("@UnderlyingData", dtMarketHistoryPrice);
                oInParam[1] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);

                return objDBAcc.GetDataTableFromStProc("usp_Insert_MarketPriceHistory", oInParam);
            }
            catch (Exception e)
            {

                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
                objDBAcc = null;
            }

        }


        /// <summary>
        /// Runs the clearing procedure with no bound values and returns the accessor's boolean
        /// unchanged. A thrown error is logged and rethrown rather than turned into false.
        /// </summary>
        public Boolean DB_ClearTablesForNewMarketData(Logger oLogger)
        {


            DataTable Results = new DataTable();

            IDbDataParameter[] oInParam = new IDbDataParameter[1];
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (objDBAcc.ExecuteStoredProc("usp_ClearMarketData", oInParam))
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception e)
            {

                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
                objDBAcc = null;
            }

        }

        /// <summary>
        /// Returns a table whose columns mirror the named user-defined table type, with no rows. It
        /// does this by declaring a variable of that type and selecting from it. It queries the
        /// database passed in, not always the common one.
        /// </summary>
        public DataTable DB_GetUDTSchema(string UDT, DBN odbn)
        {
          
           
            try
            {
                // Closing brackets are doubled so the name stays inside one bracketed identifier:
                // a]b becomes [a]]b]. A null name is treated as empty.
                string SQL = "DECLARE @UnderlyingData [" + (UDT ?? string.Empty).Replace("]", "]]") + "]" + System.Environment.NewLine + " Select * from @UnderlyingData ";

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(odbn);

                return objDBAcc.GetDataTable(SQL);
            }
            catch (Exception e)
            {
                // Nothing is logged here; the calling operation logs the failure itself.
                throw e;
            }
            

        }

        /// <summary>
        /// Same table-valued pattern again, for rows the service builds from a list of
        /// XigniteResSchema objects.
        /// </summary>
        public DataTable DB_InsertUpdateMarketPriceHistory_Xignite(Logger oLogger, DataTable dtMarketHistoryPrice)
        {


            DataTable Results = new DataTable();

            IDbDataParameter[] oInParam = new IDbDataParameter[2];
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oInParam[0] = new SqlParameter("@UnderlyingData", dtMarketHistoryPrice);
                oInParam[1] = objDBAcc.GetOUTParameter("@LogMsg", 500, DbType.String);

                return objDBAcc.GetDataTableFromStProc("usp_Insert_MarketPriceHistory_Xignite", oInParam);
            }
            catch (Exception e)
            {

                oLogger.LogCriticalMessage(e.ToString());
                throw e;
            }
            finally
            {
                objDBAcc = null;
            }

        }
    }
}
