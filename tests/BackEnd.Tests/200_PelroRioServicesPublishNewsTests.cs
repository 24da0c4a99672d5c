/*
 * Tests the news service through JSON posts to its webHttp operations, plus plain GETs for the
 * image and document streams. Call posts to the operation's URL and asserts status 200 before
 * returning the body, so each test only checks content and the recorded SQL. The API operations
 * take a PelroRioRequestHeader; Login gives the login, entity and login info rows that the
 * header's bob and SG are expected to match. The hub class fixture receives what insert and update
 * publish, once a test hands its URL to the service through the SignalRBondsURL setting.
 */
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>200_PelroRioServicesPublishNews: the news service (webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PublishNewsTests : IClassFixture<SignalRWCFTests.Hub>
    {
        /// <summary>
        /// The header of the API requests, naming login bob of entity SG. Login's rows agree with
        /// it, which the checks expect to give code 0000.
        /// </summary>
        private const string Header = "\"PelroRioRequestHeader\":{\"EntityCode\":\"SG\",\"LoginID\":\"bob\",\"SourceSystem\":\"WEB\",\"MachineIP\":\"1.2.3.4\",\"RequestID\":\"R9\",\"RequestAt\":\"now\"}";
        private readonly BackEndFixture _b;
        /// <summary>
        /// A class fixture, so one hub serves all tests of this class.
        /// </summary>
        private readonly SignalRWCFTests.Hub _hub;

        public PublishNewsTests(BackEndFixture b, SignalRWCFTests.Hub hub)
        {
            _b = b;
            _hub = hub;
        }

        /// <summary>
        /// The status is asserted here with the body as the message, so a failed call shows what
        /// the service answered.
        /// </summary>
        private string Call(string operation, string json)
        {
            var (status, body) = _b.PostJson(_b.Address("200_PelroRioServicesPublishNews", "PublishNews") + "/" + operation, json);
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The login that the API requests name: known, of entity SG, with its entity settings.
        private void Login()
        {
            // Login bob with entity id 8, the entity code SG, and the login info returned for bob,
            // which carries 8 and SG again.
            _b.Rows("Login", "l_id,Login_Entity_Id:int", "bob,8");
            _b.Rows("Entity_Master", "entity_code", "SG");
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,bob,H,Dealer,g1");
        }

        // Deletion of a comma list of ids, each a parameter of the IN list.
        [Fact]
        public void deleteNewsDetails_DeletesEachIdOfTheList()
        {
            // The JSON string 4,'5': the quotes around 5 are removed, and each id becomes its own
            // parameter, @News_id0 and @News_id1, in the IN list.
            string body = Call("deleteNewsDetails", "\"4,'5'\"");

            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("news_ticker where News_id IN (@News_id0,@News_id1)", sql);
            Assert.Contains("@News_id1=5", sql);
        }

        // The user's count is read, raised and cleared by its procedures; documents listed and added.
        [Fact]
        public void NotificationCountsAndDocuments()
        {
            _b.Rows("News_NotificationCount", "NotificationCount", "3");
            _b.Rows("News_Ticker_Documents", "Document_Id,Document_Name", "7,terms.pdf");

            string count = Call("getNewsNotificationCount_ForUser", "\"bob\"");
            // The answers of these two calls are not checked; only their procedures in the SQL
            // are.
            Call("getNewsNotificationCount", "\"bob\"");
            Call("clearNewsNotificationCount", "\"bob\"");
            string docs = Call("GetDocuments", "\"4\"");
            string added = Call("AddDocument", "{\"docName\":\"a.pdf\",\"docPath\":\"/x/a.pdf\",\"newsid\":\"4\",\"loginId\":\"bob\"}");

            // The count 3 comes from the NotificationCount row.
            Assert.Contains(">3<", count);
            Assert.Contains("terms.pdf", docs);
            Assert.Contains(">true<", added);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_get_News_NotificationCount", sql);
            Assert.Contains("usp_clear_News_NotificationCount", sql);
            // The document's name, path, news id and login go to the insert in this order.
            Assert.Contains("@Document_Name=a.pdf @Document_Path=/x/a.pdf @News_ID=4 @LoginId=bob", sql);
        }

        // The API fetch checks the header's login and entity, then answers the procedure's news.
        [Fact]
        public void FetchNewsDetails_AnswersTheNewsOfAValidHeader()
        {
            Login();
            _b.Rows("usp_Fetch_News_Details", "News_ID,News_Code,News_Description,Tags,List_Name", "4,N4,Rates up,fx,L1");
            string request = "{" + Header + ",\"FetchNewsDetailsRequest\":{\"ValidFrom\":\"a\",\"ValidTill\":\"b\",\"News_Publish_At\":\"\",\"NoOfRecords\":\"5\",\"News_ID\":\"\","
                + "\"Tags\":\"fx\",\"LoginID\":\"bob\",\"SearchNews\":\"\",\"LikeValue\":\"\",\"Recommended\":\"\",\"Popular\":\"\"}}";

            string body = Call("FetchNewsDetails", request);
            // The same request with entity HK, which Entity_Master does not hold here: the answer
            // names the entity code as invalid and carries none of the news.
            string other = Call("FetchNewsDetails", request.Replace("\"SG\"", "\"HK\""));

            Assert.Contains("\"News_Code\":\"N4\"", body);
            Assert.Contains("\"Code\":\"0000\"", body);
            Assert.Contains("Entity Code is invalid", other);
            Assert.DoesNotContain("News_Code\":\"N4", other);
        }

        // Without tags each news item gets the user's like and the number of likes, the number also where the user has no like.
        [Fact]
        public void FetchNewsDetails_WithoutTagsAnswersEachNewsItemsNumberOfLikes()
        {
            Login();
            _b.Rows("usp_Fetch_News_Details", "News_ID,News_Code,List_Name", "4,N4,L1");
            // No like row is given for bob, yet the count of 12 is expected on the item.
            _b.Rows("usp_Fetch_No_Of_News_Likes", "Likes", "12");

            string body = Call("FetchNewsDetails", "{" + Header + ",\"FetchNewsDetailsRequest\":{\"ValidFrom\":\"a\",\"ValidTill\":\"b\",\"News_Publish_At\":\"\",\"NoOfRecords\":\"5\","
                + "\"News_ID\":\"\",\"Tags\":\"\",\"LoginID\":\"bob\",\"SearchNews\":\"\",\"LikeValue\":\"\",\"Recommended\":\"\",\"Popular\":\"\"}}");

            Assert.Contains("\"Number Of Likes\":\"12\"", body);
            Assert.Contains("usp_Fetch_News_Like @News_ID=4 @Login_ID=bob", _b.SqlOutput);
        }

        // The picture of a news item is the file that its row names.
        [Fact]
        public void GetNewsImage_StreamsTheFileOfTheRow()
        {
            // The row's Picture is the full path of a file written to the fixture's data folder,
            // and the image URL takes the news id 4 in its path.
            string file = Path.Combine(_b.DataFolder, "n4.jpg");
            File.WriteAllText(file, "JPEGDATA");
            _b.Rows("News_Ticker", "Picture", file);

            var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(_b.Address("200_PelroRioServicesPublishNews", "PublishNews") + "/GetNewsImage/4");
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal("JPEGDATA", reader.ReadToEnd());
                // The body is the file's bytes as written, sent as image/jpeg.
                Assert.Equal("image/jpeg", response.ContentType);
            }
        }

        // The active news of today (the flag read by the WHERE), and the page of all of them.
        [Fact]
        public void getNewsDetails_ListsTheActiveNews_AndThePageAllOfThem()
        {
            // Two rows, one active and one not: the plain list keeps N4 only, while the page lists
            // both.
            _b.Rows("news_ticker", "News_ID:int,News_Code,News_ActiveYN", "4,N4,Y", "5,N5,N");

            string active = Call("getNewsDetails", "{}");
            string page = Call("getNewsDetails_Page", "{}");

            Assert.Contains(">N4<", active);
            Assert.DoesNotContain(">N5<", active);
            Assert.Contains(">N5<", page);
        }

        // Both run the news procedure on a thread of their own, after the call has answered, then publish each news item to
        // the SignalR hub by 293, as its publisher's.
        [Fact]
        public void insertAndUpdateNewsDetails_RunTheNewsProcedureInTheirModes_AndPublishTheNews()
        {
            // Hands the service this hub's URL as SignalRBondsURL, the address the publishing
            // uses.
            _b.Settings("SignalRBondsURL," + _hub.Url + ",0,");
            string news = "[{\"LoginID\":\"bob\",\"News_ID\":4,\"News_Code\":\"N4\",\"Headline\":\"Rates\",\"News Description\":\"Rates up\",\"News_ActiveYN\":\"Y\","
                + "\"News_Publish_At\":\"now\",\"News_Publish_By\":\"bob\",\"ValidFrom\":\"a\",\"ValidTill\":\"b\",\"Picture\":\"p.jpg\",\"News_Link\":\"l\",\"News_Size\":\"1\","
                + "\"List_Name\":\"L1\",\"News_Thumbnail\":\"t\",\"Recommend\":\"N\",\"Tags\":\"fx\",\"News_Users\":\"all\"}]";

            Call("insertNewsDetails", news);
            // WaitSql waits for the INSERT text to appear, since reading SqlOutput straight after
            // the call could miss a statement that has not run yet.
            Assert.Contains("@News_Code=N4 @News_Description=Rates", _b.WaitSql("@Mode=INSERT"));
            // The expected hub line names the login and carries the headline Rates as content,
            // message type Insert, the publisher, the time and the active flag; the update expects
            // the same line with Update.
            Assert.True(_hub.Wait("PublishNews bob/DOR: MessageContent| Rates, MessageType| Insert, PublishedBy| bob, PublishedAt| now, ActiveYN| Y"), _hub.ToString());
            Call("UpdateNewsDetails", news);
            Assert.Contains("@Mode=UPDATE @News_ID=4", _b.WaitSql("@Mode=UPDATE"));
            Assert.True(_hub.Wait("PublishNews bob/DOR: MessageContent| Rates, MessageType| Update, PublishedBy| bob, PublishedAt| now, ActiveYN| Y"), _hub.ToString());
        }

        [Fact]
        public void subscribeAndUnsubscribeToNews_KeepTheLoginOnce()
        {
            Assert.Contains(">true<", Call("subscribeToNews", "\"carol\""));
            // A second subscribe of carol answers false, and so does a second unsubscribe, so the
            // login is kept at most once.
            Assert.Contains(">false<", Call("subscribeToNews", "\"carol\""));
            Assert.Contains(">true<", Call("unsubscribeToNews", "\"carol\""));
            Assert.Contains(">false<", Call("unsubscribeToNews", "\"carol\""));
        }

        // The count APIs of a valid header: the header's login to the procedure, the user's count as the status.
        [Theory]
        [InlineData("getNewsNotificationCountAPI", "\"Status\":\"Success\"", "usp_get_News_NotificationCount @L_ID=bob")]
        [InlineData("getNewsNotificationCount_ForUserAPI", "\"Status\":\"3\"", "@LoginID=bob")]
        [InlineData("clearNewsNotificationCountAPI", "\"Status\":\"Success\"", "usp_clear_News_NotificationCount @L_ID=bob")]
        public void NotificationCountAPIs_WorkForTheHeadersLogin(string operation, string expected, string sql)
        {
            Login();
            _b.Rows("News_NotificationCount", "NotificationCount", "3");

            // The body holds just the header, whose login is what reaches the procedure.
            string body = Call(operation, "{" + Header + "}");

            Assert.Contains(expected, body);
            Assert.Contains("\"Code\":\"0000\"", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The number of likes of the news is answered even when the user has not liked it.
        [Fact]
        public void getNewsLikeAPI_AnswersTheNumberOfLikesAndTheListsProducts()
        {
            Login();
            _b.Rows("usp_Fetch_No_Of_News_Likes", "Likes", "12");
            _b.Rows("GetContentProducts", "Template_Code", "T1");

            // The operation's name is getNewsInfo. The list name L1 reaches the product lookup as
            // @ListName, and the count of likes comes back without any like row.
            string body = Call("getNewsInfo", "{" + Header + ",\"GetNewsLikeRequestDetails\":{\"News_ID\":4,\"ListName\":\"L1\"}}");

            Assert.Contains("\"Number Of Likes\":\"12\"", body);
            Assert.Contains("\"Template_Code\":\"T1\"", body);
            Assert.Contains("@ListName=L1", _b.SqlOutput);
        }

        // The like of the user and the number of likes (TP), and the number alone.
        [Fact]
        public void getNewsLikeAPITP_AndgetNoOfNewsLikesAPI_AnswerTheLikes()
        {
            Login();
            _b.Rows("usp_Fetch_News_Like", "Like_Value", "Y");
            _b.Rows("usp_Fetch_No_Of_News_Likes", "Likes", "12");
            // An empty ListName; both operations take this same request.
            string request = "{" + Header + ",\"GetNewsLikeRequestDetails\":{\"News_ID\":4,\"ListName\":\"\"}}";

            string tp = Call("getNewsLikeAPITP", request);
            string count = Call("getNoOfNewsLikesAPI", request);

            Assert.Contains("\"Like_Value\":\"Y\"", tp);
            Assert.Contains("\"Number Of Likes\":\"12\"", tp);
            // getNoOfNewsLikesAPI answers the count 12 under the name Like_Value.
            Assert.Contains("\"Like_Value\":\"12\"", count);
            Assert.Contains("usp_Fetch_News_Like @News_ID=4 @Login_ID=bob", _b.SqlOutput);
        }

        [Fact]
        public void setNewsLikeAPI_StoresTheUsersLike()
        {
            Login();

            string body = Call("setNewsLikeAPI", "{" + Header + ",\"SetNewsLikeRequestDetails\":{\"News_ID\":4,\"Like_Value\":\"Y\"}}");

            Assert.Contains("\"Status\":\"Success\"", body);
            // The header's login bob fills @Login_ID, between the news id and the like value taken
            // from the request details.
            Assert.Contains("usp_Insert_News_Like @News_ID=4 @Login_ID=bob @Like_Value=Y", _b.SqlOutput);
        }

        // A share is added to a watch list only when the list has none of it; listed; deleted.
        [Fact]
        public void WatchList_AddsListsAndDeletesAShare()
        {
            Login();
            _b.Rows("usp_GetNewsProductLists", "Underlying,Currency", "AAPL,USD");

            // The watch list calls share W1 and note master 9, passed as a number to the add and
            // as a string to the delete.
            string added = Call("AddSharetoWatchList", "{" + Header + ",\"AddtoWatchListAPIRequest\":{\"WatchListName\":\"W1\",\"NoteMasterID\":9,\"EntityID\":8,\"LoginID\":\"bob\",\"Type\":\"EQ\"}}");
            string list = Call("GetWatchListData", "{" + Header + ",\"GetWatchListDataAPIRequest\":{\"WatchListName\":\"W1\",\"EntityID\":8,\"LoginID\":\"bob\"}}");
            string deleted = Call("DeleteShareFromWatchList", "{" + Header + ",\"DeleteFromWatchListAPIRequest\":{\"WatchListName\":\"W1\",\"NoteMasterID\":\"9\"}}");

            Assert.Contains("\"Added\":\"TRUE\"", added);
            Assert.Contains("\"Underlying\":\"AAPL\"", list);
            Assert.Contains("\"Deleted\":\"True\"", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@WatchListName=W1 @NoteMasterID=9 @EntityID=8 @LoginID=bob @Type=EQ", sql);
            Assert.Contains("usp_GetNewsProductLists @WatchListName=W1 @EntityID=8 @LoginID=bob", sql);
            // The search starts at the first Delete from, so only the delete's own SQL can satisfy
            // the Product_Folders check.
            Assert.Contains("Product_Folders", sql.Substring(sql.IndexOf("Delete from")));
        }

        [Fact]
        public void FindProduct_ListsTheProductsOfTheName()
        {
            Login();
            // The RFQId cell is empty, and the answer is expected to carry it as JSON null.
            _b.Rows("USP_FindProduct_AcrossAsset", "RFQId,Currency,Product_Name,Note_Master_Id,Type", ",USD,Apple,9,EQ");

            string body = Call("FindProduct", "{" + Header + ",\"ProductRequest\":{\"ProductName\":\"App\"}}");

            Assert.Contains("\"Product_Name\":\"Apple\"", body);
            Assert.Contains("\"RFQId\":null", body);
            Assert.Contains("@ProductName=App", _b.SqlOutput);
        }

        [Fact]
        public void SaveProductListName_SetsTheListOfTheNews()
        {
            Login();

            string body = Call("SaveProductListName", "{" + Header + ",\"SaveProductListName\":{\"List_Name\":\"L2\",\"News_Id\":\"4\"}}");

            Assert.Contains("\"Added\":\"TRUE\"", body);
            // The list name goes as @productname into the news row's List_Name, with the news id
            // as @News_Id.
            Assert.Contains("Set List_Name=@productname", _b.SqlOutput);
            Assert.Contains("@productname=L2 @News_Id=4", _b.SqlOutput);
        }

        // The login's entity code, the users (books with an id) and the count of the news.
        [Fact]
        public void GetEntityCodeGetUsersAndGetCount_AnswerTheirRows()
        {
            Login();
            _b.Rows("bookmisc", "Code,ID", "B1,7");
            _b.Rows("news_ticker", "News_ID:int", "4", "5");

            // GetEntityCode answers the bare JSON string, not an object.
            Assert.Equal("\"SG\"", Call("GetEntityCode", "\"bob\""));
            Assert.Contains("\"Code\":\"B1\"", Call("GetUsers", "{" + Header + ",\"GetUsersRequestDTO\":{\"LoginId\":\"bob\"}}"));
            // The two news_ticker rows give the count 2, answered as a string.
            Assert.Contains("\"Count\":\"2\"", Call("GetCount", "{\"LoginId\":\"bob\"}"));
        }

        [Fact]
        public void FetchNewsDetailsTP_AnswersTheProceduresNews()
        {
            Login();
            _b.Rows("usp_Fetch_News_DetailsTP", "News_ID,News_Code,Tags", "4,N4,fx");

            string body = Call("FetchNewsDetailsTP", "{" + Header + ",\"FetchNewsDetailsRequest\":{\"ValidFrom\":\"a\",\"ValidTill\":\"b\",\"News_Publish_At\":\"\",\"NoOfRecords\":\"5\",\"News_ID\":\"\",\"Tags\":\"fx\"}}");

            Assert.Contains("\"News_Code\":\"N4\"", body);
            // The empty News_Publish_At goes as an empty @publishedAt, between the validity dates
            // and the record count.
            Assert.Contains("@ValidFrom=a @ValidTill=b @publishedAt= @NoOfRecords=5", _b.SqlOutput);
        }

        [Fact]
        public void GetNewsDocuments_StreamsTheDocumentOfTheName()
        {
            string file = Path.Combine(_b.DataFolder, "terms.pdf");
            File.WriteAllText(file, "PDFDATA");
            // The row pairs a file's full path with the name that the /File/ URL asks for.
            _b.Rows("News_Ticker_Documents", "Document_path,Document_Name", file + ",terms.pdf");

            using (var client = new System.Net.WebClient())
            {
                Assert.Equal("PDFDATA", client.DownloadString(_b.Address("200_PelroRioServicesPublishNews", "PublishNews") + "/File/terms.pdf"));
                // The Content-Disposition header names the file, with spaces around the equals
                // sign as the check expects.
                Assert.Contains("filename = terms.pdf", client.ResponseHeaders["Content-Disposition"]);
            }
        }
    }
}
