/*
 * Exercises the tranche deal action log service through the shared fixture: seed rows, send one
 * operation to DealsActionLogService under contract IDealsActionLog, then check the answer and
 * SqlOutput. The tests cover the product search, the deal list with its filters and the login's
 * product-class restriction, and a request workflow. In that workflow
 * DB_Insert_Tranche_Deals_Request takes the next request id and stores it on the deal. The accept
 * and validity operations then act on that stored id, and the reject operation takes a list of
 * request ids. Holdings and remark updates are checked on their own.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>087_PelroRioServiceDealActionLogDeta: the tranche deal action log service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DealsActionLogTests
    {
        /// <summary>
        /// Fixture shared by the "BackEnd" collection, and the place the tests read the captured
        /// SQL from.
        /// </summary>
        private readonly BackEndFixture _b;

        public DealsActionLogTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation to this part's DealsActionLogService endpoint and casts the status
        /// to int.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("087_PelroRioServiceDealActionLogDeta", "DealsActionLogService"), "IDealsActionLog", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void DB_getProducts_SearchesTheProductNames()
        {
            _b.Rows("Note_Master", "Note_Master_Id,Product_Name", "12,ELN Tranche");

            // The search text has spaces around it, and the bound @Search is %ELN%, so the text is
            // trimmed and wrapped in wildcards before binding.
            var (status, body) = Call("DB_getProducts", "<I_txtSearch> ELN </I_txtSearch>");

            Assert.True(status == 200, body);
            Assert.Contains("Product_Name>ELN Tranche<", body);
            Assert.Contains("Where Product_Name LIKE @Search", _b.SqlOutput);
            Assert.Contains("@Search=%ELN%", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_TrancheDeals_Details_FiltersByTheDealAndCriteria()
        {
            _b.Rows("NOTE_DEALS", "NOTE_DEAL_ID,Customer_Name", "D-7,Lee");
            // Here each contract field carries its own default namespace attribute instead of a
            // prefix, and d holds that attribute.
            const string d = " xmlns=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.DealActionLogDetails.DataContract\"";

            // strCriteria is Exclude with the TRADE DATE type, and below the test asserts that no
            // trade-date range is added.
            var (status, body) = Call("DB_Get_TrancheDeals_Details", "<FunctionParamDTO><Branch" + d + "></Branch><CHKLRC" + d + ">false</CHKLRC>"
                + "<DealNo" + d + ">D-7</DealNo><Issuer" + d + ">0</Issuer><LoginName" + d + ">rm1</LoginName><Scheme" + d + "></Scheme>"
                + "<StrCustID" + d + ">0</StrCustID><strCriteria" + d + ">Exclude</strCriteria><strDateType" + d + ">TRADE DATE</strDateType></FunctionParamDTO>");

            Assert.True(status == 200, body);
            Assert.Contains("D-7", body);
            string sql = _b.SqlOutput;
            Assert.Contains("ND.ACTIVE_YNFLAG='Y'", sql);
            // The deal number is matched with LIKE on a bound parameter. The login's product
            // filter is looked up by @RMLoginName.
            Assert.Contains("And ND.Note_Deal_Id LIKE @DealNo", sql);
            Assert.DoesNotContain("ND.trade_date BETWEEN", sql);
            Assert.Contains("WHERE LoginID=@RMLoginName", sql);
        }

        // The login's product classes filter the deals in WHERE, not in the outer join, where they removed no deal.
        [Fact]
        public void DB_Get_TrancheDeals_Details_KeepsOnlyTheLoginsProductClasses()
        {
            const string d = " xmlns=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.DealActionLogDetails.DataContract\"";

            var (status, body) = Call("DB_Get_TrancheDeals_Details", "<FunctionParamDTO><Branch" + d + "></Branch><CHKLRC" + d + ">false</CHKLRC>"
                + "<DealNo" + d + ">D-7</DealNo><Issuer" + d + ">0</Issuer><LoginName" + d + ">rm1</LoginName><Scheme" + d + "></Scheme>"
                + "<StrCustID" + d + ">0</StrCustID><strCriteria" + d + ">Include</strCriteria><strDateType" + d + ">TRADE DATE</strDateType></FunctionParamDTO>");

            Assert.True(status == 200, body);
            // The regex accepts any whitespace between the always-true WHERE start and the
            // product-class clause, so only the clause's place in WHERE is pinned.
            Assert.Matches(@"WHERE\(1 = 1\)\s+AND PC.Product_Code in \(Select LF_Filter_Value", _b.SqlOutput);
        }

        // DB_Accept_Deal and DB_Update_Price_Validity_Time mark the deal's request (Misc3) 'U' and 'R'; without one they answer false.
        [Fact]
        public void DB_Accept_Deal_MarksTheDealsRequestOnlyWhenItHasOne()
        {
            // D-7 holds request id 41 in Misc3 and D-8 has an empty Misc3, which gives one deal
            // with a request and one without.
            _b.Rows("Note_Deals", "Note_Deal_Id,Misc3", "D-7,41", "D-8,");

            var (status, body) = Call("DB_Accept_Deal", "<I_strUser>ops1</I_strUser><I_strDealID>D-7</I_strDealID>");
            var (_, none) = Call("DB_Accept_Deal", "<I_strUser>ops1</I_strUser><I_strDealID>D-8</I_strDealID>");
            // The validity update is made on D-7, the deal that has a request.
            var (_, validity) = Call("DB_Update_Price_Validity_Time", "<strdealid>D-7</strdealid><I_strRemark>r</I_strRemark><I_strUserID>ops1</I_strUserID>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Accept_DealResult>true<", body);
            Assert.Contains("DB_Accept_DealResult>false<", none);
            Assert.Contains("DB_Update_Price_Validity_TimeResult>true<", validity);
            string sql = _b.SqlOutput;
            Assert.Contains("SET TDR_Request_Type = 'U'", sql);
            // The 'R' update also resets TDR_Processed_YN to empty. The request id bound is the 41
            // read from D-7's Misc3.
            Assert.Contains("SET TDR_Request_Type = 'R',TDR_Processed_YN=''", sql);
            Assert.Contains("@TDR_Id=41", sql);
        }

        [Fact]
        public void DB_Tranche_Reject_Deals_RejectsTheListedRequests()
        {
            // The ids arrive as one comma-separated string and are bound whole as @TDR_IDs.
            var (status, body) = Call("DB_Tranche_Reject_Deals", "<I_lngTDR_ID>10,14</I_lngTDR_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Tranche_Reject_DealsResult>true<", body);
            Assert.Contains("@TDR_IDs=10,14", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_Current_Customer_Holding_ReadsTheCustomersNetAmountOfTheNote()
        {
            // Three holdings: the matching customer and note, the same customer on another note,
            // and another customer on the same note. The answer must carry 5000 and not the other
            // note's 700.
            _b.Rows("Customer_Holding_Details", "CHD_Customer_ID,CHD_Note_Master_ID,CHD_Net_Amount", "11,12,5000", "11,13,700", "14,12,900");

            var (status, body) = Call("DB_Get_Current_Customer_Holding", "<I_Cust_ID>11</I_Cust_ID><I_strNote_Master_Id>12</I_strNote_Master_Id>");

            Assert.True(status == 200, body);
            Assert.Contains("CHD_Net_Amount>5000<", body);
            Assert.DoesNotContain(">700<", body);
            // The customer and note ids are both bound as parameters, in that order.
            Assert.Contains("@strCustomerID=11 @I_strNote_Master_Id=12", _b.SqlOutput);
        }

        [Fact]
        public void DB_Update_Remark_SetsTheDealsRemark()
        {
            var (status, body) = Call("DB_Update_Remark", "<I_strRemark>call back</I_strRemark><I_strDealID>D-7</I_strDealID><I_strUserID>ops1</I_strUserID>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Update_RemarkResult>true<", body);
            // The remark and deal id are bound, not spliced, and the remark's inner space passes
            // through unchanged.
            Assert.Contains("set Remark=@I_strRemark where Note_deal_id=@I_strDealID", _b.SqlOutput);
            Assert.Contains("@I_strRemark=call back @I_strDealID=D-7", _b.SqlOutput);
        }

        // An unwind request ('U') takes the next request id, which is written to the deal's Misc3 for DB_Accept_Deal to find.
        [Fact]
        public void DB_Insert_Tranche_Deals_Request_RecordsTheRequestAndMarksTheDeal()
        {
            // MAXVAL of 40 is the highest request id so far, so the new request takes 40 + 1 = 41.
            _b.Rows("Tranche_Deals_Request", "MAXVAL:int", "40");
            const string d = " xmlns=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.DealActionLogDetails.DataContract\"";

            // The request type is a lower-case u and strXML is sent XML-escaped. The bound @strXML
            // is the unescaped <Deal/>, and the type stays lower-case.
            var (status, body) = Call("DB_Insert_Tranche_Deals_Request", "<DealInsertFnParamDTO><DealNo" + d + ">D-7</DealNo><EntityId" + d + ">1</EntityId>"
                + "<I_strRemark" + d + ">unwind</I_strRemark><LoginName" + d + ">rm1</LoginName><strReqType" + d + ">u</strReqType>"
                + "<strXML" + d + ">&lt;Deal/&gt;</strXML></DealInsertFnParamDTO>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Insert_Tranche_Deals_RequestResult>true<", body);
            string sql = _b.SqlOutput;
            // The new id and the request fields are bound in this order for the request insert.
            Assert.Contains("@ReqID=41 @DealNo=D-7 @strReqType=u @strXML=<Deal/> @LoginName=rm1", sql);
            Assert.Contains("set Remark=@I_strRemark,AuditTimestamp=getdate() where Note_Deal_Id=@DealNo", sql);
            // Besides the remark and timestamp, the deal gets Misc11 set to 'GT', and Misc3 gets
            // the new id 41 as text.
            Assert.Contains("set Misc11='GT'", sql);
            Assert.Contains("set Misc3='41'", sql);
        }
    }
}
