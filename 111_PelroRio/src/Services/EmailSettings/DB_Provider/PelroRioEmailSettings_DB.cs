/*
 * Reads and writes e-mail alert settings in the common database, returning DataTables, booleans,
 * status codes or a string of skipped keys to the service layer. Every method logs its entry
 * through the shared Logger and obtains an IFINIQDBAccess accessor from PELRORIO_DB_FACTORY for
 * DBN.CommonDBName. It then builds either a stored-procedure call or an SQL string whose tables
 * are prefixed with PELRORIO_DBN.Instance().CommonDBName, logs that text and runs it. The accessor
 * sits in one field shared by all methods: some methods replace it on every call, while others
 * create it only when it is still null and otherwise reuse whatever an earlier call left.
 * InsertEmailSetting and UpdateEmailSetting report failure through their return value; every other
 * method logs the exception and rethrows it wrapped in PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using PelroRio.DataContracts.EmailSettings;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.EmailSettings.DB_Provider
{
    /// <summary>
    /// Instances hold only the logger and the accessor field, so every call goes to the database,
    /// and all calls on one instance share that accessor field.
    /// </summary>
    internal class PelroRioEmailSettings_DB
    {
        #region Fields

        /// <summary>
        /// Supplied by the constructor and dereferenced at the start of every method and in every
        /// catch block, so it must not be null.
        /// </summary>
        Logger Logit;
        /// <summary>
        /// Shared by every method. GetEmailSettings, the template, product, entity, event and
        /// alert-name lookups overwrite it on each call. The save, update, delete, copy,
        /// duplicate-check, login-group, receiver and email-group methods create it only when it is
        /// null and otherwise reuse the existing one.
        /// </summary>
        IFINIQDBAccess oDBAccess;

        #endregion

        #region Constructor

        /// <summary>
        /// No database work happens here; the accessor is created by whichever method runs first.
        /// </summary>
        public PelroRioEmailSettings_DB(Logger _Logit)
        {
            this.Logit = _Logit;
        }
        #endregion

        #region Methods
        /// Below function is called to Load the data for grid

        internal DataTable GetEmailSettings(string EmailSetting, string EntityId, string EmailAlertSearch)
        {
            DataTable dtEmailSett = new DataTable("Dummy");
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                // Replaces any accessor left in the shared field, so this lookup always gets a
                // fresh one from the factory.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The array length must equal the number of parameters filled below; an unfilled
                // slot would stay null.
                IDbDataParameter[] oDataParams = new IDbDataParameter[3];
                // ToString().Trim() on a string returns it with leading and trailing spaces
                // removed, e.g. ' Default ' becomes 'Default'. A null argument throws
                // NullReferenceException here, which the catch turns into
                // PelroRioServiceException.
                oDataParams[0] = oDBAccess.GetINParameter("@EmailSettings", EmailSetting.ToString().Trim(), DbType.String);
                oDataParams[1] = oDBAccess.GetINParameter("@EntityId", EntityId.ToString().Trim(), DbType.String);
                oDataParams[2] = oDBAccess.GetINParameter("@EmailAlertSearch", EmailAlertSearch.ToString().Trim(), DbType.String);
                // The logged EXEC line uses the untrimmed values with hand-written quotes, so it
                // is only a readable trace; the query itself runs with the parameters above.
                Logit.LogInformationMessage("GetEmailSettings: EXEC USP_GetEmail_Settings @EmailSettings='" + EmailSetting.ToString()
                    + "',@EntityId='" + EntityId.ToString() + "',@EmailAlertSearch='" + EmailAlertSearch.ToString() + "'");
                // The procedure's result replaces the empty placeholder table created at the
                // start.
                dtEmailSett = oDBAccess.GetDataTableFromStProc("USP_GetEmail_Settings", oDataParams);

            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("GetEmailSettings :" + ee.ToString());
                // The original exception is wrapped, so callers see one exception type for SQL
                // errors, connection failures and null arguments alike.
                throw new PelroRioServiceException(ee);
            }
            // Reached only when the procedure call succeeded, because every failure leaves through
            // the throw above.
            return dtEmailSett;
        }

        /// <summary>
        /// Below function is to Load the TemplateName
        /// </summary>
        internal DataTable GetTemplateCode()
        {
            DataTable dt = new DataTable("Dummy");
            StringBuilder strQry = new StringBuilder();
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Joins Template_master to Scheme_Template with a comma join; the join condition
                // sits in the WHERE clause added next. Both tables are qualified with the common
                // database name, and DB_Com_Methods.WNLC() is appended after the Scheme_Template
                // alias. Template_Id and Template_Name are renamed UF_Template_id and UF_Template,
                // so callers reading this table must use those names.
                strQry.AppendLine(@" Select Template_Id as [UF_Template_id], TM.Template_Code, TM.Template_Name as [UF_Template] " +
                    @" from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_master TM ," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST" + DB_Com_Methods.WNLC() + " ");
                strQry.AppendLine("Where TM.Template_ID = ST.ST_Template_ID");
                // Only templates with an active scheme mapping are returned. With no DISTINCT, a
                // template mapped to two active schemes appears twice.
                strQry.AppendLine("And ST.ActiveYN_Flag = 'Y'");
                strQry.AppendLine("order by TM.Template_Name");
                this.Logit.LogInformationMessage("GetTemplateCode:" + strQry.ToString());
                // No parameters are passed because nothing from the caller is part of this query.
                dt = oDBAccess.GetDataTable(strQry.ToString());
                return dt;
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("GetTemplateCode:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Below function is to Load the existing To,Cc,Bcc Mail ids while Updating the record
        /// </summary>
        internal DataTable GetExistingToCccBcc(string template_id, string emailalertname,
            string product_id)
        {
            DataTable dt = new DataTable("Dummy");
            StringBuilder strQry = new StringBuilder();
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramDetails = new List<IDbDataParameter>();

                // Returns the TO, CC and BCC groups and attachment settings of every setting that
                // matches all three keys. No match gives an empty table, not an exception.
                strQry.AppendLine(@" Select emailgroupto,emailgroupcc,emailgroupbcc,IsAttach,EmailAttachmentEvent from " 
                    + PELRORIO_DBN.Instance().CommonDBName + "" +
                    @"..pelrorio_emailsettings with(NOLOCK) where template_id=@template_id " +
                    @"and emailalertname=@emailalertname " +
                    @"and product_id=@product_id ");
                // A null argument is sent as an empty string, so it matches rows whose column
                // holds an empty string, not rows where the column is NULL.
                paramDetails.Add(oDBAccess.GetINParameter("@template_id", template_id ?? string.Empty, DbType.String));
                paramDetails.Add(oDBAccess.GetINParameter("@emailalertname", emailalertname ?? string.Empty, DbType.String));
                paramDetails.Add(oDBAccess.GetINParameter("@product_id", product_id ?? string.Empty, DbType.String));
                this.Logit.LogInformationMessage("GetExistingToCccBcc:" + strQry.ToString());
                dt = oDBAccess.GetDataTable(strQry.ToString(), paramDetails.ToArray());
                return dt;
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("GetExistingToCccBcc:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// Below function is to to save the records

        internal string InsertEmailSetting(PelroRioEmailSettingsSavetDTO[] arrayobj, string DBFlag)
        {
            // Accumulates the alert names of rows skipped as already present, each followed by a
            // comma; it stays empty when every row is inserted.
            string StrKey = string.Empty;
            DataTable dt = new DataTable("EmailSettings");
            try
            {
                Logit.WriteMethodBeginDebugSymbol();

                // Rows are later read by column name from this table, so every column name used
                // below must exist in the table ToDataTable builds from the DTO. DataTable column
                // lookup falls back to a case-insensitive match, which is why 'emailalertname' and
                // 'EmailAlertName' reach the same column. A name with no match throws and ends the
                // whole batch.
                dt = arrayobj.ToDataTable<PelroRioEmailSettingsSavetDTO>();

                // Created only when no earlier call left an accessor in the shared field.
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                StringBuilder sbQry = new StringBuilder();
                StringBuilder sbQry1 = new StringBuilder();
                int intResult = 0;
                // Rows are processed one at a time with no transaction around the loop. Rows
                // inserted before a failure stay in the table even though the method then returns
                // 'ERROR'.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Both builders are recreated on each pass so that one row's SQL is not
                    // appended to the previous row's text.
                    sbQry1 = new StringBuilder();
                    sbQry = new StringBuilder();
                    List<IDbDataParameter> lstSelectParams = new List<IDbDataParameter>();
                    // A row counts as already present only when alert name, template, setting
                    // name, entity and product all match one stored record. A row that differs in
                    // any one of these is inserted as a new record.
                    sbQry.AppendLine("Select id from " + PELRORIO_DBN.Instance().CommonDBName + "" +
                        @"..pelrorio_emailsettings with(NOLOCK) where emailalertname=@emailalertname");
                    sbQry.AppendLine(" and template_id=@template_id");
                    sbQry.AppendLine(" and settingname=@settingname");
                    sbQry.AppendLine(" and entity_id=@entity_id");
                    sbQry.AppendLine(" and product_id=@product_id");
                    // Alert name and template id are sent as they are, while setting name, entity
                    // and product are trimmed before the comparison.
                    lstSelectParams.Add(oDBAccess.GetINParameter("@emailalertname", dt.Rows[i]["emailalertname"].ToString(), DbType.String));
                    lstSelectParams.Add(oDBAccess.GetINParameter("@template_id", dt.Rows[i]["template_id"].ToString(), DbType.String));
                    lstSelectParams.Add(oDBAccess.GetINParameter("@settingname", dt.Rows[i]["SettingName"].ToString().Trim(), DbType.String));
                    lstSelectParams.Add(oDBAccess.GetINParameter("@entity_id", dt.Rows[i]["EntityId"].ToString().Trim(), DbType.String));
                    lstSelectParams.Add(oDBAccess.GetINParameter("@product_id", dt.Rows[i]["product_id"].ToString().Trim(), DbType.String));
                    // Worked example: with rows for alerts A and B where only A exists, B is
                    // inserted and StrKey becomes 'A,'. If both exist, nothing is inserted and the
                    // result is 'A,B,'.
                    if (oDBAccess.GetDataTable(sbQry.ToString(), lstSelectParams.ToArray()).Rows.Count > 0)
                    {
                        StrKey = StrKey + dt.Rows[i]["emailalertname"].ToString() + ",";
                    }
                    else
                    {
                        List<IDbDataParameter> lstInsertParams = new List<IDbDataParameter>();
                        // The column list and the values list must stay aligned. There are 23
                        // columns and 22 parameters; CreatedAt, the eighteenth column, takes a
                        // server expression instead of a parameter.
                        sbQry1.Append("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "" +
                            @"..pelrorio_emailsettings( ");
                        sbQry1.Append(" SettingName,SMTPSeverName,SMTPPortNo,UserName,UserPAssword");
                        sbQry1.Append(" ,SenderName,SenderEmail,UserAuthentication,IsSSL,EmailAlertName");
                        sbQry1.Append(" ,EmailGroupTO,EmailGroupCC,EmailGroupBCC,template_id,product_id,TemplateFullPath");
                        sbQry1.Append(" ,CreatedBy,CreatedAt,");
                        sbQry1.Append(" entity_id,IsAttach,EmailAttachmentEvent,email_subject,EventType");
                        sbQry1.Append(")");
                        sbQry1.Append("values(");
                        sbQry1.Append("@SettingName,");
                        sbQry1.Append("@SMTPSeverName,");
                        sbQry1.Append("@SMTPPortNo,");
                        sbQry1.Append("@UserName,");
                        sbQry1.Append("@UserPAssword,");
                        sbQry1.Append("@SenderName,");
                        sbQry1.Append("@SenderEmail,");
                        sbQry1.Append("@UserAuthentication,");
                        sbQry1.Append("@IsSSL,");
                        sbQry1.Append("@EmailAlertName,");
                        sbQry1.Append("@EmailGroupTO,");
                        sbQry1.Append("@EmailGroupCC,");
                        sbQry1.Append("@EmailGroupBCC,");
                        sbQry1.Append("@template_id,");
                        sbQry1.Append("@product_id,");
                        sbQry1.Append("@TemplateFullPath,");

                        sbQry1.Append("@CreatedBy,");
                        // CreatedAt comes from the database server's clock, formatted as text by
                        // format(). Any CreatedAt value in the row is ignored on insert.
                        sbQry1.Append("  format(getdate(), 'dd-MMM-yyyy HH:mm:ss tt') ,  ");

                        sbQry1.Append("@EntityId,");
                        // The placeholder is @IsAttached while the column is IsAttach. The
                        // parameter name added below must match this placeholder, not the column
                        // name.
                        sbQry1.Append("@IsAttached,");
                        sbQry1.Append("@EmailAttachmentEvent,");
                        sbQry1.Append("@email_subject,");
                        sbQry1.Append("@EventType");

                        sbQry1.Append(")");
                        // Every value goes in as a string through ToString(). A DBNull cell
                        // becomes an empty string, so missing values are stored as empty text
                        // rather than NULL.
                        lstInsertParams.Add(oDBAccess.GetINParameter("@SettingName", dt.Rows[i]["SettingName"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@SMTPSeverName", dt.Rows[i]["SMTPSeverName"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@SMTPPortNo", dt.Rows[i]["SMTPPortNo"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@UserName", dt.Rows[i]["UserName"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@UserPAssword", dt.Rows[i]["UserPAssword"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@SenderName", dt.Rows[i]["SenderName"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@SenderEmail", dt.Rows[i]["SenderEmail"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@UserAuthentication", dt.Rows[i]["UserAuthentication"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@IsSSL", dt.Rows[i]["IsSSL"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@EmailAlertName", dt.Rows[i]["EmailAlertName"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@EmailGroupTO", dt.Rows[i]["EmailGroupTO"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@EmailGroupCC", dt.Rows[i]["EmailGroupCC"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@EmailGroupBCC", dt.Rows[i]["EmailGroupBCC"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@template_id", dt.Rows[i]["template_id"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@product_id", dt.Rows[i]["product_id"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@TemplateFullPath", dt.Rows[i]["TemplateFullPath"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@CreatedBy", dt.Rows[i]["CreatedBy"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@EntityId", dt.Rows[i]["EntityId"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@IsAttached", dt.Rows[i]["IsAttached"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@EmailAttachmentEvent", dt.Rows[i]["EmailAttachmentEvent"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@email_subject", dt.Rows[i]["email_subject"].ToString(), DbType.String));
                        lstInsertParams.Add(oDBAccess.GetINParameter("@EventType", dt.Rows[i]["EventType"].ToString(), DbType.String));
                        Logit.LogInformationMessage("InsertEmailSetting:" + sbQry1.ToString());
                        oDBAccess.ExecuteSQL(sbQry1.ToString(), lstInsertParams.ToArray(), ref intResult);
                    }

                }
                // Returns the comma-terminated list of skipped alert names. It is empty when the
                // array was empty or every row was new.
                return StrKey;
            }
            catch (Exception ee)
            {
                // Failure is reported in-band, and the exception itself is only logged. Callers
                // tell it apart from a list of skipped names only by this exact value.
                StrKey = "ERROR";
                Logit.LogErrorMessage("InsertEmailSetting:" + ee.ToString());
                return StrKey;
            }
            finally
            {
                // Runs on both the success and the error path, after the return value has already
                // been fixed.
                dt = null;
            }
        }


        /// Below function is to update the  records

        internal int UpdateEmailSetting(PelroRioEmailSettingsSavetDTO[] obj, string lblHideID,bool IsTemplateEmpty)
        {
            // ExecuteSQL writes a value back into this variable for each statement through ref.
            // Only the value from the last row is tested after the loop.
            int strResult = 0;
            // Counts the rows whose UPDATE statement ran without throwing.
            int updatecount = 0;
            try
            {
                Logit.WriteMethodBeginDebugSymbol();

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                DataTable dt = new DataTable("UpdateEmailSettings");
                dt = obj.ToDataTable<PelroRioEmailSettingsSavetDTO>();


                StringBuilder sbQry;
                // There are 24 slots for 21 or 23 parameters. Slots 0–20 are always filled, slots
                // 21 and 22 only when a template is supplied, and slot 23 is never filled.
                IDbDataParameter[] oDataParams = new IDbDataParameter[24];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                     sbQry = new StringBuilder();
                     // Reallocated on every pass because the array is set to null at the end of
                     // each pass; without this line the second row would index a null array.
                     oDataParams = new IDbDataParameter[24];
                    // Every row updates the record whose ID is lblHideID. With several rows, the
                    // same record is written repeatedly and the last row's values are what remain.
                    sbQry.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "" +
                        @"..pelrorio_emailsettings ");
                    sbQry.AppendLine(" set");
                    sbQry.AppendLine(" smtpsevername=@smtpsevername");
                    sbQry.AppendLine(" ,smtpportno=@smtpportno");
                    sbQry.AppendLine(" ,username=@username");
                    sbQry.AppendLine(" ,userpassword=@userpassword");
                    sbQry.AppendLine(" ,sendername=@sendername");
                    sbQry.AppendLine(" ,senderemail=@senderemail");
                    sbQry.AppendLine(" ,userauthentication=@userauthentication");
                    sbQry.AppendLine(" ,isssl=@isssl");
                    sbQry.AppendLine(" ,CreatedBy=@CreatedBy");
                    // Each update overwrites CreatedBy with the row's value and CreatedAt with the
                    // server time, and clears UnVerify_File_Image.
                    sbQry.AppendLine(" ,CreatedAt=getdate()");
                    sbQry.AppendLine(" ,UnVerify_File_Image=null");
                    sbQry.AppendLine(" ,emailalertname=@emailalertname");
                    sbQry.AppendLine(" ,template_id=@template_id");
                    sbQry.AppendLine(" ,product_id=@product_id");
                    sbQry.AppendLine(" ,emailgroupto=@emailgroupto");
                    sbQry.AppendLine(" ,emailgroupcc=@emailgroupcc");
                    sbQry.AppendLine(" ,emailgroupbcc=@emailgroupbcc");
                    sbQry.AppendLine(" , IsAttach=@IsAttached ");
                    sbQry.AppendLine(" , EmailAttachmentEvent=@EmailAttachmentEvent ");
                    sbQry.AppendLine(" , entity_Id=@EntityId ");
                    // When IsTemplateEmpty is true, TemplateFullPath and Verify_File_Image keep
                    // their stored values. When it is false, both are replaced from the row.
                    if (IsTemplateEmpty != true)
                    {
                        sbQry.AppendLine(" ,TemplateFullPath=@TemplateFullPath");
                        sbQry.AppendLine(" , Verify_File_Image=@fileContent ");
                    }                    
                    sbQry.AppendLine(" where ");
                    sbQry.AppendLine(" ID  = @id");

                    oDataParams[0] = oDBAccess.GetINParameter("@smtpsevername", dt.Rows[i]["SMTPSeverName"].ToString(), DbType.String);
                    oDataParams[1] = oDBAccess.GetINParameter("@smtpportno", dt.Rows[i]["SMTPPortNo"].ToString(), DbType.String);
                    oDataParams[2] = oDBAccess.GetINParameter("@username", dt.Rows[i]["UserName"].ToString(), DbType.String);
                    oDataParams[3] = oDBAccess.GetINParameter("@userpassword", dt.Rows[i]["UserPAssword"].ToString(), DbType.String);
                    oDataParams[4] = oDBAccess.GetINParameter("@sendername", dt.Rows[i]["SenderName"].ToString(), DbType.String);
                    oDataParams[5] = oDBAccess.GetINParameter("@senderemail", dt.Rows[i]["SenderEmail"].ToString(), DbType.String);
                    oDataParams[6] = oDBAccess.GetINParameter("@userauthentication", dt.Rows[i]["UserAuthentication"].ToString(), DbType.String);
                    oDataParams[7] = oDBAccess.GetINParameter("@isssl", dt.Rows[i]["IsSSL"].ToString(), DbType.String);
                    oDataParams[8] = oDBAccess.GetINParameter("@CreatedBy", dt.Rows[i]["CreatedBy"].ToString(), DbType.String);
                    oDataParams[9] = oDBAccess.GetINParameter("@CreatedAt", dt.Rows[i]["CreatedAt"].ToString(), DbType.String);
                    oDataParams[10] = oDBAccess.GetINParameter("@settingname", dt.Rows[i]["SettingName"].ToString(), DbType.String);
                    oDataParams[11] = oDBAccess.GetINParameter("@emailalertname", dt.Rows[i]["EmailAlertName"].ToString(), DbType.String);
                    // Recipient groups are lower-cased before saving, e.g. 'Ops,Desk' becomes
                    // 'ops,desk'; InsertEmailSetting stores them unchanged.
                    oDataParams[12] = oDBAccess.GetINParameter("@emailgroupto", dt.Rows[i]["EmailGroupTO"].ToString().ToLower(), DbType.String);
                    oDataParams[13] = oDBAccess.GetINParameter("@emailgroupcc", dt.Rows[i]["EmailGroupCC"].ToString().ToLower(), DbType.String);
                    oDataParams[14] = oDBAccess.GetINParameter("@emailgroupbcc", dt.Rows[i]["EmailGroupBCC"].ToString().ToLower(), DbType.String);
                    // The only key in the WHERE clause, and the same value for every row.
                    oDataParams[15] = oDBAccess.GetINParameter("@id", lblHideID, DbType.String);
                    oDataParams[16] = oDBAccess.GetINParameter("@IsAttached", dt.Rows[i]["IsAttached"].ToString(), DbType.String);
                    oDataParams[17] = oDBAccess.GetINParameter("@EmailAttachmentEvent", dt.Rows[i]["EmailAttachmentEvent"].ToString(), DbType.String);
                    oDataParams[18] = oDBAccess.GetINParameter("@EntityId", dt.Rows[i]["EntityId"].ToString(), DbType.String);
                    oDataParams[19] = oDBAccess.GetINParameter("@Template_id", dt.Rows[i]["template_id"].ToString(),DbType.String);
                    oDataParams[20] = oDBAccess.GetINParameter("@product_id", dt.Rows[i]["product_id"].ToString(), DbType.String);

                    if (IsTemplateEmpty != true)
                    {
                        oDataParams[21] = oDBAccess.GetINParameter("@TemplateFullPath", dt.Rows[i]["TemplateFullPath"].ToString(), DbType.String);
                        // Passed as an object with DbType.Binary, so the image cell does not go
                        // through ToString like the other values, which would turn a byte array
                        // into its type name.
                        oDataParams[22] = (oDBAccess.GetINObjectParameter("@fileContent", dt.Rows[i]["Verify_File_Image"], DbType.Binary));
                    }

                    Logit.LogInformationMessage("UpdateEmailSetting:" + sbQry.ToString());
                    Logit.LogInformationMessage("@smtpsevername" + dt.Rows[i]["SMTPSeverName"].ToString());
                    Logit.LogInformationMessage("@smtpportno" + dt.Rows[i]["SMTPPortNo"].ToString());
                    Logit.LogInformationMessage("@username" + dt.Rows[i]["UserName"].ToString());
                    // The password is logged as a fixed mask, while the other values are written
                    // to the log as they are.
                    Logit.LogInformationMessage("@userpassword" + "******");
                    Logit.LogInformationMessage("@sendername" + dt.Rows[i]["SenderName"].ToString());
                    Logit.LogInformationMessage("@senderemail" + dt.Rows[i]["SenderEmail"].ToString());
                    Logit.LogInformationMessage("@userauthentication" + dt.Rows[i]["UserAuthentication"].ToString());
                    Logit.LogInformationMessage("@isssl" + dt.Rows[i]["IsSSL"].ToString());
                    Logit.LogInformationMessage("@CreatedBy" + dt.Rows[i]["CreatedBy"].ToString());
                    Logit.LogInformationMessage("@CreatedAt" + dt.Rows[i]["CreatedAt"].ToString());
                    Logit.LogInformationMessage("@settingname" + dt.Rows[i]["SettingName"].ToString());
                    Logit.LogInformationMessage("@emailalertname" + dt.Rows[i]["EmailAlertName"].ToString());
                    Logit.LogInformationMessage("@emailgroupto" + dt.Rows[i]["EmailGroupTO"].ToString());
                    Logit.LogInformationMessage("@emailgroupcc" + dt.Rows[i]["EmailGroupCC"].ToString());
                    Logit.LogInformationMessage("@emailgroupbcc" + dt.Rows[i]["EmailGroupBCC"].ToString());
                    Logit.LogInformationMessage("@id" + lblHideID);
                    Logit.LogInformationMessage("@IsAttached" + dt.Rows[i]["IsAttached"].ToString());
                    Logit.LogInformationMessage("@EmailAttachmentEvent" + dt.Rows[i]["EmailAttachmentEvent"].ToString());
                    Logit.LogInformationMessage("@EntityId" + dt.Rows[i]["EntityId"].ToString());
                    Logit.LogInformationMessage("@Template_id" + dt.Rows[i]["template_id"].ToString());
                    Logit.LogInformationMessage("@product_id" + dt.Rows[i]["product_id"].ToString());
                    if (IsTemplateEmpty != true)
                    {
                        Logit.LogInformationMessage("@TemplateFullPath" + dt.Rows[i]["TemplateFullPath"].ToString());
                    }

                    oDBAccess.ExecuteSQL(sbQry.ToString(), oDataParams, ref strResult);
                    // Dropped here and rebuilt at the top of the next pass, so no row reuses
                    // another row's parameter objects.
                    oDataParams = null;
                    updatecount = updatecount + 1;
                }

                // Status codes: 0 when the last statement reported zero, and also for an empty
                // array, since no statement ran and strResult stays 0. Otherwise 1 when the
                // processed count equals the row count, else 2; 3 comes from the catch. Example:
                // two rows, last reporting 1, returns 1.
                if (strResult == 0)
                    return 0;
                if (updatecount == dt.Rows.Count)
                    return 1;
                else
                    return 2;
            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("UpdateEmailSetting:" + ee.ToString());
                // The exception is only logged. Rows updated before it stay updated, and the
                // caller sees just the code 3.
                return 3;
            }
        }

        /// Below function is to delete the  records

        internal bool DeleteEmailSetting(string SettingID)
        {
            DataTable dtEmailSett = new DataTable("Dummy");
            try
            {
                Logit.WriteMethodBeginDebugSymbol();

                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Built directly as a SqlClient SqlParameter instead of through GetINParameter, so
                // its type is inferred from the string value. A null SettingID fails at the log
                // line below and surfaces as PelroRioServiceException.
                IDbDataParameter[] oDataParams = new IDbDataParameter[] { new SqlParameter("@EmailSettingID", SettingID) };
                Logit.LogInformationMessage("GetEmailSettings: EXEC USP_Delete_Email_Settings @EmailSettingID='" + SettingID.ToString() + "'");
                // Passes on the success flag from ExecuteStoredProc; failures that throw are
                // rethrown rather than turned into false.
                if (oDBAccess.ExecuteStoredProc("USP_Delete_Email_Settings", oDataParams))
                    return true;
                else
                    return false;
            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("DeleteEmailSetting:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// Below function is to check existing  records

        internal bool CheckDuplicateEmailSetting_Insert(string EmailAlertQID, string TemplateID)
        {
            DataTable dtEmailSettings = new DataTable("Dummy");
            List<IDbDataParameter> lstDataParam = new List<IDbDataParameter>();
            string strKey = string.Empty;
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                lstDataParam.Add((oDBAccess.GetINParameter("@EmailAlertName", EmailAlertQID, DbType.String)));
                lstDataParam.Add((oDBAccess.GetINParameter("@TemplateID", TemplateID, DbType.String)));
                // An output parameter of size 500 that the procedure fills. It is the third item
                // added, which is why the check below reads index 2; changing the add order breaks
                // that read.
                lstDataParam.Add((oDBAccess.GetOUTParameter("@output", 500, DbType.String)));
                Logit.LogInformationMessage("CheckDuplicateEmailSetting_Insert: EXEC USP_CheckDuplicateEmailSetting_Insert @EmailAlertName='" + EmailAlertQID.ToString() + "',@TemplateID='" + TemplateID.ToString() + "'");
                // The return value of ExecuteStoredProc is ignored here; only the output parameter
                // decides the result.
                oDBAccess.ExecuteStoredProc("USP_CheckDuplicateEmailSetting_Insert", lstDataParam.ToArray());

                // Convert.ToString turns null or DBNull into an empty string, so a missing output
                // gives false. 'True', 'true' and 'TRUE' all give true after ToUpper; any other
                // text gives false.
                if (Convert.ToString(lstDataParam[2].Value).ToUpper() == "TRUE")
                    return true;
                else
                    return false;


            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("CheckDuplicateEmailSetting_Insert:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// Below function is to check existing  records

        internal bool CheckDuplicateEmailSetting_Update(string EmailSetting, string EmailAlertQID, string TemplateID,string lblRowID)
        {
            DataTable dtEmailSettings = new DataTable("Dummy");
            List<IDbDataParameter> lstDataParam = new List<IDbDataParameter>();
            string strKey = string.Empty;
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Only the alert id and the setting name are sent. The output is read back from
                // index 2, as in the insert check, so the add order again matters.
                lstDataParam.Add((oDBAccess.GetINParameter("@EmailAlertQID", EmailAlertQID, DbType.String)));
                lstDataParam.Add((oDBAccess.GetINParameter("@EmailSetting", EmailSetting, DbType.String)));
                lstDataParam.Add((oDBAccess.GetOUTParameter("@output", 500, DbType.String)));
                Logit.LogInformationMessage("CheckDuplicateEmailSetting_Update: EXEC USP_CheckDuplicateEmailSetting_Update @EmailAlertQID='" + EmailAlertQID.ToString() + "',@EmailSetting='"+EmailSetting.ToString());
                oDBAccess.ExecuteStoredProc("USP_CheckDuplicateEmailSetting_Update", lstDataParam.ToArray());

                // Same comparison as the insert check: the uppercased output must equal 'TRUE' for
                // a true result.
                if (Convert.ToString(lstDataParam[2].Value).ToUpper() == "TRUE")
                    return true;
                else
                    return false;


            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("CheckDuplicateEmailSetting_Update:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// Below function is to Copy the  records

        internal bool CopyEmailSetting(string SettingID, string EmailSettings)
        {
            DataTable dtEmailSett = new DataTable("Dummy");
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // @NewEmailSettingName carries EmailSettings and @ID carries SettingID, the
                // reverse of the method's argument order. Both are SqlParameters with types
                // inferred from the values.
                IDbDataParameter[] oDataParams = new IDbDataParameter[] { new SqlParameter("@NewEmailSettingName", EmailSettings),
                new SqlParameter("@ID", SettingID)};
                Logit.LogInformationMessage("CopyEmailSetting: EXEC Usp_CopyEmailSettings @NewEmailSettingName='" + EmailSettings.ToString() + "',@ID='" + SettingID.ToString() + "'");
                // Passes on the procedure's success flag; any exception is wrapped and rethrown
                // instead.
                if (oDBAccess.ExecuteStoredProc("Usp_CopyEmailSettings", oDataParams))
                    return true;
                else
                    return false;
            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("CopyEmailSetting:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// GetEmailPopupSelectionForPopup

        internal DataTable GetEmailPopupSelectionForPopup(string SelectionString)
        {
            DataTable dtSelect = new DataTable("Dummy");
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                // Always replaces the shared accessor with a new one before the call.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oDataParams = new IDbDataParameter[1];
                // The value is trimmed before sending. A null SelectionString throws here and
                // returns to the caller as PelroRioServiceException.
                oDataParams[0] = oDBAccess.GetINParameter("@SelectionString", SelectionString.ToString().Trim(), DbType.String);
                Logit.LogInformationMessage("GetEmailPopupSelectionForPopup: EXEC USP_GET_EmailForSelectionPopup @SelectionString='"
                    + SelectionString.ToString() + "'");
                dtSelect = oDBAccess.GetDataTableFromStProc("USP_GET_EmailForSelectionPopup", oDataParams);
            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("GetEmailPopupSelectionForPopup:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
            return dtSelect;
        }


        /// Below function is to Load the Email_Address
        internal DataTable GetEmailPopupForLogin_Group(string Login_Group)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strQry = new StringBuilder();
                List<IDbDataParameter> paramDetails = new List<IDbDataParameter>();
                // The login table is qualified with the common database name, while
                // dbo.ParmsToList is not and so resolves in the connection's current database.
                // Each value that ParmsToList returns for the input and the ',' separator is
                // matched against login.u_id.
                strQry.AppendLine("select Primary_Email_Address AS [Email_Address]  from " + PELRORIO_DBN.Instance().CommonDBName + "..login where u_id in" +
                "(select * from dbo.ParmsToList(@Login_Group ,',' ))");
                // A null group list is sent as an empty string instead of failing.
                paramDetails.Add(oDBAccess.GetINParameter("@Login_Group", Login_Group ?? string.Empty, DbType.String));
                this.Logit.LogInformationMessage("GetEmailPopupForLogin_Group:" + strQry.ToString());
                dt = oDBAccess.GetDataTable(strQry.ToString(), paramDetails.ToArray());
                return dt;
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("GetEmailPopupForLogin_Group:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }




        /// <summary>
        /// Below function is to Load the From Drop Down
        /// </summary>
        internal DataTable ReceiverInfo()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strQry = new StringBuilder();
                // Lists the Common_Data values of type 'Email_Alert' in sorted order. Every row
                // also gets a constant FileName column holding 'Select', so the table always has
                // these two columns.
                strQry.AppendLine("select Data_Value as Data_Value,'Select' as FileName" +
                    @" from " + PELRORIO_DBN.Instance().CommonDBName + "" +
                    @"..Common_Data with(NOLOCK) where Data_Type='Email_Alert'" +
                    @" order by Data_Value ");
                this.Logit.LogInformationMessage("ReceiverInfo:" + strQry.ToString());
                dt = oDBAccess.GetDataTable(strQry.ToString());
                return dt;
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("ReceiverInfo:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Below function is to Load the Email GRoup
        /// </summary>
        internal DataTable GetEmail_Group()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strQry = new StringBuilder();
                // Returns every email_identifier_code, renamed Email_Group, with no filter and no
                // parameters, sorted by code.
                strQry.AppendLine("select email_identifier_code as [Email_Group] from " + PELRORIO_DBN.Instance().CommonDBName + "" +
                     @"..Email_Identifier_Setup with(NOLOCK) order by email_identifier_code");
                this.Logit.LogInformationMessage("GetEmail_Group:" + strQry.ToString());
                dt = oDBAccess.GetDataTable(strQry.ToString());
                return dt;
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("GetEmail_Group:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Below function is to Load the ProductCode
        /// </summary>
        internal DataTable GetProductCode(string template_code)
        {
            DataTable dt = new DataTable("Dummy");
            StringBuilder strQry = new StringBuilder();
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Same join and filters as GetTemplateCode, but it keeps the column names
                // Template_Id, Template_Code and Template_Name, and Template_master is also read
                // with NOLOCK. AppendLine ends the first part with a line break, so the
                // Scheme_Template table follows on a new line of the same FROM clause.
                strQry.AppendLine(@" Select TM.Template_Id , TM.Template_Code, TM.Template_Name from " + PELRORIO_DBN.Instance().CommonDBName + "" +
                    @"..Template_master TM with(NOLOCK),")
                    .Append(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST " + DB_Com_Methods.WNLC() + " ");
                strQry.AppendLine("Where TM.Template_ID = ST.ST_Template_ID");
                strQry.AppendLine("And ST.ActiveYN_Flag = 'Y'");
                strQry.AppendLine("order by TM.Template_Name");
                this.Logit.LogInformationMessage("GetProductCode:" + strQry.ToString());
                dt = oDBAccess.GetDataTable(strQry.ToString());
                return dt;
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("GetProductCode:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        internal DataTable GetMappedEmailGrops(string id)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                StringBuilder strQry = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramDetails = new List<IDbDataParameter>();

                // Returns the TO, CC and BCC groups of the setting with the given id, or an empty
                // table when none matches. DB_Com_Methods.WNLC() follows the table name.
                strQry.AppendLine(@" Select EmailGroupTO,EmailGroupCC,EmailGroupBCC from " 
                    + PELRORIO_DBN.Instance().CommonDBName + "" +
                    @"..PelroRio_EmailSettings " + DB_Com_Methods.WNLC()+ " where id=@id");
                // A null id is sent as an empty string.
                paramDetails.Add(oDBAccess.GetINParameter("@id", id ?? string.Empty, DbType.String));
                this.Logit.LogInformationMessage("GetMappedEmailGrops:" + strQry.ToString());
                dt = oDBAccess.GetDataTable(strQry.ToString(), paramDetails.ToArray());
                return dt;
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("GetMappedEmailGrops:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Below function is to Load the Entity
        /// </summary>
        internal DataTable GetEntity(string username)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                StringBuilder strQry = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramDetails = new List<IDbDataParameter>();
                // Entity_Member_Map has no database prefix, so it resolves in the connection's
                // current database, while Entity_Master is qualified. Only mappings of Member_Type
                // 'L' to entities with ActiveYN 'Y' for this member are kept, and DISTINCT reduces
                // repeated mappings to one row per entity.
                strQry.AppendLine(@" select distinct mm.Entity_Id, entity_name from Entity_Member_Map as mm, " +
                    @" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master as em " + DB_Com_Methods.WNLC() + " " +
                    @" where mm.Member_Type = 'L' and" +
                    @" em.entity_id = mm.Entity_Id and" +
                    @" em.ActiveYN = 'Y' and" +
                    @" Member_Id = @UserName" +
                    @" order by em.entity_name ");
                // The username is passed as given, without the empty-string fallback for null that
                // other lookups apply.
                paramDetails.Add(oDBAccess.GetINParameter("@UserName", username, DbType.String));
                Logit.LogInformationMessage("GetEntity:" + strQry.ToString());
                // Logged on its own because the SQL text logged above shows only the placeholder.
                Logit.LogInformationMessage("@UserName:" + username);
                return oDBAccess.GetDataTable(strQry.ToString(), paramDetails.ToArray());
            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("GetEntity:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Below function is to Load the EmailAlert
        /// </summary>
        internal DataTable GetEmailAlert()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                StringBuilder strQry = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Returns the name and code of every Event_Master row sorted by name, with no
                // filter and no parameters.
                strQry.AppendLine(@" select  Event_Name, Event_Code from " +
                    @" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master " + DB_Com_Methods.WNLC() + " order by Event_Name  ");
                Logit.LogInformationMessage("GetEmailAlert:" + strQry.ToString());
                return oDBAccess.GetDataTable(strQry.ToString());
            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("GetEmailAlert:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }
        /// <summary>
        /// Below function is to check if the Emailalert with the same name exists
        /// </summary>
        internal bool CheckIfAlertNameExists(string emailAlertName)
        {
            try
            {
                Logit.WriteMethodBeginDebugSymbol();
                StringBuilder strQry = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramDetails = new List<IDbDataParameter>();

                // DISTINCT gives at most one row for the name; only whether any row comes back
                // matters to the result.
                strQry.AppendLine(@" select distinct emailalertname from " +
                    @"  " + PELRORIO_DBN.Instance().CommonDBName + "" +
                    @"..pelrorio_emailsettings " + DB_Com_Methods.WNLC() + "where emailalertname = @emailAlertName");
                paramDetails.Add(oDBAccess.GetINParameter("@emailAlertName", emailAlertName ?? string.Empty, DbType.String));
                this.Logit.LogInformationMessage("CheckIfAlertNameExists:" + strQry.ToString());
                // Zero rows means no stored setting uses the name. A null name is checked as an
                // empty string.
                if (oDBAccess.GetDataTable(strQry.ToString(), paramDetails.ToArray()).Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ee)
            {
                Logit.LogErrorMessage("CheckIfAlertNameExists:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Below function is to Load the product details
        /// </summary>
        internal DataTable DB_GetProductDetails()
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                StringBuilder strQry = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.Logit.LogInformationMessage("DB_GetProductDetails:exec USP_GetProductDetailsForEmail");                
                // Passes null instead of a parameter array because the procedure is called without
                // parameters; the result table is returned directly.
                return oDBAccess.GetDataTableFromStProc("USP_GetProductDetailsForEmail", null);
                
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("DB_GetProductDetails:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }

        /// <summary>
        /// Below function is to Load the Event_Code,Event_Name
        /// </summary>
        public DataTable DB_GetEventCode(string eventName)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                this.Logit.WriteMethodBeginDebugSymbol();
                StringBuilder strQry = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramDetails = new List<IDbDataParameter>();
                strQry.AppendLine(@"  select event_code,event_name from " +
                    @" " + PELRORIO_DBN.Instance().CommonDBName + "..event_master ");
                // An empty string skips the filter and returns every event. Null is not equal to
                // "", so it adds the filter with an empty value; that gives like '%%', which
                // matches every non-null event_name.
                if (eventName != "")
                {
                    // The wildcards are joined in SQL around the parameter, so the caller's text
                    // stays a parameter. Example: 'Trade' becomes like '%Trade%' and matches
                    // 'Daily Trade Alert'; any % or _ in the input still act as wildcards.
                    strQry.AppendLine("where event_name like '%' + @eventName + '%' ");
                    paramDetails.Add(oDBAccess.GetINParameter("@eventName", eventName ?? string.Empty, DbType.String));
                }
                strQry.AppendLine(" order by  event_name");
                this.Logit.LogInformationMessage("DB_GetEventCode:" + strQry.ToString());
                // When no filter was added, the parameter array passed here is empty.
                return oDBAccess.GetDataTable(strQry.ToString(), paramDetails.ToArray());
            }
            catch (Exception ee)
            {
                this.Logit.LogErrorMessage("DB_GetEventCode:" + ee.ToString());
                throw new PelroRioServiceException(ee);
            }
        }        
        #endregion
    }
}
