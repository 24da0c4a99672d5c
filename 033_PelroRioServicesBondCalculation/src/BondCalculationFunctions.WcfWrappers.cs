/*
 * Exposes bond calculations to WCF callers by turning request data contracts into positional calls
 * on the calculation methods and copying the results onto response contracts. The quote and yield
 * wrappers call GetQuoteTSOX and GetYieldForMultipleBonds, passing outputs through ref locals that
 * are then written to the response. The test-data method reads a DataTable through oDBFunctions.
 * Each method wraps any exception in PelroRioServiceException, so callers see one exception type.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.ServiceModel;

namespace PelroRio.Services.BondCalculation
{
	/// <remarks>
	/// This class contains methods related to calculations for fixed 
	/// income products. These calculations include fair values, quotes, 
	/// yields and other related calculated fields. 
	/// </remarks>
	public partial class BondCalculationFunctions
	{
		#region Public methods for WCF

		/// <summary>
		/// Flattens the request into the long positional call and copies every ref output back onto
		/// the response, so the request and response types stay separate from the calculation
		/// signature. Returns true on success; any failure is rethrown as PelroRioServiceException,
		/// so false is never returned.
		/// </summary>
		public bool GetQuoteTSOXWrapper(ref DataContracts.TSOXCalculationRequest oTSOXReq, ref DataContracts.TSOXCalculationResponse oTSOXResp)
		{
			// Set to true only after every response field has been copied, so a true return means
			// the whole response was filled.
			bool retVal = false;
			// Every output starts as an empty string because ref arguments must be assigned before
			// the call; any output GetQuoteTSOX leaves untouched reaches the response as empty.
			string ytc = string.Empty;
			string currentYield = string.Empty;
			string unusedResult = string.Empty;
			string stripYield = string.Empty;
			string MarketDirtyPrice = string.Empty;
			string MarketCleanPrice = string.Empty;
			string CustomerCost = string.Empty;
			string CustomerDirtyPrice = string.Empty;
			string MarginPrice = string.Empty;
			string TargetCoverPrice = string.Empty;
			string CustomerCleanPrice = string.Empty;
			string AccruedInterest = string.Empty;
			string MarginAmount = string.Empty;
			string MarginSpread = string.Empty;
			string YTWCallable = string.Empty;
			string MarketYield = string.Empty;
			string ModDuration = string.Empty;
			string Convexity = string.Empty;
			string customerCostQuanto = string.Empty;
			string AIFactor = string.Empty;
			string YTN = string.Empty;
			string YTM = string.Empty;
			string DaysAccrued = string.Empty;
			try
			{
				// The ref arguments are matched by position in GetQuoteTSOX's signature, not by
				// the order of the declarations above, so reordering either list silently swaps
				// fields. nominalAmount is the only input converted here; a failed conversion goes
				// to the catch like any other error. The value returned into unusedResult is not
				// copied to the response.
				GetQuoteTSOX(oTSOXReq.productID, oTSOXReq.baseCurrency, oTSOXReq.templateID, oTSOXReq.settlementDate, Convert.ToDouble(oTSOXReq.nominalAmount), oTSOXReq.bankBaseCurrency, oTSOXReq.callDays, oTSOXReq.assumedRate, oTSOXReq.refixIndex, oTSOXReq.BuySellDirection, oTSOXReq.orderType, oTSOXReq.perpCheck, oTSOXReq.discountMargin, oTSOXReq.spreadBPS, oTSOXReq.executionCleanPrice, oTSOXReq.EntityID, oTSOXReq.quantoFXRate, oTSOXReq.accruedInterest, oTSOXReq.multiplyDivide, oTSOXReq.bankCost, ref ytc, ref currentYield, ref unusedResult, ref CustomerDirtyPrice, ref YTWCallable, ref stripYield, ref CustomerCost, ref MarginSpread, ref MarginAmount, ref CustomerCleanPrice, ref MarketCleanPrice, ref MarketDirtyPrice, ref AccruedInterest, ref YTN, ref YTM, ref MarketYield, ref ModDuration, ref Convexity, ref MarginPrice, ref TargetCoverPrice, ref customerCostQuanto, ref AIFactor, ref DaysAccrued);
				oTSOXResp.customerCleanPrice = CustomerCleanPrice;
				oTSOXResp.marketDirtyPrice = MarketDirtyPrice;
				oTSOXResp.customerDirtyPrice = CustomerDirtyPrice;
				oTSOXResp.marketCleanPrice = MarketCleanPrice;
				oTSOXResp.customerCost = CustomerCost;
				oTSOXResp.stripYield = stripYield;
				oTSOXResp.YTC = ytc;
				oTSOXResp.YTWCallable = YTWCallable;
				oTSOXResp.marginSpread = MarginSpread;
				oTSOXResp.marginAmount = MarginAmount;
				oTSOXResp.accruedInterest = AccruedInterest;
				oTSOXResp.YTN = YTN;
				oTSOXResp.YTM = YTM;
				oTSOXResp.currentYield = currentYield;
				oTSOXResp.marketYield = MarketYield;
				oTSOXResp.modifiedDuration = ModDuration;
				oTSOXResp.convexity = Convexity;
				oTSOXResp.MarginPrice = MarginPrice;
				oTSOXResp.targetCoverPrice = TargetCoverPrice;
				oTSOXResp.customerCostQuanto = customerCostQuanto;
				oTSOXResp.AIFactor = AIFactor;
				oTSOXResp.daysAccrued = DaysAccrued;
				retVal = true;
			}
			catch (Exception ex)
			{
				retVal = false;
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
			// Reached only on the success path, so this always returns true.
			return retVal;
		}

		public void GetYieldForMultipleBondsWrapper(ref DataContracts.CalculateYieldRequest oYCReq, ref DataContracts.CalculateYieldResponse oYCResp, string solveFor)
		{
			bool yieldStatus = false;
			bool warningExists = false;
			// Prices and yields are copied into locals and passed by ref, so whatever
			// GetYieldForMultipleBonds writes back is what the response gets; solveFor is passed
			// through unchanged.
			double askPrice = oYCReq.askPrice;
			double bidPrice = oYCReq.bidPrice;
			double askYield = oYCReq.askYield;
			double bidYield = oYCReq.bidYield;
			string warningMsg = string.Empty;

			try
			{
				// A false result is not an exception here. It is reported through successFlag
				// together with warningMsg, so callers must check the flag as well as catching
				// exceptions.
				yieldStatus = GetYieldForMultipleBonds(oYCReq.strNotemasterID, oYCReq.EntityID, oYCReq.settlementDate, ref askPrice, ref bidPrice, ref askYield, ref bidYield, ref warningExists, solveFor, ref warningMsg);
				oYCResp.askPrice = askPrice;
				oYCResp.bidPrice = bidPrice;
				oYCResp.bidYield = bidYield;
				oYCResp.askYield = askYield;
				oYCResp.warningMsg = warningMsg;
				oYCResp.successFlag = yieldStatus;
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public DataTable DB_GetDataForTesting()
		{
			try
			{
				// The DataTable from oDBFunctions is returned as is; only failures are changed, by
				// wrapping them as in the other methods.
				return oDBFunctions.GetDataForTesting();
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}
		#endregion
	}
}
