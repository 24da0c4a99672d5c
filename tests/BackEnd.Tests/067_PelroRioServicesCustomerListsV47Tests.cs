/*
 * Exercises the customer lists SOAP service. Call posts one operation to the hosted endpoint and
 * requires status 200. Search builds the flat parameter list of Get_CustomerDetails_O, with entity
 * 5, multiple document ids off and the login name held fixed. Tests seed table rows, then check
 * both the mapped response and the SQL recorded in SqlOutput, because the search's conditions are
 * assembled as statement text and their branches only show there.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>067_PelroRioServicesCustomerListsV47: the customer lists service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerListsTests
    {
        private const string Part = "067_PelroRioServicesCustomerListsV47";
        private readonly BackEndFixture _b;

        public CustomerListsTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustomerLists"), "ICustomerLists", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Each argument is placed in its element unchanged; the tests pass empty strings for
        /// unused filters, so the service sees blank values rather than absent elements.
        /// </summary>
        private static string Search(string text, string country, string mode, string rm, string multiEntity)
        {
            return "<I_strSearchString>" + text + "</I_strSearchString><I_EntityId>5</I_EntityId><I_allowMultipleDocId>N</I_allowMultipleDocId><I_CountryCode>" + country
                + "</I_CountryCode><I_mode>" + mode + "</I_mode><strRMName>" + rm + "</strRMName><g_EnableMultiEntity>" + multiEntity + "</g_EnableMultiEntity><strLoginName>amy</strLoginName>";
        }

        [Fact]
        public void Get_Country_ReadsTheActiveCountries()
        {
            // The inactive country, flagged N, must not appear, which shows the query filters on
            // Active_YN_Flag.
            _b.Rows("Country_Master", "Country_Name,Country_Code,Active_YN_Flag", "India,IN,Y", "Gone,GN,N");
            string body = Call("Get_Country", "");
            Assert.Contains("Country_Code>IN</", body);
            Assert.Contains("Country_Name>India</", body);
            Assert.DoesNotContain("Gone", body);
        }

        // The customers that the login's RMs may see, mapped by column name (disabled and inactive ones left out).
        [Fact]
        public void Get_CustomerDetails_O_ReadsTheCustomersOfTheLoginsRMs()
        {
            // The second customer has DisabledFlag 1 and is expected to be dropped from the
            // answer.
            _b.Rows("CustomerDetails", "CustomerName,CustomerType,ExternalKey,CustomerId,CustomerActivationFlag,DisabledFlag", "Jane,I,K1,11,0,0", "Old,I,K2,12,0,1");
            string body = Call("Get_CustomerDetails_O", Search("", "", "RM", "", "N"));
            Assert.Contains("CustomerName>Jane</", body);
            Assert.Contains("CustomerId>11</", body);
            Assert.DoesNotContain(">Old<", body);
            string sql = _b.SqlOutput;
            // The login is bound as the @strLoginName parameter rather than pasted into the SQL
            // text.
            Assert.Contains("WHERE LoginID= @strLoginName", sql);
            Assert.Contains("@strLoginName=amy", sql);
        }

        // The search's branches: an RM given, SEN/NLRC mode (no RM filter), a country, a search text and multi-entity each add their condition.
        [Theory]
        [InlineData("", "", "RM", "Bob", "N", "Rel_Manager_Name)) IN  (@strRMName)", "Login_RM_Map")]
        [InlineData("", "", "sen", "", "N", "WHERE Customer_Name = CustomerName", "Rel_Manager_Name")]
        [InlineData("", "IN", "nlrc", "", "N", "AND RTRIM(LTRIM(CD.Country)) = @I_CountryCode UNION", "Rel_Manager_Name")]
        [InlineData("ja", "", "SEN", "", "N", "OR Customer_Id like @I_strSearchString )", "Customer_Entity_Id")]
        [InlineData("", "", "SEN", "", "Y", "AND Customer_Entity_Id IN(  @I_EntityId ) UNION", "misc3=1 )")]
        public void Get_CustomerDetails_O_AddsTheConditionsAsked(string text, string country, string mode, string rm, string multiEntity, string wanted, string unwanted)
        {
            // Each case pairs a fragment that the mode and filters must add with one that must be
            // absent. For example, mode sen with no RM gives the customer-name join but no
            // Rel_Manager_Name filter. The mode is sent as sen, nlrc and SEN and picks the same
            // branches, so its case does not matter.
            Call("Get_CustomerDetails_O", Search(text, country, mode, rm, multiEntity));
            string sql = _b.SqlOutput;
            Assert.Contains(wanted, sql);
            Assert.DoesNotContain(unwanted, sql);
            // The search text is always bound wrapped in % on both sides, even when empty; that
            // gives %%, which under LIKE matches every value.
            Assert.Contains("@I_strSearchString=%" + text + "%", sql);
        }
    }
}
