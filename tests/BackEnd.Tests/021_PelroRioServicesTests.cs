/*
 * Drives the API response services over SOAP. Process and SetupCall post to the two endpoints. The
 * tests seed setup rows and procedure or function results, then check both the answer and the SQL
 * text the fixture records. SetupRow writes one API_Response_Setup row matching Keys and names a
 * function or a stored procedure as the handler. Pairs and Pair build the key/value list that the
 * process operation forwards as a table-valued parameter. The remaining tests cover the setup
 * service's reads, its insert, update and delete, and its two reflection checks.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>021_PelroRioServices: the API response process and setup services, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class ApiResponseServicesTests
    {
        private const string Part = "021_PelroRioServices";
        private const string Setup = "API_Response_Setup";
        private readonly BackEndFixture _b;

        public ApiResponseServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Process(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "APIResponseProcess"), "IAPIResponseProcess", operation, body);
        }

        private (System.Net.HttpStatusCode, string) SetupCall(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "ApiResponseSetup"), "IApiResponseSetup", operation, body);
        }

        /// <summary>
        /// These are the same event code, template, product and entity IDs that SetupRow writes:
        /// ORD_FILL, 4, 3 and 1.
        /// </summary>
        private const string Keys = "<EventCode>ORD_FILL</EventCode><TemplateID>4</TemplateID><ProductID>3</ProductID><EntityID>1</EntityID>";

        /// <summary>
        /// Declares a prefix for the process data contract namespace, plus the XML Schema and
        /// instance prefixes that each Pair's typed Value needs.
        /// </summary>
        private static string Pairs(string pairs)
        {
            return "<objGenericAPIResponse xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.APIResponseProcess\" "
                + "xmlns:x=\"http://www.w3.org/2001/XMLSchema\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">" + pairs + "</objGenericAPIResponse>";
        }

        private static string Pair(string key, string value)
        {
            // The i:type attribute tells the receiver that Value holds an xs:string, so an untyped
            // Value member can still be read.
            return "<a:DC_GenericAPIResponse><a:Key>" + key + "</a:Key><a:Value i:type=\"x:string\">" + value + "</a:Value></a:DC_GenericAPIResponse>";
        }

        private void SetupRow(string type, string function, string db)
        {
            // A ":int" suffix marks an integer column. The trailing comma leaves API_Class_Name
            // empty, and 9 is the event ID.
            _b.Rows(Setup, "API_Event_ID:int,API_Event_Code,API_Product_ID:int,API_Template_ID:int,API_Entity_ID:int,API_Function_Type,API_Function_Name,API_DB_Name,API_Class_Name",
                "9,ORD_FILL,3,4,1," + type + "," + function + "," + db + ",");
            // Registers the Key,Value shape of the table type whose rows appear in the logged
            // table parameter.
            _b.Rows("UDT_APIResponse", "Key,Value");
        }

        [Fact]
        public void ProcessAPIResponse_Function_PassesThePairsAsTheTableAndAnswersItsValue()
        {
            SetupRow("Function", "fn_OrderFilled", "PELRORIO COMMON");
            // Seeds the single value the function returns, which the operation then answers.
            _b.Rows("fn_OrderFilled", "Column1", "Filled 77");

            var (status, body) = Process("ProcessAPIResponse", Keys + Pairs(Pair("OrderID", "77") + Pair("Qty", "5")) + "<TransactionID>T1</TransactionID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ProcessAPIResponseResult>Filled 77<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("API_Event_Code = @EventCode", sql);
            Assert.Contains("@EventCode=ORD_FILL", sql);
            // The function gets all pairs as one table parameter, not as separate arguments.
            Assert.Contains("select dbo.[fn_OrderFilled](@dtGenericAPIResponse)", sql);
            // Table rows are logged as "(Key, Value)" items joined by "; ", here in the order the
            // pairs were sent.
            Assert.Contains("(OrderID, 77); (Qty, 5)", sql);
        }

        [Fact]
        public void ProcessAPIResponse_StoredProcedure_AnswersTheFirstValueOfTheProcedure()
        {
            // The handler type is spelled "Stored Procedure" here and "STORED PROCEDURE" in the
            // JSON test, and both reach the procedure path.
            SetupRow("Stored Procedure", "usp_OrderFilled", "RATES");
            _b.Rows("usp_OrderFilled", "Column1", "Saved");

            var (status, body) = Process("ProcessAPIResponse", Keys + Pairs(Pair("OrderID", "78")) + "<TransactionID>T2</TransactionID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ProcessAPIResponseResult>Saved<", body);
            // The procedure receives the same pairs, typed as dbo.UDT_APIResponse.
            Assert.Contains("usp_OrderFilled @dtGenericAPIResponse=[TVP dbo.UDT_APIResponse: (OrderID, 78)]", _b.SqlOutput);
        }

        [Fact]
        public void ProcessAPIResponse_WithoutASetupRow_AnswersEmpty()
        {
            var (status, body) = Process("ProcessAPIResponse", Keys + Pairs(Pair("OrderID", "79")) + "<TransactionID>T3</TransactionID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<ProcessAPIResponseResult", body);
            // With no setup row, no handler is called, so no table parameter appears in the SQL.
            Assert.DoesNotContain("dtGenericAPIResponse", _b.SqlOutput);
        }

        [Fact]
        public void ProcessAPIResponsewithJSON_StoredProcedure_PassesTheJson()
        {
            SetupRow("STORED PROCEDURE", "usp_OrderJson", "DCD");

            var (status, body) = Process("ProcessAPIResponsewithJSON", Keys + "<JSON_Input>{\"OrderID\":80}</JSON_Input><TransactionID>T4</TransactionID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ProcessAPIResponsewithJSONResult>true<", body);
            // The JSON text reaches the procedure unchanged as @JSONString.
            Assert.Contains("usp_OrderJson @JSONString={\"OrderID\":80}", _b.SqlOutput);
        }

        [Fact]
        public void Fill_APIResponseSetup_FalseReadsOnlyActiveRows_OtherwiseAll()
        {
            // Seeds two events for the same product and template: one active (Y) and one inactive
            // (N).
            _b.Rows(Setup, "API_Event_ID:int,API_Product_ID:int,API_Template_ID:int,API_Event_Code,API_Active_YN", "5,3,4,ORD_FILL,Y", "6,3,4,ORD_OLD,N");

            // check False reads only active rows and logs @Check=Y. check True returns both rows.
            var (status, body) = SetupCall("Fill_APIResponseSetup", "<API_Product_ID>3</API_Product_ID><API_Template_ID>4</API_Template_ID><check>False</check>");
            var (_, all) = SetupCall("Fill_APIResponseSetup", "<API_Product_ID>3</API_Product_ID><API_Template_ID>4</API_Template_ID><check>True</check>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("API_Event_Code>ORD_FILL<", body);
            Assert.DoesNotContain("ORD_OLD", body);
            Assert.Contains("@Check=Y", _b.SqlOutput);
            Assert.Contains("API_Event_Code>ORD_OLD<", all);
        }

        [Fact]
        public void Fill_Product_Template_Scheme_Class_MapTheirRows()
        {
            _b.Rows("Product_Class", "Product_Id:int,Product_Name", "3,ELN");
            // Two templates with scheme codes 2 and 8. ID 2 must keep the first and drop the
            // second.
            _b.Rows("Template_Master", "Template_Id:int,Template_Name,TM_Scheme_Code:int", "4,ELN Order,2", "5,FX Order,8");
            _b.Rows("Scheme_Codes", "Scheme_Code:int,Scheme_Name", "2,Structured");

            var (_, products) = SetupCall("Fill_Product_Class", "");
            var (_, templates) = SetupCall("Fill_Template_Class", "<ID>2</ID>");
            var (_, schemes) = SetupCall("Fill_Scheme_Class", "<ID>2</ID>");

            Assert.Contains("Product_Name>ELN<", products);
            Assert.Contains("Template_Name>ELN Order<", templates);
            Assert.DoesNotContain("FX Order", templates);
            Assert.Contains("Scheme_Name>Structured<", schemes);
        }

        private static string Columns(string id)
        {
            // Every setup column is sent. Each remaining API_<name> field holds its own name in
            // lower case, so Function_Name carries "function_name", which the @API_Function_Name
            // assertion checks. id is empty for insert and carries API_Event_ID for update.
            string xml = id + "<API_Product_ID>3</API_Product_ID><API_Template_ID>4</API_Template_ID><API_Entity_ID>1</API_Entity_ID><API_Event_Code>ORD_FILL</API_Event_Code>";
            foreach (string name in "Event_Name JsonInput Function_Type Function_Name Function_Prototype DB_Name Class_Name Misc1 Misc2 Misc3 Misc4 Misc5 Active_YN Created_At Created_By Updated_By Updated_At SampleRequest SampleResponse".Split(' '))
                xml += "<API_" + name + ">" + name.ToLower() + "</API_" + name + ">";
            return xml;
        }

        [Fact]
        public void Insert_Update_Delete_APIResponseSetup_SendTheirStatements()
        {
            // Insert, update and delete run in this order, and all of them target event 9.
            var (status, inserted) = SetupCall("Insert_APIResponseSetup", Columns(""));
            var (_, updated) = SetupCall("Update_APIResponseSetup", Columns("<API_Event_ID>9</API_Event_ID>"));
            var (_, deleted) = SetupCall("Delete_APIResponseSetup", "<API_Event_ID>9</API_Event_ID>");

            Assert.True(200 == (int)status, inserted);
            Assert.Contains("Insert_APIResponseSetupResult>true<", inserted);
            Assert.Contains("Update_APIResponseSetupResult>true<", updated);
            Assert.Contains("Delete_APIResponseSetupResult>true<", deleted);
            string sql = _b.SqlOutput;
            // The table name is qualified with a database and the default schema (db..table).
            Assert.Contains("..API_Response_Setup", sql);
            Assert.Contains("@API_Function_Name=function_name", sql);
            Assert.Contains("API_Updated_By=@API_Updated_By", sql);
            // Update and delete both select the row through @ID, which is bound to the sent
            // API_Event_ID, 9.
            Assert.Contains("where API_Event_ID=@ID", sql);
            Assert.Contains("@ID=9", sql);
        }

        [Fact]
        public void TestAPIReflection_EchoesTheFirstValue_AndFailsOnNone()
        {
            // A serialized list holding one pair, OrderID = 81.
            string xml = "<ArrayOfDC_GenericAPIResponse xmlns=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.APIResponseProcess\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:x=\"http://www.w3.org/2001/XMLSchema\">"
                + "<DC_GenericAPIResponse><Key>OrderID</Key><Value i:type=\"x:string\">81</Value></DC_GenericAPIResponse></ArrayOfDC_GenericAPIResponse>";
            // SecurityElement.Escape turns the XML into escaped text, so it travels as the string
            // value of strXML.
            var (status, body) = SetupCall("TestAPIReflection", "<strXML>" + System.Security.SecurityElement.Escape(xml) + "</strXML>");
            // Cutting at the first "<DC_" keeps the array's opening tag, and closing it gives a
            // list with no items, which must fault with 500.
            var (empty, _) = SetupCall("TestAPIReflection", "<strXML>" + System.Security.SecurityElement.Escape(xml.Substring(0, xml.IndexOf("<DC_")) + "</ArrayOfDC_GenericAPIResponse>") + "</strXML>");

            Assert.True(200 == (int)status, body);
            // The answer carries the first pair's value, 81, inside its message.
            Assert.Contains("Order ID : 81 Filled Sucessfully", body);
            Assert.Equal(500, (int)empty);
        }

        [Fact]
        public void TestAPIReflectionJSON_AcceptsAnArrayOfFlatObjects_AndFailsOnOtherJson()
        {
            var (status, body) = SetupCall("TestAPIReflectionJSON", "<JSONString>[{\"OrderID\":82}]</JSONString>");
            // Text that is not JSON at all faults with 500, while the array of one flat object
            // answers True.
            var (bad, _) = SetupCall("TestAPIReflectionJSON", "<JSONString>not json</JSONString>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TestAPIReflectionJSONResult>True<", body);
            Assert.Equal(500, (int)bad);
        }
    }
}
