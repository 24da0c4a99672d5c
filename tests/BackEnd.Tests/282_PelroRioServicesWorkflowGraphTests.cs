/*
 * Posts to the webHttp workflow graph service and checks the graph it answers. That covers queue
 * nodes with screen positions, links between queues, and one token's path through the queues. It
 * also covers the title, saved positions, movement history and per-user graph settings. Text
 * unwraps the string most operations answer, which is itself JSON or a formatted table. Rows are
 * cleared after each test, so each placement test sees only the QueueMaster rows it seeds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>282_PelroRioServicesWorkflowGraph: the workflow graph (WorkflowGraphService, webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class WorkflowGraphTests
    {
        private readonly BackEndFixture _b;

        public WorkflowGraphTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Post(string path, string json)
        {
            return _b.PostJson(_b.Address("282_PelroRioServicesWorkflowGraph", "WorkflowGraphService") + "/" + path, json);
        }

        private string Ok(string path, string json)
        {
            var (status, body) = Post(path, json);
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The string an operation answers: wrapped in JSON ({"XResult":"text"}) for the web operations, <string>text</string> for the others.
        private static string Text(string body)
        {
            // For a JSON body, the object's first member is taken, and its value is cast to a
            // string.
            if (body.StartsWith("{")) return (string)new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(body).Values.First();
            // Otherwise the text between the first > and the following </ is taken, with entities
            // such as &lt; decoded.
            return WebUtility.HtmlDecode(Regex.Match(body, ">([^<]*)</").Groups[1].Value);
        }

        /// <summary>
        /// Columns of a queue node, where :int marks the integer-typed ones. The last column is the
        /// workflow type that requests filter on, 7 in these tests.
        /// </summary>
        private const string Nodes = "QM_ID:int,QM_Name,QM_Success_Queue:int,Qm_Fail_Queue:int,QM_Queue_Status,QM_PosX:int,QM_PosY:int,QM_DisplayOnDashboard,Qm_AutoProcessYN,QM_Exceptional_Queue_Type,QM_Workflow_Type_ID:int";

        [Fact]
        public void GetWorkflowNodes_PlacesUnplacedNodesOnACircle()
        {
            // A chain of four queues, 1 to 4, all at 0,0, which the service treats as unplaced.
            _b.Rows("QueueMaster", Nodes, "1,A,2,0,A,0,0,Y,N,,7", "2,B,3,0,A,0,0,Y,N,,7", "3,C,4,0,A,0,0,Y,N,,7", "4,D,0,0,A,0,0,Y,N,,7");

            string json = Text(Ok("GetWorkflowNodes/7", "{\"getAllNodes\":true}"));

            // Four nodes step 90 degrees from 360 round (900,450), radius 400.
            Assert.Matches("\"QM_ID\":1,.*\"QM_PosX\":1300,\"QM_PosY\":450.*\"QM_ID\":2,.*\"QM_PosX\":900,\"QM_PosY\":50.*\"QM_ID\":3,.*\"QM_PosX\":500,\"QM_PosY\":450.*\"QM_ID\":4,.*\"QM_PosX\":900,\"QM_PosY\":850", json);
            // The workflow type from the path, 7, is passed as the query parameter.
            Assert.Contains("QM_Workflow_Type_ID = @WorkFlowTypeId", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowNodes_KeepsPlacedNodesAndSpreadsTheOthers()
        {
            // Node 1 has a saved position and is kept; node 2, at 0,0, is placed by the service.
            _b.Rows("QueueMaster", Nodes, "1,A,2,0,A,120,80,Y,N,,7", "2,B,0,0,A,0,0,Y,N,,7");

            string json = Text(Ok("GetWorkflowNodes/7", "{\"getAllNodes\":false}"));

            Assert.Contains("\"QM_PosX\":120,\"QM_PosY\":80", json);
            var m = Regex.Match(json, "\"QM_ID\":2,.*\"QM_PosX\":(\\d+),\"QM_PosY\":(\\d+)");
            // The spread position is not fixed, so only its bounds are checked.
            Assert.InRange(int.Parse(m.Groups[1].Value), 300, 1499);
            Assert.InRange(int.Parse(m.Groups[2].Value), 50, 849);
            // With getAllNodes false, a filter hides queues marked N for the dashboard.
            Assert.Contains("ISNULL(QM_DisplayOnDashboard, 'Y') <> 'N'", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowNodes_TakesALoneNullCoordinateAsZero()
        {
            // Node 2 has an empty X and a Y of 0, so it is placed like an unplaced node; node 3
            // has an empty X but a Y of 300 and is only checked to be present.
            _b.Rows("QueueMaster", Nodes, "1,A,2,0,A,120,80,Y,N,,7", "2,B,0,0,A,,0,Y,N,,7", "3,C,0,0,A,,300,Y,N,,7");

            string json = Text(Ok("GetWorkflowNodes/7", "{\"getAllNodes\":true}"));

            Assert.Contains("\"QM_PosX\":120,\"QM_PosY\":80", json);
            // The lazy .*? keeps the match within node 2's own fields instead of running on to
            // node 3.
            var m = Regex.Match(json, "\"QM_ID\":2,.*?\"QM_PosX\":(\\d+),\"QM_PosY\":(\\d+)");
            Assert.InRange(int.Parse(m.Groups[1].Value), 300, 1499);
            Assert.InRange(int.Parse(m.Groups[2].Value), 50, 849);
            Assert.Contains("\"QM_ID\":3,", json);
        }

        [Fact]
        public void GetWorkflowLinks_AnswersTheLinks()
        {
            // One link row: queue 1 goes to 2 on success and to 3 on failure, through button Auto.
            _b.Rows("QueueMaster", "QM_ID:int,QM_Name,QM_Success_Queue:int,Qm_Fail_Queue:int,Button_name,Order_sym,QM_Workflow_Type_ID:int", "1,A,2,3,Auto,A,7");

            string json = Text(Ok("GetWorkflowLinks/7", "{\"getAllNodes\":true}"));

            Assert.Contains("\"QM_Success_Queue\":2,\"Qm_Fail_Queue\":3,\"Button_name\":\"Auto\"", json);
            Assert.Contains("Queue_Button_Mapping", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowNodes_QMovement_LabelsEachStepWithItsUserAndTime()
        {
            _b.Rows("TokenStatus", "queue_no:int,TS_Processed_by,TS_Processed_At:datetime,ts_tid:int", "4,jdoe,2024-03-05 14:07:09,55");

            string json = Text(Ok("GetWorkflowNodes_QMovement/55", "{\"getAllNodes\":true}"));

            // The time 14:07:09 appears in 12-hour form as 02~07~09 PM, with tildes in place of
            // colons, and the label ends with a space.
            Assert.Contains("\"strTS_Processed_ByAt\":\"jdoe (05-Mar-2024 02~07~09 PM) \"", json);
            Assert.Contains("@TokenId=55", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowTitle_AnswersTheTitle()
        {
            _b.Rows("Workflow_Type_Master", "WTM_Title,WTM_ID", "Payments,3");

            // The body is a JSON string literal that carries the workflow id.
            Assert.Equal("Payments", Text(Ok("GetWorkflowTitle", "\"3\"")));
            Assert.Contains("PelroRioCommon..Workflow_Type_Master", _b.SqlOutput);
        }

        [Fact]
        public void Update_WorkFlowGraph_Coordinates_SavesEachNodesPosition()
        {
            _b.Rows("QueueMaster", "QM_ID,QM_PosX,QM_PosY", "5,0,0", "6,0,0");

            // The body is a JSON string whose content is itself a JSON array of nodes, with id, x
            // and y as strings; node 5's y holds a tilde.
            string result = Text(Ok("Update_WorkFlowGraph_Coordinates", "\"[{\\\"id\\\":\\\"5\\\",\\\"a\\\":\\\"\\\",\\\"b\\\":\\\"\\\",\\\"c\\\":\\\"\\\",\\\"d\\\":\\\"\\\",\\\"x\\\":\\\"120\\\",\\\"y\\\":\\\"8~0\\\"},{\\\"id\\\":\\\"6\\\",\\\"a\\\":\\\"\\\",\\\"b\\\":\\\"\\\",\\\"c\\\":\\\"\\\",\\\"d\\\":\\\"\\\",\\\"x\\\":\\\"30\\\",\\\"y\\\":\\\"40\\\"}]\""));

            Assert.Equal("Successful", result);
            string sql = _b.SqlOutput;
            Assert.Contains("QM_PosX = '120',", sql);
            // A tilde in a coordinate is saved as a comma, so 8~0 is written as 8,0.
            Assert.Contains("QM_PosY = '8,0'", sql);
            Assert.Contains("WHERE QM_ID = '6'", sql);
        }

        [Fact]
        public void Get_QueueMovementHistory_AnswersTheFormattedTableAndItsTypes()
        {
            _b.Rows("UCP_GetQueueMovementHistory", "Queue,Amount", "Approvals,3.14159");
            _b.Rows("UCP_GetQueueMovementHistory.2", "Queue,Amount", "STRING,FLOAT");
            _b.Rows("UCP_GetQueueMovementHistory.3", "STRING,FLOAT", "s,f");

            string text = Text(Ok("Get_QueueMovementHistory", "{\"TokenId\":\"55\",\"LoginId\":\"ann\"}"));

            string[] parts = text.Split('~');
            // The answer is two tables joined by a tilde: the formatted rows first, then the
            // types.
            Assert.Equal(2, parts.Length);
            // Amount is typed FLOAT, and 3.14159 is shown with two decimals as 3.14.
            Assert.Contains("<Amount>3.14</Amount>", parts[0]);
            Assert.Contains("<Amount>FLOAT</Amount>", parts[1]);
            Assert.Contains("@tokenId=55 @loginId=ann", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowCustomSettings_MapsTheUsersSettings()
        {
            // The columns look-up lists the graph setting columns, which lets the settings
            // procedure run.
            _b.Rows("columns", "name", "WCS_GP_ZoomScale", "WCS_GP_ConnectorColor", "WCS_GP_TraveledColor");
            _b.Rows("USP_WF_GetCustomSettingDataForWFGraph", "WCS_Login_Id,WCS_GP_ZoomScale:int,WCS_GP_ConnectorColor", "ann,120,#ff0000");

            string body = Ok("getWorkflowCustomSettings", "\"ann\"");

            Assert.Contains("WCS_GP_ConnectorColor>#ff0000<", body);
            Assert.Contains("WCS_GP_ZoomScale>120<", body);
            Assert.Contains("@loginId=ann", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowCustomSettings_WithoutTheGraphColumnsCallsNoProcedure()
        {
            // A columns answer that holds none of the graph column names.
            _b.Rows("columns", "n:int", "2");

            Ok("getWorkflowCustomSettings", "\"ann\"");

            Assert.DoesNotContain("USP_WF_GetCustomSettingDataForWFGraph", _b.SqlOutput);
        }

        [Fact]
        public void Get_WorkflowAllPaths_AnswersThePaths()
        {
            _b.Rows("USP_WF_GetAllPaths", "Path", "1-2-4");

            Assert.Contains("\"Path\":\"1-2-4\"", Text(Ok("Get_WorkflowAllPaths", "{\"Workflow_ID\":7,\"ShowAllNodes\":\"Y\"}")));
            // The request's Workflow_ID and ShowAllNodes pass through as the procedure's
            // parameters.
            Assert.Contains("@WorkflowID=7 @ShowAllNodes=Y", _b.SqlOutput);
        }
    }
}
