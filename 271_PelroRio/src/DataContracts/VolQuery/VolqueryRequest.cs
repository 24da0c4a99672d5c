/*
 * Declares the WCF message contracts that carry volatility-query inputs into the service: a single
 * query, a backsolve, an equity volatility request, a multi-pair publish wrapper and an
 * interest-rate calculation. Each class is a plain property bag with no logic, and WCF builds the
 * SOAP envelope from the attributes. Exactly one property of each class goes in the header and
 * every other property goes in the body. Wire element names come from the property names, and body
 * parts with no Order set are ordered alphabetically. Renaming a property, or moving it between
 * header and body, therefore changes the message that existing clients must send.
 */
using System;
using System.ServiceModel;


namespace PelroRio.DataContracts.VolQuery
{
    /// <summary>
    /// Inputs for a query on inputCcyPair. Scalars such as inputExpiryDays, inputSpot and notional
    /// sit beside arrays such as inputSDValue, inputIR1 and inputMaturity_Days, and nothing in the
    /// class checks their lengths against each other or against StrikeCount.
    /// </summary>
    [MessageContract]
    public class VolqueryRequest
    {
        #region "variables"

        /// <summary>
        /// This is the only header member of this contract. A client has to send it as a SOAP
        /// header element rather than inside the body.
        /// </summary>
        [MessageHeader()]
        public string inputVolType { get; set; }//Multiple/Single

        [MessageBodyMember()]
        public string inputTSDFlag { get; set; }//D/S

        [MessageBodyMember()]
        public string inputCcyPair { get; set; }//CCY Pairs

        [MessageBodyMember()]
        public string inputCPFlag { get; set; }//PUT/CALL

        /// <summary>
        /// Written in expanded form, but it is still an ordinary auto-property. Unlike the flags
        /// around it, it has no comment listing its values, and nothing here limits them.
        /// </summary>
        [MessageBodyMember()]
        public string bankBuySellFlag
        {
            get;
            set;
        }

        [MessageBodyMember()]
        public string inputSDFlag { get; set; }//D/S

        /// <summary>
        /// An array here even though inputExpiryDays below is a single value. The publish wrapper
        /// declares both of them as arrays.
        /// </summary>
        [MessageBodyMember()]
        public double[] inputSDValue { get; set; }//Settlement Date

        [MessageBodyMember()]
        public double inputExpiryDays { get; set; }//Expiry Date

        [MessageBodyMember()]
        public double inputSpot { get; set; }//Spot Rate

        /// <summary>
        /// inputIR1 and inputIR2 reappear as double[] in VolqueryResponse, so the same element
        /// names are used in both directions.
        /// </summary>
        [MessageBodyMember()]
        public double[] inputIR1 { get; set; }

        [MessageBodyMember()]
        public double[] inputIR2 { get; set; }

        [MessageBodyMember()]
        public double inputCcy1Basis { get; set; }//Ccy1 Basis

        [MessageBodyMember()]
        public double inputCcy2Basis { get; set; }   //Ccy2 Basis

        [MessageBodyMember()]
        public string inputInterpolationMethod { get; set; }

        [MessageBodyMember()]
        public string inputIR_Interpolation_Method { get; set; }

        [MessageBodyMember()]
        public string inputActivateFlag { get; set; }//Y-N

        [MessageBodyMember()]
        public double[] inputFixing_Days { get; set; }

        [MessageBodyMember()]
        public double[] inputForward_Days { get; set; }

        /// <summary>
        /// Declared double rather than an integer, so a count of 3 travels as 3.0. No length of any
        /// array here is compared with it.
        /// </summary>
        [MessageBodyMember()]
        public double StrikeCount { get; set; }

        [MessageBodyMember()]
        public string inputBidAsk_ATMVol_Spread { get; set; }//Y-N

        [MessageBodyMember()]
        public string AP_User { get; set; }//AP_User

        [MessageBodyMember()]
        public string AP_Password { get; set; }//AP_Password

        [MessageBodyMember()]
        public string AP_Mode { get; set; }//AP_Mode

        [MessageBodyMember()]
        public string AP_Path { get; set; }//AP_Path

