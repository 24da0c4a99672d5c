/*
 * Implements the IBondCalculation operations as a service class. Each method builds a response
 * object, hands the request to BondCalculationFunctions or DatabaseFunctions, and returns the
 * filled response or result string. One DatabaseFunctions instance is made per service object and
 * shared by every call. A single BondCalculationFunctions built over it is reused by some
 * operations, while others build a fresh BondCalculationFunctions over the same database object on
 * each call. Requests and responses go by ref to the wrapper methods, which fill the response in
 * place, and every operation except UpdateYieldAndPrice rethrows failures as
 * PelroRioServiceException.
 */
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.BondCalculation.BondCalculationService;
using PelroRio.Services.BondCalculation.DataContracts;
using PelroRio.Services.BondCalculation.DatabaseFunctions;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.ServiceModel.Web;

namespace PelroRio.Services.BondCalculation.BondCalculationService
{
	/// <summary>
	/// Service operations that create response objects and hand the work to
	/// BondCalculationFunctions, wrapping failures in PelroRioServiceException.
	/// </summary>
	public class BondCalculation : IBondCalculation
		{
			#region Declaration
			/// <summary>
			/// Created in the constructor and handed to every BondCalculationFunctions this class
			/// builds, so all of them share one database object.
			/// </summary>
			private DatabaseFunctions.DatabaseFunctions oDBFunctions = null;
			/// <summary>
			/// Reused by PelroRioBondCalculations, both TSOX operations, GetQuoteForUCP and the
			/// spread, accrual and test-data calls, so instance fields it sets during one call are
			/// still set for the next.
			/// </summary>
			private BondCalculationFunctions oBondFunctions = null;
			#endregion

			/// <summary>
			/// The database object must exist first because BondCalculationFunctions takes it in
			/// its constructor.
			/// </summary>
			public BondCalculation()
			{
				oDBFunctions = new DatabaseFunctions.DatabaseFunctions();
				oBondFunctions = new BondCalculationFunctions(oDBFunctions);
			}

