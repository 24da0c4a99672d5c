/*
 * Data access for Snowball, DRASwap without autocall and several bulk RFQ flows, plus order
 * placing, tranche naming, user email updates and customer lookup. Each method gets an accessor
 * from PELRORIO_DB_FACTORY, fills a parameter array, runs one stored procedure or SQL batch, and
 * returns a DataTable, a bool or a string. Tranche naming chains two procedures, feeding the first
 * one's output number into the second. The bulk inserts send a DataTable as a table-valued
 * parameter, and the UDT schema methods return empty tables shaped like such a type. All four bulk
 * inserts read and lazily fill the shared MutexRFQGenerator_YN field, which can reserve RFQ
 * numbers before the insert runs.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using System.Web;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace PelroRio.Services.ELNRFQ
{
    internal partial class DB_ELNRFQ
    {
        /// <summary>
        /// Loads the Snowball RFQ grid by passing ten filter values to
        /// usp_Get_Snowball_RFQGrid_Details and returning the accessor's DataTable. Nothing is
        /// filtered or converted here, so the procedure alone decides what an empty mode, product
        /// code or RFQID means.
        /// </summary>
        public DataTable DB_Get_ProductBased_Snowball_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount,
                                                        string strMode, string strPrdCode, string strExpandAll, string strLoginHostName, string strRFQID)
        {

            IFINIQDBAccess pelrorioDBAccssObj = null;
            DataTable dtTailorMadeData = null;
            IDbDataParameter[] oArrParameter = null;

            try
            {
                // DBN.CommonDBName selects the database behind the accessor. Every method in this
                // class except Db_GetDummyCutomer uses it.
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter = new IDbDataParameter[10];

                // Every value, including the row count and the expand flag, is bound as
                // DbType.String, so a count travels as text such as "50" and any parsing happens
                // in the procedure.
                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@CreatedBy", strUserName, DbType.String);
                oArrParameter[2] = pelrorioDBAccssObj.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                oArrParameter[3] = pelrorioDBAccssObj.GetINParameter("@Count", strRowCount, DbType.String);
                oArrParameter[4] = pelrorioDBAccssObj.GetINParameter("@FilterMode", strMode, DbType.String);
                oArrParameter[5] = pelrorioDBAccssObj.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                oArrParameter[6] = pelrorioDBAccssObj.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                oArrParameter[7] = pelrorioDBAccssObj.GetINParameter("@LoginHostName", strLoginHostName, DbType.String);
                oArrParameter[8] = pelrorioDBAccssObj.GetINParameter("@RFQID", strRFQID, DbType.String);
                oArrParameter[9] = pelrorioDBAccssObj.GetINParameter("@branch_entity", branch_entity, DbType.String);


                // The table comes straight from the procedure, and its columns are whatever the
                // procedure selects.
                dtTailorMadeData = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Get_Snowball_RFQGrid_Details", oArrParameter);
                return dtTailorMadeData;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;

                if (dtTailorMadeData != null)
                {
                    dtTailorMadeData.Dispose();
                }
            }

        }
        /// <summary>
        /// Fetches the UI validation rows for one product and user group from
        /// usp_Get_EQC_UI_Validation_Based_On_UserGroup. The two values are passed through
        /// unchanged.
        /// </summary>
        public DataTable DB_Get_UserGroupBased_UI_Validation_For_Product(string product, string Usergroup)
        {

            IFINIQDBAccess pelrorioDBAccssObj = null;
            DataTable dtTailorMadeData = null;
            IDbDataParameter[] oArrParameter = null;

            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter = new IDbDataParameter[2];

                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@UserGroup", Usergroup, DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@Product", product, DbType.String);


                dtTailorMadeData = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Get_EQC_UI_Validation_Based_On_UserGroup", oArrParameter);
                return dtTailorMadeData;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;

                if (dtTailorMadeData != null)
                {
                    dtTailorMadeData.Dispose();
                }
            }

        }

        /// <summary>
        /// Places an indicative order through usp_place_ELN_Indicative_Order and returns the
        /// accessor's success flag. The trailing parameters default to "" so callers can omit
        /// margin, client price or yield, booking branch, RM details, reasons and pre-trade XML.
        /// Those values then reach the procedure as empty strings.
        /// </summary>
        public bool DB_PlaceIndicativeOrder(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4,
                                            string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = ""
                                            , string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", 
                                            string strRMEmailIdforOrderConfirm = "", string strConfirmReason = "", string strPreTradeXml="", string strAdvisoryReason="")
        {
            IFINIQDBAccess pelrorioDBAccssObj = null;
            IDbDataParameter[] oArrParameter = null;
            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The array has twenty slots, and indexes 0 to 19 are all filled below, so adding
                // a parameter means enlarging the array.
                oArrParameter = new IDbDataParameter[20];
                // The quantity is parsed as a double, rounded to an int, then sent as text. For
                // example, "1500.0" becomes "1500" and "1500.6" becomes "1501". Convert.ToInt32
                // rounds halves to even, so "2.5" gives "2". A non-numeric or empty string throws
                // FormatException before the procedure is called, and a value beyond the int range
                // throws OverflowException.
                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@OrderQty", Convert.ToString(Convert.ToInt32(Convert.ToDouble(orderQuantity))), DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                oArrParameter[2] = pelrorioDBAccssObj.GetINParameter("@OrderType", strOrderType, DbType.String);
                oArrParameter[3] = pelrorioDBAccssObj.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                oArrParameter[4] = pelrorioDBAccssObj.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                oArrParameter[5] = pelrorioDBAccssObj.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                oArrParameter[6] = pelrorioDBAccssObj.GetINParameter("@ER_LimitPrice4", strLimitPrice4, DbType.String);
                oArrParameter[7] = pelrorioDBAccssObj.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);

                oArrParameter[8] = pelrorioDBAccssObj.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                oArrParameter[9] = pelrorioDBAccssObj.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                oArrParameter[10] = pelrorioDBAccssObj.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);

                oArrParameter[11] = pelrorioDBAccssObj.GetINParameter("@ER_RMName", strRMNameforOrderConfirm, DbType.String);
                oArrParameter[12] = pelrorioDBAccssObj.GetINParameter("@ER_EmailId", strRMEmailIdforOrderConfirm, DbType.String);

                // The pool and redirect IDs are normalised through Convert.ToInt32, so "007"
                // becomes "7" and a null string becomes "0". Text such as "3.5" or "" throws
                // FormatException, because Convert.ToInt32(string) accepts only whole numbers.
                oArrParameter[13] = pelrorioDBAccssObj.GetINParameter("@PoolID", Convert.ToString(Convert.ToInt32(sPoolID)), DbType.String);
                oArrParameter[14] = pelrorioDBAccssObj.GetINParameter("@RedirectedOrderId", Convert.ToString(Convert.ToInt32(sRedirectOrderID)), DbType.String);
                oArrParameter[15] = pelrorioDBAccssObj.GetINParameter("@User", sUser, DbType.String);
                oArrParameter[16] = pelrorioDBAccssObj.GetINParameter("@OrderComment", sOrderComment, DbType.String);
                oArrParameter[17] = pelrorioDBAccssObj.GetINParameter("@DealConfirmReason", strConfirmReason, DbType.String);
                oArrParameter[18] = pelrorioDBAccssObj.GetINParameter("@PreTradeXml", strPreTradeXml, DbType.String);
                oArrParameter[19] = pelrorioDBAccssObj.GetINParameter("@AdvisoryReason", strAdvisoryReason, DbType.String);
                // A false result means the accessor reported failure without throwing. Exceptions
                // from the accessor are rethrown by the catch below.
                if (pelrorioDBAccssObj.ExecuteStoredProc("usp_place_ELN_Indicative_Order", oArrParameter))
                   
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;
            }
        }

        /// <summary>
        /// Produces a tranche name in two steps on one accessor. UCP_GetGenericNumber issues a
        /// number for the login, and that number, the pool flag and the RFQID are then passed to
        /// usp_EQC_GenerateAndUpdateTailorMadeTrancheNameForRFQ, which returns the name. Returns ""
        /// when either procedure reports failure or the first number is zero.
        /// </summary>
        public string DB_GetTranchNumber(string RFQID, string LoginID, string PoolYN)
        {
            IFINIQDBAccess pelrorioDBAccssObj = null;
            IDbDataParameter[] parameters = null;
            int genericNumber = 0;
            string TranchNumber = "";
            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[2];
                parameters[0] = pelrorioDBAccssObj.GetINParameter("@CreatedBy", LoginID, DbType.String);
                // An output parameter sized 500 receives the generic number as text, which is read
                // back below.
                parameters[1] = pelrorioDBAccssObj.GetOUTParameter("@GenericID", 500, DbType.String);
                if (pelrorioDBAccssObj.ExecuteStoredProc("UCP_GetGenericNumber", parameters))
                {
                    // The output text is converted to an int. For example, "1234" gives 1234, and
                    // text that is not a whole number throws, so the error surfaces through the
                    // catch.
                    genericNumber = Convert.ToInt32(parameters[1].Value);
                    // A zero number skips the second procedure entirely, so no tranche name is
                    // generated and the method returns "".
                    if (genericNumber != 0)
                    {
                        parameters = new IDbDataParameter[5];
                        parameters[0] = pelrorioDBAccssObj.GetINParameter("@CreatedBy", LoginID, DbType.String);
                        parameters[1] = pelrorioDBAccssObj.GetINParameter("@PoolYesNo", PoolYN, DbType.String);
                        parameters[2] = pelrorioDBAccssObj.GetINParameter("@GenericID", genericNumber.ToString(), DbType.String);
                        // RFQID.ToString() requires a non-null RFQID. A null here throws
                        // NullReferenceException, but only after a generic number has already been
                        // issued.
                        parameters[3] = pelrorioDBAccssObj.GetINParameter("@RFQID", RFQID.ToString(), DbType.String);
                        parameters[4] = pelrorioDBAccssObj.GetOUTParameter("@TrancheName", 500, DbType.String);
                        // The second call reuses the same accessor, with a fresh five-slot array
                        // whose last slot is the tranche-name output.
                        if (pelrorioDBAccssObj.ExecuteStoredProc("usp_EQC_GenerateAndUpdateTailorMadeTrancheNameForRFQ", parameters))
                        {
                            TranchNumber = Convert.ToString(parameters[4].Value);
                        }
                    }
                }
                return TranchNumber;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Sends one user's email mapping fields from GetUserEmailIDsDC, plus Mode, to
        /// Usp_Update_UserEmailIDs, and returns the procedure's success flag. Mode is passed as
        /// given, so its meaning lives in the procedure.
        /// </summary>
        public bool DB_Update_UserEmailIDs(GetUserEmailIDsDC objGetUserEmailIDsDC, string Mode)
        {

            // The accessor is created before the try block, so a failure while getting it escapes
            // without the wrapping applied at the catch.
            IFINIQDBAccess pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder oStrBldr = new StringBuilder();

            try
            {
                IDataParameter[] oArrParameter = new IDataParameter[8];

                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@EntityID", objGetUserEmailIDsDC.EntityID, DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@UserEmailID", objGetUserEmailIDsDC.UserEmailID, DbType.String);
                oArrParameter[2] = pelrorioDBAccssObj.GetINParameter("@UserGroup", objGetUserEmailIDsDC.UserGroup, DbType.String);
                oArrParameter[3] = pelrorioDBAccssObj.GetINParameter("@UserID", objGetUserEmailIDsDC.UserID, DbType.String);
                oArrParameter[4] = pelrorioDBAccssObj.GetINParameter("@UserName", objGetUserEmailIDsDC.UserName, DbType.String);
                oArrParameter[5] = pelrorioDBAccssObj.GetINParameter("@Mode", Mode, DbType.String);
                oArrParameter[6] = pelrorioDBAccssObj.GetINParameter("@UpdatedBy", objGetUserEmailIDsDC.UpdatedBy, DbType.String);
                oArrParameter[7] = pelrorioDBAccssObj.GetINParameter("@MappedUserIDs", objGetUserEmailIDsDC.MappedUserIDs, DbType.String);

                // The procedure name is prefixed with the database name from PELRORIO_DBN and
                // "..". For example, a database called Common gives
                // "Common..Usp_Update_UserEmailIDs", where the empty middle part leaves the schema
                // to the server's default.
                if (pelrorioDBAccssObj.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..Usp_Update_UserEmailIDs", oArrParameter))
                {
                    return true;
                }

                return false;
            }
            catch (Exception exc)
            {
                // The new exception keeps the original as InnerException and copies its message
                // into the text.
                throw new Exception("Error occurred at DB_Update_Trade_Proceed_Status : " + exc.Message, exc);
            }
        }

        /// <summary>
        /// Looks up one CustomerID for an entity in the customer database through a parameterised
        /// SELECT into an output parameter. Returns "000000" when ExecuteSQL reports failure.
        /// </summary>
        internal string Db_GetDummyCutomer(string strEntityID)
        {
            IFINIQDBAccess pelrorioDBAccssObj;
            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CustomerDbName);

                StringBuilder sQry;
                // This default is returned unchanged whenever the batch does not report success.
                string sCustomerID = "000000";

                IDbDataParameter[] dbParameters = new IDbDataParameter[2];
                sQry = new StringBuilder();
                dbParameters[0] = pelrorioDBAccssObj.GetINParameter("@EntityID", strEntityID, DbType.String);
                // The output parameter is declared with length 20, which bounds the customer ID
                // text that can come back.
                dbParameters[1] = pelrorioDBAccssObj.GetOUTParameter("@customerID", 20, System.Data.DbType.String);
                
                sQry.AppendLine("SELECT  TOP(1) @customerID=CustomerID ");
                // The database name and the text returned by DB_Com_Methods.WNLC() are
                // concatenated directly after the table name. Only the entity ID is bound as a
                // parameter.
                sQry.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC());
                sQry.AppendLine("WHERE Customer_Entity_Id = @EntityID  ");
                // On success the output value is read with ToString, so the returned string is
                // whatever the server assigned to @customerID.
                if (pelrorioDBAccssObj.ExecuteSQL(sQry.ToString(), dbParameters))
                {
                    sCustomerID = dbParameters[1].Value.ToString();
                }
                return sCustomerID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
            }
        }

        /// <summary>
        /// Same ten string parameters and flow as the Snowball grid method. Only the procedure
        /// differs, here usp_Get_DRASwap_WOAutocall_RFQGrid_Details.
        /// </summary>
        public DataTable DB_Get_ProductBased_DRASwap_WOAutocall_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount,
                                                                   string strMode, string strPrdCode, string strExpandAll, string strLoginHostName, string strRFQID)
        {

            IFINIQDBAccess pelrorioDBAccssObj = null;
            DataTable dtTailorMadeData = null;
            IDbDataParameter[] oArrParameter = null;

            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter = new IDbDataParameter[10];

                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@CreatedBy", strUserName, DbType.String);
                oArrParameter[2] = pelrorioDBAccssObj.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                oArrParameter[3] = pelrorioDBAccssObj.GetINParameter("@Count", strRowCount, DbType.String);
                oArrParameter[4] = pelrorioDBAccssObj.GetINParameter("@FilterMode", strMode, DbType.String);
                oArrParameter[5] = pelrorioDBAccssObj.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                oArrParameter[6] = pelrorioDBAccssObj.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                oArrParameter[7] = pelrorioDBAccssObj.GetINParameter("@LoginHostName", strLoginHostName, DbType.String);
                oArrParameter[8] = pelrorioDBAccssObj.GetINParameter("@RFQID", strRFQID, DbType.String);
                oArrParameter[9] = pelrorioDBAccssObj.GetINParameter("@branch_entity", branch_entity, DbType.String);


                // DB_DRASwap_WOAutocall calls this same procedure with only five of these
                // parameters.
                dtTailorMadeData = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Get_DRASwap_WOAutocall_RFQGrid_Details", oArrParameter);
                return dtTailorMadeData;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;

                if (dtTailorMadeData != null)
                {
                    dtTailorMadeData.Dispose();
                }
            }

        }

        /// <summary>
        /// Returns the DRASwap without autocall grid rows for one common RFQID. The procedure's
        /// table is returned directly, with no local variable.
        /// </summary>
        public DataTable DB_Get_RFQDRASwap_WOAutocall_CommonRFQID(string CommonRFQID)
        {
            IDbDataParameter[] oArrParameter = null;
            IFINIQDBAccess pelrorioDBAccssObj = null;
            try
            {
                oArrParameter = new IDbDataParameter[1];
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@RFQID", CommonRFQID, DbType.String);
                return pelrorioDBAccssObj.GetDataTableFromStProc("usp_Get_DRASwap_WOAutocall_RFQGrid_With_CommonRFQID", oArrParameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;
            }
        }

        public string DB_Insert_Dt_DRASwap_WOAutocall_RFQ(DataTable dtRFQData)
        {
            string isInsertSucceeded = string.Empty;
            IDataParameter[] oArrParameter = null;
            IFINIQDBAccess pelrorioDBAccssObj = null;
            try
            {
                oArrParameter = new IDataParameter[3];
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Building a SqlParameter from a DataTable makes SqlClient send it as a
                // table-valued parameter. The table's columns must line up with the procedure's
                // table type, whose shape DB_GetUDTSchema_DRASwap_WOAutocall can supply.
                oArrParameter[0] = new SqlParameter("@udtRFQData", dtRFQData);
                // The output receives up to 500 characters of RFQ IDs produced by the insert.
                oArrParameter[1] = pelrorioDBAccssObj.GetOUTParameter("@CSVRFQIds", 500, DbType.String);
                // The transaction starts before the procedure so that the commit or rollback below
                // covers the inserted rows.
                pelrorioDBAccssObj.BeginTransaction(OnErrorAction.DoNothing);

                if (pelrorioDBAccssObj.ExecuteStoredProc("usp_Insert_dt_DRASwap_WOAutocallRFQ", oArrParameter))
                {


                    if (oArrParameter[1].Value.ToString() != null)
                    {
                        // The commit happens before the output text is returned, so a caller that
                        // receives IDs has rows that were committed.
                        pelrorioDBAccssObj.CommitTransaction(OnErrorAction.DoNothing, true);
                        return isInsertSucceeded = oArrParameter[1].Value.ToString();
                    }

                    return isInsertSucceeded = "";
                }
                // When the procedure reports failure, the work is rolled back and the initial
                // string.Empty is returned.
                pelrorioDBAccssObj.RollBackTransaction(true);
                return isInsertSucceeded;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;
            }
        }

        /// <summary>
        /// Saves default settings for DRASwap without autocall, passing the XML text and the owner
        /// identifiers to usp_DRASwap_WOAutocall_DefaultSettings inside a transaction. Returns true
        /// only after a commit.
        /// </summary>
        public bool DB_Insert_DRASwap_WOAutocall_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            IFINIQDBAccess pelrorioDBAccssObj = null;
            IDataParameter[] oArrParameter = null;

            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter = new IDataParameter[7];
                // Calling ToString on the XML argument requires it to be non-null, otherwise
                // NullReferenceException is thrown before any database work.
                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@xmlDefaultSettings", o_strXMLNote_DefaultValues.ToString(), DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@Entity_Id", Entity_ID, DbType.String);
                oArrParameter[2] = pelrorioDBAccssObj.GetINParameter("@Login_Id", Login_Id, DbType.String);
                oArrParameter[3] = pelrorioDBAccssObj.GetINParameter("@Application_ID", Application_ID, DbType.String);
                oArrParameter[4] = pelrorioDBAccssObj.GetINParameter("@Setting_Type", Setting_Type, DbType.String);
                oArrParameter[5] = pelrorioDBAccssObj.GetINParameter("@Created_By", Created_By, DbType.String);

                // The transaction wraps the single procedure call so that its changes are
                // committed or rolled back as one unit.
                pelrorioDBAccssObj.BeginTransaction(OnErrorAction.DoNothing);
                if (pelrorioDBAccssObj.ExecuteStoredProc("usp_DRASwap_WOAutocall_DefaultSettings", oArrParameter))
                {
                    pelrorioDBAccssObj.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                // A false result from the procedure rolls back and returns false, and the caller
                // gets no exception.
                pelrorioDBAccssObj.RollBackTransaction(true);
                return false;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;
            }
        }

        /// <summary>
        /// Reads the same DRASwap without autocall grid procedure as the ten-parameter method, but
        /// binds only trade date, user, template, count and filter mode.
        /// </summary>
        public DataTable DB_DRASwap_WOAutocall(string strTemplateName, string strUserName, string strTradeDate, string strRowCount,
                                              string strMode)

        {
            DataTable dtTailorMadeData = null;
            IFINIQDBAccess pelrorioDBAccssObj = null;
            IDbDataParameter[] oArrParameter = null;

            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter = new IDbDataParameter[6];

                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@CreatedBy", strUserName, DbType.String);
                oArrParameter[2] = pelrorioDBAccssObj.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                oArrParameter[3] = pelrorioDBAccssObj.GetINParameter("@Count", strRowCount, DbType.String);
                oArrParameter[4] = pelrorioDBAccssObj.GetINParameter("@FilterMode", strMode, DbType.String);


                // The parameters that are not bound here, such as product code, RFQID and branch
                // entity, are never sent to the procedure.
                dtTailorMadeData = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Get_DRASwap_WOAutocall_RFQGrid_Details", oArrParameter);
                return dtTailorMadeData;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;
                if (dtTailorMadeData != null)
                    dtTailorMadeData.Dispose();

            }
        }

        /// <summary>
        /// Loads order history for the DRASwap without autocall grid from
        /// usp_Get_ELN_Grid_Order_History_DRASwap_WOAutocall. It takes a scheme name where the RFQ
        /// grid methods take a template, and it has no load-all flag.
        /// </summary>
        public DataTable DB_Get_ELN_Grid_Order_History_DRASwap_WOAutocall(string strPrdCode, string strSchemeName, string strUserName, string strTradeDate, string strRowCount,
                                                             string strMode, string branch_entity, string LoginHostName, string RFQID)
        {
            IFINIQDBAccess pelrorioDBAccssObj = null;
            DataTable dtTailorMadeData = null;
            IDbDataParameter[] oArrParameter = null;

            try
            {
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter = new IDbDataParameter[9];

                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@UserName", strUserName, DbType.String);
                oArrParameter[1] = pelrorioDBAccssObj.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                oArrParameter[2] = pelrorioDBAccssObj.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                oArrParameter[3] = pelrorioDBAccssObj.GetINParameter("@FilterMode", strMode, DbType.String);
                oArrParameter[4] = pelrorioDBAccssObj.GetINParameter("@Count", strRowCount, DbType.String);
                oArrParameter[5] = pelrorioDBAccssObj.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                oArrParameter[6] = pelrorioDBAccssObj.GetINParameter("@LoginHostName", LoginHostName, DbType.String);
                oArrParameter[7] = pelrorioDBAccssObj.GetINParameter("@RFQID", RFQID, DbType.String);
                oArrParameter[8] = pelrorioDBAccssObj.GetINParameter("@branch_entity", branch_entity, DbType.String);


                // The nine string values are passed unchanged, and the procedure applies the
                // filtering.
                dtTailorMadeData = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Get_ELN_Grid_Order_History_DRASwap_WOAutocall", oArrParameter);
                return dtTailorMadeData;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;
                if (dtTailorMadeData != null)
                {
                    dtTailorMadeData.Dispose();
                }
            }

        }

        /// <summary>
        /// Returns an empty DataTable whose columns match a user-defined table type. It declares a
        /// variable of that type and selects from it, so zero rows come back but the column list is
        /// the type's. That is the shape a table-valued parameter of that type expects.
        /// </summary>
        internal DataTable DB_GetUDTSchema_DRASwap_WOAutocall(string I_sUDTName)
        {
            DataTable dtRFQUDT = null;
            IFINIQDBAccess objDBData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder objQuery;
            try
            {
                // The type name is concatenated into SQL, so it is restricted to letters, digits,
                // underscore, dot and square brackets. For example, "dbo.udt_RFQ" passes, while
                // "x; DROP" fails on the space and the semicolon. The check is skipped when the
                // name is null or empty.
                if (!string.IsNullOrEmpty(I_sUDTName) && !Regex.IsMatch(I_sUDTName, @"^[A-Za-z0-9_\.\[\]]+$"))
                    throw new ArgumentException("Invalid UDT name.", "I_sUDTName");
                objQuery = new StringBuilder();
                // The name becomes part of the SQL text itself, because a type name in DECLARE
                // cannot be supplied as a parameter.
                objQuery.AppendLine("DECLARE @udt AS " + I_sUDTName);
                objQuery.AppendLine(" SELECT * FROM @udt");
                dtRFQUDT = objDBData.GetDataTable(objQuery.ToString());
                return dtRFQUDT;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBData = null;
                objQuery = null;
                if (dtRFQUDT != null) dtRFQUDT.Dispose();
            }
        }

        /// <summary>
        /// Returns the Snowball grid rows for one common RFQID from
        /// usp_Get_Snowball_RFQGrid_With_CommonRFQID, handing back the procedure's table directly.
        /// </summary>
        public DataTable DB_Get_RFQSnowball_CommonRFQID(string CommonRFQID)
        {
            IDbDataParameter[] oArrParameter = null;
            IFINIQDBAccess pelrorioDBAccssObj = null;
            try
            {
                oArrParameter = new IDbDataParameter[1];
                pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oArrParameter[0] = pelrorioDBAccssObj.GetINParameter("@RFQID", CommonRFQID, DbType.String);
                return pelrorioDBAccssObj.GetDataTableFromStProc("usp_Get_Snowball_RFQGrid_With_CommonRFQID", oArrParameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pelrorioDBAccssObj = null;
                oArrParameter = null;
            }
        }

        /// <summary>
        /// Same validation and empty-table technique as DB_GetUDTSchema_DRASwap_WOAutocall, giving
        /// the column shape of the named table type for Snowball callers.
        /// </summary>
        internal DataTable DB_GetUDTSchema_Snowball(string I_sUDTName)
        {

            DataTable dtRFQUDT = null;
            IFINIQDBAccess objDBData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder objQuery;
            try
            {
                if (!string.IsNullOrEmpty(I_sUDTName) && !Regex.IsMatch(I_sUDTName, @"^[A-Za-z0-9_\.\[\]]+$"))
                    throw new ArgumentException("Invalid UDT name.", "I_sUDTName");
                objQuery = new StringBuilder();
                objQuery.AppendLine("DECLARE @udt AS " + I_sUDTName);
                objQuery.AppendLine(" SELECT * FROM @udt");
                dtRFQUDT = objDBData.GetDataTable(objQuery.ToString());
                return dtRFQUDT;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBData = null;
                objQuery = null;
                if (dtRFQUDT != null) dtRFQUDT.Dispose();
            }
        }

        /// <summary>
        /// Bulk-inserts accumulator/decumulator RFQ rows. It optionally reserves a starting RFQ
        /// number through MutexRFQGenerator, sends the rows as a table-valued parameter together
        /// with that number and the pipe-separated ID list, and returns the procedure's result
        /// table.
        /// </summary>
        public DataTable DB_Insert_dt_AccDecRFQ_Bulk(DataTable dtRFQData, string strAllPPID)
        {
            IDbDataParameter[] oArrParameter = new IDbDataParameter[3];
            DataTable dtRFQNew = new DataTable();
            IFINIQDBAccess pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            long lRFQID = 0;
            try
            {
                // MutexRFQGenerator_YN is shared by all four bulk insert methods and loaded from
                // config only while it is null. Once set, later calls reuse the cached value
                // without rereading the config.
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ oDB_ELNRFQ = null;
                    oDB_ELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = oDB_ELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                // The pipe-separated list is split only to count its parts, and a null list throws
                // here, which surfaces through the wrapping catch.
                string[] arrPP = strAllPPID.Split('|');
                // ToUpper makes the check case-insensitive, so "yes", "Y" and "y" all enable the
                // mutex path, and any other value leaves lRFQID at 0.
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    // The argument is the part count minus one. For example, "P1|P2|P3" splits
                    // into 3 parts and passes 2, and a trailing pipe as in "P1|P2|" also gives 3
                    // parts and passes 2.
                    lRFQID = MutexRFQGenerator.GetLatestRFQNumber(arrPP.Length - 1);
                }
               
                // The rows go as a table-valued parameter, and @lastRFQId carries either the
                // reserved number or 0 when the mutex path is off.
                oArrParameter[0] = new SqlParameter("@udtRFQData", dtRFQData);
                oArrParameter[1] = new SqlParameter("@lastRFQId", lRFQID);
                oArrParameter[2] = new SqlParameter("@strAllPPID", strAllPPID);

                // The returned table is whatever usp_Insert_dt_AccDecRFQ_Bulk_Insertion selects
                // after inserting.
                dtRFQNew = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Insert_dt_AccDecRFQ_Bulk_Insertion", oArrParameter);
                return dtRFQNew;
            }
            catch (Exception ex)
            {
                // Every failure, including the split and config lookup, is rethrown as a new
                // exception naming this method, with the original as InnerException.
                throw new Exception("Error occurred at DB_Insert_dt_AccDecRFQ_Bulk : " + ex.Message, ex);
            }
            finally
            {
                pelrorioDBAccssObj = null;
            }
        }

        /// <summary>
        /// Same flow as the accumulator/decumulator bulk insert, including the shared mutex flag
        /// and reserved number, but it runs usp_Insert_dt_ELNRFQ_Bulk_Insertion.
        /// </summary>
        public DataTable DB_Insert_dt_ELNRFQ_Bulk(DataTable dtRFQData, string strAllPPID)
        {
            IDbDataParameter[] oArrParameter = new IDbDataParameter[3];
            DataTable dtRFQNew = new DataTable();
            IFINIQDBAccess pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            long lRFQID = 0;
            try
            {
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ oDB_ELNRFQ = null;
                    oDB_ELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = oDB_ELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                string[] arrPP = strAllPPID.Split('|');
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    lRFQID = MutexRFQGenerator.GetLatestRFQNumber(arrPP.Length - 1);
                }

                oArrParameter[0] = new SqlParameter("@udtRFQData", dtRFQData);
                oArrParameter[1] = new SqlParameter("@lastRFQId", lRFQID);
                oArrParameter[2] = new SqlParameter("@strAllPPID", strAllPPID);

                dtRFQNew = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Insert_dt_ELNRFQ_Bulk_Insertion", oArrParameter);
                return dtRFQNew;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Insert_dt_ELNRFQ_Bulk : " + ex.Message, ex);
            }
            finally
            {
                pelrorioDBAccssObj = null;
            }
        }

        /// <summary>
        /// Same flow as the other bulk inserts, with the shared mutex flag and reserved number, but
        /// it runs usp_Insert_dt_DRAFCNRFQ_Bulk_Insertion.
        /// </summary>
        public DataTable DB_Insert_dt_DRAFCNRFQ_Bulk(DataTable dtRFQData, string strAllPPID)
        {
            IDbDataParameter[] oArrParameter = new IDbDataParameter[3];
            DataTable dtRFQNew = new DataTable();
            IFINIQDBAccess pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            long lRFQID = 0;
            try
            {
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ oDB_ELNRFQ = null;
                    oDB_ELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = oDB_ELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                string[] arrPP = strAllPPID.Split('|');
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    lRFQID = MutexRFQGenerator.GetLatestRFQNumber(arrPP.Length - 1);
                }

                oArrParameter[0] = new SqlParameter("@udtRFQData", dtRFQData);
                oArrParameter[1] = new SqlParameter("@lastRFQId", lRFQID);
                oArrParameter[2] = new SqlParameter("@strAllPPID", strAllPPID);

                dtRFQNew = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Insert_dt_DRAFCNRFQ_Bulk_Insertion", oArrParameter);
                return dtRFQNew;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Insert_dt_DRAFCNRFQ_Bulk : " + ex.Message, ex);
            }
            finally
            {
                pelrorioDBAccssObj = null;
            }
        }

        /// <summary>
        /// Same flow as the other bulk inserts, with the shared mutex flag and reserved number, but
        /// it runs usp_Insert_dt_OPTRFQ_Bulk_Insertion.
        /// </summary>
        public DataTable DB_Insert_dt_OTPRFQ_Bulk(DataTable dtRFQData, string strAllPPID)
        {
            IDbDataParameter[] oArrParameter = new IDbDataParameter[3];
            DataTable dtRFQNew = new DataTable();
            IFINIQDBAccess pelrorioDBAccssObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            long lRFQID = 0;
            try
            {
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ oDB_ELNRFQ = null;
                    oDB_ELNRFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = oDB_ELNRFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }

                string[] arrPP = strAllPPID.Split('|');
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    lRFQID = MutexRFQGenerator.GetLatestRFQNumber(arrPP.Length - 1);
                }

                oArrParameter[0] = new SqlParameter("@udtRFQData", dtRFQData);
                oArrParameter[1] = new SqlParameter("@lastRFQId", lRFQID);
                oArrParameter[2] = new SqlParameter("@strAllPPID", strAllPPID);

                dtRFQNew = pelrorioDBAccssObj.GetDataTableFromStProc("usp_Insert_dt_OPTRFQ_Bulk_Insertion", oArrParameter);
                return dtRFQNew;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Insert_dt_OTPRFQ_Bulk : " + ex.Message, ex);
            }
            finally
            {
                pelrorioDBAccssObj = null;
            }
        }
    }
}