        [MessageBodyMember()]
        public string SS_Time { get; set; }//SS_Time

        [MessageBodyMember()]
        public string SS_IP { get; set; }//SS_IP

        [MessageBodyMember()]
        public string SS_OS { get; set; }//SS_OS

        [MessageBodyMember()]
        public string ID_1 { get; set; }//ID_1

        [MessageBodyMember()]
        public string ID_2 { get; set; }//ID_2

        [MessageBodyMember()]
        public string ID_3 { get; set; }//ID_3

        [MessageBodyMember()]
        public double inputMisc1 { get; set; }

        [MessageBodyMember()]
        public double[] inputMisc2 { get; set; }

        /// <summary>
        /// VolqueryResponse has a body member with the same name and type.
        /// </summary>
        [MessageBodyMember()]
        public double Rate_Interpolation_Basis { get; set; }    

        [MessageBodyMember()]
        public string LogFile { get; set; }

        [MessageBodyMember()]
        public string inputCustBuySellFlag { get; set; }//BUY/SELL
      
        [MessageBodyMember()]
        public double notional { get; set; }//NOTIONAL
     
        [MessageBodyMember()]
        public double USDNotional { get; set; }//USD NOTIONAL
     
        [MessageBodyMember()]
        public double adjustedSpread { get; set; }//Adjustoed Spread     

        [MessageBodyMember()]
        public double[] inputMaturity_Days { get; set; }//Maturity Days

        /// <summary>
        /// Free-form string. VolqueryBacksolveRequest and the publish wrapper carry members of the
        /// same name, and the publish wrapper also has a separate MethodType.
        /// </summary>
        [MessageBodyMember()]
        public string VolqueryMethodType { get; set; }//INTERPOLATION METHODS

        [MessageBodyMember()]
        public double TodToSpotDays { get; set; }// TODTOSPOT DAYS       
  
  
        /// <summary>
        /// Sent as its own member next to inputSpot. The contract keeps both values and does not
        /// derive one from the other.
        /// </summary>
        [MessageBodyMember()]
        public double adjSpotRate { get; set; }//ADJ SPOT RATE       

     
        #endregion
    }
	/// <summary>
	/// Backsolve inputs. All values are scalars except FixingDays and ForwardDays. Its name
	/// counterpart, VolqueryBacksolveResponse, returns Strike, Vol, Q and R, and Vol, Q and R are
	/// also sent here.
	/// </summary>
	[MessageContract]
    public class VolqueryBacksolveRequest
    {
        #region "variables"

        /// <summary>
        /// The header member of this contract is a number rather than a string, so clients
        /// serialize a double into the SOAP header.
        /// </summary>
        [MessageHeader()]
        public double S0 { get; set; }//S0

        [MessageBodyMember()]
        public string CPFlag { get; set; }//CPFLAG

        [MessageBodyMember()]
        public double Q { get; set; }//Q

        [MessageBodyMember()]
        public double R { get; set; }//R

        [MessageBodyMember()]
        public double Vol { get; set; }//VOL

        [MessageBodyMember()]
        public double T_set { get; set; }

        [MessageBodyMember()]
        public double T_mat { get; set; }   

        [MessageBodyMember()]
        public double T_fwd { get; set; }  

        [MessageBodyMember()]
        public double FD { get; set; }  

        /// <summary>
        /// A single value here, whereas the publish wrapper declares RMMargin and MMSpread as
        /// double[] under the same names.
        /// </summary>
        [MessageBodyMember()]
        public double RMMargin { get; set; } 

        [MessageBodyMember()]
        public double MMSpread { get; set; }   

        [MessageBodyMember()]
        public double PremSpread { get; set; } 

        [MessageBodyMember()]
        public double CustomerYield { get; set; }   

        /// <summary>
        /// The publish wrapper has string members with the same names for PremSpreadBasedOn and
        /// OptionPremBasedOn.
        /// </summary>
        [MessageBodyMember()]
        public string PremSpreadBasedOn { get; set; } 

        [MessageBodyMember()]
        public string OptionPremBasedOn { get; set; }   

