using System.Security;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>048_PelroRioServicesConfigurableFIXE: the FIX expressions compiler service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ConfigurableFIXExpressionsTests
    {
        private readonly BackEndFixture _b;

        public ConfigurableFIXExpressionsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) GenerateDLL(string fields, params string[] views)
        {
            string body = "<XML>" + SecurityElement.Escape("<expressionList>" + fields + "</expressionList>") + "</XML>"
                + "<Views xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:string>" + string.Join("</a:string><a:string>", views) + "</a:string></Views>";
            var (status, answer) = _b.Soap(_b.Address("048_PelroRioServicesConfigurableFIXE", "Service_ConfigurableFIXExpressions"),
                "IService_ConfigurableFIXExpressions", "GenerateDLL", body);
            return ((int)status, answer);
        }

        // The compiled class holds the loaded assembly (CompilerResults), which the answer can't carry: a compiled
        // expression list gets as far as that, a fault naming the assembly's type.
        [Fact]
        public void GenerateDLL_CompilesEachExpressionAsAMethodOfTheViews()
        {
            var (status, body) = GenerateDLL("<field name='Px'>if (Deal.Rate &gt; Leg.Rate) return \"up\";</field><field name='Qty'>if (Leg.Qty == 0) return \"none\";</field>",
                "Deal", "Leg");

            Assert.True(status == 500, body);
            Assert.Contains("RuntimeAssembly", body);
        }

        [Fact]
        public void GenerateDLL_FaultsWithTheCompilerErrors_ButCompilesWhatOnlyWarns()
        {
            var (errorStatus, error) = GenerateDLL("<field name='Px'>if (Trade.Rate &gt; 1) return \"up\";</field>", "Deal");
            // An expression that returns leaves the appended 'return "";' unreachable: a warning only, so it compiles.
            var (warnStatus, warned) = GenerateDLL("<field name='Px'>return Deal.Rate.ToString();</field>", "Deal");

            // (Mono answers the compiler's errors, an ApplicationException, as an internal fault.)
            Assert.True(errorStatus == 500, error);
            Assert.Contains("InternalServiceFault", error);
            Assert.True(warnStatus == 500, warned);
            Assert.Contains("RuntimeAssembly", warned);
        }
    }
}
