using Xunit;

namespace BackEnd.Tests
{
    /// <summary>236_PelroRio (and 279_PelroRioServices with 286_PelroRio), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRioStaticServicesTests
    {
        private const string Part = "236_PelroRio";
        private readonly BackEndFixture _b;

        public PelroRioStaticServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void HostOpensTheServicesOfTheParts()
        {
            foreach (var service in new[] { "BookSetup", "CountrySetupService", "CustomerAccount", "CustomerRMSetup", "PelroRio_Mapping", "StaticDataView", "Treasury_BookSetUp" })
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
            _b.Rows("Country_Master", "Country_ID:bigint,Country_Code,Country_Name,Active_YN_Flag", "7,SG,Singapore,Y");

            var (status, body) = _b.Soap(_b.Address(Part, "CountrySetupService"), "ICountrySetup", "DB_Get_Country_Master", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Country_Name>Singapore<", body);
            Assert.Contains("Country_ID>7<", body);
        }

        [Fact]
        public void Treasury_Insert_Update_Treasury_BookDetails_InsertsTheBookUnderTheNextId()
        {
            _b.Rows("Trading_Book_Details", "MaxId:int", "41");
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
    }
}
