/*
 * Exercises the per-day trading limit SOAP service: the limits grid for today or a given trade
 * date, inserting and updating a limit, the provider and entity lists, and the trigger-alert
 * check. One shared limit payload shows the difference between insert and update. Insert trims its
 * values and turns the provider code into a provider id, failing when none matches. Update sends
 * the payload's values unchanged. Send exposes the status for fault cases, and Call requires a
 * 200.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>188_PelroRioServicesPerDayTrading: the per-day trading limit service (PerDayTrading, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PerDayTradingTests
    {
        /// <summary>
        /// The entity and product are padded with spaces, and PP_ID holds a provider code rather
        /// than a number. The insert and update tests rely on both facts.
        /// </summary>
        private const string Limit = "<objPerDayTradingTypeDef xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.PerDayTrading.DataContract\">"
            + "<a:EntityID> E1 </a:EntityID><a:MaxOrderLimit>1500000</a:MaxOrderLimit><a:PP_ID>HSBC</a:PP_ID><a:Product> ELN </a:Product>"
            + "<a:TriggerAlert>80</a:TriggerAlert><a:TriggerValue>1200000</a:TriggerValue></objPerDayTradingTypeDef>";
        private readonly BackEndFixture _b;

        public PerDayTradingTests(BackEndFixture b)
        {
            _b = b;
        }

        private (HttpStatusCode Status, string Body) Send(string operation, string body)
        {
            return _b.Soap(_b.Address("188_PelroRioServicesPerDayTrading", "PerDayTrading"), "IPerDayTrading", operation, body);
        }

        private string Call(string operation, string body = "")
        {
            var (status, answer) = Send(operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void GetFill_DataGrid_MapsTheEntitysLimitsWithTodaysTotal()
        {
            // ID and the two amount columns carry type suffixes, so they come back as numbers,
            // such as the day's total of 250000.
            _b.Rows("IssuerProductTradingLimit", "ID:int,PP_Code,Product,MaxOrderLimit:decimal,CurrentOrderTotal:decimal,CreateBy", "7,HSBC,ELN,1500000,250000,ops");

            string body = Call("GetFill_DataGrid", "<EntityID>E1</EntityID><strIssuerbuyerEntity></strIssuerbuyerEntity><strAppUser>ops</strAppUser>");

            Assert.Contains("ID>7<", body);
            Assert.Contains("CurrentOrderTotal>250000<", body);
            string sql = _b.SqlOutput;
            // With no trade date, the day being totalled is today, converted with date style 104.
            Assert.Contains("Convert(DATE, getdate(), 104)", sql);
            Assert.Contains("@EntityID=E1", sql);
        }

        [Fact]
        public void GetFill_DataGrid_withTradeDate_TotalsTheGivenDay_ElseToday()
        {
            _b.Rows("IssuerProductTradingLimit", "ID:int,PP_Code,Product", "7,HSBC,ELN");

            Assert.Contains("PP_Code>HSBC<", Call("GetFill_DataGrid_withTradeDate", "<EntityID>E1</EntityID><strIssuerbuyerEntity/><strAppUser>ops</strAppUser><TradeDate>14.12.2026</TradeDate>"));
            // A given trade date is bound as a parameter in day.month.year form and converted with
            // the same style 104.
            Assert.Contains("Convert(DATE, @TradeDate, 104)", _b.SqlOutput);
            Assert.Contains("@TradeDate=14.12.2026", _b.SqlOutput);

            // After the seeded rows are cleared, the same operation is called without a TradeDate
            // element and must fall back to getdate().
            _b.ClearRows();
            Call("GetFill_DataGrid_withTradeDate", "<EntityID>E1</EntityID><strIssuerbuyerEntity/><strAppUser>ops</strAppUser>");
            Assert.Contains("Convert(DATE, getdate(), 104)", _b.SqlOutput);
        }

        [Fact]
        public void Insert_PerDayTrading_InsertsTheLimitForTheProvidersId()
        {
            // Two providers are seeded. The limit's provider code matches only the second row, so
            // the insert must use its id 4, not 3.
            _b.Rows("Price_provider", "PP_ID:int,PP_CODE", "3,CITI", "4,HSBC");

            Assert.Contains(">true<", Call("Insert_PerDayTrading", Limit + "<StrAppUser>ops</StrAppUser>"));
            // The padded " E1 " and " ELN " arrive trimmed, and the provider is passed by id.
            Assert.Contains("usp_Insert_DayPerTrading @PP_ID=4 @product=ELN @entityId=E1 @createdBy=ops @maxOrderLimit=1500000 @triggerAlert=80 @triggerValue=1200000", _b.SqlOutput);
        }

        [Fact]
        public void Insert_PerDayTrading_ALimitThatStands_IsNotInsertedAgain()
        {
            _b.Rows("Price_provider", "PP_ID:int,PP_CODE", "4,HSBC");
            // An existing limit for the same entity, provider id 4 and product makes the insert
            // answer false without calling the insert procedure.
            _b.Rows("IssuerProductTradingLimit", "ID:int,EntityId,PP_ID,Product", "7,E1,4,ELN");

            Assert.Contains(">false<", Call("Insert_PerDayTrading", Limit + "<StrAppUser>ops</StrAppUser>"));
            Assert.DoesNotContain("usp_Insert_DayPerTrading", _b.SqlOutput);
        }

        [Fact]
        public void Insert_PerDayTrading_AnUnknownProvider_Faults()
        {
            // This test seeds no provider row, so the code cannot be resolved to an id. A 500 is
            // expected and the insert procedure must not run.
            var (status, body) = Send("Insert_PerDayTrading", Limit + "<StrAppUser>ops</StrAppUser>");

            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.DoesNotContain("usp_Insert_DayPerTrading", _b.SqlOutput);
        }

        [Fact]
        public void Update_PerDayTrading_SendsTheLimitAsGiven()
        {
            Assert.Contains(">true<", Call("Update_PerDayTrading", Limit + "<I_StrAppUser>ops</I_StrAppUser>"));
            // Unlike insert, update keeps the padding ("@product= ELN ", "@EntityID= E1 ") and
            // sends the provider code itself as @pp_id.
            Assert.Contains("Update_perdaytrading @maxOrderLimit=1500000 @triggerAlert=80 @triggerValue=1200000 @updatedBy=ops @product= ELN  @pp_id=HSBC @EntityID= E1 ", _b.SqlOutput);
        }

        [Fact]
        public void GetCounterparty_ListsTheWillingProviders()
        {
            _b.Rows("Two_Way_Map", "Price_Provider", "HSBC");

            Assert.Contains("Price_Provider>HSBC<", Call("GetCounterparty"));
            // Only providers willing on both the issuer and the buyer side are listed.
            Assert.Contains("Issuer_Willing_YN = 'YES' and Buyer_Willing_YN = 'YES'", _b.SqlOutput);
        }

        [Fact]
        public void Get_LoginEntity_ListsTheLoginsEntities()
        {
            _b.Rows("VW_Entity_Mapped_To_Login", "entity_name,entity_id,Member_Id", "Bank A,E1,ops", "Bank B,E2,other");

            // Of the two seeded entities, only the one mapped to member "ops" may appear. The SQL
            // is also expected to exclude one entity by name.
            string body = Call("Get_LoginEntity", "<LoginId>ops</LoginId><LoginName>Ops</LoginName>");

            Assert.Contains("entity_id>E1<", body);
            Assert.DoesNotContain("E2", body);
            Assert.Contains("entity_name<>'Hong Kong Retail'", _b.SqlOutput);
        }

        [Fact]
        public void PerDayTrading_TriggerLimit_IsTheProceduresFlag()
        {
            // A bit value of 1 in the procedure's result row is answered as true.
            _b.Rows("Check_PerDayTrading_TriggerLimit", "TriggerFlag:bit", "1");

            Assert.Contains(">true<", Call("PerDayTrading_TriggerLimit", "<strProduct>ELN</strProduct><strPP_CODE>HSBC</strPP_CODE><strEntity_ID>E1</strEntity_ID><strOrderQty>500000</strOrderQty><strCcy>USD</strCcy>"));
            Assert.Contains("Check_PerDayTrading_TriggerLimit @PRODUCT1=ELN @PP_CODE=HSBC @ENTITY_ID=E1 @OrderQty=500000 @Ccy=USD", _b.SqlOutput);
        }

        [Fact]
        public void PerDayTrading_TriggerLimit_withTradeDate_NoFlagMeansNoAlert()
        {
            // No row is seeded under this procedure's name, and the answer must then be false. The
            // trade date is passed through as its own parameter.
            string body = Call("PerDayTrading_TriggerLimit_withTradeDate", "<strProduct>ELN</strProduct><strPP_CODE>HSBC</strPP_CODE><strEntity_ID>E1</strEntity_ID><strOrderQty>500000</strOrderQty><strCcy>USD</strCcy><tradedate>14.12.2026</tradedate>");

            Assert.Contains(">false<", body);
            Assert.Contains("Check_PerDayTrading_TriggerLimit_withTradeDate @PRODUCT1=ELN @PP_CODE=HSBC @ENTITY_ID=E1 @OrderQty=500000 @Ccy=USD @TradeDate=14.12.2026", _b.SqlOutput);
        }
    }
}
