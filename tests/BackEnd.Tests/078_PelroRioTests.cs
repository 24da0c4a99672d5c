/*
 * Runs the DCI REST API end to end against DcdWebServices, a local SOAP listener that answers each
 * web service operation as a test sets it. Each test calls Answer for the operations a route will
 * use, then posts a JSON request built by Request through Call. It then checks the JSON Body and
 * Trailer, and uses Sent and Value to check the fields the API forwarded. The listener is one
 * static instance shared by every test in the class. The constructor clears it and sets the entity
 * master, product master and header validator answers again, so answers and recorded requests
 * never carry over from one test to the next. A Trailer ResponseCode of S000 marks success
 * throughout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 078_PelroRio: the DCI API (FinIQDCIApiServices, REST), as the host hosts it. Its jobs call the DCD web services
    /// (ASMX), which are not in the code: DcdWebServices stands in for them on 127.0.0.1:18078 (the tests' App.config
    /// points WebServicePath and the proxies' settings there), answering each operation as the test sets it.
    /// </summary>
    [Collection("BackEnd")]
    public class DciApiServicesTests
    {
        /// <summary>
        /// Shared fixture that hosts the services, gives their addresses and posts the JSON.
        /// </summary>
        private readonly BackEndFixture _b;
        /// <summary>
        /// Static, so a single listener on port 18078 serves every test instance for the whole
        /// process; the static constructor below points the proxies at the same port.
        /// </summary>
        private static readonly DcdWebServices Dcd = new DcdWebServices("http://127.0.0.1:18078/");

        static DciApiServicesTests()
        {
            // The proxies of the masters and of the validator take their addresses from their client settings, which Mono
            // reads from the entry program's configuration; the test runner's domain has none, so they are set here.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(PelroRio.Services.DCIAPI.FinIQDCIApiServices).Assembly
                .GetType("PelroRio.Services.DCI.Properties.Settings").GetProperty("Default").GetValue(null);
            // The keys are the settings' property names; setting them through the indexer changes
            // Default in place, so proxies created later in this process use these addresses.
            settings["PelroRio_Services_DCI_WR_DCDCALC_APIFunction"] = "http://127.0.0.1:18078/APIFunction/APIFunction.asmx";
            settings["PelroRio_Services_DCI_WR_VALIDATOR_PelroRio_Validator"] = "http://127.0.0.1:18078/APIFunction/Validator/PelroRio_Validator.asmx";
        }

        public DciApiServicesTests(BackEndFixture b)
        {
            _b = b;
            // Clear drops every answer and every recorded request, so Sent in a test only sees
            // that test's calls, and the answers below must be set again each time.
            Dcd.Clear();
            // The entity and product masters (read once a process) and the request header's validator.
            Dcd.Answer("DB_Get_Entity_DetailsWrapper", "Db_Successful", ("dtEntity", DcdWebServices.Table("Entity_ID,Entity_Code,Entity_Name", "5,BANK1,Bank One")));
            // BANK1 resolves to entity 5 and DCI to product 7; tests check these IDs in forwarded
            // requests (EntityID, ProductID), and any other code in a header is unknown.
            Dcd.Answer("Get_ProductType_Wrapper", "Db_Successful", ("dtProductType", DcdWebServices.Table("Product_ID,Product_Code,Product_Name", "7,DCI,Dual Currency")));
            // A result of true with empty ErrorCode and ErrorMsg lets every header pass; a test
            // that wants a refusal replaces this answer.
            Dcd.Answer("IsValidRequestHeader", "true", ("ErrorCode", ""), ("ErrorMsg", ""));
        }

        /// <summary>
        /// HTTP 200 is required even for business failures, because the API reports those in
        /// Trailer (ResponseStatus, ResponseCode, FailedReason), not in the status code.
        /// </summary>
        private JObject Call(string route, string json)
        {
            var (status, body) = _b.PostJson(_b.Address("078_PelroRio", "FinIQDCIApiServices") + "/" + route, json);
            Assert.True(200 == (int)status, body);
            return JObject.Parse(body);
        }

        /// <summary>
        /// body is spliced in after the Header object, so it must be empty or start with a comma;
        /// for example Request(",\"CustomerID\":77") gives {"Header":{...},"CustomerID":77}.
        /// </summary>
        private static string Request(string body = "", string entity = "BANK1", string product = "DCI")
        {
            return "{\"Header\":{\"EntityCode\":\"" + entity + "\",\"ProductCode\":\"" + product + "\",\"LoginID\":\"u1\",\"RequestID\":\"R9\"}" + body + "}";
        }

        [Fact]
        public void GetTenorList_MapsTheRowsByPositionForTheResolvedEntity()
        {
            // Column names differ from the response's Tenor_Code and Tenor_Days; the test name
            // says rows are mapped by position, and the checks below find 1M in the second row's
            // first column and 7 in the first row's third.
            Dcd.Answer("PELRORIO_WEBMTD_GetTenorListByProductCode", "Db_Successful", ("dtTenor", DcdWebServices.Table("Code,Name,Days", "1W,One week,7", "1M,One month,30")));

            JObject r = Call("GetTenorList", Request());

            Assert.Equal("1M", (string)r["Body"][1]["Tenor_Code"]);
            Assert.Equal("7", (string)r["Body"][0]["Tenor_Days"]);
            // Count equals the number of rows answered, here 2.
            Assert.Equal(2, (int)r["Trailer"]["Count"]);
            Assert.Equal("S000", (string)r["Trailer"]["ResponseCode"]);
            XElement sent = Dcd.Sent("PELRORIO_WEBMTD_GetTenorListByProductCode");
            // EntityID is the resolved ID 5 from the entity master, not the header's BANK1.
            Assert.Equal("5", DcdWebServices.Value(sent, "EntityID"));
            Assert.Equal("DCI", DcdWebServices.Value(sent, "ProductCode"));
        }

        [Fact]
        public void Header_AnUnknownEntityOrProductOrARefusedHeaderAnswersItsFailureWithoutTheCall()
        {
            // NONE is not in the entity master and FXO not in the product master; these give codes
            // 201 and 202.
            JObject entity = Call("GetTenorList", Request(entity: "NONE"));
            JObject product = Call("GetTenorList", Request(product: "FXO"));
            // Only the third call meets the refusing validator; its ErrorCode and ErrorMsg become
            // the Trailer's ResponseCode and FailedReason.
            Dcd.Answer("IsValidRequestHeader", "false", ("ErrorCode", "V12"), ("ErrorMsg", "Login not allowed"));
            JObject refused = Call("GetTenorList", Request());

            Assert.Equal("201", (string)entity["Trailer"]["ResponseCode"]);
            Assert.Equal("202", (string)product["Trailer"]["ResponseCode"]);
            Assert.Equal("V12", (string)refused["Trailer"]["ResponseCode"]);
            Assert.Equal("Login not allowed", (string)refused["Trailer"]["FailedReason"]);
            Assert.False((bool)refused["Trailer"]["ResponseStatus"]);
            // The validator receives the product's ID 7, looked up from DCI, not the code itself.
            Assert.Equal("7", DcdWebServices.Value(Dcd.Sent("IsValidRequestHeader"), "ProductID"));
            // Null because no request for the tenor operation arrived during this test, so none of
            // the three failures reached it.
            Assert.Null(Dcd.Sent("PELRORIO_WEBMTD_GetTenorListByProductCode"));
        }

        [Fact]
        public void GetTenorList_NoDataIsASuccessWithoutRowsAndAFailedCallATechnicalError()
        {
            // Db_No_Data with a table of one column and no rows is answered as a success with
            // Count 0 and the reason No data found.
            Dcd.Answer("PELRORIO_WEBMTD_GetTenorListByProductCode", "Db_No_Data", ("dtTenor", DcdWebServices.Table("Code")));
            JObject none = Call("GetTenorList", Request());
            // After Clear the tenor operation has no answer, so the listener replies with a SOAP
            // fault (HTTP 500); the entity and header answers are set again so the call gets that
            // far.
            Dcd.Clear();
            Dcd.Answer("DB_Get_Entity_DetailsWrapper", "Db_Successful", ("dtEntity", DcdWebServices.Table("Entity_ID,Entity_Code,Entity_Name", "5,BANK1,Bank One")));
            Dcd.Answer("IsValidRequestHeader", "true", ("ErrorCode", ""), ("ErrorMsg", ""));
            JObject failed = Call("GetTenorList", Request());

            Assert.True((bool)none["Trailer"]["ResponseStatus"]);
            Assert.Equal("No data found", (string)none["Trailer"]["FailedReason"]);
            Assert.Equal(0, (int)none["Trailer"]["Count"]);
            Assert.Equal("E000", (string)failed["Trailer"]["ResponseCode"]);
            // The technical error's reason ends with the header's RequestID, R9 here.
            Assert.EndsWith("(Request ID R9)", (string)failed["Trailer"]["FailedReason"]);
        }

        /// <summary>
        /// Body for the trade lists; the leading comma lets Request append it after the header.
        /// </summary>
        private const string Trades = ",\"Body\":{\"DealType\":\"ALL\",\"DeletedDealFilter\":\"N\",\"MaturedDealFilter\":\"N\",\"FromDate\":\"01-Mar-2026\",\"ToDate\":\"31-Mar-2026\",\"BusinessDate\":\"05-Mar-2026\",\"CustomerGroup\":\"G1\"}";

        /// <summary>
        /// The ten trade lists (GetTradesByTradeDate, ...ActionDate, ...ExpiryDate, ...MaturityDate, ...StartDate and their
        /// GetGroupBasedTradesBy* routes) send the request to DB_Get_RMLog_Data_For_API with their date filter and group
        /// flag, and answer its rows.
        /// </summary>
        [Fact]
        public void GetTradesByDate_EachRouteSendsItsDateFilterAndGroupFlagAndAnswersTheTrades()
        {
            string columns = "OptionID,OptionDate,DepositCurrency,AlternateCurrency,OptionNotional,OptionSpotRate,OptionStrikeRate,OptionValueDate,OptionMaturity,MaturityDays,DealerName,BookName,MktPremium,MktYield,MMSpread,TotalPremium,AnnualPremium,RoundingFactor,TotalYield,OptionEnhancedYield,OptionUpperBarrier,OptionLowerBarrier,OptionActivationFlag,OptionFixingDate,InterestAtMat,Profit_Centre,Repayment1,Repayment2,goodOrderStrikeRate,goodOrderSpotRate,OptionType,Deal_Type,CustomerName,Product_Type,DRM_BookName,Local_Equivalent_Deposit_Amount,InterestAmountBeforeTax,TaxAmount,Actual_RM_Margin_Pct,DC_Actual_RM_Margin_Amt,BC_Actual_RM_Margin_Amt";
            // The row holds exactly one value per column: D1, x and USD, then 38 more x's, 41 in
            // all for the 41 columns, since Table splits each row on commas.
            Dcd.Answer("DB_Get_RMLog_Data_For_API", "Db_Successful", ("dtLog", DcdWebServices.Table(columns, "D1,x,USD" + string.Concat(Enumerable.Repeat(",x", 38)))));
            // Each route suffix is paired with the I_Date_Filter text it must send.
            var routes = new[] { ("TradeDate", "TRX. DATE"), ("ActionDate", "ACTION DATE"), ("ExpiryDate", "FIXING DATE"), ("MaturityDate", "MATURITY DATE"), ("StartDate", "VALUE DATE") };

            foreach (var (route, filter) in routes)
            {
                foreach (string group in new[] { "NO", "YES" })
                {
                    // YES picks the GetGroupBasedTradesBy route and NO the plain GetTradesBy
                    // route; the group flag sent must match.
                    JObject r = Call(group == "YES" ? "GetGroupBasedTradesBy" + route : "GetTradesBy" + route, Request(Trades));
                    // Sent gives the most recent request for the operation, so each pass checks
                    // the call it has just made.
                    XElement sent = Dcd.Sent("DB_Get_RMLog_Data_For_API");
                    Assert.Equal(filter, DcdWebServices.Value(sent, "I_Date_Filter"));
                    Assert.Equal(group, DcdWebServices.Value(sent, "strEnableGroupBasedMapping"));
                    Assert.Equal("USD", (string)r["Body"][0]["DepositCurrency"]);
                }
            }
            // After the loop this is GetGroupBasedTradesByStartDate's request; PageMode, the dates
            // and the customer group come from the header and the Trades body.
            XElement last = Dcd.Sent("DB_Get_RMLog_Data_For_API");
            Assert.Equal("LRC", DcdWebServices.Value(last, "PageMode"));
            Assert.Equal("01-Mar-2026", DcdWebServices.Value(last, "strFromDate"));
            Assert.Equal("G1", DcdWebServices.Value(last, "strCustomerGrp"));
            Assert.Equal("BANK1", DcdWebServices.Value(last, "strEntityName"));
        }

        [Fact]
        public void GetTradesByDate_AnUnsuccessfulReadIsAnError()
        {
            // An unsuccessful result with no rows fails with the reason Unsuccessful.
            Dcd.Answer("DB_Get_RMLog_Data_For_API", "DB_Unsuccessful", ("dtLog", DcdWebServices.Table("OptionID")));

            JObject r = Call("GetTradesByTradeDate", Request(Trades));

            Assert.False((bool)r["Trailer"]["ResponseStatus"]);
            Assert.Equal("Unsuccessful", (string)r["Trailer"]["FailedReason"]);
        }

        [Fact]
        public void GetBarriersTypes_AnswersTheEntitysTypesOrElseTheBuiltInListOfTheSide()
        {
            Dcd.Answer("Get_Exotic_Types", "Db_Successful", ("dtExoticTypes", DcdWebServices.Table("DisplayName,OptionTypeCode", "KI CALL,DAIC")));
            // CPFlag is forwarded as given.
            JObject found = Call("GetBarriersTypes", Request(",\"CPFlag\":\"CALL\""));
            Assert.Equal("CALL", DcdWebServices.Value(Dcd.Sent("Get_Exotic_Types"), "CPFlag"));
            Dcd.Answer("Get_Exotic_Types", "Db_No_Data", ("dtExoticTypes", DcdWebServices.Table("DisplayName")));
            // With no entity types, the lowercase put still selects the built-in put list.
            JObject builtIn = Call("GetBarriersTypes", Request(",\"CPFlag\":\"put\""));

            Assert.Equal(1, (int)found["Trailer"]["Count"]);
            // The built-in put list has 8 entries, from UAIP at index 0 to RKIKO PUT at index 7.
            Assert.Equal(8, (int)builtIn["Trailer"]["Count"]);
            Assert.Equal("UAIP", (string)builtIn["Body"][0]["OptionTypeCode"]);
            Assert.Equal("RKIKO PUT", (string)builtIn["Body"][7]["DisplayName"]);
        }

        [Fact]
        public void GetQuoteValidityTime_AnswersThePeriodOrTheErrorOfAnUnsuccessfulCall()
        {
            Dcd.Answer("GetQuoteValidityPeriodDCD_Wrapper", "Db_Successful", ("ValidityPeriod", "45"), ("ret_msg", "ok"), ("ErrorCode", ""), ("ErrorReason", ""));
            JObject valid = Call("GetQuoteValidityTime", Request(",\"Body\":{\"DepoCcy\":\"USD\",\"AltCcy\":\"SGD\",\"Notional\":\"100000\",\"Tenor\":\"1M\"}"));
            // On an unsuccessful result, ErrorCode and ErrorReason become ResponseCode and
            // FailedReason, and ret_msg is still answered in Body as Return_Message.
            Dcd.Answer("GetQuoteValidityPeriodDCD_Wrapper", "DB_Unsuccessful", ("ValidityPeriod", "0"), ("ret_msg", "closed"), ("ErrorCode", "Q7"), ("ErrorReason", "Market closed"));
            JObject closed = Call("GetQuoteValidityTime", Request(",\"Body\":{}"));

            // The validity period is answered as a number (45), not as the string the call
            // returned.
            Assert.Equal(45.0, (double)valid["Body"]["ValidityPeriod"]);
            Assert.Equal("S000", (string)valid["Trailer"]["ResponseCode"]);
            Assert.Equal("Q7", (string)closed["Trailer"]["ResponseCode"]);
            Assert.Equal("Market closed", (string)closed["Trailer"]["FailedReason"]);
            Assert.Equal("closed", (string)closed["Body"]["Return_Message"]);
        }

        [Fact]
        public void StatusUSDCADHandling_TrueIsASuccessAndFalseAnErrorWithTheMessage()
        {
            // True and FALSE differ in case; the check is on the meaning, and ShowError only
            // surfaces as FailedReason when the answer is false.
            Dcd.Answer("USDCADHandlingStatus", "Db_Successful", ("ShowError", ""), ("USDCADHandling", "True"));
            JObject on = Call("StatusUSDCADHandling", Request(",\"DepoCurrency\":\"USD\",\"AlterCurrency\":\"CAD\",\"ParentCurrencyPair\":\"USDCAD\""));
            Dcd.Answer("USDCADHandlingStatus", "Db_Successful", ("ShowError", "Pair not set up"), ("USDCADHandling", "FALSE"));
            JObject off = Call("StatusUSDCADHandling", Request(",\"DepoCurrency\":\"USD\",\"AlterCurrency\":\"CAD\",\"ParentCurrencyPair\":\"USDCAD\""));

            Assert.True((bool)on["Trailer"]["ResponseStatus"]);
            // ParentCurrencyPair is forwarded under the name ParentCcy.
            Assert.Equal("USDCAD", DcdWebServices.Value(Dcd.Sent("USDCADHandlingStatus"), "ParentCcy"));
            Assert.False((bool)off["Trailer"]["ResponseStatus"]);
            Assert.Equal("Pair not set up", (string)off["Trailer"]["FailedReason"]);
        }

        /// <summary>
        /// Look-ups that hand the header to one web service call and answer its rows: GetEntityList (RM_Log), GetRatesetList,
        /// GetProductType, OptionCutDetails, LRCRMDetails, NLRCRMDetails, DealingRM, DefaultBookAndRMByCustomerID, GetBookDetails,
        /// DealingRMDetails, CustomerProductSubscription, GetDepositCurrencyList, GetTradablePair.
        /// </summary>
        [Fact]
        public void LookUps_AnswerTheRowsOfTheirCall()
        {
            // These answers use the column names the API maps from, such as Rel_Manager_Name,
            // which becomes DealerName in the response.
            Dcd.Answer("DB_Get_Entity_Details", "Db_Successful", ("dtEntity", DcdWebServices.Table("ENTITY_ID,ENTITY_NAME", "5,Bank One")));
            Dcd.Answer("GetRatesetDetails", "Db_Successful", ("dtRateset", DcdWebServices.Table("RATESET_NAME", "LDN")));
            Dcd.Answer("PELRORIO_WEBMTD_GetOptionCut", "Db_Successful", ("dtOptionCut", DcdWebServices.Table("Option_Cut", "TOK 15:00")));
            Dcd.Answer("PELRORIO_WEBMTD_Fill_LRC_Base_Main_RM", "Db_Successful", ("dtRM", DcdWebServices.Table("DealerId,Rel_Manager_Name", "3,Ann")));
            // Staff Id here and Staff ID below, for the two RM detail operations, both come back
            // as StaffID.
            Dcd.Answer("PELRORIO_WEBMTD_Get_NLRC_RMDetails", "Db_Successful", ("dtRM", DcdWebServices.Table("ID,Name,Phone No,Book,Staff Id", "4,Bo,555,B1,S4")));
            Dcd.Answer("PELRORIO_WEBMTD_GetDealingRM", "Db_Successful", ("dtRM", DcdWebServices.Table("DealerID,DealerName", "6,Cy")));
            Dcd.Answer("PELRORIO_WEBMTD_GetDefault_Book_and_RM", "Db_Successful", ("dtBookRM", DcdWebServices.Table("DealerID,DealerName,BookName,BookId", "6,Cy,B2,12")));

            Assert.Equal("Bank One", (string)Call("GetEntityList", Request())["Body"][0]["ENTITY_NAME"]);
            Assert.Equal("LDN", (string)Call("GetRatesetList", Request())["Body"][0]["RATESET_NAME"]);
            // GetProductType answers from the product master set in the constructor, so no answer
            // is set for it here.
            Assert.Equal("Dual Currency", (string)Call("GetProductType", Request())["Body"][0]["Product_Name"]);
            Assert.Equal("TOK 15:00", (string)Call("OptionCutDetails", Request())["Body"][0]["Option_Cut"]);
            // CFG_EnableMultiEntity is forwarded as EnableMultiEntity.
            Assert.Equal("Ann", (string)Call("LRCRMDetails", Request(",\"CFG_EnableMultiEntity\":\"Y\""))["Body"][0]["DealerName"]);
            Assert.Equal("Y", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_Fill_LRC_Base_Main_RM"), "EnableMultiEntity"));
            Assert.Equal("S4", (string)Call("NLRCRMDetails", Request())["Body"][0]["StaffID"]);
            // DealerID comes back as a number, so the cast to int holds.
            Assert.Equal(6, (int)Call("DealingRM", Request())["Body"][0]["DealerID"]);
            // CustomerID, a JSON number, is forwarded as the text 77, and the BookId column comes
            // back as BookID 12.
            Assert.Equal(12, (int)Call("DefaultBookAndRMByCustomerID", Request(",\"CustomerID\":77"))["Body"][0]["BookID"]);
            Assert.Equal("77", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_GetDefault_Book_and_RM"), "CustomerID"));

            Dcd.Answer("PELRORIO_WEBMTD_GetBookDetails", "Db_Successful", ("dtBook", DcdWebServices.Table("BookID,BookName", "14,FX Desk")));
            Dcd.Answer("PELRORIO_WEBMTD_GetDealingRMDetails", "Db_Successful", ("dtRM", DcdWebServices.Table("ID,Name,Phone No,Book,Staff ID", "8,Di,556,B3,S8")));
            // The column Subcribed By (Bank Staff), spelt as the operation answers it, maps to
            // SubcribedByStaffID.
            Dcd.Answer("PELRORIO_WEBMTD_GetCustomerProductSubscription", "Db_Successful", ("dtSubscription", DcdWebServices.Table(
                "Agreement Date,Product,Subcribed By (Bank Staff),Subscribed On,Subscribed Y/N", "01-Mar-2026,DCI,S8,02-Mar-2026,Y")));
            // dtAssests is spelt as the API reads it; GetDepositCurrencyList asks this operation
            // with AssetIdentifier Deposit_Asset.
            Dcd.Answer("PELRORIO_WEBMTD_GetAssetDetails_Wrapper", "Db_Successful", ("dtAssests", DcdWebServices.Table("Pair_Asset1,DecimalAmount", "USD,2")), ("ErrorCode", ""), ("ErrorReason", ""));

            Assert.Equal("FX Desk", (string)Call("GetBookDetails", Request())["Body"][0]["BookName"]);
            Assert.Equal("S8", (string)Call("DealingRMDetails", Request(",\"CFG_StoreID\":\"ST1\""))["Body"][0]["StaffID"]);
            Assert.Equal("ST1", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_GetDealingRMDetails"), "StoreID"));
            Assert.Equal("S8", (string)Call("CustomerProductSubscription", Request(",\"CustomerID\":77"))["Body"][0]["SubcribedByStaffID"]);
            // DecimalAmount comes back as Asset1_DecimalAmount, the number 2.
            Assert.Equal(2.0, (double)Call("GetDepositCurrencyList", Request())["Body"][0]["Asset1_DecimalAmount"]);
            Assert.Equal("Deposit_Asset", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_GetAssetDetails_Wrapper"), "AssetIdentifier"));
            Dcd.Answer("PELRORIO_EntityTradablePairDetails", "Db_Successful", ("dtTradeCcy", DcdWebServices.Table(
                "Asset_Pair,Asset1_DecimalAmount,Asset1_DecimalRate,Asset2_DecimalAmount,Asset2_DecimalRate,DecimalRate,OptionCut,Pair_Unit,PointShift", "USDSGD,2,4,2,4,4,TOK,1,10000")));
            // PointShift comes back as a number, 10000, and the header's product code DCI is
            // forwarded.
            Assert.Equal(10000.0, (double)Call("GetTradablePair", Request())["Body"][0]["PointShift"]);
            Assert.Equal("DCI", DcdWebServices.Value(Dcd.Sent("PELRORIO_EntityTradablePairDetails"), "ProductCode"));
        }

        [Fact]
        public void IsCustomerMapped_IsTrueOnlyWhenTheDealEntryServiceFindsTheMapping()
        {
            // The mapping check is answered with a result only and no out values.
            Dcd.Answer("DB_CheckISCustomerMapped", "Db_Successful");
            JObject mapped = Call("IsCustomerMapped", Request(",\"RMName\":\"Ann\",\"CustomerName\":\"Acme\""));
            Dcd.Answer("DB_CheckISCustomerMapped", "Db_No_Data");
            JObject not = Call("IsCustomerMapped", Request(",\"RMName\":\"Ann\",\"CustomerName\":\"Other\""));

            // Only Db_Successful gives true; Db_No_Data gives false with the reason No data found.
            Assert.True((bool)mapped["IsCustomerMapped"]);
            Assert.False((bool)not["IsCustomerMapped"]);
            Assert.Equal("No data found", (string)not["Trailer"]["FailedReason"]);
            Assert.Equal("Other", DcdWebServices.Value(Dcd.Sent("DB_CheckISCustomerMapped"), "CustomerName"));
        }

        [Fact]
        public void GetPublishMatrixData_AnswersThePublishedRowsWithTheirDatesFormatted()
        {
            // Maturity_Date has a time and the other dates do not; the response formats it as
            // 06-Apr-2026 03:30:00 PM.
            Dcd.Answer("GetPublishMatrixData", "Db_Successful", ("dtPublish", DcdWebServices.Table(
                "BS_Pair,Soft_Tenor,Deposit_Days,Value_Date,Fixing_Date,Maturity_Date,GO_Spot,GO_Points,GO_Strike,Published_Spread,Strike_Type,Publish_Notional_Tier,Rounded_Yield,Published_at",
                "USDSGD,1M,30,2026-03-05,2026-04-02,2026-04-06 15:30:00,1.3512,12,1.36,0.5,ATM,T1,4.25,now")));

            JObject r = Call("GetPublishMatrixData", Request(",\"CurrencyPair\":\"USDSGD\",\"SoftTenor\":\"1M\""));

            Assert.Equal("06-Apr-2026 03:30:00 PM", (string)r["Body"][0]["Maturity_Date"]);
            // Deposit_Days comes back as an integer and GO_Spot as a decimal (1.3512), not as
            // text.
            Assert.Equal(30, (int)r["Body"][0]["Deposit_Days"]);
            Assert.Equal(1.3512m, (decimal)r["Body"][0]["GO_Spot"]);
            XElement sent = Dcd.Sent("GetPublishMatrixData");
            // ProductID 7 is the resolved product, and SoftTenor is forwarded from the request.
            Assert.Equal("7", DcdWebServices.Value(sent, "ProductID"));
            Assert.Equal("1M", DcdWebServices.Value(sent, "SoftTenor"));
        }

        [Fact]
        public void ValidateSpreadYieldRatioLimit_APassIsASuccessAndABreachNoDataBothWithTheMessage()
        {
            // The result is the text true or false; both carry O_strOutputMessage back as
            // OutputMessage.
            Dcd.Answer("DB_GET_Validate_SpreadYield_RatioLimit", "true", ("O_strOutputMessage", "Within limit"));
            JObject pass = Call("ValidateSpreadYieldRatioLimit", Request(",\"CustomerYield_Percentage\":4.5,\"IsPPDeal\":true"));
            Dcd.Answer("DB_GET_Validate_SpreadYield_RatioLimit", "false", ("O_strOutputMessage", "Spread above maximum"));
            JObject breach = Call("ValidateSpreadYieldRatioLimit", Request(",\"CustomerYield_Percentage\":9"));

            Assert.Equal("S000", (string)pass["Trailer"]["ResponseCode"]);
            Assert.Equal("Within limit", (string)pass["OutputMessage"]);
            Assert.Equal("Spread above maximum", (string)breach["OutputMessage"]);
            // A breach answers Count 0.
            Assert.Equal(0, (int)breach["Trailer"]["Count"]);
            // The JSON number 9 is forwarded as the text 9.
            Assert.Equal("9", DcdWebServices.Value(Dcd.Sent("DB_GET_Validate_SpreadYield_RatioLimit"), "dCustomerYield_Percentage"));
        }

        [Fact]
        public void CustomerGroupDetails_AnswersTheGroupsWhenTheRMLogAnswersOne()
        {
            // The call returns the result codes 1 and 3 as set here; with 1 the rows are answered,
            // and with 3 the reason is No data found.
            Dcd.Answer("DB_Get_CustomerDetails", "1", ("dtCustomer", DcdWebServices.Table("Group_ID,Group_Code,Group_Name,CS_Entity_ID,Misc2,Misc3,Misc4", "9,VIP,Private,5,a,b,c")));
            JObject found = Call("CustomerGroupDetails", Request());
            Dcd.Answer("DB_Get_CustomerDetails", "3", ("dtCustomer", DcdWebServices.Table("Group_ID")));
            JObject none = Call("CustomerGroupDetails", Request());

            Assert.Equal("VIP", (string)found["Body"][0]["Group_Code"]);
            Assert.Equal(1, (int)found["Trailer"]["Count"]);
            Assert.Equal("No data found", (string)none["Trailer"]["FailedReason"]);
        }

        [Fact]
        public void GetAlternateCurrencyDetails_AnswersThePairsOfTheDepositCurrencyOrTheCallsError()
        {
            // ETSD_Option_cut comes back as Option_cut and Pair_Id as an integer.
            Dcd.Answer("PELRORIO_WEBMTD_GetAssetDetails_Wrapper", "Db_Successful", ("dtAssests", DcdWebServices.Table(
                "Asset_Pair,Asset1,Asset1_DecimalAmount,Asset2,Asset2_DecimalAmount,ETSD_Option_cut,Pair_Id,StandardConvention", "USDSGD,USD,2,SGD,2,TOK,31,Y")), ("ErrorCode", ""), ("ErrorReason", ""));
            JObject pairs = Call("GetAlternateCurrencyDetails", Request(",\"Asset1\":\"USD\""));
            XElement sent = Dcd.Sent("PELRORIO_WEBMTD_GetAssetDetails_Wrapper");
            // A failed call's ErrorCode and ErrorReason become the Trailer's code and reason.
            Dcd.Answer("PELRORIO_WEBMTD_GetAssetDetails_Wrapper", "DB_Unsuccessful", ("dtAssests", DcdWebServices.Table("Asset_Pair")), ("ErrorCode", "A4"), ("ErrorReason", "No pairs"));
            JObject failed = Call("GetAlternateCurrencyDetails", Request(",\"Asset1\":\"USD\""));

            Assert.Equal("TOK", (string)pairs["Body"][0]["Option_cut"]);
            Assert.Equal(31, (int)pairs["Body"][0]["Pair_Id"]);
            // GetAlternateCurrencyDetails asks with AssetIdentifier Alternate_Asset, and the
            // request's Asset1 is forwarded as DepoCcy.
            Assert.Equal("Alternate_Asset", DcdWebServices.Value(sent, "AssetIdentifier"));
            Assert.Equal("USD", DcdWebServices.Value(sent, "DepoCcy"));
            Assert.Equal("A4", (string)failed["Trailer"]["ResponseCode"]);
            Assert.Equal("No pairs", (string)failed["Trailer"]["FailedReason"]);
        }

        [Fact]
        public void GetBusinessDateAndGetCurrencyAlias_AnswerTheOutValuesOfTheirCall()
        {
            Dcd.Answer("PELRORIO_WEBMTD_GetBusinessDate_Wrapper", "Db_Successful", ("BusinessDate", "05-Mar-2026"), ("LocalDateTime", "05-Mar-2026 10:15"));
            Dcd.Answer("GetCurrencyAlias", "Db_Successful", ("CurrencyAlias", "CNH"));
            JObject date = Call("GetBusinessDate", Request());
            JObject alias = Call("GetCurrencyAlias", Request(",\"CurrencyCode\":\"CNY\""));
            // The answer keeps CNH as its out value but turns the result to Db_No_Data; the last
            // call shows the alias is then answered as empty.
            Dcd.Answer("GetCurrencyAlias", "Db_No_Data", ("CurrencyAlias", "CNH"));

            Assert.Equal("05-Mar-2026", (string)date["BusinessDate"]);
            Assert.Equal("05-Mar-2026 10:15", (string)date["LocalDateTime"]);
            // The business date counts as one result.
            Assert.Equal(1, (int)date["Trailer"]["Count"]);
            // EntityId is forwarded as the resolved 5.
            Assert.Equal("5", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_GetBusinessDate_Wrapper"), "EntityId"));
            Assert.Equal("CNH", (string)alias["CurrencyAlias"]);
            Assert.Equal("CNY", DcdWebServices.Value(Dcd.Sent("GetCurrencyAlias"), "CurrencyCode"));
            Assert.Equal("", (string)Call("GetCurrencyAlias", Request(",\"CurrencyCode\":\"CNY\""))["CurrencyAlias"]);
        }

        [Fact]
        public void ValidatePairOnlineOffline_ThePairIsOnlineOnlyWhenTheDealEntryServiceAnswersY()
        {
            // sPair_Status Y gives PairStatus true; N gives false.
            Dcd.Answer("DB_GET_ValidatePairOnlineOffline", "Db_Successful", ("sPair_Status", "Y"));
            JObject online = Call("ValidatePairOnlineOffline", Request(",\"DepoCcy\":\"USD\",\"AltCcy\":\"SGD\""));
            Dcd.Answer("DB_GET_ValidatePairOnlineOffline", "Db_Successful", ("sPair_Status", "N"));
            JObject offline = Call("ValidatePairOnlineOffline", Request(",\"DepoCcy\":\"USD\",\"AltCcy\":\"JPY\""));

            Assert.True((bool)online["PairStatus"]);
            Assert.False((bool)offline["PairStatus"]);
            // AltCcy is forwarded as sAltCcy.
            Assert.Equal("JPY", DcdWebServices.Value(Dcd.Sent("DB_GET_ValidatePairOnlineOffline"), "sAltCcy"));
        }

        /// <summary>
        /// The calculations and checks that hand the request's values to one APIFunction call and answer its out value.
        /// </summary>
        [Theory]
        [InlineData("CalculateSwapPoints", ",\"Body\":{\"FwdDays\":30,\"DepoYearBasis\":360,\"AltYearBasis\":365,\"CallPut\":\"CALL\",\"IRDepo_NR\":0.05,\"IRAlt_NR\":0.03,\"PointShift\":10000,\"Spot\":1.35}",
            "SwapPointsCalculations", "SwapPoints", "12.5", "FwdDays", "30")]
        [InlineData("GetCalculatedStrikePoints", ",\"Body\":{\"Spot\":1.35,\"Strike\":1.36,\"CallPut\":\"CALL\",\"PairDecimalRates\":4,\"PointShift\":10000}", "CalculateStrikePoints", "StrikePoints", "100", "Strike", "1.36")]
        [InlineData("Calculate_ProtectionStrike", ",\"Body\":{\"PPPercentage\":95,\"Strike\":1.36,\"CallPut\":\"PUT\",\"PairDecimalRates\":4,\"PointShift\":10000}", "Calculate_ProtectionStrike", "PPFarStrike", "1.29", "PPPercentage", "95")]
        [InlineData("GetCalculatedStrike", ",\"Body\":{\"Spot\":1.35,\"StrikePoints\":100,\"CallPut\":\"CALL\",\"PairDecimalRates\":4,\"PointShift\":10000}", "CalculateStrike", "Strike", "1.36", "StrikePoints", "100")]
        [InlineData("CalculateMarginPctFromMarginDepo", ",\"Body\":{\"Notional\":100000,\"DepositDays\":30,\"DepoYearBasis\":360,\"DepoMarginAmount\":500}", "CalculateMarginPctFromMarginDepo", "MarginPct", "6", "DepoMarginAmount", "500")]
        [InlineData("ValidateInTheMoneyStrike", ",\"Body\":{\"bGoodOrderYN\":true,\"dStrikePoints\":-20,\"AllowInTheMoneyStrikeRate\":\"N\"}", "Validate_In_The_Money_Strike_Rate", "sErrorMessage", "In the money", "EntityID", "5")]
        [InlineData("CalcPremiumPct", ",\"Body\":{\"MktPrem\":1000,\"S\":100000,\"OptionSprd\":0.1}", "CalcPremiumPct1", "PremiumPct", "1.1", "OptionSprd", "0.1")]
        [InlineData("ValidateCutOffTime", ",\"TradeDate\":\"05-Mar-2026\",\"ValueDate\":\"05-Mar-2026\",\"CutOffDateTime\":\"05-Mar-2026 15:00\"", "Validate_SameDay_DealTime_WithCutOffTime", "sErrorMessage", "Past the cut-off", "sCutOffDateTime", "05-Mar-2026 15:00")]
        [InlineData("ValidateSpotVsBarrier", Barriers, "Check_Spot_vs_Barrier", "O_Error_Message", "Spot outside the barriers", "Exotic_Type", "KO")]
        [InlineData("ValidateStrikeVsBarrier", Barriers, "Check_Strike_vs_Barrier", "O_Error_Message", "Strike outside the barriers", "dbl_StrikeRate", "1.35")]
        public void Calculations_AnswerTheOutValueOfTheirCall(string route, string body, string operation, string field, string value, string sentName, string sentValue)
        {
            // The result true and a single out named by field; the response carries the value at
            // the top level under the same name, as text.
            Dcd.Answer(operation, "true", (field, value));

            JObject r = Call(route, Request(body));

            Assert.Equal(value, (string)r[field]);
            Assert.Equal("S000", (string)r["Trailer"]["ResponseCode"]);
            // For ValidateInTheMoneyStrike the checked value, EntityID 5, comes from the header,
            // not from the body.
            Assert.Equal(sentValue, DcdWebServices.Value(Dcd.Sent(operation), sentName));
        }

        /// <summary>
        /// Top-level fields with no Body object, shared by the two barrier checks. It carries no
        /// strike; the ValidateStrikeVsBarrier case expects dbl_StrikeRate 1.35, the value of
        /// dbl_spotRate.
        /// </summary>
        private const string Barriers = ",\"dbl_spotRate\":1.35,\"dbl_LowerBarrier\":1.3,\"dbl_UpperBarrier\":1.4,\"Exotic_Type\":\"KO\"";

        /// <summary>
        /// Look-ups that map the rows of one call: RM book info, personal settings (default, all, books), holiday checks and
        /// DR value days.
        /// </summary>
        [Fact]
        public void RowLookUps_MapTheRowsOfTheirCall()
        {
            // Out tables of several operations; column names such as Dealing RM map to response
            // fields such as Dealing_RM.
            Dcd.Answer("Get_Book_Details_Of_RM_Wrapper", "Db_Successful", ("dtBookDetails", DcdWebServices.Table("BookId,BookName,Option_Cut", "14,FX Desk,TOK")), ("ErrorCode", ""), ("ErrorMessage", ""));
            Dcd.Answer("DB_Get_DefaultPersonalSettingsInfo", "Db_Successful", ("dtPersonalSetting", DcdWebServices.Table(
                "AltCcy,BANK_STAFF_YN,Book,BookID,CustomerName,DealerId,Dealing RM,DepoCcy,DocId,Notional,PAN,ProductSubDate,RMBookName,StaffID,Tenor,Type", "SGD,N,B1,14,Acme,6,Cy,USD,D1,100000,3,01-Mar-2026,RB,S8,1M,C")));
            Dcd.Answer("PELRORIO_WEBMTD_GetPersonalSettings", "Db_Successful", ("dtSettings", DcdWebServices.Table("Login,Book,BookID", "u1,B2,15")));
            Dcd.Answer("PELRORIO_WEBMTD_Get_Holiday_Check_Details", "Db_Successful", ("dtHolidayDetails", DcdWebServices.Table(
                "ACY_HOL,DateMode,DCY_HOL,Direction,LCY_HOL,LCY_WeekEnd_HOL,WeekEnd_Direction", "Y,SPOT,N,F,N,Y,B")));
            // Each Member_ID row becomes a ValueDays entry, and the DRDefaultDay out becomes
            // DefaultValueDay.
            Dcd.Answer("GetDRTradableValueDaysList_Wrapper", "Db_Successful", ("dtDRDays", DcdWebServices.Table("Member_ID", "T+1", "T+2")), ("DRDefaultDay", "T+2"));

            Assert.Equal(14, (int)Call("GetRMBookInfo", Request(",\"CustomerKey\":\"CK1\""))["Body"][0]["BookID"]);
            Assert.Equal("CK1", DcdWebServices.Value(Dcd.Sent("Get_Book_Details_Of_RM_Wrapper"), "CustomerKey"));
            Assert.Equal("Cy", (string)Call("DefaultPersonalSettings", Request(",\"ObjectName\":\"DCI\""))["Body"][0]["Dealing_RM"]);
            Assert.Equal("DCI", DcdWebServices.Value(Dcd.Sent("DB_Get_DefaultPersonalSettingsInfo"), "ObjectName"));
            // AllDefaultPersonalSettingsInfo reads the same personal settings answer but gives one
            // object in Body (DealingRM), not an array.
            Assert.Equal("Cy", (string)Call("AllDefaultPersonalSettingsInfo", Request(",\"ObjectName\":\"DCI\""))["Body"]["DealingRM"]);
            Assert.Equal("B2", (string)Call("GetPersonalSettingBookInfo", Request(",\"ObjectName\":\"DCI\""))["Body"][0]["Book"]);
            // LoginID u1 comes from the header.
            Assert.Equal("u1", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_GetPersonalSettings"), "LoginID"));
            Assert.Equal("F", (string)Call("HolidayCheckDetails", Request(",\"DateMode\":\"SPOT\""))["Body"][0]["Direction"]);
            // DateMode is forwarded as sDataMode.
            Assert.Equal("SPOT", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_Get_Holiday_Check_Details"), "sDataMode"));
            JObject days = Call("GetDRValueDays", Request(",\"CurrencyPair\":\"USDSGD\""));
            Assert.Equal("T+2", (string)days["Body"][1]["ValueDays"]);
            Assert.Equal("T+2", (string)days["DefaultValueDay"]);
            // The value days request carries the resolved product ID 7.
            Assert.Equal("7", DcdWebServices.Value(Dcd.Sent("GetDRTradableValueDaysList_Wrapper"), "ProductID"));
        }

        /// <summary>
        /// The spot rate (the pair's ask), the system state, the exception details and the exception validation answer the
        /// out values of their call.
        /// </summary>
        [Fact]
        public void OutValueLookUps_AnswerTheOutValuesOfTheirCall()
        {
            // The spot rate and the pair's point shift are answered from O_dblSpotRate and
            // PointShift.
            Dcd.Answer("PELRORIO_WEBMTD_GetPairBidAskRate_Wrapper", "Db_Successful", ("O_dblInverseDealRate", "1.34"), ("O_dblSpotRate", "1.35"), ("O_formatDecimatRate", "4"),
                ("PointShift", "10000"), ("Pair_Unit", "1"), ("ErrorCode", ""), ("ErrorReason", ""));
            Dcd.Answer("DB_GET_ValidateSystemState", "Db_Successful", ("sAction_Type", "BLOCK"), ("sAction_Prompt", "Pair closed"), ("sCurrentValue", "OFF"));
            Dcd.Answer("DB_GET_Exceptions", "Db_Successful", ("Return_MessageReason", "Yield above limit"), ("Return_Password", "P1"), ("Return_msg", "ok"));
            Dcd.Answer("ValidateExceptions", "false", ("strMessageReason", "Delta too high"), ("strErrorType", "Soft"));

            JObject spot = Call("GetSpotRate", Request(",\"DepoCurrency\":\"USD\",\"AlternateCurrency\":\"SGD\""));
            Assert.Equal(1.35, (double)spot["SpotRate"]);
            Assert.Equal(10000, (int)spot["PointShift"]);
            // The spot request always carries I_strMode SPOT; the request names no mode.
            Assert.Equal("SPOT", DcdWebServices.Value(Dcd.Sent("PELRORIO_WEBMTD_GetPairBidAskRate_Wrapper"), "I_strMode"));

            JObject state = Call("ValidateSystemState", Request(",\"CurrencyPair\":\"USDSGD\",\"PriceMode\":\"AUTO\",\"AppMode\":\"RM\",\"CurrentValue\":\"ON\""));
            Assert.Equal("BLOCK", (string)state["Body"]["ActionType"]);
            // CurrentValue is answered from the call's out value (OFF), while the request's ON is
            // what was forwarded.
            Assert.Equal("OFF", (string)state["Body"]["CurrentValue"]);
            Assert.Equal("ON", DcdWebServices.Value(Dcd.Sent("DB_GET_ValidateSystemState"), "sCurrentValue"));

            JObject exceptions = Call("ExceptionDetails", Request(",\"Body\":{\"DepoCcy\":\"USD\",\"AltCcy\":\"SGD\",\"Notional\":\"100000\",\"Tenor\":\"1M\",\"DCDDEN_CaptureExceptionsByProduct\":true}"));
            Assert.Equal("Yield above limit", (string)exceptions["Return_MessageReason"]);
            XElement sent = Dcd.Sent("DB_GET_Exceptions");
            // IsMultiEntityEnabled is forwarded as false, and ProductCode comes from the header.
            Assert.Equal("false", DcdWebServices.Value(sent, "IsMultiEntityEnabled"));
            Assert.Equal("DCI", DcdWebServices.Value(sent, "ProductCode"));

            JObject validated = Call("ValidateException", Request(",\"Body\":{\"DepoCcy\":\"USD\",\"AltCcy\":\"SGD\",\"DepoAmount\":100000,\"Tenor\":30,\"CustomerYield\":4.5,\"Delta\":0.4,\"CustomerID\":\"77\",\"CustomerKey\":\"CK1\"}"));
            // A false result still answers the message reason and the error type.
            Assert.Equal("Delta too high", (string)validated["MessageReason"]);
            Assert.Equal("Soft", (string)validated["ErrorType"]);
            // Delta is forwarded as dbl_DELTA.
            Assert.Equal("0.4", DcdWebServices.Value(Dcd.Sent("ValidateExceptions"), "dbl_DELTA"));
        }

        /// <summary>
        /// The forward rate from the yield curves: both currencies' interpolated rates and the pair's year basis, point shift and
        /// side (a pair that is not a good order is a PUT) give the swap points, whose unrounded value gives the forward rate.
        /// </summary>
        [Fact]
        public void CalculateForwardRate_ChainsTheCurvesTheSwapPointsAndTheForwardRate()
        {
            // One answer serves the interpolation calls, so the alternate currency's rate
            // (IRAlt_NR) is 0.03.
            Dcd.Answer("GetYCInterpolationValues", "Db_Successful", ("MidRate", "0.03"));
            // Pair_GoodorderYN N makes the side PUT; the year bases 360 and 365 and the point
            // shift 10000 are forwarded to the swap point calculation.
            Dcd.Answer("PELRORIO_WEBMTD_GetAssetDetails_Wrapper", "Db_Successful", ("dtAssests", DcdWebServices.Table("Asset_Pair,Asset1_Year_Basis,Asset2_Year_Basis,PointShift,Pair_GoodorderYN", "USD - SGD,360,365,10000,N")),
                ("ErrorCode", ""), ("ErrorReason", ""));
            // The unrounded SwapPoints_NR (12.4), not the rounded 12, is what goes on to the
            // forward rate calculation.
            Dcd.Answer("SwapPointsCalculations", "true", ("SwapPoints", "12"), ("SwapPoints_NR", "12.4"));
            Dcd.Answer("ForwardRateCalculations", "true", ("ForwardRate", "1.3512"), ("ForwardRate_NR", "1.35124"));

            JObject r = Call("CalculateForwardRate", Request(",\"Body\":{\"TenorDays\":30,\"DepositCurrency\":\"USD\",\"AlternateCurrency\":\"SGD\",\"Spot\":1.35}"));

            // The rounded ForwardRate (1.3512) is answered, not ForwardRate_NR.
            Assert.Equal(1.3512, (double)r["ForwardRate"]);
            Assert.Equal("S000", (string)r["Trailer"]["ResponseCode"]);
            XElement swap = Dcd.Sent("SwapPointsCalculations");
            Assert.Equal("PUT", DcdWebServices.Value(swap, "CallPut"));
            Assert.Equal("360", DcdWebServices.Value(swap, "DepoYearBasis"));
            Assert.Equal("365", DcdWebServices.Value(swap, "AltYearBasis"));
            Assert.Equal("0.03", DcdWebServices.Value(swap, "IRAlt_NR"));
            Assert.Equal("10000", DcdWebServices.Value(swap, "PointShift"));
            Assert.Equal("12.4", DcdWebServices.Value(Dcd.Sent("ForwardRateCalculations"), "SwapPoints"));
        }

        /// <summary>The dates of the tenor from the pair's date calculation, never as a rollover.</summary>
        [Fact]
        public void GetAllDates_AnswersTheCalculatedDates()
        {
            // Every out the date calculation answers is set, and the dates are given already
            // formatted as dd-MMM-yyyy.
            Dcd.Answer("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper", "Db_Successful", ("DateLookUpUsedYN", "N"), ("SpotDate", "09-Mar-2026"), ("ValueDate", "09-Mar-2026"),
                ("FixingDate", "07-Apr-2026"), ("MaturityDate", "09-Apr-2026"), ("ExpiryDays", "29"), ("FwdDays", "31"), ("HardMaturity", "0"), ("DepositDays", "31"), ("ErrorCode", ""), ("ErrorReason", ""));

            JObject r = Call("GetAllDates", Request(",\"Body\":{\"DepoCcy\":\"USD\",\"AltCcy\":\"SGD\",\"TradeDate\":\"05-Mar-2026\",\"DR_Settlement_Days\":\"2\",\"Tenor_Code\":\"1M\",\"Prem_Settlement_Days\":\"2\"}"));

            Assert.Equal("09-Apr-2026", (string)r["Body"]["MaturityDate"]);
            Assert.Equal("31", (string)r["Body"]["DepositDays"]);
            XElement sent = Dcd.Sent("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper");
            // The request always carries IsRollOverMode 0.
            Assert.Equal("0", DcdWebServices.Value(sent, "IsRollOverMode"));
            // The request's DR_Settlement_Days is forwarded as DR_Settlement_Date.
            Assert.Equal("2", DcdWebServices.Value(sent, "DR_Settlement_Date"));
            Assert.Equal("1M", DcdWebServices.Value(sent, "Tenor_Code"));
        }

        /// <summary>
        /// A DCI price (the model price adds the vols, premiums and greeks; the DCX price is the barrier yield calculation, also by the external provider) with the
        /// dates given: the pricing call's out values make the body (its dates as dd-MMM-yyyy); a DCI or model price solves for
        /// the yield unless told otherwise, a DCX price sends the solve-for as given.
        /// </summary>
        [Theory]
        [InlineData("GetDCIPricing", "DCIPricing", "", "YIELD")]
        [InlineData("GetModelPricing", "Get_ModelPricing", "oTdCall,oTFdCall,oATM,oTFdPut,oTdPut,oMidVol,oBidVol,oAskVol,oDailyVol,oPeriodVol,oMidPrem,oBidPrem,oAskPrem,oRaw_Delta,oMarket_Delta,oGamma,oVega,", "YIELD")]
        [InlineData("GetDCXPricing", "BarrierYieldCalculations", "", null)]
        [InlineData("GetDCXPricing_ExternalProvider", "BarrierYieldCalculations_ExternalProvider", "", null)]
        public void Pricing_AnswersThePricingCallsValuesWithItsDatesFormatted(string route, string operation, string modelOuts, string solveFor)
        {
            // Each named out is 1. For the model price, modelOuts ends with a comma so it joins
            // the shared list.
            var outs = (modelOuts + "oVol,oIR1,oIR2,oIR1_Compunded,oIR2_Compunded,Premium,PremiumAnnualised,TotalYield,CustomerYield,Premium_NonRounded,PremiumAnnualised_NonRounded,TotalYield_NonRounded,oSpot,oStrike,oStrikePoints,oRawDelta,oBoardRate,oMMSpread,opremiumSpread_cal,Alt_Investment_Amount,InterestRateDepo_NonRounded,InterestRateDepo_Rounded,InterestRateAlt_NonRounded,InterestRateAlt_Rounded,PrincipleIntDepo,PrincipleIntDepo_NonRounded,PrincipleIntAlt,OrdInterestAmount_NonRounded,OrdInterestAmount_Rounded,TaxAmount,InterestRateDepo_Rounded_AfterTax,InterestRateDepo_NonRounded_AfterTax,InterestRateAlt_Rounded_AfterTax,PremiumPayable,PremiumReceivable,MarginDepo_NonRounded,MarginDepo_Rounded,MarginBase_Rounded,DeltaAmount_NonRounded,DeltaAmount_Rounded,PremiumSpreadDepo_NonRounded,PremiumSpreadDepo_Rounded,BreakEvenRate,PremStrike,PremStrike_FS,Yield_without_Protection,SwapPoints,SwapPoints_NR,ForwardRate,ForwardRate_NR,oRMMargin,RFQID,PremiumPayable_Rounded,PremiumReceivable_Rounded,oOptionCut,oMarginBaseCcy,QuoteValidityDateTime,RFQSavedAt")
                .Split(',').Select(name => (name, (object)"1")).ToList();
            // CustomerYield is added a second time as 4.25; the dates are answered as yyyy-MM-dd
            // and must come back as dd-MMM-yyyy.
            outs.AddRange(new[] { ("CustomerYield", (object)"4.25"), ("ErrorCode", ""), ("ErrorMsg", ""), ("ExceptionType", ""),
                ("oTradeDate", "2026-03-05"), ("oValueDate", "2026-03-09"), ("oSpotDate", "2026-03-09"), ("oFixingDate", "2026-04-07"), ("oMaturityDate", "2026-04-09") });
            // Answer adds one element per pair, so duplicates are dropped first, keeping each
            // name's last value; CustomerYield thus answers 4.25, not 1.
            Dcd.Answer(operation, "true", outs.GroupBy(o => o.Item1).Select(g => g.Last()).ToArray());

            JObject r = Call(route, Request(",\"Body\":{\"DepoCcy\":\"USD\",\"AltCcy\":\"SGD\",\"NotionalDepo\":100000,\"TradeDate\":\"05-Mar-2026\",\"ValueDate\":\"09-Mar-2026\",\"SpotDate\":\"09-Mar-2026\",\"FixingDate\":\"07-Apr-2026\",\"MaturityDate\":\"09-Apr-2026\"}"));

            Assert.Equal("S000", (string)r["Trailer"]["ResponseCode"]);
            // CustomerYield comes back as CustomerYieldPerecent, spelt as the response has it.
            Assert.Equal(4.25, (double)r["Body"]["CustomerYieldPerecent"]);
            Assert.Equal("09-Apr-2026", (string)r["Body"]["MaturityDate"]);
            XElement sent = Dcd.Sent(operation);
            // Value gives null when the request has no such element, which the DCX cases expect
            // since their body names no SolveFor.
            Assert.Equal(solveFor, DcdWebServices.Value(sent, "SolveFor"));
            Assert.Equal("100000", DcdWebServices.Value(sent, "NotionalDepo"));
            Assert.Equal("u1", DcdWebServices.Value(sent, "LoginID"));
        }

        /// <summary>
        /// The deal saved under its RFQ: the save's out values make the body (its dates as dd-MMM-yyyy, the RFQ number the
        /// request's); a refused save answers its code and message.
        /// </summary>
        [Fact]
        public void DCISaveDeal_AnswersTheSavedDealOrTheRefusal()
        {
            var outs = "NotionalAmount,BoardRate,BoardRateYieldAmountInvCCY,CustomerYieldPercent,DeltaAmount_Rounded,RawDelta,ForwardRate,ForwardRate_NR,IR2,IR1,TotalYieldPerecent,MarginInBaseCcy_Rounded,MarginInInvCcy_Rounded,RMMarginPerecent,Premium,PremiumPayable,PremiumAnnualised,PremiumPercent,RepaymentAmountAltCcy,RepaymentAmountInvCCY,RepaymentAmountInvCCYNR,Spot,Strike,Vol,AltCcyInterestAmt_Rounded,InvCcyInterestAmt_Rounded"
                .Split(',').Select(name => (name, (object)"1")).ToList();
            // The answer's RFQNumber is other; the response must still show the request's RFQ-7.
            // NotionalAmount is listed twice, and the later 100000 is kept.
            outs.AddRange(new[] { ("DealNumber", (object)"DCI-88"), ("NotionalAmount", "100000"), ("DealingPair", "USDSGD"), ("CustomerName", "Acme"), ("RFQNumber", "other"),
                ("BarrierType", ""), ("LowerBarrier", ""), ("ObservationStartDate", ""), ("BreakEvenRate", ""), ("LocalMarginCurrency", "USD"), ("OptionCut", "TOK"), ("UpperBarrier", ""),
                ("TradeDate", "2026-03-05"), ("ValueDate", "2026-03-09"), ("SpotDate", "2026-03-09"), ("FixingDate", "2026-04-07"), ("MaturityDate", "2026-04-09"), ("DealSavedAt", "now"), ("ErrorCode", ""), ("ErrorMsg", "") });
            Dcd.Answer("Save_Deal", "true", outs.GroupBy(o => o.Item1).Select(g => g.Last()).ToArray());
            const string body = ",\"Body\":{\"RFQID\":\"RFQ-7\",\"AvaloqID\":\"AV1\",\"SourceSystemID\":\"S2\"}";

            JObject saved = Call("DCISaveDeal", Request(body));
            XElement sent = Dcd.Sent("Save_Deal");
            // Same outs, apart from replacing the error pair with D12 and Quote expired, under a
            // false result.
            Dcd.Answer("Save_Deal", "false", outs.Where(o => o.Item1 != "ErrorCode" && o.Item1 != "ErrorMsg").GroupBy(o => o.Item1).Select(g => g.Last())
                .Concat(new[] { ("ErrorCode", (object)"D12"), ("ErrorMsg", "Quote expired") }).ToArray());
            JObject refused = Call("DCISaveDeal", Request(body));

            Assert.Equal("S000", (string)saved["Trailer"]["ResponseCode"]);
            Assert.Equal("DCI-88", (string)saved["Body"]["DealNumber"]);
            Assert.Equal(100000.0, (double)saved["Body"]["NotionalAmount"]);
            Assert.Equal("RFQ-7", (string)saved["Body"]["RFQNumber"]);
            Assert.Equal("05-Mar-2026", (string)saved["Body"]["TradeDate"]);
            Assert.Equal("09-Apr-2026", (string)saved["Body"]["MaturityDate"]);
            // An empty date out stays empty rather than being formatted.
            Assert.Equal("", (string)saved["Body"]["ObservationStartDate"]);
            Assert.Equal("RFQ-7", DcdWebServices.Value(sent, "RFQId"));
            // Remarks is forwarded empty, since the request names none.
            Assert.Equal("", DcdWebServices.Value(sent, "Remarks"));
            Assert.Equal("7", DcdWebServices.Value(sent, "ProductId"));
            Assert.Equal("5", DcdWebServices.Value(sent, "EntityID"));
            // AvaloqID is forwarded from the request body.
            Assert.Equal("AV1", DcdWebServices.Value(sent, "AvaloqID"));
            Assert.False((bool)refused["Trailer"]["ResponseStatus"]);
            Assert.Equal("D12", (string)refused["Trailer"]["ResponseCode"]);
            Assert.Equal("Quote expired", (string)refused["Trailer"]["FailedReason"]);
        }

        /// <summary>
        /// The external provider's barrier price: the request's fields go to the pricing service with the header's entity (no
        /// header check), and the JSON it answers is the response; a refused price answers an empty one, a failed call its
        /// error in fxoMessage.
        /// </summary>
        [Fact]
        public void GetDCXPricing_FenicsAPI_AnswersTheProvidersJsonOrItsError()
        {
            // responseJSONstring holds the JSON that becomes the route's whole response.
            Dcd.Answer("GetDCXPricing_FenicsAPI_ResponseJSON", "true", ("responseJSONstring",
                "{\"pricingRequestId\":\"P42\",\"pricingExpiryTime\":30,\"customer\":{\"customerId\":\"C9\"},\"structure\":{\"strategies\":[{\"legs\":[{\"strike\":1.36,\"optionIndex\":2}]}]}}"), ("errmsg", ""));
            const string body = ",\"Body\":{\"userId\":\"u1\",\"customerId\":\"C9\",\"currency\":\"USD\",\"counterCurrency\":\"SGD\",\"strike\":\"1.36\",\"hiTrigger\":\"1.40\",\"loTrigger\":\"1.30\",\"interfacedWithAvaloq\":true}";

            // The entity ANY is in no master, yet the price goes through, and no header check is
            // requested.
            JObject priced = Call("GetDCXPricing_FenicsAPI", Request(body, entity: "ANY"));
            XElement sent = Dcd.Sent("GetDCXPricing_FenicsAPI_ResponseJSON");
            Assert.Null(Dcd.Sent("IsValidRequestHeader"));
            // With a false result the response is empty; the P43 in the string does not come
            // through.
            Dcd.Answer("GetDCXPricing_FenicsAPI_ResponseJSON", "false", ("responseJSONstring", "{\"pricingRequestId\":\"P43\"}"), ("errmsg", "No price"));
            JObject refused = Call("GetDCXPricing_FenicsAPI", Request(body));
            // Clear leaves the pricing operation unanswered, so the call faults, and the error
            // comes back in fxoMessage.errors.
            Dcd.Clear();
            JObject failed = Call("GetDCXPricing_FenicsAPI", Request(body));

            Assert.Equal("P42", (string)priced["pricingRequestId"]);
            Assert.Equal(30, (int)priced["pricingExpiryTime"]);
            Assert.Equal("C9", (string)priced["customer"]["customerId"]);
            Assert.Equal(1.36, (double)priced["structure"]["strategies"][0]["legs"][0]["strike"]);
            // The header's entity code is forwarded as userEntityCode; hiTrigger and loTrigger
            // become triggerHi and triggerLow.
            Assert.Equal("ANY", DcdWebServices.Value(sent, "userEntityCode"));
            Assert.Equal("1.40", DcdWebServices.Value(sent, "triggerHi"));
            Assert.Equal("1.30", DcdWebServices.Value(sent, "triggerLow"));
            Assert.Equal("true", DcdWebServices.Value(sent, "interfacedWithAvaloq"));
            Assert.Null((string)refused["pricingRequestId"]);
            Assert.StartsWith("Error for API [GetDCXPricing_FenicsAPI] :", (string)failed["fxoMessage"]["errors"][0]);
        }
    }

    /// <summary>
    /// A stand-in for the DCD web services (ASMX, SOAP 1.1 document/literal): answers an operation with the result and
    /// the out values (text, or a DataTable as .NET serializes it) that the test set, and keeps each request's body.
    /// </summary>
    public sealed class DcdWebServices
    {
        /// <summary>
        /// Listens on the prefix given to the constructor for the whole process.
        /// </summary>
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Serialized response elements keyed by the operation's local name; a later Answer
        /// replaces an earlier one.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _answers = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Every request body in arrival order, including those for operations with no answer; only
        /// Clear empties it.
        /// </summary>
        private readonly ConcurrentQueue<XElement> _sent = new ConcurrentQueue<XElement>();
        /// <summary>
        /// Namespace of the operation elements, their results and their out values, both in
        /// requests and in answers.
        /// </summary>
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        /// <summary>
        /// The listener starts at once. The serving thread is a background thread, so it does not
        /// keep the process alive after the tests end.
        /// </summary>
        public DcdWebServices(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Clear()
        {
            _answers.Clear();
            // Empties the queue by dequeuing until nothing is left.
            while (_sent.TryDequeue(out _)) { }
        }

        /// <summary>
        /// Builds an element named after the operation plus Response, holding the Result and then
        /// one element per out, in the given order. A name given twice gives two elements. A value
        /// must be a DataTable or a string, or the cast below throws.
        /// </summary>
        public void Answer(string operation, string result, params (string Name, object Value)[] outs)
        {
            var response = new XElement(Tempuri + operation + "Response", new XElement(Tempuri + operation + "Result", result));
            foreach (var (name, value) in outs)
            {
                var element = new XElement(Tempuri + name);
                if (value is DataTable table)
                {
                    var writer = new StringWriter();
                    new XmlSerializer(typeof(DataTable)).Serialize(writer, table);
                    // XmlSerializer writes the table as a root element holding its schema and
                    // data. Only the root's child nodes are copied, so the out element itself
                    // takes the root's place, as in an ASMX DataTable answer.
                    element.Add(XElement.Parse(writer.ToString()).Nodes());
                }
                else
                {
                    element.Value = (string)value;
                }
                response.Add(element);
            }
            _answers[operation] = response.ToString();
        }

        /// <summary>The body of the last request of the operation (null when none came).</summary>
        public XElement Sent(string operation)
        {
            // LastOrDefault scans the queue from the start, so the newest matching request wins.
            return _sent.LastOrDefault(e => e.Name.LocalName == operation);
        }

        public static string Value(XElement request, string name)
        {
            // Gives null when the request has no such element and an empty string when it is
            // empty; the element must be in the Tempuri namespace.
            return (string)request.Element(Tempuri + name);
        }

        public static DataTable Table(string columns, params string[] rows)
        {
            // The table needs a name for XmlSerializer to write it; Columns.Add with a name alone
            // makes every column a string column.
            var table = new DataTable("Rows");
            foreach (string column in columns.Split(',')) table.Columns.Add(column);
            // Each row is split on commas, so values cannot contain commas; with no rows the table
            // has its columns and no data.
            foreach (string row in rows) table.Rows.Add(row.Split(','));
            return table;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws HttpListenerException once the listener is stopped, which ends
                // the thread.
                try { context = _listener.GetContext(); } catch (HttpListenerException) { return; }
                // Takes the first child of the SOAP Body, matching on local name so that any
                // envelope prefix works; in document/literal SOAP that child is the operation
                // element.
                XElement body = XDocument.Load(context.Request.InputStream).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                // Recorded before the answer lookup, so a request to an unanswered operation still
                // shows up in Sent.
                _sent.Enqueue(body);
                string answer;
                byte[] reply;
                // The lookup uses the request element's local name, the same key Answer stores
                // under.
                if (_answers.TryGetValue(body.Name.LocalName, out answer))
                {
                    reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                }
                else
                {
                    // An operation with no answer gets a SOAP fault with status 500, which the
                    // API's proxies raise as an error.
                    context.Response.StatusCode = 500;
                    reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>No answer set for " + body.Name.LocalName + "</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                }
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                // Close sends the reply and ends the exchange; the loop then waits for the next
                // request.
                context.Response.Close();
            }
        }
    }
}
