/*
 * Writes, updates and deletes rows of the Registeration table in the common database, and keeps a
 * Registration_Log history of each change when that log table exists.
 * DB_InsertUpdate_Registration_Info and DB_Delete_RegInfo build parameterised SQL from a
 * PELRORIO_Application_Info. Each calls DB_InsertUpdate_Registration_AuditTrail on the same
 * accessor before running its own statement, then records a general audit entry through
 * PELRORIO_Audit_Manager. The log writer runs first so that, on an update, it can copy the row as
 * it stood before the change. Optional columns are added to each statement only when the table has
 * them, and the expiry date and password are stored encrypted.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

#nullable disable
namespace PelroRio.BO.LSSLIB
{
  internal partial class PELRORIO_LSS_DB
  {
    /// <summary>
    /// Saves objApp as a new row (optInsert) or overwrites the row with its App_No (optUpdate). The
    /// row, the Registration_Log rows and the audit entry all share one transaction. Returns true
    /// after commit and false after rollback. An exception rolls back and is rethrown, so no value
    /// is returned in that case. Any other objEnum value appends no statement text.
    /// </summary>
    internal bool DB_InsertUpdate_Registration_Info(
      string LoggedInUserID,
      string LoggedInUserHomeEntityID,
      PELRORIO_Application_Info objApp,
      string CurrentHostName,
      string CurrentHostIPAddress,
      InsertUpdateOptions objEnum,
      string CurrentHostOSName,
      DateTime UserSessionStartedAt,
      string ApplicationMode,
      string ApplicationStartupPath)
    {
      bool isSaved;
      // Starts as success so that, when no log table exists and the log writer is skipped, the
      // test before commit depends only on the main statement.
      Database_Transaction_Response transactionResponse = Database_Transaction_Response.Db_Successful;
      IFINIQDBAccess dbAccess = (IFINIQDBAccess) null;
      StringBuilder stringBuilder = new StringBuilder();
      PELRORIO_ENCRYPT_DECRYPT pelrorioEncryptDecrypt = new PELRORIO_ENCRYPT_DECRYPT();
      // Both flags are probed before the transaction starts. regLogTableExist decides whether log
      // rows are written; appNoIsIdentity decides whether App_No is supplied here or generated by
      // the database.
      bool regLogTableExist = false;
      bool appNoIsIdentity = false;
      try
      {
        regLogTableExist = this.TableExist(DBN.CommonDBName, "Registration_Log");
        appNoIsIdentity = this.IsIdentitySet(DBN.CommonDBName, "Registeration", "App_No");
        List<IDbDataParameter> dbDataParameterList = new List<IDbDataParameter>();
        // The five optional columns below are written only when they appear in this list, so the
        // same code runs against tables with or without them.
        List<string> regTableColumns = this.GetRegistrationTableColumns();
        dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // Everything from here until commit or rollback runs on this one accessor and transaction:
        // the App_No lookup, the log rows and the audit entry.
        dbAccess.BeginTransaction(OnErrorAction.DoNothing);
        stringBuilder = new StringBuilder();
        if (objEnum == InsertUpdateOptions.optInsert)
        {
          stringBuilder.Append(" ");
          stringBuilder.Append(" INSERT INTO ");
          stringBuilder.Append(" Registeration");
          stringBuilder.Append(" (");
          // When App_No is not an identity column, the next number is chosen as the current
          // maximum plus one. For example, a highest value of 41 gives 42, and an empty table
          // gives ISNULL(NULL,0)+1 = 1. The value is written back into objApp so the log rows
          // carry the same number.
          if (!appNoIsIdentity)
          {
            stringBuilder.Append(" App_No,");
            objApp.App_No = Conversions.ToInteger(dbAccess.ExecuteScalar("Select (ISNULL(MAX(App_No), 0) + 1) from Registeration WITH(NOLOCK)", "1"));
          }
          stringBuilder.Append(" App_Id,");
          stringBuilder.Append(" App_Name,");
          stringBuilder.Append(" App_Path,");
          stringBuilder.Append(" App_Help,");
          stringBuilder.Append(" Registeration_Date,");
          stringBuilder.Append(" Created_By,");
          stringBuilder.Append(" App_Version,");
          stringBuilder.Append(" App_Expiry_Date,");
          stringBuilder.Append(" App_Warning_Days,");
          stringBuilder.Append(" App_Max_Copies,");
          stringBuilder.Append(" App_Password,");
          stringBuilder.Append(" App_Misc1,");
          stringBuilder.Append(" App_Misc2");
          // Each optional column checked here is checked again, in the same order, in the VALUES
          // part, so every column lines up with its parameter.
          if (regTableColumns.Contains("App_DnetVersion"))
            stringBuilder.Append(", App_DnetVersion");
          if (regTableColumns.Contains("Allow_App_Access"))
            stringBuilder.Append(", Allow_App_Access");
          if (regTableColumns.Contains("App_Menu_Order"))
            stringBuilder.Append(", App_Menu_Order");
          if (regTableColumns.Contains("App_MenuHeader_Caption"))
            stringBuilder.Append(", App_MenuHeader_Caption");
          if (regTableColumns.Contains("Allow_App_Menu_Access"))
            stringBuilder.Append(", Allow_App_Menu_Access");
          stringBuilder.Append(" ) ");
          stringBuilder.Append(" VALUES");
          stringBuilder.Append(" (");
          if (!appNoIsIdentity)
          {
            // App_No is sent as text with DbType.String, like most values in this statement,
            // leaving conversion to the column type to the database.
            dbDataParameterList.Add(dbAccess.GetINParameter("@App_No", Conversions.ToString(objApp.App_No), DbType.String));
            stringBuilder.Append("@App_No ,");
          }
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Id", objApp.App_Id, DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Name", objApp.App_Name, DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Path", objApp.App_Path, DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Help", objApp.App_Help, DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@Registeration_Date", Core_Date.PelroRioDateTime(objApp.Registeration_Date), DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@Created_By", objApp.Created_By, DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Version", objApp.App_Version, DbType.String));
          stringBuilder.Append("@App_Id ,");
          stringBuilder.Append("@App_Name ,");
          stringBuilder.Append("@App_Path ,");
          stringBuilder.Append("@App_Help ,");
          stringBuilder.Append("@Registeration_Date ,");
          stringBuilder.Append("@Created_By ,");
          stringBuilder.Append("@App_Version ,");
          // The expiry date is stored encrypted. ExpiryDateText combines App_Id with the date, and
          // the encrypted result is bound to the App_Expiry_Date column under the parameter name
          // @ExpiryDate.
          dbDataParameterList.Add(dbAccess.GetINParameter("@ExpiryDate", pelrorioEncryptDecrypt.Encrypt(pelrorioEncryptDecrypt.ExpiryDateText(objApp.App_Id, objApp.App_Expiry_Date)), DbType.String));
          stringBuilder.Append("@ExpiryDate ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Warning_Days", Conversions.ToString(objApp.App_Warning_Days), DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Max_Copies", Conversions.ToString(objApp.App_Max_Copies), DbType.String));
          // The password is encrypted before binding, so App_Password receives the encrypted form
          // of the value in objApp.
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Password", pelrorioEncryptDecrypt.Encrypt(objApp.App_Password), DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Misc1", objApp.App_Misc1, DbType.String));
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Misc2", objApp.App_Misc2, DbType.String));
          stringBuilder.Append("@App_Warning_Days ,");
          stringBuilder.Append("@App_Max_Copies ,");
          stringBuilder.Append("@App_Password ,");
          stringBuilder.Append("@App_Misc1 ,");
          stringBuilder.Append("@App_Misc2");
          if (regTableColumns.Contains("App_DnetVersion"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@App_DnetVersion", objApp.App_DNET_Version, DbType.String));
            stringBuilder.Append(", @App_DnetVersion");
          }
          if (regTableColumns.Contains("Allow_App_Access"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@Allow_App_Access", Conversions.ToString(objApp.Allow_App_Access), DbType.String));
            stringBuilder.Append(", @Allow_App_Access");
          }
          if (regTableColumns.Contains("App_Menu_Order"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@App_Menu_Order", Conversions.ToString(objApp.App_Menu_Order), DbType.String));
            stringBuilder.Append(", @App_Menu_Order");
          }
          if (regTableColumns.Contains("App_MenuHeader_Caption"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@App_MenuHeader_Caption", objApp.App_MenuHeader_Caption, DbType.String));
            stringBuilder.Append(", @App_MenuHeader_Caption");
          }
          if (regTableColumns.Contains("Allow_App_Menu_Access"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@Allow_App_Menu_Access", Conversions.ToString(objApp.Allow_App_Menu_Access), DbType.String));
            stringBuilder.Append(", @Allow_App_Menu_Access");
          }
          stringBuilder.Append(" ) ");
        }
        else if (objEnum == InsertUpdateOptions.optUpdate)
        {
          // The update rewrites every base column, not just changed ones, and keys on App_No,
          // which is bound last for the WHERE clause.
          stringBuilder.Append(" UPDATE Registeration WITH(ROWLOCK) SET ");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Id", objApp.App_Id, DbType.String));
          stringBuilder.Append(" App_Id = @App_Id ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Name", objApp.App_Name, DbType.String));
          stringBuilder.Append(" [App_Name] = @App_Name ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Path", objApp.App_Path, DbType.String));
          stringBuilder.Append(" App_Path = @App_Path ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Help", objApp.App_Help, DbType.String));
          stringBuilder.Append(" App_Help = @App_Help ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@Registeration_Date", Core_Date.PelroRioDateTime(objApp.Registeration_Date), DbType.String));
          stringBuilder.Append(" Registeration_Date = @Registeration_Date ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@Created_By", objApp.Created_By, DbType.String));
          stringBuilder.Append(" Created_By = @Created_By ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Version", objApp.App_Version, DbType.String));
          stringBuilder.Append(" App_Version = @App_Version ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@ExpiryDate", pelrorioEncryptDecrypt.Encrypt(pelrorioEncryptDecrypt.ExpiryDateText(objApp.App_Id, objApp.App_Expiry_Date)), DbType.String));
          stringBuilder.Append(" App_Expiry_Date = @ExpiryDate ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Warning_Days", Conversions.ToString(objApp.App_Warning_Days), DbType.String));
          stringBuilder.Append(" App_Warning_Days = @App_Warning_Days ,");
          // Unlike the insert branch, App_Max_Copies is bound here as an integer parameter, as
          // App_No is below.
          dbDataParameterList.Add(dbAccess.GetIntParameter("@App_Max_Copies", objApp.App_Max_Copies));
          stringBuilder.Append(" App_Max_Copies = @App_Max_Copies ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Password", pelrorioEncryptDecrypt.Encrypt(objApp.App_Password), DbType.String));
          stringBuilder.Append(" App_Password = @App_Password ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Misc1", objApp.App_Misc1, DbType.String));
          stringBuilder.Append(" App_Misc1 = @App_Misc1 ,");
          dbDataParameterList.Add(dbAccess.GetINParameter("@App_Misc2", objApp.App_Misc2, DbType.String));
          stringBuilder.Append(" App_Misc2 = @App_Misc2");
          if (regTableColumns.Contains("App_DnetVersion"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@App_DnetVersion", objApp.App_DNET_Version, DbType.String));
            stringBuilder.Append(", App_DnetVersion = @App_DnetVersion ");
          }
          if (regTableColumns.Contains("Allow_App_Access"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@Allow_App_Access", Conversions.ToString(objApp.Allow_App_Access), DbType.String));
            stringBuilder.Append(", Allow_App_Access = @Allow_App_Access");
          }
          if (regTableColumns.Contains("App_Menu_Order"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@App_Menu_Order", Conversions.ToString(objApp.App_Menu_Order), DbType.String));
            stringBuilder.Append(", App_Menu_Order = @App_Menu_Order");
          }
          if (regTableColumns.Contains("App_MenuHeader_Caption"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@App_MenuHeader_Caption", objApp.App_MenuHeader_Caption, DbType.String));
            stringBuilder.Append(", App_MenuHeader_Caption = @App_MenuHeader_Caption");
          }
          if (regTableColumns.Contains("Allow_App_Menu_Access"))
          {
            dbDataParameterList.Add(dbAccess.GetINParameter("@Allow_App_Menu_Access", Conversions.ToString(objApp.Allow_App_Menu_Access), DbType.String));
            stringBuilder.Append(", Allow_App_Menu_Access = @Allow_App_Menu_Access");
          }
          dbDataParameterList.Add(dbAccess.GetIntParameter("@App_No", objApp.App_No));
          stringBuilder.Append(" WHERE(App_No = @App_No)");
        }
        // The log is written before the main statement runs. For an update, the log writer copies
        // the current row as its 'O' entry, which works only while the old values are still in the
        // table. Because the accessor is passed in, the log writer neither commits nor rolls back;
        // that stays with this method.
        if (regLogTableExist)
        {
          if (objEnum == InsertUpdateOptions.optInsert)
            transactionResponse = this.DB_InsertUpdate_Registration_AuditTrail(LoggedInUserID, Conversions.ToInteger(LoggedInUserHomeEntityID), "I", ref objApp, regLogTableExist, CurrentHostIPAddress, dbAccess);
          else if (objEnum == InsertUpdateOptions.optUpdate)
            transactionResponse = this.DB_InsertUpdate_Registration_AuditTrail(LoggedInUserID, Conversions.ToInteger(LoggedInUserHomeEntityID), "U", ref objApp, regLogTableExist, CurrentHostIPAddress, dbAccess);
        }
        // The main statement is the first operand of this test, so it executes even when the log
        // write reported failure; the whole transaction is then rolled back in the else branch.
        if (dbAccess.ExecuteSQL(stringBuilder.ToString(), dbDataParameterList.ToArray()) && transactionResponse == Database_Transaction_Response.Db_Successful)
        {
          // The audit entry receives the SQL text that was run, which shows parameter names rather
          // than values, and is written on the same accessor before commit.
          if (objEnum == InsertUpdateOptions.optInsert)
            PELRORIO_Audit_Manager.DB_AddInsertAudit(DBN.CommonDBName, "Registration", objApp.App_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, Conversions.ToInteger(LoggedInUserHomeEntityID), UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, stringBuilder.ToString(), "", dbAccess);
          else if (objEnum == InsertUpdateOptions.optUpdate)
            PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "Registration", objApp.App_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, Conversions.ToInteger(LoggedInUserHomeEntityID), UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, stringBuilder.ToString(), "", dbAccess);
          dbAccess.CommitTransaction(OnErrorAction.DoNothing, true);
          isSaved = true;
        }
        else
        {
          // Rolling back here also discards the log rows written earlier on this accessor.
          dbAccess.RollBackTransaction(true);
          isSaved = false;
        }
      }
      catch (Exception ex)
      {
        // SetProjectError records the exception in the Visual Basic Err state before rollback; the
        // bare throw keeps the original stack trace.
        ProjectData.SetProjectError(ex);
        if (!Information.IsNothing((object) dbAccess))
          dbAccess.RollBackTransaction(true);
        isSaved = false;
        throw;
      }
      return isSaved;
    }

    /// <summary>
    /// Deletes the Registeration row with objAppInfo.App_No, first writing a 'D' log row flagged
    /// 'O' from the object's values. When oDBAccess is given, the caller's transaction is used and
    /// this method neither commits nor rolls back. Otherwise it opens its own transaction and ends
    /// it. A failed delete or log write ends in rollback with no return value; exceptions are
    /// rethrown.
    /// </summary>
    internal void DB_Delete_RegInfo(
      PELRORIO_Application_Info objAppInfo,
      string LoggedInUserID,
      int LoggedInUserHomeEntityID,
      string CurrentHostName,
      string CurrentHostIPAddress,
      string CurrentHostOSName,
      string ApplicationMode,
      string ApplicationStartupPath,
      DateTime UserSessionStartedAt,
      IFINIQDBAccess oDBAccess = null)
    {
      string deleteSql = "";
      bool transactionRequired = false;
      try
      {
        // Returns before any database work when objAppInfo is null or when the App_Id comparison
        // against the empty string is negative.
        if (objAppInfo == null || Operators.CompareString(objAppInfo.App_Id, "", false) < 0)
          return;
        bool regLogTblAvail = this.TableExist(DBN.CommonDBName, "Registration_Log");
        // transactionRequired is true only when this method created the accessor and began the
        // transaction; every commit and rollback below checks it.
        if (Information.IsNothing((object) oDBAccess))
        {
          oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
          oDBAccess.BeginTransaction(OnErrorAction.DoNothing);
          transactionRequired = true;
        }
        // The log row is written before the DELETE, on the same accessor. Its result is kept and
        // checked only after the delete succeeds.
        Database_Transaction_Response Rtn_IUDATRetVal = this.DB_InsertUpdate_Registration_AuditTrail(LoggedInUserID, LoggedInUserHomeEntityID, "D", ref objAppInfo, regLogTblAvail, CurrentHostIPAddress, oDBAccess);
        // App_No is concatenated as integer text; for example, App_No 12 gives "DELETE FROM
        // Registeration WITH(ROWLOCK) WHERE App_No = 12". The same text is later handed to the
        // audit entry.
        deleteSql = "DELETE FROM Registeration WITH(ROWLOCK) WHERE App_No = " + Conversions.ToString(objAppInfo.App_No);
        if (oDBAccess.ExecuteSQL(deleteSql))
        {
          // Commit needs both the delete and the log write to have succeeded; either failure rolls
          // back an owned transaction.
          if (Rtn_IUDATRetVal == Database_Transaction_Response.Db_Successful)
          {
            // This audit call takes the current date and time from Core_Date and passes the
            // session start as text, unlike the insert and update audit calls.
            PELRORIO_Audit_Manager.DB_AddDeleteAudit("Registeration", objAppInfo.App_Id, Core_Date.PelroRioCurrentDate(), Core_Date.PelroRioCurrentTime(), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, Conversions.ToString(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath, LoggedInUserID, LoggedInUserHomeEntityID, deleteSql, "", oDBAccess);
            if (transactionRequired)
              oDBAccess.CommitTransaction(OnErrorAction.DoNothing, true);
          }
          else if (transactionRequired)
            oDBAccess.RollBackTransaction(true);
        }
        else if (transactionRequired)
          oDBAccess.RollBackTransaction(true);
      }
      catch (Exception ex)
      {
        ProjectData.SetProjectError(ex);
        // Rollback on error happens only for a transaction this method began; a caller's
        // transaction is left for the caller to end after the rethrow.
        if (transactionRequired && !Information.IsNothing((object) oDBAccess))
          oDBAccess.RollBackTransaction(true);
        throw;
      }
    }

    /// <summary>
    /// Writes Registration_Log rows describing one change to a Registeration row, where strIUDType
    /// is "I", "U" or "D" after trimming. Returns Db_Successful without writing anything when
    /// bRegistrationLogTableExists is false. With I_dbConn supplied, the caller's transaction is
    /// used. With null, it opens its own accessor and transaction and commits or rolls back itself.
    /// Exceptions roll back an owned transaction and are rethrown.
    /// </summary>
    private Database_Transaction_Response DB_InsertUpdate_Registration_AuditTrail(
      string LoggedInUserID,
      int LoggedInUserHomeEntityID,
      string strIUDType,
      ref PELRORIO_Application_Info I_udtRegInfo,
      bool bRegistrationLogTableExists,
      string CurrentHostIPAddress,
      IFINIQDBAccess I_dbConn = null)
    {
      Database_Transaction_Response transactionResponse;
      // True only when this method created I_dbConn; it gates every BeginTransaction, commit and
      // rollback here.
      bool ownsConnection = false;
      string Str_CurrnetHostIP = "";
      PELRORIO_ENCRYPT_DECRYPT encryptor;
      bool validIUDType = false;
      string sequenceId = "";
      try
      {
        encryptor = new PELRORIO_ENCRYPT_DECRYPT();
        // When no accessor is supplied, one is created from the factory for the common database,
        // and this method then owns its transaction.
        if (I_dbConn == null)
        {
          I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
          ownsConnection = true;
        }
        Str_CurrnetHostIP = CurrentHostIPAddress;
        // When the log table is missing, nothing is written and success is returned, so callers
        // continue as if logging had worked.
        if (!bRegistrationLogTableExists)
        {
          transactionResponse = Database_Transaction_Response.Db_Successful;
        }
        else
        {
          // The four optional columns are probed once and reused for every statement below;
          // App_DnetVersion is instead probed again at each place it is used.
          bool hasAllowAppAccess = I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "Allow_App_Access");
          bool hasAppMenuOrder = I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_Menu_Order");
          bool hasAppMenuHeaderCaption = I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_MenuHeader_Caption");
          bool hasAllowAppMenuAccess = I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "Allow_App_Menu_Access");
          // The transaction begins only after the column probes, and only for an accessor created
          // here.
          if (ownsConnection)
            I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
          // The comparison is case-sensitive after trimming, so " I " matches but "i" does not. An
          // unmatched type leaves validIUDType false and ends in DB_Unsuccessful with no rows
          // written.
          if (Operators.CompareString(Strings.Trim(strIUDType), "I", false) == 0)
          {
            // An insert is treated as the first change for its App_No, so its sequence number is
            // fixed at 1 without a lookup.
            sequenceId = Conversions.ToString(1);
            validIUDType = true;
          }
          else if (Operators.CompareString(Strings.Trim(strIUDType), "U", false) == 0 | Operators.CompareString(Strings.Trim(strIUDType), "D", false) == 0)
          {
            validIUDType = true;
            // Updates and deletes use one more than the highest SequenceID logged for this App_No.
            // For example, existing 1, 2, 3 gives 4, and no rows gives 0+1 = 1. The old and new
            // rows of one update share this number.
            string sql = "SELECT (ISNULL(MAX(SequenceID),0) + 1) AS 'Cnt' FROM Registration_Log WITH(NOLOCK) WHERE App_No=" + Conversions.ToString(I_udtRegInfo.App_No);
            try
            {
              // If the lookup throws, the catch falls back to "1" and clears the error, so the log
              // write still goes ahead.
              sequenceId = I_dbConn.ExecuteStringScalar(sql, "1");
            }
            catch (Exception ex)
            {
              ProjectData.SetProjectError(ex);
              sequenceId = Conversions.ToString(1);
              ProjectData.ClearProjectError();
            }
          }
          if (validIUDType)
          {
            StringBuilder stringBuilder = new StringBuilder();
            string oldNewFlag = "";
            // Old_New_Flag marks the row content: "N" for an insert's new values and "O" for a
            // delete's last values. An update writes both: it copies the stored row as "O" here,
            // then writes the new values as "N" below.
            switch (Strings.UCase(Strings.Trim(strIUDType)))
            {
              case "I":
                oldNewFlag = "N";
                break;
              case "D":
                oldNewFlag = "O";
                break;
              case "U":
                oldNewFlag = "N";
                List<IDbDataParameter> oldRowParameters = new List<IDbDataParameter>();
                // INSERT ... SELECT copies the row straight from Registeration, so the stored
                // encrypted expiry date and password are kept as they are in the table rather than
                // re-encrypted from the object.
                stringBuilder.Append("INSERT INTO Registration_Log ");
                stringBuilder.Append(" (");
                stringBuilder.Append(" Entity_Id, ");
                stringBuilder.Append(" AuditId, ");
                stringBuilder.Append(" App_No, ");
                stringBuilder.Append(" App_Id, ");
                stringBuilder.Append(" [App_Name], ");
                stringBuilder.Append(" App_Path,");
                stringBuilder.Append(" App_Help, ");
                stringBuilder.Append(" Registeration_Date, ");
                stringBuilder.Append(" Created_By,");
                stringBuilder.Append(" App_Version , ");
                stringBuilder.Append(" App_Expiry_Date, ");
                stringBuilder.Append(" App_Warning_Days, ");
                stringBuilder.Append(" App_Max_Copies, ");
                stringBuilder.Append(" App_Password, ");
                stringBuilder.Append(" App_Misc1,");
                stringBuilder.Append(" App_Misc2 , ");
                stringBuilder.Append(" IUDType, ");
                stringBuilder.Append(" AuditActionBy, ");
                stringBuilder.Append(" AuditActionAt,");
                stringBuilder.Append(" AuditMisc1,");
                stringBuilder.Append(" AuditMisc2,");
                stringBuilder.Append(" AuditMisc3,");
                stringBuilder.Append(" AuditMisc4,");
                stringBuilder.Append(" AuditMisc5,");
                stringBuilder.Append(" AuditIp,");
                stringBuilder.Append(" Old_New_Flag,");
                stringBuilder.Append(" SequenceId");
                if (I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_DnetVersion"))
                  stringBuilder.Append(", App_DnetVersion");
                if (hasAllowAppAccess)
                  stringBuilder.Append(", Allow_App_Access");
                if (hasAppMenuOrder)
                  stringBuilder.Append(", App_Menu_Order");
                if (hasAppMenuHeaderCaption)
                  stringBuilder.Append(", App_MenuHeader_Caption");
                if (hasAllowAppMenuAccess)
                  stringBuilder.Append(", Allow_App_Menu_Access");
                stringBuilder.Append(" ) ");
                stringBuilder.Append(" SELECT ");
                // Entity_Id and AuditId are placed as literal text; AuditId comes from
                // GetNextValueString on the same accessor.
                stringBuilder.Append(LoggedInUserHomeEntityID.ToString() + ",");
                stringBuilder.Append(DB_Com_Methods.GetNextValueString(I_dbConn, "Registration_Log", "AuditId") + ", ");
                stringBuilder.Append(" App_No ,");
                stringBuilder.Append("  App_Id, ");
                stringBuilder.Append(" [App_Name], ");
                stringBuilder.Append(" App_Path,");
                stringBuilder.Append("  App_Help, ");
                stringBuilder.Append(" Registeration_Date, ");
                stringBuilder.Append(" Created_By, ");
                stringBuilder.Append(" App_Version, ");
                stringBuilder.Append(" App_Expiry_Date, ");
                stringBuilder.Append(" App_Warning_Days, ");
                stringBuilder.Append(" App_Max_Copies, ");
                stringBuilder.Append(" App_Password, ");
                stringBuilder.Append(" App_Misc1, ");
                stringBuilder.Append(" App_Misc2,");
                stringBuilder.Append(" 'U',");
                oldRowParameters.Add(I_dbConn.GetINParameter("@AuditActionBy", LoggedInUserID, DbType.String));
                stringBuilder.Append("@AuditActionBy,");
                // The action time comes from the server clock through a separately obtained
                // accessor and is formatted by Core_Date.PelroRioDateTime.
                oldRowParameters.Add(I_dbConn.GetINParameter("@AuditActionAt", Core_Date.PelroRioDateTime(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime()), DbType.String));
                // The IP is cut to its first 16 characters; for example, a 20-character address
                // keeps only the leading 16.
                oldRowParameters.Add(I_dbConn.GetINParameter("@AuditIp", Strings.Left(Str_CurrnetHostIP, 16), DbType.String));
                // The five AuditMisc columns are always written as empty strings.
                stringBuilder.Append("@AuditActionAt,'','','','','',@AuditIp");
                stringBuilder.Append(",");
                stringBuilder.Append(" 'O',");
                oldRowParameters.Add(I_dbConn.GetINParameter("@SequenceId", sequenceId, DbType.String));
                stringBuilder.Append("@SequenceId");
                if (I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_DnetVersion"))
                  stringBuilder.Append(", App_DnetVersion");
                if (hasAllowAppAccess)
                  stringBuilder.Append(", Allow_App_Access");
                if (hasAppMenuOrder)
                  stringBuilder.Append(", App_Menu_Order");
                if (hasAppMenuHeaderCaption)
                  stringBuilder.Append(", App_MenuHeader_Caption");
                if (hasAllowAppMenuAccess)
                  stringBuilder.Append(", Allow_App_Menu_Access");
                // The SELECT reads the row as it is before the caller's UPDATE runs. If no row has
                // this App_No, the SELECT yields nothing and no old row is logged. The result of
                // this ExecuteSQL does not affect the response.
                stringBuilder.Append(" FROM Registeration WITH(NOLOCK)");
                stringBuilder.Append(" WHERE App_No=" + Conversions.ToString(I_udtRegInfo.App_No));
                I_dbConn.ExecuteSQL(stringBuilder.ToString(), oldRowParameters.ToArray());
                stringBuilder = (StringBuilder) null;
                break;
            }
            // From here, one row is written for every valid type, holding the values of
            // I_udtRegInfo rather than those in the table.
            PELRORIO_Application_Info regInfo = I_udtRegInfo;
            List<IDbDataParameter> logParameters = new List<IDbDataParameter>();
            stringBuilder = new StringBuilder();
            stringBuilder.Append("");
            stringBuilder.Append("INSERT INTO Registration_Log");
            stringBuilder.Append(" (");
            stringBuilder.Append("Entity_Id,");
            stringBuilder.Append("AuditId,");
            stringBuilder.Append("App_No,");
            stringBuilder.Append("App_Id,");
            stringBuilder.Append("[App_Name],");
            stringBuilder.Append("App_Path,");
            stringBuilder.Append("App_Help,");
            stringBuilder.Append("Registeration_Date,");
            stringBuilder.Append("Created_By,");
            stringBuilder.Append("App_Version,");
            stringBuilder.Append("App_Expiry_Date,");
            stringBuilder.Append("App_Warning_Days,");
            stringBuilder.Append("App_Max_Copies,");
            stringBuilder.Append("App_Password,");
            stringBuilder.Append("App_Misc1,");
            stringBuilder.Append("App_Misc2,");
            stringBuilder.Append("IUDType,");
            stringBuilder.Append("AuditActionBy,");
            stringBuilder.Append("AuditActionAt,");
            stringBuilder.Append("AuditMisc1,");
            stringBuilder.Append("AuditMisc2,");
            stringBuilder.Append("AuditMisc3,");
            stringBuilder.Append("AuditMisc4,");
            stringBuilder.Append("AuditMisc5,");
            stringBuilder.Append("AuditIp,");
            stringBuilder.Append("Old_New_Flag,");
            stringBuilder.Append("SequenceId");
            if (I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_DnetVersion"))
              stringBuilder.Append(", App_DnetVersion");
            if (hasAllowAppAccess)
              stringBuilder.Append(", Allow_App_Access");
            if (hasAppMenuOrder)
              stringBuilder.Append(", App_Menu_Order");
            if (hasAppMenuHeaderCaption)
              stringBuilder.Append(", App_MenuHeader_Caption");
            if (hasAllowAppMenuAccess)
              stringBuilder.Append(", Allow_App_Menu_Access");
            stringBuilder.Append(" ) ");
            // Entity_Id, App_No, App_Warning_Days and App_Max_Copies go into the text as literal
            // numbers via StringBuilder.Append. For example, App_No 7 and warning days 15 appear
            // as ,7, and ,15,. The remaining values are parameters.
            stringBuilder.Append(" VALUES (").Append(LoggedInUserHomeEntityID.ToString()).Append(",");
            stringBuilder.Append(DB_Com_Methods.GetNextValueString(I_dbConn, "Registration_Log", "AuditId"));
            logParameters.Add(I_dbConn.GetINParameter("@App_Id", regInfo.App_Id, DbType.String));
            stringBuilder.Append(",").Append(regInfo.App_No).Append(",").Append("@App_Id").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@App_Name", regInfo.App_Name, DbType.String));
            stringBuilder.Append("@App_Name").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@App_Path", regInfo.App_Path, DbType.String));
            stringBuilder.Append("@App_Path").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@App_Help", regInfo.App_Help, DbType.String));
            stringBuilder.Append("@App_Help").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@Registeration_Date", Core_Date.PelroRioDateTime(regInfo.Registeration_Date), DbType.String));
            stringBuilder.Append("@Registeration_Date").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@Created_By", regInfo.Created_By, DbType.String));
            stringBuilder.Append("@Created_By").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@App_Version", regInfo.App_Version, DbType.String));
            // The expiry date and password are encrypted exactly as in the main statement, so the
            // log row holds the same stored form.
            logParameters.Add(I_dbConn.GetINParameter("@App_Expiry_Date", encryptor.Encrypt(encryptor.ExpiryDateText(regInfo.App_Id, regInfo.App_Expiry_Date)), DbType.String));
            stringBuilder.Append("@App_Version").Append(",").Append("@App_Expiry_Date").Append(",").Append(regInfo.App_Warning_Days).Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@App_Password", encryptor.Encrypt(regInfo.App_Password), DbType.String));
            logParameters.Add(I_dbConn.GetINParameter("@App_Misc1", regInfo.App_Misc1, DbType.String));
            stringBuilder.Append(regInfo.App_Max_Copies).Append(",").Append("@App_Password").Append(",").Append("@App_Misc1").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@App_Misc2", regInfo.App_Misc2, DbType.String));
            stringBuilder.Append("@App_Misc2").Append(",");
            // IUDType is stored trimmed and upper-cased, which after the earlier check is always
            // "I", "U" or "D".
            logParameters.Add(I_dbConn.GetINParameter("@IUDType", Strings.UCase(Strings.Trim(strIUDType)), DbType.String));
            stringBuilder.Append("@IUDType").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@AuditActionBy", LoggedInUserID, DbType.String));
            stringBuilder.Append("@AuditActionBy").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@AuditActionAt", Core_Date.PelroRioDateTime(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime()), DbType.String));
            stringBuilder.Append("@AuditActionAt");
            stringBuilder.Append(",'','','','','',");
            logParameters.Add(I_dbConn.GetINParameter("@AuditIp", Strings.Left(Str_CurrnetHostIP, 16), DbType.String));
            stringBuilder.Append("@AuditIp");
            logParameters.Add(I_dbConn.GetINParameter("@Old_New_Flag", oldNewFlag, DbType.String));
            stringBuilder.Append(",").Append("@Old_New_Flag").Append(",");
            logParameters.Add(I_dbConn.GetINParameter("@SequenceId", sequenceId, DbType.String));
            stringBuilder.Append("@SequenceId");
            // Optional columns follow the same probes and order as the column list above, so
            // values and columns line up.
            if (I_dbConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_DnetVersion"))
            {
              logParameters.Add(I_dbConn.GetINParameter("@App_DnetVersion", regInfo.App_DNET_Version, DbType.String));
              stringBuilder.Append(", ").Append("@App_DnetVersion");
            }
            if (hasAllowAppAccess)
            {
              logParameters.Add(I_dbConn.GetINParameter("@Allow_App_Access", Conversions.ToString(regInfo.Allow_App_Access), DbType.String));
              stringBuilder.Append(", ").Append("@Allow_App_Access");
            }
            if (hasAppMenuOrder)
            {
              logParameters.Add(I_dbConn.GetINParameter("@App_Menu_Order", Conversions.ToString(regInfo.App_Menu_Order), DbType.String));
              stringBuilder.Append(", ").Append("@App_Menu_Order");
            }
            if (hasAppMenuHeaderCaption)
            {
              logParameters.Add(I_dbConn.GetINParameter("@App_MenuHeader_Caption", regInfo.App_MenuHeader_Caption, DbType.String));
              stringBuilder.Append(", ").Append("@App_MenuHeader_Caption");
            }
            if (hasAllowAppMenuAccess)
            {
              logParameters.Add(I_dbConn.GetINParameter("@Allow_App_Menu_Access", Conversions.ToString(regInfo.Allow_App_Menu_Access), DbType.String));
              stringBuilder.Append(", ").Append("@Allow_App_Menu_Access");
            }
            stringBuilder.Append(")");
            // Only the local alias is cleared; the caller's object passed by ref is not changed.
            regInfo = (PELRORIO_Application_Info) null;
            // The response reflects only this final INSERT. An owned transaction is committed or
            // rolled back on its outcome; a caller's transaction is left open.
            if (I_dbConn.ExecuteSQL(stringBuilder.ToString(), logParameters.ToArray()))
            {
              if (ownsConnection)
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);
              transactionResponse = Database_Transaction_Response.Db_Successful;
            }
            else
            {
              if (ownsConnection)
                I_dbConn.RollBackTransaction(true);
              transactionResponse = Database_Transaction_Response.DB_Unsuccessful;
            }
          }
          else
          {
            // Reached when strIUDType matched none of "I", "U" or "D".
            if (ownsConnection)
              I_dbConn.RollBackTransaction(true);
            transactionResponse = Database_Transaction_Response.DB_Unsuccessful;
          }
        }
      }
      catch (Exception ex)
      {
        ProjectData.SetProjectError(ex);
        if (ownsConnection && !Information.IsNothing((object) I_dbConn))
          I_dbConn.RollBackTransaction(true);
        transactionResponse = Database_Transaction_Response.DB_Unsuccessful;
        throw;
      }
      finally
      {
        // Runs on success, failure and exception alike.
        encryptor = (PELRORIO_ENCRYPT_DECRYPT) null;
      }
      return transactionResponse;
    }
  }
}
