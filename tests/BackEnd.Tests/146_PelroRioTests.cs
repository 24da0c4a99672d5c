/*
 * Covers the LoginCustomer service: customer, RM and entity lookups, login reads, flag updates, RM
 * mapping pages and logger setup. Call here asserts status 200 itself and returns only the body,
 * so every call in a test must succeed. Most reads answer rows as d4p1-prefixed contract members.
 * GetDealDetails and GetRMDetails answer JSON text. The RM mapping operations build paged, sorted
 * or searched SQL, which the tests read in SqlOutput.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>146_PelroRio: the login/customer service (LoginCustomer), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LoginCustomerTests
    {
        private readonly BackEndFixture _b;

        public LoginCustomerTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("146_PelroRio", "LoginCustomer"), "ILoginCustomer", operation, body);
            // A status other than 200 fails the test here, with the answer as the message.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void GetCustomerGroup_MapsTheRowsAndSearchesByPartOfTheName()
        {
            _b.Rows("CustomerGroup", "CustomerId:bigint,CustomerName,CustomerGroup,CustomerActivationFlag", "41,Acme Ltd,Gold,1");

            string body = Call("GetCustomerGroup", "<CustomerName>Acme</CustomerName><EntityID>3</EntityID>");

            // The check depends on the d4p1 prefix and on the members following each other in this
            // order.
            Assert.Contains("<d4p1:CustomerId>41</d4p1:CustomerId><d4p1:CustomerName>Acme Ltd</d4p1:CustomerName><d4p1:CustomerGroup>Gold</d4p1:CustomerGroup>", body);
            // The name is wrapped in % on both sides, so Acme is searched as a part of the name.
            Assert.Contains("@EntityID=3 @CustomerName=%Acme%", _b.SqlOutput);
        }

        [Fact]
        public void GetRMGroup_MapsTheRmRows()
        {
            _b.Rows("RM_Group_Master", "RM_ID:bigint,RM_Group_Name,DealerName,DealerActivationFlag", "8,Desk A,Ann,0");

            string body = Call("GetRMGroup", "<RMName>An</RMName><EntityID>3</EntityID>");

            Assert.Contains("<d4p1:RM_ID>8</d4p1:RM_ID><d4p1:RM_Group_Name>Desk A</d4p1:RM_Group_Name><d4p1:DealerName>Ann</d4p1:DealerName>", body);
            // The same part-of-name search: An is sent as %An% and can match Ann.
            Assert.Contains("@RMName=%An%", _b.SqlOutput);
        }

        [Fact]
        public void GetEntity_ListsTheEntities()
        {
            _b.Rows("Entity_Master", "entity_id:bigint,entity_code,entity_name", "5,SG,Singapore");

            Assert.Contains("<d4p1:entity_id>5</d4p1:entity_id><d4p1:entity_code>SG</d4p1:entity_code><d4p1:entity_name>Singapore</d4p1:entity_name>", Call("GetEntity", ""));
        }

        [Fact]
        public void GetLoginGroup_And_GetLoginUserCount_MapTheLoginRows()
        {
            // Two tables are seeded for two calls; Count is typed int and Date is plain text
            // echoed back.
            _b.Rows("Login", "L_Id,U_Id,Active", "jdoe,Dealers,1");
            _b.Rows("auditLogin", "Count:int,Date,apUser", "4,07-Dec-2026,jdoe");

            Assert.Contains(">jdoe<", Call("GetLoginGroup", "<L_ID>jd</L_ID><EntityID>3</EntityID>"));
            Assert.Contains("@EntityID=3 @L_ID=jd", _b.SqlOutput);
            // GetLoginUser_Count takes no input and answers the auditLogin row.
            string count = Call("GetLoginUser_Count", "");
            Assert.Contains(">4<", count);
            Assert.Contains(">07-Dec-2026<", count);
        }

        [Fact]
        public void GetDealDetails_AnswersTheRowsAsJson_GetRMDetails_AnEmptyList()
        {
            // Cnt is typed int, so it comes out unquoted in the JSON; Trade_Date stays a string.
            _b.Rows("Note_Deals", "Trade_Date,Cnt:int", "2026-12-10,3");

            Assert.Contains("[{\"Trade_Date\":\"2026-12-10\",\"Cnt\":3}]", Call("GetDealDetails", "<CustomerId>41</CustomerId>"));
            Assert.Contains("@CustomerId=41", _b.SqlOutput);
            // GetRMDetails answers the empty JSON array.
            Assert.Contains("<GetRMDetailsResult>[]<", Call("GetRMDetails", "<RMId>8</RMId>"));
        }

        [Fact]
        public void TheFlagUpdates_SetTheFlagOfTheCustomerDealerAndLogin()
        {
            // Flag and status are sent as the text 0 or 1.
            Call("updateflag", "<flag>0</flag><CustomerId>41</CustomerId>");
            Call("RMupdateflag", "<flag>1</flag><RMId>8</RMId>");
            Call("UpdateLoginStatus", "<status>0</status><L_Id>jdoe</L_Id>");

            string sql = _b.SqlOutput;
            // Only the customer update's SET clause is checked; the other two updates are checked
            // by their parameters.
            Assert.Contains("SET CustomerActivationFlag = @flag", sql);
            Assert.Contains("@flag=0 @CustomerId=41", sql);
            Assert.Contains("@flag=1 @RMId=8", sql);
            Assert.Contains("@status=0 @L_Id=jdoe", sql);
        }

        /// <summary>GetLoginGroupRM, GetLoginInfoRM, DBGetDealDetailsLID and GetUserStatus answer their SELECT's rows as a table.</summary>
        [Fact]
        public void TheTableReads_AnswerTheirRows()
        {
            // Three tables cover four reads: Users for GetLoginGroupRM, Login for GetLoginInfoRM
            // and GetUserStatus, and Note_Deals for DBGetDealDetailsLID.
            _b.Rows("Users", "LoginGroup,LoginGroupName,Role", "Dealers,Dealer desk,Application");
            _b.Rows("Login", "LoginID,loginGroup,LoginName,Active", "jdoe,Dealers,host1,1");
            _b.Rows("Note_Deals", "TRADEDATE,TRADECOUNT:int", "10-12-2026,6");

            Assert.Contains(">Dealer desk<", Call("GetLoginGroupRM", "<entityID>3</entityID><UID>Deal</UID>"));
            Assert.Contains("@entityID=3 @UID=Deal", _b.SqlOutput);
            Assert.Contains(">host1<", Call("GetLoginInfoRM", "<entityID>3</entityID><UID>Deal</UID>"));
            Assert.Contains(">6<", Call("DBGetDealDetailsLID", "<LoginID>jdoe</LoginID>"));
            Assert.Contains(">jdoe<", Call("GetUserStatus", "<EntityID>3</EntityID>"));
        }

        [Fact]
        public void GetMappingRM_PagesUnlessExportAndSortsByAGivenColumnOnly()
        {
            // The COUNT column is typed int and seeded beside the row fields.
            _b.Rows("Login_RM_Map", "COUNT:int,LoginID,RMGroup,RmName,RM_ID", "1,jdoe,G1,Ann,8");

            // With expflag 0 the read is paged, so page number and size go to the SQL before the
            // login.
            Assert.Contains(">Ann<", Call("GetMappingRM", "<LoginID>jdoe</LoginID><PageNumber>2</PageNumber><PageSize>10</PageSize><expflag>0</expflag>"));
            Assert.Contains("@PageNumber=2 @PageSize=10 @LoginID=jdoe", _b.SqlOutput);
            // Rows are cleared; only the SQL text of the sort calls is checked after this.
            _b.ClearRows();
            // RM_ID;drop is not a bare column name, so the order falls back to Rel_Manager_Name.
            // expflag 1 also leaves out the OFFSET paging.
            Call("GetMappingSortRM", "<LoginID>jdoe</LoginID><PageNumber>1</PageNumber><PageSize>10</PageSize><expflag>1</expflag><exp>RM_ID;drop</exp><dir>desc</dir>");
            string sql = _b.SqlOutput;
            Assert.Contains("ORDER BY Rel_Manager_Name", sql);
            Assert.DoesNotContain("OFFSET", sql);
            // A bare column name and a direction are used as given, giving ORDER BY RM_ID desc.
            Call("GetMappingSortRM", "<LoginID>jdoe</LoginID><PageNumber>1</PageNumber><PageSize>10</PageSize><expflag>1</expflag><exp>RM_ID</exp><dir>desc</dir>");
            Assert.Contains("ORDER BY RM_ID desc", _b.SqlOutput);
        }

        [Fact]
        public void GetMappingRMSearch_SearchesEachGivenColumn()
        {
            // RMID is split on commas into one parameter per part, so G1, Ann and 8 become
            // @Search0 to @Search2.
            Call("GetMappingRMSearch", "<LoginID>jdoe</LoginID><RMID>G1,Ann,8</RMID><PageNumber>1</PageNumber><PageSize>10</PageSize><expflag>0</expflag>");
            Assert.Contains("@Search0=G1 @Search1=Ann @Search2=8", _b.SqlOutput);
            _b.ClearRows();
            Call("GetMappingRMSortSearch", "<LoginID>jdoe</LoginID><RMID>An</RMID><PageNumber>1</PageNumber><PageSize>10</PageSize><expflag>1</expflag><exp>RM_ID</exp><dir>asc</dir>");
            string sql = _b.SqlOutput;
            // Each search parameter is matched as a part of Rel_Manager_Name, joined by OR to the
            // conditions before it.
            Assert.Contains("OR Rel_Manager_Name like '%' + @Search0 + '%'", sql);
            Assert.Contains("ORDER BY RM_ID asc", sql);
        }

        // InitializeLogger builds the call's logger from the LOG settings and answers nothing.
        [Fact]
        public void InitializeLogger_Answers()
        {
            // Only the response element is checked.
            Assert.Contains("InitializeLoggerResponse", Call("InitializeLogger", "<UserID>jdoe</UserID><EntityID>3</EntityID>"));
        }
    }
}
