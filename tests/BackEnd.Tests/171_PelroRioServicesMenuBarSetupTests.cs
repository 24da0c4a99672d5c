/*
 * Tests of the menu bar setup service over SOAP. Each test seeds table rows through the shared
 * fixture with _b.Rows and calls an operation through Call. It then checks both the answer's XML
 * and the SQL the service sent, read from _b.SqlOutput. The read tests cover headers, page names
 * and page info, both with rows and with none. The update tests check how renames and page changes
 * reach SQL, and that empty lists send nothing.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>171_PelroRioServicesMenuBarSetup: the menu bar setup service (MenuBarSetup), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MenuBarSetupTests
    {
        /// <summary>
        /// The data-contract namespace under prefix "a", spliced into the list arguments so their
        /// a:UDT_... items bind to the service's data contract types.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MenuBarSetup.DataContract\"";
        private readonly BackEndFixture _b;

        public MenuBarSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts operation with body as its arguments under contract IMenuBarSetup, and gives the
        /// HTTP status as an int together with the answer text.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("171_PelroRioServicesMenuBarSetup", "MenuBarSetup"), "IMenuBarSetup", operation, body);
            return ((int)status, answer);
        }

        // The menu headers, the page names and the page info are read from the common database's Registeration table.
        [Fact]
        public void Reads_AnswerTheRegisteredMenusAndPages()
        {
            // A ":int" suffix types the column. The second row gives caption Reports, name
            // Holdings|7, order 7 and id 42, which the asserts below look for.
            _b.Rows("Registeration", "App_MenuHeader_Caption,App_Name,App_Menu_Order:int,App_Id:int", "Deals,Blotter|3,3,41", "Reports,Holdings|7,7,42");

            var (status, headers) = Call("GetMenuHeaders", "");
            // Only the first call's status is checked; the other two answers are judged by their
            // content alone.
            var (_, names) = Call("GetAllPageNames", "");
            var (_, pages) = Call("GetPageInfo", "");

            Assert.True(status == 200, headers);
            Assert.Contains("App_MenuHeader_Caption>Deals<", headers);
            Assert.Contains("App_MenuHeader_Caption>Reports<", headers);
            Assert.Contains("App_Name>Holdings|7<", names);
            // Matches is used because the closing and next tags carry whatever prefix the
            // serializer picks; the pattern also requires App_Id to follow App_Menu_Order.
            Assert.Matches(@"App_Menu_Order>7</\w+:App_Menu_Order><\w+:App_Id>42<", pages);
            Assert.Contains("PelroRioCommon..Registeration", _b.SqlOutput);
        }

        [Fact]
        public void Reads_AnswerNothingWhenNoPageIsRegistered()
        {
            var (status, headers) = Call("GetMenuHeaders", "");
            var (_, pages) = Call("GetPageInfo", "");

            Assert.True(status == 200, headers);
            // With nothing seeded, the result element is marked i:nil, the serializer's form for a
            // null member rather than an empty list.
            Assert.Matches("<GetMenuHeadersResult[^>]*i:nil=\"true\"", headers);
            Assert.Matches("<GetPageInfoResult[^>]*i:nil=\"true\"", pages);
        }

        [Fact]
        public void DB_GetFilteredPageNames_AnswersThePagesOfTheMenu()
        {
            // For strmenu Reports, only row 42 with order 7 should come back; row 41 under Deals
            // must not.
            _b.Rows("Registeration", "App_Id:int,App_Menu_Order:int,App_MenuHeader_Caption", "41,3,Deals", "42,7,Reports");

            var (status, body) = Call("DB_GetFilteredPageNames", "<strmenu>Reports</strmenu>");

            Assert.True(status == 200, body);
            Assert.Matches(@"App_Id>42</\w+:App_Id><\w+:App_Menu_Order>7<", body);
            Assert.DoesNotContain("App_Id>41<", body);
            Assert.Contains("@strmenu=Reports", _b.SqlOutput);
        }

        // Each rename is sent once, in the one transaction, which is committed (a pass sent the renames before it again, outside the transaction).
        [Fact]
        public void UpdateMenuHeaders_RenamesEachCaptionWithItsQuotesDoubled()
        {
            // The second new caption holds an apostrophe so that its doubling shows in the SQL.
            var (status, body) = Call("UpdateMenuHeaders", "<oChangedHeadersList " + Dc + "><a:UDT_MenuHeadersData><a:Old_App_MenuHeader_Caption>Deals</a:Old_App_MenuHeader_Caption>"
                + "<a:New_App_MenuHeader_Caption>Trades</a:New_App_MenuHeader_Caption></a:UDT_MenuHeadersData><a:UDT_MenuHeadersData><a:Old_App_MenuHeader_Caption>Static Data"
                + "</a:Old_App_MenuHeader_Caption><a:New_App_MenuHeader_Caption>Master's Data</a:New_App_MenuHeader_Caption></a:UDT_MenuHeadersData></oChangedHeadersList>");

            Assert.True(status == 200, body);
            Assert.Contains("UpdateMenuHeadersResult>true<", body);
            string sql = _b.SqlOutput;
            // Single means each rename statement appears exactly once in all the SQL sent.
            Assert.Single(Regex.Matches(sql, "set App_MenuHeader_Caption ='Trades' where App_MenuHeader_Caption = 'Deals'"));
            Assert.Single(Regex.Matches(sql, "set App_MenuHeader_Caption ='Master''s Data' where App_MenuHeader_Caption = 'Static Data'"));
            // (?s) lets . span lines, so both renames must sit between BEGIN and COMMIT, in list
            // order.
            Assert.Matches("(?s)BEGIN TRANSACTION.*'Deals'.*'Static Data'.*COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void UpdatePageInfo_HandsTheChangedPagesToItsProcedureAsATable()
        {
            // One changed page: Blotter (id 41) moves from Deals at order 3 to Trades at order 5.
            var (status, body) = Call("UpdatePageInfo", "<oChangedPagesList " + Dc + "><a:UDT_PageInfoData><a:App_Name>Blotter</a:App_Name><a:Old_App_MenuHeader_Caption>Deals</a:Old_App_MenuHeader_Caption>"
                + "<a:New_App_MenuHeader_Caption>Trades</a:New_App_MenuHeader_Caption><a:Old_App_Menu_Order>3</a:Old_App_Menu_Order><a:New_App_Menu_Order>5</a:New_App_Menu_Order>"
                + "<a:App_Id>41</a:App_Id></a:UDT_PageInfoData></oChangedPagesList>");

            Assert.True(status == 200, body);
            Assert.Contains("UpdatePageInfoResult>true<", body);
            Assert.Contains("USP_MenuSetUpPageInfo @UDT_PageInfoData=[TVP", _b.SqlOutput);
            // The table's values appear in member order: name, old and new caption, old and new
            // order, id.
            Assert.Contains("Blotter, Deals, Trades, 3, 5, 41", _b.SqlOutput);
        }

        // An empty list changes nothing and answers true without SQL.
        [Fact]
        public void Updates_OfAnEmptyListAnswerTrueWithoutSql()
        {
            // Both lists are sent as empty elements.
            var (_, headers) = Call("UpdateMenuHeaders", "<oChangedHeadersList/>");
            var (_, pages) = Call("UpdatePageInfo", "<oChangedPagesList/>");

            Assert.Contains("UpdateMenuHeadersResult>true<", headers);
            Assert.Contains("UpdatePageInfoResult>true<", pages);
            // Neither the table name nor the procedure name appearing means no statement was sent
            // for either update.
            Assert.DoesNotContain("Registeration", _b.SqlOutput);
            Assert.DoesNotContain("USP_MenuSetUpPageInfo", _b.SqlOutput);
        }
    }
}
