/*
 * Checks the generic scalar function call through the hosted SOAP endpoint. Each test sends one
 * execStr, then reads the HTTP status, the reply and the SQL text the fixture gathered.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>124_PelroRioServicesGenericInterface: the generic interface caller (GenericInterfaceCaller, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class GenericInterfaceCallerTests
    {
        private readonly BackEndFixture _b;

        public GenericInterfaceCallerTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Wraps execStr in the ExecGenericScalarFunction body and casts the HttpStatusCode to int
        /// for the asserts.
        /// </summary>
        private (int Status, string Body) Exec(string execStr)
        {
            var (status, body) = _b.Soap(_b.Address("124_PelroRioServicesGenericInterface", "GenericInterfaceCaller"), "IGenericInterfaceCaller",
                "ExecGenericScalarFunction", "<execStr>" + execStr + "</execStr>");
            return ((int)status, body);
        }

        [Fact]
        public void ExecGenericScalarFunction_RunsTheNamedFunctionWithTheParametersThatFollow()
        {
            _b.Rows("fn_GetRate", "Rate", "1.25");

            // The string splits on semicolons. The first part holds RATES and the function name,
            // and each later part holds a name and a value, so here the two parameters must give a
            // call naming @Ccy and @Tenor in that order.
            var (status, body) = Exec("RATES,fn_GetRate;@Ccy,USD;@Tenor,1M");

            Assert.True(status == 200, body);
            Assert.Contains("ExecGenericScalarFunctionResult>1.25<", body);
            Assert.Contains("SELECT DBO.[fn_GetRate] (@Ccy, @Tenor)", _b.SqlOutput);
        }

        // A parameter's value keeps its commas: only the first comma parts the name from the value.
        [Fact]
        public void ExecGenericScalarFunction_PassesAValueWithCommasWhole()
        {
            _b.Rows("fn_GetRate", "Rate", "1.25");

            var (status, body) = Exec("RATES,fn_GetRate;@Ccys,USD,EUR");

            Assert.True(status == 200, body);
            Assert.Contains("@Ccys=USD,EUR", _b.SqlOutput);
        }

        [Fact]
        public void ExecGenericScalarFunction_RefusesAParameterNameThatIsNoName()
        {
            // A parameter name of 1=1-- must fail with 500 before any SQL naming the function is
            // produced.
            var (status, body) = Exec("RATES,fn_GetRate;1=1--,USD");

            Assert.Equal(500, status);
            Assert.DoesNotContain("fn_GetRate", _b.SqlOutput);
        }
    }
}
