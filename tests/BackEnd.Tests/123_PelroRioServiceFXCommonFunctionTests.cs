/*
 * Calls the FX common-function services (calculations, validation, rates, system setup,
 * miscellaneous lookups, deal saving and asset info) through the shared fixture `_b`, and checks
 * what they answer and what SQL they send. A test sets entity configuration with `_b.Settings` and
 * table or procedure rows with `_b.Rows`, posts a hand-built SOAP body through `Call` or a
 * per-service wrapper, and reads result elements with the regex helpers `Val` and `Num`. Where the
 * SQL matters, it matches `_b.SqlOutput` for procedure names, statements and parameter values.
 * Several tests replace rows or settings partway through to flip one branch and call again.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>123_PelroRioServiceFXCommonFunction, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class FXCommonFunctionTests
    {
        private const string Part = "123_PelroRioServiceFXCommonFunction";
        /// <summary>
        /// Shared through the "BackEnd" collection, so xUnit runs these tests one at a time against
        /// the same fixture.
        /// </summary>
        private readonly BackEndFixture _b;

        public FXCommonFunctionTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Only the day count and the two flags vary. The year basis is fixed at 360 and the annual
        /// rate at 5%, which the expected values below are built on.
        /// </summary>
        private double CompoundedIR1(string days, string basis365, string backward)
        {
            var (status, body) = _b.Soap(_b.Address(Part, "FXCalculations"), "IFXCalculations", "GetCompoundedIR1",
                "<Time_Days>" + days + "</Time_Days><YearBasis>360</YearBasis><IR_Annualized>5</IR_Annualized>"
                + "<DCDDEN_IRCompoundingUsing365Basis>" + basis365 + "</DCDDEN_IRCompoundingUsing365Basis>"
                + "<DCDDEN_BackwardCompatibilityEnabled>" + backward + "</DCDDEN_BackwardCompatibilityEnabled>");
            Assert.True(200 == (int)status, body);
            // The regex takes the text between the result tag and the next '<'. If the element is
            // missing the captured value is empty and `double.Parse` throws, which fails the test.
            // The invariant culture keeps the '.' decimal separator no matter the machine's
            // culture.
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
            // With the 365 flag only the annualising factor changes to 365/90. The growth term
            // inside the log stays 1 + 90/360 × 5% = 1.0125.
            Assert.Equal(Math.Log(1.0125) * 365 / 90 * 100, CompoundedIR1("90", "true", "false"), 6);
            // Backward compatibility reads the days as on 365 and rescales them to the year basis.
            double t = 90.0 / 365 * 360;
            // Here t is about 88.767 days, so both the growth term and the annualising factor use
            // t instead of 90.
            Assert.Equal(Math.Log(1 + t / 360 * 0.05) * 360 / t * 100, CompoundedIR1("90", "false", "true"), 6);
        }

        /// <summary>
        /// The namespace base for request contracts. The `.DataContract` suffix is added for types
        /// in that sub-namespace, and the bare value is used for the rest.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.Service.FXCommonFunction";

        /// <summary>
        /// Every call goes through here so that a non-200 answer fails with the body as the
        /// message.
        /// </summary>
        private string Call(string service, string contract, string op, string body)
        {
            var (status, text) = _b.Soap(_b.Address(Part, service), contract, op, body);
            Assert.True(200 == (int)status, text);
            return text;
        }

        // The value of the first element of that name in a SOAP answer (any prefix).
        private static string Val(string body, string name)
        {
            // Any namespace prefix is allowed before the name, and only the first match counts. A
            // failed match yields an empty string rather than throwing, which the tests use to
            // compare against "".
            return Regex.Match(body, "<(\\w+:)?" + name + ">([^<]*)<").Groups[2].Value;
        }

        private static double Num(string body, string name)
        {
            // Throws on an empty value, so a missing element fails the calling test.
            return double.Parse(Val(body, name), CultureInfo.InvariantCulture);
        }

        private string Strike(string op, string points)
        {
            // The value element is named `Strikerate` for `CalculateStrikePoints` and
            // `Strikepoints` for the reverse call. Spot 1.3, point shift 4, PUT, DCD and entity
            // 1231 are fixed, and entity 1231 is the one the settings in the test are given for.
            return Val(Call("FXCalculations", "IFXCalculations", op, "<Spotrate>1.3</Spotrate><" + (op == "CalculateStrikePoints" ? "Strikerate" : "Strikepoints") + ">" + points
                + "</" + (op == "CalculateStrikePoints" ? "Strikerate" : "Strikepoints") + "><Pointshift>4</Pointshift><CallPut>put</CallPut><Productcode>DCD</Productcode><Mode>M</Mode><iEntityID>1231</iEntityID><iProductId>1</iProductId>"), op + "Result");
        }

        [Fact]
        public void StrikePoints_PutSignFollowsTheDCDKeyOneWayAndTheOPTKeyTheOther()
        {
            // DCD key on: a PUT measures spot - strike; OPT key off: the points are always added.
            _b.Settings("DCDConvertNegativeStrikePointsToPositive,Y,1231,N", "OPTConvertNegativeStrikePointsToPositive,N,1231,N");
            // A PUT at strike 1.29 against spot 1.3 is (1.3 − 1.29) × 10^4 = 100 points with the
            // DCD key on.
            Assert.Equal(100m, decimal.Parse(Strike("CalculateStrikePoints", "1.29"), CultureInfo.InvariantCulture));
            // Adding 100 points at shift 4 to spot gives 1.3 + 0.01 = 1.31.
            Assert.Equal(1.31m, decimal.Parse(Strike("CalculateStrikeFromStrikePoints", "100"), CultureInfo.InvariantCulture));
            _b.Settings("DCDConvertNegativeStrikePointsToPositive,N,1231,N", "OPTConvertNegativeStrikePointsToPositive,Y,1231,N");
            // With the DCD key off, the same strike gives 1.29 − 1.3, or −100 points.
            Assert.Equal(-100m, decimal.Parse(Strike("CalculateStrikePoints", "1.29"), CultureInfo.InvariantCulture));
            // This call expects spot − 0.01 = 1.29, which is the opposite direction to the first
            // settings.
            Assert.Equal(1.29m, decimal.Parse(Strike("CalculateStrikeFromStrikePoints", "100"), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The common swap inputs are spot 1.1, IR1 2%, IR2 5%, 90 days, 360 on both bases, and
        /// rate decimals and point shift of 4. Over 90/360 these make interest terms of 0.005 and
        /// 0.0125.
        /// </summary>
        private const string Swap = "<a:Spotrate>1.1</a:Spotrate><a:IR1>2</a:IR1><a:IR2>5</a:IR2><a:ForwardDays>90</a:ForwardDays><a:DepoYearBasis>360</a:DepoYearBasis>"
            + "<a:AltYearBasis>360</a:AltYearBasis><a:DecimalRate>4</a:DecimalRate><a:PointShift>4</a:PointShift>";

        [Fact]
        public void SwapPointsAndForwardRate_DiscountByTheLegThatTheCallPutFlagNames()
        {
            // PUT: 1.10 x (2% x 0.25 - 5% x 0.25) / (1 + 5% x 0.25) x 10^4.
            string put = Call("FXCalculations", "IFXCalculations", "SwapPointsCalculations",
                "<ObjSwap xmlns:a=\"" + Dc + ".DataContract\">" + Swap + "<a:CPFlag>PUT</a:CPFlag></ObjSwap>");
            // Expected −81.4815… points: 1.1 × (−0.0075) / 1.0125 × 10^4.
            Assert.Equal(1.1 * (0.005 - 0.0125) / 1.0125 * 1e4, Num(put, "SwapPointsCalculationsResult"), 6);
            // CALL, not a metal deal: spot + 1.10 x (0.0125 - 0.005) / 1.005.
            string fwd = Call("FXCalculations", "IFXCalculations", "ForwardRateCalculations",
                "<objFwd xmlns:a=\"" + Dc + ".DataContract\">" + Swap + "<a:CPFlag>CALL</a:CPFlag><a:DepoCcy>EUR</a:DepoCcy><a:AltCcy>USD</a:AltCcy><a:Mode>M</a:Mode>"
                + "<a:EntityID>1231</a:EntityID><a:ProductID>1</a:ProductID><a:Is_Metal_Deal>false</a:Is_Metal_Deal></objFwd>");
            // Expected about 1.108209. Unlike the PUT, the CALL divides by the IR1 term 1.005 and
            // takes IR2 − IR1 = 0.0075.
            Assert.Equal(1.1 + 1.1 * 0.0075 / 1.005, Num(fwd, "ForwardRateCalculationsResult"), 9);
        }

        [Fact]
        public void CalculateDCDTaxAmount_TaxesTheBoardRateInterestAndFloorsANegativeOneAtZero()
        {
            // This setting is keyed to entity 1232, which is the `EntityID` the request carries.
            _b.Settings("UseTaxThreshold,Y,1232,N");
            // The total interest 9999 is not taxed here. Taxing on the customer board rate takes
            // the ordinary interest 1000, and the non-resident ordinary interest is −5.
            string body = Call("FXCalculations", "IFXCalculations", "CalculateDCDTaxAmount", "<objReq xmlns:a=\"" + Dc + "\"><a:sTaxOn>Customer BoardRate</a:sTaxOn>"
                + "<a:dInterestAmountDepoCcy>9999</a:dInterestAmountDepoCcy><a:dOrdinaryInterestAmountDepoCcy>1000</a:dOrdinaryInterestAmountDepoCcy>"
                + "<a:dOrdinaryInterestAmountDepoCcy_NR>-5</a:dOrdinaryInterestAmountDepoCcy_NR><a:dTaxRate>15</a:dTaxRate><a:EntityID>1232</a:EntityID></objReq>");
            Assert.Equal(1000, Num(body, "dTaxableAmount"));
            // 15% of the ordinary interest 1000 is 150.
            Assert.Equal(150, Num(body, "dTaxAmount"));
            // The negative non-resident amount −5 gives 0 taxable and 0 tax, not a negative tax.
            Assert.Equal(0, Num(body, "dTaxableAmount_NR"));
            Assert.Equal(0, Num(body, "dTaxAmount_NR"));
        }

        private double AltCcy(string cp, string factor)
        {
            // The amount is 1,000,000 with strike 125 and an empty rounding method at 2 decimals.
            // Only the call/put flag and the spot factor vary.
            return Num(Call("FXCalculations", "IFXCalculations", "CalculateAmounts_AltCcy", "<Investment_Amount>1000000</Investment_Amount><CPFlag>" + cp
                + "</CPFlag><Strike_Rate>125</Strike_Rate><SpotFactor>" + factor + "</SpotFactor><Rounding_Method></Rounding_Method><Rounding_Decimals>2</Rounding_Decimals>"), "CalculateAmounts_AltCcyResult");
        }

        [Fact]
        public void CalculateAmounts_AltCcy_ScalesTheStrikeByTheSpotFactorAndMultipliesForACallDividesForAPut()
        {
            // A CALL multiplies by strike/factor: 1,000,000 × 125/100 = 1,250,000.
            Assert.Equal(1250000, AltCcy("Call", "100"), 6);
            // A PUT divides: 1,000,000 / 1.25 = 800,000. The "PUT" and "Call" spellings show the
            // flag is compared without regard to case.
            Assert.Equal(800000, AltCcy("PUT", "100"), 6);
            // A zero factor counts as 1.
            Assert.Equal(8000, AltCcy("PUT", "0"), 6);
        }

        [Fact]
        public void CalculateAmounts_AltCcy_RoundsNormallyByTheSettingsWithoutAnEntity()
        {
            // No settings (so not DCDMOD_UseMathClassRoundingFunction): GBP 250,000 as a PUT at 1.265, 197,628.4585, rounded to 2 decimals.
            _b.Settings();
            // `Settings` with no arguments is called first so that no entity rounding option
            // applies. Method R at 2 decimals gives 250,000 / 1.265 = 197,628.4585…, which rounds
            // to 197,628.46.
            Assert.Equal(197628.46, Num(Call("FXCalculations", "IFXCalculations", "CalculateAmounts_AltCcy", "<Investment_Amount>250000</Investment_Amount><CPFlag>PUT</CPFlag>"
                + "<Strike_Rate>1.265</Strike_Rate><SpotFactor>1</SpotFactor><Rounding_Method>R</Rounding_Method><Rounding_Decimals>2</Rounding_Decimals>"), "CalculateAmounts_AltCcyResult"));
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
            // EUR 1,000,000 × strike 1.2.
            Assert.Equal(1200000, Num(body, "fNotionalAltAmt"), 6);
            Assert.Equal(15000, Num(body, "fOptionPremiumAmt1"), 6);
            // 0.5% of the USD amount 1,200,000 is 6,000.
            Assert.Equal(6000, Num(body, "fOptionPremiumAmt2"), 6);
            Assert.Equal(20000, Num(body, "fCustOptionPremiumAmt1"), 6);
            // The premium spread 0.1% of 1,000,000 is 1,000.
            Assert.Equal(1000, Num(body, "fPremiumSpreadDepo"), 6);
            // The delta 50% of the counterparty premium 15,000 is 7,500.
            Assert.Equal(7500, Num(body, "fDeltaAmountDepo"), 6);
            // 7,500 in the deposit currency × spot 1.1 gives 8,250 in the alternate currency.
            Assert.Equal(8250, Num(body, "fDeltaAmountAlt"), 6);
        }

        [Fact]
        public void AmountCalculations_AnswersAnEmptyResultWithoutANotional()
        {
            // Principal 0 (or customer yield 0) stops before any amount is worked out.
            string body = Call("FXCalculations", "IFXCalculations", "AmountCalculations", "<oReqAmountCalculations xmlns:a=\"" + Dc + "\">"
                + "<a:CustomerYield>5</a:CustomerYield><a:NotionalDepo>0</a:NotionalDepo></oReqAmountCalculations>");
            // The result element is present and not nil, but its amount members are nil, so the
            // service returns an empty contract rather than no result.
            Assert.Contains("AmountCalculationsResult", body);
            Assert.DoesNotContain("AmountCalculationsResult i:nil", body);
            Assert.Contains("fInterestDepo i:nil=\"true\"", body);
        }

        // EUR 100,000 at 4% for 90 days on 360, a CALL at strike 1.2 (spot 1.1); board 3% + MM 0.5%; margin 0.2%; premium on principal + interest.
        private string AmountCalculations(string delta, string tax = "")
        {
            // The base case: EUR 100,000 at 4% for 90 days on 360, DCD, entity 1255. Only the
            // delta and an optional tax block, placed before the product code, vary.
            return Call("FXCalculations", "IFXCalculations", "AmountCalculations", "<oReqAmountCalculations xmlns:a=\"" + Dc + "\">"
                + "<a:BoardRate>3</a:BoardRate><a:CPFlag>CALL</a:CPFlag><a:CPFlag_2></a:CPFlag_2><a:CustomerYield>4</a:CustomerYield>"
                + "<a:DecimalAmount1>2</a:DecimalAmount1><a:DecimalAmount2>2</a:DecimalAmount2><a:Delta>" + delta + "</a:Delta><a:DepoYearBasis>360</a:DepoYearBasis>"
                + "<a:DepositDays>90</a:DepositDays><a:EntityId>1255</a:EntityId><a:LCYType></a:LCYType><a:MMSpread>0.5</a:MMSpread><a:Margin>0.2</a:Margin>"
                + "<a:MaturityDate>2024-04-09</a:MaturityDate><a:NotionalDepo>100000</a:NotionalDepo><a:NotionalPremCcyAssetOrder></a:NotionalPremCcyAssetOrder>"
                + "<a:OptionPremiumAnnUnrounded>2</a:OptionPremiumAnnUnrounded><a:PRS_CustomerYield>5</a:PRS_CustomerYield><a:PremiumBasedOn>Principal + Interest</a:PremiumBasedOn>"
                + "<a:RCYType></a:RCYType><a:SpotFactor>1</a:SpotFactor><a:SpotRate>1.1</a:SpotRate><a:StrikeRate>1.2</a:StrikeRate><a:ValueDate>2024-01-10</a:ValueDate>"
                + tax + "<a:sProductCode>DCD</a:sProductCode></oReqAmountCalculations>");
        }

        [Fact]
        public void AmountCalculations_WorksOutTheDepositAmountsWithTheEntitysConfig()
        {
            // Only the premium decimals are set (the method needs them as numbers); no rounding method, tax or net revenue.
            _b.Settings("PremiumRoundingDecimals,2,1255,", "CustomerYieldRoundingDecimals,2,1255,");
            // The delta is a percentage, so 50 means half of principal plus interest.
            string body = AmountCalculations("50");
            Assert.Equal(1000, Num(body, "fInterestDepo"), 6);         // 100,000 x 4% x 90/360
            Assert.Equal(1200, Num(body, "fInterestAlt"), 6);          // DCD: at the strike
            Assert.Equal(875, Num(body, "fOrderIntAmt"), 6);           // at board + MM, 3.5%
            Assert.Equal(-50, Num(body, "fMarginDepo"), 6);            // the margin is taken off
            Assert.Equal(125, Num(body, "fPremiumPayable"), 6);        // interest over ordinary interest
            Assert.Equal(250, Num(body, "fSpotSpreadAmtDepo"), 6);     // interest at the PRS yield (1,250) over 1,000
            // 100,000 principal + 1,000 interest.
            Assert.Equal(101000, Num(body, "fPrincipalIntDepo"), 6);
            // For this CALL, principal plus interest converted at strike 1.2: 101,000 × 1.2 =
            // 121,200.
            Assert.Equal(121200, Num(body, "fRepayment2_AfterTax_Rounded"), 6);
            Assert.Equal(500, Num(body, "fPremiumReceivable"), 6);     // 90/360 x 2% x 100,000
            Assert.Equal(50500, Num(body, "fDeltaAmountDepo"), 6);     // 50% of principal + interest
        }

        [Fact]
        public void AmountCalculations_HighPrecisionDeltaRoundsTheDeltaToTheConfiguredDecimalsNotTheDepositCurrencys()
        {
            // These are entity 1255's rounding settings, shared by both runs. The delta precision
            // value 0 is what rounds the high-precision delta to whole units.
            string[] rounding = { "PremiumRoundingDecimals,2,1255,", "CustomerYieldRoundingDecimals,2,1255,", "OtherAmountRoundingMethod,R,1255,",
                "DCDMOD_UseMathClassRoundingFunction,Y,1255,", "DCDDEN_DeltaAmountPrecisionValue,0,1255," };
            // 33.3333% of principal + interest (101,000) = 33,666.6333.
            _b.Settings(rounding.Concat(new[] { "DCDDEN_CaptureHighPrecisionDeltaAmount,Y,1255," }).ToArray());
            // With the capture flag, 33,666.6333 rounds to 0 decimals, giving 33,667.
            Assert.Equal(33667, Num(AmountCalculations("33.3333"), "fDeltaAmountDepo"), 6);
            // Without the capture flag, the same delta rounds to the deposit amount's 2 decimals.
            _b.Settings(rounding);
            Assert.Equal(33666.63, Num(AmountCalculations("33.3333"), "fDeltaAmountDepo"), 6);
        }

        [Fact]
        public void AmountCalculations_WithTaxDefinitionOnTheRestStillReadsTheRequestsEntityConfig()
        {
            // The tax step loads its config for the request's entity too; entity 0 has no premium decimals (the answer was nil).
            _b.Settings("PremiumRoundingDecimals,2,1255,", "CustomerYieldRoundingDecimals,2,1255,", "AllowTaxDefinition,Y,1255,");
            // The tax block only sets `MultiLeg` to N and the request carries no tax rate.
            string body = AmountCalculations("50", "<a:oTaxDetails><a:MultiLeg>N</a:MultiLeg></a:oTaxDetails>");
            // The after-tax interest equals the pre-tax 1,000 of the plain case, and the premium
            // payable stays 125.
            Assert.Equal(1000, Num(body, "fInterestAfterTaxDepoAmt"), 6);
            Assert.Equal(125, Num(body, "fPremiumPayable"), 6);
        }

        private string ClientPremium(string solveFor, string direction)
        {
            // The inputs are IB premium 1,000, customer premium 1,200 and RM margin 50, on
            // notional 1,000,000 at spot 1.1 and strike 1.25. The notional/premium pair is flagged
            // standard and the notional/alternate pair is not.
            return Call("FXCalculations", "IFXCalculations", "CalculateClientPremiumAndMarginAmountsUsingIBPremiumAmount", "<oreqreqCusomerPremCalculations xmlns:a=\"" + Dc + "\">"
                + "<a:CustomerPremium>1200</a:CustomerPremium><a:Direction>" + direction + "</a:Direction><a:IBPremium>1000</a:IBPremium>"
                + "<a:NotionaAltCcyStandardPairYN>N</a:NotionaAltCcyStandardPairYN><a:NotionalDepo>1000000</a:NotionalDepo><a:NotionalPremCcyStandardPairYN>Y</a:NotionalPremCcyStandardPairYN>"
                + "<a:RMMargin>50</a:RMMargin><a:SolveFor>" + solveFor + "</a:SolveFor><a:SpotRate>1.1</a:SpotRate><a:StrikeRate>1.25</a:StrikeRate></oreqreqCusomerPremCalculations>");
        }

        [Fact]
        public void ClientPremiumAndMargin_SolveThePremiumFromTheMarginOrTheMarginFromThePremium()
        {
            string premium = ClientPremium("PREMIUM", "SELL");
            // Solving for the premium on a SELL gives 1,000 − 50 = 950.
            Assert.Equal(950, Num(premium, "fCustOptionPremiumAmt1"));
            Assert.Equal(1100, Num(premium, "fOptionPremiumAmt2"), 6);        // standard pair: x spot
            Assert.Equal(800000, Num(premium, "fNotionalAltAmt"), 6);         // not standard: / strike
            // Solving for the margin with both sides RECEIVES answers −2,200, the negated sum of
            // 1,000 and 1,200.
            Assert.Equal(-2200, Num(ClientPremium("MARGIN", "RECEIVES|RECEIVES"), "fPremiumSpreadDepo"));
        }

        private string SysSetup(string op, string body)
        {
            // Returns only the `<op>Result` value, so these tests compare plain strings.
            return Val(Call("FXSysSetupFunction", "IFXSysSetupFunction", op, body), op + "Result");
        }

        [Fact]
        public void FormatNotional_ExpandsTheUnitSuffix()
        {
            // A plain number comes back as written.
            Assert.Equal("1500", SysSetup("FormatNotional", "<Amount>1500</Amount>"));
            // The m suffix scales by 1,000,000 and K by 1,000, and a leading '.' is accepted.
            Assert.Equal(2500000m, decimal.Parse(SysSetup("FormatNotional", "<Amount>2.5m</Amount>"), CultureInfo.InvariantCulture));
            Assert.Equal(500m, decimal.Parse(SysSetup("FormatNotional", "<Amount>.5K</Amount>"), CultureInfo.InvariantCulture));
            // P divides by 100: 250 becomes 2.5.
            Assert.Equal(2.5m, decimal.Parse(SysSetup("FormatNotional", "<Amount>250P</Amount>"), CultureInfo.InvariantCulture));
            // An unknown suffix answers an empty string, not an error.
            Assert.Equal("", SysSetup("FormatNotional", "<Amount>3X</Amount>"));
        }

        [Fact]
        public void GetHardMaturityDays_CountsWeeksAsSevenAndMonthsAndYearsOnTheCalendar()
        {
            // A week counts as 7 days, so 2w is 14.
            Assert.Equal("14", SysSetup("GetHardMaturityDays", "<Days>2w</Days><TradeDate>2024-01-31</TradeDate>"));
            // A month is counted on the calendar from the trade date, so it spans the shorter
            // following month: 29 days here.
            Assert.Equal("29", SysSetup("GetHardMaturityDays", "<Days>1M</Days><TradeDate>2024-01-31</TradeDate>"));
            // A year is also counted on the calendar, giving 366 in a leap year.
            Assert.Equal("366", SysSetup("GetHardMaturityDays", "<Days>1Y</Days><TradeDate>2024-01-01</TradeDate>"));
            // An unknown unit answers 0.
            Assert.Equal("0", SysSetup("GetHardMaturityDays", "<Days>XD</Days><TradeDate>2024-01-01</TradeDate>"));
        }

        [Fact]
        public void BarrierValidations_SendsAnEmptyBarrierAsZeroToTheDatabaseFunction()
        {
            // The message row that the barrier validation function returns; the service passes its
            // text through as the result.
            _b.Rows("Barrier_Validation_Message", "Msg", "Lower barrier must be below spot");
            string body = Call("FXValidateData", "IFXValidateData", "BarrierValidations",
                "<Strike>1.3</Strike><SpotRate>1.25</SpotRate><UpperBarrier></UpperBarrier><LowerBarrier>1.2</LowerBarrier><ProductType>KO</ProductType>");
            Assert.Equal("Lower barrier must be below spot", Val(body, "BarrierValidationsResult"));
            // The empty `UpperBarrier` is sent as 0 and the lower barrier as given. `\b` keeps 0
            // from matching the start of a longer number.
            Assert.Matches("Barrier_Validation_Message.*@UpperBarrier=0\\b.*@LowerBarrier=1.2", _b.SqlOutput);
        }

        [Fact]
        public void ActivateLowerUpperBarrier_JoinsTheTwoDatabaseFunctionsIntoOneRow()
        {
            // Two separate function results, Y for the lower barrier and N for the upper, which
            // the answer has to keep apart in one row.
            _b.Rows("FXB_ActivateLowerBarrier", "V", "Y");
            _b.Rows("FXB_ActivateUpperBarrier", "V", "N");
            string body = Call("FXValidateData", "IFXValidateData", "ActivateLowerUpperBarrier", "<ExoticCode>DKO</ExoticCode>");
            Assert.Equal("Y", Val(body, "ActivateLowerBarrier"));
            Assert.Equal("N", Val(body, "ActivateUpperBarrier"));
        }

        [Fact]
        public void ExceptionRulesValidation_TakesTheFirstRuleAndShortensWarningToW()
        {
            // Entity 1233's flag is passed to the rules procedure as
            // `@bCaptureExceptionByDocumentType`.
            _b.Settings("CaptureExceptionByDocumentType,Y,1233,N");
            // Two rule rows are given; only the first one's type and remarks appear in the answer.
            _b.Rows("Usp_get_exceptionsrules", "ExceptionType,Remarks", "Warning,Yield above limit", "Block,Other rule");
            string body = Call("FXValidateData", "IFXValidateData", "ExceptionRulesValidation", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\">"
                + "<a:DepoCcy>EUR</a:DepoCcy><a:EntityId>1233</a:EntityId><a:ProductID>1</a:ProductID><a:Mode>M</a:Mode></ObjReq>");
            // "Warning" is shortened to "W".
            Assert.Equal("W", Val(body, "ExceptionType"));
            Assert.Equal("Yield above limit", Val(body, "Remarks"));
            Assert.Equal("1", Val(body, "status"));
            Assert.Matches("Usp_get_exceptionsrules.*@bCaptureExceptionByDocumentType=Y", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_Spot_Bid_Rate_ReadsTheBidOutputOfTheProcedure()
        {
            // The procedure's output pair; only the bid 1.1012 is answered.
            _b.Rows("Get_Bid_Ask_Rate", "Bid_Rate,Ask_Rate", "1.1012,1.1015");
            string body = Call("FXRate", "IFXRate", "DB_Get_Spot_Bid_Rate", "<I_StandardPair>EUR - USD</I_StandardPair><I_ProductCode>DCD</I_ProductCode><I_Mode>M</I_Mode>");
            Assert.Equal(1.1012, Num(body, "DB_Get_Spot_Bid_RateResult"));
        }

        [Fact]
        public void EnhancedYieldAndTotalYieldUsingPremium_GrossesUpThePremiumOverTheDaysInPercent()
        {
            // Entity 1234 rounds the yield to 4 decimals. The fourth field of the first setting is
            // also 4.
            _b.Settings("CustomerYieldRoundingDecimals,4,1234,4", "DCDMOD_UseMathClassRoundingFunction,Y,1234,N");
            string body = Call("FXCalculations", "IFXCalculations", "EnhancedYieldAndTotalYieldUsingPremium", "<objReq xmlns:a=\"" + Dc + "\"><a:premium>0.01</a:premium>"
                + "<a:BoardRate>0.02</a:BoardRate><a:T_days>90</a:T_days><a:CcyBasis>360</a:CcyBasis><a:ExcludeRMMarginFromInternalCost>N</a:ExcludeRMMarginFromInternalCost>"
                + "<a:EntityID>1234</a:EntityID></objReq>");
            // (2% + 1% x 360/90) / (1 - 1%); the total adds the premium scaled up by the 4-decimal yield.
            double enhanced = (0.02 + 0.04) / 0.99;
            // (0.02 + 0.01 × 360/90) / (1 − 0.01) = 0.06/0.99 = 0.0606…, times 100 for percent.
            Assert.Equal(enhanced * 100, Num(body, "CustomerYieldNonRounded"), 9);
            // 6.060606… rounds to 6.0606.
            Assert.Equal(6.0606, Num(body, "EnhancedYield"));   // rounded normally (the default) to the 4 decimals set
            // The rounded yield 0.0606 × 90/360 = 0.01515, then 0.02 + 0.01 × 1.01515 × 4 =
            // 0.060606, times 100.
            Assert.Equal((0.02 + 0.01 * (1 + Math.Round(enhanced, 4) * 0.25) * 4) * 100, Num(body, "TotalYield"), 9);
        }

        [Fact]
        public void ExceptionRulesValidationForNotional_CallsTheNotionalProcedureWithoutDealerRulesAndReadsTheHardBlock()
        {
            // The notional rule row with `IsHardBlock` Y, which the answer reads as the boolean
            // true.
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
            // No rows or settings are given, only the two currencies, and the answer is still a
            // fixed customer yield of 7.7.
            string body = Call("FXCalculations", "IFXCalculations", "YieldCalculations", "<objReq xmlns:a=\"" + Dc + ".DataContract\"><a:DCIPricingRequestBody>"
                + "<a:DepoCcy>EUR</a:DepoCcy><a:AltCcy>USD</a:AltCcy></a:DCIPricingRequestBody></objReq>");
            Assert.Equal(7.7, Num(body, "CustomerYield"));
            Assert.Equal("true", Val(body, "ResponseStatus"));
        }

        [Fact]
        public void OPTPremiumCalculation_AddsTheSpreadForReceivesAndConvertsADepoPremiumBySpotOverStrike()
        {
            // The counterparty premium "1,000" carries a thousands separator and is read as 1,000.
            // The conversion factor 2 means ×10^2 for pips.
            string body = Call("FXCalculations", "IFXCalculations", "OPTPremiumCalculation", "<objReq xmlns:a=\"" + Dc + "\">"
                + "<a:PercentageToPipsConversionFactor>2</a:PercentageToPipsConversionFactor><a:dSpread>100</a:dSpread><a:sAltCcy>USD</a:sAltCcy>"
                + "<a:sCptyPremium>1,000</a:sCptyPremium><a:sDepoCcy>EUR</a:sDepoCcy><a:sPayReceiveDirection>Receives</a:sPayReceiveDirection><a:sPremCcy>EUR</a:sPremCcy>"
                + "<a:sSolveFor>PREMIUM</a:sSolveFor><a:sSpotRate>1.1</a:sSpotRate><a:sStrikeRate>1.25</a:sStrikeRate></objReq>");
            // For Receives the spread is added: 1,000 + 100 = 1,100.
            Assert.Equal(1100, Num(body, "sCustPremium"));
            // The premium currency is the deposit currency, so it converts by spot/strike =
            // 1.1/1.25 = 0.88, giving 880.
            Assert.Equal(1000 * 1.1 / 1.25, Num(body, "sCptyPremInOtherCcy"), 9);
            Assert.Equal(1100 * 1.1 / 1.25, Num(body, "sCustPremInOtherCcy"), 9);
            Assert.Equal(100 * 1.1 / 1.25, Num(body, "sSpreadInOtherCcy"), 9);
            // 100 × 10^2 = 10,000 pips, and the customer premium gives 1,100 × 10^2 = 110,000.
            Assert.Equal(10000, Num(body, "sSpreadInPips"), 9);
            Assert.Equal(110000, Num(body, "sCustPremiumInPips"), 9);
        }

        [Fact]
        public void ForwardRateCalculations_AMetalDealAgainstUSDGrowsTheSpotByTheCommodityRateOnTheAltBasis()
        {
            // Entity 1235 turns on the commodity offer rate path for forward rates.
            _b.Settings("CLIDEN_CalculateForwardRateUsingCommodityOfferRate,Y,1235,N");
            // Both curve points are 0.02, so linear interpolation at 90 days gives 0.02 whatever
            // the weights.
            _b.Rows("RatesYieldCurve", "Period:int,Rate:decimal", "30,0.02", "180,0.02");
            string body = Call("FXCalculations", "IFXCalculations", "ForwardRateCalculations", "<objFwd xmlns:a=\"" + Dc + ".DataContract\">"
                + "<a:Spotrate>1800</a:Spotrate><a:IR1>2</a:IR1><a:IR2>5</a:IR2><a:ForwardDays>90</a:ForwardDays><a:DepoYearBasis>360</a:DepoYearBasis><a:AltYearBasis>365</a:AltYearBasis>"
                + "<a:DecimalRate>4</a:DecimalRate><a:PointShift>4</a:PointShift><a:CPFlag>CALL</a:CPFlag><a:DepoCcy>XAU</a:DepoCcy><a:AltCcy>USD</a:AltCcy><a:Mode>M</a:Mode>"
                + "<a:RateInterpolationMethod>LINEAR</a:RateInterpolationMethod><a:EntityID>1235</a:EntityID><a:ProductID>1</a:ProductID><a:Is_Metal_Deal>true</a:Is_Metal_Deal></objFwd>");
            // For XAU against USD the forward is 1800 × (1 + 0.02 × 90/365), about 1808.877. It
            // uses the alternate basis 365, and IR1 and IR2 play no part.
            Assert.Equal(1800 * (1 + 0.02 * 90 / 365.0), Num(body, "ForwardRateCalculationsResult"), 9);
        }
            private string Misc(string op, string body)
        {
            return Call("FX_Misc", "IFX_Misc", op, body);
        }

        private string Save(string op, string body)
        {
            return Call("DCDSaveData", "IDCDSaveData", op, body);
        }

        [Fact]
        public void Get_PriceProviderList_AnswersTheProcedureRowsAsContracts()
        {
            // Family: FX_Misc/DCDSaveData lookups that hand their arguments to one procedure and return its rows as contracts
            // (Get_PriceProviderList, Get_LegDetails, GetExecutionDetails, Get_PackagePricer_master/Settings/Legs/DefaultSettings, DB_Get_Leg_Details).
            // Spelled out: Get_PackagePricer_master Get_PackagePricer_Settings Get_PackagePricer_Legs Get_PackagePricer_DefaultSettings
            _b.Rows("USP_Get_Price_Provider_Ccy_Map", "PCM_PP_ID,PP_CODE", "7,LPX", "8,LPY");
            // Both rows come back in the given order, and the currency goes to the procedure as
            // `@Currency_Code`.
            string body = Misc("Get_PriceProviderList", "<Entity_ID>1</Entity_ID><Product_ID>2</Product_ID><strLP_ID>7</strLP_ID><Ccy>EUR</Ccy>");
            Assert.Matches("PCM_PP_ID>7<.*PP_CODE>LPX<.*PCM_PP_ID>8<.*PP_CODE>LPY<", body);
            Assert.Matches("USP_Get_Price_Provider_Ccy_Map.*@Currency_Code=EUR", _b.SqlOutput);
        }

        [Fact]
        public void Get_QueueName_AnswersTheFirstColumnOfTheSelectedRow()
        {
            // Family: lookups that SELECT one value by a key and answer it as a string (Get_QueueName, Get_ProductGroup, Get_SchemeName,
            // Get_MurexCounterPartyRef, Get_Strategy_Code, GetAccountTypeForCustomer, GetPartyIDfromDealsfx, GetMetalNonMetal, GetPP_ID,
            // Get_PointShift, GetDealerID, getBookingCenter, GetCustomerCIFbyCustID, checkSabreTradeID, GetClientType, GetEntityID, Get_RateSetName,
            // DB_Gettemplatecode, GetNDFFlagForSelectedCcyPair).
            _b.Rows("QueueMaster", "QM_Name,QM_ID:int", "Pending,3", "Alive,4");
            // The key 4 selects "Alive" and not the first row "Pending", so the value is filtered
            // by the queue id.
            Assert.Equal("Alive", Val(Misc("Get_QueueName", "<sQueueId>4</sQueueId>"), "Get_QueueNameResult"));
        }

        [Fact]
        public void Get_Customer_Details_WithCAI_IDReadsTheReferenceFromTheCAIRowOtherwiseFromTheCustomerRow()
        {
            // One customer row holding region, entity, risk profile, name, counterparty reference,
            // client type and customer id.
            _b.Rows("CustomerDetails_Misc", "CDM_Region,Customer_Entity_Id,CDM_Risk_Profile,LongName,MXCPRef,ClientType,CDM_Customer_ID", "SG,1,High,Acme Ltd,MX1,MARGIN,C1");
            string body = Misc("Get_Customer_Details", "<customerId>C1</customerId><CAI_ID>9</CAI_ID><strUseCAI_ID>Y</strUseCAI_ID>");
            Assert.Equal("Acme Ltd", Val(body, "LongName"));
            Assert.Equal("MARGIN", Val(body, "ClientType"));
            // With `strUseCAI_ID` Y, the counterparty reference is read from the CAI table joined
            // on `@CAI_ID`, which is 9 here.
            Assert.Matches("CAI\\.CAI_MurexCounterPartyRef.*CAI\\.CAI_ID = @CAI_ID.*@CAI_ID=9", _b.SqlOutput);
            Misc("Get_Customer_Details", "<customerId>C1</customerId><CAI_ID>9</CAI_ID><strUseCAI_ID>N</strUseCAI_ID>");
            // With N, the same call reads the reference from the customer details column instead.
            Assert.Matches("CDM\\.CDM_MurexCounterPartyRef", _b.SqlOutput);
        }

        [Fact]
        public void GetPartyID_AnswersNineAlivePartiesNumberedFromOne()
        {
            // No rows are given, so the nine alive parties and key 3's party id 3456 come from the
            // service itself.
            string body = Misc("GetPartyID", "<ODC_PartyIDRequest/>");
            Assert.Equal(9, Regex.Matches(body, "PartyStatus>Alive<").Count);
            Assert.Matches("Key>3<.*Party_ID>3456<", body);
        }

        [Fact]
        public void GetPartyName_EchoesTheRequestAndNamesThePartyByItsLeadingDigits()
        {
            string body = Misc("GetPartyName", "<ODC_PartyNameRequest xmlns:a=\"" + Dc + "\"><a:Booking_Center>SG</a:Booking_Center><a:CIF_No>CIF1</a:CIF_No>"
                + "<a:Entity_ID>1</a:Entity_ID><a:Key>3</a:Key><a:Login_ID>u1</a:Login_ID><a:Party_ID>3</a:Party_ID></ODC_PartyNameRequest>");
            // The CIF number of the request is answered back unchanged.
            Assert.Equal("CIF1", Val(body, "CIF_No"));
            Assert.Equal("Jane Doe", Val(body, "Party_Name"));
        }

        [Fact]
        public void GetRFQDetails_LocksTheRFQForALoginAndReadsTheWorkflowProcedureForWFL()
        {
            // The RFQ row for note master 12; its `RFQ_ID` 55 is what the answer carries.
            _b.Rows("usp_Get_RFQ_Details_FromRFQ", "RFQ_ID,Note_Master_Id", "55,12");
            _b.Rows("usp_Get_DI_RFQ_LockStatus", "X", "1");
            string body = Misc("GetRFQDetails", "<sNoteMasterId>12</sNoteMasterId><sOpenDealEntry>WFL</sOpenDealEntry><LoginID>u1</LoginID><Mode>M</Mode><RFQLockTime>5</RFQLockTime>");
            Assert.Equal("55", Val(body, "RFQ_ID"));
            // The WFL path locks the RFQ for the caller's login, passed as `@LockedBy`.
            Assert.Matches("usp_Get_DI_RFQ_LockStatus.*@LockedBy=u1", _b.SqlOutput);
        }

        [Fact]
        public void GetNoteM_WritesTheNoteMasterRowsAsXmlWithTheirSchema()
        {
            // Family: note lookups that answer their rows as DataTable XML with schema (getnoteM, getnoteD, Get_Note_Deals, Get_Note_Deals_Data, GetNote_Deals_Data).
            _b.Rows("note_master", "Note_Master_Id:int,NM_Status", "12,Open");
            // Note master 12 is requested by id.
            string body = Save("getnoteM", "<notemasterid>12</notemasterid>");
            // The table XML comes back escaped inside the string result, so it is decoded before
            // the schema and row are looked for.
            Assert.Contains("xs:schema", System.Net.WebUtility.HtmlDecode(body));
            Assert.Contains("<NM_Status>Open</NM_Status>", System.Net.WebUtility.HtmlDecode(body));
        }

        [Fact]
        public void CheckCustomerEntityForDecisionMaker_TheDealersCentreDecidesFirstThenTheEntitysBookingCentre()
        {
            _b.Rows("DealerDetails", "CustomerEntityCheck,Dealername", "N,d1");
            _b.Rows("entity_master", "BCCheck,entity_id:int", "Y,5", "N,6");
            // Dealer d1's entity check is N, so the entity's booking-centre flag decides: entity 5
            // has Y and gives true.
            Assert.Equal("true", Val(Save("checkCustomerEntityForDecisionMaker", "<customerID>C</customerID><DealerName>d1</DealerName><entityID>5</entityID>"), "checkCustomerEntityForDecisionMakerResult"));
            // Entity 6 has N and gives false.
            Assert.Equal("false", Val(Save("checkCustomerEntityForDecisionMaker", "<customerID>C</customerID><DealerName>d1</DealerName><entityID>6</entityID>"), "checkCustomerEntityForDecisionMakerResult"));
            _b.Rows("DealerDetails", "CustomerEntityCheck,Dealername", "Y,d1");
            // Once the dealer's own check is Y, the answer is true even for entity 6.
            Assert.Equal("true", Val(Save("checkCustomerEntityForDecisionMaker", "<customerID>C</customerID><DealerName>d1</DealerName><entityID>6</entityID>"), "checkCustomerEntityForDecisionMakerResult"));
        }

        [Fact]
        public void CheckTradeID_StampsTheSabreIdOnANoteItFindsAndSaysNotPresentOtherwise()
        {
            // The only note row has trade number T100.
            _b.Rows("Note_master", "PelroRioTradeNo", "T100");
            Assert.Equal("T100", Val(Save("checkTradeID", "<FiniqtradeNo>T100</FiniqtradeNo><SaberID>S9</SaberID>"), "checkTradeIDResult"));
            // A found note gets the Sabre id written to `Misc_long1` through the `@SabreID`
            // parameter.
            Assert.Matches("SET Misc_long1 = @SabreID.*@SabreID=S9", _b.SqlOutput);
            // T101 matches no row, so the answer is the literal "NOT PRESENT".
            Assert.Equal("NOT PRESENT", Val(Save("checkTradeID", "<FiniqtradeNo>T101</FiniqtradeNo><SaberID>S9</SaberID>"), "checkTradeIDResult"));
        }

        [Fact]
        public void GetPriceButtonProperty_IsTrueOnlyWhenTheFunctionAnswersTrue()
        {
            // The function's text "True" maps to the boolean true, and "False" maps to false.
            _b.Rows("enableRePriceButton", "ButtonDetail", "True");
            Assert.Equal("true", Val(Save("GetPriceButtonProperty", "<sNoteMasterId>12</sNoteMasterId>"), "GetPriceButtonPropertyResult"));
            _b.Rows("enableRePriceButton", "ButtonDetail", "False");
            Assert.Equal("false", Val(Save("GetPriceButtonProperty", "<sNoteMasterId>12</sNoteMasterId>"), "GetPriceButtonPropertyResult"));
        }
            /// <summary>
            /// `order` decides the element order. A name missing from the dictionary throws
            /// `KeyNotFoundException` before any call is made.
            /// </summary>
            private string Holiday(string[] order)
        {
            // The values by name, sent in the order given.
            var v = new System.Collections.Generic.Dictionary<string, string> { { "ProductId", "1" }, { "EntityId", "1236" }, { "DealEntry_Mode", "M" },
                { "DateMode", "SETTLEMENTDATE" }, { "DepoCcy", "USD" }, { "AltCcy", "SGD" }, { "LocalCcy", "SGD" }, { "GlobalCcy", "USD" }, { "SelectedDate", "2024-03-04" },
                { "EnableDynamicWeekendCheck", "false" }, { "CurrencyBasedWeekendHolidayCheck", "false" }, { "NoDays", "0" } };
            // Elements are added with the `a:` prefix that this opening tag declares.
            var sb = new System.Text.StringBuilder("<ObjReq xmlns:a=\"" + Dc + ".DataContract\">");
            foreach (string k in order)
                sb.Append("<a:" + k + ">" + v[k] + "</a:" + k + ">");
            return Call("FXValidateData", "IFXValidateData", "CheckHolidayOnSelectedDate", sb.Append("</ObjReq>").ToString());
        }

        [Fact]
        public void CheckHolidayOnSelectedDate_ReadsTheDateModeAndChecksTheOtherLegsCalendarWhenOneLegIsTheGlobalCcy()
        {
            // For settlement-date checks the deposit and alternate holiday columns are Y, and
            // every other calendar column is N.
            _b.Rows("NetQEN_HolidaySettings", "DateMode,GCY_IN_Deal_Pair_HOL,DCY_HOL,ACY_HOL,LCY_HOL,HCY_HOL,USD_HOL,GCY_HOL,LCY_WEEKEND_HOL", "SETTLEMENTDATE,N,Y,Y,N,N,N,N,N");
            // SGD has a holiday on the request's selected date.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime", "SGD,2024-03-04");
            // The request type has no [DataContract], so its members come in alphabetical order.
            string body = Holiday(new[] { "AltCcy", "CurrencyBasedWeekendHolidayCheck", "DateMode", "DealEntry_Mode", "DepoCcy", "EnableDynamicWeekendCheck", "EntityId", "GlobalCcy", "LocalCcy", "NoDays", "ProductId", "SelectedDate" });
            Assert.Equal("true", Val(body, "IsHoliday"));
            // USD is the global currency, so only the other leg's SGD calendar is queried.
            Assert.Matches("@sCurrency=SGD\\b", _b.SqlOutput);
        }
            private string Validate(string op, string body)
        {
            return Call("FXValidateData", "IFXValidateData", op, body);
        }

        private string InTheMoney(string goodOrder, string strike)
        {
            // Fixed spot 1.3, OPT, entity 1; only the good-order flag and the strike vary.
            return Validate("ValidateInTheMoneyStrike", "<ObjValidatePara xmlns:a=\"" + Dc + ".DataContract\"><a:EntityId>1</a:EntityId><a:IsGoodOrderYN>" + goodOrder
                + "</a:IsGoodOrderYN><a:Mode>M</a:Mode><a:ProductCode>OPT</a:ProductCode><a:ProductID>1</a:ProductID><a:SpotRate>1.3</a:SpotRate><a:StrikeRate>" + strike
                + "</a:StrikeRate></ObjValidatePara>");
        }

        [Fact]
        public void ValidateInTheMoneyStrike_AGoodOrderPairWantsTheStrikeAtOrAboveSpotOthersAtOrBelow()
        {
            // A good-order pair with strike 1.29 is below spot 1.3 and fails.
            Assert.Contains("please strike above spot rate", InTheMoney("Y", "1.29"));
            // A strike equal to spot passes, so the bound is inclusive.
            Assert.Equal("true", Val(InTheMoney("Y", "1.3"), "ValidateInTheMoneyStrike"));
            // A pair that is not good-order with strike 1.31 is above spot and fails.
            Assert.Contains("please enter strike below spot rate", InTheMoney("N", "1.31"));
            Assert.Equal("true", Val(InTheMoney("N", "1.29"), "ValidateInTheMoneyStrike"));
        }

        private string RatioLimit(string yield)
        {
            // Board rate 3, MM spread −0.5, internal cost 5 and no RM margin, for entity 1237.
            return Validate("Validate_SpreadYield_RatioLimit", "<ObjValidatePara xmlns:a=\"" + Dc + ".DataContract\"><a:BoardRate>3</a:BoardRate><a:CustomerYield>" + yield
                + "</a:CustomerYield><a:EntityId>1237</a:EntityId><a:InternalCost>5</a:InternalCost><a:IsPPDeal>false</a:IsPPDeal><a:MMSpread>-0.5</a:MMSpread>"
                + "<a:MinSpreadPct>0</a:MinSpreadPct><a:Mode>M</a:Mode><a:Principal_Protection_Cost>0</a:Principal_Protection_Cost><a:ProductCode>DCD</a:ProductCode>"
                + "<a:ProductID>1</a:ProductID><a:RMMargin>0</a:RMMargin></ObjValidatePara>");
        }

        [Fact]
        public void Validate_SpreadYield_RatioLimit_TheCustomerYieldMustReachTheHigherOfTheRMAndFrontDeskFloors()
        {
            // BRD: board 3 less |-0.5| plus the FD minimum 1 = 3.5, above the RM floor 2 x 5% = 0.1.
            _b.Settings("SpreadYield_Ratio_Based_On,BRD,1237,", "RM_Spread_Ratio_Max,2,1237,", "Spread_FD_Min,1,1237,");
            // 3.4 is below the 3.5 floor, and the message quotes that floor.
            Assert.Equal("Invalid Spread Yield ratio, Customer should get at least 3.5 % Yield", Val(RatioLimit("3.4"), "ErrorMessage"));
            // Exactly 3.5 passes.
            Assert.Equal("true", Val(RatioLimit("3.5"), "Validate_RatioLimit"));
        }

        [Fact]
        public void DB_Get_Spot_Ask_And_Mid_Rate_ReadTheirOwnOutputs()
        {
            // Family: rates read from a procedure's OUTPUT parameters (DB_Get_Spot_Bid_Rate above, DB_Get_Spot_Ask_Rate, DB_Get_Spot_Mid_Rate).
            _b.Rows("Get_Bid_Ask_Rate", "Bid_Rate,Ask_Rate", "1.1012,1.1015");
            // A separate mid-rate procedure; 1.10135 is the midpoint of 1.1012 and 1.1015.
            _b.Rows("Get_Mid_Rate", "Mid_Rate", "1.10135");
            string pair = "<I_StandardPair>EUR - USD</I_StandardPair><I_ProductCode>DCD</I_ProductCode><I_Mode>M</I_Mode>";
            // The same bid/ask rows serve here; this operation answers the ask output.
            Assert.Equal(1.1015, Num(Call("FXRate", "IFXRate", "DB_Get_Spot_Ask_Rate", pair), "DB_Get_Spot_Ask_RateResult"));
            Assert.Equal(1.10135, Num(Call("FXRate", "IFXRate", "DB_Get_Spot_Mid_Rate", pair), "DB_Get_Spot_Mid_RateResult"));
        }

        private string Sys(string op, string body)
        {
            return Call("FXSysSetupFunction", "IFXSysSetupFunction", op, body);
        }

        [Fact]
        public void GetStrategy_AnFXBarrierPutListsThePutBarrierTypes()
        {
            // Product id 4 is the FXBARRIER row, which is what selects the barrier strategy list.
            _b.Rows("product_Class", "Product_Code,Product_id", "FXBARRIER,4");
            _b.Rows("Exotic_Types", "Exotic_ShortName,Exotic_ReportCode,Exotic_LongName,ProductId", "DKOP,R1,Down knock-out put,4");
            string body = Sys("GetStrategy", "<CallPut>put</CallPut><productId>4</productId>");
            Assert.Equal("DKOP", Val(body, "Exotic_ShortName"));
            // For a put the query lists six put barrier codes and filters on the product id
            // parameter.
            Assert.Matches("Exotic_ShortName IN \\('UAIP', 'DKIP', 'UAOP', 'DAOP', 'DKOP', 'DAIP'  \\)\\s+AND ProductId = @ProductId", _b.SqlOutput);
        }

        [Fact]
        public void GetProductInfo_AnswersTheProductRowsAsContracts()
        {
            // Family: FXSysSetupFunction/FXValidateData lookups that SELECT rows (or fill them from one procedure) and return them as contracts
            // (DB_GetProductInfo, GetAllProductInfo, DB_GetProductsForTab, DB_GetPricerLayoutConfigurationDetails, DB_Get_Entity_Member_Map_Data,
            // DB_Get_Entity_Tradable_Settlement_Days, GetPriceProviderDetailsMltprc, GetNotionalType/FixingSettlFreq/LeverageFactor/FinalStrike/TargetTypeDataMltprc,
            // GetProductDetails, GetTradeIdeaBtnAccessToLoginUserGroup, DB_GetAllOptionStripProducts, and AssetInfo's DB_Get_Currency_Details,
            // DB_Get_CurrencyPair_Details, DB_Get_Tradable_Pair_Details, Get_CcyPair_Object_Additional_Information; FX_Misc's Get_Customer_Details_PCI,
            // GetPersonalSettings, GetBookRMDetails, GetMandatoryFieldsForBulkUpload, Get_NonSettlementDates_For_LP, GetDealDetailsfromDealno;
            // DCDSaveData's Get_Note_Data, DB_Get_Customer_Details; FXValidateData's DB_GetSchemeAndTemplateIdForProduct).
            // Spelled out: GetNotionalTypeDataMltprc GetFixingSettlFreqDataMltprc GetLeverageFactorDataMltprc GetFinalStrikeDataMltprc GetTargetTypeDataMltprc
            _b.Rows("Product_Class", "Product_Id:int,Product_Code,Product_Name", "3,FXOPTION,FX Option");
            // Looked up by product code FXOPTION for entity 1.
            string body = Sys("DB_GetProductInfo", "<iEntityID>1</iEntityID><ProductCode>FXOPTION</ProductCode><Mode>M</Mode>");
            Assert.Equal("FX Option", Val(body, "Product_Name"));
        }

        [Fact]
        public void MLTPRC_GetSummary_SendsTheRequestToTheSummaryFunctionAndAnswersItsText()
        {
            // Family: a value answered by a database function of the request (MLTPRC_GetSummary, GetLegSummary, Get_Portfolio_Details, GetCurrentSpotRate).
            _b.Rows("MLTPRC_GetSummaryGeneric", "S", "Buy EUR call 1M");
            // The request's fields, for example the pair as `@ccypair`, are passed to the summary
            // function, and its single text value is the answer.
            string body = Sys("MLTPRC_GetSummary", "<oDC_ReqSummary xmlns:a=\"" + Dc + ".DataContract\"><a:BSdirection>Buy</a:BSdirection><a:CallPut>Call</a:CallPut>"
                + "<a:ProductCode>FXO</a:ProductCode><a:ccypair>EURUSD</a:ccypair></oDC_ReqSummary>");
            Assert.Equal("Buy EUR call 1M", Val(body, "MLTPRC_GetSummaryResult"));
            Assert.Matches("MLTPRC_GetSummaryGeneric.*@ccypair=EURUSD", _b.SqlOutput);
        }
            [Fact]
        public void SaveRemark_SendsTheRemarkAsAParameterOfTheUpdate()
        {
            // Family: DCDSaveData writes that run one UPDATE/INSERT or procedure with the arguments and answer whether it ran (SaveRemark,
            // UpdateNoteMasterForUwind, UnLockNoteMasterIDForDI, DB_Update_DCDRFQ_STATUS, SaveBrarariaTrade_ImportTracking,
            // UpdateBrarariaTrade_ImportTracking, Save_RouteToDealerRFQ, DB_Save_TradeRecommendation, UpdatePackagePricerDefaultSettings,
            // RollOver_Update_ParentDeal, SaveFXDAdditionalFields, SaveRequiredInfoForTradeBooking).
            Assert.Equal("true", Val(Save("SaveRemark", "<remark>call back</remark><NMID>12</NMID>"), "SaveRemarkResult"));
            // The remark travels as `@remark` and is not written into the SQL text.
            Assert.Matches("SET Remarks = @remark.*@remark=call back", _b.SqlOutput);
        }

        [Fact]
        public void SaveDCDRFQ_NumbersThePriceLogFromTheRFQCounterAndSavesItsXmlUnderThatNumber()
        {
            // The RFQ counter's current number, 41, becomes the price log's id.
            _b.Rows("Latest_DCD_RFQ_Number", "DealNumber:bigint,ProductType", "41,DCDRFQ");
            _b.Rows("usp_RFQ_XML", "X", "1");
            // The RFQ XML is escaped inside the SOAP element; the answer is the new number.
            Assert.Equal("41", Val(Save("SaveDCDRFQ", "<RFQXML>&lt;RFQ/&gt;</RFQXML><productcode>DCD</productcode><mode>M</mode><productid>1</productid>"), "SaveDCDRFQResult"));
            // The XML is stored under the same number with `@RFQID=41`.
            Assert.Matches("usp_RFQ_XML.*@RFQID=41", _b.SqlOutput);
        }

        [Fact]
        public void JSonSaveDCDRFQ_TakesItsFourParametersWrappedInTheJsonBody()
        {
            _b.Rows("Latest_DCD_RFQ_Number", "DealNumber:bigint,ProductType", "41,DCDRFQ");
            _b.Rows("usp_RFQ_XML", "X", "1");
            // The JSON endpoint is the operation name appended to the JSON service address, and
            // the four parameters sit as members of one object.
            var (status, body) = _b.PostJson(_b.Address(Part, "JSonDCDSaveData") + "/SaveDCDRFQ", "{\"RFQXML\":\"<RFQ/>\",\"productcode\":\"DCD\",\"mode\":\"M\",\"productid\":\"1\"}");
            Assert.True(200 == (int)status, body);
            // The answer is compared after `Trim`, so whitespace around the number does not
            // matter.
            Assert.Equal("41", body.Trim());
        }

        [Fact]
        public void CheckDuplicateDeal_IsADuplicateWithTheProceduresMessageOnlyWhenItsFlagStartsWithY()
        {
            // The flag Y marks a duplicate, and the procedure's message is passed through.
            _b.Rows("usp_CheckLPDuplicateOrderOnTrade", "isDuplicate,message", "Y,Same order booked");
            string body = Save("PELRORIO_CLSFUN_CheckDuplicateDeal", "<EntityID>1</EntityID><LoginID>u1</LoginID><DCD_RFQ_ID>55</DCD_RFQ_ID>");
            Assert.Equal("true", Val(body, "isDuplicateDeal"));
            Assert.Equal("Same order booked", Val(body, "ReturnMessage"));
            // The same message with flag N gives false.
            _b.Rows("usp_CheckLPDuplicateOrderOnTrade", "isDuplicate,message", "N,Same order booked");
            Assert.Equal("false", Val(Save("PELRORIO_CLSFUN_CheckDuplicateDeal", "<EntityID>1</EntityID><LoginID>u1</LoginID><DCD_RFQ_ID>55</DCD_RFQ_ID>"), "isDuplicateDeal"));
        }

        [Fact]
        public void Cancel_Trade_MarksTheDealsLegsDeletedAndMovesItsTokensOrAnswersEmptyWithoutADeal()
        {
            // The deal row has `Misc_Long4` D77 and the external references X1 and X2.
            _b.Rows("DealsFX", "Misc_Long4,Misc_Long1,Misc_Long2", "D77,X1,X2");
            // X1 is found as `Misc_Long1` and the answer is the deal number D77.
            Assert.Equal("D77", Val(Save("Cancel_Trade", "<ExternalTradeRef>X1</ExternalTradeRef><product>FXO</product>"), "Cancel_TradeResult"));
            // The deal's legs get exercise type D, and its tokens move to the 'Cancelled Trade'
            // queue.
            Assert.Contains("set Exercise_Type='D'", _b.SqlOutput);
            Assert.Contains("QM_Name ='Cancelled Trade'", _b.SqlOutput);
            _b.Rows("DealsFX", "Misc_Long4,Misc_Long1,Misc_Long2");
            // With no deal rows the answer is empty.
            Assert.Equal("", Val(Save("Cancel_Trade", "<ExternalTradeRef>X1</ExternalTradeRef><product>FXO</product>"), "Cancel_TradeResult"));
        }
            [Fact]
        public void ValueDays_VDComesFromTheTradableSettlementDaysOtherMembersFromTheMemberMap()
        {
            // Each procedure gets a different member id so the test can tell which one was read.
            _b.Rows("USP_GET_VALUE_DAY_FROM_ENTITY_TRADABLE_SETTLEMENT_DAYS", "Member_ID", "T+2");
            _b.Rows("USP_Get_Entity_Member_Map", "Member_ID", "1W");
            string q = "<iEntityID>1</iEntityID><iProductId>1</iProductId><ProductCode>DCD</ProductCode><Mode>M</Mode><CcyPair>EUR - USD</CcyPair><MemberType>";
            // Member type VD reads the tradable settlement days procedure.
            Assert.Equal("T+2", Val(Sys("DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days", q + "VD</MemberType>"), "Member_ID"));
            Assert.Equal("1W", Val(Sys("DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days", q + "TN</MemberType>"), "Member_ID"));
            // Any other type, TN here, goes to the member map procedure with `@MemberType`.
            Assert.Matches("USP_Get_Entity_Member_Map.*@MemberType=TN", _b.SqlOutput);
        }
            private string MinMaxSpread(string spread)
        {
            // Limits are 0.5% to 2% of a margin amount of 100 in EUR, with no amount limits, for
            // entity 1238.
            return Validate("MinMaxSpecialSpreadValidation", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\"><a:DepoCcy>EUR</a:DepoCcy><a:EntityID>1238</a:EntityID>"
                + "<a:MarginAmtInDepoCcy>100</a:MarginAmtInDepoCcy><a:MaxSpecialSpreadAmt>0</a:MaxSpecialSpreadAmt><a:MaxSpecialSpreadPct>2</a:MaxSpecialSpreadPct>"
                + "<a:MinSpecialSpreadAmt>0</a:MinSpecialSpreadAmt><a:MinSpecialSpreadPct>0.5</a:MinSpecialSpreadPct><a:Mode>M</a:Mode><a:ProductCode>DCD</a:ProductCode>"
                + "<a:ProductId>1</a:ProductId><a:Spread>" + spread + "</a:Spread></ObjReq>");
        }

        [Fact]
        public void MinMaxSpecialSpreadValidation_ANonPositiveSpreadIsAHardBlockOneBelowTheMinOnlyFails()
        {
            // Both entity 1238 flags are needed for the spread limits to be checked at all.
            _b.Settings("ValidateSpreadsInDCDQuickEntry,Y,1238,N", "EnableAdvancedSpreadRulesFeature,Y,1238,N");
            string zero = MinMaxSpread("0");
            // A spread of 0 is a hard block, and its message states the allowed range.
            Assert.Equal("true", Val(zero, "IsHardBlock"));
            Assert.Equal("Upfront should be between 0.5% to 2%.", Val(zero, "ValidationMsg"));
            string low = MinMaxSpread("0.3");
            // 0.3 is below the 0.5% minimum, so it fails but is not a hard block.
            Assert.Equal("false", Val(low, "Result"));
            Assert.Equal("false", Val(low, "IsHardBlock"));
            // 1 is inside the range and passes.
            Assert.Equal("true", Val(MinMaxSpread("1"), "Result"));
        }
            [Fact]
        public void ValidateSystemState_AnOfflinePairRowSetsTheMessageAndPromptsWithItWhenNoPromptIsSet()
        {
            // An OFFLINE row keyed on the pair itself with an empty prompt.
            _b.Rows("Entity_System_State", "Current_Value,Key_Value,Action_Type,Action_Prompt,Key_Field,Updated_By,Updated_At,Entity_Id", "OFFLINE,EUR - USD,W,,PAIR,ops,2024-01-02,1239");
            string body = Validate("ValidateSystemState", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\"><a:AltCcy>USD</a:AltCcy><a:AppMode>APP</a:AppMode><a:DepoCcy>EUR</a:DepoCcy>"
                + "<a:EntityID>1239</a:EntityID><a:Mode>M</a:Mode><a:Pair>EUR - USD</a:Pair><a:ProductCode>DCD</a:ProductCode><a:ProductId>1</a:ProductId></ObjReq>");
            Assert.Equal("false", Val(body, "Status"));
            Assert.Equal("EUR ; Pair EUR - USD is offline.", Val(body, "Msg"));
            // With no prompt in the row, the prompt is the built message.
            Assert.Equal("EUR ; Pair EUR - USD is offline.", Val(body, "Action_Prompt"));
            Assert.Equal("W", Val(body, "Action_Type"));
            // A row for any pair into the alternate currency (ANY - USD) takes the pair offline too.
            _b.Rows("Entity_System_State", "Current_Value,Key_Value,Action_Type,Action_Prompt,Key_Field,Updated_By,Updated_At,Entity_Id", "OFFLINE,ANY - USD,W,,ANY - CCY,ops,2024-01-02,1239");
            body = Validate("ValidateSystemState", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\"><a:AltCcy>USD</a:AltCcy><a:AppMode>APP</a:AppMode><a:DepoCcy>EUR</a:DepoCcy>"
                + "<a:EntityID>1239</a:EntityID><a:Mode>M</a:Mode><a:Pair>EUR - USD</a:Pair><a:ProductCode>DCD</a:ProductCode><a:ProductId>1</a:ProductId></ObjReq>");
            Assert.Equal("false", Val(body, "Status"));
            // A currency-wide row gives a differently worded message from the pair row.
            Assert.Equal("Currency Pair EUR - USD is offline.", Val(body, "Msg"));
        }

        [Fact]
        public void ValidatePairOnlineOffline_AnNFlagTakesThePairOffline()
        {
            // An N online flag for product 1 and entity 1239.
            _b.Rows("Pair_Online_Status", "Online_YN_Flag,Product_D,Entity_Id", "N,1,1239");
            string body = Validate("ValidatePairOnlineOffline", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\"><a:AltCcy>USD</a:AltCcy><a:DepoCcy>EUR</a:DepoCcy>"
                + "<a:EntityID>1239</a:EntityID><a:Mode>M</a:Mode><a:ProductCode>DCD</a:ProductCode><a:ProductId>1</a:ProductId></ObjReq>");
            Assert.Equal("false", Val(body, "Status"));
            Assert.Equal("Currency pair EUR - USD is offline.", Val(body, "Msg"));
        }
            [Fact]
        public void Write_Deals_UnderlyingText_PadsRoundingsToTwoDigitsAndEmptyBasesToThreeZeros()
        {
            // The deposit interest rounding and the alternate short-term basis are empty, so the
            // padding rules can be seen in the result.
            string v = "<AltAmountRounding>2</AltAmountRounding><AltCcy>USD</AltCcy><AltInterestRateRounding>4</AltInterestRateRounding><AltLongTermBasis>365</AltLongTermBasis>"
                + "<AltShortTermBasis></AltShortTermBasis><CallPutFlag>Call</CallPutFlag><CurrencyPair>EUR - USD</CurrencyPair><DepoAmountRounding>12</DepoAmountRounding>"
                + "<DepoCcy>EUR</DepoCcy><DepoInterestRateRounding></DepoInterestRateRounding><DepoLongTermBasis>360</DepoLongTermBasis><DepoShortTermBasis>360</DepoShortTermBasis>"
                + "<FXRateRounding>4</FXRateRounding><RoundingPointShift>4</RoundingPointShift>";
            // The regex adds the `a:` prefix to every opening and closing tag of the value list.
            string body = Call("AssetInfo", "IAssetInfo", "Write_Deals_UnderlyingText", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\">" + Regex.Replace(v, "<(/?)(\\w+)>", "<$1a:$2>") + "</ObjReq>");
            // Read in order: C for Call, the pair, FX rounding 04, point shift 04, then EUR with
            // empty rounding as 00, amount rounding 12 and both bases. USD follows with 04 and 02,
            // and its empty short basis reads 000 next to 365.
            Assert.Equal("C EUR - USD 04 04 EUR 00 12 360 360 USD 04 02 000 365", Val(body, "Write_Deals_UnderlyingTextResult"));
        }
            [Fact]
        public void DB_Get_CustomerBookAndGroup_ReadsTheCustomerRowAndLooksTheBookIdUpByItsName()
        {
            // The book name contains a single quote, which has to be escaped when it is put into
            // SQL.
            _b.Rows("CustomerDetails", "CustomerName,BookName,BranchNo,CustomerID", "Acme,O'Neil Book,B7,C5");
            _b.Rows("BookDetails", "ID1,BookName", "88,O'Neil Book");
            string body = Validate("DB_Get_CustomerBookAndGroup", "<CustomerId>C5</CustomerId>");
            Assert.Equal("Acme", Val(body, "CustomerName"));
            Assert.Equal("B7", Val(body, "CustomerGroupName"));
            // The book id 88 is found through the book name taken from the customer row.
            Assert.Equal("88", Val(body, "CustomerBooKId"));
            // The name is written into the SQL as a literal, with the quote doubled.
            Assert.Contains("WHERE BookName = 'O''Neil Book'", _b.SqlOutput);
        }

        [Fact]
        public void DB_ValidateHegdePairOnlineOffline_AnswersTheHedgeFlagOfEitherQuoteOfThePairOrN()
        {
            _b.Rows("Pair_Online_Status", "Delta_Hedge_YN,Module_Name", "Y,DCD");
            Assert.Equal("Y", Val(Validate("DB_ValidateHegdePairOnlineOffline", "<sDepoCcy>EUR</sDepoCcy><sAltCcy>USD</sAltCcy>"), "DB_ValidateHegdePairOnlineOfflineResult"));
            // Both orders of the pair are sent, EUR - USD and USD - EUR, so a row for either quote
            // matches.
            Assert.Matches("@sAltCcy=EUR - USD @sDepoCcy=USD - EUR", _b.SqlOutput);
            _b.Rows("Pair_Online_Status", "Delta_Hedge_YN,Module_Name");
            // No rows answers N.
            Assert.Equal("N", Val(Validate("DB_ValidateHegdePairOnlineOffline", "<sDepoCcy>EUR</sDepoCcy><sAltCcy>USD</sAltCcy>"), "DB_ValidateHegdePairOnlineOfflineResult"));
        }

        [Fact]
        public void DB_Get_Customer_Txn_Summary_IsTrueForACustomerWithoutDeals()
        {
            _b.Rows("usp_Get_Customer_Txn_Summary", "First Deal Number:int", "1001");
            // A first deal number means the customer has deals, so the answer is false.
            Assert.Equal("false", Val(Validate("DB_Get_Customer_Txn_Summary", "<CustomerId>C5</CustomerId>"), "DB_Get_Customer_Txn_SummaryResult"));
            _b.Rows("usp_Get_Customer_Txn_Summary", "First Deal Number:int");
            Assert.Equal("true", Val(Validate("DB_Get_Customer_Txn_Summary", "<CustomerId>C5</CustomerId>"), "DB_Get_Customer_Txn_SummaryResult"));
        }
            [Fact]
        public void GetConfigValue_ReadsTheSettingForEntityZero()
        {
            // The value AUTO is keyed to entity 0; the fourth field MANUAL is not what comes back.
            _b.Settings("F123_BookingMode,AUTO,0,MANUAL");
            Assert.Equal("AUTO", Val(Save("GetConfigValue", "<ConfigName>F123_BookingMode</ConfigName>"), "GetConfigValueResult"));
        }
            [Fact]
        public void SpecialSpreadValidation_MapsTheRuleRowAndPassesTheAlternateCurrencySetting()
        {
            _b.Settings("RuleCurrencyAppliesToAlternateCurrency,Y,1240,N");
            // One rule row; its percentage, remarks and the other limits are mapped onto the
            // answer.
            _b.Rows("USP_Get_SpecialSpread", "Max_Deal_Notional,Max_Spread_Amount,Max_Spread_Percentage,Min_Deal_Notional,Min_Spread_Amount,Min_Spread_Percentage,SalesSpread,Spread_Type,Remarks",
                "5000000,20000,2,10000,100,0.5,0.25,PCT,Staff rule");
            string body = Validate("SpecialSpreadValidation", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\"><a:DepoCcy>EUR</a:DepoCcy><a:EntityId>1240</a:EntityId>"
                + "<a:Mode>M</a:Mode><a:ProductID>1</a:ProductID></ObjReq>");
            Assert.Equal("1", Val(body, "Status"));
            Assert.Equal("2", Val(body, "MaxSpreadPct"));
            Assert.Equal("Staff rule", Val(body, "sRemarks"));
            // Entity 1240's setting reaches the procedure as a parameter.
            Assert.Matches("USP_Get_SpecialSpread.*@RuleCurrencyAppliesToAlternateCurrency=Y", _b.SqlOutput);
        }
            [Fact]
        public void Get_Note_Master_Data_AnswersTheMasterAndItsDealsAsTwoXmlTables()
        {
            // A note master row and a deal row for the same id, 12.
            _b.Rows("note_master", "Note_Master_Id:int,NM_Status", "12,Open");
            _b.Rows("note_Deals", "Note_Master_Id:int,ND_Deal_No", "12,D900");
            string body = System.Net.WebUtility.HtmlDecode(Save("Get_Note_Master_Data", "<Note_masterId>12</Note_masterId>"));
            // Singleline lets `.*` cross line breaks, so each table element is checked to hold its
            // own schema and row.
            Assert.Matches(new Regex("note_deals>.*xs:schema.*<ND_Deal_No>D900</ND_Deal_No>.*</(\\w+:)?note_deals>", RegexOptions.Singleline), body);
            Assert.Matches(new Regex("note_master>.*xs:schema.*<NM_Status>Open</NM_Status>.*</(\\w+:)?note_master>", RegexOptions.Singleline), body);
        }
            [Fact]
        public void GetKYCTokenID_AnswersTheProceduresTokenOrZero()
        {
            _b.Rows("uspCSCSaveDealDetails", "TokenID:int", "4711");
            string req = "<oReq xmlns:a=\"" + Dc + "\"><a:CSCSaveDetailsXML>&lt;D/&gt;</a:CSCSaveDetailsXML></oReq>";
            // The token from the save procedure is answered.
            Assert.Equal("4711", Val(Save("GetKYCTokenID", req), "KYCTokenID"));
            _b.Rows("uspCSCSaveDealDetails", "TokenID:int");
            // No row gives 0.
            Assert.Equal("0", Val(Save("GetKYCTokenID", req), "KYCTokenID"));
        }

        [Fact]
        public void BrarariaKnockOut_KnocksOutTheLiveLegsOfTheNoteFoundByTheSabreIdAndMovesItsTokens()
        {
            // The note row is found by `NM_STP_TradeID3` SB1, and its trade number is T200.
            _b.Rows("Note_master", "PelroRioTradeNo,NM_STP_TradeID3", "T200,SB1");
            string body = Save("BrarariaKnockOut", "<ExternalTradeRef>SB1</ExternalTradeRef>");
            Assert.Equal("true", Val(body, "Response"));
            Assert.Equal("T200", Val(body, "dealno"));
            // Legs for T200 get exercise type N, and its tokens move to the 'KI-KO Processed'
            // queue.
            Assert.Matches("set Exercise_Type='N'.*@FiniqtradeNo=T200", _b.SqlOutput);
            Assert.Contains("'KI-KO Processed'", _b.SqlOutput);
            // SB2 matches no note, so the response is false.
            Assert.Equal("false", Val(Save("BrarariaKnockOut", "<ExternalTradeRef>SB2</ExternalTradeRef>"), "Response"));
        }
            [Fact]
        public void DB_Get_OptionCut_ListsTheActiveExerciseCutsWhenSeveralAreAllowedElseTheEntitysDefault()
        {
            // Multiple cuts are allowed only for entity 1241; entity 1242 has only a default
            // location.
            _b.Settings("AllowMultipleOptionCut,Y,1241,N", "OPTIONCUTLOCATION,TOKYO,1242,");
            _b.Rows("Option_Cut", "OptionCut,Event_Type,Active_YN_Flag", "NY 10AM,EXERCISE,Y");
            string q = "<iProductId>1</iProductId><ProductCode>FXO</ProductCode><Mode>M</Mode><Pair>EUR - USD</Pair><CustomerID>C1</CustomerID>";
            // Entity 1241 lists the active exercise cut rows.
            Assert.Equal("NY 10AM", Val(Sys("DB_Get_OptionCut", "<iEntityID>1241</iEntityID>" + q), "OptionCut"));
            // Entity 1242 answers its configured location.
            Assert.Equal("TOKYO", Val(Sys("DB_Get_OptionCut", "<iEntityID>1242</iEntityID>" + q), "OptionCut"));
        }
            [Fact]
        public void DB_Get_DefaultOptionCut_TakesThePairsSettlementDayCutOrFallsBackToTheEntitysLocation()
        {
            _b.Settings("OPTIONCUTLOCATION,TOKYO,1243,");
            // The settlement day row for entity 1243 carries its own cut.
            _b.Rows("Entity_Tradable_Settlement_Days", "ETSD_Option_cut,ETSD_Entity_ID:int", "NY 10AM,1243");
            string q = "<ProductId>1</ProductId><PricerMode>M</PricerMode><CcyPair>EUR - USD</CcyPair><Internal_Product_Class>FXO</Internal_Product_Class>";
            Assert.Equal("NY 10AM", Val(Sys("DB_Get_DefaultOptionCut", "<EntityId>1243</EntityId>" + q), "DB_Get_DefaultOptionCutResult"));
            // A blank cut counts as absent, so the entity's location TOKYO is used.
            _b.Rows("Entity_Tradable_Settlement_Days", "ETSD_Option_cut,ETSD_Entity_ID:int", " ,1243");
            Assert.Equal("TOKYO", Val(Sys("DB_Get_DefaultOptionCut", "<EntityId>1243</EntityId>" + q), "DB_Get_DefaultOptionCutResult"));
        }

        [Fact]
        public void Get_Id_AnswersZeroWhenNoRowMatches()
        {
            _b.Rows("BookDetails", "ID1,BookName", "88,Main");
            // The where clause is passed as text and picks the row, answering its id 88.
            Assert.Equal("88", Val(Sys("Get_Id", "<sTableName>BookDetails</sTableName><sFieldName>BookId</sFieldName><sWhereClause> WHERE BookName = 'Main'</sWhereClause>"), "Get_IdResult"));
            // No matching row gives "0", not an empty answer.
            Assert.Equal("0", Val(Sys("Get_Id", "<sTableName>BookDetails</sTableName><sFieldName>BookId</sFieldName><sWhereClause> WHERE BookName = 'Other'</sWhereClause>"), "Get_IdResult"));
        }
            [Fact]
        public void Exercise_Trade_ExercisesTheCallLegForMisc_Long1AndThePutLegForMisc_Long2OrAnswersFalseWithoutADeal()
        {
            // The first SELECT's OR keeps every row: its first column is read as the count, the second as the deal.
            _b.Rows("DealsFX", "N:int,Misc_Long4,Misc_Long1,Misc_Long2,Deal_Type,Product_Id", "1,D31,XE1,XE2,CALL,3");
            // XE1 with the OptionExercise event on an FXO deal.
            string call = Save("Exercise_Trade", "<ExternalTradeRef>XE1</ExternalTradeRef><Event>OptionExercise</Event><product>FXO</product><dir>B</dir>");
            Assert.Equal("true", Val(call, "Response"));
            Assert.Equal("D31", Val(call, "dealno"));
            // Misc_Long1 is searched only among CALL legs.
            Assert.Matches("where Misc_long1 = @ExternalTradeRef and UPPER\\(Deal_Type\\) = 'CALL'.*@ExternalTradeRef=XE1", _b.SqlOutput);
            Assert.Equal("true", Val(Save("Exercise_Trade", "<ExternalTradeRef>XE2</ExternalTradeRef><Event>OptionExercise</Event><product>FXO</product><dir>B</dir>"), "Response"));
            // XE2 is searched as Misc_Long2 among PUT legs.
            Assert.Matches("where Misc_long2 = @ExternalTradeRef and UPPER\\(Deal_Type\\) = 'PUT'.*@ExternalTradeRef=XE2", _b.SqlOutput);
            _b.Rows("DealsFX", "N:int,Misc_Long4,Misc_Long1,Misc_Long2,Deal_Type,Product_Id");
            // Without deal rows the response is false.
            Assert.Equal("false", Val(Save("Exercise_Trade", "<ExternalTradeRef>XE1</ExternalTradeRef><Event>OptionExercise</Event><product>FXO</product><dir>B</dir>"), "Response"));
        }

        [Fact]
        public void Set_ComplianceDetails_InsertsAnRFQsNDDCRowOrUpdatesADealsRowToDDC()
        {
            // The compliance row that the Deal branch updates.
            _b.Rows("Compliance_Update", "RFQ_ID,Deal_No", "R0,DL7");
            // The quote and entry times of RFQ R41, which the NDDC row takes its order times from.
            _b.Rows("DCD_RFQ", "Quoted_At,Entered_At,RFQ_ID", "2024-01-02 10:00:00,2024-01-02 10:05:00,R41");
            string q = "<LoginID>cu1</LoginID><EntityID>1</EntityID>";
            Assert.Equal("true", Val(Save("Set_ComplianceDetails", "<ComplianceUpdFor>RouteToDealer</ComplianceUpdFor><RFQIDorDEALNO>R41</RFQIDorDEALNO>" + q), "Set_ComplianceDetailsResult"));
            // RouteToDealer inserts a new NDDC row keyed by the RFQ id.
            Assert.Matches("values \\(@RFQId,'NDDC',@EntityID,@OrderReceived.*@RFQId=R41", _b.SqlOutput);
            Assert.Equal("true", Val(Save("Set_ComplianceDetails", "<ComplianceUpdFor>Deal</ComplianceUpdFor><RFQIDorDEALNO>DL7</RFQIDorDEALNO>" + q), "Set_ComplianceDetailsResult"));
            // Deal updates the existing deal row's dealer profile to DDC.
            Assert.Matches("SET Dealer_profile = 'DDC'.*WHERE Deal_No =@Deal_No.*@Deal_No=DL7", _b.SqlOutput);
        }

        [Fact]
        public void Save_PriceLog_WithNoteMastrID_NumbersANewRFQAndPointsItsParentAtIt()
        {
            // The latest RFQ id, 7701, is the number the new price log gets.
            _b.Rows("Get_Latest_DCDRFQID", "LastRFQId", "7701");
            _b.Rows("usp_RFQ_XML_Multi", "X", "1");
            // The XML is HTML-encoded so it can sit as text inside `strXML`. Its parent RFQ is
            // 7700.
            string xml = System.Net.WebUtility.HtmlEncode("<R><L><UnlockRFQ>N</UnlockRFQ><NoteMaster_ID>12</NoteMaster_ID><Login_Id>u1</Login_Id>"
                + "<ParentRFQNumber>7700</ParentRFQNumber><DIfromTradeIdea>N</DIfromTradeIdea></L></R>");
            Assert.Equal("7701", Val(Save("Save_PriceLog_WithNoteMastrID", "<strXML>" + xml + "</strXML><RDFQID>0</RDFQID>"), "Save_PriceLog_WithNoteMastrIDResult"));
            // The new RFQ records 7700 as its parent.
            Assert.Matches("SET ParentRFQNumber =@ParentRFQNumber where RFQ_Id=7701", _b.SqlOutput);
            // The parent's `RFQ_Misc2` is pointed back at 7701.
            Assert.Matches("SET RFQ_Misc2=7701 where RFQ_Id=@ParentRFQNumber.*@ParentRFQNumber=7700", _b.SqlOutput);
        }

        private string PackagePricer(string op, string legs, string pqrId)
        {
            // Settings XML, two legs, caption "My Pack" and creator u1 are fixed; the legs XML and
            // the package id vary.
            return Save(op, "<XMLSettings>&lt;S/&gt;</XMLSettings>" + legs + "<PQR_ID>" + pqrId + "</PQR_ID><legCount>2</legCount><PQR_Caption>My Pack</PQR_Caption>"
                + "<CreatedAt>2024-01-02T00:00:00</CreatedAt><CreatedBy>u1</CreatedBy>");
        }

        [Fact]
        public void Save_PackagePricer_AnswersTheOutputIdOrMinusOneWhenItIsEmpty()
        {
            // The save procedure's output id.
            _b.Rows("usp_Save_Package_Pricer_XML", "OUTPUT_PQR_ID:bigint", "321");
            string body = PackagePricer("Save_PackagePricer", "<XMLPackageLegs>&lt;L/&gt;</XMLPackageLegs>", "0");
            Assert.Equal("321", Val(body, "PQR_ID"));
            Assert.Equal("true", Val(body, "retVal"));
            _b.Rows("usp_Save_Package_Pricer_XML", "OUTPUT_PQR_ID");
            // An empty output id is answered as −1.
            Assert.Equal("-1", Val(PackagePricer("Save_PackagePricer", "<XMLPackageLegs>&lt;L/&gt;</XMLPackageLegs>", "0"), "PQR_ID"));
        }

        [Fact]
        public void UpdatePackagePremium_SendsTheLegsInTheColumnsOfTheTableType()
        {
            // The legs table takes its columns from the table type udtPackage_Pricer_legs (DECLARE @udt AS ... SELECT * FROM @udt).
            _b.Rows("udtPackage_Pricer_legs", "Login_Id,Quoted_At,Valid_Till,Saved_At,Deposit_Ccy,Alternate_Ccy,Strike_Rate,Spot_Rate,Input_Tenure,Deposit_Days,Option_Class,Input_Principal,Principal_Amt,Enhanced_Yield_PA,Tax_Rate_PC,Tax_Amt,Default_Spread_YN,Spread_PA,Spread_Amt,Remark_Txt,Target_Solve_Field,Deal_Pair,Option_Start_Date,Option_Expiry_Date,Deposit_Start_Date,Deposit_End_Date,IR1_Call_Ccy_PA,IR2_Put_Ccy_PA,Volatility_PA,Premium_PC,Delta_PC,Delta_Amt,Delta_GO_LCY_Amt,Delta_USD_Amt,Deposit_USD_Amt,Option_USD_Amt,Profit_USD_Amt,Board_Rate_PA,Option_Days,Repayment1_Amt,Repayment2_Amt,Internal_Cost_PA,Entity_ID,Entity_Name,Book_ID,Book_Name,Dealer_ID,Dealer_Name,RM_Id,RM_Name,Customer_ID,Customer_Name,User_Action,User_Prompt,Record_Status,Inserted_At,PI_Type1,PI_Account1,PI_Type2,PI_Account2,PI_Type3,PI_Account3,PI_Type4,PI_Account4,DealNum,Acknowledged_By,Acknowledged_At,Authorised_By,Authorised_At,RFQ_Misc1,RFQ_Misc2,RFQ_Misc3,RFQ_Misc4,RFQ_Misc5,delta_GO_RCY_AMT,GoodOrder_Ccy1,GoodOrder_Ccy2,GoodOrderLabel,UnderlyingPair,OptionUpperBarrier,OptionLowerBarrier,OptionNotional,Value_Days_Type,RFQ_Price_Provider_ID,Product_Id,RFQ_Deal_Dir,DR_CashFlow_Transaction_Reference_DR,DR_CashFlow_Transaction_Reference_CR,RFQ_Mkt_Fwd,Pair2_CurrencyPair,Pair2_Strike,Pair2_GoodOrderYN,Pair2_Spot,Pair2_GoodOrderLabel,Pair2_CallPut,Pair2_Ccy2_IR,Pair2_Volatility,Pair2_ForwardRate,Pair12_CrossVolatility,Pair12_Corelation,Pair12_Input_CV_CR_Flag,Ccy_Amt3,Pair12_Option_WOBO,OptionCut,OfficerCode,OfficerName,OfficerLocation,Customer_BookId,Customer_BookName,GoodOrderYN,RFQ_Status,RM_Remark,AllowableAUMPercentage,AUMAmount,BestPriceLog,Exotic_Code,Exotic_LongName,TemplateId,RFQ_Cust_Prem_Pct1,RFQ_Cust_Prem_Amt1,RFQ_Prem_Ccy,PremiumConvention,CptyPremiumInPips,CustPremiumInPips,SpreadInPips,RFQ_KI_Style,RFQ_KO_Style,RFQ_Exercise_Style,Market_Premium_PC,RFQ_Mkt_Prem_Amt1,RFQ_Mkt_Prem_Amt2,KYCTokenId,NoteMaster_ID,Contract_Summary,DealPayReceiveDirection,PayReceiveDirection,CustPayReceiveDir,ParentRFQNumber,Dealer_Remark,MinimumStrikeRate,MaximumStrikeRate,PutMinimumStrikeRate,PutMaximumStrikeRate,RFQ_Link1,Session_ID,RFQ_Link2,Vega_Amt,Gamma_Amt,Theta_Amt,DeltaCcy,GreeksCcy,RateUsedToConvertBankBaseMargin,Pricing_Ref,RFQ_Option_Style,BidRate,AskRate,Premium_Amt,PremiumAmtInCommonCurrency,NotionalAmtInCommonCurrency,PQR_ID,DataListType,Tab_ID,Leg_ID,Notional_Type,Notional_Per_Fixing,FixingSettFreq,TargetType,LeverageFactor,KORate,GuaranteedPeriods,LowerStrike,UpperStrike,PivotStrike,FinalStrike,TargetPips,TargetBigFigure,NoOfKOITMEvents,ProductCode,FinalPaymentType,FixingAdjustment,KIYesNo,KIValue,KIUpperValue,NotionalCcy,EKIType,CappedLossYesNo,CappedLossAmt,CappedLossCcy,Gamma_PC,Vega_PC");
            // One leg with only `Login_Id` and `Premium_PC` set; every other column is sent empty.
            string body = Save("UpdatePackagePremium", "<PQR_ID>77</PQR_ID><oPackageLegs xmlns:a=\"" + Dc + "\"><a:DC_PackagePricerLegsInput>"
                + "<a:Login_Id>u1</a:Login_Id><a:Premium_PC>1.25</a:Premium_PC></a:DC_PackagePricerLegsInput></oPackageLegs>");
            Assert.Equal("true", Val(body, "UpdatePackagePremiumResult"));
            // The table-valued parameter's row starts with u1 and has 1.25 further along, in the
            // column order of the table type.
            Assert.Matches("usp_Update_Package_Premium @PQR_ID=77 @dtPackage_Pricer_legs=\\[TVP[^:]*: \\(u1, [^)]*, 1.25, ", _b.SqlOutput);
        }

        [Fact]
        public void Save_PackagePricer_UDT_RefusesANewPackageWhoseCaptionExists()
        {
            // The existing caption is upper case, while the request sends "My Pack".
            _b.Rows("Option_Package_Master", "PQR_Caption", "MY PACK");
            string body = PackagePricer("Save_PackagePricer_UDT", "<oPackageLegs/>", "0");
            // Package id 0 means a new package, and a caption that differs only in case still
            // counts as existing.
            Assert.Equal("-1", Val(body, "PQR_ID"));
            Assert.Equal("Package already exists", Val(body, "ErrorMsg"));
        }

        [Fact]
        public void UpdateExerciseType_Unwinde_MovesTheTradeTokensToTheCloseOutQueueThatTheTypeNames()
        {
            // Old note master NM61 and new trade T62; only the exercise type letter varies.
            string q = "<oldDealNoteMaster>NM61</oldDealNoteMaster><newDealTradeNumber>T62</newDealTradeNumber><strExerciseType>";
            Assert.Equal("true", Val(Save("UpdateExerciseType_Unwinde", q + "A</strExerciseType>"), "UpdateExerciseType_UnwindeResult"));
            // Type A moves the tokens to 'Alive for Close-out Trade'.
            Assert.Matches("QM_Name = 'Alive for Close-out Trade'.*@NoteMaster=NM61", _b.SqlOutput);
            Assert.Equal("true", Val(Save("UpdateExerciseType_Unwinde", q + "O</strExerciseType>"), "UpdateExerciseType_UnwindeResult"));
            // Type O moves them to 'Close-out Trade' and sets exercise type O.
            Assert.Matches("QM_Name = 'Close-out Trade'.*DF.Exercise_Type = 'O'", _b.SqlOutput);
        }

        [Fact]
        public void DB_Save_Deals_V2_AnAmendmentLinksTheParentRFQAndHandsTheOldDealToThePostTradeAction()
        {
            // The deal counter 42 is the new deal number that the post-trade action receives.
            _b.Rows("LatestDealNumber", "DealNumber:int,ProductType", "42,DCD");
            _b.Rows("sysobjects", "name,xtype", "DealsFx_Misc,U");
            // The multi-leg save procedure's row gives the FX deal number 501 and the RFQ deal
            // number 9001.
            _b.Rows("usp_FXO_MultiLeg_Deals_XML", "DealsFXNo:int,Deal_RFQNO:int", "501,9001");
            _b.Rows("DealPostTradeAction", "OutVal:int", "1");
            // AMEND with parent deal D1 and parent RFQ 931; the XML is HTML-encoded to sit in
            // `sDealsXSD`.
            string xml = System.Net.WebUtility.HtmlEncode("<Deals><Deal><PostTradeActionReason>AMEND</PostTradeActionReason><Parent_Deal_Num>D1</Parent_Deal_Num>"
                + "<DI_YN>R</DI_YN><ParentRFQID>931</ParentRFQID><RFQ_No>932</RFQ_No><External_Ref_No>E1</External_Ref_No><Pricing_Ref2>P2</Pricing_Ref2></Deal></Deals>");
            string body = Save("DB_Save_Deals_V2", "<sDealsXSD>" + xml + "</sDealsXSD><sDealsFXXSD>&lt;F/&gt;</sDealsFXXSD><LegCount>1</LegCount>"
                + "<AutoGenOptionExportDetailsYN>N</AutoGenOptionExportDetailsYN><SaveAdditionalFields>N</SaveAdditionalFields><OptionExportCustomerPremiumValue>N</OptionExportCustomerPremiumValue>"
                + "<EntityID>1</EntityID><UserID>u1</UserID><sReferenceNoPrefix>R</sReferenceNoPrefix><iNoteMasterId>12</iNoteMasterId><ISDeal>true</ISDeal><strRemarks>amend</strRemarks>");
            Assert.Equal("true", Val(body, "retVal"));
            Assert.Equal("9001", Val(body, "DealNo"));
            Assert.Equal("501", Val(body, "FXDealNo"));
            // The parent RFQ 931 gets trade number 9001.
            Assert.Matches("SET PelroRioTradeNo =9001.*@DCDRFQId=931", _b.SqlOutput);
            // The post-trade action links old deal D1 to new deal 42.
            Assert.Matches("DealPostTradeAction.*@OldDealNO=D1.*@NewDealNo=42", _b.SqlOutput);
        }

        [Fact]
        public void DB_GetPriceProviderDetails_TheFlagsAddTheEntityAndUserGroupFiltersOrLoadAllExternalProviders()
        {
            _b.Rows("Price_Provider", "PP_Id,PP_Code,PP_Name", "7,LPX,Bank X");
            // Entity product mapping and user group mapping are on and sub-product mapping is off;
            // the LoadAll flag is appended per call.
            string q = "<iEntityID>1</iEntityID><ProductId>2</ProductId><Mode>M</Mode><UserGroup>G9</UserGroup><objReq xmlns:a=\"" + Dc + ".DataContract\">"
                + "<a:DisplayPriceProvidersMappedToSubProducts>false</a:DisplayPriceProvidersMappedToSubProducts><a:EnableEntityProductPriceProviderMap>true</a:EnableEntityProductPriceProviderMap>"
                + "<a:ExoticLongName></a:ExoticLongName><a:AllowUserGroupLPProductMapping>true</a:AllowUserGroupLPProductMapping><a:LoadAllLPForManualPricing>";
            Assert.Equal("Bank X", Val(Sys("DB_GetPriceProviderDetails", q + "false</a:LoadAllLPForManualPricing></objReq>"), "PP_Name"));
            // With both mapping flags on, the SQL filters by entity and by user group with LIKE.
            Assert.Matches("AND PPPM.PP_Entity_ID = @EntityId.*User_Group  LIKE '%' \\+ @UserGroup \\+ '%'.*@UserGroup=G9", _b.SqlOutput);
            Sys("DB_GetPriceProviderDetails", q + "true</a:LoadAllLPForManualPricing></objReq>");
            // With LoadAll true, external providers are loaded.
            Assert.Matches("PP.PP_Type = 'EXTERNAL'", _b.SqlOutput);
        }

        private double SpotRate(string standard, string callPut, string metal)
        {
            // The pair is EUR/GBP for entity 1250 at SPOT; the standard-pair flag, the call/put
            // flag and the metal flag vary.
            return Num(Call("FXRate", "IFXRate", "DB_Get_Spot_rate", "<objSpot xmlns:a=\"" + Dc + ".DataContract\"><a:Depoccy>EUR</a:Depoccy><a:AltCcy>GBP</a:AltCcy>"
                + "<a:ISStandardPair>" + standard + "</a:ISStandardPair><a:ProductCode>DCD</a:ProductCode><a:Mode>M</a:Mode><a:CallPutFlag>" + callPut + "</a:CallPutFlag>"
                + "<a:IsMetal>" + metal + "</a:IsMetal><a:RateType>SPOT</a:RateType><a:EntityID>1250</a:EntityID><a:ProductId>1</a:ProductId></objSpot>"), "DB_Get_Spot_rateResult");
        }

        [Fact]
        public void DB_Get_Spot_rate_TwoWayQuotingTakesTheBidForACallTheAskForAPutAndZeroForAMetal()
        {
            _b.Settings("UseSpotTwoWayQuote,Y,1250,N", "CLIDEN_UseMidSpotRateForMetal,Y,1250,N");
            _b.Rows("Get_Bid_Ask_Rate", "Bid_Rate,Ask_Rate", "0.8512,0.8519");
            // A standard call takes the bid 0.8512.
            Assert.Equal(0.8512, SpotRate("Y", "call", "N"));
            // A non-standard PUT takes the ask 0.8519.
            Assert.Equal(0.8519, SpotRate("N", "PUT", "N"));
            Assert.Matches("Get_Bid_Ask_Rate.*GBP - EUR", _b.SqlOutput);   // not the standard pair: the other way round
            // The metal case is expected to answer 0.
            Assert.Equal(0, SpotRate("Y", "CALL", "Y"));
        }

        [Fact]
        public void Get_OtherRates_InterpolatesTheBoardRateAndTheSpreadsOverTheTenor()
        {
            // Board rates 2 and 4 at 30 and 90 days; 60 days lies halfway between them.
            _b.Rows("RateSet_RatesMoney", "Period:int,Rate:decimal", "30,2", "90,4");
            _b.Rows("RateSet_SalesSpread", "Period:int,Rate:decimal", "30,0.1", "90,0.3");
            _b.Rows("RateSet_OptionSpread", "Period:int,Rate:decimal", "30,1", "90,1");
            string body = Call("FXRate", "IFXRate", "Get_OtherRates", "<ObjRate xmlns:a=\"" + Dc + ".DataContract\"><a:CurrencyPair>EUR - USD</a:CurrencyPair>"
                + "<a:RateSetName>MAIN</a:RateSetName><a:RateInterpolationMethod>LINEAR</a:RateInterpolationMethod><a:ProductCode>DCD</a:ProductCode><a:Mode>M</a:Mode>"
                + "<a:DepoAmt>1000000</a:DepoAmt><a:ProductId>1</a:ProductId><a:EntityID>1251</a:EntityID><a:CustomerID>0</a:CustomerID><a:Days>60</a:Days></ObjRate>");
            // Linear: 2 + 0.5 × 2 = 3.
            Assert.Equal(3, Num(body, "BoardRate"), 9);
            Assert.Equal(3, Num(body, "MMSpread"), 9);
            // The sales spread is 0.1 + 0.5 × 0.2 = 0.2, and the flat option spread stays 1.
            Assert.Equal(0.2, Num(body, "SalesSpread"), 9);
            Assert.Equal(1, Num(body, "OptionSpread"), 9);
        }

        [Fact]
        public void Get_OtherRates_TieredBoardRateTakesTheAmountsTierAndInterpolatesBetweenTheTenorsAroundTheDays()
        {
            // Entity 1256 reads board rates from notional tiers instead of the rate set.
            _b.Settings("UseTierBasedBoardRate,Y,1256,N");
            // Two tiers, from 0 and from 100,000, each with 30- and 90-day rates.
            _b.Rows("BoardRateNotional", "Entity_ID:int,Currency_Code,Lower_Bound:int,Tenor_Days:int,Depo_Rate:decimal,ResidentYN",
                "1256,EUR,0,30,1,N", "1256,EUR,0,90,1,N", "1256,EUR,100000,30,2,N", "1256,EUR,100000,90,4,N");
            // 100,000 is the tier of that bound; 60 days lies between the 30 and 90-day rates of the tier (linear): 2 + 0.5 x 2.
            string body = Call("FXRate", "IFXRate", "Get_OtherRates", "<ObjRate xmlns:a=\"" + Dc + ".DataContract\"><a:CurrencyPair>EUR - USD</a:CurrencyPair>"
                + "<a:RateSetName>MAIN</a:RateSetName><a:RateInterpolationMethod>LINEAR</a:RateInterpolationMethod><a:ProductCode>DCD</a:ProductCode><a:Mode>M</a:Mode>"
                + "<a:DepoAmt>100000</a:DepoAmt><a:ProductId>1</a:ProductId><a:EntityID>1256</a:EntityID><a:CustomerID>0</a:CustomerID><a:Days>60</a:Days></ObjRate>");
            Assert.Equal(3, Num(body, "BoardRate"), 9);
        }

        [Fact]
        public void Get_OtherRates_CubicSplineTieredBoardRateInterpolatesThroughTheMathsCubicSpline()
        {
            // The spline setting is keyed to entity 1257, while the request still names LINEAR.
            _b.Settings("UseTierBasedBoardRate,Y,1257,N", "TieredBoardRateInterpolation,CUBICSPLINE,1257,");
            // Rates on one line, so the natural spline through them is that line: 60 days gives 3 (it answered 0).
            _b.Rows("BoardRateNotional", "Entity_ID:int,Currency_Code,Lower_Bound:int,Tenor_Days:int,Depo_Rate:decimal,ResidentYN",
                "1257,EUR,0,30,2,N", "1257,EUR,0,90,4,N", "1257,EUR,0,150,6,N");
            // A deposit of 0 falls in the only tier, the one from 0.
            string body = Call("FXRate", "IFXRate", "Get_OtherRates", "<ObjRate xmlns:a=\"" + Dc + ".DataContract\"><a:CurrencyPair>EUR - USD</a:CurrencyPair>"
                + "<a:RateSetName>MAIN</a:RateSetName><a:RateInterpolationMethod>LINEAR</a:RateInterpolationMethod><a:ProductCode>DCD</a:ProductCode><a:Mode>M</a:Mode>"
                + "<a:DepoAmt>0</a:DepoAmt><a:ProductId>1</a:ProductId><a:EntityID>1257</a:EntityID><a:CustomerID>0</a:CustomerID><a:Days>60</a:Days></ObjRate>");
            Assert.Equal(3, Num(body, "BoardRate"), 9);
        }

        [Fact]
        public void GetOtherRates_WithoutNotionalTiersAnswersZeroRates()
        {
            // No notional tier rows are given for entity 1252.
            string body = Call("FXCalculations", "IFXCalculations", "GetOtherRates", "<objReq xmlns:a=\"" + Dc + "\"><a:DepoCcy>EUR</a:DepoCcy><a:AltCcy>USD</a:AltCcy>"
                + "<a:DepositDays>30</a:DepositDays><a:ExpiryDays>28</a:ExpiryDays><a:RateSetName>MAIN</a:RateSetName><a:EntityId>1252</a:EntityId></objReq>");
            // The rates are answered as "0" rather than nil.
            Assert.Equal("0", Val(body, "BoardRate"));
            Assert.Equal("0", Val(body, "MMSpread"));
            Assert.Equal("0", Val(body, "OptionSpread"));
        }

        [Fact]
        public void GetQuoteValidityPeriodDCD_LooksTheNotionalBandUpAndFiltersByEntityWhenMultiEntityIsOn()
        {
            // 1,000,000 lies between 0 and 5,000,000, which gives band NB53.
            _b.Rows("BandNotional", "ProductCcy,BN_Entity_ID,DenominationCcy,LowerBound:decimal,UpperBound:decimal,BandCode", "EUR,1253,EUR,0,5000000,NB53");
            // The validity row's 45 is what the answer carries.
            _b.Rows("Quote_Validity_Time", "ValidityTime:int,ManualPriority:int,SystemPriority:int", "45,1,1");
            // The request type has no [DataContract], so its members come in (ordinal) alphabetical order.
            string body = Validate("GetQuoteValidityPeriodDCD", "<ObjReq xmlns:a=\"" + Dc + ".DataContract\"><a:AltCcy>USD</a:AltCcy><a:CalculatedYield></a:CalculatedYield>"
                + "<a:DepoCcy>EUR</a:DepoCcy><a:EnableMultiEntity>NY</a:EnableMultiEntity><a:EnteredDelta></a:EnteredDelta><a:EntityId>1253</a:EntityId>"
                + "<a:Notional>1000000</a:Notional><a:Tenor></a:Tenor><a:sProductCode>DCD</a:sProductCode></ObjReq>");
            Assert.Equal("45", Val(body, "ValidityPeriod"));
            // The entity filter and the found band both go to the validity query.
            Assert.Matches("QVT_Entity_Id = @QVT_Entity_Id.*@sNotionalBand=NB53", _b.SqlOutput);
        }

        [Fact]
        public void GetSpecialSpreadDCD_StaffBased_ReadsTheAdvancedRuleAndFiltersByTheStaffFlag()
        {
            // One rule row; the amount limits 9000 and 10 and the remarks are mapped through.
            _b.Rows("SpecialSpread", "SalesSpread:decimal,ManualPriority:int,SystemPriority:int,Max_Spread_Percentage:decimal,Min_Spread_Percentage:decimal,Max_Deal_Notional:decimal,Remarks,"
                + "Min_Deal_Notional:decimal,Max_Spread_Amount:decimal,Min_Spread_Amount:decimal", "0.3,1,1,2,0.5,5000000,Staff rule 54,1000,9000,10");
            string body = Validate("GetSpecialSpreadDCD_StaffBased", "<oCapturedData xmlns:a=\"" + Dc + ".DataContract\"><a:AltCcy>USD</a:AltCcy><a:DepoCcy>EUR</a:DepoCcy>"
                + "<a:Entity_Id>1254</a:Entity_Id><a:Notional>1000000</a:Notional><a:ProductCode>DCD</a:ProductCode><a:Tenor>30</a:Tenor>"
                + "<a:cfg_EnableAdvancedSpreadRulesFeature>true</a:cfg_EnableAdvancedSpreadRulesFeature><a:cfg_UseSpecialSpreadForBankStaff>true</a:cfg_UseSpecialSpreadForBankStaff>"
                + "<a:strStaffYN>Y</a:strStaffYN></oCapturedData>");
            Assert.Equal(0.3, Num(body, "SalesSpread"));
            Assert.Equal(2, Num(body, "MaxSpreadPct"));
            Assert.Equal(9000, Num(body, "MaxSpreadAmt"));
            Assert.Equal("Staff rule 54", Val(body, "sRemarks"));
            // The staff flag is passed as a parameter, and rows marked Default or Ignore match as
            // well.
            Assert.Matches("BANK_STAFF_YN IN \\('Default', 'Ignore', @StaffYN\\).*@StaffYN=Y", _b.SqlOutput);
        }
    }
}
