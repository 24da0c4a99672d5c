/*
 * Provides the email notification service's database reads and writes. It looks up email settings
 * by setting and alert name, recipient groups and the addresses mapped to them, template tag
 * values and formats, attachment bytes and file names, and send-status flags and attempt counters.
 * Each method creates the oDBAccess accessor through PELRORIO_DB_FACTORY when the field is null.
 * It then runs either an inline query built from SqlText-quoted literals or a stored procedure
 * with bound parameters, logs through Logit, and returns a DataTable, a DataSet, a scalar string
 * or a success flag. The accessor field is shared across calls: many read helpers set it back to
 * null in finally, while the transactional and status methods leave it set, so a following call
 * reuses that same instance. Readers mostly log and rethrow, while the status writers, monitor
 * insert and token methods log and return false.
 */
using System;
using System.Linq;
using System.Text;


using System.Net.Mail;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using System.IO;
using PelroRio.SVCLib.Core.Util;
using PelroRio.DataContracts.SendEmailSettings;
using System.Data.SqlTypes;

namespace PelroRio.Services.SendEmailSettings
{
    /// <summary>
    /// Holds one Logger and one lazily created database accessor for the email queries below. Most
    /// methods read and write the same oDBAccess field, so an instance serves calls made one after
    /// another, and the order of calls decides whether an accessor is reused or fetched fresh.
    /// </summary>
    internal class SendEmailSettingBond_DB
    {
        /// <summary>
        /// Shared accessor, created on demand against the common database, or against DocGen when
        /// GetAttachmentFileByte finds it null. Methods that clear it in finally make the next call
        /// fetch a new one. Methods that leave it set, such as InsertIntoMonitor,
        /// ChkEventForImageBody and the status-flag updates, hand the same instance to whatever
        /// runs next.
        /// </summary>
        IFINIQDBAccess oDBAccess;
        /// <summary>
        /// Set once by the constructor, either to the logger the caller passes in or to one built
        /// from the INI LOG section; every START, END, trace and error line goes through it.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger Logit;
        public DataTable tag_info = new DataTable("tag_info");
       
        private string _FilePath = string.Empty;
        private string logFilePath = string.Empty;
        private string systemTempPAth = string.Empty;

        /// <summary>
        /// With no logger supplied, builds one for LoginId from the INI LOG section: the folder
        /// part of ServiceLogPath, LogLevel and WriteLogFileFormat. If any of those reads or the
        /// Logger constructor throws, a second Logger is built with an empty login id, DEBUG level
        /// and INTERNAL format. That second attempt reads ServiceLogPath again, so a failure there
        /// leaves the constructor with the exception.
        /// </summary>
        public SendEmailSettingBond_DB(Logger _Logit, string LoginId)
        {
            if (_Logit == null)
            {
                try
                {
                    // Path.GetDirectoryName drops the file part, so a ServiceLogPath of
                    // Logs\svc.log gives the folder Logs as the log location.
                    Logit = new Logger(LoginId, "PelroRioEmail", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false, 
                       PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                }
                catch (Exception)
                {
                    Logit = new Logger("", "PelroRioEmail", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false, "DEBUG", "INTERNAL");
                }
            }
            else
            {
                // A supplied logger is used as is, so the caller's login id, level and format
                // apply to every line this class writes.
                Logit = _Logit;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL '...' literal. For
        /// example, O'Neil becomes O''Neil and appears in the query as 'O''Neil'. A null stays
        /// null, and C# string concatenation then writes nothing between the quotes. Only quotes
        /// are changed; the value is not trimmed or shortened.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Get data related to email setting 
        /// </summary>
        /// <param name="_Deal_No"></param>
        /// <param name="_EmailSetting"></param>
        /// <param name="_FilePath"></param>
        /// <returns></returns>
        /// 
        #region "Email setting"
        internal DataTable GetEmailSettings(string _Deal_No, string _EmailSetting, string _FilePath)
        {
            // Returns every column of the PelroRio_EmailSettings rows whose SettingName equals
            // _EmailSetting. The filter is on SettingName alone, so all alert rows under that
            // setting come back together. NOLOCK lets the read see uncommitted rows and skip
            // waiting on locks. Errors are logged with the full exception and rethrown.
            StringBuilder dbQuery=null;
            DataTable dtEmailSetting = null;
            try
            {
                Logit.LogInformationMessage("START GetEmailSettings function");
                dtEmailSetting = new DataTable("ReadEmailSettings");

                // Lazy creation: an accessor left set by an earlier method is reused here, and
                // only a null field triggers a factory call.
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery  = new StringBuilder();
                
                // The database name comes from PELRORIO_DBN, and the double dot leaves the schema
                // out so SQL Server resolves the table in the default schema of that database.
                dbQuery.Append("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_EmailSettings with (NOLOCK) where SettingName='" + SqlText(_EmailSetting) + "'");
                return dtEmailSetting = oDBAccess.GetDataTable(dbQuery.ToString());
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailSettings " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailSettings function");
                // Clearing the field here makes the next method in this class ask the factory for
                // a new accessor instead of reusing this one.
                oDBAccess = null;
                dbQuery  = null;
                if (dtEmailSetting != null)
                    dtEmailSetting.Dispose();
            }
        }

        internal DataTable GetEmailSettingsForEmailAlertName(string _Deal_No, string _EmailSetting, string _EmailAlertName,string _DealType,Int64 entity_id, string Email_Show_Limited_Log)
        {
            DataTable dtEmailSetting = null;
            IDbDataParameter[] parm = null;
            try
            {
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("START GetEmailSettingsForEmailAlertName");
                }

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // SqlParameter built from an object value lets SqlClient infer the type: the
                // strings go as NVarChar and entity_id, a long, as BigInt.
                parm = new SqlParameter[6];

                // ToString on a string returns the same text, and Trim removes the outer spaces,
                // so " D1 " is sent as D1. A null deal number or setting name throws
                // NullReferenceException here, which the catch logs and rethrows.
                parm[0] = new SqlParameter("@DEAL_NO", _Deal_No.ToString().Trim());
                parm[1] = new SqlParameter("@SettingName", _EmailSetting.ToString().Trim());
                parm[2] = new SqlParameter("@DealType", _DealType);
                parm[3] = new SqlParameter("@EmailalertName", _EmailAlertName);
                parm[4] = new SqlParameter("@Entity_id", entity_id);
                parm[5] = new SqlParameter("@OBJECT_TYPE", _DealType);

                // ToUpper on a null flag throws before the procedure runs. The exception is then
                // logged and rethrown like any database error.
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    // The trace spells the call out as a statement with quoted values that can be
                    // pasted into a query window. It is log text only; the procedure itself is run
                    // with the bound parameters below.
                    Logit.LogInformationMessage("getTagValueFromColumnName : Executing SP USP_GET_Email_Setting_Entitywise_FIC_DEMO with param value USP_GET_Email_Setting_Entitywise_FIC_DEMO @DEAL_NO='" + _Deal_No + "',@SettingName='" + _EmailSetting + "',@DealType='" + _DealType + "',@EmailalertName='" + _EmailAlertName + "',@Entity_id=" + entity_id.ToString() + ",@OBJECT_TYPE='" + _DealType + "'");
                }
                return dtEmailSetting = oDBAccess.GetDataTableFromStProc("USP_GET_Email_Setting_Entitywise_FIC_DEMO", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailSettingsForEmailAlertName " + ex.ToString());
                Logit.LogErrorMessage("getTagValueFromColumnName : Executing SP USP_GET_Email_Setting_Entitywise with param value USP_GET_Email_Setting_Entitywise @DEAL_NO='" + _Deal_No + "',@SettingName='" + _EmailSetting + "',@DealType='" + _DealType + "',@EmailalertName='" + _EmailAlertName + "',@Entity_id=" + entity_id.ToString() + ",@OBJECT_TYPE='" + _DealType + "'");
                throw ex;
            }
            finally
            {
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogInformationMessage("END GetEmailSettingsForEmailAlertName function");
                }
                oDBAccess = null;
                parm = null;
                if (dtEmailSetting != null)
                    dtEmailSetting.Dispose();
            }
        }

        /// <summary>
        /// Maps an entity code to its entity_id in Entity_Master and returns the value as the
        /// string produced by ExecuteStringScalar. The code is trimmed before quoting, so " ENT1 "
        /// is compared as 'ENT1'. The full query text is written at information level before it
        /// runs, which makes the exact lookup visible in the log. A null code throws at Trim, and
        /// that exception is logged and rethrown.
        /// </summary>
        internal string GetEntityIdFromAlertName(string EntityNameFromAlert)
        {
            StringBuilder dbQuery = null;
            try
            {
                Logit.LogInformationMessage("START GetEntityIdFromAlertName");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery = new StringBuilder();

                dbQuery.Append("Select entity_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master with (NOLOCK) where entity_code='" + SqlText(EntityNameFromAlert.Trim()) + "'");

                Logit.LogInformationMessage("GetEntityIdFromAlertName " + dbQuery.ToString());
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEntityIdFromAlertName " + ex.ToString());
               
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEntityIdFromAlertName");
                oDBAccess = null;
                dbQuery = null;

            }
        }

