/*
 * Reads and writes bond template, customer-scheme and yield-status rows through a database
 * accessor from PELRORIO_DB_FACTORY, and saves bond products through a chain of stored procedures.
 * The methods share the instance fields SQL and oConn: each sets them at the start and sets them
 * to null in its finally block, and failures are written to the oLogger field. The lookup and
 * single-update methods log a failure and rethrow it wrapped in PelroRioServiceException, while
 * DB_Insert_Bond_Data_Use_StorPrc logs it and returns an empty string instead. That save method
 * writes the template row first, then calls the save procedure, then records audit entries and,
 * when the entity is configured for it, marks the bond approved.
 */
#region namespace
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.Bonds.DataContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
#endregion
namespace PelroRio.Services.Bonds.DBProvider
{
    internal partial class DB_PelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Reads one row of the template table named by TemplateName, chosen by Sr_No. template_Id
        /// is not used by the query. Errors are logged and rethrown wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public DataTable DB_Get_Template_Data(string template_Id, string TemplateName, string Template_SrNo)
        {


            SQL = new System.Text.StringBuilder();
            IDbDataParameter[] p_Params = new IDbDataParameter[2];
            string strResultCode = string.Empty;
            DataTable dtblTemplate_Data = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);




                // AMT_ISSUED is cast to float and then to numeric(38,6), so it comes back rounded
                // to six decimals, e.g. 1000000.1234567 becomes 1000000.123457. Each nullable date
                // column is wrapped in isnull(convert(datetime,'')), which SQL Server turns into
                // 1900-01-01, so callers get that date instead of DBNull.
                SQL.AppendLine("select REFIX_FREQ,TICKERCODE,ID_BB_GLOBAL,PRODUCTSUBTYPE,STATUS,SECTOR,LTV_Perc,PRR_LEV,Reoffer_Price,Rebate ,OptionDeferral,convert(numeric(38,6),cast(AMT_ISSUED AS float)) As AMT_ISSUED ,AMT_OUTSTANDING, FLT_BENCH_MULTIPLIER,REFERENCE_INDEX,");
                SQL.AppendLine("NXT_CALL_PX,NXT_PAR_CALL_DT,PCT_PAR_QUOTED,PAR_AMT,REDEMP_VAL,STEPUP_CPN,WORKOUT_PX_BID,PUTABLE,PUT_FEATURE,isnull(NXT_PUT_DT,convert(datetime,'')) as NXT_PUT_DT ,NXT_PUT_PX,REDEMP_CRNCY,TRADE_CRNCY,");
                SQL.AppendLine("Subordinated_YN,Convertible_YN,IS_PERPETUAL,EXCHANGEABLE,EXTENDIBLE,US_Source_YN,High_Yield_YN,Unrated_YN,Deferred_Interest_Payment,DUAL_CRNCY,SINKABLE,isnull(NXT_SINK_DT,convert(datetime,'')) as NXT_SINK_DT  ,NXT_SINK_AMT,Remarks,");
                SQL.AppendLine(" isnull(NXT_REFIX_DT,convert(datetime,'')) as NXT_REFIX_DT  ,REFERENCE_INDEX , isnull(FIRST_SETTLE_DT,convert(datetime,'')) as FIRST_SETTLE_DT ,isnull(FIRST_CPN_DT,convert(datetime,'')) as FIRST_CPN_DT ,isnull(INT_ACC_DT,convert(datetime,'')) as INT_ACC_DT  ,isnull(GILTS_EX_DVD_DT,convert(datetime,'')) as GILTS_EX_DVD_DT ,isnull(CALC_MATURITY,convert(datetime,'')) as CALC_MATURITY ,isnull(STEPUP_DT,convert(datetime,'')) as STEPUP_DT  ,isnull(WORKOUT_DT_BID,convert(datetime,'')) as WORKOUT_DT_BID ,DAYS_TO_SETTLE,CALLABLE , CALL_FEATURE,isnull(NXT_CALL_DT,convert(datetime,'')) as NXT_CALL_DT ,Geography,COLLAT_TYP,isnull(NXT_PAR_PUT_DT,convert(datetime,'')) as NXT_PAR_PUT_DT ,ISSUER,CALC_TYP_DES,CNTRY_OF_INCORPORATION,COUNTRY,MTY_TYP,PX_DIRTY_CLEAN");
                SQL.AppendLine(" ,Sinking_Fund_Factor");
                SQL.AppendLine(",Product_risk_rating,MIN_PIECE,MIN_INCREMENT,YLD_YTC_ASK,YLD_YTP_ASK,FITCH_RATE,Subordinated_YN,US_Source_YN,EXCHANGEABLE,CPN_TYP");
                SQL.AppendLine(",YLD_YTM_ASK,YLD_YTM_BID,PX_BID,PX_ASK,RESET_IDX,BASIC_SPREAD,CALLED,CALLED_DT");
                SQL.AppendLine(",LTV2_Perc,Product_Section,Investment_Objective,Execution_only");
                SQL.AppendLine(",RMB,Early_Call,Pref_Capital_Sec,CH_37,Loss_Absorption,OPICS_Setup_Cmpltd,Sharia_Compliance_Flag,Restricted_Nations");
                SQL.AppendLine(",IndiaRatings,BrickworksRating,SMERARating,ACUITE,OtherRating,MoodysOutLook,SPOutlook");
                SQL.AppendLine(",FitchOutlook,IndiaOutlook,BrickworksOutlook,SMERAOutLook,ACUITEOutlook");
                SQL.AppendLine(" ,Call_Notification_Time,Put_Notification_Time, isnull(pay_in_date,convert(datetime,'')) as Pay_In_date,Coupon_Step_Up,Step_Up_Coupon_Rate,Step_Down_Coupon_Rate ");
                SQL.AppendLine(" , isnull(DeemAllotDate,convert(datetime,'')) as DeemAllotDate ");


