/*
 * Exercises two search services of one hosted part through the shared BackEndFixture: a SOAP share
 * search and a REST search engine reached by GET query strings and by JSON POST bodies. Each test
 * seeds fake result rows under a procedure or table name with _b.Rows, calls one operation, then
 * checks both the answered body and the SQL text the fixture records in SqlOutput, which shows the
 * statement and arguments the service sent. Get and Ok wrap the GET path, turning HTTP error
 * responses into a status and body rather than an exception. Tests of cached look-ups follow a
 * fixed order: seed the rows, call the matching Refresh operation, then query.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 231_PelroRio: the share search (ShareSearchEngine, SOAP) and the search engine (SearchEngine, REST GETs), as the host
    /// hosts them. The search engine keeps its look-up lists in statics: a test that reads one refreshes it first.
    /// </summary>
    [Collection("BackEnd")]
    public class SearchEngineTests
    {
        /// <summary>
        /// Passed with a service name to _b.Address to build each service's base address, so every
        /// call in this class targets the same part.
        /// </summary>
        private const string Part = "231_PelroRio";
        /// <summary>
        /// xUnit hands one fixture instance to every class in the BackEnd collection and runs those
        /// tests one at a time, so seeded rows and recorded SQL live in this shared object.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// Filled in by xUnit from the collection fixture; the class keeps no other state.
        /// </summary>
        public SearchEngineTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Appends the operation and its raw query string to the base address with a slash, so
        /// callers must URL-escape special characters themselves, as the %7C in the cross-entity
        /// test does. A successful download is reported as 200 whatever 2xx code the server sent.
        /// </summary>
        private (int Status, string Body) Get(string operationAndQuery)
        {
            // WebClient.DownloadString throws a WebException for a non-success status, which the
            // filter below turns back into a status and body.
            try
            {
                return (200, new WebClient().DownloadString(_b.Address(Part, "SearchEngine") + "/" + operationAndQuery));
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Only exceptions that carry a response reach here; connection failures with no
                // response propagate and fail the test directly. The error body is read so the
                // server's message reaches the assertion.
                using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream()))
                    return ((int)((HttpWebResponse)ex.Response).StatusCode, reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Used by every GET test that expects success; the body doubles as the assertion message,
        /// so a failure shows the server's error text instead of a bare false.
        /// </summary>
        private string Ok(string operationAndQuery)
        {
            // Deconstructs Get's tuple; only status 200 passes.
            var (status, body) = Get(operationAndQuery);
            Assert.True(status == 200, body);
            return body;
        }

        [Fact]
        public void GetShareNames_AnswersTheProceduresShares()
        {
            // Rows takes a name, a comma-separated column list with optional ':bigint' or ':int'
            // types, then one comma-separated string per row; untyped columns come back as JSON
            // strings, as the quoted "5000" revenue in the procedure-search test shows.
            _b.Rows("Get_RIC_Code_FromType", "Code,LongName,Ccy", "0005.HK,HSBC Holdings,HKD");

            // Soap takes the address, contract name, operation and the inner XML of the
            // parameters; the SQL check below shows I_MarketType, I_sLike and I_entityID arriving
            // as @AssetType, @SearchAsset and @EntityID.
            var (status, body) = _b.Soap(_b.Address(Part, "ShareSearchEngine"), "IShareSearch", "GetShareNames",
                "<I_MarketType>EQ</I_MarketType><I_exchange>HKEX</I_exchange><I_sLike>HS</I_sLike><I_ShareVAl>x</I_ShareVAl><I_entityID>3</I_entityID>");

            Assert.True(status == HttpStatusCode.OK, body);
            // Matching "Code>0005.HK<" accepts the element with or without a namespace prefix,
            // since both the opening and closing tags end in "Code>".
            Assert.Contains("Code>0005.HK<", body);
            Assert.Contains("EXEC Get_RIC_Code_FromType @AssetType=EQ @SearchAsset=HS @EntityID=3", _b.SqlOutput);
        }

        // Get_Product_Details and Get_Product_DetailsForIPOBlotter: the products of usp_Get_Product_Details_MultiOrderEntry_NEW_V45.
        [Fact]
        public void Get_Product_Details_AnswersTheProceduresProducts()
        {
            // Both operations below read this same procedure, so one seeded row serves the two
            // calls.
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45", "Note_Master_ID:bigint,Product_Name,ISIN", "501,HSBC ELN,XS01");

            foreach (string operation in new[] { "Get_Product_Details", "Get_Product_DetailsForIPOBlotter" })
            {
                // QueryString is sent empty; the product name HS is the only filter text.
                string body = Ok(operation + "?strEntityID=3&strLogin=ops&strProductName=HS&strPagingValue=10&strCurrentPage=1&QueryString=");
                Assert.Contains("\"Product_Name\":\"HSBC ELN\"", body);
            }
            // Read once after both calls; each like clause needs only to appear somewhere in the
            // recorded SQL, whichever call produced it. The name HS is wrapped as '%HS%', a
            // contains match.
            string sql = _b.SqlOutput;
            Assert.Contains("@Entity_ID=3", sql);
            Assert.Contains("@Misc4=ops", sql);
            Assert.Contains("NM.Product_Name like '%HS%'", sql);
            Assert.Contains("(NM.Product_Name like '%HS%' or NM.ISIN like '%HS%')", sql);
        }

        [Fact]
        public void Get_Product_Details_ForRestructure_Reinvestment_FiltersTheRestructuredProducts()
        {
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45", "Note_Master_ID:bigint,Product_Name", "502,Restructured ELN");

            // strShowProductsMarkedForRestructure=Y and strCert_ProductYN=N are the flags traced
            // below into Restructured_YN='Y' and @ShowCertProducts_YN=N.
            string body = Ok("Get_Product_Details_ForRestructure_Reinvestment?strEntityID=3&strLogin=ops&strProductName=EL&strPagingValue=10&strCurrentPage=1&QueryString="
                + "&strApplyIssueDateFilter=N&strShowProductsMarkedForRestructure=Y&strCert_ProductYN=N");

            Assert.Contains("\"Note_Master_ID\":502", body);
            Assert.Contains("Restructured_YN='Y'", _b.SqlOutput);
            Assert.Contains("@ShowCertProducts_YN=N", _b.SqlOutput);
        }

        [Fact]
        public void Get_Product_Details_OrderEntry_TakesTheCustomersAndDealersSegment()
        {
            // The order-entry operation reads the _Tranche procedure, not the plain _V45 one
            // seeded by the other product tests.
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche", "Note_Master_ID:bigint,Product_Name", "503,Tranche ELN");

            // Customer C1 and dealer D1 are checked below as @CustomerID and @DealerID, followed
            // by @EnableSegmentMapping=Y, which the query string never supplies.
            string body = Ok("Get_Product_Details_OrderEntry?strEntityID=3&strLogin=ops&strProductName=EL&strPagingValue=10&strCurrentPage=1&QueryString=&strCustomerID=C1&strDealerID=D1");

            Assert.Contains("\"Product_Name\":\"Tranche ELN\"", body);
            Assert.Contains("@CustomerID=C1 @DealerID=D1 @EnableSegmentMapping=Y", _b.SqlOutput);
        }

        [Fact]
        public void Get_Product_Details_ForAllScheme_FiltersTheProductsLoadedBefore()
        {
            // Two rows share id 601 and two share the text "HSBC", so only the one row matching
            // both the product id and the query survives the filter checked below.
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45", "Note_Master_ID:bigint,Product_Name", "601,HSBC ELN", "602,HSBC FCN", "601,BOC ELN");
            // An empty product name loads every seeded product first; the scheme search then
            // filters what this call loaded.
            Ok("Get_Product_Details?strEntityID=3&strLogin=ops&strProductName=&strPagingValue=10&strCurrentPage=1&QueryString=");

            // ProductID=601 with QueryString=hsbc keeps "HSBC ELN": "HSBC FCN" fails on id 602 and
            // "BOC ELN" fails on the text, and the lower-case query matching upper-case names
            // shows the text match ignores case.
            string body = Ok("Get_Product_Details_ForAllScheme?strSchemeName=S&strEntityId=3&I_strLogin=ops&ProductID=601&QueryString=hsbc");

            Assert.Contains("HSBC ELN", body);
            Assert.DoesNotContain("HSBC FCN", body);
            Assert.DoesNotContain("BOC ELN", body);
            // The trailing space lets this check tell the plain procedure name apart from the _V45
            // call the loading step did make, so it shows the scheme search issued no plain-name
            // procedure call.
            Assert.DoesNotContain("usp_Get_Product_Details_MultiOrderEntry_NEW ", _b.SqlOutput);
        }

        [Fact]
        public void GetProductSearch_WithCheck_KeepsTheLoginsProductsOfTheSide()
        {
            // Rows vary by side and by login so each filter can be seen dropping exactly one row.
            _b.Rows("Channel_Product_rel", "Code:int,Product_Acrynm,Side,Rate_Type,LoginID,U_ID",
                "1,FXSELL1,Sell,Spot,ops,G1", "2,FXBUY1,Buy,Spot,ops,G1", "3,FXSELL2,Sell,Spot,other,G2");
            // The product list is read from the cached look-up, so it is refreshed after seeding
            // and before searching.
            Ok("RefreshProducts");

            // With check=YES the answer keeps FXSELL1 only: FXBUY1 is on the Buy side while
            // Dir=sell (lower case still matches "Sell"), and FXSELL2 belongs to login other.
            string body = Ok("GetProductSearch?LoginID=ops&LoginGroup=G1&QueryString=fx&Dir=sell&TransType=Spot&check=YES");
            Assert.Contains("FXSELL1", body);
            Assert.DoesNotContain("FXBUY1", body);
            Assert.DoesNotContain("FXSELL2", body);

            // Under check=NO the Buy row comes back, so the restriction that dropped it applies
            // only when check is YES.
            body = Ok("GetProductSearch?LoginID=ops&LoginGroup=G1&QueryString=fx&Dir=sell&TransType=Spot&check=NO");
            Assert.Contains("FXBUY1", body);
        }

        // CustomerSearch (NONLRC): the entity's customers whose name holds the text.
        [Fact]
        public void CustomerSearch_NonLrc_KeepsTheCustomersOfTheName()
        {
            // The second customer's name lacks "chan", so it must be filtered out.
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName,AH_CIF_No", "71,Chan Tai Man,CIF71", "72,Lee Siu Ming,CIF72");

            // NONLRC mode with Mode=CustomerName; the SQL check shows the text bound as the
            // @QueryString parameter of a like clause.
            string body = Ok("CustomerSearch?QueryString=chan&Mode=CustomerName&EntityID=3&LoginId=ops&LRCMode=NONLRC&I_Calling_Mode=DEAL");

            Assert.Contains("\"CustomerName\":\"Chan Tai Man\"", body);
            Assert.DoesNotContain("Lee Siu Ming", body);
            Assert.Contains("CD.CustomerName like @QueryString", _b.SqlOutput);
        }

        [Fact]
        public void CustomerDeactivedSearch_NonLrc_KeepsTheCustomersOfTheId()
        {
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName", "81,Wong", "92,Ho");

            // Mode=CustomerID with text 81 keeps customer 81 and drops 92; deacivate=None is the
            // parameter name the operation reads, spelled as shown.
            string body = Ok("CustomerDeactivedSearch?QueryString=81&Mode=CustomerID&EntityID=3&LoginId=ops&LRCMode=NONLRC&I_Calling_Mode=DEAL&deacivate=None");

            Assert.Contains("\"CustomerID\":81", body);
            Assert.DoesNotContain("\"CustomerID\":92", body);
        }

        [Fact]
        public void CustomerDeactivedSearch_NonLrc_SsiVerifyKeepsTheCustomerOfTheDocumentId()
        {
            // Both document ids start with A123, so keeping only 81 shows the SSIVERIFY
            // document-id search matches the whole id, not a prefix: A1234 is dropped.
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName,AH_Doc_ID,ExternalID", "81,Wong,A123,A123", "92,Ho,A1234,A1234");

            // I_Calling_Mode=SSIVERIFY with Mode=DOCID selects the document-id path.
            string body = Ok("CustomerDeactivedSearch?QueryString=A123&Mode=DOCID&EntityID=3&LoginId=ops&LRCMode=NONLRC&I_Calling_Mode=SSIVERIFY&deacivate=None");

            Assert.Contains("\"CustomerID\":81", body);
            Assert.DoesNotContain("\"CustomerID\":92", body);
        }

        [Fact]
        public void GetRMOfficerSearch_KeepsTheEntitysOfficersOfTheName()
        {
            // O2 has the name but entity 4, and O3 has entity 3 but another name; only O1 passes
            // both filters.
            _b.Rows("Credit_Officer", "Officer_Code,OfficerDisplayName,EntityID:bigint,Phone_No:bigint", "O1,Somchai | Retail,3,1", "O2,Somchai | Corp,4,2", "O3,Anan | Retail,3,3");
            // The officer list is cached, so it is refreshed after seeding.
            Ok("RefreshRMOfficerDetails");

            string body = Ok("GetRMOfficerSearch?QueryString=somchai&EntityId=3");

            // The answer's key is "Officer_code" with a lower-case c, unlike the seeded column
            // "Officer_Code", so the answer uses its own property names rather than echoing the
            // columns.
            Assert.Contains("\"Officer_code\":\"O1\"", body);
            Assert.DoesNotContain("O2", body);
            Assert.DoesNotContain("O3", body);
        }

        [Fact]
        public void GetUserFromGroup_KeepsTheGroupsUsersOfTheEntity()
        {
            // dealer2 is in the wrong group and dealer3 in the wrong entity; the upper-case query
            // DEALER still matches the lower-case ids.
            _b.Rows("login", "UserID,UserGroup,Login_Entity_Id:bigint", "dealer1,DEALERS,3", "dealer2,RM,3", "dealer3,DEALERS,4");
            // The user-group list is cached, so it is refreshed before the search.
            Ok("RefreshUserGroupDetails");

            string body = Ok("GetUserFromGroup?QueryString=DEALER&UserGroupName=DEALERS&EntityID=3");

            Assert.Contains("\"UserID\":\"dealer1\"", body);
            Assert.DoesNotContain("dealer2", body);
            Assert.DoesNotContain("dealer3", body);
        }

        [Fact]
        public void GetPurposeCodeSearch_FiltersByDirectionUnlessBoth()
        {
            // One code per direction, B and S, so the direction filter can be seen.
            _b.Rows("purpose_code", "Purpose_Code:bigint,Description,Deal_Dir", "101,Trade settlement,B", "102,Trade refund,S");
            // Purpose codes are read from the cache, refreshed here after seeding.
            Ok("RefreshPurposeCode");

            // Deal_Dir=S keeps 102 only; the value BS below turns the direction filter off and
            // both codes come back.
            string body = Ok("GetPurposeCodeSearch?QueryString=Trade&Deal_Dir=S");
            Assert.Contains("\"Purpose_Code\":102", body);
            Assert.DoesNotContain("\"Purpose_Code\":101", body);

            body = Ok("GetPurposeCodeSearch?QueryString=Trade&Deal_Dir=BS");
            Assert.Contains("\"Purpose_Code\":101", body);
            Assert.Contains("\"Purpose_Code\":102", body);
        }

        [Fact]
        public void CustomerProfileSearch_SearchesTheAccountHoldersByTheMode()
        {
            // The holder's document id A123 contains the query text A12.
            _b.Rows("Account_Holder", "AH_Id:bigint,Name,Doc_Id", "41,Chan Tai Man,A123");

            // Mode=DOCID routes the text into the AH_Doc_Id like clause checked below.
            string body = Ok("CustomerProfileSearch?QueryString=A12&Mode=DOCID&EntityID=3");

            Assert.Contains("\"AH_Id\":41", body);
            Assert.Contains("AH.AH_Doc_Id like @QueryString", _b.SqlOutput);

            // An empty query answers no profiles, not the ones the previous search found.
            Assert.DoesNotContain("\"AH_Id\":41", Ok("CustomerProfileSearch?QueryString=&Mode=DOCID&EntityID=3"));
        }

        [Fact]
        public void DB_getcustomerdetails_AnswersTheRmsMappedCustomers()
        {
            // The RM id and entity are not filtered in the fake rows; the test checks only that
            // the mapped procedure's row is answered.
            _b.Rows("Get_Customers_By_RM_Mapped_NLRC", "CustomerID:bigint,CustomerName", "51,Ho Kam");

            string body = Ok("DB_getcustomerdetails?QueryString=Ho&RmID=R1&entity_id=3");

            Assert.Contains("\"CustomerName\":\"Ho Kam\"", body);
        }

        [Fact]
        public void Get_Counterparty_details_AnswersTheApprovingCounterparties()
        {
            // Only the name and code columns are seeded; the active filter is checked in the SQL
            // text rather than in the rows.
            _b.Rows("CounterParty_Master", "CM_ID:bigint,CM_Name,Bloomberg_Code", "61,Alpha Bank,ALPHA");

            string body = Ok("Get_Counterparty_details?QueryString=Bank&entity_id=3");

            Assert.Contains("\"CM_Name\":\"Alpha Bank\"", body);
            Assert.Contains("where CM_Active_YN = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void Get_Issuer_Details_AnswersTheActiveIssuers()
        {
            // Old Bank is inactive (Active_YN N) and must not come back.
            _b.Rows("Issuer_Master", "Issuer_Id,Issuer_Name,Active_YN", "I1,HSBC,Y", "I2,Old Bank,N");

            // strSearch=HS is sent to the database as the wrapped pattern %HS%.
            string body = Ok("Get_Issuer_Details?strSearch=HS");

            Assert.Contains("\"Issuer_Name\":\"HSBC\"", body);
            Assert.DoesNotContain("Old Bank", body);
            Assert.Contains("@searchString=%HS%", _b.SqlOutput);
        }

        [Fact]
        public void Get_Guarantor_Details_AnswersTheActiveGuarantors()
        {
            // A single active guarantor whose name contains the text Par.
            _b.Rows("Guarantor_Master", "Guarantor_Id,Guarantor_Name,Active_YN", "G1,Parent Co,Y");

            string body = Ok("Get_Guarantor_Details?strSearch=Par");

            Assert.Contains("\"Guarantor_Name\":\"Parent Co\"", body);
        }

        // GetCustomerDetails and GetCDECustomerDetails: the customer's row.
        [Fact]
        public void GetCustomerDetails_AnswersTheCustomersRow()
        {
            // Two rows, so looking up 77 must drop account ACC78.
            _b.Rows("CustomerDetails", "CustomerID:bigint,CustomerName,AccountNo", "77,Chan,ACC77", "78,Lee,ACC78");

            // Both operations answer the same CustomerDetails row for one id.
            foreach (string operation in new[] { "GetCustomerDetails", "GetCDECustomerDetails" })
            {
                string body = Ok(operation + "?CustomerID=77");
                Assert.Contains("\"AccountNo\":\"ACC77\"", body);
                Assert.DoesNotContain("ACC78", body);
            }
        }

        [Fact]
        public void PerformRMSearch_ByName_AnswersTheEntitysRms()
        {
            // Both RMs match Ann; only entity 3 distinguishes them.
            _b.Rows("LRC_List_RM_From_Login_Group_Based", "DealerId:bigint,DealerName,RM_Entity_Id", "21,Ann Lee,3", "22,Ann Ho,4");

            // Mode=RmName routes the text into the Rel_Manager_Name like clause checked below.
            string body = Ok("PerformRMSearch?QueryString=Ann&LoginID=ops&EntityID=3&Mode=RmName");

            Assert.Contains("\"DealerId\":21", body);
            Assert.DoesNotContain("\"DealerId\":22", body);
            Assert.Contains("AND Rel_Manager_Name like @QueryString", _b.SqlOutput);
        }

        [Fact]
        public void GetCSAAccountDetails_AnswersThePortfoliosAccounts()
        {
            // One account row; the portfolio P1 is passed but not matched against any seeded
            // column.
            _b.Rows("SSIDefinition", "CSANUM", "HKD_12345");

            string body = Ok("GetCSAAccountDetails?Portfolio=P1");

            Assert.Contains("HKD_12345", body);
        }

        [Fact]
        public void PerformCounterpartySearch_ById_SearchesTheProvidersId()
        {
            // Provider 9 is active, so an id search for 9 should find it.
            _b.Rows("Price_Provider", "PP_ID:bigint,PP_Name,PP_CODE,PP_ActiveYN", "9,Gamma,GAM,Y");

            // Mode=CounterpartyID searches the provider id with like, so the text 9 is matched as
            // a pattern, not compared as a number.
            string body = Ok("PerformCounterpartySearch?QueryString=9&LoginID=ops&EntityID=3&check=N&ParentIDs=&Mode=CounterpartyID");
            Assert.Contains("\"PP_Name\":\"Gamma\"", body);
            Assert.Contains("AND PP.PP_ID like @QueryString", _b.SqlOutput);

            // GetCounterpartySearch takes no arguments and answers provider 9 found by the search
            // just before, so it depends on that earlier call being made first.
            body = Ok("GetCounterpartySearch");
            Assert.Contains("\"PP_ID\":9", body);
        }

        // The procedure searches, each passing its arguments to one procedure and answering its rows: GetRMDetails
        // (usp_GetRMDetails), GetCustomerDetailsForRM (USP_GetCustomerDetailsForRM), Get_Bonds_Product_Search_details
        // (usp_Bonds_Product_smart_search_details), GetCustomerWithCIF (USP_GetCustomerCIFSearchTable) and
        // GetMINosForCustomer (USP_GetCustomerMINosForCD).
        [Fact]
        public void ProcedureSearches_AnswerTheProceduresRows()
        {
            // One row per procedure; each operation below is checked only for its own procedure's
            // row.
            _b.Rows("usp_GetRMDetails", "DealerId:bigint,DealerName", "11,Ann");
            _b.Rows("USP_GetCustomerDetailsForRM", "customerID:bigint,CustomerName,Revenue", "12,Ben,5000");
            // Note_Master_ID has no type here, so it is answered as a string.
            _b.Rows("usp_Bonds_Product_smart_search_details", "Note_Master_ID,Product_Name,ISIN", "13,UST 2030,US91");
            _b.Rows("USP_GetCustomerCIFSearchTable", "ID:bigint,Code,CIF_No", "14,C14,CIF14");
            _b.Rows("USP_GetCustomerMINosForCD", "MINo,Note_Master_Id", "MI15,15");

            Assert.Contains("\"DealerName\":\"Ann\"", Ok("GetRMDetails?QueryString=A&LoginID=ops&EntityID=3"));
            Assert.Contains("\"Revenue\":\"5000\"", Ok("GetCustomerDetailsForRM?RMID=R1&LoginID=ops&EntityID=3&Fromdate=2026-01-01&Todate=2026-02-01"));
            Assert.Contains("\"ISIN\":\"US91\"", Ok("Get_Bonds_Product_Search_details?strProductName=UST"));
            Assert.Contains("\"CIF_No\":\"CIF14\"", Ok("GetCustomerWithCIF?EntityId=3&LoginID=ops&LRCMode=LRC"));
            Assert.Contains("\"MINo\":\"MI15\"", Ok("GetMINosForCustomer?txtMINoSearchTerm=MI&EntityId=3&Portfolio=P1&CustID=7"));
            // Each check pins one argument that an operation passed through to its procedure under
            // a different parameter name, for example txtMINoSearchTerm into @MiNoSearchTerm.
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC usp_GetRMDetails @LoginID=ops @EntityID=3", sql);
            Assert.Contains("@RMID=R1", sql);
            Assert.Contains("@searchString=UST", sql);
            Assert.Contains("@LRCMode=LRC", sql);
            Assert.Contains("@MiNoSearchTerm=MI", sql);
        }

        [Fact]
        public void Get_Dealers_AnswersTheDealerLogins()
        {
            // A single active dealer login; the text d is passed with entity 3.
            _b.Rows("login", "Dealer_External_ID,Dealer_Host_Name,Active:int", "D7,desk7,1");

            string body = Ok("Get_Dealers?I_strEntityID=3&strsearch=d");

            Assert.Contains("\"Dealer_External_ID\":\"D7\"", body);
        }

        /// <summary>The RMs for a login: a dealer's entity's dealers, else the login's mapped RMs; WithMode picks the same two by its QueryString (RM: the mapped ones).</summary>
        [Fact]
        public void Get_RM_Details_AndWithMode_AnswerTheDealersOrTheMappedRMs()
        {
            // ClearRows drops rows seeded earlier in the shared fixture, so only the three tables
            // below answer in this test.
            _b.ClearRows();
            // d1 is the dealer login and r1 the RM login, both of entity 4.
            _b.Rows("Login", "U_ID,Login_Entity_Id,L_Id", "DEALER1,4,d1", "RMUSER,4,r1");
            // Ann is in entity 4 and Bob in entity 5, so the dealer path must keep Ann only.
            _b.Rows("DealerDetails", "Rm_Name,Rm_Id,Dealer_Entity_Id,DealerActivationFlag:int", "Ann,D1,4,0", "Bob,D2,5,0");
            // Cat is mapped to login r1 and Dan to login x, so the mapped path must keep Cat only.
            _b.Rows("Login_RM_Map", "Rm_Name,Rm_Id,Loginid,DealerActivationFlag:int", "Cat,R1,r1,0", "Dan,R2,x,0");

            // Login d1 leads to entity 4's dealers, giving Ann.
            string dealer = Ok("Get_RM_Details?I_strLoginID=d1&searchString=A");
            Assert.Contains("\"Rm_Name\":\"Ann\"", dealer);
            Assert.DoesNotContain("Bob", dealer);
            // Login r1 takes the mapped path instead, answering R1.
            Assert.Contains("\"Rm_Id\":\"R1\"", Ok("Get_RM_Details?I_strLoginID=r1&searchString=C"));
            Assert.Contains("Cat", Ok("Get_RM_DetailsWithMode?QueryString=RM&I_strLoginID=r1&searchString=C"));
            // With a QueryString other than RM the same login r1 gets its entity's dealers: Ann
            // comes back and the mapped Cat does not.
            string byEntity = Ok("Get_RM_DetailsWithMode?QueryString=X&I_strLoginID=r1&searchString=A");
            Assert.Contains("Ann", byEntity);
            Assert.DoesNotContain("Cat", byEntity);
            Assert.Contains("@searchString=%A%", _b.SqlOutput);
        }

        /// <summary>The entity's active customers of the name, in the private books or out of them.</summary>
        [Fact]
        public void GetPrivateNotPrivateCustDetails_KeepsTheEntitysCustomersInOrOutOfThePrivateBooks()
        {
            // Bob belongs to entity 4 and must be dropped for EntityID=3.
            _b.Rows("CustomerDetails", "CustomerID:bigint,CustomerName,Customer_Entity_Id,CustomerActivationFlag", "7,Ann,3,0", "8,Bob,4,0");

            string body = Ok("GetPrivateNotPrivateCustDetails?QueryString=A&Mode=CustomerName&EntityID=3&LoginId=u1&PrivateOrNOt=Private");
            Assert.Contains("\"CustomerName\":\"Ann\"", body);
            Assert.DoesNotContain("Bob", body);
            // PrivateOrNOt=Public is called only so the SQL holds the NOT IN book clause beside
            // the IN one from the Private call.
            Ok("GetPrivateNotPrivateCustDetails?QueryString=A&Mode=CustomerName&EntityID=3&LoginId=u1&PrivateOrNOt=Public");
            string sql = _b.SqlOutput;
            Assert.Contains("AND BookName IN (", sql);
            Assert.Contains("AND BookName NOT IN (", sql);
        }

        /// <summary>Entities as a list go to usp_Get_Customer_Details (then kept by the mode's field); else the login's customers of the entity, "|FENTITY|" taken out of the text.</summary>
        [Fact]
        public void CustomerSearchcrossEntiy_ListOfEntitiesCallsTheProcedureElseSearchesTheLoginsCustomers()
        {
            // The procedure rows are filtered by CIF; the Misc rows by name, so each path's filter
            // is visible.
            _b.Rows("usp_Get_Customer_Details", "CustomerID:bigint,CustomerName,AH_CIF_No", "71,Chan,CIF71", "72,Lee,XX72");
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName", "73,Ho Chan", "74,Ho Lee");

            // EntityID holds the list 3,4 with csvEntityFlag=Y, so the procedure is called; CIF7
            // then keeps CIF71 and drops XX72 by the CIFNUMBER mode's field.
            string body = Ok("CustomerSearchcrossEntiy?QueryString=CIF7&Mode=CIFNUMBER&EntityID=3,4&LoginId=ops&LRCMode=LRC&I_Calling_Mode=DEAL&csvEntityFlag=Y&EnableCAConfig=N");
            Assert.Contains("\"CustomerName\":\"Chan\"", body);
            Assert.DoesNotContain("Lee", body);
            // %7C is the URL escape of "|", so the text arrives as chan|FENTITY|; the marker is
            // removed and chan is sent as %chan%, keeping Ho Chan.
            body = Ok("CustomerSearchcrossEntiy?QueryString=chan%7CFENTITY%7C&Mode=CustomerName&EntityID=3&LoginId=ops&LRCMode=LRC&I_Calling_Mode=DEAL&csvEntityFlag=N&EnableCAConfig=N");
            Assert.Contains("\"CustomerName\":\"Ho Chan\"", body);
            Assert.DoesNotContain("Ho Lee", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@Mode=CIFNUMBER @EntityID=3,4 @EnableCAConfig=N", sql);
            Assert.Contains("@QueryString=%chan% @LoginId=ops", sql);
            Assert.Contains("Login_RM_Map", sql);
        }

        /// <summary>GetCustomer takes the picker's properties: deactivated only keeps the flagged customers.</summary>
        [Fact]
        public void GetCustomer_NonLrc_KeepsTheCustomersThePickerAsksFor()
        {
            // Chan B carries activation flag 1 and Chan A flag 0, so the flag filter decides which
            // comes back.
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName,CustomerActivationFlag:int", "71,Chan A,0", "72,Chan B,1");

            // The POST body carries Mode as a number and the picker settings under Properties;
            // DeActivated 3 is the value traced to the flag clause below.
            var (status, body) = _b.PostJson(_b.Address(Part, "SearchEngine") + "/GetCustomer",
                "{\"QueryString\":\"chan\",\"Mode\":0,\"EntityID\":\"3\",\"LoginId\":\"ops\",\"LRCMode\":\"NONLRC\",\"I_Calling_Mode\":\"DEAL\",\"Properties\":{\"Unverified\":1,\"DeActivated\":3}}");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("Chan B", body);
            Assert.DoesNotContain("Chan A", body);
            Assert.Contains("and CD.CustomerActivationFlag = 1", _b.SqlOutput);
        }

        /// <summary>CustomerSearchNew (NONLRC) keeps the customers of the type; mass market falls back on the document id where no name holds the text.</summary>
        [Fact]
        public void CustomerSearchNew_KeepsTheTypesCustomers_MassMarketFallsBackOnTheDocumentId()
        {
            // Both names hold "chan" but the types differ; the document ids differ for the
            // mass-market check.
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName,CustomerType,AH_Doc_ID", "71,Chan,CORP,A123", "72,Chan Jr,RETAIL,B999");

            // CustomerType=CORP drops customer 72, which is RETAIL.
            string body = Ok("CustomerSearchNew?QueryString=chan&Mode=CustomerName&EntityID=3&LoginId=ops&LRCMode=NONLRC&I_Calling_Mode=DEAL&CustomerType=CORP");
            Assert.Contains("\"CustomerID\":71", body);
            Assert.DoesNotContain("\"CustomerID\":72", body);
            // No name holds a12, so MASSMARKET falls back on the document id: A123 matches,
            // ignoring case, and B999 does not.
            body = Ok("CustomerSearchNew?QueryString=a12&Mode=CustomerName&EntityID=3&LoginId=ops&LRCMode=MASSMARKET&I_Calling_Mode=DEAL&CustomerType=");
            Assert.Contains("\"CustomerID\":71", body);
            Assert.DoesNotContain("\"CustomerID\":72", body);
        }

        /// <summary>The refresh reads the entity's customers mapped to the login's RMs (its list is read by no operation).</summary>
        [Fact]
        public void RefreshCustomers_Lrc_ReadsTheLoginsMappedCustomers()
        {
            // No rows are seeded; the test checks only the SQL the refresh sends.
            Ok("RefreshCustomers?EntityID=3&LoginId=ops&LRCMode=LRC");

            string sql = _b.SqlOutput;
            // The two dots are the SQL Server form for a database-qualified table using the
            // default schema.
            Assert.Contains("..RM_Customer_Group_Map", sql);
            Assert.Contains("@LoginId=ops @EntityID=3", sql);
        }

        [Fact]
        public void GetCustomerProfile_KeepsTheEntitysHoldersWithThePickersFlags()
        {
            // Holder 42 belongs to entity 4 and must be dropped.
            _b.Rows("Account_Holder", "AH_Id:bigint,Name,Doc_Id,AH_Entity_Id", "41,Chan,A123,3", "42,Lee,A124,4");

            // Mode 3 sends the text to the document-id clause, and the picker values Unverified 2
            // and DeActivated 3 appear as the two flag clauses checked below.
            var (status, body) = _b.PostJson(_b.Address(Part, "SearchEngine") + "/GetCustomerProfile",
                "{\"QueryString\":\"A12\",\"Mode\":3,\"EntityID\":\"3\",\"oPickerProperties\":{\"Unverified\":2,\"DeActivated\":3}}");

            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("\"AH_Id\":41", body);
            Assert.DoesNotContain("\"AH_Id\":42", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AH.AH_Doc_Id like @QueryString", sql);
            Assert.Contains("AH_Verified_YN_Flag ='0'", sql);
            Assert.Contains("AH_Activation_Flag ='1'", sql);
        }

        /// <summary>The login's customers of the entity whose name holds the text; the parent companies' ids keep only digits and commas.</summary>
        [Fact]
        public void PerformCustomerSearch_KeepsTheCustomersOfTheName()
        {
            // Two customers so the name filter can be seen dropping Lee.
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName", "71,Chan", "72,Lee");

            // ParentIDs=1,2x is reduced to digits and commas, giving the IN (1,2) clause checked
            // below.
            string body = Ok("PerformCustomerSearch?QueryString=chan&LoginID=ops&EntityID=3&check=YES&ParentIDs=1,2x&Mode=CustomerName");

            Assert.Contains("\"CustomerID\":71", body);
            Assert.DoesNotContain("\"CustomerID\":72", body);
            string sql = _b.SqlOutput;
            Assert.Contains("c.AH_Parent_Company IN (1,2)", sql);
            Assert.Contains("@LoginID=ops @CustomerEntityId=3", sql);
        }

        [Fact]
        public void PerformCDECustomerSearch_ByCif_KeepsTheBooksCustomersOfTheCif()
        {
            // The CIF filter keeps CIF71 and drops XX72 for the text CIF7.
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName,CIF_NO", "71,Chan,CIF71", "72,Lee,XX72");

            // BookName=HK is passed to the query as @BookName alongside the login.
            string body = Ok("PerformCDECustomerSearch?QueryString=CIF7&LoginID=ops&EntityID=3&check=NO&ParentIDs=&Mode=CIFNUMBER&BookName=HK");

            Assert.Contains("\"CIF_NO\":\"CIF71\"", body);
            Assert.DoesNotContain("XX72", body);
            Assert.Contains("@LoginID=ops @BookName=HK", _b.SqlOutput);
        }

        [Fact]
        public void PerformTAPSearch_ByPortfolio_KeepsTheRmsPortfoliosOfTheText()
        {
            // 72 belongs to RM R2 and 73 is R1's but its portfolio lacks PF, so only 71 passes
            // both filters.
            _b.Rows("CustomerDetails_Misc", "CustomerID:bigint,CustomerName,Portfolio,RM_ID", "71,Chan,PF71,R1", "72,Lee,PF72,R2", "73,Ho,XX73,R1");

            string body = Ok("PerformTAPSearch?QueryString=PF&LoginID=ops&EntityID=3&check=NO&ParentIDs=&Mode=CustomerPortfolio&RMID=R1");

            Assert.Contains("\"Portfolio\":\"PF71\"", body);
            Assert.DoesNotContain("Lee", body);
            Assert.DoesNotContain("Ho", body);
        }

        /// <summary>The smart searches answer JSON text: RM rows for RM, customers for SEGMENT (SpreadEngine) and ALL (ICX, by USP_ICXCustomerSearch_SpreadEngine).</summary>
        [Fact]
        public void SmartSearches_AnswerTheProceduresRowsAsJsonOfTheMode()
        {
            _b.Rows("usp_GetSmartSearchData", "DealerId:bigint,DealerName,RM_Code", "11,Ann,RM11");
            _b.Rows("usp_GetSmartSearchData_SpreadEngine", "CustomerID:bigint,CustomerName", "12,Ben");
            _b.Rows("USP_ICXCustomerSearch_SpreadEngine", "CustomerID:bigint,CustomerName", "13,Cat");
            // SearchString is padded with spaces; the SQL check shows it trimmed to An before it
            // is sent.
            string url = _b.Address(Part, "SearchEngine") + "/", common = "\"SearchString\":\" An \",\"LoginID\":\"ops\",\"Entity\":\"3\",\"check\":\"N\",\"ParentIDs\":\"\",\"FilterMode\":0,\"BookingCentre\":\"HK\"";
            // UserGroup is padded the same way and arrives trimmed as @UID=G1.
            string spread = ",\"RMID\":\"R1\",\"UserGroup\":\" G1 \",\"SearchType\":\"S\",\"ShowDeactivatedCustomers\":\"N\",\"Type\":\"T\"";

            // Each POST returns a status and body; only the bodies are checked below.
            var rm = _b.PostJson(url + "PerformSmartCustomerSearch", "{" + common + ",\"SearchMode\":1}");
            var segment = _b.PostJson(url + "PerformSmartCustomerSearch_SpreadEngine", "{" + common + ",\"SearchMode\":4" + spread + "}");
            var icx = _b.PostJson(url + "SmartSearchCustomer_SpreadEngine_ICX", "{" + common + ",\"SearchMode\":6" + spread + "}");

            // The rows come back as JSON text inside a JSON string, so inner quotes are escaped
            // and the pattern matches a backslash before each quote.
            Assert.Contains("RM_Code\\\":\\\"RM11", rm.Body);
            Assert.Contains("CustomerName\\\":\\\"Ben", segment.Body);
            Assert.Contains("CustomerName\\\":\\\"Cat", icx.Body);
            // The SQL shows the RM search mode by name, the RM id and the trimmed search text and
            // user group of the spread-engine calls.
            string sql = _b.SqlOutput;
            Assert.Contains("@SmartSearchMode=RM", sql);
            Assert.Contains("@RMID=R1", sql);
            Assert.Contains("@SearchText=An @EntityID=3 @UID=G1", sql);
        }
    }
}
