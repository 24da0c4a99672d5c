/*
 * Exposes schedule-import operations as a WCF-style service. Most methods pass their arguments to
 * a database provider object and turn the DataTable it returns into an array of data contracts.
 * Any failure becomes a FaultException that carries only the innermost exception's message. Lookup
 * methods return null, not an empty array, when the table is null or has no rows.
 * GenerateFilesFromByte saves uploaded Excel bytes and reads Sheet1 into rule records, and
 * Get_ImportFilePath pulls a file over FTP and records its local path. One logger field is built
 * by the constructor and replaced by Get_ImportFilePath, so later calls on the same instance log
 * through the logger that was set last.
 */
using System;
using System.IO;
using System.Linq;
using PelroRio.Services.Common;
using System.ServiceModel;
using System.Data.OleDb;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Web;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.INTMap;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.Services.INTMAP;
using PelroRio.DataContracts.INTMap;

namespace PelroRio.Services.ScheduleImport
{
    /// <summary>
    /// Most interface members are implemented explicitly, so they can only be called through an
    /// IScheduleImport reference; the public methods further down can also be called on the class
    /// directly.
    /// </summary>
    public class ScheduleImport : IScheduleImport
    {
        /// <summary>
        /// Database access object created once per service instance; every data method below goes
        /// through it.
        /// </summary>
        PelroRio.Services.ScheduleImport.DB_Provider.ScheduleImport oDBScheduleImport;
        /// <summary>
        /// Public and mutable: the constructor sets it, and Get_ImportFilePath overwrites it with a
        /// logger for that call's login and log path, which later calls on this instance keep
        /// using.
        /// </summary>
        public Logger oLogger;
        /// <summary>
        /// Filled by Get_ImportFilePath from the INTMAP template lookup; within that method it is
        /// only checked for null.
        /// </summary>
        public PelroRioCommunicationTemplateDetailDTO oINTMAPSetting;

        public ScheduleImport()
        {
            // The field is still null when this runs, so InitializeLogger always builds a new
            // logger here, labelled with the login "SYSTEM".
            oLogger = InitializeLogger("SYSTEM");
            oDBScheduleImport = new DB_Provider.ScheduleImport();
        }

       
        
