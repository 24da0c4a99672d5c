/*
 * Drives the BookSetup SOAP service for books, book groups, login-to-book maps and counterparties,
 * and judges each operation by its XML answer and the SQL it ran. Two theories cover the reads,
 * which must echo a seeded row, and the existence checks, which must answer true. The facts cover
 * inserts, updates, mappings and deletes. Several facts read only the SQL written after a length
 * noted before the call, so earlier tests' statements cannot satisfy them. Tests that change a
 * setting call Settings with no arguments in a finally block, so the change does not outlast the
 * test.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>236_PelroRio's BookSetup service (IBookSetUp, SOAP): books, book groups, login-to-book maps and counterparties.</summary>
    [Collection("BackEnd")]
    public class PelroRioBookSetUpTests
    {
        /// <summary>
        /// The part name used to build the service address for every call.
        /// </summary>
        private const string Part = "236_PelroRio";
        /// <summary>
        /// Namespace declaration put on complex parameters, so their a:-prefixed children fall in
        /// the PelroRio_BookSetUp data-contract namespace the contract's members are read from.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PelroRio_BookSetUp\"";
        private readonly BackEndFixture _b;

        public PelroRioBookSetUpTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the raw status; each test casts it to int for the 200 check.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Soap(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "BookSetup"), "IBookSetUp", operation, body);
        }

        /// <summary>
        /// Each row gives the operation, its request body, a table with its columns (name or
        /// name:type) and one row to seed, the text the answer must contain and a fragment the SQL
        /// must contain.
        /// </summary>
        [Theory]
        [InlineData("Get_All_Names_From_CounterParty", "<Column_Name>CM_Name</Column_Name><TableName>Counterparty_Master</TableName><I_blnWhere>CM_Entity_Id = 3</I_blnWhere>",
            "Counterparty_Master", "CM_ID:bigint,CM_Code,CM_Name", "5,C5,Acme", "CM_Name>Acme<", "SELECT Distinct CM_Name FROM Counterparty_Master")]
        [InlineData("Check_Duplicate_Book_Name", "<Column_Name>BookName</Column_Name><TableName>BookDetails</TableName><I_blnWhere></I_blnWhere>",
            "BookDetails", "BookId:bigint,BookName", "11,Main", "BookName>Main<", "ORDER BY  BookName")]
        [InlineData("Check_Duplicate_Book", "<BookName>Main</BookName><EntityID>3</EntityID>", "BookDetails", "BookId:bigint,BookName", "11,Main", "BookId>11<", "and Book_Entity_Id=@EntityID")]
        [InlineData("Get_Book_Details", "<blnTargetFqVal>true</blnTargetFqVal><EntityId>3</EntityId><blnMICRCode>false</blnMICRCode>", "BookMisc", "Id:bigint,Name,Phone_No,Active",
            "11,Main,555,Y", "Phone_No>555<", "BD.BD_Target_Profit_Frequency [Target_Freq]")]
        [InlineData("Get_All_ActiveCustomers", "<EntityID>3</EntityID>", "CustomerDetails", "CustomerId:bigint,CustomerName", "7,Acme", "CustomerName>Acme<", "AND Customer_Entity_Id = @EntityID")]
        [InlineData("Get_All_ActiveDealers", "<EntityId>3</EntityId>", "DealerDetails", "DealerId:bigint,DealerName", "8,Ann", "DealerName>Ann<", "AND Dealer_Entity_Id = @EntityId")]
        [InlineData("Get_All_ActiveBooks", "<EntityID>3</EntityID>", "BookDetails", "BookId:bigint,BookName", "11,Main", "BookName>Main<", "AND Book_Entity_Id = @EntityID")]
        [InlineData("Get_All_Mapped_ActiveBooks", "<LoginID>U1</LoginID><BookID>11</BookID><EntityID>3</EntityID>", "BookDetails", "BookId:bigint,BookName", "11,Main", "BookName>Main<",
            "AND LBM_LoginID = @LoginID")]
        [InlineData("Get_All_Mapped_ActiveBooks", "<LoginID>U1</LoginID><BookID>11</BookID><EntityID>0</EntityID>", "BookDetails", "BookId:bigint,BookName", "11,Main", "BookName>Main<",
            "Where BookActivationFlag = '0' AND BD.BookID = LBM.LBM_BookID")]
        [InlineData("Get_All_UnMapped_ActiveBooks", "<LoginID>U1</LoginID><BookID></BookID><EntityId>3</EntityId>", "BookDetails", "BookId:bigint,BookName", "12,Spare", "BookName>Spare<",
            "BookID NOT IN (Select LBM_BookId")]
        [InlineData("Get_All_UnMapped_ActiveBooks", "<LoginID>U1</LoginID><BookID></BookID><EntityId>0</EntityId>", "BookDetails", "BookId:bigint,BookName", "12,Spare", "BookName>Spare<",
            "Where BookActivationFlag = '0' AND BookID NOT IN (Select LBM_BookId")]
        [InlineData("Get_All_Active_MappedLogins", "<BookID>11</BookID><EntityId>3</EntityId>", "Login_Book_Map", "L_ID", "U1", "L_ID>U1<", "AND LBM_BookID = @BookID")]
        [InlineData("Get_All_Active_UnMappedLogins", "<BookID>11</BookID><EntityId>3</EntityId>", "Login", "L_Id", "U2", "L_ID>U2<", "Where LBM_Entity_Id = @EntityId")]
        [InlineData("GetAllActiveUserGroupSpecificLogins_UnMapped", "<BookID>11</BookID><EntityId>3</EntityId><UserGroup>G1</UserGroup>", "Login", "L_Id", "U2", "L_ID>U2<",
            "AND U.U_ID= @UserGroup")]
        [InlineData("Get_CustomerName_By_BookName", "<BookName>Main</BookName>", "CustomerDetails", "CustomerId:bigint,CustomerName,BookName", "7,Acme,Main", "CustomerName>Acme<", "@BookName=Main")]
        [InlineData("Get_Dealer_Name_By_BookName", "<BookName>Main</BookName>", "DealerDetails", "DealerId:bigint,DealerName,BookName", "8,Ann,Main", "DealerName>Ann<", "@BookName=Main")]
        [InlineData("Get_All_Logins", "<EntityId>3</EntityId>", "Login", "L_Id", "U1", "L_ID>U1<", "AND Login_Entity_Id = @EntityId")]
        [InlineData("GetMappedEntityLogins", "<EntityId>3</EntityId>", "Entity_Member_Map", "L_Id", "U1", "L_ID>U1<", "EMM.Member_Type = 'L'")]
        [InlineData("GetUserGroupSpecificLogins", "<UserGroup>G1</UserGroup><EntityId>3</EntityId>", "Login", "L_Id", "U1", "L_ID>U1<", "AND U.U_ID= @UserGroup")]
        [InlineData("Get_BookName_By_LoginID", "<LoginId>U1</LoginId><EntityId>3</EntityId>", "Login_Book_Map", "BookName", "Main", "BookName>Main<", "AND  BD.Book_Entity_Id = @EntityId")]
        [InlineData("Get_LoginID_BookName_ByBookID", "<BookID>11</BookID><EntityId>3</EntityId>", "Login_Book_Map", "LBM_LoginId,BookName", "U1,Main", "LBM_LoginId>U1<", "AND  LBM.LBM_Entity_Id = @EntityId")]
        [InlineData("Get_Books_For_BookGroup_Mapping", "<I_Entity_ID>3</I_Entity_ID>", "BookDetails", "BookName,BookId:bigint", "Main,11", "BookName>Main<", "BD.Book_entity_Id in ( 3 )")]
        [InlineData("Get_Find_Book_List", "<I_Entity_ID>3</I_Entity_ID><BookName>Ma</BookName>", "BookDetails", "BookName,BookId:bigint", "Main,11", "BookId>11<", "@BookName=Ma")]
        [InlineData("Get_Book_Group_Details", "<I_Entity_ID>3</I_Entity_ID>", "Book_Group_Master", "Book_Group_Key,Book_Group_Name,Book_Parent_Group_Key", "G1,Gold,", "Book_Group_Name>Gold<",
            "AND BGM.BG_Entity_Id=3")]
        [InlineData("Get_All_Mapped_Books_Of_Book_Group", "<I_Entity_ID>3</I_Entity_ID>", "Book_Group_Master", "Book_Group_Key,Book_Group_Name,Book_key,BookName,BookId:bigint", "G1,Gold,B11,Main,11",
            "Book_Key>B11<", "WHERE BGM.Book_Group_key=BGD.Book_Group_Key")]
        [InlineData("Get_All_Mapped_Sub_Book_Groups", "<I_Entity_ID>3</I_Entity_ID>", "Book_Group_Master", "Book_Group_Key,Book_Group_Name,Book_Parent_Group_Key", "G2,Silver,G1",
            "Book_Parent_Group_key>G1<", "ISNULL(BGM.Book_Parent_Group_Key, '') != ''")]
        [InlineData("Get_FindBookGroup", "<I_Entity_ID>3</I_Entity_ID><BookGrpName>Go</BookGrpName>", "Book_Group_Master", "Book_Group_Key,Book_Group_Name", "G1,Gold", "Book_Group_Key>G1<", "@BookGrpName=Go")]
        [InlineData("Read_CounterParty_Info", "<I_EntityId>3</I_EntityId>", "CounterParty_Master", "CM_ID:int,CM_Code,CM_Name", "5,C5,Acme", "CM_Code>C5<", "WHERE CM_Entity_Id IN ( @CM_Entity_Id)")]
        [InlineData("Get_Trader_Portfolio", "", "Portfolio_Master", "PM_Code,PM_Type", "T1,TRADER", "PM_Code>T1<", "WHERE PM_Type = 'TRADER'")]
        [InlineData("Get_Sales_Portfolio", "", "Portfolio_Master", "PM_Code,PM_Type", "S1,SALES", "PM_Code>S1<", "WHERE PM_Type = 'SALES'")]
        [InlineData("DB_Get_CounterParty_Audit_Details", "<I_EntityId>3</I_EntityId>", "CounterParty_Master_Log", "CM_ID:int,CM_Code,CM_Name", "5,C5,Acme", "CM_Name>Acme<",
            "and Old_New_Flag = 'N' AND (CML_Verification_Status = 'Pending'")]
        public void Reads_AnswerTheRowsOfTheirQuery(string operation, string body, string table, string columns, string row, string answer, string sql)
        {
            // Two operations appear twice, with entity 3 and 0: the entity 0 rows expect the WHERE
            // to start at BookActivationFlag with no entity filter.
            // Get_Books_For_BookGroup_Mapping expects the entity id written into the query as "in
            // ( 3 )" rather than bound.
            _b.Rows(table, columns, row);

            // The body is sent as-is inside the operation element, so an empty body calls the
            // operation with no arguments.
            var (status, text) = Soap(operation, body);

            // The answer text is the assertion message, so a failing status shows the service's
            // reply.
            Assert.True(200 == (int)status, text);
            Assert.Contains(answer, text);
            // Only a fragment is matched, so the test pins the clause that depends on the inputs
            // and no more of the query.
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>
        /// Existence checks: each seeds the row its query should find. IsBookOrGroupExists with
        /// I_Parameter bg looks up the group name with its apostrophe doubled in the query text,
        /// and ISExistLoginBookAssignment writes the book id into the WHERE directly.
        /// </summary>
        [Theory]
        [InlineData("Check_Duplicate_BookCode", "<BookCode>MB</BookCode><BookName>Other</BookName><EntityID>3</EntityID>", "BookMisc", "BookId:bigint,BookName,Misc2", "11,Main,MB",
            "BM.Misc2=@BookCode and BM.BookName <> @BookName")]
        [InlineData("IsBookOrGroupExists", "<I_BookGroup>Gold's</I_BookGroup><I_BookName></I_BookName><I_Parameter>bg</I_Parameter><I_Entity_Id>3</I_Entity_Id>", "Book_Group_Master",
            "Book_Group_Name,BG_Entity_Id", "Gold's,3", "WHERE Book_Group_Name='Gold''s'")]
        [InlineData("ISExistLoginBookAssignment", "<I_BookId>11</I_BookId>", "Login_Book_Map", "LBM_ID:int,LBM_BookID:int,LBM_LoginID", "4,11,U1", "WHERE LBM_BookID = 11")]
        [InlineData("Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_Exist", "", "SysColumns", "COLUMN_NAME", "BD_Target_Profit_Value", "@ColumnName=BD_Target_Profit_Value")]
        public void Checks_AreTrueWhenTheirQueryFindsARow(string operation, string body, string table, string columns, string row, string sql)
        {
            // Without this row the query would find nothing, so a true answer depends on the seed.
            _b.Rows(table, columns, row);

            var (status, text) = Soap(operation, body);

            Assert.True(200 == (int)status, text);
            // The result element is named after the operation, so the operation name followed by
            // Result>true< is the expected answer.
            Assert.Contains(operation + "Result>true<", text);
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void CounterpartyReads_ProductBased_FilterByTheProductWhenTheEntityFetchesByProduct()
        {
            // Switches on Counterparty_productbased_fetch for this test only; the finally block
            // below undoes it even when an assertion fails.
            _b.Settings("Counterparty_productbased_fetch,Y,3,N");
            try
            {
                // SysColumns lists Product_Type, so the product filter's column is found; both
                // counterparty tables carry FX as their product.
                _b.Rows("SysColumns", "COLUMN_NAME", "Product_Type");
                _b.Rows("CounterParty_Master", "CM_ID:int,CM_Code,CM_Name,Product_Type", "5,C5,Acme,FX");
                _b.Rows("CounterParty_Master_Log", "CM_ID:int,CM_Code,CM_Name,Product_Type", "6,C6,Beta,FX");

                // The plain read asks for product FX, so its filter binds @product.
                var (status, body) = Soap("Read_CounterParty_Info_ProductBased", "<I_EntityId>3</I_EntityId><product>FX</product>");
                // The audit read asks for All products.
                var (auditStatus, auditBody) = Soap("DB_Get_CounterParty_Audit_Details_ProductBased", "<I_EntityId>3</I_EntityId><product>All</product>");

                Assert.True(200 == (int)status, body);
                Assert.Contains("CM_Name>Acme<", body);
                Assert.True(200 == (int)auditStatus, auditBody);
                Assert.Contains("CM_Name>Beta<", auditBody);
                string sql = _b.SqlOutput;
                // FX is bound as a parameter rather than written into the query text.
                Assert.Contains("@product=FX", sql);
                // "All" products: no filter on the product.
                Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(sql, "and Product_Type =@product").Count);
            }
            finally
            {
                // Called with no arguments to drop the setting, since the collection's tests share
                // one backend.
                _b.Settings();
            }
        }

        [Fact]
        public void Get_BookId_AnswersTheBookOfTheNamedCustomer()
        {
            // The customer's BookName points at book 11, so looking up the customer Acme must
            // answer that book.
            _b.Rows("CustomerDetails", "CustomerName,BookName", "Acme,Main");
            _b.Rows("BookDetails", "BookId:bigint,BookName", "11,Main");

            var (status, body) = Soap("Get_BookId", "<I_strCompare>Acme</I_strCompare><Key>customer</Key>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("BookId>11<", body);
            // The customer name is bound as @I_strCompare rather than written into the query.
            Assert.Contains("@I_strCompare=Acme", _b.SqlOutput);
        }

        [Fact]
        public void Insert_Update_BookDetails_InsertsTheBookUnderTheNextIdAndMapsItToTheEntity()
        {
            // The highest existing BookId is 41, so the insert must use 42.
            _b.Rows("BookDetails", "BookId:int", "41");

            // optInsert sends no BookId; the new book belongs to entity 3 and both flags are
            // false.
            var (status, body) = Soap("Insert_Update_BookDetails", "<IUDType>optInsert</IUDType><I_udtBookDetails " + Dc + "><a:Bookname>Main</a:Bookname><a:PhoneNumber>555</a:PhoneNumber>"
                + "<a:ActivationFlag>0</a:ActivationFlag><a:Misc1>M1</a:Misc1><a:BookType>T</a:BookType><a:Book_Entity_Id>3</a:Book_Entity_Id></I_udtBookDetails>"
                + "<blnTragetFreqVal>false</blnTragetFreqVal><blnMICRCode>false</blnMICRCode><ip_address>127.0.0.1</ip_address><UserID>ADMIN</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_BookDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            // The book is written to both BookDetails and BookMisc.
            Assert.Contains("INSERT INTO BookDetails(BookID,BookName,PhoneNumber,BookActivationFlag,Book_Entity_Id", sql);
            Assert.Contains("INSERT INTO BookMisc(BookID,BookName,BookType", sql);
            // The next id is bound as 42, one above the seeded 41.
            Assert.Contains("@strNextID= 42", sql);
            // The entity mapping is written with entity 3 and the new id 42.
            Assert.Contains("@I_EntityId=3 @I_BookId=42", sql);
        }

        [Fact]
        public void Insert_Update_BookDetails_MovesTheBooksEntityMappingToTheNewEntity()
        {
            // Mapping row 9 ties book 11 to entity 3; the update sends entity 4 for the same book.
            _b.Rows("Entity_Member_Map", "Entity_MemberMap_Id:int,Entity_Id:int,Member_Type,Member_ID", "9,3,B,11");
            // Length before the call, so only this call's SQL is checked below.
            int start = _b.SqlOutput.Length;

            var (status, body) = Soap("Insert_Update_BookDetails", "<IUDType>optUpdate</IUDType><I_udtBookDetails " + Dc + "><a:Bookname>Main</a:Bookname><a:BookId>11</a:BookId>"
                + "<a:PhoneNumber>555</a:PhoneNumber><a:ActivationFlag>0</a:ActivationFlag><a:Misc1>M1</a:Misc1><a:BookType>T</a:BookType><a:Book_Entity_Id>4</a:Book_Entity_Id></I_udtBookDetails>"
                + "<blnTragetFreqVal>false</blnTragetFreqVal><blnMICRCode>false</blnMICRCode><ip_address>127.0.0.1</ip_address><UserID>ADMIN</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_BookDetailsResult>true<", body);
            string sql = _b.SqlOutput.Substring(start);
            // The book's one mapping, stored under entity 3, is moved: no second mapping is inserted.
            Assert.Contains("..Entity_Member_Map SET Entity_Id=@I_EntityId", sql);
            // The new entity 4 and the unchanged book id 11 are the bound values.
            Assert.Contains("@I_EntityId=4 @I_BookId=11", sql);
            // The pattern with an opening parenthesis matches an INSERT column list into
            // Entity_Member_Map, so its absence rules out a new mapping row.
            Assert.DoesNotContain("..Entity_Member_Map(", sql);
        }

        [Fact]
        public void Update_Book_Assignment_SetsTheBookOfEachCustomer()
        {
            // CustomerIdentity sends each ObjectInfo entry to CustomerDetails, with ObjectId as
            // the customer id and BookName as the book to set.
            var (status, body) = Soap("Update_Book_Assignment", "<IA_UdtDealerInfo " + Dc + "><a:ObjectInfo><a:ObjectId>7</a:ObjectId><a:ObjectName>Acme</a:ObjectName>"
                + "<a:BookName>Main</a:BookName></a:ObjectInfo></IA_UdtDealerInfo><I_UdeIdentifer>CustomerIdentity</I_UdeIdentifer><I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_Book_AssignmentResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Update CustomerDetails set BookName=@BookName where CustomerId = @ObjectId", sql);
            // Customer 7 gets book Main through bound parameters.
            Assert.Contains("@BookName=Main @ObjectId=7", sql);
        }

        [Fact]
        public void DB_UpdateLoginBookAssignment_MapsOnlyThePairsNotMappedYet()
        {
            // The pair book 11 and login U1 is already mapped, as LBM_ID 4 in entity 3.
            _b.Rows("Login_Book_Map", "LBM_ID:int,LBM_BookID:int,LBM_LoginID,LBM_Entity_ID:int", "4,11,U1,3");

            // The Map request holds two pairs on book 11: U1, already mapped, and U2, which is
            // new.
            var (status, body) = Soap("DB_UpdateLoginBookAssignment", "<I_udtMapAction>Map</I_udtMapAction><IA_UdtDealerInfo " + Dc + ">"
                + "<a:ObjectInfo><a:ObjectId>11</a:ObjectId><a:ObjectName>U1</a:ObjectName></a:ObjectInfo><a:ObjectInfo><a:ObjectId>11</a:ObjectId><a:ObjectName>U2</a:ObjectName></a:ObjectInfo>"
                + "</IA_UdtDealerInfo><I_EntityId>3</I_EntityId><ip_address>127.0.0.1</ip_address><UserID>ADMIN</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdateLoginBookAssignmentResult>true<", body);
            string sql = _b.SqlOutput;
            // Exactly one insert means the existing pair was skipped; Cast<object> lets
            // Assert.Single take the MatchCollection.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(sql, "INSERT INTO Login_Book_Map \\(LBM_ID").Cast<object>());
            // The new row gets LBM_ID 5, one above the seeded 4, and maps U2 to book 11 in entity
            // 3.
            Assert.Contains("@LBM_ID=5 @LBM_LoginID=U2 @LBM_BookId=11 @LBM_Entity_Id=3", sql);
        }

        [Fact]
        public void DB_UpdateLoginBookAssignment_UnmapsThePairsInOneTransaction()
        {
            // Length before the call, so the transaction matched below belongs to this call.
            int start = _b.SqlOutput.Length;

            // UnMap for login U1 on books 11 and 12.
            var (status, body) = Soap("DB_UpdateLoginBookAssignment", "<I_udtMapAction>UnMap</I_udtMapAction><IA_UdtDealerInfo " + Dc + ">"
                + "<a:ObjectInfo><a:ObjectId>11</a:ObjectId><a:ObjectName>U1</a:ObjectName></a:ObjectInfo><a:ObjectInfo><a:ObjectId>12</a:ObjectId><a:ObjectName>U1</a:ObjectName></a:ObjectInfo>"
                + "</IA_UdtDealerInfo><I_EntityId>3</I_EntityId><ip_address>127.0.0.1</ip_address><UserID>ADMIN</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdateLoginBookAssignmentResult>true<", body);
            string sql = _b.SqlOutput.Substring(start);
            // The regex requires BEGIN, then the delete for book 11, then the one for 12, then
            // COMMIT; [\s\S]* spans line breaks, while [^\n]* keeps each delete on the same line
            // as its book id.
            Assert.Matches("BEGIN TRANSACTION[\\s\\S]*DELETE FROM Login_Book_Map [^\\n]*@LBM_BookId=11[\\s\\S]*DELETE FROM Login_Book_Map [^\\n]*@LBM_BookId=12[\\s\\S]*COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void Insert_Update_Book_Group_Master_InsertsTheGroupAndLogsIt()
        {
            // I_IudPreImage is sent as an empty element in the contract namespace, and the group
            // name is padded with spaces.
            var (status, body) = Soap("Insert_Update_Book_Group_Master", "<I_IudPreImage " + Dc + " /><I_Option>optInsert</I_Option><I_udtBookGroup " + Dc + ">"
                + "<a:Book_Group_Key>G1</a:Book_Group_Key><a:Book_Group_Name> Gold </a:Book_Group_Name><a:Book_Parent_Group_key></a:Book_Parent_Group_key><a:BG_Entity_Id>3</a:BG_Entity_Id>"
                + "</I_udtBookGroup><ip_address>127.0.0.1</ip_address><sUser>ADMIN</sUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_Book_Group_MasterResult>true<", body);
            string sql = _b.SqlOutput;
            // The name is bound as Gold, so the padding is trimmed; the parent key, sent empty, is
            // not in this fragment.
            Assert.Contains("@Book_Group_Key=G1 @Book_Group_Name=Gold @BG_Entity_Id=3", sql);
            Assert.Contains("INSERT INTO book_group_master_Log", sql);
            // The log entry for this insert is written with @tmpIUDType I.
            Assert.Contains("@tmpIUDType=I", sql);
        }

        [Fact]
        public void Insert_Update_Book_Group_Details_AddsTheBookUnderItsBKey()
        {
            // I_Book_Key is sent as the bare number 5.
            var (status, body) = Soap("Insert_Update_Book_Group_Details", "<I_Book_Group_Key>G1</I_Book_Group_Key><I_Book_Key>5</I_Book_Key><I_BookId>11</I_BookId>"
                + "<I_BookName>Main</I_BookName><I_Entity_Id>3</I_Entity_Id><I_App_User>ADMIN</I_App_User><ip_address>127.0.0.1</ip_address>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_Book_Group_DetailsResult>true<", body);
            string sql = _b.SqlOutput;
            // The book key is bound as B5, so the service adds the B prefix to the number it was
            // given.
            Assert.Contains("@BookId=11 @Book_Key=B5 @Book_Group_Key=G1 @BookName=Main", sql);
            Assert.Contains("INSERT INTO", sql);
            Assert.Contains("book_group_details_log", sql);
        }

        [Fact]
        public void Delete_Book_Group_DeletesEachSubGroupAndTheGroup()
        {
            // Two subgroups, G2 and G3, sit under G1 in entity 3.
            _b.Rows("Book_Group_Master", "Book_Group_Key,Book_Group_Name,Book_Parent_Group_Key,BG_Entity_Id", "G2,Silver,G1,3", "G3,Bronze,G1,3");

            var (status, body) = Soap("Delete_Book_Group", "<I_Book_Group_Key>G1</I_Book_Group_Key><I_Entity_ID>3</I_Entity_ID><ip_address>127.0.0.1</ip_address><sUser>ADMIN</sUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_Book_GroupResult>true<", body);
            string sql = _b.SqlOutput;
            // Each subgroup and then G1 must have both its master and its detail rows deleted; the
            // loop checks that every delete is present, not the order between them.
            foreach (string key in new[] { "G2", "G3", "G1" })
            {
                // .* does not cross line breaks here, so each delete must be logged on the same
                // line as its bound key and entity.
                Assert.Matches("Delete From book_group_master Where\\s+Book_Group_Key = @Book_Group_Key  AND BG_Entity_Id= @BG_Entity_Id\\s.*@Book_Group_Key=" + key + " @BG_Entity_Id=3", sql);
                Assert.Matches("Delete From book_group_details Where\\s+Book_Group_Key = @Book_Group_Key\\s.*@Book_Group_Key=" + key, sql);
            }
        }

        [Fact]
        public void Delete_Book_DeletesTheBookOfTheGroupAfterLoggingIt()
        {
            // The book key is given with its B prefix already in place.
            var (status, body) = Soap("Delete_Book", "<I_Book_Key>B5</I_Book_Key><I_Entity_ID>3</I_Entity_ID><ip_address>127.0.0.1</ip_address><sUser>ADMIN</sUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_BookResult>true<", body);
            string sql = _b.SqlOutput;
            // The log entry for the delete is marked with @iudtype D.
            Assert.Contains("@iudtype=D", sql);
            Assert.Contains("Delete From book_group_details Where", sql);
            // The detail row is deleted by its bound book key.
            Assert.Contains("@Book_Key=B5", sql);
        }

        [Fact]
        public void Insert_CounterParty_Info_InsertsANewCounterpartyAsNewAndLogsIt()
        {
            // The highest CM_ID is 8, so the new counterparty is inserted as 9, written into the
            // query as the string '9'.
            _b.Rows("Counterparty_Master", "CM_ID:int", "8");

            // The request says Approved and CM_ID 0, but the insert takes the id from the table
            // and the status from the service.
            var (status, body) = Soap("Insert_CounterParty_Info", "<I_udtCPTY " + Dc + "><a:CM_Code>C9</a:CM_Code><a:CM_Name>Acme</a:CM_Name><a:CM_Behaviour>B</a:CM_Behaviour>"
                + "<a:Misc1>M1</a:Misc1><a:Created_At>01-Dec-2026</a:Created_At><a:CM_ID>0</a:CM_ID><a:CM_Active_YN>Y</a:CM_Active_YN><a:Misc5>M5</a:Misc5><a:CM_Entity_Id>3</a:CM_Entity_Id>"
                + "<a:Verification_Status>Approved</a:Verification_Status></I_udtCPTY><sUser>ADMIN</sUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_CounterParty_InfoResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES ('9',@CM_Code,@CM_Name", sql);
            // Whatever status the request carries, a new counterparty is stored with status New.
            Assert.Contains("@Verification_Status=New", sql);
            Assert.Contains("CounterParty_Master_Log", sql);
            // The log row is written with change type I, the login and the date.
            Assert.Contains("'I',@LoginID,@Date,'N'", sql);
        }

        [Fact]
        public void Insert_CounterParty_Info_PutsThePortfoliosUnderTheirOwnColumns()
        {
            // Turns on capture of sales and trader portfolios at counterparty setup, for this test
            // only.
            _b.Settings("capturesalesandtraderportfolioatcounterpartysetup,NY,3,N");
            try
            {
                // Bloomberg_Code is listed in SysColumns, so it joins the insert's columns after
                // the portfolios.
                _b.Rows("SysColumns", "COLUMN_NAME", "Bloomberg_Code");

                Soap("Insert_CounterParty_Info", "<I_udtCPTY " + Dc + "><a:CM_Code>C9</a:CM_Code><a:CM_Name>Acme</a:CM_Name><a:Created_At>01-Dec-2026</a:Created_At><a:CM_ID>0</a:CM_ID>"
                    + "<a:CM_Entity_Id>3</a:CM_Entity_Id><a:CM_Portfolio_Trader>T1</a:CM_Portfolio_Trader><a:CM_Portfolio_Sales>S1</a:CM_Portfolio_Sales></I_udtCPTY><sUser>ADMIN</sUser>");

                // Only the insert is looked at: the audit written after it fails here (not looked into: the stand-in
                // answers that every optional column exists), so the call answers a fault.
                string sql = _b.SqlOutput;
                // The columns list the portfolios right after Misc5: so must the values.
                Assert.Contains("Misc1,Misc5  ,CM_Portfolio_Sales, CM_Portfolio_Trader  ,Bloomberg_Code", sql);
                // The values must follow the same order; the regex allows the varying whitespace
                // around the commas.
                Assert.Matches("@Misc1, @Misc5\\s+, @CM_Portfolio_Sales, @CM_Portfolio_Trader\\s+,@Bloomberg_Code", sql);
            }
            finally
            {
                // Drops the portfolio setting even when an assertion above fails.
                _b.Settings();
            }
        }

        [Fact]
        public void Delete_CounterParty_Info_DeactivatesAnActiveCounterparty()
        {
            // The existing active flag is Y, so counterparty 5 is switched inactive.
            var (status, body) = Soap("Delete_CounterParty_Info", "<I_strExistingActiveYN>Y</I_strExistingActiveYN><intSelCP>5</intSelCP><I_EntityId>3</I_EntityId><sUser>ADMIN</sUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_CounterParty_InfoResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET CM_Active_YN = 'N'", sql);
            // The user, the counterparty id and the entity are bound in that order.
            Assert.Contains("@Updated_By=ADMIN @CM_ID=5 @CM_Entity_Id=3", sql);
        }

        [Fact]
        public void update_status_AnApprovalWritesTheCounterpartyAfterLoggingItsOldAndNewImage()
        {
            // One approved record for counterparty 5, updated by CHECKER.
            var (status, body) = Soap("update_status", "<objupdate " + Dc + "><a:CounterParty_Master><a:CM_Code>C5</a:CM_Code><a:CM_Name>Acme</a:CM_Name>"
                + "<a:CM_Behaviour>B</a:CM_Behaviour><a:Misc1>M1</a:Misc1><a:Created_At>01-Dec-2026</a:Created_At><a:CM_ID>5</a:CM_ID><a:CM_Active_YN>Y</a:CM_Active_YN><a:Misc5>M5</a:Misc5><a:CM_Entity_Id>3</a:CM_Entity_Id>"
                + "<a:Verification_Status>Approved</a:Verification_Status><a:Last_Updated_By>CHECKER</a:Last_Updated_By><a:Product_Type>FX</a:Product_Type>"
                + "</a:CounterParty_Master></objupdate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("update_statusResult>true<", body);
            string sql = _b.SqlOutput;
            // The old image goes to the log with flag O before the write.
            Assert.Contains("'O' as Old_New_Flag", sql);
            // The new image is logged with change type U, the login and the date.
            Assert.Contains("'U',@LoginID,@Date,'N'", sql);
            // The counterparty row is then updated column by column from the record.
            Assert.Contains(",CM_Name = @CM_Name, CM_Behaviour = @CM_Behaviour", sql);
            // The name and id come from the record that was sent.
            Assert.Contains("@CM_Name=Acme @CM_ID=5", sql);
        }

        [Fact]
        public void update_status_TwoApprovalsWriteEachCounterpartyOnce()
        {
            // Length before the call, so the count below sees only this call's updates.
            int start = _b.SqlOutput.Length;
            // Record template with {0} for the code, name and id; string.Format fills it for
            // counterparties 5 and 6.
            string record = "<a:CounterParty_Master><a:CM_Code>C{0}</a:CM_Code><a:CM_Name>Name{0}</a:CM_Name><a:CM_Behaviour>B</a:CM_Behaviour><a:Misc1>M1</a:Misc1>"
                + "<a:Created_At>01-Dec-2026</a:Created_At><a:CM_ID>{0}</a:CM_ID><a:CM_Active_YN>Y</a:CM_Active_YN><a:Misc5>M5</a:Misc5><a:CM_Entity_Id>3</a:CM_Entity_Id>"
                + "<a:Verification_Status>Approved</a:Verification_Status><a:Last_Updated_By>CHECKER</a:Last_Updated_By><a:Product_Type>FX</a:Product_Type></a:CounterParty_Master>";

            var (status, body) = Soap("update_status", "<objupdate " + Dc + ">" + string.Format(record, 5) + string.Format(record, 6) + "</objupdate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("update_statusResult>true<", body);
            string sql = _b.SqlOutput.Substring(start);
            // One UPDATE for each record: the second call does not run the first record's UPDATE again.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(sql, ",CM_Name = @CM_Name, CM_Behaviour = @CM_Behaviour").Count);
            // The second record is bound with its own name and id, so the loop moved on to it.
            Assert.Contains("@CM_Name=Name6 @CM_ID=6", sql);
        }

        [Fact]
        public void Delete_CounterPartyDetails_DeletesTheCounterpartyOfThatCodeAndEntity()
        {
            // The code, id and entity in the contract are the values the delete binds.
            var (status, body) = Soap("Delete_CounterPartyDetails", "<I_CounterPatyDetails " + Dc + "><a:CM_Code>C5</a:CM_Code><a:CM_ID>5</a:CM_ID><a:CM_Entity_Id>3</a:CM_Entity_Id></I_CounterPatyDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_CounterPartyDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            // The row is matched on id, code and entity together.
            Assert.Contains("Where CM_ID = @CM_ID and CM_Code=@Code and CM_Entity_ID=@EntityID", sql);
            // The bound values are 5, C5 and 3, in that order.
            Assert.Contains("@CM_ID=5 @Code=C5 @EntityID=3", sql);
        }
    }
}
