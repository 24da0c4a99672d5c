// ******************** SECTION 1 *************************
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Xml.Linq;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Common;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.Enums.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {

        // ******************** SECTION 2 *************************
        public List<AuthorisePelroRioGroupResponse> UnAuthorizeGroup(AuthorisePelroRioGroupRequest[] GroupUnAuthorisationRequests, PelroRioAuditRequest AuditInfo)
        {
            try
            {
                // Holds one response per request, in the same order as
                // GroupUnAuthorisationRequests. An empty array yields an empty list. The list
                // reaches the caller only after every request has been sent to the database.
                List<AuthorisePelroRioGroupResponse> UnAuthorisationResponses = new List<AuthorisePelroRioGroupResponse>();

                // Declare the database accessor
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Get Business Date and Time
                String strBizDate = String.Empty;
                // Receives the business date used as AuditActionAt in the audit XML. It comes
                // either from the parsed business date string or from the server clock.
                DateTime dtBizDateTime;

                // The business date is looked up for the auditing user's home entity, so users of
                // different entities can get different audit timestamps.
                PelroRioBusinessDate.GetBusinessDate(AuditInfo.AuditUserHomeEntityID, ref strBizDate, ref strBizDate, objDBAccess);

                // If the business date string cannot be parsed, for example because it stays
                // empty, the database server's current time is used instead. This way
                // AuditActionAt always gets a value.
                if (!DateTime.TryParse(strBizDate, out dtBizDateTime))
                {
                    dtBizDateTime = objDBAccess.GetServerDateTime();
                }

                // Prepare Audit request XML
                string strAuditInfoXML = GetAuditInfoXML(AuditInfo, dtBizDateTime);

                // Send the requests one at a time into the database
                string strMessage = string.Empty;
                // Receives the stored procedure's @ActionResult after each call and is copied into
                // the RequestProcessed flag of that request's response.
                bool rActionResult = false;

                // Iterate through each request to call data base
                foreach (AuthorisePelroRioGroupRequest GroupUnAuthorisationRequest in GroupUnAuthorisationRequests)
                {
                    // Cleared for every request, so a request whose procedure returns no message
                    // text gets an empty ProcessResponseMessage rather than the previous request's
                    // text.
                    strMessage = string.Empty;
                    // A new parameter list is built for each request because the output parameters
                    // belong to one execution and are read back right after it.
                    List<IDbDataParameter> cmdParams = new List<IDbDataParameter>(); // Declare SQL Parameters

                    // Each request is serialised on its own into a one-row GroupInfo XML document,
                    // so the stored procedure handles one group per call.
                    cmdParams.Add(objDBAccess.GetINParameter("@GroupUnAuthRequestXML", GetAuthorisePelroRioGroupRequestXML(GroupUnAuthorisationRequest))); // Transaction Request XML as an input parameter.
                    // The same audit XML, built once before the loop, goes with every request, so
                    // all groups in one batch share one audit timestamp and host data.
                    cmdParams.Add(objDBAccess.GetINParameter("@AuditInfoXML", strAuditInfoXML));

                    // Out parameters - ActionResponseMessage
                    IDbDataParameter dbParamOutResponseMessage = objDBAccess.GetOUTParameter("@ActionResponseMessage", 4098);
                    // The procedure's message text comes back through this output parameter and is
                    // read after the call.
                    cmdParams.Add(dbParamOutResponseMessage);

                    // Out parameters - ActionResult
                    IDbDataParameter dbParamOutActionResult = objDBAccess.GetOUTParameter("@ActionResult", 0, DbType.Boolean);
                    cmdParams.Add(dbParamOutActionResult);

                    // Out parameters - ActionErrorCode
                    IDbDataParameter dbParamOutActionErrorCode = objDBAccess.GetOUTParameter("@ActionErrorCode", 0, DbType.Int32);
                    cmdParams.Add(dbParamOutActionErrorCode);

                    // Call the Database Method to un-authorise the groups
                    objDBAccess.ExecuteStoredProc("PelroRio_UnAuthorize_Group", cmdParams.ToArray());

                    // Process results
                    if (dbParamOutActionResult.Value != DBNull.Value)
                    {
                        rActionResult = (bool)dbParamOutActionResult.Value;
                    }

                    // String.Compare with "" returns a positive value for any non-empty string. A
                    // message is therefore built only when the procedure returned text, and a
                    // missing or empty message leaves strMessage empty even if an error code came
                    // back.
                    if ((dbParamOutResponseMessage.Value != DBNull.Value) && (String.Compare((dbParamOutResponseMessage.Value.ToString()), "") > 0))
                    {
                        strMessage = (dbParamOutResponseMessage.Value.ToString() + ".");
                        // If the procedure also returned an error code, it is appended after the
                        // period. Example: message "Group not found" with error code 12 becomes
                        // "Group not found. (Error Code = 12)". Without a code it is just "Group
                        // not found.".
                        if ((dbParamOutActionErrorCode.Value != DBNull.Value))
                        {
                            strMessage += (" (Error Code = " + dbParamOutActionErrorCode.Value.ToString() + ")");
                        }
                    }

                    // Create the Unauthorisation Response
                    AuthorisePelroRioGroupResponse UnAuthorisationResponse = new AuthorisePelroRioGroupResponse
                    {
                        GroupID = GroupUnAuthorisationRequest.GroupID,
                        ProcessResponseMessage = strMessage,
                        RequestProcessed = rActionResult
                    };

                    // Add the unauthorisation response to the collection
                    UnAuthorisationResponses.Add(UnAuthorisationResponse);
                }

                // Any exception from the factory, the business date lookup or a stored procedure
                // call skips this return. The caller then gets no responses, even for requests
                // whose procedure calls already ran.
                return UnAuthorisationResponses;
            }
            catch (Exception ex)
            {
                // throw; rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        // ******************** SECTION 3 *************************
        private string GetAuthorisePelroRioGroupRequestXML(AuthorisePelroRioGroupRequest GroupUnAuthorisationRequest)
        {
            // The DataSet name becomes the XML root element and the table name the row element.
            // The output is a root UnAuthorizeGroupUsers element wrapping one GroupInfo element,
            // with GroupID and GroupHomeEntityID child elements; it is sent as
            // @GroupUnAuthRequestXML.
            DataSet ds = new DataSet("UnAuthorizeGroupUsers");
            DataTable dtGroupInfo = ds.Tables.Add("GroupInfo");

            // The columns are added without a type, so they use the default string type and both
            // values are stored as text.
            dtGroupInfo.Columns.Add("GroupID");
            dtGroupInfo.Columns.Add("GroupHomeEntityID");

            DataRow dr = dtGroupInfo.NewRow();
            dr["GroupID"] = GroupUnAuthorisationRequest.GroupID;
            dr["GroupHomeEntityID"] = GroupUnAuthorisationRequest.GroupHomeEntityID;
            // Exactly one row is added, so each generated document describes a single group.
            dtGroupInfo.Rows.Add(dr);

            // GetXml returns the data as XML without schema information.
            return ds.GetXml();
        }

        // ******************** SECTION 4 *************************
        private string GetAuditInfoXML(PelroRioAuditRequest AuditRequest, DateTime BizDate)
        {
            // Builds the document passed as @AuditInfoXML. Its root is AuditInfo, holding one
            // HostData row for the client machine and one AppData row for the application and user
            // context.
            DataSet ds = new DataSet("AuditInfo");
            DataTable dtHostData = ds.Tables.Add("HostData");

            dtHostData.Columns.Add("AuditHostIP");
            dtHostData.Columns.Add("AuditHostName");
            dtHostData.Columns.Add("OSName");

            DataRow drHostData = dtHostData.NewRow();
            // The client details are copied from the audit request as given; no value is checked
            // or defaulted here.
            drHostData["AuditHostIP"] = AuditRequest.ClientIP;
            drHostData["AuditHostName"] = AuditRequest.ClientMachineName;
            drHostData["OSName"] = AuditRequest.ClientOperatingSystem;
            dtHostData.Rows.Add(drHostData);

            DataTable dtAppData = ds.Tables.Add("AppData");

            dtAppData.Columns.Add("ApplicationMode");
            dtAppData.Columns.Add("ApplicationStartupPath");
            dtAppData.Columns.Add("AuditActionBy");
            // The home entity column is typed int and the two time columns DateTime, so a value
            // that cannot be converted to those types throws when it is assigned below.
            dtAppData.Columns.Add("AuditUserHomeEntityID", typeof(int));
            dtAppData.Columns.Add("AuditUserRole");
            dtAppData.Columns.Add("AuditUserSessionStartedAt", typeof(DateTime));
            dtAppData.Columns.Add("AuditActionAt", typeof(DateTime));

            DataRow drAppData = dtAppData.NewRow();
            drAppData["ApplicationMode"] = AuditRequest.ApplicationMode;
            drAppData["ApplicationStartupPath"] = AuditRequest.ApplicationStartupPath;
            drAppData["AuditActionBy"] = AuditRequest.AuditActionBy;
            drAppData["AuditUserHomeEntityID"] = AuditRequest.AuditUserHomeEntityID;
            drAppData["AuditUserRole"] = AuditRequest.AuditUserRole;
            drAppData["AuditUserSessionStartedAt"] = AuditRequest.AuditUserSessionStartedAt;
            // AuditActionAt takes the date/time passed in by the caller. From UnAuthorizeGroup
            // this is the entity's business date, or the server time when that date could not be
            // parsed.
            drAppData["AuditActionAt"] = BizDate;
            dtAppData.Rows.Add(drAppData);

            // AcceptChanges marks both added rows as Unchanged before the DataSet is serialised.
            ds.AcceptChanges();

            return ds.GetXml();
        }

        // ******************** SECTION 5 *************************
        internal DataTable GetFilteredBrandNewGroupsForChecker
            (string SessionUserID, string SessionUserRole, int SessionUserHomeEntityID,
            FilterOn SearchInField, string SearchFor)
        {
            // The SQL text is assembled piece by piece. Only the search value is bound as a
            // parameter, @SearchText.
            StringBuilder strSelectQuery = new StringBuilder();
            try
            {
                List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

                // Both fragments start with a comma because they are appended right after the last
                // fixed column of the select list.
                string strGroupAdminAutMatch = string.Empty;
                string strMobileDevLogin = string.Empty;

                // Names of the columns that exist, checked below. Optional columns are selected
                // only when present, so the same query runs on schemas with and without them.
                List<string> lstNUTableColumns = GetGroupTableColumns(null);

                // When group-level administration is off, Group Admin and Group Aut are still
                // returned as empty strings, so the result keeps the same column set.
                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                {
                    strGroupAdminAutMatch = " ,Group_Admin [Group Admin], Group_Aut [Group Aut]";
                }
                else
                {
                    strGroupAdminAutMatch = " ,'' [Group Admin], '' [Group Aut]";
                }

                // If AllowMobileDeviceAccessYN is absent, a constant bit 0 with the same alias is
                // selected. Callers always find that column, reading false in that case.
                if (lstNUTableColumns.Contains("AllowMobileDeviceAccessYN"))
                {
                    strMobileDevLogin = ", AllowMobileDeviceAccessYN";
                }
                else
                {
                    strMobileDevLogin = ", CAST(0 AS BIT) AS [AllowMobileDeviceAccessYN]";
                }

                // Multi-entity mode joins Entity_Master for the entity name and limits rows by
                // session role. Single-entity mode returns blanks for entity and role and applies
                // no role filter.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    strSelectQuery.Append(" ");
                    strSelectQuery.Append(" SELECT DISTINCT 'N' AS [Group], NU.NU_Id AS [Group Id],EM.Entity_Name AS [Entity Name], NU.NU_Status AS [Status], ");
                    strSelectQuery.Append(" NU.[Name] AS [Name], NU.Role AS [Role], NU.[Group] AS [Group Name], NU.Address AS [Address],");
                    strSelectQuery.Append(" NU.Mobile AS [Mobile], NU.Phone AS [Phone], NU.Fax As [Fax],  NU.Email AS [Email], ");
                    strSelectQuery.Append(" NU.NU_Entity_Id AS [Entity Id], ");
                    // Correlated subquery counting the NewLogin rows of each group. DISTINCT
                    // applies to the whole row, including this count.
                    strSelectQuery.Append(" (Select count(*) From NewLogin NL WITH(NOLOCK) where NL.U_Id = NU.NU_Id) AS [UserLoginCount] ");
                    // When the bitmap column exists, LogonHours is returned as an empty string;
                    // the bitmap itself is not read.
                    if (lstNUTableColumns.Contains("U_LogonHoursBitmap"))
                    {
                        strSelectQuery.Append(", '' AS LogonHours ");
                    }
                    strSelectQuery.Append(strGroupAdminAutMatch);
                    strSelectQuery.Append(strMobileDevLogin);
                    strSelectQuery.Append(" FROM NewUser NU WITH(NOLOCK) LEFT OUTER JOIN Entity_Master EM WITH(NOLOCK) ");

                    // The role is trimmed and upper-cased, so the comparisons below ignore case
                    // and padding; for example " SysAdm " matches SYSADM.
                    SessionUserRole = SessionUserRole.Trim().ToUpper();

                    if (SessionUserRole == "SYSADM" | SessionUserRole == "SYSAUT")
                    {
                        strSelectQuery.Append(" ON NU.NU_Entity_ID = EM.Entity_ID ");
                        // System-level roles see every group whose role is in the list from
                        // QListOfAllGroupRoles, across all entities.
                        strSelectQuery.Append(" WHERE ROLE IN (").Append(modLSSCommon.QListOfAllGroupRoles()).Append(") ");
                    }
                    else if (SessionUserRole == "ENTADM" | SessionUserRole == "ENTAUT")
                    {
                        strSelectQuery.Append(" ON NU.NU_Entity_ID = EM.Entity_ID ");
                        // Entity-level roles see only groups of their own home entity.
                        // SessionUserHomeEntityID is written into the SQL as a number.
                        strSelectQuery.Append(" WHERE NU.NU_Entity_ID = ").Append(SessionUserHomeEntityID);
                    }
                    else if (SessionUserRole == "SUPADM" | SessionUserRole == "SUPAUT")
                    {
                        strSelectQuery.Append(" ON NU.NU_Entity_ID = EM.Entity_ID");
                        // Supervisor roles see Application groups only in entities mapped to the
                        // session user in Entity_Member_Map with member type SELA.
                        strSelectQuery.Append(" WHERE ROLE = 'Application'");
                        strSelectQuery.Append(" AND NU.NU_Entity_ID IN (SELECT Entity_Id FROM ")
                            .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map WITH(NOLOCK)");
                        strSelectQuery.Append(" WHERE Member_Type = 'SELA' AND Member_Id = ")
                            .Append(QS(SessionUserID)).Append(")");
                    }
                    else if (SessionUserRole == "GRPADM" | SessionUserRole == "GRPAUT")
                    {
                        // Group roles start from their own home entity's groups.
                        strSelectQuery.Append(" ON NU.NU_Entity_ID = EM.Entity_ID ");
                        strSelectQuery.Append(" WHERE NU.NU_Entity_ID = ").Append(SessionUserHomeEntityID);
                        // With group-level administration on, rows are further limited to
                        // Application groups whose Group_Admin (GRPADM) or Group_Aut (GRPAUT)
                        // matches the U_ID of the session user's Login row. With it off, group
                        // roles see every group of their entity.
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                        {
                            strSelectQuery.Append(" AND ROLE = 'Application'");
                            if (SessionUserRole == "GRPADM")
                            {
                                strSelectQuery.Append(" AND NU.Group_Admin IN (Select U_ID from ")
                                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ")
                                    .Append(QS(SessionUserID)).Append(")");
                            }
                            if (SessionUserRole == "GRPAUT")
                            {
                                strSelectQuery.Append(" AND NU.Group_Aut IN (Select U_ID from ")
                                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ")
                                    .Append(QS(SessionUserID)).Append(")");
                            }
                        }
                    }
                }
                else
                {
                    strSelectQuery.Append(" ");
                    // In single-entity mode Entity Name and Role come back empty and Entity Id as
                    // 0, keeping the same columns as the multi-entity query.
                    strSelectQuery.Append(" SELECT DISTINCT 'N' AS [Group], NU.NU_Id AS [Group Id],'' AS [Entity Name], NU.NU_Status AS [Status], ");
                    strSelectQuery.Append(" NU.[Name] AS [Name], '' AS [Role], NU.[Group] AS [Group Name], NU.Address AS [Address],");
                    strSelectQuery.Append(" NU.Mobile AS [Mobile], NU.Phone AS [Phone], NU.Fax As [Fax],  NU.Email AS [Email], ");
                    strSelectQuery.Append(" 0 AS [Entity Id], ");
                    strSelectQuery.Append(" (Select count(*) From NewLogin NL WITH(NOLOCK) where NL.U_Id = NU.NU_Id) AS [UserLoginCount] ");
                    if (lstNUTableColumns.Contains("U_LogonHoursBitmap"))
                    {
                        strSelectQuery.Append(", '' AS LogonHours ");
                    }
                    strSelectQuery.Append(strGroupAdminAutMatch);
                    strSelectQuery.Append(strMobileDevLogin);
                    // WHERE 1 = 1 lets the optional search condition below start with AND in this
                    // mode too.
                    strSelectQuery.Append(" FROM NewUser NU WITH(NOLOCK) WHERE 1 = 1");
                }

                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (SearchInField != FilterOn.NoFilter)
                {
                    // Strings.Len returns 0 for a null or empty SearchFor. An empty value with
                    // GroupID or GroupName therefore falls to the else branch and throws
                    // NotSupportedException, just as an unsupported field does.
                    if ((SearchInField == FilterOn.GroupID) & (Strings.Len(Conversions.ToString(SearchFor)) > 0))
                    {
                        // The search is an exact match on the group ID, with the value bound as
                        // @SearchText.
                        strSelectQuery.Append(" AND ( NU.NU_Id = @SearchText) ");
                        cmdParams.Add(objDBAccess.GetINParameter("@SearchText", SearchFor));
                    }
                    else if ((SearchInField == FilterOn.GroupName) & (Strings.Len(Conversions.ToString(SearchFor)) > 0))
                    {
                        strSelectQuery.Append(" AND ( NU.[Name] = @SearchText) ");
                        cmdParams.Add(objDBAccess.GetINParameter("@SearchText", SearchFor));
                    }
                    else
                    {
                        throw new NotSupportedException("Filter based on the field [" + SearchInField.ToString() + "] is not supported!");
                    }
                }
                // Rows are ordered by the group's NU_Id.
                strSelectQuery.Append(" ORDER BY [NU_Id] ");

                return objDBAccess.GetDataTable(strSelectQuery.ToString(), cmdParams.ToArray());
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                strSelectQuery = null;
            }
        }

        // ******************** SECTION 6 *************************
        internal virtual DataTable GetFilteredBrandNewUsersForChecker
            (string LoggedInUserID, string SessionUserRole, FilterOn SearchInField, string SearchFor)
        {
            StringBuilder strSelectQuery = new StringBuilder();
            StringBuilder strDynamicColumns;
            string strExternalColName = "";

            try
            {
                // Names of the columns that exist in the login table. Each optional column below
                // is selected only if present, so the set of result columns varies with the
                // installed schema.
                List<string> lstNLTableColumns = GetLoginTableColumns();

                List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strDynamicColumns = new StringBuilder();
                // External_ID is kept in its own string but appended just before the dynamic
                // columns, so ExternalUserID precedes them in the select list.
                if (lstNLTableColumns.Contains("External_ID"))
                {
                    strExternalColName = ", NL.External_ID AS [ExternalUserID] ";
                }

                if (lstNLTableColumns.Contains("Primary_Email_Address"))
                {
                    strDynamicColumns.Append(", Primary_Email_Address [PrimaryEmailAddress] ");
                }
                if (lstNLTableColumns.Contains("Primary_Phone_Number"))
                {
                    strDynamicColumns.Append(", Primary_Phone_Number [PrimaryPhoneNumber] ");
                }
                if (lstNLTableColumns.Contains("Secondary_Email_Address"))
                {
                    strDynamicColumns.Append(", Secondary_Email_Address [SecondaryEmailAddress] ");
                }
                if (lstNLTableColumns.Contains("Secondary_Phone_Number"))
                {
                    strDynamicColumns.Append(", Secondary_Phone_Number [SecondaryPhoneNumber] ");
                }
                if (lstNLTableColumns.Contains("AutoCreateRM"))
                {
                    strDynamicColumns.Append(", AutoCreateRM [AutoCreateRM] ");
                }
                if (lstNLTableColumns.Contains("DeptName"))
                {
                    strDynamicColumns.Append(", DeptName [DepartmentName] ");
                }
                if (lstNLTableColumns.Contains("Region"))
                {
                    strDynamicColumns.Append(", Region [Region] ");
                }
                if (lstNLTableColumns.Contains("MFARequired"))
                {
                    strDynamicColumns.Append(", MFARequired [MFARequired] ");
                }


                strSelectQuery.Append(" ");
                // Password_1 is selected twice, as UserPassword and StoredPassword. The four
                // access flags are constant zero bits, not read from any table.
                strSelectQuery.Append(" SELECT 'N' AS [TableFlag], NL.L_Id AS [UserId], NL.Password_1 AS [UserPassword], ");
                strSelectQuery.Append(" CONVERT(BIT, 0) AS [SelectAccess], CONVERT(BIT, 0) AS [InsertAccess], CONVERT(BIT, 0) AS [UpdateAccess],");
                strSelectQuery.Append(" CONVERT(BIT, 0) AS [DeleteAccess], ISNULL(NL.IP_Address,'') AS [IPAddress], ");
                strSelectQuery.Append(" NL.Host AS [UserHostName], NL.Password_1 AS [StoredPassword] ");
                strSelectQuery.Append(strExternalColName);
                strSelectQuery.Append(strDynamicColumns.ToString());
                if (lstNLTableColumns.Contains("L_LogonHoursBitmap"))
                {
                    strSelectQuery.Append(", '' As [LogonHourBitmap] ");
                }
                if (lstNLTableColumns.Contains("L_Login_ADDomain"))
                {
                    strSelectQuery.Append(", NL.NL_Login_ADDomain AS [UserDomainName] ");
                }
                // UserActive, UserStatus and UserStatusReason are constants here, so every row
                // reports them as 0 or empty.
                strSelectQuery.Append(", 0 As [UserActive]");
                strSelectQuery.Append(", '' AS [UserStatus] ");
                strSelectQuery.Append(" ,'' AS [UserStatusReason] ");
                strSelectQuery.Append(", NL.NL_Entity_Id [UserEntityID]");
                strSelectQuery.Append(", [GRP].[UserRole]");
                strSelectQuery.Append(", [GRP].[GroupID]");
                strSelectQuery.Append(", [GRP].[GroupTableFlag]");
                strSelectQuery.Append(" FROM NewLogin AS NL WITH (NOLOCK) ");
                strSelectQuery.Append(" INNER JOIN  ");
                // GRP merges groups from NewUser (flag N) and Users (flag E). A login whose U_ID
                // appears in both tables joins to both and is returned once for each table.
                strSelectQuery.Append(" (SELECT NU_ID [GroupID], ROLE [UserRole], [Group_Admin], [Group_Aut], 'N' [GroupTableFlag] FROM NewUser WITH(NOLOCK) UNION SELECT U_ID [GroupID], ROLE [UserRole], [Group_Admin], [Group_Aut], 'E' [GroupTableFlag]  FROM Users WITH(NOLOCK)) [GRP] ");
                strSelectQuery.Append(" ON [NL].[U_ID] = [GRP].[GroupID] ");
                // WHERE 1 = 1 lets every role and search condition below be appended with AND.
                strSelectQuery.Append(" WHERE 1 = 1");
                // Trimmed and upper-cased so the role checks ignore case and padding.
                SessionUserRole = SessionUserRole.Trim().ToUpper();
                if (SessionUserRole == "SYSADM" | SessionUserRole == "SYSAUT")
                {
                    // System roles see logins whose group role is one of the listed administrative
                    // roles, in any entity. Application logins are not in that list.
                    strSelectQuery.Append(" AND [GRP].[UserRole] IN ('SysAdm', 'SysAut', 'SysReg', 'EntAdm', 'EntAut', 'SupAdm', 'SupAut') ");
                }
                else if (SessionUserRole == "SUPADM" | SessionUserRole == "SUPAUT")
                {
                    // Supervisor roles see logins whose entity is mapped to the logged-in user in
                    // Entity_Member_Map with member type SELA.
                    strSelectQuery.Append(" AND EXISTS (");
                    strSelectQuery.Append(" \t\tSELECT 'X'");
                    strSelectQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Entity_Member_Map] [EMM] WITH (NOLOCK)");
                    strSelectQuery.Append(" \t\tWHERE [EMM].[Member_Type] = 'SELA'");
                    // The SupAdm/SupAut branch opens EXISTS ( and closes it after the entity
                    // match.
                    strSelectQuery.Append(" \t\t\tAND [EMM].[Member_Id] = @LoggedInUserID");
                    strSelectQuery.Append(" \t\t\tAND [EMM].[Entity_Id] = [NL].[NL_Entity_Id]");
                    strSelectQuery.Append(" \t\t)");
                    // In each branch that uses it, the logged-in user's ID is bound as
                    // @LoggedInUserID and not written into the SQL text.
                    cmdParams.Add(objDBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
                }
                else if (modLSSCommon.CheckExistsInCSV("GrpAdm,GrpAut".ToUpper(), SessionUserRole))
                {
                    if (SessionUserRole == "GRPADM")
                    {
                        strSelectQuery.Append(" AND EXISTS (");
                        strSelectQuery.Append(" \t\tSELECT 'X'");
                        strSelectQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Login] [L1] WITH (NOLOCK)");
                        strSelectQuery.Append("                         WHERE [L1].[U_ID] = [GRP].[Group_Admin]");
                        strSelectQuery.Append(" \t\t\tAND [L1].L_Id = @LoggedInUserID");
                        strSelectQuery.Append("\t\t)");
                        strSelectQuery.Append("\tAND [GRP].[UserRole] = 'Application'");
                        cmdParams.Add(objDBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
                    }
                    else if (SessionUserRole == "GRPAUT")
                    {
                        strSelectQuery.Append(" AND EXISTS (");
                        strSelectQuery.Append(" \t\tSELECT 'X'");
                        strSelectQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Login] [L2] WITH (NOLOCK)");
                        strSelectQuery.Append("                         WHERE [L2].[U_ID] = [GRP].[Group_Aut]");
                        strSelectQuery.Append(" \t\t\tAND [L2].L_Id = @LoggedInUserID");
                        strSelectQuery.Append(" \t\t)");
                        strSelectQuery.Append(" \tAND [GRP].[UserRole] = 'Application'");
                        cmdParams.Add(objDBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
                    }
                }
                else if (SessionUserRole == "APPLICATION")
                {
                    // An Application user sees only their own login row.
                    strSelectQuery.Append(" AND [NL].[L_ID] = @LoggedInUserID");
                    cmdParams.Add(objDBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
                }
                else
                {
                    // Any other role, for example ENTADM, ENTAUT or SYSREG, sees logins in the
                    // same entity as the logged-in user's Login row.
                    strSelectQuery.Append(" AND EXISTS (");
                    strSelectQuery.Append(" \t\tSELECT 'X'");
                    strSelectQuery.Append(" \t\tFROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Login] [L3] WITH (NOLOCK)");
                    strSelectQuery.Append("                     WHERE [L3].[Login_Entity_Id] = [NL].[NL_Entity_Id]");
                    strSelectQuery.Append(" \t\t\tAND [L3].[L_ID] = @LoggedInUserID");
                    strSelectQuery.Append(" \t\t)");
                    cmdParams.Add(objDBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
                }
                // Only GroupID and UserID filters add a condition. Any other FilterOn value is
                // ignored without an exception, unlike in GetFilteredBrandNewGroupsForChecker.
                if (SearchInField != FilterOn.NoFilter)
                {
                    if (SearchInField == FilterOn.GroupID)
                    {
                        strSelectQuery.Append(" AND ([GRP].[GroupID] = @SearchedText) ");
                        cmdParams.Add(objDBAccess.GetINParameter("@SearchedText", SearchFor, DbType.String));
                    }
                    else if (SearchInField == FilterOn.UserID)
                    {
                        // UserID uses LIKE, so wildcards in SearchFor take effect. For example
                        // "AB%" returns every login starting with AB, while a value without
                        // wildcards matches exactly.
                        strSelectQuery.Append(" AND ([NL].[L_ID] LIKE @SearchedText)");
                        cmdParams.Add(objDBAccess.GetINParameter("@SearchedText", SearchFor, DbType.String));
                    }
                }
                strSelectQuery.Append(" ORDER BY [NL].[L_Id] ");
                // The query runs on an accessor for the common database taken from the factory,
                // and the table is returned as is.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSelectQuery.ToString(), cmdParams.ToArray());

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                strSelectQuery = null;
                strDynamicColumns = null;
            }
        }

        // ******************** SECTION 7 *************************
        internal Database_Transaction_Response GetUserAuthorisationStatusUpdateProposals(
            ref DataTable dt,
            string CheckerUserID,
            string CheckerUserRole,
            FilterOn SearchInField,
            string SearchText)
        {
            try
            {
                IFINIQDBAccess objDBAccess = null;
                StringBuilder strSelectQuery = new StringBuilder();
                List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // sbSelectPart refers to the same StringBuilder as strSelectQuery, so appending to
                // either builds one query. Setting sbSelectPart to null later leaves
                // strSelectQuery intact.
                StringBuilder sbSelectPart = strSelectQuery;
                sbSelectPart.Append(" SELECT [UserID] ");
                sbSelectPart.Append(" ,[UserGroupID] ");
                sbSelectPart.Append(" ,[ProposedBy] ");
                sbSelectPart.Append(" ,[ProposedOn] ");
                sbSelectPart.Append(" ,[ProposedAction] ");
                sbSelectPart.Append(" ,[StatusReason] ");
                sbSelectPart.Append(" ,[Maker_IUDType] ");
                sbSelectPart.Append(" ,[Maker_IUDSubType] ");
                sbSelectPart.Append(" ,[ProposedAuthorisationStatus] ");
                sbSelectPart.Append(" ,[CurrentAuthorisationStatus] ");
                sbSelectPart.Append(" ,[ProposalID] ");
                sbSelectPart.Append(" ,[ProposalTimeStamp] ");
                sbSelectPart.Append(" ,[HomeEntityIDOfUser] ");
                sbSelectPart.Append(" ,[HomeEntityIDOfMaker] ");
                sbSelectPart.Append(" ,[MakerRole] ");

                // The checker's login is loaded once; it supplies the home entity and group used
                // by the filters below.
                PelroRio_Login_Entity_Manager objCheckerObject = new PelroRio_Login_Entity_Manager(CheckerUserID);
                // When time zones are enabled for the checker's home entity, the view variant with
                // business date conversion is read. The checked cast throws OverflowException if
                // HomeEntityID falls outside the int range.
                if (LSS_PARAM.Instance().get_EnableTimeZone(checked((int)objCheckerObject.HomeEntityID)))
                {
                    sbSelectPart.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[dbo].[vuPendingUserAuthorisationChangeProposalsWithBDConversion] [P] WITH (NOLOCK) ");
                }
                else
                {
                    sbSelectPart.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("].[dbo].[vuPendingUserAuthorisationChangeProposals] [P] WITH (NOLOCK) ");
                }
                sbSelectPart.Append(" WHERE 1 = 1");
                // The checker role is compared trimmed and upper-cased. Each branch limits which
                // makers' proposals this checker is shown.
                if (Strings.UCase(CheckerUserRole.Trim()) == "SUPAUT")
                {
                    string strMappedEntityIDs = "";
                    // For SupAut the result of GetMappedEntityCSVForSupAut is used; when it is
                    // non-empty, the ID list is inserted as text into the IN clause.
                    strMappedEntityIDs = GetMappedEntityCSVForSupAut(CheckerUserRole);

                    if (!string.IsNullOrEmpty(strMappedEntityIDs))
                    {
                        sbSelectPart.Append(" AND [P].[HomeEntityIDOfUser] IN (" + strMappedEntityIDs + ")");
                    }
                    else
                    {
                        // When no mapped IDs come back, the filter falls back to every proposal
                        // whose maker role is SupAdm.
                        sbSelectPart.Append(" AND [P].[MakerRole] = @MakerRole");
                        cmdParams.Add(objDBAccess.GetINParameter("@MakerRole", "SupAdm"));
                    }
                }
                else if (Strings.UCase(CheckerUserRole.Trim()) == "SYSAUT")
                {
                    sbSelectPart.Append(" AND [P].[MakerRole] = @MakerRole");
                    // SysAut checkers see proposals whose maker role equals the one
                    // GetMakerRoleByChecker returns for their role.
                    cmdParams.Add(objDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole)));
                }
                else if (Strings.UCase(CheckerUserRole.Trim()) == "ENTAUT")
                {
                    sbSelectPart.Append(" AND [P].[MakerRole] = @MakerRole");
                    cmdParams.Add(objDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole)));
                    // EntAut checkers also require the maker's home entity to equal their own,
                    // bound as an int parameter.
                    sbSelectPart.Append(" AND [P].[HomeEntityIDOfMaker] = @HomeEntityIDOfChecker ");
                    cmdParams.Add(objDBAccess.GetIntParameter("@HomeEntityIDOfChecker", checked((int)objCheckerObject.HomeEntityID)));
                }
                else if (Strings.UCase(CheckerUserRole.Trim()) == "GRPAUT")
                {
                    sbSelectPart.Append(" AND [P].[MakerRole] = @MakerRole");
                    cmdParams.Add(objDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole)));
                    // GrpAut checkers see only proposals for users whose group in Users has
                    // Group_Aut equal to the checker's own group ID.
                    sbSelectPart.Append(" AND EXISTS ( ");
                    sbSelectPart.Append(" SELECT 1 ");
                    sbSelectPart.Append(" FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).Append("]..[Users] [UG] WITH (NOLOCK) ");
                    sbSelectPart.Append(" WHERE [UG].[U_Id] = [P].[UserGroupID] ");
                    sbSelectPart.Append(" \tAND [UG].[Group_Aut] = @CheckerGroup ");
                    sbSelectPart.Append(" ) ");
                    cmdParams.Add(objDBAccess.GetINParameter("@CheckerGroup", objCheckerObject.GroupID));
                }
                else
                {
                    // Every other checker role gets an always-false condition, so the query
                    // returns no rows and the method reports Db_No_Data.
                    sbSelectPart.Append(" AND 1 <> 1");
                }

                // The search is an exact match on group ID or user ID. NoFilter adds nothing, and
                // any other FilterOn value throws NotSupportedException before the query runs.
                if (SearchInField == FilterOn.GroupID)
                {
                    sbSelectPart.Append(" AND [P].[UserGroupID] = @SearchText ");
                    cmdParams.Add(objDBAccess.GetINParameter("@SearchText", SearchText));
                }
                else if (SearchInField == FilterOn.UserID)
                {
                    sbSelectPart.Append(" AND [P].[UserID] = @SearchText ");
                    cmdParams.Add(objDBAccess.GetINParameter("@SearchText", SearchText));
                }
                else if (SearchInField != FilterOn.NoFilter)
                {
                    throw new NotSupportedException("Filter based on the field [" + SearchInField.ToString() + "] is not supported!");
                }

                sbSelectPart = null;

                // dt is a ref parameter, so the caller receives the table even when it has no
                // rows.
                dt = objDBAccess.GetDataTable(strSelectQuery.ToString(), cmdParams.ToArray());
                // Result mapping: one or more rows gives Db_Successful, an empty table gives
                // Db_No_Data, and a null table gives DB_Unsuccessful.
                if (!Information.IsNothing(dt))
                {
                    if (dt.Rows.Count > 0)
                    {
                        return Database_Transaction_Response.Db_Successful;
                    }
                    return Database_Transaction_Response.Db_No_Data;
                }
                return Database_Transaction_Response.DB_Unsuccessful;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        // ******************** SECTION 8 *************************
        internal Database_Transaction_Response Make_Proposal_For_Modifying_User_AuthorisationStatus
            (PELRORIO_Login_Info LoginInfo, string Reason, string MakerUserID,
            string MakerGroupID, string MakerRequestIP,
            ref string ResponseMessage)
        {
            try
            {
                // Passes the fixed IUD type "U" and subtype MakerIUDSubType.UASUR to
                // CreateMakerProposalForUserData, so callers of this method cannot choose other
                // values. ResponseMessage is passed by ref, so the message set by that routine
                // reaches the caller.
                return CreateMakerProposalForUserData(LoginInfo, MakerUserID, MakerGroupID, MakerRequestIP, "U", MakerIUDSubType.UASUR, ref ResponseMessage);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
