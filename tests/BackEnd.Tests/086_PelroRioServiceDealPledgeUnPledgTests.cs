/*
 * Drives the tranche deal pledge service over SOAP through the shared BackEnd fixture. Each test
 * seeds table rows with Rows, sends one operation through Call, and then checks both the returned
 * body and the SQL and parameter text the fixture gathers in SqlOutput. Call builds the endpoint
 * address from this part's folder name and the service name, and passes the contract name
 * IPledgeUnPledge, so every operation here goes to one endpoint. Req builds the payload shared by
 * the write operations, where only the wrapper element and the pledge mode change between calls.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>086_PelroRioServiceDealPledgeUnPledg: the tranche deal pledge/unpledge service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PledgeUnPledgeTests
    {
        /// <summary>
        /// Fixture shared by the "BackEnd" collection and handed in by xUnit. Every test reads its
        /// SqlOutput right after a call.
        /// </summary>
        private readonly BackEndFixture _b;

        public PledgeUnPledgeTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation to this part's PledgeUnPledge endpoint and casts the HTTP status to
        /// int, so the asserts can compare it with 200 directly.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("086_PelroRioServiceDealPledgeUnPledg", "PledgeUnPledge"), "IPledgeUnPledge", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// Wraps the deal fields in the element given by name, with the DataContract namespace
        /// under the prefix d. Every caller gets deal D-7, loan account LN-1 and user ops1, so the
        /// mode alone picks the path: "PLEDGE" for a full pledge, "updrem" for the remarks-only
        /// update, and empty for unpledge and suspend.
        /// </summary>
        private static string Req(string name, string mode) =>
            "<" + name + " xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.Deal_PledgeUnPledge.DataContract\"><d:DealNo>D-7</d:DealNo>"
            + "<d:strDate>2026-03-02T00:00:00</d:strDate><d:strLoanAccNo>LN-1</d:strLoanAccNo><d:strPledgeMode>" + mode + "</d:strPledgeMode>"
            + "<d:strRemark>held</d:strRemark><d:strUser>ops1</d:strUser></" + name + ">";

        // Reads of one deal's rows: Get_Pledge_Details, Get_Suspend_Details, Get_Certificate_Details, Get_UnPledge_Details,
        // Get_UnSuspend_Details, Get_Details, Get_Entity_Details; an empty table answers null.
        [Fact]
        public void Get_Pledge_Details_MapsTheDealRowsAndNoneIsNull()
        {
            // The column list uses name:type for typed columns, here Nominal_Amt as decimal. The
            // one row is deal D-7 flagged Y as a tranche.
            _b.Rows("Note_Deals", "Customer_Name,Note_Product_Name,Nominal_Amt:decimal,Note_Deal_Id,Tranche_YN_Flag", "Lee,Tranche A,5000,D-7,Y");

            var (status, body) = Call("Get_Pledge_Details", "<DealNo>D-7</DealNo>");
            // A deal number with no seeded row, so its answer must not carry the seeded customer.
            var (_, none) = Call("Get_Pledge_Details", "<DealNo>D-8</DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("Customer_Name>Lee<", body);
            Assert.Contains("Note_Product_Name>Tranche A<", body);
            Assert.DoesNotContain("Lee", none);
            // The deal number must be bound as a parameter on the ND alias of the deals table.
            Assert.Contains("ND.Note_Deal_Id=@DealNo", _b.SqlOutput);
        }

        [Fact]
        public void DealPledge_InsertsThePledgeOfADealWithoutOneAndUpdatesAnExistingOne()
        {
            // No pledge row is seeded yet, so this first call takes the insert path.
            var (status, fresh) = Call("DealPledge", Req("DealPledge_Req", "PLEDGE"));
            // Kept before the second call so the insert assertions below read what the first call
            // produced.
            string inserted = _b.SqlOutput;
            // Seeding a pledge row for D-7 makes the second call find an existing pledge, so it
            // takes the update path instead.
            _b.Rows("Tranche_Pledge_Details", "PD_Deal_Id,PD_Loan_Remark,Misc1", "D-7,old,LN-0");
            var (_, again) = Call("DealPledge", Req("DealPledge_Req", "PLEDGE"));

            Assert.True(status == 200, fresh);
            Assert.Contains("DealPledgeResult>true<", fresh);
            // The insert path marks the deal collateralised, inserts the pledge row and writes a
            // log row for it.
            Assert.Contains("SET Collateralised_YN= 'Y'", inserted);
            Assert.Contains("..tranche_pledge_details (PD_Deal_ID,  PD_Pledged_At", inserted);
            Assert.Contains("..Tranche_pledge_details_log  (Pd_Pledge_ID", inserted);
            Assert.Contains("DealPledgeResult>true<", again);
            // The update path clears the unpledged-by column of the existing pledge, so the deal
            // counts as pledged again.
            Assert.Contains("SET PD_UNPLEDGED_BY=NULL", _b.SqlOutput);
        }

        [Fact]
        public void DealPledge_UpdRemUpdatesOnlyTheRemarks()
        {
            // With the lower-case mode "updrem", only the log is written under a row lock, and the
            // deal's collateral flag is never touched.
            var (status, body) = Call("DealPledge", Req("DealPledge_Req", "updrem"));

            Assert.True(status == 200, body);
            Assert.Contains("DealPledgeResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Tranche_pledge_details_log  With(Rowlock)", sql);
            Assert.DoesNotContain("Collateralised_YN", sql);
        }

        // Deal_UnPledge, DealSuspend and DealUnSuspend each update the deal (and the unpledge its pledge and log) in one transaction.
        [Fact]
        public void Deal_UnPledge_ReleasesThePledgeAndLogsIt()
        {
            // The mode is empty here, and unpledge and suspend are checked together against one
            // SQL capture.
            var (status, body) = Call("Deal_UnPledge", Req("DealPledge_Req", ""));
            var (_, suspend) = Call("DealSuspend", Req("DealPledge_Req", ""));

            Assert.True(status == 200, body);
            Assert.Contains("Deal_UnPledgeResult>true<", body);
            Assert.Contains("DealSuspendResult>true<", suspend);
            string sql = _b.SqlOutput;
            Assert.Contains("SET PD_UNPLEDGED_BY =@strUser", sql);
            // The unpledge records the releasing user as a bound parameter and writes the 'N','O'
            // pair, the suspend sets suspend_YN, and the loan account LN-1 is bound as @Reason.
            Assert.Contains("'N','O'", sql);
            Assert.Contains("suspend_YN ='Y'", sql);
            Assert.Contains("@Reason=LN-1", sql);
        }

        [Fact]
        public void Build_Tranche_Deals_sql_FiltersByTheDateTypeAndGivenIds()
        {
            // A deal for customer 55 on entity 2, flagged as both a tranche and active.
            _b.Rows("Note_Deals", "Note_Deal_Id,Customer_Id,ND_Entity_ID,Tranche_YN_Flag,Active_YNFlag", "D-7,55,2,Y,Y");
            const string ns = " xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.Deal_PledgeUnPledge.DataContract\"";

            // DealId is sent empty, so its filter must be left out, while the customer id and the
            // "Maturity Date" type each add a clause.
            var (status, body) = Call("Build_Tranche_Deals_sql", "<TrancheDealsReq" + ns + "><d:CustId>55</d:CustId><d:DateType>Maturity Date</d:DateType>"
                + "<d:DealId></d:DealId><d:EntityId>2</d:EntityId><d:strFromDt>2026-01-01</d:strFromDt><d:strToDt>2026-12-31</d:strToDt></TrancheDealsReq>");

            Assert.True(status == 200, body);
            Assert.Contains("Note_Deal_Id>D-7<", body);
            string sql = _b.SqlOutput;
            // "Maturity Date" picks the maturity column, compared as an 11-character nvarchar
            // between the from and to parameters.
            Assert.Contains("convert(nvarchar(11),ND.Maturity_Date)) between", sql);
            Assert.Contains("AND ND.Customer_Id =@CustId", sql);
            Assert.DoesNotContain("AND ND.Note_Deal_Id =@DealId", sql);
            // The from date is bound exactly as it was sent.
            Assert.Contains("@strFromDt=2026-01-01", sql);
        }
    }
}
