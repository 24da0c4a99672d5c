/*
 * Defines the message shapes that the pricing service exchanges, plus two internal lookup holders.
 * Each operation has a request class and a response class: every request carries a
 * PelroRio_MessageHeader, and every response carries a header and a PelroRio_MessageFooter
 * trailer. The classes hold only public fields or auto-properties and have no logic. Most
 * constructors create the header, trailer and body up front, so a caller can assign nested fields
 * at once, but a few leave Body or Header null. Request bodies often hold dates, strikes and flag
 * values as text, while response bodies mostly return results as doubles.
 */
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace API.Services.Contracts
{
    /// <summary>
    /// Request for one DCI price; the constructor fills both Header and Body, so a fresh instance
    /// never has null parts and callers can write request.Body.NotionalDepo directly.
    /// </summary>
    public class DCIPricingRequest 
    {        
        public PelroRio_MessageHeader Header;
        public DCIPricingRequestBody Body;
        /// <summary>
        /// Both parts are created here so a deserialiser or caller that fills only some fields
        /// still leaves a usable object rather than null members.
        /// </summary>
        public DCIPricingRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new DCIPricingRequestBody();
        }
    }

    /// <summary>
    /// Input fields for a DCI quote. Numeric amounts and margins are doubles, but dates, strike
    /// values and the SEN_ entries are strings and are not parsed or checked in this class.
    /// </summary>
    public class DCIPricingRequestBody
    {
        
        /// <summary>
        /// Present only on the DCI request; DCXPricingRequestBody has no LegType or StandardCCYPair
        /// field.
        /// </summary>
        public string LegType;
        public string InputTenor;        
        public double NotionalDepo;
        public string CustPAN;
        public double RMMargin;
        public string TaxOn;
        public double TaxRates;
        /// <summary>
        /// The PP fields and ISPPProtected exist only on the DCI request. An unset ISPPProtected
        /// defaults to false and the percentages to 0.
        /// </summary>
        public double PPPercentage;
        public double PPMinPremPercentage;
        public bool ISPPProtected;
        /// <summary>
        /// SolveFor and InputYield travel together as text and number; nothing here ties one to the
        /// other, so any rule linking them lives in the code that reads the body.
        /// </summary>
        public string SolveFor;
        public double InputYield;
        public string BookName;
        public string RMName;
        public string CustomerKey;
        public string TradeDate;
        public string ValueDate;
        public string SpotDate;
        public string FixingDate;
        public string MaturityDate;
        public string StandardCCYPair;
        public string DepoCcy;
        public string AltCcy;
        public string CallPut;
        public string PremiumBasedOn;
        /// <summary>
        /// The SEN_ values are all strings, including SEN_DateOverrideFlag, so an unset one is null
        /// rather than an empty string.
        /// </summary>
        public string SEN_Spot;
        public string SEN_Vol;
        public string SEN_BoardRate;
        public string SEN_MMSpread;
        public string SEN_DateOverrideFlag;
        /// <summary>
        /// Strike and StrikePoints arrive as text here but are returned as doubles in
        /// DCIPricingResponseBody.
        /// </summary>
        public string Strike;
        public string StrikePoints;
        public string ValueDays;
    }

    /// <summary>
    /// DCI pricing result. Besides the header, trailer and body it carries a
    /// CalculateAmountsResponse, and the constructor creates all four, so none is null on a new
    /// instance.
    /// </summary>
    public class DCIPricingResponse
    {
        public DCIPricingResponseBody Body;
        public CalculateAmountsResponse CalAmt;
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public DCIPricingResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
            Body = new DCIPricingResponseBody();
            CalAmt = new CalculateAmountsResponse();
        }
    }

    /// <summary>
    /// Computed DCI quote values. Unset doubles serialise as 0 and unset strings as null, so a
    /// reader cannot tell an absent number from a real zero.
    /// </summary>
    public class DCIPricingResponseBody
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
        /// <summary>
        /// Premium, PremiumAnnualised and TotalYieldPerecent each have a _NonRounded twin, so one
        /// response can carry both the value as stored here and its unrounded form.
        /// </summary>
        public double Premium_NonRounded;
        public double PremiumAnnualised_NonRounded;
        public double TotalYieldPerecent_NonRounded;
        public double PremStrike;
        public double PremStrike_FS;
        public double Yield_without_Protection;
        /// <summary>
        /// SwapPoints and ForwardRate each come paired with an _NR field of the same quantity.
        /// </summary>
        public double SwapPoints;
        public double SwapPoints_NR;
        public double ForwardRate;
        public double ForwardRate_NR;
        public double RMMarginPerecent;
        /// <summary>
        /// RFQID, BreakEvenRate and the date and time fields are text, while the numeric results
        /// above are doubles.
        /// </summary>
        public string RFQID;
        public string BreakEvenRate;
        /// <summary>
        /// PPFarStrike appears only on the DCI response; the DCX response has barriers in its
        /// place.
        /// </summary>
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
    }

    /// <summary>
    /// Request for one DCX price; same layout as DCIPricingRequest, with the constructor creating
    /// Header and Body.
    /// </summary>
    public class DCXPricingRequest
    {
        public PelroRio_MessageHeader Header;
        public DCXPricingRequestBody Body;
        public DCXPricingRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new DCXPricingRequestBody();
        }
    }

    /// <summary>
    /// DCX inputs. Unlike the DCI body, it has no LegType, StandardCCYPair or PP fields. It adds
    /// trade direction, option style and barrier fields.
    /// </summary>
    public class DCXPricingRequestBody
    {

        public string InputTenor;
        public double NotionalDepo;
        public string CustPAN;
        public double RMMargin;
        public string TaxOn;
        public double TaxRates;
        public string SolveFor;
        public double InputYield;
        public string BookName;
        public string RMName;
        public string CustomerKey;
        public string TradeDate;
        public string ValueDate;
        public string SpotDate;
        public string FixingDate;
        public string MaturityDate;
        public string DepoCcy;
        public string AltCcy;
        public string CallPut;
        public string PremiumBasedOn;
        public string SEN_Spot;
        public string SEN_Vol;
        public string SEN_BoardRate;
        public string SEN_MMSpread;
        public string SEN_DateOverrideFlag;
        public string Strike;
        public string StrikePoints;
        public string ValueDays;
        /// <summary>
        /// BuySellDirection, OptionStyle and BarrierType are strings with no fixed set of values
        /// enforced here.
        /// </summary>
        public string BuySellDirection;
        public string OptionStyle;
        public string BarrierType;
        /// <summary>
        /// The barriers are doubles, so an unset barrier reads as 0, not as missing.
        /// </summary>
        public double LowerBarrier;
        public double UpperBarrier;

    }

    /// <summary>
    /// DCX pricing result; like the DCI response, its constructor creates header, trailer, body and
    /// CalculateAmountsResponse.
    /// </summary>
    public class DCXPricingResponse
    {
        public DCXPricingResponseBody Body;
        public CalculateAmountsResponse CalAmt;
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public DCXPricingResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
            Body = new DCXPricingResponseBody();
            CalAmt = new CalculateAmountsResponse();
        }
    }

    /// <summary>
    /// Matches DCIPricingResponseBody except that it adds ExceptionType and the two barriers and
    /// lacks PPFarStrike.
    /// </summary>
    public class DCXPricingResponseBody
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
        /// <summary>
        /// ExceptionType exists only on the DCX response body; it is a string and null unless set.
        /// </summary>
        public string ExceptionType;
        public string RFQID;
        public string BreakEvenRate;
        public string TradeDate;
        public string ValueDate;
        public string SpotDate;
        public string FixingDate;
        public string MaturityDate;
        public string OptionCut;
        public string MarginBaseCcy;
        public string QuoteValidityDateTime;
        public string RFQSavedAt;
        /// <summary>
        /// These return the barrier levels alongside the quote, mirroring the request fields of the
        /// same names.
        /// </summary>
        public double LowerBarrier;
        public double UpperBarrier;
    }

    /// <summary>
    /// Internal holder with internal properties, so only code in this assembly can read or set
    /// them.
    /// </summary>
    internal class EntityMaster
    {
        internal int EntityID { get; set; }
        internal string EntityCode { get; set; }
        internal string EntityName { get; set; }
    }
    /// <summary>
    /// Same internal shape as EntityMaster, with product fields in place of entity fields.
    /// </summary>
    internal class ProductMaster
    {
        internal int ProductID { get; set; }
        internal string ProductCode { get; set; }
        internal string ProductName { get; set; }
    }
    
    
    /// <summary>
    /// Returns the tradable pairs as a list body rather than a single object.
    /// </summary>
    public class EntityTradablePairResponse
    {        
        public PelroRio_MessageHeader Header;        
        public List<EntityTradablePair> Body;
        public PelroRio_MessageFooter Trailer;
        /// <summary>
        /// Body starts as an empty list, so a response with no pairs holds zero items rather than
        /// null.
        /// </summary>
        public EntityTradablePairResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<EntityTradablePair>();
            Trailer = new PelroRio_MessageFooter();
        }
    }
    
    /// <summary>
    /// One tradable pair with its decimal and point settings; all numeric settings are doubles,
    /// even PointShift, which is an int in the forward rate and swap point requests.
    /// </summary>
    public class EntityTradablePair
    {
        public EntityTradablePair() { }
        public string Asset_Pair{ get; set; }
        public double DecimalRate{ get; set; }
        public double PointShift{ get; set; }
        public double Pair_Unit{ get; set; }
        public double Asset1_DecimalAmount{ get; set; }
        public double Asset1_DecimalRate{ get; set; }
        public double Asset2_DecimalAmount{ get; set; }
        public double Asset2_DecimalRate{ get; set; }
        public string OptionCut { get; set; }
    }

    /// <summary>
    /// Flat request: Spot, SwapPoints and PointShift sit beside the header with no Body wrapper.
    /// Only Header is created in the constructor.
    /// </summary>
    public class ForwardRateCalculationsRequest
    {
        public ForwardRateCalculationsRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
        public PelroRio_MessageHeader Header;
        public double Spot { get; set; }
        public double SwapPoints { get; set; }
        public int PointShift { get; set; }
    }
    /// <summary>
    /// Returns ForwardRate and ForwardRate_NR, the same pair that appears in both pricing response
    /// bodies.
    /// </summary>
    public class ForwardRateCalculationsResponse
    {
        public ForwardRateCalculationsResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public double ForwardRate { get; set; }
        public double ForwardRate_NR { get; set; }
    }

    /// <summary>
    /// Unlike ForwardRateCalculationsRequest, this request wraps its inputs in a Body object, which
    /// the constructor creates.
    /// </summary>
    public class ForwardRatesFromYCRequest
    {
        public ForwardRatesFromYCRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new ForwardRateCalculations();
        }
        public PelroRio_MessageHeader Header;
        public ForwardRateCalculations Body;
    }

    /// <summary>
    /// Tenor as whole days plus the two currencies and a spot. TenorDays is an int, so fractional
    /// days cannot be sent.
    /// </summary>
    public class ForwardRateCalculations
    {
        public ForwardRateCalculations()
        { }
        public int TenorDays { get; set; }
        public string DepositCurrency { get; set; }
        public string AlternateCurrency { get; set; }
        public double Spot { get; set; }

    }
    /// <summary>
    /// Header, empty Body list and Trailer are all created here, so an empty result serialises as
    /// an empty list.
    /// </summary>
    public class RatesetResponse
    {
        public RatesetResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<RatesetInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public List<RatesetInfo> Body;
        public PelroRio_MessageFooter Trailer;
        
        
    }
    /// <summary>
    /// Holds a single name; the property name is in upper case and is used as it stands.
    /// </summary>
    public class RatesetInfo
    {        
        public string RATESET_NAME { get; set; }       
    }

    /// <summary>
    /// Only Header is created; CustomerKey stays null until assigned.
    /// </summary>
    public class RMSelectedBookInfoRequest
    {
        public RMSelectedBookInfoRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
        public PelroRio_MessageHeader Header;
        public string CustomerKey;
    }
    /// <summary>
    /// The constructor creates Header and Trailer but not Body, so Body is null until a list is
    /// assigned, unlike the list bodies of the rateset and tradable pair responses.
    /// </summary>
    public class RMSelectedBookInfoResponse
    {
        public RMSelectedBookInfoResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public List<RMBookInfo> Body;
    }

    /// <summary>
    /// One book entry. The parameterless constructor sets 0 and empty strings, so a default entry
    /// serialises with "" rather than null for its text fields.
    /// </summary>
    public class RMBookInfo
    {
        public RMBookInfo()
        {
            BookID = 0;
            BookName = "";
            Option_Cut = "";
        }
        /// <summary>
        /// Copies the three arguments as given; null strings passed here stay null.
        /// </summary>
        public RMBookInfo(int _BookID, string _BookName, string _Option_Cut)
        {
            BookID = _BookID;
            BookName = _BookName;
            Option_Cut = _Option_Cut;
        }

        public int BookID { get; set; }
        public string BookName { get; set; }
        public string Option_Cut { get; set; }
    }

    /// <summary>
    /// Only Header is set up; RMName and CustomerName must be assigned by the caller.
    /// </summary>
    public class RMSelected_CheckIsCustomerMappedRequest
    {
        public RMSelected_CheckIsCustomerMappedRequest()
        {
            Header = new PelroRio_MessageHeader();
        }
        public PelroRio_MessageHeader Header;
        public string RMName;
        public string CustomerName;
    }
    /// <summary>
    /// IsCustomerMapped defaults to false, so a response whose flag is never set reads as not
    /// mapped.
    /// </summary>
    public class RMSelected_CheckIsCustomerMappedResponse
    {
        public RMSelected_CheckIsCustomerMappedResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public bool IsCustomerMapped;
    }

       
    

    /// <summary>
    /// Wraps the swap point inputs in a Body that the constructor creates.
    /// </summary>
    public class SwapPointsCalculationsRequest
    {
        public SwapPointsCalculationsRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new SwapPointsCalculations();
        }
        public PelroRio_MessageHeader Header;        
        public SwapPointsCalculations Body;
    }
    
    /// <summary>
    /// FwdDays and the year bases are doubles, while PointShift is an int; CallPut is free text.
    /// </summary>
    public class SwapPointsCalculations
    {
        public SwapPointsCalculations() { }
        public double FwdDays { get; set; }
        public double DepoYearBasis { get; set; }
        public double AltYearBasis { get; set; }
        public string CallPut { get; set; }
        public double IRDepo_NR { get; set; }
        public double IRAlt_NR { get; set; }
        public int PointShift { get; set; }
        public double Spot { get; set; }
    }
    /// <summary>
    /// Returns SwapPoints with its _NR twin, the same pair carried in the pricing response bodies.
    /// </summary>
    public class SwapPointsCalculationsResponse
    {
        public SwapPointsCalculationsResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public double SwapPoints;
        public double SwapPoints_NR;    
        public PelroRio_MessageFooter Trailer;
    }

    /// <summary>
    /// Header and Body are both created, so the caller fills Body's properties directly.
    /// </summary>
    public class ValidateExceptionRequest
    {
        public ValidateExceptionRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new ValidateException();
        }
        public PelroRio_MessageHeader Header;        
        public ValidateException Body;       
    }
    /// <summary>
    /// Inputs for an exception check. Tenor is a double here, unlike the int TenorDays in
    /// ForwardRateCalculations.
    /// </summary>
    public class ValidateException
    {
        public string DepoCcy { get; set; }
        public string AltCcy { get; set; }
        public double DepoAmount { get; set; }
        public double Tenor { get; set; }
        public double CustomerYield { get; set; }
        public double Delta { get; set; }               
        public string CustomerID { get; set; }
        public string CustomerKey { get; set; }
    }
    /// <summary>
    /// Result is two strings, MessageReason and ErrorType; both stay null unless set.
    /// </summary>
    public class ValidateExceptionResponse
    {
        public ValidateExceptionResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        
        public string MessageReason { get; set; }
        public string ErrorType { get; set; }
    }

    
    /// <summary>
    /// Only Header is created; the two currency codes stay null until assigned.
    /// </summary>
    public class ValidatePairOnlineOfflineRequest
    {
        public ValidatePairOnlineOfflineRequest()
        {
            Header = new PelroRio_MessageHeader();

        }
        public PelroRio_MessageHeader Header;
        public string DepoCcy;
        public string AltCcy;        
    }
    /// <summary>
    /// PairStatus defaults to false when never set.
    /// </summary>
    public class ValidatePairOnlineOfflineResponse
    {
        public ValidatePairOnlineOfflineResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();            
        }

        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public bool PairStatus;        
    }

    /// <summary>
    /// Carries only a message string besides header and trailer; sErrorMessage is null unless
    /// assigned.
    /// </summary>
    public class SameDayDealCutOffTimeResponse
    {
        public SameDayDealCutOffTimeResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public string sErrorMessage;
        public PelroRio_MessageFooter Trailer;
    }


    /// <summary>
    /// Dates and the cut-off time are all passed as text; no parsing happens here.
    /// </summary>
    public class SameDayDealCutOffTimeRequest
    {
        public SameDayDealCutOffTimeRequest()
        {
            Header = new PelroRio_MessageHeader();
           
        }
        public PelroRio_MessageHeader Header;       
        public string TradeDate;        
        public string ValueDate;
        public string CutOffDateTime;
    }
    /// <summary>
    /// All four inputs are strings and only Header is created.
    /// </summary>
    public class ValidateSystemStateRequest
    {
        public ValidateSystemStateRequest()
        {
            Header = new PelroRio_MessageHeader();
           
        }
        public PelroRio_MessageHeader Header;
        public string CurrencyPair; 
        public string PriceMode ;         
        public string AppMode; 
        public string CurrentValue;
    }
    /// <summary>
    /// Body is not created in the constructor, so it is null until assigned.
    /// </summary>
    public class ValidateSystemStateResponse
    {
        public ValidateSystemStateResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
           
        }
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public ValidateSystemStateInfo Body;
    }
    /// <summary>
    /// Its constructor sets each of the three strings to empty, so a new instance serialises with
    /// "" in place of null.
    /// </summary>
    public class ValidateSystemStateInfo
    {
        public ValidateSystemStateInfo()
        {
            ActionType  = "";
            ActionPrompt = "";
            CurrentValue = "";            
        }
        public string ActionType { get; set; }
        public string ActionPrompt { get; set; }
        public string CurrentValue { get; set; }

    }
    /// <summary>
    /// Header and Body are both created up front.
    /// </summary>
    public class Validate_In_The_Money_Strike_RateRequest
    {
        public Validate_In_The_Money_Strike_RateRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new Validate_In_The_Money_Strike_Rate();
        }
        public PelroRio_MessageHeader Header;
        public Validate_In_The_Money_Strike_Rate Body;
    }
    

    /// <summary>
    /// A bool, a double and a string flag. AllowInTheMoneyStrikeRate is text, not a bool, so its
    /// accepted values are not fixed here.
    /// </summary>
    public class Validate_In_The_Money_Strike_Rate
    {
        public Validate_In_The_Money_Strike_Rate() {
        }
        public bool bGoodOrderYN { get; set; }
        public double dStrikePoints { get; set; }
        public string AllowInTheMoneyStrikeRate { get; set; }
    }
    /// <summary>
    /// Result is a single message string, null unless set.
    /// </summary>
    public class Validate_In_The_Money_Strike_RateResponse
    {
        public Validate_In_The_Money_Strike_RateResponse()
        {
            Header = new PelroRio_MessageHeader();
            Trailer = new PelroRio_MessageFooter();
        }
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
        public string sErrorMessage { get; set; }
        
    }
    /// <summary>
    /// No constructor, so Header is null until the caller assigns one, unlike the other requests.
    /// </summary>
    public class VolatilityRequest
    {       
        /// <summary>
        /// Flags such as CPFlag, BSFlag, ActivateFlag and StalenessCheck are strings; day counts,
        /// the strike count and the rates are doubles.
        /// </summary>
        public string CcyPair ;                     
        public string CPFlag ;               
        public string BSFlag ;                   
        public double ExpiryDays ;
        public double S0 ;                           
        public double CcyBasis1 ;
        public double CcyBasis2 ;                    
        public string ActivateFlag ;
        public double FixingDays ;
        public double ForwardDays ;
        public double StrikeCount ;
        public string BidAskATMVolSpread ;                   
        public double SDValue ;
        public double IR1 ;                          
        public double IR2 ;   
        public double SDValue_FS;
        public string PremCcy;                       
        public string DeltaCcy ;                     
        public string LegType ;                      
        public string StalenessCheck ;
        public string EntityID;
        public PelroRio_MessageHeader Header;
    }
    /// <summary>
    /// Also has no constructor, so Header and Trailer start null and must be assigned before use.
    /// </summary>
    public class VolatilityResponse
    {
        public double Vol;
        public double IR1;
        public double IR2;
        public double Raw_Delta;
        public PelroRio_MessageHeader Header;
        public PelroRio_MessageFooter Trailer;
    }

    /// <summary>
    /// The constructor creates Header and a DealDone body.
    /// </summary>
    public class DealDoneRequest
    {
        public DealDoneRequest()
        {
            Header = new PelroRio_MessageHeader();
            Body = new DealDone();
            
        }
        public PelroRio_MessageHeader Header;
        public DealDone Body;
    }
}
