/*
 * Provides the FXM price-request database calls: storing a price response table, reading pending
 * RFQ and order rows for a price provider, updating an order's request record, and reading a
 * currency pair's rate settings and an RFQ's deal direction. The oDBAccess field is filled at the
 * start of each call when it is null and reset to null in finally. Each call therefore gets a
 * fresh accessor, and the database it points at depends only on that method. Every method catches
 * all exceptions, logs the innermost message and returns null, false or an empty string instead of
 * throwing, so callers must check the results.
 */
using System;
using System.Data;

using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DB
{
    /// <summary>
    /// DB Function Class - FXM 
    /// </summary>
    internal class DBFXRFS
    {
        Logger oLogger;
        /// <summary>
        /// Accessor shared by the methods. Each finally clears it, so the null check in each method
        /// picks the database that method needs: common, definition or DCD.
        /// </summary>
        IFINIQDBAccess oDBAccess;
        /// <summary>
        /// Builder for the inline SQL of the pair and direction lookups; it is replaced on each
        /// use.
        /// </summary>
        StringBuilder sSQL;
        
        internal DBFXRFS(Logger oLog)
        {
            oLogger = oLog;

        }

        /// <summary>
        /// db function to update price quote request.
        /// </summary>
        /// <param name="Request_Message"></param>
        /// <param name="RFQ_ID"></param>
        /// <param name="Price_Mode"></param>
        /// <returns></returns>
        internal DataTable UpdatetoDBPriceRequest(DataTable Request_Message, string RFQ_ID, string Price_Mode)
        {
            // Sends the response DataTable to usp_FX_Price_Response_Details_RFS as @FX_Price_RFS,
            // together with the price mode. Returns the procedure's result table, or null on
            // failure.
            IDbDataParameter[] sqlParm = new IDbDataParameter[4];
            try
            {
                // The null-conditional keeps a null table from throwing here; for a DataTable,
                // ToString gives its TableName-based text, not its rows.
                oLogger.LogInformationMessage("UpdatetoDBPriceRequest Parameters -  Request_Message = " + Request_Message?.ToString() + " RFQ_ID = " + RFQ_ID + " Price_Mode = " + Price_Mode);

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The RFQ_ID argument is overwritten before binding, so @RFQ_ID and @O_errOut are
                // both sent as empty strings whatever the caller passed. Both are plain
                // SqlParameters, which default to input direction, so nothing is read back from
                // them.
                RFQ_ID = "";
                // A DataTable value makes this SqlParameter a table-valued parameter, so the
                // procedure must declare @FX_Price_RFS with a matching table type.
                sqlParm[0] = new SqlParameter("@FX_Price_RFS", Request_Message);
                sqlParm[1] = new SqlParameter("@Price_Mode", Price_Mode);
                sqlParm[2] = new SqlParameter("@RFQ_ID", RFQ_ID);
                sqlParm[3] = new SqlParameter("@O_errOut", RFQ_ID);

                return oDBAccess.GetDataTableFromStProc("usp_FX_Price_Response_Details_RFS", sqlParm);


            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
            finally
            {
                oDBAccess = null;
                sqlParm = null;
            }
        }

        /// <summary>
        /// db function to get price quote request.
        /// </summary>
        /// <param name="Entity_IDs"></param>
        /// <param name="PriceProvider_ID"></param>
        /// <returns></returns>
        internal DataTable getFromDBPriceRequest(string Entity_IDs, string PriceProvider_ID)
        {
            // Reads pending RFQ rows for a price provider; the Entity_IDs argument is bound as
            // @RFQ_ID.
            IDbDataParameter[] sqlPara = new IDbDataParameter[2];
            try
            {
                oLogger.LogInformationMessage("getFromDBPriceRequest Parameters -  Entity_IDs = " + Entity_IDs + " PriceProvider_ID = " + PriceProvider_ID);

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sqlPara[0] = new SqlParameter("@RFQ_ID", Entity_IDs);
                sqlPara[1] = new SqlParameter("@PriceProvider_ID", PriceProvider_ID);

                return oDBAccess.GetDataTableFromStProc("usp_Get_FX_Pending_Price_RFQ_Details_WithLP_ID_RFS", sqlPara);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
            finally
            {
                oDBAccess = null;
                sqlPara = null;
            }
        }

        /// <summary>
        /// db function to get currency pair details.
        /// </summary>
        /// <param name="CcyPair"></param>
        /// <returns></returns>
        internal DataTable getFromDBPairDetails(string CcyPair)
        {
            // Reads DecimalRate and PointShift from CrossDef for the row whose CODE equals the
            // pair string bound as @CcyPair, and returns null on failure.
            IDbDataParameter[] sqlPara = new IDbDataParameter[1];
            try
            {
                oLogger.LogInformationMessage("getFromDBPairDetails Parameters -  CcyPair = " + CcyPair);

                if (oDBAccess == null)
                {
                    // Only this lookup connects to the definition database; because the field is
                    // cleared after every call, the accessor comes from DefinitionDBName.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sSQL = new StringBuilder();
                // The database name is concatenated in front of ..CrossDef, so the query names the
                // table as database..table with the default schema.
                sSQL.Append(" SELECT DecimalRate,PointShift FROM  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(NOLOCK) ");
                sSQL.Append(" WHERE CODE = @CcyPair");
                sqlPara[0] = new SqlParameter("@CcyPair", CcyPair);

                return oDBAccess.GetDataTable(sSQL.ToString(), sqlPara);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// db function to get price order request details.
        /// </summary>
        /// <param name="RFQ_ID"></param>
        /// <param name="PriceProvider_ID"></param>
        /// <param name="ExternalQuoteID"></param>
        /// <returns></returns>
        internal DataTable getFromDBPriceOrderRequest(string RFQ_ID, string PriceProvider_ID, string ExternalQuoteID)
        {
            // Reads pending order rows matching one RFQ ID, provider ID and external quote ID.
            IDbDataParameter[] sqlPara = new IDbDataParameter[3];
            try
            {

                oLogger.LogInformationMessage("getFromDBPriceOrderRequest Parameters -  RFQ_ID = " + RFQ_ID + " PriceProvider_ID = " + PriceProvider_ID + " ExternalQuoteID = " + ExternalQuoteID);

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sqlPara[0] = new SqlParameter("@RFQ_ID", RFQ_ID);
                sqlPara[1] = new SqlParameter("@PriceProvider_ID", PriceProvider_ID);
                sqlPara[2] = new SqlParameter("@ExternalQuoteID", ExternalQuoteID);

                return oDBAccess.GetDataTableFromStProc("usp_Get_FX_Pending_Price_Order_Details_WithLP_ID_RFS", sqlPara);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
            finally
            {
                oDBAccess = null;
                sqlPara = null;
            }
        }

        /// <summary>
        /// db function to update price order request status.
        /// </summary>
        /// <param name="RFQ_ID"></param>
        /// <param name="PriceProvider_ID"></param>
        /// <param name="ExternalQuoteID"></param>
        /// <returns></returns>
        internal bool UpdateOrderBookingRequest(string RFQ_ID, string PriceProvider_ID, string ExternalQuoteID)
        {
            // Runs usp_Update_PriceRequestedAt_Order_Details_WithLP for the same three keys and
            // returns its boolean result. False is also returned after logging if anything throws,
            // so a false result does not distinguish a failed call from a rejected update.
            IDbDataParameter[] sqlPara = new IDbDataParameter[3];

            try
            {

                oLogger.LogInformationMessage("UpdateOrderBookingRequest Parameters -  RFQ_ID = " + RFQ_ID + " PriceProvider_ID = " + PriceProvider_ID + " ExternalQuoteID = " + ExternalQuoteID);

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sqlPara[0] = new SqlParameter("@RFQ_ID", RFQ_ID);
                sqlPara[1] = new SqlParameter("@PriceProvider_ID", PriceProvider_ID);
                sqlPara[2] = new SqlParameter("@ExternalQuoteID", ExternalQuoteID);

                return oDBAccess.ExecuteStoredProc("usp_Update_PriceRequestedAt_Order_Details_WithLP", sqlPara);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return false;
            }
            finally
            {
                oDBAccess = null;
                sqlPara = null;
            }
        }

        /// <summary>
        /// db function to get deal direction.
        /// </summary>
        /// <param name="RFQ_ID"></param>
        /// <returns></returns>
        internal string getDealRequestDirection(string RFQ_ID)
        {
            // Returns, as a string, the FR_DEAL_DIR value of the RFQ's FX_RFQ row in the DCD
            // database.
            IDbDataParameter[] sqlPara = new IDbDataParameter[1];
            DataTable dt = null;
            try
            {

                oLogger.LogInformationMessage("getDealRequestDirection Parameters -  RFQ_ID = " + RFQ_ID);

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                sSQL = new StringBuilder();
                sSQL.Append(" SELECT FR_DEAL_DIR FROM  ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine("..FX_RFQ WITH(NOLOCK) ");
                sSQL.Append(" WHERE FR_RFQ_ID = @RFQ_ID");
                sqlPara[0] = new SqlParameter("@RFQ_ID", RFQ_ID);

                // A null table, an empty table and an exception all yield an empty string, so ""
                // means no direction is known. If several rows match, the first is used. A NULL
                // column value also becomes "" through DBNull's ToString.
                dt = oDBAccess.GetDataTable(sSQL.ToString(), sqlPara);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        return "";
                    }

                }
                else
                {
                    return "";
                }



            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return string.Empty;
            }
            finally
            {
                oDBAccess = null;
                dt = null;
            }
        }
    }
}
