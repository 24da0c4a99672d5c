/*
 * Exercises the workflow access SOAP contract IPelroRio_WorkflowAccess through the fixture. Each
 * test seeds the rows a table or procedure should answer with _b.Rows, then calls one operation.
 * It then checks both the reply body and the SQL text the backend logged in _b.SqlOutput. The
 * class attribute clears seeded rows after each test, so no test sees another's rows.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>277_PelroRioServicesWorkflowAccessV4: the workflow access matrix, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class WorkflowAccessV4Tests
    {
        private readonly BackEndFixture _b;

        public WorkflowAccessV4Tests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the HTTP status together with the raw reply, so callers can assert 200 and still
        /// show the body when the assertion fails.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("277_PelroRioServicesWorkflowAccessV4", "PelroRio_WorkflowAccess"), "IPelroRio_WorkflowAccess", operation, body);
        }

        [Fact]
        public void Get_WorkflowAccessdata_AnswersTheMatrix()
        {
            // One row gives login asha access Y on Payments, and the reply must echo that row's
            // Workflow column.
            _b.Rows("GetALLAccessMatrixs_New", "Login,Workflow,Access", "asha,Payments,Y");

            var (status, body) = Call("Get_WorkflowAccessdata", "<MatrixName>M1</MatrixName><filtergroup>G</filtergroup><Filterworkflow>W</Filterworkflow><FilterQueue>Q</FilterQueue><FilterButton>B</FilterButton>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Workflow>Payments<", body);
            Assert.Contains("EXEC GetALLAccessMatrixs_New @MatrixName=", _b.SqlOutput);
        }

        [Fact]
        public void AccessMatrix_RunsTheCellChange()
        {
            var (status, body) = Call("AccessMatrix", "<cellvalue>Y</cellvalue><loginname>asha</loginname><workflowname>Pay</workflowname><workflowcode>PW</workflowcode><buttonqueuename>Approve</buttonqueuename><accessmatrixname>M1</accessmatrixname>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AccessMatrixResult>true<", body);
            // The six request elements reach the procedure as named parameters, in the order they
            // were sent.
            Assert.Contains("GetAccessMatrix @cellvalue=Y @loginname=asha @workflowname=Pay @workflowcode=PW @buttonqueuename=Approve @accessmatrixname=M1", _b.SqlOutput);
        }

        // Get_Workflow, GetQueueName, GetUserName and GetButtonName each read one common-database table.
        [Fact]
        public void Lists_ReadTheirTables()
        {
            _b.Rows("Workflow_Type_Master", "WTM_Title,WTM_Code", "Payments,PW");
            _b.Rows("QueueMaster", "QM_Name", "Approvals");
            _b.Rows("Users", "U_Id", "asha");
            _b.Rows("Workflow_Buttons", "WB_Caption", "Approve");

            Assert.Contains("WTM_Code>PW<", Call("Get_Workflow", "").Item2);
            Assert.Contains("QM_Name>Approvals<", Call("GetQueueName", "").Item2);
            Assert.Contains("U_Id>asha<", Call("GetUserName", "").Item2);
            Assert.Contains("WB_Caption>Approve<", Call("GetButtonName", "").Item2);
            // The workflow type list must be read from the common database under its qualified
            // name.
            Assert.Contains("PelroRioCommon..Workflow_Type_Master", _b.SqlOutput);
        }
    }
}
