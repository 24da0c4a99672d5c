/*
 * Reads and writes customer group permission data in the common, customer and DCD databases,
 * through a per-call database accessor taken from a factory. The upsert, delete and verify/reject
 * calls each send a DataTable to a stored procedure and return the rows that procedure yields. The
 * lookups read groups, currency pair groups, mapped permissions, tenors and customer IDs, and a
 * report method builds a filtered audit log query. Each method logs begin and end markers, gets an
 * accessor, runs one statement, clears its working fields in a finally block, and on failure logs
 * and rethrows.
 */
#region Imports

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.CustomerGroupPermission.DataContract;
using PelroRio.SVCLib.Core.DB;
#endregion

namespace PelroRio.Services.CustomerGroupPermission.DB_Provider
{
    /// <summary>
    /// Each instance keeps one logger plus two working fields that its methods fill at the start of
    /// a call and clear again at the end.
    /// </summary>
    public class DB_CustomerGroupPermission
    {
        /// <summary>
        /// Holds the text of inline SQL for the query-building methods; each one creates it anew
        /// and sets it back to null in its finally block.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Database accessor for the current call; most methods set it to null in finally, so a
        /// later method that tests it for null gets a fresh one from the factory.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        /// <summary>
        /// Logger given by the caller, used by every method for begin/end markers, debug text and
        /// error messages.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// The logger is the only dependency injected; accessors are obtained per call rather than
        /// in the constructor.
        /// </summary>
        public DB_CustomerGroupPermission(Logger Olog)
        {
            oLogger = Olog;
        }

