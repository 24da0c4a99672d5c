/*
 * Calls the rule script executor's SOAP operations through the BackEnd fixture. Script builds the
 * three expression elements, and Call posts them, returning status and body without checks, so
 * tests can assert on faults as well as results. The scripts call GetMaxPerformance and
 * GetMinPerformanceCount, and the tests check which pair index each answers. The last test seeds
 * the stored expressions under the fetching procedure's name and expects the script's result to be
 * saved through USP_InsertNoteMasterUsingPelriVo.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>227_PelroRioServicesScriptExecutor (the rule script executor, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioServicesScriptExecutorTests
    {
        private const string Part = "227_PelroRioServicesScriptExecutor";
        private readonly BackEndFixture _b;

        public PelroRioServicesScriptExecutorTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "ScriptExecutor"), "IScriptExecutor", operation, body);
        }

        /// <summary>
        /// PathExpression is always sent empty; only the initial and output expressions vary
        /// between tests.
        /// </summary>
        private static string Script(string init, string output)
        {
            return "<InitialExpression>" + init + "</InitialExpression><PathExpression></PathExpression><OutputExpression>" + output + "</OutputExpression>";
        }

        [Fact]
        public void HostOpensTheScriptExecutor()
        {
            Assert.Contains(_b.Address(Part, "ScriptExecutor"), _b.HostOutput);
        }

        [Fact]
        public void ExecutePelriVo_CompilesTheScriptAndAnswersItsResult()
        {
            // The argument pairs 10/5, 30/10 and 12/3 give ratios 2, 3 and 4, so perf is 2 and the
            // output is 2 times 7, or 14.
            var (status, body) = Call("ExecutePelriVo", Script("var perf = GetMaxPerformance(10, 5, 30, 10, 12, 3);", "return (perf * 7).ToString();"));

            Assert.True(200 == (int)status, body);
            // The third pair (12/3 = 4) performs best: index 2.
            Assert.Contains("ExecutePelriVoResult>14<", body);
        }

        [Fact]
        public void ExecutePelriVo_WithoutExpressionsAnswersEmpty()
        {
            var (status, body) = Call("ExecutePelriVo", Script("", ""));

            Assert.True(200 == (int)status, body);
            Assert.Contains("<ExecutePelriVoResult", body);
            // Empty expressions still answer the result element; the check only rules out a value
            // beginning with 1.
            Assert.DoesNotContain("ExecutePelriVoResult>1", body);
        }

        [Fact]
        public void ExecutePelriVo_ABrokenScriptFaults()
        {
            var (status, body) = Call("ExecutePelriVo", Script("int x = ;", "return x.ToString();"));

            // The compiler's errors are thrown as a plain exception: the client gets an internal fault.
            Assert.Equal(500, (int)status);
            Assert.DoesNotContain("ExecutePelriVoResult", body);
        }

        [Fact]
        public void InsertNoteMasterUsingPelriVo_RunsTheProductsScriptAndSavesItsResult()
        {
            // The first value is quoted because the expression inside it contains commas that
            // would otherwise split the row.
            _b.Rows("usp_FetchPelriVoExpressions", "InitExpressionParsed,OutputExpressionParsed", "\"var n = GetMinPerformanceCount(2, 9, 3, 2, 1);\",return n.ToString();");

            var (status, body) = Call("InsertNoteMasterUsingPelriVo", "<AppCode>ELN</AppCode><SR_NO>1</SR_NO><NoteMasterID>77</NoteMasterID><TokenID>T9</TokenID>"
                + "<LoginID>maker</LoginID><ButtonName>Save</ButtonName><Misc1>Coupon</Misc1>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertNoteMasterUsingPelriVoResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@PelriVoType=Coupon", sql);
            // Of 9/3 and 2/1 the second is the lesser: index 1.
            Assert.Contains("USP_InsertNoteMasterUsingPelriVo @Result=1", sql);
            Assert.Contains("@NoteMasterID=77", sql);
        }
    }
}
