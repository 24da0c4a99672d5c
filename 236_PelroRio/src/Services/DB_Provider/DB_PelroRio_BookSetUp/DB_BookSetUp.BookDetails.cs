/*
 * Saves a book's setup by building one SQL batch that inserts or updates a BookDetails row
 * followed by its BookMisc row. Optional columns are switched on by per-entity configuration
 * flags, by the two Boolean arguments and by whether certain columns exist in the connected
 * database. Both statements share one positional parameter array, so each optional column's name,
 * its placeholder and its parameter are added under the same condition. The method opens a
 * transaction on the shared connection field, records an audit trail, runs the batch, then updates
 * the entity member map. It commits only when all three succeed and rolls back otherwise, and any
 * exception is rolled back and rethrown as a WCF FaultException.
 */
using PelroRio.DataContracts;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.PelroRio_BookSetUp;
using System.ServiceModel;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    internal partial class DB_BookSetUp
    {
        /// <summary>
        /// Returns true only after a commit, and returns false after a rollback when the audit
        /// trail, the batch or the member map step reports failure. IUDType picks insert or update.
        /// blnTragetFreqVal and blnMICRCode switch on the target profit columns and the MICR
        /// column. ip_address and UserID are used only by the audit and member map calls. On insert
        /// the generated ID is written back into I_udtBookDetails.BookId, so the caller's object
        /// carries it afterwards.
        /// </summary>
        internal Boolean DB_Insert_Update_BookDetails(PelroRio_Enum.InsertUpdateOption IUDType, BookDetail I_udtBookDetails, Boolean blnTragetFreqVal, Boolean blnMICRCode,String ip_address,String UserID)
        {
            // SQL is a field shared with the rest of the partial class, so it is replaced on each
            // call before any text is appended.
            SQL = new StringBuilder();
            // Holds the BookMisc statement, which is appended to SQL after the BookDetails
            // statement so both run as one batch.
            string auditSqlQuery = "";
            string strNewNum = null;
            Boolean bolResult = false;
            try
            {
                // One array serves both statements, so a slot number must never be reused within
                // one branch. Slots whose condition is false stay null. Forty slots cover the
                // largest case, an insert with every optional column, which fills slots 0 to 39.
                System.Data.IDbDataParameter[] INParams = new System.Data.IDbDataParameter[40];
                // oConn is a field of the partial class. The same accessor is later handed to the
                // audit trail and member map calls, so their work runs inside this method's
                // transaction.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                switch (IUDType)
                {
                    case PelroRio_Enum.InsertUpdateOption.optInsert:
                        // Gets the next BookId before any SQL runs. The string is bound once to
                        // @strNextID and used by both the BookDetails and BookMisc inserts, so the
                        // two rows share the ID.
                        strNewNum = DB_Com_Methods.GetNextValueString(oConn, "BookDetails", "BookId");


                        // The column list is built here and the matching VALUES list further down.
                        // Each optional column must be appended in the same order and under the
                        // same condition in both places, or the column and value positions would
                        // not line up.
                        SQL.AppendLine("INSERT INTO BookDetails(BookID,BookName,PhoneNumber,BookActivationFlag,Book_Entity_Id");

                        if (blnTragetFreqVal)
                        {
                            SQL.AppendLine(" ,BD_Target_Profit_Frequency, BD_Target_Profit_Value");
                        }

                        // Configuration flags are looked up per Book_Entity_Id, so books of
                        // different entities can get different column sets from this same code.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(" ,Primary_Book_YN ");
                        }

                        if (blnMICRCode == true)
                        {
                            SQL.AppendLine(",Book_MICR_Code");
                        }

                        // Adds one column when the entity's config flag is on. Its placeholder is
                        // appended later under the identical check.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(",External_Branch_Code");
                        }
                        // This one flag adds two columns at once, and the values list below adds
                        // both placeholders in the same order.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(",BookDivCode,PrintStaticIP ");
                        }

                        // These two columns are included only when the connected database has
                        // them, so the statement works on schemas with or without them.
                        if (oConn.ColumnExists("BookDetails","Book_Email_Id"))
                        {
                            SQL.AppendLine(",Book_Email_Id ");
                        }
                        if (oConn.ColumnExists("BookDetails", "Cost_Center"))
                        {
                            SQL.AppendLine(",Cost_Center ");
                        }
                        
                        // For example, with blnTragetFreqVal and blnMICRCode true and every config
                        // flag and optional column off, the columns are BookID, BookName,
                        // PhoneNumber, BookActivationFlag, Book_Entity_Id,
                        // BD_Target_Profit_Frequency, BD_Target_Profit_Value, Book_MICR_Code. The
                        // values are @strNextID, @Bookname, @PhoneNumber, @ActivationFlag,
                        // @Book_Entity_Id, @TargetFreq, @TargetValue, @MICRCode, filling slots 0
                        // to 6 and 8.
                        SQL.AppendLine(") VALUES ( @strNextID,@Bookname,@PhoneNumber,@ActivationFlag ");
                        SQL.AppendLine(",@Book_Entity_Id ");
                        INParams[0] = oConn.GetINParameter("@strNextID", strNewNum.ToString(), DbType.String);
                        INParams[1] = oConn.GetINParameter("@Bookname", I_udtBookDetails.Bookname, DbType.String);
                        INParams[2] = oConn.GetINParameter("@PhoneNumber", I_udtBookDetails.PhoneNumber, DbType.String);
                        INParams[3] = oConn.GetINParameter("@ActivationFlag", I_udtBookDetails.ActivationFlag, DbType.String);
                        // Book_Entity_Id is sent as a string here, and the same string form is
                        // passed to the member map call after the batch.
                        INParams[4] = oConn.GetINParameter("@Book_Entity_Id", I_udtBookDetails.Book_Entity_Id.ToString(), DbType.String);

                        // The two placeholders follow the fixed five in the same position as their
                        // columns above.
                        if (blnTragetFreqVal == true)
                        {
                            SQL.AppendLine(" ,@TargetFreq,@TargetValue ");

                            // A null target frequency or value is sent as an empty string rather
                            // than as a null parameter value.
                            if (I_udtBookDetails.TargetFreq != null)
                            {
                                INParams[5] = oConn.GetINParameter("@TargetFreq", I_udtBookDetails.TargetFreq, DbType.String);
                            }
                            else
                            {
                                INParams[5] = oConn.GetINParameter("@TargetFreq", "", DbType.String);
                            }

                            if (I_udtBookDetails.TargetValue != null)
                            {
                                INParams[6] = oConn.GetINParameter("@TargetValue", I_udtBookDetails.TargetValue, DbType.String);
                            }
                            else
                            {
                                INParams[6] = oConn.GetINParameter("@TargetValue", "", DbType.String);
                            }

                        }

                        // Repeats the config check made for the column list. It must give the same
                        // answer both times for the placeholders to match the columns.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(" ,@CapturePrimaryFlag ");
                            INParams[7] = oConn.GetINParameter("@CapturePrimaryFlag", I_udtBookDetails.CapturePrimaryFlag, DbType.String);
                        }

                        // Placeholder for the MICR column, gated by the same argument as the
                        // column itself.
                        if (blnMICRCode == true)
                        {
                            SQL.AppendLine(",@MICRCode ");
                            INParams[8] = oConn.GetINParameter("@MICRCode", I_udtBookDetails.MICRCode, DbType.String);
                        }


                        // Same flag as the External_Branch_Code column above, so the placeholder
                        // lands in the matching position.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(",@ExternalBranchCode ");
                            INParams[9] = oConn.GetINParameter("@ExternalBranchCode", I_udtBookDetails.ExternalBranchCode, DbType.String);
                        }


                        // Both placeholders are appended together in the order BookDivCode, then
                        // PrintStaticIP, matching the column list.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(",@BookDivCode ");
                            SQL.AppendLine(",@PrintStaticIP ");
                            INParams[10] = oConn.GetINParameter("@BookDivCode", I_udtBookDetails.BookDivCode, DbType.String);
                            INParams[11] = oConn.GetINParameter("@PrintStaticIP", I_udtBookDetails.PrintStaticIP, DbType.String);
                        }

                        // Checked again on the live connection to match the column decision above.
                        // A null email is stored as an empty string.
                        if (oConn.ColumnExists("BookDetails", "Book_Email_Id"))

                        {
                            SQL.AppendLine(",@Book_Email_Id ");
                            if (I_udtBookDetails.Book_Email_Id != null)
                            {
                                INParams[12] = oConn.GetINParameter("@Book_Email_Id", I_udtBookDetails.Book_Email_Id, DbType.String);
                            }
                            else
                            {
                                INParams[12] = oConn.GetINParameter("@Book_Email_Id", "", DbType.String);
                            }

                        }
                        // Same column test as above. Cost_Center takes slot 39, so slots 13 to 38
                        // stay free for the BookMisc parameters.
                        if (oConn.ColumnExists("BookDetails", "Cost_Center"))

                        {
                            SQL.AppendLine(",@Cost_Center ");
                            if (I_udtBookDetails.Cost_Center != null)
                            {
                                INParams[39] = oConn.GetINParameter("@Cost_Center", I_udtBookDetails.Cost_Center, DbType.String);
                            }
                            else
                            {
                                INParams[39] = oConn.GetINParameter("@Cost_Center", "", DbType.String);
                            }

                        }
                        // Closes the VALUES list of the BookDetails insert.
                        SQL.AppendLine(")");


                        // The BookMisc insert has 26 fixed columns. Its first two placeholders,
                        // @strNextID and @Bookname, reuse the parameters already bound for
                        // BookDetails instead of taking new slots.
                        auditSqlQuery = "INSERT INTO BookMisc(BookID,BookName,BookType,BaseCurrency,AccountCurrency,BookLocation,CuttOffTime,BookOwner,B2BOptionBook,B2BMMBook,B2BMarginBook,B2BResidualBook,GLNotionalAccount,GLInterestAccount,GLPremAccount,GLYieldAccount,GLContingentAccount,GLMTMAccount,GLAccrualAccount,GLMarginAccount,GLResidualAccount,Misc1,Misc2,Misc3,Misc4,Misc5";
                        // Main BIC Code capture
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            auditSqlQuery += " , Main_BIC_Code";
                        }
                        // Capturing the Bank Wide Exposure flag from Books Setup window rather than capturing in the UDA window.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            auditSqlQuery += " , BWE_Applicable_YN";
                        }

                        // The fixed placeholders follow the column order above one to one. The
                        // optional BIC and BWE placeholders are appended further down, after
                        // @Misc5, in the same order as their columns.
                        auditSqlQuery += ") Values ( @strNextID , @Bookname , @BookType , @BaseCurrency ";
                        auditSqlQuery += ", @AccountCurrency, @Location , @CutOffTime , @Owner ";
                        auditSqlQuery += ", @B2BOptionBook , @B2BMMBook , @B2BMarginBook , @B2BResidualBook ";
                        auditSqlQuery += ", @GLNotionalAccount , @GLInterestAccount , @GLPremAccount, @GLYieldAccount ";
                        auditSqlQuery += ", @GLContingentAccount , @GLMTMAccount , @GLAccrualAccount , @GLMarginAccount ";
                        auditSqlQuery += ", @GLResidualAccount , @Misc1 , @Misc2, @Misc3, @Misc4 ";
                        auditSqlQuery += ", @Misc5 ";



                        // Slots 13 to 33 bind the BookMisc values as given. Only Misc3 to Misc5
                        // below get an empty-string fallback for null.
                        INParams[13] = oConn.GetINParameter("@BookType", I_udtBookDetails.BookType, DbType.String);
                        INParams[14] = oConn.GetINParameter("@BaseCurrency", I_udtBookDetails.BaseCurrency, DbType.String);
                        INParams[15] = oConn.GetINParameter("@AccountCurrency", I_udtBookDetails.AccountCurrency, DbType.String);
                        INParams[16] = oConn.GetINParameter("@Location", I_udtBookDetails.Location, DbType.String);
                        INParams[17] = oConn.GetINParameter("@CutOffTime", I_udtBookDetails.CutOffTime, DbType.String);
                        INParams[18] = oConn.GetINParameter("@Owner", I_udtBookDetails.Owner, DbType.String);
                        INParams[19] = oConn.GetINParameter("@B2BOptionBook", I_udtBookDetails.B2BOptionBook, DbType.String);
                        INParams[20] = oConn.GetINParameter("@B2BMMBook", I_udtBookDetails.B2BMMBook, DbType.String);
                        INParams[21] = oConn.GetINParameter("@B2BMarginBook", I_udtBookDetails.B2BMarginBook, DbType.String);
                        INParams[22] = oConn.GetINParameter("@B2BResidualBook", I_udtBookDetails.B2BResidualBook, DbType.String);
                        INParams[23] = oConn.GetINParameter("@GLNotionalAccount", I_udtBookDetails.GLNotionalAccount, DbType.String);
                        INParams[24] = oConn.GetINParameter("@GLInterestAccount", I_udtBookDetails.GLInterestAccount, DbType.String);
                        INParams[25] = oConn.GetINParameter("@GLPremAccount", I_udtBookDetails.GLPremAccount, DbType.String);
                        INParams[26] = oConn.GetINParameter("@GLYieldAccount", I_udtBookDetails.GLYieldAccount, DbType.String);
                        INParams[27] = oConn.GetINParameter("@GLContingentAccount", I_udtBookDetails.GLContingentAccount, DbType.String);
                        INParams[28] = oConn.GetINParameter("@GLMTMAccount", I_udtBookDetails.GLMTMAccount, DbType.String);
                        INParams[29] = oConn.GetINParameter("@GLAccrualAccount", I_udtBookDetails.GLAccrualAccount, DbType.String);
                        INParams[30] = oConn.GetINParameter("@GLMarginAccount", I_udtBookDetails.GLMarginAccount, DbType.String);
                        INParams[31] = oConn.GetINParameter("@GLResidualAccount", I_udtBookDetails.GLResidualAccount, DbType.String);
                        INParams[32] = oConn.GetINParameter("@Misc1", I_udtBookDetails.Misc1, DbType.String);
                        INParams[33] = oConn.GetINParameter("@Misc2", I_udtBookDetails.Misc2, DbType.String);

                        // A null Misc3, Misc4 or Misc5 becomes an empty string, while Misc1 and
                        // Misc2 above are passed through unchanged.
                        if (I_udtBookDetails.Misc3 != null)
                        {
                            INParams[34] = oConn.GetINParameter("@Misc3", I_udtBookDetails.Misc3, DbType.String);
                        }
                        else
                        {
                            INParams[34] = oConn.GetINParameter("@Misc3", "", DbType.String);
                        }

                        if (I_udtBookDetails.Misc4 != null)
                        {
                            INParams[35] = oConn.GetINParameter("@Misc4", I_udtBookDetails.Misc4, DbType.String);
                        }
                        else
                        {
                            INParams[35] = oConn.GetINParameter("@Misc4", "", DbType.String);
                        }

                        if (I_udtBookDetails.Misc5 != null)
                        {
                            INParams[36] = oConn.GetINParameter("@Misc5", I_udtBookDetails.Misc5, DbType.String);
                        }
                        else
                        {
                            INParams[36] = oConn.GetINParameter("@Misc5", "", DbType.String);
                        }

                        // Matches the Main_BIC_Code column added above, so it sits after @Misc5
                        // and before @BWEFlag.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            auditSqlQuery += " , @MainBICCode ";
                            INParams[37] = oConn.GetINParameter("@MainBICCode", I_udtBookDetails.MainBICCode, DbType.String);
                        }

                        // Last optional BookMisc value. Its position matches BWE_Applicable_YN,
                        // the last optional column.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            auditSqlQuery += " , @BWEFlag ";
                            INParams[38] = oConn.GetINParameter("@BWEFlag", I_udtBookDetails.BWEFlag, DbType.String);
                        }

                        auditSqlQuery += ")";

                        // Writes the new ID back onto the caller's object. The audit trail and
                        // member map calls below read I_udtBookDetails.BookId, so they see the new
                        // ID.
                        I_udtBookDetails.BookId = strNewNum;
                        break;

                    case PelroRio_Enum.InsertUpdateOption.optUpdate:
                        // Skip Bookname for update. Name cannot be changed after insert even though it shows up in the GUI


                        SQL.AppendLine("UPDATE BookDetails SET PhoneNumber= @PhoneNumber,BookActivationFlag= @ActivationFlag ");
                        // The update numbers its slots from 0 independently of the insert. Only
                        // the uniqueness of slots within this branch matters.
                        INParams[0] = oConn.GetINParameter("@PhoneNumber", I_udtBookDetails.PhoneNumber, DbType.String);
                        INParams[1] = oConn.GetINParameter("@ActivationFlag", I_udtBookDetails.ActivationFlag, DbType.String);

                        // Adds two SET assignments. Null values are sent as empty strings, the
                        // same as on insert.
                        if (blnTragetFreqVal == true)
                        {
                            SQL.AppendLine(" ,BD_Target_Profit_Frequency = @TargetFreq ");
                            SQL.AppendLine(" ,BD_Target_Profit_Value = @TargetValue ");

                            if (I_udtBookDetails.TargetFreq != null)
                            {
                                INParams[2] = oConn.GetINParameter("@TargetFreq", I_udtBookDetails.TargetFreq, DbType.String);
                            }
                            else
                            {
                                INParams[2] = oConn.GetINParameter("@TargetFreq", "", DbType.String);
                            }

                            if (I_udtBookDetails.TargetValue != null)
                            {
                                INParams[3] = oConn.GetINParameter("@TargetValue", I_udtBookDetails.TargetValue, DbType.String);
                            }
                            else
                            {
                                INParams[3] = oConn.GetINParameter("@TargetValue", "", DbType.String);
                            }
                        }

                        // Each optional SET clause starts with a comma, because the two fixed
                        // assignments always come first.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(" ,Primary_Book_YN  = @CapturePrimaryFlag ");
                            INParams[4] = oConn.GetINParameter("@CapturePrimaryFlag", I_udtBookDetails.CapturePrimaryFlag, DbType.String);
                        }

                        // The MICR assignment is added only when the caller asks for it. Otherwise
                        // the stored MICR code is left unchanged.
                        if (blnMICRCode == true)
                        {
                            SQL.AppendLine(",Book_MICR_Code = @MICRCode ");
                            INParams[5] = oConn.GetINParameter("@MICRCode", I_udtBookDetails.MICRCode, DbType.String);
                        }


                        // As on insert, the per-entity flag decides whether this column is written
                        // at all.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(",External_Branch_Code = @ExternalBranchCode ");
                            INParams[6] = oConn.GetINParameter("@ExternalBranchCode", I_udtBookDetails.ExternalBranchCode, DbType.String);
                        }

                        // One flag controls both the division code and PrintStaticIP assignments.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            SQL.AppendLine(",BookDivCode = @BookDivCode ");
                            SQL.AppendLine(",PrintStaticIP = @PrintStaticIP ");
                            INParams[7] = oConn.GetINParameter("@BookDivCode", I_udtBookDetails.BookDivCode, DbType.String);
                            INParams[8] = oConn.GetINParameter("@PrintStaticIP", I_udtBookDetails.PrintStaticIP, DbType.String);
                        }
                        // Same live column test as on insert. A null email becomes an empty
                        // string.
                        if (oConn.ColumnExists("BookDetails", "Book_Email_Id"))
                        {
                            SQL.AppendLine(",Book_Email_Id = @Book_Email_Id ");
                            if (I_udtBookDetails.Book_Email_Id != null)
                            {
                                INParams[9] = oConn.GetINParameter("@Book_Email_Id", I_udtBookDetails.Book_Email_Id, DbType.String);
                            }
                            else
                            {
                                INParams[9] = oConn.GetINParameter("@Book_Email_Id", "", DbType.String);
                            }
                        }
                        // Cost_Center uses slot 37 here, following slots 35 and 36 that the BIC
                        // and BWE parameters may take below.
                        if (oConn.ColumnExists("BookDetails", "Cost_Center"))
                        {
                            SQL.AppendLine(",Cost_Center = @Cost_Center ");
                            if (I_udtBookDetails.Cost_Center != null)
                            {
                                INParams[37] = oConn.GetINParameter("@Cost_Center", I_udtBookDetails.Cost_Center, DbType.String);
                            }
                            else
                            {
                                INParams[37] = oConn.GetINParameter("@Cost_Center", "", DbType.String);
                            }

                        }
                        // @BookId in slot 10 is the key for both updates, because the BookMisc
                        // WHERE below reuses it. An update therefore needs BookId already set on
                        // the object.
                        SQL.AppendLine(" WHERE BookID= @BookId ");
                        INParams[10] = oConn.GetINParameter("@BookId", I_udtBookDetails.BookId, DbType.String);

                        // Unlike the insert, the BookMisc update never touches the book name. The
                        // optional BIC and BWE assignments are appended after Misc5 and before the
                        // WHERE clause.
                        auditSqlQuery = "UPDATE BookMisc SET BookType=@BookType " +
                            ",BaseCurrency=@BaseCurrency,AccountCurrency=@AccountCurrency " +
                            ",BookLocation=@Location,CuttOffTime=@CutOffTime" +
                            ",BookOwner=@Owner,B2BOptionBook=@B2BOptionBook" +
                            ",B2BMMBook=@B2BMMBook,B2BMarginBook=@B2BMarginBook,B2BResidualBook=@B2BResidualBook" +
                            ",GLNotionalAccount=@GLNotionalAccount,GLInterestAccount=@GLInterestAccount," +
                            "GLPremAccount=@GLPremAccount,GLYieldAccount=@GLYieldAccount,GLContingentAccount=@GLContingentAccount," +
                            "GLMTMAccount=@GLMTMAccount,GLAccrualAccount=@GLAccrualAccount,GLMarginAccount=@GLMarginAccount," +
                            "GLResidualAccount=@GLResidualAccount,Misc1=@Misc1,Misc2=@Misc2,Misc3=@Misc3,Misc4=@Misc4,Misc5=@Misc5 ";


                        // Slots 11 to 36 bind the same BookMisc values as the insert's slots 13 to
                        // 38, shifted down by two.
                        INParams[11] = oConn.GetINParameter("@BookType", I_udtBookDetails.BookType, DbType.String);
                        INParams[12] = oConn.GetINParameter("@BaseCurrency", I_udtBookDetails.BaseCurrency, DbType.String);
                        INParams[13] = oConn.GetINParameter("@AccountCurrency", I_udtBookDetails.AccountCurrency, DbType.String);
                        INParams[14] = oConn.GetINParameter("@Location", I_udtBookDetails.Location, DbType.String);
                        INParams[15] = oConn.GetINParameter("@CutOffTime", I_udtBookDetails.CutOffTime, DbType.String);
                        INParams[16] = oConn.GetINParameter("@Owner", I_udtBookDetails.Owner, DbType.String);
                        INParams[17] = oConn.GetINParameter("@B2BOptionBook", I_udtBookDetails.B2BOptionBook, DbType.String);
                        INParams[18] = oConn.GetINParameter("@B2BMMBook", I_udtBookDetails.B2BMMBook, DbType.String);
                        INParams[19] = oConn.GetINParameter("@B2BMarginBook", I_udtBookDetails.B2BMarginBook, DbType.String);
                        INParams[20] = oConn.GetINParameter("@B2BResidualBook", I_udtBookDetails.B2BResidualBook, DbType.String);
                        INParams[21] = oConn.GetINParameter("@GLNotionalAccount", I_udtBookDetails.GLNotionalAccount, DbType.String);
                        INParams[22] = oConn.GetINParameter("@GLInterestAccount", I_udtBookDetails.GLInterestAccount, DbType.String);
                        INParams[23] = oConn.GetINParameter("@GLPremAccount", I_udtBookDetails.GLPremAccount, DbType.String);
                        INParams[24] = oConn.GetINParameter("@GLYieldAccount", I_udtBookDetails.GLYieldAccount, DbType.String);
                        INParams[25] = oConn.GetINParameter("@GLContingentAccount", I_udtBookDetails.GLContingentAccount, DbType.String);
                        INParams[26] = oConn.GetINParameter("@GLMTMAccount", I_udtBookDetails.GLMTMAccount, DbType.String);
                        INParams[27] = oConn.GetINParameter("@GLAccrualAccount", I_udtBookDetails.GLAccrualAccount, DbType.String);
                        INParams[28] = oConn.GetINParameter("@GLMarginAccount", I_udtBookDetails.GLMarginAccount, DbType.String);
                        INParams[29] = oConn.GetINParameter("@GLResidualAccount", I_udtBookDetails.GLResidualAccount, DbType.String);
                        INParams[30] = oConn.GetINParameter("@Misc1", I_udtBookDetails.Misc1, DbType.String);
                        INParams[31] = oConn.GetINParameter("@Misc2", I_udtBookDetails.Misc2, DbType.String);

                        // Same empty-string fallback for Misc3 to Misc5 as on insert.
                        if (I_udtBookDetails.Misc3 != null)
                        {
                            INParams[32] = oConn.GetINParameter("@Misc3", I_udtBookDetails.Misc3, DbType.String);
                        }
                        else
                        {
                            INParams[32] = oConn.GetINParameter("@Misc3", "", DbType.String);
                        }

                        if (I_udtBookDetails.Misc4 != null)
                        {
                            INParams[33] = oConn.GetINParameter("@Misc4", I_udtBookDetails.Misc4, DbType.String);
                        }
                        else
                        {
                            INParams[33] = oConn.GetINParameter("@Misc4", "", DbType.String);
                        }

                        if (I_udtBookDetails.Misc5 != null)
                        {
                            INParams[34] = oConn.GetINParameter("@Misc5", I_udtBookDetails.Misc5, DbType.String);
                        }
                        else
                        {
                            INParams[34] = oConn.GetINParameter("@Misc5", "", DbType.String);
                        }

                        // Appended to the SET list. The clause must come before the WHERE added at
                        // the end.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            auditSqlQuery += " , Main_BIC_Code = @MainBICCode ";
                            INParams[35] = oConn.GetINParameter("@MainBICCode", I_udtBookDetails.MainBICCode, DbType.String);
                        }

                        // Same rule as the BIC clause: it is added only under the entity flag and
                        // before the WHERE.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", I_udtBookDetails.Book_Entity_Id, ""))
                        {
                            auditSqlQuery += " , BWE_Applicable_YN = @BWEFlag ";
                            INParams[36] = oConn.GetINParameter("@BWEFlag", I_udtBookDetails.BWEFlag, DbType.String);
                        }


                        // Added last so every optional assignment precedes it.
                        auditSqlQuery += " Where BookID=@BookId ";


                        break;
                }

                string strTemp = String.Empty;

                if (IUDType == PelroRio_Enum.InsertUpdateOption.optInsert)
                {
                    strTemp = "I";
                }
                else if (IUDType == PelroRio_Enum.InsertUpdateOption.optUpdate)
                {
                    strTemp = "U";
                }
                else if (IUDType == PelroRio_Enum.InsertUpdateOption.optDelete)
                {
                    strTemp = "D";
                }


                // Insert BookDetails then BookMisc
                SQL.AppendLine(" ; " + Environment.NewLine);
                // Appending the BookMisc statement after the separator makes one command text, so
                // both statements run in one ExecuteSQL call with the single parameter array.
                SQL.AppendLine(auditSqlQuery);

                // Begun before the audit call, so the audit rows, the batch and the member map
                // update are committed or rolled back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Keep Track of Previous Values - Before running the Update
                if (DB_Insert_Update_BookAuditTrail(I_udtBookDetails, strTemp, blnTragetFreqVal, oConn,blnMICRCode,ip_address,UserID))
                {

                    // Runs the combined batch. A false result skips the member map step and leads
                    // to the rollback below.
                    if (oConn.ExecuteSQL(SQL.ToString(), INParams) == true)
                    {
                        // Links the book to its entity on the same connection, so this write joins
                        // the open transaction. On insert it uses the newly set ID, and on update
                        // the existing one.
                        if (DB_Update_Entity_Member_Map(I_udtBookDetails.BookId, I_udtBookDetails.Book_Entity_Id.ToString(),oConn,ip_address,UserID))
                        {
                            bolResult = true;
                        }
                        else
                        {
                            bolResult = false;
                        }


                    }
                    else
                    {
                        // Batch failure: the member map step is skipped.
                        bolResult = false;
                    }

                }
                else
                {
                    // Audit trail failure: neither the batch nor the member map step runs.
                    bolResult = false;
                }

                // Commits only when all three steps returned true. Any false result undoes
                // everything done since BeginTransaction.
                if (bolResult == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step land here, including the ID lookup and config reads
                // that come before the transaction. The shared connection's work is rolled back,
                // and then the innermost exception's message is rethrown as a WCF FaultException.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


    }
}
