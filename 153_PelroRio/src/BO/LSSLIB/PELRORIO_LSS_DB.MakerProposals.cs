/*
 * Builds and runs SQL against the common database for application registrations, application
 * access checks, user deletion and maker proposals for user changes, returning DataTables,
 * booleans or Database_Transaction_Response values. Query text is assembled in StringBuilders;
 * some values go in as accessor parameters and others are written into the text. Writing methods
 * either open a transaction on a fresh accessor and commit or roll it back themselves, or, in
 * DeleteUser's case, join a caller's accessor and leave commit and rollback to that caller. The
 * three Make_Proposal methods share CreateMakerProposalForUserData, which serializes the login
 * into XML for the USP_Login_Maker stored procedure. GetLoginStatusUpdateProposals reads pending
 * status-change proposals, filtered by the checker's role and an optional search field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

//DB ACCESS LAYER
namespace PelroRio.BO.LSSLIB
{
  partial class PELRORIO_LSS_DB
  {
    /// <summary>
    /// Turns a list of values into a UNION of single-row SELECTs aliased to FieldName, for use as a
    /// derived table; a null or empty array yields an empty string. Each trimmed value gets a
    /// leading % unless it already has one, then goes through QS. Example: {"exe", " %dll"} becomes
    /// " SELECT &lt;exe with % prefix&gt; AS EXT UNION  SELECT &lt;%dll&gt; AS EXT", because the
    /// second value is trimmed to "%dll" and left as it is.
    /// </summary>
    private string SQLToConvertValueArrayToTable(string[] ValueArray, string FieldName)
    {
      string SQLToConvertValArrayToTable = string.Empty;
      if (Information.IsNothing(ValueArray) || ValueArray.Length <= 0)
        SQLToConvertValArrayToTable = string.Empty;
      else
      {
        StringBuilder sb = new StringBuilder();
        string UnionClause = string.Empty;

        foreach (string Value in ValueArray)
        {
          string _Value = Value;
          _Value = _Value.Trim();
          // The leading % means a LIKE against this value matches any text ending with it, so a
          // path such as C:\Apps\tool.exe matches %exe.
          sb.Append(UnionClause).Append(" SELECT ").Append(QS(Conversions.ToString(Interaction.IIf(_Value.StartsWith("%"), _Value, "%" + _Value)))).Append(" AS " + FieldName);
          // UnionClause is empty for the first value only, so the result never starts with UNION.
          UnionClause = " UNION ";
        }

        SQLToConvertValArrayToTable = sb.ToString();
      }
      return SQLToConvertValArrayToTable;
    }

    /// <summary>
    /// Returns Registeration rows with Allow_App_Access = 0, plus a LastModified column holding
    /// each App_Path file's last write time.
    /// </summary>
    internal DataTable GetRegisteredFilesWithAppAccessNotAllowed()
    {
      DataColumn oCol = null;
      DataTable oDataTable = null;
      StringBuilder sb = null;

      try
      {
        IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        sb = new StringBuilder();
        sb.Append(" SELECT * FROM ");
        sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration ");
        sb.Append(DB_Com_Methods.WNLC());
        // "1 <> 1" matches nothing on its own, so when the Allow_App_Access column does not exist
        // the query returns an empty table that still has the Registeration columns.
        sb.Append(" WHERE 1 <> 1 ");

        if (oDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "Allow_App_Access"))
        {
          sb.Append(" OR Allow_App_Access = 0 ");
        }
        oDataTable = oDBAccess.GetDataTable(sb.ToString());
        // LastModified is added after the query, so it is not part of the SQL. It stays DBNull for
        // rows whose App_Path does not name an existing file.
        oCol = new DataColumn("LastModified", typeof(DateTime));
        oDataTable.Columns.Add(oCol);
        if (!(Information.IsNothing(oDataTable)) & oDataTable.Rows.Count > 0)
        {
          foreach (DataRow Row in oDataTable.Rows)
          {
            if ((File.Exists(Strings.Trim(Conversions.ToString(Row["App_Path"])))))
            {
              Row["LastModified"] = File.GetLastWriteTime(Conversions.ToString(Row["App_Path"]));
            }
          }
        }
      }
      catch (Exception)
      {
        // A bare throw rethrows with the original stack trace; the catch blocks in this class add
        // nothing else.
        throw;
      }
      return oDataTable;
    }

    /// <summary>
    /// Selects the given columns, or * when none are passed, from Registeration aliased R. When
    /// SelectOnlyConfiguredExtensions is set, the rows are inner-joined to the configured extension
    /// list so that only rows whose App_Path ends in a listed extension are kept. The result is
    /// narrowed to one App_Id when ApplicationID is non-empty.
    /// </summary>
    internal DataTable DB_Get_Registration_Data_By(string ApplicationID, bool SelectOnlyConfiguredExtensions, params string[] FieldNames)
    {
      StringBuilder sb = null;
      try
      {
        if (Information.IsNothing(FieldNames) || FieldNames.Length <= 0)
          FieldNames = new string[] { "*" };


        sb = new StringBuilder();
        // Field names are joined into the text with commas and no quoting, so callers pass column
        // expressions and may use the R alias.
        sb.Append("SELECT ").Append(Strings.Join(FieldNames, ","));
        sb.Append(" FROM ");
        sb.Append(PELRORIO_DBN.Instance().CommonDBName);
        sb.Append("..Registeration R");
        sb.Append(DB_Com_Methods.WNLC());

        if (SelectOnlyConfiguredExtensions)
        {
          string ExtnString = LSS_PARAM.Instance().LSS_File_Ext_WAANA_To_Sync;
          if (Operators.CompareString(ExtnString, "", false) >= 0)
          {
            // The setting is split on commas. Example: "xls,doc" keeps rows whose App_Path is LIKE
            // '%xls' or '%doc'. A path matching two patterns joins twice and appears twice in the
            // result.
            string ExtnClause = SQLToConvertValueArrayToTable(ExtnString.Split(','), "EXT");
            // No join is added when the clause is empty, which happens only when the split yields
            // no elements.
            if (Operators.CompareString(ExtnClause, "", false) > 0)
            {
              sb.Append(" INNER JOIN ");
              sb.Append(" ( ").Append(ExtnClause).Append(" ) T");
              sb.Append(" ON R.[App_Path] LIKE T.").Append("EXT");
            }
          }
        }

        // "WHERE 1 = 1" lets the optional App_Id condition start with AND whether or not it is
        // appended.
        sb.Append(" WHERE 1 = 1");
        // Operators.CompareString treats null as an empty string, so a null or empty ApplicationID
        // adds no App_Id filter and every row is returned.
        if (Operators.CompareString(ApplicationID, "", false) > 0)
        {
          sb.Append(" AND R.[App_Id] = ").Append(PelroRio.NDLib.Core.Com.Core_String.QuotedString(ApplicationID));
        }
               


        return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sb.ToString());
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        sb = null;
      }
    }



    /// <summary>
    /// Counts ApplicationAccess rows for the App_Id that have Application_Access = 1 and a matching
    /// Registeration row. The method returns true when the count is at least one, and false for an
    /// unknown or unregistered application.
    /// </summary>
    internal bool ApplicationHasValidAccessPermissions(string ApplicationID)
    {
      IDbDataParameter[] oParameters = new IDbDataParameter[1];
      StringBuilder sb = null;
        try

      {
        sb = new StringBuilder();
        sb.Append(" SELECT Count(*) ");

        sb.Append("   FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess AA WITH(NOLOCK) ");
        sb.Append("  INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration R WITH(NOLOCK) ");
        sb.Append("          ON R.App_Id = AA.App_Id ");
        sb.Append("   WHERE  AA.App_Id = @ApplicationID ");
        sb.Append("         AND ( AA.Application_Access = 1 ) ");

        IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // ApplicationID is sent as a string parameter, not written into the query text.
        oParameters[0] = oDBAccess.GetINParameter("@ApplicationID", ApplicationID, DbType.String);

            return oDBAccess.ExecuteIntegerScalar(sb.ToString(), oParameters) > 0;
            
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        oParameters = null;
        sb = null;
      }
    }

    /// <summary>
    /// Removes a user: it deletes the login and its application-access record, then cleans the
    /// login info with an audit XML. With no oDBAccess, the method opens and commits its own
    /// transaction. With a caller's accessor, all three steps run inside the caller's transaction
    /// and nothing is committed here.
    /// </summary>
    internal Database_Transaction_Response DeleteUser(PELRORIO_Login_Info LoginInfo, string SessionUserID
      , int SessionUserHomeEntityID, string CurrentHostIPAddress, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string CurrentHostName, string CurrentHostOSName, string SessionUserRole
      , ref string ResponseMessage, IFINIQDBAccess oDBAccess = null)
    {
      // Records whether this call opened the transaction, so only the opener commits or rolls
      // back.
      bool IAmTransactionInitiator = false;
      try
      {
        if (Information.IsNothing(oDBAccess))
        {
          oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
          oDBAccess.BeginTransaction(OnErrorAction.RollBack);
          IAmTransactionInitiator = true;
        }

        // Each call receives the same oDBAccess, so a failure in any step leaves all of them
        // inside one transaction.
        DB_Delete_Login("Login", LoginInfo, "", CurrentHostIPAddress
          , SessionUserID, SessionUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, CurrentHostName, CurrentHostOSName
          , string.Empty, ref ResponseMessage, oDBAccess);

        DB_Delete_AppAccess_Record(CurrentHostName, CurrentHostOSName, CurrentHostIPAddress, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, SessionUserID, SessionUserHomeEntityID, "", LoginInfo.p_L_Id, "", oDBAccess);

        string UserHomeEntityBD_EOD = string.Empty, UserHomeEntityBD_SOD = string.Empty;
        // Fills the home entity's business-date strings (EOD and SOD) through ref parameters, on
        // the same accessor.
        PelroRio.SVCLib.Core.Timezone.PelroRioBusinessDate.GetBusinessDate(SessionUserHomeEntityID, ref UserHomeEntityBD_EOD, ref UserHomeEntityBD_SOD, oDBAccess);

        DateTime AuditUserHomeEntityTime;
        // The audit time is the start-of-day business date. If that string does not parse, for
        // example when it is empty, the database server's current time is used instead.
        if (!(DateTime.TryParse(UserHomeEntityBD_SOD, out AuditUserHomeEntityTime)))
        {
          AuditUserHomeEntityTime = oDBAccess.GetServerDateTime();
        }

        DataContracts.LSS.PelroRioAuditRequest auditInfo = new DataContracts.LSS.PelroRioAuditRequest();
        auditInfo.ApplicationMode = ApplicationMode;
        auditInfo.ApplicationStartupPath = ApplicationStartupPath;
        auditInfo.AuditActionBy = SessionUserID;
        auditInfo.AuditUserHomeEntityID = SessionUserHomeEntityID;
        auditInfo.AuditUserSessionStartedAt = UserSessionStartedAt;
        auditInfo.ClientIP = CurrentHostIPAddress;
        auditInfo.ClientMachineName = CurrentHostName;
        auditInfo.ClientOperatingSystem = CurrentHostOSName;
        auditInfo.AuditUserRole = SessionUserRole;

        // The audit XML is built from the session details and the resolved audit time, then passed
        // with the login id to the cleanup step.
        string AuditInfoXml = this.GetAuditInfoXML(auditInfo, AuditUserHomeEntityTime);
        DB_Clean_Login_Info(LoginInfo.p_L_Id,AuditInfoXml, oDBAccess);

        if (IAmTransactionInitiator)
        {
          oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
        }
        return Database_Transaction_Response.Db_Successful;

      }
      catch (Exception)
      {
        // A caller-supplied transaction is left untouched, and the exception propagates for the
        // caller to roll back.
        if (IAmTransactionInitiator && !(Information.IsNothing(oDBAccess)))
        {
          oDBAccess.RollBackTransaction(true);
        }
        throw;
      }
    }

    /// <summary>
    /// Serializes the login's contact, domain and flag details as one UserInfo row in a DataSet
    /// named Users. The result therefore looks like
    /// &lt;Users&gt;&lt;UserInfo&gt;...&lt;/UserInfo&gt;&lt;/Users&gt;, with one element per column
    /// name. The column names also serve as the element names.
    /// </summary>
    private string GetPelroRioLoginInfoXML(PELRORIO_Login_Info LoginInfo)
    {
      DataSet oDataSet = new DataSet("Users");
      DataTable oUserInfo = oDataSet.Tables.Add("UserInfo");
      oUserInfo.Columns.Add("External_ID");
      oUserInfo.Columns.Add("IP_Address");
      oUserInfo.Columns.Add("Host");
      oUserInfo.Columns.Add("Primary_Email_Address");
      oUserInfo.Columns.Add("Secondary_Email_Address");
      oUserInfo.Columns.Add("Primary_Phone_Number");
      oUserInfo.Columns.Add("Secondary_Phone_Number");
      oUserInfo.Columns.Add("L_LogonHoursBitmap");
      oUserInfo.Columns.Add("L_Login_ADDomain");
      oUserInfo.Columns.Add("DeptName");
      // Active, AutoCreateRM and MFARequired are typed bool; all other columns default to string.
      oUserInfo.Columns.Add("Active", typeof(bool));
      oUserInfo.Columns.Add("AutoCreateRM", typeof(bool));
      oUserInfo.Columns.Add("Region");
      oUserInfo.Columns.Add("MFARequired", typeof(bool));


      DataRow oTableRow;
      oTableRow = oUserInfo.NewRow();
      PELRORIO_Login_Info o = LoginInfo;
      oTableRow["External_ID"] = o.p_ExternalID;
      oTableRow["IP_Address"] = o.p_IP_Address;
      oTableRow["Host"] = o.p_Host;
      oTableRow["Primary_Email_Address"] = o.p_PrimaryEmailAddress;
      oTableRow["Secondary_Email_Address"] = o.p_SecondaryEmailAddress;
      oTableRow["Primary_Phone_Number"] = o.p_PrimaryPhone;
      oTableRow["Secondary_Phone_Number"] = o.p_SecondaryPhone;
      oTableRow["L_LogonHoursBitmap"] = o.p_LogonHoursBitmap;
      oTableRow["L_Login_ADDomain"] = o.p_L_Login_ADDomain;
      oTableRow["DeptName"] = o.p_DepartmentName;
      oTableRow["Active"] = o.p_Active;
      oTableRow["AutoCreateRM"] = o.p_AutoCreateRM;
      oTableRow["Region"] = o.p_Region;
      oTableRow["MFARequired"] = o.p_MFARequired;



      oUserInfo.Rows.Add(oTableRow);

      oDataSet.AcceptChanges();
      return oDataSet.GetXml();
    }

    private Database_Transaction_Response CreateMakerProposalForUserData(PELRORIO_Login_Info LoginInfo, string MakerUserID, string MakerGroupID, string MakerIP, string IUDType, MakerIUDSubType IUDSubType, ref string MakerActionResponse)
    {
      IFINIQDBAccess oDBAccess = null;
      IDbDataParameter[] parmsSP = new IDbDataParameter[2];
      BO.LSSLIB.XSD.dsMakerAction dsMaker = null;
      try
      {
        dsMaker = new BO.LSSLIB.XSD.dsMakerAction();
        LSSLIB.XSD.dsMakerAction.LoginDataTable dtbLoginMaker = dsMaker.Login;

        LSSLIB.XSD.dsMakerAction.LoginRow rowLogin = dtbLoginMaker.NewLoginRow();
        rowLogin.L_Id = LoginInfo.p_L_Id;
        rowLogin.U_Id = LoginInfo.p_U_Id;
        rowLogin.l_Status = LoginInfo.p_L_Status;
        // The status reason is always empty for proposals filed through this method.
        rowLogin.l_Status_Reason = "";
        rowLogin.Maker_ActionBy = MakerUserID;
        rowLogin.Maker_GroupID = MakerGroupID;
        rowLogin.Maker_IUDType = IUDType;
        rowLogin.Maker_IUDSubType = IUDSubType.ToString();
        rowLogin.Maker_Request_IP = MakerIP;
        rowLogin.ModifiedDetailsXML = this.GetPelroRioLoginInfoXML(LoginInfo);
        dtbLoginMaker.Rows.Add(rowLogin);
        dtbLoginMaker.AcceptChanges();
        dsMaker.AcceptChanges();
        dsMaker.GetXml();

        StringBuilder sbXMLData = new StringBuilder();
        // Removes the default namespace declaration from the root element, so the XML reaches the
        // procedure with unqualified element names.
        sbXMLData.Append(dsMaker.GetXml().ToString().Replace("xmlns=\"http://tempuri.org/dsMakerAction.xsd\"", ""));

        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDBAccess.BeginTransaction(OnErrorAction.RollBack);

        parmsSP[0] = oDBAccess.GetINParameter("@xmlLogin", sbXMLData.ToString(), DbType.String);
        // The output message holds up to 200 characters.
        parmsSP[1] = oDBAccess.GetOUTParameter("@msgOut", 200, DbType.String);
        oDBAccess.ExecuteStoredProc("USP_Login_Maker", parmsSP);

        // ConditionalCompareObjectGreater with "" is true for any non-empty string, so only a
        // DBNull or empty message counts as success.
        if (!(Information.IsDBNull(parmsSP[1].Value)) && Operators.ConditionalCompareObjectGreater(parmsSP[1].Value, "", false))
        {
          MakerActionResponse = Conversions.ToString(parmsSP[1].Value);
          oDBAccess.RollBackTransaction(true);
          return Database_Transaction_Response.DB_Unsuccessful;
        }

        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
        return Database_Transaction_Response.Db_Successful;
      }
      catch (Exception)
      {
        // oDBAccess is still null if the dataset or XML building fails, so in that case there is
        // nothing to roll back.
        if (!(Information.IsNothing(oDBAccess))) { oDBAccess.RollBackTransaction(true); }
        throw;
      }
      finally
      {
        parmsSP = null;
        dsMaker = null;
      }
    }

    /// <summary>
    /// Deletion proposals use IUD type "D" and subtype USRDEL.
    /// </summary>
    internal Database_Transaction_Response Make_Proposal_For_User_Deletion(string MakerIP, PELRORIO_Login_Info LoginInfo 
        , string MakerUserID, string MakerGroupID, ref string MakerActionResponse)
    {
      try
      {
        return CreateMakerProposalForUserData(LoginInfo, MakerUserID, MakerGroupID, MakerIP, "D", MakerIUDSubType.USRDEL, ref MakerActionResponse);
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Detail edits share IUD type "U" with authorisation-status proposals; only the subtype
    /// EDITUSER tells them apart.
    /// </summary>
    internal Database_Transaction_Response Make_Proposal_For_Modifying_User_Details(PELRORIO_Login_Info LoginInfo, string MakerIP
        , string MakerUserID, string MakerGroupID, ref string MakerActionResponse)
    {
      try
      {
        return CreateMakerProposalForUserData(LoginInfo, MakerUserID, MakerGroupID, MakerIP, "U", MakerIUDSubType.EDITUSER, ref MakerActionResponse);
      }
      catch (Exception)
      {
        throw;
      }
    }

    internal Database_Transaction_Response Make_Proposal_For_Modifying_AuthorisationStatus_OfUser(PELRORIO_Login_Info LoginInfo, string MakerIP
        , string MakerUserID, string MakerGroupID, ref string MakerActionResponse)
    {
      try
      {
        // Authorisation status proposals are filed with IUD type "U" and subtype UASUR.
        return CreateMakerProposalForUserData(LoginInfo, MakerUserID, MakerGroupID, MakerIP, "U", MakerIUDSubType.UASUR, ref MakerActionResponse);
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Returns the EntityID values mapped to the user as a comma-separated string, or an empty
    /// string when there are none. Example: rows with 3 and 7 build "3,7," and the trailing comma
    /// is removed, giving "3,7".
    /// </summary>
    private string GetMappedEntityCSVForSupAut(string SuperUserID)
    {
      string funcResult = "";

      try
      {
        DataTable Dt;
        Dt = DB_GET_ALL_SELA_ENTITY_ID_NAME_PAIRS_By_User(SuperUserID);

        if (!(Information.IsNothing(Dt)) && Dt.Rows.Count > 0)
        {
          foreach (DataRow _Row in Dt.Rows)
          {
            funcResult = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(funcResult, _Row["EntityID"]), ","));
          }

          if (funcResult.EndsWith(",")) { funcResult = funcResult.Remove(Strings.Len(funcResult) - 1, 1); }
        }
      }
      catch (Exception)
      {
        throw;
      }
      return funcResult;
    }

    /// <summary>
    /// Fills dt with pending status-change proposals visible to the checker. It returns
    /// Db_Successful when rows are found, AlreadyDone when the table is empty and DB_Unsuccessful
    /// when no table comes back.
    /// </summary>
    internal Database_Transaction_Response GetLoginStatusUpdateProposals(ref DataTable dt, string CheckerUserID
        , string CheckerUserRole, PelroRio.DataContracts.Enums.LSS.FilterOn SearchInField, string SearchText)
    {
      try
      {
        
        StringBuilder sb = new StringBuilder();
        List<IDbDataParameter> parmList = new List<IDbDataParameter>();
        IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

        sb.Append(" SELECT [UserID] ");
        sb.Append(" ,[UserGroupID] ");
        sb.Append(" ,[ProposedBy] ");
        sb.Append(" ,[ProposedOn] ");
        sb.Append(" ,[ProposedAction] ");
        sb.Append(" ,[StatusReason] ");
        sb.Append(" ,[Maker_IUDType] ");
        sb.Append(" ,[Maker_IUDSubType] ");
        sb.Append(" ,[ProposedLoginStatus] ");
        sb.Append(" ,[CurrentLoginStatus] ");
        sb.Append(" ,[ProposalID] ");
        sb.Append(" ,[ProposalTimeStamp] ");
        sb.Append(" ,[HomeEntityIDOfUser] ");
        sb.Append(" ,[HomeEntityIDOfMaker] ");
        sb.Append(" ,[MakerRole] ");

        // The checker's home entity and group are loaded once. They are used to choose the view
        // and in the ENTAUT and GRPAUT filters.
        PelroRio_Login_Entity_Manager objHeldEntity = new PelroRio_Login_Entity_Manager(CheckerUserID);

        // When time zones are enabled for the checker's home entity, the view with business-date
        // conversion is read instead of the plain view; both return the same selected columns.
        if (PelroRio.BO.LSSLIB.LSS_PARAM.Instance().get_EnableTimeZone((int)objHeldEntity.HomeEntityID))
        {
          sb.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[dbo].[vuPendingUserStatusChangeProposalsWithBDConversion] [P] WITH (NOLOCK) ");
        }
        else
        {
          sb.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[dbo].[vuPendingUserStatusChangeProposals] [P] WITH (NOLOCK) ");
        }

        sb.Append(" WHERE [P].Maker_IUDSubType = @Maker_IUDSubType");
        // Only proposals with subtype MLSUR are listed, whatever the checker's role.
        parmList.Add(oDBAccess.GetINParameter("@Maker_IUDSubType", MakerIUDSubType.MLSUR.ToString(), DbType.String));

        // The role is trimmed and upper-cased before matching. Any unlisted role gets "1 <> 1",
        // which returns an empty table and therefore AlreadyDone.
        switch (CheckerUserRole.Trim().ToUpper())
        {
          // A SUPAUT checker with mapped entities sees proposals for users homed in those
          // entities. With no mapped entities, the checker sees only proposals made by the SupAdm
          // role.
          case "SUPAUT":
            string MappedEntityCSV = "";
            MappedEntityCSV = GetMappedEntityCSVForSupAut(CheckerUserID);
            if (Operators.CompareString(MappedEntityCSV, "", false) != 0)
            {
              sb.Append(" AND [P].[HomeEntityIDOfUser] IN (" + MappedEntityCSV + ")");
            }
            else
            {
              sb.Append(" AND [P].[MakerRole] = @MakerRole");
              parmList.Add(oDBAccess.GetINParameter("@MakerRole", "SupAdm", DbType.String));
            }
            break;

          case "SYSAUT":
            sb.Append(" AND [P].[MakerRole] = @MakerRole");
            parmList.Add(oDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole), DbType.String));
            break;

          // ENTAUT adds a second condition: the maker's home entity must equal the checker's.
          case "ENTAUT":
            sb.Append(" AND [P].[MakerRole] = @MakerRole");
            parmList.Add(oDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole), DbType.String));

            sb.Append(" AND [P].[HomeEntityIDOfMaker] = @HomeEntityIDOfChecker ");
            parmList.Add(oDBAccess.GetIntParameter("@HomeEntityIDOfChecker", (int)objHeldEntity.HomeEntityID));

            break;

          // GRPAUT keeps proposals whose user group has a Users row with Group_Aut equal to the
          // checker's GroupID.
          case "GRPAUT":
            sb.Append(" AND [P].[MakerRole] = @MakerRole");
            parmList.Add(oDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole), DbType.String));

            sb.Append(" AND EXISTS ( ");
            sb.Append(" SELECT 1 ");
            sb.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("]..[Users] [UG] WITH (NOLOCK) ");
            sb.Append(" WHERE [UG].[U_Id] = [P].[UserGroupID] ");
            sb.Append(" 	AND [UG].[Group_Aut] = @CheckerGroup ");
            sb.Append(" ) ");
            parmList.Add(oDBAccess.GetINParameter("@CheckerGroup", objHeldEntity.GroupID, DbType.String));

            break;

          default:
            sb.Append(" AND 1 <> 1");
            break;
        }

        // Both search cases reuse the name @SearchText, and at most one is added. Any other enum
        // value throws before the query runs.
        switch (SearchInField)
        {
          case PelroRio.DataContracts.Enums.LSS.FilterOn.GroupID:
            sb.Append(" AND [P].[UserGroupID] = @SearchText ");
            parmList.Add(oDBAccess.GetINParameter("@SearchText", SearchText, DbType.String));
            break;
          case PelroRio.DataContracts.Enums.LSS.FilterOn.UserID:
            sb.Append(" AND [P].[UserID] = @SearchText ");
            parmList.Add(oDBAccess.GetINParameter("@SearchText", SearchText, DbType.String));
            break;
          case PelroRio.DataContracts.Enums.LSS.FilterOn.NoFilter:
            break;
          default:
            throw new NotSupportedException("Filter based on the field [" + SearchInField.ToString() + "] is not supported!");
        }
            

        // The parameters are collected in a list because their count depends on the role and
        // search branches taken.
        dt = oDBAccess.GetDataTable(sb.ToString(), parmList.ToArray());

        if (!(Information.IsNothing(dt)))
        {
          if (dt.Rows.Count > 0)
          {
            return Database_Transaction_Response.Db_Successful;
          }
          return Database_Transaction_Response.AlreadyDone;
        }

        return Database_Transaction_Response.DB_Unsuccessful;
        
      }
      catch (Exception)
      {
        throw;
      }
    }
  }
}