        [MessageBodyMember()]
        public string volType_Bid_Mid_Ask { get; set; }//BID/ASK/MID

        [MessageBodyMember()]
        public string CcyPair { get; set; }//CCYPAIR

        [MessageBodyMember()]
        public string TSDFlag { get; set; }//TSDFLAG

        [MessageBodyMember()]
        public double Expiry { get; set; }//EXPIRY

        [MessageBodyMember()]
        public double CcyBasis1 { get; set; }

        [MessageBodyMember()]
        public double CcyBasis2 { get; set; }

        [MessageBodyMember()]
        public string VIM { get; set; }//VIM

        [MessageBodyMember()]
        public string IRIM { get; set; }//IRIM

        [MessageBodyMember()]
        public double[] FixingDays { get; set; }

        [MessageBodyMember()]
        public double[] ForwardDays { get; set; }

        [MessageBodyMember()]
        public double volspread { get; set; }//VOLSPREAD

        [MessageBodyMember()]
        public string AP_User { get; set; }//AP_User

        [MessageBodyMember()]
        public string LogFile { get; set; }//LOGFILE

        [MessageBodyMember()]
        public string EntityID { get; set; }

        [MessageBodyMember()]
        public string VolqueryMethodType { get; set; }

     
        #endregion
    }


    /// <summary>
    /// Equity volatility inputs: bid, mid and ask vol arrays against quotedTenorInDays, plus target
    /// tenors and strikes. dcountTenors and dTotalTargetTenors are plain doubles that nothing here
    /// compares with the array lengths.
    /// </summary>
    [MessageContract]
    public class EquityVolatilityRequest
    {
        /// <summary>
        /// An array placed in the SOAP header, so its whole contents travel as one header element.
        /// </summary>
        [MessageHeader()]
        public double[] KtoSRatio { get; set; }

        [MessageBodyMember()]
        public double[] VolAgainstTenor_bid { get; set; }

        [MessageBodyMember()]
        public double[] VolAgainstTenor_mid { get; set; }

        [MessageBodyMember()]
        public double[] VolAgainstTenor_ask { get; set; }

        [MessageBodyMember()]
        public double[] quotedTenorInDays { get; set; }

        [MessageBodyMember()]
        public double dcountTenors { get; set; }

        [MessageBodyMember()]
        public double Spot { get; set; }

        [MessageBodyMember()]
        public double[] Strike { get; set; }

        [MessageBodyMember()]
        public double[] TargetTenorInDays { get; set; }

        [MessageBodyMember()]
        public double dTotalTargetTenors { get; set; }

        [MessageBodyMember()]
        public string interpolationMethod { get; set; }

    }

    /// <summary>
    /// Multi-pair form of VolqueryRequest. It repeats most of that class's members, but
    /// inputExpiryDays is double[] here rather than a scalar. It adds strike, spread and date-table
    /// members, plus Rev-named counterparts of the pair-specific ones.
    /// </summary>
    [MessageContract]
    public class PelroRio_VolQuery_PublishWrapperRequest
    {
        #region "variables"

        [MessageHeader()]
       public string inputVolType { get; set; }//Multiple/Single

        [MessageBodyMember()]
        public string inputTSDFlag { get; set; }//D/S

        [MessageBodyMember()]
        public string inputCcyPair { get; set; }//CCY Pairs

        [MessageBodyMember()]
        public string inputCPFlag { get; set; }//PUT/CALL

        /// <summary>
        /// Same expanded auto-property form as in VolqueryRequest.
        /// </summary>
        [MessageBodyMember()]
        public string bankBuySellFlag
        {
            get;
            set;
        }

        /// <summary>
        /// ForwardDays and FixingDays are separate body members from inputForward_Days and
        /// inputFixing_Days below. A client filling one pair leaves the other null.
        /// </summary>
        [MessageBodyMember()]
        public double[] ForwardDays { get; set; }

        [MessageBodyMember()]
        public double[] FixingDays { get; set; }

        [MessageBodyMember()]
        public string inputSDFlag { get; set; }//D/S

        [MessageBodyMember()]
        public double[] Strikes { get; set; }

