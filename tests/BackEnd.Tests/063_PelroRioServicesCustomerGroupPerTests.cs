/*
 * Tests drive the customer group permission SOAP service through the shared BackEnd fixture. Each
 * test first gives the fixture rows under the name of the procedure, table or function that an
 * operation reads. It then sends one operation and checks two things: the XML answer, and the SQL
 * text the fixture recorded in SqlOutput. Call fixes the address, the contract and the 200 status,
 * so each test only varies the operation and its body. Some tests give new rows between two calls,
 * so that one operation can be checked against both an empty and a filled result.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>063_PelroRioServicesCustomerGroupPer: the customer group permission service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerGroupPermissionTests
    {
        private const string Part = "063_PelroRioServicesCustomerGroupPer";
        /// <summary>
        /// A one-element list of the data contract, with its elements under the contract
        /// namespace's "a" prefix. It is the body for the upsert, delete and verify/reject
        /// operations, and its ID 3, Gold and 2 reappear in the expected table-valued parameter
        /// text.
        /// </summary>
        private const string Rows = "<DC_CustomerGroupPermission xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustomerGroupPermission.DataContract\">"
            + "<a:DC_CustomerGroupPermission><a:ID>3</a:ID><a:Customer_Group>Gold</a:Customer_Group><a:Min_Tenor_Days>2</a:Min_Tenor_Days></a:DC_CustomerGroupPermission></DC_CustomerGroupPermission>";
        private readonly BackEndFixture _b;

        public CustomerGroupPermissionTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustomerGroupPermission"), "ICustomerGroupPermission", operation, body);
            // The answer is the assertion message, so a SOAP fault body shows in the test output
            // instead of only the status code.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The operations that pass their arguments to one procedure and return its rows: DB_Get_CustomerGroupPermission (mode upper-cased),
        // DB_UPSERT_ / DB_MAKER_DELETE_CustomerGroupPermissionDetails and DB_CHECKER_VERIFY_REJECT_ (the rows as a table-valued parameter),
        // GetSpotSpreadCurrencyPair, GetTenor.
        [Theory]
        [InlineData("DB_Get_CustomerGroupPermission", "<Mode>maker</Mode><EntityID>5</EntityID>", "USP_Customer_Group_Permission", "ID,Customer_Group,Min_Tenor_Days:int", "3,Gold,2", "@Mode=MAKER @Entity_ID=5", "Min_Tenor_Days>2<")]
        [InlineData("DB_UPSERT_CustomerGroupPermissionDetails", Rows, "USP_MAKER_UPSERT_CustomerGroupPermission", "Record_ID,ErrorMsg", "3,Saved", "@CustomerGroupPermissionType=[TVP: (3, NULL, Gold, NULL, NULL, NULL, NULL, NULL, 2, 0,", "ErrorMsg>Saved<")]
        [InlineData("DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails", Rows + "<Mode>verify</Mode>", "USP_CHECKER_VERIFY_REJECT_CustomerGroupPermission", "Record_ID,ErrorMsg", "3,Verified", "@action=VERIFY @CustomerGroupPermissionType=[TVP: (3,", "ErrorMsg>Verified<")]
        [InlineData("DB_MAKER_DELETE_CustomerGroupPermissionDetails", Rows, "USP_MAKER_DELETE_CustomerGroupPermission", "Record_ID,ErrorMsg", "3,Deleted", "@CustomerGroupPermissionType=[TVP: (3,", "ErrorMsg>Deleted<")]
        [InlineData("GetSpotSpreadCurrencyPair", "", "usp_GetSpreadCurrencyPair", "ID,Code", "1,EURUSD", "", "Code>EURUSD<")]
        [InlineData("GetTenor", "<EntityID>5</EntityID>", "USP_GET_UNIQUE_TENOR", "Member_Id,TenorPriority", "1M,1", "@EntityID=5", "Member_Id>1M<")]
        public void ProcedureCalls_ReturnTheProceduresRows(string operation, string body, string procedure, string header, string row, string sql, string expected)
        {
            // The header names the columns, and a header entry can carry a type after a colon, as
            // in Min_Tenor_Days:int. The row gives the values the answer must echo.
            _b.Rows(procedure, header, row);

            Assert.Contains(expected, Call(operation, body));
            // GetSpotSpreadCurrencyPair has an empty sql string, which would leave "EXEC
            // usp_GetSpreadCurrencyPair " with a trailing space. Trim drops that space so the
            // match also works for a call without parameters. For DB_Get_CustomerGroupPermission
            // the body's "maker" must show as @Mode=MAKER.
            Assert.Contains(("EXEC " + procedure + " " + sql).Trim(), _b.SqlOutput);
        }

        // The table reads: GetCustomerGroup (customer segments), GetCurrencyPairGroup (verified groups only), CustomerGroupMappedPermission.
        [Theory]
        [InlineData("GetCustomerGroup", "Customer_Segment", "Group_Name,Group_Code", "Premium,P1", null, "Group_Code>P1<")]
        [InlineData("GetCurrencyPairGroup", "CurrencyPairGroup", "CurrencyPairGroup,Verify_YN", "Majors,Y", "Minors,N", "CurrencyPairGroup>Majors<")]
        [InlineData("CustomerGroupMappedPermission", "CustomerGroupMappedPermission", "PairID,CustomerGroupPermissionID", "7,3", null, "CustomerGroupPermissionID>3<")]
        public void TableReads_ReturnTheTablesRows(string operation, string table, string header, string row, string left, string expected)
        {
            // A null left repeats the row. GetCurrencyPairGroup instead gets a second row,
            // Majors,Y and Minors,N, and the check on Minors below proves that the unverified
            // group is dropped.
            _b.Rows(table, header, row, left ?? row);

            string body = Call(operation, "");
            Assert.Contains(expected, body);
            Assert.DoesNotContain("Minors", body);
        }

        [Fact]
        public void DuplicateCheck_IsTrueWhenTheProcedureFindsARow()
        {
            const string body = "<CustomerGroupPermission>Gold</CustomerGroupPermission><Id>3</Id><entityid>5</entityid><CheckForCustomer>Y</CheckForCustomer><strCurranyPairGroup>G1</strCurranyPairGroup><CustomerId>11</CustomerId>";
            // With no rows yet, the duplicate check answers false. The body's element names map to
            // differently named parameters, for example CheckForCustomer to @CustomerChecker and
            // strCurranyPairGroup to @CurranyPairGroup.
            Assert.Contains("Result>false<", Call("DB_CheckForDuplicate_CustomerGroupPermission", body));
            Assert.Contains("@ID=3 @Entity_ID=5 @CustomerGroup=Gold @CustomerChecker=Y @CurranyPairGroup=G1 @CustomerID=11", _b.SqlOutput);

            // Once the procedure yields one row for ID 3, the same body answers true.
            _b.Rows("USP_MAKER_CheckForDuplicate_CustomerGroupPermission", "ID", "3");
            Assert.Contains("Result>true<", Call("DB_CheckForDuplicate_CustomerGroupPermission", body));
        }

        // The audit report asks for the entity's rows of the chosen change types (and login, unless All, and dates when flagged); none: no list.
        [Fact]
        public void LogReport_FiltersByEntityChangeTypesAndLogin()
        {
            // Date, insert and new-update are on; delete and old-update are off.
            const string flags = "<I_blnDateFlag>true</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>true</I_blnUpdateNewFlag>";
            // The stand-in answers from the first table after FROM (the customer name's sub-query, whose WHERE it reads): the SQL shows the filters.
            _b.Rows("CustomerDetails", "AuditID,Entity_ID,AuditActionBy,Customer_Group", "9,5,u1,Gold");

            string body = Call("Customer_Group_permission_log_Rpt", "<I_lngEntity>5</I_lngEntity><I_strLogin>u1</I_strLogin><I_From_Date>01 Mar 2026</I_From_Date><I_To_Date>31 Mar 2026</I_To_Date>" + flags);
            Assert.Contains("AuditID>9<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@I_From_Date=01 Mar 2026 @I_To_Date=31 Mar 2026 @I_strLogin=u1 @I_lngEntity=5", sql);
            // Two change types are chosen, and they appear as 'IN' and 'UN'; the unchosen types
            // leave ' ' entries. The date range appears because the date flag is true, and the
            // AuditActionBy clause appears because the login is u1 rather than All.
            Assert.Contains("WHERE Entity_ID = @I_lngEntity AND CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106) AND IUDType + Old_New_Flag in  (' ', 'IN','UN', ' ')  AND  AuditActionBy = @I_strLogin", sql);

            // A header without rows, so this read finds nothing.
            _b.Rows("CustomerDetails", "AuditID");
            // Replace turns every flag false; entity 7, the login All and empty dates remove the
            // other filters.
            body = Call("Customer_Group_permission_log_Rpt", "<I_lngEntity>7</I_lngEntity><I_strLogin>All</I_strLogin><I_From_Date/><I_To_Date/>" + flags.Replace("true", "false"));
            // No matching rows give a nil result element rather than an empty list.
            Assert.Matches("<Customer_Group_permission_log_RptResult [^>]*nil=\"true\"", body);
            // With all flags off, the list holds only ' ' entries, and neither a date clause nor a
            // login clause is added.
            Assert.Contains("WHERE Entity_ID = @I_lngEntity AND IUDType + Old_New_Flag in  (' ',  ' ')  ORDER BY", _b.SqlOutput);
        }

        // The hard maturity days of a soft tenor (trimmed), and a customer's id by name ("false" when none).
        [Fact]
        public void TenorDaysAndCustomerId()
        {
            _b.Rows("func_GetHardMaturityDays", "TenorDays:int", "30");
            // The soft tenor " 1M " is trimmed, so the recorded parameter is @SoftTenor=1M.
            Assert.Contains("TenorDays>30<", Call("Get_DisplayTenorDays", "<SoftTenor> 1M </SoftTenor>"));
            Assert.Contains("func_GetHardMaturityDays (@SoftTenor) as TenorDays @SoftTenor=1M", _b.SqlOutput);

            _b.Rows("CustomerDetails", "CustomerID:int,CustomerName", "11,O'Neil");
            // A name with an apostrophe still finds its row and answers the id 11.
            Assert.Contains("GetCustomer_IDResult>11<", Call("GetCustomer_ID", "<Cust_name>O'Neil</Cust_name>"));
            // A name that matches no row answers the string false rather than an id.
            Assert.Contains("GetCustomer_IDResult>false<", Call("GetCustomer_ID", "<Cust_name>Bob</Cust_name>"));
        }

        [Fact]
        public void Service1_EchoesTheValue()
        {
            // Service1 lives in the same part as its own endpoint and contract, and echoes the
            // value inside fixed text.
            var (_, body) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetData", "<value>42</value>");
            Assert.Contains("GetDataResult>You entered: 42<", body);
        }
    }
}
