/*
 * Declares the messages that an option pricing and deal API exchanges. They cover barrier pricing,
 * strike and yield calculations, date and currency lookups, barrier checks and deal saving, and
 * they hold no logic beyond constructors. Most wrappers carry a shared header, and responses
 * usually add a trailer; the payload sits either in a Body member or as flat fields on the wrapper
 * itself. Constructors create the header, trailer and body up front so callers can set nested
 * values at once, and any member a constructor skips starts as null, zero or DateTime.MinValue.
 * Nothing here validates input, so empty, zero or out-of-range values pass straight through to
 * whatever consumes them. Inputs are often text where the matching results are numbers or dates,
 * so parsing is left to the code that fills or reads these types.
 */
using System;
using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Wrapper for a barrier pricing request. The constructor creates both header and body, so a
    /// caller can set Body's properties right after construction. Like every request class in this
    /// file, it has no trailer.
    /// </summary>
    public class BarrierRequest_FenicsAPI
    {
        public PelroRio_MessageHeader Header;
        public BarrierRequest_FenicsAPI_param Body;

        public BarrierRequest_FenicsAPI()
        {
            Header = new PelroRio_MessageHeader();
            Body = new BarrierRequest_FenicsAPI_param();
        }
    }

    /// <summary>
    /// Every pricing input here is text, including the dates, strike, triggers and amounts, while
    /// Leg in the response types the same quantities as DateTime and double. Callers therefore
    /// format values into strings, and the receiving side must parse them back. The bool flag at
    /// the end is the only non-text member, and Structure carries the same flag.
    /// </summary>
    public class BarrierRequest_FenicsAPI_param
    {
        public string PricingRequestSource { get; set; }
        public string userId { get; set; }
        public string customerId { get; set; }
        public string customerTier { get; set; }
        public string rmName { get; set; }
        public string customerType { get; set; }
        public string solveFor { get; set; }
        public string cutoff { get; set; }
        public string faceCurrency { get; set; }
        public string optionType { get; set; }
        public string optionClass { get; set; }
        public string counterParty { get; set; }
        public string direction { get; set; }
        public string currency { get; set; }
        public string counterCurrency { get; set; }
        public string legStrategy { get; set; }
        public string maturity { get; set; }
        public string expiryDate { get; set; }
        public string deliveryDate { get; set; }
        public string premiumDate { get; set; }
        public string horizonDate { get; set; }
        public string strike { get; set; }
        /// <summary>
        /// A single trigger and a high/low trigger pair are separate inputs, while each response
        /// Leg holds just one numeric trigger.
        /// </summary>
        public string SingleBarrierTrigger { get; set; }
        public string hiTrigger { get; set; }
        public string loTrigger { get; set; }
        public string amount { get; set; }
        public string counterAmount { get; set; }
        public string premiumCurrency { get; set; }
        public string marginAmount { get; set; }
        public string optionStyle { get; set; }
        public string optionIndex { get; set; }
        public string product { get; set; }
        public bool interfacedWithAvaloq { get; set; }
    }

    /// <summary>
    /// Result of a barrier pricing call, laid out as a tree: the structure holds strategies, and
    /// each strategy holds one summary and a list of legs. It has no header or trailer, unlike the
    /// framed responses in this file.
    /// </summary>
    public class BarrierResponse_FinicsAPI_obj
    {
        public string pricingRequestId { get; set; }
        /// <summary>
        /// A plain int; no unit for this expiry time is fixed anywhere in the code shown.
        /// </summary>
        public int pricingExpiryTime { get; set; }
        public User user { get; set; }
        public Customer customer { get; set; }
        public Structure structure { get; set; }
        public FxoMessage fxoMessage { get; set; }
    }

    public class User
    {
        public string userId { get; set; }
        public string userEntity { get; set; }
    }

    public class Customer
    {
        public string customerId { get; set; }
        public string rmName { get; set; }
        public string customerType { get; set; }
        public string customerTier { get; set; }
    }

    /// <summary>
    /// Margin totals at strategy level; the same three margin figures are also carried on each Leg.
    /// </summary>
    public class Summary
    {
        public double marginAmount { get; set; }
        public double localMarginAmount { get; set; }
        public double counterLocalMarginAmount { get; set; }
    }

    /// <summary>
    /// One priced leg, typed with DateTime, int and double where the request used strings. Several
    /// quantities come in groups: a text value beside its numeric rate (spot, forward, volatility),
    /// bid and ask variants of each rate, a counter-currency twin for most amounts, and percent
    /// values with an AsString text copy.
    /// </summary>
    public class Leg
    {
        public string product { get; set; }
        public string optionType { get; set; }
        public string optionClass { get; set; }
        public string market { get; set; }
        public string scenario { get; set; }
        public string model { get; set; }
        public string direction { get; set; }
        public string currency { get; set; }
        public string counterCurrency { get; set; }
        public string legStrategy { get; set; }
        public string cutoff { get; set; }
        public string maturity { get; set; }
        /// <summary>
        /// Date members are value types, so a leg whose payload omits a date keeps
        /// DateTime.MinValue rather than null, and an absent date cannot be told apart from that
        /// value.
        /// </summary>
        public DateTime expiryDate { get; set; }
        public int daysToExpiry { get; set; }
        public int tradeDateToExpiryDate { get; set; }
        public DateTime deliveryDate { get; set; }
        public int daysToDelivery { get; set; }
        public int tradeDateToDeliveryDate { get; set; }
        public DateTime premiumDate { get; set; }
        public DateTime valueDate { get; set; }
        public DateTime horizonDate { get; set; }
        public DateTime spotDate { get; set; }
        public double strike { get; set; }
        public double counterStrike { get; set; }
        public double trigger { get; set; }
        public string faceCurrency { get; set; }
        public double amount { get; set; }
        public double counterAmount { get; set; }
        public string spot { get; set; }
        public double spotRate { get; set; }
        public double bidSpotRate { get; set; }
        public double askSpotRate { get; set; }
        public string forward { get; set; }
        public double forwardRate { get; set; }
        public double bidForwardRate { get; set; }
        public double askForwardRate { get; set; }
        public string volatility { get; set; }
        public double volatilityRate { get; set; }
        public double bidVolatilityRate { get; set; }
        public double askVolatilityRate { get; set; }
        public string premiumCurrency { get; set; }
        public string premiumType { get; set; }
        public double internalCost { get; set; }
        public double percentInternalCost { get; set; }
        public string percentInternalCostAsString { get; set; }
        public double premium { get; set; }
        public double percentPremium { get; set; }
        public string percentPremiumAsString { get; set; }
        public double counterPremium { get; set; }
        public double percentCounterPremium { get; set; }
        public string percentCounterPremiumAsString { get; set; }
        public string localMarginCurrency { get; set; }
        public double marginAmount { get; set; }
        public double localMarginAmount { get; set; }
        public double localMarginSpotRate { get; set; }
        public double counterLocalMarginSpotRate { get; set; }
        public double counterLocalMarginAmount { get; set; }
        public double percentDelta { get; set; }
        public double delta { get; set; }
        public double percentVega { get; set; }
        public double vega { get; set; }
        public double percentVegaAmount { get; set; }
        public double counterPercentVegaAmount { get; set; }
        public double vegaAmount { get; set; }
        public double counterVegaAmount { get; set; }
        public double percentDeltaAmount { get; set; }
        public double counterPercentDeltaAmount { get; set; }
        public double deltaAmount { get; set; }
        public double counterDeltaAmount { get; set; }
        public double breakEven { get; set; }
        public double counterBreakEven { get; set; }
        public double stealth { get; set; }
        public string optionStyle { get; set; }
        /// <summary>
        /// Arrives as an int, although the request sends optionIndex as text.
        /// </summary>
        public int optionIndex { get; set; }
    }

    /// <summary>
    /// No constructor creates the summary or the legs list, so both stay null until they are
    /// assigned or deserialized.
    /// </summary>
    public class Strategy
    {
        public Summary summary { get; set; }
        public List<Leg> legs { get; set; }
    }

    /// <summary>
    /// Top of the priced result: a list of strategies plus the product and the bool flag that the
    /// request also sent.
    /// </summary>
    public class Structure
    {
        public List<Strategy> strategies { get; set; }
        public string product { get; set; }
        public bool interfacedWithAvaloq { get; set; }
    }

    /// <summary>
    /// Three independent string lists with no constructor, so any list that the payload leaves out
    /// is null rather than empty.
    /// </summary>
    public class FxoMessage
    {
        public List<string> messages { get; set; }
        public List<string> errors { get; set; }
        public List<string> warnings { get; set; }
    }

    /// <summary>
    /// Only the header is created here; CPFlag stays null unless a caller assigns it.
    /// </summary>
    public class BarrierTypesRequest
    {
        public PelroRio_MessageHeader Header;
        public string CPFlag;

        public BarrierTypesRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
    /// <summary>
    /// Header and trailer are built here but Body is not. Body is null until a list is assigned, so
    /// code that adds entries has to create the list first or it will throw a
    /// NullReferenceException.
    /// </summary>
    public class BarrierTypesResponse
    {
        public PelroRio_MessageHeader Header;
        public List<BarrierTypeList> Body;
        public PelroRio_MessageFooter Trailer;

        public BarrierTypesResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    /// <summary>
    /// One barrier type, as a code paired with the text displayed for it.
    /// </summary>
    public class BarrierTypeList
    {
        public string OptionTypeCode;
        public string DisplayName;

        /// <summary>
        /// Declaring the two-argument constructor below removes the compiler's implicit
        /// parameterless one. This empty constructor keeps the type creatable with no arguments,
        /// which serializers that build an object before filling its fields depend on.
        /// </summary>
        public BarrierTypeList()
        {

        }

        public BarrierTypeList(string _OptionTypeCode, string _DisplayName)
        {
            OptionTypeCode = _OptionTypeCode;
            DisplayName = _DisplayName;
        }
    }


    /// <summary>
    /// Carries no payload besides the header.
    /// </summary>
    public class BookRequest
    {
        public PelroRio_MessageHeader Header;

        public BookRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
    /// <summary>
    /// Unlike BarrierTypesResponse, this constructor creates the Body list, so a freshly built
    /// response holds an empty list rather than null.
    /// </summary>
    public class BookResponse
    {
        public PelroRio_MessageHeader Header;
        public List<BookInfo> Body;
        public PelroRio_MessageFooter Trailer;

        public BookResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<BookInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    public class BookInfo
    {
        public int BookID { get; set; }
        public string BookName { get; set; }
    }


    /// <summary>
    /// The two CFG_ switches are strings, not bools, and nothing in this type fixes which text
    /// values count as on.
    /// </summary>
    public class BusinessDateRequest
    {
        public PelroRio_MessageHeader Header;
        public string CFG_EnableTimeZone;
        public string CFG_UseStoredProcedureForTimezone;

        public BusinessDateRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
    /// <summary>
    /// Both dates come back as preformatted strings, and this type fixes no format for them.
    /// </summary>
    public class BusinessDateResponse
    {
        public PelroRio_MessageHeader Header;
        public string BusinessDate;
        public string LocalDateTime;
        public PelroRio_MessageFooter Trailer;

        public BusinessDateResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }


    /// <summary>
    /// Follows the Body-based request pattern: header and body are created together, and the body's
    /// doubles stay zero until set.
    /// </summary>
    public class CalcPremiumPctRequest
    {
        public PelroRio_MessageHeader Header;
        public CalcPremiumPct Body;

        public CalcPremiumPctRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new CalcPremiumPct();
        }
    }
    public class CalcPremiumPct
    {
        public double MktPrem { get; set; }
        public double S { get; set; }
        public double OptionSprd { get; set; }
    }
    /// <summary>
    /// The single result is a double on the wrapper itself, beside the header and trailer, with no
    /// separate body object.
    /// </summary>
    public class CalcPremiumPctResponse
    {
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public double PremiumPct { get; set; }

        public CalcPremiumPctResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }


    /// <summary>
    /// Unlike most requests here it has no constructor, so Header starts null and must be assigned
    /// before anything inside it is set. Its inputs are flat fields rather than a Body. CallPut,
    /// TaxOn and PremiumBasedOn are free strings whose accepted values are not fixed in this type.
    /// </summary>
    public class DC_CalculateAmountsRequest
    {
        public PelroRio_MessageHeader Header;

        public double DepoNotionalAmount;
        public string DepoCcy;
        public string AltCcy;
        public string TaxOn;
        public string PremiumBasedOn;
        public string CallPut;
        public double Strike;
        public double BoardRate;
        public double MMSpread;
        public double OptionPremium;
        public double Margin;
        public double TaxRates;
        public double Delta;
        public double CustomerYield;
        /// <summary>
        /// Day count and year basis are doubles here, while CalculateYieldRequest declares its year
        /// bases as int.
        /// </summary>
        public double DepositDays;
        public double DepoYearBasis;
    }
    /// <summary>
    /// Amounts result with no header or trailer of its own; CalculateYieldResponse embeds it as
    /// CalAmtRes. Many figures appear twice, once rounded and once not, and some interest amounts
    /// also have after-tax forms. The names use InvCcy where the request says DepoCcy, so fields do
    /// not map across by name alone.
    /// </summary>
    public class CalculateAmountsResponse
    {
        public double NotionalInAltCcy;
        public double InvCcyInterestAmt_NonRounded;
        public double InvCcyInterestAmt_Rounded;
        public double AltCcyInterestAmt_NonRounded;
        public double AltCcyInterestAmt_Rounded;
        public double RepaymentInInvCcy;
        public double RepaymentInInvCcy_NonRounded;
        public double RepaymentInAltCcy;
        public double OrdInterestAmount_NonRounded;
        public double OrdInterestAmount_Rounded;
        public double TaxAmount;
        public double InvCcyInterestAmt_Rounded_AfterTax;
        public double InvCcyInterestAmt_NonRounded_AfterTax;
        public double AltCcyInterestAmt_Rounded_AfterTax;
        public double PremiumPayable;
        public double PremiumReceivable;
        public double PremiumPayable_NonRounded;
        public double PremiumReceivable_NonRounded;
        public double MarginInInvCcy_NonRounded;
        public double MarginInInvCcy_Rounded;
        public double MarginInBaseCcy_Rounded;
        public double DeltaAmount_NonRounded;
        public double DeltaAmount_Rounded;
        public double PremiumSpreadDepo_NonRounded;
        public double PremiumSpreadDepo_Rounded;
    }


    /// <summary>
    /// Header and body are created in the constructor, so Body's four doubles can be set right
    /// after construction.
    /// </summary>
    public class CalculateMarginPctFromMarginDepoRequest
    {
        public PelroRio_MessageHeader Header;
        public CalculateMarginPctFromMarginDepo Body;

        public CalculateMarginPctFromMarginDepoRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new CalculateMarginPctFromMarginDepo();
        }
    }
    /// <summary>
    /// No range check exists here, so a zero notional, zero days or zero year basis reaches the
    /// receiver unchanged.
    /// </summary>
    public class CalculateMarginPctFromMarginDepo
    {
        public double Notional { get; set; }
        public double DepositDays { get; set; }
        public double DepoYearBasis { get; set; }
        public double DepoMarginAmount { get; set; }
    }
    public class CalculateMarginPctFromMarginDepoResponse
    {
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public double MarginPct { get; set; }

        public CalculateMarginPctFromMarginDepoResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }


    /// <summary>
    /// Framed with header and body created up front, like the other Body-based calculation
    /// requests.
    /// </summary>
    public class CalculateStrikePointsRequest
    {
        public PelroRio_MessageHeader Header;
        public CalculateStrikePoints Body;

        public CalculateStrikePointsRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new CalculateStrikePoints();
        }
    }
    /// <summary>
    /// Mirror of CalculateStrike: here a numeric strike goes in and the points come back as text,
    /// while there numeric points go in and the strike comes back as text.
    /// </summary>
    public class CalculateStrikePoints
    {
        public double Spot { get; set; }
        public double Strike { get; set; }
        public string CallPut { get; set; }
        /// <summary>
        /// This PairDecimalRates and PointShift pair appears on the strike, strike-points and
        /// protection-strike inputs alike.
        /// </summary>
        public int PairDecimalRates { get; set; }
        public int PointShift { get; set; }
    }
    /// <summary>
    /// StrikePoints is returned as a string rather than a double, so any arithmetic on it needs
    /// parsing first.
    /// </summary>
    public class CalculateStrikePointsResponse
    {
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public string StrikePoints { get; set; }

        public CalculateStrikePointsResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }


    public class CalculateStrikeRequest
    {
        public PelroRio_MessageHeader Header;
        public CalculateStrike Body;

        public CalculateStrikeRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new CalculateStrike();
        }
    }
    /// <summary>
    /// Takes points as a double, the type in which CalculateStrikePoints takes the strike.
    /// </summary>
    public class CalculateStrike
    {
        public double Spot { get; set; }
        public double StrikePoints { get; set; }
        public string CallPut { get; set; }
        public int PairDecimalRates { get; set; }
        public int PointShift { get; set; }
    }
    /// <summary>
    /// The strike comes back as text, even though CalculateStrike and the yield response hold
    /// strike values as doubles.
    /// </summary>
    public class CalculateStrikeResponse
    {
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public string Strike { get; set; }

        public CalculateStrikeResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Flat request with no constructor, so Header, which is declared last, starts null. Strike and
    /// StrikePoints are strings here, although CalculateYieldResponse returns them as doubles. The
    /// year bases are ints here but doubles on DC_CalculateAmountsRequest.
    /// </summary>
    public class CalculateYieldRequest
    {
        public string DepoCcy;
        public string AltCcy;
        public double FwdDays;
        public double ExpiryDays;
        public int AltYearBasis;
        public int DepoYearBasis;
        public string CallPut;
        public string PremiumBasedOn;
        public int EntityID;
        public int PairDecimalRates;
        public int PointShift;
        public string Strike;
        public string StrikePoints;
        public string CcyPair;
        public string LegType;
        public double Fixing_Days;
        public string LoginID;
        public double SD_Values;
        public double StrikeCount;
        public double NotionalDepo;
        public string InnerMode;
        public string CustPAN;
        public double DepositDays;
        public string RateSetName;
        public double RMMargin;
        public string TaxOn;
        public double TaxRates;
        public PelroRio_MessageHeader Header;
    }
    /// <summary>
    /// No constructor, so CalAmtRes, Header and Trailer all start null. FailReason is the only text
    /// result, and the remaining results are doubles.
    /// </summary>
    public class CalculateYieldResponse
    {
        public double Vol;
        public double IR1;
        public double IR2;
        public double IR1_Compunded;
        public double IR2_Compunded;
        /// <summary>
        /// Raw_Delta and RawDelta are two distinct fields; setting one leaves the other at zero.
        /// </summary>
        public double Raw_Delta;
        public double TotalYield;
        public double Premium;
        public double PremiumAnnualised;
        public double CustomerYield;
        public double Spot;
        public double Strike;
        public double StrikePoints;
        public double RawDelta;
        public string FailReason;
        public double Boardrate;
        public double MMSpread;
        public double premiumSpread_cal;
        public double Premium_NonRounded;
        public double PremiumAnnualised_NonRounded;
        public double TotalYield_NonRounded;
        public double CustomerYield_NonRounded;
        public CalculateAmountsResponse CalAmtRes;
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;

    }

    public class Calculate_ProtectionStrikeRequest
    {
        public PelroRio_MessageHeader Header;
        public Calculate_ProtectionStrike Body;

        public Calculate_ProtectionStrikeRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new Calculate_ProtectionStrike();
        }
    }
    /// <summary>
    /// Takes a strike with the same pair settings as the strike and strike-points inputs.
    /// </summary>
    public class Calculate_ProtectionStrike
    {
         public double PPPercentage { get; set; }
         public double Strike { get; set; }
         public string CallPut { get; set; }
         public int PairDecimalRates { get; set; }
         public int PointShift { get; set; }
    }
    /// <summary>
    /// PPFarStrike and its _NR twin are doubles, unlike the text results of the strike
    /// calculations. They are declared after the constructor, and that placement has no effect on
    /// behaviour.
    /// </summary>
    public class Calculate_ProtectionStrikeResponse
    {
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;

        public Calculate_ProtectionStrikeResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public double PPFarStrike { get; set; }
        public double PPFarStrike_NR { get; set; }
    }

    /// <summary>
    /// The barrier check takes its rates as doubles, with Exotic_Type as a free string.
    /// </summary>
    public class CheckSpotBarrierRequest
    {
        public PelroRio_MessageHeader Header;
        public double dbl_spotRate;
        public double dbl_LowerBarrier;
        public double dbl_UpperBarrier;
        public string Exotic_Type;

        public CheckSpotBarrierRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
    /// <summary>
    /// The outcome is carried only as O_Error_Message text, with no separate success flag, so pass
    /// and fail can be told apart by that string alone.
    /// </summary>
    public class CheckSpotBarrierResponse
    {
        public PelroRio_MessageHeader Header;
        public string O_Error_Message;
        public PelroRio_MessageFooter Trailer;

        public CheckSpotBarrierResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }


    /// <summary>
    /// Has exactly the same fields as CheckSpotBarrierRequest, including dbl_spotRate, so the two
    /// differ only in type name.
    /// </summary>
    public class CheckStrikeBarrierRequest
    {
        public PelroRio_MessageHeader Header;
        public double dbl_spotRate;
        public double dbl_LowerBarrier;
        public double dbl_UpperBarrier;
        public string Exotic_Type;

        public CheckStrikeBarrierRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
    /// <summary>
    /// Same shape as CheckSpotBarrierResponse.
    /// </summary>
    public class CheckStrikeBarrierResponse
    {
        public PelroRio_MessageHeader Header;
        public string O_Error_Message;
        public PelroRio_MessageFooter Trailer;

        public CheckStrikeBarrierResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    public class ModelPricingResponse
    {
        public ModelPricingResponseBody Body;
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;

        /// <summary>
        /// Creates all three parts, Body included, so result fields can be filled immediately.
        /// </summary>
        public ModelPricingResponse() // Constructor
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
            Body = new ModelPricingResponseBody();
        }
    }
    /// <summary>
    /// Flat pricing result: rates, yields, premiums, strike figures, forward data, dates as
    /// strings, and a block of v-prefixed values at the end.
    /// </summary>
    public class ModelPricingResponseBody //Response Model Class
    {
        public double Vol;
        public double IR1;
        public double IR2;
        public double IR1_Compunded;
        public double IR2_Compunded;
        public double TotalYieldPerecent;
        public double Premium;
        public double PremiumAnnualised;
        public double CustomerYieldPerecent;
        public double Spot;
        public double Strike;
        public double StrikePoints;
        public double RawDelta;
        public double Boardrate;
        public double MMSpread;
        public double PremiumSpread;
        public double Premium_NonRounded;
        public double PremiumAnnualised_NonRounded;
        public double TotalYieldPerecent_NonRounded;
        public double PremStrike;
        public double PremStrike_FS;
        public double Yield_without_Protection;
        public double SwapPoints;
        public double SwapPoints_NR;
        public double ForwardRate;
        public double ForwardRate_NR;
        public double RMMarginPerecent;
        public string RFQID;
        /// <summary>
        /// Text here, whereas Leg carries breakEven as a double.
        /// </summary>
        public string BreakEvenRate;
        public double PPFarStrike;
        public string TradeDate;
        public string ValueDate;
        public string SpotDate;
        public string FixingDate;
        public string MaturityDate;
        public string OptionCut;
        public string MarginBaseCcy;
        public string QuoteValidityDateTime;
        public string RFQSavedAt;
        public double vTdCall;
        public double vTFdCall;
        public double vATM;
        public double vTFdPut;
        public double vTdPut;
        public double vMidVol;
        public double vBidVol;
        public double vAskVol;
        public double vDailyVol;
        public double vPeriodVol;
        public double vMidPrem;
        public double vBidPrem;
        public double vAskPrem;
        public double vRaw_Delta;
        public double vMarket_Delta;
        public double vGamma;
        public double vVega;
    }





    /// <summary>
    /// One currency code goes in and one alias string comes back in CurrencyAliasResponse; the
    /// constructors set neither, so both start null.
    /// </summary>
    public class CurrencyAliasRequest
    {
        public PelroRio_MessageHeader Header;

        public CurrencyAliasRequest()
        {
            Header = new PelroRio_MessageHeader();
        }

        public string CurrencyCode { get; set; }
    }
    public class CurrencyAliasResponse
    {
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;

        public CurrencyAliasResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }

        public string CurrencyAlias { get; set; }
    }


    /// <summary>
    /// The Body list is created up front, so an empty result is an empty list.
    /// </summary>
    public class CurrencyPairResponse
    {
        public PelroRio_MessageHeader Header;
        public List<CurrencyPairInfo> Body;
        public PelroRio_MessageFooter Trailer;
        public CurrencyPairResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<CurrencyPairInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    public class CurrencyPairInfo
    {
        public CurrencyPairInfo()
        {

        }
        public string Asset_Pair { get; set; }
        /// <summary>
        /// Decimal places are held as decimal here but as double on CurrencyInfo, and C# needs an
        /// explicit cast to move a value between the two.
        /// </summary>
        public decimal Asset1_DecimalAmount { get; set; }
        public string Asset1 { get; set; }
        public decimal Asset2_DecimalAmount { get; set; }
        public string Asset2 { get; set; }
        public int Pair_Id { get; set; }
        public string Option_cut { get; set; }
        public string StandardConvention { get; set; }
    }


    public class CurrencyRequest
    {
        public PelroRio_MessageHeader Header;
        /// <summary>
        /// Not set by the constructor, so it is null unless assigned.
        /// </summary>
        public string Asset1;

        public CurrencyRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }

    public class CurrencyResponse
    {
        public PelroRio_MessageHeader Header;
        public List<CurrencyInfo> Body;
        public PelroRio_MessageFooter Trailer;
        public CurrencyResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<CurrencyInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    public class CurrencyInfo
    {
        public CurrencyInfo()
        {

        }

        /// <summary>
        /// Lets callers build an entry in one expression; as with BarrierTypeList, the empty
        /// constructor above keeps parameterless creation available.
        /// </summary>
        public CurrencyInfo(string _Asset1, double _Asset1_DecimalAmount)
        {
            Asset1 = _Asset1;
            Asset1_DecimalAmount = _Asset1_DecimalAmount;
        }
        public string Asset1 { get; set; }
        public double Asset1_DecimalAmount { get; set; }

    }
    public class CustomerGroupRequest
    {
        public PelroRio_MessageHeader Header;

        public CustomerGroupRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }
    public class CustomerGroupResponse
    {
        public PelroRio_MessageHeader Header;
        public List<CustomerGroupInfo> Body;
        public PelroRio_MessageFooter Trailer;

        public CustomerGroupResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<CustomerGroupInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    public class CustomerGroupInfo
    {
        public int Group_ID { get; set; }
        public string Group_Code { get; set; }
        public string Group_Name { get; set; }
        public int CS_Entity_ID { get; set; }
        /// <summary>
        /// Free text with no meaning fixed in this type.
        /// </summary>
        public string Misc2 { get; set; }
        public string Misc3 { get; set; }
        public string Misc4 { get; set; }

        public CustomerGroupInfo()
        {

        }
    }


    public class CustomerIDRequest
    {
        public PelroRio_MessageHeader Header;
        /// <summary>
        /// An int field, so an unset request carries 0 rather than a missing value.
        /// </summary>
        public int CustomerID;

        public CustomerIDRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
    }

    public class CustomerProductSubscriptionResponse
    {
        public PelroRio_MessageHeader Header;
        public List<CustomerProductSubscription> Body;
        public PelroRio_MessageFooter Trailer;

        public CustomerProductSubscriptionResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<CustomerProductSubscription>();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    /// <summary>
    /// Every member is text, including the date-like and flag-like ones, so their formats are left
    /// to the code on either side.
    /// </summary>
    public class CustomerProductSubscription
    {
        public string Product { get; set; }
        public string AgreementDate { get; set; }
        public string SubscribedYN { get; set; }
        public string SubcribedByStaffID { get; set; }
        public string SubscribedOn { get; set; }

        public CustomerProductSubscription()
        {

        }
    }


    public class DateCalculationRequest
    {
        public PelroRio_MessageHeader Header;
        public DateCalculation Body;

        public DateCalculationRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new DateCalculation();
        }
    }
    /// <summary>
    /// All inputs are strings, including the trade date and the settlement day counts.
    /// </summary>
    public class DateCalculation
    {
        public DateCalculation()
        {

        }
        public string DepoCcy { get; set; }
        public string AltCcy { get; set; }
        public string TradeDate { get; set; }
        public string DR_Settlement_Days { get; set; }
        public string BookName { get; set; }
        public string Tenor_Code { get; set; }
        public string Prem_Settlement_Days { get; set; }
    }
    public class DateCalculationResponse
    {
        public PelroRio_MessageHeader Header;
        public CalculatedDates Body;
        public PelroRio_MessageFooter Trailer;

        public DateCalculationResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new CalculatedDates();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    /// <summary>
    /// Dates and day counts come back as strings. The yield and amounts requests take day counts as
    /// doubles, so passing these on requires parsing.
    /// </summary>
    public class CalculatedDates
    {
        public CalculatedDates()
        {

        }
        public string SpotDate { get; set; }
        public string ValueDate { get; set; }
        public string FixingDate { get; set; }
        public string MaturityDate { get; set; }
        public string ExpiryDays { get; set; }
        public string FwdDays { get; set; }
        public string DepositDays { get; set; }
        public string DateLookUpUsedYN { get; set; }
        public string HardMaturity { get; set; }
    }

    //===========================DCI Deal Save==============================//
    public class DCIDealSaveRequest
    {
        /// <summary>
        /// The deal is identified only by RFQID and the other reference strings in the body, and no
        /// pricing values travel with the save request.
        /// </summary>
        public DCIDealSaveRequestBody Body;
        public PelroRio_MessageHeader Header;
        public DCIDealSaveRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new DCIDealSaveRequestBody();
        }
    }
    public class DCIDealSaveRequestBody
    {
        public string RFQID;
        public string Remarks;
        public string ParentDealNumber;
        public string SourceSystemID;
        public string AvaloqID;
    }
    public class DCIDealSaveResponse //Response Model Class
    {
        /// <summary>
        /// All three parts are created in the constructor, so a fresh response has a body with
        /// numeric fields at zero and string fields null.
        /// </summary>
        public DCIDealSaveResponseBody Body;
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public DCIDealSaveResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
            Body = new DCIDealSaveResponseBody();
        }
    }
    /// <summary>
    /// Holds values under the same names as ModelPricingResponseBody (Spot, Strike, Vol,
    /// ForwardRate, IR1, IR2, Premium) and as CalculateAmountsResponse (repayments, premiums
    /// payable and receivable, margins, rounded interest amounts). The barriers are strings here,
    /// while the barrier check requests take them as doubles.
    /// </summary>
    public class DCIDealSaveResponseBody
    {
        public string DealNumber;
        public double NotionalAmount;
        public string DealingPair;
        public string ValueDate;
        public string FixingDate;
        public string MaturityDate;
        public string CustomerName;
        public string RFQNumber;
        public string BarrierType;
        public string LowerBarrier;
        public string ObservationStartDate;
        public double BoardRate;
        public double InvestmentBoardRateYieldAmount;
        public string BreakEvenRate;
        public double CustomerYieldPercent;
        public double DeltaAmount_Rounded;
        public double RawDelta;
        public double ForwardRate;
        public double ForwardRate_NR;
        public double IR2;
        public double IR1;
        public double TotalYieldPerecent_NonRounded;
        public double MarginInBaseCcy_Rounded;
        public string MarginBaseCcy;
        public double MarginInInvCcy_Rounded;
        public double RMMarginPerecent;
        public string OptionCut;
        public double PremiumReceivable;
        public double PremiumPayable;
        public double PremiumAnnualised;
        public double Premium;
        public double RepaymentInAltCcy;
        public double RepaymentInInvCcy;
        public double RepaymentInInvCcy_NonRounded;
        public string SpotDate;
        public double Spot;
        public double Strike;
        public string TradeDate;
        public string UpperBarrier;
        public double Vol;
        public double AltCcyInterestAmt_Rounded;
        public double InvCcyInterestAmt_Rounded;
        public string DealSavedAt;
    }
}
