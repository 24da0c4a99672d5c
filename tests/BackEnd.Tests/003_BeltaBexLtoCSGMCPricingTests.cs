using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>003_BeltaBexLtoCSGMCPricing (with 186_ParserCSWithIndent's converter), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BeltaBexLtoCSGMCPricingTests
    {
        private const string Part = "003_BeltaBexLtoCSGMCPricing";
        private readonly BackEndFixture _b;

        public BeltaBexLtoCSGMCPricingTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Convert(string script)
        {
            var (status, body) = _b.Soap(_b.Address(Part, "PelriVo_GMCParser"), "IPelriVo_GMCParser", "Get_GMC_CS",
                "<BeltaBexLsource>" + WebUtility.HtmlEncode(script) + "</BeltaBexLsource>");
            Assert.Equal(200, (int)status);
            int start = body.IndexOf("<Get_GMC_CSResult>") + "<Get_GMC_CSResult>".Length;
            return WebUtility.HtmlDecode(body.Substring(start, body.IndexOf("</Get_GMC_CSResult>") - start));
        }

        // A declaration takes its type from its value, a statement ends with ';', if/elseif/else become braced
        // blocks indented a space a level, NOT is '!', a call's text is kept without spaces, True is true and a
        // lower-case true a name, written as it stands.
        [Fact]
        public void Get_GMC_CS_ConvertsTheScriptIntoCSharp()
        {
            Assert.Equal("int x = 1;\ny = x + 2;\nalive = true;\nup = true;\nif (y > 3)\n{\n z = y * 2;\n}\nelse if(y == 3)\n{\n z = !y;\n}\nelse\n{\n z = f(x,y);\n}\n",
                Convert("create x = 1\ny = x + 2\nalive = true\nup = True\nif y > 3:\n\tz = y * 2\nelseif y == 3:\n\tz = NOT y\nelse:\n\tz = f(x, y)\n"));
        }

        // A list of booleans is an array of C# literals, and NOT negates the whole of a group, its OR written ||.
        [Fact]
        public void Get_GMC_CS_WritesABooleanListAndANegatedGroup()
        {
            Assert.Equal("bool[] f =  { true,false };\nz = !( a || b );\n", Convert("create f = [True, False]\nz = NOT (a OR b)\n"));
        }

        // The parser writes a syntax error to the standard error and the converter goes on with what it recovered;
        // a character the lexer does not know answers with the script unchanged.
        [Fact]
        public void Get_GMC_CS_ReportsASyntaxErrorAndGoesOn()
        {
            var error = new StringWriter();
            TextWriter was = Console.Error;
            Console.SetError(error);
            try
            {
                Assert.Equal("x = ( 1 +  );\ny = 3;\n", Convert("x = (1 + 2\ny = 3\n"));
            }
            finally
            {
                Console.SetError(was);
            }
            Assert.Contains(@"line 1:-1 no viable alternative at input '2\n'", error.ToString());
            Assert.Equal("x = 1 $ 2\n", Convert("x = 1 $ 2\n"));
        }

        // 186's program converts the sample script its Main holds (its last if lacks a ')', which the parser reports).
        [Fact]
        public void Program_ConvertsItsSampleScript()
        {
            var run = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "186_ParserCSWithIndent.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            run.StandardInput.Close();
            string output = run.StandardOutput.ReadToEnd(), error = run.StandardError.ReadToEnd();
            run.WaitForExit();
            Assert.StartsWith("WorstShareIndex = getWorstPerforming(InitialSpotList,spot_sim);\n", output);
            Assert.Contains("\n if (CouponType == \"Snowball Coupon\")\n {\n  DueCoupons = DueCoupons + 1;\n }\n", output);
            Assert.Contains("\n    KODay = tenor;\n    KOFlag = true;\n", output);
            Assert.Contains("line 52:-1 missing ')' at ':'", error);
        }
    }
}
