using Xunit;

namespace BackEnd.Tests
{
    /// <summary>218_PelroRio: the rule batch service (RuleBatch), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RuleBatchTests
    {
        private readonly BackEndFixture _b;

        public RuleBatchTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("218_PelroRio", "RuleBatch"), "IRuleBatch", operation, body);
            return ((int)status, answer);
        }

        // The product details are the first cell of the procedure's first row; the dates and mode go as they came.
        [Fact]
        public void GetProductDetails_AnswersTheFirstCell()
        {
            _b.Rows("USP_Get_RULFIX_Product_Details", "Details", "<Products><P Id=\"7\"/></Products>", "second");

            var (status, body) = Call("GetProductDetails", "<MinDate>2026-01-01</MinDate><MaxDate>2026-12-31</MaxDate><Mode>FIX</Mode>");

            Assert.True(status == 200, body);
            Assert.Contains("GetProductDetailsResult>&lt;Products&gt;&lt;P Id=\"7\"/&gt;&lt;/Products&gt;<", body);
            Assert.Contains("USP_Get_RULFIX_Product_Details @MinDate=2026-01-01 @MaxDate=2026-12-31 @Mode=FIX", _b.SqlOutput);
        }

        // No row: the service's fault, not an empty answer.
        [Fact]
        public void GetProductDetails_NoRowIsAFault()
        {
            var (status, body) = Call("GetProductDetails", "<MinDate>a</MinDate><MaxDate>b</MaxDate><Mode>FIX</Mode>");

            Assert.Equal(500, status);
            Assert.Contains("faultstring", body);
        }

        // The schedule rows of a note master's deal rules, their dates mapped by column name.
        [Fact]
        public void GetScheduleDetails_MapsTheScheduleRows()
        {
            _b.Rows("Rule_Schedule", "RS_Schedule_Date:datetime,RS_Schedule_PreDate:datetime", "2026-03-31,2026-01-01", "2026-06-30,2026-04-01");

            var (status, body) = Call("GetScheduleDetails", "<NoteMasterID>42</NoteMasterID><RuleDate>2026-05-01</RuleDate>");

            Assert.True(status == 200, body);
            Assert.Contains("RS_Schedule_Date>2026-06-30T00:00:00<", body);
            Assert.Contains("RS_Schedule_PreDate>2026-04-01T00:00:00<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("RM.RM_Rule_Level = 'DEAL'", sql);
            Assert.Contains("@NoteMasterID=42 @RuleDate=2026-05-01", sql);
        }

        // A login's entity id from LOGIN.
        [Fact]
        public void GetEntityID_ReadsTheLoginsEntity()
        {
            _b.Rows("LOGIN", "Login_Entity_Id:int,L_Id", "5,ann", "9,bob");

            var (status, body) = Call("GetEntityID", "<UserID>bob</UserID>");

            Assert.True(status == 200, body);
            Assert.Contains("GetEntityIDResult>9<", body);
        }
    }
}
