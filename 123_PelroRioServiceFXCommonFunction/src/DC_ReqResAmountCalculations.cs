/*
 * Declares serializable request and response shapes for amount, tax, yield, rate and premium
 * calculations, plus the TaxDetails type that the amount request nests. Every type is a plain bag
 * of public get/set properties with no logic, so a serializer fills them from incoming messages
 * and reads them when writing replies. The DataContract and DataMember attributes make class and
 * property names part of the wire format, so renaming, retyping or removing a member changes what
 * callers must send or will receive. Request types mostly carry numbers as double or int, while
 * most response types carry every result as a string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Web;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// None of these members sets Order, so DataContractSerializer writes and expects them in
    /// alphabetical order of name rather than in declaration order. DataMember defaults to not
    /// required, so any element a caller leaves out keeps its default. Numeric members stay 0,
    /// strings stay null, bools stay false and oTaxDetails stays null, and code reading this
    /// request cannot tell an omitted value from a sent zero.
    /// </summary>
    [DataContract]
    public class DC_ReqAmountCalculations
    {

        [DataMember]
        public string      sProductCode { get; set; }
        [DataMember]
        public double      NotionalDepo { get; set; }
        [DataMember]
        public string      DepoCcy { get; set; }
        [DataMember]
        public string      AltCcy { get; set; }
        [DataMember]
        public double      DepoYearBasis { get; set; }
        [DataMember]
        public double      AltYearBasis { get; set; }
        [DataMember]
        public int         DecimalAmount2 { get; set; }
        [DataMember]
        public int         DecimalAmount1 { get; set; }
        [DataMember]
        public double      CustomerYield { get; set; }
        [DataMember]
        public double      PRS_CustomerYield { get; set; }
        [DataMember]
        public double      StrikeRate { get; set; }
        [DataMember]
        public double      SpotRate { get; set; }
        [DataMember]
        public double      SpotFactor { get; set; }
        [DataMember]
        public string      CPFlag { get; set; }
        [DataMember]
        public double      DepositDays { get; set; }
        [DataMember]
        public double      PremiumSpread { get; set; }
        [DataMember]
        public double      BoardRate { get; set; }
        [DataMember]
        public double      MMSpread { get; set; }
        [DataMember]
        public double      Margin { get; set; }
        [DataMember]
        public double      SpotSpread { get; set; }
        [DataMember]
        public string      PremiumBasedOn { get; set; }
        [DataMember]
        public double      OptionPremium { get; set; }
        [DataMember]
        public double      OptionPremiumAnnUnrounded { get; set; }
        [DataMember]
        public double      BaseDecimalAmount { get; set; }
        [DataMember]
        public double      TaxOn { get; set; }
        [DataMember]
        public double      TaxRate { get; set; }
        /// <summary>
        /// oTaxDetails is a nested data contract that is serialized as a child element using
        /// TaxDetails' own explicit member order. It is null whenever the caller omits it, so any
        /// code that reads its members needs a null check first.
        /// </summary>
        [DataMember]
        public TaxDetails  oTaxDetails { get; set; }
        [DataMember]
        public double      Delta { get; set; }
        [DataMember]
        public double      PremiumAdjusted_Delta { get; set; }

        [DataMember]
        public long        EntityId { get; set; }


        /// <summary>
        /// ValueDate and MaturityDate are plain strings, so this type applies no date parsing or
        /// validation. Whatever text format the caller sends arrives here unchanged.
        /// </summary>
        [DataMember]
        public string      ValueDate { get; set; }
        [DataMember]
        public string      MaturityDate { get; set; }

        [DataMember]
        public double      LeapYearBasis { get; set; }

        [DataMember]
        public int         DecimalRate1 { get; set; }

        [DataMember]
        public bool        IsMetalDeal { get; set; }
        [DataMember]
        public string      SecAltCcy { get; set; }

        /// <summary>
        /// These _2 members repeat the types of SpotRate, StrikeRate, DecimalAmount2, SpotFactor
        /// and CPFlag as a second, independent set. All of them default to 0 or null when they are
        /// not sent.
        /// </summary>
        [DataMember]
        public double      SpotRate_2 { get; set; }
        [DataMember]
        public double      StrikeRate_2 { get; set; }
        [DataMember]
        public int         DecimalAmount2_2 { get; set; }
        [DataMember]
        public double      SpotFactor_2 { get; set; }
        [DataMember]
        public string      CPFlag_2 { get; set; }
        /// <summary>
        /// From here on, several values such as MinimumYield, ConversionRate and fNotionalInGrams
        /// are typed as string rather than double. Consumers must parse them, and must handle null
        /// when they are absent.
        /// </summary>
        [DataMember]
        public string      MinimumYield { get; set; }
        [DataMember]
        public bool        bDisplayAbsoluteDeltaAmt { get; set; }
        [DataMember]
        public bool        SolveForMargin { get; set; }
        [DataMember]
        public int         DepoGlobalDecimalAmount { get; set; }
        [DataMember]
        public string      DepoGlobalGoodOrderYN { get; set; }
        [DataMember]
        public string      LCYType { get; set; }
        [DataMember]
        public string      RCYType { get; set; }
        [DataMember]
        public string      DecimalAmountInGMs { get; set; }
        [DataMember]
        public string      ConversionRate { get; set; }
        [DataMember]
        public string      fNotionalInGrams { get; set; }
        [DataMember]
        public string NotionalPremCcyAssetOrder { get; set; }

        #region Constructor

        /// <summary>
        /// DataContractSerializer builds objects without running their constructors. Any
        /// initialization added here would therefore apply only to instances created with new, and
        /// not to instances deserialized from a message.
        /// </summary>
        public DC_ReqAmountCalculations()
        {

        }
        #endregion
    }
   
    /// <summary>
    /// Every result member is a string, so numbers travel as text in whatever format the producer
    /// writes. The alphabetical ordering and default rules described for the request apply here
    /// too, and an unset result arrives as null rather than 0.
    /// </summary>
    [DataContract]
    public class DC_ResAmountCalculations
    {
        [DataMember]
        public string       fNotionalDepoAmt { get; set; }
        [DataMember]
        public string       fNotionalAltAmt { get; set; }
        [DataMember]
        public string       fDeltaAmountDepo { get; set; }
        [DataMember]
        public string       fDeltaAmountAlt { get; set; }
        [DataMember]
        public string       fDeltaAmountDepo_PremAdj { get; set; }
        [DataMember]
        public string       fDeltaAmountAlt_PremAdj { get; set; }
        [DataMember]
        public string       fTaxAmount { get; set; }
        [DataMember]
        public string       fInterestAfterTaxDepoAmt { get; set; }
        [DataMember]
        public string       fInterestAfterTaxAltAmt { get; set; }
        [DataMember]
        public string       fPrincipalIntDepo { get; set; }
        [DataMember]
        public string       fPrincipalIntAlt { get; set; }
        [DataMember]
        public string       fInterestDepo { get; set; }
        [DataMember]
        public string       fInterestAlt { get; set; }
        [DataMember]
        public string       fOrderIntAmt { get; set; }
        [DataMember]
        public string       fPremiumPayable { get; set; }
        [DataMember]
        public string       fPremiumReceivable { get; set; }
        [DataMember]
        public string       fMarginDepo { get; set; }
        [DataMember]
        public string       fMarginBaseCcy { get; set; }
        [DataMember]
        public string       fPremiumSpreadAmount { get; set; }
        [DataMember]
        public string       fMMSpreadAmount { get; set; }
        [DataMember]
        public string       fBoardRateAmount { get; set; }
        [DataMember]
        public string       fSpotSpreadAmtDepo { get; set; }
        /// <summary>
        /// NonRounded and Rounded variants are separate members. A caller can therefore receive
        /// both the full-precision value and the rounded value of each repayment in one reply.
        /// </summary>
        [DataMember]
        public string       fRepayment1_AfterTax_NonRounded { get; set; }
        [DataMember]
        public string       fRepayment2_AfterTax_NonRounded { get; set; }
        [DataMember]
        public string       fRepayment1_AfterTax_Rounded { get; set; }
        [DataMember]
        public string       fRepayment2_AfterTax_Rounded { get; set; }
        [DataMember]
        public string       fRepayment3 { get; set; }
        [DataMember]
        public string       MinimumRepayment { get; set; }
        [DataMember]
        public string       fInterestAlt_2 { get; set; }
        [DataMember]
        public string       fNotionalAltAmt_2 { get; set; }
        [DataMember]
        public string       fNetRevenueMarginAmount { get; set; }
        [DataMember]
        public string       fNetRevenueMarginCcy { get; set; }
        [DataMember]
        public string       fMktYield_AfterTax { get; set; }
        [DataMember]
        public string       fNetFDRate_BeforeTax { get; set; }
        [DataMember]
        public string       fNetFDRate_AfterTax { get; set; }
        [DataMember]
        public string       fCustomerYield_AfterTax { get; set; }
        [DataMember]
        public string       fCustomerPremium_BeforeTax { get; set; }
        [DataMember]
        public string       fCustomerAnnPremium_BeforeTax { get; set; }
        [DataMember]
        public string       fCustPremium_AfterTax { get; set; }
        [DataMember]
        public string       fCustAnnPremium_AfterTax { get; set; }
        [DataMember]
        public string       fOrderIntAmtAlt { get; set; }
        [DataMember]
        public string       fOrderIntAmt_AfterTax { get; set; }
        [DataMember]
        public string       fGCTotalMarginAmount { get; set; }
        /// <summary>
        /// The InOtherUnit members form a parallel group of string results alongside the main
        /// amounts. Each is independent, so filling one does not populate any other.
        /// </summary>
        [DataMember]
        public string       fInterestAmtInOtherUnit{ get; set; }
      [DataMember]
      public string fPremPayableInOtherUnit { get; set; }
      [DataMember]
        public string      fPremReceivableInOtherUnit{ get; set; }
       [DataMember]
        public string       fPremSpreadAmtInOtherUnit{ get; set; }
       [DataMember]
       public string fMMSpreadAmtInOtherUnit { get; set; }
       [DataMember]
       public string fRMSpreadAmtInOtherUnit { get; set; }
       [DataMember]
      public string fOrdIntAmtInOtherUnit { get; set; }
       [DataMember]
       public string fRepaymentInOtherUnit { get; set; }
       [DataMember]
       public string fDeltaAmtInOtherUnit { get; set; }
       [DataMember]
       public string fPremAdjDeltaAmtInOtherUnit { get; set; }
       [DataMember]
       public string fOrderIntAmtAlt_AfterTax { get; set; }
       #region Constructor

       /// <summary>
       /// As with the request, deserialization skips this constructor, so no default values should
       /// be placed here and expected to appear on received objects.
       /// </summary>
       public DC_ResAmountCalculations()
        {        

        }

        #endregion
    }

    /// <summary>
    /// Each member carries an explicit Order from 1 to 16, which fixes element sequence on the wire
    /// independently of the names. A new member should take an unused higher Order so that existing
    /// positions stay the same, and renumbering changes the sequence the serializer writes and
    /// expects.
    /// </summary>
    [DataContract]
    public class CalculateDCDTaxAmountReq
    {

        [DataMember(Order = 1)]
        public string sDepoCcy { get; set; }

        [DataMember(Order = 2)]
        public string sTaxOn { get; set; }

        [DataMember(Order = 3)]
        public double dNotional { get; set; }

        /// <summary>
        /// Each amount appears twice, once plain and once with the _NR suffix. Both travel as
        /// separate doubles, and none of them is derived from another by this type.
        /// </summary>
        [DataMember(Order = 4)]
        public double dInterestAmountDepoCcy { get; set; }

        [DataMember(Order = 5)]
        public double dInterestAmountDepoCcy_NR { get; set; }

        [DataMember(Order = 6)]
        public double dOrdinaryInterestAmountDepoCcy { get; set; }

        [DataMember(Order = 7)]
        public double dOrdinaryInterestAmountDepoCcy_NR { get; set; }

        [DataMember(Order = 8)]
        public int DecimalAmount1 { get; set; }

        [DataMember(Order = 9)]
        public double dTaxRate { get; set; }

        [DataMember(Order = 10)]
        public double TaxFreeSlabAmount { get; set; }

        [DataMember(Order = 11)]
        public double TaxThresholdAmount { get; set; }

        [DataMember(Order = 12)]
        public string sTaxFreeSlabCcy { get; set; }

        [DataMember(Order = 13)]
        public string sTaxRoundingMethod { get; set; }

        [DataMember(Order = 14)]
        public int EntityID { get; set; }

        /// <summary>
        /// dTaxAmount and dTaxAmount_NR are strings in this request, while
        /// CalculateDCDTaxAmountResp declares members with the same names as double. Moving a value
        /// between the two types therefore needs an explicit conversion.
        /// </summary>
        [DataMember(Order = 15)]
        public string dTaxAmount { get; set; }

        [DataMember(Order = 16)]
        public string dTaxAmount_NR { get; set; }


        #region Constructor

        public CalculateDCDTaxAmountReq()
        {

        }
        #endregion
    }

    /// <summary>
    /// The four results pair a value with its _NR counterpart, in Order 1 to 4. All four default to
    /// 0 when they are not written.
    /// </summary>
    [DataContract]
    public class CalculateDCDTaxAmountResp
    {
        [DataMember(Order = 1)]
        public double dTaxableAmount { get; set; }

        [DataMember(Order = 2)]
        public double dTaxableAmount_NR { get; set; }

        [DataMember(Order = 3)]
        public double dTaxAmount { get; set; }

        [DataMember(Order = 4)]
        public double dTaxAmount_NR { get; set; }

        #region Constructor

        public CalculateDCDTaxAmountResp()
        {
            
        }
        #endregion
    }

    /// <summary>
    /// There is no explicit constructor here, so the compiler supplies the default one. Members are
    /// ordered 1 to 19, and their types mix string, double and int. Several members that look like
    /// switches, such as UseDefaultTaxRates and UseTaxableSlab, are doubles, while UseTaxThreshold
    /// is an int.
    /// </summary>
    [DataContract]
    public class TaxDetails
    {
        [DataMember(Order = 1)]
        public string TaxTypes { get; set; }

        [DataMember(Order = 2)]
        public double TaxRate { get; set; }

        [DataMember(Order = 3)]
        public string TaxUnderLyingType { get; set; }

        [DataMember(Order = 4)]
        public double AllowMultipleTaxRatesPerCustomer { get; set; }

        [DataMember(Order = 5)]
        public double UseDefaultTaxRates { get; set; }

        [DataMember(Order = 6)]
        public double CheckCustomerResidency { get; set; }

        [DataMember(Order = 7)]
        public double CustomerResidency { get; set; }

        [DataMember(Order = 8)]
        public int UseTaxThreshold { get; set; }

        [DataMember(Order = 9)]
        public double UseTaxableSlab { get; set; }

        [DataMember(Order = 10)]
        public double TaxThreshold { get; set; }

        [DataMember(Order = 11)]
        public double TaxId { get; set; }

        [DataMember(Order = 12)]
        public string MultiLeg { get; set; }

        [DataMember(Order = 13)]
        public string RoundingMethod { get; set; }

        /// <summary>
        /// Members from Order 14 to 19 are declared int. Their values must therefore be whole
        /// numbers within the Int32 range when they are serialized or deserialized.
        /// </summary>
        [DataMember(Order = 14)]
        public int TaxFreeSlabCcy { get; set; }

        [DataMember(Order = 15)]
        public int TaxSlabThresholdCcy { get; set; }

        [DataMember(Order = 16)]
        public int TaxFreeSlabAmount { get; set; }

        [DataMember(Order = 17)]
        public int TaxThresholdAmount { get; set; }

        [DataMember(Order = 18)]
        public int TaxFreeSlabDepoCcyAmount { get; set; }

        [DataMember(Order = 19)]
        public int TaxThresholdDepoCcyAmount { get; set; }


    }


    /// <summary>
    /// This holds a paired non-rounded and rounded interest amount as doubles, in that order. It
    /// has no constructor and no other members.
    /// </summary>
    [DataContract]
    public class DC_CalculateAmounts
    {
        [DataMember(Order = 1)]
        public double Non_Rounded_Interest_Amount { get; set; }

        [DataMember(Order = 2)]
        public double Rounded_Interest_Amount { get; set; }
    }


    /// <summary>
    /// ExcludeRMMarginFromInternalCost, UseRMMarginToCalculateScaledUpYield and
    /// OptionPremiumBasedOn are strings, not bools. Any code reading them must compare text and
    /// must also handle null when a caller omits them.
    /// </summary>
    [DataContract]
    public class DC_EnhanceYieldReq
    {
        [DataMember(Order = 1)]
        public double premium { get; set; }

        [DataMember(Order = 2)]
        public double BoardRate { get; set; }

        [DataMember(Order = 3)]
        public double T_days { get; set; }

        [DataMember(Order = 4)]
        public double CcyBasis { get; set; }

        [DataMember(Order = 5)]
        public double PremiumSpread { get; set; }

        [DataMember(Order = 6)]
        public double MMSpread { get; set; }

        [DataMember(Order = 7)]
        public double RMMargin { get; set; }

        [DataMember(Order = 8)]
        public string ExcludeRMMarginFromInternalCost { get; set; }

        [DataMember(Order = 9)]
        public string UseRMMarginToCalculateScaledUpYield { get; set; }

        [DataMember(Order = 10)]
        public string OptionPremiumBasedOn { get; set; }

        [DataMember(Order = 11)]
        public int EntityID { get; set; }
    }


    /// <summary>
    /// All four yield results are strings, ordered 1 to 4. TotalYield and TotalYield_NR are sent as
    /// a pair, in the same way as the _NR pairs in the tax response.
    /// </summary>
    [DataContract]
    public class DC_EnhanceYieldResp
    {
        [DataMember(Order = 1)]
        public string TotalYield { get; set; }

        [DataMember(Order = 2)]
        public string TotalYield_NR { get; set; }

        [DataMember(Order = 3)]
        public string EnhancedYield { get; set; }

        [DataMember(Order = 4)]
        public string CustomerYieldNonRounded { get; set; }

    }


    /// <summary>
    /// Every member is a string here, including DepositDays, ExpiryDays and EntityId. By contrast,
    /// the other requests in this file type EntityId as long or int and day counts as double, so
    /// values copied from them need converting.
    /// </summary>
    [DataContract]
    public class DC_GetOtherRatesReq
    {
        [DataMember(Order = 1)]
        public string DepoCcy { get; set; }

        [DataMember(Order = 2)]
        public string AltCcy { get; set; }

        [DataMember(Order = 3)]
        public string DepositDays { get; set; }

        [DataMember(Order = 4)]
        public string ExpiryDays { get; set; }

        [DataMember(Order = 5)]
        public string RateSetName { get; set; }

        [DataMember(Order = 6)]
        public string EntityId { get; set; }
    }

    /// <summary>
    /// BoardRate, MMSpread and OptionSpread come back as strings, together with sSpreadType_MM and
    /// sSpreadType_Prem. The two spread-type members sit at Order 4 and 5, after the three numeric
    /// values.
    /// </summary>
    [DataContract]
    public class DC_GetOtherRatesResp
    {
        [DataMember(Order = 1)]
        public string BoardRate { get; set; }

        [DataMember(Order = 2)]
        public string MMSpread { get; set; }

        [DataMember(Order = 3)]
        public string OptionSpread { get; set; }

        [DataMember(Order = 4)]
        public string sSpreadType_MM { get; set; }
        [DataMember(Order = 5)]
        public string sSpreadType_Prem { get; set; }
    }

    /// <summary>
    /// No member sets Order and the class has no explicit constructor, so members serialize
    /// alphabetically and every omitted value takes its default. Class and property names are used
    /// exactly as declared in the wire contract.
    /// </summary>
    [DataContract]
    public class DC_reqCusomerPremCalculations
    {

        [DataMember]
        public double NotionalDepo { get; set; }

        [DataMember]
        public string DepoCcy { get; set; }

        [DataMember]
        public string AltCcy { get; set; }
        [DataMember]
        public string PremiumCcy { get; set; }
        [DataMember]
        public string NotionalCcy { get; set; }

        [DataMember]
        public double SpotRate { get; set; }

        [DataMember]
        public double StrikeRate { get; set; }

        [DataMember]
        public double SpotFactor { get; set; }



        [DataMember]
        public double IBPremium { get; set; }

        [DataMember]
        public double CustomerPremium { get; set; }

        [DataMember]
        public double RMMargin { get; set; }

        /// <summary>
        /// SolveFor, Direction, CallPutFlag and the two ...StandardPairYN members are free strings.
        /// The type itself does not restrict the values a caller may send.
        /// </summary>
        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string NotionaAltCcyStandardPairYN { get; set; }

        [DataMember]
        public string NotionalPremCcyStandardPairYN { get; set; }

        [DataMember]
        public string CallPutFlag { get; set; }

    }

    /// <summary>
    /// Like DC_ReqAmountCalculations, members have no Order and are therefore serialized
    /// alphabetically. Day counts and rates are doubles, decimal counts are ints, and EntityId is a
    /// long.
    /// </summary>
    [DataContract]
    public class DC_reqFXAmountCalculations
    {

        [DataMember]
        public double NotionalDepo { get; set; }

        [DataMember]
        public string DepoCcy { get; set; }

        [DataMember]
        public string AltCcy { get; set; }

        [DataMember]
        public string PremiumCcy { get; set; }

        [DataMember]
        public string NotionalCcy { get; set; }


        [DataMember]
        public double DepoYearBasis { get; set; }

        [DataMember]
        public double AltYearBasis { get; set; }

        [DataMember]
        public int DecimalAmount2 { get; set; }

        [DataMember]
        public int DecimalAmount1 { get; set; }



        [DataMember]
        public double StrikeRate { get; set; }

        [DataMember]
        public double SpotRate { get; set; }

        [DataMember]
        public double SpotFactor { get; set; }

        [DataMember]
        public string CPFlag { get; set; }

        [DataMember]
        public double DepositDays { get; set; }

        [DataMember]
        public double PremiumSpread { get; set; }
         
        /// <summary>
        /// PremiumSpread2, CptyPremium2 and CustPremium2 sit beside their unsuffixed counterparts
        /// as a second set of the same double values. Each one is read independently of the other
        /// set.
        /// </summary>
        [DataMember]
        public double PremiumSpread2 { get; set; }


        [DataMember]
        public double CptyPremium { get; set; }

        [DataMember]
        public double CustPremium { get; set; }

        [DataMember]
        public double CptyPremium2 { get; set; }

        [DataMember]
        public double CustPremium2 { get; set; }



        [DataMember]
        public double BaseDecimalAmount { get; set; }


        [DataMember]
        public double Delta { get; set; }


        [DataMember]
        public long EntityId { get; set; }

        /// <summary>
        /// The settings from here to the end are strings, including what look like precision values
        /// and Y/N-style switches. Callers must parse them, and they arrive as null when absent.
        /// </summary>
        [DataMember]
        public string DCDDEN_CaptureHighPrecisionDeltaAmount { get; set; }

        [DataMember]
        public string DCDDEN_DeltaAmountPrecisionValue { get; set; }

        [DataMember]
        public string OtherAmountRoundingMethod { get; set; }

        [DataMember]
        public string BankBaseCurrency { get; set; }

        [DataMember]
        public string BankGlobalCurrency { get; set; }

        [DataMember]
        public string UseSpotTwoWayQuoteForEquivalentAmounts { get; set; }

        [DataMember]
        public string UseMidSpotForEquivalentAmounts { get; set; }

        [DataMember]
        public string NotionalPremCcyAssetOrder { get; set; }

        [DataMember]
        public string NotionaAltCcyStandardPairYN { get; set; }    
    

        #region Constructor

        /// <summary>
        /// As elsewhere in this file, deserialization does not run this constructor.
        /// </summary>
        public DC_reqFXAmountCalculations()
        {

        }
        #endregion
    }

    /// <summary>
    /// Results are strings in three groups: notional and delta amounts, option premium amounts, and
    /// premium spread amounts. Any member left unset is serialized as null.
    /// </summary>
    [DataContract]
    public class DC_resFXAmountCalculations
    {
        [DataMember]
        public string fNotionalDepoAmt { get; set; }
        [DataMember]
        public string fNotionalAltAmt { get; set; }
        [DataMember]
        public string fDeltaAmountDepo { get; set; }
        [DataMember]
        public string fDeltaAmountAlt { get; set; }

        [DataMember]
        public string fOptionPremiumAmt1 { get; set; }

        [DataMember]
        public string fOptionPremiumAmt2 { get; set; }

        [DataMember]
        public string fCustOptionPremiumAmt1 { get; set; }

        [DataMember]
        public string fCustOptionPremiumAmt2 { get; set; }

        [DataMember]
        public string fPremiumSpreadDepo { get; set; }

        [DataMember]
        public string fPremiumSpreadAlt { get; set; }

        [DataMember]
        public string fPremiumSpreadBase { get; set; }

 

        #region Constructor

        /// <summary>
        /// This constructor is empty. Objects created by deserialization bypass it, so any setup
        /// added here would not apply to them.
        /// </summary>
        public DC_resFXAmountCalculations()
        {

        }

        #endregion
    }
}
