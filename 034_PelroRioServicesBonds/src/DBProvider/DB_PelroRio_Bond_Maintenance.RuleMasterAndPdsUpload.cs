/*
 * Reads and writes bond payment rules, note records and uploaded document rows in the common and
 * document-generation databases. Each public method gets an accessor from PELRORIO_DB_FACTORY,
 * builds its SQL in the shared SQL field, binds values through GetINParameter and returns a bool,
 * a DataTable or a string id. The fields oConn and SQL are shared by every method and are nulled
 * in most finally blocks, so each method sets them again before use. get_DGT_Id takes the caller's
 * accessor instead of making one, and DB_Bond_Upload_PDS relies on that to look up the id of its
 * new tracking row inside its open transaction. Errors are logged through oLogger and rethrown
 * wrapped in PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Bonds.DBProvider
{
    internal partial class DB_PelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Saves one payment rule for a note and then its schedule rows. It returns true only when
        /// both the Rule_Master insert and DB_Insert_Rule_Schedule_Data succeed. Any exception is
        /// logged and rethrown as PelroRioServiceException.
        /// </summary>
        public Boolean DB_Insert_Rule_Master_Data(string I_strTemplate_ID, string I_strDescription, string I_strRuleLevel, string I_strUser, string I_strNote_Master_ID,  string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays, PelroRio.Services.Bonds.DataContract.PelroRio_Bonds_Rule_Scheudule_Data[] objRule_Schedule_Data)
        {
            SQL = new StringBuilder();
            DataTable dt_get_temp_id = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[12];
            Boolean blnError  = false;
            try
            {
                // The same accessor runs the template lookup and then the Rule_Master insert.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(@" Select Template_ID  from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + @"..Note_Master  " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine(@" Where Note_Master_Id=@I_strNote_Master_ID ");

                ParamList[0] = oConn.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String);
                dt_get_temp_id = oConn.GetDataTable(SQL.ToString(), ParamList);
                // When the note is found, its stored Template_ID replaces the I_strTemplate_ID
                // argument, so the caller's value is only used for notes with no Note_Master row.
                // SQL and ParamList are cleared only in this branch.
                if (dt_get_temp_id.Rows.Count > 0)
                {
                    // Only the first row is read; with duplicate Note_Master_Id rows the first one
                    // returned wins.
                    I_strTemplate_ID = dt_get_temp_id.Rows[0][0].ToString();
                    ParamList = null;
                    SQL.Remove(0, SQL.Length);
                }  

                SQL.AppendLine(@" Insert into " + PELRORIO_DBN.Instance().CommonDBName + @"..Rule_Master " + DB_Com_Methods.WRLC() + @" ( ");
                SQL.AppendLine(@" RM_Template_Id,RM_Seq_No,RM_Description,RM_Rule_Level, RM_Frequency,RM_Start_Date,RM_End_Date,RM_Pre_Days, RM_Created_At,RM_Created_By,RM_Note_Master_ID, ");
                SQL.AppendLine(@" RM_Active_YN,RM_Action_Class,RM_Otherwise_Text,RM_Payment_YN,RM_Odd_At_Start,RM_Payment_Type,RM_Asset,RM_Formula,RM_RULE_BATCH) ");
                SQL.AppendLine(@" Values(");

                // When IsIdentitySet reports that RM_Id is not an identity column, an explicit
                // value from GetNextValue is written at the front of the VALUES list.
                if (!oConn.IsIdentitySet("Rule_Master", "RM_Id"))
                {
                    SQL.AppendLine(GetNextValue("Rule_Master", "RM_ID").ToString() + ", ");
                }

                // RM_Seq_No also comes from GetNextValue on Rule_Master/RM_ID. RM_Description is
                // the literal 'Pay', the active flag is 'Y' and RM_Created_At is the server's
                // getdate(), not a client time.
                SQL.AppendLine("@I_strTemplate_ID," + GetNextValue("Rule_Master", "RM_ID").ToString() + ",'Pay',@I_strRuleLevel,@I_strFrequency,@I_startDate,@I_EndDate,@I_OffDays,getdate(),@I_strUser,@I_strNote_Master_ID,'Y',@I_strEvent, ");
                // In SQL a doubled quote inside a literal is one quote, so '''CASH''' stores the
                // value CASH with single quotes around it. The asset column gets the text
                // ND.Note_CCY, not a currency value.
                SQL.AppendLine("@RM_Otherwise_Text,'Payment','NO','''CASH''' ,'ND.Note_CCY',@RM_Formula,'BOND')");
                // Array.Resize on the null left by the branch above makes a new 12-slot array.
                // Without that branch it keeps the old array, and slot 0 is overwritten on the
                // next line either way.
                Array.Resize(ref ParamList, 12);
                ParamList[0] = oConn.GetINParameter("@I_strTemplate_ID", I_strTemplate_ID, DbType.String);
                ParamList[1] = oConn.GetINParameter("@I_strRuleLevel", I_strRuleLevel, DbType.String);
                ParamList[2] = oConn.GetINParameter("@I_strFrequency", I_strFrequency, DbType.String);
                // Both dates go through Core_Date.PelroRioDate and are then bound as strings.
                ParamList[3] = oConn.GetINParameter("@I_startDate", Core_Date.PelroRioDate(I_startDate), DbType.String);
                ParamList[4] = oConn.GetINParameter("@I_EndDate", Core_Date.PelroRioDate(I_EndDate), DbType.String);
                ParamList[5] = oConn.GetINParameter("@I_OffDays", I_OffDays, DbType.String);
                ParamList[6] = oConn.GetINParameter("@I_strUser", I_strUser, DbType.String);
                ParamList[7] = oConn.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String);
                ParamList[8] = oConn.GetINParameter("@I_strEvent", I_strEvent, DbType.String);
                // The event decides the stored formula. MATURITY and REPAYMENT, in any case and
                // with surrounding spaces, pay the nominal. Every other event pays a coupon. A
                // null I_strEvent makes Trim throw, which surfaces as PelroRioServiceException.
                if (I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    ParamList[10] = oConn.GetINParameter("@RM_Formula", "NOMINAL_AMT", DbType.String);
                }
                else if (I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    ParamList[10] = oConn.GetINParameter("@RM_Formula", "NOMINAL_AMT", DbType.String);
                }
                else
                {
                    // Coupon events store a formula string built from nominal, DCF_LL and the
                    // note's interest rate as a percentage. For example, nominal 1000 at rate 5
                    // gives 1000 * DCF_LL * 5 * 0.01, which is 50 * DCF_LL. The formula is stored
                    // as text, not evaluated here.
                    ParamList[10] = oConn.GetINParameter("@RM_Formula", "NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01", DbType.String);
                }

                // The otherwise text follows the same three-way split on the event as the formula.
                if (I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    ParamList[11] = oConn.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", DbType.String);
                }
                else if (I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    ParamList[11] = oConn.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", DbType.String);
                }
                else
                {
                    // This value is bound as a parameter, so it is stored exactly as written,
                    // doubled quotes included. It is not unescaped on insert.
                    ParamList[11] = oConn.GetINParameter("@RM_Otherwise_Text", "'''C:'' + ND.Note_CCY + '':'' + LTRIM(STR(NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01,500,6))'", DbType.String);
                }
                
                // The schedule rows are written only when the Rule_Master insert reports success.
                if (oConn.ExecuteSQL(SQL.ToString(), ParamList))
                {
                    GetMaxValue("Rule_Master", "RM_Id");
                    DataTable dt = new DataTable("DUMMY");
                    // Schedule rows are saved through DB_Insert_Rule_Schedule_Data with two empty
                    // string arguments. Its result alone decides the return value once the master
                    // insert has succeeded.
                    if (DB_Insert_Rule_Schedule_Data("", "", objRule_Schedule_Data))
                    {
                        blnError = true;
                    }
                    else
                    {
                        blnError = false;
                    }
                }
                else
                {
                    blnError = false;
                }

                // blnError holds success, not failure: true means both the master insert and the
                // schedule insert returned true.
                if (blnError)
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
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Rule_Master_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // The shared fields are cleared, so the next method that uses oConn or SQL must
                // assign them first.
                oConn = null;
                SQL = null;
                ParamList = null;
            }
        }

        
        
        /// <summary>
        /// Returns RO_ID rows from Note_Order_RM for one note, limited to rows whose Active_YNFlag
        /// is 'Y' and whose Order_Type is 'Primary'.
        /// </summary>
        public DataTable DB_Get_IPO_Order_Of_Note_ID(string Note_mastre_ID)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(@" select RO_ID from ");
                SQL.AppendLine(@" " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Order_RM " + DB_Com_Methods.WNLC() + "  where Note_mastre_ID=@Note_mastre_ID and Active_YNFlag='Y' and Order_Type='Primary'   ");
                ParamList[0] = oConn.GetINParameter("@Note_mastre_ID", Note_mastre_ID, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), ParamList);

                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_IPO_Order_Of_Note_ID' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                ParamList = null;
            }
        }
        /// <summary>
        /// Deletes one uploaded document from the document-generation database: the image row
        /// first, then its tracking row, both in one transaction.
        /// </summary>
        public Boolean DB_Delete_Uploaded_PDS_Info(string Note_Ref_id,string Dgt_id)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction opens before either delete, so the two deletes are committed
                // together or rolled back together.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(@"  delete from ");
                // The image row is matched on DGT_ID alone. The tracking delete runs only when
                // this ExecuteSQL returns true.
                SQL.AppendLine(@" " + PELRORIO_DBN.Instance().DOCGENDBName + @"..DocGen_Tracking_Image " + DB_Com_Methods.WRLC() + @"  where DGT_ID=@Dgt_id  ");
                ParamList[0] = oConn.GetINParameter("@Dgt_id", Dgt_id, DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), ParamList))
                {
                    SQL.Length = 0;
                    // A fresh parameter array keeps the first delete's binding out of the second
                    // statement.
                    ParamList = new IDbDataParameter[2];
                    SQL.AppendLine(@"  delete from ");
                    // The tracking row must match both the note reference and DGT_ID.
                    SQL.AppendLine(@" " + PELRORIO_DBN.Instance().DOCGENDBName + @"..DocGen_Tracking " + DB_Com_Methods.WRLC() + @"  where Note_Ref_ID=@Note_Ref_Id and DGT_ID =@Dgt_id ");
                    ParamList[0] = oConn.GetINParameter("@Note_Ref_Id", Note_Ref_id, DbType.String);
                    ParamList[1] = oConn.GetINParameter("@Dgt_id", Dgt_id, DbType.String);
                    if (oConn.ExecuteSQL(SQL.ToString(), ParamList))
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
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The open transaction is rolled back before the error is logged and rethrown.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Delete_Uploaded_PDS_Info' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Marks a note verified and launched in Note_Master. launchby is written to both
        /// Launched_by and Verified_By.
        /// </summary>
        public Boolean DB_Verify_Prod(string Note_Master_id, string Uname,string LaunchDate, string launchby,string Verified_At)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                SQL.AppendLine(@"  Update ");
                // LaunchDate and Verified_At are bound as strings.
                SQL.AppendLine(@" " + PELRORIO_DBN.Instance().CommonDBName + @".."+"Note_Master "+DB_Com_Methods.WRLC()+ @" SET Verify_YN_Flag='Y' , Launch_Date=@LaunchDate , Launched_by=@launchby ,Verified_At=@Verified_At ,Verified_By=@launchby where Note_Master_id=@Note_Master_id  ");
                ParamList[0] = oConn.GetINParameter("@Note_Master_id", Note_Master_id, DbType.String);
                ParamList[1] = oConn.GetINParameter("@Uname", Uname, DbType.String);
                ParamList[2] = oConn.GetINParameter("@LaunchDate", LaunchDate, DbType.String);
                ParamList[3] = oConn.GetINParameter("@launchby", launchby, DbType.String);
                ParamList[4] = oConn.GetINParameter("@Verified_At", Verified_At, DbType.String);
                // The result is ExecuteSQL's result passed through unchanged.
                if (oConn.ExecuteSQL(SQL.ToString(), ParamList))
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
                oLogger.LogErrorMessage("Error in function 'DB_Verify_Prod' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                ParamList = null;
            }
        }
        /// <summary>
        /// strBondId is either a plain note reference or colon-separated parts, read as
        /// reference:flag:entity. For example, "1001:Y:3" queries note 1001 in the
        /// document-generation database and may keep only the newest active row, depending on
        /// entity 3's config. "1001:N:3" reads DocGen_Tracking from the common database instead.
        /// </summary>
        public DataTable DB_Uploaded_Bond_Data(string strBondId)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            // ShowLatest stays empty when strBondId has no colon, so a plain reference never gets
            // TOP 1 or the extra filter and ordering.
            string ShowLatest = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(@" Select ");
                if (strBondId.Contains(":"))
                {
                    // Part 2 must be present and numeric. "1001:Y" has no part 2, so GetValue(2)
                    // throws, and a non-numeric entity makes int.Parse throw. Both surface as
                    // PelroRioServiceException.
                    string Entity_ID = strBondId.Split(':').GetValue(2).ToString();
                    ShowLatest = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ELI_ShowLatestUploadedDocument", int.Parse(Entity_ID), "");
                    // The config value "Y" or "YES", in any case and with surrounding spaces,
                    // turns on latest-only mode.
                    if (ShowLatest.Trim().ToUpper() == "Y" || ShowLatest.Trim().ToUpper() == "YES")
                    {
                        SQL.AppendLine(" TOP 1 ");
                    }
                }
                if (strBondId.Contains(":"))
                {
                    // Part 1 picks the database: "Y" or "YES" reads DOCGENDBName, and any other
                    // value reads CommonDBName.
                    string Condition_Check = strBondId.Split(':').GetValue(1).ToString();
                    if (Condition_Check.Trim().ToUpper() == "Y" || Condition_Check.Trim().ToUpper() == "YES")
                    {
                        SQL.AppendLine(@" DGT_ID, Note_Ref_ID,Event_Code,Document_Output_Path,Product_Code,Created_By,Created_At,Misc5 from ");
                        // Only rows created by WorkFlowBlotter or OrderEntry are returned.
                        // DB_Bond_Upload_PDS writes WorkFlowBlotter, so its uploads appear here.
                        SQL.AppendLine(@" " + PELRORIO_DBN.Instance().DOCGENDBName + @"..DocGen_Tracking " + DB_Com_Methods.WNLC() + @"  where  Note_Ref_ID = @strBondId and  (DGT_Generated_BY_Application = 'WorkFlowBlotter' or  DGT_Generated_BY_Application='OrderEntry') ");
                    }
                    else
                    {
                        SQL.AppendLine(@" DGT_ID,Note_Ref_ID,Event_Code,Document_Output_Path,Product_Code,Created_By,Created_At,Misc5 from ");
                        SQL.AppendLine(@" " + PELRORIO_DBN.Instance().CommonDBName + @"..DocGen_Tracking " + DB_Com_Methods.WNLC() + @"  where  Note_Ref_ID = @strBondId and  (DGT_Generated_BY_Application = 'WorkFlowBlotter' or  DGT_Generated_BY_Application='OrderEntry')   ");
                    }
                }
                else
                {
                    SQL.AppendLine(@" DGT_ID,Note_Ref_ID,Event_Code,Document_Output_Path,Product_Code,Created_By,Created_At,Misc5 from ");
                    SQL.AppendLine(@" " + PELRORIO_DBN.Instance().DOCGENDBName + @"..DocGen_Tracking " + DB_Com_Methods.WNLC() + @"  where  Note_Ref_ID = @strBondId and (DGT_Generated_BY_Application = 'WorkFlowBlotter' or  DGT_Generated_BY_Application='OrderEntry')   ");
                }

                // TOP 1 was added earlier under the same condition. Together with the descending
                // DGT_ID order, the single row returned is the highest active DGT_ID.
                if (ShowLatest.Trim().ToUpper() == "Y" || ShowLatest.Trim().ToUpper() == "YES")
                {
                    SQL.AppendLine(" AND ActiveYN_Flag='Y' ");
                    SQL.AppendLine(" ORDER BY DGT_ID desc ");
                }
                if (strBondId.Contains(":"))
                {
                    // Only part 0, trimmed, is bound. " 1001 :Y:3" therefore matches Note_Ref_ID
                    // "1001".
                    ParamList[0] = oConn.GetINParameter("@strBondId", strBondId.Split(':').GetValue(0).ToString().Trim(), DbType.String);
                }
                else
                {
                    ParamList[0] = oConn.GetINParameter("@strBondId", strBondId, DbType.String);
                }
                 dt = oConn.GetDataTable(SQL.ToString(), ParamList);

                 return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Uploaded_Bond_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                ParamList = null;
            }
        }
        /// <summary>
        /// Stores an uploaded file: a DocGen_Tracking row with its metadata, then a
        /// DocGen_Tracking_Image row with the bytes, both in one transaction.
        /// </summary>
        public Boolean DB_Bond_Upload_PDS(string FileName, string Note_Master_Id, string TemplateCode,string type,string ext,byte[] file,string chk_flag)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[7];
            IDbDataParameter[] ParamList1 = new IDbDataParameter[5];
            bool blnFinalResult = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(@" Insert into ");
                SQL.AppendLine(@" " + PELRORIO_DBN.Instance().DOCGENDBName + @"..DocGen_Tracking " + DB_Com_Methods.WRLC());
                SQL.AppendLine(@" (Note_Ref_ID ,Event_Code,Document_Output_Path,Product_Code,DGT_File_Extension,Misc6,DGT_Generated_BY_Application) ");
                // Event_Code is fixed to 'fact_Sheet' and the application to 'WorkFlowBlotter'.
                SQL.AppendLine(@" values(@Note_Master_Id,'fact_Sheet',@fileName,@TemplateCode,@ext,@chk_flag,'WorkFlowBlotter')  ");
                Array.Resize(ref ParamList, 7);
                ParamList[0] = oConn.GetINParameter("@fileName", FileName, DbType.String);
                ParamList[1] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                ParamList[2] = oConn.GetINParameter("@TemplateCode", TemplateCode, DbType.String);
                // ext is bound here before the switch below changes it. A ".pdf" upload therefore
                // stores ".pdf" in DGT_File_Extension but "pdf" in DOC_Type.
                ParamList[4] = oConn.GetINParameter("@ext", ext, DbType.String);
                ParamList[6]  = oConn.GetINParameter("chk_flag", chk_flag, DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), ParamList))
                {
                    blnFinalResult = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    blnFinalResult = false;
                }

                if (blnFinalResult)
                {
                    // The flag is reset so that only a successful image insert can set it to true
                    // again.
                    blnFinalResult = false;
                    string DGT_ID = string.Empty;
                    //================ SQL Query to insert Image with pdf and other extension=======
                    
                    Array.Resize(ref ParamList1, 5);
                    // get_DGT_Id runs on the same open accessor. The highest DGT_ID for this note,
                    // by descending order, becomes the image row's DGT_ID. If no row is found, an
                    // empty string is bound.
                    ParamList1[0] = oConn.GetINParameter("@strDGTID", get_DGT_Id(oConn, Note_Master_Id), DbType.String);
                    // SQL is rebuilt after the lookup because get_DGT_Id replaces the shared SQL
                    // field with its own builder.
                    SQL = new StringBuilder();
                    SQL.AppendLine(@" Insert into ");
                    SQL.AppendLine(@" " + PELRORIO_DBN.Instance().DOCGENDBName + @"..DocGen_Tracking_Image " + DB_Com_Methods.WRLC());
                    SQL.AppendLine(@" (DGT_ID,DGI_Image,DOC_Type) ");
                    SQL.AppendLine(@" Values(@strDGTID,@Data,@ext)  ");
                    
                    // The switch is case-sensitive and expects a leading dot. ".PDF" and a
                    // dot-less "pdf" both fall to the default and are stored as "docx".
                    switch (ext)
                    {
                        case ".doc":
                            ext = "doc";
                            break;
                        case ".docx":
                            ext = "docx";
                            break;
                        case ".xls":
                            ext = "xls";
                            break;
                        case ".xlsx":
                            ext = "xlsx";
                            break;
                        case ".jpg":
                            ext = "jpg";
                            break;
                        case ".png":
                            ext = "png";
                            break;
                        case ".gif":
                            ext = "gif";
                            break;
                        case ".pdf":
                            ext = "pdf";
                            break;
                        default:
                            ext = "docx";
                           break;
                    }
                    ParamList1[1] = oConn.GetINParameter("@ext", ext, DbType.String);
                    // The bytes are bound through a SqlClient parameter, which infers a varbinary
                    // type from byte[].
                    ParamList1[2] = new System.Data.SqlClient.SqlParameter("@Data", file);
                    if (oConn.ExecuteSQL(SQL.ToString(), ParamList1))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        blnFinalResult = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        blnFinalResult = false;
                    }
                }

                // blnFinalResult is true here only when both inserts returned true.
                if (blnFinalResult)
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
                oLogger.LogErrorMessage("Error in function 'DB_Bond_Upload_PDS' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                ParamList = null;
            }
        }
        /// <summary>
        /// Uses the caller's accessor and has no finally block, so oConn is left as it was. The
        /// shared SQL field is replaced, though. Returns an empty string when the note has no
        /// tracking row.
        /// </summary>
        public string get_DGT_Id(IFINIQDBAccess oConn, string Note_Master_Id)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            DataTable dt_get_DGT_ID = new DataTable("DUMMY");
            try
            {
                // Ordering by the first column descending puts the highest DGT_ID in row 0.
                SQL.AppendLine(@"select DGT_ID  from  " + PELRORIO_DBN.Instance().DOCGENDBName + @"..DocGen_Tracking with (nolock) where Note_Ref_ID = @Note_Master_Id Order by 1 Desc");
                ParamList[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                dt_get_DGT_ID = oConn.GetDataTable(SQL.ToString(), ParamList);
                if (dt_get_DGT_ID.Rows.Count > 0)
                {
                    return Convert.ToString(dt_get_DGT_ID.Rows[0]["DGT_ID"]);
                }
                else
                {
                    return "";
                }
                 
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'get_DGT_Id' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }
    
        public string Get_Next_Note_ID()
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            string strNote_Ref_Id = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(@" select ISNULL(MAX(Note_ID),0) as id from  " + PELRORIO_DBN.Instance().DOCGENDBName + @"..Note_Price " + DB_Com_Methods.WNLC() + @"");
                // The next id is MAX(Note_ID) + 1 from Note_Price, read through double. A maximum
                // of 41 gives "42", and an empty table gives 0 + 1, which is "1".
                return Convert.ToString((Convert.ToDouble(oConn.ExecuteScalar(SQL.ToString(),"").ToString()) +1));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Next_Note_ID' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the display name, visibility flag and field name of each UDF_META_DATA row for
        /// one template.
        /// </summary>
        public DataTable DB_Get_Field_Visibility(string template_ID)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            DataTable dt_Get_Field_Visibility = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(@" select Field_Display_Name ,Field_Visible_YN,Field_Name  from  " + PELRORIO_DBN.Instance().CommonDBName + @"..UDF_META_DATA " + DB_Com_Methods.WNLC() + @" where template_Id=@template_ID ");
                ParamList[0] = oConn.GetINParameter("@template_ID", template_ID, DbType.String);
                 dt = oConn.GetDataTable(SQL.ToString(),ParamList);
                 return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Field_Visibility' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                ParamList = null;
            }
        }
        public string DB_Get_Note_Master_ID()
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            string strNote_Ref_Id = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(@" select ISNULL(MAX(Note_master_id),0) as id from  " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Master " + DB_Com_Methods.WNLC() + @"");
                // The same MAX + 1 pattern as Get_Next_Note_ID, applied to Note_Master in the
                // common database. An empty table yields "1".
                return Convert.ToString((Convert.ToDouble(oConn.ExecuteScalar(SQL.ToString(), "").ToString()) + 1));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Note_Master_ID' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        public DataTable Get_Note_Template_Default_Data()
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            DataTable dt_get_temp_det = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Reads the default amount limits of the template whose Template_Code is
                // 'Bond_Fix'.
                SQL.AppendLine(@" select NMD.NTD_PerUnit_Equivalent_Amount,NMD.NTD_Minimum_Investment_Amount,NMD.NTD_Maximum_Issue_Size,NMD.NTD_Minimum_Issue_Size,NMD.NTD_Trigger_Amount_Warning ");
                // The table names are not database-qualified, so they resolve in whatever database
                // the accessor connects to.
                SQL.AppendLine(@" from Note_Template_Default NMD " + DB_Com_Methods.WNLC() + @",Template_Master TM " + DB_Com_Methods.WNLC() + @" where NMD.NTD_Template_ID = TM.Template_id and TM.Template_Code='Bond_Fix' ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Note_Template_Default_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
      
        /// <summary>
        /// The next serial is MAX(Sr_No) plus one from the table named by TemplateName in schema
        /// PelrorioApp, and "1" when that table is empty.
        /// </summary>
        public string DB_Get_Template_Sr_No(string TemplateName)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] ParamList = new IDbDataParameter[2];
            string strNote_Ref_Id = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // TemplateName is wrapped in brackets with each ] doubled, so "My]Tab" becomes
                // [My]]Tab]. A null name becomes [].
                SQL.AppendLine(@" select ISNULL(MAX(Sr_No),0) as id from  " + PELRORIO_DBN.Instance().CommonDBName + @".PelrorioApp. " + "[" + (TemplateName ?? "").Replace("]", "]]") + "]" + DB_Com_Methods.WNLC() + @"");
                return Convert.ToString((Convert.ToDouble(oConn.ExecuteScalar(SQL.ToString(), "").ToString()) + 1));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Template_Sr_No' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


    }
}
