/*
 * Exercises the bond screener's SOAP operations end to end through the shared BackEnd fixture.
 * Each test seeds the rows a table or procedure should return with Rows, sends one operation
 * through Call, and then checks two things: the SOAP answer body, and the SQL text the fixture
 * logged in SqlOutput, which shows the statement and its @name=value parameters. Seeding has to
 * come before the call, because the operation reads whatever rows are present when it runs. Some
 * tests make several calls and read SqlOutput only once at the end, so they rely on it collecting
 * every statement sent in that test.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 215_PelroRioServices: the bond screener (RMW_Bonds, SOAP), built in 214's project and hosted under it: smart
    /// search counts, news, bond lists, the restructured flag, the product count and 214's shared look-ups.
    /// </summary>
    [Collection("BackEnd")]
    public class RMWBondsTests
    {
        /// <summary>
        /// The one fixture instance that xUnit hands to every class in the "BackEnd" collection; it
        /// carries the seeded rows, the SOAP client and the SQL log these tests use.
        /// </summary>
        private readonly BackEndFixture _b;

        public RMWBondsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation of the IRMW_Bonds contract to the RMW_Bonds endpoint hosted by the
        /// 214 project; body is the operation's inner XML with one element per argument.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("214_PelroRioServicesRMW", "RMW_Bonds"), "IRMW_Bonds", operation, body);
            // The status is cast to int so tests can compare it with the literal 200 and print the
            // body when the check fails.
            return ((int)status, answer);
        }

        // The four counts come back as the procedure's output parameters.
        [Fact]
        public void SmartSearch_ReadsTheCountsOfTheProcedure()
        {
            // Seeds a single result row for the smart-search procedure: product name 4, ISIN 3,
            // issuer name 2, BBGID 1. The distinct values let the assertions tell the four counts
            // apart.
            _b.Rows("USP_Bonds_ProductCatalogue_Smart_Search_Parameters", "CountProductName,CountISIN,CountIssuerName,CountBBGID", "4,3,2,1");

            var (status, body) = Call("SmartSearch", "<search_string>XS1</search_string><entity_code>E1</entity_code>");

            Assert.True(status == 200, body);
            // The pattern accepts the four count elements in either of two orders, so the check
            // does not depend on how the answer orders them; each must still carry its own seeded
            // number.
            Assert.Matches("Product_name_count>4<.*ISIN_count>3<.*Issuer_name_count>2<.*BBGID_count>1<|BBGID_count>1<.*ISIN_count>3<.*Issuer_name_count>2<.*Product_name_count>4<", body);
            // Shows that the search string and entity code reach the procedure as @searchname and
            // @entity_code.
            Assert.Contains("@searchname=XS1 @entity_code=E1", _b.SqlOutput);
        }

        // Only the note's active news.
        [Fact]
        public void GetNews_ReadsTheNotesActiveNews()
        {
            // Three rows split the filter: only "Called" is both active (1) and for N1; "Old" is
            // inactive and "Other" belongs to N2.
            _b.Rows("News_Ticker_Bonds", "News_Description,News_ActiveYN:int,News_Note_Master_Id", "Called,1,N1", "Old,0,N1", "Other,1,N2");

            // The spaces around N1 check that the note id is trimmed before it is compared with
            // News_Note_Master_Id.
            var (status, body) = Call("GetNews", "<I_strNoteMasterId> N1 </I_strNoteMasterId>");

            Assert.True(status == 200, body);
            Assert.Contains("News_Description>Called<", body);
            Assert.DoesNotContain("Old", body);
            Assert.DoesNotContain("Other", body);
        }

        // A login reads its private list of that name, no login the public one.
        [Fact]
        public void GetBondList_PrivateWithLogin_PublicWithout()
        {
            _b.Rows("Note_Master", "Product_Name,Note_Master_Id", "Bond A,N1");

            // SqlOutput is captured right after the first call so the second call's SQL can be
            // separated from it.
            var (status, body) = Call("GetBondList", "<I_strListName>L1</I_strListName><I_strLoginId>U1</I_strLoginId>");
            string mine = _b.SqlOutput;
            // An empty login element stands for "no login", which should switch the query to the
            // public list.
            Call("GetBondList", "<I_strListName>L1</I_strListName><I_strLoginId></I_strLoginId>");

            Assert.True(status == 200, body);
            Assert.Contains("Product_Name>Bond A<", body);
            Assert.Contains("UPPER(PFD_List_Type)='PRIVATE'", mine);
            Assert.Contains("@LoginId=U1", mine);
            // Substring(mine.Length) keeps only the SQL logged after the first call. This assumes
            // SqlOutput grows by appending, so the earlier PRIVATE query cannot satisfy this
            // check.
            Assert.Contains("UPPER(PFD_List_Type)='PUBLIC'", _b.SqlOutput.Substring(mine.Length));
        }

        // True only where the note's Restructured_YN is N (in any case).
        [Fact]
        public void PrimaryY_N_TrueOnlyForN()
        {
            // N1's flag is lowercase "n", so a true result shows the comparison ignores case; N2
            // has Y and must give false.
            _b.Rows("Note_Master", "Note_Master_Id,Restructured_YN", "N1,n", "N2,Y");

            Assert.Contains("PrimaryY_NResult>true<", Call("PrimaryY_N", "<I_strNoteMasterId>N1</I_strNoteMasterId>").Body);
            Assert.Contains("PrimaryY_NResult>false<", Call("PrimaryY_N", "<I_strNoteMasterId>N2</I_strNoteMasterId>").Body);
        }

        // The count of a filter: the count procedure's TotalCount, given the same filters as the list.
        [Fact]
        public void Get_Product_Details_Count_ReadsTheTotal()
        {
            // Seeds the count procedure's single TotalCount row with 17; the answer should return
            // that value unchanged.
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Count_Bonds", "TotalCount", "17");

            var (status, body) = Call("Get_Product_Details_Count", "<strEntityID>E1</strEntityID><strLogin>U1</strLogin><strShowMyLikes>Y</strShowMyLikes><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage>");

            Assert.True(status == 200, body);
            Assert.Contains("TotalCount>17<", body);
            // The login travels as @Misc4 and the show-my-likes flag as @Misc5; here "Y" is passed
            // through as Y.
            Assert.Contains("@Misc4=U1 @Misc5=Y", _b.SqlOutput);
        }

        // The list: the list procedure's products; only exactly "Y" asks for the login's likes.
        [Fact]
        public void Get_Product_Details_ReadsTheListProcedure()
        {
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Bonds", "Product_Name,ISIN", "Bond A,XS1");

            // strShowMyLikes is lowercase "y" here, unlike the count test, so the case rule on
            // this flag gets exercised.
            var (status, body) = Call("Get_Product_Details", "<strEntityID>E1</strEntityID><strLogin>U1</strLogin><strShowMyLikes>y</strShowMyLikes><strCustomerID>C1</strCustomerID><strPagingValue>10</strPagingValue><strCurrentPage>2</strCurrentPage>");

            Assert.True(status == 200, body);
            Assert.Contains("ISIN>XS1<", body);
            // Lowercase "y" arrives as @Misc5=N, because only an exact uppercase Y asks for the
            // login's likes. The customer id is passed as @CustomerID.
            Assert.Contains("@Misc4=U1 @Misc5=N", _b.SqlOutput);
            Assert.Contains("@CustomerID=C1", _b.SqlOutput);
        }

        // The export: the Excel procedure's rows, tenor and yield as numbers.
        [Fact]
        public void Get_Product_Details_ForExcel_ReadsTheExportProcedure()
        {
            // The :int and :decimal suffixes give Tenor and Customer_Yield numeric column types,
            // so the answer carries 365 and 4.5 as numbers and not as text.
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Excel_Bonds", "Product_Name,Tenor:int,Customer_Yield:decimal", "Bond A,365,4.5");

            var (status, body) = Call("Get_Product_Details_ForExcel", "<strEntityID>E1</strEntityID><strLogin>U1</strLogin><strShowMyLikes>Y</strShowMyLikes><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage>");

            Assert.True(status == 200, body);
            Assert.Contains("Tenor>365<", body);
            Assert.Contains("Customer_Yield>4.5<", body);
            Assert.Contains("@Misc4=U1 @Misc5=Y", _b.SqlOutput);
        }

        // All schemes: "all" (any case) sends no scheme filter, template "0" none either.
        [Fact]
        public void Get_Product_Details_ForAllScheme_SendsAllForNoSchemeOrTemplate()
        {
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_Version", "ISIN,Product_Name", "XS2,Bond B");

            // Scheme "all", template "0" and tier "all" are the inputs that should each turn into
            // ALL; the empty price and tenor elements and the ALL from/to range are sent as well.
            var (status, body) = Call("Get_Product_Details_ForAllScheme", "<strSchemeName>all</strSchemeName><strEntityId>E1</strEntityId><I_strLogin>U1</I_strLogin><I_strYieldfrom>1</I_strYieldfrom><I_strYieldTo>9</I_strYieldTo><I_strPriceFrom></I_strPriceFrom><I_strPriceTo></I_strPriceTo><I_strTenorDays></I_strTenorDays><strIncludeUpsizedProducts_YN>N</strIncludeUpsizedProducts_YN><I_strTemplateID>0</I_strTemplateID><I_str_Customer_Tier>all</I_str_Customer_Tier><str_ShowMaturedProducts_YN>N</str_ShowMaturedProducts_YN><strFilterCriteria></strFilterCriteria><strFrom>ALL</strFrom><strTo>ALL</strTo>");

            Assert.True(status == 200, body);
            Assert.Contains("ISIN>XS2<", body);
            string sql = _b.SqlOutput;
            // Scheme "all" becomes @Filter_NoteType=ALL, so no scheme filter is applied.
            Assert.Contains("@Filter_NoteType=ALL", sql);
            // Template "0" also becomes ALL, in @Misc1.
            Assert.Contains("@Misc1=ALL", sql);
            // The yield range 1 to 9 travels as @Misc9 and @Misc10.
            Assert.Contains("@Misc9=1 @Misc10=9", sql);
            Assert.Contains("@Filter_Customer_Tier=ALL", sql);
        }

        // A private list is a duplicate only for its own creator and entity; a public one for anyone.
        [Fact]
        public void Check_Duplicate_List_Folder_PrivateListsAreTheCreators()
        {
            // Seeds L1 as a PRIVATE list and L2 as a PUBLIC list, both created by U1 in entity E1,
            // so the creator rule can be checked from both sides.
            _b.Rows("Product_Folders", "PF_Folder_Name,PFD_List_Type,PFD_Created_By,PF_Entity_ID", "L1,PRIVATE,U1,E1", "L2,PUBLIC,U1,E1");
            // Builds the request body with the note id and entity fixed at N1 and E1, so only the
            // list name, list type and user change between the three calls.
            string Args(string list, string type, string user) => "<I_strNoteMasterID>N1</I_strNoteMasterID><I_strFolderName>" + list + "</I_strFolderName><I_strListType>" + type + "</I_strListType><I_strEntityID>E1</I_strEntityID><I_strUser>" + user + "</I_strUser>";

            Assert.Contains(">true<", Call("Check_Duplicate_List_Folder", Args("L1", "PRIVATE", "U1")).Body);
            // U2 asks about U1's private L1 and gets false: a private list counts as a duplicate
            // only for its creator.
            Assert.Contains(">false<", Call("Check_Duplicate_List_Folder", Args("L1", "PRIVATE", "U2")).Body);
            // U2 asks about public L2 and gets true: a public name counts as taken whoever asks.
            Assert.Contains(">true<", Call("Check_Duplicate_List_Folder", Args("L2", "PUBLIC", "U2")).Body);
        }

        // The user id of a login.
        [Fact]
        public void DB_GetUID_ReadsTheLoginsUserId()
        {
            // Two logins are seeded; bob answering 43 and not 42 shows the lookup matches L_id and
            // does not just take the first row.
            _b.Rows("Login", "U_Id,L_id", "42,alice", "43,bob");

            var (status, body) = Call("DB_GetUID", "<Login_ID>bob</Login_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_GetUIDResult>43<", body);
        }

        // 214's look-ups through this service, e.g. the exchanges.
        [Fact]
        public void FillExchange_ReadsTheExchanges()
        {
            // This is one of 214's look-ups, reached here through the bonds endpoint; the seeded
            // exchange's long name should appear in the answer.
            _b.Rows("Note_Exchange", "Exchange_Name,Long_Name", "SGX,Singapore Exchange");

            var (status, body) = Call("FillExchange", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>");

            Assert.True(status == 200, body);
            Assert.Contains("Long_Name>Singapore Exchange<", body);
        }

        // 214's reads through this service, the WHERE keeping the rows of the arguments: FillCcy (the FX assets), FillSchemes (N:
        // the active ones), FillTemplates (the scheme's), FillCustomerTiers, FillAssetClasses (its LIKE keeps all), FillIssuerDetails (N: the active
        // issuers, a page), GetSelfLikes, Get_Visit_Likes_Count, ChkLike_Dislike_Products (L: already liked), GetNotionalBands,
        // Get_Saved_Filters, Get_Folders (the login's private folders), GetRatingCodes (ALL: the agency's every rank), Get_Max_Values.
        [Theory]
        [InlineData("FillCcy", "", "AssetDef", "ID:bigint,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "2,AAPL,EQ,EQ", "Code>EUR<", "AAPL")]
        [InlineData("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>", "Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias,Active_YN", "1,ELN,ELN,Y", "2,Old,OLD,N", "Scheme_Name>ELN<", "Old")]
        [InlineData("FillTemplates", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite><strSchemeID>5</strSchemeID>", "Template_Master", "ST_Scheme_Code,Template_ID:bigint,Template_Code,Template_Name", "5,1,T1,Std", "6,2,T2,Alt", "Template_Code>T1<", "T2")]
        [InlineData("FillCustomerTiers", "", "Common_Data", "Data_Type,Data_Value", "Customer_Tier,Gold", "Market_Type,Equity", "Data_Value>Gold<", "Equity")]
        [InlineData("FillAssetClasses", "", "Common_Data", "Data_Type,Data_Value", "Market_Type,Equity", "Customer_Tier,Gold", "Data_Value>Equity<", null)]
        [InlineData("FillIssuerDetails", "<strLoginFav>N</strLoginFav><strLoginID>U1</strLoginID><strSearch>H</strSearch><strRowsPerPage>10</strRowsPerPage><strCurrentPage>1</strCurrentPage>", "Issuer_Master", "Issuer_ID:bigint,Issuer_Name,Issuer_Code,Active_YN", "1,HSBC,HS,Y", "2,Old Bank,OB,N", "Issuer_Name>HSBC<", "Old Bank")]
        [InlineData("GetSelfLikes", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>", "Product_Likes", "Note_Master_ID,Login_ID,Number_Of_Likes:bigint", "N1,U1,5", "N1,U2,7", "Number_Of_Likes>5<", "U2")]
        [InlineData("Get_Visit_Likes_Count", "<strnotemasterid>N1</strnotemasterid>", "Product_Likes", "Note_Master_Id,Total_Visits:bigint,Total_Likes:bigint", "N1,10,3", "N2,20,4", "Total_Visits>10<", ">20<")]
        [InlineData("ChkLike_Dislike_Products", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>", "Product_Likes", "Type_VL,Note_Master_Id,Login_ID", "L,N1,U1", "DL,N2,U1", "Already Liked", "Not Liked")]
        [InlineData("GetNotionalBands", "", "BandNotional", "BandCode", "B1", "B2", "BandCode>B1<", null)]
        [InlineData("Get_Max_Values", "", "Note_Master", "Min_Customer_Yield:decimal,Max_Customer_Yield:decimal", "1.5,7.25", "0,0", "Max_Customer_Yield>7.25<", null)]
        [InlineData("Get_Saved_Filters", "<I_strLoginID>U1</I_strLoginID><I_strFileName></I_strFileName>", "Get_Filters", "GF_Login_ID,GF_Filter_Name,GF_Filter_Cotent", "U1,F1,C1", "U2,F2,C2", "GF_Filter_Name>F1<", "F2")]
        [InlineData("Get_Folders", "<I_strEntityID>3</I_strEntityID><I_strLoginId>U1</I_strLoginId>", "Product_Folders", "PF_Entity_ID,PFD_Created_By,PF_Folder_Name", "3,U1,Mine", "3,U2,Theirs", "PF_Folder_Name>Mine<", "Theirs")]
        [InlineData("GetRatingCodes", "<I_strRatingCombination>ALL</I_strRatingCombination><I_strAgencyCode>SP</I_strAgencyCode>", "Bond_Rating_Master", "Agency_Code,Rating_Code,Rating_Rank", "SP,AAA,1", "MD,Aaa,1", "Rating_Code>AAA<", "Aaa")]
        public void SharedReads_KeepTheRowsOfTheArguments(string operation, string args, string table, string header, string kept, string dropped, string expected, string notExpected)
        {
            // Each case seeds one row its arguments should keep and one they should drop, both
            // under the same header.
            _b.Rows(table, header, kept, dropped);

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
            // The cases that pass null here (FillAssetClasses, GetNotionalBands and
            // Get_Max_Values) check only what is kept, so the absence check is skipped for them.
            if (notExpected != null) Assert.DoesNotContain(notExpected, body);
        }

        /// <summary>A private list's duplicate is the creator's of the entity; a save of "N1,N2," inserts each note but the part after the last comma.</summary>
        [Fact]
        public void ProductFolders_CheckTheCreatorsDuplicateAndSaveEachNote()
        {
            // Only one folder row exists: note N1 in private folder "Mine", created by U1 in
            // entity 3.
            _b.Rows("Product_Folders", "PFD_Note_Master_ID,PF_Folder_Name,PFD_List_Type,PFD_Created_By,PF_Entity_ID", "N1,Mine,PRIVATE,U1,3");
            string args = "<I_strNoteMasterID>N1</I_strNoteMasterID><I_strFolderName>Mine</I_strFolderName><I_strListType>PRIVATE</I_strListType><I_strEntityID>3</I_strEntityID>";

            Assert.Contains(">true<", Call("Check_Duplicate_Product_Folders", args + "<I_strUser>U1</I_strUser>").Body);
            Assert.Contains(">false<", Call("Check_Duplicate_Product_Folders", args + "<I_strUser>U2</I_strUser>").Body);
            // The note list "N1, N2," has a trailing comma and a space. The save should trim N2
            // and skip the empty part after the last comma, which gives exactly two inserted
            // notes.
            Assert.Contains(">true<", Call("Save_ProductToFolders", "<I_strFolderName>Mine</I_strFolderName><I_strNoteMasterID>N1, N2,</I_strNoteMasterID><I_strCustomerID>7</I_strCustomerID><I_strEntityID>3</I_strEntityID><I_strUser>U1</I_strUser><I_strListType>PUBLIC</I_strListType>").Body);
            string sql = _b.SqlOutput;
            // The notes become the numbered parameters @NoteMasterID0 and @NoteMasterID1, followed
            // by the folder name.
            Assert.Contains("@NoteMasterID0=N1 @NoteMasterID1=N2 @FolderName=Mine", sql);
            // The absence of a third numbered parameter proves that the empty part after the last
            // comma was not inserted.
            Assert.DoesNotContain("@NoteMasterID2", sql);
        }

        /// <summary>The writes of filters and lists: Fill_Filters_XML inserts, Delete_Saved_Filters and RemoveBondFromList delete by name (a list's note where given).</summary>
        [Fact]
        public void FilterAndListWrites_SendTheNamedRows()
        {
            // Three writes run in a row and their SQL is checked together afterwards. Each call's
            // true only means the operation reported success.
            Assert.Contains(">true<", Call("Fill_Filters_XML", "<I_strLoginID>U1</I_strLoginID><I_strXMLFilters>x</I_strXMLFilters><I_strFilterName>Mine</I_strFilterName>").Body);
            Assert.Contains(">true<", Call("Delete_Saved_Filters", "<I_strFilterName>Mine</I_strFilterName>").Body);
            // The list name is padded with spaces; the later check for @ListName=L1 shows it is
            // trimmed before the delete.
            Assert.Contains(">true<", Call("RemoveBondFromList", "<I_strListName> L1 </I_strListName><I_strNoteMasterId>N1</I_strNoteMasterId><I_strListType>PUBLIC</I_strListType>").Body);
            string sql = _b.SqlOutput;
            Assert.Contains("@LoginId=U1 @XMLFilters=x @FileName=Mine", sql);
            // The filter delete matches on GF_Filter_Name, using the given name as @FileName.
            Assert.Contains("GF_Filter_Name = @FileName @FileName=Mine", sql);
            // A note id was supplied, so the list delete is narrowed to that note's row.
            Assert.Contains("PFD_Note_Master_ID=@NoteMasterId", sql);
            Assert.Contains("@ListName=L1 @ListType=PUBLIC", sql);
        }

        /// <summary>A like or dislike of a note the login has a detail row for marks that row (L, DL); a filter name is a duplicate where a saved filter has it.</summary>
        [Fact]
        public void LikesAndDuplicateFilters_ReadTheLoginsRows()
        {
            // Product_Likes and Product_Like_Details are joined through PL_Id 9, which ties note
            // N1 to login U1; that shared id is the detail row the like and dislike update.
            _b.Rows("Product_Likes", "PL_Id:int,Note_Master_ID,Login_Id", "9,N1,U1");
            _b.Rows("Product_Like_Details", "PL_Id:int,Login_ID", "9,U1");
            // A saved filter named "Mine" is what the duplicate checks below compare against.
            _b.Rows("Get_Filters", "GF_ID:int,GF_Filter_Name", "1,Mine");

            Assert.Contains(">true<", Call("LikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>").Body);
            Assert.Contains(">true<", Call("DisLikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>").Body);
            // The padded " Mine " still counts as a duplicate, so the name is trimmed before it is
            // compared with the saved filter.
            Assert.Contains(">true<", Call("Check_Duplicate_Filters", "<I_strFileName> Mine </I_strFileName>").Body);
            Assert.Contains(">false<", Call("Check_Duplicate_Filters", "<I_strFileName>Other</I_strFileName>").Body);
            string sql = _b.SqlOutput;
            // The like and the dislike each show up as an update that sets Type_VL on the detail
            // row, to L and then to DL.
            Assert.Contains("set Type_VL='L'", sql);
            Assert.Contains("set Type_VL='DL'", sql);
        }
    }
}
