/*
 * Data-access methods for order and hedge records. They run a deal-generation stored procedure,
 * stamp or clear approval and confirmation fields on order rows, copy hedge rows into an interface
 * export table, release product locks, and read order rows for a grid or for one order. Each
 * public method first puts a fresh accessor for the common database into the shared ObjCon field
 * and builds its SQL in the shared strSQL builder. Values go in through named parameters, and both
 * fields are set to null in a finally block, so no method relies on state left by another. Any
 * exception is rethrown wrapped in PelroRioServiceException. Table names carry database-name
 * prefixes from PELRORIO_DBN.Instance(), so one accessor reaches the common, DCD and customer
 * databases.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;
using System;
using System.Data;
using System.Text;
using DB = PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    internal partial class DB_MultiBlotterHedgeEntry
    {

        #region Hedge Details

        /// <summary>
        /// Runs the deal-generation stored procedure for one set of hedge details. It returns a
        /// one-row table holding the procedure's error text and created-deal string, and writes the
        /// same two values back onto objHedgeSP_details.
        /// </summary>
        public DataTable DB_Insert_HedgeDetails_StoreProc(HedgeSP_details objHedgeSP_details)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            // Fourteen slots, indexes 0 to 13. Slots 11 and 12 are output parameters that are read
            // back by index after the call, so their positions must stay in step with those reads.
            IDbDataParameter[] savemultiblotter_In_Params = new IDbDataParameter[14];

            try
            {
                strSQL = new StringBuilder();
                #region
                #region ParameterDefinations

                // The creation mode is always sent as "NEW". The order XML from I_strXML and the
                // two database names are passed alongside the note, product and order identifiers.
                savemultiblotter_In_Params[0] = ObjCon.GetINParameter("@DealCreationMode", "NEW", DbType.String);
                savemultiblotter_In_Params[1] = ObjCon.GetINParameter("@xmlNote_Order_Details", objHedgeSP_details.I_strXML.ToString(), DbType.String);
                savemultiblotter_In_Params[2] = ObjCon.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                savemultiblotter_In_Params[3] = ObjCon.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                savemultiblotter_In_Params[4] = ObjCon.GetINParameter("@Note_Master_ID", objHedgeSP_details.I_strNoteMasterID, DbType.String);
                savemultiblotter_In_Params[5] = ObjCon.GetINParameter("@productid", objHedgeSP_details.I_strPOID, DbType.String);
                savemultiblotter_In_Params[6] = ObjCon.GetINParameter("@Order_Entry_Type", objHedgeSP_details.I_strOrderEntryType, DbType.String); // order type must be paassed as a parameter
                savemultiblotter_In_Params[7] = ObjCon.GetINParameter("@filled", Convert.ToString(objHedgeSP_details.I_strFilled), DbType.Double);
                savemultiblotter_In_Params[8] = ObjCon.GetINParameter("@RO_ID", objHedgeSP_details.RO_ID, DbType.String);
                savemultiblotter_In_Params[9] = ObjCon.GetINParameter("@filled_By", objHedgeSP_details.UserID, DbType.String);
                savemultiblotter_In_Params[10] = ObjCon.GetINParameter("@BankBaseCcy", objHedgeSP_details.I_strBankBaseCcy, DbType.String);
                // Output buffers hold 500 characters for the error text and 200 for the deal
                // string; these sizes limit what can be read back.
                savemultiblotter_In_Params[11] = ObjCon.GetOUTParameter("@O_errOut", 500, DbType.String);
                savemultiblotter_In_Params[12] = ObjCon.GetOUTParameter("@DealsCreatedString", 200, DbType.String);
                // TradeDate is an input but sits at index 13, after the outputs, so the output
                // indexes 11 and 12 read below are unchanged.
                savemultiblotter_In_Params[13] = ObjCon.GetINParameter("@TradeDate", objHedgeSP_details.TradeDAte, DbType.String);
                #endregion

                bool SPValue = ObjCon.ExecuteStoredProc("USP_Generate_Customer_Deal_DORVIMEX", savemultiblotter_In_Params);
                if (SPValue == true)
                {


                    // On success both outputs are read back, and an empty value becomes "". For
                    // example, if the procedure returns "D1,D2" in @DealsCreatedString and nothing
                    // in @O_errOut, O_strError is "" and O_strDealNo is "D1,D2".
                    objHedgeSP_details.O_strError = Convert.ToString((string.IsNullOrEmpty(savemultiblotter_In_Params[11].Value.ToString()) ? "" : savemultiblotter_In_Params[11].Value.ToString()));
                    objHedgeSP_details.O_strDealNo = Convert.ToString((string.IsNullOrEmpty(savemultiblotter_In_Params[12].Value.ToString()) ? "" : savemultiblotter_In_Params[12].Value.ToString()));

                }
                else
                {
                    // When the call reports failure, both properties are cleared rather than left
                    // with earlier values, so the caller sees two empty strings.
                    objHedgeSP_details.O_strError = "";
                    objHedgeSP_details.O_strDealNo = "";

                }

                // The result table has exactly one row, and its two columns mirror the two output
                // properties set above.
                DataTable dtr = new DataTable();
                dtr.Columns.Add("O_strError");
                dtr.Columns.Add("O_strDealNo");
                dtr.Rows.Add();

                dtr.Rows[0]["O_strError"] = objHedgeSP_details.O_strError;
                dtr.Rows[0]["O_strDealNo"] = objHedgeSP_details.O_strDealNo;

                return dtr;
                #endregion
            }
            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // Runs whether the method returned or threw, so the next method call always starts
                // by fetching its own accessor.
                ObjCon = null;
            }

        }

        /// <summary>
        /// Stamps Approved_At with the database server's current time and Approved_By with the
        /// given login on every Note_Order_RM row with this RO_ID. It returns the accessor's
        /// success flag unchanged.
        /// </summary>
        public Boolean DB_Update_Approved_At_Approved_By(string I_strROID, string I_strLogin)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] savemultiblotter_In_Params = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();

                // getdate() is evaluated by the database server, so the approval time does not
                // depend on the service host's clock.
                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM " + DB.DB_Com_Methods.WRLC() + " set Approved_At=getdate(),Approved_By=@I_strLogin");
                strSQL.AppendLine(" where RO_ID=@I_strROID");

                savemultiblotter_In_Params[0] = ObjCon.GetINParameter("@I_strROID", I_strROID, DbType.String);
                savemultiblotter_In_Params[1] = ObjCon.GetINParameter("@I_strLogin", I_strLogin, DbType.String);

                Boolean SPValue = ObjCon.ExecuteSQL(strSQL.ToString(), savemultiblotter_In_Params);

                if (SPValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Copies this note's not-yet-exported Note_Hedge rows into Note_Hedge_Interface_Export as
        /// active 'INS' requests. It then marks the source rows as exported and deactivates the
        /// note's 'DEL' requests. Returns true only if every step reports success.
        /// </summary>
        public bool DB_INSERT_Note_Hedge_Interface_Export(string I_strNote_Master_ID, string Global_Server_Date, string UserId)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] mDbparameters = new IDbDataParameter[3];

            DataTable dt = new DataTable();
            bool blnisIdentity = false;
            string strIdentityValue = string.Empty;
            try
            {
                #region


                strSQL = new StringBuilder();
                strSQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export (");

                // If NHIE_ID is an identity column, the database fills it, so the column is left
                // out of the list. Otherwise the column is named here and a value is supplied
                // first in the SELECT below. Both branches must agree, or the column and value
                // counts differ.
                if (ObjCon.IsIdentitySet("Note_Hedge_Interface_Export", "NHIE_ID"))
                {
                    blnisIdentity = true;
                }
                else
                {
                    strSQL.AppendLine(" NHIE_ID, ");
                    blnisIdentity = false;
                }
                // This column list must match the SELECT list below one to one and in order.
                // Adding a column here needs a matching expression there.
                strSQL.AppendLine(" NHIE_Direction");
                strSQL.AppendLine(" ,NHIE_Note_Master_ID");
                strSQL.AppendLine(" ,NHIE_Interface_Ref_No");
                strSQL.AppendLine(" ,NHIE_Interface_DownloadKey");
                strSQL.AppendLine(" ,NHIE_Unwind_Amount");
                strSQL.AppendLine(" ,NHIE_Request_Type");
                strSQL.AppendLine(" ,NHIE_Request_Active_Status");
                strSQL.AppendLine(" ,NHIE_Product_Name");
                strSQL.AppendLine(" ,NHIE_Product_ID");
                strSQL.AppendLine(" ,NHIE_Total_Nominal");
                strSQL.AppendLine(" ,NHIE_Hedged_Nominal");
                strSQL.AppendLine(" ,NHIE_Outstanding_Nominal");
                strSQL.AppendLine(" ,NHIE_Margin_Per");
                strSQL.AppendLine(" ,NHIE_Counterparty");
                strSQL.AppendLine(" ,NHIE_Hedged_By");
                strSQL.AppendLine(" ,NHIE_Hedged_At");
                strSQL.AppendLine(" ,NHIE_Misc1");
                strSQL.AppendLine(" ,NHIE_Misc2");
                strSQL.AppendLine(" ,NHIE_Misc3");
                strSQL.AppendLine(" ,NHIE_Misc4");
                strSQL.AppendLine(" ,NHIE_Price");
                strSQL.AppendLine(" ,NHIE_Yield");
                strSQL.AppendLine(" ,NHIE_Margin_Amount");
                strSQL.AppendLine(" ,NHIE_Hedge_Counterparty");
                strSQL.AppendLine(" ,NHIE_Remarks");
                strSQL.AppendLine(" ,NHIE_Entity_ID");
                strSQL.AppendLine(" ,NHIE_Hedge_Type");
                strSQL.AppendLine(" ,NHIE_Value_Date");
                strSQL.AppendLine(" ,NHIE_FR_Index_Name");
                strSQL.AppendLine(" ,NHIE_FR_Index_ID");
                strSQL.AppendLine(" ,NHIE_FR_Spread");
                strSQL.AppendLine(" ,NHIE_Coupon_Frequency");
                strSQL.AppendLine(" ,NHIE_Tenor");
                strSQL.AppendLine(" ,NHIE_Currency");
                strSQL.AppendLine(" ,NHIE_Hedge_Mode");
                strSQL.AppendLine(" ,NHIE_Issuer_ID");
                strSQL.AppendLine(" ,NHIE_Asset");
                strSQL.AppendLine(" ,NHIE_Allocation_Mode");
                strSQL.AppendLine(" ,NHIE_Trade_Date");
                strSQL.AppendLine(" ,NHIE_Maturity_Date");
                strSQL.AppendLine(" ,NHIE_PAY_CCY");
                strSQL.AppendLine(" ,NHIE_PAY_AMOUNT");
                strSQL.AppendLine(" ,NHIE_PAY_INDEX_CODE");
                strSQL.AppendLine(" ,NHIE_PAY_INDEX_RATE");
                strSQL.AppendLine(" ,NHIE_PAY_ACTUAL_AMOUNT");
                strSQL.AppendLine(" ,NHIE_PAY_FREQUENCY");
                strSQL.AppendLine(" ,NHIE_RECEIVE_CCY");
                strSQL.AppendLine(" ,NHIE_RECEIVE_AMOUNT");
                strSQL.AppendLine(" ,NHIE_RECEIVE_INDEX_RATE");
                strSQL.AppendLine(" ,NHIE_RECEIVE_ACTUAL_AMOUNT");
                strSQL.AppendLine(" ,NHIE_RECEIVE_FREQUENCY");
                strSQL.AppendLine(" ,NHIE_Interface_Stream");
                strSQL.AppendLine(" ,NHIE_Request_Send_At");
                strSQL.AppendLine(" ,NHIE_Request_Send_By");
                strSQL.AppendLine(" ,NHIE_Request_Send_Status");
                strSQL.AppendLine(" ,NHIE_Interface_Misc1");
                strSQL.AppendLine(" ,NHIE_Interface_Misc2");
                strSQL.AppendLine(" ,NHIE_Interface_Misc3");
                strSQL.AppendLine(" ,NHIE_Interface_Misc4");
                strSQL.AppendLine(" ,NHIE_Interface_Created_At");
                strSQL.AppendLine(" ,NHIE_Interface_Created_By");
                strSQL.AppendLine(" ,NHIE_Interface_Updated_At");
                strSQL.AppendLine(" ,NHIE_Interface_Updated_By");

                strSQL.AppendLine(" ,NHIE_PAY_RATE_FACTOR");
                strSQL.AppendLine(" ,NHIE_RECEIVE_RATE_FACTOR");

                strSQL.AppendLine(")");
                strSQL.AppendLine("Select");

                // The next NHIE_ID value is fetched in both branches because it also forms the
                // download key. For example, if GetNextValue returns 105, the download key column
                // gets 'FIQSWP105', and without an identity column NHIE_ID gets '105'.
                strIdentityValue = Convert.ToString(GetNextValue("Note_Hedge_Interface_Export", "NHIE_ID"));
                // Only the non-identity case supplies the id as the first selected value, matching
                // the NHIE_ID column added to the list above.
                if (blnisIdentity == false)
                {
                    strSQL.AppendLine("'" + strIdentityValue + "',");
                }
                strSQL.AppendLine(" NH_Direction");
                strSQL.AppendLine(" ,NH_Note_Master_ID");
                // A constant followed by the source column name after "--" fills an export column
                // that has no copied value. The SQL comment hides the rest of its line, so each
                // constant must stay on its own AppendLine.
                strSQL.AppendLine(" ,''--,NH_Interface_Ref_No");
                strSQL.AppendLine(" ,'FIQSWP" + strIdentityValue + "'");
                strSQL.AppendLine(" ,''--,NH_Unwind_Amount");
                // New export rows are requests of type 'INS' with active status 'Y'; the check
                // after the insert looks for exactly these two values.
                strSQL.AppendLine(" ,'INS'--,NH_Request_Type");
                strSQL.AppendLine(" ,'Y'--,NH_Request_Active_Status");
                strSQL.AppendLine(" ,NH_Product_Name");
                strSQL.AppendLine(" ,NH_Product_ID");
                // Total nominal is the sum of NH_Hedged_Nominal over all hedge rows of the note,
                // including rows already exported, so every inserted row carries the same total.
                // For example, hedged nominals of 100 and 250 give 350 on each row.
                strSQL.AppendLine(" ,(Select SUM(NH_Hedged_Nominal) As Total_Nominal from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge " + DB.DB_Com_Methods.WNLC() + " Where NH_Note_Master_ID = @I_strNote_Master_ID) --NH_Total_Nominal");
                strSQL.AppendLine(" ,NH_Hedged_Nominal");
                strSQL.AppendLine(" ,NH_Outstanding_Nominal");
                strSQL.AppendLine(" ,NH_Margin_Per");
                strSQL.AppendLine(" ,NH_Counterparty");
                strSQL.AppendLine(" ,NH_Hedged_By");
                strSQL.AppendLine(" ,NH_Hedged_At");
                strSQL.AppendLine(" ,NH_Misc1");
                strSQL.AppendLine(" ,NH_Misc2");
                strSQL.AppendLine(" ,NH_Misc3");
                strSQL.AppendLine(" ,NH_Misc4");
                strSQL.AppendLine(" ,NH_Price");
                strSQL.AppendLine(" ,NH_Yield");
                strSQL.AppendLine(" ,NH_Margin_Amount");
                strSQL.AppendLine(" ,NH_Hedge_Counterparty");
                strSQL.AppendLine(" ,NH_Remarks");
                strSQL.AppendLine(" ,NH_Entity_ID");
                strSQL.AppendLine(" ,NH_Hedge_Type");
                strSQL.AppendLine(" ,NH_Value_Date");
                strSQL.AppendLine(" ,NH_FR_Index_Name");
                strSQL.AppendLine(" ,NH_FR_Index_ID");
                strSQL.AppendLine(" ,NH_FR_Spread");
                strSQL.AppendLine(" ,NH_Coupon_Frequency");
                strSQL.AppendLine(" ,NH_Tenor");
                strSQL.AppendLine(" ,NH_Currency");
                strSQL.AppendLine(" ,NH_Hedge_Mode");
                strSQL.AppendLine(" ,NH_Issuer_ID");
                strSQL.AppendLine(" ,NH_Asset");
                strSQL.AppendLine(" ,NH_Allocation_Mode");
                strSQL.AppendLine(" ,NH_Trade_Date");
                strSQL.AppendLine(" ,NH_Maturity_Date");
                strSQL.AppendLine(" ,NH_PAY_CCY");
                strSQL.AppendLine(" ,NH_PAY_AMOUNT");
                strSQL.AppendLine(" ,NH_PAY_INDEX_CODE");
                strSQL.AppendLine(" ,NH_PAY_INDEX_RATE");
                strSQL.AppendLine(" ,NH_PAY_ACTUAL_AMOUNT");
                strSQL.AppendLine(" ,NH_PAY_FREQUENCY");
                strSQL.AppendLine(" ,NH_RECEIVE_CCY");
                strSQL.AppendLine(" ,NH_RECEIVE_AMOUNT");
                strSQL.AppendLine(" ,NH_RECEIVE_INDEX_RATE");
                strSQL.AppendLine(" ,NH_RECEIVE_ACTUAL_AMOUNT");
                strSQL.AppendLine(" ,NH_RECEIVE_FREQUENCY");
                strSQL.AppendLine(" ,''--,NH_Interface_Stream");
                strSQL.AppendLine(" ,''--,NH_Request_Send_At");
                strSQL.AppendLine(" ,''--,NH_Request_Send_By");
                strSQL.AppendLine(" ,''--,NH_Request_Send_Status");
                strSQL.AppendLine(" ,''--,NH_Interface_Misc1");
                strSQL.AppendLine(" ,''--,NH_Interface_Misc2");
                strSQL.AppendLine(" ,''--,NH_Interface_Misc3");
                strSQL.AppendLine(" ,''--,NH_Interface_Misc4");
                // Created-at and created-by come from the caller's parameters, not from the server
                // clock; updated-at and updated-by start as null.
                strSQL.AppendLine(" ,@Global_Server_Date");
                strSQL.AppendLine(" ,@UserId");
                strSQL.AppendLine(" ,null--,NH_Interface_Updated_At");
                strSQL.AppendLine(" ,null--,NH_Interface_Updated_By");
                strSQL.AppendLine(" ,NH_PAY_RATE_FACTOR");
                strSQL.AppendLine(" ,NH_RECEIVE_RATE_FACTOR");

                // Only rows whose NH_Current_Interface_Ref_No is NULL are selected. The later
                // update sets that column to '', so the same rows are not exported again on the
                // next call.
                strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge" + DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where NH_Note_Master_ID = @I_strNote_Master_ID");
                strSQL.AppendLine(" And NH_Current_Interface_Ref_No is NULL");

                mDbparameters[0] = ObjCon.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String);
                mDbparameters[1] = ObjCon.GetINParameter("@Global_Server_Date", Global_Server_Date, DbType.String);
                mDbparameters[2] = ObjCon.GetINParameter("@UserId", UserId, DbType.String);

                // Each following step runs only after the previous one reported success. A false
                // result returns false at once, and steps already run are not undone by this
                // method.
                if (ObjCon.ExecuteSQL(strSQL.ToString(), mDbparameters))
                {
                    #region
                    strSQL = null;
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export" + DB.DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where NHIE_Note_Master_ID = @I_strNote_Master_ID");
                    strSQL.AppendLine(" And NHIE_Request_Active_Status = 'Y' And NHIE_Request_Type = 'INS' ");

                    // Confirms that at least one active 'INS' row now exists for the note. If the
                    // note had no unexported hedge rows, the insert can succeed with zero rows,
                    // and this check can then return false.
                    if (ObjCon.GetDataTable(strSQL.ToString(), new IDbDataParameter[] { ObjCon.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String) }).Rows.Count > 0)
                    {
                        strSQL = null;
                        strSQL = new StringBuilder();
                        // Setting the reference to an empty string, not NULL, is what takes these
                        // rows out of the export filter above.
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge " + DB.DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" Set NH_Current_Interface_Ref_No= ''");
                        strSQL.AppendLine(" Where NH_Note_Master_ID = @I_strNote_Master_ID");
                        strSQL.AppendLine(" And NH_Current_Interface_Ref_No is NULL");
                        if (ObjCon.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] { ObjCon.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String) }))
                        {
                            strSQL = null;
                            strSQL = new StringBuilder();
                            // The note's 'DEL' requests are switched to inactive 'N' once the new
                            // insert requests are in place.
                            strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export" + DB.DB_Com_Methods.WRLC());
                            strSQL.AppendLine(" Set NHIE_Request_Active_Status = 'N'");
                            strSQL.AppendLine(" Where NHIE_Note_Master_ID = @I_strNote_Master_ID And NHIE_Request_Type = 'DEL'");
                            if (ObjCon.ExecuteSQL(strSQL.ToString(), new IDbDataParameter[] { ObjCon.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String) }))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    #endregion
                }
                else
                {
                    return false;
                }
                #endregion
            }
            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }


        }

        /// <summary>
        /// Releases the note's lock for the requesting user, or reports who else holds it. The
        /// result is a one-row table with O_strLockedBy and O_strLockedAt.
        /// </summary>
        public DataTable DB_UnLock_Product_For_Hedging(UnLockProd_Details_Req objUnLockProd_Details_Req, bool blnCloseConn = true)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] srchprodtclParams = new IDbDataParameter[2];
            DataTable dt = null;
            try
            {
                #region
                // The result always has one row. If no lock row exists, or the user's own lock is
                // deleted, its cells stay DBNull.
                DataTable dtUnLockedBy = new DataTable();
                dtUnLockedBy.Columns.Add("O_strLockedBy");
                dtUnLockedBy.Columns.Add("O_strLockedAt");
                dtUnLockedBy.Rows.Add();

                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus " + DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where ObjectCode = @ObjectCode");
                strSQL.AppendLine(" AND ObjectID = @ObjectID");
                srchprodtclParams[0] = ObjCon.GetINParameter("@ObjectCode", objUnLockProd_Details_Req.I_strObjectType.Trim(), DbType.String);
                srchprodtclParams[1] = ObjCon.GetINParameter("@ObjectID", objUnLockProd_Details_Req.I_lngNote_Master_ID.ToString(), DbType.String);
                dt = ObjCon.GetDataTable(strSQL.ToString(), srchprodtclParams);
                if (dt.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[0]["LockedBy"].ToString()))
                    {
                        // The lock owner is compared without regard to case, so "user1" matches
                        // "USER1", and only the owner's own lock row is deleted.
                        if (dt.Rows[0]["LockedBy"].ToString().ToUpper() == objUnLockProd_Details_Req.I_strUser.ToUpper())
                        {
                            strSQL = null;
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("Delete From " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus ");
                            strSQL.AppendLine("Where ObjectCode = @ObjectCode    And ObjectID = @ObjectID");
                            srchprodtclParams = new IDbDataParameter[2];
                            srchprodtclParams[0] = ObjCon.GetINParameter("@ObjectCode", objUnLockProd_Details_Req.I_strObjectType, DbType.String);
                            srchprodtclParams[1] = ObjCon.GetINParameter("@ObjectID", objUnLockProd_Details_Req.I_lngNote_Master_ID.ToString(), DbType.String);
                            // The outcome of the delete is not reported; the returned row stays
                            // empty either way.
                            if (ObjCon.ExecuteSQL(strSQL.ToString(), srchprodtclParams))
                            {

                            }
                        }
                        else
                        {
                            // When another user holds the lock, that user's name and the lock time
                            // are returned, with the time formatted through
                            // Core_Date.PelroRioDateTime. The lock row is left in place.
                            dtUnLockedBy.Rows[0]["O_strLockedBy"] = dt.Rows[0]["LockedBy"].ToString();
                            dtUnLockedBy.Rows[0]["O_strLockedAt"] = Core_Date.PelroRioDateTime(Convert.ToDateTime(dt.Rows[0]["LockedAt"].ToString()));
                        }
                    }
                    else
                    {
                        // A lock row with an empty LockedBy yields empty strings in the result
                        // instead of DBNull.
                        dtUnLockedBy.Rows[0]["O_strLockedBy"] = "";
                        dtUnLockedBy.Rows[0]["O_strLockedAt"] = "";

                    }
                }

                return dtUnLockedBy;
                #endregion
            }
            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }


        }

        /// <summary>
        /// Sets Order_Confirmed_At and Order_Confirmed_By to NULL on every Note_Order_RM row whose
        /// RO_Id appears in the comma-separated RO_ID string.
        /// </summary>
        public bool DB_Update_ConfirmAt_By(string Confirm_At, string Confirm_By, string RO_ID)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] mDbparameters = new IDbDataParameter[RO_ID.Length];


            string strNoteMasterId = string.Empty;

            int paramIndex = 0;
            // Splits on commas, and each piece becomes one parameter exactly as given, without
            // trimming, so "R1, R2" matches " R2" with its leading space.
            var ROId = RO_ID.Split(Convert.ToChar(","));
            try
            {
                #region
                strSQL = new StringBuilder();
                strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM " + DB.DB_Com_Methods.WRLC() + " Set Order_Confirmed_At = NULL, Order_Confirmed_By=NULL    ");

                foreach (var key in ROId)
                {
                    // For example, "R1,R2" gives the placeholders "@P0,@P1,". The trailing comma
                    // is then removed, producing Where RO_Id IN (@P0,@P1) with @P0=R1 and @P1=R2.
                    strNoteMasterId = strNoteMasterId + "@P" + paramIndex + ",";
                    mDbparameters[paramIndex] = ObjCon.GetINParameter("@P" + paramIndex, key, DbType.String);
                    paramIndex++;
                }

                if (strNoteMasterId.EndsWith(","))
                {
                    strNoteMasterId = strNoteMasterId.Substring(0, strNoteMasterId.Length - 1);
                }

                strSQL.AppendLine(" Where RO_Id IN (" + strNoteMasterId + ") ");

                if (ObjCon.ExecuteSQL(strSQL.ToString(), mDbparameters))
                {
                    return true;
                }
                else
                {
                    return false;

                }
                #endregion
            }
            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Lists a note's orders that are still open for filling: active, buy side, status flags
        /// starting with six 'Y', pending nominal neither null nor zero, and funding not yet
        /// verified. The list is sorted oldest first.
        /// </summary>
        public DataTable DB_Get_POID_GrdFill_Details(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] mDbparameters = new IDbDataParameter[2];

            try
            {
                #region
                strSQL = new StringBuilder();

                strSQL.AppendLine("  SELECT RM.TSOX_Partial_YN,RM.Currency,RM.BS_Direction,RM.TSOX_Leaves_Amount As [TSOX_Leaves_Amount], RM.TSOX_Filled_Amount As [TSOX_Filled_Amount] ,");
                strSQL.AppendLine("  RM.RO_Id AS [Order_No] ,RM.Nominal_Amount AS [Order_Amount],RM.Customer_Name AS [Customer_Name], ");
                strSQL.AppendLine("  RM.Issue_Price AS [Price],");
                strSQL.AppendLine("  RM.Filled_Status AS [Order_Status],");
                strSQL.AppendLine("  RM.Strike_Price_Per,");
                strSQL.AppendLine("  RM.Created_At,ND.Note_Deal_Id AS Hedge_Ref ");
                // Discretionary_YN is the first character of Misc15, and Filled_Amt is always
                // returned as NULL.
                strSQL.AppendLine(" ,left(RM.Misc15,1) as Discretionary_YN");
                strSQL.AppendLine("   ,RM.Remark,RM.Parent_PO_ID As Product_Id,RM.Order_Confirmed_At As [Confirmed_At] ");
                strSQL.AppendLine(" ,RM.Order_Confirmed_By As [Confirmed_By], RM.Created_By ,Null As Filled_Amt ,RM.NominalAmt_Pending As Pending_Amt_After_Filling, ");
                strSQL.AppendLine(" RM.Customer_Price_NR,LS.Lockedby");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM " + DB.DB_Com_Methods.WNLC());
                // The left joins keep orders that have no deal or no lock. An order with several
                // matching deals or lock rows appears once per match.
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Deals ND  ");
                strSQL.AppendLine(" On ND.Parent_RO_Id = RM.RO_Id  ");

                strSQL.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LockStatus LS  WITH (NOLOCK)");
                strSQL.AppendLine("   on RM.RO_Id = LS.ObjectID ");
                // SUBSTRING(...,1,6) = 'YYYYYY' requires the first six characters of
                // ORDER_STATUS_FLAG all to be 'Y'.
                strSQL.AppendLine(" Where RM.Note_Master_Id=@I_strNoteMasterID AND  RM.ACTIVE_YNFLAG = 'Y' AND  SUBSTRING(RM.ORDER_STATUS_FLAG,1,6) = 'YYYYYY'");
                strSQL.AppendLine(" AND RM.BS_Direction = 'BUY' ");
                strSQL.AppendLine(" AND RM.NominalAmt_Pending is not null ");
                strSQL.AppendLine(" AND RM.NominalAmt_Pending <> 0 ");
                strSQL.AppendLine(" AND (RM.Funding_Verified_At is  null )");

                // Mode "OPSRSPSI" lists only fully filled orders; any other mode lists OPEN, PART
                // and PENDING_ACK orders.
                if (Mode == "OPSRSPSI")
                {
                    strSQL.AppendLine(" AND  RM.Filled_Status = 'FULL' ");
                }
                else
                {
                    strSQL.AppendLine(" AND  (RM.Filled_Status = 'OPEN' Or RM.Filled_Status = 'PART' Or RM.Filled_Status = 'PENDING_ACK') ");

                }


                // Narrows the list to one order when Ro_Id is non-blank after trimming. The @Ro_Id
                // parameter is passed either way.
                if (!string.IsNullOrEmpty(Ro_Id.Trim()))
                {
                    strSQL.AppendLine(" AND (RM.RO_ID=@Ro_Id)");
                }
                // Orders created at the same moment are ordered by order id, so the rows come back
                // in a repeatable order.
                strSQL.AppendLine(" order by RM.Created_At ASC, RM.RO_Id ASC ");
                mDbparameters[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                mDbparameters[1] = ObjCon.GetINParameter("@Ro_Id", Ro_Id, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), mDbparameters);
                #endregion
            }
            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Returns the parent product id of one order. If no order matches, Rows[0] throws, and the
        /// caller receives a PelroRioServiceException.
        /// </summary>
        public string DB_Get_POID(string Ro_Id)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] mDbparameters = new IDbDataParameter[1];

            try
            {
                #region
                strSQL = new StringBuilder();
                strSQL.AppendLine("  SELECT RM.Parent_PO_ID As Product_ID ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM with(nolock)");
                strSQL.AppendLine(" Where RM.RO_Id=@Ro_Id");
                mDbparameters[0] = ObjCon.GetINParameter("@Ro_Id", Ro_Id, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), mDbparameters).Rows[0]["Product_ID"].ToString();
                #endregion
            }
            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Reads the detail of the single order matching Ro_Id, joined to its note master for the
        /// denomination and minimum investment amount.
        /// </summary>
        public DataTable DB_Get_POID_GrdFill_Details_SingleROID(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            ObjCon = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] mDbparameters = new IDbDataParameter[2];

            try
            {
                #region
                strSQL = new StringBuilder();

                // IncrementAmt falls back to '1' when the denomination is null. LimitPrice is the
                // limit price at four decimals only when the upper-cased Exotic_Type is 'LIMIT
                // ORDER'; for example, 101.5 becomes '101.5000', and any other type shows 'N/A'.
                // Customer_Name comes from CDM_External_Id_1 in the customer database, and Price
                // comes from Misc17.
                strSQL.AppendLine("SELECT RM.No_Of_Shares,RM.Order_Category ,Rm.NoOfShares_pending,ISNULL(NM.denomination,'1') As IncrementAmt, NM.Minimum_Investment_Amount As MinimumNominal,(CASE UPPER(RM.Exotic_Type) WHEN 'LIMIT ORDER' THEN convert(nvarchar(50),convert(numeric(38,4),cast(RM.NORM_Limit_price AS float))) ELSE 'N/A' END ) As LimitPrice,RM.Exotic_Type As OrderType,RM.TSOX_Partial_YN,RM.Currency,RM.BS_Direction,RM.TSOX_Leaves_Amount As [TSOX_Leaves_Amount], RM.TSOX_Filled_Amount As [TSOX_Filled_Amount] ,RM.RO_Id AS [Order_No] ,RM.Nominal_Amount AS [Order_Amount],(Select CDM_External_Id_1 from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc with(nolock) Where CDM_Customer_Id = RM.customer_id) AS [Customer_Name],RM.Misc17 AS [Price],");
                strSQL.AppendLine("RM.Filled_Status AS [Order_Status],RM.Strike_Price_Per,RM.Created_At,left(RM.Misc15,1) as Discretionary_YN,");
                strSQL.AppendLine("RM.Remark,RM.Parent_PO_ID As Product_Id,RM.Order_Confirmed_At As [Confirmed_At] ,RM.Order_Confirmed_By As [Confirmed_By], ");
                // LockedBy is filled by a subquery on the lock table and is null when the order
                // has no lock row.
                strSQL.AppendLine("RM.Created_By ,Null As Filled_Amt ,RM.NominalAmt_Pending As Pending_Amt_After_Filling,RM.Customer_Price_NR,(Select LockedBy from " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus Where ObjectID = RM.RO_Id) As LockedBy");
                strSQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM  WITH (NOLOCK) ");
                // The left join keeps the order when no NOTE_MASTER row matches; MinimumNominal is
                // then null and IncrementAmt is '1'.
                strSQL.AppendLine("LEFT JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER NM  WITH (NOLOCK) on RM.Note_Master_Id = NM.Note_Master_Id ");
                strSQL.AppendLine("Where RM.RO_Id = @ROID");
                // The query references only @ROID, which is placed at index 1.
                mDbparameters[1] = ObjCon.GetINParameter("@ROID", Ro_Id, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), mDbparameters);
                #endregion
            }
            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }

        }
        #endregion

    }
}