        [MessageBodyMember()]
        public double[] inputSDValue { get; set; }//Settlement Date

        /// <summary>
        /// double[] here but double in VolqueryRequest, so code that copies between the two
        /// contracts cannot assign this member directly.
        /// </summary>
        [MessageBodyMember()]
        public double[] inputExpiryDays { get; set; }//Expiry Date

        [MessageBodyMember()]
        public double inputSpot { get; set; }//Spot Rate

        [MessageBodyMember()]
        public double[] inputIR1 { get; set; }

        [MessageBodyMember()]
        public double[] inputIR2 { get; set; }

        [MessageBodyMember()]
        public double inputCcy1Basis { get; set; }//Ccy1 Basis

        [MessageBodyMember()]
        public double inputCcy2Basis { get; set; }   //Ccy2 Basis

        [MessageBodyMember()]
        public string inputInterpolationMethod { get; set; }

        [MessageBodyMember()]
        public string inputIR_Interpolation_Method { get; set; }

        [MessageBodyMember()]
        public string inputActivateFlag { get; set; }//Y-N

        [MessageBodyMember()]
        public double[] inputFixing_Days { get; set; }

        [MessageBodyMember()]
        public double[] inputForward_Days { get; set; }

        /// <summary>
        /// Both StrikeCount and countOfStrikes exist in this class as independent doubles, and
        /// setting one does not set the other.
        /// </summary>
        [MessageBodyMember()]
        public double StrikeCount { get; set; }

        [MessageBodyMember()]
        public string inputBidAsk_ATMVol_Spread { get; set; }//Y-N

        [MessageBodyMember()]
        public string AP_User { get; set; }//AP_User

        [MessageBodyMember()]
        public string AP_Password { get; set; }//AP_Password

        [MessageBodyMember()]
        public string AP_Mode { get; set; }//AP_Mode

        [MessageBodyMember()]
        public string AP_Path { get; set; }//AP_Path

        [MessageBodyMember()]
        public string SS_Time { get; set; }//SS_Time

        [MessageBodyMember()]
        public string SS_IP { get; set; }//SS_IP

        [MessageBodyMember()]
        public string SS_OS { get; set; }//SS_OS

        [MessageBodyMember()]
        public string ID_1 { get; set; }//ID_1

        [MessageBodyMember()]
        public string ID_2 { get; set; }//ID_2

        [MessageBodyMember()]
        public string ID_3 { get; set; }//ID_3

        [MessageBodyMember()]
        public double inputMisc1 { get; set; }

        [MessageBodyMember()]
        public double[] inputMisc2 { get; set; }

        [MessageBodyMember()]
        public double Rate_Interpolation_Basis { get; set; }

        [MessageBodyMember()]
        public string LogFile { get; set; }

        [MessageBodyMember()]
        public string inputCustBuySellFlag { get; set; }//BUY/SELL

        [MessageBodyMember()]
        public double notional { get; set; }//NOTIONAL

        [MessageBodyMember()]
        public double USDNotional { get; set; }//USD NOTIONAL

        [MessageBodyMember()]
        public double adjustedSpread { get; set; }//Adjustoed Spread

        [MessageBodyMember()]
        public double[] inputMaturity_Days { get; set; }//Maturity Days

        [MessageBodyMember()]
        public string VolqueryMethodType { get; set; }//INTERPOLATION METHODS

        /// <summary>
        /// The only int among the counting members apart from CountOfSpreads. The others are
        /// doubles.
        /// </summary>
        [MessageBodyMember()]
        public int tenor { get; set; }


        //Multiple CCYs
        [MessageBodyMember()]
        public string MultipleCcyPair { get; set; }
        /// <summary>
        /// Each Rev member mirrors a forward member: inputFixing_Days, inputForward_Days and
        /// inputSDValue have reverse arrays, and every strIndividual…Dates table has a _RevPair
        /// twin. MultipleCcyPair is one string, while RevMultipleCcyPair is a string array.
        /// </summary>
        [MessageBodyMember()]
        public double[] inputRevFixing_Days { get; set; }
        [MessageBodyMember()]
        public double[] inputRevForward_Days { get; set; }
        [MessageBodyMember()]
        public string[] RevMultipleCcyPair { get; set; }
        [MessageBodyMember()]
        public double countOfStrikes { get; set; }
        [MessageBodyMember()]
        public double[] inputSDValueRev { get; set; }