			public BondCalculationResponse PelroRioBondCalculations(BondCalculationRequest _oBCReq)
			{
				try
				{
					BondCalculationFunctions oBCFunctions = new BondCalculationFunctions(oDBFunctions);
					BondCalculationResponse oBCResp = new BondCalculationResponse();
					// The response starts empty and holds whatever GetQuoteWrapper writes into it.
					oBondFunctions.GetQuoteWrapper(ref _oBCReq, ref oBCResp);

					return oBCResp ;
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}

			public CurrentYieldAndAIResponse GetAIAndCurrentYield(CurrentYieldAndAIRequest _oAIReq)
			{
				try
				{
					CurrentYieldAndAIResponse oAIResp = new CurrentYieldAndAIResponse();
					// A new BondCalculationFunctions per call keeps the fields set during this
					// calculation apart from the shared instance, while still using the shared
					// database object.
					BondCalculationFunctions oBCFunctions = new BondCalculationFunctions(oDBFunctions);
					oBCFunctions.GetAIAndCurrentYieldWrapper(ref _oAIReq, ref oAIResp);
					return oAIResp;
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}

			public CurrentYieldAndAITaboutResponse GetAIAndCurrentYieldForGivenInputs(CurrentYieldAndAITaboutRequest _oAIReq, string outputFlag)
			{
				try
				{
					CurrentYieldAndAITaboutResponse oAIResp = new CurrentYieldAndAITaboutResponse();
					BondCalculationFunctions oBCFunctions = new BondCalculationFunctions(oDBFunctions);
					// outputFlag is passed through to the wrapper unchanged.
					oBCFunctions.GetAIAndCurrentYieldForGivenInputsWrapper(ref _oAIReq, ref oAIResp, outputFlag);
					return oAIResp;
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}
			
			public CurrentYieldAndAITSOXResponse GetAIAndCurrentYieldTSOX(CurrentYieldAndAITSOXRequest _oAIReq)
			{
				try
				{
					CurrentYieldAndAITSOXResponse oAIResp = new CurrentYieldAndAITSOXResponse();
					// Uses the shared instance, unlike GetAIAndCurrentYield above.
					oBondFunctions.GetAIAndCurrentYieldTSOXWrapper(ref _oAIReq, ref oAIResp);
					return oAIResp;
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}
			
			public TSOXCalculationResponse FinIQTSOXInterfaceCalculations(TSOXCalculationRequest _oTSOXReq)
			{
				try
				{
					TSOXCalculationResponse oTSOXResp = new TSOXCalculationResponse();
					BondCalculationFunctions oBCFunctions = new BondCalculationFunctions(oDBFunctions);
					oBondFunctions.GetQuoteTSOXWrapper(ref _oTSOXReq, ref oTSOXResp);
					return oTSOXResp;
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}

			/// <summary>
			/// Has no try/catch, so failures reach the caller as the original exception type rather
			/// than PelroRioServiceException; solveFor is passed through unchanged.
			/// </summary>
			public CalculateYieldResponse UpdateYieldAndPrice(CalculateYieldRequest _oYCReq, string solveFor)
			{
				BondCalculationFunctions oBCFunctions = new BondCalculationFunctions(oDBFunctions);
				CalculateYieldResponse oYCMRResp = new CalculateYieldResponse();
				oBCFunctions.GetYieldForMultipleBondsWrapper(ref _oYCReq, ref oYCMRResp, solveFor);

				return oYCMRResp;
			}

			public BondCalculationTaboutResponse GetQuoteBasedOnInputs(BondCalculationTaboutRequest _oBCReq, string outputFlag)
			{
				try
				{
					BondCalculationTaboutResponse oBCResp = new BondCalculationTaboutResponse();
					BondCalculationFunctions oBCFunctions = new BondCalculationFunctions(oDBFunctions);
					oBCFunctions.GetQuoteForGivenInputsWrapper(ref _oBCReq, ref oBCResp, outputFlag);

					return oBCResp;
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}

			/// <summary>
			/// Returns the text built by BondCalculationFunctions.GetQuoteRestful, with every input
			/// passed as a string in the same order.
			/// </summary>
			public string GetQuoteRestful(string productID, string baseCurrency, string templateID, string settlementDate, string nominalAmount, string bankBaseCurrency, string callDays, string assumedRate, string repoRate,
				string customerBuySell, string orderType, string perpCheck, string discountMargin,  string EntityID)
			{

				string strQuote = string.Empty;

				try
				{
					BondCalculationFunctions oBCFunctions = new BondCalculationFunctions(oDBFunctions);
					return oBCFunctions.GetQuoteRestful(productID, baseCurrency, templateID, settlementDate, nominalAmount, bankBaseCurrency, callDays, assumedRate, repoRate,
						 customerBuySell,  orderType,  perpCheck,  discountMargin, EntityID);
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
				
				
			}

			

			/// <summary>
			/// No BondCalculationFunctions is involved; the schedule text comes straight from the
			/// shared database object.
			/// </summary>
			public string GetScheduleCSV(string IssueDate, string MaturityDate_Adjusted, string MaturityDate_Unadjusted, string First_Period_End_Date, string Last_Period_Start_Date, string settlementFrequency, int settlementFrequencyUserDefined, string Coupon_Frequency, int Coupon_Frequency_UserDefined, string Settlement_HolidayCcy, string Fixing_HolidayCcy, string Intermediate_HolidayCcy, int Payment_Lag, int Reset_Lag, string Schedule_From_End, string Maturity_Adjusted, string Concatenate_Stub, string Check_End_of_month, string Payment_At_End, string inArrears, string Business_Day_Convention, string Day_Count_Convention)
			{

				string strSchedule = string.Empty;

				try
				{

					// The integer frequency, lag and reset inputs are turned into strings with
					// ToString because GenerateScheduleCSV takes every argument as text; the rest
					// pass through in order.
					strSchedule = oDBFunctions.GenerateScheduleCSV(IssueDate, MaturityDate_Adjusted, MaturityDate_Unadjusted, First_Period_End_Date, Last_Period_Start_Date, settlementFrequency, settlementFrequencyUserDefined.ToString(), Coupon_Frequency, Coupon_Frequency_UserDefined.ToString(), Settlement_HolidayCcy, Fixing_HolidayCcy, Intermediate_HolidayCcy, Payment_Lag.ToString(), Reset_Lag.ToString(), Schedule_From_End, Maturity_Adjusted, Concatenate_Stub, Check_End_of_month, Payment_At_End, inArrears, Business_Day_Convention, Day_Count_Convention);
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
				return strSchedule;
			}



			public string GetQuoteForUCP(string productID, string baseCurrency, string templateID, string settlementDate, string nominalAmount, string bankBaseCurrency, string callDays, string assumedRate, string refixIndex,
			string BuySellDirection, string orderType, string perpCheck, string discountMargin, string spreadBPS, string yield,  string EntityID)
			{

				string strQuote = string.Empty;

				try
				{

					// Passes the common quote inputs, together with BuySellDirection, spreadBPS
					// and yield, to the shared instance's GetQuoteDelimited and returns its text
					// unchanged.
					return oBondFunctions.GetQuoteDelimited(productID, baseCurrency, templateID, settlementDate, nominalAmount, bankBaseCurrency, callDays, assumedRate, refixIndex, BuySellDirection, orderType, perpCheck, discountMargin, spreadBPS,
						yield,  EntityID);
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}


			/// <summary>
			/// The shared instance's wrapper writes MarginSpread into the newly created response.
			/// </summary>
			public SpreadForGivenPricesResponse GetSpreadForGivenPricesCalc(SpreadForGivenPricesRequest _oSpreadReq)
			{
				try
				{
					SpreadForGivenPricesResponse oSpreadResp = new SpreadForGivenPricesResponse();
					oBondFunctions.GetSpreadForGivenPricesWrapper(ref _oSpreadReq, ref oSpreadResp);

					return oSpreadResp;
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}

			/// <summary>
			/// Passes the two dates, the convention and endDate straight to the shared instance and
			/// returns its result.
			/// </summary>
			public double getAccrualDays(DateTime fromDate, DateTime toDate, string convention, DateTime endDate)
			{
				try
				{
					return oBondFunctions.getAccrualDays(fromDate, toDate, convention, endDate);
				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}

			/// <summary>
			/// Each row of the DataTable from DB_GetDataForTesting becomes one DC_GetDataForTesting
			/// through the ToList extension, and the list is then turned into an array for the
			/// reply.
			/// </summary>
			public DC_GetDataForTesting[] GetDataForTesting()
			{
				DataTable dtCouponDetails = new DataTable();

				try
				{
					dtCouponDetails = oBondFunctions.DB_GetDataForTesting();

					return dtCouponDetails.ToList<DC_GetDataForTesting>().ToArray();

				}
				catch (Exception ex)
				{
					throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
				}
			}

		}

    }
