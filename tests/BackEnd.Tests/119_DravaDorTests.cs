/*
 * Drives the dashboard operations through the BackEndFixture. Each test puts rows in place with
 * Rows, calls an operation over SOAP through Call or as JSON through PostJson, then checks the
 * answer text and the SQL text read from SqlOutput. Call turns "name=value" strings into the
 * operation's argument elements and fails the test on any status but 200, so the one expected
 * fault goes to Soap directly. The two theories cover the reads and the saves that pass their
 * arguments to one DCD procedure and match its EXEC line. The facts cover the operations with
 * branches: the product fallback, a procedure named by the caller or by a scenario row, and insert
 * versus delete.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>119_DravaDor: the dashboard services (ServicePelroRioDashboard, SOAP; ServicePelroRioDashboard_REST, JSON), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRioDashboardTests
    {
        /// <summary>
        /// Part is the first half of every address built with Address; the service name, SOAP or
        /// REST, is the second.
        /// </summary>
        private const string Part = "119_DravaDor";
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit hands in the BackEndFixture of the BackEnd collection; tests of one collection run
        /// one after another, which these need, since they all read the same SQL text from
        /// SqlOutput.
        /// </summary>
        public PelroRioDashboardTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>Calls an operation with arguments given as "name=value"; the answer, XML in strings unescaped.</summary>
        private string Call(string operation, params string[] args)
        {
            // Each argument is split at '=': the part before is the element name and the part
            // after is its text, so "EntityID=4" becomes <EntityID>4</EntityID>. Every argument
            // needs an '=', only the text up to a second '=' is kept, values go in unescaped, and
            // spaces stay, as the " RM " of Insert_Dashboard_Data needs. No arguments give an
            // empty body.
            var (status, body) = _b.Soap(_b.Address(Part, "ServicePelroRioDashboard"), "IPelroRioDashboard", operation,
                string.Concat(args.Select(a => a.Split('=')).Select(a => "<" + a[0] + ">" + a[1] + "</" + a[0] + ">")));
            // Any status but 200 fails the test here, with the operation name and the answer as
            // the message, so calls that must fault cannot use Call.
            Assert.True(200 == (int)status, operation + ": " + body);
            // String results carry their XML escaped; decoding turns &lt;Deals&gt; back into
            // <Deals>, so tests can search for markup inside a result.
            return WebUtility.HtmlDecode(body);
        }

        /// <summary>
        /// The reads that hand their arguments to one procedure of the DCD database and answer its rows: Get_UserType, Get_Dashboard_Detail,
        /// Get_Dashboard_Master, Get_Dashboard_ScenarioHeader, BookName_Dashboard_Data, RMName_DB_Dashboard_Data, Get_Mapping_json,
        /// Get_DashBoardMasterTable, Get_UID, Get_Group, Get_Dashboard_Group_Mapping_DGM, getDashboardMasterForSetup, getEntityMaster.
        /// </summary>
        [Theory]
        [InlineData("Get_UserType", "USP_Dashboard_Get_UserType", "Dashboard_Group", "] @LoginID=u1", "LoginID=u1")]
        [InlineData("Get_Dashboard_Detail", "USP_Dashboard_GetDashboardDetails", "ScenarioHeader", "] @UserType=RM @EntityID=4 @UserName=u1", "UserName=u1", "UserType=RM", "EntityID=4")]
        [InlineData("Get_Dashboard_Master", "USP_Dashboard_GetDashboardMaster", "LinkName", "] @UserType=RM @EntityID=4", "UserType=RM", "EntityID=4")]
        [InlineData("Get_Dashboard_ScenarioHeader", "USP_Dashboard_Get_Dashboard_ScenarioHeader", "ScenarioHeader", "] @UserType=RM @EntityID=4 @UserName=u1 @LayoutID=L1", "UserName=u1", "UserType=RM", "EntityID=4", "LayoutID=L1")]
        [InlineData("BookName_Dashboard_Data", "USP_Dashboard_BookName_Dashboard_Data", "BookName", "] @Book_Entity_Id=4", "EntityID=4")]
        [InlineData("RMName_DB_Dashboard_Data", "USP_Dashboard_RMName_Dashboard_Data", "DealerName", "] @Dealer_Entity_Id=4", "EntityID=4")]
        [InlineData("Get_Mapping_json", "USP_Dashboard_Get_Mapping", "ScenarioHeader", "]")]
        [InlineData("Get_DashBoardMasterTable", "USP_Dashboard_GetMasterTable", "LinkName", "]")]
        [InlineData("Get_UID", "USP_Dashboard_Get_UID", "U_Id", "] @EntityId=4", "EntityId=4")]
        [InlineData("Get_Group", "USP_Dashboard_Get_Group", "Data_Value", "]")]
        [InlineData("Get_Dashboard_Group_Mapping_DGM", "USP_Dashboard_Get_Dashboard_Group_Mapping_DGM", "Dashboard_Group", "]")]
        [InlineData("getDashboardMasterForSetup", "USP_Get_DashboardMasterForSetup", "LinkName", "]")]
        [InlineData("getEntityMaster", "USP_Get_DashboardMasterEntityNames", "entity_name", "]")]
        public void Reads_AnswerTheRowsOfTheirProcedure(string operation, string procedure, string column, string call, params string[] args)
        {
            // The seeded value is tagged with the operation, e.g. "v-Get_UID" in column U_Id of
            // the USP_Dashboard_Get_UID rows, so each case looks for a value of its own.
            _b.Rows(procedure, column, "v-" + operation);

            // Matching column>value< finds the end of the start tag and the start of the end tag,
            // whatever prefix or attributes the element carries.
            Assert.Contains(column + ">v-" + operation + "<", Call(operation, args));
            // Each call text starts with ']' to close the bracketed procedure name. The parameters
            // follow in the service's order and under its names, not the test's:
            // Get_Dashboard_Detail is given UserName, UserType, EntityID but runs @UserType=RM
            // @EntityID=4 @UserName=u1, and BookName_Dashboard_Data sends EntityID=4 as
            // @Book_Entity_Id=4.
            Assert.Contains("EXEC PelroRioDCD..[" + procedure + call, _b.SqlOutput);
        }

        /// <summary>
        /// The saves that hand their arguments to one procedure of the DCD database: Insert_Dashboard_Data (the user type trimmed),
        /// WM_UpdateLayout, Delete_Dashboard_Data, WS_Delete_Dashboard_Data, BeforeUpdate_Mapping_json, Update_Mapping_json,
        /// Dashboard_Update_ControlType, UpdateDashBoardDetails, deleteDashboardMasterRow, updateDashboardMasterRow,
        /// Save_DashboardGroupMapping, Update_DashboardDetails_Unload.
        /// </summary>
        [Theory]
        [InlineData("Insert_Dashboard_Data", "USP_Dashboard_InsertDashBoardData] @SequenceNo=1 @EntityID=4 @ScenarioID=S1 @UserName=u1 @UserType=RM @FromDate=01-Jan-26", "SequenceNo=1", "EntityID=4", "ScenarioID=S1", "UserName=u1", "UserType= RM ", "FromDate=01-Jan-26", "LayoutID=L1")]
        [InlineData("WM_UpdateLayout", "USP_Dashboard_UpdateLayout] @SequenceNo=2 @EntityID=4 @ScenarioID=S2 @UserName=u1 @UserType=RM", "SequenceNo=2", "EntityID=4", "ScenarioID=S2", "UserName=u1", "UserType=RM")]
        [InlineData("Delete_Dashboard_Data", "USP_Dashboard_Delete_Dashboard_Data] @UserName=u1 @EntityID=4 @UserType=RM @LayoutID=L1", "UserName=u1", "EntityID=4", "UserType=RM", "LayoutID=L1")]
        [InlineData("WS_Delete_Dashboard_Data", "USP_Dashboard_Delete_Single_Row_Dashboard_Data] @UserName=u1 @EntityID=4 @UserType=RM @scenarioToDelete=S3", "scenarioToDelete=S3", "UserName=u1", "EntityID=4", "UserType=RM")]
        [InlineData("BeforeUpdate_Mapping_json", "USP_Dashboard_Get_BeforeUpdate_Mapping] @User=u1", "user=u1")]
        [InlineData("Update_Mapping_json", "USP_Dashboard_Get_Update_Mapping] @User=u1 @sceneHead=Sales", "user=u1", "sceneHead=Sales")]
        [InlineData("Dashboard_Update_ControlType", "USP_Dashboard_updateControlType] @charttype=Pie @usertype=RM @entity=4 @ScenarioNo=S4", "charttype=Pie", "usertype=RM", "entity=4", "ScenarioNo=S4")]
        [InlineData("UpdateDashBoardDetails", "USP_Dashboard_updateDashboardDetails] @ScenarioNo=S5 @UserType=RM @EntityId=4 @UserName=u1", "ScenarioNo=S5", "EntityID=4", "UserType=RM", "UserName=u1")]
        [InlineData("deleteDashboardMasterRow", "USP_Dashboard_Delete_Row] @linkname=S6 @usertype=RM @entity=4", "linkname=S6", "usertype=RM", "entity=4")]
        [InlineData("updateDashboardMasterRow", "USP_Dashboard_UpdateDashboardMaster_Setup] @linkname=S7 @scenarioHeader=Sales", "scenarioNo=S7", "scenarioHeader=Sales")]
        [InlineData("Save_DashboardGroupMapping", "USP_Dashboard_Save_DashboardGroupMapping] @UID=u1 @GROUP=G1 @IUflag=I", "u_Id=u1", "group=G1", "IUflag=I")]
        [InlineData("Update_DashboardDetails_Unload", "USP_Dashboard_Update_DD_Before_Unload] @EntityID=4 @Usertype=RM @UserName=u1", "Entity=4", "Usertype=RM", "UserName=u1")]
        public void Saves_CallTheirProcedure(string operation, string call, params string[] args)
        {
            Call(operation, args);

            // The call text fixes the procedure and its parameters in the service's order and
            // names: Insert_Dashboard_Data gets "UserType= RM " and must run @UserType=RM,
            // updateDashboardMasterRow sends scenarioNo=S7 as @linkname=S7, and
            // Save_DashboardGroupMapping sends u_Id=u1 as @UID=u1.
            Assert.Contains("EXEC PelroRioDCD..[" + call, _b.SqlOutput);
        }

        /// <summary>
        /// Three calls run in order against one set of rows: the mapped call while the mapping
        /// table has a row, the other two after it is emptied.
        /// </summary>
        [Fact]
        public void PELRORIO_WEBMTD_GetProductTypes_TakesTheEntityMappedProductsOrElseAllDcdProducts()
        {
            // Product_Class holds code DCD and the mapping table code TWX, so every answer shows
            // which table it came from.
            _b.Rows("Product_Class", "Product_Name,Product_Id,Product_Code,PC", "Dual,7,DCD,7_DCD");
            _b.Rows("Entity_Product_Mapping", "Product_Name,Product_Id,Product_Code,PC", "Twin,8,TWX,8_TWX");

            // EntityId carries a quote to show how it lands in the SQL text; with both flags true,
            // this call reads the entity's mapped products.
            string mapped = Call("PELRORIO_WEBMTD_GetProductTypes", "EntityId=E'1", "DCDDEN_CheckForProductAutoSubscriptionFlag=true", "AllowDynamicCustomerProductMapping=true");
            // Kept now so the mapped query's text can still be checked after the later calls.
            string sql = _b.SqlOutput;
            // Rows is given the columns but no values, so the next call finds nothing mapped and
            // has to fall back.
            _b.Rows("Entity_Product_Mapping", "Product_Name,Product_Id,Product_Code,PC");
            // The auto-subscribe flag is false and nothing is mapped, yet the answer must still
            // hold the DCD product from Product_Class.
            string fallback = Call("PELRORIO_WEBMTD_GetProductTypes", "EntityId=4", "DCDDEN_CheckForProductAutoSubscriptionFlag=false", "AllowDynamicCustomerProductMapping=true");
            // With dynamic mapping off, the DCD products are read without the mapping even though
            // the auto-subscribe flag is true.
            string all = Call("PELRORIO_WEBMTD_GetProductTypes", "EntityId=4", "DCDDEN_CheckForProductAutoSubscriptionFlag=true", "AllowDynamicCustomerProductMapping=false");

            Assert.Contains("PC>8_TWX<", mapped);
            // The quote of E'1 is doubled to 'E''1' in the SQL text, and the mapped query limits
            // the product class to a list that starts with 'CLD'.
            Assert.Contains("AND EPM_EntityId = 'E''1'  AND PC.Internal_Product_Class IN ('CLD'", sql);
            // The true auto-subscribe flag adds the EPM_AutoSubscribeYN = 'Y' condition.
            Assert.Contains("AND EPM.EPM_AutoSubscribeYN = 'Y'", sql);
            Assert.Contains("Product_Code>DCD<", fallback);
            Assert.Contains("Product_Code>DCD<", all);
            // The test expects exactly two SELECT DISTINCT lines that don't name
            // Entity_Product_Mapping, one for each of the last two calls, both of which read
            // products without the mapping.
            Assert.Equal(2, _b.SqlOutput.Split('\n').Count(l => l.StartsWith("SQL SELECT DISTINCT") && !l.Contains("Entity_Product_Mapping")));
        }

        [Fact]
        public void CallStoreProcMaster_AnswersTheNamedProcedureRowsAsXml()
        {
            // The rows are seeded under USP_Dash_Sales because that is the procedure StoreProcName
            // will name; the operation runs whatever procedure the caller gives.
            _b.Rows("USP_Dash_Sales", "Deals:int,Ccy", "12,USD");

            // Nine arguments go in; the checked EXEC text covers five of them, from @DayRange to
            // @Mode.
            string body = Call("CallStoreProcMaster", "ScenarioNo=S1", "EntityID=4", "DayRange=7", "StoreProcName=USP_Dash_Sales", "loginID=u1", "Product=FCN", "Mode=M", "Month=3", "Year=2026");

            // Each column of the procedure's row comes back as its own element inside the string
            // result, which Call has decoded.
            Assert.Contains("<Deals>12</Deals>", body);
            Assert.Contains("<Ccy>USD</Ccy>", body);
            // The service renames as it passes on: loginID becomes @LoginID and EntityID becomes
            // @EntityId.
            Assert.Contains("EXEC PelroRioDCD..[USP_Dash_Sales] @DayRange=7 @EntityId=4 @LoginID=u1 @Product=FCN @Mode=M", _b.SqlOutput);
        }

        [Fact]
        public void RadioButtonList_SelectedIndexChanged_Check_Scenario_RunsTheProcedureOfTheScenario_FaultsWithoutOne()
        {
            // Called before any scenario row is seeded, so the lookup of S9 finds no procedure to
            // run and the service answers 500; it goes to Soap directly because Call fails on any
            // status but 200.
            var (status, fault) = _b.Soap(_b.Address(Part, "ServicePelroRioDashboard"), "IPelroRioDashboard", "RadioButtonList_SelectedIndexChanged_Check_Scenario", "<selectedlinkName>S9</selectedlinkName>");
            // The lookup procedure answers the scenario's StoreProcName, USP_Dash_Scenario, whose
            // own rows are seeded next.
            _b.Rows("USP_Get_DashboardMasterOnIndexChange", "StoreProcName", "USP_Dash_Scenario");
            _b.Rows("USP_Dash_Scenario", "Total:int", "5");

            // The link name, user type and entity go to the lookup; the day range, entity and
            // login go to the procedure it names.
            string body = Call("RadioButtonList_SelectedIndexChanged_Check_Scenario", "selectedlinkName=S1", "UserType=RM", "EntityID=4", "DayRange=30", "loginID=u1");

            Assert.Equal(500, (int)status);
            Assert.Contains("Fault", fault);
            Assert.Contains("<Total>5</Total>", body);
            // First step: the lookup runs with the link name, the user type and the entity.
            Assert.Contains("USP_Get_DashboardMasterOnIndexChange] @selectedlinkName=S1 @UserType=RM @EntityId=4", _b.SqlOutput);
            // Second step: the procedure named by the lookup runs with the day range, the entity
            // and the login.
            Assert.Contains("EXEC PelroRioDCD..[USP_Dash_Scenario] @DayRange=30 @EntityId=4 @LoginID=u1", _b.SqlOutput);
        }

        [Fact]
        public void getGridViewForDatapoint_AnswersTheScenarioGridAsXml()
        {
            // The rows are seeded under the procedure that draws the grid.
            _b.Rows("USP_Dashboard_drawGridFromDatapoint", "Deal", "D42");

            // linkname is sent as @ScenarioNo; the checked text covers only the first three
            // parameters.
            Assert.Contains("<Deal>D42</Deal>", Call("getGridViewForDatapoint", "linkname=S1", "UserType=RM", "EntityID=4", "datapointlbl=Jan", "datapointvalue=3"));
            Assert.Contains("USP_Dashboard_drawGridFromDatapoint] @ScenarioNo=S1 @UserType=RM @EntityId=4", _b.SqlOutput);
        }

        [Fact]
        public void getProudctID_AnswersTheProductIdOfTheCodeAsXml()
        {
            // One product row, id 7 for code DCD, answers the first look-up.
            _b.Rows("Product_Class", "Product_Id:int,Product_Code", "7,DCD");

            Assert.Contains("<Product_Id>7</Product_Id>", Call("getProudctID", "productCode=DCD"));
            // A code with a quote is sent only to see its SQL: the code is written inline into the
            // query with its quote doubled, not passed as a parameter.
            Call("getProudctID", "productCode=X'Y");
            Assert.Contains("Select Product_Id from PelroRioCommon..Product_Class with (NOLOCK) where Product_Code ='X''Y'", _b.SqlOutput);
        }

        [Fact]
        public void Get_DashBoardGroupMapping_InsertsTheMappingOrDeletesTheRow()
        {
            // btnInsert=true runs the mapping procedure with the scenario header; btnInsert=false
            // runs the delete-row procedure with only the link name and the user type.
            Call("Get_DashBoardGroupMapping", "btnInsert=true", "LinkName=S1", "UserType=RM", "ScenarioHeader=Sales");
            Call("Get_DashBoardGroupMapping", "btnInsert=false", "LinkName=S2", "UserType=RM");

            Assert.Contains("EXEC PelroRioDCD..[USP_DashBoardGroupMapping] @LinkName=S1 @UserType=RM @ScenarioHeader=Sales", _b.SqlOutput);
            Assert.Contains("EXEC PelroRioDCD..[USP_DeleteRow_DashBoardGroupMapping] @LinkName=S2 @UserType=RM", _b.SqlOutput);
        }

        [Fact]
        public void Rest_TakesWrappedJsonArgumentsAndAnswersJson()
        {
            // The REST service runs the same procedure as the SOAP one, so the seeded row shows up
            // in its JSON answer.
            _b.Rows("USP_Dashboard_GetDashboardMaster", "LinkName,ScenarioHeader", "S1,Sales");
            string url = _b.Address(Part, "ServicePelroRioDashboard_REST");

            // The body is one JSON object of named arguments, the wrapped form, and the answer
            // comes back as JSON, so the check looks for "LinkName":"S1".
            var (status, body) = _b.PostJson(url + "/Get_Dashboard_Master", "{\"UserType\":\"RM\",\"EntityID\":\"4\"}");
            // The save's user type carries a trailing space; only its status is kept.
            var (saved, _) = _b.PostJson(url + "/WM_UpdateLayout", "{\"SequenceNo\":\"2\",\"EntityID\":\"4\",\"ScenarioID\":\"S2\",\"UserName\":\"u1\",\"UserType\":\"RM \"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"LinkName\":\"S1\"", body);
            Assert.Contains("USP_Dashboard_GetDashboardMaster] @UserType=RM @EntityID=4", _b.SqlOutput);
            // Any status under 300 passes here, not only 200.
            Assert.True((int)saved < 300);
            Assert.Contains("USP_Dashboard_UpdateLayout] @SequenceNo=2 @EntityID=4 @ScenarioID=S2 @UserName=u1 @UserType=RM", _b.SqlOutput);
        }
    }
}