        [MessageBodyMember()]
        public double[] inputTodtoSpot { get; set; }
        [MessageBodyMember()]
        public double[] inputBidSpot { get; set; }
        [MessageBodyMember()]
        public double[] inputAskSpot { get; set; }

        /// <summary>
        /// DepositDays, PremiumSpread, BoardRate, MMSpread and RMMargin are all per-element arrays
        /// here. No length rule ties them to Strikes or inputExpiryDays.
        /// </summary>
        [MessageBodyMember()]
        public double[] DepositDays { get; set; }
        [MessageBodyMember()]
        public double[] PremiumSpread { get; set; }
        [MessageBodyMember()]
        public double[] BoardRate { get; set; }
        [MessageBodyMember()]
        public double[] MMSpread { get; set; }
        [MessageBodyMember()]
        public double[] RMMargin { get; set; }
        [MessageBodyMember()]
        public string useNotionalTiers { get; set; }
        [MessageBodyMember()]
        public string notionalTiersForPremSpreadIn { get; set; }
        [MessageBodyMember()]
        public string PremSpreadBasedOn { get; set; }
        [MessageBodyMember()]
        public string OptionPremBasedOn { get; set; }
        [MessageBodyMember()]
        public string ProductCode { get; set; }
        [MessageBodyMember()]
        public double premSpreadMultiplier { get; set; }
        [MessageBodyMember()]
        public string MethodType { get; set; }
        /// <summary>
        /// A jagged array, so each inner array may have its own length. Dates travel as strings and
        /// are not parsed by this contract.
        /// </summary>
        [MessageBodyMember()]
        public string[][] strIndividualTradeDates { get; set; }
        [MessageBodyMember()]
        public string[][] strIndividualTradeDates_RevPair { get; set; }
        [MessageBodyMember()]
        public string[][] strIndividualValueDates { get; set; }
        [MessageBodyMember()]
        public string[][] strIndividualValueDates_RevPair { get; set; }
        [MessageBodyMember()]
        public string[][] strIndividualFixingDates { get; set; }
        [MessageBodyMember()]
        public string[][] strIndividualFixingDates_RevPair { get; set; }
        [MessageBodyMember()]
        public string[][] strIndividualMaturityDates { get; set; }
        [MessageBodyMember()]
        public string[][] strIndividualMaturityDates_RevPair { get; set; }

        /// <summary>
        /// Declared int, unlike the double-typed counts such as countOfStrikes.
        /// </summary>
        [MessageBodyMember()]
        public int CountOfSpreads { get; set; }
        #endregion
    }

    /// <summary>
    /// Single interest-rate calculation inputs, all of them scalars. Members here start with a
    /// capital letter (InputCcyPair, InputCPFlag), so their wire names differ from the lower-case
    /// inputCcyPair elsewhere. AP_User is the header member here, though it is a body member in the
    /// other contracts.
    /// </summary>
    [MessageContract]
    public class VolqueryIRCaluclationRequest
    {
        [MessageHeader()]
        public string AP_User { get; set; }//AP_User

        [MessageBodyMember()]
        public string InputCcyPair { get; set; }

        [MessageBodyMember()]
        public double InputExpiryDays { get; set; }

        [MessageBodyMember()]
        public double InputForward_Days { get; set; }

        [MessageBodyMember()]
        public double InputCcy1Basis { get; set; }

        [MessageBodyMember()]
        public double InputCcy2Basis { get; set; }

        [MessageBodyMember()]
        public string InputCPFlag { get; set; }

        [MessageBodyMember()]
        public string InputIR_Interpolation_Method { get; set; }

        [MessageBodyMember()]
        public string BankBuySellFlag { get; set; }//BUY/SELL

        [MessageBodyMember()]
        public string EntityID { get; set; }
    }
}