        /// <summary>
        /// Treats the deal number as a Note_Master_Id and returns customer_id from the
        /// note_order_rm row joined to it. The builder is created first in the try so that the
        /// catch can log dbQuery.ToString() even when the failure comes from fetching the accessor.
        /// </summary>
        internal string GetCustomerPAnFromDealNo(string _Deal_No)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetCustomerPAnFromDealNo function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // The join links note_Master and note_order_rm on Note_Master_Id. A note with no
                // order row gives no result at all, and whatever ExecuteStringScalar returns for
                // an empty result reaches the caller.
                dbQuery.Append("select NOR.customer_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM with(NOLOCK)");
                dbQuery.Append(" join " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm NOR with(NOLOCK)");
                dbQuery.Append(" on NM.Note_Master_Id=NOR.Note_Master_ID where NM.Note_Master_Id='" + SqlText(_Deal_No) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCustomerPAnFromDealNo " + ex.ToString());
                Logit.LogErrorMessage("GetCustomerPAnFromDealNo " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCustomerPAnFromDealNo function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Returns the EmailGroupTo text stored on the settings row that matches both the setting
        /// name and the alert name. The value is handed back unchanged; the Email_Group_Mapping
        /// lookups further down turn group names into address rows.
        /// </summary>
        internal string GetEmailGroupToFormEmailAlertName(string _Deal_No, string EmailSettingName, string EmailAlertName)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetEmailGroupToForEmailAlertName function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // Both names are quoted through SqlText, so a setting or alert name containing an
                // apostrophe still forms a valid literal.
                dbQuery.Append("select EmailGroupTo from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_EmailSettings with(NOLOCK) where SettingName='" + SqlText(EmailSettingName) + "' and EmailAlertName='" + SqlText(EmailAlertName) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailGroupToFormEmailAlertName " + ex.ToString());
                Logit.LogErrorMessage("GetEmailGroupToFormEmailAlertName " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailGroupToForEmailAlertName function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Same lookup as the To version but reads EmailGroupCC. The To, CC and BCC methods differ
        /// only in the selected column, so a change to the filter has to be made in all three.
        /// </summary>
        internal string GetEmailGroupCCForEmailAlertName(string _Deal_No, string EmailSettingName, string EmailAlertName)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetEmailGroupCCForEmailAlertName function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dbQuery.Append("select EmailGroupCC from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_EmailSettings with(NOLOCK) where SettingName='" + SqlText(EmailSettingName) + "' and EmailAlertName='" + SqlText(EmailAlertName) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailGroupCCForEmailAlertName " + ex.ToString());
                Logit.LogErrorMessage("GetEmailGroupCCForEmailAlertName " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailGroupCCForEmailAlertName function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// BCC counterpart of the two group lookups above: same table, same two-name filter, column
        /// EmailGroupBCC.
        /// </summary>
        internal string GetEmailGroupBCCForEmailAlertName(string _Deal_No, string EmailSettingName, string EmailAlertName)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetEmailGroupBCCForEmailAlertName function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dbQuery.Append("select EmailGroupBCC from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_EmailSettings with(NOLOCK) where SettingName='" + SqlText(EmailSettingName) + "' and EmailAlertName='" + SqlText(EmailAlertName) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailGroupBCCForEmailAlertName " + ex.ToString());
                Logit.LogErrorMessage("GetEmailGroupBCCForEmailAlertName " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailGroupBCCForEmailAlertName function");
                oDBAccess = null;
                dbQuery = null;
            }
        }


        /// <summary>
        /// Turns a group list into address rows. The whole emailGroup string, for example
        /// GrpA,GrpB, is passed to the common database's ParmsToList function with ',' as its
        /// second argument. Email_Group_Mapping rows whose email_group is among the values it
        /// returns are selected. Only the Emails column comes back, so rows cannot be tied to their
        /// group here; GetEmailIdFromEmailGroupMapping also returns email_group.
        /// </summary>
        internal DataTable GetEmailGroupEmailIDFromEmailSetting(string emailGroup)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetEmailGroupEmailIDS function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The subquery selects * from the function, so ParmsToList has to return a single
                // column for the IN comparison to be valid.
                dbQuery.Append("select Emails from " + PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping with(NOLOCK) where email_group in(select * from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.ParmsToList('" + SqlText(emailGroup) + "',','))");

                return oDBAccess.GetDataTable(dbQuery.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailGroupEmailIDFromEmailSetting " + ex.ToString());
                Logit.LogErrorMessage("GetEmailGroupEmailIDFromEmailSetting " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailGroupEmailIDFromEmailSetting function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Returns the To, CC and BCC group columns of the settings row picked by setting name,
        /// alert name, template id and entity. Entity_ID is a long written unquoted, so 42 becomes
        /// entity_id=42, while the other three values are quoted literals. The trailing newline
        /// from AppendLine is whitespace to SQL Server.
        /// </summary>
        internal DataTable GetEmailGroupMapping(string emailsetting, string emailalert, string template_id, Int64 Entity_ID)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetEmailGroupMapping function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbQuery.AppendLine("select emailgroupto,emailgroupcc,emailgroupbcc from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_EmailSettings with(NOLOCK) where settingname='" + SqlText(emailsetting) + "' and emailalertname='" + SqlText(emailalert) + "' and template_id='" + SqlText(template_id) + "' and entity_id=" + Entity_ID + "");



                return oDBAccess.GetDataTable(dbQuery.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailGroupMapping " + ex.ToString());
                Logit.LogErrorMessage("GetEmailGroupMapping " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailGroupMapping function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Selects one recipient column chosen by the caller from the settings row for the setting,
        /// alert, template and entity, keeping only rows where that same column equals
        /// EmailToMappedGroupName. For example, with column emailgroupcc and group NewsDesk the
        /// text reads select emailgroupcc ... and emailgroupcc='NewsDesk'. The newline written by
        /// the first AppendLine separates the two halves of the WHERE clause.
        /// </summary>
        internal DataTable GetEmailGroupMappingForNews(string emailsetting, string emailalert, string template_id, Int64 Entity_ID,string EmailToCcBccColumnName,string EmailToMappedGroupName)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetEmailGroupMappingForNews function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The column name goes into the SQL as a bare identifier, with no quoting, so it
                // must be an actual column of PelroRio_EmailSettings, such as emailgroupto.
                // Entity_ID is written as a quoted literal here.
                dbQuery.AppendLine("select " + EmailToCcBccColumnName + " from " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_EmailSettings with(NOLOCK) where settingname='" + SqlText(emailsetting) + "' and emailalertname='" + SqlText(emailalert) + "'");
                // EmailToMappedGroupName is trimmed before quoting, so " NewsDesk " is compared as
                // 'NewsDesk'. A null group name or column name throws at Trim and is logged and
                // rethrown.
                dbQuery.AppendLine("and template_id='" + SqlText(template_id) + "' and entity_id='" + Entity_ID + "' and "+EmailToCcBccColumnName.Trim()+"='"+SqlText(EmailToMappedGroupName.Trim())+"'");



                return oDBAccess.GetDataTable(dbQuery.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailGroupMappingForNews " + ex.ToString());
                Logit.LogErrorMessage("GetEmailGroupMappingForNews " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailGroupMappingForNews function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Like GetEmailGroupEmailIDFromEmailSetting but returns email_group beside emails, so each
        /// address row can be matched to the group it came from. Here ParmsToList is written as
        /// dbo.ParmsToList without a database prefix, so SQL Server resolves it in the database the
        /// connection is using, while Email_Group_Mapping is qualified with the common database
        /// name. The START line carries the GetEmailGroupMapping label.
        /// </summary>
        internal DataTable GetEmailIdFromEmailGroupMapping(string EmailGroup)
        {
        StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetEmailGroupMapping function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery.Append("select email_group,emails from " + PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping with(NOLOCK) where email_group in(select * from dbo.ParmsToList('" + SqlText(EmailGroup) + "',','))");

                return oDBAccess.GetDataTable(dbQuery.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailIdFromEmailGroupMapping " + ex.ToString());
                Logit.LogErrorMessage("GetEmailIdFromEmailGroupMapping " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailIdFromEmailGroupMapping function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Returns the Emails value for one group name matched by equality. A comma-separated list
        /// passed here only matches a row stored under that full text; the ParmsToList-based
        /// methods handle lists.
        /// </summary>
        internal string GetTOEmailIDFromEmailGroup(string _Deal_No, string EmailToGroupName)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetTOEmailIDFromEmailGroup function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dbQuery.Append("select Emails from " + PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping with(NOLOCK) where Email_Group='" + SqlText(EmailToGroupName) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTOEmailIDFromEmailGroup " + ex.ToString());
                Logit.LogErrorMessage("GetTOEmailIDFromEmailGroup " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetTOEmailIDFromEmailGroup function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Same Email_Group_Mapping equality lookup as the To version, logged under the CC label;
        /// the To, CC and BCC versions build identical queries.
        /// </summary>
        internal string GetCCEmailIDFromEmailGroup(string _Deal_No, string EmailCCGroupName)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetCCEmailIDFromEmailGroup function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dbQuery.Append("select Emails from " + PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping with(NOLOCK) where Email_Group='" + SqlText(EmailCCGroupName) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCCEmailIDFromEmailGroup " + ex.ToString());
                Logit.LogErrorMessage("GetCCEmailIDFromEmailGroup " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCCEmailIDFromEmailGroup function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// BCC-labelled copy of the single-group lookup: same table, same Email_Group equality,
        /// same scalar result.
        /// </summary>
        internal string GetBCCEmailIDFromEmailGroup(string _Deal_No, string EmailBCCGroupName)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetBCCEmailIDFromEmailGroup function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dbQuery.Append("select Emails from " + PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping with(NOLOCK) where Email_Group='" + SqlText(EmailBCCGroupName) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetBCCEmailIDFromEmailGroup " + ex.ToString());
                Logit.LogErrorMessage("GetBCCEmailIDFromEmailGroup " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetBCCEmailIDFromEmailGroup function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Reads FCGroup from AccountNoEamilGroupMapping for the row whose OTC_AccountNo equals
        /// CustomerPan and returns the stored text. The group names this yields can be resolved to
        /// addresses through the Email_Group_Mapping lookups.
        /// </summary>
        internal string GetTOEmailIDFromFCEmailGroupUsingCustomerPan(string _Deal_No, string EmailAlertName, string CustomerPan)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetTOEmailIDFromFCEmailGroupUsingCustomerPan function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dbQuery.Append("select FCGroup from " + PELRORIO_DBN.Instance().CommonDBName + "..AccountNoEamilGroupMapping with(NOLOCK) where OTC_AccountNo='" + SqlText(CustomerPan) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTOEmailIDFromFCEmailGroupUsingCustomerPan " + ex.ToString());
                Logit.LogErrorMessage("GetTOEmailIDFromFCEmailGroupUsingCustomerPan " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetTOEmailIDFromFCEmailGroupUsingCustomerPan function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// CSA counterpart of the FC lookup: same table and account filter, reading the CSAGroup
        /// column instead of FCGroup.
        /// </summary>
        internal string GetTOEmailIDFromCSAEmailGroupUsingCustomerPan(string _Deal_No, string EmailAlertName, string CustomerPan)
        {
            StringBuilder dbQuery = null;
            try
            {
                dbQuery = new StringBuilder();
                Logit.LogInformationMessage("START GetTOEmailIDFromCSAEmailGroupUsingCustomerPan function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dbQuery.Append("select CSAGroup from " + PELRORIO_DBN.Instance().CommonDBName + "..AccountNoEamilGroupMapping with(NOLOCK) where OTC_AccountNo='" + SqlText(CustomerPan) + "'");
                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTOEmailIDFromCSAEmailGroupUsingCustomerPan " + ex.ToString());
                Logit.LogErrorMessage("GetTOEmailIDFromCSAEmailGroupUsingCustomerPan " + dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetTOEmailIDFromCSAEmailGroupUsingCustomerPan function");
                oDBAccess = null;
                dbQuery = null;
            }
        }
        internal DataTable GetCustomerGroupEmailMappingUsingCustomerPan(string CustomerPan, string EmailGroupTo, string _Deal_No, string DealType, long Entity_Id)
        {
            IDbDataParameter[] parm = null;
            DataTable dt = null;
            try
            {
                Logit.LogInformationMessage("START GetCustomerGroupEmailMappingUsingCustomerPan function");

                dt = new DataTable("dtTagValue");
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parm = new SqlParameter[4];

                parm[0] = new SqlParameter("@UserId", _Deal_No);
                parm[1] = new SqlParameter("@DealType", DealType);
                parm[2] = new SqlParameter("@EmailIdentifier", EmailGroupTo);
                parm[3] = new SqlParameter("@DealNO", _Deal_No);

                Logit.LogInformationMessage("getTagValueFromColumnName : Executing SP exec pelrorio_common..usp_Get_Email_Module_Setup_FIC_DEMO @UserId=" + _Deal_No + ",@DealType=" + DealType + ",@EmailIdentifier=" + EmailGroupTo + ",@DealNO=" + _Deal_No + "");
                return dt = oDBAccess.GetDataTableFromStProc("usp_Get_Email_Module_Setup_FIC_DEMO", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCustomerGroupEmailMappingUsingCustomerPan " + ex.ToString());

                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCustomerGroupEmailMappingUsingCustomerPan function");
                oDBAccess = null;
                if (dt != null)
                    dt.Dispose();
            }
        }

        internal DataTable GetEmailIDFrom_EmailModule_setup_for_Interface(string CustomerPan,string EmailGroupTo,string DealType)
        {
            IDbDataParameter[] parm = null;
            DataTable dt = null;
            string _Deal_No = string.Empty;
            try
            {
                Logit.LogInformationMessage("START GetCustomerGroupEmailMappingUsingCustomerPan function");
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                parm = new SqlParameter[4];

                parm[0] = new SqlParameter("@UserId", _Deal_No);
                parm[1] = new SqlParameter("@DealType", DealType);
                parm[2] = new SqlParameter("@EmailIdentifier", EmailGroupTo);
                parm[3] = new SqlParameter("@DealNO", _Deal_No);

                Logit.LogInformationMessage("getTagValueFromColumnName : Executing SP usp_Get_Email_Module_Setup with param value usp_Get_Email_Module_Setup @UserId='" + _Deal_No + "',@DealType='" + DealType + "',@EmailIdentifier='" + EmailGroupTo + "',@DealNO=" + _Deal_No + "");
                return dt = oDBAccess.GetDataTableFromStProc("usp_Get_Email_Module_Setup", parm);
                  
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCustomerGroupEmailMappingUsingCustomerPan " + ex.ToString());

                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCustomerGroupEmailMappingUsingCustomerPan function");
                oDBAccess = null;
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Reads the mapping table directly instead of through a procedure. It returns Email_Group
        /// and Emails from Customer_Email_Group_Map for every group mapped to the account, so a
        /// caller wanting one group must filter the rows itself.
        /// </summary>
        internal DataTable GetCustomerGroupEmailMappingUsingCustomerPan1(string CustomerPan, string EmailGroupTo)
        {
            StringBuilder dbQuery = null;
            try
            {
                Logit.LogInformationMessage("START GetCustomerGroupEmailMappingUsingCustomerPan function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery = new StringBuilder();
                dbQuery.Append("select Email_Group,Emails from " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Email_Group_Map with(NOLOCK) where OTC_AccountNo='" + SqlText(CustomerPan) + "'");
                return oDBAccess.GetDataTable(dbQuery.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCustomerGroupEmailMappingUsingCustomerPan " + ex.ToString());
                
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCustomerGroupEmailMappingUsingCustomerPan function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Returns the customer_id of a note deal from note_deals, matched on note_deal_id. Errors
        /// are written at information level rather than error level before being rethrown, and the
        /// END line is at debug level.
        /// </summary>
        internal string GetCustomerPanUsingDealOrderID(string DealOrderID, DealType _DealType)
        {
            StringBuilder dbQuery = null;
            try
            {
                Logit.LogInformationMessage("START GetCustomerPanUsingDealOrderID function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery = new StringBuilder();

                // A query is built only for Deal. Any other deal type leaves the builder
                // empty.
                if (_DealType == DealType.Deal)
                {
                    dbQuery.Append("select customer_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals with(NOLOCK) where note_deal_id='" + SqlText(DealOrderID) + "'");
                }

                // An empty builder means the deal type had no query, so "" is returned without
                // running anything against the database.
                if (dbQuery.Length > 0)
                    return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");
                else
                    return "";

            }
            catch (Exception ex)
            {
                Logit.LogInformationMessage("GetCustomerPanUsingDealOrderID " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogDebugMessage("END GetCustomerPanUsingDealOrderID function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Calls USP_GetCustomerEmailGroupToCcBcc_Position for one group and alert and returns its
        /// table unchanged. The logged exec line quotes both values so it can be replayed by hand.
        /// </summary>
        internal DataTable GetEmailGroupPosition(string EmailGroupName, string EmailAlertName)
        {
            IDbDataParameter[] parm = null;
            DataTable dtResult = null;
            try
            {
                Logit.LogInformationMessage("START GetEmailGroupPosition function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new SqlParameter[2];

                parm[0] = new SqlParameter("@EmailGroupName", EmailGroupName);
                parm[1] = new SqlParameter("@EmailAlertName", EmailAlertName);

                Logit.LogInformationMessage("exec USP_GetCustomerEmailGroupToCcBcc_Position @EmailGroupName='" + EmailGroupName + "' ,@EmailAlertName='" + EmailAlertName + "'");
                return dtResult = oDBAccess.GetDataTableFromStProc("USP_GetCustomerEmailGroupToCcBcc_Position", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEmailGroupPosition " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEmailGroupPosition function");
                oDBAccess = null;
                if (dtResult != null)
                    dtResult.Dispose();
            }
        }
        #endregion "Email setting"

        #region "email notification"
        /// <summary>
        /// Get email notification details
        /// </summary>
        /// <param name="_dealType"></param>
        /// <param name="_Deal_No"></param>
        /// <param name="_EmailSetting"></param>
        /// <param name="_FilePath"></param>
        /// <returns></returns>
        internal DataTable Read_EmailSetting(DealType _dealType, string _Deal_No, string _EmailSetting, string _FilePath)
        {
            // Calls USP_Read_EmailSetting with the setting name, deal number, attachment path and
            // the deal type's enum name. ToString on an enum gives the member name, so
            // DealType.Deal is sent as the string Deal. No parameter trace is written; errors are
            // logged and rethrown.
            IDbDataParameter[] parm = null;
            DataTable dtResult = null;
            try
            {
                Logit.LogInformationMessage("START Read_EmailSetting function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new SqlParameter[4];

                parm[0] = new SqlParameter("@SettingName", _EmailSetting);
                parm[1] = new SqlParameter("@DealNO", _Deal_No);
                parm[2] = new SqlParameter("@FileAttachmentPath", _FilePath);
                parm[3] = new SqlParameter("@dealType", _dealType.ToString());


                return dtResult = oDBAccess.GetDataTableFromStProc("USP_Read_EmailSetting", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("Read_EmailSetting " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END Read_EmailSetting function");
                oDBAccess = null;
                if (dtResult != null)
                    dtResult.Dispose();
            }

        }


        /// <summary>
        /// Get tag information based on tag list
        /// </summary>
        /// <param name="_Deal_No"></param>
        /// <param name="_EmailSetting"></param>
        /// <param name="tagList"></param>
        /// <returns></returns>
        internal DataTable getTagValueFromColumnName(string _Deal_No, string _EmailSetting, string tagList, string _dealType,string _EmailAlertName)
        {
            // Fetches tag values for a deal through USP_GET_EmailDetails_ak_FIC_DEMO. tagList goes
            // unchanged as @COLUMN_NAMES, the deal type fills both @DealType and @OBJECT_TYPE, and
            // the alert name goes as @Action_Name. Unlike most methods here, it writes no START or
            // END line, only the parameter trace and any error.
            IDbDataParameter[] parm = null;
            DataTable dtTagValue = null;
            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new SqlParameter[6];

                parm[0] = new SqlParameter("@DEAL_NO", _Deal_No);
                parm[1] = new SqlParameter("@SettingName", _EmailSetting);
                parm[2] = new SqlParameter("@DealType", _dealType);
                parm[3] = new SqlParameter("@COLUMN_NAMES", tagList);
                parm[4] = new SqlParameter("@OBJECT_TYPE", _dealType);
                parm[5] = new SqlParameter("@Action_Name", _EmailAlertName);

                Logit.LogInformationMessage("getTagValueFromColumnName : Executing SP USP_GET_EmailDetails_ak_FIC_DEMO with param value exec pelrorio_common.. USP_GET_EmailDetails_ak_FIC_DEMO @DEAL_NO='" + _Deal_No + "',@SettingName='" + _EmailSetting + "',@DealType='" + _dealType + "',@COLUMN_NAMES='" + tagList + "',@OBJECT_TYPE='" + _dealType + "',@Action_Name='" + _EmailAlertName + "'");
                return dtTagValue = oDBAccess.GetDataTableFromStProc("USP_GET_EmailDetails_ak_FIC_DEMO", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("getTagValueFromColumnName " + ex.ToString());
                throw ex;
            }
            finally
            {
                if (dtTagValue != null)
                    dtTagValue.Dispose();
                oDBAccess = null;
            }
        }

        internal DataSet GetStoreProcTagValue(string _Deal_No, string StoreProcName, string Deal_Type)
        {
            DataSet dsStoreProcTagValue = new DataSet("Temp");
            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parm = new SqlParameter[3];

                parm[0] = new SqlParameter("@Deal_NO", _Deal_No);
                parm[1] = new SqlParameter("@DealType", Deal_Type);

                IDbCommand iDBCommand = null;
                iDBCommand = oDBAccess.GetDBCommand(StoreProcName);
                // StoredProcedure makes the provider call the procedure by name and bind the two
                // parameters to its arguments instead of sending the name as a SQL batch.
                iDBCommand.CommandType = CommandType.StoredProcedure;

                // Parameters are created by the command itself, so they match whatever provider
                // GetDBCommand returned; their names must match the procedure's argument names
                // exactly.
                IDataParameter deal_No_Parameter = iDBCommand.CreateParameter();
                deal_No_Parameter.ParameterName = "@Deal_NO";
                deal_No_Parameter.Value = _Deal_No;
                iDBCommand.Parameters.Add(deal_No_Parameter);

                IDataParameter dealType_Parameter = iDBCommand.CreateParameter();
                dealType_Parameter.ParameterName = "@DealType";
                dealType_Parameter.Value = Deal_Type;
                iDBCommand.Parameters.Add(dealType_Parameter);
                
                Logit.LogDebugMessage("GetStoreProcTagValue : Executing SP exec " + StoreProcName + " @Deal_NO=" + _Deal_No + ",@DealType=" + Deal_Type);
                oDBAccess.FillDataSet(dsStoreProcTagValue, iDBCommand, "Temp");
                return dsStoreProcTagValue;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetStoreProcTagValue " + ex.ToString());
                // Failures are rethrown wrapped in PelroRioServiceException rather than as the raw
                // exception.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                Logit.LogInformationMessage("END GetStoreProcTagValue function");
                oDBAccess = null;
            }
        }

        internal DataSet GetHTMLTableTagValuesFromSP(string _Deal_No, string StoreProcName, string Deal_Type,string TokenID,string UserID)
        {

            Logit.LogInformationMessage("START GetHTMLTableTagValuesFromSP function");
            DataSet dsStoreProcTagValue = new DataSet("Temp");
            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parm = new SqlParameter[4];

                parm[0] = new SqlParameter("@Deal_NO", _Deal_No);
                parm[1] = new SqlParameter("@TokenID", "");
                parm[2] = new SqlParameter("@UserID", "");
                parm[3] = new SqlParameter("@object_type", Deal_Type);

                IDbCommand iDBCommand = null;
                iDBCommand = oDBAccess.GetDBCommand(StoreProcName);
                iDBCommand.CommandType = CommandType.StoredProcedure;

                // Each value is bound on the command by name, so the order of the four Add calls
                // does not need to match the procedure's argument order.
                IDataParameter deal_No_Parameter = iDBCommand.CreateParameter();
                deal_No_Parameter.ParameterName = "@Deal_NO";
                deal_No_Parameter.Value = _Deal_No;
                iDBCommand.Parameters.Add(deal_No_Parameter);

                IDataParameter TokenId_Parameter = iDBCommand.CreateParameter();
                TokenId_Parameter.ParameterName = "@TokenID";
                TokenId_Parameter.Value = TokenID;
                iDBCommand.Parameters.Add(TokenId_Parameter);

                IDataParameter UserID_Parameter = iDBCommand.CreateParameter();
                UserID_Parameter.ParameterName = "@UserID";
                UserID_Parameter.Value = UserID;
                iDBCommand.Parameters.Add(UserID_Parameter);

                IDataParameter dealType_Parameter = iDBCommand.CreateParameter();
                dealType_Parameter.ParameterName = "@object_type";
                dealType_Parameter.Value = Deal_Type;
                iDBCommand.Parameters.Add(dealType_Parameter);

                Logit.LogInformationMessage("GetHTMLTableTagValuesFromSP : Executing SP " + StoreProcName + " with param value @Deal_NO=" + _Deal_No + ",@TokenID=" + TokenID + ",@UserID=" + UserID + ",@object_type=" + Deal_Type + "");
                oDBAccess.FillDataSet(dsStoreProcTagValue, iDBCommand, "Temp");
                return dsStoreProcTagValue;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetHTMLTableTagValuesFromSP " + ex.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                Logit.LogInformationMessage("END GetHTMLTableTagValuesFromSP function");
                oDBAccess = null;
            }
        }
        /// <summary>
        /// Gets list of currency on running evaluate function
        /// </summary>
        /// <param name="_Deal_No"></param>
        /// <param name="_dealType"></param>
        /// <returns></returns>
        internal DataTable GettCurrencyFormatingValue(string _Deal_No, string _dealType)
        {
            // Selects from the common database's Dcgfun_currency_info_Email_FIC_DEMO table-valued
            // function with the deal number and deal type as two quoted arguments. For example,
            // deal D1 and type Deal give SELECT * FROM
            // <db>.dbo.Dcgfun_currency_info_Email_FIC_DEMO('D1','Deal'). The SQL is logged before
            // the accessor is fetched, and no START or END line is written.
            DataTable dtCurrencyFormatingValue = null;
            string strSQL = string.Empty;
            try
            {
                strSQL = strSQL + "SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Dcgfun_currency_info_Email_FIC_DEMO('" + SqlText(_Deal_No) + "','" + SqlText(Convert.ToString(_dealType)) + "')";

                Logit.LogInformationMessage("GettCurrencyFormatingValue : " + strSQL);

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                return dtCurrencyFormatingValue = oDBAccess.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GettCurrencyFormatingValue " + ex.ToString());
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                if (dtCurrencyFormatingValue != null)
                    dtCurrencyFormatingValue.Dispose();
            }
        }
        /// <summary>
        /// get digit formate of list of tags
        /// </summary>
        /// <param name="tagList"></param>
        /// <returns></returns>
        internal DataTable GetTagFormatValue(string tagList)
        {
            // Sends the tag list as @COLUMN_NAMES to USP_GET_TagValueFormat_FIC_DEMO and returns
            // the procedure's table. The list goes as one string, so splitting it is left to the
            // procedure.
            IDbDataParameter[] parm = null;
            DataTable dtGetTagFormatValue = null;
            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@COLUMN_NAMES", tagList);

                Logit.LogInformationMessage("Executing USP_GET_TagValueFormat_FIC_DEMO SP with parameter @Column_Names=" + tagList);
                return dtGetTagFormatValue = oDBAccess.GetDataTableFromStProc("USP_GET_TagValueFormat_FIC_DEMO", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTagFormatValue " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetTagFormatValue function.");
                oDBAccess = null;
                if (dtGetTagFormatValue != null)
                    dtGetTagFormatValue.Dispose();
            }
        }
        /// <summary>
        /// Same call shape as GetTagFormatValue but against USP_GET_TagValueFormat. Both methods
        /// log START, END and errors under the GetTagFormatValue label, so the Executing line tells
        /// them apart in a log.
        /// </summary>
        internal DataTable GetTagFormatValueFixingReminder(string tagList)
        {
            IDbDataParameter[] parm = null;
            DataTable dtGetTagFormatValue = null;
            try
            {
                Logit.LogInformationMessage("START GetTagFormatValue function.");
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@COLUMN_NAMES", tagList);

                Logit.LogInformationMessage("Executing USP_GET_TagValueFormat SP with parameter @Column_Names=" + tagList);
                return dtGetTagFormatValue = oDBAccess.GetDataTableFromStProc("USP_GET_TagValueFormat", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTagFormatValue " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetTagFormatValue function.");
                oDBAccess = null;
                if (dtGetTagFormatValue != null)
                    dtGetTagFormatValue.Dispose();
            }
        }
        #region "EvaluateFunction"

        /// <summary>
        /// Selects every row of a table-valued function with no arguments in the common database.
        /// The name is appended raw after .[dbo]. and followed by (), so it must be only the
        /// function name. For fnRates the text is SELECT * FROM &lt;db&gt;.[dbo].fnRates().
        /// </summary>
        internal DataTable EvaluateFunctionForInterface(string _functionName)
        {
            DataTable dtEvaluateFunction = null;
            StringBuilder strSQL = null;
            try
            {
                Logit.LogInformationMessage("START EvaluateFunctionForInterface function1");
                strSQL = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                

                IDbDataParameter[] parm = new SqlParameter[1];
                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].").Append(_functionName).Append("()");

                Logit.LogDebugMessage("EvaluateFunctionForInterface : " + strSQL.ToString());

                return dtEvaluateFunction = oDBAccess.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("EvaluateFunctionForInterface " + ex.ToString());
                Logit.LogErrorMessage("EvaluateFunctionForInterface : " + strSQL.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END EvaluateFunctionForInterface function1");
                oDBAccess = null;
                strSQL = null;
                if (dtEvaluateFunction != null)
                    dtEvaluateFunction.Dispose();
            }
        }

        /// <summary>
        /// Overload for functions taking one string argument: ens_id is quoted through SqlText, so
        /// fnStatus with ens_id 77 becomes SELECT * FROM &lt;db&gt;.[dbo].fnStatus('77').
        /// </summary>
        internal DataTable EvaluateFunctionForInterface(string _functionName,string ens_id)
        {
            DataTable dtEvaluateFunction = null;
            StringBuilder strSQL = null;
            try
            {
                Logit.LogInformationMessage("START EvaluateFunctionForInterface overloaded function2");
                strSQL = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parm = new SqlParameter[1];
                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].").Append(_functionName).Append("('" + SqlText(ens_id) + "')");

                Logit.LogDebugMessage("EvaluateFunction overloaded : " + strSQL.ToString());

                return dtEvaluateFunction = oDBAccess.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("EvaluateFunctionForInterface  overloaded " + ex.ToString());
                Logit.LogErrorMessage("EvaluateFunction overloaded : " + strSQL.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END EvaluateFunctionForInterface overloaded function2");
                oDBAccess = null;
                strSQL = null;
                if (dtEvaluateFunction != null)
                    dtEvaluateFunction.Dispose();
            }
        }
        
        /// <summary>
        /// Calls a one-argument function with the setting name as its quoted argument, for example
        /// fnSubject('SET1'). This overload writes no START line on success; the catch writes one
        /// at error level ahead of the exception and the query text.
        /// </summary>
        internal DataTable EvaluateFunction(string _settingName, string _functionName)
        {
            DataTable dtEvaluateFunction = null;
            StringBuilder strSQL = null;
            try
            {
                strSQL = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@SettingName", _settingName);
                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].").Append(_functionName).Append("('" + SqlText(_settingName) + "')");

                Logit.LogDebugMessage("EvaluateFunction1 : " + strSQL.ToString());

                return dtEvaluateFunction = oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("START EvaluateFunction function1");
                Logit.LogErrorMessage("EvaluateFunction1 " + ex.ToString());
                Logit.LogErrorMessage("EvaluateFunction1 : " + strSQL.ToString());
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                if (dtEvaluateFunction != null)
                    dtEvaluateFunction.Dispose();
            }
        }

        /// <summary>
        /// Calls a function with three quoted arguments in this order: setting name, param1,
        /// param2. A null in any of them leaves nothing between its quotes, because SqlText returns
        /// null and concatenation drops it.
        /// </summary>
        internal DataTable EvaluateFunction(string _settingName, string _functionName, string param1, string param2)
        {
            DataTable dtEvaluateFunction = null;
            StringBuilder strSQL = null;
            try
            {
                Logit.LogInformationMessage("START EvaluateFunction function2");
                strSQL = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@SettingName", _settingName);

                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].").Append(_functionName).Append("('" + SqlText(_settingName) + "','" + SqlText(param1) + "','" + SqlText(param2) + "')");

                Logit.LogDebugMessage("EvaluateFunction : " + strSQL.ToString());

                return dtEvaluateFunction = oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("EvaluateFunction2 " + ex.ToString());
                Logit.LogErrorMessage("EvaluateFunction2 : " + strSQL.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END EvaluateFunction function2");
                oDBAccess = null;
                strSQL = null;
                if (dtEvaluateFunction != null)
                    dtEvaluateFunction.Dispose();
            }
        }
        #endregion "EvaluateFunction"

        /// <summary>
        /// Calls USP_GetCustomerAccountEmail with the deal number and deal type and returns its
        /// table. No trace of the values is written, so only START, END and any exception show up
        /// in the log.
        /// </summary>
        internal DataTable GetCustomerAccountBuySellEmail(string _Deal_No, string _DealType)
        {
            IDbDataParameter[] parm = null;
            DataTable dtGetCustomerAccountBuySellEmail = null;
            try
            {
                Logit.LogInformationMessage("START GetCustomerAccountBuySellEmail function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new SqlParameter[2];
                parm[0] = new SqlParameter("@DealNO", _Deal_No);
                parm[1] = new SqlParameter("@dealType", _DealType);
                return dtGetCustomerAccountBuySellEmail = oDBAccess.GetDataTableFromStProc("USP_GetCustomerAccountEmail", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCustomerAccountBuySellEmail " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCustomerAccountBuySellEmail function");
                oDBAccess = null;
                if (dtGetCustomerAccountBuySellEmail != null)
                    dtGetCustomerAccountBuySellEmail.Dispose();
            }
        }



        /// <summary>
        /// Sends synchronously on the calling thread. SMTP errors are logged and rethrown wrapped
        /// in PelroRioServiceException.
        /// </summary>
        private void SendEmailThread(System.Net.Mail.SmtpClient SmtpServer, System.Net.Mail.MailMessage mail)
        {
            try
            {
                SmtpServer.Send(mail);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("SendEmailThread " + ex.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Inserts a batch of monitor rows in one call. SqlClient sends a DataTable value as a
        /// table-valued parameter, so dtInsert's columns must line up by position with the
        /// procedure's table type. The procedure runs inside a transaction on the shared accessor:
        /// success commits and returns true, while an exception rolls back, is logged and gives
        /// false. The field is not cleared afterwards, so the next method reuses this accessor.
        /// </summary>
        internal bool InsertIntoMonitor(DataTable dtInsert)
        {
            Boolean st = false;
            try
            {
                Logit.LogInformationMessage("START InsertIntoMonitor function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The transaction belongs to oDBAccess, so the procedure, commit and rollback must
                // all go through that same instance.
                oDBAccess.BeginTransaction();

                IDbDataParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@UDTT_EmailData", dtInsert);

                oDBAccess.ExecuteStoredProc("USP_InsertInto_EmailData_FIC_DEMO", parm);

                // Commit happens only after the procedure returns. If it throws, control jumps to
                // the catch with the transaction still open, and the rollback there ends it.
                oDBAccess.CommitTransaction();
                st = true;


            }
            catch (Exception ex)
            {
                oDBAccess.RollBackTransaction();
                Logit.LogErrorMessage("InsertIntoMonitor " + ex.ToString());
                st = false;
            }
            finally
            {
                Logit.LogInformationMessage("END InsertIntoMonitor function");
            }
            return st;
        }

        /// <summary>
        /// Runs USP_Update_Email_Attampt_Counter_FIC_DEMO for one action name, deal reference, deal
        /// type and ens_id inside its own transaction. The parameter line is written after the
        /// procedure returns, so a failing call leaves only the exception in the log. The method
        /// returns true after commit; on error it rolls back and returns false rather than
        /// throwing.
        /// </summary>
        internal bool Update_Email_Attampt_Counter(string ens_action_Name,string ens_deal_ref, string ens_dealType, string ens_id)
        {
            try
            {
                Logit.LogInformationMessage("START Update_Email_Attampt_Counter function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDBAccess.BeginTransaction();

                IDbDataParameter[] parm = new SqlParameter[5];
                parm[0] = new SqlParameter("@Ens_Action_Name", ens_action_Name);
                parm[1] = new SqlParameter("@Ens_Deal_Ref", ens_deal_ref);
                parm[2] = new SqlParameter("@Ens_DealType", ens_dealType);
                parm[3] = new SqlParameter("@ens_id", ens_id);

                oDBAccess.ExecuteStoredProc("USP_Update_Email_Attampt_Counter_FIC_DEMO", parm);
                Logit.LogInformationMessage("Ens_Action_Name=" + ens_action_Name + " ,Ens_Deal_Ref=" + ens_deal_ref + " ,@Ens_DealType" + ens_dealType + " ,ens_id" + ens_id);

                oDBAccess.CommitTransaction();
                return true;


            }
            catch (Exception ex)
            {
                oDBAccess.RollBackTransaction();
                Logit.LogErrorMessage("Update_Email_Attampt_Counter " + ex.ToString());
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("END Update_Email_Attampt_Counter function");
            }
            
        }


        internal Boolean InsertTokan(MonitorTableParameter objPAram)
        {
            try
            {
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDBAccess.BeginTransaction();

                IDbDataParameter[] parm = new IDbDataParameter[5];

                parm[0] = oDBAccess.GetINParameter("@dealno", objPAram.ED_DealNo, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@loginid", "", DbType.String);
                parm[2] = oDBAccess.GetINParameter("@button_name", "Email Failed", DbType.String);
                parm[3] = oDBAccess.GetINParameter("@remark", "Remark", DbType.String);
                parm[4] = oDBAccess.GetOUTParameter("return_queue_name", 500, DbType.String);

                // A run that reports false without throwing is rolled back, logged and returned as
                // false, the same as an exception.
                if (oDBAccess.ExecuteStoredProc("USP_TokenMovement_DOCUMENT", parm))
                {
                    oDBAccess.CommitTransaction();
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction();
                    Logit.LogErrorMessage("InsertTokan Error occurred.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                oDBAccess.RollBackTransaction();
                Logit.LogErrorMessage("InsertTokan " + ex.ToString());
                return false;
            }

        }

        internal bool CheckQEmailStatusFlag(string _Deal_No, string QS_ID, DealType _Dealtype)
        {
            IDbDataParameter[] parm = null;
            DataTable dt = null;

            try
            {
                Logit.LogInformationMessage("START CheckQEmailStatusFlag function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[2];
                parm[0] = oDBAccess.GetINParameter("@Deal_No", _Deal_No, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@TS_ID", QS_ID, DbType.String);
                // dt starts null and is passed by ref so the accessor can hand back the table it
                // fills.
                oDBAccess.FillDataTableFromStProc(ref dt, "Usp_CheckQEmailStatusFlag_FIC_DEMO", parm);
                Logit.LogDebugMessage("SP Usp_CheckQEmailStatusFlag @Deal_No=" + _Deal_No + "@TS_ID=" + QS_ID + "");
                // Any row counts as the flag being set; no column of the row is read.
                if (dt.Rows.Count > 0)
                {
                    Logit.LogDebugMessage("SP Usp_CheckQEmailStatusFlag returns row count " + dt.Rows.Count.ToString());
                    return true;
                }
                else
                {
                    Logit.LogDebugMessage("SP Usp_CheckQEmailStatusFlag returns row count 0");
                    return false;
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("CheckQEmailStatusFlag " + ex.ToString());
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("END CheckQEmailStatusFlag ");
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Runs Usp_UpdateEmailNotificationStatusFlag_FIC_DEMO through an exec statement given to
        /// ExecuteSQL, with the three values bound as named parameters. RowCount receives the count
        /// ExecuteSQL reports and is logged on success. The method returns true only when
        /// ExecuteSQL does. Exceptions are logged with an exec line quoting the values and turned
        /// into false.
        /// </summary>
        internal bool UpdateEmailStatusFlag(string _Deal_No, string EmailAlertName, string ENS_ID, ref int RowCount)
        {
            IDbDataParameter[] parm = null;
            try
            {
                Logit.LogInformationMessage("START UpdateEmailStatusFlag function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[3];
                parm[0] = oDBAccess.GetINParameter("@Deal_No", _Deal_No, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@EmailAlertName", EmailAlertName, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@ENS_ID", ENS_ID, DbType.String);

                // The procedure name is qualified with the common database, so the exec runs
                // whatever the connection's current database is.
                if (oDBAccess.ExecuteSQL("exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailNotificationStatusFlag_FIC_DEMO @Deal_No=@Deal_No,@EmailAlertName=@EmailAlertName,@ENS_ID=@ENS_ID", parm, ref RowCount))
                {
                    Logit.LogInformationMessage("UpdateEmailStatusFlag=exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailNotificationStatusFlag_FIC_DEMO @Deal_No='" + _Deal_No + "',@EmailAlertName='" + EmailAlertName + "',@ENS_ID='" + ENS_ID + "'");

                    Logit.LogInformationMessage(" Row updated count " + RowCount.ToString());
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("UpdateEmailStatusFlag " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailNotificationStatusFlag @Deal_No='" + _Deal_No + "',@EmailAlertName='" + EmailAlertName+ "',@ENS_ID='" + ENS_ID + "'");
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("END UpdateEmailStatusFlag");
            }

        }
#region "New army to email notification news and Data"
        internal bool UpdateEmailStatusFlagForNews(string _Deal_No, string EmailAlertName,string ENS_ID, ref int RowCount)
        {
            IDbDataParameter[] parm = null;
            try
            {
                Logit.LogInformationMessage("START UpdateEmailStatusFlagForNews function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[3];
                parm[0] = oDBAccess.GetINParameter("@Deal_No", _Deal_No, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@EmailAlertName", EmailAlertName, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@ENS_ID", ENS_ID, DbType.String);

                if (oDBAccess.ExecuteSQL("exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailNotificationStatusFlag_ForNews @EmailAlertName=@EmailAlertName,@ENS_ID=@ENS_ID", parm, ref RowCount))
                {
                    Logit.LogDebugMessage("UpdateEmailStatusFlagForNews=exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailNotificationStatusFlag_ForNews @EmailAlertName='" + EmailAlertName + "',@ENS_ID='" + ENS_ID + "'");

                    Logit.LogDebugMessage(" Row updated count " + RowCount.ToString());
                    Logit.LogDebugMessage("Update jdoe Usp_UpdateEmailNotificationStatusFlag_ForNews for EmailAlertName=" + EmailAlertName + " And Date=" + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "");
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("UpdateEmailStatusFlagForNews " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailNotificationStatusFlag_ForNews @EmailAlertName='" + EmailAlertName + "',@ENS_ID='" + ENS_ID + "'");
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("END UpdateEmailStatusFlagForNews");
            }

        }

        #region "Email status monitoring update"

        /// <summary>
        /// Runs Usp_UpdateEmailStatus_Exception_FIC_DEMO with the ens_id and the caller's
        /// ErrorFlag, both bound as parameters in the exec text. EmailAlertName appears only in the
        /// debug line. Returns true when ExecuteSQL does, and false on a false result or an
        /// exception.
        /// </summary>
        internal bool UpdateEmailStatusFlagforSmtpFailedRecipientException(string _Deal_No, string EmailAlertName, string ENS_ID, string ErrorFlag, ref int RowCount)
        {
            IDbDataParameter[] parm = null;
            try
            {
                Logit.LogInformationMessage("START UpdateEmailStatusFlagforSmtpFailedRecipientException function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[2];
                parm[0] = oDBAccess.GetINParameter("@ENS_ID", ENS_ID, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@ErrorFlag", ErrorFlag, DbType.String);

                if (oDBAccess.ExecuteSQL("exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailStatus_Exception_FIC_DEMO @ENS_ID=@ENS_ID,@ErrorFlag=@ErrorFlag", parm, ref RowCount))
                {
                    Logit.LogDebugMessage("UpdateEmailStatusFlagforSmtpFailedRecipientException=exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailStatus_Exception_FIC_DEMO @ENS_ID='" + ENS_ID + "',@ErrorFlag='" + ErrorFlag + "'");

                    Logit.LogDebugMessage(" Row updated count " + RowCount.ToString());
                    Logit.LogDebugMessage("Update jdoe Usp_UpdateEmailStatus_Exception_FIC_DEMO for EmailAlertName=" + EmailAlertName + " And Date=" + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + "");
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("UpdateEmailStatusFlagforSmtpFailedRecipientException " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..Usp_UpdateEmailNotificationStatusFlag_ForFailedRecipientException @ENS_ID='" + ENS_ID + "',@ErrorFlag='" + ErrorFlag + "'");
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("END UpdateEmailStatusFlagforSmtpFailedRecipientException");
            }

        }
        #endregion


#endregion
        #endregion "email notification"
        /// <summary>
        /// Returns one DocGen document for a deal. TOP 1 with ORDER BY DT.DGT_ID DESC picks the
        /// tracking row with the highest DGT_ID among those whose Note_Ref_ID matches. The image
        /// comes back as GeneratedFileBytes and the document type as OutPutExtension, followed by
        /// all DocGen_Tracking columns. The DocGen accessor is fetched only when the field is null;
        /// an accessor left set by an earlier call is used as is, and the table names carry the
        /// DocGen database name either way.
        /// </summary>
        internal DataTable GetAttachmentFileByte(string _Deal_No)
        {
            StringBuilder dbQuery = null;
            try
            {
                Logit.LogInformationMessage("START GetAttachmentFileByte function");

                DataTable dtResult = new DataTable("ReadEmailSettings");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);

                dbQuery = new StringBuilder();

                dbQuery.Append("SELECT Top 1 DT.Note_Ref_ID AS 'DealNo',");
                dbQuery.Append("DT.Event_Code  AS 'Event', ");
                dbQuery.Append("DTI.DGI_Image  AS 'GeneratedFileBytes', ");
                dbQuery.Append("DTI.DOC_TYPE   AS 'OutPutExtension' ");
                dbQuery.Append(",DT.*");
                dbQuery.Append("FROM   " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image DTI WITH (NOLOCK) ");
                dbQuery.Append("INNER JOIN " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking DT WITH (NOLOCK) ");
                dbQuery.Append("ON DT.DGT_ID = DTI.DGT_ID ");
                dbQuery.Append("WHERE ");

                dbQuery.Append(" DT.Note_Ref_ID='" + SqlText(_Deal_No) + "'");
                dbQuery.Append(" Order by  DT.DGT_ID desc");

                return dtResult = oDBAccess.GetDataTable(dbQuery.ToString());

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFileByte " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentFileByte function");
                oDBAccess = null;
                dbQuery = null;
            }
        }

        /// <summary>
        /// Returns the ens_misc3 column of the Email_Notification_Status row for an ens_id as the
        /// string from ExecuteStringScalar. Its START and END lines carry the GetAttachmentFileByte
        /// label and its errors the GetAttachmentFileName label, so log searches need those names.
        /// </summary>
        internal string GetAttachmentFilePath(string _Ens_Id)
        {
            StringBuilder dbQuery = new StringBuilder();
            StringBuilder fileName = null;
            string Extn = string.Empty;
            try
            {
                Logit.LogInformationMessage("START GetAttachmentFileByte function");

                DataTable dtResult = new DataTable("ReadEmailSettings");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                fileName = new StringBuilder();
                dbQuery.AppendLine("SELECT ens_misc3 from " + PELRORIO_DBN.Instance().CommonDBName + "..Email_Notification_Status WITH(NOLOCK) where ens_id='" + SqlText(_Ens_Id) + "'");
                Logit.LogDebugMessage("GetAttachmentFilePath= " + dbQuery.ToString());

                return oDBAccess.ExecuteStringScalar(dbQuery.ToString(), "");
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFileName : " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentFileByte function");
                oDBAccess = null;
                dbQuery = null;
            }
        }


        /// <summary>
        /// Builds a file name from the first row of a Note_Deals query for the deal: ISIN, customer
        /// display name and trade date formatted dd MMM yy, joined by underscores. For example,
        /// ISIN XS1 and account ACME give XS1_ACME_ followed by a two-digit day, a short month name
        /// and a two-digit year. The inner join to CustomerDetails_Misc drops deals whose customer
        /// has no row there, and "" is then returned.
        /// </summary>
        internal string GetAttachmentFileName(string _Deal_no)
        {
            StringBuilder sFileName = new StringBuilder();
            StringBuilder dbQuery = null;
            DataTable dtWMSecurityDetals = null;
            try
            {
                Logit.LogInformationMessage("START GetAttachmentFileName function");

                DataTable dtResult = new DataTable("ReadEmailSettings");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery = new StringBuilder();
                dbQuery.AppendLine("SELECT ");
                dbQuery.AppendLine(" NM.ISIN AS [Security No]");
                dbQuery.AppendLine(",ND.ND_CustomerNameDisplay AS [Account]");
                dbQuery.AppendLine(",ND.Trade_date [Trade_date]");
                dbQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH(NOLOCK)");
                dbQuery.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM  WITH(NOLOCK) ON NM.Note_Master_Id = ND.Note_Master_Id");
                // This join reaches into the customer database named by CustomerDbName, so both
                // databases must be reachable from the same connection.
                dbQuery.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM  WITH(NOLOCK) ON CDM.CDM_Customer_Id = ND.customer_ID");

                dbQuery.AppendLine(" WHERE Note_Deal_Id ='" + SqlText(_Deal_no) + "'");

                dtWMSecurityDetals = oDBAccess.GetDataTable(dbQuery.ToString());
                if (dtWMSecurityDetals.Rows.Count > 0)
                {
                    // Convert.ToDateTime on a NULL trade date throws InvalidCastException, which
                    // is logged and rethrown. The month abbreviation follows the current thread
                    // culture.
                    sFileName.Append(dtWMSecurityDetals.Rows[0]["Security No"].ToString() + "_" + 
                        dtWMSecurityDetals.Rows[0]["Account"].ToString() + "_" + 
                        Convert.ToDateTime(dtWMSecurityDetals.Rows[0]["Trade_date"]).ToString("dd MMM yy"));

                    return sFileName.ToString();
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFileName : " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentFileName function");
                oDBAccess = null;
                if (dtWMSecurityDetals != null)
                    dtWMSecurityDetals.Dispose();
                dbQuery = null;
            }
        }

        /// <summary>
        /// Lists every DocGen tag as alias, underscore, tag value. For example, alias ND and tag
        /// Trade_date give ND_Trade_date. Under SQL Server's default CONCAT_NULL_YIELDS_NULL, a
        /// NULL in either part yields a NULL row. Unlike the other readers it does not rethrow: on
        /// failure it returns the table it holds, which is the empty table created at the start
        /// when GetDataTable threw.
        /// </summary>
        internal DataTable GetAllDocgenTagInfoTags()
        {
            DataTable dtGetAllDocgenTagInfoTags = null;
            StringBuilder dbQuery = new StringBuilder();

            try
            {
                Logit.LogInformationMessage("START GetAllDocgenTagInfoTags function");

                dtGetAllDocgenTagInfoTags = new DataTable("GetAllDocgenTagInfoTags");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery.Append("select ALIAS_NAME + '_' + DTI_TAG_VALUE as 'DTI_TAG_VALUE' from " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO DTI with(NOLOCK) join " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS DTA with(NOLOCK) on DTI.DTI_ALIAS_ID=DTA.ALIAS_ID");

                // The trace uses the EvaluateFunction label, so the query appears under that name
                // in the log.
                Logit.LogInformationMessage("EvaluateFunction : " + dbQuery.ToString());

                dtGetAllDocgenTagInfoTags = oDBAccess.GetDataTable(dbQuery.ToString());

                return dtGetAllDocgenTagInfoTags;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAllDocgenTagInfoTags " + ex.ToString());
                Logit.LogInformationMessage("EvaluateFunction : " + dbQuery.ToString());

                return dtGetAllDocgenTagInfoTags;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAllDocgenTagInfoTags function");
                oDBAccess = null;
                if (dtGetAllDocgenTagInfoTags != null)
                    dtGetAllDocgenTagInfoTags.Dispose();
                dbQuery = null;
            }
        }

        /// <summary>
        /// Check whethe the event is for testing Event for Image on body of the email
        /// </summary>
        /// <param name="EmailAlertName"></param>
        /// <returns></returns>
        internal DataTable ChkEventForImageBody(string EmailAlertName)
        {
            // Passes the alert name as @EmailAlertSearch to USP_GetEmailEvent_BodyImage and
            // returns the procedure's table. It leaves oDBAccess set, so the next method in this
            // class reuses the same accessor.
            IDbDataParameter[] parm = null;
            DataTable dtchkEventForImageBody = null;
            try
            {
                dtchkEventForImageBody = new DataTable("dtChkEventForImageBody");
                Logit.LogInformationMessage("START ChkEventForImageBody function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[1];
                parm[0] = oDBAccess.GetINParameter("@EmailAlertSearch", EmailAlertName, DbType.String);

                return dtchkEventForImageBody = oDBAccess.GetDataTableFromStProc("USP_GetEmailEvent_BodyImage", parm);

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ChkEventForImageBody " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetEmailEvent_BodyImage @EmailAlertSearch='" + EmailAlertName + "'");
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ChkEventForImageBody");
                if (dtchkEventForImageBody != null)
                    dtchkEventForImageBody.Dispose();
            }
        }


        /// <summary>
        /// Returns the EmailSubject of the first row from USP_GetHtmlTempSubject for the alert,
        /// deal and deal type, or "" when no row comes back. Its START, END and error lines carry
        /// the ChkEventForImageBody label and the USP_GetEmailEvent_BodyImage exec text, so log
        /// searches must use those names.
        /// </summary>
        internal string  GetHtmlTemplateSubject(string EmailAlertName,string deal_ID,  string DealType)
        {
            IDbDataParameter[] parm = null;
            DataTable dtchkEventForImageBody = null;

            try
            {
                dtchkEventForImageBody = new DataTable("dtChkEventForImageBody");
                Logit.LogInformationMessage("START ChkEventForImageBody function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[3];
                parm[0] = oDBAccess.GetINParameter("@EmailAlertName", EmailAlertName, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@Deal_No", deal_ID, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@DealType", DealType, DbType.String);

                dtchkEventForImageBody = oDBAccess.GetDataTableFromStProc("USP_GetHtmlTempSubject", parm);
                // The null check covers an accessor that hands back no table, which then gives ""
                // like an empty result.
                if(dtchkEventForImageBody != null && dtchkEventForImageBody.Rows.Count > 0)
                {
                    return dtchkEventForImageBody.Rows[0]["EmailSubject"].ToString();
                }
                else
                {
                    return "";
                }


            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ChkEventForImageBody " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetEmailEvent_BodyImage @EmailAlertSearch='" + EmailAlertName + "'");
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END ChkEventForImageBody");
                if (dtchkEventForImageBody != null)
                    dtchkEventForImageBody.Dispose();
            }
        }
        internal DataTable GetAttachmentEventsFromEmailEvent(string _Deal_No, string EmailEvents, string issuer)
        {
            IDbDataParameter[] parm = null;
            DataTable dtResult = null;
            try
            {
                Logit.LogInformationMessage("START GetAttachmentEventsFromEmailEvent sp file name function");
                dtResult = new DataTable("ReadEmailSettings");
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[2];

                parm[0] = oDBAccess.GetINParameter("@EmailEvent", EmailEvents, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@Issuer", issuer, DbType.String);

                Logit.LogDebugMessage("EXEC GetAttachmentEventFromEmailEvents @EmailEvent='" + EmailEvents + "',@Issuer='" + issuer + "'");
                
                dtResult = oDBAccess.GetDataTableFromStProc("GetAttachmentEventFromEmailEvents", parm);

                return  dtResult;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentEventsFromEmailEvent " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentEventsFromEmailEvent function");
                oDBAccess = null;
                if (dtResult != null)
                    dtResult.Dispose();
            }
        }

        /// <summary>
        /// Calls GetAttachmentFileByte_FXD1 for the deal, the attachment event code and the email
        /// event, and returns the procedure's table as is. The four-argument overload runs the same
        /// call and then inspects misc5 on the first row.
        /// </summary>
        internal DataTable GetAttachmentFileByte_termsheet(string _Deal_No, string AttachmentEvent,string EmailAlertName)
        {
            IDbDataParameter[] parm = null;
            DataTable dtGetAttachmentFileByteTermsheet = null;
            try
            {
                Logit.LogInformationMessage("START GetAttachmentFileByte_termsheet sp file name function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[3];

                parm[0] = oDBAccess.GetINParameter("@Deal_no", _Deal_No, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@EventCode", AttachmentEvent, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@EmailEvent", EmailAlertName, DbType.String);

                Logit.LogInformationMessage("exec GetAttachmentFileByte_FXD1 @Deal_no='" + _Deal_No + "' ,@EventCode='" + AttachmentEvent + "',@EmailEvent='" + EmailAlertName);

                return dtGetAttachmentFileByteTermsheet = oDBAccess.GetDataTableFromStProc("GetAttachmentFileByte_FXD1", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFileByte_termsheet " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentFileByte_termsheet function");
                oDBAccess = null;
                if (dtGetAttachmentFileByteTermsheet != null)
                    dtGetAttachmentFileByteTermsheet.Dispose();
            }
        }



        /// <summary>
        /// Returns code, name, home currency and alias for one entity. The id is appended as an
        /// integer, so 7 gives where entity_id=7. With Email_Show_Limited_Log equal to N in either
        /// case, the START line and the query are logged; the END line is written regardless. A
        /// null flag throws at ToUpper, and the catch logs and rethrows.
        /// </summary>
        internal DataTable GetEntityDetails(int Entity_id, string Email_Show_Limited_Log)
        {
            StringBuilder dbQuery = null;
            DataTable dtResult = null;
            try
            {
                dbQuery = new StringBuilder();
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogInformationMessage("START GetEntityDetails function");
                }

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbQuery.Append("select entity_code,entity_name,entity_home_ccy,entity_alias  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_master with(nolock) where entity_id=").Append(Entity_id).Append("");
                if (Email_Show_Limited_Log.ToUpper() == "N")
                {
                    Logit.LogDebugMessage("GetEntityDetails " + dbQuery.ToString());
                }

                return dtResult = oDBAccess.GetDataTable(dbQuery.ToString());
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetEntityDetails " + ex.ToString());
                Logit.LogErrorMessage(dbQuery.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetEntityDetails function");
                oDBAccess = null;
                dbQuery = null;
                if (dtResult != null)
                    dtResult.Dispose();
            }
        }




        /// <summary>
        /// Returns the LogoPath of the first row Get_Segment_code_Email produces for the deal type,
        /// deal, email event and customer, or "" when there are no rows. The trace is written after
        /// the call, so a failing call is logged only through the catch, whose exec line shows the
        /// first two values.
        /// </summary>
        internal string GetCustSegmentLogo(string DealNo, string Dealtype, string EmailEventName, string Customer_id)
        {
            IDbDataParameter[] parm = null;
            DataTable dtchkEventForImageBody = null;
            try
            {
                dtchkEventForImageBody = new DataTable("dtChkEventForImageBody");
                Logit.LogInformationMessage("START GetCustSegmentLogo function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[4];
                parm[0] = oDBAccess.GetINParameter("@deal_type", Dealtype, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@DealNO", DealNo, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@EmailEventName", EmailEventName, DbType.String);
                parm[3] = oDBAccess.GetINParameter("@Customer_id", Customer_id, DbType.String);

                dtchkEventForImageBody = oDBAccess.GetDataTableFromStProc("Get_Segment_code_Email", parm);

                Logit.LogInformationMessage("EXEC Get_Segment_code_Email @deal_type='" + Dealtype + "',@DealNO='" + DealNo + "',@EmailEventName='" + EmailEventName + "',@Customer_id='" + Customer_id + "'");

                if (dtchkEventForImageBody.Rows.Count > 0)
                {
                    // A missing LogoPath column makes the DataRow indexer throw ArgumentException,
                    // which is logged and rethrown.
                    return dtchkEventForImageBody.Rows[0]["LogoPath"].ToString();
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCustSegmentLogo " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..Get_Segment_code_Email @deal_type='" + Dealtype + "',@DealNO='" + DealNo + "'");
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCustSegmentLogo");
                if (dtchkEventForImageBody != null)
                    dtchkEventForImageBody.Dispose();
            }

        }

        internal DataTable GetAllowRestrictDomainName(string ED_EmailSettingName, string ED_EmailAlertName, string _Dealtype, string Entity_ID)
        {
            IDbDataParameter[] parm = null;
            DataTable dtRestrictDomainName = null;
            try
            {
                Logit.LogInformationMessage("START GetRestrictDomainName function");
                dtRestrictDomainName = new DataTable("dtRestrictDomainName");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                parm = new IDbDataParameter[2];

                parm[0] = oDBAccess.GetINParameter("@EmailEvent", ED_EmailAlertName, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@DealType", _Dealtype, DbType.String);

                Logit.LogInformationMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetRestrictDomainNameList @EmailEvent='" + ED_EmailAlertName + "',@DealType='" + _Dealtype + "'");
                return dtRestrictDomainName = oDBAccess.GetDataTableFromStProc("USP_GetRestrictDomainNameList", parm);

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetRestrictDomainName " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetRestrictDomainNameList @EmailEvent='" + ED_EmailAlertName + "',@DealType='" + _Dealtype + "'");
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetRestrictDomainName");
                if (dtRestrictDomainName != null)
                    dtRestrictDomainName.Dispose();
            }
        }


        /// <summary>
        /// Calls USP_GetTestingEmailIDOnly for a deal, alert and deal type and returns its table.
        /// The same quoted exec line is written before the call and again on failure, so the
        /// failing values can be replayed by hand.
        /// </summary>
        internal DataTable GetCommonDataTestingEmailID(string DealDo, string _Dealtype, string ED_EmailAlertName)
        {
            IDbDataParameter[] parm = null;
            DataTable dtEmailIDDetails = null;
            try
            {
                Logit.LogInformationMessage("START GetCommonDataTestingEmailID function");
                dtEmailIDDetails = new DataTable("dtRestrictDomainName");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                parm = new IDbDataParameter[3];

                parm[0] = oDBAccess.GetINParameter("@DealNo", DealDo, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@EmailEvent", ED_EmailAlertName, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@DealType", _Dealtype, DbType.String);

                Logit.LogInformationMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetTestingEmailIDOnly @DealNo='" + DealDo + "',@EmailEvent='" + ED_EmailAlertName + "',@DealType='" + _Dealtype + "'");

                return dtEmailIDDetails = oDBAccess.GetDataTableFromStProc("USP_GetTestingEmailIDOnly", parm);

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetCommonDataTestingEmailID " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetTestingEmailIDOnly @DealNo='" + DealDo + "',@EmailEvent='" + ED_EmailAlertName + "',@DealType='" + _Dealtype + "'");
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetCommonDataTestingEmailID");
                if (dtEmailIDDetails != null)
                    dtEmailIDDetails.Dispose();
            }
        }

        /// <summary>
        /// Builds, without running, a SELECT over a table-valued function that takes seven
        /// arguments: entity id unquoted, then event code, transaction type, product code and the
        /// primary, secondary and tertiary transaction numbers as quoted literals. For example,
        /// FunctionName " fnX ", entityId 5 and primary D1 give text ending [DBO].[fnX] (  5, ...
        /// 'D1', ...). The Logit parameter hides the field, so the debug line goes to the caller's
        /// logger, and a null logger throws here.
        /// </summary>
        internal string GetFunctionDetailsFromDbQuery(string FunctionName, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string eventCode = "", string transactionType = "", string productCode = "")
        {
            StringBuilder sb = null;
            bool isDocGen = false;
            try
            {
                sb = new StringBuilder();
                sb.Append(" Select *  ");
                sb.Append(" From ");
                // isDocGen is false at this point, so the FROM names the common database.
                if (isDocGen)
                {
                    sb.Append(" [" + PELRORIO_DBN.Instance().DOCGENDBName + "]");
                }
                else
                {
                    sb.Append(" [" + PELRORIO_DBN.Instance().CommonDBName + "]");
                }
                // The name is trimmed and wrapped in brackets, so it must be the plain function
                // name without brackets or a schema.
                sb.Append(".[DBO]." + "[" + FunctionName.Trim().TrimStart().TrimEnd() + "]");
                sb.Append(" (" +
                    "  " + Convert.ToString(entityId) + "," +
                    " '" + SqlText(eventCode) + "'," +
                    " '" + SqlText(transactionType) + "'," +
                    " '" + SqlText(productCode) + "'," +
                    " '" + SqlText(primaryTransNo) + "'," +
                    " '" + SqlText(secondaryTransNo) + "'," +
                    " '" + SqlText(tertiaryTransNo) + "'" +
                    ")");

                Logit.LogDebugMessage(sb.ToString());

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Runs the text from GetFunctionDetailsFromDbQuery on an accessor fetched straight from
        /// the factory. oDBAccess is neither read nor changed, so this call leaves the shared
        /// accessor alone. Any failure, including one while building the text, is rethrown as a
        /// plain Exception whose message carries the function name and inner message, with the
        /// original kept as InnerException.
        /// </summary>
        internal DataTable GetFunctionDataFromDataBase(string FunctionName, int entityId, string primaryTransNo, string secondaryTransNo, string tertiaryTransNo, Logger Logit, string eventCode = "", string transactionType = "", string productCode = "")
        {
            DataTable dtGetFunctionData = null;

            try
            {
                dtGetFunctionData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(GetFunctionDetailsFromDbQuery(FunctionName, entityId, primaryTransNo, secondaryTransNo, tertiaryTransNo, Logit, eventCode, transactionType, productCode));
                return dtGetFunctionData;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occured while GetFunctionDataFromDataBase : " +
                    FunctionName + " : Error - "
                    + ex.Message, ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Calls USP_GetAttachmentPasswordEventList with the alert name and deal type and returns
        /// its table. START is written at debug level and END at information level, so at
        /// information level only the exec line and END appear.
        /// </summary>
        internal DataTable GetAttachmentPasswordEmailEvents(string ED_EmailSettingName, string ED_EmailAlertName, string _Dealtype, string Entity_ID)
        {
            IDbDataParameter[] parm = null;
            DataTable dtResult = null;
            try
            {
                Logit.LogDebugMessage("START GetAttachmentPasswordEmailEvents function");
                dtResult = new DataTable("dtRestrictDomainName");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                parm = new IDbDataParameter[2];

                parm[0] = oDBAccess.GetINParameter("@EmailEvent", ED_EmailAlertName, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@DealType", _Dealtype, DbType.String);

                Logit.LogInformationMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetAttachmentPasswordEventList @EmailEvent='" + ED_EmailAlertName + "',@DealType='" + _Dealtype + "'");

                return dtResult = oDBAccess.GetDataTableFromStProc("USP_GetAttachmentPasswordEventList", parm);

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentPasswordEmailEvents " + ex.ToString());
                Logit.LogErrorMessage("exec " + PELRORIO_DBN.Instance().CommonDBName + "..USP_GetAttachmentPasswordEventList @EmailEvent='" + ED_EmailAlertName + "',@DealType='" + _Dealtype + "'");
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentPasswordEmailEvents");
                if (dtResult != null)
                    dtResult.Dispose();
            }
        }

        
        /// <summary>
        /// Runs USP_Update_Email_Attampt_Counter_onError for the alert, deal and ens_id without
        /// starting a transaction, and returns nothing. Any exception is logged and swallowed, so
        /// the caller's error handling carries on whether or not the counter changed.
        /// </summary>
        internal void UpdateEmailCounterOnError(string _Deal_No, string EmailAlertName, string ENS_ID)
        {
            IDbDataParameter[] parm = null;
            try
            {
                Logit.LogInformationMessage("START UpdateEmailStatusFlag_ForException function");

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[4];
                parm[0] = oDBAccess.GetINParameter("@Ens_Action_Name", EmailAlertName, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@Ens_Deal_Ref", _Deal_No, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@ens_id", ENS_ID, DbType.String);

                oDBAccess.ExecuteStoredProc("USP_Update_Email_Attampt_Counter_onError", parm);
                Logit.LogInformationMessage("On error counter executed.");
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("UpdateEmailStatusFlag_ForException " + ex.ToString());
            }
            finally
            {
                Logit.LogInformationMessage("END UpdateEmailStatusFlag_ForException");
            }

        }

        internal DataTable GetAttachmentEventsFromEmailEvent(string _Deal_No, string EmailEvents, string issuer, string Appmode, string Misc)
        {
            IDbDataParameter[] parm = null;
            DataTable dtResult = null;
            try
            {
                Logit.LogInformationMessage("START GetAttachmentEventsFromEmailEvent sp file name function");
                dtResult = new DataTable("ReadEmailSettings");
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[5];

                parm[0] = oDBAccess.GetINParameter("@EmailEvent", EmailEvents, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@Issuer", issuer, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@Deal_no", _Deal_No, DbType.String);
                parm[3] = oDBAccess.GetINParameter("@AppMode", Appmode, DbType.String);
                parm[4] = oDBAccess.GetINParameter("@Misc", Misc, DbType.String);

                Logit.LogDebugMessage("EXEC GetAttachmentEventFromEmailEvents @EmailEvent='" + EmailEvents + "',@Issuer='" + issuer + "',@Deal_no='" + _Deal_No + "',@AppMode='" + Appmode + "',@Misc='" + Misc + "'");

                return dtResult = oDBAccess.GetDataTableFromStProc("GetAttachmentEventFromEmailEvents", parm);
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentEventsFromEmailEvent " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentEventsFromEmailEvent function");
                oDBAccess = null;
                if (dtResult != null)
                    dtResult.Dispose();
            }
        }

        /// <summary>
        /// Runs a table-valued function with three quoted arguments, in order: setting name, param1
        /// and param3. The result gets a fallback value in three cases. An empty OUTPUT cell in the
        /// first row is replaced by Subject : Invalid email setup. No rows gets an output column
        /// and one row with that text. When the query throws, the catch does the same on the table
        /// it holds, which at that point is the empty table named output.
        /// </summary>
        internal DataTable EvaluateFunction(string _settingName, string _functionName, string param1, string param2, string param3, string Ens_misc2, string Email_Show_Limited_Log)
        {
            DataTable dtEvaluateFunction = null;
            StringBuilder strSQL = null;
            try
            {
                Logit.LogInformationMessage("START EvaluateFunction function");
                strSQL = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parm = new SqlParameter[1];
                parm[0] = new SqlParameter("@SettingName", _settingName);

                // For fnSubj with SET1, A and C as setting, param1 and param3, the text is SELECT
                // * FROM <db>.[dbo].fnSubj('SET1','A','C').
                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].").Append(_functionName).Append("('").Append(SqlText(_settingName)).Append("','").Append(SqlText(param1)).Append("','").Append(SqlText(param3)).Append("')");

                Logit.LogInformationMessage("EvaluateFunction6 : " + strSQL.ToString());

                dtEvaluateFunction = new DataTable("output");

                dtEvaluateFunction = oDBAccess.GetDataTable(strSQL.ToString());

                if (dtEvaluateFunction.Rows.Count > 0)
                {
                    // DBNull's ToString gives an empty string, so a NULL OUTPUT value is replaced
                    // the same way as an empty one.
                    if (dtEvaluateFunction.Columns.Contains("OUTPUT") && dtEvaluateFunction.Rows[0]["OUTPUT"].ToString() == "")
                    {
                        dtEvaluateFunction.NewRow();
                        dtEvaluateFunction.Rows[0]["OUTPUT"] = "Subject : Invalid email setup";
                    }
                    return dtEvaluateFunction;
                }
                else
                {
                    // AcceptChanges marks the added row as unchanged, so the caller receives a
                    // table whose row 0 holds the fallback text and has no pending changes.
                    dtEvaluateFunction.Columns.Add("output", Type.GetType("System.String"));
                    DataRow dr = dtEvaluateFunction.NewRow();
                    dr["output"] = "Subject : Invalid email setup";
                    dtEvaluateFunction.Rows.Add(dr);
                    dtEvaluateFunction.AcceptChanges();
                    return dtEvaluateFunction;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("EvaluateFunction6 " + ex.ToString());
                dtEvaluateFunction.Columns.Add("output", Type.GetType("System.String"));
                DataRow dr = dtEvaluateFunction.NewRow();
                dr["output"] = "Subject : Invalid email setup";
                dtEvaluateFunction.Rows.Add(dr);
                dtEvaluateFunction.AcceptChanges();
                return dtEvaluateFunction;
            }
            finally
            {
                Logit.LogInformationMessage("END EvaluateFunction6 function");
                oDBAccess = null;
                strSQL = null;
                if (dtEvaluateFunction != null)
                    dtEvaluateFunction.Dispose();
            }
        }

        /// <summary>
        /// Runs a function with five quoted arguments: deal number, alert name, entity id, deal
        /// type and ens_id. For example, fnSubject with D1, ALERT, 3, Deal and 77 gives
        /// fnSubject('D1','ALERT','3','Deal','77'). The same three-way fallback as the
        /// seven-argument overload applies. The catch and END lines reuse the EvaluateFunction6
        /// label, while the trace uses EvaluateFunction7.
        /// </summary>
        internal DataTable EvaluateFunction(string Deal_NO, string _functionName, string _EmailAlertName, string _Entity_ID, string _dealType, string ens_id, string Email_Show_Limited_Log, string misc)
        {
            DataTable dtEvaluateFunction = null;
            StringBuilder strSQL = null;
            try
            {
                Logit.LogInformationMessage("START EvaluateFunction function");
                strSQL = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parm = new SqlParameter[1];

                // The entity id is sent as a quoted string here, unlike GetEntityDetails, so the
                // function receives '3' rather than 3.
                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].").Append(_functionName).Append("('").Append(SqlText(Deal_NO)).Append("','").Append(SqlText(_EmailAlertName)).Append("','").Append(SqlText(_Entity_ID)).Append("','").Append(SqlText(_dealType)).Append("','").Append(SqlText(ens_id)).Append("')");

                Logit.LogInformationMessage("EvaluateFunction7 : " + strSQL.ToString());

                dtEvaluateFunction = new DataTable("output");

                dtEvaluateFunction = oDBAccess.GetDataTable(strSQL.ToString());

                if (dtEvaluateFunction.Rows.Count > 0)
                {
                    if (dtEvaluateFunction.Columns.Contains("OUTPUT") && dtEvaluateFunction.Rows[0]["OUTPUT"].ToString() == "")
                    {
                        dtEvaluateFunction.NewRow();
                        dtEvaluateFunction.Rows[0]["OUTPUT"] = "Subject : Invalid email setup";
                    }
                    return dtEvaluateFunction;
                }
                else
                {
                    dtEvaluateFunction.Columns.Add("output", Type.GetType("System.String"));
                    DataRow dr = dtEvaluateFunction.NewRow();
                    dr["output"] = "Subject : Invalid email setup";
                    dtEvaluateFunction.Rows.Add(dr);
                    dtEvaluateFunction.AcceptChanges();
                    return dtEvaluateFunction;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("EvaluateFunction6 " + ex.ToString());

                dtEvaluateFunction.Columns.Add("output", Type.GetType("System.String"));
                DataRow dr = dtEvaluateFunction.NewRow();
                dr["output"] = "Subject : Invalid email setup";
                dtEvaluateFunction.Rows.Add(dr);
                dtEvaluateFunction.AcceptChanges();
                return dtEvaluateFunction;
            }
            finally
            {
                Logit.LogInformationMessage("END EvaluateFunction6 function");
                oDBAccess = null;
                strSQL = null;
                if (dtEvaluateFunction != null)
                    dtEvaluateFunction.Dispose();
            }
        }

        /// <summary>
        /// Runs GetAttachmentFileByte_FXD1 like the three-argument overload, then checks misc5 on
        /// the first row. When misc5 is Y in either case, GeneratedFileBytes is overwritten only if
        /// termsheetAPIByte holds bytes. A zero-length array only logs a warning, and a null one
        /// stores a failure reason on objPAram and logs an error. With no rows, a warning is logged
        /// and the empty table is returned.
        /// </summary>
        internal DataTable GetAttachmentFileByte_termsheet(string _Deal_No, string AttachmentEvent, string EmailAlertName, MonitorTableParameter objPAram)
        {
            IDbDataParameter[] parm = null;
            DataTable dtGetAttachmentFileByteTermsheet = null;
            byte[] termsheetAPIByte = null;
            try
            {
                Logit.LogInformationMessage("START GetAttachmentFileByte_termsheet sp file name function with objParam");
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parm = new IDbDataParameter[3];

                parm[0] = oDBAccess.GetINParameter("@Deal_no", _Deal_No, DbType.String);
                parm[1] = oDBAccess.GetINParameter("@EventCode", AttachmentEvent, DbType.String);
                parm[2] = oDBAccess.GetINParameter("@EmailEvent", EmailAlertName, DbType.String);

                Logit.LogInformationMessage("exec GetAttachmentFileByte_FXD1 @Deal_no='" + _Deal_No + "' ,@EventCode='" + AttachmentEvent + "',@EmailEvent='" + EmailAlertName);

                dtGetAttachmentFileByteTermsheet = oDBAccess.GetDataTableFromStProc("GetAttachmentFileByte_FXD1", parm);

                if (dtGetAttachmentFileByteTermsheet.Rows.Count > 0)
                {
                    Logit.LogDebugMessage("dtGetAttachmentFileByte.Rows.Count > 0");
                    // misc5 is read by name, so the procedure must return that column; otherwise
                    // the DataRow indexer throws ArgumentException, which is logged and rethrown.
                    if (dtGetAttachmentFileByteTermsheet.Rows[0]["misc5"].ToString().ToUpper() == "Y")
                    {
                        Logit.LogInformationMessage("use of API document for attachment.");
                            Logit.LogInformationMessage("use of API DownloadDocument called.");
                            if(termsheetAPIByte != null)
                            {
                            if(termsheetAPIByte.Length != 0)
                                {
                                    dtGetAttachmentFileByteTermsheet.Rows[0]["GeneratedFileBytes"] = termsheetAPIByte;
                                }
                                else
                                {
                                    Logit.LogWarningMessage("bond APIBytes array not filled by API");
                                }
                            }
                            else
                            {
                            // The assignment replaces any failure reason already held in
                            // objPAram.ED_FailureReasons rather than adding to it.
                            objPAram.ED_FailureReasons = "ByteArray by API calling is null,";
                                Logit.LogErrorMessage("ByteArray by API calling is null, please check API logs for more details");
                            }
                        Logit.LogInformationMessage("use of API byte arrar read.");
                        }
                }
                else
                {
                    Logit.LogWarningMessage("dtGetAttachmentFileByte.Rows.Count = 0");
                }
                return dtGetAttachmentFileByteTermsheet;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetAttachmentFileByte_termsheet " + ex.ToString());
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("END GetAttachmentFileByte_termsheet function");
                oDBAccess = null;
                if (dtGetAttachmentFileByteTermsheet != null)
                    dtGetAttachmentFileByteTermsheet.Dispose();
            }
        }
    }
}
