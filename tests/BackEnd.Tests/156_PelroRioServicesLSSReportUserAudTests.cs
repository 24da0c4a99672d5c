/*
 * Calls the LSSReportUserAudit service of part 156_PelroRioServicesLSSReportUserAud and checks its
 * answers and the SQL the fixture records. Each call fails the test unless the status is 200.
 * Bodies are bare lists of operation parameters, sometimes led by a wrapper element that declares
 * the a prefix itself. Row fields in the answers are matched under the d4p1 prefix. Within a test,
 * each step seeds rows under a procedure or table name just before its call and then reads
 * SqlOutput for that call.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>156_PelroRioServicesLSSReportUserAud: the LSS user audit report service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LSSReportUserAuditTests
    {
        /// <summary>
        /// Unlike the other class, this holds only the namespace URI; each wrapper element writes
        /// its own xmlns:a declaration around it.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.Services.LSSReportUserAudit.DataContract";
        private readonly BackEndFixture _b;

        public LSSReportUserAuditTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Asserts HTTP 200, using the answer as the failure message, and returns the body. Unlike
        /// the other class, no action base is passed to Soap.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("156_PelroRioServicesLSSReportUserAud", "LSSReportUserAudit"), "ILSSReportUserAudit", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// The reports that hand their arguments to one procedure and answer its rows: GetUserAuditData
        /// (usp_Get_UserId_AuditTrail), GetGroupAdminReportData (Usp_group_admin_report), GetUserIdReport
        /// (usp_LSSReport_UserIDList), Get_ApplicationAccessAudit (usp_Get_ApplicationAccess_AuditData),
        /// Get_UserAuditTrail (usp_GetUserAuditTrail), Get_GroupAdminReport (usp_Get_GroupAdminReport),
        /// Get_UserAuditReportData (USP_UserAuditReport).
        /// </summary>
        [Fact]
        public void TheProcedureReports_AnswerTheirRows()
        {
            _b.Rows("usp_Get_UserId_AuditTrail", "L_Id,UserGrp,Action", "jdoe,Traders,Deleted");
            // SelectedEntity 3,5 holds more than one entity, so it reaches the procedure unquoted
            // as @EntityID=3,5.
            Assert.Contains("<d4p1:Action>Deleted</d4p1:Action>", Call("GetUserAuditData", "<FlagView>ALL</FlagView><strFilterData>jdoe</strFilterData><EntityID>3</EntityID>"
                + "<sRole>SYSADM</sRole><LoginId>admin</LoginId><MappedEntityCSVList>3</MappedEntityCSVList><SelectedEntity>3,5</SelectedEntity>"
                + "<FromDate>2026-12-01T00:00:00</FromDate><ToDate>2026-12-14T00:00:00</ToDate>"
                + "<strUseMakerCheckerForOverridingLoginStatus>N</strUseMakerCheckerForOverridingLoginStatus><strUseMakerCheckerForUserDeletion>Y</strUseMakerCheckerForUserDeletion>"));
            Assert.Contains("@EntityID=3,5", _b.SqlOutput);
            // A single or no entity goes through the role rules: an entity admin's is the home entity (it went empty).
            Call("GetUserAuditData", "<FlagView>ALL</FlagView><strFilterData>jdoe</strFilterData><EntityID>4</EntityID><sRole>ENTADM</sRole><LoginId>admin</LoginId>"
                + "<MappedEntityCSVList>4</MappedEntityCSVList><SelectedEntity></SelectedEntity><FromDate>2026-12-01T00:00:00</FromDate><ToDate>2026-12-14T00:00:00</ToDate>"
                + "<strUseMakerCheckerForOverridingLoginStatus>N</strUseMakerCheckerForOverridingLoginStatus><strUseMakerCheckerForUserDeletion>Y</strUseMakerCheckerForUserDeletion>");
            Assert.Contains("@EntityID='4'", _b.SqlOutput);

            _b.Rows("Usp_group_admin_report", "UserGrp,Action,ActionBy", "Traders,Created,admin");
            // SelectedEntity 5 differs from the caller's EntityId 3, and the next line shows it is
            // passed quoted as @LoginEntityID.
            Assert.Contains("<d4p1:UserGrp>Traders</d4p1:UserGrp>", Call("GetGroupAdminReportData", "<LoginId>admin</LoginId><LoginUserRole>SYSADM</LoginUserRole><EntityId>3</EntityId>"
                + "<MappedEntityCSVList>3</MappedEntityCSVList><SelectedEntity>5</SelectedEntity><fromdate>2026-12-01T00:00:00</fromdate><todate>2026-12-14T00:00:00</todate>"));
            Assert.Contains("@LoginEntityID='5'", _b.SqlOutput);

            _b.Rows("usp_LSSReport_UserIDList", "LoginID,GroupID,Status", "jdoe,Traders,Active");
            Assert.Contains("<d4p1:Status>Active</d4p1:Status>", Call("GetUserIdReport", "<FlagActive>Y</FlagActive><SelectedEntityID>5</SelectedEntityID>"
                + "<HomeEntityName>Bank</HomeEntityName><LoginID>admin</LoginID><EntityID>3</EntityID>"));
            // @HomeEntityID is taken from EntityID 3, not from SelectedEntityID 5.
            Assert.Contains("@HomeEntityID=3", _b.SqlOutput);

            _b.Rows("usp_Get_ApplicationAccess_AuditData", "AuditId:int,ApplicationName", "7,Blotter");
            // The escaped &lt;p/&gt; is unescaped by XML parsing, so the procedures receive <p/>
            // as @xmlParams.
            Assert.Contains("<d4p1:ApplicationName>Blotter</d4p1:ApplicationName>", Call("Get_ApplicationAccessAudit", "<xmlParam>&lt;p/&gt;</xmlParam>"));
            _b.Rows("usp_GetUserAuditTrail", "L_Id,Action", "jdoe,Locked");
            Assert.Contains("<d4p1:Action>Locked</d4p1:Action>", Call("Get_UserAuditTrail", "<xmlParam>&lt;p/&gt;</xmlParam>"));
            _b.Rows("usp_Get_GroupAdminReport", "UserGrp,Action", "Sales,Renamed");
            Assert.Contains("<d4p1:Action>Renamed</d4p1:Action>", Call("Get_GroupAdminReport", "<xmlParam>&lt;p/&gt;</xmlParam>"));
            Assert.Contains("@xmlParams=<p/>", _b.SqlOutput);

            _b.Rows("USP_UserAuditReport", "Login,Field_Changed,New_Value", "jdoe,Email,j@x.com");
            Assert.Contains("<d4p1:New_Value>j@x.com</d4p1:New_Value>", Call("Get_UserAuditReportData", "<csvEntityIds>3,5</csvEntityIds><strFromDate>01-Dec-2026</strFromDate><strToDate>14-Dec-2026</strToDate>"));
            // The CSV of entity ids is passed to @Entity_Ids as it stands.
            Assert.Contains("@Entity_Ids=3,5", _b.SqlOutput);
        }

        /// <summary>
        /// InlineOrSP picks between the stored procedure and the inline query; FlagView says which
        /// column strFilterData filters.
        /// </summary>
        private string AccessAudit(string flagView, string entity, string role, string inlineOrSP)
        {
            return Call("GetApplicationAccessAudit", "<FlagView>" + flagView + "</FlagView><strFilterData>Blot</strFilterData><SelectedEntityID>" + entity
                + "</SelectedEntityID><sRole>" + role + "</sRole><LoginId>admin</LoginId><InlineOrSP>" + inlineOrSP + "</InlineOrSP>");
        }

        [Fact]
        public void GetApplicationAccessAudit_TheProcedureGetsTheFilterOfTheView_TheInlineQueryOneParameterAnEntity_NoRowsIsNone()
        {
            _b.Rows("usp_Get_AppAccess_AuditTrail", "AuditId:int,TabName", "1,Trading");
            Assert.Contains("<d4p1:TabName>Trading</d4p1:TabName>", AccessAudit("Tab Name", "3", "SYSADM", "SP"));
            string sql = _b.SqlOutput;
            // On the procedure path, only the parameter of the chosen view is filled: Tab Name
            // puts Blot into @TabName and leaves @AppName and @AppID empty.
            Assert.Contains("@AppName= @AppID= @TabName=Blot", sql);

            _b.Rows("ApplicationAccess_Log", "AuditID:int,ApplicationName", "2,Blotter");
            // A padded, lower-case " no " still takes the inline path. Entity 3,'5' is split into
            // 3 as @EntityID0 and 5, without quotes, as @EntityID1, and the filter becomes the
            // LIKE pattern %Blot%.
            Assert.Contains("<d4p1:ApplicationName>Blotter</d4p1:ApplicationName>", AccessAudit("Application Name", "3,'5'", "SYSADM", " no "));
            sql = _b.SqlOutput;
            Assert.Contains("L.Login_entity_id IN (@EntityID0,@EntityID1)", sql);
            Assert.Contains("@EntityID1=5", sql);
            Assert.Contains("@Data=%Blot%", sql);

            // A header with no rows makes the inline query return nothing.
            _b.Rows("ApplicationAccess_Log", "AuditID:int,ApplicationName");
            string none = AccessAudit("Group ID", "0", "SUPADM", "NO");
            Assert.Contains("GetApplicationAccessAuditResult", none);
            // With no rows, the result element is still answered, but it holds no item elements.
            Assert.DoesNotContain("DCGetApplicationAccessAudit", none);
            // SUPADM with entity 0 is scoped by the caller's membership through @LoginID.
            Assert.Contains("Member_Id = @LoginID", _b.SqlOutput);
        }

        [Fact]
        public void GetApplicationAccessViewData_ScopesByEntityOrRole_FiltersByTheView()
        {
            _b.Rows("ApplicationAccess", "GroupID,LoginID,ApplicationName,Createdate:datetime", "Traders,jdoe,Blotter,2026-12-02");
            string body = Call("GetApplicationAccessViewData", "<FlagView>Login ID</FlagView><strFilterData>jd</strFilterData><SelectedEntityID>0</SelectedEntityID>"
                + "<sRole>SUPADM</sRole><LoginId>admin</LoginId><fromdate>01-Dec-2026</fromdate><todate>14-Dec-2026</todate><CSVSelectedEntities>3</CSVSelectedEntities>");

            // The Login ID view turns the filter into LoginID LIKE @Data, with jd wrapped as %jd%,
            // and passes the caller as @LoginId.
            Assert.Contains("<d4p1:LoginID>jdoe</d4p1:LoginID>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND AAM.LoginID LIKE @Data", sql);
            Assert.Contains("@Data=%jd%", sql);
            Assert.Contains("@LoginId=admin", sql);
        }

        [Fact]
        public void Get_ApplicationAccessViewData_ScopesByTheSelectedEntity_FiltersByTheView()
        {
            _b.Rows("ApplicationAccess", "Entity_Name,GroupID,ApplicationName,Createdate:datetime", "Bank,Traders,Blotter,2026-12-02");
            // The wrapper carries the caller. The padded, lower-case FlagView " group id " still
            // selects the GroupID filter.
            string body = Call("Get_ApplicationAccessViewData", "<userAuditReq xmlns:a=\"" + Dc + "\"><a:LoggedInUserHomeEntityID>3</a:LoggedInUserHomeEntityID>"
                + "<a:LoggedInUserID>admin</a:LoggedInUserID><a:LoggedInUserRole>ENTADM</a:LoggedInUserRole><a:SelectedEntityID>5</a:SelectedEntityID></userAuditReq>"
                + "<FlagView> group id </FlagView><strFilterData>Tra</strFilterData>");

            Assert.Contains("<d4p1:Entity_Name>Bank</d4p1:Entity_Name>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE appViewData.GroupID LIKE @SearchData", sql);
            // The wrapper's SelectedEntityID 5 goes to the query as @SelectedEntityID.
            Assert.Contains("@SelectedEntityID=5", sql);
        }

        [Fact]
        public void Get_UserIdReport_AddsTheSegmentGroupsWhereTheirTableStands_FiltersByUserOrGroup()
        {
            // Listing Login_Segment_Group_Map among the tables makes the report join the segment
            // groups.
            _b.Rows("TABLES", "table_name", "Login_Segment_Group_Map");
            _b.Rows("Login_Segment_Group_Map", "LoginID,Customer_Segment_group", "jdoe,Retail");
            string body = Call("Get_UserIdReport", "<userIdReportReq xmlns:a=\"" + Dc + "\"><a:FlagActive>true</a:FlagActive><a:LoggedInUserHomeEntityID>3</a:LoggedInUserHomeEntityID>"
                + "<a:LoggedInUserID>admin</a:LoggedInUserID><a:LoggedInUserRole>ENTADM</a:LoggedInUserRole><a:SelectedEntityID>0</a:SelectedEntityID></userIdReportReq>"
                + "<GrouporUserName>jd</GrouporUserName><FlagUserOrGroup>User</FlagUserOrGroup>");

            Assert.Contains("<d4p1:Customer_Segment_group>Retail</d4p1:Customer_Segment_group>", body);
            string sql = _b.SqlOutput;
            // FlagUserOrGroup User filters the login id with LIKE, and the ENTADM caller's home
            // entity 3 is passed as @HomeEntityID.
            Assert.Contains("AND L.L_Id Like @GrouporUserName", sql);
            Assert.Contains("@HomeEntityID=3", sql);

            // A header with no rows empties the table lookup for the next call.
            _b.Rows("TABLES", "table_name");
            Call("Get_UserIdReport", "<userIdReportReq xmlns:a=\"" + Dc + "\"><a:LoggedInUserRole>SYSADM</a:LoggedInUserRole></userIdReportReq>"
                + "<GrouporUserName></GrouporUserName><FlagUserOrGroup>ALL</FlagUserOrGroup>");
            sql = _b.SqlOutput;
            // Only the SQL after the last INFORMATION_SCHEMA lookup is searched. With no table
            // found, that SQL must have no segment join.
            Assert.DoesNotContain("LEFT OUTER JOIN PelroRioDefinition..Login_Segment_Group_Map", sql.Substring(sql.LastIndexOf("INFORMATION_SCHEMA")));
        }
    }
}
