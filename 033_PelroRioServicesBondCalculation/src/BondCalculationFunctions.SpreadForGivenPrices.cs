using System;
using PelroRio.Services.BondCalculation.BondCalculationService;
using PelroRio.Services.BondCalculation.DataContracts;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.BondCalculation.DatabaseFunctions;
using PelroRio.Services.BondCalculation.ConfigurationFunctions;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Data.SqlClient;
using System.IO;

namespace PelroRio.Services.BondCalculation
{
	public partial class BondCalculationFunctions
	{
		#region Given prices calculations

		/// <summary>
		/// Returns true on success and puts the formatted spread in outMarginSpread; every failure
		/// is logged and rethrown, so the method never returns false.
		/// </summary>
		private bool GetSpreadForGivenPrices(string productID, string templateID, string customerBuySell,string EntityID, double clientPrice, double executionPrice, ref string outMarginSpread)
		{
			Logger oLog = InitializeLogger("BOND_CALCULATION", EntityID);
			oLog.LogDebugMessage("CALCULATION STARTED");

			try
			{
				// Rounding places are looked up only when a product ID is given. They come from
				// the currency held in the baseCurrency field, or from the entity's config value
				// if that lookup fails; with an empty product ID the field keeps whatever value it
				// already holds.
				if (productID != "")
				{
					//Check whether or not proper Currency is returned...                  
					if (!(oDBFunctions.GetDecimalRoundingBasedOnCurrency(baseCurrency, ref displayDecimalRounding)))
					{
						//If not found in the list of available currencies then return the value from config file...              
						displayDecimalRounding = oConfigs.GetDisplayPriceDecimalRoundingConfig(Convert.ToInt32(EntityID));
					}
				}
				// The template ID is mapped to its code, which together with the product ID
				// selects the bond data; only the first row is read.
				templateName = oDBFunctions.GetTemplateCodeFromTemplateID(templateID);
				dtBondData = oDBFunctions.GetBondData(productID, "", "", "", "", templateName);
				oLog.LogDebugMessage("ISIN : " + dtBondData.Rows[0]["ISIN"].ToString());
				if (dtBondData != null)
				{
					// 1/1/1900 is a specific perp date recognised by the pricing lib hence do not change   
					perpDate = (dtBondData.Rows[0]["Maturity_Date"].ToString() == "") ? "01-Jan-1900" : dtBondData.Rows[0]["Maturity_Date"].ToString();
					bondMaturity = perpDate;
					// Empty columns fall back to defaults: face value 100, Par_Quoted Y and CLEAN
					// pricing.
					faceValue = (dtBondData.Rows[0]["Face_Value"].ToString() == "") ? "100" : dtBondData.Rows[0]["Face_Value"].ToString();
					isPctParQuoted = (dtBondData.Rows[0]["Par_Quoted"].ToString() == "") ? "Y" : dtBondData.Rows[0]["Par_Quoted"].ToString();
					strDirtyClean = (dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString() == "") ? "CLEAN" : dtBondData.Rows[0]["PX_DIRTY_CLEAN"].ToString();

					oLog.LogDebugMessage("Customer buy/sell : " + customerBuySell);
					oLog.LogDebugMessage("Percent of par : " + isPctParQuoted + "| Face value : " + faceValue);
					oLog.LogDebugMessage("Execution Price : " + executionPrice.ToString());
					oLog.LogDebugMessage("Client Price : " + clientPrice.ToString());

					// Any Par_Quoted value other than N leaves both prices unchanged.
					if (isPctParQuoted != "N")
					{
						executionPrice = (executionPrice.ToString() == "") ? 0 : executionPrice;
						clientPrice = (clientPrice.ToString() == "") ? 0 : clientPrice;
					}
					else
					{
						//Prices not quoted as percent of par are scaled by the face value...
						executionPrice = (executionPrice.ToString() == "") ? 0 : executionPrice / Convert.ToDouble(faceValue) * 100;
						// Example: face value 1000 and client price 1012.5 give 1012.5 / 1000 *
						// 100 = 101.25, the same scale as a par-quoted price.
						clientPrice = (clientPrice.ToString() == "") ? 0 : clientPrice / Convert.ToDouble(faceValue) * 100;
					}
				}
				
				// Example: with client price 101.25 and execution price 100.75, BUY gives 0.5,
				// while SELL or any other value gives -0.5.
				if (customerBuySell.ToString().ToUpper() == "BUY")
				{
					marginSpread = clientPrice - executionPrice;

				}
				else
				{
					marginSpread = executionPrice - clientPrice;

				}

				string strFormatForDecimals = "{0:f" + Convert.ToString(2) + "}";
				// The spread is multiplied by 100 before rounding to displayDecimalRounding
				// places, and is then always printed with two decimals. For example, 0.5 becomes
				// 50 and is returned as "50.00".
				outMarginSpread = string.Format(strFormatForDecimals, Math.Round(marginSpread*100, displayDecimalRounding, MidpointRounding.AwayFromZero)).ToString();
			
				oLog.LogDebugMessage("Returned Spread:" + marginSpread.ToString());
				oLog.LogDebugMessage("CALCULATION COMPLETED\n");

				return true;
			}
			catch (Exception ex)
			{
				oLog.LogErrorMessage("Error in GetSpreadForGivenPrices : " + ex.Message);
				throw ex;
			}
			finally
			{
				// Clears the shared oConfigs and oDBFunctions fields after every call, whether it
				// succeeded or threw.
				oConfigs = null;
				oDBFunctions = null;
				oLog = null;
			}
		}

		public bool GetSpreadForGivenPricesWrapper(ref SpreadForGivenPricesRequest oSpreadReq, ref SpreadForGivenPricesResponse oSpreadResp)
		{
			string strOutMarginSpread = string.Empty;
			try
			{
				bool flag = GetSpreadForGivenPrices(oSpreadReq.productID, oSpreadReq.templateID, oSpreadReq.customerBuySell, oSpreadReq.EntityID, Convert.ToDouble(oSpreadReq.clientPrice)
					, Convert.ToDouble(oSpreadReq.executionPrice), ref strOutMarginSpread);
				oSpreadResp.MarginSpread = strOutMarginSpread;
				return flag;
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}
        #endregion

        #region Logger Initialize

        /// <summary>
        /// Builds the logger from the LOG section of the INI file. If that throws, a second logger
        /// is made with DEBUG level and INTERNAL format, still in the directory part of
        /// ServiceLogPath.
        /// </summary>
        internal Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger oLog = null;

            try
            {
                //Get Path from Ini
                oLog = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
                    , true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);
                // Log size control is switched on only when ControlLogFileGrowth reads YES or Y,
                // with a limit in kilobytes that defaults to 1024.
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                {
                    oLog.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return oLog;
            }
            catch (Exception)
            {
                oLog = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
                    , true, "DEBUG", "INTERNAL", true);
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                {
                    int maxSizeKb;
                    // Here a size that cannot be parsed falls back to 1024 instead of throwing.
                    oLog.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return oLog;
            }
        }

        #endregion

    }
}
