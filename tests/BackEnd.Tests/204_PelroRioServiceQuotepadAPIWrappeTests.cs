/*
 * Tests the three quotepad save operations, each of which takes a JSON reply sent as an escaped
 * responseJSON SOAP element and writes it to application tables. DocGen and Max build the JSON
 * content arrays, and Rules lists the UnderlyingRulesNew columns with one tenor column per month
 * count. Each test seeds the look-up rows the save reads (common data, client setup, templates,
 * assets, note masters), then checks the status, the boolean result and the logged SQL. The SQL
 * checks cover table-valued parameter rows and how many times a procedure ran.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>204_PelroRioServiceQuotepadAPIWrappe: the quotepad API replies saved to app tables (QTPD_Clients_DocGen,
    /// QTPD_Max_Size, QtpdCptySaving), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class QuotepadAPIWrapperTests
    {
        private const string Part = "204_PelroRioServiceQuotepadAPIWrappe";
        private readonly BackEndFixture _b;

        public QuotepadAPIWrapperTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string service, string operation, string json)
        {
            // SecurityElement.Escape turns the JSON's quotes, ampersands and angle brackets into
            // XML entities, so the JSON arrives as plain text inside responseJSON; the contract
            // name is "I" plus the service.
            var (status, body) = _b.Soap(_b.Address(Part, service), "I" + service, operation, "<responseJSON>" + System.Security.SecurityElement.Escape(json) + "</responseJSON>");
            return ((int)status, body);
        }

        /// <summary>
        /// Each row string is ALIAS|CCY|FIELD|VALUE; for example "ACME|USD|Limit|100" becomes
        /// {"ALIAS":"ACME","CCY":"USD","FIELD":"Limit","VALUE":"100"}. Values are not escaped, so
        /// they must hold no quotes or pipes.
        /// </summary>
        private static string DocGen(params string[] rows)
        {
            return "{\"content\":[" + string.Join(",", System.Array.ConvertAll(rows, r =>
            {
                string[] f = r.Split('|');
                return "{\"ALIAS\":\"" + f[0] + "\",\"CCY\":\"" + f[1] + "\",\"FIELD\":\"" + f[2] + "\",\"VALUE\":\"" + f[3] + "\"}";
            })) + "]}";
        }

        [Fact]
        public void SaveClientsDocGeneration_SavesARowForEachNoteMasterAndCurrencyOfAnAlias()
        {
            // Only the SOLAR_BasketArray rows map a field (Limit, Rate) to a column; the OTHER row
            // has a different data type.
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "SOLAR_BasketArray,B,Limit", "SOLAR_BasketArray,C,Rate", "OTHER,D,Limit");
            _b.Rows("ClientSetup", "ALIAS,Note_Master_Id:int,Sr_No:int", "ACME,61,3");

            // The two ACME USD records merge into one row, 100 and 1.5, while ACME EUR gets only
            // Limit 80 and a NULL Rate. The distinct aliases ACME and ZED are bound as alias0 and
            // alias1.
            var (status, body) = Call("QTPD_Clients_DocGen", "SaveClientsDocGeneration",
                DocGen("ACME|USD|Limit|100", "ACME|USD|Rate|1.5", "ACME|EUR|Limit|80", "ZED|USD|Limit|5"));

            Assert.True(status == 200, body);
            Assert.Contains("SaveClientsDocGenerationResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@alias0=ACME @alias1=ZED @templateCode=ClientSetup", sql);
            Assert.Contains("DORNETEC_SaveCounterpartyBasketArrayData @udt_DORNETEC_ClientsDocGenData=[TVP: (61, 3, USD, 100, 1.5, NULL,", sql);
            Assert.Contains("; (61, 3, EUR, 80, NULL,", sql);
        }

        [Fact]
        public void SaveClientsDocGeneration_AFieldWithoutAColumnFaultsWithNothingSaved()
        {
            // Spread has no SOLAR_BasketArray mapping, so the call must fail with status 500
            // before the save procedure runs.
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "SOLAR_BasketArray,B,Limit");
            _b.Rows("ClientSetup", "ALIAS,Note_Master_Id:int,Sr_No:int", "ACME,61,3");

            var (status, body) = Call("QTPD_Clients_DocGen", "SaveClientsDocGeneration", DocGen("ACME|USD|Limit|100", "ACME|EUR|Spread|2"));

            Assert.Equal(500, status);
            Assert.DoesNotContain("DORNETEC_SaveCounterpartyBasketArrayData", _b.SqlOutput);
        }
        /// <summary>
        /// The tenor columns are listed in string order (0M, 12M, 18M and so on, with 6M after
        /// 60M), and the seeded rows below fill them in that order.
        /// </summary>
        private const string Rules = "Sr_No:int,MurexCode,Tenor_0M:decimal,Tenor_12M:decimal,Tenor_18M:decimal,Tenor_24M:decimal,Tenor_36M:decimal,Tenor_48M:decimal,Tenor_60M:decimal,Tenor_6M:decimal,Tenor_72M:decimal,Tenor_84M:decimal,Tenor_96M:decimal";

        // SX5E's 1000.00 is the 1000 stored: unchanged; SPX's changed: updated on its note master; HSI's new: inserted; NKY is no asset.
        // 254's saves give no note master here (a note master takes the whole UCP set-up), so the answer is false.
        [Fact]
        public void SaveUCPForQTPDMaxSize_InsertsNewUnderlyingsAndUpdatesChangedOnesOnTheirNoteMaster()
        {
            _b.Rows("Template_Master", "Template_Id:int,Template_Code", "41,UnderlyingRulesNew");
            _b.Rows("AssetDef", "MurexCode,Variation:int", "SX5E,0", "SPX,0", "HSI,0");
            // Under this column order the value 1000 lands in Tenor_12M, so SX5E's 12M stores 1000
            // and SPX's 12M stores 500.
            _b.Rows("UnderlyingRulesNew", Rules, "3,SX5E,0,1000,0,0,0,0,0,0,0,0,0", "4,SPX,0,500,0,0,0,0,0,0,0,0,0");
            // Note master 77 uses template 41 with Template_Sr_No 4, which is SPX's Sr_No, so only
            // SPX's update is tied to it.
            _b.Rows("Note_Master", "Template_ID:int,Template_Sr_No:int,Note_Master_Id:int,Hedging_Type", "41,4,77,Product");

            var (status, body) = Call("QTPD_Max_Size", "SaveUCPForQTPDMaxSize", "{\"content\":[" + Max("SX5E", "12M", "1000.00") + "," + Max("SPX", "12M", "700") + ","
                + Max("HSI", "6M", "300") + "," + Max("NKY", "6M", "9") + "]}");

            Assert.True(status == 200, body);
            Assert.Contains("SaveUCPForQTPDMaxSizeResult>false<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@underlyings=SX5E,SPX,HSI,NKY", sql);
            Assert.Contains("Template_Sr_No IN (@srNo0) @srNo0=4 @templateID=41", sql);
            Assert.Contains("NM.Note_Master_Id =77", sql);
            // Exactly two upload calls: one updates SPX from 500 to 700 and one inserts HSI; SX5E
            // is unchanged and NKY has no AssetDef row.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(sql, "UCP_InsertEQCUploadData").Count);
        }

        [Fact]
        public void SaveUCPForQTPDMaxSize_AnUnknownTemplateIsFalseBeforeAnyRead()
        {
            // No Template_Master row is seeded, so the template look-up finds nothing and the save
            // stops before AssetDef is read.
            var (status, body) = Call("QTPD_Max_Size", "SaveUCPForQTPDMaxSize", "{\"content\":[" + Max("SPX", "12M", "700") + "]}");

            Assert.True(status == 200, body);
            Assert.Contains("SaveUCPForQTPDMaxSizeResult>false<", body);
            Assert.DoesNotContain("AssetDef", _b.SqlOutput);
        }

        /// <summary>
        /// This builds one content item; the notional is sent as a JSON string, so "1000.00" must
        /// compare equal to the stored 1000.
        /// </summary>
        private static string Max(string underlying, string tenor, string notional)
        {
            return "{\"underlying\":\"" + underlying + "\",\"tenor\":\"" + tenor + "\",\"max_notional\":\"" + notional + "\"}";
        }

        // ACME's note master is updated (its static data read), ZED is inserted; a record that 254 does not save is only logged.
        [Fact]
        public void SaveUCPForCpty_UpdatesAnAliasOnItsNoteMasterAndInsertsTheOthers()
        {
            // Only ACME has a note master (61), so ZED takes the insert path.
            _b.Rows("Note_Master", "Note_Master_Id:int,ALIAS,Hedging_Type", "61,ACME,Product");

            var (status, body) = Call("QtpdCptySaving", "SaveUCPForCpty", "{\"content\":[{\"Alias\":\"ACME\",\"Name\":\"Acme Ltd\"},{\"Alias\":\"ZED\",\"Name\":\"Zed\"}]}");

            Assert.True(status == 200, body);
            Assert.Contains("SaveUCPForCptyResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AppT.ALIAS = @alias @alias=ACME", sql);
            Assert.Contains("AppT.ALIAS = @alias @alias=ZED", sql);
            // Note master 61 is read once, for ACME only, while the ClientSetup template is looked
            // up once for each of the two aliases.
            Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(sql, "NM.Note_Master_Id =61").Count);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(sql, "template_code='ClientSetup'").Count);
        }
    }
}
