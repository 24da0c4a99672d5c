using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>123_PelroRioServiceFXCommonFunction, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class FXCommonFunctionTests
    {
        private const string Part = "123_PelroRioServiceFXCommonFunction";
        private readonly BackEndFixture _b;

        public FXCommonFunctionTests(BackEndFixture b)
        {
            _b = b;
        }

        private double CompoundedIR1(string days, string basis365, string backward)
        {
            var (status, body) = _b.Soap(_b.Address(Part, "FXCalculations"), "IFXCalculations", "GetCompoundedIR1",
                "<Time_Days>" + days + "</Time_Days><YearBasis>360</YearBasis><IR_Annualized>5</IR_Annualized>"
                + "<DCDDEN_IRCompoundingUsing365Basis>" + basis365 + "</DCDDEN_IRCompoundingUsing365Basis>"
                + "<DCDDEN_BackwardCompatibilityEnabled>" + backward + "</DCDDEN_BackwardCompatibilityEnabled>");
            Assert.True(200 == (int)status, body);
            return double.Parse(Regex.Match(body, "GetCompoundedIR1Result>([^<]*)<").Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void GetCompoundedIR1_TurnsTheSimpleRateIntoTheContinuousOneThroughPelroRioMath()
        {
            // 5% simple for 90 days on 360: ln(1 + 90/360 * 5%) annualised on 360 days.
            Assert.Equal(Math.Log(1.0125) * 360 / 90 * 100, CompoundedIR1("90", "false", "false"), 6);
        }

        [Fact]
        public void GetCompoundedIR1_365BasisAndBackwardCompatibilityChangeTheDays()
        {
            Assert.Equal(Math.Log(1.0125) * 365 / 90 * 100, CompoundedIR1("90", "true", "false"), 6);
            // Backward compatibility reads the days as on 365 and rescales them to the year basis.
            double t = 90.0 / 365 * 360;
            Assert.Equal(Math.Log(1 + t / 360 * 0.05) * 360 / t * 100, CompoundedIR1("90", "false", "true"), 6);
        }
    }
}
