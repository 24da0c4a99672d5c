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

        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.Service.FXCommonFunction";

        private string Call(string service, string contract, string op, string body)
        {
            var (status, text) = _b.Soap(_b.Address(Part, service), contract, op, body);
            Assert.True(200 == (int)status, text);
            return text;
        }

        // The value of the first element of that name in a SOAP answer (any prefix).
        private static string Val(string body, string name)
        {
            return Regex.Match(body, "<(\\w+:)?" + name + ">([^<]*)<").Groups[2].Value;
        }

        private static double Num(string body, string name)
        {
            return double.Parse(Val(body, name), CultureInfo.InvariantCulture);
        }

        private string Strike(string op, string points)
        {
            return Val(Call("FXCalculations", "IFXCalculations", op, "<Spotrate>1.3</Spotrate><" + (op == "CalculateStrikePoints" ? "Strikerate" : "Strikepoints") + ">" + points
                + "</" + (op == "CalculateStrikePoints" ? "Strikerate" : "Strikepoints") + "><Pointshift>4</Pointshift><CallPut>put</CallPut><Productcode>DCD</Productcode><Mode>M</Mode><iEntityID>1231</iEntityID><iProductId>1</iProductId>"), op + "Result");
        }

        [Fact]
        public void StrikePoints_PutSignFollowsTheDCDKeyOneWayAndTheOPTKeyTheOther()
        {
            // DCD key on: a PUT measures spot - strike; OPT key off: the points are always added.
            _b.Settings("DCDConvertNegativeStrikePointsToPositive,Y,1231,N", "OPTConvertNegativeStrikePointsToPositive,N,1231,N");
            Assert.Equal(100m, decimal.Parse(Strike("CalculateStrikePoints", "1.29"), CultureInfo.InvariantCulture));
            Assert.Equal(1.31m, decimal.Parse(Strike("CalculateStrikeFromStrikePoints", "100"), CultureInfo.InvariantCulture));
            _b.Settings("DCDConvertNegativeStrikePointsToPositive,N,1231,N", "OPTConvertNegativeStrikePointsToPositive,Y,1231,N");
            Assert.Equal(-100m, decimal.Parse(Strike("CalculateStrikePoints", "1.29"), CultureInfo.InvariantCulture));
            Assert.Equal(1.29m, decimal.Parse(Strike("CalculateStrikeFromStrikePoints", "100"), CultureInfo.InvariantCulture));
        }

        private const string Swap = "<a:Spotrate>1.1</a:Spotrate><a:IR1>2</a:IR1><a:IR2>5</a:IR2><a:ForwardDays>90</a:ForwardDays><a:DepoYearBasis>360</a:DepoYearBasis>"
            + "<a:AltYearBasis>360</a:AltYearBasis><a:DecimalRate>4</a:DecimalRate><a:PointShift>4</a:PointShift>";

        [Fact]
        public void SwapPointsAndForwardRate_DiscountByTheLegThatTheCallPutFlagNames()
        {
            // PUT: 1.10 x (2% x 0.25 - 5% x 0.25) / (1 + 5% x 0.25) x 10^4.
            string put = Call("FXCalculations", "IFXCalculations", "SwapPointsCalculations",
                "<ObjSwap xmlns:a=\"" + Dc + ".DataContract\">" + Swap + "<a:CPFlag>PUT</a:CPFlag></ObjSwap>");
            Assert.Equal(1.1 * (0.005 - 0.0125) / 1.0125 * 1e4, Num(put, "SwapPointsCalculationsResult"), 6);
            // CALL, not a metal deal: spot + 1.10 x (0.0125 - 0.005) / 1.005.
            string fwd = Call("FXCalculations", "IFXCalculations", "ForwardRateCalculations",
                "<objFwd xmlns:a=\"" + Dc + ".DataContract\">" + Swap + "<a:CPFlag>CALL</a:CPFlag><a:DepoCcy>EUR</a:DepoCcy><a:AltCcy>USD</a:AltCcy><a:Mode>M</a:Mode>"
                + "<a:EntityID>1231</a:EntityID><a:ProductID>1</a:ProductID><a:Is_Metal_Deal>false</a:Is_Metal_Deal></objFwd>");
            Assert.Equal(1.1 + 1.1 * 0.0075 / 1.005, Num(fwd, "ForwardRateCalculationsResult"), 9);
        }

        [Fact]
        public void CalculateDCDTaxAmount_TaxesTheBoardRateInterestAndFloorsANegativeOneAtZero()
        {
            _b.Settings("UseTaxThreshold,Y,1232,N");
            string body = Call("FXCalculations", "IFXCalculations", "CalculateDCDTaxAmount", "<objReq xmlns:a=\"" + Dc + "\"><a:sTaxOn>Customer BoardRate</a:sTaxOn>"
                + "<a:dInterestAmountDepoCcy>9999</a:dInterestAmountDepoCcy><a:dOrdinaryInterestAmountDepoCcy>1000</a:dOrdinaryInterestAmountDepoCcy>"
                + "<a:dOrdinaryInterestAmountDepoCcy_NR>-5</a:dOrdinaryInterestAmountDepoCcy_NR><a:dTaxRate>15</a:dTaxRate><a:EntityID>1232</a:EntityID></objReq>");
            Assert.Equal(1000, Num(body, "dTaxableAmount"));
            Assert.Equal(150, Num(body, "dTaxAmount"));
            Assert.Equal(0, Num(body, "dTaxableAmount_NR"));
            Assert.Equal(0, Num(body, "dTaxAmount_NR"));
        }

        private double AltCcy(string cp, string factor)
        {
            return Num(Call("FXCalculations", "IFXCalculations", "CalculateAmounts_AltCcy", "<Investment_Amount>1000000</Investment_Amount><CPFlag>" + cp
                + "</CPFlag><Strike_Rate>125</Strike_Rate><SpotFactor>" + factor + "</SpotFactor><Rounding_Method></Rounding_Method><Rounding_Decimals>2</Rounding_Decimals>"), "CalculateAmounts_AltCcyResult");
        }

        [Fact]
        public void CalculateAmounts_AltCcy_ScalesTheStrikeByTheSpotFactorAndMultipliesForACallDividesForAPut()
        {
            Assert.Equal(1250000, AltCcy("Call", "100"), 6);
            Assert.Equal(800000, AltCcy("PUT", "100"), 6);
            // A zero factor counts as 1.
            Assert.Equal(8000, AltCcy("PUT", "0"), 6);
        }

        [Fact]
        public void FXAmountCalculations_PremiumsSpreadAndDeltaComeFromTheNotionalAndItsAltAmount()
        {
            // EUR 1,000,000 at strike 1.2 -> USD 1,200,000; premiums 1.5% / 2% of EUR, 0.5% of USD; delta 50% of the cpty premium, at spot 1.1.
            string body = Call("FXCalculations", "IFXCalculations", "FXAmountCalculations", "<oreqFXAmountCalculations xmlns:a=\"" + Dc + "\"><a:AltCcy>USD</a:AltCcy>"
                + "<a:CPFlag>CALL</a:CPFlag><a:CptyPremium>1.5</a:CptyPremium><a:CptyPremium2>0.5</a:CptyPremium2><a:CustPremium>2</a:CustPremium>"
                + "<a:DCDDEN_CaptureHighPrecisionDeltaAmount>N</a:DCDDEN_CaptureHighPrecisionDeltaAmount><a:DecimalAmount1>2</a:DecimalAmount1><a:DecimalAmount2>2</a:DecimalAmount2>"
                + "<a:Delta>50</a:Delta><a:DepoCcy>EUR</a:DepoCcy><a:NotionaAltCcyStandardPairYN></a:NotionaAltCcyStandardPairYN><a:NotionalCcy>EUR</a:NotionalCcy>"
                + "<a:NotionalDepo>1000000</a:NotionalDepo><a:NotionalPremCcyAssetOrder></a:NotionalPremCcyAssetOrder><a:OtherAmountRoundingMethod></a:OtherAmountRoundingMethod>"
                + "<a:PremiumCcy>EUR</a:PremiumCcy><a:PremiumSpread>0.1</a:PremiumSpread><a:SpotFactor>1</a:SpotFactor><a:SpotRate>1.1</a:SpotRate><a:StrikeRate>1.2</a:StrikeRate>"
                + "</oreqFXAmountCalculations>");
            Assert.Equal(1200000, Num(body, "fNotionalAltAmt"), 6);
            Assert.Equal(15000, Num(body, "fOptionPremiumAmt1"), 6);
            Assert.Equal(6000, Num(body, "fOptionPremiumAmt2"), 6);
            Assert.Equal(20000, Num(body, "fCustOptionPremiumAmt1"), 6);
            Assert.Equal(1000, Num(body, "fPremiumSpreadDepo"), 6);
            Assert.Equal(7500, Num(body, "fDeltaAmountDepo"), 6);
            Assert.Equal(8250, Num(body, "fDeltaAmountAlt"), 6);
        }

        private string ClientPremium(string solveFor, string direction)
        {
            return Call("FXCalculations", "IFXCalculations", "CalculateClientPremiumAndMarginAmountsUsingIBPremiumAmount", "<oreqreqCusomerPremCalculations xmlns:a=\"" + Dc + "\">"
                + "<a:CustomerPremium>1200</a:CustomerPremium><a:Direction>" + direction + "</a:Direction><a:IBPremium>1000</a:IBPremium>"
                + "<a:NotionaAltCcyStandardPairYN>N</a:NotionaAltCcyStandardPairYN><a:NotionalDepo>1000000</a:NotionalDepo><a:NotionalPremCcyStandardPairYN>Y</a:NotionalPremCcyStandardPairYN>"
                + "<a:RMMargin>50</a:RMMargin><a:SolveFor>" + solveFor + "</a:SolveFor><a:SpotRate>1.1</a:SpotRate><a:StrikeRate>1.25</a:StrikeRate></oreqreqCusomerPremCalculations>");
        }

        [Fact]
        public void ClientPremiumAndMargin_SolveThePremiumFromTheMarginOrTheMarginFromThePremium()
        {
            string premium = ClientPremium("PREMIUM", "SELL");
            Assert.Equal(950, Num(premium, "fCustOptionPremiumAmt1"));
            Assert.Equal(1100, Num(premium, "fOptionPremiumAmt2"), 6);        // standard pair: x spot
            Assert.Equal(800000, Num(premium, "fNotionalAltAmt"), 6);         // not standard: / strike
            Assert.Equal(-2200, Num(ClientPremium("MARGIN", "RECEIVES|RECEIVES"), "fPremiumSpreadDepo"));
        }

        private string SysSetup(string op, string body)
        {
            return Val(Call("FXSysSetupFunction", "IFXSysSetupFunction", op, body), op + "Result");
        }

        [Fact]
        public void FormatNotional_ExpandsTheUnitSuffix()
        {
            Assert.Equal("1500", SysSetup("FormatNotional", "<Amount>1500</Amount>"));
            Assert.Equal(2500000m, decimal.Parse(SysSetup("FormatNotional", "<Amount>2.5m</Amount>"), CultureInfo.InvariantCulture));
            Assert.Equal(500m, decimal.Parse(SysSetup("FormatNotional", "<Amount>.5K</Amount>"), CultureInfo.InvariantCulture));
            Assert.Equal(2.5m, decimal.Parse(SysSetup("FormatNotional", "<Amount>250P</Amount>"), CultureInfo.InvariantCulture));
            Assert.Equal("", SysSetup("FormatNotional", "<Amount>3X</Amount>"));
        }

        [Fact]
        public void GetHardMaturityDays_CountsWeeksAsSevenAndMonthsAndYearsOnTheCalendar()
        {
            Assert.Equal("14", SysSetup("GetHardMaturityDays", "<Days>2w</Days><TradeDate>2024-01-31</TradeDate>"));
            Assert.Equal("29", SysSetup("GetHardMaturityDays", "<Days>1M</Days><TradeDate>2024-01-31</TradeDate>"));
            Assert.Equal("366", SysSetup("GetHardMaturityDays", "<Days>1Y</Days><TradeDate>2024-01-01</TradeDate>"));
            Assert.Equal("0", SysSetup("GetHardMaturityDays", "<Days>XD</Days><TradeDate>2024-01-01</TradeDate>"));
        }

        [Fact]
        public void BarrierValidations_SendsAnEmptyBarrierAsZeroToTheDatabaseFunction()
        {
            _b.Rows("Barrier_Validation_Message", "Msg", "Lower barrier must be below spot");
            string body = Call("FXValidateData", "IFXValidateData", "BarrierValidations",
                "<Strike>1.3</Strike><SpotRate>1.25</SpotRate><UpperBarrier></UpperBarrier><LowerBarrier>1.2</LowerBarrier><ProductType>KO</ProductType>");
            Assert.Equal("Lower barrier must be below spot", Val(body, "BarrierValidationsResult"));
            Assert.Matches("Barrier_Validation_Message.*@UpperBarrier=0\\b.*@LowerBarrier=1.2", _b.SqlOutput);
        }

        [Fact]
        public void ActivateLowerUpperBarrier_JoinsTheTwoDatabaseFunctionsIntoOneRow()
        {
            _b.Rows("FXB_ActivateLowerBarrier", "V", "Y");
            _b.Rows("FXB_ActivateUpperBarrier", "V", "N");
            string body = Call("FXValidateData", "IFXValidateData", "ActivateLowerUpperBarrier", "<ExoticCode>DKO</ExoticCode>");
            Assert.Equal("Y", Val(body, "ActivateLowerBarrier"));
            Assert.Equal("N", Val(body, "ActivateUpperBarrier"));
        }

        [Fact]
        public void ExceptionRulesValidation_TakesTheFirstRuleAndShortensWarningToW()
        {
            _b.Settings("CaptureExceptionByDocumentType,Y,1233,N");
            _b.Rows("Usp_get_exceptionsrules", "ExceptionType,Remarks", "Warning,Yield above limit", "Block,Other rule");
            string body = Call("FXValidateData", "IFXValidateData", "ExceptionRulesValidation", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\">"
                + "<a:DepoCcy>EUR</a:DepoCcy><a:EntityId>1233</a:EntityId><a:ProductID>1</a:ProductID><a:Mode>M</a:Mode></ObjReq>");
            Assert.Equal("W", Val(body, "ExceptionType"));
            Assert.Equal("Yield above limit", Val(body, "Remarks"));
            Assert.Equal("1", Val(body, "status"));
            Assert.Matches("Usp_get_exceptionsrules.*@bCaptureExceptionByDocumentType=Y", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_Spot_Bid_Rate_ReadsTheBidOutputOfTheProcedure()
        {
            _b.Rows("Get_Bid_Ask_Rate", "Bid_Rate,Ask_Rate", "1.1012,1.1015");
            string body = Call("FXRate", "IFXRate", "DB_Get_Spot_Bid_Rate", "<I_StandardPair>EUR - USD</I_StandardPair><I_ProductCode>DCD</I_ProductCode><I_Mode>M</I_Mode>");
            Assert.Equal(1.1012, Num(body, "DB_Get_Spot_Bid_RateResult"));
        }

        [Fact]
        public void EnhancedYieldAndTotalYieldUsingPremium_GrossesUpThePremiumOverTheDaysInPercent()
        {
            _b.Settings("CustomerYieldRoundingDecimals,4,1234,4", "DCDMOD_UseMathClassRoundingFunction,Y,1234,N");
            string body = Call("FXCalculations", "IFXCalculations", "EnhancedYieldAndTotalYieldUsingPremium", "<objReq xmlns:a=\"" + Dc + "\"><a:premium>0.01</a:premium>"
                + "<a:BoardRate>0.02</a:BoardRate><a:T_days>90</a:T_days><a:CcyBasis>360</a:CcyBasis><a:ExcludeRMMarginFromInternalCost>N</a:ExcludeRMMarginFromInternalCost>"
                + "<a:EntityID>1234</a:EntityID></objReq>");
            // (2% + 1% x 360/90) / (1 - 1%); the total adds the premium scaled up by the 4-decimal yield.
            double enhanced = (0.02 + 0.04) / 0.99;
            Assert.Equal(enhanced * 100, Num(body, "CustomerYieldNonRounded"), 9);
            Assert.Equal(6.0606, Num(body, "EnhancedYield"));   // rounded normally (the default) to the 4 decimals set
            Assert.Equal((0.02 + 0.01 * (1 + Math.Round(enhanced, 4) * 0.25) * 4) * 100, Num(body, "TotalYield"), 9);
        }

        [Fact]
        public void ExceptionRulesValidationForNotional_CallsTheNotionalProcedureWithoutDealerRulesAndReadsTheHardBlock()
        {
            _b.Rows("Usp_get_exceptionsrules_Notional", "ExceptionType,Remarks,IsHardBlock", "Block,Notional above limit,Y");
            string body = Call("FXValidateData", "IFXValidateData", "ExceptionRulesValidationForNotional", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\">"
                + "<a:DepoCcy>EUR</a:DepoCcy><a:EntityId>1233</a:EntityId><a:ProductID>1</a:ProductID><a:Mode>M</a:Mode></ObjReq>");
            Assert.Equal("Block", Val(body, "ExceptionType"));
            Assert.Equal("true", Val(body, "IsHardBlock"));
            Assert.Matches("Usp_get_exceptionsrules_Notional.*@IncludeRouteToDealerRules=N", _b.SqlOutput);
        }

        [Fact]
        public void YieldCalculations_ReadsTheRatesAndAnswersTheFixedYield()
        {
            string body = Call("FXCalculations", "IFXCalculations", "YieldCalculations", "<objReq xmlns:a=\"" + Dc + ".DataContract\"><a:DCIPricingRequestBody>"
                + "<a:DepoCcy>EUR</a:DepoCcy><a:AltCcy>USD</a:AltCcy></a:DCIPricingRequestBody></objReq>");
            Assert.Equal(7.7, Num(body, "CustomerYield"));
            Assert.Equal("true", Val(body, "ResponseStatus"));
        }

        [Fact]
        public void OPTPremiumCalculation_AddsTheSpreadForReceivesAndConvertsADepoPremiumBySpotOverStrike()
        {
            string body = Call("FXCalculations", "IFXCalculations", "OPTPremiumCalculation", "<objReq xmlns:a=\"" + Dc + "\">"
                + "<a:PercentageToPipsConversionFactor>2</a:PercentageToPipsConversionFactor><a:dSpread>100</a:dSpread><a:sAltCcy>USD</a:sAltCcy>"
                + "<a:sCptyPremium>1,000</a:sCptyPremium><a:sDepoCcy>EUR</a:sDepoCcy><a:sPayReceiveDirection>Receives</a:sPayReceiveDirection><a:sPremCcy>EUR</a:sPremCcy>"
                + "<a:sSolveFor>PREMIUM</a:sSolveFor><a:sSpotRate>1.1</a:sSpotRate><a:sStrikeRate>1.25</a:sStrikeRate></objReq>");
            Assert.Equal(1100, Num(body, "sCustPremium"));
            Assert.Equal(1000 * 1.1 / 1.25, Num(body, "sCptyPremInOtherCcy"), 9);
            Assert.Equal(1100 * 1.1 / 1.25, Num(body, "sCustPremInOtherCcy"), 9);
            Assert.Equal(100 * 1.1 / 1.25, Num(body, "sSpreadInOtherCcy"), 9);
            Assert.Equal(10000, Num(body, "sSpreadInPips"), 9);
            Assert.Equal(110000, Num(body, "sCustPremiumInPips"), 9);
        }

        [Fact]
        public void ForwardRateCalculations_AMetalDealAgainstUSDGrowsTheSpotByTheCommodityRateOnTheAltBasis()
        {
            _b.Settings("CLIDEN_CalculateForwardRateUsingCommodityOfferRate,Y,1235,N");
            _b.Rows("RatesYieldCurve", "Period:int,Rate:decimal", "30,0.02", "180,0.02");
            string body = Call("FXCalculations", "IFXCalculations", "ForwardRateCalculations", "<objFwd xmlns:a=\"" + Dc + ".DataContract\">"
                + "<a:Spotrate>1800</a:Spotrate><a:IR1>2</a:IR1><a:IR2>5</a:IR2><a:ForwardDays>90</a:ForwardDays><a:DepoYearBasis>360</a:DepoYearBasis><a:AltYearBasis>365</a:AltYearBasis>"
                + "<a:DecimalRate>4</a:DecimalRate><a:PointShift>4</a:PointShift><a:CPFlag>CALL</a:CPFlag><a:DepoCcy>XAU</a:DepoCcy><a:AltCcy>USD</a:AltCcy><a:Mode>M</a:Mode>"
                + "<a:RateInterpolationMethod>LINEAR</a:RateInterpolationMethod><a:EntityID>1235</a:EntityID><a:ProductID>1</a:ProductID><a:Is_Metal_Deal>true</a:Is_Metal_Deal></objFwd>");
            Assert.Equal(1800 * (1 + 0.02 * 90 / 365.0), Num(body, "ForwardRateCalculationsResult"), 9);
        }
    }
}