        /// <summary>
        /// Product search; callers must handle a null result both when the provider returns no
        /// table and when the table has zero rows.
        /// </summary>
        DataContract.Product_Details[] IScheduleImport.Get_Product(string I_txtSearch)
        {
            System.Data.DataTable dt_temp = null;
            try
            {

                dt_temp = oDBScheduleImport.DB_GetProducts( I_txtSearch);
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        // The DataTable ToList extension turns each row into one Product_Details,
                        // and the list is copied into an array for the service contract.
                        return dt_temp.ToList<DataContract.Product_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {

                // GetBaseException walks InnerException to the deepest cause, so the client sees
                // only that message, not the outer wrapper's message or stack trace.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }




       
    

        /// <summary>
        /// Passes the scheme name, entity, login and server date straight through; all are strings,
        /// so any parsing or validation happens in the provider.
        /// </summary>
        DataContract.ProductForAllScheme_Details[] IScheduleImport.Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin,string I_strServerDate)
        {
            System.Data.DataTable dt_temp = null;
            try
            {

                dt_temp = oDBScheduleImport.DB_Get_Product_Details_ForAllScheme(strSchemeName, strEntityId, I_strLogin, I_strServerDate);
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.ProductForAllScheme_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Takes no arguments and returns the event list, or null when there are none.
        /// </summary>
        DataContract.TEM_Details[] IScheduleImport.Get_Events()
        {
            System.Data.DataTable dt_temp = null;
            try
            {
                dt_temp = oDBScheduleImport.DB_Get_Events();
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.TEM_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the frequency list, or null when the provider returns nothing or an empty table.
        /// </summary>
        DataContract.Frequency_Details[] IScheduleImport.Get_Frequency()
        {
            System.Data.DataTable dt_temp = null;
            try
            {
                dt_temp = oDBScheduleImport.DB_Get_Frequency();
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.Frequency_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the provider's bool unchanged; only an exception becomes a FaultException, so a
        /// false result reaches the caller as a normal return.
        /// </summary>
        bool IScheduleImport.Insert_Rule_Master_Data(DataContract.RuleMasterData_Req oRuleMasterData_Req)
        {
            try
            {
                return oDBScheduleImport.DB_Insert_Rule_Master_Data(oRuleMasterData_Req);
                
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Schedule rows are inserted against the given note master ID; the array is passed through
        /// without being checked for null or empty here.
        /// </summary>
        bool IScheduleImport.Insert_Rule_Schedule_Data(DataContract.RuleScheduleData_Req[] oRuleScheduleData_Req, string strNote_Master_ID)
        {
            try
            {
                return oDBScheduleImport.DB_Insert_Rule_Schedule_Data(oRuleScheduleData_Req, strNote_Master_ID);
                
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Looks up rule headers by product, event and ISIN, following the same null-for-no-rows
        /// convention as the other lookups.
        /// </summary>
        DataContract.RuleHeader_Details[] IScheduleImport.Get_Rule_Header_Details(string I_strProduct, string I_strEvent, string I_strISIN)
        {
            System.Data.DataTable dt_temp = null;
            try
            {

                dt_temp = oDBScheduleImport.DB_Get_Rule_Header_Details(I_strProduct, I_strEvent, I_strISIN);
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.RuleHeader_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Rule_Details for one rule master ID; Get_Rule_DetailsBulk returns the same contract from
        /// a different provider query.
        /// </summary>
        DataContract.Rule_Details[] IScheduleImport.Get_Rule_Details(string I_strRMID)
        {
            System.Data.DataTable dt_temp = null;
            try
            {

                dt_temp = oDBScheduleImport.DB_Get_Rule_Details(I_strRMID);
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.Rule_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Unlike most lookups, this one logs start and end through the shared logger and writes
        /// the full exception text to the error log before converting it.
        /// </summary>
        DataContract.Rule_Details[] IScheduleImport.Get_Rule_DetailsBulk(string I_strRMID)
        {
            System.Data.DataTable dt_temp = null;
            try
            {
                oLogger.LogDebugMessage("start Calling of 'Get_Rule_DetailsBulk' FUNCTION");
                dt_temp = oDBScheduleImport.DB_Get_Rule_DetailsBulk(I_strRMID);
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.Rule_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error Occured"+ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs in finally, so the end marker is logged on every path: success, the null
                // result and the fault.
                oLogger.LogDebugMessage("End Calling of 'Get_Rule_DetailsBulk' FUNCTION");
            }
        }

        /// <summary>
        /// Every value, including dates, rates and the frequency, arrives as a string and is
        /// forwarded unchanged in this order; the provider's parameter order must match.
        /// </summary>
        bool IScheduleImport.Update_Schedule_Import_Details(string strRS_ID, string strscheduledate, string I_strUser, string strdependentdate, string strActiveYN, string strRemark, string strCallPrice, string strStartDate, string strEndDate, string strCouponRate, string Frequency)
        {
            try
            {
                return oDBScheduleImport.DB_Update_Schedule_Import_Details(strRS_ID, strscheduledate, I_strUser, strdependentdate, strActiveYN, strRemark, strCallPrice, strStartDate, strEndDate, strCouponRate, Frequency);
            
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Deletes a single schedule row by ID and passes the provider's success flag back.
        /// </summary>
        bool IScheduleImport.Delete_ScheduleData(string ID)
        {
            try
            {
                return oDBScheduleImport.DB_Delete_ScheduleData(ID);
                
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Named with a DB_ prefix but exposed through the service interface; returns the
        /// provider's rule master ID string for an ISIN.
        /// </summary>
        string IScheduleImport.DB_Get_RM_ID(string ISIN)
        {
            try
            {
                return oDBScheduleImport.DB_Get_RM_ID(ISIN);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Inserts one schedule row for the rule master given in the last argument; dates and flags
        /// stay strings all the way to the provider.
        /// </summary>
        bool IScheduleImport.Insert_ScheduleData(string str_ScheduleDate, string str_DependantDate, string str_Remark, 
            string str_Exclude, string str_AccrualStartDate, string str_AccrualEndDate, string str_ActiveYN, string str_RS_RM_ID)
        {
            try
            {
                return oDBScheduleImport.DB_Insert_ScheduleData(str_ScheduleDate, str_DependantDate, str_Remark,
               str_Exclude, str_AccrualStartDate, str_AccrualEndDate,  str_ActiveYN, str_RS_RM_ID);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns matching rule master IDs for a note master and event, so a non-null array means
        /// a duplicate exists and null means none was found.
        /// </summary>
        DataContract.RMID_Details[] IScheduleImport.Check_Duplicate_Rule_Master_Data(string strNoreMasterID, string strEventName)
        {
            System.Data.DataTable dt_temp = null;
            try
            {

                dt_temp = oDBScheduleImport.DB_Check_Duplicate_Rule_Master_Data(strNoreMasterID, strEventName);
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.RMID_Details>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Saves an array of rule details for a user and returns the provider's bool; compare
        /// SaveBulkScheduleData, which also takes an event and returns a string.
        /// </summary>
        bool IScheduleImport.SaveBulkSchedule(string StrUser, DataContract.Rule_Details[] oRule_Details)
        {
            try
            {
                return oDBScheduleImport.DB_SaveBulkSchedule(StrUser, oRule_Details);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns whatever string the provider produces for the bulk save and brackets the call
        /// with start and end debug entries.
        /// </summary>
        string IScheduleImport.SaveBulkScheduleData(string StrUser,string str_Event, DataContract.Rule_Details[] oRule_Details)
        {
            try
            {
                oLogger.LogDebugMessage("start Calling of 'SaveBulkScheduleData' FUNCTION");
                return oDBScheduleImport.DB_SaveBulkScheduleData(StrUser,str_Event, oRule_Details);

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error Occured" + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("end Calling of 'SaveBulkScheduleData' FUNCTION");
            }
        }
        /// <summary>
        /// Deletes every schedule for the note master, event and rule master ID combination in one
        /// provider call.
        /// </summary>
        bool IScheduleImport.Delete_ScheduleData_All(string strNoreMasterID, string strEventName,string RMID)
        {
            try
            {
                return oDBScheduleImport.DB_Delete_ScheduleData_All(strNoreMasterID, strEventName, RMID);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns note master rows for one ID, or null when none exist.
        /// </summary>
        DataContract.NoteMaster_Details[] IScheduleImport.Get_Note_Master_Data(string I_strNoteMasterID)
        {
                System.Data.DataTable dt_temp = null;
                try
                {

                    dt_temp = oDBScheduleImport.DB_Get_Note_Master_Data(I_strNoteMasterID);
                    if (dt_temp != null)
                    {
                        if (dt_temp.Rows.Count > 0)
                        {
                            return dt_temp.ToList<DataContract.NoteMaster_Details>().ToArray();
                        }
                        return null;
                    }
                    else
                    {
                        return null;
                    }


                }
                catch (Exception ex)
                {

                    throw new FaultException(ex.GetBaseException().Message);
                }
        }
        /// <summary>
        /// Updates a rule master and its details in one call; the argument order is forwarded
        /// exactly, ending with the active flag.
        /// </summary>
        bool IScheduleImport.DB_Update_Rule_Master_And_Details_Data(string I_strDescription, string I_strUser, string I_RM_ID
        , string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays,string RM_Active_YN)
        {
            try
            {
                return oDBScheduleImport.DB_Update_Rule_Master_And_Details_Data(I_strDescription, I_strUser,  I_RM_ID,
            I_strEvent,I_strFrequency, I_startDate,I_EndDate, I_OffDays, RM_Active_YN);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
        }
       
        /// <summary>
        /// Like Update_Schedule_Import_Details but without call price, coupon rate or frequency; it
        /// passes period start and end dates instead.
        /// </summary>
        bool IScheduleImport.DB_Update_Schedule_Details(string strRS_ID, string strscheduledate ,string I_strUser,  string strdependentdate,string RS_ActiveYN, 
            string strRemarks, string strPeriodStartdate, string strPeriodEnddate)
        {
            try
            {
                return oDBScheduleImport.DB_Update_Schedule_Details(strRS_ID, strscheduledate, I_strUser,
            strdependentdate, RS_ActiveYN, strRemarks, strPeriodStartdate, strPeriodEnddate);
            
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
        }

        /// <summary>
        /// Replaces the schedule rows for a rule master that has been updated, passing its active
        /// flag along with the new rows.
        /// </summary>
        bool IScheduleImport.DB_Update_Rule_Schedule_DataforUpdatedRuleMaster(string I_RM_ID, string RM_Active_YN, DataContract.RuleScheduleData_Req[] oRuleScheduleData_Req)
        {
            try
            {
                return oDBScheduleImport.DB_Update_Rule_Schedule_DataforUpdatedRuleMaster(I_RM_ID, RM_Active_YN, oRuleScheduleData_Req);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
        }
        /// <summary>
        /// Returns bond interest-rate rows for a note master as Interest_Rate_DTO, with null when
        /// there are no rows.
        /// </summary>
        DataContract.Interest_Rate_DTO[] IScheduleImport.DB_Get_BondDetails(string I_strNoteMasterID)
        {
            System.Data.DataTable dt_temp = null;
            try
            {

                dt_temp = oDBScheduleImport.DB_Get_BondDetails(I_strNoteMasterID);
                if (dt_temp != null)
                {
                    if (dt_temp.Rows.Count > 0)
                    {
                        return dt_temp.ToList<DataContract.Interest_Rate_DTO>().ToArray();
                    }
                    return null;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the redemption currency string for a note master exactly as the provider gives
        /// it.
        /// </summary>
        public string GetRedem_Ccy(string I_strNoteMasterID)
        {
            try
            {
                return oDBScheduleImport.DB_GetRedem_Ccy(I_strNoteMasterID);

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Removes the product's schedules for one note master ID; failures become FaultExceptions
        /// like the interface members.
        /// </summary>
        public bool Delete_Product_Schedule(string I_strNoteMasterID)
        {
            try
            {
                return oDBScheduleImport.DB_Delete_Product_Schedule(I_strNoteMasterID);
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Fetches the provider's TSM ID string for a note master.
        /// </summary>
        public string Get_TSM_ID(string I_strNoteMasterID)
        {
            try
            {
                return oDBScheduleImport.DB_Get_TSM_ID(I_strNoteMasterID);
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Saves the uploaded workbook to disk under the given name plus .xlsx, reads Sheet1
        /// through OLE DB and returns one Rule_Details per spreadsheet row.
        /// </summary>
        public DataContract.Rule_Details[] GenerateFilesFromByte(byte[] FileData, long ientity, string name)
        {
            try
            {
                string TempTarget2 = string.Empty;
                string sConnection = string.Empty;
                DataTable p_DT = new DataTable();
                string FieldwwwLocationTwo = "";

                // The temp folder is configured per entity; an empty setting falls back to
                // C:\temp.
                TempTarget2 = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity);
                if (TempTarget2 == string.Empty)
                {
                    TempTarget2 = "C:\\temp";
                }

                // The base folder is normalised to end in exactly one separator, so a name that
                // resolves to a sibling such as C:\temp2 is not taken for a file inside C:\temp.
                string strBaseFolder = Path.GetFullPath(TempTarget2).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string strFilePath = Path.GetFullPath(TempTarget2 + "\\" + name + ".xlsx");
                // GetFullPath resolves ".." segments before this check. With the folder C:\temp
                // and the name "..\x", the path becomes C:\x.xlsx, which does not start with
                // C:\temp\ and is rejected.
                if (!strFilePath.StartsWith(strBaseFolder, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Error : Invalid file name");
                }

                // WriteAllBytes overwrites an existing file with the same name, so two uploads
                // with the same name replace each other.
                System.IO.File.WriteAllBytes(strFilePath, FileData);

                // The OLE DB provider name comes from the INI file; an empty value stops the
                // import before any connection is tried.
                FieldwwwLocationTwo = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion");
                if (FieldwwwLocationTwo == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }

                sConnection = "Provider=" + FieldwwwLocationTwo + ";Data Source=\"" + strFilePath + "\";Extended Properties=Excel 8.0;";

                // The query reads the whole sheet named Sheet1, so a workbook whose first sheet
                // has another name makes Fill throw.
                OleDbDataAdapter oAdp = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", sConnection);
                oAdp.TableMappings.Add("Table", "ExcelTest");

                oAdp.Fill(p_DT);

                // The DataColumnCollection string indexer returns null for a missing column, so
                // each rename, including the same-name ones for Status, Remark, Exclude and
                // Frequency, needs that exact header or a NullReferenceException follows.
                p_DT.Columns["ExDiv Date"].ColumnName = "ExDiv_Date";
                p_DT.Columns["Payment Date"].ColumnName = "Payment_Date";
                p_DT.Columns["Status"].ColumnName = "Status";
                p_DT.Columns["Remark"].ColumnName = "Remark";
                p_DT.Columns["Exclude"].ColumnName = "Exclude";
                p_DT.Columns["Start Date"].ColumnName = "Start_Date";
                p_DT.Columns["End Date"].ColumnName = "End_Date";
                p_DT.Columns["Active YN"].ColumnName = "Active_YN";
                p_DT.Columns["Call Price"].ColumnName = "Call_Price";
                p_DT.Columns["Coupon Rate"].ColumnName = "Coupon_Rate";
                p_DT.Columns["Frequency"].ColumnName = "Frequency";
                p_DT.Columns["Coupon Type"].ColumnName = "Coupon_Type";

              
                // Conversion happens only after the headers are renamed to underscore forms such
                // as Payment_Date and Coupon_Type.
                return p_DT.ToList<DataContract.Rule_Details>().ToArray();
                }
            catch (Exception ex)
            {
                // Errors from this method are rethrown as they are, not wrapped in a
                // FaultException like the database methods.
                throw ex;
            }
        }



        

        /// <summary>
        /// Downloads the template's file from FTP to its local folder and, on success, stores the
        /// local path in the passed object, which is then returned. It returns null after any
        /// logged exception.
        /// </summary>
        public DataContract.DC_Global_Var Get_ImportFilePath(DataContract.DC_Global_Var Obj_Global,  string ProductName, string TemplateName, int strEntityID, string EventName, string LoginID, string strLogPath)
        {
            string strDecryptedPassword;


            // These objects are created before the try block, so an exception from the
            // template-details constructor is not logged or turned into null here.
            PelroRio_FTPFunction objIntmap = new PelroRio_FTPFunction();

            FinIQFTPTemplateDetails objIntmapTemplateDetail = new FinIQFTPTemplateDetails(TemplateName, strEntityID, ProductName,EventName);


            Core_Const.ProcessStatus ftpStatus;

            try
            {
                // Replaces the instance logger with one named for this login and the caller's log
                // path; later methods on this instance keep logging through it.
                oLogger = new Logger(LoginID, "SCDIMP_Schedule_Import", "", strLogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));

                oLogger.LogDebugMessage("End of function InitializeLogger() from Get_ImportFilePath() ");

                oLogger.LogDebugMessage("Start of function for Reading of Intmap Setting");
                oLogger.LogDebugMessage("Template Name : " + TemplateName);
                oLogger.LogDebugMessage("Event Name : " + EventName);
                oLogger.LogDebugMessage("Product Name : " + ProductName);
                oLogger.LogDebugMessage("Entity ID : " + strEntityID);
                // The setting is fetched only to confirm that a template exists; the FTP details
                // used below come from objIntmapTemplateDetail.
                oINTMAPSetting = GetINTMAPSetting(TemplateName, EventName, ProductName, strEntityID);
                oLogger.LogDebugMessage("End of function for Reading of Intmap Setting");
                if (oINTMAPSetting == null)
                {
                    throw new Exception("No Intmap Setting Defined");
                }
                
                #region Decryption of Password
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Initialising Cryptography object.");
                // The decryptor is built from the template's FTP user name and stored password.
                PELRORIO_ED_PROCESSOR crpytObj = new PELRORIO_ED_PROCESSOR(
                    PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(objIntmapTemplateDetail.FTPUserName, objIntmapTemplateDetail.FTPUserPassword, PelroRioCyptoContext.Other));
                                                                 
                oLogger.WriteLog(Core_Log.LogType.Info_Log, " End of initialising Cryptography object.");

                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Reading Remote server password.");
                strDecryptedPassword = crpytObj.Get_Decrypted_Val();
                // If decryption yields blank text, the stored password is used as it is, and the
                // fact is logged only when the template enables debug logging.
                if (strDecryptedPassword.Trim().Equals(""))
                {
                    strDecryptedPassword = objIntmapTemplateDetail.FTPUserPassword;
                    if (objIntmapTemplateDetail.EnableDebugLog)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "Remote server password not defined in INTMAP settings.");
                    }
                }
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "End of reading Remote server password.");
                #endregion

                #region Import File From FTP To Local
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Start of reading FTP GetFile() ");
                ftpStatus = objIntmap.GetFile(objIntmapTemplateDetail.LocalFolderName + "\\", objIntmapTemplateDetail.LocalFileName,
                   objIntmapTemplateDetail.FTPTargetFolder + "\\", objIntmapTemplateDetail.FTPTargetFileName,
                   "ftp://" + objIntmapTemplateDetail.FTPServerName, objIntmapTemplateDetail.FTPUserName,
                   strDecryptedPassword, objIntmapTemplateDetail.PortNo + "\\");

                oLogger.WriteLog(Core_Log.LogType.Info_Log, "End of reading FTP GetFile() ");

                // A failed transfer is only logged: the object is still returned with
                // strImportFilePath left as it was, and the same is true for any status other than
                // these two.
                if (ftpStatus == Core_Const.ProcessStatus.PS_Unsuccessful)
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error occurred while reading file from FTP location.");
                }
                else if (ftpStatus == Core_Const.ProcessStatus.PS_Successful)
                {
                    Obj_Global.strImportFilePath = objIntmapTemplateDetail.LocalFolderName + "\\" + objIntmapTemplateDetail.LocalFileName;
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "File read process from FTP is successful.");
                }
                #endregion

                return Obj_Global;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error Occured" + ex.ToString());
                // Any error after the logger is created is logged here and reported to the caller
                // as null, never as an exception.
                return null;
            }
            finally
            {
                // Runs on every path, so the method-end marker is written whether a result or null
                // is returned.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Asks the INTMAP service for the communication template matching template, entity,
        /// product and event codes.
        /// </summary>
        internal PelroRioCommunicationTemplateDetailDTO GetINTMAPSetting(string TemplateCode,
           string EventCode, string ProductCode, Int64 EntityId)
        {
            try
            {

                FinIQINTMAPService FinIQINTMAPObj = new FinIQINTMAPService();
                // Convert.ToInt32 throws OverflowException for an entity ID outside the Int32
                // range, and the rethrow below passes that to the caller.
                return FinIQINTMAPObj.GetTemplateInfo(TemplateCode, Convert.ToInt32(EntityId), ProductCode, EventCode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reuses an existing logger; otherwise it builds one from the LOG section of the INI file,
        /// using the directory of ServiceLogPath as the log folder.
        /// </summary>
        private Logger InitializeLogger(string LoginId = "AUTO" )
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(LoginId, "Schedule_Import", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));

                    // The comparison is case-sensitive, so only exactly "YES" or "Y" turns on size
                    // control; a missing key defaults to "NO".
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                        ||
                        PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The size cap is in kilobytes and defaults to 1024 when the key is
                        // missing; a non-numeric value throws and sends control to the fallback
                        // below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;

                }
                catch (Exception)
                {
                    // Fallback logger used after any setup error: empty login, DEBUG level and
                    // INTERNAL format, written to the same folder.
                    oLogger = new Logger("", "Schedule_Import", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }




        /// <summary>
        /// Updates the outstanding amount for INR bonds under one rule master ID and returns the
        /// provider's flag.
        /// </summary>
        public bool UpdateAmtOutstanding_INRBonds(string RM_ID)
        {

            try
            {
                return oDBScheduleImport.DB_UpdateAmtOutstanding_INRBonds(RM_ID);
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }

}
