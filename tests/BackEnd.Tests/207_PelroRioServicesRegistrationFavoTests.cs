/*
 * Tests the registration favourites SOAP service through the shared back-end fixture. Each test
 * may first give the fixture rows with Rows, then calls one operation through Call. It then checks
 * the SOAP answer and the SQL text the fixture gathered in SqlOutput. Listing, inserting
 * (including the empty and failing cases) and deleting are each covered by their own test.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>207_PelroRioServicesRegistrationFavo: the registration favourites service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RegistrationFavouritesTests
    {
        /// <summary>
        /// The data-contract namespace attribute is pasted into every DC_Registration_Favourites
        /// element of a request. Without it the elements would not match the contract's namespace,
        /// and their AppId and AppName would not be read.
        /// </summary>
        private const string D = " xmlns=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Registration_Favourites\"";
        private readonly BackEndFixture _b;

        public RegistrationFavouritesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Builds the address from the service folder and service names and names the contract
        /// IRegistration_Favourites. It casts the status to int so the tests compare it with 200.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("207_PelroRioServicesRegistrationFavo", "Service_Registration_Favourites"), "IRegistration_Favourites", operation, body);
            return ((int)status, answer);
        }

        // The favourites of the common database, id and name.
        [Fact]
        public void Get_Registration_Favourites_ListsTheApps()
        {
            // Rows takes a source name, a column list and one comma-separated text per row. Here
            // two favourites are given, and the answer must carry both names.
            _b.Rows("Registration_Favourites", "AppId,AppName", "A1,Blotter", "A2,Pricer");

            var (status, body) = Call("Get_Registration_Favourites", "");

            Assert.True(status == 200, body);
            Assert.Contains("AppId>A1<", body);
            Assert.Contains("AppName>Blotter<", body);
            Assert.Contains("AppName>Pricer<", body);
            // The query must use the three-part name into the common database, not a local table.
            Assert.Contains("from PelroRioCommon..Registration_Favourites", _b.SqlOutput);
        }

        // Each app of the list goes to USP_InsertIntoRegFav; an empty list inserts nothing and answers false.
        [Fact]
        public void InsertDatatable_InsertsEachAppAndFalseForNone()
        {
            var (status, body) = Call("InsertDatatable", "<objDC_Registration_Favourites><DC_Registration_Favourites" + D + "><AppId>A1</AppId><AppName>Blotter</AppName></DC_Registration_Favourites>"
                + "<DC_Registration_Favourites" + D + "><AppId>A2</AppId><AppName>Pricer</AppName></DC_Registration_Favourites></objDC_Registration_Favourites>");
            // SqlOutput is read before the second call, so the asserts below look at the SQL of
            // the two-app insert.
            string sql = _b.SqlOutput;
            // An empty list element with no favourites inside; the answer must be false.
            var (_, none) = Call("InsertDatatable", "<objDC_Registration_Favourites/>");

            Assert.True(status == 200, body);
            Assert.Contains("InsertDatatableResult>true<", body);
            Assert.Contains("USP_InsertIntoRegFav] @AppId=A1 @AppName=Blotter", sql);
            Assert.Contains("USP_InsertIntoRegFav] @AppId=A2 @AppName=Pricer", sql);
            Assert.Contains("InsertDatatableResult>false<", none);
        }

        // A failing insert answers false (the service swallows the error).
        [Fact]
        public void InsertDatatable_AnswersFalseWhenTheProcedureFails()
        {
            // A row whose text "x" cannot fill the declared int column is given under the
            // procedure's name. That is what makes the insert fail in this test.
            _b.Rows("USP_InsertIntoRegFav", "Id:int", "x");

            // Only AppId is sent; AppName is absent from the single favourite.
            var (_, body) = Call("InsertDatatable", "<objDC_Registration_Favourites><DC_Registration_Favourites" + D + "><AppId>A1</AppId></DC_Registration_Favourites></objDC_Registration_Favourites>");

            Assert.Contains("InsertDatatableResult>false<", body);
        }

        // The app of the id goes from the favourites, a quote in the id doubled.
        [Fact]
        public void Delete_FromRegistration_Favourites_DeletesTheAppOfTheId()
        {
            // The id holds a single quote, so the SQL below must show it doubled inside the
            // literal.
            var (status, body) = Call("Delete_FromRegistration_Favourites", "<AppID>O'K</AppID>");

            Assert.True(status == 200, body);
            Assert.Contains("Delete From PelroRioCommon..Registration_Favourites where AppId= 'O''K'", _b.SqlOutput);
        }
    }
}
