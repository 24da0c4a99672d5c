/*
 * Writes audit rows for a book record into the BookDetails_Log table and returns whether the final
 * insert succeeded. The method uses a connection passed in by the caller, or opens one together
 * with its own transaction, and stores it in the shared oConn field. It works out a per-book
 * sequence number, then builds one INSERT statement whose optional columns depend on the caller's
 * flags and on per-entity configuration switches. For an update it first logs the book's current
 * stored values as an "O" row, then logs the incoming values as an "N" row under the same sequence
 * number. For other types it logs only the incoming values.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.ServiceModel;
using System.Security.Cryptography;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.DataContracts.PelroRio_BookSetUp;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    #region << DB_BookSetUp >>
    internal partial class DB_BookSetUp
    {


        #region << DB_Insert_Update_BookAuditTrail >>

        /// <summary>
        /// Save the audit history while update and Delete.
        /// </summary>
        /// <param name="I_BookDetails">BookDetail Record</param>
        /// <param name="I_IUDType">Insert or Update or Delete</param>
        /// <param name="blnTargetFreqVal">Target Frequency Value</param>
        /// <param name="I_dbConn">IFINIQDBAccess</param>
        /// <param name="blnMICRCode"></param>
        /// <param name="ip_address"></param>
        /// <param name="UserID">User ID</param>
        /// <returns>true if success otherwise false</returns>
        internal bool DB_Insert_Update_BookAuditTrail(BookDetail I_BookDetails, string I_IUDType, bool blnTargetFreqVal,
            IFINIQDBAccess I_dbConn, bool blnMICRCode, string ip_address, string UserID)
        {
            // Reused for two results: first the one-row MAX(SequenceId) lookup, then, for updates,
            // the book's current stored row read before the change is logged.
            DataTable dtcurrentrec = new DataTable("recBook");                                      // Current Record in Audit before modify
            string seq_id = string.Empty;											                // SequenceID
            // Records whether this method owns the transaction. Only when it is true does the
            // method begin, commit, roll back, or clear the connection field.
            bool IsLocalTrans = false;                                                              // for if local transaction is being used
            StringBuilder sbLog = new StringBuilder();
            StringBuilder sqlLog = new StringBuilder();
            StringBuilder sbBook = new StringBuilder();
            StringBuilder sbBookQry = new StringBuilder();                                          // To get current data from BookDetails Table
            StringBuilder strSql = new StringBuilder();                                             // to form INSERT query 
            string old_new_flag = string.Empty;
            // Sized for the sequence lookup, which fills only index 0. The array is replaced with
            // a 46-slot array before each audit insert.
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                // For Transaction

                if (I_dbConn != null)
                {
                    // With a caller-supplied connection, the caller owns the transaction. Every
                    // commit and rollback below is skipped, so the caller must finish or undo the
                    // work.
                    IsLocalTrans = false;
                    oConn = I_dbConn;
                }
                else
                {
                    // The connection is kept in the class field oConn rather than a local
                    // variable, so other members of this partial class that use oConn see
                    // whichever connection was last assigned here.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);           // Database Factory Instance
                    IsLocalTrans = true;
                }

                // The transaction starts before the table check and the sequence read. That way
                // the MAX read, the optional "O" row and the "N" row are committed or rolled back
                // as one unit.
                if (IsLocalTrans)
                    oConn.BeginTransaction(OnErrorAction.RollBack);

                //For  checking the existance of Bookdetails_Log table
                if (!oConn.IsTableExists("BookDetails_Log"))
                {
                    // When the log table does not exist, nothing is audited and the call counts as
                    // a success. The locally opened transaction is still committed so it is not
                    // left open.
                    if (IsLocalTrans)
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    //Returning ture if table not exits in selected DB
                    return true;
                }

                #region << Get Sequence Id >>
                //Get Sequence ID from BookDetails_Log.
                if (I_IUDType.Trim() == "I")
                {
                    // An insert always starts the book's history at sequence 1 without querying
                    // the log.
                    seq_id = "1";
                }
                else if (I_IUDType.Trim() == "U" || I_IUDType.Trim() == "D")
                {
                    // Updates and deletes take the highest sequence already logged for this book.
                    // The comparisons here trim I_IUDType, so padded values such as "U " still
                    // reach this branch.
                    sqlLog.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DCDDBName +
                        "..BookDetails_Log " + DB_Com_Methods.WNLC() + " WHERE BookId = @BookId  ");

                    param[0] = oConn.GetINParameter("@BookId", I_BookDetails.BookId, DbType.String);

                    dtcurrentrec = oConn.GetDataTable(sqlLog.ToString(), param);

                    // If the query yields no table or no row, seq_id keeps its initial empty
                    // string and that value is what gets bound to @SequenceId.
                    if (dtcurrentrec != null && dtcurrentrec.Rows.Count != 0)
                    {
                        // A missing, zero or empty maximum restarts at "1". Otherwise the value is
                        // incremented as a long, e.g. a stored maximum of 4 gives seq_id "5". A
                        // database NULL turns into "" through ToString and so also gives "1".
                        if (dtcurrentrec.Rows[0]["Cnt"] == null ||
                            dtcurrentrec.Rows[0]["Cnt"].ToString() == "0" ||
                            dtcurrentrec.Rows[0]["Cnt"].ToString() == "")
                            seq_id = "1";
                        else
                            seq_id = Convert.ToString(Convert.ToInt64(dtcurrentrec.Rows[0]["Cnt"]) + 1);
                    }
                }
                #endregion

                //Form Log
                sbLog.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Bookdetails_Log " + DB_Com_Methods.WRLC() + "(AuditId,BookID,BookName,PhoneNo,BookActivationFlag,BookType,BaseCurrency,AccountCurrency,");
                sbLog.AppendLine(" BookLocation,CuttOffTime,BookOwner,B2BOptionBook,B2BMMBook,B2BMarginBook,B2BResidualBook,GLNotionalAccount,GLInterestAccount,");
                sbLog.AppendLine(" GLPremAccount,GLYieldAccount,GLContingentAccount,GLMTMAccount,GLAccrualAccount,GLMarginAccount,GLResidualAccount,Misc1,");
                sbLog.AppendLine(" Misc2,Misc3,Misc4,Misc5,iudtype,auditactionby,auditactionat,auditmisc1,auditmisc2,auditmisc3,auditmisc4,");
                sbLog.AppendLine(" auditmisc5,old_new_flag,SequenceId,auditIp");
                sbLog.AppendLine(",Book_Entity_Id,Cost_Center");

                // Each optional column added to the column list must be matched by a placeholder
                // added under the same condition and in the same order in the VALUES list below.
                // Otherwise the INSERT has mismatched column and value counts.
                if (blnTargetFreqVal)
                    sbLog.AppendLine(",BD_Target_Profit_Frequency,BD_Target_Profit_Value ");

                // These switches are read per entity using I_BookDetails.Book_Entity_Id. The same
                // key is checked again for the VALUES list, the current-row SELECT and both
                // parameter sets, so all four lists stay consistent only while the lookup returns
                // the same answer throughout the call.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_BookDetails.Book_Entity_Id, ""))
                    sbLog.AppendLine(", Main_BIC_Code ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_BookDetails.Book_Entity_Id, ""))
                    sbLog.AppendLine(", BWE_Applicable_YN ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_BookDetails.Book_Entity_Id, ""))
                    sbLog.AppendLine(", Primary_Book_YN  "); //CapturePrimaryBookFlagAtBookSetup 003-09-Feb-2017 

                // Unlike the other optional columns, the MICR column is controlled by the caller's
                // flag, not by entity configuration.
                if (blnMICRCode == true) sbLog.AppendLine(", Book_MICR_Code ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_BookDetails.Book_Entity_Id, ""))
                    sbLog.AppendLine(",External_Branch_Code");

                // One switch adds two columns at once, and the placeholders and parameters below
                // add the same pair.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_BookDetails.Book_Entity_Id, ""))
                {
                    sbLog.AppendLine(",BookDivCode");
                    sbLog.AppendLine(",PrintStaticIP");
                }
                // Closes the column list. sbLog now holds only the INSERT header, which is joined
                // with sbBook for each row written.
                sbLog.AppendLine(")");

                sbBook = new StringBuilder();
                // Placeholders follow the column order above one for one. For example @PhoneNumber
                // fills PhoneNo and @I_IUDType fills iudtype, so parameter names do not have to
                // equal column names.
                sbBook.AppendLine(" VALUES (");
                sbBook.AppendLine(" @AuditId,@BookId,@Bookname,@PhoneNumber,@ActivationFlag ,@BookType,@BaseCurrency,@AccountCurrency");
                sbBook.AppendLine(",@Location,@CutOffTime,@Owner,@B2BOptionBook,@B2BMMBook,@B2BMarginBook,@B2BResidualBook,@GLNotionalAccount");
                sbBook.AppendLine(",@GLInterestAccount,@GLPremAccount,@GLYieldAccount,@GLContingentAccount,@GLMTMAccount,@GLAccrualAccount");
                sbBook.AppendLine(",@GLMarginAccount,@GLResidualAccount,@Misc1,@Misc2,@Misc3,@Misc4,@Misc5");
                // The five auditmisc columns always receive literal empty strings. Action type,
                // user, timestamp, old/new marker, sequence and IP come from parameters set per
                // row.
                sbBook.AppendLine(",@I_IUDType,@UserID,@Date,'','','','','',@old_new_flag,@SequenceId,@ip_address ");
                sbBook.AppendLine(",@Book_Entity_Id,@Cost_Center");

                if (blnTargetFreqVal)
                    sbBook.AppendLine(",@TargetFreq, @TargetValue");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_BookDetails.Book_Entity_Id, ""))
                    sbBook.AppendLine(" ,@MainBICCode");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_BookDetails.Book_Entity_Id, ""))
                    sbBook.AppendLine(" ,@BWEFlag ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_BookDetails.Book_Entity_Id, ""))
                    sbBook.AppendLine(",@CapturePrimaryFlag ");

                if (blnMICRCode == true) sbBook.AppendLine(",@MICRCode");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_BookDetails.Book_Entity_Id, ""))
                    sbBook.AppendLine(",@ExternalBranchCode ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_BookDetails.Book_Entity_Id, ""))
                {
                    sbBook.AppendLine(",@BookDivCode ");
                    sbBook.AppendLine(",@PrintStaticIP ");
                }

                sbBook.AppendLine(")");


                // These comparisons use I_IUDType exactly as passed, without Trim. A "D" call
                // reaches neither branch, so its single row is written with old_new_flag left as
                // an empty string.
                if (I_IUDType == "I")
                {
                    old_new_flag = "N";
                }
                else if (I_IUDType == "U")
                {
                    // For an update, the stored state of the book is read before the new values
                    // are logged, so the log keeps a before-and-after pair.
                    sbBookQry = new StringBuilder();
                    sbBookQry.AppendLine(" SELECT BD.BookId,BD.BookName,PhoneNumber,BookActivationFlag,BookType, BaseCurrency,AccountCurrency,BookLocation,CuttOffTime,BookOwner ");
                    sbBookQry.AppendLine(" ,B2BOptionBook,B2BMMBook,B2BMarginBook,B2BResidualBook,GLNotionalAccount,GLInterestAccount,GLPremAccount,GLYieldAccount,GLContingentAccount ");
                    sbBookQry.AppendLine(" ,GLMTMAccount,GLAccrualAccount,GLMarginAccount,GLResidualAccount,Misc1,Misc2,Misc3,Misc4,Misc5");
                    sbBookQry.AppendLine(",Book_Entity_Id,Cost_Center");
                    if (blnTargetFreqVal == true) sbBookQry.AppendLine(",BD_Target_Profit_Frequency,BD_Target_Profit_Value");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_BookDetails.Book_Entity_Id, "") == true) sbBookQry.AppendLine(",Main_BIC_Code");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_BookDetails.Book_Entity_Id, "") == true) sbBookQry.AppendLine(",BWE_Applicable_YN");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_BookDetails.Book_Entity_Id, "") == true) sbBookQry.AppendLine(" , Primary_Book_YN "); //CapturePrimaryBookFlagAtBookSetup 003-09-Feb-2017
                    if (blnMICRCode == true) sbBookQry.AppendLine(", Book_MICR_Code ");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_BookDetails.Book_Entity_Id, "") == true) sbBookQry.AppendLine(",External_Branch_Code");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_BookDetails.Book_Entity_Id, "") == true)
                    {
                        sbBookQry.AppendLine(",BookDivCode");
                        sbBookQry.AppendLine(",PrintStaticIP");
                    }

                    // Joins Bookdetails with bookmisc on BookId, so a current row is found only
                    // when the book exists in both tables.
                    sbBookQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Bookdetails BD " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..bookmisc BM " + DB_Com_Methods.WNLC());
                    sbBookQry.AppendLine(" WHERE BD.BookId=  @BookId AND BM.BookId=BD.BookId");
                    param = new IDbDataParameter[1];
                    param[0] = oConn.GetINParameter("@BookId", I_BookDetails.BookId, DbType.String);
                    dtcurrentrec = oConn.GetDataTable(sbBookQry.ToString(), param);
                    // When no current row is found, no "O" row is written and old_new_flag stays
                    // empty for the row inserted afterwards.
                    if (dtcurrentrec != null && dtcurrentrec.Rows.Count != 0)
                    {
                        strSql = new StringBuilder();
                        // The old-values row uses exactly the same statement text as the
                        // new-values row. Only the parameter values differ.
                        strSql.AppendLine(sbLog.ToString() + sbBook.ToString());

                        old_new_flag = "O";

                        // Slot indexes are fixed regardless of configuration: 36–37 target fields,
                        // 38 BIC code, 39 BWE flag, 40 primary flag, 41 MICR, 42 external branch,
                        // 43–44 division code and static IP, 45 AuditId. Slots whose columns are
                        // not in the statement stay null.
                        param = new IDbDataParameter[46];
                        param[0] = oConn.GetINParameter("@BookId", dtcurrentrec.Rows[0]["BookId"].ToString(), DbType.String);
                        // gFixSQLString is applied only to BookName, PhoneNumber, BookType and
                        // Misc1–Misc5, both here and for the new-values row. All other fields are
                        // bound as plain ToString text.
                        param[1] = oConn.GetINParameter("@BookName", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["BookName"].ToString()), DbType.String);
                        param[2] = oConn.GetINParameter("@PhoneNumber", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["PhoneNumber"].ToString()), DbType.String);
                        param[3] = oConn.GetINParameter("@ActivationFlag", dtcurrentrec.Rows[0]["BookActivationFlag"].ToString(), DbType.String);
                        param[4] = oConn.GetINParameter("@BookType", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["BookType"].ToString()), DbType.String);
                        param[5] = oConn.GetINParameter("@BaseCurrency", dtcurrentrec.Rows[0]["BaseCurrency"].ToString(), DbType.String);
                        param[6] = oConn.GetINParameter("@AccountCurrency", dtcurrentrec.Rows[0]["AccountCurrency"].ToString(), DbType.String);
                        param[7] = oConn.GetINParameter("@Location", dtcurrentrec.Rows[0]["BookLocation"].ToString(), DbType.String);
                        param[8] = oConn.GetINParameter("@CutOffTime", dtcurrentrec.Rows[0]["CuttOffTime"].ToString(), DbType.String);
                        param[9] = oConn.GetINParameter("@Owner", dtcurrentrec.Rows[0]["BookOwner"].ToString(), DbType.String);
                        param[10] = oConn.GetINParameter("@B2BOptionBook", dtcurrentrec.Rows[0]["B2BOptionBook"].ToString(), DbType.String);
                        param[11] = oConn.GetINParameter("@B2BMMBook", dtcurrentrec.Rows[0]["B2BMMBook"].ToString(), DbType.String);
                        param[12] = oConn.GetINParameter("@B2BMarginBook", dtcurrentrec.Rows[0]["B2BMarginBook"].ToString(), DbType.String);
                        param[13] = oConn.GetINParameter("@B2BResidualBook", dtcurrentrec.Rows[0]["B2BResidualBook"].ToString(), DbType.String);
                        param[14] = oConn.GetINParameter("@GLNotionalAccount", dtcurrentrec.Rows[0]["GLNotionalAccount"].ToString(), DbType.String);
                        param[15] = oConn.GetINParameter("@GLInterestAccount", dtcurrentrec.Rows[0]["GLInterestAccount"].ToString(), DbType.String);
                        param[16] = oConn.GetINParameter("@GLPremAccount", dtcurrentrec.Rows[0]["GLPremAccount"].ToString(), DbType.String);
                        param[17] = oConn.GetINParameter("@GLYieldAccount", dtcurrentrec.Rows[0]["GLYieldAccount"].ToString(), DbType.String);
                        param[18] = oConn.GetINParameter("@GLContingentAccount", dtcurrentrec.Rows[0]["GLContingentAccount"].ToString(), DbType.String);
                        param[19] = oConn.GetINParameter("@GLMTMAccount", dtcurrentrec.Rows[0]["GLMTMAccount"].ToString(), DbType.String);
                        param[20] = oConn.GetINParameter("@GLAccrualAccount", dtcurrentrec.Rows[0]["GLAccrualAccount"].ToString(), DbType.String);
                        param[21] = oConn.GetINParameter("@GLMarginAccount", dtcurrentrec.Rows[0]["GLMarginAccount"].ToString(), DbType.String);
                        param[22] = oConn.GetINParameter("@GLResidualAccount", dtcurrentrec.Rows[0]["GLResidualAccount"].ToString(), DbType.String);
                        param[23] = oConn.GetINParameter("@Misc1", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["Misc1"].ToString()), DbType.String);
                        param[24] = oConn.GetINParameter("@Misc2", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["Misc2"].ToString()), DbType.String);
                        param[25] = oConn.GetINParameter("@Misc3", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["Misc3"].ToString()), DbType.String);
                        param[26] = oConn.GetINParameter("@Misc4", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["Misc4"].ToString()), DbType.String);
                        param[27] = oConn.GetINParameter("@Misc5", Core_String.gFixSQLString(dtcurrentrec.Rows[0]["Misc5"].ToString()), DbType.String);
                        param[28] = oConn.GetINParameter("@I_IUDType", I_IUDType, DbType.String);
                        param[29] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                        // The audit timestamp is taken from Core_Date.PelroRioCurrentDateTime and
                        // bound as a string. The "O" and "N" rows each read it separately.
                        param[30] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                        param[31] = oConn.GetINParameter("@old_new_flag", old_new_flag, DbType.String);
                        // The "O" row and the later "N" row are bound to the same seq_id, which
                        // pairs the before and after images of a single update.
                        param[32] = oConn.GetINParameter("@SequenceId", seq_id, DbType.String);
                        param[33] = oConn.GetINParameter("@ip_address", ip_address, DbType.String);
                        param[34] = oConn.GetINParameter("@Book_Entity_Id", dtcurrentrec.Rows[0]["Book_Entity_Id"].ToString(), DbType.String);
                        param[35] = oConn.GetINParameter("@Cost_Center", dtcurrentrec.Rows[0]["Cost_Center"].ToString(), DbType.String);

                        if (blnTargetFreqVal == true)
                        {
                            // This compares the cell with a null reference. A database NULL is
                            // stored in a DataRow as DBNull.Value, which takes the ToString branch
                            // and is logged as an empty string rather than "0".
                            if (dtcurrentrec.Rows[0]["BD_Target_Profit_Frequency"] == null)
                                param[36] = oConn.GetINParameter("@TargetFreq", "0", DbType.String);
                            else
                                param[36] = oConn.GetINParameter("@TargetFreq", dtcurrentrec.Rows[0]["BD_Target_Profit_Frequency"].ToString(), DbType.String);

                            if (dtcurrentrec.Rows[0]["BD_Target_Profit_Value"] == null)
                                param[37] = oConn.GetINParameter("@TargetValue", "0", DbType.String);
                            else
                                param[37] = oConn.GetINParameter("@TargetValue", dtcurrentrec.Rows[0]["BD_Target_Profit_Value"].ToString(), DbType.String);
                        }

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_BookDetails.Book_Entity_Id, "") == true)
                            param[38] = oConn.GetINParameter("@MainBICCode", dtcurrentrec.Rows[0]["Main_BIC_Code"].ToString(), DbType.String);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_BookDetails.Book_Entity_Id, "") == true)
                            param[39] = oConn.GetINParameter("@BWEFlag", dtcurrentrec.Rows[0]["BWE_Applicable_YN"].ToString(), DbType.String);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_BookDetails.Book_Entity_Id, "") == true)
                            param[40] = oConn.GetINParameter("@CapturePrimaryFlag", dtcurrentrec.Rows[0]["Primary_Book_YN"].ToString(), DbType.String);

                        if (blnMICRCode == true) param[41] = oConn.GetINParameter("@MICRCode", dtcurrentrec.Rows[0]["Book_MICR_Code"].ToString(), DbType.String);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_BookDetails.Book_Entity_Id, "") == true)
                            param[42] = oConn.GetINParameter("@ExternalBranchCode", dtcurrentrec.Rows[0]["External_Branch_Code"].ToString(), DbType.String);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_BookDetails.Book_Entity_Id, "") == true)
                        {
                            param[43] = oConn.GetINParameter("@BookDivCode", dtcurrentrec.Rows[0]["BookDivCode"].ToString(), DbType.String);
                            param[44] = oConn.GetINParameter("@PrintStaticIP", dtcurrentrec.Rows[0]["PrintStaticIP"].ToString(), DbType.String);
                        }

                        // Each audit row gets its own AuditId from GetNextValue on the log table,
                        // called on the same connection inside the open transaction.
                        param[45] = oConn.GetINParameter("@AuditId", DB_Com_Methods.GetNextValue(oConn, "Bookdetails_Log", "AuditId").ToString(), DbType.String);


                        // An exception thrown by this insert skips the "N" row and goes to the
                        // catch block, which rolls back only a local transaction.
                        oConn.ExecuteSQL(strSql.ToString(), param);

                        // Switches the marker so the row written next is recorded as the new image
                        // of the update.
                        old_new_flag = "N";

                    }

                }
                // A fresh statement for the row written on every path: the only row for inserts
                // and deletes, and the second row for updates.
                strSql = new StringBuilder();
                strSql.AppendLine(sbLog.ToString() + sbBook.ToString());


                // The same slot layout as the old-values row, now filled from the incoming
                // I_BookDetails instead of the stored record.
                param = new IDbDataParameter[46];
                param[0] = oConn.GetINParameter("@BookId", I_BookDetails.BookId, DbType.String);
                param[1] = oConn.GetINParameter("@BookName", Core_String.gFixSQLString(I_BookDetails.Bookname), DbType.String);
                param[2] = oConn.GetINParameter("@PhoneNumber", Core_String.gFixSQLString(I_BookDetails.PhoneNumber), DbType.String);
                param[3] = oConn.GetINParameter("@ActivationFlag", I_BookDetails.ActivationFlag, DbType.String);
                param[4] = oConn.GetINParameter("@BookType", Core_String.gFixSQLString(I_BookDetails.BookType), DbType.String);
                param[5] = oConn.GetINParameter("@BaseCurrency", I_BookDetails.BaseCurrency, DbType.String);
                param[6] = oConn.GetINParameter("@AccountCurrency", I_BookDetails.AccountCurrency, DbType.String);
                param[7] = oConn.GetINParameter("@Location", I_BookDetails.Location, DbType.String);
                param[8] = oConn.GetINParameter("@CutOffTime", I_BookDetails.CutOffTime, DbType.String);
                param[9] = oConn.GetINParameter("@Owner", I_BookDetails.Owner, DbType.String);
                param[10] = oConn.GetINParameter("@B2BOptionBook", I_BookDetails.B2BOptionBook, DbType.String);
                param[11] = oConn.GetINParameter("@B2BMMBook", I_BookDetails.B2BMMBook, DbType.String);
                param[12] = oConn.GetINParameter("@B2BMarginBook", I_BookDetails.B2BMarginBook, DbType.String);
                param[13] = oConn.GetINParameter("@B2BResidualBook", I_BookDetails.B2BResidualBook, DbType.String);
                param[14] = oConn.GetINParameter("@GLNotionalAccount", I_BookDetails.GLNotionalAccount, DbType.String);
                param[15] = oConn.GetINParameter("@GLInterestAccount", I_BookDetails.GLInterestAccount, DbType.String);
                param[16] = oConn.GetINParameter("@GLPremAccount", I_BookDetails.GLPremAccount, DbType.String);
                param[17] = oConn.GetINParameter("@GLYieldAccount", I_BookDetails.GLYieldAccount, DbType.String);
                param[18] = oConn.GetINParameter("@GLContingentAccount", I_BookDetails.GLContingentAccount, DbType.String);
                param[19] = oConn.GetINParameter("@GLMTMAccount", I_BookDetails.GLMTMAccount, DbType.String);
                param[20] = oConn.GetINParameter("@GLAccrualAccount", I_BookDetails.GLAccrualAccount, DbType.String);
                param[21] = oConn.GetINParameter("@GLMarginAccount", I_BookDetails.GLMarginAccount, DbType.String);
                param[22] = oConn.GetINParameter("@GLResidualAccount", I_BookDetails.GLResidualAccount, DbType.String);
                param[23] = oConn.GetINParameter("@Misc1", Core_String.gFixSQLString(I_BookDetails.Misc1), DbType.String);
                param[24] = oConn.GetINParameter("@Misc2", Core_String.gFixSQLString(I_BookDetails.Misc2), DbType.String);
                param[25] = oConn.GetINParameter("@Misc3", Core_String.gFixSQLString(I_BookDetails.Misc3), DbType.String);
                param[26] = oConn.GetINParameter("@Misc4", Core_String.gFixSQLString(I_BookDetails.Misc4), DbType.String);
                param[27] = oConn.GetINParameter("@Misc5", Core_String.gFixSQLString(I_BookDetails.Misc5), DbType.String);
                param[28] = oConn.GetINParameter("@I_IUDType", I_IUDType, DbType.String);
                param[29] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                param[30] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                param[31] = oConn.GetINParameter("@old_new_flag", old_new_flag, DbType.String);
                param[32] = oConn.GetINParameter("@SequenceId", seq_id, DbType.String);
                param[33] = oConn.GetINParameter("@ip_address", ip_address, DbType.String);
                // Entity id and cost center are converted with ToString before binding, so every
                // parameter is passed as DbType.String.
                param[34] = oConn.GetINParameter("@Book_Entity_Id", I_BookDetails.Book_Entity_Id.ToString(), DbType.String);
                param[35] = oConn.GetINParameter("@Cost_Center", I_BookDetails.Cost_Center.ToString(), DbType.String);


                if (blnTargetFreqVal == true)
                {
                    // A missing incoming target frequency or value is logged as an empty string,
                    // while a missing stored one in the "O" row is logged as "0".
                    if (I_BookDetails.TargetFreq != null)
                        param[36] = oConn.GetINParameter("@TargetFreq", I_BookDetails.TargetFreq, DbType.String);
                    else
                        param[36] = oConn.GetINParameter("@TargetFreq", "", DbType.String);

                    if (I_BookDetails.TargetValue != null)
                        param[37] = oConn.GetINParameter("@TargetValue", I_BookDetails.TargetValue, DbType.String);
                    else
                        param[37] = oConn.GetINParameter("@TargetValue", "", DbType.String);
                }

                // Each configuration check here mirrors the one that added the matching column and
                // placeholder, so a bound parameter exists for every optional placeholder in the
                // statement.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_BookDetails.Book_Entity_Id, "") == true)
                    param[38] = oConn.GetINParameter("@MainBICCode", I_BookDetails.MainBICCode, DbType.String);


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_BookDetails.Book_Entity_Id, "") == true)
                    param[39] = oConn.GetINParameter("@BWEFlag", I_BookDetails.BWEFlag, DbType.String);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_BookDetails.Book_Entity_Id, "") == true)
                    param[40] = oConn.GetINParameter("@CapturePrimaryFlag", I_BookDetails.CapturePrimaryFlag, DbType.String);

                if (blnMICRCode == true) param[41] = oConn.GetINParameter("@MICRCode", I_BookDetails.MICRCode, DbType.String);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_BookDetails.Book_Entity_Id, "") == true)
                    param[42] = oConn.GetINParameter("@ExternalBranchCode", I_BookDetails.ExternalBranchCode, DbType.String);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_BookDetails.Book_Entity_Id, "") == true)
                {
                    param[43] = oConn.GetINParameter("@BookDivCode", I_BookDetails.BookDivCode, DbType.String);
                    param[44] = oConn.GetINParameter("@PrintStaticIP", I_BookDetails.PrintStaticIP, DbType.String);
                }
                // Fetched after the optional "O" row has been inserted in the same transaction, so
                // on an update this row gets a later AuditId than the old-values row.
                param[45] = oConn.GetINParameter("@AuditId", DB_Com_Methods.GetNextValue(oConn, "Bookdetails_Log", "AuditId").ToString(), DbType.String);

                // The method's result is the outcome of this final insert only. For an update, the
                // earlier "O" insert is not part of that result.
                if (oConn.ExecuteSQL(strSql.ToString(), param))
                {
                    if (IsLocalTrans)
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    return true;
                }
                else
                {
                    // On a failed insert only a locally owned transaction is rolled back. With a
                    // caller's connection, the caller gets false and decides what happens to the
                    // transaction.
                    if (IsLocalTrans)
                        oConn.RollBackTransaction(true);

                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the table check, the sequence read or either
                // insert, undoes a locally owned transaction before being rethrown.
                if (IsLocalTrans)
                    oConn.RollBackTransaction(true);

                // Callers receive a FaultException carrying only the innermost exception's
                // message. The original exception type and stack trace are not passed on.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Only a connection opened here is cleared from the field. A caller-supplied
                // connection stays assigned to oConn after the method returns.
                if (IsLocalTrans)
                    oConn = null;

                // Drops the builder references on every exit path, including the early return when
                // the log table is missing.
                strSql = null;
                sbBook = null;
                sbLog = null;
                sqlLog = null;
                sbBookQry = null;
            }
        }
        #endregion
    }
    #endregion
}