                // A table name cannot be passed as a parameter, so it is concatenated inside
                // brackets with any ']' doubled: "Bond]X" becomes [Bond]]X], and a null name
                // becomes []. Only Sr_No is bound as a parameter.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".PelrorioApp. [" + (TemplateName ?? string.Empty).Replace("]", "]]") + "]" + DB_Com_Methods.WNLC() + "where Sr_No = @Template_SrNo ");
                p_Params[0] = oConn.GetINParameter("@Template_SrNo", Template_SrNo, DbType.String);
                // The table is returned straight from the accessor; the finally block still runs
                // afterwards and clears the shared fields.
                return (oConn.GetDataTable(SQL.ToString(), p_Params));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Template_Data' " + ex.Message);
                // The original exception is kept as the inner cause, so callers can still reach
                // the database error.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        public string DB_Get_Template_ID(string Instrutype)
        {


            SQL = new System.Text.StringBuilder();
            IDbDataParameter[] p_Params = new IDbDataParameter[2];
            string strResultCode = string.Empty;
            try
            {
                //---getting accessor from the DB factory 
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // MAX wrapped in ISNULL always yields exactly one value: 0 when no row has the
                // code, and the highest Template_Id when several rows share it.
                SQL.AppendLine(" select ISNULL(MAX(Template_Id),0) as id from  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Template_Code=@Instrutype ");
                p_Params[0] = oConn.GetINParameter("@Instrutype", Instrutype, DbType.String);
                strResultCode = oConn.ExecuteScalar(SQL.ToString(), p_Params, "").ToString();

                // An empty scalar result is reported as "0", the same value the query gives when
                // nothing matches.
                if (strResultCode != "")
                {
                    return strResultCode;
                }
                return "0";
            }
            catch (Exception ex)
            {
                //Log error
                oLogger.LogErrorMessage("Error in function 'DB_Get_Template_ID' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                p_Params = null;
            }

        }
        public DataTable DB_Customer_Scheme_Map_Status(string I_Cust_ID, string Scheme_Code)
        {

            SQL = new System.Text.StringBuilder();
            IDbDataParameter[] p_Params = new IDbDataParameter[2];
            string strResultCode = string.Empty;
            DataTable dtblTemplate_Data = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);




                // Returns every column of the matching Customer_Scheme_Map rows; an empty table
                // means the customer has no mapping for that scheme.
                SQL.AppendLine(" select * from  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Scheme_Map " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Customer_Id=@I_Cust_ID  ");
                SQL.AppendLine(" and Scheme_Code=@Scheme_Code  ");
                p_Params[0] = oConn.GetINParameter("@I_Cust_ID", I_Cust_ID, DbType.String);
                // Only the scheme code is trimmed, not the customer id. A null Scheme_Code throws
                // NullReferenceException here, which the catch block logs and wraps.
                p_Params[1] = oConn.GetINParameter("@Scheme_Code", Scheme_Code.Trim(), DbType.String);
                return (oConn.GetDataTable(SQL.ToString(), p_Params));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Customer_Scheme_Map_Status' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        public bool DB_Update_Yield_Status(string I_strNoteMasterID, string I_strUpdateFlag)
        {

            SQL = new System.Text.StringBuilder();
            IDbDataParameter[] p_Params = new IDbDataParameter[2];
            string strResultCode = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Sets Yield_Calc to 'N' on every NOTE_MTM_Price row of the given note master id;
                // the accessor's boolean result is returned as is.
                SQL.AppendLine(" Update  " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MTM_Price " + DB_Com_Methods.WRLC() + "set Yield_Calc='N'");
                SQL.AppendLine(" Where NMP_Note_Master_ID=@I_strNoteMasterID ");
                p_Params[0] = oConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                return (oConn.ExecuteSQL(SQL.ToString(), p_Params));


            }
            catch (Exception ex)
            {
                //Log error
                oLogger.LogErrorMessage("Error in function 'DB_Update_Yield_Status' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                p_Params = null;
            }

        }

        #region NDLBAL initializing
        //**********************************************************
        //Purpose		: To initialze the logger component
        //**********************************************************
        internal Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger oLogger = null;
            try
            {
                // All settings come from the LOG section. Only the directory part of
                // ServiceLogPath is used, e.g. "Logs\bonds.log" gives "Logs".
                oLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // The comparison is case-sensitive, so only "YES" or "Y" turns on size control;
                // "yes" leaves it off.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric value such as "1MB", which sends
                    // control to the catch block and builds the fallback logger.
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception ex)
            {
                // The fallback logger uses the fixed level "DEBUG" and the format "INTERNAL". The
                // same path is read again, so an exception from that read propagates to the
                // caller.
                oLogger = new Logger(LoginID, SystemName, "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse is used here so that a bad size value such as "1MB" falls back to
                    // 1024 KB instead of throwing a second time.
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }

        #endregion



        public string DB_Insert_Bond_Data_Use_StorPrc(string ProductSaveMode, string Note_master_Id, string StrXML, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData, string loginID)
        {


            SQL = new System.Text.StringBuilder();
            System.Text.StringBuilder bondMakerChecker = new System.Text.StringBuilder();
            System.Text.StringBuilder noteMaster = new System.Text.StringBuilder();
            IDbDataParameter[] p_Params = new IDbDataParameter[7];
            IDbDataParameter[] storprm = new IDbDataParameter[3];
            IDbDataParameter[] storprm_asset = new IDbDataParameter[1];
            IDbDataParameter[] makerCheckerUpdate = new IDbDataParameter[2];
            IDbDataParameter[] noteMasterUpdate = new IDbDataParameter[2];
            string strResultCode = string.Empty;
            string errorMessage = "";
            bool templateSave = false;
            long templateSrno = 0;
            
            try
            {
                // Replaces the shared oLogger field with a new "Bonds" logger, which the catch
                // block below and later calls then use.
                oLogger = InitializeLogger("Bonds");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // An empty id marks a new bond. It becomes "0" so that the Convert.ToInt32 seed
                // for the output parameter and the new-bond check after the save both work.
                if (Note_master_Id == "")
                {
                    Note_master_Id = "0";
                }

                // The mode match is case-sensitive. Any value other than "INSERT" or "UPDATE"
                // leaves templateSave false and returns "" below. On insert, templateSrno is
                // filled by ref and later passed as @Template_Sr_No.
                if (ProductSaveMode == "INSERT")
                {
                    templateSave = DB_Insert_To_TemplateTable(oConn, Note_master_Id, objTemplateData, ref templateSrno);
                }
                else if (ProductSaveMode == "UPDATE")
                {

                    // An audit entry with flag "O" is written before the template update; a
                    // matching "N" entry is written only after the save procedure succeeds.
                    storprm[0] = oConn.GetINParameter("@NoteMasterID", Note_master_Id, DbType.String);
                    storprm[1] = oConn.GetINParameter("@LoginID", loginID, DbType.String);
                    storprm[2] = oConn.GetINParameter("@OldNewValue", "O", DbType.String);
                    oConn.ExecuteStoredProc("USP_BondMaintenance_AuditTrail", storprm);

                    templateSave = DB_Update_To_TemplateTable(oConn, Note_master_Id, objTemplateData);

                    if (templateSave)
                    {
                        SQL = new System.Text.StringBuilder();
                        IDbDataParameter[] p_Params1 = new IDbDataParameter[2];
                        string strResultCode1 = string.Empty;

                        // The ISIN is looked up in Assetdef of the definition database; an empty
                        // result means it is not defined there yet.
                        SQL.AppendLine(" select Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef " + DB_Com_Methods.WNLC() + " where Code = @ISIN");
                        p_Params1[0] = oConn.GetINParameter("@ISIN", objTemplateData.ISINCode, DbType.String);
                        strResultCode1 = oConn.ExecuteScalar(SQL.ToString(), p_Params1, "").ToString();
                        // Only primary-market bonds missing from Assetdef get an asset definition
                        // built from the same order XML. A failed insert stops the save before the
                        // main procedure runs.
                        if (strResultCode1 == "" && objTemplateData.Primary_Market_YN.ToString() == "Y")
                        {
                            // A fresh accessor replaces oConn, and every later call in this method
                            // uses it.
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            storprm_asset[0] = oConn.GetINParameter("@xmlNote_Order_Details", StrXML.ToString(), DbType.String);
                            if (oConn.ExecuteStoredProc("USP_Insert_Asset_def_primary", storprm_asset) == false)
                            {
                                return "";
                            }
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                if (!templateSave)
                {
                    return "";
                }

                // On the UPDATE path templateSrno is still 0, so "0" is sent as @Template_Sr_No.
                p_Params[0] = oConn.GetINParameter("@Product_Save_Mode", ProductSaveMode, DbType.String);
                p_Params[1] = oConn.GetINParameter("@xmlNote_Order_Details", StrXML.ToString(), DbType.String);
                p_Params[2] = oConn.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                p_Params[3] = oConn.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                p_Params[4] = oConn.GetINParameter("@Template_Sr_No", templateSrno.ToString(), DbType.String);

                // The output parameter is seeded with the current id, which is 0 for a new bond.
                // Convert.ToInt32 throws for an id beyond the int range, which ends in the catch
                // block and returns "".
                p_Params[5] = oConn.GetOUTParameter("@Note_Master_ID", Convert.ToInt32(Note_master_Id), DbType.Int64);
                p_Params[6] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                if (oConn.ExecuteStoredProc("USP_Bond_MultiProduct_Save", p_Params))
                {
                    // Only a new bond reads back the generated id; an update keeps the id the
                    // caller passed in.
                    if (Note_master_Id == "0")
                    {
                        if (p_Params[5].Value != null)
                        { Note_master_Id = Convert.ToInt64(p_Params[5].Value).ToString(); }
                        else
                        {
                            Note_master_Id = "";
                            return "";
                        }
                    }

                    // The procedure can report a failure through @O_errOut even when the call
                    // itself returns true. A non-empty message is logged with the id and the XML,
                    // and the save reports "".
                    errorMessage = Convert.ToString(p_Params[6].Value);
                    if (errorMessage != "")
                    {
                        oLogger.LogErrorMessage("Error in storedproc 'USP_Bond_MultiProduct_Save' " + Note_master_Id + StrXML + errorMessage);
                        return "";
                    }
                }
                else
                {
                    return "";
                }
                if (Note_master_Id != "")
                {
                    if (ProductSaveMode.ToUpper() == "INSERT")
                    {

                        storprm[0] = oConn.GetINParameter("@NoteMasterID", Note_master_Id, DbType.String);
                        storprm[1] = oConn.GetINParameter("@LoginID", loginID, DbType.String);
                        storprm[2] = oConn.GetINParameter("@OldNewValue", "I", DbType.String);
                        oConn.ExecuteStoredProc("USP_BondMaintenance_AuditTrail", storprm);



                    }
                    else if (ProductSaveMode == "UPDATE")
                    {
                        storprm[0] = oConn.GetINParameter("@NoteMasterID", Note_master_Id, DbType.String);
                        storprm[1] = oConn.GetINParameter("@LoginID", loginID, DbType.String);
                        storprm[2] = oConn.GetINParameter("@OldNewValue", "N", DbType.String);
                        oConn.ExecuteStoredProc("USP_BondMaintenance_AuditTrail", storprm);
                    }
                    

                    // int.Parse throws on a non-numeric EntityID, which ends in the catch block
                    // and returns "". A config value containing "Y" anywhere turns on the approval
                    // updates.
                    if(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBondMaintenance_MakerChecker", int.Parse(objTemplateData.EntityID), "").Contains("Y")
)
                    {
                        bondMakerChecker.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".. BondMaintenanceMakerChecker with (rowlock) set ApprovedYN = 'Y'  ");
                        bondMakerChecker.AppendLine(" where Note_master_id  = @NoteMasterID ");
                        makerCheckerUpdate[0] = oConn.GetINParameter("@NoteMasterID", Note_master_Id, DbType.String);
                        // The Note_master approval update runs only if the
                        // BondMaintenanceMakerChecker update succeeds, and a false result from
                        // either one makes the method return "".
                        if (oConn.ExecuteSQL(bondMakerChecker.ToString(), makerCheckerUpdate))
                        {
                            noteMaster.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".. Note_master with (rowlock) set ApproveYN = 'Y'  ");
                            noteMaster.AppendLine(" where Note_master_id  = @NoteMasterID ");
                            noteMasterUpdate[0] = oConn.GetINParameter("@NoteMasterID", Note_master_Id, DbType.String);
                            if (oConn.ExecuteSQL(noteMaster.ToString(), noteMasterUpdate))
                            {
                                return Note_master_Id;
                            }
                            else
                                return "";
                        }
                        else
                            return "";
                    }



                    // When maker-checker approval is not configured, the saved id is returned
                    // without any approval update.
                    return Note_master_Id;
                }
                else
                {

                    return "";

                }
            }
            catch (Exception ex)
            {
                //Log error
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Bond_Data_Use_StorPrc' " + Note_master_Id + StrXML + ex.ToString() + errorMessage);
                // Unlike the other methods, this one does not rethrow, so callers see "" both for
                // a failed step and for an exception; the log holds the full exception text.
                return "";
            }
            finally
            {
                // Only the shared connection, SQL builder and parameter array are cleared; the
                // oLogger set at the start stays on the instance.
                oConn = null;
                SQL = null;
                p_Params = null;
            }



        }
    }
}