        #region  DB_Get_CustomerGroupPermission
        /// <summary>
        /// DB_Get_CustomerGroupPermission -  Gets the Customer Group Permission Details using DataTable 
        /// </summary>
        internal DataTable DB_Get_CustomerGroupPermission(string Mode, string EntityID)
        {
            // The matching end marker is written in finally, so every begin marker gets an end
            // marker even when the call throws.
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtCustomerGroupPermission = new DataTable("CGP");
            IDbDataParameter[] I_objSaveDBParam = new IDbDataParameter[3];
            try
            {
                // A new accessor for the common database is requested on each call instead of
                // reusing the field's previous value.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oLogger.LogDebugMessage("Before SP call. SP Name:- USP_Customer_Group_Permission. Function Name:- DB_Get_CustomerGroupPermission");
                // Mode is upper-cased before it is sent, so the procedure sees the same text
                // whatever casing the caller used; a null Mode throws here inside the try, so it
                // is logged and rethrown like a database error.
                I_objSaveDBParam[0] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@Mode", Mode.ToUpper()));
                I_objSaveDBParam[1] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@Entity_ID", EntityID));
                // The procedure's result replaces the empty table named "CGP" that was created
                // before the try.
                dtCustomerGroupPermission = I_dbConn.GetDataTableFromStProc("USP_Customer_Group_Permission", I_objSaveDBParam);
                return dtCustomerGroupPermission;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_Get_CustomerGroupPermission Function '" + Ex.Message + ".");
                // GetBaseException hands the caller the innermost exception of any wrapped chain,
                // so the caller sees the root exception type and message.
                throw Ex.GetBaseException();

            }
            finally
            {
                // Clearing the field here lets methods that test I_dbConn for null obtain a new
                // accessor on their next call.
                I_dbConn = null;
                I_objSaveDBParam = null;
                dtCustomerGroupPermission.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region  DB_UPSERT_CustomerGroupPermission
        /// <summary>
        /// DB_UPSERT_CustomerGroupPermission -  Saves the Customer Group Permission Details and returns the error details 
        /// </summary>
        internal DataTable DB_UPSERT_CustomerGroupPermissionDetails(DataTable dt)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtErrorDetails = new DataTable("ErrorDetails");
            IDbDataParameter[] I_objSaveDBParam = new IDbDataParameter[2];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The whole DataTable is sent as one parameter, so SqlClient passes it as a
                // table-valued parameter; its columns must line up with the table type that the
                // procedure declares for @CustomerGroupPermissionType.
                I_objSaveDBParam[0] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@CustomerGroupPermissionType", dt));
                oLogger.LogDebugMessage("Before SP call. SP Name:- USP_MAKER_UPSERT_CustomerGroupPermission. Function Name:- DB_UPSERT_CustomerGroupPermissionDetails");
                // The caller gets whatever rows the procedure returns, which this layer treats as
                // error details for the submitted rows.
                dtErrorDetails = I_dbConn.GetDataTableFromStProc("USP_MAKER_UPSERT_CustomerGroupPermission", I_objSaveDBParam);
                return dtErrorDetails;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_UPSERT_CustomerGroupPermissionDetails' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                I_objSaveDBParam = null;
                dtErrorDetails.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region  DB_CHECKER_VERIFY_REJECT_CustomerGroupPermission
        /// <summary>
        /// DB_CHECKER_VERIFY_REJECT_CustomerGroupPermission -  Verifies or Rejects the Customer Group Permission Details and returns the error details 
        /// </summary>
        internal DataTable DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails(DataTable dt, string Mode)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtErrorDetails = new DataTable("ErrorDetails");
            IDbDataParameter[] I_objSaveDBParam = new IDbDataParameter[2];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // The caller's mode goes to the procedure as @action, upper-cased, which tells the
                // procedure whether to verify or reject the rows in the table.
                I_objSaveDBParam[0] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@action", Mode.ToUpper()));
                // The same table-valued parameter as in the upsert, so the table needs the same
                // column layout.
                I_objSaveDBParam[1] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@CustomerGroupPermissionType", dt));
                oLogger.LogDebugMessage("Before SP call. SP Name:- USP_CHECKER_VERIFY_REJECT_CustomerGroupPermission. Function Name:- DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails");
                dtErrorDetails = I_dbConn.GetDataTableFromStProc("USP_CHECKER_VERIFY_REJECT_CustomerGroupPermission", I_objSaveDBParam);
                return dtErrorDetails;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                I_objSaveDBParam = null;
                dtErrorDetails.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region  DB_MAKER_DELETE_CustomerGroupPermission
        /// <summary>
        /// DB_MAKER_DELETE_CustomerGroupPermission -  Deletes the Customer Group Permission Details and returns the error details 
        /// </summary>
        internal DataTable DB_MAKER_DELETE_CustomerGroupPermissionDetails(DataTable dt)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtErrorDetails = new DataTable("ErrorDetails");
            IDbDataParameter[] I_objSaveDBParam = new IDbDataParameter[1];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the table is sent; the procedure decides from its rows what to delete and
                // reports back through the returned rows.
                I_objSaveDBParam[0] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@CustomerGroupPermissionType", dt));
                oLogger.LogDebugMessage("Before SP call. SP Name:- USP_MAKER_DELETE_CustomerGroupPermission. Function Name:- DB_MAKER_DELETE_CustomerGroupPermissionDetails");
                dtErrorDetails = I_dbConn.GetDataTableFromStProc("USP_MAKER_DELETE_CustomerGroupPermission", I_objSaveDBParam);
                return dtErrorDetails;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_MAKER_DELETE_CustomerGroupPermissionDetails' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                I_objSaveDBParam = null;
                dtErrorDetails.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region DB_CheckForDuplicate_PermissinGroupMapDetails
        /// <summary>
        /// DB_CheckForDuplicate_PermissinGroupMapDetails - Checks for duplicate entries and returns true when one exists
        /// </summary>
        internal Boolean DB_CheckForDuplicate_PermissinGroupMapDetails(string CustomerGroupPermission, string Id, string entityid, string CheckForCustomer, string strCurranyPairGroup, string CustomerId)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dt = new DataTable();
            IDbDataParameter[] I_objSaveDBParam = new IDbDataParameter[6];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Each argument goes through ToString, so a null argument throws a
                // NullReferenceException inside the try and is logged and rethrown instead of
                // being sent as a database null.
                I_objSaveDBParam[0] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@ID", Id.ToString()));
                I_objSaveDBParam[1] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@Entity_ID", entityid.ToString()));
                I_objSaveDBParam[2] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@CustomerGroup", CustomerGroupPermission.ToString()));
                I_objSaveDBParam[3] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@CustomerChecker", CheckForCustomer.ToString()));
                I_objSaveDBParam[4] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@CurranyPairGroup", strCurranyPairGroup.ToString()));
                I_objSaveDBParam[5] = (IDbDataParameter)(new System.Data.SqlClient.SqlParameter("@CustomerID", CustomerId.ToString()));
                oLogger.LogDebugMessage("Before SP call. SP Name:- USP_MAKER_CheckForDuplicate_CustomerGroupPermission. Function Name:- DB_CheckForDuplicate_PermissinGroupMapDetails");
                dt = I_dbConn.GetDataTableFromStProc("USP_MAKER_CheckForDuplicate_CustomerGroupPermission", I_objSaveDBParam);
                // The procedure's row count is the only thing read: one or more rows gives true (a
                // duplicate exists), zero rows gives false.
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_CheckForDuplicate_PermissinGroupMapDetails' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                I_objSaveDBParam = null;
                dt.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region DB_GetSpotSetupCurrencyPair

        internal DataTable DB_GetSpotSetupCurrencyPair()
        {
            oLogger.WriteMethodBeginDebugSymbol();
            try
            {
                // The factory is called only when the field is empty, which it normally is after
                // any method that cleared it in finally.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oLogger.LogDebugMessage("Before SP call. SP Name:- usp_GetSpreadCurrencyPair. Function Name:- DB_GetSpotSetupCurrencyPair");
                // This overload passes no parameters, so the procedure returns the whole currency
                // pair list.
                return I_dbConn.GetDataTableFromStProc("usp_GetSpreadCurrencyPair");
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_GetSpotSetupCurrencyPair' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion DB_GetSpotSetupCurrencyPair

        #region DB_Get_CustomerGroup
        internal System.Data.DataTable DB_Get_CustomerGroup()
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtGroupName = new DataTable("dtGroupName");
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                oLogger.LogDebugMessage("Before SQL Call. Function Name:- DB_Get_CustomerGroup");
                // The customer database name is joined to the table with "..", and the WNLC text
                // follows the table name; there is no WHERE clause, so every segment row comes
                // back.
                strSQL.AppendLine(" SELECT Group_Name,Group_Code,Group_Id from " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment " + DB_Com_Methods.WNLC());
                dtGroupName = I_dbConn.GetDataTable(strSQL.ToString());
                return dtGroupName;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_Get_CustomerGroup' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                dtGroupName.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region DB_Get_CurrencyPairGroup
        internal System.Data.DataTable DB_Get_CurrencyPairGroup()
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtCurrencyPairGroup = new DataTable("dtCurrencyPairGroup");
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                oLogger.LogDebugMessage("Before SQL Call. Function Name:- DB_Get_CurrencyPairGroup");
                // Only currency pair groups whose Verify_YN is 'Y' are listed, so groups that have
                // not passed verification are left out.
                strSQL.AppendLine(" SELECT CurrencyPairGroup from " + PELRORIO_DBN.Instance().CommonDBName + "..CurrencyPairGroup " + DB_Com_Methods.WNLC() + " where Verify_YN= 'Y' ");
                dtCurrencyPairGroup = I_dbConn.GetDataTable(strSQL.ToString());
                return dtCurrencyPairGroup;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_Get_CurrencyPairGroup' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                dtCurrencyPairGroup.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region DB_Get_CustomerGroupMappedPermission
        internal System.Data.DataTable DB_Get_CustomerGroupMappedPermission()
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtGroupName = new DataTable("dtGroupName");
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new System.Text.StringBuilder();
                oLogger.LogDebugMessage("Before SQL Call. Function Name:- DB_Get_CustomerGroupMappedPermission");
                // Returns every pair-to-permission mapping row, with no filter, from the common
                // database.
                strSQL.AppendLine(" SELECT PairID,CustomerGroupPermissionID from " + PELRORIO_DBN.Instance().CommonDBName + "..CustomerGroupMappedPermission " + DB_Com_Methods.WNLC());
                dtGroupName = I_dbConn.GetDataTable(strSQL.ToString());
                return dtGroupName;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_Get_CustomerGroupMappedPermission' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                dtGroupName.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region DB_DisplayTenorDays
        /// <summary>
        ///  DB_DisplayTenorDays -  Gets SoftTenor value Passed and returns Hard Tenor value  
        /// </summary>
        public DataTable DB_DisplayTenorDays(string SoftTenor)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable dtViewAll = null;
            IDbDataParameter[] I_objSaveDBParam = null;
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    // The tenor lookup uses the DCDDBName accessor, unlike the rest of the class,
                    // because the function is addressed through DCDDBName.
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                I_objSaveDBParam = new IDbDataParameter[1];
                oLogger.LogDebugMessage("Before SQL Call. Function Name:- DB_DisplayTenorDays");
                // The scalar function is called inside a SELECT so that its result comes back as a
                // one-row, one-column table with the column TenorDays.
                strSQL.AppendLine("select " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.func_GetHardMaturityDays (@SoftTenor) as TenorDays");
                // The soft tenor is trimmed before binding, so " 1M " is sent as "1M"; a null
                // SoftTenor throws here and goes through the catch.
                I_objSaveDBParam[0] = I_dbConn.GetINParameter("@SoftTenor", SoftTenor.ToString().Trim(), DbType.String);
                dtViewAll = I_dbConn.GetDataTable(strSQL.ToString(), I_objSaveDBParam);
                return dtViewAll;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_DisplayTenorDays' Function " + Ex.Message + ".");
                // Unlike the other methods, this rethrows the caught exception itself rather than
                // its base exception.
                throw Ex;
            }
            finally
            {
                I_dbConn = null;
                I_objSaveDBParam = null;
                // The table starts as null and stays null if the failure comes before the query,
                // so it is checked before Dispose.
                if (dtViewAll != null)
                {
                    dtViewAll.Dispose();
                }
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region DB_GetTenor
        /// <summary>
        ///  DB_GetTenor
        ///  Calls USP_GET_UNIQUE_TENOR got SoftTenor 
        /// </summary>
        public DataTable DB_GetTenor(string EntityID)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            DataTable DtTenor = new DataTable("DtTenorDetail");
            IDbDataParameter[] I_objSaveDBParam = null;
            try
            {
                I_objSaveDBParam = new IDbDataParameter[1];
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The entity ID is bound as a string parameter through the accessor's own
                // parameter helper rather than by building a SqlParameter directly.
                I_objSaveDBParam[0] = I_dbConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                oLogger.LogDebugMessage("Before SP call. SP Name:- USP_GET_UNIQUE_TENOR. Function Name:- DB_GetTenor");
                DtTenor = I_dbConn.GetDataTableFromStProc("USP_GET_UNIQUE_TENOR", I_objSaveDBParam);
                return DtTenor;
            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_GetTenor' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                I_objSaveDBParam = null;
                I_dbConn = null;
                if (DtTenor != null)
                {
                    DtTenor.Dispose();
                }
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region  DB_Customer_Group_permission_log_Rpt
        /// <summary>
        /// DB_Customer_Group_permission_log_Rpt - To Fetch the Data For the Auditlog report using the "I_strLogin" passing Parameter 
        /// </summary>
        /// <param name="I_lngEntity">
        ///                           It Hold the Entity ID Value
        /// </param>
        /// <param name="I_strLogin">
        ///                            It hold the Login name value
        /// </param>
        /// <param name="I_From_Date">
        ///                           It hold the FROM date value
        /// </param>
        /// <param name="I_To_Date">
        ///                          It hold the TO date value
        /// </param>
        /// <param name="I_blnDateFlag">
        ///                           It hold the boolean datevalue
        /// </param>
        /// <param name="I_blnInsertFlag">
        ///                           It hold the boolean Insert value
        /// </param>
        /// <param name="I_blnDeleteFlag">
        ///                           It hold the boolean Delete value
        /// </param>
        /// <param name="I_blnUpdateOldFlag">
        ///                           It hold the boolean UpdateOld value
        /// </param>
        /// <param name="I_blnUpdateNewFlag">
        ///                           It hold the boolean UpdateNew value
        /// </param>
        internal DataTable DB_Customer_Group_permission_log_Rpt(long I_lngEntity, String I_strLogin, String I_From_Date, String I_To_Date,
                                                             bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag,
                                                             bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            String s_strquery = null;
            String s_strquery1 = null;
            String s_strquery2 = null;
            String s_strInsert = null;
            String s_strUpdate = null;
            String s_strDelete = null;
            String s_strRInsert = null;
            String s_strRUpdate = null;
            String s_strRDelete = null;
            String s_strOld = null;
            String s_strNew = null;
            String s_strROld = null;
            String s_strRNew = null;
            DataTable L_dtbSelect = null;
            // Fourteen slots, one for each parameter bound further down; the query refers to all
            // of them by name.
            IDbDataParameter[] I_objSaveDBParam = new IDbDataParameter[14];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // If the factory returned null, the accessor is requested a second time before the
                // query is built.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                //To perform All user operation
                if (I_strLogin == "All")
                {
                    s_strquery2 = "";
                }
                else
                {
                    s_strquery2 = " AND  AuditActionBy = @I_strLogin";
                }

                // To perform filter based on the Insert delete update and Blank
                s_strquery1 = " AND IUDType + Old_New_Flag in  (' ', ";

                //Insert value
                if (I_blnInsertFlag)
                {
                    s_strquery1 = s_strquery1 + "'IN',";
                }

                // Delete value
                if (I_blnDeleteFlag)
                {
                    s_strquery1 = s_strquery1 + "'DO',";
                }

                //Update Old value
                if (I_blnUpdateOldFlag)
                {
                    s_strquery1 = s_strquery1 + "'UO',";
                }

                //Update New value
                if (I_blnUpdateNewFlag)
                {
                    s_strquery1 = s_strquery1 + "'UN',";
                }

                // Closing with a blank entry absorbs the trailing comma left by the last added
                // code; with no flag set, the list holds only the two blank entries.
                s_strquery1 = s_strquery1 + " ' ') ";

                // These letters and labels are bound as parameters further down and feed the CASE
                // expressions, so the query maps I/U/D to Insert/Update/Delete and O/N to Old/New.
                s_strInsert = "I";
                s_strUpdate = "U";
                s_strDelete = "D";
                s_strRInsert = "Insert";
                s_strRUpdate = "Update";
                s_strRDelete = "Delete";
                s_strOld = "O";
                s_strNew = "N";
                s_strROld = "Old";
                s_strRNew = "New";
                s_strquery = "";
                oLogger.LogDebugMessage("Before SQL Call. Function Name:- DB_Customer_Group_permission_log_Rpt");
                //Select Query
                s_strquery = s_strquery + "SELECT AuditID,SequenceId ,IUDType,ID,Entity_ID,Customer_Group,PricingRules,BookingRules,CurrencyPairGroup,Min_Tenor,Max_Tenor,Min_Tenor_Days,Max_Tenor_Days,LimitsCcy,Auto_quote_Limit,Trade_Size_Limit,Created_At,Created_By,Updated_At,Updated_By,Verify_YN,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By,DeletePendingYN,";
                // The customer name is found by a correlated subquery: CustomerID is converted to
                // nvarchar so it can be compared with the log's Customer_ID as text.
                s_strquery = s_strquery + "(Select CustomerName from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails cd where Convert(nvarchar,cd.CustomerID) = Customer_ID) as Customer,Gross_Notional,Max_Daily_Notional,FX_Limit, FX_Limit_Curr,";
                s_strquery = s_strquery + " Action = CASE iudtype";
                s_strquery = s_strquery + " WHEN @strInsertFlag THEN @strRInsertFlag ";
                s_strquery = s_strquery + " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                s_strquery = s_strquery + " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";
                s_strquery = s_strquery + " AuditIp,";

                s_strquery = s_strquery + " Old_New_Flag = CASE old_new_flag ";
                s_strquery = s_strquery + " WHEN @strOldFlag THEN @strROldFlag";
                s_strquery = s_strquery + " WHEN @strNewFlag  THEN @strRNewFlag END, ";

                // Style 13 truncated to 11 characters gives the day, month name and year, and its
                // spaces become dashes; from style 109's tail, such as "10:23:45:123PM", the
                // expression takes "10:23:45" and "PM", so the output reads as the dashed date,
                // the time and AM/PM.
                s_strquery = s_strquery + "  Created_At= Replace(CONVERT(Varchar(11) ,Created_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Created_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Created_At,109),8),2),";
                s_strquery = s_strquery + " Updated_At= Replace(CONVERT(Varchar(11) ,Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Updated_At,109),8),2),";
                s_strquery = s_strquery + " AuditActionAt = Replace(CONVERT(Varchar(11) ,AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AuditActionAt,109),8),2),";
                s_strquery = s_strquery + " AuditActionBy";
                // The log table is taken from the common database, with the WNLC text placed after
                // the table name.
                s_strquery = s_strquery + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CustomerGroupPermission_Log " + DB_Com_Methods.WNLC();
                s_strquery = s_strquery + " WHERE Entity_ID = @I_lngEntity";

                // When the date flag is set, the first 11 characters of AuditActionAt are turned
                // back into a date and compared with the from and to strings, which are read in
                // style 106 (day, month name, year).
                if (I_blnDateFlag)
                {
                    s_strquery = s_strquery + " AND";
                    s_strquery = s_strquery + " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106)"; ;
                }
                // The code filter goes in before the login filter; both start with AND, so they
                // attach to the Entity_ID condition in either case.
                s_strquery = s_strquery + s_strquery1;
                s_strquery = s_strquery + s_strquery2;

                // Rows come back with the highest AuditID first.
                s_strquery = s_strquery + " ORDER BY  AuditId desc  ";


                I_objSaveDBParam[0] = I_dbConn.GetINParameter("@strInsertFlag", s_strInsert.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[1] = I_dbConn.GetINParameter("@strUpdateFlag", s_strUpdate.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[2] = I_dbConn.GetINParameter("@strDeleteFlag", s_strDelete.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[3] = I_dbConn.GetINParameter("@strRInsertFlag", s_strRInsert.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[4] = I_dbConn.GetINParameter("@strRUpdateFlag", s_strRUpdate.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[5] = I_dbConn.GetINParameter("@strRDeleteFlag", s_strRDelete.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[6] = I_dbConn.GetINParameter("@strOldFlag", s_strOld.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[7] = I_dbConn.GetINParameter("@strNewFlag", s_strNew.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[8] = I_dbConn.GetINParameter("@strROldFlag", s_strROld.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[9] = I_dbConn.GetINParameter("@strRNewFlag", s_strRNew.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[10] = I_dbConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[11] = I_dbConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), System.Data.DbType.String);
                I_objSaveDBParam[12] = I_dbConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), System.Data.DbType.String);
                // The numeric entity ID is bound as a string, like every other parameter of this
                // query.
                I_objSaveDBParam[13] = I_dbConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), System.Data.DbType.String);
                L_dtbSelect = I_dbConn.GetDataTable(s_strquery, I_objSaveDBParam);

                // An empty result comes back as null rather than as an empty table, so callers
                // must test for null.
                if (L_dtbSelect.Rows.Count != 0)
                {
                    return L_dtbSelect;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_Customer_Group_permission_log_Rpt' Function " + Ex.Message + ".");
                throw Ex.GetBaseException();
            }
            finally
            {
                s_strquery = null;
                s_strquery1 = null;
                s_strquery2 = null;
                s_strRInsert = null;
                s_strRUpdate = null;
                s_strRDelete = null;
                s_strInsert = null;
                s_strUpdate = null;
                s_strDelete = null;
                s_strOld = null;
                s_strNew = null;
                s_strROld = null;
                s_strRNew = null;
                if (L_dtbSelect != null)
                {
                    L_dtbSelect.Dispose();
                }
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region DB_GetCustomer_ID
        internal string DB_GetCustomer_ID(string Cust_name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new StringBuilder();
                // Stays 0 when the lookup below does not run.
                int intCustomerId = 0;
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    oLogger.LogDebugMessage("Before SQL Call. Function Name:- DB_GetCustomer_ID");
                    strSQL.AppendLine(" ");
                    // TOP 1 keeps the result to a single ID even if several customers share the
                    // same name.
                    strSQL.AppendLine(" SELECT TOP 1 CustomerID from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WHERE ");
                    // Each single quote in the name is doubled so that it stays inside the string
                    // literal, turning A'B into A''B; a null name is searched as an empty string.
                    strSQL.AppendLine(" CustomerName = '" + (Cust_name ?? "").Replace("'", "''") + "'");
                    // The first column of the first row comes back as an int through the
                    // accessor's scalar helper.
                    intCustomerId = I_dbConn.ExecuteIntegerScalar(strSQL.ToString());
                }
                // The numeric ID is returned as text.
                return intCustomerId.ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_GetCustomer_ID' Function " + ex.Message + ".");
                throw ex.GetBaseException();
            }
            finally
            {
                I_dbConn = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

    }

}
