/*
 * Declares the WCF message contracts that carry volatility-query results back: single query,
 * backsolve, equity, publish wrapper, IR calculation and a surface-check wrapper. Each class puts
 * a Boolean RequestStatus in the SOAP header and its results in the body, and four of them also
 * carry a ProcessStatus ResponseFlag. The single-query and surface-check responses hold one
 * double[] per output series. The publish-wrapper response uses double[][] for several of the same
 * names. No class has logic, so filling and pairing the arrays is left to the code that builds
 * them.
 */
using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.VolQuery
{
    [MessageContract]
    public class VolqueryResponse
    {
        /// <summary>
        /// A bool left unset serializes as false.
        /// </summary>
        [MessageHeader()]
        public Boolean RequestStatus { get; set; }

        [MessageBodyMember()]
        public ProcessStatus ResponseFlag { get; set; }

        [MessageBodyMember()]
        public double[] inputIR1 { get; set; }

        [MessageBodyMember()]
        public double[] inputIR2 { get; set; }

        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit. The
        /// wire element names keep that underscore.
        /// </summary>
        [MessageBodyMember()]
        public double[] _10dCall { get; set; }

        [MessageBodyMember()]
        public double[] _25dCall { get; set; }

        [MessageBodyMember()]
        public double[] Output_ATM_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] _25dPut { get; set; }

        [MessageBodyMember()]
        public double[] _10dPut { get; set; }

        [MessageBodyMember()]
        public double[] Output_Mid_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Bid_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Ask_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Mid_Prem_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Bid_Prem_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Ask_Prem_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Raw_Delta_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Market_Delta_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Gamma_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Vega_PC { get; set; }

        /// <summary>
        /// Output_Prem_Ccy, Output_PremiumCcy_Postion, Output_Delta_Ccy and
        /// Output_DeltaCcy_Position are single values among otherwise array-valued outputs.
        /// </summary>
        [MessageBodyMember()]
        public string Output_Prem_Ccy { get; set; }

        [MessageBodyMember()]
        public double Output_PremiumCcy_Postion { get; set; }

        [MessageBodyMember()]
        public string Output_Delta_Ccy { get; set; }

        [MessageBodyMember()]
        public double Output_DeltaCcy_Position { get; set; }

        [MessageBodyMember()]
        public double[] Output_DailyVol_10D_Put { get; set; }

        [MessageBodyMember()]
        public double[] Output_DailyVol_25D_Put { get; set; }

        [MessageBodyMember()]
        public double[] Output_DailyVol_ATM { get; set; }

        [MessageBodyMember()]
        public double[] Output_DailyVol_25D_Call { get; set; }

        [MessageBodyMember()]
        public double[] Output_DailyVol_10D_Call { get; set; }

        [MessageBodyMember()]
        public double[] Output_PeriodVol_10D_Put { get; set; }

        [MessageBodyMember()]
        public double[] Output_PeriodVol_25DPut { get; set; }

        [MessageBodyMember()]
        public double[] Output_PeriodVol_ATM { get; set; }

        [MessageBodyMember()]
        public double[] Output_PeriodVol_25D_Call { get; set; }

        [MessageBodyMember()]
        public double[] Output_PeriodVol_10D_Call { get; set; }

        [MessageBodyMember()]
        public double[] Output_DailyVol { get; set; }

        [MessageBodyMember()]
        public double[] Output_PeriodVol { get; set; }
	/// <summary>
	/// Matches the request member of the same name and type.
	/// </summary>
	[MessageBodyMember()]
        public double  Rate_Interpolation_Basis { get; set; }
	/// <summary>
	/// A single Strike in this response, whereas the request side carries strikes only as arrays or
	/// as counts.
	/// </summary>
	[MessageBodyMember()]
        public double  Strike { get; set; }
	[MessageBodyMember()]
        public double[]  BID_Swap_Points { get; set; }
	[MessageBodyMember()]
        public double[]  ASK_Swap_Points { get; set; }
	[MessageBodyMember()]
        public double[]  MID_Swap_Points { get; set; }
	[MessageBodyMember()]
        public double  ForwardRate { get; set; }

        [MessageBodyMember()]
        public string VolDeltaType { get; set; }

        [MessageBodyMember()]
        public double UpperQuotedTenor { get; set; }

    }

    /// <summary>
    /// Backsolve result with no ResponseFlag, so RequestStatus is its only status signal.
    /// </summary>
    [MessageContract]
    public class VolqueryBacksolveResponse
    {
        [MessageHeader()]
        public Boolean RequestStatus { get; set; }


        [MessageBodyMember()]
        public double Strike { get; set; }
	[MessageBodyMember()]
	public double Vol { get; set; }
	[MessageBodyMember()]
	 public double Q { get; set; }
	   [MessageBodyMember()]
	 public double R { get; set; }
    }

    /// <summary>
    /// Three parallel vol arrays for bid, mid and ask, matching the three VolAgainstTenor arrays in
    /// EquityVolatilityRequest.
    /// </summary>
    [MessageContract]
    public class EquityVolatilityResponse
    {
        [MessageHeader()]
        public Boolean RequestStatus { get; set; }

        [MessageBodyMember()]
        public ProcessStatus ResponseFlag { get; set; }

        [MessageBodyMember()]
        public double[] oArrBidVol { get; set; }

        [MessageBodyMember()]
        public double[] oArrMidVol { get; set; }

        [MessageBodyMember()]
        public double[] oArrAskVol { get; set; }
    }

    /// <summary>
    /// Jagged arrays, so each inner array can differ in length. Unlike VolqueryResponse, this class
    /// has no premium, greek or swap-point members.
    /// </summary>
    [MessageContract]
    public class PelroRio_VolQuery_PublishWrapperResponse
    {
	 [MessageHeader()]
        public Boolean RequestStatus { get; set; }

        [MessageBodyMember()]
        public ProcessStatus ResponseFlag { get; set; }

        [MessageBodyMember()]
        public double[][] inputIR1 { get; set; }

        [MessageBodyMember()]
        public double[][] inputIR2 { get; set; }

        [MessageBodyMember()]
        public double[][] Output_ATM_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[][] Output_Mid_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[][] Output_Bid_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[][] Output_Ask_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[][] Output_Raw_Delta_PC { get; set; }

        [MessageBodyMember()]
        public double[][] Output_Market_Delta_PC { get; set; }
    }

    /// <summary>
    /// Returns single IR1 and IR2 values, where VolqueryResponse returns arrays named inputIR1 and
    /// inputIR2.
    /// </summary>
    [MessageContract]
    public class VolqueryIRCaluclationResponse
    {
        [MessageHeader()]
        public Boolean RequestStatus { get; set; }


        [MessageBodyMember()]
        public double IR1 { get; set; }
	[MessageBodyMember()]
        public double IR2 { get; set; }
    }

    /// <summary>
    /// InputIR1 and InputIR2 are capitalized here, so they are different wire elements from
    /// inputIR1 in VolqueryResponse. Each delta point (ATM, 25d and 10d call and put) has a
    /// DailyVol array paired with a Final_Period_Vol array.
    /// </summary>
    [MessageContract]
    public class PelroRio_VolQuery_VolSurfCheckWrapperResponse
    {
		[MessageHeader()]
        public Boolean RequestStatus { get; set; }

        [MessageBodyMember()]
        public ProcessStatus ResponseFlag { get; set; }

        [MessageBodyMember()]
        public double[] InputIR1 { get; set; }

        [MessageBodyMember()]
        public double[] InputIR2 { get; set; }

        [MessageBodyMember()]
        public double[] Output_ATM_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Mid_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Bid_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Ask_Vol_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Raw_Delta_PC { get; set; }

        [MessageBodyMember()]
        public double[] Output_Market_Delta_PC { get; set; }

        [MessageBodyMember()]
        public double[] ATM_DailyVol { get; set; }

        [MessageBodyMember()]
        public double[] ATM_Final_Period_Vol { get; set; }

        [MessageBodyMember()]
        public double[] _25dCV_DailyVol { get; set; }

        [MessageBodyMember()]
        public double[] _25dCV_Final_Period_Vol { get; set; }

        [MessageBodyMember()]
        public double[] _10dCV_DailyVol { get; set; }

        [MessageBodyMember()]
        public double[] _10dCV_Final_Period_Vol { get; set; }

        [MessageBodyMember()]
        public double[] _10dPV_DailyVol { get; set; }

        [MessageBodyMember()]
        public double[] _10dPV_Final_Period_Vol { get; set; }

        [MessageBodyMember()]
        public double[] _25dPV_DailyVol { get; set; }

        [MessageBodyMember()]
        public double[] _25dPV_Final_Period_Vol { get; set; }
    }
}
