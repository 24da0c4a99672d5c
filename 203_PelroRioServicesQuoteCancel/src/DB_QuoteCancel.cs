/*
 * Runs the database side of the quote-cancel service: a fixed query that lists price providers,
 * and two stored-procedure calls, one that reads quote data and one that records a cancellation.
 * Each method gets a fresh accessor for the common database from the factory and stores it in the
 * shared oConn field. Its finally block clears that field, so the fields hold nothing between
 * calls. Every failure is logged through the Logger passed to the constructor and rethrown as a
 * plain Exception that carries only the message.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.QuoteCancel
{
    class DB_QuoteCancel
    {
        /// <summary>
        /// Assigned at the start of each method and reset to null in its finally block, so it holds
        /// an accessor only while a call runs.
        /// </summary>
        IFINIQDBAccess oConn;
        StringBuilder strSQL;

        private Logger oLogger;

        public DB_QuoteCancel(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }

        /// <summary>
        /// Returns one row per distinct provider code with its PP_ID, ordered by code; the selected
        /// column names are the same as the DC_issuer property names.
        /// </summary>
        internal DataTable DB_Get_PriceProvider(string Product)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("SELECT DISTINCT TWP.Price_Provider,PP.PP_ID FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Two_Way_Map TWP WITH(NOLOCK)  ");
                strSQL.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_Provider PP WITH(NOLOCK)  on PP.PP_CODE=twp.Price_Provider ");
                // Rows are limited to the product codes fixed in this text, and because of
                // DISTINCT a provider mapped to several of them appears only once.
                strSQL.AppendLine(" WHERE product IN ('ELI','ELICertPlus','ELIDD','ACC','BEN','DAC','FCN','DRA','EQO','ELN','PHOENIX') ");
                strSQL.AppendLine(" ORDER BY Price_Provider ASC ");



                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // When there is an inner exception, it is logged in full, but the caller receives
                // only the outer message in a new Exception.
                oLogger.LogErrorMessage("Error in function \'DB_Get_PriceProvider\' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Reads quote data for one provider through usp_ELI_getDataForQuoteCancel; CancelBy and
        /// FilterList are passed through unchanged as strings.
        /// </summary>
        internal DataTable DB_GetQuoteCancelData(string PP_ID, string CancelBy, string FilterList)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // PP_ID arrives as text but is declared Int64. A null argument here or in the next
                // two lines throws NullReferenceException from ToString, which the catch logs and
                // rethrows.
                arrParams[0] = oConn.GetINParameter("@PP_ID", PP_ID.ToString(), System.Data.DbType.Int64);
                arrParams[1] = oConn.GetINParameter("@CancelBy", CancelBy.ToString(), System.Data.DbType.String);
                arrParams[2] = oConn.GetINParameter("@FilterList", FilterList.ToString(), System.Data.DbType.String);
                return oConn.GetDataTableFromStProc("usp_ELI_getDataForQuoteCancel", arrParams);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function \'DB_GetQuoteCancelData\' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                arrParams = null;
            }

        }

        /// <summary>
        /// Puts CancelList into exactly one of six list parameters, chosen by CancelBy, and leaves
        /// the other five empty. The provider name goes in as the seventh parameter.
        /// </summary>
        internal DataTable DB_UpdateQuoteCancelDetails(string CancelBy, string CancelList, string PP_Name)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[6 + 1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The match ignores case: "QuoteId" becomes "QUOTEID" and fills
                // @InternalQuoteIDList, and "Underlying" fills @UnderlyingList. Any other value,
                // including an empty one, fills @ExchangeList. @QuoteIDList, @ProductCountryList
                // and @ProductList stay empty in every branch.
                if (CancelBy.ToUpper() == "QUOTEID")
                {
                    arrParams[0] = oConn.GetINParameter("@ExchangeList", "", System.Data.DbType.String);
                    arrParams[1] = oConn.GetINParameter("@UnderlyingList", "", System.Data.DbType.String);
                    arrParams[2] = oConn.GetINParameter("@QuoteIDList", "", System.Data.DbType.String);
                    arrParams[3] = oConn.GetINParameter("@InternalQuoteIDList", CancelList.ToString(), System.Data.DbType.String);
                    arrParams[4] = oConn.GetINParameter("@ProductCountryList", "", System.Data.DbType.String);
                    arrParams[5] = oConn.GetINParameter("@ProductList", "", System.Data.DbType.String);
                }
                else if (CancelBy.ToUpper() == "UNDERLYING")
                {
                    arrParams[0] = oConn.GetINParameter("@ExchangeList", "", System.Data.DbType.String);
                    arrParams[1] = oConn.GetINParameter("@UnderlyingList", CancelList.ToString(), System.Data.DbType.String);
                    arrParams[2] = oConn.GetINParameter("@QuoteIDList", "", System.Data.DbType.String);
                    arrParams[3] = oConn.GetINParameter("@InternalQuoteIDList", "", System.Data.DbType.String);
                    arrParams[4] = oConn.GetINParameter("@ProductCountryList", "", System.Data.DbType.String);
                    arrParams[5] = oConn.GetINParameter("@ProductList", "", System.Data.DbType.String);
                  
                }
                else
                {
                    arrParams[0] = oConn.GetINParameter("@ExchangeList", CancelList.ToString(), System.Data.DbType.String);
                    arrParams[1] = oConn.GetINParameter("@UnderlyingList", "", System.Data.DbType.String);
                    arrParams[2] = oConn.GetINParameter("@QuoteIDList", "", System.Data.DbType.String);
                    arrParams[3] = oConn.GetINParameter("@InternalQuoteIDList", "", System.Data.DbType.String);
                    arrParams[4] = oConn.GetINParameter("@ProductCountryList", "", System.Data.DbType.String);
                    arrParams[5] = oConn.GetINParameter("@ProductList", "", System.Data.DbType.String);
          
                }

                // Index 6 is the last slot of the seven-element array, filled the same way
                // whichever branch ran.
                arrParams[6] = oConn.GetINParameter("@ppName", PP_Name, System.Data.DbType.String);


                return oConn.GetDataTableFromStProc("usp_UpdateQuotePullback_EmailPP", arrParams.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function \'DB_UpdateQuoteCancelDetails\' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                arrParams = null;
            }

        }


    }
}
