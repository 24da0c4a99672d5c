/*
 * Provides the database calls for ELN RFQ order pools, redirected orders, batch RFQ insertion,
 * user limits and asset lookups. Each method gets a fresh accessor from the factory for either the
 * common or the definition database. It then passes named parameters either to a stored procedure
 * or to SQL text built in a StringBuilder, where table names are qualified by a database name from
 * PELRORIO_DBN followed by '..'. Most writes open a transaction that rolls back on error, run one
 * statement or procedure, then commit when it reports success and roll back when it does not. The
 * batch RFQ insert reads a configuration flag on first use and keeps it in MutexRFQGenerator_YN.
 * That flag decides whether RFQ numbers are reserved through MutexRFQGenerator before the batch is
 * sent.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Net.Mail;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Transactions;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
namespace PelroRio.Services.ELNRFQ
{
    internal partial class DB_ELNRFQ
    {
        /// <summary>
        /// To get the ELN RFQ Pool Records
        /// </summary>
        /// <param name="strPoolId"></param>
        /// <returns></returns>
        internal DataTable DB_GetELNPoolRecordData(string strPoolId)
        {
            // Looks up the rows of one order pool through a stored procedure on the common
            // database, keyed by the pool id passed as a string.
            IDbDataParameter[] oInputParams = null;
            DataTable dtPoolRecord = null;
            IFINIQDBAccess oDBAccess = null;

            try
            {
                // An accessor is requested from the factory on every call rather than kept in a
                // field, so each call here stands on its own.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oInputParams = new IDbDataParameter[1];

                oInputParams[0] = oDBAccess.GetINParameter("@Pool_ID", strPoolId, System.Data.DbType.String);
                // The table is handed back as the procedure produced it; no rows are filtered or
                // reshaped in this method.
                dtPoolRecord = oDBAccess.GetDataTableFromStProc("USP_Get_ELN_Order_Pool_Details_From_Pool_ID", oInputParams);

                return dtPoolRecord;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Clearing these locals only drops references held by this call; it has no effect
                // on what the caller receives.
                oDBAccess = null;
                oInputParams = null;

                if (dtPoolRecord != null)
                    dtPoolRecord.Dispose();
            }

        }


        /// <summary>
        /// To update the redirect price
        /// </summary>
        /// <param name="strPoolId"></param>
        /// <param name="strNewPrice"></param>
        /// <param name="strPriceBy"></param>
        /// <param name="strNewRFQId"></param>
        /// <returns></returns>
        internal bool DB_SetPoolPrice(string strPoolId, string strNewPrice, string strPriceBy, string strNewRFQId)
        {
            IDbDataParameter[] oInputParams = null;
            IFINIQDBAccess oDBAccess = null;
            DataTable dtPoolRecord = null;
            StringBuilder oSB = null;

            try
            {
                // Four named parameters feed the UPDATE text below. Every value, the price
                // included, travels as a string, so any numeric interpretation happens in the
                // database.
                oInputParams = new IDbDataParameter[4];
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSB = new StringBuilder();
                oInputParams[0] = oDBAccess.GetINParameter("@Pool_ID", strPoolId, System.Data.DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@NewPrice", strNewPrice, DbType.String);
                oInputParams[2] = oDBAccess.GetINParameter("@NewPrice_By", strPriceBy, DbType.String);
                oInputParams[3] = oDBAccess.GetINParameter("@NewRFQId", strNewRFQId, DbType.String);
                // The table is qualified with the common database name, so the statement targets
                // that database whatever the connection's default is. ROWLOCK asks SQL Server to
                // lock only the rows it touches.
                oSB.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Order_Pool WITH(ROWLOCK) SET EOP_NewPrice =  @NewPrice ,EOP_NewPrice_By=@NewPrice_By , EOP_NewPrice_QuoteRequestId = @NewRFQId");
                // The price timestamp comes from the server clock through getDate(), not from the
                // caller, and the WHERE clause limits the change to rows carrying that pool id.
                oSB.Append(",EOP_NewPrice_At= getDate() WHERE EOP_OrderPoolId = @Pool_ID");
                // The transaction is opened only after the text and parameters are built, so an
                // error while building them happens before any transaction exists.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // A true result from ExecuteSQL commits and returns true. False leads to an
                // explicit rollback and a false result, so the caller learns whether the new price
                // was stored.
                if (oDBAccess.ExecuteSQL(oSB.ToString(), oInputParams))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oSB = null;
                oInputParams = null;

                if (dtPoolRecord != null)
                    dtPoolRecord.Dispose();
            }

        }

        /// <summary>
        /// To Update the Redirected orders
        /// </summary>
        /// <returns></returns>
        internal bool DB_Update_RedirectedOrders_with_Margin_Price_Yield(string orderQuantity, string strType, string strLimitPrice1,
            string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId, string LoginUser, string strMargin, string strClientPrice, string strClientYield
            , string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm)
        {
            IDbDataParameter[] oInputParams = null;
            IFINIQDBAccess oDBAccess = null;
            DataTable dtSQuot = null;

            try
            {

                // Thirteen parameters map the following onto the procedure: quantity, order type,
                // three limit prices, margin, client price and yield, booking branch, RM name and
                // email, and user. Every value is sent as a string.
                oInputParams = new IDbDataParameter[13];
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oInputParams[0] = oDBAccess.GetINParameter("@OrderQty", orderQuantity, DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                oInputParams[2] = oDBAccess.GetINParameter("@OrderType", strType, DbType.String);
                oInputParams[3] = oDBAccess.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                oInputParams[4] = oDBAccess.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                oInputParams[5] = oDBAccess.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                oInputParams[6] = oDBAccess.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);
                oInputParams[7] = oDBAccess.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                oInputParams[8] = oDBAccess.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                oInputParams[9] = oDBAccess.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);
                oInputParams[10] = oDBAccess.GetINParameter("@ER_RMName", strRMNameforOrderConfirm, DbType.String);
                oInputParams[11] = oDBAccess.GetINParameter("@ER_EmailId", strRMEmailIdforOrderConfirm, DbType.String);
                oInputParams[12] = oDBAccess.GetINParameter("@User", LoginUser, DbType.String);

                // The procedure runs inside a transaction that rolls back on error.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // Success commits and returns true; a false result rolls back and returns false.
                if (oDBAccess.ExecuteStoredProc("usp_Update_Order_Redirect_Details_YN_With_Margin_Price_Yield", oInputParams))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oInputParams = null;
                if (dtSQuot != null)
                    dtSQuot.Dispose();
            }
        }

        /// <summary>
        /// To Update the Redirected orders
        /// </summary>
        /// <returns></returns>
        internal bool DB_Update_RedirectedOrders_with_Margin_Price_Yield_For_DB(string orderQuantity, string strType, string strLimitPrice1,
            string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string LoginUser, string strMargin, string strClientPrice, string strClientYield
            , string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strOrderComment, string strConfirmReason, string strAdvisoryReason, string strPreTradeXml)
        {
            IDbDataParameter[] oInputParams = null;
            IFINIQDBAccess oDBAccess = null;
            DataTable dtSQuot = null;

            try
            {

                // This variant calls the same procedure as the thirteen-parameter one. It adds a
                // fourth limit price, an order comment, deal confirmation and advisory reasons,
                // and a pre-trade XML string, for eighteen parameters in all.
                oInputParams = new IDbDataParameter[18];
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oInputParams[0] = oDBAccess.GetINParameter("@OrderQty", orderQuantity, DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                oInputParams[2] = oDBAccess.GetINParameter("@OrderType", strType, DbType.String);
                oInputParams[3] = oDBAccess.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                oInputParams[4] = oDBAccess.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                oInputParams[5] = oDBAccess.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                oInputParams[6] = oDBAccess.GetINParameter("@ER_LimitPrice4", strLimitPrice4, DbType.String);
                oInputParams[7] = oDBAccess.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);
                oInputParams[8] = oDBAccess.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                oInputParams[9] = oDBAccess.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                oInputParams[10] = oDBAccess.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);
                oInputParams[11] = oDBAccess.GetINParameter("@ER_RMName", strRMNameforOrderConfirm, DbType.String);
                oInputParams[12] = oDBAccess.GetINParameter("@ER_EmailId", strRMEmailIdforOrderConfirm, DbType.String);
                oInputParams[13] = oDBAccess.GetINParameter("@EP_OrderComment", strOrderComment, DbType.String);
                oInputParams[14] = oDBAccess.GetINParameter("@User", LoginUser, DbType.String);
                oInputParams[15] = oDBAccess.GetINParameter("@DealConfirmReason", strConfirmReason, DbType.String);
                oInputParams[16] = oDBAccess.GetINParameter("@AdvisoryReason", strAdvisoryReason, DbType.String);
                // The XML is passed as a plain string; it is neither parsed nor checked before
                // reaching the procedure.
                oInputParams[17] = oDBAccess.GetINParameter("@PreTradeXml", strPreTradeXml, DbType.String);

                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // Commit on success and rollback on failure follow the same pattern as the
                // thirteen-parameter method.
                if (oDBAccess.ExecuteStoredProc("usp_Update_Order_Redirect_Details_YN_With_Margin_Price_Yield", oInputParams))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oInputParams = null;
                if (dtSQuot != null)
                    dtSQuot.Dispose();
            }
        }
        /// <summary>
        /// To send the Order redirecion mail
        /// </summary>
        /// <param name="RFQID"></param>
        /// <param name="isDatabaseEmailerEnabled"></param>
        /// <param name="ExternalOrderStatus"></param>
        /// <returns></returns>
        internal DataTable DB_Send_RedirectionMail(string RFQID, string isDatabaseEmailerEnabled, string ExternalOrderStatus)
        {
            IDbDataParameter[] oInputParams = null;
            DataTable dtFileDetails = null;
            IFINIQDBAccess oDBAccess = null;

            try
            {
                oInputParams = new IDbDataParameter[14];
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The emailer flag and external status are passed through exactly as received.
                // Which values they accept is decided by the procedure, not here.
                oInputParams[0] = oDBAccess.GetINParameter("@RFQID", RFQID, DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@isDatabaseEmailerEnabled", isDatabaseEmailerEnabled, DbType.String);
                oInputParams[2] = oDBAccess.GetINParameter("@ExternalOrderStatus", ExternalOrderStatus, DbType.String);

                // The procedure returns a table of notification details for the RFQ.
                dtFileDetails = oDBAccess.GetDataTableFromStProc("usp_Send_Order_Notification_Email_Redirection", oInputParams);

                // Both branches return the same table, so an empty result reaches the caller
                // unchanged.
                if (dtFileDetails.Rows.Count > 0)
                {
                    return dtFileDetails;
                }
                return dtFileDetails;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oInputParams = null;
                if (dtFileDetails != null)
                    dtFileDetails.Dispose();
            }


        }

        /// <summary>
        /// Returns a table whose columns match a SQL Server user-defined table type. It declares a
        /// variable of that type and selects from it, so the result carries the type's schema and
        /// holds no rows. For example, passing dbo.udt_Name yields the column layout of that type.
        /// </summary>
        internal DataTable DB_GetUDTSchema(string I_sUDTName)
        {
            DataTable oDTResult = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder oSB = null;
            try
            {
                // The type name is concatenated into the SQL text rather than bound as a
                // parameter, so it is checked first. Only letters, digits, underscore, dot and
                // square brackets pass: dbo.[udt_X] is accepted, while a name with a space,
                // semicolon or quote raises ArgumentException before any database call. A null
                // name skips this check.
                if (I_sUDTName != null && !Regex.IsMatch(I_sUDTName, @"^[A-Za-z0-9_\.\[\]]*$"))
                    throw new ArgumentException("Invalid type name.", "I_sUDTName");

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSB = new StringBuilder();
                // The empty AppendLine ends the DECLARE line, so the SELECT follows in the same
                // batch. The table variable exists only for that batch.
                oSB.Append("DECLARE @udt AS ").Append(I_sUDTName).AppendLine("");
                oSB.Append(" SELECT * FROM @udt");
                oDTResult = oDBAccess.GetDataTable(oSB.ToString());
                return oDTResult;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oSB = null;
                if (oDTResult != null)
                    oDTResult.Dispose();
            }
        }

        /// <summary>
        /// Inserts a batch of RFQ data contracts in one procedure call by sending them as a
        /// table-valued parameter. It returns the ids the procedure writes to its CSV output
        /// parameter, or an empty string when the procedure reports failure.
        /// </summary>
        internal string DB_Insert_dt_ELNRFQ(ELNRFQDC[] objDCRFQData)
        {
            IDbDataParameter[] oInputParams = null;
            DataTable dtRFQData = null;
            IFINIQDBAccess oDBAccess = null;
            string csvRFQIds = "";
            try
            {
                oInputParams = new IDbDataParameter[3];
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This number stays 0 unless mutex-based numbering is enabled. The procedure
                // receives it as @lastRFQId either way.
                long lastRFQNumber = 0;

                // The configuration value is fetched only while MutexRFQGenerator_YN is still
                // null; later calls reuse the stored flag. A change to the configuration is
                // therefore not seen until that member is null again. The lookup goes through a
                // separate DB_ELNRFQ instance.
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ DB_ELNRFQ_clr;
                    DB_ELNRFQ_clr = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = DB_ELNRFQ_clr.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                // ToList().ToDataTable() turns the array into a DataTable, and its row count is
                // what gets reserved below. A null array makes ToList throw ArgumentNullException
                // before any database call.
                dtRFQData = objDCRFQData.ToList().ToDataTable();
                // The comparison ignores case through ToUpper: YES, yes, Y and y all enable
                // reservation, and any other value leaves lastRFQNumber at 0. The row count is
                // passed to the generator, so five contracts pass 5.
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    lastRFQNumber = MutexRFQGenerator.GetLatestRFQNumber(dtRFQData.Rows.Count);
                }

                // These two parameters are created as SqlClient SqlParameter objects rather than
                // through the accessor, which ties this call to the SQL Server provider. A
                // DataTable value given to SqlParameter is sent as a table-valued parameter.
                oInputParams[0] = new System.Data.SqlClient.SqlParameter("@udtRFQData", dtRFQData);
                oInputParams[1] = new System.Data.SqlClient.SqlParameter("@lastRFQId", lastRFQNumber);
                // The output parameter is sized for up to 500 characters of RFQ ids.
                oInputParams[2] = oDBAccess.GetOUTParameter("@CSVRFQIds", 500, DbType.String);

                if (oDBAccess.ExecuteStoredProc("usp_Insert_dt_ELNRFQ", oInputParams))
                {
                    // On success the output value is converted with ToString and returned to the
                    // caller.
                    return csvRFQIds = (oInputParams[2].Value.ToString() == null) ? "" : oInputParams[2].Value.ToString();
                }
                else
                {
                    return csvRFQIds = "";
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oInputParams = null;
                if (dtRFQData != null)
                    dtRFQData.Dispose();
            }
        }



        /// <summary>
        /// To preform orderrelease mail reject
        /// </summary>
        /// <param name="sQuoteRequestId"></param>
        /// <param name="sUser"></param>
        /// <returns></returns>
        internal bool DB_Reject_OrderRelease(string sQuoteRequestId, string sUser)
        {

            IDbDataParameter[] oInputParams = null;
            IFINIQDBAccess oDBAccess = null;

            try
            {

                // Rejects the release of one order, identified by quote request id, and records
                // the acting user.
                oInputParams = new IDbDataParameter[2];

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oInputParams[0] = oDBAccess.GetINParameter("@sQuoteRequestId", sQuoteRequestId, System.Data.DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@sUser", sUser, System.Data.DbType.String);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // The procedure runs in a transaction. Success commits and returns true; failure
                // rolls back and returns false.
                if (oDBAccess.ExecuteStoredProc("usp_reject_OrderRelease", oInputParams))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            catch
                (Exception Ex)
            {
                throw Ex;
            }
            finally
            {

                oInputParams = null;
                oDBAccess = null;


            }
        }

        /// <summary>
        /// To get the quoted-against currency of a share
        /// </summary>
        /// <param name="strshare"></param>
        /// <returns></returns>
        internal DataTable DB_GetBASECCY(string strshare)
        {
            IFINIQDBAccess oDBAccess = null;
            IDbDataParameter[] oInputParams = null;
            DataTable dtoGetBaseCCY = null;
            StringBuilder oSB = null;


            try
            {

                // AssetDef lives in the definition database, so this accessor targets
                // DefinitionDBName rather than the common database.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oSB = new StringBuilder();
                oInputParams = new IDbDataParameter[1];

                // NOLOCK reads without taking shared locks, so the result may include uncommitted
                // rows. The table holds the QuotedAgainst column for each asset row whose Code
                // matches.
                oSB.Append(" select QuotedAgainst from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(NOLOCK) ");

                oSB.Append(" where Code= @strshare ");

                // The share code is bound as @strshare instead of being concatenated into the
                // text.
                oInputParams[0] = oDBAccess.GetINParameter("@strshare", strshare, DbType.String);

                dtoGetBaseCCY = oDBAccess.GetDataTable(oSB.ToString(), oInputParams);

                return dtoGetBaseCCY;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                oSB = null;
                oInputParams = null;
                if (dtoGetBaseCCY != null)
                    dtoGetBaseCCY.Dispose();
            }
        }

        ///<summary>
        /// Service Method to get the Table that contains the RFQ best price details. 
        ///</summary>
        internal DataTable DB_Get_RFQ_Details_Chart(string ProductType, string strUserName)
        {
            IFINIQDBAccess oDBAccess = null;
            DataTable dtoGetRFQData = null;
            IDbDataParameter[] oInputParams = null;

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oInputParams = new IDbDataParameter[2];

                // Only the creating user filters the ranking, and the same parameter set goes to
                // whichever procedure is chosen below.
                oInputParams[0] = oDBAccess.GetINParameter("@CreatedBy", strUserName, DbType.String);

                // ProductType is compared exactly and with case sensitivity. Each known product
                // picks its own ranking procedure, and any other value, null included, falls back
                // to the ELN procedure. For example, OTCOPTION uses
                // Get_Best_PriceProvider_Ranking_EQO, while otcoption uses
                // Get_Best_PriceProvider_Ranking.
                if (ProductType == "ELN")
                {
                    dtoGetRFQData = oDBAccess.GetDataTableFromStProc("Get_Best_PriceProvider_Ranking", oInputParams);
                }
                else if (ProductType == "Accum/Decum")
                {
                    dtoGetRFQData = oDBAccess.GetDataTableFromStProc("Get_Best_PriceProvider_Ranking_AccDec", oInputParams);
                }
                else if (ProductType == "DRA/FCN")
                {
                    dtoGetRFQData = oDBAccess.GetDataTableFromStProc("Get_Best_PriceProvider_Ranking_DRAFCN", oInputParams);
                }
                else if (ProductType == "OTCOPTION")
                {
                    dtoGetRFQData = oDBAccess.GetDataTableFromStProc("Get_Best_PriceProvider_Ranking_EQO", oInputParams);
                }
                else
                {
                    dtoGetRFQData = oDBAccess.GetDataTableFromStProc("Get_Best_PriceProvider_Ranking", oInputParams);
                }

                return dtoGetRFQData;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oInputParams = null;
                if (dtoGetRFQData != null)
                    dtoGetRFQData.Dispose();
            }


        }


        /// <summary>
        /// Calculate Year basis short term
        /// </summary>
        /// <param name="strTypeAsset"></param>
        /// <param name="strTypeMarket"></param>
        /// <param name="strCurrency"></param>
        /// <returns></returns>
        public double DB_GetYearBasisShortTermValues(string strTypeAsset, string strTypeMarket, string strCurrency)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder oSB = null;
            IDbDataParameter[] oInputParams = null;
            DataTable dtYearBasis = null;
            double dYearBasisShortTermvalue = 0;

            try
            {
                // Reads the short-term year basis of an active asset from AssetDef in the
                // definition database, matched on asset type, market and code.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oInputParams = new IDbDataParameter[3];
                oSB = new StringBuilder();

                oSB.Append(" select YearBasisShortTerm from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH(NOLOCK) ");
                oSB.AppendLine(" where  TypeAsset=@strTypeAsset AND TypeMarket=@strTypeMarket ");
                // ActivationFlag=1 limits the lookup to active assets, so an inactive currency
                // yields no rows and therefore 0.
                oSB.AppendLine(" AND ActivationFlag=1 ");
                oSB.AppendLine(" AND Code=@strCurrency ");

                oInputParams[0] = oDBAccess.GetINParameter("@strTypeAsset", strTypeAsset, DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@strTypeMarket", strTypeMarket, DbType.String);
                // The code is trimmed, so ' USD ' matches USD. A null currency throws
                // NullReferenceException here, before the query runs.
                oInputParams[2] = oDBAccess.GetINParameter("@strCurrency", strCurrency.Trim(), DbType.String);

                dtYearBasis = oDBAccess.GetDataTable(oSB.ToString(), oInputParams);

                if (dtYearBasis.Rows.Count > 0)
                {
                    dYearBasisShortTermvalue = Convert.ToDouble(dtYearBasis.Rows[0][0]);
                }
                else
                {
                    dYearBasisShortTermvalue = 0;

                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oSB = null;
                oInputParams = null;
                if (dtYearBasis != null)
                    dtYearBasis.Dispose();
            }

            // A result of 0 can mean either no matching active asset or a stored value of zero;
            // the caller receives the same number in both cases.
            return dYearBasisShortTermvalue;
        }





        /// <summary>
        /// Returns currency, settlement mode and exchange details for an equity or index code. It
        /// joins AssetDef in the definition database with Note_Exchange in the common database,
        /// matching the asset's SettlementMode to the exchange name.
        /// </summary>
        public DataTable DB_GetShareExchange(string sUnderlyingRICTicker)
        {
            IFINIQDBAccess oDBAccess = null;
            DataTable dtShareExchange = null;
            IDbDataParameter[] oInputParams = null;
            StringBuilder oSQLQuery = null;
            ShareExchangeDC SEDC;


            try
            {

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oInputParams = new IDbDataParameter[2];
                SEDC = new ShareExchangeDC();

                oSQLQuery = new StringBuilder();


                oInputParams[0] = oDBAccess.GetINParameter("@RICTicker", sUnderlyingRICTicker, DbType.String);

                // ExchangeName joins the exchange name and short name with ' - ', so name X with
                // short name Y gives 'X - Y'. DisclaimerMsg is coalesced to an empty string, so
                // that column is never NULL in the result.
                oSQLQuery.Append(" SELECT Ccy,SettlementMode,EXC.Exchange_Name + ' - ' + EXC.Short_Name As ExchangeName, EXC.Exchange_Name as Exchange_Name, COALESCE(EXC.DisclaimerMsg, '') AS DisclaimerMsg  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD WITH(NOLOCK) JOIN ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Exchange EXC WITH(NOLOCK)");
                oSQLQuery.AppendLine(" ON AD.SettlementMode = EXC.Exchange_Name  ");
                // Only assets whose type and market are both EQ or IDX qualify, so a code
                // belonging to any other asset class gives no rows.
                oSQLQuery.AppendLine(" WHERE AD.TypeAsset in ('EQ','IDX') AND AD.TypeMarket  in ('EQ','IDX') ");
                oSQLQuery.AppendLine(" AND AD.Code = @RICTicker ");

                // With an inner join, an asset whose SettlementMode has no matching exchange row
                // is left out of the result.
                dtShareExchange = oDBAccess.GetDataTable(oSQLQuery.ToString(), oInputParams);

                return dtShareExchange;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {

                oDBAccess = null;
                oSQLQuery = null;
                SEDC = null;
                oInputParams = null;
                if (dtShareExchange != null)
                    dtShareExchange.Dispose();

            }

        }




        public double DB_GetUserLimit(string sLoginUser, string sCcy, string sPrd)
        {
            IFINIQDBAccess oDBAccess = null;
            double dblMaxLimit = -1;
            IDbDataParameter[] oInputParams = null;

            try
            {

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oInputParams = new IDbDataParameter[5];

                oInputParams[0] = oDBAccess.GetINParameter("@LoginUser", sLoginUser, DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@Ccy", sCcy, DbType.String);
                oInputParams[2] = oDBAccess.GetINParameter("@Product", sPrd, DbType.String);
                // The @MaxLimit output is declared as a Double and read back after the call.
                oInputParams[3] = oDBAccess.GetOUTParameter("@MaxLimit", 500, DbType.Double);

                if (oDBAccess.ExecuteStoredProc("usp_Get_User_Limit", oInputParams))
                {
                    dblMaxLimit = Convert.ToDouble(oInputParams[3].Value);
                }
                else
                {
                    dblMaxLimit = 0;
                }

                return dblMaxLimit;


            }
            catch
            (Exception Ex)
            {
                throw Ex;
            }
            finally
            {

                oDBAccess = null;
                oInputParams = null;

            }

        }

        public UserLimit_DC DB_GetUserLimit1(string sLoginUser, string sCcy, string sPrd)
        {
            IFINIQDBAccess oDBAccess = null;
            IDbDataParameter[] oInputParams = null;
            UserLimit_DC tempReturnValue;

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oInputParams = new IDbDataParameter[6];
                tempReturnValue = new UserLimit_DC();

                oInputParams[0] = oDBAccess.GetINParameter("@LoginUser", sLoginUser, DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@Ccy", sCcy, DbType.String);
                oInputParams[2] = oDBAccess.GetINParameter("@Product", sPrd, DbType.String);
                oInputParams[3] = oDBAccess.GetOUTParameter("@MaxLimit", 500, DbType.Double);
                // @isLimitSet is a Boolean output converted with Convert.ToBoolean after the call.
                oInputParams[4] = oDBAccess.GetOUTParameter("@isLimitSet", 500, DbType.Boolean);

                if (oDBAccess.ExecuteStoredProc("usp_Get_User_Limit", oInputParams))
                {
                    tempReturnValue.dblMaxLimit = Convert.ToDouble(oInputParams[3].Value);
                    tempReturnValue.isLimitSet = Convert.ToBoolean(oInputParams[4].Value);
                }
                else
                {
                    tempReturnValue.dblMaxLimit = 0;
                }

                return tempReturnValue;

            }
            catch
            (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                // Setting tempReturnValue to null here does not affect the caller, because the
                // return value was already evaluated when the return statement ran.
                tempReturnValue = null;
                oInputParams = null;
            }

        }

        /// <summary>
        /// Returns the email address of a login, taken from the first cell of the procedure's first
        /// row. It returns an empty string when the table is null or has no rows.
        /// </summary>
        public string DB_Get_EmailOf_Login_User(string strLoginName)
        {
            IDbDataParameter[] oInputParams = new IDbDataParameter[3];
            DataTable dtResult = null;

            // The accessor is created before the try block, so a failure there propagates
            // unwrapped. A failure inside the try is rethrown with the method name and the
            // original message prefixed, and the original exception is kept as InnerException.
            IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // The table created here is replaced by the procedure's result on the next
                // statement.
                dtResult = new DataTable("EmailID");
                oInputParams[0] = oDBAccess.GetINParameter("@strLoginName", strLoginName, DbType.String);
                // The procedure name is qualified with the common database name, so it resolves in
                // that database regardless of the connection's default.
                dtResult = oDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_GET_EMAILOF_LOGIN_USER"
                            , oInputParams);


                if (dtResult != null)
                {
                    // Only the first column of the first row is read; any further rows are
                    // ignored.
                    if (dtResult.Rows.Count > 0)
                    {
                        return dtResult.Rows[0][0].ToString();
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
                throw new Exception("Error occurred at DB_Get_EmailOf_Login_User : " + ex.Message, ex);
            }
            finally
            {
                oDBAccess = null;
                oInputParams = null;
                if (dtResult != null)
                    dtResult.Dispose();
            }
        }


        /// <summary>
        /// To save the order placed in LST and ELN_Order_Request Details
        /// </summary>
        /// <param name="orderQuantity"></param>
        /// <param name="strOrderType"></param>
        /// <param name="strLimitPrice1"></param>
        /// <param name="strLimitPrice2"></param>
        /// <param name="strLimitPrice3"></param>
        /// <param name="ER_QuoteRequestId"></param>
        /// <param name="sPoolID"></param>
        /// <param name="sRedirectOrderID"></param>
        /// <param name="sUser"></param>
        /// <param name="sOrderComment"></param>
        /// <param name="strMargin"></param>
        /// <param name="strClientPrice"></param>
        /// <param name="strClientYield"></param>
        /// <param name="strBookingBranch"></param>
        /// <param name="strRMNameforOrderConfirm"></param>
        /// <param name="strRMEmailIdforOrderConfirm"></param>
        /// <returns></returns>
        public bool DB_Get_orderPlaced_with_Margin_Price_Yield(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4,
          string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch,
          string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm)
        {

            bool res = false;
            IFINIQDBAccess oDBAccess = null;
            IDataParameter[] oInputParams = null;
            try
            {
                res = false;

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Seventeen parameters carry the order: quantity, type, four limit prices, margin,
                // client price and yield, booking branch, RM details, pool id, redirected order
                // id, user and comment.
                oInputParams = new IDataParameter[17];

                // The quantity is parsed as a double, converted to Int32 and sent as text, so
                // '1500.00' is sent as '1500'. Convert.ToInt32 rounds half to even: '2.5' becomes
                // '2' and '3.5' becomes '4'. A non-numeric quantity throws FormatException before
                // the transaction opens.
                oInputParams[0] = oDBAccess.GetINParameter("@OrderQty", Convert.ToString(Convert.ToInt32(Convert.ToDouble(orderQuantity))), DbType.String);
                oInputParams[1] = oDBAccess.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                oInputParams[2] = oDBAccess.GetINParameter("@OrderType", strOrderType, DbType.String);
                oInputParams[3] = oDBAccess.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                oInputParams[4] = oDBAccess.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                oInputParams[5] = oDBAccess.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                oInputParams[6] = oDBAccess.GetINParameter("@ER_LimitPrice4", strLimitPrice4, DbType.String);
                oInputParams[7] = oDBAccess.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);
                oInputParams[8] = oDBAccess.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                oInputParams[9] = oDBAccess.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                oInputParams[10] = oDBAccess.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);
                oInputParams[11] = oDBAccess.GetINParameter("@ER_RMName", strRMNameforOrderConfirm, DbType.String);
                oInputParams[12] = oDBAccess.GetINParameter("@ER_EmailId", strRMEmailIdforOrderConfirm, DbType.String);
                // Pool id and redirected order id must parse as Int32. '0042' is normalised to
                // '42', and '12.5' throws FormatException. A null string converts to 0 and is sent
                // as '0'.
                oInputParams[13] = oDBAccess.GetINParameter("@PoolID", Convert.ToString(Convert.ToInt32(sPoolID)), DbType.String);
                oInputParams[14] = oDBAccess.GetINParameter("@RedirectedOrderId", Convert.ToString(Convert.ToInt32(sRedirectOrderID)), DbType.String);
                oInputParams[15] = oDBAccess.GetINParameter("@User", sUser, DbType.String);

                oInputParams[16] = oDBAccess.GetINParameter("@OrderComment", sOrderComment, DbType.String);

                // The transaction is opened only after every parameter has been converted.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                if (oDBAccess.ExecuteStoredProc("usp_Update_Order_Request_Details_YN_With_Margin_Price_Yield", oInputParams))
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
                // Commit runs whatever result the procedure reported; res alone carries a false
                // outcome back. Only an exception reaches the rollback in the catch block, which
                // sets res to false and rethrows.
                oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);

            }
            catch (Exception Ex)
            {
                oDBAccess.RollBackTransaction(true);
                res = false;
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oInputParams = null;
            }
            // The result is returned after finally, so it is true only when the procedure reported
            // success and the commit did not throw.
            return res;

        }
    }
}
