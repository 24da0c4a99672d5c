using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>200_PelroRioServicesPublishNews: the news service (webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PublishNewsTests
    {
        private const string Header = "\"PelroRioRequestHeader\":{\"EntityCode\":\"SG\",\"LoginID\":\"bob\",\"SourceSystem\":\"WEB\",\"MachineIP\":\"1.2.3.4\",\"RequestID\":\"R9\",\"RequestAt\":\"now\"}";
        private readonly BackEndFixture _b;

        public PublishNewsTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string json)
        {
            var (status, body) = _b.PostJson(_b.Address("200_PelroRioServicesPublishNews", "PublishNews") + "/" + operation, json);
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The login that the API requests name: known, of entity SG, with its entity settings.
        private void Login()
        {
            _b.Rows("Login", "l_id,Login_Entity_Id:int", "bob,8");
            _b.Rows("Entity_Master", "entity_code", "SG");
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,bob,H,Dealer,g1");
        }

        // Deletion of a comma list of ids, each a parameter of the IN list.
        [Fact]
        public void deleteNewsDetails_DeletesEachIdOfTheList()
        {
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
            Call("getNewsNotificationCount", "\"bob\"");
            Call("clearNewsNotificationCount", "\"bob\"");
            string docs = Call("GetDocuments", "\"4\"");
            string added = Call("AddDocument", "{\"docName\":\"a.pdf\",\"docPath\":\"/x/a.pdf\",\"newsid\":\"4\",\"loginId\":\"bob\"}");

            Assert.Contains(">3<", count);
            Assert.Contains("terms.pdf", docs);
            Assert.Contains(">true<", added);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_get_News_NotificationCount", sql);
            Assert.Contains("usp_clear_News_NotificationCount", sql);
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
            string other = Call("FetchNewsDetails", request.Replace("\"SG\"", "\"HK\""));

            Assert.Contains("\"News_Code\":\"N4\"", body);
            Assert.Contains("\"Code\":\"0000\"", body);
            Assert.Contains("Entity Code is invalid", other);
            Assert.DoesNotContain("News_Code\":\"N4", other);
        }

        // The picture of a news item is the file that its row names.
        [Fact]
        public void GetNewsImage_StreamsTheFileOfTheRow()
        {
            string file = Path.Combine(_b.DataFolder, "n4.jpg");
            File.WriteAllText(file, "JPEGDATA");
            _b.Rows("News_Ticker", "Picture", file);

            var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(_b.Address("200_PelroRioServicesPublishNews", "PublishNews") + "/GetNewsImage/4");
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal("JPEGDATA", reader.ReadToEnd());
                Assert.Equal("image/jpeg", response.ContentType);
            }
        }
    }
}
