/*
 * Tests of the DCD RFQ log service as the host serves it. Each test registers table or procedure
 * rows on the shared fixture under the name the service reads, then calls an operation over SOAP.
 * It checks the answer body for mapped values and checks the fixture's recorded SQL for the
 * filters and parameters sent. The constructor does not clear rows, so each test registers every
 * table it depends on before calling.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>212_PelroRioServicesRFQLog: the DCD RFQ log service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RFQLogTests
    {
        /// <summary>
        /// Shared fixture from the "BackEnd" collection; the tests here use it to register rows,
        /// send SOAP calls and read SqlOutput.
        /// </summary>
        private readonly BackEndFixture _b;

        public RFQLogTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts the operation to the RFQLog endpoint under contract IRFQLog and fails the test
        /// unless the HTTP status is 200, with the body as the message. A fault therefore fails
        /// inside Call, which is why AnEmptyStatusIsAFault calls _b.Soap directly.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("212_PelroRioServicesRFQLog", "RFQLog"), "IRFQLog", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// The login element is passed in whole because operations name it differently (I_LoginID,
        /// strLoginID, strloginid) or omit it. The to-date is fixed at 31 Mar 2021 and the entity
        /// at 3, and extra goes last.
        /// </summary>
        private static string Filters(string rm, string status, string login, string from, string extra)
        {
            return "<I_strRM>" + rm + "</I_strRM><I_Record_Status>" + status + "</I_Record_Status>" + login
                + "<I_FromDate>" + from + "</I_FromDate><I_ToDate>31 Mar 2021</I_ToDate><strEntity>3</strEntity>" + extra;
        }

        /// <summary>
        /// Rows 501 and 503 share login u1, RM R1 and product P1 but differ in entity (3 vs 4); 502
        /// differs in login, RM and product. That lets each test tell an entity, RM, product or
        /// deal-number filter apart by which RFQ_IDs come back.
        /// </summary>
        private void RfqRows()
        {
            _b.Rows("DCD_RFQ", "dealnum:bigint,RFQ_ID:bigint,Login_ID,RM_Name,Record_Status,Product_ID,Product_Name,Tradable_Product,Entity_ID,Customer_Name",
                "71,501,u1,R1,Quoted,P1,Dual Ccy,Y,3,Acme", "72,502,u2,R2,Quoted,P2,Twin,Y,3,Bolt", "73,503,u1,R1,Quoted,P1,Dual Ccy,Y,4,Core");
        }

        [Fact]
        public void DB_Get_DCDRfqLog_Long_Data_SP_SendsTheFiltersAndMapsTheProcedureRows()
        {
            // Typed bigint and decimal columns check that the procedure's values come back as
            // written (9, 1.25) next to the string Deal_No.
            _b.Rows("Usp_DCD_Get_RFQLog_Data", "Deal_No,DealNum:bigint,Strike:decimal,Customer_Name", "D-9,9,1.25,Acme");

            // The input is a data contract, so its members carry the contract's namespace prefix
            // "a".
            string body = Call("DB_Get_DCDRfqLog_Long_Data_SP", "<objinputRfqLog_Long_Data xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.RFQLog.DataContract\">"
                + "<a:I_FromDate>01 Mar 2021</a:I_FromDate><a:I_LoginID>u1</a:I_LoginID><a:I_RFQID>501</a:I_RFQID><a:page_mode>LRC</a:page_mode>"
                + "<a:strEntity>3</a:strEntity><a:strRFQLogBankwiseColumnvisibility>wlb</a:strRFQLogBankwiseColumnvisibility></objinputRfqLog_Long_Data>");

            Assert.Contains("Deal_No>D-9<", body);
            Assert.Contains("DealNum>9<", body);
            Assert.Contains("Strike>1.25<", body);
            // No mode: the page mode goes; the WLB visibility asks for the annualised spread.
            Assert.Contains("@I_EntityId=3 @FromDate=01 Mar 2021", _b.SqlOutput);
            Assert.Contains("@LRC_NLRC=LRC @RFQID=501 @LoginId=u1", _b.SqlOutput);
            Assert.Contains("@AutoPricing=Y @AnnualizedSpread=Y", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_RMName_ListsTheLoginsOwnRMsOrEveryRMOfTheEntity()
        {
            _b.Rows("Login_RM_Map", "Rel_Manager_Name,loginID", "R1,u1", "R2,u2");

            // With strchkAllRM false, only the RM mapped to login u1 (R1) comes back, and the SQL
            // carries the DealerActivationFlag = 0 condition.
            string own = Call("DB_Get_RMName", "<strEnableMultiEntity> y </strEnableMultiEntity><strEntity>3</strEntity><strUserID>u1</strUserID><strchkAllRM>false</strchkAllRM>");
            Assert.Contains("Rel_Manager_Name>R1<", own);
            Assert.DoesNotContain(">R2<", own);
            Assert.Contains("DealerActivationFlag = 0", _b.SqlOutput);

            // With strchkAllRM true, both mapped RMs come back regardless of login.
            string all = Call("DB_Get_RMName", "<strEnableMultiEntity>YES</strEnableMultiEntity><strEntity>3</strEntity><strUserID>u1</strUserID><strchkAllRM>true</strchkAllRM>");
            Assert.Contains(">R1<", all);
            Assert.Contains(">R2<", all);
        }

        [Fact]
        public void DB_Get_LoginID_ListsTheLoginsOfTheEntityWithMultiEntity()
        {
            _b.Rows("DCD_RFQ", "Login_ID,Entity_ID", "u1,3", "u2,4");

            // With multi-entity on, only the logins whose Entity_ID is 3 are listed, so u2 (entity
            // 4) is left out.
            string body = Call("DB_Get_LoginID", "<strEnableMultiEntity>Y</strEnableMultiEntity><strEntityID>3</strEntityID>");

            Assert.Contains("Login_ID>u1<", body);
            Assert.DoesNotContain(">u2<", body);
        }

        [Fact]
        public void Get_DCDRfqLog_Short_Data_config_TakesAllAsNoFilterAndTheServerDateWhenNoFromDate()
        {
            RfqRows();

            // Status "all" adds no Record_Status condition, and the empty from-date makes the
            // server date (05 Mar 2021) both from and to. RM R1 plus entity 3 leaves only 501,
            // because 503 is entity 4 and 502 is RM R2.
            string body = Call("Get_DCDRfqLog_Short_Data_config", Filters("R1", "all", "", "", "<strloginid>ALL</strloginid><strGlobalServerDate>05 Mar 2021</strGlobalServerDate><strProductID>All</strProductID>"));

            Assert.Contains("RFQ_ID>501<", body);
            Assert.DoesNotContain(">502<", body);
            Assert.DoesNotContain(">503<", body);
            Assert.Contains("Product_Name>Dual Ccy<", body);
            Assert.Contains("RM_Name =@I_strRM ", _b.SqlOutput);
            Assert.DoesNotContain("Record_Status = @", _b.SqlOutput);
            Assert.Contains("@I_FromDate=05 Mar 2021 @I_ToDate=05 Mar 2021", _b.SqlOutput);
        }

        [Fact]
        public void Get_DCDRfqLog_Short_Data_BindsTheProductItFiltersOn()
        {
            RfqRows();

            // Empty RM, login "all" and product P2 leave only 502, and the product is sent as the
            // @strProductID parameter.
            string body = Call("Get_DCDRfqLog_Short_Data", Filters("", "A", "<I_LoginID>all</I_LoginID>", "01 Mar 2021", "<strGlobalServerDate>05 Mar 2021</strGlobalServerDate><strDealNo></strDealNo><strProductID>P2</strProductID>"));

            Assert.Contains("RFQ_ID>502<", body);
            Assert.DoesNotContain(">501<", body);
            Assert.Contains("@strProductID=P2", _b.SqlOutput);
        }

        [Fact]
        public void Get_DCDRfqLog_Short_Data_ADealNumberLooksUpThatDealInAnyEntity()
        {
            RfqRows();

            // Deal number 73 finds 503 even though the entity is 3 and 503 is entity 4: no entity
            // condition is sent.
            string body = Call("Get_DCDRfqLog_Short_Data", Filters("R1", "Quoted", "<I_LoginID>u1</I_LoginID>", "", "<strGlobalServerDate>05 Mar 2021</strGlobalServerDate><strDealNo>73</strDealNo><strProductID>P1</strProductID>"));

            Assert.Contains("RFQ_ID>503<", body);
            Assert.DoesNotContain(">501<", body);
            Assert.DoesNotContain("Entity_ID = @strEntity", _b.SqlOutput);
        }

        [Fact]
        public void Get_DCDRfqLog_Long_Data_config_MapsTheRowsOfTheLoginAndEntity()
        {
            RfqRows();

            // Status Quoted is bound as a Record_Status condition; login u1 with entity 3 leaves
            // 501 and drops 503.
            string body = Call("Get_DCDRfqLog_Long_Data_config", Filters("all", "Quoted", "", "01 Mar 2021", "<strLoginID>u1</strLoginID><strGlobalServerDate>05 Mar 2021</strGlobalServerDate><strProductID>P1</strProductID>"));

            Assert.Contains("RFQ_ID>501<", body);
            Assert.Contains("Customer_Name>Acme<", body);
            Assert.DoesNotContain(">503<", body);
            Assert.Contains("Record_Status = @I_Record_Status", _b.SqlOutput);
        }

        [Fact]
        public void Get_DCDRfqLog_Long_Data_LooksUpADealNumberAsOptionID()
        {
            RfqRows();

            // The deal number 72 is sent as @OptionID, so only Bolt's row (502) comes back.
            string body = Call("Get_DCDRfqLog_Long_Data", Filters("", "all", "<I_LoginID>ALL</I_LoginID>", "01 Mar 2021", "<strGlobalServerDate>05 Mar 2021</strGlobalServerDate><strDealNo>72</strDealNo><strProductID>ALL</strProductID>"));

            Assert.Contains("Customer_Name>Bolt<", body);
            Assert.DoesNotContain("Acme", body);
            Assert.Contains("@OptionID=72", _b.SqlOutput);
        }

        [Fact]
        public void Get_ProductList_ListsTheTradableProducts()
        {
            // Only products with Tradable_Product Y are listed; P9 (N) is left out.
            _b.Rows("Product_Class", "Product_Id,Product_Name,Tradable_Product", "P1,Dual Ccy,Y", "P9,Old,N");

            string body = Call("Get_ProductList", "");

            Assert.Contains("Product_Id>P1<", body);
            Assert.Contains("Product_Name>Dual Ccy<", body);
            Assert.DoesNotContain("P9", body);
        }

        [Fact]
        public void AnEmptyStatusIsAFault()
        {
            // An empty status with server date "x" answers HTTP 500 with a fault.
            var (status, body) = _b.Soap(_b.Address("212_PelroRioServicesRFQLog", "RFQLog"), "IRFQLog", "Get_DCDRfqLog_Long_Data_config",
                Filters("R1", "", "", "01 Mar 2021", "<strLoginID>u1</strLoginID><strGlobalServerDate>x</strGlobalServerDate><strProductID>P1</strProductID>"));

            Assert.Equal(500, (int)status);
            Assert.Contains("Fault", body);
        }
    }
}
