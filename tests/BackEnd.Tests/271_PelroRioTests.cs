/*
 * Exercises the vol query service with hand-built SOAP envelopes, because its operations take
 * message contracts: the body wrapper is named after the request class and one member travels in
 * the header. Each test sets up reference tables on the shared fixture and posts through Call. The
 * tables are the currency definitions, the yield curve, the pair definition and the vol surface.
 * The reply text is then checked for RequestStatus, ResponseFlag and the computed rates or vols.
 * Engine failures come back inside a successful reply, so most asserts read flags rather than HTTP
 * status.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>271_PelroRio (the vol query service), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class VolQueryTests
    {
        /// <summary>
        /// The part name that the fixture's Address combines with a service name to reach this
        /// hosted service.
        /// </summary>
        private const string Part = "271_PelroRio";
        private readonly BackEndFixture _b;

        public VolQueryTests(BackEndFixture b)
        {
            _b = b;
        }

        // The operations take message contracts: the body wrapper is the request class, and one member a header.
        private string Call(string operation, string request, string body, string header = "<AP_User xmlns=\"http://tempuri.org/\">u1</AP_User>")
        {
            // The SOAP action is the contract's action path plus the operation name. The request
            // element carries the body's members in the same namespace, and the header defaults to
            // the AP_User member, which the VolQuery tests replace with their own header member.
            var (status, answer) = _b.SoapEnvelope(_b.Address(Part, "VolQuery"), "http://tempuri.org/IVolQuery/" + operation,
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header>" + header + "</s:Header><s:Body><"
                + request + " xmlns=\"http://tempuri.org/\">" + body + "</" + request + "></s:Body></s:Envelope>");
            // A non-200 answer is handed back as text prefixed with its status instead of
            // throwing, so asserts that print the body show both the status and the fault.
            return (int)status == 200 ? answer : "HTTP " + (int)status + ": " + answer;
        }

        [Fact]
        public void PelroRio_VolQuery_IRCalcualtion_InterpolatesBothDepoCurves()
        {
            // JPY's rate definition uses the DEPO interpolation basis on a 360-day basis with two
            // rate decimals.
            _b.Rows("ASSETDEF", "CODE,DECIMALRATE:decimal,RATEINTERPOLATIONBASIS,USDBASIS:decimal", "JPY,2,DEPO,360");
            // A two-point curve: rate 1 at 30 days and rate 2 at 60 days, with bid, ask and mid
            // all equal.
            _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                "USD,30,1,1,1,30,1", "USD,60,2,2,2,60,2");

            // The 45 expiry and forward days fall halfway between the 30 and 60 day points, so a
            // straight line gives 1 + (2 - 1) * 15 / 30 = 1.5.
            string body = Call("PelroRio_VolQuery_IRCalcualtion", "VolqueryIRCaluclationRequest",
                "<BankBuySellFlag>BUY</BankBuySellFlag><EntityID>0</EntityID><InputCPFlag>C</InputCPFlag><InputCcy1Basis>360</InputCcy1Basis>"
                + "<InputCcy2Basis>360</InputCcy2Basis><InputCcyPair>USD - JPY</InputCcyPair><InputExpiryDays>45</InputExpiryDays>"
                + "<InputForward_Days>45</InputForward_Days><InputIR_Interpolation_Method>LINEAR</InputIR_Interpolation_Method>");

            Assert.True(body.Contains(">true</RequestStatus>"), body);
            Assert.Contains("IR1>1.5<", body);
            // IR1 and IR2 are both asserted at 1.5, read from the same two curve rows.
            Assert.Contains("IR2>1.5<", body);
        }
    
        /// <summary>
        /// Opens a serialized double array: it declares the data contract arrays namespace as
        /// prefix a and opens the first a:double, so each use closes the element after its value.
        /// </summary>
        private const string Arrays = " xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:double>";

        [Fact]
        public void PelroRio_VolQuery_WithoutMarketData_AnswersUnsuccessfulInTheFlag()
        {
            // No rows are set up in this test, so the engine has no rates to work with. The vol
            // type SMILE travels as the header member.
            string body = Call("PelroRio_VolQuery", "VolqueryRequest",
                "<AP_User>u1</AP_User><ID_2>0</ID_2><ID_3>NO</ID_3><StrikeCount>1</StrikeCount><VolqueryMethodType>1</VolqueryMethodType><inputActivateFlag>YYYYYYYYYYYYYYNN</inputActivateFlag>"
                + "<inputBidAsk_ATMVol_Spread>DEFAULT</inputBidAsk_ATMVol_Spread><inputCPFlag>C</inputCPFlag><inputCcyPair>EUR - USD</inputCcyPair>"
                + "<inputExpiryDays>30</inputExpiryDays><inputFixing_Days" + Arrays + "30</a:double></inputFixing_Days><inputForward_Days" + Arrays + "32</a:double></inputForward_Days>"
                + "<inputIR_Interpolation_Method>LINEAR</inputIR_Interpolation_Method><inputInterpolationMethod>LINEAR</inputInterpolationMethod>"
                + "<inputSDFlag>STRIKE</inputSDFlag><inputSDValue" + Arrays + "1.1</a:double></inputSDValue><inputSpot>1.1</inputSpot><inputTSDFlag>TRADER</inputTSDFlag>",
                "<inputVolType xmlns=\"http://tempuri.org/\">SMILE</inputVolType>");

            // RequestStatus stays true, because the call itself succeeded even though the engine
            // did not.
            Assert.True(body.Contains(">true</RequestStatus>"), body);
            // The engine's failure (no rates to interpolate) goes back in ResponseFlag, not as a fault.
            Assert.True(body.Contains("PS_UNSUCCESSFUL</ResponseFlag>"), body);
        }

        [Fact]
        public void PelroRio_VolQuery_Backsolve_WithNoVols_FindsNoStrike()
        {
            // Again no rows are set up. The spot S0 is the header member, and every other input is
            // in the body.
            string body = Call("PelroRio_VolQuery_Backsolve", "VolqueryBacksolveRequest",
                "<AP_User>u1</AP_User><CPFlag>CALL</CPFlag><CcyBasis1>360</CcyBasis1><CcyBasis2>360</CcyBasis2><CcyPair>EUR - USD</CcyPair><CustomerYield>8</CustomerYield><EntityID>0</EntityID>"
                + "<Expiry>90</Expiry><FD>0.5</FD><FixingDays" + Arrays + "90</a:double></FixingDays><ForwardDays" + Arrays + "92</a:double></ForwardDays><IRIM>LINEAR</IRIM><MMSpread>0.5</MMSpread>"
                + "<OptionPremBasedOn>PRINCIPAL</OptionPremBasedOn><PremSpread>2</PremSpread><PremSpreadBasedOn>PREMIUM</PremSpreadBasedOn><Q>1</Q><R>2</R><RMMargin>1</RMMargin>"
                + "<T_fwd>0.25</T_fwd><T_mat>0.25</T_mat><T_set>90</T_set><VIM>LINEAR</VIM><Vol>10</Vol><VolqueryMethodType>1</VolqueryMethodType><volType_Bid_Mid_Ask>MID</volType_Bid_Mid_Ask>",
                "<S0 xmlns=\"http://tempuri.org/\">1.25</S0>");

            Assert.True(body.Contains(">true</RequestStatus>"), body);
            // With no vols to solve against, the back solve answers a strike of 0, while
            // RequestStatus stays true.
            Assert.True(body.Contains("<Strike>0</Strike>"), body);
        }

        [Fact]
        public void PelroRio_VolQuery_VolSurfCheckWrapper_WithNoVols_AnswersNoData()
        {
            // Only one expiry is passed, as a one-item array, and the trader flag is the header
            // member.
            string body = Call("PelroRio_VolQuery_VolSurfCheckWrapper", "PelroRio_VolQuery_VolSurfCheckWrapperRequest",
                "<AP_User>u1</AP_User><ID_2>0</ID_2><VolqueryMethodType>1</VolqueryMethodType><inputCPFlag>C</inputCPFlag><inputCcyPair>EUR - USD</inputCcyPair>"
                + "<inputExpiryDays" + Arrays + "30</a:double></inputExpiryDays>",
                "<inputTSDFlag xmlns=\"http://tempuri.org/\">TRADER</inputTSDFlag>");

            // Unlike the other operations, the surface check reports the empty database in
            // RequestStatus false as well as in its flag.
            Assert.True(body.Contains(">false</RequestStatus>"), body);
            Assert.True(body.Contains("NO_DATA_IN_DATABASE</ResponseFlag>"), body);
        }

        // The caller hands in the IR arrays the rates are written into; the surface load also needs the pair's CrossDef row.
        [Fact]
        public void PelroRio_VolQuery_FlatAtmSurface_GivesThatVolBetweenTenors()
        {
            _b.Rows("ASSETDEF", "Code,DECIMALRATE:decimal,RATEINTERPOLATIONBASIS,USDBASIS:decimal,YearBasisShortTerm:int", "EUR,2,DEPO,360,360", "USD,2,DEPO,360,360");
            _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                "USD,30,2,2,2,30,2", "USD,365,2,2,2,365,2");
            _b.Rows("CrossDef", "Interpolation_Method,Code,Delta_Reference_Ccy,Source_Smile_Input_Term,Source_Delta_Type_Term,Source_ATM_Type_Term",
                "LINEAR,EUR - USD,EUR,Non Prem Adj,Spot Delta,ATM Fwd");
            // Three tenors of one pair, at 30, 91 and 365 days, each with ATM 10 and every smile
            // point 0; RCount holds the row count of 3.
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:decimal,SoftMaturity,s10dC:decimal,s25dC:decimal,ATM:decimal,s25dP:decimal,s10dP:decimal,Misc1,Premium_Spread_PC_Bid:decimal,Premium_Spread_PC_Ask:decimal,Premium_Spread_To_Use,cmpResult:int",
                "3,EUR - USD,30,1M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,91,3M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,365,1Y,0,0,10,0,0,,0,0,0,0");

            // inputIR1 and inputIR2 each carry two zeros as the arrays to be filled.
            string body = Call("PelroRio_VolQuery", "VolqueryRequest",
                "<AP_User>u1</AP_User><ID_2>0</ID_2><ID_3>NO</ID_3><StrikeCount>1</StrikeCount><VolqueryMethodType>1</VolqueryMethodType><inputActivateFlag>YYYYYYYYYYYYYYNN</inputActivateFlag>"
                + "<inputBidAsk_ATMVol_Spread>DEFAULT</inputBidAsk_ATMVol_Spread><inputCPFlag>C</inputCPFlag><inputCcyPair>EUR - USD</inputCcyPair>"
                + "<inputExpiryDays>45</inputExpiryDays><inputFixing_Days" + Arrays + "45</a:double></inputFixing_Days><inputForward_Days" + Arrays + "47</a:double></inputForward_Days>"
                + "<inputIR1" + Arrays + "0</a:double><a:double>0</a:double></inputIR1><inputIR2" + Arrays + "0</a:double><a:double>0</a:double></inputIR2>"
                + "<inputIR_Interpolation_Method>LINEAR</inputIR_Interpolation_Method><inputInterpolationMethod>LINEAR</inputInterpolationMethod>"
                + "<inputSDFlag>STRIKE</inputSDFlag><inputSDValue" + Arrays + "1.1</a:double></inputSDValue><inputSpot>1.1</inputSpot><inputTSDFlag>TRADER</inputTSDFlag>",
                "<inputVolType xmlns=\"http://tempuri.org/\">SMILE</inputVolType>");

            // On failure the message is only the first 300 characters of the reply, enough to show
            // the flag.
            Assert.True(body.Contains("PS_SUCCESSFUL</ResponseFlag>"), body.Substring(0, 300));
            // A flat 10 ATM surface: the 45-day vol between the 30 and 91 day tenors is 10 whatever the strike.
            Assert.Matches("<Output_ATM_Vol_PC[^>]*><d4p1:double>10</d4p1:double>", body);
            // The pattern allows any attributes on the output element and expects the first array
            // item, with its d4p1 prefix, to read exactly 10.
            Assert.Matches("<Output_Mid_Vol_PC[^>]*><d4p1:double>10</d4p1:double>", body);
        }

        // The pair's LINEAR time axis interpolates total variance (vol squared times days) linearly in days, and the
        // period vol is the root of variance over days: ATM 10 at 30 days and 12 at 91 days give at 45 days
        // sqrt((100 * 30 + (144 * 91 - 100 * 30) * 15 / 61) / 45) = 11.0399, not the 10.4918 of a line in vol.
        [Fact]
        public void PelroRio_VolQuery_BetweenTwoTenors_InterpolatesTheTotalVarianceByDays()
        {
            _b.Rows("ASSETDEF", "Code,DECIMALRATE:decimal,RATEINTERPOLATIONBASIS,USDBASIS:decimal,YearBasisShortTerm:int", "EUR,2,DEPO,360,360", "USD,2,DEPO,360,360");
            _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                "USD,30,2,2,2,30,2", "USD,365,2,2,2,365,2");
            _b.Rows("CrossDef", "Interpolation_Method,Code,Delta_Reference_Ccy,Source_Smile_Input_Term,Source_Delta_Type_Term,Source_ATM_Type_Term",
                "LINEAR,EUR - USD,EUR,Non Prem Adj,Spot Delta,ATM Fwd");
            // The 91 and 365 day rows both hold 12, so only the 30 and 91 day tenors bound the
            // 45-day point.
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:decimal,SoftMaturity,s10dC:decimal,s25dC:decimal,ATM:decimal,s25dP:decimal,s10dP:decimal,Misc1,Premium_Spread_PC_Bid:decimal,Premium_Spread_PC_Ask:decimal,Premium_Spread_To_Use,cmpResult:int",
                "3,EUR - USD,30,1M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,91,3M,0,0,12,0,0,,0,0,0,0", "3,EUR - USD,365,1Y,0,0,12,0,0,,0,0,0,0");

            string body = Call("PelroRio_VolQuery", "VolqueryRequest",
                "<AP_User>u1</AP_User><ID_2>0</ID_2><ID_3>NO</ID_3><StrikeCount>1</StrikeCount><VolqueryMethodType>1</VolqueryMethodType><inputActivateFlag>YYYYYYYYYYYYYYNN</inputActivateFlag>"
                + "<inputBidAsk_ATMVol_Spread>DEFAULT</inputBidAsk_ATMVol_Spread><inputCPFlag>C</inputCPFlag><inputCcyPair>EUR - USD</inputCcyPair>"
                + "<inputExpiryDays>45</inputExpiryDays><inputFixing_Days" + Arrays + "45</a:double></inputFixing_Days><inputForward_Days" + Arrays + "47</a:double></inputForward_Days>"
                + "<inputIR1" + Arrays + "0</a:double><a:double>0</a:double></inputIR1><inputIR2" + Arrays + "0</a:double><a:double>0</a:double></inputIR2>"
                + "<inputIR_Interpolation_Method>LINEAR</inputIR_Interpolation_Method><inputInterpolationMethod>LINEAR</inputInterpolationMethod>"
                + "<inputSDFlag>STRIKE</inputSDFlag><inputSDValue" + Arrays + "1.1</a:double></inputSDValue><inputSpot>1.1</inputSpot><inputTSDFlag>TRADER</inputTSDFlag>",
                "<inputVolType xmlns=\"http://tempuri.org/\">SMILE</inputVolType>");

            Assert.True(body.Contains("PS_SUCCESSFUL</ResponseFlag>"), body.Substring(0, 300));
            // 15 is 45 - 30 and 61 is 91 - 30. The integer products 3000 and 13104 are exact, and
            // 61.0 makes the last division floating point. The result is sqrt((3000 + 10104 * 15 /
            // 61) / 45) = sqrt(121.88), about 11.0399.
            double expected = System.Math.Sqrt((100 * 30 + (144 * 91 - 100 * 30) * 15 / 61.0) / 45);
            // Captures the text of the first item of the ATM output array.
            var m = System.Text.RegularExpressions.Regex.Match(body, "<Output_ATM_Vol_PC[^>]*><d4p1:double>([^<]*)<");
            Assert.True(m.Success, body);
            // Parsed with the invariant culture so the dot reads as the decimal point, then
            // compared to nine decimal places.
            Assert.Equal(expected, double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 9);
        }
    }
}
