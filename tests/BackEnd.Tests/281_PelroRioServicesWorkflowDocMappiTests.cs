/*
 * Calls the workflow document mapping SOAP operations. Each list operation reads one table and
 * answers its seeded rows. The save and delete operations take a data-contract object, answer
 * true, and log the statement they ran.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>281_PelroRioServicesWorkflowDocMappi: the workflow document mapping service (WorkflowDocMap), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WorkflowDocMapTests
    {
        /// <summary>
        /// Namespace of the data contracts, bound to the prefix a, so that the elements in the save
        /// and delete bodies deserialize into the service's types.
        /// </summary>
        private const string Map = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.WorkflowDocMapping\"";
        private readonly BackEndFixture _b;

        public WorkflowDocMapTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Asserts HTTP 200, naming the operation in the failure message, and returns the reply
        /// body.
        /// </summary>
        private string Ok(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("281_PelroRioServicesWorkflowDocMappi", "WorkflowDocMap"), "IWorkflowDocMap", operation, body);
            Assert.True(200 == (int)status, operation + ": " + answer);
            return answer;
        }

        /// <summary>The lists: workflow types, queues (of a type, or all), document events, mappings, object types of both kinds.</summary>
        [Theory]
        [InlineData("DB_fillWorkflowType", "", "Workflow_Type_Master", "WTM_ID,WTM_Code,WTm_ActiveYN", "5,FCN,Y", "WTM_Code>FCN<")]
        [InlineData("DB_FIllQueue", "<WFTYpe>5</WFTYpe>", "QueueMaster", "QM_ID,QM_Name,Workflow_TYPE_ID", "3,Pending,5", "QM_Name>Pending<")]
        [InlineData("DB_FIllQueue", "<WFTYpe></WFTYpe>", "QueueMaster", "QM_ID,QM_Name,Workflow_TYPE_ID", "3,Booked,6", "QM_Name>Booked<")]
        [InlineData("DB_Fill_DocEvent", "", "Event_Master", "Event_Id,Event_Name", "8,Confirm", "Event_Name>Confirm<")]
        [InlineData("DB_Fill_QObjEventMapDeails", "<WFTYpe>5</WFTYpe>", "Queue_Document_Event_Mapping", "QDE_ID,QM_Name,Workflow_TYPE_ID", "11,Pending,5", "QDE_ID>11<")]
        [InlineData("DB_Fill_WFObjectType", "", "Common_Data", "Data_Type,Data_Value", "WF_Object_Type,Token", "Data_Value>Token<")]
        [InlineData("DB_Fill_DocObjectType", "", "Common_Data", "Data_Type,Data_Value", "WF_Document_Object_Type,PDF", "Data_Value>PDF<")]
        public void TheLists_AreTheTablesRows(string operation, string args, string table, string header, string row, string expected)
        {
            // Both object type lists come from the one Common_Data table, told apart by Data_Type.
            // An empty WFTYpe for DB_FIllQueue still answers a queue of another workflow type, 6.
            _b.Rows(table, header, row);

            Assert.Contains(expected, Ok(operation, args));
        }

        [Theory]
        [InlineData("", "INSERT INTO Queue_Document_Event_Mapping")]
        [InlineData("11", "UPDATE Queue_Document_Event_Mapping")]
        public void DB_Insert_PriceDetails_InsertsNewMappingsAndUpdatesTheOthers(string id, string statement)
        {
            // An empty QDE_ID marks a new mapping and yields an INSERT; an existing id such as 11
            // yields an UPDATE of that mapping.
            Assert.Contains("Result>true<", Ok("DB_Insert_PriceDetails", "<SaveButtonMasterData " + Map + "><a:DC_Fill_QObjEventMapDeails><a:QDE_ID>" + id
                + "</a:QDE_ID><a:QM_Id>3</a:QM_Id><a:Created_By>ops</a:Created_By></a:DC_Fill_QObjEventMapDeails></SaveButtonMasterData>"));
            Assert.Contains(statement, _b.SqlOutput);
            // In both cases QM_Id from the contract reaches the statement as a parameter.
            Assert.Contains("@QM_Id=3", _b.SqlOutput);
        }

        [Fact]
        public void DB_DeleteQEventMapping_DeletesTheMapping()
        {
            Assert.Contains("Result>true<", Ok("DB_DeleteQEventMapping", "<Workflow " + Map + "><a:DC_Fill_QObjEventMapDeails><a:QDE_ID>11</a:QDE_ID></a:DC_Fill_QObjEventMapDeails></Workflow>"));
            // The QDE_ID of the contract becomes the delete parameter.
            Assert.Contains("@DeleteID=11", _b.SqlOutput);
        }
    }
}
