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
        private readonly BackEndFixture _b;

        public RMWBondsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("214_PelroRioServicesRMW", "RMW_Bonds"), "IRMW_Bonds", operation, body);
            return ((int)status, answer);
        }

        // The four counts come back as the procedure's output parameters.
        [Fact]
        public void SmartSearch_ReadsTheCountsOfTheProcedure()
        {
            _b.Rows("USP_Bonds_ProductCatalogue_Smart_Search_Parameters", "CountProductName,CountISIN,CountIssuerName,CountBBGID", "4,3,2,1");

            var (status, body) = Call("SmartSearch", "<search_string>XS1</search_string><entity_code>E1</entity_code>");

            Assert.True(status == 200, body);
            Assert.Matches("Product_name_count>4<.*ISIN_count>3<.*Issuer_name_count>2<.*BBGID_count>1<|BBGID_count>1<.*ISIN_count>3<.*Issuer_name_count>2<.*Product_name_count>4<", body);
            Assert.Contains("@searchname=XS1 @entity_code=E1", _b.SqlOutput);
        }

        // Only the note's active news.
        [Fact]
        public void GetNews_ReadsTheNotesActiveNews()
        {
            _b.Rows("News_Ticker_Bonds", "News_Description,News_ActiveYN:int,News_Note_Master_Id", "Called,1,N1", "Old,0,N1", "Other,1,N2");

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

            var (status, body) = Call("GetBondList", "<I_strListName>L1</I_strListName><I_strLoginId>U1</I_strLoginId>");
            string mine = _b.SqlOutput;
            Call("GetBondList", "<I_strListName>L1</I_strListName><I_strLoginId></I_strLoginId>");

            Assert.True(status == 200, body);
            Assert.Contains("Product_Name>Bond A<", body);
            Assert.Contains("UPPER(PFD_List_Type)='PRIVATE'", mine);
            Assert.Contains("@LoginId=U1", mine);
            Assert.Contains("UPPER(PFD_List_Type)='PUBLIC'", _b.SqlOutput.Substring(mine.Length));
        }

        // True only where the note's Restructured_YN is N (in any case).
        [Fact]
        public void PrimaryY_N_TrueOnlyForN()
        {
            _b.Rows("Note_Master", "Note_Master_Id,Restructured_YN", "N1,n", "N2,Y");

            Assert.Contains("PrimaryY_NResult>true<", Call("PrimaryY_N", "<I_strNoteMasterId>N1</I_strNoteMasterId>").Body);
            Assert.Contains("PrimaryY_NResult>false<", Call("PrimaryY_N", "<I_strNoteMasterId>N2</I_strNoteMasterId>").Body);
        }

        // The count of a filter: the count procedure's TotalCount, given the same filters as the list.
        [Fact]
        public void Get_Product_Details_Count_ReadsTheTotal()
        {
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Count_Bonds", "TotalCount", "17");

            var (status, body) = Call("Get_Product_Details_Count", "<strEntityID>E1</strEntityID><strLogin>U1</strLogin><strShowMyLikes>Y</strShowMyLikes><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage>");

            Assert.True(status == 200, body);
            Assert.Contains("TotalCount>17<", body);
            Assert.Contains("@Misc4=U1 @Misc5=Y", _b.SqlOutput);
        }

        // A private list is a duplicate only for its own creator and entity; a public one for anyone.
        [Fact]
        public void Check_Duplicate_List_Folder_PrivateListsAreTheCreators()
        {
            _b.Rows("Product_Folders", "PF_Folder_Name,PFD_List_Type,PFD_Created_By,PF_Entity_ID", "L1,PRIVATE,U1,E1", "L2,PUBLIC,U1,E1");
            string Args(string list, string type, string user) => "<I_strNoteMasterID>N1</I_strNoteMasterID><I_strFolderName>" + list + "</I_strFolderName><I_strListType>" + type + "</I_strListType><I_strEntityID>E1</I_strEntityID><I_strUser>" + user + "</I_strUser>";

            Assert.Contains(">true<", Call("Check_Duplicate_List_Folder", Args("L1", "PRIVATE", "U1")).Body);
            Assert.Contains(">false<", Call("Check_Duplicate_List_Folder", Args("L1", "PRIVATE", "U2")).Body);
            Assert.Contains(">true<", Call("Check_Duplicate_List_Folder", Args("L2", "PUBLIC", "U2")).Body);
        }

        // The user id of a login.
        [Fact]
        public void DB_GetUID_ReadsTheLoginsUserId()
        {
            _b.Rows("Login", "U_Id,L_id", "42,alice", "43,bob");

            var (status, body) = Call("DB_GetUID", "<Login_ID>bob</Login_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_GetUIDResult>43<", body);
        }

        // 214's look-ups through this service, e.g. the exchanges.
        [Fact]
        public void FillExchange_ReadsTheExchanges()
        {
            _b.Rows("Note_Exchange", "Exchange_Name,Long_Name", "SGX,Singapore Exchange");

            var (status, body) = Call("FillExchange", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>");

            Assert.True(status == 200, body);
            Assert.Contains("Long_Name>Singapore Exchange<", body);
        }
    }
}
