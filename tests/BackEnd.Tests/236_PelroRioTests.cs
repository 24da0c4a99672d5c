/*
 * These xUnit tests drive the services of one hosted part through the shared BackEndFixture and
 * check both what each operation answers and what SQL it sends. Each test first seeds table rows
 * with _b.Rows. Where a behaviour depends on a setting, it also adds entries with _b.Settings. It
 * then posts a SOAP envelope through Soap (or a helper built on it), or a JSON body through
 * _b.PostJson, and asserts on the HTTP status, the response text and _b.SqlOutput. SqlOutput grows
 * with each statement, so some tests note its Length before a call and read only the Substring
 * after it. Seeding must come before the request that reads it, and most tests that add settings
 * call _b.Settings() with no arguments afterwards.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>236_PelroRio (and 279_PelroRioServices with 286_PelroRio), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRioStaticServicesTests
    {
        /// <summary>
        /// The part name that _b.Address joins with a service name to make an endpoint. Every
        /// address in this class is built from it, except the three callback services checked under
        /// "279_PelroRioServices".
        /// </summary>
        private const string Part = "236_PelroRio";
        /// <summary>
        /// The collection's shared fixture. It takes the seeded rows and settings, sends the
        /// requests, and exposes the host's output and the recorded SQL text that the assertions
        /// read.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit hands each test instance the one fixture of the "BackEnd" collection, and the
        /// constructor only stores it. Tests in that collection do not run in parallel, so one
        /// test's seeding and settings are in place while its requests run.
        /// </summary>
        public PelroRioStaticServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The test expects the host to print the address of each service it opens. Assert.Contains
        /// with two strings is an ordinal substring check, so each address built by _b.Address must
        /// appear in HostOutput exactly as built: eight services under Part and three callback
        /// services under the second part.
        /// </summary>
        [Fact]
        public void HostOpensTheServicesOfTheParts()
        {
            foreach (var service in new[] { "BookSetup", "CountrySetupService", "CustomerAccount", "CustomerRMSetup", "PelroRio_Mapping", "StaticDataView", "Treasury_BookSetUp", "Customer_Group_Mapping" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
            foreach (var service in new[] { "WorkflowCallbackService", "WSCallback", "WSCallbackNotification" })
            {
                Assert.Contains(_b.Address("279_PelroRioServices", service), _b.HostOutput);
            }
        }

        [Fact]
        public void CountrySetup_DB_Get_Country_Master_AnswersTheCountryRows()
        {
            // Columns are named in one comma-separated string, where an optional ":type" suffix
            // gives a type, as in Country_ID:bigint. Each later string is one row. The bigint 7
            // must come back as the element text 7.
            _b.Rows("Country_Master", "Country_ID:bigint,Country_Code,Country_Name,Active_YN_Flag", "7,SG,Singapore,Y");

            // An empty body sends the operation with no parameters. Soap returns the HTTP status
            // and the raw response text, and the assertions search that text as plain text.
            var (status, body) = _b.Soap(_b.Address(Part, "CountrySetupService"), "ICountrySetup", "DB_Get_Country_Master", "");

            // Passing body as the message makes a failed status check print the response. A SOAP
            // fault's text then shows in the test output instead of only the number. Every test
            // below uses the same form.
            Assert.True(200 == (int)status, body);
            // Matching "Country_Name>Singapore<" ties the value to the end of the element's start
            // tag and the start of its end tag. The check therefore holds whatever namespace
            // prefix the serializer gives the element.
            Assert.Contains("Country_Name>Singapore<", body);
            Assert.Contains("Country_ID>7<", body);
        }

        [Fact]
        public void Treasury_Insert_Update_Treasury_BookDetails_InsertsTheBookUnderTheNextId()
        {
            _b.Rows("Trading_Book_Details", "MaxId:int", "41");
            // The a: prefix binds the book members to the treasury data-contract namespace. The
            // DataContractSerializer only reads members in their contract's namespace, so without
            // it the members would be left at their defaults.
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.TreasuryDept.DataContract\"";

            var (status, body) = _b.Soap(_b.Address(Part, "Treasury_BookSetUp"), "ITreasury_BookSetUp", "Insert_Update_Treasury_BookDetails",
                "<IUDType>Insert</IUDType><I_udtBookDetails " + dc + "><a:BookId>0</a:BookId><a:BookCode>TB1</a:BookCode><a:BookName>Treasury One</a:BookName>"
                + "<a:BookEntityId>3</a:BookEntityId><a:Deactivated>false</a:Deactivated></I_udtBookDetails><IP_Address>127.0.0.1</IP_Address><LoginId>ADMIN</LoginId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_Treasury_BookDetailsResult>true<", body);
            Assert.Contains("INSERT INTO Trading_Book_Details (TBD_Book_Id", _b.SqlOutput);
            Assert.Contains("VALUES (42,@BookCode", _b.SqlOutput);
            Assert.Contains("@BookCode=TB1", _b.SqlOutput);
        }

        /// <summary>
        /// An Update logs two images of the book under one sequence number: the seeded log count of
        /// 4 becomes sequence 5. The stored image carries Old_New_Flag 'O' and the new values carry
        /// 'N', and both carry IUDType 'U' and the login.
        /// </summary>
        [Fact]
        public void Treasury_Insert_Update_Treasury_BookDetails_AnUpdateLogsItsNewImageAsAnUpdate()
        {
            // This sysobjects row names the log table with xtype U, a user table. Alongside it
            // sits the log count that the sequence number is derived from.
            _b.Rows("sysobjects", "name,xtype", "Trading_Book_Details_Log,U");
            _b.Rows("Trading_Book_Details_Log", "Cnt:int", "4");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.TreasuryDept.DataContract\"";

            var (status, body) = _b.Soap(_b.Address(Part, "Treasury_BookSetUp"), "ITreasury_BookSetUp", "Insert_Update_Treasury_BookDetails",
                "<IUDType>Update</IUDType><I_udtBookDetails " + dc + "><a:BookId>41</a:BookId><a:BookCode>TB1</a:BookCode><a:BookName>Treasury One</a:BookName>"
                + "<a:BookEntityId>3</a:BookEntityId><a:Deactivated>false</a:Deactivated></I_udtBookDetails><IP_Address>127.0.0.1</IP_Address><LoginId>ADMIN</LoginId>");

            Assert.True(200 == (int)status, body);
            // The old image (sequence 5) and the new image of the one update both carry IUDType U.
            Assert.Contains("'U' As IUDType, @LoginID As AuditActionBy", _b.SqlOutput);
            Assert.Contains("'O' As Old_New_Flag, '5' As SequenceId", _b.SqlOutput);
            // In the new image the false Deactivated member appears as the literal 0 among the
            // bound members, followed by the 'U' action and @LoginID.
            Assert.Contains("VALUES (@BookId ,@BookCode ,@BookName ,@BookEntityId ,0,@Misc1 ,@Misc2 ,@Misc3 ,@Misc4 ,@Misc5 ,'U',@LoginID,", _b.SqlOutput);
            Assert.Contains("'N','5',@AuditIp)", _b.SqlOutput);
        }

        /// <summary>
        /// Builds the endpoint of a service under Part and forwards to _b.Soap. Most SOAP tests
        /// below call this or a helper built on it, naming only the service, contract, operation
        /// and body.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Soap(string service, string contract, string operation, string body)
        {
            return _b.Soap(_b.Address(Part, service), contract, operation, body);
        }

        /// <summary>
        /// REST operations take a JSON body posted to the service address plus "/" and the
        /// operation name. This body wraps the argument by its name, and the answer is JSON, so the
        /// check looks for the quoted property and value. The entity 5 reaches the SQL as the
        /// literal "CS_Entity_Id = 5", not as a parameter.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_All_GS_Customer_Names_For_Mapping_AnswersTheGroupsAsJson()
        {
            _b.Rows("CustomerGroup", "Customer_Group_Name,Customer_Name", "Gold,");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Get_All_GS_Customer_Names_For_Mapping", "{\"lngEntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Customer_Group_Name\":\"Gold\"", body);
            Assert.Contains("CS_Entity_Id = 5", _b.SqlOutput);
        }

        [Fact]
        public void CustomerAccount_GetCustomer_SearchesByNameAsJson()
        {
            _b.Rows("CustomerDetails", "CustomerID,CustomerName,Customer_Entity_Id", "501,Acme Ltd,6");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerAccount") + "/GetCustomer",
                "{\"EntityID\":\"6\",\"CustomerName\":\"Acme Ltd\",\"CustomePAN\":-1,\"NotesACNo\":\"\",\"AccountNo\":\"\",\"EditedCols\":false,\"CustomerLRCCheck\":\"N\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"CustomerID\":501", body);
            Assert.Contains("WHERE CD.CustomerName =@CustomerName", _b.SqlOutput);
            Assert.Contains("@CustomerName=Acme Ltd", _b.SqlOutput);
        }

        [Fact]
        public void CustomerAccount_GetCustomer_WithNoCriterionFiltersOnTheEntityAlone()
        {
            // No CustomerSearchByAccountNoInCustomerSetup for the entity: the setting reads empty.
            _b.Settings("SaveAdditionalCustomerDetails,N,6,N");
            _b.Rows("CustomerDetails", "CustomerID,CustomerName,Customer_Entity_Id", "501,Acme Ltd,6");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerAccount") + "/GetCustomer",
                "{\"EntityID\":\"6\",\"CustomerName\":\"\",\"CustomePAN\":-1,\"NotesACNo\":\"\",\"AccountNo\":\"\",\"EditedCols\":false,\"CustomerLRCCheck\":\"N\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"CustomerID\":501", body);
            Assert.Contains("WHERE Customer_Entity_Id = @EntityID", _b.SqlOutput);
        }

        [Fact]
        public void DealerBookMapping_DB_Get_Entity_List_From_Login_AnswersTheLoginsEntities()
        {
            // One for the family of reads that bind their arguments and answer the rows (Get_Book_List, Get_Dealer_List, Get_SearchBook_List, DB_Get_MappedBooks, ...).
            _b.Rows("VW_Entity_Mapped_To_Login", "entity_name,entity_id,Member_Id", "Singapore,3,U1");

            var (status, body) = Soap("DealerBookMapping", "IDealerBookMapping", "DB_Get_Entity_List_From_Login", "<LoginID>U1</LoginID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("entity_name>Singapore<", body);
            Assert.Contains("entity_id>3<", body);
            Assert.Contains("@LoginID=U1", _b.SqlOutput);
        }

        [Fact]
        public void StaticDataView_Get_StaticDataView_For_DealerDetails_SearchesTheEntitysDealers()
        {
            _b.Rows("DealerDetails", "ID,Dealer_Name,Phone_No,Active_YN,Department", "12,Ann Lee,555,Y,FX");

            var (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_For_DealerDetails", "<Entity>4</Entity><Search>Ann</Search>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Dealer_Name>Ann Lee<", body);
            Assert.Contains("@lCurrentEntityId=4", _b.SqlOutput);
            Assert.Contains("@sSearchString=%Ann%", _b.SqlOutput);
        }

        /// <summary>
        /// The customer id is written into the SQL as a quoted literal rather than a parameter, so
        /// its apostrophe must be doubled. "C'1" becomes 'C''1', and the statement keeps one string
        /// literal.
        /// </summary>
        [Fact]
        public void CustomerDormancy_Get_And_Show_Customer_Transaction_Summary_AnswersTheSummary()
        {
            _b.Rows("CustomerDetails", "MetalDealYN,CTS_LastTxnDealNo,CTS_CustomerName", "N,D-88,Acme Ltd");

            var (status, body) = Soap("CustomerDormancy", "ICustomerDormancy", "Get_And_Show_Customer_Transaction_Summary", "<strCustomerID>C'1</strCustomerID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CTS_LastTxnDealNo>D-88<", body);
            Assert.Contains("WHERE CD.CustomerId = 'C''1'", _b.SqlOutput);
        }

        /// <summary>
        /// Two currencies are seeded and the check looks at the second, EUR with id 2. This shows
        /// the answer carries more than the first row. The operation takes no arguments.
        /// </summary>
        [Fact]
        public void BookSetup_Get_Currency_Pair_AnswersTheFxCurrencies()
        {
            _b.Rows("Assetdef", "CurrencyMnemonic,CurrencyId", "USD,1", "EUR,2");

            var (status, body) = Soap("BookSetup", "IBookSetUp", "Get_Currency_Pair", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CurrencyMnemonic>EUR<", body);
            Assert.Contains("CurrencyId>2<", body);
        }

        [Fact]
        public void LoginCustomerMap_LoginCustMap_ReadsTheMappingsOfEachCriterion()
        {
            _b.Rows("Login_Customer_Map", "LCM_Id,LoginName,CustomerGroup", "9,U7,Gold");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PelroRio_LoginCustomerMap\"";

            var (status, body) = Soap("LoginCustomerMap", "ILoginCustomerMap", "LoginCustMap",
                "<I_LoginCustomerMap " + dc + "><a:DC_loginCustomerMap><a:LoginName>U7</a:LoginName><a:CustomerId>0</a:CustomerId><a:CustomerGroup>All</a:CustomerGroup></a:DC_loginCustomerMap></I_LoginCustomerMap>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("LCM_Id>9<", body);
            Assert.Contains("@LoginName=U7", _b.SqlOutput);
        }

        [Fact]
        public void LoginCustomerMap_DB_InsertLoginCustomerMap_And_Delete_LeaveAnEmptyCustomerIdToTheTable()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PelroRio_LoginCustomerMap\"";

            var (status, body) = Soap("LoginCustomerMap", "ILoginCustomerMap", "DB_InsertLoginCustomerMap",
                "<I_LoginCustomerMap " + dc + "><a:DC_loginCustomerMap><a:LoginName>U7</a:LoginName><a:CustomerId></a:CustomerId><a:CustomerGroup>Gold</a:CustomerGroup>"
                + "<a:CustGSType>G</a:CustGSType><a:LoginGSType>S</a:LoginGSType><a:Customer_Entity_Id>4</a:Customer_Entity_Id></a:DC_loginCustomerMap></I_LoginCustomerMap>");
            var (_, deleted) = Soap("LoginCustomerMap", "ILoginCustomerMap", "DB_DeleteLoginCustomerMap", "<LoginCustMapID>9</LoginCustMapID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertLoginCustomerMapResult>true<", body);
            Assert.Contains("DB_DeleteLoginCustomerMapResult>true<", deleted);
            string sql = _b.SqlOutput;
            // The ".." form names a table in another database under that database's default
            // schema. Many statements below use it.
            Assert.Contains("..Login_Customer_Map (LoginName ,CustomerGroup,CustGSType,LoginGSType,Customer_Entity_Id) values(@LoginName ,@CustomerGroup,", sql);
            Assert.Contains("@CustomerGroup=Gold", sql);
            Assert.Contains("..Login_Customer_Map where LCM_Id =@LoginCustMapID", sql);
            Assert.Contains("@LoginCustMapID=9", sql);
        }

        /// <summary>
        /// The answer's element is Group_Id, although the seeded column is spelled Group_ID.
        /// Because the substring check is ordinal, the element's name does not simply copy the
        /// seeded column's spelling.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_Get_AllSegments_AnswersEverySegment()
        {
            _b.Rows("Customer_Segment", "Customer_Segment_Group,Group_Name,Group_ID", "Retail,Gold,21");

            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Get_AllSegments", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Id>21<", body);
            Assert.Contains("Customer_Segment_Group>Retail<", body);
        }

        /// <summary>
        /// The seeded value starts with two blanks, yet the answer must hold "Channel Acronym"
        /// right after the element's '&gt;'. The data types are therefore trimmed before they are
        /// answered.
        /// </summary>
        [Fact]
        public void CommonDataAdmin_DB_GetDataTypes_TrimsTheLeadingBlanks()
        {
            // The quotes keep the two leading blanks as part of the row's single value.
            _b.Rows("Common_Data", "Data_Type", "\"  Channel Acronym\"");

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_GetDataTypes", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Type>Channel Acronym<", body);
        }

        /// <summary>
        /// The mapping service reads the stored data types with no arguments and answers each as a
        /// Data_Type element.
        /// </summary>
        [Fact]
        public void CommonDataMapping_Get_CommonData_DataType_AnswersTheDataTypes()
        {
            _b.Rows("Common_Data", "Data_Type", "Purpose Code");

            var (status, body) = Soap("CommonDataMappingService", "ICommonDataMappingService", "Get_CommonData_DataType", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Type>Purpose Code<", body);
        }

        [Fact]
        public void CommonData_DB_GetDataTypes_AnswersTheUsersDataTypes()
        {
            _b.Rows("Login_DataType_Map", "DataType", "Country");

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_GetDataTypes", "<strUser>U3</strUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DataType>Country<", body);
            Assert.Contains("@strUser=U3", _b.SqlOutput);
        }

        [Fact]
        public void CommonData_DB_Read_Sel_DataType_CommonData_ReadsTheRowsOfTheType()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,CommonData_ID:int", "Country,India,5", "Currency,USD,6");

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_Read_Sel_DataType_CommonData", "<I_strDataType>Country</I_strDataType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>India<", body);
            Assert.DoesNotContain("USD", body);
            Assert.Contains("Left join Entity_master EM on CD.entity_id = EM.entity_id  WHERE Data_Type = @Data_Type", _b.SqlOutput);
        }

        [Fact]
        public void CommonData_DB_Read_DataType_CommonData_WithFilters_FiltersByTheGivenValuesOnly()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1,entity_id", "Country,India,IN,3", "Country,Indonesia,ID,3", "Country,Iceland,IN,4");

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_Read_DataType_CommonData_WithFilters", "<I_strDataType>Country</I_strDataType><Misc1>IN</Misc1><Misc2></Misc2><Misc3></Misc3><EntityID>3</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>India<", body);
            Assert.DoesNotContain("Indonesia", body);
            Assert.DoesNotContain("Iceland", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND CD.Misc1 = @Misc1", sql);
            Assert.DoesNotContain("CD.Misc2 = @Misc2", sql);
            Assert.Contains("AND CD.entity_id = @entity_id", sql);
        }

        /// <summary>
        /// The padded mode " checker " still selects the checker's filter, so the mode is trimmed
        /// before it is compared. The checker sees only rows with ActiveYN 'N': the inactive row
        /// comes back and the active one does not.
        /// </summary>
        [Fact]
        public void CommonData_DB_Read_Sel_DataType_Modewise_CommonData_GivesTheCheckerTheUnverifiedRows()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,ActiveYN", "Country,India,Y", "Country,Chile,N");

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_Read_Sel_DataType_Modewise_CommonData", "<I_strDataType>Country</I_strDataType><ActionMode> checker </ActionMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>Chile<", body);
            Assert.DoesNotContain("India", body);
            Assert.Contains("AND ActiveYN='N'", _b.SqlOutput);
        }

        /// <summary>
        /// The answer is the string YES or NO, not a boolean. The second call keeps the value India
        /// but changes the type to Currency, and it gets NO. The duplicate check therefore matches
        /// type and value together.
        /// </summary>
        [Fact]
        public void CommonData_DB_IsDuplicateData_AnswersYesForAStoredValueOfTheType()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Country,India");

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_IsDuplicateData", "<I_strDataType>Country</I_strDataType><I_strDataValue>India</I_strDataValue>");
            var (_, other) = Soap("CommonDataService", "ICommonData", "DB_IsDuplicateData", "<I_strDataType>Currency</I_strDataType><I_strDataValue>India</I_strDataValue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_IsDuplicateDataResult>YES<", body);
            Assert.Contains("DB_IsDuplicateDataResult>NO<", other);
        }

        /// <summary>
        /// The stored value Indai is bound into an audit row flagged O, and the new value India
        /// into one flagged N. Both use sequence 5, the seeded log count of 4 plus one. The
        /// update's WHERE matches both type and id.
        /// </summary>
        [Fact]
        public void CommonData_DB_UpdateData_LogsTheOldAndNewValuesThenUpdatesTheRow()
        {
            _b.Rows("Common_Data_Log", "Cnt:int", "4");
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1,CommonData_ID:int", "Country,Indai,IN,5");
            string item = "<a:CommonDataContract><a:CommonData_ID>5</a:CommonData_ID><a:Data_Type>Country</a:Data_Type><a:Data_Value>India</a:Data_Value><a:Misc1>IN</a:Misc1></a:CommonDataContract>";

            // Cd is declared further down the class. A class's constants may be used anywhere in
            // it, whatever their order of declaration.
            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_UpdateData", "<I_UdtCommonData " + Cd + ">" + item + "</I_UdtCommonData><I_str_IPAddress>127.0.0.1</I_str_IPAddress><I_StrUser>OPS</I_StrUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdateDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@I_strData_Value=Indai", sql);
            Assert.Contains("@strSequenceId=5", sql);
            Assert.Contains("@Old_New_Flag=O", sql);
            Assert.Contains("@Old_New_Flag=N", sql);
            Assert.Contains("WHERE Data_Type = @I_strData_Type AND CommonData_ID = @I_strData_ID", sql);
            // Parameters are listed in binding order with single spaces between them, so this
            // string shows Misc1 is bound right after the value.
            Assert.Contains("@I_strData_Value=India @I_strMisc1=IN", sql);
        }

        /// <summary>
        /// CHARINDEX finds "Count" inside "Country", so a partial type name finds the login's
        /// types. Both reads bind the login and the text. The details read answers the stored
        /// values of the matching type.
        /// </summary>
        [Fact]
        public void CommonData_DB_Read_Searched_DataType_CommonData_And_Details_FindTheLoginsTypesHoldingTheText()
        {
            _b.Rows("Login_DataType_Map", "DataType", "Country");
            _b.Rows("Common_Data", "Data_Type,Data_Value,CommonData_ID:int", "Country,India,5");

            var (status, types) = Soap("CommonDataService", "ICommonData", "DB_Read_Searched_DataType_CommonData", "<I_strDataType>Count</I_strDataType><I_strLoginId>U3</I_strLoginId>");
            var (_, details) = Soap("CommonDataService", "ICommonData", "DB_Read_Searched_DataType_Details_CommonData", "<I_strDataType>Count</I_strDataType><I_strLoginId>U3</I_strLoginId>");

            Assert.True(200 == (int)status, types);
            Assert.Contains("DataType>Country<", types);
            Assert.Contains("Data_Value>India<", details);
            string sql = _b.SqlOutput;
            Assert.Contains("A WHERE CHARINDEX(@I_strDataType, DataType)>0", sql);
            Assert.Contains("where loginid=@I_strLoginId)", sql);
            Assert.Contains("@I_strLoginId=U3 @I_strDataType=Count", sql);
        }

        /// <summary>
        /// Here the type text is given % on both sides for a LIKE and bound as %Count%, next to the
        /// user's login. The seeded Country row comes back.
        /// </summary>
        [Fact]
        public void CommonData_DB_GetAllData_ReadsTheUsersTypesLikeTheText()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,CommonData_ID:int", "Country,India,5");

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_GetAllData", "<I_strDataType>Count</I_strDataType><strUser>U3</strUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>India<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("and Data_Type LIKE @I_strDataType", sql);
            Assert.Contains("@strUser=U3 @I_strDataType=%Count%", sql);
        }

        /// <summary>
        /// The one item's audit row binds sequence 5 (log count 4 plus one), the IP, the user, the
        /// item's id 5, IUDType D and flag O. The DELETE then matches on type and id. The parameter
        /// string is asserted in one piece, so its order is part of the test.
        /// </summary>
        [Fact]
        public void CommonData_DB_DeleteData_LogsTheOldRowThenDeletesIt()
        {
            _b.Rows("Common_Data_Log", "Cnt:int", "4");
            _b.Rows("Common_Data", "Data_Type,Data_Value,CommonData_ID:int", "Country,India,5");
            string item = "<a:CommonDataContract><a:CommonData_ID>5</a:CommonData_ID><a:Data_Type>Country</a:Data_Type><a:Data_Value>India</a:Data_Value></a:CommonDataContract>";

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_DeleteData", "<I_UdtCommonData " + Cd + ">" + item + "</I_UdtCommonData><str_Ip_address>127.0.0.1</str_Ip_address><strUser>OPS</strUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_DeleteDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@strSequenceId=5 @str_Ip_address=127.0.0.1 @strUser=OPS @I_CommonData_ID=5 @IUDType=D @Old_New_Flag=O", sql);
            Assert.Contains("..Common_Data WHERE Data_Type = @strData_Type AND CommonData_ID = @CommonData_ID", sql);
        }

        /// <summary>
        /// Item 6 has no stored row to audit. The result must be false both when it comes last and
        /// when it comes first, so neither an earlier nor a later success hides the failure.
        /// </summary>
        [Fact]
        public void CommonData_DB_DeleteData_AnswersFalseWhenTheAuditOfAnyRowFails()
        {
            _b.Rows("Common_Data_Log", "Cnt:int", "4");
            _b.Rows("Common_Data", "Data_Type,Data_Value,CommonData_ID:int", "Country,India,5");
            string stored = "<a:CommonDataContract><a:CommonData_ID>5</a:CommonData_ID><a:Data_Type>Country</a:Data_Type><a:Data_Value>India</a:Data_Value></a:CommonDataContract>";
            string missing = "<a:CommonDataContract><a:CommonData_ID>6</a:CommonData_ID><a:Data_Type>Country</a:Data_Type><a:Data_Value>Peru</a:Data_Value></a:CommonDataContract>";

            var (status, missingLast) = Soap("CommonDataService", "ICommonData", "DB_DeleteData", "<I_UdtCommonData " + Cd + ">" + stored + missing + "</I_UdtCommonData><str_Ip_address>127.0.0.1</str_Ip_address><strUser>OPS</strUser>");
            var (_, missingFirst) = Soap("CommonDataService", "ICommonData", "DB_DeleteData", "<I_UdtCommonData " + Cd + ">" + missing + stored + "</I_UdtCommonData><str_Ip_address>127.0.0.1</str_Ip_address><strUser>OPS</strUser>");

            Assert.True(200 == (int)status, missingLast);
            Assert.Contains("DB_DeleteDataResult>false<", missingLast);
            Assert.Contains("DB_DeleteDataResult>false<", missingFirst);
        }

        [Fact]
        public void CommonData_DB_InsertData_MapsANewTypeToTheLoginThenInsertsAndLogsTheValue()
        {
            _b.Rows("Common_Data", "CommonData_ID:int,Data_Type,Data_Value", "5,Country,India");

            var (status, body) = Soap("CommonDataService", "ICommonData", "DB_InsertData", "<I_strData_Type>Country</I_strData_Type><I_strData_Value>India</I_strData_Value>"
                + "<I_LongName>IN</I_LongName><I_Misc2/><I_Misc3/><I_Misc4/><I_strloginid>OPS</I_strloginid><strIPAdress>127.0.0.1</strIPAdress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Login_DataType_Map (DataType, LoginId)", sql);
            Assert.Contains("@I_strData_Type=Country @str_user=OPS", sql);
            Assert.Contains("VALUES (@I_strDataType,@I_strData_Value,@I_LongName,@I_Misc2,@I_Misc3", sql);
            Assert.Contains("@strSequenceId=1 @str_Ip_address=127.0.0.1 @strUser=OPS @I_CommonData_ID=5 @IUDType=I @Old_New_Flag=N", sql);
        }

        /// <summary>
        /// The definition read takes no arguments, and the seeded rule's id and control level come
        /// back as elements.
        /// </summary>
        [Fact]
        public void Compliance_Get_Compliance_Rule_Definition_AnswersTheActiveRules()
        {
            _b.Rows("Rule_Definition", "Rule_ID,Rule_Desc,Limit_Ccy,Limit_Amount,Control_Level,Active_YN", "4,Large FX,USD,1000000,Block Trade,Y");

            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "Get_Compliance_Rule_Definition", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rule_ID>4<", body);
            Assert.Contains("Control_Level>Block Trade<", body);
        }

        /// <summary>
        /// The acronyms come from common_data, filtered by the literal type 'Channel Acronym'
        /// written into the SQL. The read takes no arguments.
        /// </summary>
        [Fact]
        public void ChannelProductMap_DB_GetChannelAcrynm_AnswersTheChannelAcronyms()
        {
            _b.Rows("common_data", "Data_Value", "WEB");

            var (status, body) = Soap("ChannelProductMap", "IChannelProductMap", "DB_GetChannelAcrynm", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>WEB<", body);
            Assert.Contains("data_type= 'Channel Acronym'", _b.SqlOutput);
        }

        /// <summary>
        /// Namespace of the channel-product relation contract, which ChannelProduct uses for the
        /// record's members.
        /// </summary>
        private const string Cpr = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.ChannelProductRelation\"";

        // A ChannelProductColumns record, in its members' order.
        private static string ChannelProduct(string active, int code)
        {
            // Only the active flag and the code vary between tests. Every other member is fixed,
            // so the assertions can name the bound values WEB, FX, Spot, FXS, B, Firm, FX spot and
            // P01.
            return "<ChannelProduct " + Cpr + "><a:Channel_Acrynm>WEB</a:Channel_Acrynm><a:Product>FX</a:Product><a:Sub_Product>Spot</a:Sub_Product><a:Product_Acrynm>FXS</a:Product_Acrynm>"
                + "<a:Side>B</a:Side><a:Rate_type>Firm</a:Rate_type><a:Active_y_n>" + active + "</a:Active_y_n><a:Code>" + code + "</a:Code><a:Description>FX spot</a:Description><a:Purpose_Code>P01</a:Purpose_Code></ChannelProduct>";
        }

        /// <summary>
        /// Sends an operation of the channel-product map contract through Soap.
        /// </summary>
        private (System.Net.HttpStatusCode, string) ChannelMap(string operation, string body)
        {
            return Soap("ChannelProductMap", "IChannelProductMap", operation, body);
        }

        [Fact]
        public void ChannelProductMap_DB_Getproduct_And_DB_Getsubproduct_ListTheProductsAndTheSubProductsOfOne()
        {
            _b.Rows("common_data", "Data_Type,Data_Value,Misc2", "Product,FX,", "Sub_Product,Spot,FX", "Sub_Product,Deposit,MM");

            var (status, products) = ChannelMap("DB_Getproduct", "");
            var (_, subs) = ChannelMap("DB_Getsubproduct", "<Product>FX</Product>");

            Assert.True(200 == (int)status, products);
            Assert.Contains("Data_Value>FX<", products);
            Assert.DoesNotContain("Spot", products);
            Assert.Contains("Data_Value>Spot<", subs);
            Assert.DoesNotContain("Deposit", subs);
            Assert.Contains("AND misc2 = @Product", _b.SqlOutput);
        }

        /// <summary>
        /// Only the Product_Acronym row may come back: FXS is present and the Product row's FX is
        /// not. The product and sub-product are bound in that order, as the parameter list shows.
        /// </summary>
        [Fact]
        public void ChannelProductMap_DB_Getproductacrynm_BindsTheProductAndSubProduct()
        {
            _b.Rows("common_data", "Data_Type,Data_Value", "Product_Acronym,FXS", "Product,FX");

            var (status, body) = ChannelMap("DB_Getproductacrynm", "<Product>FX</Product><Subproduct>Spot</Subproduct>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>FXS<", body);
            Assert.DoesNotContain("Data_Value>FX<", body);
            Assert.Contains("@Product=FX @Subproduct=Spot", _b.SqlOutput);
        }

        /// <summary>
        /// With side S the trade code comes back, and the SQL also accepts codes marked BS for both
        /// sides. With an empty side, P02 (whose Allow_FWC_YN is N) is still left out while P01
        /// stays, so that call filters on something other than the side.
        /// </summary>
        [Fact]
        public void ChannelProductMap_DB_Getpurposecode_FiltersBySideOnlyWhenOneIsGiven()
        {
            _b.Rows("Purpose_Code", "Data_Value,Allow_FWC_YN", "P01 - Trade,Y", "P02 - Gift,N");

            var (status, body) = ChannelMap("DB_Getpurposecode", "<Side>S</Side>");
            var (anyStatus, any) = ChannelMap("DB_Getpurposecode", "<Side></Side>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>P01 - Trade<", body);
            Assert.True(200 == (int)anyStatus, any);
            Assert.Contains("Data_Value>P01 - Trade<", any);
            Assert.DoesNotContain("P02", any);
            Assert.Contains("AND (Buy_sell_Purpose = @Side OR Buy_sell_Purpose='BS')", _b.SqlOutput);
            Assert.Contains("@Side=S", _b.SqlOutput);
        }

        [Fact]
        public void ChannelProductMap_DB_insertrecord_InsertsTheRecordsValues()
        {
            var (status, body) = ChannelMap("DB_insertrecord", ChannelProduct("Y", 0));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_insertrecordResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Values(@strchannelacronm ,@strproduct ,@subproduct ,@product_acrnm", sql);
            Assert.Contains("@strchannelacronm=WEB @strproduct=FX @subproduct=Spot @product_acrnm=FXS @strside=B @strrate=Firm @stractive=Y @strdescription=FX spot @strpurposecode=P01", sql);
        }

        /// <summary>
        /// The update finds the record by its code, 9 here. It also rewrites the login map rows
        /// linked to that code through CPRCode, binding the changed channel, product and acronym
        /// together with the code.
        /// </summary>
        [Fact]
        public void ChannelProductMap_DB_updaterecord_UpdatesTheRecordAndItsLoginMapRowsByCode()
        {
            var (status, body) = ChannelMap("DB_updaterecord", ChannelProduct("Y", 9));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_updaterecordResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(",Purpose_Code= @strpurposecode   where Code= @strcode", sql);
            Assert.Contains("Login_ChannelProduct_Map", sql);
            Assert.Contains("where CPRCode = @strcode", sql);
            Assert.Contains("@strchannelacronm=WEB @strproduct=FX @product_acrnm=FXS @strcode=9", sql);
        }

        /// <summary>
        /// DB_fillgrid answers both records, ordered by Code descending. DB_fillgrid_edit with code
        /// 10 answers that record alone, so the WEB record is absent from its answer.
        /// </summary>
        [Fact]
        public void ChannelProductMap_DB_fillgrid_And_DB_fillgrid_edit_ReadAllRecordsOrTheOneOfACode()
        {
            _b.Rows("Channel_Product_Rel", "Code:int,Channel_Acrynm,Product", "9,WEB,FX", "10,MOB,MM");

            var (status, all) = ChannelMap("DB_fillgrid", "");
            var (_, one) = ChannelMap("DB_fillgrid_edit", "<strcode>10</strcode>");

            Assert.True(200 == (int)status, all);
            Assert.Contains("Channel_Acrynm>WEB<", all);
            Assert.Contains("Channel_Acrynm>MOB<", all);
            Assert.Contains("Code>10<", one);
            Assert.DoesNotContain("WEB", one);
            Assert.Contains("order by Code desc", _b.SqlOutput);
        }

        /// <summary>
        /// Both deletes are checked: the login map rows by CPRCode, and the record by Code.
        /// Assert.Matches uses regular expressions, so the database name before ".." may be any
        /// word characters, and ".*" spans the text between the table and its WHERE.
        /// </summary>
        [Fact]
        public void ChannelProductMap_DB_delete_DeletesTheLoginMapRowsOfTheCodeThenTheRecord()
        {
            _b.Rows("Login_ChannelProduct_Map", "CPRCode", "9");

            var (status, body) = ChannelMap("DB_delete", "<Code>9</Code>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_deleteResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Login_ChannelProduct_Map", sql);
            Assert.Matches(@"DELETE FROM \w*\.\.Login_ChannelProduct_Map .*WHERE CPRCode=@strcode", sql);
            Assert.Matches(@"DELETE FROM \w*\.\.Channel_Product_Rel .*Where Code= @strcode", sql);
        }

        /// <summary>
        /// DB_duplicheck with Check 1 compares the active flag too. With Active N, only record 10,
        /// which is stored inactive, matches, and record 9 does not. DB_updateactive with Check 0
        /// sets Active 'N' on the record of code 9, the active one.
        /// </summary>
        [Fact]
        public void ChannelProductMap_DB_duplicheck_And_DB_updateactive_MatchTheFlagOnlyForCheckOne()
        {
            _b.Rows("Channel_Product_Rel", "Code:int,Channel_Acrynm,Product,Sub_Product,Product_Acrynm,Side,Rate_type,Active_y_n,Description,Purpose_Code",
                "9,WEB,FX,Spot,FXS,B,Firm,Y,FX spot,P01", "10,WEB,FX,Spot,FXS,B,Firm,N,FX spot,P01");

            var (status, dup) = ChannelMap("DB_duplicheck", ChannelProduct("N", 0) + "<Check>1</Check>");
            var (_, updated) = ChannelMap("DB_updateactive", ChannelProduct("N", 0) + "<Check>0</Check>");

            Assert.True(200 == (int)status, dup);
            Assert.Contains("Code>10<", dup);
            Assert.DoesNotContain("Code>9<", dup);
            Assert.Contains("DB_updateactiveResult>true<", updated);
            string sql = _b.SqlOutput;
            Assert.Contains("and Active_y_n= @stractive", sql);
            Assert.Contains("set Active_y_n='N' where Code= @strcode", sql);
            Assert.Contains("@strcode=9", sql);
        }

        /// <summary>
        /// The products come from CHANNEL_PRODUCT_REL, seeded under that capitalised name. The read
        /// takes no arguments.
        /// </summary>
        [Fact]
        public void LoginChannelProductMap_DB_Get_All_Product_AnswersTheProducts()
        {
            _b.Rows("CHANNEL_PRODUCT_REL", "Product", "FXO");

            var (status, body) = Soap("LoginChannelProductMap", "ILoginChannelProductMap", "DB_Get_All_Product", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Product>FXO<", body);
        }

        /// <summary>
        /// The customer profile service lists countries with their codes. This read takes no
        /// arguments.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Get_Country_Names_AnswersTheActiveCountries()
        {
            _b.Rows("Country_Master", "Country_Name,Country_Code", "India,IN");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Get_Country_Names", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Country_Code>IN<", body);
            Assert.Contains("Country_Name>India<", body);
        }

        /// <summary>
        /// The read takes no arguments and answers each definition row with its id and default
        /// screen label.
        /// </summary>
        [Fact]
        public void MetaDataSetup_Get_Account_MasterDetails_AnswersTheDefinitions()
        {
            // One for the family of master-definition reads that answer every row (Get_Customer_MasterDetails_ForMetaData).
            _b.Rows("Account_Holder_Definition_Master", "CAM_Id,CAM_DB_Field_Name,CAM_Default_Screen_Label", "8,JAH_Name3,Third Holder");

            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "Get_Account_MasterDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CAM_Id>8<", body);
            Assert.Contains("CAM_Default_Screen_Label>Third Holder<", body);
        }

        [Fact]
        public void RMBranchMap_DB_GetDealerName_ByBookName_AnswersTheBooksRMs()
        {
            _b.Rows("RM_Branch_Map", "RM_ID", "12");

            var (status, body) = Soap("FXPelrorioDealerDepartment", "IRMBranchMap", "DB_GetDealerName_ByBookName", "<BookId>B7</BookId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_ID>12<", body);
            Assert.Contains("@BookId=B7", _b.SqlOutput);
        }

        /// <summary>
        /// The next key is one above the highest stored number: the seeded nextVal of 41 is
        /// answered as 42. The SQL reads the number from the second character of RM_Group_Key
        /// onward, so it skips the key's first character.
        /// </summary>
        [Fact]
        public void RM_RMGroupMap_DB_Get_Next_Key_AnswersOneAboveTheHighestKey()
        {
            _b.Rows("RM_Group_Details", "nextVal", "41");

            var (status, body) = Soap("RM_RMGroupMapService", "IRM_RMGroupMap", "DB_Get_Next_Key", "<I_strFieldName>RM_Group_Key</I_strFieldName><I_blnWithTabLock>true</I_blnWithTabLock>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Get_Next_KeyResult>42<", body);
            Assert.Contains("SUBSTRING(RM_Group_Key,2", _b.SqlOutput);
        }

        [Fact]
        public void LoginDefaultSettings_DB_Get_LoginIds_AnswersTheEntitysLogins()
        {
            _b.Rows("Login", "L_Id", "TRADER1");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Get_LoginIds", "<I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("L_Id>TRADER1<", body);
            Assert.Contains("@I_EntityId=3", _b.SqlOutput);
        }

        [Fact]
        public void UserDatatypeMapping_DB_GetUsers_AnswersTheApplicationUsers()
        {
            _b.Rows("Login", "Users", "OPS1");

            var (status, body) = Soap("UserDatatypeMappingService", "IUserDataTypeMapping", "DB_GetUsers", "<entityname>2</entityname>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Users>OPS1<", body);
            Assert.Contains("@strentityname=2", _b.SqlOutput);
        }

        [Fact]
        public void RMBranchMigration_GetNoOfTradesOfRM_CountsTheRMsTrades()
        {
            _b.Rows("DealsMisc", "OptionId,Business_Unit", "1,RM9", "2,RM9", "3,RM8");

            var (status, body) = Soap("RMBranchMigration", "IRMBranchMigration", "GetNoOfTradesOfRM", "<RMName>RM9</RMName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetNoOfTradesOfRMResult>2<", body);
            Assert.Contains("@Business_Unit=RM9", _b.SqlOutput);
        }

        /// <summary>
        /// The group code text gets % on both sides and is bound as %Gold%, so "Gold" finds a group
        /// whose name only begins with it.
        /// </summary>
        [Fact]
        public void CustomerGroupIndustryMap_Get_CustGroupDetails_SearchesTheGroups()
        {
            _b.Rows("Customer_Segment", "Group_Id,Group_Name", "31,Golden Eagle");

            var (status, body) = Soap("CustomerGroup_Industry_Map", "ICustomerGroup_Industry_Map", "Get_CustGroupDetails", "<CustGrp_Code>Gold</CustGrp_Code>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Name>Golden Eagle<", body);
            Assert.Contains("@CustGrp_Code=%Gold%", _b.SqlOutput);
        }

        [Fact]
        public void CustomerGroupSetUp_CustomerGroupName_AnswersTheEntitysGroups()
        {
            _b.Rows("Customer_Segment", "Group_Name,Misc4", "Platinum,P");

            var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "CustomerGroupName", "<I_EntityId>6</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Name>Platinum<", body);
            Assert.Contains("@I_EntityId=6", _b.SqlOutput);
        }

        /// <summary>
        /// The audit-field selector sent with the customer-group calls. It marks only Created_At,
        /// which the reads and writes below use to choose the extra columns they carry.
        /// </summary>
        private const string Csf = "<I_Customer_Segment_Fields xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PelroRio_Customer_Group\"><a:Created_At>true</a:Created_At></I_Customer_Segment_Fields>";

        /// <summary>
        /// The marked Created_At adds ", Created_At [Created_At]" to the select list. The entity
        /// and the name search are both bound, with the name wrapped as %Gold%.
        /// </summary>
        [Fact]
        public void CustomerGroupSetUp_Get_CustomerGroup_Data_SearchesTheEntitysGroupsByName()
        {
            _b.Rows("Customer_Segment", "Group_Id:bigint,Group_Name,Group_Code", "31,Golden Eagle,GE");

            var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Get_CustomerGroup_Data", Csf + "<sGroup>Gold</sGroup><I_EntityId>6</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Name>Golden Eagle<", body);
            Assert.Contains("Group_Id>31<", body);
            Assert.Contains(", Created_At [Created_At]", _b.SqlOutput);
            Assert.Contains("WHERE CS_Entity_Id= @I_EntityId  AND Group_Name LIKE @sGroup", _b.SqlOutput);
            Assert.Contains("@sGroup=%Gold%", _b.SqlOutput);
        }

        /// <summary>
        /// The mode " checker" is trimmed before it is compared. It makes the read keep only groups
        /// not yet verified, through Verified_at IS NULL, for the bound entity.
        /// </summary>
        [Fact]
        public void CustomerGroupSetUp_Get_All_CustomerGroup_Data_ForTheCheckerListsTheUnverifiedGroups()
        {
            _b.Rows("Customer_Segment", "Group_Id:bigint,Group_Name,Group_Code", "31,Golden Eagle,GE");

            var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Get_All_CustomerGroup_Data", Csf + "<strMode> checker</strMode><I_EntityId>6</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Code>GE<", body);
            Assert.Contains("AND Verified_at IS NULL", _b.SqlOutput);
            Assert.Contains("@I_EntityId=6", _b.SqlOutput);
        }

        /// <summary>
        /// With maker-checker Y, the name check looks in Customer_Segment_Maker within the bound
        /// entity, where the seeded name is. With N, the code check reads Customer_Segment instead,
        /// so a code seeded only in the maker table is not found and the answer is false.
        /// </summary>
        [Fact]
        public void CustomerGroupSetUp_Is_Duplicate_GroupName_And_GroupCode_Exist_LookInTheMakersTableUnderMakerChecker()
        {
            _b.Rows("Customer_Segment_Maker", "Group_Name,Group_Code", "Gold,GE");

            var (status, name) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Is_Duplicate_GroupName_Exist", "<GroupName>Gold</GroupName><EnableCustomerGroupMakerChecker>Y</EnableCustomerGroupMakerChecker><EntityID>6</EntityID>");
            var (_, code) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Is_Duplicate_GroupCode_Exist", "<GroupCode>GE</GroupCode><EnableCustomerGroupMakerChecker>N</EnableCustomerGroupMakerChecker>");

            Assert.True(200 == (int)status, name);
            Assert.Contains("Is_Duplicate_GroupName_ExistResult>true<", name);
            Assert.Contains("Is_Duplicate_GroupCode_ExistResult>false<", code);
            Assert.Contains("..Customer_Segment_Maker WHERE Group_Name = @GroupName  AND CS_Entity_Id = @EntityID", _b.SqlOutput);
            Assert.Contains("..Customer_Segment WITH(NOLOCK) WHERE Group_Code = @GroupCode", _b.SqlOutput);
        }

        [Fact]
        public void CustomerGroupSetUp_Is_CustomerGroup_Mapping_Exists_And_GetCustomerGroupMappingCount_CountTheGroupsCustomers()
        {
            _b.Rows("CustomerGroup", "CustomerId", "501", "502");

            var (status, exists) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Is_CustomerGroup_Mapping_Exists", "<CustomerGroupName>Gold</CustomerGroupName><I_blnAccessType>true</I_blnAccessType>");
            var (_, count) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "GetCustomerGroupMappingCount", "<CustomerGroupName>Gold</CustomerGroupName><I_blnAccessType>false</I_blnAccessType>");

            Assert.True(200 == (int)status, exists);
            Assert.Contains("Is_CustomerGroup_Mapping_ExistsResult>true<", exists);
            Assert.Contains("GetCustomerGroupMappingCountResult>2<", count);
            Assert.Contains("WHERE Customer_Group_Name=@GroupName  AND Access_Type='Y'", _b.SqlOutput);
            Assert.Contains("@GroupName=Gold", _b.SqlOutput);
        }

        [Fact]
        public void CustomerGroupSetUp_VerifyRequest_StampsTheVerifier()
        {
            var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "VerifyRequest", "<Group_Id>31</Group_Id><strUser>CHK</strUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyRequestResult>true<", body);
            Assert.Contains("Verified_By=@Verified_By", _b.SqlOutput);
            Assert.Contains("@Verified_By=CHK", _b.SqlOutput);
            Assert.Contains("@Group_Id=31", _b.SqlOutput);
        }

        /// <summary>
        /// Namespace of the customer-group contract, used for the segment record in the insert,
        /// update and delete calls.
        /// </summary>
        private const string Cs = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PelroRio_Customer_Group\"";

        /// <summary>
        /// With optInsert, the id is the seeded MaxId of 30 plus one, written as the quoted literal
        /// '31'. The log insert and the main insert both appear, and the log insert must come first
        /// in SqlOutput.
        /// </summary>
        [Fact]
        public void CustomerGroupSetUp_Insert_Update_Delete_Customer_Segment_InsertsTheGroupUnderTheNextIdAfterItsAudit()
        {
            _b.Rows("Customer_Segment", "MaxId:int", "30");

            var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Insert_Update_Delete_Customer_Segment", Csf + "<I_Option>optInsert</I_Option><I_UdtCustSeg " + Cs + ">"
                + "<a:Group_Name>Gold</a:Group_Name><a:Group_Code>GE</a:Group_Code><a:Valid_From>2026-01-01T00:00:00</a:Valid_From><a:Valid_Till>2027-01-01T00:00:00</a:Valid_Till><a:Location>SG</a:Location>"
                + "<a:Created_At>2026-01-02T00:00:00</a:Created_At><a:Created_By>MKR</a:Created_By></I_UdtCustSeg><strMode>MAKER</strMode><I_EntityId>6</I_EntityId><bRemMap>false</bRemMap>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_Delete_Customer_SegmentResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO Customer_Segment_Log(Group_Name,Group_Code,Group_Id", sql);
            Assert.Contains("..Customer_Segment(Group_Name,Group_Code,Group_Id,Valid_From", sql);
            Assert.Contains("VALUES(@Group_Name,@Group_Code,'31',@Valid_From", sql);
            Assert.Contains("@Group_Name=Gold @Group_Code=GE", sql);
            Assert.Contains("@Location=SG", sql);
            // IndexOf returns -1 for a missing text, which would pass this comparison. The
            // Contains checks just above make sure both statements are present first.
            Assert.True(sql.IndexOf("INSERT INTO Customer_Segment_Log") < sql.IndexOf("..Customer_Segment(Group_Name"), sql);
        }

        /// <summary>
        /// The setting turns on the collateral flag for entity 6. The finally block clears the
        /// settings even when an assertion throws. A delete's new image carries 'D' and 'N', the
        /// deleting user, getdate() and the sequence, followed by the flag parameter and a NULL.
        /// </summary>
        [Fact]
        public void CustomerGroupSetUp_Insert_Update_Delete_Customer_Segment_ADeleteUnderTheCollateralFlagLogsOnlyTheSelectedAuditFields()
        {
            _b.Settings("CaptureCollateralCalculationFlagInCustGroupSetUp,Y,6,N");
            try
            {
                var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Insert_Update_Delete_Customer_Segment", Csf + "<I_Option>optDelete</I_Option><I_UdtCustSeg " + Cs + ">"
                    + "<a:Group_Id>31</a:Group_Id><a:Group_Name>Gold</a:Group_Name><a:Group_Code>GE</a:Group_Code><a:Valid_From>2026-01-01T00:00:00</a:Valid_From><a:Valid_Till>2027-01-01T00:00:00</a:Valid_Till>"
                    + "<a:Deleted_By>MKR</a:Deleted_By></I_UdtCustSeg><strMode>MAKER</strMode><I_EntityId>6</I_EntityId><bRemMap>false</bRemMap>");

                Assert.True(200 == (int)status, body);
                Assert.Contains("Insert_Update_Delete_Customer_SegmentResult>true<", body);
                // The new image's values follow the columns selected (Created_At alone, empty).
                Assert.Contains("'D','N',@Deleted_By,getdate(),@intSequenceId,@ip_address,'','','','','' ,@Collateral_CalculationYN  ,NULL )", _b.SqlOutput);
            }
            finally
            {
                _b.Settings();
            }
        }

        /// <summary>
        /// The SYVORIX update finds the group by its code, not its id, and sets the name and the
        /// validity dates. The new name and the code are bound side by side.
        /// </summary>
        [Fact]
        public void CustomerGroupSetUp_Insert_Update_Delete_Customer_Segment_SYVORIX_UpdatesTheGroupByItsCode()
        {
            var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Insert_Update_Delete_Customer_Segment_SYVORIX", Csf + "<I_Option>optUpdate</I_Option><I_UdtCustSeg " + Cs + ">"
                + "<a:Group_Id>31</a:Group_Id><a:Group_Name>Golden</a:Group_Name><a:Group_Code>GE</a:Group_Code><a:Valid_From>2026-01-01T00:00:00</a:Valid_From><a:Valid_Till>2027-01-01T00:00:00</a:Valid_Till>"
                + "<a:Edited_By>MKR</a:Edited_By></I_UdtCustSeg><strMode>MAKER</strMode><I_EntityId>6</I_EntityId><bRemMap>false</bRemMap>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_Delete_Customer_Segment_SYVORIXResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Customer_Segment SET Group_Name=@Group_Name,Valid_From=@Valid_From", sql);
            Assert.Contains(" WHERE Group_Code=@Group_Code", sql);
            Assert.Contains("@Group_Name=Golden @Group_Code=GE", sql);
        }

        [Fact]
        public void CustomerGroupSetUp_Get_CustomerGroup_BookList_AnswersTheTablesColumns()
        {
            _b.Rows("sysobjects", "name,xtype", "Customer_Segment,U");
            _b.Rows("SysColumns", "COLUMN_NAME", "Group_Name", "Group_Code");

            var (status, body) = Soap("PelroRio_CustomerGroup_SetUp", "IPelroRio_CustomerGroup_SetUp", "Get_CustomerGroup_BookList", "<TableName>Customer_Segment</TableName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Group_Name<", body);
            Assert.Contains(">Group_Code<", body);
            Assert.Contains("@TableName=Customer_Segment", _b.SqlOutput);
        }

        /// <summary>
        /// The entity is passed, and the test expects the seeded dealer to come back with its name
        /// and its id of 15.
        /// </summary>
        [Fact]
        public void LoginRMMap_DB_Get_RM_AnswersTheUnassignedDealers()
        {
            _b.Rows("dealerDetails", "DealerId,DealerName", "15,Bo Tan");

            var (status, body) = Soap("LoginRMMap", "ILoginRMMap", "DB_Get_RM", "<I_EntityId>2</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DealerName>Bo Tan<", body);
            Assert.Contains("DealerId>15<", body);
        }

        [Fact]
        public void PelroRioMapping_Read_0_Login_RM_Mapping_AnswersTheMappedLogins()
        {
            _b.Rows("Login_RM_Map", "LoginID", "U5");

            var (status, body) = Soap("PelroRio_Mapping", "IPelroRio_Mapping", "Read_0_Login_RM_Mapping", "<I_strSelectedUser>U5</I_strSelectedUser><I_EntityId>2</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("LoginID>U5<", body);
            Assert.Contains("@I_strSelectedUser=U5", _b.SqlOutput);
        }

        /// <summary>
        /// Both settings name entity 7, the entity of the request. With group-based mapping on, the
        /// SQL adds a UNION branch for the login's group mappings. That branch selects only the
        /// login, the group key, the group name and the parent key.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Read_2_Login_RM_Mapping_LeavesTheTypeColumnOutOfTheGroupBasedBranchWithoutAutoMapping()
        {
            _b.Settings("EnableGroupBasedMapping,Y,7,", "ShowDeactivatedRMsInMappingList,Y,7,");
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key,RM_Group_Name,RM_Parent_Group_Key", "LM7,12,Team B,G1");

            var (status, body) = Mapping("Read_2_Login_RM_Mapping", "<I_strSelectedUser>LM7</I_strSelectedUser><I_EntityId>7</I_EntityId>");
            // The settings are cleared right after the call, so they do not reach later tests.
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team B<", body);
            Assert.Contains(" UNION  SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name, LRM.RM_Parent_Group_Key FROM ", _b.SqlOutput);
        }

        /// <summary>
        /// The display-order key "RM GROUP" orders by group name and then by RM name. The entity
        /// goes into the SQL as the literal 3.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Get_RMGroups_2_OrdersByTheGivenDisplayOrderKey()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_key,Rel_Manager_Name", "G1,Team A,,Ann");

            var (status, body) = Soap("PelroRio_Mapping", "IPelroRio_Mapping", "Get_RMGroups_2", "<I_EntityId>3</I_EntityId><I_blnGetTargetDetails>false</I_blnGetTargetDetails><I_sRMName></I_sRMName><RMGroupSetupDisplayOrderKey>RM GROUP</RMGroupSetupDisplayOrderKey>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            Assert.Contains("WHERE RM_Entity_Id=3 Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name", _b.SqlOutput);
        }

        /// <summary>
        /// Sends an operation of the RM mapping contract through Soap.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Mapping(string operation, string body)
        {
            return Soap("PelroRio_Mapping", "IPelroRio_Mapping", operation, body);
        }

        /// <summary>
        /// The answer is the number 1 rather than a boolean. The group key, frequency and value are
        /// bound in that order.
        /// </summary>
        [Fact]
        public void PelroRioMapping_DB_SetRMGroupTarget_SetsTheGroupsTarget()
        {
            var (status, body) = Mapping("DB_SetRMGroupTarget", "<RMGroupKey>G1</RMGroupKey><TargetFrequency>M</TargetFrequency><TargetValue>5000</TargetValue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_SetRMGroupTargetResult>1<", body);
            Assert.Contains("SET RGM_Target_Profit_Frequency =  @TargetFrequency", _b.SqlOutput);
            Assert.Contains("@RMGroupKey=G1 @TargetFrequency=M @TargetValue=5000", _b.SqlOutput);
        }

        [Fact]
        public void PelroRioMapping_IsColumnExists_IsTrueWhenBothTargetColumnsExist()
        {
            _b.Rows("SysColumns", "COLUMN_NAME", "DD_Target_Profit_Frequency");

            var (status, body) = Mapping("IsColumnExists", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IsColumnExistsResult>true<", body);
            Assert.Contains("@ColumnName=DD_Target_Profit_Value", _b.SqlOutput);
        }

        [Fact]
        public void PelroRioMapping_Get_RM_Mapped_Groups_AnswersTheEntitysGroupsWithTheDealersMapping()
        {
            _b.Rows("RM_Group_Master", "RM_Key,RM_Group_Key,Rel_Manager_Name,RM_Group_Name,RM_Entity_Id", "K1,G1,Bo Tan,Team A,4");

            var (status, body) = Mapping("Get_RM_Mapped_Groups", "<I_DealerName>Bo Tan</I_DealerName><EnableMainRMGroupHistory>N</EnableMainRMGroupHistory><I_Entity>4</I_Entity>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            Assert.Contains("RM_Key>K1<", body);
            Assert.Contains("WHERE RM_Entity_Id=@I_Entity", _b.SqlOutput);
            Assert.Contains("@I_DealerName=Bo Tan", _b.SqlOutput);
        }

        [Fact]
        public void PelroRioMapping_Get_Children_Keys_AnswersTheChildGroups()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key", "G2");

            var (status, body) = Mapping("Get_Children_Keys", "<I_strParentKey>G1</I_strParentKey>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Key>G2<", body);
            Assert.Contains("@I_strParentKey=G1", _b.SqlOutput);
        }

        /// <summary>
        /// A login map row counts when its key equals the bound key or its parent key equals the
        /// group name, for an RM whose trimmed name matches. One seeded row makes the answer true.
        /// </summary>
        [Fact]
        public void PelroRioMapping_DB_IsRM_Group_Mapped_IsTrueWhenALoginIsMappedToTheGroup()
        {
            _b.Rows("Login_RM_Map", "LoginId", "U1");

            var (status, body) = Mapping("DB_IsRM_Group_Mapped", "<I_strRMGroupName>Team A</I_strRMGroupName><I_strGroupKey>G1</I_strGroupKey><I_strRMName>Bo Tan</I_strRMName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_IsRM_Group_MappedResult>true<", body);
            Assert.Contains("(RM_Group_Key= @I_strGroupKey OR RM_Parent_Group_Key=@I_strRMGroupName) AND LTRIM(RTRIM(Rel_Manager_Name)) =@I_strRMName", _b.SqlOutput);
        }

        /// <summary>
        /// With blnResetOtherGroups true, the RM's groups are set to 'N' before the chosen group is
        /// set to 'Y'.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Set_Main_RM_Group_ResetsTheOtherGroupsFirst()
        {
            var (status, body) = Mapping("Set_Main_RM_Group", "<I_strRMGroupKey>G1</I_strRMGroupKey><I_strRMName>Bo Tan</I_strRMName><blnResetOtherGroups>true</blnResetOtherGroups>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Set_Main_RM_GroupResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET RMMainGroup_YN = 'N' WHERE LTRIM(RTRIM(Rel_Manager_Name))=@RM_Name", sql);
            Assert.Contains("SET RMMainGroup_YN = 'Y' WHERE RM_Group_Key=@RM_Group_Key", sql);
            // If the 'N' statement came after the 'Y', the RM would be left without a main group.
            // The IndexOf comparison checks that order.
            Assert.True(sql.IndexOf("RMMainGroup_YN = 'N'") < sql.IndexOf("RMMainGroup_YN = 'Y'"), sql);
        }

        /// <summary>
        /// The entity goes into the SQL as the quoted literal '4'. The primary groups come back
        /// with the RM name and the numeric key 12.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Get_Primary_RMGroups_AnswersTheEntitysPrimaryGroups()
        {
            _b.Rows("RM_Group_Details", "RM_Group_Key:bigint,Rel_Manager_Name,Primary_Group_YN,RM_Group_Name", "12,Bo Tan,Y,Team A");

            var (status, body) = Mapping("Get_Primary_RMGroups", "<I_EntityId>4</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Bo Tan<", body);
            Assert.Contains("RM_Group_Key>12<", body);
            Assert.Contains("RM_Entity_Id ='4'", _b.SqlOutput);
        }

        /// <summary>
        /// Both operations write the group key and the RM name into the SQL as quoted literals, and
        /// the name is compared after trimming. One seeded row makes the check true and gives back
        /// its RM_Key.
        /// </summary>
        [Fact]
        public void PelroRioMapping_isRMExistChecked_And_GetRM_Key_FindTheRMInTheGroup()
        {
            _b.Rows("RM_Group_Details", "RM_Key", "K1");

            var (status, exists) = Mapping("isRMExistChecked", "<I_strGroupKey>G1</I_strGroupKey><I_strRMName>Bo Tan</I_strRMName>");
            var (_, key) = Mapping("GetRM_Key", "<I_strGroupKey>G1</I_strGroupKey><I_strRMName>Bo Tan</I_strRMName>");

            Assert.True(200 == (int)status, exists);
            Assert.Contains("isRMExistCheckedResult>true<", exists);
            Assert.Contains("RM_Key>K1<", key);
            Assert.Contains("WHERE RM_Group_Key='G1'", _b.SqlOutput);
            Assert.Contains("AND LTRIM(RTRIM(Rel_Manager_Name))='Bo Tan'", _b.SqlOutput);
        }

        /// <summary>
        /// The group search and the RM search each bind the entity and the text with % on both
        /// sides. Each reads its own seeded table.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Get_FindRMGroup_And_DB_Find_RM_List_SearchByName()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name", "G1,Team A");
            _b.Rows("DealerDetails", "DealerId:int,DealerName", "15,Bo Tan");

            var (status, groups) = Mapping("Get_FindRMGroup", "<strEntityID>4</strEntityID><str>Team</str>");
            var (_, rms) = Mapping("DB_Find_RM_List", "<strEntityID>4</strEntityID><str>Bo</str>");

            Assert.True(200 == (int)status, groups);
            Assert.Contains("RM_Group_Name>Team A<", groups);
            Assert.Contains("DealerName>Bo Tan<", rms);
            Assert.Contains("@strEntityID=4 @str=%Team%", _b.SqlOutput);
            Assert.Contains("@strEntityID=4 @str=%Bo%", _b.SqlOutput);
        }

        /// <summary>
        /// The customer id goes into the SQL as the quoted literal '77', and the customer's entity
        /// name comes back.
        /// </summary>
        [Fact]
        public void ProductMapping_Get_CustomerNameAndEntity_AnswersTheCustomersEntity()
        {
            _b.Rows("CustomerDetails", "CustomerName,Entity_Id,Entity_Name", "Acme Ltd,3,Singapore");

            var (status, body) = Soap("ProductMapping", "IProductMapping", "Get_CustomerNameAndEntity", "<I_sCustomerId>77</I_sCustomerId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Entity_Name>Singapore<", body);
            Assert.Contains("CD.CustomerID = '77'", _b.SqlOutput);
        }

        /// <summary>
        /// Namespace of the product-mapping contract, used for the input and product-info records
        /// below.
        /// </summary>
        private const string Pm = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.ProductMapping.DataContract\"";

        /// <summary>
        /// Only products marked for auto-subscription come back: FXO (flag Y) does and DCD (flag N)
        /// does not. The entity is a quoted literal, and only active entity products are read.
        /// </summary>
        [Fact]
        public void ProductMapping_Get_EntityProducts_ListsTheEntitysAutoSubscribedProducts()
        {
            _b.Rows("Entity_Product_mapping", "Internal_Product_Class,Product_Name,Product_Id:bigint,EPM_AutoSubscribeYN", "FXO,FX Option,6,Y", "DCD,Dual Currency,7,N");

            var (status, body) = Soap("ProductMapping", "IProductMapping", "Get_EntityProducts", "<I_DC_Get_EntityProductsIN " + Pm + "><a:CustomerId>77</a:CustomerId><a:EntityId>3</a:EntityId>"
                + "<a:AllowDynamicCustomerProductMapping>Y</a:AllowDynamicCustomerProductMapping><a:IsMultiEntityEnabled>N</a:IsMultiEntityEnabled><a:bCP_Active_YN>false</a:bCP_Active_YN></I_DC_Get_EntityProductsIN>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Product_Name>FX Option<", body);
            Assert.DoesNotContain("Dual Currency", body);
            Assert.Contains("AND EPM_EntityId = '3'  AND EPM_ActiveYN = 'Y'", _b.SqlOutput);
        }

        /// <summary>
        /// The entity's products that are not auto-subscribed are joined to the rows of customer
        /// 77, so the agreement date and the active flag come back. The seeded day-month-year text
        /// is answered as a DateTime element in ISO form with a zero time.
        /// </summary>
        [Fact]
        public void ProductMapping_Get_CustomerProduct_JoinsTheEntitysOtherProductsToTheCustomersDatesAndFlags()
        {
            _b.Rows("Entity_Product_mapping", "Internal_Product_Class,Product_Name,Product_Id:bigint,CP_Agreement_Date,CP_Active_YN", "FXO,FX Option,6,02-Jan-2026,Y");

            var (status, body) = Soap("ProductMapping", "IProductMapping", "Get_CustomerProduct", "<I_DC_Get_EntityProductsIN " + Pm + "><a:CustomerId>77</a:CustomerId><a:EntityId>3</a:EntityId>"
                + "<a:AllowDynamicCustomerProductMapping>yes</a:AllowDynamicCustomerProductMapping><a:IsMultiEntityEnabled>y</a:IsMultiEntityEnabled><a:bCP_Active_YN>true</a:bCP_Active_YN></I_DC_Get_EntityProductsIN>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Product_Name>FX Option<", body);
            Assert.Contains("CP_Agreement_Date>2026-01-02T00:00:00<", body);
            Assert.Contains("CP_Active_YN>Y<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("as CP_Agreement_Date  ,CP_Active_YN  FROM", sql);
            Assert.Contains("EPM_AutoSubscribeYN = 'N'  AND EPM.EPM_EntityId = '3')T1", sql);
            Assert.Contains("CP_Customer_Id = '77'", sql);
        }

        /// <summary>
        /// The table name and the fixed column CP_Active_YN are bound together, and the seeded
        /// column row makes the answer true.
        /// </summary>
        [Fact]
        public void ProductMapping_Is_Column_Exists_LooksForTheActiveFlagInTheTable()
        {
            _b.Rows("SysColumns", "COLUMN_NAME", "CP_Active_YN");

            var (status, body) = Soap("ProductMapping", "IProductMapping", "Is_Column_Exists", "<I_sTableName>Customer_Product_Map</I_sTableName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Is_Column_ExistsResult>true<", body);
            Assert.Contains("@TableName=Customer_Product_Map @ColumnName=CP_Active_YN", _b.SqlOutput);
        }

        /// <summary>
        /// The agreement date is written to CP_Misc2, with the product and the customer as quoted
        /// literals. The seeded log count of 4 gives audit id 5. The old and new images carry 'U'
        /// with 'O' and 'N', the user and GetDate(), and the log lists CP_Active_YN because
        /// bCP_Active_YN is true.
        /// </summary>
        [Fact]
        public void ProductMapping_Update_Agreement_Date_SetsTheDateBetweenTheOldAndNewAuditRows()
        {
            _b.Rows("Customer_Product_Map_Log", "Cnt:int", "4");

            var (status, body) = Soap("ProductMapping", "IProductMapping", "Update_Agreement_Date", "<I_strCustomerId>77</I_strCustomerId><I_strAgreementDate>02-Jan-2026</I_strAgreementDate>"
                + "<I_strProductId>6</I_strProductId><UserID>OPS</UserID><bCP_Active_YN>true</bCP_Active_YN>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_Agreement_DateResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET CP_Misc2='02-Jan-2026' WHERE CP_Product_Id = '6' AND CP_Customer_Id ='77'", sql);
            Assert.Contains("SELECT 5 AS AuditId,", sql);
            Assert.Contains("'U','O','OPS',GetDate()", sql);
            Assert.Contains("'U','N','OPS',GetDate()", sql);
            Assert.Contains("SequenceId  ,CP_Active_YN  )", sql);
        }

        /// <summary>
        /// The delete list's product 5 is not removed: it is set inactive and excluded, with
        /// CP_Active_YN 'N' and CP_Include_Exclude 'E'. The map list's product 6 is inserted with
        /// action 'I' and logged as a new image.
        /// </summary>
        [Fact]
        public void ProductMapping_Process_Mapping_DeactivatesTheRemovedProductsAndInsertsTheNewOnes()
        {
            _b.Rows("Customer_Product_Map_Log", "Cnt:int", "4");
            const string item = "<a:DC_PelroRio_Product_Info><a:Product_Class>FX</a:Product_Class><a:Product_Id>{0}</a:Product_Id><a:CP_Agreement_Date></a:CP_Agreement_Date></a:DC_PelroRio_Product_Info>";

            var (status, body) = Soap("ProductMapping", "IProductMapping", "Process_Mapping", "<udtMapProduct_Info " + Pm + ">" + string.Format(item, 6) + "</udtMapProduct_Info>"
                + "<udtMapDeleteProduct_Info " + Pm + ">" + string.Format(item, 5) + "</udtMapDeleteProduct_Info>"
                + "<I_Process_Mapping_Arg " + Pm + "><a:Process_Config>N</a:Process_Config><a:CustomerID>77</a:CustomerID><a:bCP_Active_YN>false</a:bCP_Active_YN><a:UserID>OPS</a:UserID><a:GlobalServerDate>02-Jan-2026</a:GlobalServerDate></I_Process_Mapping_Arg>"
                + "<custmgrdata/>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Process_MappingResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET CP_Active_YN = 'N'  ,CP_Include_Exclude = 'E'  WHERE CP_Customer_Id = '77' AND CP_Product_Id = '5'", sql);
            Assert.Contains("VALUES  ('77','6','I','OPS',GETDATE(),", sql);
            Assert.Contains("'I','N','OPS',GetDate()", sql);
        }

        /// <summary>
        /// The sysobjects row names the menu table, and the seeded menu row comes back with its
        /// name and bitmap text.
        /// </summary>
        [Fact]
        public void StaticMenu_Get_Static_Menu_ReadsTheMenuWhenTheTableExists()
        {
            _b.Rows("sysobjects", "name", "Static_Menu_Definition");
            _b.Rows("Static_Menu_Definition", "MenuName,Bitmap", "Dealer Setup,0101");

            var (status, body) = Soap("StaticMenu", "IStaticMenu", "Get_Static_Menu", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MenuName>Dealer Setup<", body);
            Assert.Contains("Bitmap>0101<", body);
        }

        /// <summary>
        /// The entity goes into the SQL as the literal 4, and the entity's RM classes come back.
        /// </summary>
        [Fact]
        public void Dealer_Get_RM_Master_Data_AnswersTheEntitysRMClasses()
        {
            _b.Rows("RM_Class_Master", "RCM_ID,RCM_Name", "3,Premier");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Get_RM_Master_Data", "<EntityID>4</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RCM_Name>Premier<", body);
            Assert.Contains("RCM_Entity_ID = 4", _b.SqlOutput);
        }

        /// <summary>
        /// Namespace of the customer-group mapping contract, used for the customer lists and the
        /// configuration records below.
        /// </summary>
        private const string Cg = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Customer_Group_Mapping\"";

        /// <summary>
        /// Sends an operation of the customer-group mapping contract through Soap.
        /// </summary>
        private (System.Net.HttpStatusCode, string) GroupMap(string operation, string body)
        {
            return Soap("Customer_Group_Mapping", "ICustomerGroupMapping", operation, body);
        }

        [Fact]
        public void CustomerGroupMapping_Get_isCustomerGroupMassMarket_AnswersMisc3OfTheGroup()
        {
            _b.Rows("Customer_Segment", "Group_Name,Misc3", "Retail,1");

            var (status, body) = GroupMap("Get_isCustomerGroupMassMarket", "<CustGrp>Retail</CustGrp>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_isCustomerGroupMassMarketResult>1<", body);
            Assert.Contains("Where Group_Name = @CustGrp @CustGrp=Retail", _b.SqlOutput);

            // A group whose Misc3 is empty is no mass-market group.
            _b.Rows("Customer_Segment", "Group_Name,Misc3", "Retail,");
            (status, body) = GroupMap("Get_isCustomerGroupMassMarket", "<CustGrp>Retail</CustGrp>");

            // Reseeding Customer_Segment before the second call changed what that call read. The
            // row with an empty Misc3 therefore answers 0.
            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_isCustomerGroupMassMarketResult>0<", body);
        }

        /// <summary>
        /// A child group holds its parent's name in Misc1, which goes into the WHERE as a quoted
        /// literal. The exists check and the list both read the seeded child.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_ChildGroups_ExistAndListTheGroupsUnderTheParent()
        {
            _b.Rows("Customer_Segment", "Group_Name,Group_Id:bigint,Misc1", "Retail North,12,Retail");

            var (_, exist) = GroupMap("Child_Groups_Exist", "<I_GroupName>Retail</I_GroupName>");
            var (status, body) = GroupMap("Get_Child_Groups", "<I_GroupName>Retail</I_GroupName>");

            Assert.Contains("Child_Groups_ExistResult>true<", exist);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Name>Retail North<", body);
            Assert.Contains("Group_Id>12<", body);
            Assert.Contains("WHERE Misc1 ='Retail'", _b.SqlOutput);
        }

        /// <summary>
        /// Customer 501 is already in the group, so the answer is true. Each id is written into the
        /// SQL as a quoted literal, and no query may carry the id '0'.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_IsDuplicate_FindsASelectedCustomerAlreadyInTheGroup()
        {
            _b.Rows("CustomerGroup", "CustomerId,CustomerGroup", "501,Retail");

            // The selected list ends with an empty entry, which the check leaves out.
            var (status, body) = GroupMap("IsDuplicate", "<I_Selected_Cust " + Cg + "><a:CustomerGroupData><a:CustomerId>501</a:CustomerId></a:CustomerGroupData><a:CustomerGroupData/></I_Selected_Cust>"
                + "<I_Selected_Group>Retail</I_Selected_Group><I_EnableCustomerGroupMakerChecker>N</I_EnableCustomerGroupMakerChecker>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IsDuplicateResult>true<", body);
            Assert.Contains("WHERE CustomerId='501'", _b.SqlOutput);
            Assert.DoesNotContain("WHERE CustomerId='0'", _b.SqlOutput);
        }

        /// <summary>
        /// With group-based mapping on, the group's RM rows are read for customer type 'S' and
        /// access type 'Y'. The group name goes into the WHERE as a quoted literal.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_DB_RM_Data_For_CustomerMap_ReadsTheGroupsRMsUnderTheSettings()
        {
            _b.Rows("RM_Customer_Group_Map", "RM_Group_Name,Rel_Manager_Name,Customer_GS_Type,Customer_Group_Name", "Team A,Jane,S,Retail");

            var (status, body) = GroupMap("DB_RM_Data_For_CustomerMap", "<i_strCustomerGrpName>Retail</i_strCustomerGrpName><blnAccessType>true</blnAccessType>"
                + "<oConfig " + Cg + "><a:sEnableGroupBasedMapping>Y</a:sEnableGroupBasedMapping></oConfig>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            Assert.Contains("WHERE Customer_Group_Name='Retail' AND Customer_GS_Type='S'  AND Access_Type='Y'", _b.SqlOutput);
        }

        /// <summary>
        /// Nothing is deleted here. A row with action 'D' is inserted into the maker table, with
        /// the customer id, the customer name and the group written as quoted literals.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Delete_From_CustomerGroup_Maker_RecordsTheDeletionForTheChecker()
        {
            var (status, body) = GroupMap("Delete_From_CustomerGroup_Maker", "<oCust " + Cg + "><a:CustomerGroupData><a:CustomerId>501</a:CustomerId><a:CustomerName>Acme</a:CustomerName></a:CustomerGroupData><a:CustomerGroupData/></oCust>"
                + "<I_CustomerGroup>Retail</I_CustomerGroup><oCustomer1 " + Cg + "><a:CustomerGroupData><a:PrimaryPool_YN>Y</a:PrimaryPool_YN></a:CustomerGroupData><a:CustomerGroupData/></oCustomer1>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("INSERT INTO PelroRioDCD..CustomerGroup_Maker", _b.SqlOutput);
            Assert.Contains("'501',  'Acme' ,  'Retail',  'D'", _b.SqlOutput);
        }

        /// <summary>
        /// The result is true. The groups are read with their RM details through a left outer join,
        /// which keeps groups that have no RM row.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_DB_Get_All_RMGroups_ReadsTheGroupsAndTheirRMs()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_key", "G1,Team A,");

            var (status, body) = GroupMap("DB_Get_All_RMGroups", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Get_All_RMGroupsResult>true<", body);
            Assert.Contains("LEFT OUTER JOIN RM_Group_Details RMD", _b.SqlOutput);
        }

        /// <summary>
        /// The configuration record names entity 5, and the test checks only that the read answers
        /// true.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_ReadAllConfig_ReadsTheSettingsOfEachEntity()
        {
            var (status, body) = GroupMap("ReadAllConfig", "<oConfig " + Cg + "><a:ConfigVariable_Data><a:CurrentEntityId>5</a:CurrentEntityId></a:ConfigVariable_Data></oConfig>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ReadAllConfigResult>true<", body);
        }
    

        /// <summary>
        /// A login that has a row in Login_RM_Map answers true, and a login without one answers
        /// false.
        /// </summary>
        [Fact]
        public void LoginRMMap_DB_Check_Login_Mapped_To_RMGroup_IsTrueForALoginWithAMapping()
        {
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key", "LM7,G1");

            var (status, body) = Soap("LoginRMMap", "ILoginRMMap", "DB_Check_Login_Mapped_To_RMGroup", "<strL_Id>LM7</strL_Id>");
            var (_, other) = Soap("LoginRMMap", "ILoginRMMap", "DB_Check_Login_Mapped_To_RMGroup", "<strL_Id>LM8</strL_Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Check_Login_Mapped_To_RMGroupResult>true<", body);
            Assert.Contains("DB_Check_Login_Mapped_To_RMGroupResult>false<", other);
        }

        [Fact]
        public void LoginRMMap_DB_Check_RMGroup_Mapped_To_Login_MatchesOnTheRMIdAndTheParentGroupUnderTheSetting()
        {
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key", "LM9,G2");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginRMMap\"";

            var (status, body) = Soap("LoginRMMap", "ILoginRMMap", "DB_Check_RMGroup_Mapped_To_Login",
                "<I_strLoginID>LM9</I_strLoginID><I_strRMGroupKey>G2</I_strRMGroupKey><I_udtLoginRMMap " + dc + "><a:RM_ID>R44</a:RM_ID><a:RM_Parent_Group_key>Parent Grp</a:RM_Parent_Group_key></I_udtLoginRMMap>"
                + "<StoreIDFieldsInLRCMappingTables>YES</StoreIDFieldsInLRCMappingTables><blnBulkInsert>false</blnBulkInsert>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Check_RMGroup_Mapped_To_LoginResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND ISNULL(LRM.RM_ID, '') = @RM_ID", sql);
            Assert.Contains("AND RGM.RM_Group_Name =@RM_Parent_Group_key", sql);
            Assert.Contains("@RM_ID=R44", sql);
        }

        /// <summary>
        /// The setting for entity 7 makes the bulk insert fill RM_ID as well. It selects the
        /// group's RMs together with the login and groups them by RM name, group key, group name
        /// and id.
        /// </summary>
        [Fact]
        public void LoginRMMap_DB_Bulk_Insert_From_LR_Mapping_Screen_InsertsTheGroupsRMsWithTheirIdsUnderTheSetting()
        {
            _b.Settings("StoreIDFieldsInLRCMappingTables,Y,7,N");

            var (status, body) = Soap("LoginRMMap", "ILoginRMMap", "DB_Bulk_Insert_From_LR_Mapping_Screen",
                "<I_strRMGrpKey>G5</I_strRMGrpKey><I_strParentGrpKey>P5</I_strParentGrpKey><I_strLoginId>LB1</I_strLoginId><I_EntityId>7</I_EntityId>");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Bulk_Insert_From_LR_Mapping_ScreenResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("RM_Parent_Group_Key,RM_ID)SELECT @I_strLoginId as LoginID,RGD.Rel_Manager_Name", sql);
            Assert.Contains("GROUP BY RGD.Rel_Manager_Name, RGD.RM_Group_key, R2.RM_Group_Name,RGD.RM_ID", sql);
            Assert.Contains("@I_strLoginId=LB1", sql);
        }

        /// <summary>
        /// The start day is a Monday, and the result takes only the last tenor, 5D. That lands on a
        /// Saturday, which rolls on two days to the following Monday. An unreadable start date
        /// gives DateTime.MinValue, which is serialized as midnight of year one.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_FunAddDays_AddsTheLastTenorAndRollsAWeekendToMonday()
        {
            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "FunAddDays", "<dtStartDate>2024-01-01</dtStartDate><dtinc1>1D</dtinc1><dtinc2>1M</dtinc2><dtinc3>5D</dtinc3>");
            var (_, invalid) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "FunAddDays", "<dtStartDate>no date</dtStartDate><dtinc1>1D</dtinc1><dtinc2>1M</dtinc2><dtinc3>5D</dtinc3>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FunAddDaysResult>2024-01-08T00:00:00<", body);
            Assert.Contains("FunAddDaysResult>0001-01-01T00:00:00<", invalid);
        }

        /// <summary>
        /// The start is a Saturday. Ten working days step back to the Friday before and add two
        /// whole weeks, landing on the Friday thirteen days after the start. Adding zero working
        /// days answers the start unchanged, even on a weekend.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DateAddW_AndFunAddWorkingDays_AddWholeWeeksFromTheWeekdayBefore()
        {
            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DateAddW", "<TheDate>2024-01-06</TheDate><Interval>10</Interval>");
            var (_, same) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "FunAddWorkingDays", "<dtStartDate>2024-01-06</dtStartDate><d>0</d>");
            var (_, invalid) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "FunAddWorkingDays", "<dtStartDate>no date</dtStartDate><d>3</d>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DateAddWResult>2024-01-19T00:00:00<", body);
            Assert.Contains("FunAddWorkingDaysResult>2024-01-06T00:00:00<", same);
            Assert.Contains("FunAddWorkingDaysResult>0001-01-01T00:00:00<", invalid);
        }

        /// <summary>
        /// From a Thursday, three working days are Friday, Monday and Tuesday, so the weekend is
        /// skipped. Minus three from that Tuesday goes back over the same weekend to the Thursday.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DateAddW_AddsTheOddDaysOverTheWeekendAndGoesBackForANegativeCount()
        {
            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DateAddW", "<TheDate>2024-01-04</TheDate><Interval>3</Interval>");
            var (_, back) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DateAddW", "<TheDate>2024-01-09</TheDate><Interval>-3</Interval>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DateAddWResult>2024-01-09T00:00:00<", body);
            Assert.Contains("DateAddWResult>2024-01-04T00:00:00<", back);
        }

        /// <summary>
        /// A maturity made of digits with M or W units is valid, so "3M 2W", which holds a blank
        /// between its parts, answers true. A D unit makes "3D" false.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_ValidateMaturity_TakesDigitsWithMonthsOrWeeksOnly()
        {
            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "ValidateMaturity", "<MaturityValue>3M 2W</MaturityValue>");
            var (_, days) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "ValidateMaturity", "<MaturityValue>3D</MaturityValue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ValidateMaturityResult>true<", body);
            Assert.Contains("ValidateMaturityResult>false<", days);
        }

        /// <summary>
        /// Namespace of the common-data contract, used by the item lists of the common-data tests
        /// both above and below.
        /// </summary>
        private const string Cd = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.Common_Data\"";

        /// <summary>
        /// The answer is SQL script text: a DELETE of the type and value, an INSERT, and a PRINT.
        /// Each value is written inline with its apostrophe doubled. Members not given go in as
        /// empty strings, and the entity appears as '3'.
        /// </summary>
        [Fact]
        public void CommonDataAdmin_GetInsertSQL_WritesTheDeleteAndInsertScriptWithEscapedValues()
        {
            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "GetInsertSQL",
                "<I_UdtCommonData " + Cd + "><a:Data_Type>Country</a:Data_Type><a:Data_Value>Cote d'Ivoire</a:Data_Value><a:Misc1>CI</a:Misc1><a:entity_id>3</a:entity_id></I_UdtCommonData>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DELETE\tFROM Common_Data\tWHERE Data_Type = 'Country'  AND Data_Value = 'Cote d''Ivoire'", body);
            Assert.Contains("('Country','Cote d''Ivoire','CI','','','3',''", body);
            Assert.Contains("PRINT 'Common data Country - Cote d''Ivoire inserted successfully.'", body);
        }

        /// <summary>
        /// The list "'Country', Currency" is split at the comma, its quotes and blanks are removed,
        /// and each item is bound as its own numbered parameter in the IN list. The checker mode
        /// adds ActiveYN='N'.
        /// </summary>
        [Fact]
        public void CommonDataAdmin_DB_GetModewiseDataTypes_BindsEachListedTypeAndFiltersTheUnverifiedForTheChecker()
        {
            _b.Rows("Common_Data", "Data_Type", "Country");

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_GetModewiseDataTypes", "<I_strDataType>'Country', Currency</I_strDataType><ActionMode>checker</ActionMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Type>Country<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("where Data_Type in (@strData_Type0,@strData_Type1)", sql);
            Assert.Contains("@strData_Type0=Country", sql);
            Assert.Contains("@strData_Type1=Currency", sql);
            Assert.Contains("AND ActiveYN='N'", sql);
        }

        [Fact]
        public void CommonDataAdmin_DB_InsertData_UpdatesTheRowOfTheIdInTheModeUnderTheUsersEntity()
        {
            _b.Rows("Common_Data", "CommonData_ID:int", "5");

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_InsertData", "<mode>U:5</mode><I_strData_Type>Country</I_strData_Type><I_strData_Value>India</I_strData_Value>"
                + "<I_LongName>IN</I_LongName><I_Misc2/><I_Misc3/><I_Misc4/><str_Ip_address>127.0.0.1</str_Ip_address><strUser>OPS:3</strUser>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE Common_Data SET Data_Value = @I_strData_Value", sql);
            Assert.Contains("WHERE Data_Type = @strData_Type AND CommonData_ID = @I_strData_ID", sql);
            Assert.Contains("@I_strData_ID=5", sql);
            Assert.Contains("@entityID=3", sql);
            Assert.Contains("@updatedby=OPS", sql);
        }

        /// <summary>
        /// The rule terms are written as quoted literals, so the currency pair's apostrophe is
        /// doubled. One stored detail row makes the answer true.
        /// </summary>
        [Fact]
        public void Compliance_IsDuplicateRecords_Compliance_Rule_Details_FindsAnActiveDetailOfTheSameTerms()
        {
            _b.Rows("Rule_Definition_Detail", "RDD_ID:bigint", "3");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Compliance\"";

            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "IsDuplicateRecords_Compliance_Rule_Details",
                "<objRuleDetails " + dc + "><a:Rule_Definition_Detail><a:CCY_Pair>USD'INR</a:CCY_Pair><a:Purpose_Code>P1</a:Purpose_Code><a:RDD_Rule_ID>4</a:RDD_Rule_ID></a:Rule_Definition_Detail></objRuleDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IsDuplicateRecords_Compliance_Rule_DetailsResult>true<", body);
            Assert.Contains("CCY_Pair = 'USD''INR'", _b.SqlOutput);
            Assert.Contains("AND RDD_Rule_ID = '4'", _b.SqlOutput);
        }

        /// <summary>
        /// The view's RECORD_COUNT of 2 makes the answer true, and the limit id goes into the SQL
        /// as the literal '7'.
        /// </summary>
        [Fact]
        public void Compliance_ISExist_FX_Regulatory_Limit_History_IsTrueWhenTheLimitHasHistory()
        {
            _b.Rows("FX_REGULATORY_LIMIT_HISTORY_VIEW", "RECORD_COUNT:int", "2");

            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "ISExist_FX_Regulatory_Limit_History", "<RuleID>7</RuleID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ISExist_FX_Regulatory_Limit_HistoryResult>true<", body);
            Assert.Contains("WHERE LIMIT_ID = '7'", _b.SqlOutput);
        }

        /// <summary>
        /// Namespace of the login segment-group contract, used by both the segment-group and the
        /// staff-indicator records.
        /// </summary>
        private const string Sg = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginSegmentGroupMap\"";

        /// <summary>
        /// The maker's MAP inserts the mapping as inline literals, with the login's apostrophe
        /// doubled and two NULLs at the end. The checker's UNMAP deletes the mapping only where
        /// deleted_YN is Y or null.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_MapUnmap_TheMakerRequestsAMappingAndTheCheckerDeletesAnUnmapping()
        {
            string item = "<objloginSegmentGroupMap " + Sg + "><a:LoginSegmentGroupMapDC><a:Customer_Segment_Group>Gold</a:Customer_Segment_Group><a:LSG_Entity_ID>3</a:LSG_Entity_ID>"
                + "<a:LSG_Group_Id>21</a:LSG_Group_Id><a:LSG_LoginID>U'9</a:LSG_LoginID><a:created_At>2024-01-05</a:created_At><a:created_by>MK1</a:created_by></a:LoginSegmentGroupMapDC></objloginSegmentGroupMap>";

            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "MapUnmap", "<Mode>MAP</Mode>" + item + "<strMode>maker</strMode>");
            var (_, unmap) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "MapUnmap", "<Mode>UNMAP</Mode>" + item + "<strMode>CHECKER</strMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MapUnmapResult>true<", body);
            Assert.Contains("MapUnmapResult>true<", unmap);
            string sql = _b.SqlOutput;
            Assert.Contains("'U''9' , 21 , 3 , 'Gold' ,'MK1' , '2024-01-05' , NULL , NULL", sql);
            Assert.Contains("DELETE FROM Login_Segment_Group_Map WITH(ROWLOCK)", sql);
            Assert.Contains("AND (deleted_YN = 'Y' or deleted_YN is null)", sql);
        }

        /// <summary>
        /// The UserId argument, not LoginId, is matched against LSG_LoginID, written inline with
        /// its apostrophe doubled. The group name is inline too, and the maker's login comes back
        /// as the scalar result.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_getCreatedBy_AnswersTheMakerOfTheUsersGroupMapping()
        {
            // One for the scalar reads of the maker (getSIUpdatedBy).
            _b.Rows("Login_Segment_Group_Map", "created_by", "MK1");

            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "getCreatedBy", "<UserId>U'1</UserId><LoginId>L1</LoginId><GroupName>Gold</GroupName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("getCreatedByResult>MK1<", body);
            Assert.Contains("where LSG_LoginID = 'U''1' And Customer_Segment_Group = 'Gold'", _b.SqlOutput);
        }

        [Fact]
        public void CustomerGroupMapping_Check_ColumnExist_LooksTheColumnUpInTheTablesColumns()
        {
            _b.Rows("SysColumns", "COLUMN_NAME", "Misc4");

            var (status, body) = GroupMap("Check_ColumnExist", "<DBName>dcd</DBName><TableName>Common_Data</TableName><ColumnName>Misc4</ColumnName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Check_ColumnExistResult>true<", body);
            Assert.Contains("@ColumnName=Misc4", _b.SqlOutput);
        }

        [Fact]
        public void CommonDataMapping_Is_Mapping_Exist_IsTrueForAMappedPair()
        {
            _b.Rows("Common_Data_Map", "Data_Value_Left,Data_Value_Map", "11,12");

            var (status, body) = Soap("CommonDataMappingService", "ICommonDataMappingService", "Is_Mapping_Exist", "<MainCommonDataID>11</MainCommonDataID><MappedCommonDataID>12</MappedCommonDataID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Is_Mapping_ExistResult>true<", body);
            Assert.Contains("@MappedCommonDataID=12", _b.SqlOutput);
        }

        /// <summary>
        /// The migration's statements run and it answers true. It sets the dealer's new book,
        /// renames the group in the customer map, moves deals from the old RM id to the new one,
        /// and replaces the group's details with the new RM.
        /// </summary>
        [Fact]
        public void RMBranchMigration_MigrateRMBranchCustomer_RunsEveryStepOfTheMigrationAndCommits()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.RMBranchMigration\"";

            var (status, body) = Soap("RMBranchMigration", "IRMBranchMigration", "MigrateRMBranchCustomer",
                "<_RMCustomerInfo " + dc + "><a:BookName>North Book</a:BookName><a:EntityId>3</a:EntityId><a:OldRMGroupKey>G1</a:OldRMGroupKey>"
                + "<a:RMGroupName>Team B</a:RMGroupName><a:RMIdMigrated>22</a:RMIdMigrated><a:RMIdToBeMigrated>11</a:RMIdToBeMigrated><a:RMMigrated>New RM</a:RMMigrated><a:RMToBeMigrated>Old RM</a:RMToBeMigrated></_RMCustomerInfo>"
                + "<oDC_InsertNewRMGroup " + dc + "><a:DC_InsertNewRMGroup><a:RM_Group_Key>G2</a:RM_Group_Key><a:Rel_Manager_Name>New RM</a:Rel_Manager_Name></a:DC_InsertNewRMGroup></oDC_InsertNewRMGroup>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MigrateRMBranchCustomerResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("DealerDetails SET BookName=@NewBookName where DealerName=@RMName", sql);
            Assert.Contains("RM_Customer_Group_Map  SET RM_Group_Name =@RMGroupName", sql);
            Assert.Contains("Deals  SET RM_Id =@NewRMID where RM_Id=@RMID", sql);
            Assert.Contains("RM_Group_Details where rm_Group_Key =@RM_Group_Key", sql);
            Assert.Contains("RM_Group_Details (RM_Key", sql);
            Assert.Contains("@Rel_Manager_Name=New RM", sql);
        }

        /// <summary>
        /// With multi-entity on, the dealer's rows are deleted within the bound entity. Each detail
        /// is then inserted with the dealer, the book id B7, the entity, the creator and the
        /// creation time.
        /// </summary>
        [Fact]
        public void RMBranchMap_DB_InsertDealerBookMapping_ReplacesTheDealersBooksInTheEntity()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.RMBranchMap\"";

            var (status, body) = Soap("FXPelrorioDealerDepartment", "IRMBranchMap", "DB_InsertDealerBookMapping",
                "<iDealerID>15</iDealerID><I_Details " + dc + "><a:DetailSave><a:CreatedAt>2024-01-05T00:00:00</a:CreatedAt><a:Createdby>MK1</a:Createdby><a:Id>B7</a:Id></a:DetailSave></I_Details>"
                + "<blnIsMultiEntityEnabled>true</blnIsMultiEntityEnabled><iEntityID>3</iEntityID>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM RM_Branch_Map WHERE RM_ID = @iDealerID", sql);
            Assert.Contains("AND Entity_ID = @iEntityID", sql);
            Assert.Contains("Values(@iDealerID,@Book_ID,@iEntityID,@Created_By,@Created_AT)", sql);
            Assert.Contains("@Book_ID=B7", sql);
        }

        /// <summary>
        /// Flag 0 sends unsuspend and flag 1 sends suspend to the same procedure. Each call binds
        /// its customer and login, and both answer true.
        /// </summary>
        [Fact]
        public void CustomerProfile_Suspend_Active_deals_UnsuspendsForFlagZeroAndSuspendsOtherwise()
        {
            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "Suspend_Active_deals", "<CustomerID>501</CustomerID><Activeflag>0</Activeflag><LoginId>OPS</LoginId>");
            var (_, suspend) = Soap("CustomerProfile", "ICustomerProfile", "Suspend_Active_deals", "<CustomerID>502</CustomerID><Activeflag>1</Activeflag><LoginId>OPS</LoginId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Suspend_Active_dealsResult>true<", body);
            Assert.Contains("Suspend_Active_dealsResult>true<", suspend);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_PUSH_NEXT_Suspend_UnSuspend_Operation", sql);
            Assert.Contains("@OperationType=unsuspend", sql);
            Assert.Contains("@OperationType=suspend", sql);
        }

        /// <summary>
        /// The group name's apostrophe is doubled in the inline values. The customer is recorded
        /// with action 'I', its maker, and the primary-pool flag Y taken from the second list's
        /// first entry.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Insert_customer_into_CustomerGroup_Maker_RecordsEachSelectedCustomerByItsMaker()
        {
            // The selected lists end with an empty entry, which the insert leaves out.
            var (status, body) = GroupMap("Insert_customer_into_CustomerGroup_Maker", "<I_ArrSelCustomer " + Cg + "><a:CustomerGroupData><a:Created_By>MK1</a:Created_By><a:CustomerId>501</a:CustomerId><a:CustomerName>Acme</a:CustomerName></a:CustomerGroupData><a:CustomerGroupData/></I_ArrSelCustomer>"
                + "<I_ArrSelCust2 " + Cg + "><a:CustomerGroupData><a:PrimaryPool_YN>Y</a:PrimaryPool_YN></a:CustomerGroupData><a:CustomerGroupData/></I_ArrSelCust2><I_CustomerGroup>Retail's</I_CustomerGroup>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_customer_into_CustomerGroup_MakerResult>true<", body);
            Assert.Contains(" '501',  'Acme' ,  'Retail''s',  'I','',  'MK1',  'Y' ", _b.SqlOutput);
        }

        /// <summary>
        /// The login " U1 " is trimmed before it is bound. The login's data types are deleted, and
        /// the given mapping SELECT appears in the SQL as it was sent.
        /// </summary>
        [Fact]
        public void UserDatatypeMapping_DB_UserDatatypeMapUnmap_ClearsTheLoginsTypesAndInsertsTheGivenMapping()
        {
            var (status, body) = Soap("UserDatatypeMappingService", "IUserDataTypeMapping", "DB_UserDatatypeMapUnmap", "<sMappingSQL>SELECT 'U1','Country','OPS'</sMappingSQL><LoginId> U1 </LoginId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UserDatatypeMapUnmapResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("login_DataType_Map WHERE LoginId in ( @strLoginId )", sql);
            Assert.Contains("@strLoginId=U1", sql);
            Assert.Contains("SELECT 'U1','Country','OPS'", sql);
        }

        [Fact]
        public void LoginDefaultSettings_DB_IsRecordDuplicate_AnswersOneForAStoredSettingOfTheLogin()
        {
            _b.Rows("PersonalSettings", "PSId:int", "4");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginDefaultSettings\"";

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_IsRecordDuplicate", "<I_PSView " + dc + "><a:LoginName>U3</a:LoginName><a:ObjectName>FXBlotter</a:ObjectName></I_PSView><I_lngEntityId>0</I_lngEntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_IsRecordDuplicateResult>1<", body);
            Assert.Contains("WHERE ObjectName = @ObjectName  AND LoginName = @LoginName", _b.SqlOutput);
            Assert.Contains("@ObjectName=FXBlotter", _b.SqlOutput);
        }

        /// <summary>
        /// The blank value " " is treated as empty, so column 1, the screen label, is set to NULL.
        /// The definition's local row for the entity is looked up, and its Id of 14 goes into the
        /// UPDATE as a literal.
        /// </summary>
        [Fact]
        public void MetaDataSetup_DB_Insert_Update_ClearsTheChosenColumnOfTheEntitysLocalRowForABlankValue()
        {
            _b.Rows("Customer_Definition_Local", "CDM_Id:int,Id:int", "8,14");

            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Insert_Update", "<I_Value> </I_Value><I_CDM_Id>8</I_CDM_Id><I_Col>1</I_Col><I_Entity_Id>3</I_Entity_Id><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><UserID>OPS</UserID>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("Where CDL_CDM_Id =@I_CDM_Id And CDL_Entity_Id=@I_Entity_Id", sql);
            Assert.Contains("CDL_Screen_label=NULL", sql);
            Assert.Contains("Where CDL_Id=14", sql);
        }

        /// <summary>
        /// An UPDATE changes the row by its code and, with the capture setting Y, also sets
        /// Country_ID to the bound 91. A DELETE only sets Active_YN_Flag to the given N.
        /// </summary>
        [Fact]
        public void CountrySetup_DB_Insert_Update_Country_Details_UpdatesByCodeOrDeactivates()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.Country_Setup\"";
            string country = "<I_UdtCountryMaster " + dc + "><a:Country_Code>SG</a:Country_Code><a:Country_ID>91</a:Country_ID><a:Country_Name>Singapore</a:Country_Name></I_UdtCountryMaster>";

            var (status, body) = Soap("CountrySetupService", "ICountrySetup", "DB_Insert_Update_Country_Details", "<I_udtOption>UPDATE</I_udtOption>" + country + "<strActive/><CaptureCountryIdInCountrySetup>Y</CaptureCountryIdInCountrySetup>");
            var (_, deactivate) = Soap("CountrySetupService", "ICountrySetup", "DB_Insert_Update_Country_Details", "<I_udtOption>DELETE</I_udtOption>" + country + "<strActive>N</strActive><CaptureCountryIdInCountrySetup>N</CaptureCountryIdInCountrySetup>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_Country_DetailsResult>true<", body);
            Assert.Contains("DB_Insert_Update_Country_DetailsResult>true<", deactivate);
            string sql = _b.SqlOutput;
            Assert.Contains(",Country_ID=@strCountry_ID   WHERE Country_Code=@strCountry_Code", sql);
            Assert.Contains("@strCountry_ID=91", sql);
            Assert.Contains("UPDATE Country_Master SET Active_YN_Flag=@strActive WHERE Country_Code=@strCountry_Code", sql);
            Assert.Contains("@strActive=N", sql);
        }

        /// <summary>
        /// The customer's group rows are logged and deleted. With
        /// sUpdateLatestARMCodeInCustomerSetup N, no delete from RM_Customer_Group_Map by group is
        /// sent, even though another customer of the group is mapped there.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Customer_Group_Amend_Delete_AuditsAndDeletesTheCustomersGroupRows()
        {
            _b.Rows("CustomerGroup", "CustomerId:bigint,CustomerName,CustomerGroup", "601,Amend Co,Retail", "602,Other Co,Retail");
            _b.Rows("RM_Customer_Group_Map", "Customer_Name,Customer_Group_Name", "Other Co,Retail");

            var (status, body) = GroupMap("Customer_Group_Amend_Delete", "<I_lngCustomerID>601</I_lngCustomerID><I_strCustomerName>Amend Co</I_strCustomerName><I_strCustomerGroup>Retail</I_strCustomerGroup>"
                + "<strAppUser>OPS</strAppUser><strIPAddress>127.0.0.1</strIPAddress><oConfig " + Cg + "><a:sUpdateLatestARMCodeInCustomerSetup>N</a:sUpdateLatestARMCodeInCustomerSetup></oConfig>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Group_Amend_DeleteResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("CustomerGroup_Log (CustomerId,CustomerName,CustomerGroup", sql);
            Assert.Contains("DELETE FROM " , sql);
            Assert.Contains("..CustomerGroup  WHERE CustomerGroup IN(", sql);
            Assert.DoesNotContain("..RM_Customer_Group_Map  WHERE Customer_Group_Name IN", sql);
        }

        /// <summary>
        /// One JSON mapping entry reused by the RM setup tests. It names the RM group and manager,
        /// the customer group and customer, the two GS types, the access type and the creator.
        /// </summary>
        private const string RmSetupMap = "{\"RM_Group_Name\":\"Team A\",\"RM_Manager_Name\":\"Ann\",\"Customer_Group_Name\":\"Retail\",\"Customer_ID\":\"501\",\"Customer_Name\":\"Acme\",\"RM_GS_Type\":\"S\",\"Customer_GS_Type\":\"S\",\"Access_Type\":\"Y\",\"Created_By\":\"MK1\"}";

        /// <summary>
        /// The first call sends one real entry and an empty object. The insert's VALUES carry the
        /// entry as literals, and the stored mapping under another RM group does not block it. The
        /// second call's empty list makes the service delete the manager's rows of the group
        /// instead.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Insert_CustomerRM_Map_InsertsAnUnmappedCustomerAndClearsTheGroupForNoCustomers()
        {
            // The last entry of the list is not inserted; the RM group's other mapping does not make the customer a duplicate.
            _b.Rows("RM_Customer_Group_Map", "RCM_Id:int,RM_Group_Name,Customer_Group_Name,CustomerID,Access_Type,MainRM_YN", "9,Team B,Retail,501,Y,Y");
            // The identity answer of 1 and the SysColumns table with no rows are what the
            // service's column lookups read during this call.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            _b.Rows("SysColumns", "COLUMN_NAME");
            const string input = "\"oInput\":{\"UserID\":\"MK1\",\"IPAddress\":\"127.0.0.1\",\"RM_Group_Name\":\"Team A\",\"Rel_Manager_Name\":\"Ann\"},\"I_EntityId\":5}";

            // The trailing {} object is the last entry of the list.
            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Insert_CustomerRM_Map", "{\"IA_CustomerMap\":[" + RmSetupMap + ",{}]," + input);
            var (_, cleared) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Insert_CustomerRM_Map", "{\"IA_CustomerMap\":[]," + input);

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Insert_CustomerRM_MapResult\":true", body);
            Assert.Contains("\"Insert_CustomerRM_MapResult\":true", cleared);
            string sql = _b.SqlOutput;
            Assert.Contains("RM_Customer_Group_Map( RM_Group_Name, Rel_Manager_Name, RM_GS_Type,Customer_GS_Type,Customer_Group_Name", sql);
            Assert.Contains("VALUES ('Team A','Ann','S','S','Retail' ,'Acme' ,'Y','','','MK1',getDate())", sql);
            Assert.Contains("..RM_Customer_Group_Map WHERE RM_Group_Name='Team A'AND LTRIM(RTRIM(Rel_Manager_Name)) ='Ann'", sql);
        }

        /// <summary>
        /// The group name "Retail's" is written inline with its apostrophe doubled, and the entity
        /// as the literal 5. Each group customer is marked Y when the RM already maps them.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_Map_UnMapped_Customers_From_Group_For_Mapping_MarksTheRMsMappedCustomersOfTheGroup()
        {
            _b.Rows("RM_Customer_Group_Map", "Customer_Name,MAPPED_YN,Customer_GS_Type", "Acme,Y,G");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Get_Map_UnMapped_Customers_From_Group_For_Mapping",
                "{\"oInput\":{\"RM_Group_Name\":\"Team A\",\"Rel_Manager_Name\":\"Ann\",\"Customer_Group_Name\":\"Retail's\",\"EntityID\":5},\"strOrderByColumnName\":\"\",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"MAPPED_YN\":\"Y\"", body);
            string sql = _b.SqlOutput;
            Assert.Contains("CASE WHEN CD.CustomerID IN(SELECT DISTINCT CGR.CustomerID FROM", sql);
            Assert.Contains("AND LTRIM(RTRIM(Rel_Manager_Name))='Ann'", sql);
            Assert.Contains("AND CUstomerGroup='Retail''s' AND CD.Customer_Entity_Id = 5", sql);
        }

        /// <summary>
        /// The group's customers that are not mapped to the RM come back. The entity, the RM group
        /// and the trimmed manager name are written into the SQL as literals.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_CustomerGroups_For_Mapping_ReadsTheGroupCustomersNotMappedToTheRM()
        {
            // Bare: the body is the input itself.
            _b.Rows("CustomerGroup", "CustomerGroup,CustomerName,CustomerId:bigint", "Retail,Acme,501");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Get_CustomerGroups_For_Mapping", "{\"RM_Group_Name\":\"Team A\",\"Rel_Manager_Name\":\"Ann\",\"EntityID\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"CustomerName\":\"Acme\"", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Customer_Entity_Id = 5", sql);
            Assert.Contains("where RM_Group_Name = 'Team A'", sql);
            Assert.Contains("AND LTRIM(RTRIM(Rel_Manager_Name)) = 'Ann'", sql);
        }

        /// <summary>
        /// The path posted to differs from the operation's name. It answers the RM names of the
        /// asked group only, so the other group's RM is absent.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_RM_Names_From_RMGroup_ang_valdanix_AnswersTheGroupsRMsAtItsTemplatePath()
        {
            _b.Rows("RM_Customer_Group_Map", "Rel_Manager_Name,RM_Group_Name", "Ann,Team A", "Bob,Team B");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Insert_CustomerRM_Map_valdanix_ang", "{\"I_strRMName\":\"Team A\",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Rel_Manager_Name\":\"Ann\"", body);
            Assert.DoesNotContain("Bob", body);
        }

        /// <summary>
        /// IsIdentity 0 means the id column takes explicit values. The INSERT therefore lists
        /// Country_Id and writes the given 92 as a literal, with the code bound.
        /// </summary>
        [Fact]
        public void CountrySetup_DB_Insert_Update_Country_Details_InsertsUnderTheGivenIdWhenTheIdIsNoIdentity()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.Country_Setup\"";

            var (status, body) = Soap("CountrySetupService", "ICountrySetup", "DB_Insert_Update_Country_Details", "<I_udtOption>INSERT</I_udtOption><I_UdtCountryMaster " + dc + "><a:Country_Code>MY</a:Country_Code>"
                + "<a:Country_ID>92</a:Country_ID><a:Country_Name>Malaysia</a:Country_Name></I_UdtCountryMaster><strActive>Y</strActive><CaptureCountryIdInCountrySetup>Y</CaptureCountryIdInCountrySetup>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_Country_DetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO Country_Master (", sql);
            Assert.Contains("Country_Id,", sql);
            Assert.Contains("92,", sql);
            Assert.Contains("@strCountry_Code=MY", sql);
        }

        [Fact]
        public void DealerBookMapping_DB_MapUnmappedBookToDealer_MovesTheDealerAndLogsItBeforeAndAfter()
        {
            _b.Rows("SysColumns", "name", "Other");
            _b.Rows("DealerDetails_Log", "Cnt:int", "4");

            var (status, body) = Soap("DealerBookMapping", "IDealerBookMapping", "DB_MapUnmappedBookToDealer", "<EntityMode>Y</EntityMode><strUnBookName>North</strUnBookName><strDealerID>15</strDealerID>"
                + "<strDealerName>Ann</strDealerName><strUserName>OPS</strUserName><ip_address>127.0.0.1</ip_address><strEntityID>3</strEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_MapUnmappedBookToDealerResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..DealerDetails  set BookName = @strUnBookName", sql);
            Assert.Contains("@strUnBookName=North", sql);
            Assert.Contains("..DealerDetails_Log (DealerId,DealerName", sql);
            Assert.Contains("@strOldNewFlag=O", sql);
            Assert.Contains("@strOldNewFlag=N", sql);
            Assert.Contains("@O_strSequenceId=5", sql);
        }

        /// <summary>
        /// Namespace of the compliance contract, used for the rule, detail and customer-map
        /// records.
        /// </summary>
        private const string Cr = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Compliance\"";

        /// <summary>
        /// The rule with Rule_ID 7 is updated and the rule without an id is inserted. Both have
        /// their text written inline with apostrophes doubled.
        /// </summary>
        [Fact]
        public void Compliance_Save_Compliance_Rule_Definition_UpdatesARuleWithAnIdAndInsertsOneWithout()
        {
            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "Save_Compliance_Rule_Definition", "<objRuleDefinition " + Cr + ">"
                + "<a:Rule_Definition><a:Limit_Ccy>USD</a:Limit_Ccy><a:Rule_Desc>Cap's</a:Rule_Desc><a:Rule_ID>7</a:Rule_ID><a:Updated_By>OPS</a:Updated_By></a:Rule_Definition>"
                + "<a:Rule_Definition><a:Active_YN>N</a:Active_YN><a:Created_By>MK1</a:Created_By><a:Limit_Ccy>EUR</a:Limit_Ccy><a:Rule_Desc>New</a:Rule_Desc></a:Rule_Definition></objRuleDefinition>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_Compliance_Rule_DefinitionResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Rule_desc = 'Cap''s'", sql);
            Assert.Contains("where Rule_Id = '7';", sql);
            Assert.Contains("(Rule_desc,Limit_Ccy,Limit_Amount", sql);
            Assert.Contains("'New',", sql);

            // A new active rule is stored as not verified yet.
            int start = _b.SqlOutput.Length;
            var (_, active) = Soap("Compliance_Rule", "ICompliance_Rule", "Save_Compliance_Rule_Definition", "<objRuleDefinition " + Cr + ">"
                + "<a:Rule_Definition><a:Active_YN>Y</a:Active_YN><a:Created_By>MK1</a:Created_By><a:Limit_Ccy>EUR</a:Limit_Ccy><a:Rule_Desc>Live</a:Rule_Desc><a:U_Id>U9</a:U_Id></a:Rule_Definition></objRuleDefinition>");
            Assert.Contains("Save_Compliance_Rule_DefinitionResult>true<", active);
            // An active new rule ends its values with its U_Id and 'N', so it is stored as not yet
            // verified. The regex lets any whitespace, including line breaks, sit between the two
            // literals.
            Assert.Matches("'U9',\\s+'N'\\);", _b.SqlOutput.Substring(start));
        }

        /// <summary>
        /// RDD_ID 3 marks an update of that detail. The entry without an id is inserted, with its
        /// purpose code's apostrophe doubled.
        /// </summary>
        [Fact]
        public void Compliance_Save_Compliance_Rule_Details_UpdatesADetailWithAnIdAndInsertsOneWithout()
        {
            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "Save_Compliance_Rule_Details", "<objRuleDetails " + Cr + ">"
                + "<a:Rule_Definition_Detail><a:CCY_Pair>USDINR</a:CCY_Pair><a:RDD_ID>3</a:RDD_ID><a:RDD_Rule_ID>7</a:RDD_Rule_ID></a:Rule_Definition_Detail>"
                + "<a:Rule_Definition_Detail><a:CCY_Pair>EURINR</a:CCY_Pair><a:Purpose_Code>P'2</a:Purpose_Code><a:RDD_Rule_ID>7</a:RDD_Rule_ID></a:Rule_Definition_Detail></objRuleDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_Compliance_Rule_DetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("CCY_Pair = 'USDINR'", sql);
            Assert.Contains("where RDD_ID = '3';", sql);
            Assert.Contains("(RDD_Rule_ID,Purpose_Code,CCY_Pair,Underlying_YN", sql);
            Assert.Contains("'P''2',", sql);
        }

        /// <summary>
        /// RCM_ID 12 is stored and is updated. RCM_ID 0 is inserted, and its missing customer group
        /// goes in as NULL.
        /// </summary>
        [Fact]
        public void Compliance_Save_Compliance_Rule_Customer_Map_UpdatesAStoredMappingAndInsertsANewOne()
        {
            _b.Rows("Rule_Customer_Map", "RCM_ID:bigint", "12");

            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "Save_Compliance_Rule_Customer_Map", "<objRule_Customer_Map " + Cr + ">"
                + "<a:Rule_Customer_Map><a:Created_By>MK1</a:Created_By><a:RCM_Account_Type>SAV</a:RCM_Account_Type><a:RCM_CustGroup_ID>4</a:RCM_CustGroup_ID><a:RCM_ID>12</a:RCM_ID><a:RCM_Rule_ID>7</a:RCM_Rule_ID></a:Rule_Customer_Map>"
                + "<a:Rule_Customer_Map><a:Created_By>MK1</a:Created_By><a:RCM_Account_Type>CUR</a:RCM_Account_Type><a:RCM_ID>0</a:RCM_ID><a:RCM_Rule_ID>8</a:RCM_Rule_ID></a:Rule_Customer_Map></objRule_Customer_Map>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_Compliance_Rule_Customer_MapResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("RCM_CustGroup_ID = '4'", sql);
            Assert.Contains("where RCM_ID = '12'", sql);
            Assert.Contains("'8',", sql);
            Assert.Contains(" NULL , ", sql);
        }

        /// <summary>
        /// The rule is set inactive together with its customer mappings. A single detail or mapping
        /// is set inactive by its own id, and every id is written as a quoted literal.
        /// </summary>
        [Fact]
        public void Compliance_Deletes_DeactivateTheRuleWithItsDetailsAndMappingsOrOneDetailOrOneMapping()
        {
            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "Delete_Compliance_Rule_Definition", "<RuleID>7</RuleID>");
            var (_, detail) = Soap("Compliance_Rule", "ICompliance_Rule", "Delete_Compliance_Rule_Details", "<RuleID>3</RuleID>");
            var (_, map) = Soap("Compliance_Rule", "ICompliance_Rule", "Delete_ComplianceRuleCustMapDtls", "<Rule_CustID>12</Rule_CustID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_Compliance_Rule_DefinitionResult>true<", body);
            Assert.Contains("Delete_Compliance_Rule_DetailsResult>true<", detail);
            Assert.Contains("Delete_ComplianceRuleCustMapDtlsResult>true<", map);
            string sql = _b.SqlOutput;
            Assert.Contains("Update Rule_Definition WITH (ROWLOCK) Set Active_YN='N'  Where Rule_ID = '7';", sql);
            Assert.Contains("Update Rule_Customer_map WITH (ROWLOCK) Set RCM_Active_YN='N' Where RCM_Rule_ID = '7';", sql);
            Assert.Contains("Where RDD_ID = '3'", sql);
            Assert.Contains("Where RCM_ID = '12'", sql);
        }

        /// <summary>
        /// A name search puts % on each side of the bound text in the SQL. The AIO account search
        /// passes the text as given, so "12%" finds 1201. The group name is bound, so the Gold
        /// customer is left out.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Get_Group_Customer_SearchesTheGroupByNameOrByAIOAccount()
        {
            _b.Rows("CustomerGroup", "CustomerGroup,CustomerName,CustomerId:bigint,AIO_Account_No", "Retail,Acme,501,1201", "Gold,Other,502,1202");
            string config = "<oConfig " + Cg + "><a:sCaptureAIOAccountNoInCustomerSetup>N</a:sCaptureAIOAccountNoInCustomerSetup></oConfig>";

            var (status, body) = GroupMap("Get_Group_Customer", "<I_optFilter>optCustomerName</I_optFilter><I_GroupName>Retail</I_GroupName><I_strSearchString>Ac</I_strSearchString><I_EntityID>3</I_EntityID>" + config);
            var (_, account) = GroupMap("Get_Group_Customer", "<I_optFilter>optAIOAcNo</I_optFilter><I_GroupName>Retail</I_GroupName><I_strSearchString>12%</I_strSearchString><I_EntityID>3</I_EntityID>" + config);

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>Acme<", body);
            Assert.DoesNotContain("Other", body);
            Assert.Contains("AIO_Account_No>1201<", account);
            string sql = _b.SqlOutput;
            Assert.Contains("AND CustomerName LIKE '%' + @I_strSearchString + '%'", sql);
            Assert.Contains("AND CDM.CDM_AIO_Account_NO LIKE @I_strSearchString", sql);
            Assert.Contains("@I_GroupName=Retail", sql);
        }

        [Fact]
        public void LoginChannelProductMap_DB_InsertLoginChannelProduct_DeletesTheStoredLinkAndInsertsItWithABlankPriority()
        {
            _b.Rows("Login_ChannelProduct_Map", "LoginID,Channel_name,Product_name,Product_Acrynm,CPRCode:bigint,U_ID", "U1,WEB,FX,SPOT,5,G1");

            var (status, body) = Soap("LoginChannelProductMap", "ILoginChannelProductMap", "DB_InsertLoginChannelProduct", "<struser>U1</struser><strchannel>WEB</strchannel><strproduct>FX</strproduct>"
                + "<strSubproduct>SPOT</strSubproduct><strCPRCode>5</strCPRCode><strUId>G1</strUId><GS_Type>S</GS_Type>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertLoginChannelProductResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM ", sql);
            Assert.Contains("LoginID in (Select L_ID From ", sql);
            Assert.Contains("Values (@struser, @strchannel, @strproduct,@strSubproduct,@strPriority,@strCPRCode,@strUId,@L_Id_GS_Type)", sql);
            Assert.Contains("@L_Id_GS_Type=S", sql);
        }

        /// <summary>
        /// The priority is set for the login, channel and product, bound as parameters. The SQL
        /// text includes COMMIT TRANSACTION.
        /// </summary>
        [Fact]
        public void LoginChannelProductMap_DB_UpdateLoginChannelProduct_SetsTheLoginsPriorityInATransaction()
        {
            // One for the family of writes that bind their arguments to one statement (DB_UpdateUserGroupChannelProduct, DB_DeleteLoginChannelProduct, DB_DeleteUserGroupChannelProduct).
            var (status, body) = Soap("LoginChannelProductMap", "ILoginChannelProductMap", "DB_UpdateLoginChannelProduct", "<struser>U1</struser><strchannel>WEB</strchannel><strproduct>FX</strproduct><strSubproduct>SPOT</strSubproduct><strPriority>2</strPriority>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdateLoginChannelProductResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE LOGINID=@struser AND CHANNEL_NAME=@strchannel AND PRODUCT_NAME=@strproduct", sql);
            Assert.Contains("@strPriority=2", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        /// <summary>
        /// The seeded row links U1 to WEB and FX, so U1 answers true and U2 answers false.
        /// </summary>
        [Fact]
        public void LoginChannelProductMap_DB_Get_IsExist_Channel_Product_Map_IsTrueForALinkedLoginOnly()
        {
            _b.Rows("LOGIN_CHANNELPRODUCT_MAP", "LOGINID,CHANNEL_NAME,PRODUCT_NAME", "U1,WEB,FX");

            var (status, body) = Soap("LoginChannelProductMap", "ILoginChannelProductMap", "DB_Get_IsExist_Channel_Product_Map", "<loginId>U1</loginId><strChannel>WEB</strChannel><strProduct>FX</strProduct>");
            var (_, other) = Soap("LoginChannelProductMap", "ILoginChannelProductMap", "DB_Get_IsExist_Channel_Product_Map", "<loginId>U2</loginId><strChannel>WEB</strChannel><strProduct>FX</strProduct>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Get_IsExist_Channel_Product_MapResult>true<", body);
            Assert.Contains("DB_Get_IsExist_Channel_Product_MapResult>false<", other);
        }

        /// <summary>
        /// The first entry is inserted with its key, parent and manager bound. The last entry is
        /// not processed, so its manager name is never bound.
        /// </summary>
        [Fact]
        public void LoginRMMap_DB_Insert_Update_LoginRM_Map_InsertsANewMappingOfTheLoginWithoutTheLastEntry()
        {
            _b.Rows("Login_RM_Map", "LRM_Id:int,LoginID,Rel_Manager_Name,RM_Group_Key", "3,LM1,Bob,G9");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginRMMap\"";

            var (status, body) = Soap("LoginRMMap", "ILoginRMMap", "DB_Insert_Update_LoginRM_Map", "<I_strInsertAuditTrail>N</I_strInsertAuditTrail><I_strLoginId>LM1</I_strLoginId><I_EntityId>3</I_EntityId>"
                + "<strIPAddress>127.0.0.1</strIPAddress><strAPUser>OPS</strAPUser><I_udtLoginRMMap " + dc + "><a:RM_Map><a:RM_Group_Key>G1</a:RM_Group_Key><a:RM_Manager_Name>Ann</a:RM_Manager_Name>"
                + "<a:RM_Parent_Group_key>P1</a:RM_Parent_Group_key></a:RM_Map><a:RM_Map><a:RM_Manager_Name>Last</a:RM_Manager_Name></a:RM_Map></I_udtLoginRMMap>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_LoginRM_MapResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Login_RM_Map With(ROWLOCK) (LoginId,RM_Group_Key,RM_Parent_Group_Key,Rel_Manager_Name) VALUES ( @I_strLoginId ,@RM_Group_Key ,@RM_Parent_Group_key,@RM_Manager_Name )", sql);
            Assert.Contains("@RM_Manager_Name=Ann", sql);
            Assert.DoesNotContain("@RM_Manager_Name=Last", sql);
        }

        [Fact]
        public void LoginRMMap_DB_Delete_UserGroup_Dealer_RM_DeletesTheMappingsOfTheGroupsLoginsInTheEntity()
        {
            var (status, body) = Soap("LoginRMMap", "ILoginRMMap", "DB_Delete_UserGroup_Dealer_RM", "<UsrGrp>G7</UsrGrp><I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Delete_UserGroup_Dealer_RMResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..login_rm_map", sql);
            Assert.Contains("Where  U.u_id= L.u_id and L.u_id = @UsrGrp AND Users_entity_id=@I_EntityId)", sql);
            Assert.Contains("@UsrGrp=G7", sql);
        }

        /// <summary>
        /// Approved copies pending values into the live columns and binds the status. "rejected" in
        /// lower case sets the sub-status back to PENDING and stores the remarks for holder 45.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Set_Customer_ApprovedRejected_ApprovesWithThePendingValuesOrSendsBackToPending()
        {
            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Set_Customer_ApprovedRejected", "<sStatus>Approved</sStatus><AH_Id>44</AH_Id><Remarks>ok</Remarks><LoginUser>CK1</LoginUser>");
            var (_, rejected) = Soap("CustomerProfile", "ICustomerProfile", "DB_Set_Customer_ApprovedRejected", "<sStatus>rejected</sStatus><AH_Id>45</AH_Id><Remarks>no</Remarks><LoginUser>CK1</LoginUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Set_Customer_ApprovedRejectedResult>true<", body);
            Assert.Contains("DB_Set_Customer_ApprovedRejectedResult>true<", rejected);
            string sql = _b.SqlOutput;
            Assert.Contains("AH_Verified_YN_FLag = 0", sql);
            Assert.Contains(",AH_Professional_Investor_YN = AH_Professional_Investor_YN_Pending", sql);
            Assert.Contains("@sStatus=Approved", sql);
            Assert.Contains("AH_Sub_Status = 'PENDING' , AH_Misc_9 = @Remarks WHERE AH_Id = @AH_Id", sql);
            Assert.Contains("@AH_Id=45", sql);
        }

        /// <summary>
        /// The gender is set by CIF number, and both values are bound.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Set_Gender_SetsTheGenderOfTheCIF()
        {
            // One for the family of writes that bind their arguments to one UPDATE (DB_Set_Customer_Deactivated).
            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Set_Gender", "<Str_AH_CIF_No>CIF9</Str_AH_CIF_No><Str_AH_Gender>F</Str_AH_Gender>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Set_GenderResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE Account_Holder SET AH_Gender = @Str_AH_Gender", sql);
            Assert.Contains("@Str_AH_CIF_No=CIF9", sql);
        }

        /// <summary>
        /// Customer 501 has a deal and 502 has a note, so both answer true. Customer 503 has
        /// neither and answers false.
        /// </summary>
        [Fact]
        public void CustomerProfile_Get_Active_Holding_Checking_IsTrueForAnActiveDealOrNote()
        {
            _b.Rows("Deals", "CustomerID", "501");
            _b.Rows("note_deals", "Customer_Id", "502");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "Get_Active_Holding_Checking", "<CustomerID>501</CustomerID>");
            var (_, note) = Soap("CustomerProfile", "ICustomerProfile", "Get_Active_Holding_Checking", "<CustomerID>502</CustomerID>");
            var (_, none) = Soap("CustomerProfile", "ICustomerProfile", "Get_Active_Holding_Checking", "<CustomerID>503</CustomerID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_Active_Holding_CheckingResult>true<", body);
            Assert.Contains("Get_Active_Holding_CheckingResult>true<", note);
            Assert.Contains("Get_Active_Holding_CheckingResult>false<", none);
        }

        /// <summary>
        /// Unmapping sets the book to an empty string for the active dealer with id 16. The dealer
        /// row is logged under sequence 9, the seeded count of 8 plus one.
        /// </summary>
        [Fact]
        public void DealerBookMapping_DB_MappedBookfromDealer_ClearsTheDealersBookAndLogsItBeforeAndAfter()
        {
            _b.Rows("SysColumns", "name", "Other");
            _b.Rows("DealerDetails_Log", "Cnt:int", "8");

            var (status, body) = Soap("DealerBookMapping", "IDealerBookMapping", "DB_MappedBookfromDealer", "<EntityMode>Y</EntityMode><strUnBookName>North</strUnBookName><strDealerID>16</strDealerID>"
                + "<strDealerName>Ann</strDealerName><strUserName>OPS</strUserName><ip_address>127.0.0.1</ip_address><strEntityID>3</strEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_MappedBookfromDealerResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" ..DealerDetails  set BookName=''", sql);
            Assert.Contains("WHERE DealerId=@strDealerID And DealerActivationFlag = 0", sql);
            Assert.Contains("@strDealerID=16", sql);
            Assert.Contains("@O_strSequenceId=9", sql);
        }

        /// <summary>
        /// Namespace of the dealer-book mapping contract, used for the dealer lists below.
        /// </summary>
        private const string Db = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.DealerBookMapping\"";

        /// <summary>
        /// Each listed dealer gets the book. The dealer is matched by id, by name and by an
        /// activation flag of 0. The seeded count of 2 gives sequence 3.
        /// </summary>
        [Fact]
        public void DealerBookMapping_DB_MapUnmappedDealerToBook_MovesEachDealerOfTheListToTheBook()
        {
            _b.Rows("SysColumns", "name", "Other");
            _b.Rows("DealerDetails_Log", "Cnt:int", "2");

            var (status, body) = Soap("DealerBookMapping", "IDealerBookMapping", "DB_MapUnmappedDealerToBook", "<EntityMode>Y</EntityMode><strEntityID>3</strEntityID><BookName>South</BookName><strUserName>OPS</strUserName>"
                + "<ip_address>127.0.0.1</ip_address><I_MapUnmappedDealerToBookDetail " + Db + "><a:MapUnmappedDealerToBookDetail><a:UDealerID>21</a:UDealerID><a:UDealerName>Cy</a:UDealerName></a:MapUnmappedDealerToBookDetail></I_MapUnmappedDealerToBookDetail>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_MapUnmappedDealerToBookResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..DealerDetails WITH(ROWLOCK) set BookName=@BookName", sql);
            Assert.Contains("WHERE DealerId=@dtTableUDealer1 And DealerActivationFlag = 0 AND DealerName=@dtTableUDealer", sql);
            Assert.Contains("@dtTableUDealer1=21", sql);
            Assert.Contains("@dtTableUDealer=Cy", sql);
            Assert.Contains("@O_strSequenceId=3", sql);
        }

        /// <summary>
        /// Each listed dealer's book is cleared. The dealer is matched by id, name and an
        /// activation flag of 0, and the seeded count of 6 gives sequence 7.
        /// </summary>
        [Fact]
        public void DealerBookMapping_DB_UnmapDealersfromBook_ClearsTheBookOfEachDealerOfTheList()
        {
            _b.Rows("SysColumns", "name", "Other");
            _b.Rows("DealerDetails_Log", "Cnt:int", "6");

            var (status, body) = Soap("DealerBookMapping", "IDealerBookMapping", "DB_UnmapDealersfromBook", "<EntityMode>Y</EntityMode><strUserName>OPS</strUserName><strBookName>South</strBookName><strEntityID>3</strEntityID>"
                + "<ip_address>127.0.0.1</ip_address><I_UnmapDealersfromBookDetail " + Db + "><a:UnmapDealersfromBookDetail><a:UDealerID>22</a:UDealerID><a:UDealerName>Di</a:UDealerName></a:UnmapDealersfromBookDetail></I_UnmapDealersfromBookDetail>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UnmapDealersfromBookResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..DealerDetails WITH(ROWLOCK) set BookName=''", sql);
            Assert.Contains("WHERE DealerId=@dtTableMappedDealer1 And DealerActivationFlag = 0 AND DealerName=@dtTableMappedDealer", sql);
            Assert.Contains("@dtTableMappedDealer1=22", sql);
            Assert.Contains("@dtTableMappedDealer=Di", sql);
            Assert.Contains("@O_strSequenceId=7", sql);
        }

        /// <summary>
        /// With blnSetLatest and sUpdateLatestARMCodeInCustomerSetup Y, the customer's rows in the
        /// group are deleted. BranchNo is then set to the group read from the log (Wealth), with
        /// the id written as 601.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Delete_Group_Customers_AuditsDeletesAndSetsTheLatestGroupAsTheARMCode()
        {
            // The selected list ends with an empty entry, which the delete leaves out.
            _b.Rows("SysColumns", "COLUMN_NAME");
            _b.Rows("CustomerGroup_Log", "Cnt:int,CustomerGroup", "4,Wealth");
            string customer = "<a:CustomerGroupData><a:CustomerGroup>Retail</a:CustomerGroup><a:CustomerId>601</a:CustomerId><a:CustomerName>Amend Co</a:CustomerName></a:CustomerGroupData>";

            var (status, body) = GroupMap("Delete_Group_Customers", "<I_EntityId>3</I_EntityId><I_GroupName>Retail</I_GroupName><I_Customers " + Cg + ">" + customer + "<a:CustomerGroupData/></I_Customers>"
                + "<blnRemoveMap>false</blnRemoveMap><blnSetLatest>true</blnSetLatest><I_CustomerGroup " + Cg + ">" + customer + "</I_CustomerGroup><strUser>OPS</strUser><IPAddress>127.0.0.1</IPAddress>"
                + "<objconfit " + Cg + "><a:sUpdateLatestARMCodeInCustomerSetup>Y</a:sUpdateLatestARMCodeInCustomerSetup></objconfit>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_Group_CustomersResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..CustomerGroup WHERE CustomerGroup='Retail' AND CustomerID = '601'", sql);
            Assert.Contains("SET BranchNo = 'Wealth'  WHERE CustomerID = 601", sql);
        }

        /// <summary>
        /// The same request with the setting N still deletes the customer's row but sends no update
        /// of BranchNo.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Delete_Group_Customers_LeavesTheARMCodeWhenTheSettingIsOff()
        {
            _b.Rows("SysColumns", "COLUMN_NAME");
            _b.Rows("CustomerGroup_Log", "Cnt:int,CustomerGroup", "4,Wealth");
            string customer = "<a:CustomerGroupData><a:CustomerGroup>Retail</a:CustomerGroup><a:CustomerId>601</a:CustomerId><a:CustomerName>Amend Co</a:CustomerName></a:CustomerGroupData>";

            var (status, body) = GroupMap("Delete_Group_Customers", "<I_EntityId>3</I_EntityId><I_GroupName>Retail</I_GroupName><I_Customers " + Cg + ">" + customer + "<a:CustomerGroupData/></I_Customers>"
                + "<blnRemoveMap>false</blnRemoveMap><blnSetLatest>true</blnSetLatest><I_CustomerGroup " + Cg + ">" + customer + "</I_CustomerGroup><strUser>OPS</strUser><IPAddress>127.0.0.1</IPAddress>"
                + "<objconfit " + Cg + "><a:sUpdateLatestARMCodeInCustomerSetup>N</a:sUpdateLatestARMCodeInCustomerSetup></objconfit>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_Group_CustomersResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..CustomerGroup WHERE CustomerGroup='Retail' AND CustomerID = '601'", sql);
            Assert.DoesNotContain("SET BranchNo", sql);
        }

        /// <summary>
        /// Only the mapped customers of the asked RM group come back. The customer name is joined
        /// to CustomerDetails, and the entity is written as the literal 5.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_Mapped_Customers_From_Customer_Group_ReadsTheRMsActiveCustomersOfTheGroup()
        {
            _b.Rows("RM_Customer_Group_Map", "Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type,RM_Group_Name", "Retail,Acme,S,S,Team A", "Retail,Other,S,S,Team B");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Read_Mapped_Customers_From_Customer_Group",
                "{\"oInput\":{\"RM_Group_Name\":\"Team A\",\"Rel_Manager_Name\":\"Ann\",\"Customer_Group_Name\":\"Retail\",\"EntityID\":5},\"strOrderByColumnName\":\"\",\"I_Entity_Id\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Customer_Name\":\"Acme\"", body);
            Assert.DoesNotContain("Other", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND CGR.Customer_Name = CD.CustomerName", sql);
            Assert.Contains("AND Customer_Entity_Id=5", sql);
        }

        /// <summary>
        /// Only the customers of entity 5 come back. The entity and the RM group are written as
        /// literals.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_CustomerNames_For_Mapping_ReadsTheEntitysUngroupedCustomers()
        {
            _b.Rows("CustomerDetails", "CustomerId:bigint,CustomerName,Customer_Entity_Id:int", "501,Acme,5", "502,Other,6");

            var (status, body) = _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/Get_CustomerNames_For_Mapping", "{\"oInput\":{\"RM_Group_Name\":\"Team N\",\"Rel_Manager_Name\":\"Ann\",\"EntityID\":5}}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"CustomerName\":\"Acme\"", body);
            Assert.DoesNotContain("Other", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND CS_Entity_Id= 5", sql);
            Assert.Contains("where RM_Group_Name = 'Team N'", sql);
        }
            /// <summary>
            /// Posts a JSON body to an operation of the customer RM setup service.
            /// </summary>
            private (System.Net.HttpStatusCode, string) RmSetup(string operation, string json)
        {
            return _b.PostJson(_b.Address(Part, "CustomerRMSetup") + "/" + operation, json);
        }

        /// <summary>
        /// The JSON fragment for the oInput argument, placed inside the bodies below.
        /// </summary>
        private const string RmInput = "\"oInput\":{\"RM_Group_Name\":\"Team A\",\"Rel_Manager_Name\":\"Ann\",\"Customer_Group_Name\":\"Retail\",\"Customer_Name\":\"Acme\",\"EntityID\":5,\"UserID\":\"MK1\",\"IPAddress\":\"127.0.0.1\"}";

        /// <summary>
        /// The seeded IsIdentity of 1 turns into true in the answer.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_Identity_AnswersWhetherTheColumnIsAnIdentity()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            var (status, body) = RmSetup("Get_Identity", "{\"Tablename\":\"RM_Customer_Group_Map_Log\",\"ColumnName\":\"Audit_Id\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
        }

        /// <summary>
        /// The bare number 5 is the whole JSON body, the entity. Only that entity's dealer comes
        /// back, and the NOT IN leaves out dealers already listed in RM_Group_Details.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_RM_ListsTheEntitysActiveDealersOutsideAnyRMGroup()
        {
            _b.Rows("DealerDetails", "DealerId,DealerName,Dealer_Entity_Id:int", "15,Bo Tan,5", "16,Cy Lim,6");

            var (status, body) = RmSetup("Get_RM", "5");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DealerName>Bo Tan<", body);
            Assert.DoesNotContain("Cy Lim", body);
            Assert.Contains("And DealerName NOT IN (Select Distinct Rel_Manager_name FROM RM_Group_Details", _b.SqlOutput);
        }

        /// <summary>
        /// The display-order setting is given in lower case and still orders the root list by group
        /// name. The manager list carries 0 AS RM_ID and is ordered by group and RM name.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_All_RMGroups_ReadsTheRootChildAndManagerListsInTheSettingsOrder()
        {
            // Over REST only the bool comes back, not the ref lists.
            _b.Settings("RMGroupSetupDisplayOrderKey,rm group,5,");

            var (status, body) = RmSetup("Get_All_RMGroups", "{\"oRMoutput1\":null,\"oRMoutput2\":null,\"oRMoutput3\":null,\"I_EntityId\":5}");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key", sql);
            Assert.Contains(", 0 AS RM_ID", sql);
            Assert.Contains("Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name", sql);
        }

        /// <summary>
        /// The group and the entity are written as quoted literals, and the parent and a child
        /// group come back.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_ParentRMGroup_Of_RMGroup_AnswersTheParentAndAChildOfTheGroup()
        {
            _b.Rows("RM_Group_Master", "Parent,Child", "Team P,Team C");

            var (status, body) = RmSetup("Get_ParentRMGroup_Of_RMGroup", "{\"strGroup\":\"Team A\",\"I_Entity_Id\":\"5\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ParentGroup>Team P<", body);
            Assert.Contains("ChildGroup>Team C<", body);
            Assert.Contains("WHERE RGP.RM_Group_Name = 'Team A' AND RGC.RM_Entity_Id = '5'", _b.SqlOutput);
        }

        /// <summary>
        /// Under group-based mapping, the manager's own mappings are united with the mappings of
        /// the parent group read from RM_Group_Master, here Team P. Rows with an empty manager name
        /// match too.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_Mapped_CustomerGroups_And_Single_Customers_AddsTheParentGroupsMappingsUnderGroupBasedMapping()
        {
            _b.Settings("EnableGroupBasedMapping,Y,5,");
            _b.Rows("RM_Group_Master", "Parent,Child", "Team P,");
            _b.Rows("RM_Customer_Group_Map", "Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type", "Retail,Acme,S,G");

            var (status, body) = RmSetup("Read_Mapped_CustomerGroups", "{" + RmInput + ",\"strOrderByColumnName\":\"\",\"I_Entity_Id\":5}");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Customer_Name\":\"Acme\"", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND (LTRIM(RTRIM(Rel_Manager_Name))='Ann' OR Rel_Manager_Name = '') AND RM_GS_Type ='S'", sql);
            Assert.Contains(" UNION SELECT DISTINCT Customer_Group_Name,CD.CustomerName As Customer_Name,RM_GS_Type,Customer_GS_Type  FROM", sql);
            Assert.Contains("WHERE RM_Group_Name='Team P' AND (LTRIM(RTRIM(Rel_Manager_Name))='Ann'", sql);
            Assert.Contains("Order by Customer_Group_Name", sql);
        }

        /// <summary>
        /// A manager without a group, and a group without a manager, each read the mapped groups'
        /// customers through the customer-group table, keeping only active customers. The
        /// group-only query uses the parent group read from RM_Group_Master.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_Mapped_CustomerGroups_And_Single_Customers_JoinsTheMappedGroupsToTheirCustomersForAManagerOrAGroupAlone()
        {
            _b.Settings("EnableGroupBasedMapping,Y,5,");
            _b.Rows("RM_Group_Master", "Parent,Child", "Team P,");
            _b.Rows("RM_Customer_Group_Map", "Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type", "Retail,Acme,S,G");

            var (status, body) = RmSetup("Read_Mapped_CustomerGroups", "{\"oInput\":{\"RM_Group_Name\":\"\",\"Rel_Manager_Name\":\"Ann\",\"EntityID\":5},\"strOrderByColumnName\":\"\",\"I_Entity_Id\":5}");
            var (groupStatus, groupBody) = RmSetup("Read_Mapped_CustomerGroups", "{\"oInput\":{\"RM_Group_Name\":\"Team A\",\"Rel_Manager_Name\":\"\",\"EntityID\":5},\"strOrderByColumnName\":\"\",\"I_Entity_Id\":5}");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.True(200 == (int)groupStatus, groupBody);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE (LTRIM(RTRIM(Rel_Manager_Name))='Ann' OR Rel_Manager_Name = '') AND Access_Type='Y' AND Customer_GS_Type='G' AND CD.CustomerName = CG.CustomerName AND CG.CustomerGroup = CGR.Customer_Group_Name AND CD.CustomerActivationFlag=0", sql);
            Assert.Contains("WHERE RM_Group_Name='Team P' AND Access_Type='Y'  AND Customer_GS_Type='G' AND CD.CustomerName = CG.CustomerName AND CG.CustomerGroup = CGR.Customer_Group_Name AND CD.CustomerActivationFlag=0", sql);
        }

        /// <summary>
        /// The order text is not put into the SQL. The statement still ends with the default order
        /// by group name and customer name.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_Mapped_Customer_Names_ReadsTheManagersCustomersAndIgnoresAnUnsafeOrder()
        {
            _b.Rows("RM_Customer_Group_Map", "Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type,CustomerID", "Retail,Acme,S,S,501");

            var (status, body) = RmSetup("Read_Mapped_Customer_Names",
                "{\"oInput\":{\"RM_Group_Name\":\"\",\"Rel_Manager_Name\":\"Ann\",\"Customer_Group_Name\":\"\",\"EntityID\":5},\"strOrderByColumnName\":\"1;DROP TABLE X\",\"I_Entity_Id\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("FROM RM_Customer_Group_Map CGR WITH(NOLOCK)", sql);
            Assert.Contains("WHERE LTRIM(RTRIM(Rel_Manager_Name))='Ann' AND Access_Type='Y'  AND CGR.Customer_Name = CD.CustomerName", sql);
            Assert.Contains("AND Customer_Entity_Id=5 Order by Customer_Group_Name,Customer_Name", sql);
        }

        /// <summary>
        /// The RM's mappings of the group are deleted where their customer is in the temporary
        /// table. They are reinserted from that table, and the temporary table is then dropped.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Bulk_Insert_CustomerGroup_RM_Mapping_ReplacesTheGroupsMappingsFromTheTemporaryTable()
        {
            var (status, body) = RmSetup("Bulk_Insert_CustomerGroup_RM_Mapping", "{\"I_strCustGroupName\":[\"Retail\"]," + RmInput + ",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..RM_Customer_Group_Map WHERE Customer_Group_Name='Retail' AND RM_Group_Name ='Team A' AND LTRIM(RTRIM(Rel_Manager_Name))='Ann' AND Customer_Name IN( SELECT Customer_Name FROM #Temp_RCMap", sql);
            Assert.Contains("SELECT CustomerGroup , Customer_Name, RM_GS_Type,Customer_GS_Type,Access_Type,Valid_From,Valid_To,Created_By,Created_At,RM_Group_Name,Rel_Manager_Name FROM #Temp_RCMap", sql);
            Assert.Contains("DROP TABLE #Temp_RCMap", sql);
        }

        /// <summary>
        /// With the three settings on, the temporary table is filled with MainRM_YN, CustomerId and
        /// RM_Id, and the insert lists those columns.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Bulk_Insert_CustomerGroup_RM_Mapping_FillsTheTemporaryTableWithTheColumnsTheInsertTakesUnderTheSettings()
        {
            _b.Settings("EnableGroupBasedMapping,YES,5,", "EnableCustomerRMMapHistory,YES,5,", "StoreIDFieldsInLRCMappingTables,Y,5,");

            var (status, body) = RmSetup("Bulk_Insert_CustomerGroup_RM_Mapping", "{\"I_strCustGroupName\":[\"Retail\"]," + RmInput + ",\"I_EntityId\":5}");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SELECT 'Retail' as CustomerGroup,'' as Customer_Name,'S' RM_GS_Type,'G' Customer_GS_Type", sql);
            Assert.Contains("GetDate() as Created_At,'Y' AS MainRM_YN,'0' as CustomerId,RGD.RM_Id,'Team A' as RM_Group_Name , 'Ann' as Rel_Manager_Name INTO #Temp_RCMap", sql);
            Assert.Contains("Created_At,MainRM_YN,CustomerId,RM_Id,RM_Group_Name,Rel_Manager_Name", sql);
        }

        /// <summary>
        /// The selected mapping is logged with action 'D' and the user, all as literals, and then
        /// deleted by group, group name, trimmed manager and customer.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_DB_Update_DeleteSelected_Customer_AuditsEachSelectedMappingAndDeletesThem()
        {
            _b.Rows("RM_Customer_Group_Map", "RCM_Id,RM_Group_Name,Rel_Manager_Name,Customer_Group_Name,Customer_Name,EntityID:bigint", "9,Team A,Ann,Retail,Acme,5");
            _b.Rows("RM_Customer_Group_Map_Log", "Cnt:int", "3");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            _b.Rows("SysColumns", "COLUMN_NAME");

            var (status, body) = RmSetup("DB_Update_DeleteSelected_Customer", "{" + RmInput + ",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES ('9','Team A','Ann','','','Retail','Acme','','','','','','D','MK1',", sql);
            Assert.Contains("..RM_Customer_Group_Map  WHERE RM_Group_Name ='Team A'  and Customer_Group_Name = 'Retail' and LTRIM(RTRIM(Rel_Manager_Name)) = 'Ann' and Customer_Name = 'Acme'", sql);
        }

        /// <summary>
        /// The empty Cnt row gives no log count. The first entry is logged with 'D' and deleted,
        /// and the entry named Last is not processed.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Update_Customer_RM_Map_AuditsAndDeletesEachMappingButTheLast()
        {
            _b.Rows("RM_Customer_Group_Map_Log", "Cnt:int", "");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            _b.Rows("SysColumns", "COLUMN_NAME");

            var (status, body) = RmSetup("Update_Customer_RM_Map", "{\"IA_CustomerMap\":[" + RmSetupMap + ",{\"RM_Group_Name\":\"Last\"}],\"IPAdress\":\"127.0.0.1\",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(",'D','MK1',", sql);
            // The line breaks are removed so the WHERE, which spans several lines in the SQL,
            // matches as one string.
            Assert.Contains("WHERE RM_Group_Name = 'Team A' AND   LTRIM(RTRIM(Rel_Manager_Name)) = 'Ann' AND  Customer_Group_Name = 'Retail' AND  Customer_Name = 'Acme'", sql.Replace("\r", "").Replace("\n", " "));
            Assert.DoesNotContain("RM_Group_Name = 'Last'", sql);
        }

        /// <summary>
        /// The RM group and the trimmed manager name are written as literals, and customers come
        /// through an IN over CustomerDetails.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_All_Customer_RM_Map_Data_ReadsTheManagersMappingsOfActiveCustomers()
        {
            _b.Rows("RM_Customer_Group_Map", "RM_Group_Name,Rel_Manager_Name,Customer_Name", "Team A,Ann,Acme");

            var (status, body) = RmSetup("Read_All_Customer_RM_Map_Data", "{\"RM_Group_Name\":\"Team A\",\"RM_Manager_Name\":\"Ann\",\"EntityID\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>Acme<", body);
            // Removing the line breaks lets the multi-line IN clause match as one string.
            string sql = _b.SqlOutput.Replace("\r", "").Replace("\n", " ");
            Assert.Contains("AND RM_Group_Name='Team A'", sql);
            Assert.Contains("AND LTRIM(RTRIM(Rel_Manager_Name)) ='Ann'", sql);
            Assert.Contains("AND RCM.Customer_Name IN   (  SELECT CustomerName", sql);
        }

        /// <summary>
        /// The bare 5 is the entity, written into the SQL as a literal. The entity's RM groups come
        /// back.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_Mapped_Customer_RM_Groups_ReadsTheGroupsOfTheEntity()
        {
            _b.Rows("RM_Customer_Group_Map", "RM_Group_Name", "Team A");

            var (status, body) = RmSetup("Get_Mapped_Customer_RM_Groups", "5");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            Assert.Contains("WHERE RM_Entity_Id = 5)", _b.SqlOutput);
        }

        /// <summary>
        /// The RM name search is bound with % on both sides, so the name is found anywhere in the
        /// group's RM names.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_FindRM_Names_From_RMGroup_SearchesTheNameAnywhereInTheGroupsActiveRMs()
        {
            // One for the family of reads that bind their arguments and answer the rows (Find_RMGroups, Read_Mapped_RM_Names).
            _b.Rows("RM_Group_Master", "RM_Id:int,Rel_manager_name", "44,Ann Lee");

            var (status, body) = RmSetup("FindRM_Names_From_RMGroup", "{\"I_strRMGroupName\":\"Team A\",\"I_EntityId\":\"5\",\"searchRMName\":\"Ann\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_manager_name>Ann Lee<", body);
            Assert.Contains("@searchRMName=%Ann%", _b.SqlOutput);
        }

        /// <summary>
        /// The manager's mapped groups and single customers come back together, ordered by group
        /// name. The RM group and the manager are bound.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Find_Mapped_CustomerGroups_And_Single_Customers_UnitesTheManagersGroupsAndSingles()
        {
            _b.Rows("RM_Customer_Group_Map", "Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type", "Retail,,S,G");

            var (status, body) = RmSetup("Find_Mapped_CustomerGroups_And_Single_Customers",
                "{\"strSearchMCustomerGorup\":\"Ret\",\"I_strRelManagerName\":\"Ann\",\"I_strGroupName\":\"Team A\",\"I_EntityId\":5,\"strOrderByColumnName\":\"\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Group_Name>Retail<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE RM_Group_Name=@I_strGroupName AND Rel_Manager_Name=@I_strRelManagerName AND Access_Type='Y' AND Customer_GS_Type='S'", sql);
            Assert.Contains("Order by Customer_Group_Name", sql);
        }

        /// <summary>
        /// The group name is written as a literal, and the customer text is bound with % on both
        /// sides for the LIKE.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Find_Mapped_Customers_From_Customer_Group_SearchesTheManagersCustomersOfTheGroup()
        {
            _b.Rows("RM_Customer_Group_Map", "Customer_Name,Customer_Group_Name,RM_GS_Type,Customer_GS_Type", "Acme,Retail,S,S");

            var (status, body) = RmSetup("Find_Mapped_Customers_From_Customer_Group",
                "{\"strSearchCustomer\":\"Ac\",\"I_strRelManagerName\":\"Ann\",\"I_strRMGroupName\":\"Team A\",\"I_strCustomerGroupName\":\"Retail\",\"I_EntityId\":5,\"strOrderByColumnName\":\"\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND Access_Type='Y' AND Customer_Group_Name='Retail'", sql);
            Assert.Contains("AND CD.CustomerName LIKE @strSearchCustomer", sql);
            Assert.Contains("@strSearchCustomer=%Ac%", sql);
        }

        /// <summary>
        /// Each customer is marked by whether the RM maps it. The outer query keeps the rows whose
        /// MAPPED_YN equals the bound flag, N here, and orders them by customer name.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Find_Unmapped_Customer_From_CUSGRP_KeepsTheCustomersOfTheAskedMappedFlag()
        {
            // The stand-in answers from the first table named after a FROM: the sub-select's.
            _b.Rows("RM_Customer_Group_Map", "Customer_Name,MAPPED_YN", "Acme,N");

            var (status, body) = RmSetup("Find_Unmapped_Customer_From_CUSGRP",
                "{\"strSearchUCustomer\":\"Ac\",\"I_strRelManagerName\":\"Ann\",\"I_strRMGroupName\":\"Team A\",\"I_strCustomerGroupName\":\"Retail\",\"I_EntityId\":5,\"strOrderByColumnName\":\"\",\"strMappedYN\":\"N\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("CASE WHEN CD.CustomerID IN(SELECT DISTINCT CD.CustomerID FROM", sql);
            Assert.Contains(" )A Where A.MAPPED_YN=@strMappedYN ORDER BY Customer_Name ASC", sql);
            Assert.Contains("@strMappedYN=N", sql);
        }

        /// <summary>
        /// The customer groups already mapped to the RM are left out through the bound RM name. The
        /// search text is bound with % on both sides.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Find_UCustomerGroups_For_Mapping_LeavesOutTheGroupsMappedToTheRM()
        {
            _b.Rows("CustomerGroup", "CustomerGroup", "Retail");

            var (status, body) = RmSetup("Find_UCustomerGroups_For_Mapping", "{\"strUCustomergroup\":\"Ret\",\"I_strRMGroup\":\"Team A\",\"I_strRMName\":\"Ann\",\"I_lngEntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Retail", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND CD.CustomerName = CG.CustomerName", sql);
            Assert.Contains("AND Rel_Manager_Name = @I_strRMName", sql);
            Assert.Contains("@strUCustomergroup=%Ret%", sql);
        }

        /// <summary>
        /// With StoreIDFieldsInLRCMappingTables on for entity 5, the RM details are joined to the
        /// dealers by id. The bare 5 is the entity.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_RM_Names_FOR_Mapping_MatchesTheDealersByIdUnderTheSetting()
        {
            _b.Settings("StoreIDFieldsInLRCMappingTables,Y,5,");
            _b.Rows("RM_Group_Details", "Rel_Manager_Name,RM_ID:bigint", "Ann,44");

            var (status, body) = RmSetup("Read_RM_Names_FOR_Mapping", "5");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Ann<", body);
            Assert.Contains("RD.RM_Id = DD.DealerId", _b.SqlOutput);
        }

        /// <summary>
        /// Comma-separated manager names go to the database's split function as one parameter. With
        /// the setting on, the select adds RM_ID and CustomerID.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_All_Mapping_Info_For_Selected_RM_Customer_SplitsTheListsAndAddsTheIdsUnderTheSetting()
        {
            _b.Settings("StoreIDFieldsInLRCMappingTables,Y,5,");
            _b.Rows("RM_Customer_Group_Map", "RM_Group_Name,Rel_Manager_Name,Customer_Name", "Team A,Ann,Acme");

            var (status, body) = RmSetup("Read_All_Mapping_Info_For_Selected_RM_Customer", "{\"sRel_Manager_Names\":\"Ann,Bob\",\"sCustomer_Names\":\"Acme\",\"I_lngEntityId\":5}");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(",RM_ID,CustomerID", sql);
            Assert.Contains(".dbo.split(@Rel_Manager_Name,',')", sql);
            Assert.Contains("@Rel_Manager_Name=Ann,Bob", sql);
        }

        /// <summary>
        /// The RMs already mapped to the customer are left out by name through NOT IN. The rest
        /// come back ordered by RM name descending, with the customer bound.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_RMGroups_For_Selected_RM_LeavesOutTheRMsAlreadyMappedToTheCustomerByName()
        {
            _b.Rows("RM_GROUP_DETAILS", "RM_Key,RM_Group_Key,Rel_Manager_Name,RM_Group_Name", "7,G1,Ann,Team A");

            var (status, body) = RmSetup("Get_RMGroups_For_Selected_RM", "{\"I_DealerName\":\"Ann\",\"I_strCustomerName\":\"Acme\",\"I_lngEntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Team A", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND Rel_Manager_Name NOT IN", sql);
            Assert.Contains("ORDER BY Rel_Manager_Name DESC", sql);
            Assert.Contains("@Customer_Name=Acme", sql);
        }

        /// <summary>
        /// With no manager name, the WHERE starts from 1=1 and adds no manager condition. All
        /// managers' customers of the entity come back, keeping only active and enabled customers.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_LRCAMD_Read_Mapped_Customer_Names_ReadsEveryManagersCustomersWhenNoManagerIsGiven()
        {
            _b.Rows("RM_Customer_Group_Map", "Customer_Name,CustomerId", "Acme,501");

            var (status, body) = RmSetup("LRCAMD_Read_Mapped_Customer_Names", "{\"oInput\":{\"Rel_Manager_Name\":\"\",\"EntityID\":5},\"strOrderByColumnName\":\"\",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>Acme<", body);
            Assert.Contains(" WHERE 1=1  AND CGR.Customer_Name = CD.CustomerName  AND CD.CustomerActivationFlag=0 AND DisabledFlag=0 AND Customer_Entity_Id=5 Order by Customer_Group_Name,Customer_Name", _b.SqlOutput);
        }

        /// <summary>
        /// Under group-based mapping, a customer is marked Y when the RM group maps it or the
        /// parent group (Team P) does. In the first case, a mapping with an empty manager name also
        /// counts.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP_MarksTheGroupsMappedToTheRMGroupOrItsParent()
        {
            _b.Settings("EnableGroupBasedMapping,Y,5,");
            _b.Rows("RM_Group_Master", "Parent,Child", "Team P,");
            _b.Rows("RM_Customer_Group_Map", "Customer_Name,MAPPED_YN,Customer_GS_Type", "Acme,Y,G");

            var (status, body) = RmSetup("Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP", "{" + RmInput + ",\"strOrderByColumnName\":\"\",\"I_EntityId\":5}");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"MAPPED_YN\":\"Y\"", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND (Rel_Manager_Name = 'Ann' OR COALESCE(Rel_Manager_Name,'') = '')  AND RM_Group_Name = 'Team A') THEN 'Y'", sql);
            Assert.Contains("AND RM_Group_Name = 'Team P') THEN 'Y'ELSE 'N' END AS MAPPED_YN", sql);
        }

        /// <summary>
        /// The given order column is not written into the subquery. The marked customers still come
        /// back.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP_LeavesTheOrderColumnOutOfTheSubquery()
        {
            _b.Rows("RM_Customer_Group_Map", "Customer_Name,MAPPED_YN,Customer_GS_Type", "Acme,Y,G");

            var (status, body) = RmSetup("Get_Map_UnMapped_Customers_From_Group_For_Mapping_CSP", "{" + RmInput + ",\"strOrderByColumnName\":\"Customer_Name DESC\",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"MAPPED_YN\":\"Y\"", body);
            Assert.DoesNotContain("Order by Customer_Name DESC", _b.SqlOutput);
        }
            /// <summary>
            /// Sends an operation of the login RM map contract through Soap.
            /// </summary>
            private (System.Net.HttpStatusCode, string) LoginRm(string operation, string body)
        {
            return Soap("LoginRMMap", "ILoginRMMap", operation, body);
        }

        [Fact]
        public void LoginRMMap_DB_Read_Group_Mapped_logins_SearchesTheActiveLoginsOfTheGroup()
        {
            // One for the family of login reads that bind their arguments and answer the rows (DB_Read_All_Users, DB_Read_All_UserGroups).
            _b.Rows("Login", "Users,Host", "LM1,h1");

            var (status, body) = LoginRm("DB_Read_Group_Mapped_logins", "<L_Id>G1</L_Id><I_EntityId>3</I_EntityId><strSearch>LM</strSearch>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Users>LM1<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND L.U_Id = @L_Id", sql);
            Assert.Contains("@strSearch=%LM%", sql);
        }

        /// <summary>
        /// With target details on, the root groups come back with their target frequency, where
        /// ISNULL turns a missing frequency into an empty string. A root is a group whose trimmed
        /// parent key is null or empty.
        /// </summary>
        [Fact]
        public void LoginRMMap_Get_RMGroups_0_ReadsTheRootGroupsWithTheirTargetsInTheGivenOrder()
        {
            // One for the root and child group reads (Get_RMGroups_1).
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_key", "G1,Team A,");

            var (status, body) = LoginRm("Get_RMGroups_0", "<I_EntityId>3</I_EntityId><I_blnGetTargetDetails>true</I_blnGetTargetDetails><I_sRMName></I_sRMName><RMGroupSetupDisplayOrderKey>RM GROUP</RMGroupSetupDisplayOrderKey>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(",ISNULL(RMM.RGM_Target_Profit_Frequency,'') RGM_Target_Profit_Frequency", sql);
            Assert.Contains("WHERE(RM_Entity_Id = 3) AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = '')) ORDER BY RMM.RM_Group_Name", sql);
        }

        /// <summary>
        /// With no display-order key, the groups are ordered by parent key. Only RMs among the
        /// entity's active dealers are kept, and every row carries 0 AS RM_ID.
        /// </summary>
        [Fact]
        public void LoginRMMap_Get_RMGroups_2_KeepsTheActiveDealersUnlessTheSettingShowsTheDeactivated()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_key,Rel_Manager_Name", "G1,Team A,,Ann");

            var (status, body) = LoginRm("Get_RMGroups_2", "<I_EntityId>3</I_EntityId><I_blnGetTargetDetails>false</I_blnGetTargetDetails><I_sRMName></I_sRMName><RMGroupSetupDisplayOrderKey></RMGroupSetupDisplayOrderKey>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(", 0 AS RM_ID", sql);
            Assert.Contains(" AND Rel_Manager_Name IN ( SELECT DealerName", sql);
            Assert.Contains("Where DealerActivationFlag = 0 AND Dealer_Entity_Id =3 ) WHERE RM_Entity_Id=3 Order By RMM.RM_Parent_Group_key", sql);
        }

        [Fact]
        public void LoginRMMap_Get_0_RMGroups_Of_Selected_RM_AddsTheParentsOfTheRMsChildGroups()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_key", "G1,Team A,");

            var (status, body) = LoginRm("Get_0_RMGroups_Of_Selected_RM", "<I_SRMName>Ann</I_SRMName><I_EntityId>3</I_EntityId><I_blnGetTargetDetails>false</I_blnGetTargetDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" UNION SELECT RMMP.RM_Group_Key, RMMP.RM_Group_Name, RMMP.RM_Parent_Group_key ", sql);
            Assert.Contains(" AND RMMC.RM_Group_Key IN (SELECT RM_Group_Key FROM", sql);
            Assert.Contains("@I_SRMName=Ann", sql);
        }

        /// <summary>
        /// The group form searches root groups whose name contains the text. The RM form keeps
        /// child groups whose key is among the RM's groups.
        /// </summary>
        [Fact]
        public void LoginRMMap_Get_0_RMGroups_Of_Selected_RM_Group_And_Get_1_RMGroups_Of_Selected_RM_FilterByGroupOrRMName()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_key", "G1,Team A,");

            var (status, body) = LoginRm("Get_0_RMGroups_Of_Selected_RM_Group", "<I_SRMName>Tea</I_SRMName><I_EntityId>3</I_EntityId><I_blnGetTargetDetails>false</I_blnGetTargetDetails>");
            var (_, child) = LoginRm("Get_1_RMGroups_Of_Selected_RM", "<I_SRMName>Ann</I_SRMName><I_EntityId>3</I_EntityId><I_blnGetTargetDetails>false</I_blnGetTargetDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            Assert.Contains("RM_Group_Name>Team A<", child);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND ISNULL(RM_Parent_Group_Key,'') = ''  AND RMM.RM_Group_Name LIKE '%' + @I_SRMName + '%'", sql);
            Assert.Contains("(RTRIM(LTRIM(RM_Parent_Group_Key)) <> '')) AND RMM.RM_Group_Key IN (SELECT RM_Group_Key FROM", sql);
        }

        /// <summary>
        /// The groups come with their RMs, and each row carries 0 AS RM_ID. The entity is written
        /// as the literal 3.
        /// </summary>
        [Fact]
        public void LoginRMMap_Get_2_RMGroups_Of_Selected_RM_ReadsTheGroupsWithTheirRMsAndNoIds()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_key,Rel_Manager_Name", "G1,Team A,,Ann");

            var (status, body) = LoginRm("Get_2_RMGroups_Of_Selected_RM", "<I_SRMName>Ann</I_SRMName><I_EntityId>3</I_EntityId><I_blnGetTargetDetails>false</I_blnGetTargetDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AS Rel_Manager_Name , 0 AS RM_ID From", sql);
            Assert.Contains("ON RMM.RM_Group_Key = RMD.RM_Group_Key WHERE RM_Entity_Id=3", sql);
        }

        /// <summary>
        /// The login's root groups are united with the parents of its child groups. RMs are kept
        /// only when they are active dealers of entity 3.
        /// </summary>
        [Fact]
        public void LoginRMMap_Read_1_Login_RM_Mapping_UnitesTheLoginsRootGroupsAndTheParentsOfItsChildGroups()
        {
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key,RM_Group_Name", "LM1,G1,Team A");

            var (status, body) = LoginRm("Read_1_Login_RM_Mapping", "<I_strSelectedUser>LM1</I_strSelectedUser><I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" WHERE (RM.RM_Group_Name = LRM.RM_Parent_Group_Key)  AND (RM.RM_Entity_Id IN (3)) ", sql);
            Assert.Contains(" AND DD.DealerName = LRM.Rel_Manager_Name  AND DD.Dealer_Entity_Id IN(3) AND DD.DealerActivationFlag = 0", sql);
            Assert.Contains("@I_strSelectedUser=LM1", sql);
        }

        /// <summary>
        /// Both settings name entity 3. Group-based mapping adds a UNION branch for the login's
        /// group mappings, and the rows are ordered by login and parent key.
        /// </summary>
        [Fact]
        public void LoginRMMap_Read_2_Login_RM_Mapping_AddsTheGroupBasedMappingsUnderTheSetting()
        {
            _b.Settings("EnableGroupBasedMapping,Y,3,", "ShowDeactivatedRMsInMappingList,Y,3,");
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key,RM_Group_Name,RM_Parent_Group_Key", "LM1,G2,Team B,G1");

            var (status, body) = LoginRm("Read_2_Login_RM_Mapping", "<I_strSelectedUser>LM1</I_strSelectedUser><I_EntityId>3</I_EntityId>");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team B<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" UNION  SELECT DISTINCT LoginID, LRM.RM_Group_Key, RM.RM_Group_Name, LRM.RM_Parent_Group_Key ", sql);
            Assert.Contains(" ORDER BY LoginID, LRM.RM_Parent_Group_Key", sql);
        }

        /// <summary>
        /// The mapped entities "3,4" go to the database's parmstolist function as one parameter,
        /// which is split at the commas into the IN list.
        /// </summary>
        [Fact]
        public void LoginRMMap_Read_3_Login_RM_Mapping_ReadsTheMappingsOfTheMappedEntities()
        {
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key,Rel_Manager_Name", "LM1,G1,Ann");

            var (status, body) = LoginRm("Read_3_Login_RM_Mapping", "<I_strSelectedUser>LM1</I_strSelectedUser><I_HomeEntityId>3</I_HomeEntityId><I_MappedEntityId>3,4</I_MappedEntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Ann<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND RM.RM_Entity_Id IN (SELECT VALUE FROM", sql);
            Assert.Contains("..parmstolist (@I_MappedEntityId, ','))", sql);
            Assert.Contains("@I_MappedEntityId=3,4", sql);
        }

        /// <summary>
        /// The mapping row is logged with sequence 5, the seeded count of 4 plus one. It is then
        /// deleted by login, trimmed RM name, and either group key or parent group.
        /// </summary>
        [Fact]
        public void LoginRMMap_DB_Delete_Login_Dealer_RM_AuditsAndDeletesTheLoginsMappingOfTheRMInTheGroupOrItsParent()
        {
            _b.Rows("Login_RM_Map", "LRM_ID:int,LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_key", "12,LM1,Ann,G1,P1");
            _b.Rows("Login_RM_Map_Log", "Cnt:int", "4");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            var (status, body) = LoginRm("DB_Delete_Login_Dealer_RM", "<I_EntityId>3</I_EntityId><I_strTableName>Login_RM_Map</I_strTableName><I_strFieldName>LoginID</I_strFieldName><I_strLoginORDealerName>LM1</I_strLoginORDealerName>"
                + "<I_strRMName>Ann</I_strRMName><I_strGroupKeyName>G1</I_strGroupKeyName><I_strParentGroup>P1</I_strParentGroup><I_strAPUser>OPS</I_strAPUser><I_strIPAddress>127.0.0.1</I_strIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Delete_Login_Dealer_RMResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Login_RM_Map_Log WITH(ROWLOCK) (LRM_Id, LoginID", sql);
            Assert.Contains("@Sequence_Id=5", sql);
            Assert.Contains(" WHERE LoginID=@I_strLoginORDealerName1 AND LTRIM(RTRIM(Rel_Manager_Name)) =@I_strRMName1  AND (RM_Group_Key=@I_strGroupKeyName1  OR RM_Parent_Group_Key=@I_strParentGroup1 )", sql);
        }

        /// <summary>
        /// The first entry has an empty parent, so its WHERE matches the group key alone. The last
        /// entry is not processed, so "=LAST" never appears.
        /// </summary>
        [Fact]
        public void LoginRMMap_Remove_Multiple_RMs_Login_Mapping_DeletesEachMappingButTheLast()
        {
            _b.Rows("Login_RM_Map", "LRM_ID:int,LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_key");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginRMMap\"";

            var (status, body) = LoginRm("Remove_Multiple_RMs_Login_Mapping", "<I_udtRMMap " + dc + "><a:RM_Map><a:LoginID>LM1</a:LoginID><a:RM_Group_Key>G1</a:RM_Group_Key><a:RM_Manager_Name>Ann</a:RM_Manager_Name>"
                + "<a:RM_Parent_Group_key></a:RM_Parent_Group_key></a:RM_Map><a:RM_Map><a:LoginID>LAST</a:LoginID></a:RM_Map></I_udtRMMap><i_EntityID>3</i_EntityID><strUser>OPS</strUser><strIp_Address>127.0.0.1</strIp_Address>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Remove_Multiple_RMs_Login_MappingResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" WHERE LoginID=@I_strLoginORDealerName1 AND LTRIM(RTRIM(Rel_Manager_Name)) =@I_strRMName1  AND (RM_Group_Key=@I_strGroupKeyName1 )", sql);
            Assert.Contains("@I_strLoginORDealerName1=LM1", sql);
            Assert.DoesNotContain("=LAST", sql);
        }

        /// <summary>
        /// The group's RMs are united with dealers mapped through group-based rows, whose
        /// RM_GS_Type is 'G'. Only active dealers are kept, and the group name is bound.
        /// </summary>
        [Fact]
        public void LoginRMMap_Read_All_Login_Maping_RMName_UnitesTheGroupsRMsAndItsGroupMappedDealers()
        {
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key,Rel_Manager_Name", "LM1,G1,Ann");

            var (status, body) = LoginRm("Read_All_Login_Maping_RMName", "<strShowDeactivatedRMsInMappingList>N</strShowDeactivatedRMsInMappingList><strGroupName>Team A</strGroupName><I_strSelectedUser>LM1</I_strSelectedUser>"
                + "<I_HomeEntityId>3</I_HomeEntityId><I_MappedEntityId>3</I_MappedEntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Ann<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" SELECT DISTINCT LoginID,LRM.RM_Group_Key,DealerName as Rel_Manager_Name,", sql);
            Assert.Contains(" AND DD.DealerActivationFlag=0 AND LoginID= @I_strSelectedUser  AND LRM.RM_GS_Type='G' ", sql);
            Assert.Contains("@strGroupName=Team A", sql);
        }

        /// <summary>
        /// The group's RMs not mapped to the login come back through a NOT IN over the login's
        /// mappings. The login is bound.
        /// </summary>
        [Fact]
        public void LoginRMMap_Read_All_Login_UnMaping_RMName_LeavesOutTheRMsMappedToTheLogin()
        {
            _b.Rows("RM_Group_Master", "RM_Entity_Id:int,Rel_Manager_Name,RM_Group_Name,RM_Group_Key", "3,Bob,Team A,G1");

            var (status, body) = LoginRm("Read_All_Login_UnMaping_RMName", "<strShowDeactivatedRMsInMappingList>Y</strShowDeactivatedRMsInMappingList><strGroupName>Team A</strGroupName><I_strSelectedUser>LM1</I_strSelectedUser><I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Bob<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND Rel_Manager_Name NOT IN ( select DISTINCT Rel_Manager_Name From", sql);
            Assert.Contains("@I_strSelectedUser=LM1", sql);
        }

        /// <summary>
        /// Only the selected login's mappings come back, so the other login's RM is absent.
        /// </summary>
        [Fact]
        public void LoginRMMap_Get_Login_Mapped_Records_ReadsTheLoginsMappings()
        {
            // One for the reads that bind one argument and answer the rows (Read_Logins_For_RM).
            _b.Rows("Login_RM_Map", "LoginID,RM_Group_Key,Rel_Manager_Name", "LM1,G1,Ann", "LM2,G1,Bob");

            var (status, body) = LoginRm("Get_Login_Mapped_Records", "<I_strSelectedUser>LM1</I_strSelectedUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Ann<", body);
            Assert.DoesNotContain("Bob", body);
        }

        /// <summary>
        /// The group key and the entity are bound. RMs are kept only through the IN list of
        /// dealers.
        /// </summary>
        [Fact]
        public void LoginRMMap_Get_RMGroupsName_ReadsTheGroupOfTheKeyWithItsActiveRMs()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Name,RM_Group_Key,RM_Parent_Group_Key", "Team A,G1,");

            var (status, body) = LoginRm("Get_RMGroupsName", "<grpKey>G1</grpKey><strShowDeactivatedRMsInMappingList>NO</strShowDeactivatedRMsInMappingList><I_EntityId>3</I_EntityId><flag>true</flag>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE RMM.RM_Group_Key = @grpKey AND RM_Entity_Id=@I_EntityId AND Rel_Manager_Name IN", sql);
            Assert.Contains("@grpKey=G1", sql);
        }

        [Fact]
        public void LoginRMMap_Read_RMs_For_Login_MatchesTheDealersByNameAndTheEntityUnderTheSettings()
        {
            _b.Settings("EnableCrossEntityStaticSetup,Y,3,");
            _b.Rows("Login_RM_Map", "Rel_Manager_Name,DealerId", "Ann,44");

            var (status, body) = LoginRm("Read_RMs_For_Login", "<I_strLoginName>LM1</I_strLoginName><lCurrentEntityId>3</lCurrentEntityId>");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Ann<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND DealerName=Rel_Manager_Name ", sql);
            Assert.Contains(" AND Dealer_Entity_Id= @Dealer_Entity_Id ", sql);
        }

        /// <summary>
        /// The comma-separated RM names go to the split function as one parameter, together with
        /// the login.
        /// </summary>
        [Fact]
        public void LoginRMMap_Read_All_Mapping_Info_For_Selected_Login_RM_SplitsTheRMAndLoginLists()
        {
            _b.Rows("Login_RM_Map", "RM_Group_Key,RM_Manager_Name,LoginID", "G1,Ann,LM1");

            var (status, body) = LoginRm("Read_All_Mapping_Info_For_Selected_Login_RM", "<strRel_Manager_Names>Ann,Bob</strRel_Manager_Names><strLoginID>LM1</strLoginID><lCurrentEntityId>3</lCurrentEntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Manager_Name>Ann<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(".dbo.split(@Rel_Manager_Name,',') )", sql);
            Assert.Contains("@Rel_Manager_Name=Ann,Bob", sql);
        }

        /// <summary>
        /// The login's RMs are left out by name through NOT IN, and the RM details are joined to
        /// the dealers by name.
        /// </summary>
        [Fact]
        public void LoginRMMap_Read_RM_Details_FOR_Mapping_LeavesOutTheRMsOfTheLoginByName()
        {
            _b.Rows("RM_Group_Details", "Rel_Manager_Name,RM_Group_Name,RM_Group_Key,DealerId", "Ann,Team A,G1,44");

            var (status, body) = LoginRm("Read_RM_Details_FOR_Mapping", "<I_strRMName>Ann</I_strRMName><I_strLoginName>LM1</I_strLoginName><l_EntityId>3</l_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rel_Manager_Name>Ann<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND DD.DealerName = RD.Rel_Manager_Name", sql);
            Assert.Contains(" AND Rel_Manager_Name NOT IN", sql);
        }
            /// <summary>
            /// Namespace of the customer-profile contract.
            /// </summary>
            private const string Cp = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.CustomerProfile\"";
        /// <summary>
        /// An account holder record with its mandatory-field record, reused by the holder tests
        /// below.
        /// </summary>
        private const string Ah = "<I_udt_AH " + Cp + "><a:AH_Data><a:AH_CIF_No>CIF9</a:AH_CIF_No><a:AH_ID>44</a:AH_ID><a:AH_Name>Acme</a:AH_Name><a:AH_Type_1>Corporate</a:AH_Type_1>"
            + "<a:AH_Verified_YN_FLag>1</a:AH_Verified_YN_FLag></a:AH_Data></I_udt_AH><udtAccountHolderMandatoryFields " + Cp + "><a:AH_Customer_Type><a:Visibility>false</a:Visibility></a:AH_Customer_Type></udtAccountHolderMandatoryFields>";

        /// <summary>
        /// The deactivation and the verification call the same holder procedure with different
        /// action flags. The SQL after the first call is kept aside, so the deactivation's flags
        /// are checked in that text alone.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_DeActivate_AH_And_DB_Verify_AH_SendTheHolderToTheProcedureAsADeactivationOrAVerification()
        {
            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_DeActivate_AH", Ah + "<I_intActivation_Flag>1</I_intActivation_Flag><I_strAutoExportAccountHolders>N</I_strAutoExportAccountHolders>"
                + "<I_EntityId>3</I_EntityId><UserID>CK1</UserID><IPAddress>127.0.0.1</IPAddress>");
            string deactivated = _b.SqlOutput;
            var (_, verified) = Soap("CustomerProfile", "ICustomerProfile", "DB_Verify_AH", Ah + "<I_EntityId>3</I_EntityId><UserID>CK1</UserID><IPAddress>127.0.0.1</IPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_DeActivate_AHResult>true<", body);
            Assert.Contains("DB_Verify_AHResult>true<", verified);
            Assert.Contains("usp_Account_Holder", deactivated);
            Assert.Contains("@AH_ID=44", deactivated);
            Assert.Contains("@DeactivateActionYN=Y @VerifyActionYN=N @I_intActivation_Flag=1", deactivated);
            Assert.Contains("@DeactivateActionYN=N @VerifyActionYN=Y", _b.SqlOutput);
        }

        /// <summary>
        /// The region passed to both procedures is the entity's code read from Entity_Master. With
        /// no rows answered, no holder details come back.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Get_Customer_Data_From_IPQ_AsksForTheScoreUnderTheEntitysRegion()
        {
            // With no score or details rows nothing is answered.
            _b.Rows("Entity_Master", "Entity_Code", "SG");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Get_Customer_Data_From_IPQ", "<CIFNo>CIF9</CIFNo><sp_Get_Customer_Details_From_IPQ>sp_IPQ_Details</sp_Get_Customer_Details_From_IPQ>"
                + "<LinkServerName></LinkServerName><LinkDatabaseName></LinkDatabaseName><EntityId>3</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("DC_Get_AH_Details>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("sp_PelroRio_getIPQ_Score @CIF=CIF9 @REGION=SG", sql);
            Assert.Contains("sp_IPQ_Details @CIF=CIF9 @REGION=SG", sql);
        }

        /// <summary>
        /// The update day is computed as thirty days before today in year-month-day form, so it is
        /// always within a year and matches the answer's text. The holder details procedure is left
        /// empty.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Get_Customer_Data_From_IPQ_FlagsAnUpdateDateWithinTheLastYear()
        {
            string updated = System.DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd");
            _b.Rows("Entity_Master", "Entity_Code", "SG");
            _b.Rows("sp_PelroRio_getIPQ_Score", "Score", updated + "|UpdateDate|");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Get_Customer_Data_From_IPQ", "<CIFNo>CIF9</CIFNo><sp_Get_Customer_Details_From_IPQ></sp_Get_Customer_Details_From_IPQ>"
                + "<LinkServerName></LinkServerName><LinkDatabaseName></LinkDatabaseName><EntityId>3</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AH_IPQ_Last_Update_Date>" + updated + "<", body);
            Assert.Contains("AH_IPQ_Last_Update_Within_OneYear>Y<", body);
        }
            /// <summary>
            /// Only the schedule codes of entity 3 come back, so the other entity's code is absent.
            /// </summary>
            [Fact]
        public void CustomerProfile_DB_Get_ScheduleCode_AnswersTheEntitysScheduleCodes()
        {
            // One for the family of reads that bind their arguments to one SELECT and answer the rows (DB_Get_CommonDataValues, DB_Get_Allocation_code,
            // DB_Get_Common_Data(_Education_level, _Map), DB_Read_Document_Types, Get_Relationship_Pkg_Code, Get_Customer_Segment_Indicator, DB_Get_State_Details,
            // Get_AH_Names, DB_Get_ParentCompanyName, DB_Get_Counterparty_Codes, DB_GeT_salutation_Data, DB_Get_Account_Names(ALL), DB_Get_Credit_Officer,
            // DB_Get_Industry_Code, DB_Get_Country_Details, DB_Get_UDF_TemplateData, DB_Get_UDF_SchemeCode, DB_Get_Account_Holder_Definition_Details, Get_ResidentYN,
            // DB_Get_Customer_Id_Doc_Type, Get_Category, Get_Constitution_Master, Get_SBU_Code_Details, Get_Suspension_Remark, Get_relPackageCode).
            _b.Rows("Schedule_Codes_Master", "code,SCM_Schedule_Code,Entity_ID:int", "S1-Retail,S1,3", "S2-Other,S2,4");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Get_ScheduleCode", "<I_lngEntityId>3</I_lngEntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("code>S1-Retail<", body);
            Assert.DoesNotContain("S2-Other", body);
        }

        /// <summary>
        /// The sysobjects row registers the relationship table as a user table, and its packages
        /// come back.
        /// </summary>
        [Fact]
        public void CustomerProfile_Get_Relationship_Pkg_Code_ReadsThePackagesWhenTheTableExists()
        {
            _b.Rows("sysobjects", "name,xtype", "Customer_Relationship_Master,U");
            _b.Rows("Customer_Relationship_Master", "CRM_Customer_Code,CRM_Customer_Type", "RP1,GOLD");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "Get_Relationship_Pkg_Code", "<I_lngEntityId>3</I_lngEntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CRM_Customer_Type>GOLD<", body);
        }

        /// <summary>
        /// With no holder id, the holder is searched by document type and document id within the
        /// entity. The given condition is inserted into the WHERE.
        /// </summary>
        [Fact]
        public void CustomerProfile_Get_AH_Details_FindsTheHolderByIdElseByDocumentWithinTheEntity()
        {
            _b.Rows("Account_Holder", "AH_ID:bigint,AH_Doc_Type,AH_Doc_ID,AH_Name", "44,NRIC,S123,Acme");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "Get_AH_Details", "<I_strAHId></I_strAHId><I_strDocType>NRIC</I_strDocType><I_strDocId>S123</I_strDocId><I_lngEntityId>3</I_lngEntityId><I_strWhereClause>AH_Activation_Flag = 0</I_strWhereClause>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AH_Name>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND AH_Doc_Type = @I_strDocType AND AH_Doc_Id=@I_strDocId ", sql);
            Assert.Contains(" AND AH_Activation_Flag = 0 ", sql);
            Assert.Contains(" AND AH_Entity_Id= @I_lngEntityId ", sql);
        }

        /// <summary>
        /// The value " cif9 " is trimmed and upper-cased before it is bound, so it finds CIF9. A
        /// value that is not stored answers false.
        /// </summary>
        [Fact]
        public void CustomerProfile_IsValueExist_LooksTheUpperCasedValueUpInTheField()
        {
            _b.Rows("Account_Holder", "AH_CIF_No", "CIF9");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "IsValueExist", "<I_DBName>CommonDBName</I_DBName><I_strTableName>Account_Holder</I_strTableName><I_strFieldName>AH_CIF_No</I_strFieldName><I_strFieldValue> cif9 </I_strFieldValue><I_strWhereCond></I_strWhereCond>");
            var (_, other) = Soap("CustomerProfile", "ICustomerProfile", "IsValueExist", "<I_DBName>CommonDBName</I_DBName><I_strTableName>Account_Holder</I_strTableName><I_strFieldName>AH_CIF_No</I_strFieldName><I_strFieldValue>CIF8</I_strFieldValue><I_strWhereCond></I_strWhereCond>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IsValueExistResult>true<", body);
            Assert.Contains("IsValueExistResult>false<", other);
            Assert.Contains("SELECT AH_CIF_No FROM Account_Holder WHERE AH_CIF_No = @I_strFieldValue", _b.SqlOutput);
        }
            /// <summary>
            /// The mass-market group table is searched by customer name with % on both sides of the
            /// bound text, so only the group's matching customer comes back.
            /// </summary>
            [Fact]
        public void CustomerGroupMapping_Get_Group_Customer_Mass_Market_SearchesTheMassMarketGroupWithTheAIOAccounts()
        {
            _b.Rows("CustomerGroup_MassMarket", "AIO_Account_No,CustomerName,CustomerId:bigint,CustomerGroup", "1201,Acme,501,Retail", "1202,Other,502,Gold");

            var (status, body) = GroupMap("Get_Group_Customer_Mass_Market", "<I_optFilter>optCustomerName</I_optFilter><I_GroupName>Retail</I_GroupName><I_strSearchString>Ac</I_strSearchString><I_EntityID>3</I_EntityID>"
                + "<oConfig " + Cg + "><a:sCaptureAIOAccountNoInCustomerSetup>Y</a:sCaptureAIOAccountNoInCustomerSetup></oConfig>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>Acme<", body);
            Assert.DoesNotContain("Other", body);
            string sql = _b.SqlOutput;
            Assert.Contains("FROM CustomerGroup_MassMarket CG WITH (NOLOCK),", sql);
            Assert.Contains(" AND CG.CustomerName LIKE '%' + @I_strSearchString + '%'", sql);
        }

        /// <summary>
        /// A document-id search reads the mass-market table and matches ExternalId through LIKE,
        /// with the text's own wildcard.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Get_Group_Customer_New_Mass_Market_SearchesByDocumentIdInTheChosenGroupTable()
        {
            _b.Rows("CustomerGroup_MassMarket", "CustomerName,CustomerId:bigint,CustomerGroup", "Acme,501,Retail");

            var (status, body) = GroupMap("Get_Group_Customer_New_Mass_Market", "<I_optFilter>optDocId</I_optFilter><I_GroupName>Retail</I_GroupName><I_strSearchString>S12%</I_strSearchString><I_EntityID>3</I_EntityID>"
                + "<oConfig " + Cg + "><a:sCaptureAIOAccountNoInCustomerSetup>N</a:sCaptureAIOAccountNoInCustomerSetup></oConfig><IsMass_Market>true</IsMass_Market>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND CD.CustomerId = CG.CustomerID ", sql);
            Assert.Contains(" AND CD.ExternalId LIKE @I_strSearchString", sql);
        }

        /// <summary>
        /// The group name goes inline with its apostrophe doubled, and the RM id text is written
        /// inline with % on both sides.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Get_Group_Customer_New_RMIdandTLTId_SearchesTheGroupsHoldersByRMId()
        {
            // One for the RM and TLT id searches (Get_Group_Customer_RMIdandTLTId, Get_Group_Customer_Mass_Market_RMIdandTLTId, Get_Group_Customer_New_Mass_Market_RMIdandTLTId).
            _b.Rows("CustomerGroup", "BCFX_ID:bigint,TLT_ID,RM_ID,Allocation_Code,Name", "501,T9,R44,A1,Acme");

            var (status, body) = GroupMap("Get_Group_Customer_New_RMIdandTLTId", "<I_optFilter>optRMId</I_optFilter><I_GroupName>Retail's</I_GroupName><I_strSearchString>R4</I_strSearchString><I_EntityID>3</I_EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("BCFX_ID>501<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND CG.CustomerGroup='Retail''s'", sql);
            Assert.Contains(" AND CDM.CDM_External_Id_1 LIKE '%R4%'", sql);
        }
            /// <summary>
            /// With AIO accounts captured, the select adds the account column. Only active
            /// customers are kept, and the id search puts % before the bound text.
            /// </summary>
            [Fact]
        public void CustomerGroupMapping_Get_Group_Customer_New_SearchesTheGroupsActiveCustomersById()
        {
            _b.Rows("CustomerGroup", "AIO_Account_No,CustomerName,CustomerId:bigint,CustomerGroup", "1201,Acme,501,Retail");

            var (status, body) = GroupMap("Get_Group_Customer_New", "<I_optFilter>optCustomerPAN</I_optFilter><I_GroupName>Retail</I_GroupName><I_strSearchString>01</I_strSearchString><I_EntityID>3</I_EntityID>"
                + "<oConfig " + Cg + "><a:sCaptureAIOAccountNoInCustomerSetup>Y</a:sCaptureAIOAccountNoInCustomerSetup></oConfig>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" CDM.CDM_AIO_Account_NO [AIO A/C No],", sql);
            Assert.Contains(" AND CD.CustomerActivationFlag = 0 ", sql);
            Assert.Contains(" AND CG.CustomerID LIKE '%' + @I_strSearchString", sql);
        }

        /// <summary>
        /// Namespace of the common-data mapping contract.
        /// </summary>
        private const string Cdm = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DataContract.CommonDataMapping\"";

        /// <summary>
        /// The insert writes one row per pair, so the mapped id 13 is bound as well. The delete of
        /// one pair answers true, and an empty list answers false.
        /// </summary>
        [Fact]
        public void CommonDataMapping_Insert_DataType_And_Delete_DataType_WriteEachPairAndAreFalseForNoPairs()
        {
            var (status, body) = Soap("CommonDataMappingService", "ICommonDataMappingService", "Insert_DataType", "<oCommonData_IDS " + Cdm + ">"
                + "<a:CommonData_IDS><a:MainCommonData_ID>11</a:MainCommonData_ID><a:Mapped_CommonData_ID>12</a:Mapped_CommonData_ID></a:CommonData_IDS>"
                + "<a:CommonData_IDS><a:MainCommonData_ID>11</a:MainCommonData_ID><a:Mapped_CommonData_ID>13</a:Mapped_CommonData_ID></a:CommonData_IDS></oCommonData_IDS>");
            var (_, deleted) = Soap("CommonDataMappingService", "ICommonDataMappingService", "Delete_DataType", "<oCommonData_IDS " + Cdm + "><a:CommonData_IDS><a:MainCommonData_ID>11</a:MainCommonData_ID><a:Mapped_CommonData_ID>12</a:Mapped_CommonData_ID></a:CommonData_IDS></oCommonData_IDS>");
            var (_, none) = Soap("CommonDataMappingService", "ICommonDataMappingService", "Delete_DataType", "<oCommonData_IDS " + Cdm + "/>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_DataTypeResult>true<", body);
            Assert.Contains("Delete_DataTypeResult>true<", deleted);
            Assert.Contains("Delete_DataTypeResult>false<", none);
            string sql = _b.SqlOutput;
            Assert.Contains("(@CommonDataID,@MappedCommonDataID)", sql);
            Assert.Contains("@MappedCommonDataID=13", sql);
            Assert.Contains("..Common_Data_Map where Data_Value_Left = @CommonDataID and Data_Value_Map = @MappedCommonDataID", sql);
        }

        /// <summary>
        /// The values mapped to the main id come through a subquery on Common_Data_Map, with the
        /// main id bound.
        /// </summary>
        [Fact]
        public void CommonDataMapping_Get_Mapped_CommonDataIDs_ReadsTheValuesMappedToTheMainId()
        {
            // One for the family of reads that bind one argument and answer the rows (Get_CommonData_DataValue).
            _b.Rows("Common_Data", "Data_Value,CommonData_ID,Misc1", "India,12,IN");

            var (status, body) = Soap("CommonDataMappingService", "ICommonDataMappingService", "Get_Mapped_CommonDataIDs", "<MainCommondataID>11</MainCommondataID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("India", body);
            Assert.Contains("Common_Data_Map where Data_Value_Left = @MainCommondataID)", _b.SqlOutput);
            Assert.Contains("@MainCommondataID=11", _b.SqlOutput);
        }

        /// <summary>
        /// The given customer name adds the CustomerName filter next to the group filter, so the
        /// other customer is absent.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Read_Group_Customer_AddsTheNameFilterOnlyForAGivenName()
        {
            // One for the family of reads that bind their arguments and answer the rows (Get_All_Customer, Get_Cust_Info_From_CustomerGroup, Get_Customer_Groups_For_Customer).
            _b.Rows("CustomerGroup", "CustomerName,CustomerId:bigint,CustomerGroup", "Acme,501,Retail", "Other,502,Gold");

            var (status, body) = GroupMap("Read_Group_Customer", "<I_GroupName>Retail</I_GroupName><CustName>Acme</CustName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>Acme<", body);
            Assert.DoesNotContain("Other", body);
            Assert.Contains(" WHERE CustomerGroup=@GroupName", _b.SqlOutput);
            Assert.Contains(" AND CustomerName=@CustName", _b.SqlOutput);
        }

        /// <summary>
        /// The search text is bound with % on both sides, and the entity is written as the literal
        /// '3'.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Get_Parent_Groups_Info_SearchesTheEntitysTopGroupsByAWrappedName()
        {
            _b.Rows("Customer_Segment", "Group_Name,CS_Entity_Id:int", "Retail,3");

            var (status, body) = GroupMap("Get_Parent_Groups_Info", "<I_strGroupNameSearchText>Ret</I_strGroupNameSearchText><I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Name>Retail<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND CS_Entity_Id='3'", sql);
            Assert.Contains("@GroupName=%Ret%", sql);
        }

        /// <summary>
        /// The AIO account comes back as the result, and the long name comes back through the
        /// CustLongName out argument.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Get_AIO_Account_No_AnswersTheAccountAndTheLongName()
        {
            _b.Rows("CustomerDetails_Misc", "LongName,CDM_AIO_Account_No,CDM_Customer_ID:int", "Acme Long Ltd,AIO-9,501");

            var (status, body) = GroupMap("Get_AIO_Account_No", "<CustomerID>501</CustomerID><CustLongName></CustLongName><oConfig " + Cg + "><a:CaptureAIOAccountNoInCustomerSetup>Y</a:CaptureAIOAccountNoInCustomerSetup></oConfig>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_AIO_Account_NoResult>AIO-9<", body);
            Assert.Contains("CustLongName>Acme Long Ltd<", body);
            Assert.Contains(",CDM.CDM_AIO_Account_No", _b.SqlOutput);
        }

        /// <summary>
        /// The customer counts as a duplicate in its own group only, so Gold answers false.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_IsDuplicateCheckCustomerGroupMapping_IsTrueForACustomerInTheGroupOnly()
        {
            _b.Rows("CustomerGroup", "CustomerId,CustomerGroup", "501,Retail");

            var (status, body) = GroupMap("IsDuplicateCheckCustomerGroupMapping", "<CustomerID>501</CustomerID><I_Selected_Group>Retail</I_Selected_Group>");
            var (_, other) = GroupMap("IsDuplicateCheckCustomerGroupMapping", "<CustomerID>501</CustomerID><I_Selected_Group>Gold</I_Selected_Group>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IsDuplicateCheckCustomerGroupMappingResult>true<", body);
            Assert.Contains("IsDuplicateCheckCustomerGroupMappingResult>false<", other);
        }

        /// <summary>
        /// A search text that already holds a % is passed without extra wildcards to the chosen AIO
        /// account field.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Get_Search_Result_New_SearchesTheChosenFieldWrappedUnlessTheTextHasAWildcard()
        {
            _b.Rows("CustomerDetails", "AIO_Account_No,CustomerName,CustomerId:bigint", "1201,Acme,501");

            var (status, body) = GroupMap("Get_Search_Result_New", "<I_strSearchText>12%</I_strSearchText><I_Entity_ID>3</I_Entity_ID><I_CustomerSearchFilter>AIOAccountNo</I_CustomerSearchFilter>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>Acme<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("CDM.CDM_AIO_Account_No [AIO_Account_No] ,", sql);
            Assert.Contains(" AND CDM.CDM_AIO_Account_No LIKE @I_strSearchText", sql);
        }

        /// <summary>
        /// The TLT id is searched with % on both sides. With Unmapp true, the group's customers are
        /// left out through the bound group, and the entity is written as a literal.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_Get_Search_Result_UnMapRMandTLT_IXVITO_LeavesOutTheGroupsCustomersWhenUnmapped()
        {
            _b.Rows("CustomerDetails", "BCFX_ID:bigint,TLT_ID,RM_ID,Name,CustomerId:bigint,CustomerName", "501,T9,R44,Acme,501,Acme");

            var (status, body) = GroupMap("Get_Search_Result_UnMapRMandTLT_IXVITO", "<I_strSearchText>T9</I_strSearchText><I_Entity_ID>3</I_Entity_ID><I_CustomerSearchFilter>TLTId</I_CustomerSearchFilter><Cust_Group_Name>Retail</Cust_Group_Name><Unmapp>true</Unmapp>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TLT_ID>T9<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" WHERE CDM.CDM_TLT_Id LIKE @SearchText", sql);
            Assert.Contains("@SearchText=%T9%", sql);
            Assert.Contains("AND CG.CustomerGroup=@Cust_Group_Name) ", sql);
            Assert.Contains(" AND Customer_Entity_Id ='3'", sql);
        }

        /// <summary>
        /// Under group-based mapping, the first customer is inserted as literals. The last
        /// customer, 502, is not processed.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_DB_Insert_Customer_Into_Customer_Group_InsertsTheCustomersButTheLastUnderGroupBasedMapping()
        {
            var (status, body) = GroupMap("DB_Insert_Customer_Into_Customer_Group", "<I_strCustomerGroupName>Retail</I_strCustomerGroupName><I_strSetLatest>N</I_strSetLatest><O_strErrMsg></O_strErrMsg>"
                + "<I_CustomerGroup " + Cg + "><a:CustomerGroupData><a:CustomerId>501</a:CustomerId><a:CustomerName>Acme</a:CustomerName></a:CustomerGroupData>"
                + "<a:CustomerGroupData><a:CustomerId>502</a:CustomerId><a:CustomerName>Other</a:CustomerName></a:CustomerGroupData></I_CustomerGroup>"
                + "<I_EntityId>3</I_EntityId><strAPUser>MK1</strAPUser><strIPAddress>127.0.0.1</strIPAddress><oConfig " + Cg + "><a:sEnableGroupBasedMapping>Y</a:sEnableGroupBasedMapping></oConfig>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES(501  ,'Acme'  ,'Retail',''", sql);
            Assert.DoesNotContain("VALUES(502", sql);
        }

        /// <summary>
        /// Under group-based auto mapping, the insert goes to CustomerGroup_MassMarket and carries
        /// customer 501.
        /// </summary>
        [Fact]
        public void CustomerGroupMapping_DB_Insert_Customer_Into_Customer_Group_Mass_Market_InsertsTheGroupsCustomersUnderGroupBasedAutoMapping()
        {
            var (status, body) = GroupMap("DB_Insert_Customer_Into_Customer_Group_Mass_Market", "<I_strCustomerGroupName>Retail</I_strCustomerGroupName><I_strSetLatest>N</I_strSetLatest><O_strErrMsg></O_strErrMsg>"
                + "<I_CustomerGroup " + Cg + "><a:CustomerGroupData><a:CustomerId>501</a:CustomerId><a:CustomerName>Acme</a:CustomerName></a:CustomerGroupData>"
                + "<a:CustomerGroupData><a:CustomerId>502</a:CustomerId><a:CustomerName>Other</a:CustomerName></a:CustomerGroupData></I_CustomerGroup>"
                + "<I_EntityId>3</I_EntityId><strAPUser>MK1</strAPUser><strIPAddress>127.0.0.1</strIPAddress><oConfig " + Cg + "><a:sEnableGroupBasedAutoLRMap>Y</a:sEnableGroupBasedAutoLRMap></oConfig>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerGroup_MassMarket", _b.SqlOutput);
            Assert.Contains("501", _b.SqlOutput);
        }

        /// <summary>
        /// Only the asked group's RM comes back, so the other group's RM is absent.
        /// </summary>
        [Fact]
        public void CustomerRMSetup_Read_RM_Names_From_RMGroup_AnswersTheGroupsRMs()
        {
            // Read_RM_Names_From_RMGroup_ang_valdanix answers the same rows at Insert_CustomerRM_Map_valdanix_ang; Read_Mapped_CustomerGroups_And_Single_Customers is at Read_Mapped_CustomerGroups.
            _b.Rows("RM_Customer_Group_Map", "Rel_Manager_Name,RM_Group_Name", "Ann,Team A", "Bob,Team B");

            var (status, body) = RmSetup("Read_RM_Names_From_RMGroup", "{\"I_strRMName\":\"Team A\",\"I_EntityId\":5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Ann", body);
            Assert.DoesNotContain("Bob", body);
        }

        [Fact]
        public void DealerBookMapping_DB_SearchUBook_List_SearchesTheEntitysBooksNotMappedToTheDealer()
        {
            // One for the family of reads that bind their arguments and answer the rows (DB_GetUnmmapedDealerForBook, DB_MappedDealerForBook, DB_SearchUDealer_List, DB_UnMappedBooks, Get_SearchDealer_List).
            _b.Rows("BookDetails", "BookName,BookID:int,BookActivationFlag:int", "FX Spot,4,0");

            var (status, body) = Soap("DealerBookMapping", "IDealerBookMapping", "DB_SearchUBook_List", "<strEntityID>3</strEntityID><strfindUbook>Spot</strfindUbook><DealerId>D1</DealerId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FX Spot", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@strfindUbook=%Spot%", sql);
            Assert.Contains("WHERE DealerId=@DealerId  and Dealer_Entity_Id =@strEntityID1", sql);
        }

        /// <summary>
        /// The same common-data namespace, used here for the admin service's item lists.
        /// </summary>
        private const string Cda = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.Common_Data\"";

        [Fact]
        public void CommonDataAdmin_DB_Read_Searched_DataType_Details_CommonData_FindsTheTypesHoldingTheText()
        {
            // One for the family of reads that bind one argument and answer the rows (DB_Read_Searched_DataType_CommonData).
            _b.Rows("Common_Data", "Data_Type,Data_Value,CommonData_ID:int", "Country,India,5");

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_Read_Searched_DataType_Details_CommonData", "<I_strDataType>Count</I_strDataType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>India<", body);
            Assert.Contains("WHERE CHARINDEX(@strData_Type, Data_Type)>0", _b.SqlOutput);
        }

        /// <summary>
        /// A given type text is bound with % on both sides for the LIKE.
        /// </summary>
        [Fact]
        public void CommonDataAdmin_DB_GetAllData_FiltersByTheTypeOnlyWhenOneIsGiven()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,CommonData_ID:int", "Country,India,5");

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_GetAllData", "<I_strDataType>Count</I_strDataType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>India<", body);
            Assert.Contains(" WHERE Data_Type LIKE @I_strDataType", _b.SqlOutput);
            Assert.Contains("@I_strDataType=%Count%", _b.SqlOutput);
        }

        /// <summary>
        /// The delete matches type and id. Verifying sets the verifier, the time and ActiveYN 'Y',
        /// with the verifier bound.
        /// </summary>
        [Fact]
        public void CommonDataAdmin_DB_DeleteData_And_DB_VerifyData_AuditAndDeleteOrVerifyEachValue()
        {
            _b.Rows("Common_Data", "Data_Type,CommonData_ID:int", "Country,5");
            string item = "<a:CommonDataContract><a:CommonData_ID>5</a:CommonData_ID><a:Data_Type>Country</a:Data_Type><a:Data_Value>India</a:Data_Value><a:VerifiedAt>2026-01-02</a:VerifiedAt><a:VerifiedBy>CK1</a:VerifiedBy></a:CommonDataContract>";

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_DeleteData", "<I_UdtCommonData " + Cda + ">" + item + "</I_UdtCommonData><str_Ip_address>127.0.0.1</str_Ip_address><strUser>OPS</strUser>");
            var (_, verified) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_VerifyData", "<I_UdtCommonData " + Cda + ">" + item + "</I_UdtCommonData>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_DeleteDataResult>true<", body);
            Assert.Contains("DB_VerifyDataResult>true<", verified);
            string sql = _b.SqlOutput;
            Assert.Contains("..Common_Data WHERE Data_Type = @strData_Type AND CommonData_ID = @CommonData_ID", sql);
            Assert.Contains("SET Verified_By =@I_VerfiedBy,Verified_At = @I_VerifiedAt,ActiveYN ='Y'", sql);
            Assert.Contains("@I_VerfiedBy=CK1", sql);
        }

        /// <summary>
        /// Item 6 has no stored row and comes first. The result is still false even though the
        /// later item exists.
        /// </summary>
        [Fact]
        public void CommonDataAdmin_DB_DeleteData_AnswersFalseWhenAnEarlierRowsAuditFails()
        {
            _b.Rows("Common_Data", "Data_Type,CommonData_ID:int", "Country,5");
            string missing = "<a:CommonDataContract><a:CommonData_ID>6</a:CommonData_ID><a:Data_Type>Country</a:Data_Type><a:Data_Value>Peru</a:Data_Value></a:CommonDataContract>";
            string stored = "<a:CommonDataContract><a:CommonData_ID>5</a:CommonData_ID><a:Data_Type>Country</a:Data_Type><a:Data_Value>India</a:Data_Value></a:CommonDataContract>";

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_DeleteData", "<I_UdtCommonData " + Cda + ">" + missing + stored + "</I_UdtCommonData><str_Ip_address>127.0.0.1</str_Ip_address><strUser>OPS</strUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_DeleteDataResult>false<", body);
        }

        /// <summary>
        /// The new value is stored with ActiveYN 'N' and the change time. The entity 3 and the user
        /// are taken from "OPS:3".
        /// </summary>
        [Fact]
        public void CommonDataAdmin_DB_InsertModewiseData_InsertsAnUnverifiedValueUnderTheUsersEntityAndAuditsIt()
        {
            _b.Rows("Common_Data", "CommonData_ID:int,Data_Type,Data_Value", "5,Country,India");

            var (status, body) = Soap("CommonDataAdminService", "ICommonDataAdmin", "DB_InsertModewiseData", "<I_strData_Type>Country</I_strData_Type><I_strData_Value>India</I_strData_Value>"
                + "<I_LongName>IN</I_LongName><I_Misc2/><I_Misc3/><I_Misc4/><str_Ip_address>127.0.0.1</str_Ip_address><strUser>OPS:3</strUser><ChangeTime>2026-01-02</ChangeTime><ActionMode>I</ActionMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertModewiseDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" ,@ChangeTime , 'N' ", sql);
            Assert.Contains("@entityID=3", sql);
            Assert.Contains("@strUser=OPS", sql);
        }

        /// <summary>
        /// Both given dates have their dashes replaced by blanks and are converted with style 106,
        /// so each date is compared by day.
        /// </summary>
        [Fact]
        public void Compliance_Get_Compliance_Rule_Definition_Log_FiltersByTheCreationDatesWhenBothAreGiven()
        {
            // One for the audit log reads (Get_Compliance_Rule_Details_Log, Get_ComplianceRuleMapDetails_Log).
            _b.Rows("Rule_Definition_log", "RD_Audit_ID:int,Rule_ID:int,Rule_Desc", "9,7,Cap");

            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "Get_Compliance_Rule_Definition_Log", "<strFrom>01-Jan-2026</strFrom><strTo>31-Jan-2026</strTo>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Rule_Desc>Cap<", body);
            Assert.Contains("CONVERT(date, Created_At) BETWEEN CONVERT(date, Replace('01-Jan-2026','-',' '), 106) AND CONVERT(date, Replace('31-Jan-2026','-',' '), 106)", _b.SqlOutput);
        }

        /// <summary>
        /// Only entity 3's groups come back, so the other entity's group is absent.
        /// </summary>
        [Fact]
        public void Compliance_Get_Compliance_CustGroupData_ReadsTheEntitysGroups()
        {
            // One for the family of reads that answer the rows (Get_Ccy_Pair, Get_Purpose_Code, Get_Currency, Get_UDF_Template, UDF_Template_fields, Get_Compliance_Rule_Details,
            // Get_ComplianceRuleMapDetails, Get_ComplianceRuleID, Get_Compliance_AccountData, Get_Compliance_AccountDataAtt2, Get_Compliance_ProfileData).
            _b.Rows("Customer_segment", "Label,Field_Name,Group_id:int,CS_Entity_Id:int", "Retail,RT,4,3", "Gold,GD,5,4");

            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "Get_Compliance_CustGroupData", "<EntityID>3</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Retail", body);
            Assert.DoesNotContain("Gold", body);
        }

        /// <summary>
        /// The stored rule makes the definition check true. The customer map check is false, with
        /// the account type written inline.
        /// </summary>
        [Fact]
        public void Compliance_IsDuplicateRecords_Definition_And_CustMap_FindAStoredRuleOrMappingOfTheSameTerms()
        {
            _b.Rows("Rule_Definition", "Rule_desc,Limit_Ccy", "Cap,USD");

            var (status, body) = Soap("Compliance_Rule", "ICompliance_Rule", "IsDuplicateRecords_Compliance_Rule_Definition", "<objRuleDefinition " + Cr + "><a:Rule_Definition><a:Limit_Ccy>USD</a:Limit_Ccy><a:Rule_Desc>Cap</a:Rule_Desc></a:Rule_Definition></objRuleDefinition>");
            var (_, map) = Soap("Compliance_Rule", "ICompliance_Rule", "IsDuplicateRecords_ComplianceRuleCustMap", "<objRule_Customer_Map " + Cr + "><a:Rule_Customer_Map><a:RCM_Account_Type>SAV</a:RCM_Account_Type><a:RCM_Rule_ID>7</a:RCM_Rule_ID></a:Rule_Customer_Map></objRule_Customer_Map>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IsDuplicateRecords_Compliance_Rule_DefinitionResult>true<", body);
            Assert.Contains("IsDuplicateRecords_ComplianceRuleCustMapResult>false<", map);
            Assert.Contains(" AND Limit_Ccy = 'USD'", _b.SqlOutput);
            Assert.Contains(" AND RCM_Account_Type = 'SAV'", _b.SqlOutput);
            // A later rule that is no duplicate does not hide an earlier one that is.
            var (_, several) = Soap("Compliance_Rule", "ICompliance_Rule", "IsDuplicateRecords_Compliance_Rule_Definition", "<objRuleDefinition " + Cr + ">"
                + "<a:Rule_Definition><a:Limit_Ccy>USD</a:Limit_Ccy><a:Rule_Desc>Cap</a:Rule_Desc></a:Rule_Definition><a:Rule_Definition><a:Limit_Ccy>EUR</a:Limit_Ccy><a:Rule_Desc>New</a:Rule_Desc></a:Rule_Definition></objRuleDefinition>");
            // One duplicate among several entries is enough to make the answer true.
            Assert.Contains("IsDuplicateRecords_Compliance_Rule_DefinitionResult>true<", several);
        }

        /// <summary>
        /// Namespace of the customer-group industry map contract.
        /// </summary>
        private const string Cim = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.CustomerGroup_Industry_Map\"";

        /// <summary>
        /// The group's active industries are left out, and the Name criterion searches
        /// Description_ENG with % on both sides.
        /// </summary>
        [Fact]
        public void CustomerGroupIndustryMap_Get_IndustryDetails_LeavesOutTheGroupsIndustriesAndSearchesByTheCriterion()
        {
            // One for the industry searches (Get_MappedIndustryDetails).
            _b.Rows("Industry_Description", "IndustryId:int,Code,Description_ENG,EntityID:int", "1,MFG,Manufacturing,3");

            var (status, body) = Soap("CustomerGroup_Industry_Map", "ICustomerGroup_Industry_Map", "Get_IndustryDetails", "<I_strEntityID>3</I_strEntityID><Group_id>31</Group_id><strCustgrp>Man</strCustgrp><strFndCrt>Name</strFndCrt>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Manufacturing", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE Group_ID = @Group_id And Active_YN <> 'N') ", sql);
            Assert.Contains(" AND Description_ENG LIKE @strCustgrp ", sql);
            Assert.Contains("@strCustgrp=%Man%", sql);
        }

        /// <summary>
        /// The insert binds every member and stores 'Y'. The delete sets Active_YN 'N' with the
        /// verifier and the time.
        /// </summary>
        [Fact]
        public void CustomerGroupIndustryMap_Insert_And_Delete_CustGroup_Industry_Map_InsertsAMappingAndDeactivatesAStoredOne()
        {
            _b.Rows("CustomerGroup_Industry_Map", "IndustryID:int,IndustryCode,CustomerGroup,Group_id", "1,MFG,Golden Eagle,31");

            var (status, body) = Soap("CustomerGroup_Industry_Map", "ICustomerGroup_Industry_Map", "Insert_CustGroup_Industry_Map", "<saveIndustry " + Cim + "><a:saveIndustry><a:CreatedAt>2026-01-02</a:CreatedAt><a:CreatedBy>MK1</a:CreatedBy>"
                + "<a:CustGroup_ID>31</a:CustGroup_ID><a:CustGroup_Name>Golden Eagle</a:CustGroup_Name><a:IndustryId>2</a:IndustryId><a:Industry_Code>AGR</a:Industry_Code></a:saveIndustry></saveIndustry>");
            var (_, deleted) = Soap("CustomerGroup_Industry_Map", "ICustomerGroup_Industry_Map", "Delete_CustGroup_Industry_Map", "<deleteIndustry " + Cim + "><a:deleteIndustry><a:CustGroup_ID>31</a:CustGroup_ID><a:CustGroup_Name>Golden Eagle</a:CustGroup_Name>"
                + "<a:VerifiedAt>2026-01-02</a:VerifiedAt><a:VerifiedBy>CK1</a:VerifiedBy><a:mapIndustry_Code>MFG</a:mapIndustry_Code><a:mapIndustry_ID>1</a:mapIndustry_ID></a:deleteIndustry></deleteIndustry>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_CustGroup_Industry_MapResult>true<", body);
            Assert.Contains("Delete_CustGroup_Industry_MapResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES(@IndustryId,@Industry_Code,@CustGroup_ID,@CustGroup_Name,@CreatedAt,@CreatedBy,'Y' )", sql);
            Assert.Contains(" Set Active_YN ='N' ,Verified_At = @VerifiedAt , Verified_By =@VerifiedBy ", sql);
        }

        /// <summary>
        /// A stored active mapping of the same industry and group answers false, and no INSERT is
        /// sent.
        /// </summary>
        [Fact]
        public void CustomerGroupIndustryMap_Insert_CustGroup_Industry_Map_AddsNoSecondRowForAMappingThatExists()
        {
            _b.Rows("CustomerGroup_Industry_Map", "IndustryId:bigint,IndustryCode,CustomerGroup,Active_YN", "5,AG,Gold,Y");

            var (status, body) = Soap("CustomerGroup_Industry_Map", "ICustomerGroup_Industry_Map", "Insert_CustGroup_Industry_Map",
                "<saveIndustry " + Cim + "><a:saveIndustry><a:CustGroup_ID>31</a:CustGroup_ID><a:CustGroup_Name>Gold</a:CustGroup_Name><a:IndustryId>5</a:IndustryId><a:Industry_Code>AG</a:Industry_Code></a:saveIndustry></saveIndustry>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_CustGroup_Industry_MapResult>false<", body);
            Assert.Contains("@Industry_Code=AG", _b.SqlOutput);
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }
        /// <summary>
        /// Only the login's products of the channel come back, so the other login's product is
        /// absent.
        /// </summary>
        [Fact]
        public void LoginChannelProductMap_DB_Get_Channel_Product_Map_ReadsTheLoginsProductsOfTheChannel()
        {
            // One for the family of reads that bind their arguments and answer the rows (DB_Get_Channel_Product, DB_GetGroup_Channel_Product_Map,
            // DB_Read_Group_Mapped_ChannelProduct, DB_User_Group_Mapped_ChannelProduct, DB_Getproduct).
            _b.Rows("Login_ChannelProduct_Map", "Product_Name,LOGINID,CHANNEL_NAME", "FX Spot,U1,WEB", "FX Fwd,U2,WEB");

            var (status, body) = Soap("LoginChannelProductMap", "ILoginChannelProductMap", "DB_Get_Channel_Product_Map", "<strLoginId>U1</strLoginId><strChannel>WEB</strChannel>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FX Spot", body);
            Assert.DoesNotContain("FX Fwd", body);
        }

        /// <summary>
        /// The product list "FX','MM" is split at the quote-comma-quote, and each item is bound as
        /// its own numbered parameter. The channels are bound the same way.
        /// </summary>
        [Fact]
        public void LoginChannelProductMap_DB_Get_Product_SubProuct_BindsEachListedProductAndChannel()
        {
            // One for the reads of listed products (DB_Get_GroupBased_Product_SubProuct, DB_Get_Product_SubProuctDetails, DB_Get_GroupBased_Product_SubProuctDetails).
            _b.Rows("CHANNEL_PRODUCT_REL", "Product_Acrynm,Product,Sub_Product,Code", "FXS,FX,Spot,1");

            var (status, body) = Soap("LoginChannelProductMap", "ILoginChannelProductMap", "DB_Get_Product_SubProuct", "<strProducts>FX','MM</strProducts><strChannels>WEB</strChannels><LoginID>U1</LoginID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FXS", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE Product in (@strProductItem0,@strProductItem1) AND Channel_Acrynm In (@strChannelItem0)", sql);
            Assert.Contains("@strProductItem1=MM", sql);
        }

        /// <summary>
        /// With a condition given, the values are grouped and ordered by tenor unit: D 1, W 2, M 3,
        /// Y 4. A tenor like 1M therefore sorts after every W tenor.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Set_Data_GroupsAndOrdersTenorsByUnitForATenorControl()
        {
            _b.Rows("Tenor_Master", "Tenor", "1M");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Set_Data", "<I_TableName>Tenor_Master</I_TableName><I_FieldName>Tenor</I_FieldName><dbName>CommonDBName</dbName><I_Condition>Member_Type='T'</I_Condition>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("SELECT Tenor FROM Tenor_Master", sql);
            Assert.Contains(" GROUP BY Tenor", sql);
            Assert.Contains("(CASE RIGHT(Tenor,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END)", sql);
        }

        /// <summary>
        /// With no condition, the read selects distinct values of the field.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Set_Data_ReadsEveryDistinctValueWithoutACondition()
        {
            _b.Rows("Tenor_Master", "Tenor", "1M");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Set_Data", "<I_TableName>Tenor_Master</I_TableName><I_FieldName>Tenor</I_FieldName><dbName>CommonDBName</dbName><I_Condition></I_Condition>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SELECT DISTINCT Tenor FROM Tenor_Master", _b.SqlOutput);
        }

        /// <summary>
        /// Only the login's counterparties come back, so the other login's counterparty is absent.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Get_Cpty_ByLogin_ReadsTheLoginsCounterparties()
        {
            // One for the family of reads that bind their arguments and answer the rows (DB_Get_Login_ByCpty, DB_GetAllActive_Counterparty, DB_Set_RM_Name,
            // DB_Set_Branch_Name, DB_Set_Customer_Name, DB_Set_Customer_Data, DB_Get_ProductAcrynm).
            _b.Rows("Login_Counterparty_Map", "LCM_Login_ID,LCM_Counterparty_ID:int,CM_Name", "U1,4,Acme", "U2,5,Other");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Get_Cpty_ByLogin", "<I_Login>U1</I_Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Acme", body);
            Assert.DoesNotContain("Other", body);
        }

        /// <summary>
        /// With the setting on for entity 3, only logins with status E or N are kept, ordered by
        /// L_Id.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Get_LoginIds_Bulk_KeepsTheEnabledLoginsUnderTheSetting()
        {
            _b.Settings("ShowAuthorizedLoginsInDefaultSetting,Y,3,");
            _b.Rows("Login", "L_Id,Login_Entity_Id:int", "U1,3");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Get_LoginIds_Bulk", "<I_EntityID>3</I_EntityID>");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("U1", body);
            Assert.Contains(" AND L.L_Status IN ('E','N')  ORDER BY L_Id", _b.SqlOutput);
        }

        /// <summary>
        /// With StoreIDFieldsInLRCMappingTables Y, the select adds CustomerId. The listed logins go
        /// through parmstolist as one parameter.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Get_DefPersonalSett_Details_AddsTheCustomerIdUnderTheSetting()
        {
            // One for the personal settings reads of listed logins (DB_Set_PersonalSettings).
            _b.Rows("PersonalSettings", "ID:int,LoginName,ObjectName", "7,U1,FX");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Get_DefPersonalSett_Details", "<strLoginNamesSel>U1,U2</strLoginNamesSel><StoreIDFieldsInLRCMappingTables>Y</StoreIDFieldsInLRCMappingTables>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("LoginName>U1<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(",CustomerId", sql);
            Assert.Contains("parmstolist (@LoginName, ','))", sql);
        }

        /// <summary>
        /// strOptYN Y deletes by login. Lower-case n deletes by counterparty, using the same
        /// parameter.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Delete_LoginCptyMap_DeletesByLoginOrByCounterparty()
        {
            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Delete_LoginCptyMap", "<I_Login>U1</I_Login><strOptYN>Y</strOptYN>");
            var (_, byCpty) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Delete_LoginCptyMap", "<I_Login>4</I_Login><strOptYN>n</strOptYN>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Delete_LoginCptyMapResult>true<", body);
            Assert.Contains("DB_Delete_LoginCptyMapResult>true<", byCpty);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM Login_Counterparty_Map WHERE LCM_Login_ID = @I_Login", sql);
            Assert.Contains("DELETE FROM Login_Counterparty_Map WHERE LCM_Counterparty_ID = @I_Login", sql);
        }

        /// <summary>
        /// The checker's verification list keeps groups that are not verified and not deleted. The
        /// deletion list keeps those marked deleted_YN 'Y'.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_Get_MappedSegmentGroups_Verify_And_Deletion_FilterTheCheckersPendingMappings()
        {
            // One for the segment group reads (Get_MappedSegmentGroups, Get_UnMappedSegmentGroups, Get_StaffIndicators).
            _b.Rows("Customer_Segment", "Group_id:int,Group_Name,Customer_Segment_Group,CS_Entity_ID:int", "21,Gold,G1,3");

            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Get_MappedSegmentGroups_Verify", "<strLogin_ID>U1</strLogin_ID><strEntity_ID>3</strEntity_ID><UserId>U1</UserId><strMode>CHECKER</strMode>");
            var (_, deletion) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Get_MappedSegmentGroups_Deletion", "<strLogin_ID>U1</strLogin_ID><strEntity_ID>3</strEntity_ID><UserId>U1</UserId><strMode>CHECKER</strMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Group_Name>Gold<", body);
            Assert.Contains("Group_Name>Gold<", deletion);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND verified_by is NULL  and (deleted_YN <> 'Y' or deleted_YN is null)", sql);
            Assert.Contains(" AND deleted_YN = 'Y' ", sql);
        }

        /// <summary>
        /// The checker's verification keeps unverified rows, and the maker's mapped list keeps
        /// verified rows.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_Get_LoginIDs_KeepsTheUnverifiedForTheCheckersVerificationAndTheVerifiedForTheMaker()
        {
            _b.Rows("Login_Staff_Indicator_Map", "LSI_Id:int,LSI_LoginID,Staff_Indicator_Value", "9,U1,S");

            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Get_LoginIDs", "<strMode>Checker</strMode><LoginID>U1</LoginID><MapUnmap>Verification</MapUnmap>");
            var (_, maker) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Get_LoginIDs", "<strMode>Maker</strMode><LoginID>U1</LoginID><MapUnmap>Mapped</MapUnmap>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Staff_Indicator_Value>S<", body);
            Assert.Contains("Staff_Indicator_Value>S<", maker);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND (verified_YN ='N' ) ", sql);
            Assert.Contains(" AND verified_YN ='Y' ", sql);
        }

        /// <summary>
        /// Only logins of entity 3 are read, with the entity written as a literal.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_Get_ALLUsersFor_Checker_ReadsTheEntitysLoginsWithPendingMappings()
        {
            // One for the checker's login reads (Get_ALLUsersFor_Checker_DeletionTab).
            _b.Rows("LOGIN", "Users,Host", "U1,H1");

            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Get_ALLUsersFor_Checker", "<UserEntityId>3</UserEntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("U1", body);
            Assert.Contains("AND Login_Entity_Id =3 ", _b.SqlOutput);
        }
        /// <summary>
        /// Only entity 3's active dealers come back, so the other entity's dealer is absent.
        /// </summary>
        [Fact]
        public void RMBranchMap_DB_GetAllActiveDealers_KeepsTheEntitysActiveDealers()
        {
            // One for the family of reads that bind their arguments and answer the rows (DB_GetAllActiveBooks, DB_GetBookId).
            _b.Rows("DealerDetails", "DealerId:int,DealerName,DealerActivationFlag,Dealer_Entity_Id", "15,Ann,0,3", "16,Bob,0,4");

            var (status, body) = Soap("FXPelrorioDealerDepartment", "IRMBranchMap", "DB_GetAllActiveDealers", "<I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Ann", body);
            Assert.DoesNotContain("Bob", body);
        }

        [Fact]
        public void RMBranchMap_DB_InsertBookDealerMapping_ReplacesTheBooksDealersWithoutTheEntityOutsideMultiEntity()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.RMBranchMap\"";

            var (status, body) = Soap("FXPelrorioDealerDepartment", "IRMBranchMap", "DB_InsertBookDealerMapping",
                "<Book_ID>7</Book_ID><I_Details " + dc + "><a:DetailSave><a:CreatedAt>2024-01-05T00:00:00</a:CreatedAt><a:Createdby>MK1</a:Createdby><a:Id>15</a:Id></a:DetailSave></I_Details>"
                + "<blnIsMultiEntityEnabled>false</blnIsMultiEntityEnabled><iEntityID>3</iEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertBookDealerMappingResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM RM_Branch_Map WHERE Book_ID = @Book_ID", sql);
            Assert.Contains(" Values(@Book_ID,@RM_ID,@Created_By,@Created_AT)", sql);
            Assert.Contains("@RM_ID=15", sql);
        }

        /// <summary>
        /// Both deletes bind their key, the dealer id or the book id, and both answer true.
        /// </summary>
        [Fact]
        public void RMBranchMap_DB_DeleteDealerBookMapping_And_DB_DeleteBookDealerMapping_DeleteTheMappingsInTheEntity()
        {
            var (status, body) = Soap("FXPelrorioDealerDepartment", "IRMBranchMap", "DB_DeleteDealerBookMapping", "<iDealerID>15</iDealerID><blnIsMultiEntityEnabled>true</blnIsMultiEntityEnabled><iEntityID>3</iEntityID>");
            var (_, book) = Soap("FXPelrorioDealerDepartment", "IRMBranchMap", "DB_DeleteBookDealerMapping", "<iBookId>7</iBookId><blnIsMultiEntityEnabled>true</blnIsMultiEntityEnabled><iEntityID>3</iEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_DeleteDealerBookMappingResult>true<", body);
            Assert.Contains("DB_DeleteBookDealerMappingResult>true<", book);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM RM_Branch_Map WHERE RM_ID =@iDealerID", sql);
            Assert.Contains("DELETE FROM RM_Branch_Map WHERE Book_ID =@iBookId", sql);
        }

        /// <summary>
        /// Two of the three mappings carry RM9, so the count is 2.
        /// </summary>
        [Fact]
        public void RMBranchMigration_GetNoCustomerTaggedToRM_CountsTheRMsMappings()
        {
            _b.Rows("RM_Customer_Group_Map", "Rel_Manager_Name,Customer_Name", "RM9,Acme", "RM9,Other", "RM8,Third");

            var (status, body) = Soap("RMBranchMigration", "IRMBranchMigration", "GetNoCustomerTaggedToRM", "<RMName>RM9</RMName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetNoCustomerTaggedToRMResult>2<", body);
        }

        /// <summary>
        /// The RM's groups are matched by name and id, with both bound.
        /// </summary>
        [Fact]
        public void RMBranchMigration_GetRMCustomerGroup_ReadsTheGroupsOfTheRMByNameAndId()
        {
            // One for the reads of the RM's groups (GetCurrentRMGroupForRM).
            _b.Rows("RM_group_master", "RMGroupName,RMID,RMGroupKey,CustomerGroupName", "Team A,R9,4,Retail");

            var (status, body) = Soap("RMBranchMigration", "IRMBranchMigration", "GetRMCustomerGroup", "<RMName>Ann</RMName><RMID>R9</RMID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Team A", body);
            Assert.Contains("WHERE Rgd.Rel_Manager_Name = @RMName and RGD.RM_ID =@RMID", _b.SqlOutput);
            Assert.Contains("@RMID=R9", _b.SqlOutput);
        }

        /// <summary>
        /// With no ids stored, each row carries 0 AS RM_ID. RMs are kept through the active dealer
        /// IN list and ordered by group and RM name.
        /// </summary>
        [Fact]
        public void RM_RMGroupMap_DB_GetRMGrps_ReadsTheGroupsWithTheirActiveRMsInTheGroupOrder()
        {
            // One for the dealer reads too (DB_GetAllActiveDealers).
            _b.Rows("RM_Group_Master", "RM_Group_Key:int,RM_Group_Name,RM_Parent_Group_key:int,RM_Key:int,Rel_Manager_Name", "4,Team A,0,9,Ann");

            var (status, body) = Soap("RM_RMGroupMapService", "IRM_RMGroupMap", "DB_GetRMGrps", "<I_EntityId>3</I_EntityId><StoreIDFieldsInLRCMappingTables>N</StoreIDFieldsInLRCMappingTables><ShowDeactivatedRMsInMappingList>N</ShowDeactivatedRMsInMappingList><RMGroupSetupDisplayOrderKey>RM GROUP</RMGroupSetupDisplayOrderKey>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Team A", body);
            string sql = _b.SqlOutput;
            Assert.Contains(", 0 AS RM_ID", sql);
            Assert.Contains(" AND Rel_Manager_Name IN", sql);
            Assert.Contains(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,", sql);
        }

        /// <summary>
        /// Each operation deletes by its key and then runs the given mapping SELECT. The group
        /// call's empty SELECT still answers true.
        /// </summary>
        [Fact]
        public void RM_RMGroupMap_DB_InsertRM_RMGroupMapping_And_DB_InsertRMGrp_RMMapping_ReplaceTheRowsWithTheGivenMapping()
        {
            var (status, body) = Soap("RM_RMGroupMapService", "IRM_RMGroupMap", "DB_InsertRM_RMGroupMapping", "<iDealerID>15</iDealerID><sMappingSQL>SELECT 9,4,'Ann','Y','N',15,'Y'</sMappingSQL>");
            var (_, group) = Soap("RM_RMGroupMapService", "IRM_RMGroupMap", "DB_InsertRMGrp_RMMapping", "<GrpID>4</GrpID><sMappingSQL></sMappingSQL>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertRM_RMGroupMappingResult>true<", body);
            Assert.Contains("DB_InsertRMGrp_RMMappingResult>true<", group);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM RM_Group_Details WHERE RM_ID = @iDealerID", sql);
            Assert.Contains("SELECT 9,4,'Ann','Y','N',15,'Y'", sql);
            Assert.Contains("DELETE FROM RM_Group_Details WHERE RM_Group_Key = @GrpID", sql);
        }

        /// <summary>
        /// The login list is written into the IN list exactly as sent, quotes included.
        /// </summary>
        [Fact]
        public void UserDatatypeMapping_DB_Getaccessibledatatypes_ReadsTheTypesOfTheListedLogins()
        {
            // One for the group form (DB_Getaccessibledatatypes_UserGroup).
            _b.Rows("Login_DataType_Map", "DataType,LoginId", "Country,U1");

            var (status, body) = Soap("UserDatatypeMappingService", "IUserDataTypeMapping", "DB_Getaccessibledatatypes", "<strUser>'U1','U2'</strUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Country", body);
            Assert.Contains("Where LoginId in ('U1','U2')", _b.SqlOutput);
        }

        /// <summary>
        /// The group's types are deleted by U_Id and the given mapping is inserted into the listed
        /// columns.
        /// </summary>
        [Fact]
        public void UserDatatypeMapping_DB_UserDatatypeMapUnmap_UserGroup_ClearsTheGroupsTypesAndInsertsTheGivenMapping()
        {
            var (status, body) = Soap("UserDatatypeMappingService", "IUserDataTypeMapping", "DB_UserDatatypeMapUnmap_UserGroup", "<sMappingSQL>SELECT 'U1','Country','OPS','G1','G'</sMappingSQL><U_Id>G1</U_Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UserDatatypeMapUnmap_UserGroupResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("login_DataType_Map WHERE U_Id =@U_Id", sql);
            Assert.Contains("(LoginId,DataType,Audit_Action_By,U_ID,GSType)", sql);
        }

        /// <summary>
        /// Only entity 3's books come back, so the other entity's book is absent.
        /// </summary>
        [Fact]
        public void Treasury_Read_TradingBook_Details_ReadsTheEntitysBooks()
        {
            _b.Rows("Trading_Book_Details", "Id:int,Code,Name,TBD_Book_Entity_Id", "41,TB1,Treasury One,3", "42,TB2,Other,4");

            var (status, body) = Soap("Treasury_BookSetUp", "ITreasury_BookSetUp", "Read_TradingBook_Details", "<EntityId>3</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Treasury One", body);
            Assert.DoesNotContain("Other", body);
        }

        /// <summary>
        /// The given condition text is written into the WHERE as it stands.
        /// </summary>
        [Fact]
        public void Treasury_Find_Duplicate_Book_ReadsTheBookNamesUnderTheGivenCondition()
        {
            _b.Rows("Trading_Book_Details", "TBD_Book_Name", "Treasury One");

            var (status, body) = Soap("Treasury_BookSetUp", "ITreasury_BookSetUp", "Find_Duplicate_Book", "<I_blnWhere>TBD_Book_Name = 'Treasury One'</I_blnWhere>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Treasury One", body);
            Assert.Contains(" WHERE TBD_Book_Name = 'Treasury One'", _b.SqlOutput);
        }

        /// <summary>
        /// The seeded IsIdentity of 1 makes the answer true.
        /// </summary>
        [Fact]
        public void LoginRMMap_DB_Get_Identity_AnswersWhetherTheColumnIsAnIdentity()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            var (status, body) = LoginRm("DB_Get_Identity", "<I_strDBName>DefinitionDBName</I_strDBName><I_strTableName>Login_RM_Map</I_strTableName><I_strColName>LRM_ID</I_strColName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Get_IdentityResult>true<", body);
        }
        /// <summary>
        /// A staff-indicator record with an apostrophe in the login and the maker, updater and
        /// verifier fields filled, reused by the tests below.
        /// </summary>
        private const string Si = "<a:LoginStaffIndicatorMapDC><a:LSI_Entity_ID>3</a:LSI_Entity_ID><a:LSI_Group_Id>11</a:LSI_Group_Id><a:LSI_LoginID>U'1</a:LSI_LoginID><a:Staff_Indicator_Value>S</a:Staff_Indicator_Value>"
            + "<a:created_At>2024-01-05</a:created_At><a:created_by>MK1</a:created_by><a:updated_by>MK2</a:updated_by><a:verified_At>2024-01-06</a:verified_At><a:verified_by>CK1</a:verified_by></a:LoginStaffIndicatorMapDC>";

        /// <summary>
        /// The maker inserts each indicator of the type for the login, with the apostrophe doubled.
        /// The chosen value S is marked, and 'N' appears among the values.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_MapUnmap_StfInd_TheMakerInsertsEveryIndicatorMarkingTheChosenForTheChecker()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1,CommonData_ID:int", "StaffIndicators,M,,11", "StaffIndicators,S,,12");
            _b.Rows("Login_Staff_Indicator_Map", "LSI_Id:int,LSI_LoginID,LSI_Group_Id:int,Staff_Indicator_Value", "1,U2,11,M");

            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "MapUnmap_StfInd", "<Mode>MAP</Mode><objStaffIndicatorMap " + Sg + ">" + Si + "</objStaffIndicatorMap><strMode>Maker</strMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MapUnmap_StfIndResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO Login_Staff_Indicator_Map WITH(ROWLOCK)", sql);
            Assert.Contains(" 'U''1'", sql);
            Assert.Contains(",'S'", sql);
            Assert.Contains(", 'N'", sql);
        }

        /// <summary>
        /// The padded " maker " sets deleted_YN 'N' with the updater. The checker sets deleted_YN
        /// 'Y' and verified_YN 'N'.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_Unmap_StfInd_Request_TheMakerRequestsAndTheCheckerMarksTheUnmapping()
        {
            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Unmap_StfInd_Request", "<objStaffIndicatorMap " + Sg + ">" + Si + "</objStaffIndicatorMap><strMode> maker </strMode>");
            var (_, checker) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "Unmap_StfInd_Request", "<objStaffIndicatorMap " + Sg + ">" + Si + "</objStaffIndicatorMap><strMode>CHECKER</strMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Unmap_StfInd_RequestResult>true<", body);
            Assert.Contains("Unmap_StfInd_RequestResult>true<", checker);
            string sql = _b.SqlOutput;
            Assert.Contains(" SET deleted_YN = 'N',updated_by='MK2'", sql);
            Assert.Contains("SET deleted_YN = 'Y',verified_YN = 'N' ", sql);
        }

        /// <summary>
        /// Rejecting the mapping stamps the verifier and clears verified_YN for the chosen
        /// indicator. The checker's rejection of the verification matches the group as a literal.
        /// </summary>
        [Fact]
        public void LoginSegmentGroupMap_RejectSIMapping_And_DB_RejectVerify_ClearTheRequestOrDeleteTheUnverifiedMapping()
        {
            // One for the checker's rejections (RejectSIUnMapping, RejectUnmap).
            var (status, body) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "RejectSIMapping", "<objStaffIndicatorMap " + Sg + ">" + Si + "</objStaffIndicatorMap>");
            var (_, verify) = Soap("LoginSegmentGroupMap", "ILoginSegmentGroupMap", "DB_RejectVerify", "<objloginSegmentGroupMap " + Sg + "><a:LoginSegmentGroupMapDC><a:LSG_Entity_ID>3</a:LSG_Entity_ID><a:LSG_Group_Id>21</a:LSG_Group_Id>"
                + "<a:LSG_LoginID>U1</a:LSG_LoginID></a:LoginSegmentGroupMapDC></objloginSegmentGroupMap><strMode>CHECKER</strMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RejectSIMappingResult>true<", body);
            Assert.Contains("DB_RejectVerifyResult>true<", verify);
            string sql = _b.SqlOutput;
            Assert.Contains("SET verified_by = 'CK1',verified_At = '2024-01-06',verified_YN=null ", sql);
            Assert.Contains(" AND Staff_Indicator_Value ='S'", sql);
            Assert.Contains("AND LSG_Group_Id = 21", sql);
        }
        /// <summary>
        /// The sysobjects row names the settings table, and the entity column found in SysColumns
        /// makes the answer true.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_Get_PersonalSettings_Column_Names_IsTrueWhenTheSettingsHoldTheEntityColumn()
        {
            _b.Rows("sysobjects", "name", "PersonalSettings");
            _b.Rows("SysColumns", "COLUMN_NAME", "PS_Entity_ID");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "Get_PersonalSettings_Column_Names", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_PersonalSettings_Column_NamesResult>true<", body);
            Assert.Contains("@ColumnName=PS_Entity_ID", _b.SqlOutput);
        }

        /// <summary>
        /// The bulk check matches the object by LIKE, with the login bound, and answers 1.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_IsRecordDuplicate_Bulk_AnswersOneForAStoredSettingOfTheLogin()
        {
            _b.Rows("PersonalSettings", "PSId:int", "4");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginDefaultSettings\"";

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_IsRecordDuplicate_Bulk", "<I_PSView " + dc + "><a:LoginName>U3</a:LoginName><a:ObjectName>FXBlotter</a:ObjectName></I_PSView>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_IsRecordDuplicate_BulkResult>1<", body);
            Assert.Contains(" ObjectName LIKE @ObjectName", _b.SqlOutput);
            Assert.Contains("@LoginName=U3", _b.SqlOutput);
        }
        /// <summary>
        /// The login's rows are deleted first. The new row takes id 6, one above the seeded LCM_ID
        /// of 5, with the counterparty bound.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Insert_LoginCptyMap_ReplacesTheLoginsCounterpartiesUnderTheNextIds()
        {
            _b.Rows("Login_Counterparty_Map", "LCM_ID:int,LCM_Login_ID", "5,U1");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginDefaultSettings\"";

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Insert_LoginCptyMap", "<IA_LoginCpty " + dc + "><a:Login_Counterparty_Map><a:LCM_Counterparty_ID>4</a:LCM_Counterparty_ID><a:LCM_ID>0</a:LCM_ID>"
                + "<a:LCM_Login>U1</a:LCM_Login></a:Login_Counterparty_Map></IA_LoginCpty><strOptYN>Y</strOptYN><I_User>OPS</I_User>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_LoginCptyMapResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" DELETE FROM Login_Counterparty_Map WHERE LCM_Login_ID= @I_Login", sql);
            Assert.Contains(" VALUES (6,", sql);
            Assert.Contains("@LCM_Counterparty_ID=4", sql);
        }

        /// <summary>
        /// The insert goes through the holder procedure with action I. The new holder id is then
        /// read back with COALESCE over MAX, so an empty table gives 0.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Insert_Edit_AH_InsertsTheHolderThroughTheProcedureAndReadsItsNewId()
        {
            _b.Rows("Account_Holder", "Cnt:bigint", "41");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Insert_Edit_AH", Ah + "<I_strInsertUpdateMode>I</I_strInsertUpdateMode><I_strLicensee></I_strLicensee>"
                + "<LoginID>MK1</LoginID><Global_Server_Date>2026-12-13</Global_Server_Date><IPAddress>127.0.0.1</IPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Response>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Account_Holder", sql);
            Assert.Contains("@IUDType=I", sql);
            Assert.Contains("@UseTransaction=N @DeactivateActionYN=N @VerifyActionYN=N", sql);
            Assert.Contains("SELECT COALESCE(MAX(AH_Id),0) AS 'Cnt'", sql);
        }

        /// <summary>
        /// Changing the document rewrites each customer whose signatory holds the old "type - id"
        /// text, so the old id S123 becomes S999.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Insert_Edit_AH_ADocumentChangeUpdatesTheCustomersNamingTheHolderAsSignatory()
        {
            _b.Rows("CustomerDetails", "CustomerId:bigint,Signatory_CIN1", "501,NRIC - S123");
            string ah = Ah.Replace("<a:AH_ID>", "<a:AH_Doc_Id>S999</a:AH_Doc_Id><a:AH_Doc_Type>NRIC</a:AH_Doc_Type><a:AH_ID>")
                .Replace("<a:AH_Type_1>", "<a:AH_Old_Doc_Id>S123</a:AH_Old_Doc_Id><a:AH_Old_Doc_Type>NRIC</a:AH_Old_Doc_Type><a:AH_Type_1>");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Insert_Edit_AH", ah + "<I_strInsertUpdateMode>E</I_strInsertUpdateMode><I_strLicensee></I_strLicensee>"
                + "<LoginID>MK1</LoginID><Global_Server_Date>2026-12-13</Global_Server_Date><IPAddress>127.0.0.1</IPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SET Signatory_CIN1='NRIC - S999'", _b.SqlOutput);
        }

        /// <summary>
        /// UDF type 2 writes the holder's columns suffixed 2. A Customer setup reads the type 1
        /// serial from CustomerDetails_Misc, keyed by the id given as AH_ID.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Insert_UpdateUdf_And_Get_UdfSerialNo_UseTheHolderForAProfileAndTheCustomerOtherwise()
        {
            _b.Rows("CustomerDetails_Misc", "SerialNo,CDM_Customer_Id", "SN-7,501");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Insert_UpdateUdf", "<UdfDetails " + Cp + "><a:AH_ID>44</a:AH_ID><a:SerialNo>SN-1</a:SerialNo>"
                + "<a:SetupType>profile</a:SetupType><a:TemplateID>T2</a:TemplateID><a:UDFType>2</a:UDFType></UdfDetails>");
            var (_, serial) = Soap("CustomerProfile", "ICustomerProfile", "Get_UdfSerialNo", "<UdfDetails " + Cp + "><a:AH_ID>501</a:AH_ID>"
                + "<a:SetupType>Customer</a:SetupType><a:UDFType>1</a:UDFType></UdfDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_UpdateUdfResult>true<", body);
            Assert.Contains("SerialNo>SN-7<", serial);
            string sql = _b.SqlOutput;
            Assert.Contains("..Account_Holder WITH(ROWLOCK) Set UDFTemplateID2 =@TemplateID,UDFSerialNo2 =@SerialNo Where AH_ID=@AH_ID", sql);
            Assert.Contains("SELECT UDFSerialNo1 [SerialNo] FROM", sql);
            Assert.Contains("..CustomerDetails_Misc WITH(ROWLOCK)  Where CDM_Customer_Id=@AH_ID", sql);
        }

        /// <summary>
        /// AH_Id mode matches the holder id alone. The document mode matches the trimmed document
        /// id, bound with its trailing blank kept in the listing.
        /// </summary>
        [Fact]
        public void CustomerProfile_DB_Get_Account_Holder_By_Id_FiltersTheEntitysHoldersByTheMode()
        {
            // The sector description's sub-query holds the first FROM, so the stand-in answers from its table.
            _b.Rows("Common_Data", "AH_ID:bigint,AH_Name,AH_CIF_No", "44,Acme,CIF9");
            // The position is noted so the first call's SQL can be read on its own.
            int start = _b.SqlOutput.Length;

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Get_Account_Holder_By_Id", "<I_Mode>AH_Id</I_Mode><I_AH_Doc_Type_Id> S1 </I_AH_Doc_Type_Id><I_AH_Id>44</I_AH_Id><I_CIFNo></I_CIFNo><I_EntityId>3</I_EntityId>");
            string byId = _b.SqlOutput.Substring(start);
            var (_, byDoc) = Soap("CustomerProfile", "ICustomerProfile", "DB_Get_Account_Holder_By_Id", "<I_Mode>AH_Doc_Type_Id</I_Mode><I_AH_Doc_Type_Id> S1 </I_AH_Doc_Type_Id><I_AH_Id>0</I_AH_Id><I_CIFNo>CIF9</I_CIFNo><I_EntityId>3</I_EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AH_Name>Acme<", body);
            Assert.Contains("AH_Name>Acme<", byDoc);
            Assert.Contains(" AND AH.AH_Id= @I_AH_Id", byId);
            Assert.DoesNotContain("Ah_Doc_Id = @I_AH_Doc_Type_Id", byId);
            string sql = _b.SqlOutput;
            Assert.Contains(" AND  AH.Ah_Doc_Id = @I_AH_Doc_Type_Id ", sql);
            Assert.Contains("@I_AH_Doc_Type_Id=S1 ", sql);
        }

        /// <summary>
        /// With a holder id and entity 0, only the id filter is added. The document and entity
        /// filters stay out of this call's SQL.
        /// </summary>
        [Fact]
        public void CustomerProfile_Get_AH_CAH_Details_ReadsTheHoldersCustomersByIdAndTheEntityOnlyWhenGiven()
        {
            _b.Rows("Account_Holder", "CAH_Customer_Id:bigint,CAH_Account_Holder_Id:bigint,AH_ID:bigint,AH_Name", "501,44,44,Acme");
            int start = _b.SqlOutput.Length;

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "Get_AH_CAH_Details", "<I_strAHId>44</I_strAHId><I_strDocType>NRIC</I_strDocType><I_strDocId>S123</I_strDocId><I_lngEntityId>0</I_lngEntityId><I_strWhereClause></I_strWhereClause>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AH_Name>Acme<", body);
            string sql = _b.SqlOutput.Substring(start);
            Assert.Contains("ON AH.AH_ID =CAH.CAH_Account_Holder_ID  WHERE 1=1", sql);
            Assert.Contains(" And AH_Id = @I_strAHId", sql);
            Assert.DoesNotContain("AH_Doc_Id=@I_strDocId", sql);
            Assert.DoesNotContain("AH_Entity_Id= @I_lngEntityId", sql);
        }

        /// <summary>
        /// Namespace of the metadata setup contract.
        /// </summary>
        private const string Md = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.MetaDataSetup\"";

        /// <summary>
        /// A normal user reads only the entities in the mapped list, matched by padding the list
        /// and the id with commas. " sysadm" is trimmed and reads every entity without that filter.
        /// </summary>
        [Fact]
        public void MetaDataSetup_DB_Get_No_Of_Entity_ReadsTheMappedEntitiesOrEveryEntityForSysadm()
        {
            _b.Rows("entity_master", "ENTITY_ID:bigint,ENTITY_NAME", "3,Singapore");
            string counts = "<objcolcount " + Md + "><a:intCOLUMN_COUNT>0</a:intCOLUMN_COUNT></objcolcount><objentityid " + Md + "/>";

            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Get_No_Of_Entity", "<strEntityName>OPS</strEntityName><strCSV_MappedEntities>3</strCSV_MappedEntities>" + counts);
            // The SQL so far covers only the first call, so Substring(mapped.Length) afterwards
            // holds the second call alone.
            string mapped = _b.SqlOutput;
            var (_, all) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Get_No_Of_Entity", "<strEntityName> sysadm</strEntityName><strCSV_MappedEntities>3</strCSV_MappedEntities>" + counts);

            Assert.True(200 == (int)status, body);
            Assert.Contains("entity_name>Singapore<", body);
            Assert.Contains("entity_id>3<", all);
            Assert.Contains(" And ',' + REPLACE(@strCSV_MappedEntities, ' ', '') + ',' like '%,' + CONVERT(varchar(20), Entity_Id) + ',%' order by Entity_name", mapped);
            Assert.DoesNotContain("CONVERT(varchar(20), Entity_Id)", _b.SqlOutput.Substring(mapped.Length));
        }

        /// <summary>
        /// The criterion " acc " is trimmed, upper-cased and bound with % on both sides. It is
        /// compared against the upper-cased field name over the mapped entities.
        /// </summary>
        [Fact]
        public void MetaDataSetup_DB_Get_Customer_Definition_Local_Data_ReadsTheMappedEntitiesDefinitionsOfTheUpperCasedField()
        {
            _b.Rows("Entity_Master", "CAM_ID,Screen_Label,Field_Length", "8,Reference,12");

            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Get_Customer_Definition_Local_Data", "<strEntityName>OPS</strEntityName><strCSV_MappedEntities>3</strCSV_MappedEntities><I_strCriteria> acc </I_strCriteria>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Screen_Label>Reference<", body);
            Assert.Contains("CAM_ID>8<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" Where  ',' + REPLACE(@strCSV_MappedEntities, ' ', '') + ',' like '%,' + CONVERT(varchar(20), EM.Entity_Id) + ',%' ", sql);
            Assert.Contains("And upper(CDM.CDM_DB_Field_Name) like @I_strCriteria ", sql);
            Assert.Contains("@I_strCriteria=%ACC%", sql);
        }

        /// <summary>
        /// With no identity and no row for the entity, the new row takes id 21, the seeded MAXVAL
        /// of 20 plus one. Column 3 is the format column, and the value is bound.
        /// </summary>
        [Fact]
        public void MetaDataSetup_DB_Insert_Update_Customer_Definition_InsertsTheChosenColumnUnderTheNextIdWhenTheEntityHasNoRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("Account_Holder_Definition_Details", "MAXVAL:int,CAD_CAM_ID:int,CAD_Entity_Id:int", "20,9,9");

            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Insert_Update_Customer_Definition", "<I_Value> dd-MM </I_Value><I_Int_masterid>8</I_Int_masterid><I_Col>3</I_Col><I_Entity_Id>3</I_Entity_Id><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><UserID>OPS</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_Customer_DefinitionResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Account_Holder_Definition_Details with (ROWLOCK)", sql);
            Assert.Contains("CAD_Format,", sql);
            Assert.Contains("21,", sql);
            Assert.Contains("@I_Value=dd-MM ", sql);
        }

        /// <summary>
        /// Both operations update the stored rows by id, 14 and 21. Filled members are bound, and
        /// blank ones are set to NULL. The customer call also logs into
        /// Customer_Definition_Local_Log.
        /// </summary>
        [Fact]
        public void MetaDataSetup_DB_Insert_Update_New_And_Customer_Definition_New_SetEveryColumnOfTheStoredRowAndNullTheBlanks()
        {
            _b.Rows("Customer_Definition_Local", "CDM_Id:int,Id:int,CDL_CDM_Id:int,CDL_Entity_Id:int", "8,14,8,3");
            _b.Rows("Account_Holder_Definition_Details", "CAD_Id:int,CAD_CAM_ID:int,CAD_Entity_Id:int", "21,8,3");
            string details = "<oAccount_Details_Parameters " + Md + "><a:Account_Details_Parameters><a:I_CDM_Id>8</a:I_CDM_Id><a:CDL_Screen_Label>Ref</a:CDL_Screen_Label>"
                + "<a:CDL_Field_Length_On_Screen>12</a:CDL_Field_Length_On_Screen><a:CDL_Format></a:CDL_Format><a:Misk4></a:Misk4><a:CDL_Bitmap>1</a:CDL_Bitmap><a:Misk5>M5</a:Misk5>"
                + "</a:Account_Details_Parameters></oAccount_Details_Parameters><I_Entity_Id>3</I_Entity_Id><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><UserID>OPS</UserID>";

            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Insert_Update_New", details);
            // The SQL so far belongs to the first call.
            string customer = _b.SqlOutput;
            var (_, holder) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Insert_Update_Customer_Definition_New", details);

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_NewResult>true<", body);
            Assert.Contains("DB_Insert_Update_Customer_Definition_NewResult>true<", holder);
            Assert.Contains("CDL_Screen_label=@CDL_Screen_Label", customer);
            Assert.Contains(",CDL_Format=NULL", customer);
            Assert.Contains(",CDL_Misc4=NULL", customer);
            Assert.Contains("Where CDL_Id=14", customer);
            Assert.Contains("Customer_Definition_Local_Log", customer);
            string sql = _b.SqlOutput;
            Assert.Contains(",CAD_Misc5=@CAD_Misc5", sql);
            Assert.Contains(",CAD_Format=NULL", sql);
            Assert.Contains("Where CAD_Id=21", sql);
        }

        /// <summary>
        /// With AIO capture on for entity 4, the name search also matches the AIO account, and the
        /// text is bound with % on both sides.
        /// </summary>
        [Fact]
        public void StaticDataView_Get_StaticDataView_ForCustomerDetail_SearchesTheEntitysCustomersByNameOrAIOAccountUnderTheSetting()
        {
            _b.Settings("CaptureAIOAccountNoInCustomerSetup,Y,4,");
            _b.Rows("CustomerDetails", "PAN:bigint,CustomerName,Customer_Entity_Id:int", "501,Acme Ltd,4");

            var (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_ForCustomerDetail", "<EntityId>4</EntityId><sSearchString>Acme</sSearchString>");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("PAN>501<", body);
            Assert.Contains("CustomerName>Acme Ltd<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(" WHERE Customer_Entity_Id= @EntityId AND CD.CustomerID = CDM.CDM_Customer_ID ", sql);
            Assert.Contains(" OR COALESCE(CDM_AIO_Account_No,'') LIKE @sSearchString ", sql);
            Assert.Contains("@sSearchString=%Acme%", sql);
        }

        /// <summary>
        /// Namespace of the login default settings contract.
        /// </summary>
        private const string Ps = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.LoginDefaultSettings\"";

        [Fact]
        public void LoginDefaultSettings_DB_InsertUpdate_Settings_InsertsTheSettingUnderTheNextIdAndLogsIt()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("PersonalSettings", "MAXVAL:int", "6");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_InsertUpdate_Settings", "<I_Option>optInsert</I_Option><I_PSView " + Ps + "><a:LoginName>U3</a:LoginName>"
                + "<a:ObjectName>FXBlotter</a:ObjectName><a:TextSetting1>USD</a:TextSetting1></I_PSView><StoreIDFieldsInLRCMappingTables>Y</StoreIDFieldsInLRCMappingTables>"
                + "<LoginDefaultSettingLoadLRCData>N</LoginDefaultSettingLoadLRCData><I_PelroRioUser>OPS</I_PelroRioUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertUpdate_SettingsResult>1<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PersonalSettings(", sql);
            Assert.Contains(",CustomerId", sql);
            Assert.Contains("7,", sql);
            Assert.Contains("INSERT INTO PersonalSettings_Log(", sql);
            Assert.Contains("@strIUDType=I @strOldNewFlag=N @I_PelroRioUser=OPS", sql);
        }

        /// <summary>
        /// The update matches object and login and logs old and new images. Both use sequence 3,
        /// the seeded count of 2 plus one.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_InsertUpdate_Settings_Bulk_UpdatesTheLoginsObjectAndLogsTheOldAndNewRows()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            _b.Rows("PersonalSettings_Log", "Cnt:int", "2");

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_InsertUpdate_Settings_Bulk", "<I_Option>optUpdate</I_Option><I_PSView " + Ps + "><a:LoginName>U3</a:LoginName>"
                + "<a:ObjectName>FXBlotter</a:ObjectName><a:TextSetting1>USD</a:TextSetting1></I_PSView><StoreIDFieldsInLRCMappingTables>N</StoreIDFieldsInLRCMappingTables><I_PelroRioUser>OPS</I_PelroRioUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertUpdate_Settings_BulkResult>1<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE PersonalSettings", sql);
            Assert.Contains(" WHERE ObjectName= @ObjectName AND LoginName= @LoginName ", sql);
            Assert.Contains("@strIUDType=U @strOldNewFlag=O", sql);
            Assert.Contains("@strIUDType=U @strOldNewFlag=N", sql);
            Assert.Contains("@strSequenceId=3", sql);
        }

        /// <summary>
        /// Both deletes log the old image with sequence 3 and answer 1. The single delete matches
        /// id and login, and the bulk delete matches login and object.
        /// </summary>
        [Fact]
        public void LoginDefaultSettings_DB_Delete_PersonalSettings_And_Bulk_LogTheDeletionAndDeleteTheSetting()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            _b.Rows("PersonalSettings_Log", "Cnt:int", "2");
            string view = "<a:LoginName>U3</a:LoginName><a:ObjectName>FXBlotter</a:ObjectName><a:PSId>7</a:PSId>";

            var (status, body) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Delete_PersonalSettings", "<IUD_PSData " + Ps + ">" + view + "</IUD_PSData>"
                + "<StoreIDFieldsInLRCMappingTables>N</StoreIDFieldsInLRCMappingTables><I_PelroRioUser>OPS</I_PelroRioUser>");
            var (_, bulk) = Soap("LoginDefaultSettings", "ILoginDefaultSettings", "DB_Delete_PersonalSettings_Bulk", "<I_LoginName>U3</I_LoginName><I_ObjectName>FXBlotter</I_ObjectName>"
                + "<I_PSBULKData " + Ps + ">" + view + "</I_PSBULKData><StoreIDFieldsInLRCMappingTables>N</StoreIDFieldsInLRCMappingTables><I_PelroRioUser>OPS</I_PelroRioUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Delete_PersonalSettingsResult>1<", body);
            Assert.Contains("DB_Delete_PersonalSettings_BulkResult>1<", bulk);
            string sql = _b.SqlOutput;
            Assert.Contains("@strIUDType=D @strOldNewFlag=O @I_PelroRioUser=OPS", sql);
            Assert.Contains("@strSequenceId=3", sql);
            Assert.Contains("DELETE FROM PersonalSettings WHERE PSID = @PSId AND LoginName = @LoginName", sql);
            Assert.Contains("..PersonalSettings", sql);
            Assert.Contains(" WHERE LoginName = @LoginName  AND ObjectName = @ObjectName ", sql);
        }

        /// <summary>
        /// The dealer name is bound with % on both sides, within the bound entity.
        /// </summary>
        [Fact]
        public void Dealer_Get_Dealer_Data_SearchesTheDealersByName()
        {
            _b.Rows("DealerDetails", "Id:bigint,DealerName,Active", "15,Bo Tan,Y");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Get_Dealer_Data", "<SelectDealerSetUpMode>selDealer</SelectDealerSetUpMode><sRMGroup>Bo</sRMGroup><sRMGroupKey></sRMGroupKey><EntityID>4</EntityID><I_StrLicense></I_StrLicense>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DealerName>Bo Tan<", body);
            Assert.Contains("WHERE Dealer_Entity_id = @I_EntityId", _b.SqlOutput);
            Assert.Contains("DD.DealerName Like @sRMGroup", _b.SqlOutput);
            Assert.Contains("@sRMGroup=%Bo%", _b.SqlOutput);
        }

        /// <summary>
        /// The book and the entity are both bound, and the dealer's user name comes back.
        /// </summary>
        [Fact]
        public void Dealer_Read_All_DealerNames_AnswersTheBooksActiveDealers()
        {
            _b.Rows("DealerDetails", "DealerId:bigint,DealerName,Misc3,DealerUserName", "15,Bo Tan,X,Robert (Bo Tan)");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Read_All_DealerNames", "<BookName>FXB</BookName><EntityId>4</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DealerUserName>Robert (Bo Tan)<", body);
            Assert.Contains("AND BookName= @BookName", _b.SqlOutput);
            Assert.Contains("AND Dealer_Entity_Id = @EntityId", _b.SqlOutput);
            Assert.Contains("@BookName=FXB", _b.SqlOutput);
        }

        [Fact]
        public void Dealer_Get_All_DSR_Ids_AnswersTheEntitysActiveDSRs()
        {
            _b.Rows("DSR_Master", "DSR_Id,DSR_Name,Sales_Channel_Code,DSR_Status", "D1,Direct,SC1,A");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Get_All_DSR_Ids", "<EntityId>4</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DSR_Name>Direct<", body);
            Assert.Contains("@EntityId=4", _b.SqlOutput);
        }

        [Fact]
        public void Dealer_GEt_RMGroups_AnswersTheEntitysGroups()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name,RM_Parent_Group_Key,RM_Entity_Id:bigint", "G1,Team A,,4");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "GEt_RMGroups", "<EnittyID>4</EnittyID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Group_Name>Team A<", body);
            Assert.Contains("RM_Entity_Id>4<", body);
            Assert.Contains("WHERE RM_Entity_Id= @I_EntityId", _b.SqlOutput);
        }

        /// <summary>
        /// The table name is bound, and the column's length comes back as the result, 50.
        /// </summary>
        [Fact]
        public void Dealer_GetFieldLength_For_StaticDealer_AnswersTheColumnsLength()
        {
            _b.Rows("syscolumns", "Column Name,Max Length:int", "DealerName,50");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "GetFieldLength_For_StaticDealer", "<tableName>DealerDetails</tableName><ColumnName>DealerName</ColumnName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetFieldLength_For_StaticDealerResult>50<", body);
            Assert.Contains("@I_strTableName=DealerDetails", _b.SqlOutput);
        }

        /// <summary>
        /// The table and the column are bound, and a seeded column row makes the answer true.
        /// </summary>
        [Fact]
        public void Dealer_IS_Column_Exist_In_DCD_Database_IsTrueForAListedColumn()
        {
            _b.Rows("SysColumns", "COLUMN_NAME", "Misc9");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "IS_Column_Exist_In_DCD_Database", "<TableName>DealerMisc</TableName><ColumnName>Misc9</ColumnName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IS_Column_Exist_In_DCD_DatabaseResult>true<", body);
            Assert.Contains("@TableName=DealerMisc @ColumnName=Misc9", _b.SqlOutput);
        }

        /// <summary>
        /// With the main-group history on, the select adds RMMainGroup_YN, with the dealer bound.
        /// </summary>
        [Fact]
        public void Dealer_Get_RM_Mapped_For_Mapping_Maintenance_ReadsTheMainGroupFlagWhenItsHistoryIsOn()
        {
            _b.Rows("RM_Group_Master", "RM_Key,RM_Group_Key,Rel_Manager_Name,RM_Group_Name,RM_Entity_Id:bigint,RMMainGroup_YN", "K1,G1,Bo Tan,Team A,4,Y");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Get_RM_Mapped_For_Mapping_Maintenance", "<DealerName>Bo Tan</DealerName><EnableMainRMGroupHistory>Y</EnableMainRMGroupHistory><EntityID>4</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RMMainGroup_YN>Y<", body);
            Assert.Contains(",RMMainGroup_YN", _b.SqlOutput);
            Assert.Contains("@DealerName=Bo Tan", _b.SqlOutput);
        }

        /// <summary>
        /// The group id and the entity are bound in that order, and the dealer comes back with its
        /// sales user name.
        /// </summary>
        [Fact]
        public void Dealer_Get_RM_Mapped_AnswersTheGroupsActiveDealers()
        {
            _b.Rows("RM_Group_Details", "RM_Key,Rel_Manager_Name,DealerId:int,SalesUserName", "K1,Bo Tan,15,H1 (Bo Tan)");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Get_RM_Mapped", "<strEntutyID>4</strEntutyID><strName></strName><strID>G1</strID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SalesUserName>H1 (Bo Tan)<", body);
            Assert.Contains("DealerId>15<", body);
            Assert.Contains("@strID=G1 @strEntityID=4", _b.SqlOutput);
        }

        /// <summary>
        /// A login mapping of the dealer makes the answer a refusal message rather than a boolean.
        /// </summary>
        [Fact]
        public void Dealer_Is_Dealer_Reference_Exist_RefusesADealerMappedToALogin()
        {
            _b.Rows("Login_RM_Map", "RM", "Bo Tan");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Is_Dealer_Reference_Exist", "<I_strDealerName>Bo Tan</I_strDealerName><I_strDealerID>15</I_strDealerID><I_strCheckRMDealOrderReference>N</I_strCheckRMDealOrderReference>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Login RM Mapping exists, can not delete/disable Dealer/RM", body);
        }

        /// <summary>
        /// A login mapping with the dealer's id makes the answer true.
        /// </summary>
        [Fact]
        public void Dealer_CheckExistingMappingForCloneDealer_IsTrueForADealerMappedToALogin()
        {
            _b.Rows("Login_RM_Map", "RM_ID", "15");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "CheckExistingMappingForCloneDealer", "<strDealerID>15</strDealerID><EntityID>4</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckExistingMappingForCloneDealerResult>true<", body);
        }

        /// <summary>
        /// Cloning calls the procedure with the source dealer id and the new dealer's name bound.
        /// </summary>
        [Fact]
        public void Dealer_CloneDealerDetails_CallsTheCloneProcedure()
        {
            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "CloneDealerDetails", "<strDealerID>15</strDealerID><CloneDealerID>16</CloneDealerID><CloneDealerName>Al Lim</CloneDealerName><LoginID>OPS</LoginID><EntityID>4</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CloneDealerDetailsResult>true<", body);
            Assert.Contains("usp_CloneDealerDetails", _b.SqlOutput);
            Assert.Contains("@DealerID=15", _b.SqlOutput);
            Assert.Contains("@CloneDealerName=Al Lim", _b.SqlOutput);
        }

        /// <summary>
        /// In Edit mode, the officer-code check leaves out the dealer itself by name.
        /// </summary>
        [Fact]
        public void Dealer_CheckValidityDealerOfficerCode_EntityWise_OnEditSkipsTheDealerItself()
        {
            _b.Rows("DealerDetails", "Misc5", "S9");

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "CheckValidityDealerOfficerCode_EntityWise", "<strStaffId>S9</strStaffId><strEntityID>4</strEntityID><strDealerName>Bo Tan</strDealerName><Mode>Edit</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckValidityDealerOfficerCode_EntityWiseResult>true<", body);
            Assert.Contains("AND DD.DealerName <> @strDealerName", _b.SqlOutput);
        }

        /// <summary>
        /// The id list is sent as an array of anyType items typed as xs:string. The dealer row and
        /// its misc row are both deleted by the bound id.
        /// </summary>
        [Fact]
        public void Dealer_Delete_DealerDetail_Record_DeletesTheDealerAndItsMisc()
        {
            const string arr = "xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\" xmlns:x=\"http://www.w3.org/2001/XMLSchema\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"";

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Delete_DealerDetail_Record", "<IA_Array " + arr + "><b:anyType i:type=\"x:string\">15</b:anyType></IA_Array><I_EntityId>4</I_EntityId><ip_address></ip_address><LoginID>OPS</LoginID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_DealerDetail_RecordResult>true<", body);
            Assert.Contains("..DealerDetails WHERE DealerId = @DealerId", _b.SqlOutput);
            Assert.Contains("..DealerMisc WHERE DealerId = @DealerId", _b.SqlOutput);
            Assert.Contains("@DealerId=15", _b.SqlOutput);
        }

        /// <summary>
        /// Namespaces for the array items: the serialization arrays, the XML schema for types, and
        /// the schema instance for i:type.
        /// </summary>
        private const string Arr = "xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\" xmlns:x=\"http://www.w3.org/2001/XMLSchema\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"";

        /// <summary>
        /// The new dealer takes id 42, the seeded MaxId of 41 plus one. By position from zero, item
        /// 1 binds the name, 2 the phone, 3 the activation flag, 9 Misc5, 10 the book and 11 Misc6.
        /// </summary>
        [Fact]
        public void Dealer_Insert_Update_Dealer_Detail_InsertsTheDealerUnderTheNextIdWithItsMisc()
        {
            _b.Rows("DealerDetails", "MaxId:int", "41");
            var values = new[] { "", "Bo Tan", "555", "1", "RM", "M1", "M2", "M3", "M4", "S9", "FXB", "M6", "M", "5000", "M7", "M8", "P1" };
            // Each value becomes an anyType item typed as a string, and their order decides the
            // column each one binds to.
            string items = string.Concat(System.Array.ConvertAll(values, v => "<b:anyType i:type=\"x:string\">" + v + "</b:anyType>"));

            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Insert_Update_Dealer_Detail", "<I_Option>optInsert</I_Option><IA_Array " + Arr + ">" + items + "</IA_Array><I_EntityId>4</I_EntityId><IP_Addres>127.0.0.1</IP_Addres><LoginID>OPS</LoginID><I_strLicensee></I_strLicensee>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Update_Dealer_DetailResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO DealerDetails (DealerId,DealerName,PhoneNumber,DealerActivationFlag", sql);
            Assert.Contains("@DealerId= 42 @DealerName=Bo Tan @PhoneNumber=555 @DealerActivationFlag=1 @Dealer_Entity_Id=4 @BookName=FXB", sql);
            Assert.Contains("INSERT INTO DealerMisc (DealerId,DealerName,DealerType,", sql);
            Assert.Contains("@Misc5=S9 @Misc6=M6", sql);
        }

        /// <summary>
        /// Removing one RM deletes its customer mappings by group name, its login mappings by the
        /// parent key, and its detail row by RM key, all bound. Rg is declared further down.
        /// </summary>
        [Fact]
        public void Dealer_DeleteRMGroup_DeletesTheRMFromItsGroupAndItsMappings()
        {
            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "DeleteRMGroup", "<I_blnDeleteGroup>false</I_blnDeleteGroup><I_udtRMGroup_Delete " + Rg + "><a:RM_Group>"
                + "<a:RM_Group_Key></a:RM_Group_Key><a:RM_Group_Name>Team A</a:RM_Group_Name><a:RM_Key>K1</a:RM_Key><a:Rel_Manager_Name>Bo Tan</a:Rel_Manager_Name></a:RM_Group></I_udtRMGroup_Delete>"
                + "<I_strParentKey>G1</I_strParentKey><I_EntityId>4</I_EntityId><O_strMainRMGroupYN></O_strMainRMGroupYN><EnableMainRMGroupHistory>N</EnableMainRMGroupHistory>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteRMGroupResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..RM_Customer_Group_Map  WHERE RM_Group_Name=@RM_Group_Name AND LTRIM(RTRIM(Rel_manager_Name)) =@RM_Name", sql);
            Assert.Contains("@RM_Group_Name=Team A @RM_Name=Bo Tan", sql);
            Assert.Contains("..Login_RM_Map    WHERE RM_Group_Key=@RM_Group_Key AND LTRIM(RTRIM(Rel_Manager_Name))=@RM_Name", sql);
            Assert.Contains("@RM_Group_Key=G1 @RM_Name=Bo Tan", sql);
            Assert.Contains("..RM_Group_Details WHERE RM_Key = @RM_Key @RM_Key=K1", sql);
        }

        // Under the audit of automatic mappings the delete's trail reads the customer and login mappings by the group and RM
        // names: a name with an apostrophe goes in doubled, so the reads and the delete go on.
        [Fact]
        public void DeleteRMGroup_AuditsTheMappingsOfANameWithAnApostrophe()
        {
            // The setting is for entity 4. Both the dealer service's delete and the mapping
            // service's group delete run under it before the settings are cleared.
            _b.Settings("InsertAuditTrailForAutoLRCMapping,Y,4,");
            var (status, body) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "DeleteRMGroup", "<I_blnDeleteGroup>false</I_blnDeleteGroup><I_udtRMGroup_Delete " + Rg + "><a:RM_Group>"
                + "<a:RM_Group_Key></a:RM_Group_Key><a:RM_Group_Name>Team O'Hara</a:RM_Group_Name><a:RM_Key>K1</a:RM_Key><a:Rel_Manager_Name>Jo D'Souza</a:Rel_Manager_Name></a:RM_Group></I_udtRMGroup_Delete>"
                + "<I_strParentKey>G1</I_strParentKey><I_EntityId>4</I_EntityId><O_strMainRMGroupYN></O_strMainRMGroupYN><EnableMainRMGroupHistory>N</EnableMainRMGroupHistory>");
            var (groupStatus, groupBody) = Mapping("Delete_RM_Group", "<I_blnDeleteGroup>true</I_blnDeleteGroup><I_strRMGroupKeys>G1</I_strRMGroupKeys><I_strRMKey></I_strRMKey><I_strGroupName>Team O'Hara</I_strGroupName>"
                + "<I_strRMName></I_strRMName><I_strParentKey></I_strParentKey><I_EntityId>4</I_EntityId><O_strMainRMGroupYN></O_strMainRMGroupYN><EnableMainRMGroupHistory>N</EnableMainRMGroupHistory><strAPUser>OPS</strAPUser><strIPAddress>127.0.0.1</strIPAddress>");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteRMGroupResult>true<", body);
            Assert.True(200 == (int)groupStatus, groupBody);
            Assert.Contains("Delete_RM_GroupResult>true<", groupBody);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE RM_Group_Name='Team O''Hara' AND LTRIM(RTRIM(Rel_manager_Name))='Jo D''Souza'", sql);
            Assert.Contains("WHERE RM_Group_Key='G1' AND LTRIM(RTRIM(Rel_Manager_Name))='Jo D''Souza'", sql);
            Assert.Contains("RM_Customer_Group_Map  WITH (NOLOCK)  WHERE RM_Group_Name='Team O''Hara'", sql);
        }

        /// <summary>
        /// Namespace of the static contract, used for the RM group records.
        /// </summary>
        private const string Rg = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static\"";

        /// <summary>
        /// The new RM key is 'R8', from the seeded nextVal of 7 plus one behind an R. The mapping
        /// and dealer services take the same arguments, and the dealer answer must hold no fault.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Insert_RM_Into_RMGroup_AddsTheRMUnderTheNextKey()
        {
            _b.Rows("RM_Group_Details", "nextVal:int,RM_Group_Key", "7,G2");
            string args = "<IA_RMGroup_Key_Name " + Rg + " /><I_udtRMGroup " + Rg + "><a:RM_Group><a:AutoMap_YN>N</a:AutoMap_YN><a:RM_Group_Key>G1</a:RM_Group_Key><a:RM_Group_Name>Team A</a:RM_Group_Name>"
                + "<a:Rel_Manager_Name>Bo Tan</a:Rel_Manager_Name></a:RM_Group></I_udtRMGroup><I_udtLoginRMMap /><I_strRefreshLRCMapping>NO</I_strRefreshLRCMapping><intEntityId>4</intEntityId>"
                + "<strAPUser>OPS</strAPUser><strIPAddress>127.0.0.1</strIPAddress><DelayAutoMappingInRMGrouping>Y</DelayAutoMappingInRMGrouping><DelayAutoRCMappingInRMGrouping>N</DelayAutoRCMappingInRMGrouping>";

            var (status, body) = Mapping("Insert_RM_Into_RMGroup", args);
            var (dealerStatus, dealerBody) = Soap("PelroRio_Dealer", "IPelroRio_Dealer", "Insert_RM_Into_RMGroup", args);

            Assert.True(200 == (int)status, body);
            Assert.True(200 == (int)dealerStatus, dealerBody);
            Assert.Contains("<Insert_RM_Into_RMGroupResult", body);
            Assert.DoesNotContain("Fault", dealerBody);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE RM_Group_Key='G1'", sql);
            Assert.Contains("..RM_Group_Details_Log WITH(ROWLOCK) (RM_Group_Key,RM_Group_Name,RM_Key,Rel_Manager_Name", sql);
            Assert.Contains("VALUES ('R8','G1','Bo Tan'", sql);
        }

        /// <summary>
        /// With group-based mapping on for entity 4 and a Mapping_Date column seeded, the log row
        /// ends with getdate() and the user.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Insert_RM_Into_RMGroup_StampsTheServersDateAsTheMappingDateUnderGroupBasedMapping()
        {
            _b.Settings("EnableGroupBasedMapping,Y,4,");
            _b.Rows("RM_Group_Details", "nextVal:int,RM_Group_Key", "7,G2");
            _b.Rows("SysColumns", "COLUMN_NAME", "Mapping_Date");
            string args = "<IA_RMGroup_Key_Name " + Rg + " /><I_udtRMGroup " + Rg + "><a:RM_Group><a:AutoMap_YN>N</a:AutoMap_YN><a:RM_Group_Key>G1</a:RM_Group_Key><a:RM_Group_Name>Team A</a:RM_Group_Name>"
                + "<a:Rel_Manager_Name>Cy Lam</a:Rel_Manager_Name></a:RM_Group></I_udtRMGroup><I_udtLoginRMMap /><I_strRefreshLRCMapping>NO</I_strRefreshLRCMapping><intEntityId>4</intEntityId>"
                + "<strAPUser>OPS</strAPUser><strIPAddress>127.0.0.1</strIPAddress><DelayAutoMappingInRMGrouping>Y</DelayAutoMappingInRMGrouping><DelayAutoRCMappingInRMGrouping>N</DelayAutoRCMappingInRMGrouping>";

            var (status, body) = Mapping("Insert_RM_Into_RMGroup", args);
            _b.Settings();

            Assert.True(200 == (int)status, body);
            Assert.Contains("VALUES ('R8','G1','Cy Lam','N','N', getdate() ,'OPS')", _b.SqlOutput);
        }

        /// <summary>
        /// The group row for entity 4 is written into the SQL as a literal. The group is logged
        /// before the master insert, and the empty parent is bound as an empty value.
        /// </summary>
        [Fact]
        public void PelroRioMapping_DB_Insert_Update_RM_Group_InsertsTheGroupForTheEntityAfterItsAudit()
        {
            var (status, body) = Mapping("DB_Insert_Update_RM_Group", "<I_Option>optInsert</I_Option><I_udtRMData " + Rg + "><a:RM_Group_Key>G9</a:RM_Group_Key><a:RM_Group_Name>Team B</a:RM_Group_Name></I_udtRMData>"
                + "<I_UpdateOption>optGroupName</I_UpdateOption><EntityId>4</EntityId><strAPUser>OPS</strAPUser><strIPAddress>127.0.0.1</strIPAddress><EnableMainRMGroupHistory>N</EnableMainRMGroupHistory>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_RM_GroupResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES ( 'G9','Team B'", sql);
            Assert.Contains("..RM_Group_Master(RM_Group_Key,RM_Group_Name,RM_Parent_Group_Key,RM_Entity_Id)  VALUES (@RM_Group_Key ,@RM_Group_Name,@RM_Parent_Group_key ,4)", sql);
            Assert.Contains("@RM_Group_Key=G9 @RM_Group_Name=Team B @RM_Parent_Group_key=", sql);
            Assert.True(sql.IndexOf("RM_Group_Details_Log") < sql.IndexOf("..RM_Group_Master(RM_Group_Key"), sql);
        }

        /// <summary>
        /// The RM's old primary group is reset before the new one is set. That old group, G1, is
        /// the one read from the seeded details row.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Set_Primary_RM_Group_MovesThePrimaryFlagFromTheOldGroup()
        {
            _b.Rows("RM_Group_Details", "RM_Group_Key,Rel_Manager_Name", "G1,Bo Tan");

            var (status, body) = Mapping("Set_Primary_RM_Group", "<I_strPrimaryGroupKey>G2</I_strPrimaryGroupKey><I_strRMName>Bo Tan</I_strRMName><strAPUser>OPS</strAPUser><strIPAddress>127.0.0.1</strIPAddress><StoreIDFieldsInLRCMappingTables>N</StoreIDFieldsInLRCMappingTables>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Set_Primary_RM_GroupResult>true<", body);
            string sql = _b.SqlOutput;
            int reset = sql.IndexOf("SET Primary_Group_YN = 'N'  WHERE Rel_Manager_Name = @RM_Name");
            int set = sql.IndexOf("SET Primary_Group_YN = 'Y'  WHERE Rel_Manager_Name = @RM_Name  AND RM_Group_Key = @RM_Group_Key");
            // IndexOf is -1 for a missing text, so reset > 0 also requires the reset to be
            // present.
            Assert.True(reset > 0 && set > reset, sql);
            Assert.Contains("@RM_Name=Bo Tan @RM_Group_Key=G2", sql);
            Assert.Contains("RGM.RM_Group_Key = 'G1'", sql);
        }

        /// <summary>
        /// The old image is logged, then the flag is set, then the new image is logged, in that
        /// order.
        /// </summary>
        [Fact]
        public void PelroRioMapping_getAudit_LogsTheOldAndNewImagesAroundThePrimaryFlag()
        {
            var (status, body) = Mapping("getAudit", "<u>U</u><O>O</O><I_strPrimaryGroupKey>G2</I_strPrimaryGroupKey><I_strRMName>Bo Tan</I_strRMName><strAPUser>OPS</strAPUser><strIPAddress>127.0.0.1</strIPAddress><StoreIDFieldsInLRCMappingTables>N</StoreIDFieldsInLRCMappingTables>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("getAuditResult>true<", body);
            string sql = _b.SqlOutput;
            int old = sql.IndexOf("'U' as IUDType,'O' as Old_New_Flag");
            int set = sql.IndexOf("SET Primary_Group_YN = 'Y'");
            int now = sql.IndexOf("'U' as IUDType,'N' as Old_New_Flag");
            Assert.True(old > 0 && set > old && now > set, sql);
            Assert.Contains("RGM.RM_Group_Key = 'G2'", sql);
        }

        /// <summary>
        /// The key list "G1','G2" is written inline as IN('G1','G2') in one statement. In the
        /// others it is split into numbered parameters, and the customer map is deleted by group
        /// name.
        /// </summary>
        [Fact]
        public void PelroRioMapping_Delete_RM_Group_DeletesTheGroupsByTheirKeys()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Key,RM_Group_Name", "G1,Team A");

            var (status, body) = Mapping("Delete_RM_Group", "<I_blnDeleteGroup>true</I_blnDeleteGroup><I_strRMGroupKeys>G1','G2</I_strRMGroupKeys><I_strRMKey></I_strRMKey><I_strGroupName>Team A</I_strGroupName>"
                + "<I_strRMName></I_strRMName><I_strParentKey></I_strParentKey><I_EntityId>4</I_EntityId><O_strMainRMGroupYN></O_strMainRMGroupYN><EnableMainRMGroupHistory>N</EnableMainRMGroupHistory><strAPUser>OPS</strAPUser><strIPAddress>127.0.0.1</strIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Delete_RM_GroupResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE RM_Group_Key IN('G1','G2')", sql);
            Assert.Contains("..RM_Group_Master  WHERE RM_Group_Key IN(@RM_Group_Key0,@RM_Group_Key1) @RM_Group_Key0=G1 @RM_Group_Key1=G2", sql);
            Assert.Contains("..RM_Group_Details   WHERE RM_Group_Key IN(@RM_Group_Key0,@RM_Group_Key1)", sql);
            Assert.Contains("..RM_Customer_Group_Map    WHERE RM_Group_Name=@RM_Group_Name @RM_Group_Name=Team A", sql);
            Assert.Contains("..Login_RM_Map    WHERE RM_Group_Key IN(@RM_Group_Key0,@RM_Group_Key1)", sql);
        }

        /// <summary>
        /// The group name seeded under entity 5 answers false for entity 4. Adding the same name
        /// under entity 4 makes the answer true.
        /// </summary>
        [Fact]
        public void PelroRioMapping_isRMGroupExist_LooksForTheNameWithinTheEntity()
        {
            const string request = "<I_strGroupName>Team A</I_strGroupName><I_strParentGroupKey></I_strParentGroupKey><EntityId>4</EntityId>";
            _b.Rows("RM_Group_Master", "RM_Group_Name,RM_Entity_Id:int", "Team A,5");
            var (_, otherEntity) = Mapping("isRMGroupExist", request);
            _b.Rows("RM_Group_Master", "RM_Group_Name,RM_Entity_Id:int", "Team A,5", "Team A,4");
            var (status, body) = Mapping("isRMGroupExist", request);

            Assert.True(200 == (int)status, body);
            Assert.Contains("isRMGroupExistResult>false<", otherEntity);
            Assert.Contains("isRMGroupExistResult>true<", body);
            Assert.Contains("WHERE RM_Group_Name= @I_strGroupName", _b.SqlOutput);
            Assert.Contains("AND RM_Entity_Id = @EntityID", _b.SqlOutput);
            Assert.Contains("@I_strGroupName=Team A @EntityID=4", _b.SqlOutput);
        }
    }
}
