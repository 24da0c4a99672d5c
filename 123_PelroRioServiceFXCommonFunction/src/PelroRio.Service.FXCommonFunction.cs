/*
 * Declares serializable data contracts for note master records, customer details, leg details, a
 * KYC token request and response, and package-pricer results, masters, settings and legs, with no
 * logic beyond property storage. Every [DataMember] goes on the wire under its exact property
 * name. Because no Order is set, members are written in ordinal alphabetical order. Because
 * [DataContract] sets no Namespace, the XML namespace comes from the CLR namespace, so moving a
 * class to another namespace changes its contract. Nearly every value is a string, so amounts,
 * rates, dates and flags travel as text in whatever format the sender wrote, and any parsing
 * happens where they are read.
 */
using PelroRio.Service.FXCommonFunction;
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Data.Odbc;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// Flat record made only of strings. IsRequired defaults to false, so any element missing from
    /// an incoming message leaves that property null. Empty or malformed numbers and dates are not
    /// rejected here. Ordinal ordering puts BS_Direction before Base_Ccy_Profit, because 'S' (0x53)
    /// sorts before 'a' (0x61). The lowercase-initial members denomination_Ccy and ccy2_Notional
    /// come after every uppercase-initial one.
    /// </summary>
    [DataContract()]
    public class DC_Note_Master
    {
        /// <summary>
        /// The wire name is exactly Note_Master_Id. Renaming the property renames the XML element,
        /// and peers built against the old name stop matching unless DataMember(Name = ...) keeps
        /// the old one.
        /// </summary>
        [DataMember()]
        public string Note_Master_Id
        {
            get;
            set;
        }
        /// <summary>
        /// EmitDefaultValue stays at its default of true, so a null string is still written as an
        /// element marked nil rather than left out.
        /// </summary>
        [DataMember()]
        public string Nominal_Amount
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as text, so a value such as "1,2345" written with a comma decimal separator passes
        /// through unchanged. Every consumer that parses it must agree on the format.
        /// </summary>
        [DataMember()]
        public string Strike_Price
        {
            get;
            set;
        }
        [DataMember()]
        public string Current_spot
        {
            get;
            set;
        }
        [DataMember()]
        public string NM_Sn_Code_All
        {
            get;
            set;
        }
        [DataMember()]
        public string Currency
        {
            get;
            set;
        }
        /// <summary>
        /// This and Trade_Date, Maturity_Date and C_Fixing_Date are strings, not DateTime, so
        /// serialization does no time-zone or format conversion.
        /// </summary>
        [DataMember()]
        public string Valuation_Date
        {
            get;
            set;
        }
        [DataMember()]
        public string Dealer_Price
        {
            get;
            set;
        }
        [DataMember()]
        public string Base_Equivalent_Margin
        {
            get;
            set;
        }
        [DataMember()]
        public string Customer_Price
        {
            get;
            set;
        }
        [DataMember()]
        public string Exotic_Type
        {
            get;
            set;
        }
        [DataMember()]
        public string Remarks
        {
            get;
            set;
        }
        [DataMember()]
        public string Entity_Id
        {
            get;
            set;
        }
        [DataMember()]
        public string Trade_Date
        {
            get;
            set;
        }
        [DataMember()]
        public string Maturity_Date
        {
            get;
            set;
        }
        [DataMember()]
        public string C_Fixing_Date
        {
            get;
            set;
        }
        [DataMember()]
        public string Tenor
        {
            get;
            set;
        }
        /// <summary>
        /// The lowercase initial is kept on the wire. XML element names are case-sensitive, so a
        /// sender writing Denomination_Ccy would leave this property null.
        /// </summary>
        [DataMember()]
        public string denomination_Ccy
        {
            get;
            set;
        }
        [DataMember()]
        public string Customer_Name
        {
            get;
            set;
        }
        [DataMember()]
        public string Customer_Id
        {
            get;
            set;
        }
        /// <summary>
        /// Lowercase initial like denomination_Ccy; it is written just before denomination_Ccy
        /// because 'c' sorts before 'd'.
        /// </summary>
        [DataMember()]
        public string ccy2_Notional
        {
            get;
            set;
        }
        [DataMember()]
        public string BS_Direction
        {
            get;
            set;
        }
        [DataMember()]
        public string Option_cut
        {
            get;
            set;
        }
        [DataMember()]
        public string Counterparty
        {
            get;
            set;
        }
        [DataMember()]
        public string Type
        {
            get;
            set;
        }
        [DataMember()]
        public string Base_Ccy_Profit
        {
            get;
            set;
        }
        [DataMember()]
        public string Note_Ccy_Profit
        {
            get;
            set;
        }
        [DataMember()]
        public string Base_Equivalent_Amount
        {
            get;
            set;
        }
        [DataMember()]
        public string ProductStatus
        {
            get;
            set;
        }
        [DataMember()]
        public string Strategy
        {
            get;
            set;
        }
        [DataMember()]
        public string LastMarketOperation
        {
            get;
            set;
        }
        [DataMember()]
        public string CAI_ID
        {
            get;
            set;
        }
        [DataMember()]
        public string Product_Id
        {
            get;
            set;
        }
        [DataMember()]
        public string Internal_Product_Class
        {
            get;
            set;
        }
        [DataMember()]
        public string PremiumCcy
        {
            get;
            set;
        }
        [DataMember()]
        public string Template_ID
        {
            get;
            set;
        }
        [DataMember()]
        public string Prem_Ccy2_Amt
        {
            get;
            set;
        }
        /// <summary>
        /// A plain string: nothing here limits it to particular values, so checks belong to the
        /// code that reads it.
        /// </summary>
        [DataMember()]
        public string NDFFlagYN
        {
            get;
            set;
        }
        [DataMember()]
        public string OptionType
        {
            get;
            set;
        }
        [DataMember()]
        public string PremiumPerc
        {
            get;
            set;
        }
        [DataMember()]
        public string LowerBarrier
        {
            get;
            set;
        }
        [DataMember()]
        public string UpperBarrier
        {
            get;
            set;
        }
        [DataMember()]
        public string BarrierType
        {
            get;
            set;
        }
        [DataMember()]
        public string ExoticTypeCode
        {
            get;
            set;
        }
        [DataMember()]
        public string BarrierStyle
        {
            get;
            set;
        }
        [DataMember()]
        public string ExternalTradeRef
        {
            get;
            set;
        }
        [DataMember()]
        public string IBPremDir
        {
            get;
            set;
        }
        [DataMember()]
        public string ClientPremDir
        {
            get;
            set;
        }
        [DataMember()]
        public string PackageID
        {
            get;
            set;
        }
        [DataMember()]
        public string NM_STP_TradeID1
        {
            get;
            set;
        }
        [DataMember()]
        public string Exotic_Remark
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Two string members only. Ordinal ordering writes CIF before CustomerID, because 'I' (0x49)
    /// sorts before 'u' (0x75).
    /// </summary>
    [DataContract()]
    public class DC_CustDetails
    {
        [DataMember()]
        public string CIF
        {
            get;
            set;
        }
        [DataMember()]
        public string CustomerID
        {
            get;
            set;
        }

    }
    /// <summary>
    /// Per-leg record, all strings. It shares member names such as Maturity_Date, Option_Type and
    /// ClientPremDir with DC_Note_Master, but each class is its own contract, so changing one never
    /// alters the other's wire shape.
    /// </summary>
    [DataContract()]
    public class DC_Leg_Details
    {
        [DataMember()]
        public string FPRLD_Schedule_Id
        {
            get;
            set;
        }
        /// <summary>
        /// No Name is given on the attribute, so the wire element carries this exact spelling.
        /// Every peer must use Target_Solve_Fiel too.
        /// </summary>
        [DataMember()]
        public string Target_Solve_Fiel
        {
            get;
            set;
        }
        [DataMember()]
        public string Ccy1_Amt
        {
            get;
            set;
        }
        [DataMember()]
        public string Deal_Rate
        {
            get;
            set;
        }
        [DataMember()]
        public string Ccy2_Amt
        {
            get;
            set;
        }
        [DataMember()]
        public string Fixing_Date
        {
            get;
            set;
        }
        [DataMember()]
        public string Maturity_Date
        {
            get;
            set;
        }
        [DataMember()]
        public string Upper_Barrier
        {
            get;
            set;
        }
        [DataMember()]
        public string Lower_Barrier
        {
            get;
            set;
        }
        [DataMember()]
        public string Premium_Amount
        {
            get;
            set;
        }
        [DataMember()]
        public string Premium_Pct
        {
            get;
            set;
        }
        [DataMember()]
        public string Option_Type
        {
            get;
            set;
        }
        [DataMember()]
        public string Deal_Dir
        {
            get;
            set;
        }
        [DataMember()]
        public string Deal_Product
        {
            get;
            set;
        }
        [DataMember()]
        public string KnockIn_Style
        {
            get;
            set;
        }
        [DataMember()]
        public string KnockOut_Style
        {
            get;
            set;
        }
        [DataMember()]
        public string ClientPremDir
        {
            get;
            set;
        }
    }
    /// <summary>
    /// The only contract here with an explicit backing field. [DataMember] sits on the property, so
    /// the serializer reads and writes through CSCSaveDetailsXML, and the private field is not a
    /// separate wire member.
    /// </summary>
    [DataContract()]
    public class DC_Req_SaveKYCTokenDetails
    {
        /// <summary>
        /// Starts null, and stays null when an incoming message omits the CSCSaveDetailsXML
        /// element.
        /// </summary>
        private string strCSCSaveDetailsXML;
        /// <summary>
        /// The value is one string, so any markup it contains is escaped as text inside a single
        /// element rather than nested as child elements.
        /// </summary>
        [DataMember()]
        public string CSCSaveDetailsXML
        {
            get { return strCSCSaveDetailsXML; }
            set { strCSCSaveDetailsXML = value; }
        }
    }
    /// <summary>
    /// Single-member response contract. An absent element leaves KYCTokenID null, and an empty
    /// element yields an empty string.
    /// </summary>
    [DataContract()]
    public class DC_Resp_KYCTokenID
    {
        [DataMember()]
        public string KYCTokenID
        {
            get;
            set;
        }
    }
    #region Pricer Parameters
    /// <summary>
    /// Result contract with value-type members. If PQR_ID or retVal is missing from a message, they
    /// deserialize as 0 and false, which a reader cannot tell apart from values sent explicitly.
    /// </summary>
    [DataContract()]
    public class DC_PackagePricerSave
    {
        [DataMember()]
        public Int64 PQR_ID
        {
            get;
            set;
        }
        /// <summary>
        /// The lowercase initial is kept on the wire, and ordinal ordering writes the members as
        /// ErrorMsg, PQR_ID, retVal.
        /// </summary>
        [DataMember()]
        public Boolean retVal
        {
            get;
            set;
        }

        [DataMember()]
        public string ErrorMsg
        {
            get;
            set;
        }

    }
    /// <summary>
    /// PQR_ID is Int64 here and in DC_PackagePricerSave, but DC_PackagePricerSettings declares it
    /// as a string. Passing an identifier between them needs a conversion such as long.Parse or
    /// ToString.
    /// </summary>
    [DataContract()]
    public class DC_PackagePricerMaster
    {
        [DataMember()]
        public Int64 PQR_ID
        {
            get;
            set;
        }
        /// <summary>
        /// Created_At and Updated_At are strings, not DateTime, so their format is whatever the
        /// writer produced.
        /// </summary>
        [DataMember()]
        public string Created_At
        {
            get;
            set;
        }
        [DataMember()]
        public string Updated_At
        {
            get;
            set;
        }
        [DataMember()]
        public string PQRCaption
        {
            get;
            set;
        }
        /// <summary>
        /// float keeps roughly seven significant digits, so 1234567.89 assigned here is held as
        /// 1234568, and the serializer writes that stored value. GrossNotional behaves the same
        /// way.
        /// </summary>
        [DataMember()]
        public float NetPremium
        {
            get;
            set;
        }
        [DataMember()]
        public float GrossNotional
        {
            get;
            set;
        }
        /// <summary>
        /// A plain int filled by whoever builds the object. Nothing in this class ties it to a
        /// count of DC_PackagePricerLegs instances.
        /// </summary>
        [DataMember()]
        public int LegCount
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Every member is a string, including those ending in _YN and PQR_ID. The serializer enforces
    /// no value set or numeric form, so validation belongs to the code that consumes these
    /// settings.
    /// </summary>
    [DataContract()]
    public class DC_PackagePricerSettings
    {
        [DataMember()]
        public string DatesCompute_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string DatesDisplay_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string ForwardCompute_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string ForwardDisplay_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string GreeksCompute_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string GreeksDisplay_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string SmartFormula_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string TwoWay_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string LegSummary_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string InputSpread
        {
            get;
            set;
        }
        [DataMember()]
        public string PricingSource
        {
            get;
            set;
        }
        [DataMember()]
        public string SaveEachRFQ_YN
        {
            get;
            set;
        }
        [DataMember()]
        public string UserRemark
        {
            get;
            set;
        }
        /// <summary>
        /// Text here, unlike the Int64 PQR_ID of the other two pricer contracts. An empty element
        /// deserializes as "", while a missing one leaves null.
        /// </summary>
        [DataMember()]
        public string PQR_ID
        {
            get;
            set;
        }
        [DataMember()]
        public string AdditionalFields_YN
        {
            get;
            set;
        }
    }
    /// <summary>
    /// The largest contract, with every member a string. Market inputs, computed premiums and the
    /// Delta, Gamma, Vega and Theta values all travel as text, so their precision is whatever the
    /// writer formatted.
    /// </summary>
    [DataContract()]
    public class DC_PackagePricerLegs
    {
        [DataMember()]
        public string TabID
        {
            get;
            set;
        }
        [DataMember()]
        public string LegID
        {
            get;
            set;
        }
        [DataMember()]
        public string Entity
        {
            get;
            set;
        }
        [DataMember()]
        public string CustomerName
        {
            get;
            set;
        }
        [DataMember()]
        public string PriceProvider
        {
            get;
            set;
        }
        [DataMember()]
        public string PricingModel
        {
            get;
            set;
        }
        /// <summary>
        /// One of two lowercase-initial members, with imgDefaultSpread. Both are written after all
        /// uppercase-initial members, imgDefaultSpread first because 'i' sorts before 'p'.
        /// </summary>
        [DataMember()]
        public string productType
        {
            get;
            set;
        }
        /// <summary>
        /// Same name as DC_Leg_Details.Option_Type, but a separate member of a separate contract.
        /// OptionType in DC_Note_Master is a different wire name again.
        /// </summary>
        [DataMember()]
        public string Option_Type
        {
            get;
            set;
        }
        [DataMember()]
        public string CallPut
        {
            get;
            set;
        }
        [DataMember()]
        public string BarrierStyle
        {
            get;
            set;
        }
        [DataMember()]
        public string Pair
        {
            get;
            set;
        }
        [DataMember()]
        public string Tenor
        {
            get;
            set;
        }
        [DataMember()]
        public string Valuedays
        {
            get;
            set;
        }
        [DataMember()]
        public string TenorDays
        {
            get;
            set;
        }
        [DataMember()]
        public string Forwarddays
        {
            get;
            set;
        }
        [DataMember()]
        public string TradeDate
        {
            get;
            set;
        }
        [DataMember()]
        public string FixingDate
        {
            get;
            set;
        }
        [DataMember()]
        public string SpotDate
        {
            get;
            set;
        }
        [DataMember()]
        public string MaturityDate
        {
            get;
            set;
        }
        [DataMember()]
        public string WindowStart
        {
            get;
            set;
        }
        [DataMember()]
        public string WindowEnd
        {
            get;
            set;
        }
        [DataMember()]
        public string OptionCut
        {
            get;
            set;
        }
        [DataMember()]
        public string Margin
        {
            get;
            set;
        }
        [DataMember()]
        public string DepoCcy
        {
            get;
            set;
        }
        [DataMember()]
        public string NotionalDepo
        {
            get;
            set;
        }
        [DataMember()]
        public string Spot
        {
            get;
            set;
        }
        [DataMember()]
        public string Strike
        {
            get;
            set;
        }
        [DataMember()]
        public string StrikePoints
        {
            get;
            set;
        }
        /// <summary>
        /// Declared before Barrier1, but ordinal ordering writes Barrier1 first. Declaration order
        /// never affects the message.
        /// </summary>
        [DataMember()]
        public string Barrier2
        {
            get;
            set;
        }
        /// <summary>
        /// Written ahead of Barrier2 on the wire; see the ordering rule above.
        /// </summary>
        [DataMember()]
        public string Barrier1
        {
            get;
            set;
        }
        [DataMember()]
        public string BidRate
        {
            get;
            set;
        }
        [DataMember()]
        public string AskRate
        {
            get;
            set;
        }
        [DataMember()]
        public string Forward
        {
            get;
            set;
        }
        [DataMember()]
        public string IR1
        {
            get;
            set;
        }
        [DataMember()]
        public string IR2
        {
            get;
            set;
        }
        [DataMember()]
        public string Volatility
        {
            get;
            set;
        }
        [DataMember()]
        public string Premium
        {
            get;
            set;
        }
        [DataMember()]
        public string MarginDepo
        {
            get;
            set;
        }
        [DataMember()]
        public string MarginGlobalCcy
        {
            get;
            set;
        }
        [DataMember()]
        public string PremiumBeforeStealth
        {
            get;
            set;
        }
        [DataMember()]
        public string Delta
        {
            get;
            set;
        }
        [DataMember()]
        public string PremiumCcy
        {
            get;
            set;
        }
        [DataMember()]
        public string CustPremiumAmt
        {
            get;
            set;
        }
        [DataMember()]
        public string Cust_Prem_Pct1
        {
            get;
            set;
        }
        [DataMember()]
        public string PremiumAmountBeforeStealth
        {
            get;
            set;
        }
        [DataMember()]
        public string DeltaCcy
        {
            get;
            set;
        }
        [DataMember()]
        public string DeltaAmount
        {
            get;
            set;
        }
        [DataMember()]
        public string Gamma
        {
            get;
            set;
        }
        [DataMember()]
        public string GammaAlternate
        {
            get;
            set;
        }
        [DataMember()]
        public string GammaAmount
        {
            get;
            set;
        }
        [DataMember()]
        public string Vega
        {
            get;
            set;
        }
        [DataMember()]
        public string VegaAmount
        {
            get;
            set;
        }
        [DataMember()]
        public string VegaAlternate
        {
            get;
            set;
        }
        [DataMember()]
        public string StealthCharge
        {
            get;
            set;
        }
        [DataMember()]
        public string SpotLogic
        {
            get;
            set;
        }
        [DataMember()]
        public string VolLogic
        {
            get;
            set;
        }
        [DataMember()]
        public string IR1Logic
        {
            get;
            set;
        }
        [DataMember()]
        public string IR2Logic
        {
            get;
            set;
        }
        [DataMember()]
        public string Direction
        {
            get;
            set;
        }
        [DataMember()]
        public string BSDirection
        {
            get;
            set;
        }
        [DataMember()]
        public string PayReceiveDirection
        {
            get;
            set;
        }
        [DataMember()]
        public string CustPayReceiveDir
        {
            get;
            set;
        }
        /// <summary>
        /// The lowercase initial is preserved, so a sender must match the casing exactly or the
        /// value arrives null.
        /// </summary>
        [DataMember()]
        public string imgDefaultSpread
        {
            get;
            set;
        }
        [DataMember()]
        public string DataListType
        {
            get;
            set;
        }
        [DataMember()]
        public string PremiumAmt
        {
            get;
            set;
        }
        [DataMember()]
        public string ThetaAmount
        {
            get;
            set;
        }
        [DataMember()]
        public string Theta
        {
            get;
            set;
        }
        [DataMember()]
        public string Notional_Type
        {
            get;
            set;
        }
        [DataMember()]
        public string Notional_Per_Fixing
        {
            get;
            set;
        }
        [DataMember()]
        public string FixingSettFreq
        {
            get;
            set;
        }
        [DataMember()]
        public string TargetType
        {
            get;
            set;
        }
        [DataMember()]
        public string LeverageFactor
        {
            get;
            set;
        }
        [DataMember()]
        public string KORate
        {
            get;
            set;
        }
        [DataMember()]
        public string GuaranteedPeriods
        {
            get;
            set;
        }
        [DataMember()]
        public string LowerStrike
        {
            get;
            set;
        }
        [DataMember()]
        public string UpperStrike
        {
            get;
            set;
        }
        [DataMember()]
        public string PivotStrike
        {
            get;
            set;
        }
        [DataMember()]
        public string FinalStrike
        {
            get;
            set;
        }
        [DataMember()]
        public string TargetPips
        {
            get;
            set;
        }
        [DataMember()]
        public string TargetBigFigure
        {
            get;
            set;
        }
        [DataMember()]
        public string NoOfKOITMEvents
        {
            get;
            set;
        }
        [DataMember()]
        public string ProductCode
        {
            get;
            set;
        }
        [DataMember()]
        public string FinalPaymentType
        {
            get;
            set;
        }
        [DataMember()]
        public string FixingAdjustment
        {
            get;
            set;
        }
        /// <summary>
        /// Text, not bool. KIValue and KIUpperValue are also strings, so no relation between this
        /// flag and those values is checked here.
        /// </summary>
        [DataMember()]
        public string KIYesNo
        {
            get;
            set;
        }
        [DataMember()]
        public string KIValue
        {
            get;
            set;
        }
        [DataMember()]
        public string KIUpperValue
        {
            get;
            set;
        }
        [DataMember()]
        public string NotionalCcy
        {
            get;
            set;
        }
        [DataMember()]
        public string EKIType
        {
            get;
            set;
        }
        /// <summary>
        /// Text, not bool. CappedLossCcy and CappedLossAmt are filled independently, and nothing
        /// here enforces consistency among the three.
        /// </summary>
        [DataMember()]
        public string CappedLossYesNo
        {
            get;
            set;
        }
        [DataMember()]
        public string CappedLossCcy
        {
            get;
            set;
        }
        [DataMember()]
        public string CappedLossAmt
        {
            get;
            set;
        }
        /// <summary>
        /// Declared last but not written last, since ordinal ordering places it among the 'T'
        /// names. The position of a new member in the source does not decide wire order; only its
        /// name or an explicit Order does.
        /// </summary>
        [DataMember()]
        public string ToggleStructureStrip
        {
            get;
            set;
        }
    }
    #endregion Pricer Parameters
}
