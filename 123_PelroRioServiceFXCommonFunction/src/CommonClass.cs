/*
 * Defines two WCF data contracts and a logger helper. DC_PackagePricerLegsInput carries one leg's
 * pricing, deal and party fields, and DC_SaveInfoRequiredForTradeBooking carries the XML payloads
 * and identifiers needed to save a trade booking. Every contract member is a string, so amounts,
 * rates, dates and flags cross the wire as text and each consumer must parse them. CommonLogger
 * builds a Logger on demand from the LOG section read through PELRORIO_INI_READER. If anything in
 * that configured path throws, it falls back to a logger with fixed level and format settings.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;


namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// Every member is marked DataMember with no Name, Order or IsRequired. The wire name is
    /// therefore the property name exactly, and the serializer writes members in alphabetical
    /// order, not declaration order. Renaming any property breaks existing senders and receivers of
    /// this contract.
    /// </summary>
    [DataContract]
    public class DC_PackagePricerLegsInput
    {
        /// <summary>
        /// Because no member sets IsRequired, a field missing from an incoming message is not an
        /// error. It deserializes as null, so consumers must handle null as well as empty or
        /// unparseable text.
        /// </summary>
        [DataMember]
        public string Login_Id { get; set; }
        [DataMember]
        public string Quoted_At { get; set; }
        [DataMember]
        public string Valid_Till { get; set; }
        [DataMember]
        public string Saved_At { get; set; }
        [DataMember]
        public string Deposit_Ccy { get; set; }
        [DataMember]
        public string Alternate_Ccy { get; set; }
        [DataMember]
        public string Strike_Rate { get; set; }
        [DataMember]
        public string Spot_Rate { get; set; }
        [DataMember]
        public string Input_Tenure { get; set; }
        [DataMember]
        public string Deposit_Days { get; set; }
        [DataMember]
        public string Option_Class { get; set; }
        /// <summary>
        /// Input_Principal and Principal_Amt are separate members with no conversion between them
        /// in this class. Setting one leaves the other untouched.
        /// </summary>
        [DataMember]
        public string Input_Principal { get; set; }
        [DataMember]
        public string Principal_Amt { get; set; }
        [DataMember]
        public string Enhanced_Yield_PA { get; set; }
        [DataMember]
        public string Tax_Rate_PC { get; set; }
        [DataMember]
        public string Tax_Amt { get; set; }
        /// <summary>
        /// Flag members such as this one, GoodOrderYN and KIYesNo are plain strings, not booleans.
        /// No accepted values are enforced here, so any text, or null, can arrive.
        /// </summary>
        [DataMember]
        public string Default_Spread_YN{ get; set; }
        [DataMember]
        public string Spread_PA { get; set; }
        [DataMember]
        public string Spread_Amt { get; set; }
        [DataMember]
        public string Remark_Txt { get; set; }
        [DataMember]
        public string Target_Solve_Field { get; set; }
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string Option_Start_Date { get; set; }
        [DataMember]
        public string Option_Expiry_Date { get; set; }
        [DataMember]
        public string Deposit_Start_Date { get; set; }
        [DataMember]
        public string Deposit_End_Date { get; set; }
        [DataMember]
        public string IR1_Call_Ccy_PA { get; set; }
        [DataMember]
        public string IR2_Put_Ccy_PA { get; set; }
        [DataMember]
        public string Volatility_PA { get; set; }
        [DataMember]
        public string Premium_PC { get; set; }
        [DataMember]
        public string Delta_PC { get; set; }
        [DataMember]
        public string Delta_Amt { get; set; }
        [DataMember]
        public string Delta_GO_LCY_Amt { get; set; }
        [DataMember]
        public string Delta_USD_Amt { get; set; }
        [DataMember]
        public string Deposit_USD_Amt { get; set; }
        [DataMember]
        public string Option_USD_Amt { get; set; }
        [DataMember]
        public string Profit_USD_Amt { get; set; }
        [DataMember]
        public string Board_Rate_PA { get; set; }
        [DataMember]
        public string Option_Days { get; set; }
        [DataMember]
        public string Repayment1_Amt { get; set; }
        [DataMember]
        public string Repayment2_Amt { get; set; }
        [DataMember]
        public string Internal_Cost_PA { get; set; }
        [DataMember]
        public string Entity_ID { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Book_ID { get; set; }
        [DataMember]
        public string Book_Name { get; set; }
        [DataMember]
        public string Dealer_ID { get; set; }
        [DataMember]
        public string Dealer_Name { get; set; }
        [DataMember]
        public string RM_Id { get; set; }
        [DataMember]
        public string RM_Name { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string User_Action { get; set; }
        [DataMember]
        public string User_Prompt { get; set; }
        [DataMember]
        public string Record_Status { get; set; }
        [DataMember]
        public string Inserted_At { get; set; }
        /// <summary>
        /// PI_Type1..4 and PI_Account1..4 are four independent slots rather than a collection.
        /// Supporting a fifth slot means adding two more members, which changes the contract.
        /// </summary>
        [DataMember]
        public string PI_Type1 { get; set; }
        [DataMember]
        public string PI_Account1 { get; set; }
        [DataMember]
        public string PI_Type2 { get; set; }
        [DataMember]
        public string PI_Account2 { get; set; }
        [DataMember]
        public string PI_Type3 { get; set; }
        [DataMember]
        public string PI_Account3 { get; set; }
        [DataMember]
        public string PI_Type4 { get; set; }
        [DataMember]
        public string PI_Account4 { get; set; }
        [DataMember]
        public string DealNum { get; set; }
        [DataMember]
        public string Acknowledged_By { get; set; }
        [DataMember]
        public string Acknowledged_At { get; set; }
        [DataMember]
        public string Authorised_By { get; set; }
        [DataMember]
        public string Authorised_At { get; set; }
        [DataMember]
        public string OptionCut { get; set; }
        [DataMember]
        public string RFQ_Price_Provider_ID { get; set; }
        [DataMember]
        public string RFQ_Misc1 { get; set; }
        [DataMember]
        public string OfficerCode { get; set; }
        [DataMember]
        public string OfficerName { get; set; }
        [DataMember]
        public string OfficerLocation { get; set; }
        [DataMember]
        public string Customer_BookId { get; set; }
        [DataMember]
        public string Customer_BookName { get; set; }
        [DataMember]
        public string RFQ_Misc2 { get; set; }
        [DataMember]
        public string GoodOrderYN { get; set; }
        [DataMember]
        public string RFQ_Status { get; set; }

        /// <summary>
        /// The blank lines between members are only layout. Grouping in the source has no effect on
        /// serialization, which always sorts by member name.
        /// </summary>
        [DataMember]
        public string RM_Remark { get; set; }

        [DataMember]
        public string Value_Days_Type { get; set; }

        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public string RFQ_Deal_Dir { get; set; }

        [DataMember]
        public string OptionNotional { get; set; }

        [DataMember]
        public string AllowableAUMPercentage { get; set; }

        [DataMember]
        public string AUMAmount { get; set; }

        [DataMember]
        public string BestPriceLog { get; set; }

        [DataMember]
        public string Exotic_Code { get; set; }

        [DataMember]
        public string Exotic_LongName { get; set; }

        [DataMember]
        public string TemplateId { get; set; }
        [DataMember]
        public string OptionUpperBarrier { get; set; }
        [DataMember]
        public string OptionLowerBarrier { get; set; }

        /// <summary>
        /// Premium values appear in several forms (Premium_PC, Premium_Amt,
        /// RFQ_Cust_Prem_Pct1/Amt1, the pip members and Market_Premium_PC). Nothing in this class
        /// derives one from another, so the sender must keep them consistent.
        /// </summary>
        [DataMember]
        public string RFQ_Cust_Prem_Pct1 { get; set; }
        [DataMember]
        public string RFQ_Cust_Prem_Amt1 { get; set; }
        [DataMember]
        public string RFQ_Prem_Ccy { get; set; }
        [DataMember]
        public string PremiumConvention { get; set; }
        [DataMember]
        public string CptyPremiumInPips { get; set; }
        [DataMember]
        public string CustPremiumInPips { get; set; }
        [DataMember]
        public string SpreadInPips { get; set; }


        [DataMember]
        public string RFQ_KI_Style { get; set; }
        [DataMember]
        public string RFQ_KO_Style { get; set; }
        [DataMember]
        public string RFQ_Exercise_Style { get; set; }

        [DataMember]
        public string Market_Premium_PC { get; set; }
        [DataMember]
        public string RFQ_Mkt_Prem_Amt1 { get; set; }
        [DataMember]
        public string RFQ_Mkt_Prem_Amt2 { get; set; }

        [DataMember]
        public string KYCTokenId { get; set; }
        [DataMember]
        public string NoteMaster_ID { get; set; }
        [DataMember]
        public string Contract_Summary { get; set; }

        [DataMember]
        public string DealPayReceiveDirection { get; set; }

        [DataMember]
        public string PayReceiveDirection { get; set; }

        [DataMember]
        public string CustPayReceiveDir { get; set; }

        [DataMember]
        public string ParentRFQNumber { get; set; }

        [DataMember]
        public string Dealer_Remark { get; set; }

        [DataMember]
        public string MinimumStrikeRate { get; set; }

        [DataMember]
        public string MaximumStrikeRate { get; set; }

        [DataMember]
        public string PutMinimumStrikeRate { get; set; }

        [DataMember]
        public string PutMaximumStrikeRate { get; set; }
        [DataMember]
        public string RFQ_Link1 { get; set; }
        [DataMember]
        public string RFQ_Link2 { get; set; }

        [DataMember]
        public string DeltaCcy { get; set; }

        [DataMember]
        public string GreeksCcy { get; set; }

        [DataMember]
        public string RateUsedToConvertBankBaseMargin { get; set; }

        [DataMember]
        public string RFQ_Misc3 { get; set; }

        [DataMember]
        public string RFQ_Misc4 { get; set; }

        [DataMember]
        public string Pricing_Ref { get; set; }

        [DataMember]
        public string RFQ_Option_Style { get; set; }

        [DataMember]
        public string Pair2_ForwardRate { get; set; }

        [DataMember]
        public string Gamma_Amt { get; set; }

        [DataMember]
        public string Vega_Amt { get; set; }

        [DataMember]
        public string RFQ_Misc5 { get; set; }

        [DataMember]
        public string BidRate { get; set; }

        [DataMember]
        public string AskRate { get; set; }

        /// <summary>
        /// This is the only member whose name starts lowercase. Data contract names are
        /// case-sensitive, so senders must use delta_GO_RCY_AMT exactly. Renaming it to match
        /// Delta_GO_LCY_Amt would silently drop the value for existing clients.
        /// </summary>
        [DataMember]
        public string delta_GO_RCY_AMT { get; set; }


        [DataMember]
        public string GoodOrder_Ccy1 { get; set; }

        [DataMember]
        public string GoodOrder_Ccy2 { get; set; }

        [DataMember]
        public string GoodOrderLabel { get; set; }

        [DataMember]
        public string UnderlyingPair { get; set; }

        [DataMember]
        public string DR_CashFlow_Transaction_Reference_DR { get; set; }

        [DataMember]
        public string DR_CashFlow_Transaction_Reference_CR { get; set; }

        [DataMember]
        public string RFQ_Mkt_Fwd { get; set; }
        /// <summary>
        /// The Pair2_ and Pair12_ members form their own group alongside the primary-pair members
        /// above. Like all others, they are optional strings, and nothing here checks that they are
        /// filled together.
        /// </summary>
        [DataMember]
        public string Pair2_CurrencyPair { get; set; }
        [DataMember]
        public string Pair2_Strike { get; set; }
        [DataMember]
        public string Pair2_GoodOrderYN { get; set; }
        [DataMember]
        public string Pair2_Spot { get; set; }
        [DataMember]
        public string Pair2_GoodOrderLabel { get; set; }
        [DataMember]
        public string Pair2_CallPut { get; set; }
        [DataMember]
        public string Pair2_Ccy2_IR { get; set; }
        [DataMember]
        public string Pair2_Volatility { get; set; }
        [DataMember]
        public string Pair12_CrossVolatility { get; set; }
        [DataMember]
        public string Pair12_Corelation { get; set; }
        [DataMember]
        public string Pair12_Input_CV_CR_Flag { get; set; }
        [DataMember]
        public string Ccy_Amt3 { get; set; }
        [DataMember]
        public string Pair12_Option_WOBO { get; set; }

        [DataMember]
        public string Session_ID { get; set; }

        [DataMember]
        public string Theta_Amt { get; set; }

        [DataMember]
        public string Premium_Amt { get; set; }

        [DataMember]
        public string PremiumAmtInCommonCurrency { get; set; }
        [DataMember]
        public string NotionalAmtInCommonCurrency { get; set; }

        [DataMember]
        public string PQR_ID { get; set; }

        [DataMember]
        public string DataListType { get; set; }

        [DataMember]
        public string Tab_ID { get; set; }

        [DataMember]
        public string Leg_ID { get; set; }

        [DataMember]
        public string Notional_Type { get; set; }

        [DataMember]
        public string Notional_Per_Fixing { get; set; }

        [DataMember]
        public string FixingSettFreq { get; set; }

        [DataMember]
        public string TargetType { get; set; }

        [DataMember]
        public string LeverageFactor { get; set; }

        [DataMember]
        public string KORate { get; set; }

        [DataMember]
        public string GuaranteedPeriods { get; set; }

        [DataMember]
        public string LowerStrike { get; set; }

        [DataMember]
        public string UpperStrike { get; set; }

        [DataMember]
        public string PivotStrike { get; set; }

        [DataMember]
        public string FinalStrike { get; set; }

        [DataMember]
        public string TargetPips { get; set; }

        [DataMember]
        public string TargetBigFigure { get; set; }

        [DataMember]
        public string NoOfKOITMEvents { get; set; }

        [DataMember]
        public string ProductCode { get; set; }
        
        [DataMember]
        public string FinalPaymentType { get; set; }

        [DataMember]
        public string FixingAdjustment { get; set; }

        [DataMember]
        public string KIYesNo { get; set; }

        [DataMember]
        public string KIValue { get; set; }

        [DataMember]
        public string KIUpperValue { get; set; }

        [DataMember]
        public string NotionalCcy { get; set; }

        [DataMember]
        public string EKIType { get; set; }

        [DataMember]
        public string CappedLossYesNo { get; set; }

        [DataMember]
        public string CappedLossCcy { get; set; }

        [DataMember]
        public string CappedLossAmt { get; set; }

        [DataMember]
        public string Vega_PC { get; set; }

        /// <summary>
        /// Vega_PC and Gamma_PC sit beside Vega_Amt and Gamma_Amt as separate text fields, with no
        /// calculation linking them in this class.
        /// </summary>
        [DataMember]
        public string Gamma_PC { get; set; }
    }

    /// <summary>
    /// Contract for saving a booking. It bundles package and leg XML, a leg count and several
    /// identifiers, all as strings like the leg contract above.
    /// </summary>
    [DataContract]
    public class DC_SaveInfoRequiredForTradeBooking
    {
        /// <summary>
        /// The XML payloads are held as raw strings. This class does not parse or validate them, so
        /// malformed XML passes through serialization unchanged.
        /// </summary>
        [DataMember]
        public string PackageDealXML { get; set; }

        [DataMember]
        public string LegDealXML { get; set; }

        /// <summary>
        /// LegCount is text, not an integer. A consumer converting it must handle null, empty or
        /// non-numeric input, and nothing in this class ties it to the content of LegDealXML.
        /// </summary>
        [DataMember]
        public string LegCount { get; set; }

        [DataMember]
        public string AutoGenOptionExportDetailsYN { get; set; }

        [DataMember]
        public string SaveAdditionalFields { get; set; }

        [DataMember]
        public string OptionExportCustomerPremiumValue { get; set; }

        /// <summary>
        /// The lowercase s prefix is part of the wire name, like every other member name here.
        /// </summary>
        [DataMember]
        public string sReferenceNoPrefix { get; set; }

        [DataMember]
        public string NoteMasterID { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string RFQID { get; set; }

        [DataMember]
        public string DCDRFQID { get; set; }

        [DataMember]
        public string OrderID { get; set; }

        [DataMember]
        public string PIID { get; set; }

        /// <summary>
        /// IgnoreDataMember excludes this property from the contract. A value set by a client is
        /// never transmitted, and after deserialization it is null. It can only be set on the side
        /// that uses the object locally.
        /// </summary>
        [IgnoreDataMember]
        public string UseTokenNumberAsDealNumber { get; set; }

    }

    /// <summary>
    /// Static helper with no state of its own. The caller owns the Logger instance and must keep
    /// the returned reference.
    /// </summary>
    internal class CommonLogger
    {
        /// <summary>
        /// To initialize Loggger class for multiple log file control
        /// </summary>
        /// <param name="oLogger">Logger class object</param>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            // oLogger is passed by value, so assigning it inside this method does not update the
            // caller's variable. The caller must store the return value, typically as oLogger =
            // InitializeClassObject(oLogger). A non-null logger is returned as-is.
            if (oLogger == null)
            {
                // Any exception while reading settings or building the configured logger,
                // including a bad size value below, is caught here. The catch replaces the whole
                // configured logger with the fallback.
                try
                {
                    // GetDirectoryName keeps only the directory part of the ServiceLogPath
                    // setting. For example, a value of C:\logs\svc.log yields C:\logs, so the
                    // setting may name a file but only its folder is used. LogLevel and
                    // WriteLogFileFormat are passed through as read.
                    oLogger = new Logger("", "FXO", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false
, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
 
                    // The setting is read twice and compared case-sensitively. Only exactly YES or
                    // Y enable size control. The default NO, yes, or any other text leaves it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The size limit is parsed with Convert.ToInt32, defaulting to 1024 when
                        // the key is absent. A non-numeric value such as 1MB throws a
                        // FormatException, which lands in the catch. The service then runs with
                        // the fallback DEBUG/INTERNAL logger instead of the configured level and
                        // format.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    // The return sits inside the try so that the logger is handed back only after
                    // the optional size control has been applied without error.
                    return oLogger;
                }
                catch (Exception)
                {
                    // The fallback still reads ServiceLogPath and applies GetDirectoryName to it.
                    // An exception raised here is not caught and propagates to the caller. It uses
                    // fixed DEBUG and INTERNAL values and never applies log size control.
                    oLogger = new Logger("", "FXO", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
             , false, "DEBUG", "INTERNAL");

                    return oLogger;
                }
            }
            else
            {
                // An existing logger is not reconfigured, so changes to the LOG settings take
                // effect only when a null logger is passed in.
                return oLogger;
            }
        }

    }
}
