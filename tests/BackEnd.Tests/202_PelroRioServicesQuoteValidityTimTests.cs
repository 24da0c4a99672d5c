/*
 * Drives the SOAP quote validity timer operations. Call posts an envelope for the
 * IQuoteValidityTimer contract and fails the test on any non-200 status, so each test only
 * inspects the reply text and the logged SQL. Row and Queue build the list argument shared by the
 * insert/update and delete tests, and every row is fixed to entity 8 with a time of 30. The empty
 * cases are made by calling before any rows are seeded, or by passing a queue with no rows.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>202_PelroRioServicesQuoteValidityTim: the quote validity timer service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class QuoteValidityTimerTests
    {
        /// <summary>
        /// The d prefix that Queue declares is bound to this data contract namespace, so the
        /// elements Row writes resolve to DC_QuoteValidityTimer members.
        /// </summary>
        private const string Ns = "http://schemas.datacontract.org/2004/07/PelroRio.Services.Quote_Validity_Timer";
        private readonly BackEndFixture _b;

        public QuoteValidityTimerTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("202_PelroRioServicesQuoteValidityTim", "QuoteValidityTimer"), "IQuoteValidityTimer", operation, body);
            // Asserting here means every caller gets a reply already known to be a 200.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// The elements are written in alphabetical order, which is the order
        /// DataContractSerializer reads data members in when none of them sets Order.
        /// </summary>
        private static string Row(string id, string segment, string by)
        {
            return "<d:DC_QuoteValidityTimer><d:Created_By>" + by + "</d:Created_By><d:Customer_Segment>" + segment + "</d:Customer_Segment><d:Entity_Id>8</d:Entity_Id>"
                + "<d:ID>" + id + "</d:ID><d:Quote_Validity_Times>30</d:Quote_Validity_Times><d:Updated_By>" + by + "</d:Updated_By></d:DC_QuoteValidityTimer>";
        }

        /// <summary>
        /// The rows are wrapped in strAddQueue, which declares the prefix, and Entity_Id follows as
        /// a sibling parameter; with no rows the list is empty but still present.
        /// </summary>
        private static string Queue(params string[] rows)
        {
            return "<strAddQueue xmlns:d=\"" + Ns + "\">" + string.Concat(rows) + "</strAddQueue><Entity_Id>8</Entity_Id>";
        }

        // The entity's timers, read from the common database's QuoteValidityTimer table by the entity id.
        [Fact]
        public void GetQuoteValidityTimer_ListsTheEntitysTimers()
        {
            // Two rows for entity 8, so the reply must hold values from both, such as RETAIL from
            // the first row and 45 from the second.
            _b.Rows("QuoteValidityTimer", "ID,Entity_Id:bigint,Customer_Segment,Quote_Validity_Times:bigint,Created_At:datetime,Created_By,Updated_At:datetime,Updated_By",
                "1,8,RETAIL,30,2026-12-01,ops,2026-12-02,chk", "2,8,VIP,45,2026-12-01,ops,2026-12-02,chk");

            string body = Call("GetQuoteValidityTimer", "<Entity_Id>8</Entity_Id>");

            Assert.Contains("Customer_Segment>RETAIL<", body);
            Assert.Contains("Quote_Validity_Times>45<", body);
            Assert.Contains("Updated_By>chk<", body);
            Assert.Contains("@Entity_Id=8", _b.SqlOutput);
        }

        // Each row goes to the procedure in one transaction, committed when the last call succeeded; none: rolled back, false.
        [Fact]
        public void InsertUpdateQuoteValidityTimer_SavesEveryRowInOneTransaction()
        {
            string saved = Call("InsertUpdateQuoteValidityTimer", Queue(Row("1", "RETAIL", "ops"), Row("2", "VIP", "ops")));
            // The log is read before the empty call, so the commit assertions check the two-row
            // save.
            string sql = _b.SqlOutput;
            // An empty queue makes no procedure call, and the result is false with a rollback.
            string none = Call("InsertUpdateQuoteValidityTimer", Queue());

            Assert.Contains("InsertUpdateQuoteValidityTimerResult>true<", saved);
            Assert.Contains("USP_InsertUpdateQuoteValidityTimer @ID=1 @Entity_Id=8 @Customer_Segment=RETAIL @Quote_Validity_Times=30 @Created_By=ops @Updated_By=ops", sql);
            Assert.Contains("@ID=2 @Entity_Id=8 @Customer_Segment=VIP", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
            Assert.Contains("InsertUpdateQuoteValidityTimerResult>false<", none);
            Assert.Contains("ROLLBACK TRANSACTION", _b.SqlOutput);
        }

        /// <summary>
        /// Each queued row is deleted by its ID and entity; the check on ID 2 shows the second row
        /// reached the statement as well.
        /// </summary>
        [Fact]
        public void DeleteRow_DeletesEachRowByIdAndEntity()
        {
            string body = Call("DeleteRow", Queue(Row("1", "RETAIL", "ops"), Row("2", "VIP", "ops")));

            Assert.Contains("DeleteRowResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM PelroRioCommon..[QuoteValidityTimer]", sql);
            Assert.Contains("@ID=2 @Entity_Id=8", sql);
        }

        // A row of the same segment and time under another id is a duplicate; none is not.
        [Fact]
        public void CheckDuplicate_TrueWhenAnotherRowHasTheSegmentAndTime()
        {
            // The time is sent as "45 " with a trailing space, and the log shows
            // @Quote_Validity_Times=45, so it is trimmed or parsed before binding.
            string args = "<ID>3</ID><Entity_Id>8</Entity_Id><Customer_Segment>VIP</Customer_Segment><Quote_Validity_Times>45 </Quote_Validity_Times>";
            string none = Call("CheckDuplicate", args);
            // Seeded only after the first call, so that call answers false and the second answers
            // true.
            _b.Rows("QuoteValidityTimer", "Customer_Segment,Quote_Validity_Times:bigint", "VIP,45");
            string dup = Call("CheckDuplicate", args);

            Assert.Contains("CheckDuplicateResult>false<", none);
            Assert.Contains("CheckDuplicateResult>true<", dup);
            Assert.Contains("@Customer_Segment=VIP @Quote_Validity_Times=45 @ID=3 @Entity_Id=8", _b.SqlOutput);
        }
    }
}
