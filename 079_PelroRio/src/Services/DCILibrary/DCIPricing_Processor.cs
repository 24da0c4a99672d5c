/*
 * Prices a deposit whose return is enhanced by an option premium on a currency pair. DCI_Pricing
 * walks a fixed pipeline: it loads entity, product and configuration data, then resolves the year
 * bases, spot rate, tenor dates and interpolated board rate and spreads. It then calls
 * GetDetailsFromVolQuery for volatility, rates and delta and passes all of it to PelroRioMath for
 * the premium, which DCI_Pricing_CalcYieldMarginUsingPremium turns into customer yield, margin and
 * internal cost. DCI_Pricing overwrites several request fields along the way, so later steps read
 * values that earlier steps resolved. Setup gaps return a response with a message, DCI_Pricing
 * rethrows unexpected exceptions, and the helper methods swallow errors and return 0 or
 * placeholder values.
 */
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;
using PelroRio.DataContracts.Maths;
using PelroRio.DataContracts.VolQuery;
using ProcessStatus = PelroRio.DataContracts.VolQuery.ProcessStatus;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DCILibrary.DataContract;
using PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider;
using PelroRio.Services.PelroRio_GetAll_Static_Data.DB_Provider;
using PelroRio.Services.Maths;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace PelroRio.Services.DCILibrary
{
    public class DCIPricing_Processor
    {
        Regex regex = new Regex(@"^[0-9]+$");
        /// <summary>
        /// Runs the whole pricing flow, and the order of the regions matters. The product lookup
        /// sets ProductID for the pair and date queries. The year bases and spot feed the vol
        /// query, and the maturity days drive the rate interpolation. The vol query's rates and
        /// volatility feed the premium calculation. Afterwards the caller's request object holds
        /// the resolved product, spot, call/put flag and trade date.
        /// </summary>
        public DC_DCIPricing_Response DCI_Pricing(DC_DCIPricing_Request oReq)
        {
            var oRes = new DC_DCIPricing_Response();

            // Stays false on every early return; only the successful yield step near the end sets
            // it to true.
            oRes.isSolvedSuccessfully = false;

            try
            {

                var oMath = new PelroRioMath();
                var oGetMarketData = new PelroRio_DB_DCI_Market_Data();
                var oStaticData = new PelroRio_DB_DCI_Static_Data();

                // Working defaults. Most are replaced from per-entity configuration below, and the
                // two 360 year bases are replaced from the traded pair setup. The day-count
                // method, settlement type and tenor type codes are never reassigned and go
                // unchanged to the date query.
                var entityId = 6;
                var intInternalCostRoundingDecimalsForDisplay = 2;
                var intCustomerYieldRoundingDecimals = 4;
                var spotNumberOfDecimals = 4.0;
                double depoYearBasis = 360;
                double altYearBasis = 360;
                string baseCurrency = "USD";
                string depositDaysCountMethod = "2";
                string settType = "2";
                string tenor_Type = "2";
                string dcdDcd_DateCalculationLogic = "LONGDATED";
                bool useProductInDateMetadataDefinition = false;
                string dcdDcd_SpecialShortTermMaturityThresholdBasedOn = "HARD";
                string dcdDcd_SpecialShortTermMaturityThreshold = "";
                bool dcdDcd_BackwardCompatibilityEnabled = false;
                bool useNotionalTierBasedSpreadForPremium = false;
                double enhancedYieldCalculationMethodVersion = 1.0;
                string enhancedYieldCalculationMethodType = "2";
                bool dcdDcd_UseRoundedPremiumForCalculation = false;
                bool useSpotTwoWayQuote = false;
                string entityCode = "";
                string entityName = "";
                string rateSetName = "";
                double spotFactor = 1.0;

                #region Pre-process input values

                // Normalizes shorthand before the premium calculation sees it: " p + i " trims,
                // upper-cases and loses its spaces to "P+I", which becomes "PRINCIPAL + INTEREST".
                // Values that match no case are left exactly as sent. A null value throws here and
                // the outer catch rethrows it.
                switch (oReq.PremiumBasedOn.Trim().ToUpper().Replace(" ", ""))
                {
                    case "P+I": oReq.PremiumBasedOn = "PRINCIPAL + INTEREST"; break;
                    case "PRINCIPAL+INTEREST": oReq.PremiumBasedOn = "PRINCIPAL + INTEREST"; break;

                    case "P": oReq.PremiumBasedOn = "PRINCIPAL"; break;
                    case "PRINCIPAL": oReq.PremiumBasedOn = "PRINCIPAL"; break;
                }

                oRes.NotionalAmount = oReq.NotionalAmount;

                // Empty strings become "0" so the later double.Parse of the margin succeeds; a
                // null value is not replaced and would make that parse throw.
                if (oReq.InputtedCustomerYield == "") { oReq.InputtedCustomerYield = "0"; }
                if (oReq.InputtedMargin == "") { oReq.InputtedMargin = "0"; }
                #endregion

                #region Get Entity Details

                DataTable dtEntityDetails = new DataTable();
                // Only the first row is read. An empty result throws on Rows[0], and the outer
                // catch rethrows it. The rate set name read here selects the curves used for the
                // board rate and spreads.
                dtEntityDetails = oStaticData.GetEntityDetailsByEntityID(oReq.EntityID, oReq.LoginID);
                entityCode = dtEntityDetails.Rows[0]["Entity_Code"].ToString();
                entityName = dtEntityDetails.Rows[0]["Entity_Name"].ToString();
                rateSetName = dtEntityDetails.Rows[0]["RateSet_Name"].ToString();
                #endregion
                #region Get Product Information

                var oPINR = new ProductInfo_Request();
                var oPIRs = new ProductInfo_Response();

                // An empty product code falls back to the "DCD" class for the lookup.
                if (oReq.ProductCode != "") { oPINR.InternalProductClass = oReq.ProductCode; } else { oPINR.InternalProductClass = "DCD"; }
                oPIRs = oGetMarketData.DB_Get_ProductInfo(oPINR);
                if (oPIRs != null)
                {
                    // A null response and a false ResponseStatus both produce the same message,
                    // which names the class used for the lookup. On success the looked-up ID and
                    // code replace the request's own values, so the later queries use the database
                    // identifiers.
                    if (oPIRs.ResponseStatus == true)
                    {
                        oReq.ProductID = oPIRs.Product_Id;
                        oReq.ProductCode = oPIRs.Product_Code;
                        oRes.ProductID = oPIRs.Product_Id;
                        oRes.ProductCode = oPIRs.Product_Code;
                        oRes.ProductName = oPIRs.Product_Name;
                    }
                    else
                    {
                        oRes.isSolvedSuccessfully = false;
                        oRes.returnMessage = "Product class details not found for Product code " + oPINR.InternalProductClass;
                        return oRes;
                    }
                }
                else
                {
                    oRes.isSolvedSuccessfully = false;
                    oRes.returnMessage = "Product class details not found for Product code " + oPINR.InternalProductClass;
                    return oRes;
                }

                #endregion

                #region Get Configuration Values 

                // Each setting is read per entity, so EntityID must parse as an integer or
                // Convert.ToInt32 throws. A blank value keeps the default, either through the
                // explicit checks or through the fallbacks applied after all reads.
                baseCurrency = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", Convert.ToInt32(oReq.EntityID), "");

                var strinternalCostRoundingDecimalsForDisplay = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_InternalCostRoundingDecimalsForDisplay", Convert.ToInt32(oReq.EntityID), "");
                if (strinternalCostRoundingDecimalsForDisplay == "")
                {
                    intInternalCostRoundingDecimalsForDisplay = 2;
                }
                else
                {
                    // ValidateValue returns 0 for non-numeric text, so a malformed setting gives
                    // zero display decimals rather than an exception. A fractional value such as
                    // "2.5" goes through Convert.ToInt32, which rounds half to even and gives 2.
                    intInternalCostRoundingDecimalsForDisplay = Convert.ToInt32(ValidateValue(strinternalCostRoundingDecimalsForDisplay));
                }

                var strCustomerYieldRoundingDecimals = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerYieldRoundingDecimals", Convert.ToInt32(oReq.EntityID), "");
                if (strCustomerYieldRoundingDecimals == "")
                {
                    intCustomerYieldRoundingDecimals = 4;
                }
                else
                {
                    intCustomerYieldRoundingDecimals = Convert.ToInt32(ValidateValue(strCustomerYieldRoundingDecimals));
                }

                useProductInDateMetadataDefinition = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProductInDateMetadataDefinition", Convert.ToInt32(oReq.EntityID), "");
                dcdDcd_DateCalculationLogic = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_DateCalculationLogic", Convert.ToInt32(oReq.EntityID), "");
                dcdDcd_SpecialShortTermMaturityThresholdBasedOn = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_SpecialShortTermMaturityThresholdBasedOn", Convert.ToInt32(oReq.EntityID), "");
                dcdDcd_SpecialShortTermMaturityThreshold = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_SpecialShortTermMaturityThreshold", Convert.ToInt32(oReq.EntityID), "");
                dcdDcd_BackwardCompatibilityEnabled = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_BackwardCompatibilityEnabled", Convert.ToInt32(oReq.EntityID), "");
                useNotionalTierBasedSpreadForPremium = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseNotionalTierBasedSpreadForPremium", Convert.ToInt32(oReq.EntityID), "");

                var strEnhancedYieldCalculationMethodVersion = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnhancedYieldCalculationMethodVersion", Convert.ToInt32(oReq.EntityID), "");
                if (strEnhancedYieldCalculationMethodVersion == "")
                {
                    enhancedYieldCalculationMethodVersion = 1.0;
                }
                else
                {
                    // Unlike the decimal settings, the version is kept as a double and passed as
                    // is to the premium calculation.
                    enhancedYieldCalculationMethodVersion = ValidateValue(strEnhancedYieldCalculationMethodVersion);
                }

                enhancedYieldCalculationMethodType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnhancedYieldCalculationMethodType", Convert.ToInt32(oReq.EntityID), "");
                if (enhancedYieldCalculationMethodType == "")
                {
                    enhancedYieldCalculationMethodType = "2";
                }

                dcdDcd_UseRoundedPremiumForCalculation = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_UseRoundedPremiumForCalculation", Convert.ToInt32(oReq.EntityID), "");

                useSpotTwoWayQuote = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseSpotTwoWayQuote", Convert.ToInt32(oReq.EntityID), "");

                // These fallbacks run after all reads because the assignments above overwrote the
                // initial defaults with whatever configuration returned; a blank or
                // whitespace-only value restores the default here.
                if (baseCurrency.Trim() == "") { baseCurrency = "USD"; }
                if (dcdDcd_DateCalculationLogic.Trim() == "") { dcdDcd_DateCalculationLogic = "LONGDATED"; }
                if (dcdDcd_SpecialShortTermMaturityThresholdBasedOn.Trim() == "") { dcdDcd_SpecialShortTermMaturityThresholdBasedOn = "HARD"; }
                #endregion
                #region Get Currency Year Basis

                DataTable dtTradedPairsDetails = new DataTable();
                // Asks for the tradable pairs matching the deposit currency, entity and product.
                // The response gets the 360/360 defaults first, so even an early return below
                // reports a basis.
                dtTradedPairsDetails = oGetMarketData.DB_GetEntity_Tradable_Pairs("Alternate", oReq.EntityID, oReq.ProductID, entityName, oReq.DepoCcy, "", false, "DCD", "");
                oRes.DepoYearBasis = depoYearBasis;
                oRes.AltYearBasis = altYearBasis;
                if (dtTradedPairsDetails.Rows.Count > 0)
                {
                    DataView oView;
                    oView = dtTradedPairsDetails.DefaultView;
                    oView.RowFilter = "";
                    // Single quotes in the alternate currency are doubled, and a null becomes an
                    // empty string, so the value stays one quoted literal in the DataView filter
                    // expression.
                    oView.RowFilter = " Pair_Asset2 = '" + (oReq.AltCcy ?? "").Replace("'", "''") + "'";
                    if (oView.Count > 0)
                    {
                        depoYearBasis = System.Convert.ToDouble(oView[0]["Asset1_Year_Basis"].ToString().Trim());
                        altYearBasis = System.Convert.ToDouble(oView[0]["Asset2_Year_Basis"].ToString().Trim());
                        oRes.DepoYearBasis = depoYearBasis;
                        oRes.AltYearBasis = altYearBasis;
                    }
                    else
                    {
                        oRes.isSolvedSuccessfully = false;
                        oRes.returnMessage = "Currency data setup not found for " + oReq.DepoCcy + " - " + oReq.AltCcy;
                        return oRes;
                    }
                }
                else
                {
                    oRes.isSolvedSuccessfully = false;
                    oRes.returnMessage = "Currency data setup not found for " + oReq.DepoCcy + " - " + oReq.AltCcy;
                    return oRes;
                }
                #endregion
                #region Get Pricing Basis details from Data Setup / Option Pricing Setup

                // The decimal count comes back as a double and is converted with Convert.ToInt32
                // at each rounding. The call/put flag is written into both request and response,
                // and the spot side, rate orientation and vol query below all branch on it.
                spotNumberOfDecimals = oGetMarketData.DB_Get_Pair_Decimal_Rate(oReq.DepoCcy, oReq.AltCcy, "", "");
                oReq.CallPutFlag = oGetMarketData.get_Call_Put(oReq.DepoCcy, oReq.AltCcy, "", "");
                oRes.CallPutFlag = oReq.CallPutFlag;
                spotFactor = oGetMarketData.DB_Get_Pair_SpotFactor((oReq.DepoCcy + " - " + oReq.AltCcy), "", "");
                // A spot factor of 0 from the setup is treated as 1 so the multiplication below
                // cannot zero the spot.
                if (spotFactor == 0) { spotFactor = 1; }
                #endregion
                #region Fetch Spot Rate

                // Market spot is fetched only when the request leaves SpotRate at 0, and a
                // caller-supplied spot is used without rounding or the spot factor. For calls the
                // quote is read for the deposit-alternate pair, otherwise for the reversed pair.
                // With two-way quotes configured, calls take the bid and the rest take the ask;
                // otherwise both take the mid.
                if (oReq.SpotRate == 0)
                {
                    if (oReq.CallPutFlag.StartsWith("C"))
                    {
                        oGetMarketData.DB_Get_Pair_SpotSpread((oReq.DepoCcy + " - " + oReq.AltCcy), "", "");
                        if (useSpotTwoWayQuote == true)
                        {
                            oReq.SpotRate = Math.Round(oGetMarketData.DB_Get_Spot_Bid_Rate((oReq.DepoCcy + " - " + oReq.AltCcy), "", ""), Convert.ToInt32(spotNumberOfDecimals));
                        }
                        else
                        {
                            oReq.SpotRate = Math.Round(oGetMarketData.DB_Get_Spot_Mid_Rate((oReq.DepoCcy + " - " + oReq.AltCcy), "", ""), Convert.ToInt32(spotNumberOfDecimals));
                        }

                    }
                    else
                    {
                        oGetMarketData.DB_Get_Pair_SpotSpread((oReq.AltCcy + " - " + oReq.DepoCcy), "", "");
                        if (useSpotTwoWayQuote == true)
                        {
                            oReq.SpotRate = Math.Round(oGetMarketData.DB_Get_Spot_Ask_Rate((oReq.AltCcy + " - " + oReq.DepoCcy), "", ""), Convert.ToInt32(spotNumberOfDecimals));
                        }
                        else
                        {
                            oReq.SpotRate = Math.Round(oGetMarketData.DB_Get_Spot_Mid_Rate((oReq.AltCcy + " - " + oReq.DepoCcy), "", ""), Convert.ToInt32(spotNumberOfDecimals));
                        }

                    }

                    // The factor is applied after the first rounding, and the product is rounded
                    // again. For example, a mid of 1.234567 with 4 decimals becomes 1.2346, and
                    // with a factor of 100 it becomes 123.46.
                    oReq.SpotRate = Math.Round(oReq.SpotRate * spotFactor, Convert.ToInt32(spotNumberOfDecimals));


                }
                oRes.SpotRate = oReq.SpotRate;
                // The response strike is set to the spot, and this is the strike the vol query
                // receives.
                oRes.StrikeRate = oReq.SpotRate;
                #endregion
                #region Calculate Dates from the Inputs

                // The trade date is normalized to the platform's date string before
                // GetHard_TenorDays converts the soft tenor into calendar days from it. An
                // unreadable tenor yields 0 rather than an error, and that 0 still goes to the
                // date query.
                oReq.TradeDate = Core_Date.PelroRioDate(oReq.TradeDate);

                oRes.TenorDays = System.Convert.ToString(GetHard_TenorDays(oReq.TenorSoft, oReq.TradeDate));
                oReq.TradeDate = Core_Date.PelroRioDate(oReq.TradeDate);
                DataTable dtDates = new DataTable();

                // Only the first row of the date list is used, and an empty result throws and is
                // rethrown. Day counts stay strings and are parsed wherever they are used, so a
                // non-numeric column surfaces as an exception later, not here.
                dtDates = oGetMarketData.DB_GetDates_List(oReq.DepoCcy, oReq.AltCcy, baseCurrency, Core_Date.PelroRioDate(oReq.TradeDate), oRes.TenorDays, depositDaysCountMethod, settType, dcdDcd_DateCalculationLogic, "0", "", oReq.EntityID, oReq.TenorSoft, tenor_Type, useProductInDateMetadataDefinition ? "True" : "False", oReq.ProductID, dcdDcd_SpecialShortTermMaturityThresholdBasedOn, dcdDcd_SpecialShortTermMaturityThreshold, oReq.ProductCode, "DCDQEN");
                oRes.SpotDate = Core_Date.PelroRioDate(Convert.ToDateTime(dtDates.Rows[0]["SpotDate"].ToString()));
                oRes.ValueDate = Core_Date.PelroRioDate(Convert.ToDateTime(dtDates.Rows[0]["ValueDate"].ToString()));
                oRes.MaturityDate = Core_Date.PelroRioDate(Convert.ToDateTime(dtDates.Rows[0]["MaturityDate"].ToString()));
                oRes.ExpiryDate = Core_Date.PelroRioDate(Convert.ToDateTime(dtDates.Rows[0]["FixingDate"].ToString()));
                // Expiry and fixing dates carry the same value.
                oRes.FixingDate = oRes.ExpiryDate;
                oRes.MaturityDays = dtDates.Rows[0]["DepositDays"].ToString();
                oRes.ExpiryDays = dtDates.Rows[0]["ExpiryDays"].ToString();
                oRes.ForwardDays = dtDates.Rows[0]["FwdDays"].ToString();
                #endregion
                #region Get Board rate and spreads

                // Each rate or spread is linearly interpolated at the maturity day count on the
                // entity's rate set. A missing curve or any lookup error gives 0, and that 0
                // enters the premium and yield formulas unchanged.
                oRes.BoardRate = GetOtherInterestRates(GetOtherInterestRatesFor.BOARDRATE, oReq.DepoCcy, oReq.AltCcy, Convert.ToDouble(oRes.MaturityDays), rateSetName, oRes.ProductID, oReq.EntityID);
                oRes.MMSpread = GetOtherInterestRates(GetOtherInterestRatesFor.MMSPREAD, oReq.DepoCcy, oReq.AltCcy, Convert.ToDouble(oRes.MaturityDays), rateSetName, oRes.ProductID, oReq.EntityID);
                oRes.OptionSpread = GetOtherInterestRates(GetOtherInterestRatesFor.OPTIONSPREAD, oReq.DepoCcy, oReq.AltCcy, Convert.ToDouble(oRes.MaturityDays), rateSetName, oRes.ProductID, oReq.EntityID);
                #endregion
                #region Get Market data

                string Volatility = "";
                string Volatility_NonRounded = "";
                string IRDepo = "";
                string IRAlt = "";
                double IRDepo_Compounded = 0.0;
                double IRAlt_Compounded = 0.0;
                string Delta = "";
                string BidVol = "";
                string ReturnMessage = "";
                bool isVolDataFetchSuccessfully = false;

                // The vol query reports failure both through its return value and through
                // isVolDataFetchSuccessfully. Every branch of that method sets both to the same
                // value, and either check returns its ReturnMessage. The call/put flag is passed
                // as both CallPut and OptionType, and the maturity days as both maturity and
                // tenor.
                if (GetDetailsFromVolQuery(oReq.EntityID, oReq.LoginID, oReq.DepoCcy, oReq.AltCcy, oRes.CallPutFlag, double.Parse(oRes.ExpiryDays), double.Parse(oRes.MaturityDays), double.Parse(oRes.ForwardDays), oRes.SpotRate, oRes.StrikeRate, depoYearBasis, altYearBasis, oReq.NotionalAmount, oReq.ProductID, oRes.CallPutFlag, double.Parse(oRes.MaturityDays), "", ref Volatility, ref Volatility_NonRounded, ref IRDepo, ref IRAlt, ref IRDepo_Compounded, ref IRAlt_Compounded, ref Delta, ref BidVol, ref ReturnMessage, ref isVolDataFetchSuccessfully) == false)
                {
                    oRes.returnMessage = ReturnMessage;
                    oRes.isSolvedSuccessfully = false;
                    return oRes;
                }

                if (isVolDataFetchSuccessfully == false)
                {
                    oRes.returnMessage = ReturnMessage;
                    oRes.isSolvedSuccessfully = false;
                    return oRes;
                }

                // The vol query returns strings, so these parses rely on it always filling them;
                // the delta arrives as a percentage and is rounded to two places, e.g. "45.678"
                // becomes 45.68.
                oRes.Volatility = double.Parse(Volatility);
                oRes.IR1 = double.Parse(IRDepo);
                oRes.IR2 = double.Parse(IRAlt);
                oRes.Delta = Math.Round(double.Parse(Delta), 2);
                #endregion

                #region Calculate Premium & Enhanced Yield

                var oPAEY_CalNR = new CalPremiumAndEnhancedYieldRequest();
                var oPAEY_CalRs = new CalPremiumAndEnhancedYieldResponse();

                // In backward-compatibility mode the stored volatility itself is rounded to six
                // places, so both the premium input and the response use the rounded figure.
                if (dcdDcd_BackwardCompatibilityEnabled == true)
                {
                    oRes.Volatility = Math.Round(oRes.Volatility,6);
                }
                oPAEY_CalNR.Basis1 = depoYearBasis;
                oPAEY_CalNR.Basis2 = altYearBasis;
                oPAEY_CalNR.BoardRate = oRes.BoardRate;
                // Only the first character of the call/put flag is sent. For any flag not starting
                // with "C" the two rates are swapped, so for a put IR1 receives the
                // alternate-currency rate, matching the reversed pair the vol query uses for puts.
                oPAEY_CalNR.CPFlag = oReq.CallPutFlag.Substring(0, 1);
                oPAEY_CalNR.DepositDays = Convert.ToDouble(oRes.MaturityDays);
                oPAEY_CalNR.FwdDays = Convert.ToDouble(oRes.ForwardDays);

                if (oReq.CallPutFlag.StartsWith("C"))
                {
                    oPAEY_CalNR.IR1 = oRes.IR1;
                    oPAEY_CalNR.IR2 = oRes.IR2;
                }
                else
                {
                    oPAEY_CalNR.IR1 = oRes.IR2;
                    oPAEY_CalNR.IR2 = oRes.IR1;
                }
                oPAEY_CalNR.MMSpread = oRes.MMSpread;
                // The premium calculation takes this switch as the text "True" or "False" rather
                // than a bool; the spread basis is left empty and the multiplier fixed at 1.
                oPAEY_CalNR.notionalTiersForPremSpreadIn = useNotionalTierBasedSpreadForPremium ? "True" : "False";
                oPAEY_CalNR.OptionDays = Convert.ToDouble(oRes.ExpiryDays);
                oPAEY_CalNR.OptionPremBasedOn = oReq.PremiumBasedOn;
                oPAEY_CalNR.PremiumSpread = oRes.OptionSpread;
                oPAEY_CalNR.PremSpreadBasedOn = "";
                oPAEY_CalNR.premSpreadMultiplier = 1;
                // The margin string was defaulted to "0" when empty, so this parse fails only on
                // non-numeric text, and the outer catch rethrows that failure.
                oPAEY_CalNR.RMMargin = double.Parse(oReq.InputtedMargin);
                oPAEY_CalNR.S0 = oReq.SpotRate;
                oPAEY_CalNR.useNotionalTiers = "";
                oPAEY_CalNR.version = enhancedYieldCalculationMethodVersion;
                oPAEY_CalNR.Vol = oRes.Volatility;
                oPAEY_CalNR.X = oReq.StrikeRate;
                oPAEY_CalNR.EntityID = oReq.EntityID;
                oPAEY_CalNR.MethodType = enhancedYieldCalculationMethodType;
                oPAEY_CalRs = oMath.CalPremiumAndEnhancedYield(oPAEY_CalNR);
                double spreadAdjustedVol = oPAEY_CalRs.calculatedPremSpread;
                double bsPremiumPerc = oPAEY_CalRs.BS_Premium_Perc;
                double BS_Premium_Enhanced = oPAEY_CalRs.Annualized_BS_Premium_Enhanced;
                double TotalYield = oPAEY_CalRs.TotalYield;
                double custYield = oPAEY_CalRs.CustomerYield;
                double optionSpread;
                // The total option premium adds the rate-set option spread to the calculated
                // premium percentage, e.g. 0.45 + 0.05 = 0.50.
                optionSpread = bsPremiumPerc + oRes.OptionSpread;
                // The non-rounded total yield and premium are captured before any rounding or
                // truncation so the response can report both forms.
                oRes.TotalYield_NR = TotalYield.ToString();
                oRes.OptionPremiumNR = optionSpread.ToString();
                // With rounded-premium mode on, the premium goes through the platform truncation
                // routine. Otherwise it is rounded to six places. This adjusted premium, not the
                // raw sum, is what the yield step uses.
                if (dcdDcd_UseRoundedPremiumForCalculation)
                {
                    optionSpread = Core_Number.TruncateAmount(Convert.ToString(optionSpread), entityId);
                }
                else
                {
                    optionSpread = Math.Round(optionSpread, 6);
                }


                // Both premium fields get the same value here; when the yield step succeeds,
                // MarketPremium is replaced by the premium minus the option spread.
                oRes.MarketPremium = Math.Round(optionSpread, entityId).ToString();
                oRes.TotalPremium = Math.Round(optionSpread, entityId).ToString();
                #endregion
                #region CalculateYield

                // Hands the adjusted premium and the rate components to the yield helper.
                // DepositDays goes through Convert.ToInt32 on the day-count string, so that string
                // must hold a whole number.
                var reqCYield = new DC_DCIPricing_CalcYieldFromPremium_Request();
                var resCYield = new DC_DCIPricing_CalcYieldFromPremium_Response();
                reqCYield.EntityID = Convert.ToInt32(oReq.EntityID);
                reqCYield.ProductID = oReq.ProductID;
                reqCYield.SolveFor = oReq.SolveFor;
                reqCYield.Premium = optionSpread;
                reqCYield.DepositDays = Convert.ToInt32(oRes.MaturityDays);
                reqCYield.DepoYearBasis = depoYearBasis;
                reqCYield.BoardRate = oRes.BoardRate;
                reqCYield.MMSpread = oRes.MMSpread;
                reqCYield.OptionSpread = oRes.OptionSpread;

                reqCYield.InputtedMargin = oReq.InputtedMargin;
                reqCYield.InputtedCustomerYield = oReq.InputtedCustomerYield;

                // The helper catches its own errors and reports them only through
                // isSolvedSuccessfully, so every failure there ends in the generic message below.
                resCYield = DCI_Pricing_CalcYieldMarginUsingPremium(reqCYield);
                if (resCYield.isSolvedSuccessfully == true)
                {
                    // The _NonRounded fields are copied now because CustomerYield is rounded for
                    // display a few lines down.
                    oRes.CustomerYield = resCYield.CustomerYield;
                    oRes.CustomerYield_NonRounded = resCYield.CustomerYield;
                    oRes.InternalCost = resCYield.InternalCost;
                    oRes.Margin = resCYield.Margin;
                    oRes.PremiumAnnualised = resCYield.PremiumAnnualised;
                    oRes.PremiumAnnualised_Nonrounded = resCYield.PremiumAnnualised;
                    oRes.MarketPremium = resCYield.MarketPremium;


                    // When not solving for yield, the non-rounded total yield field reports the
                    // internal cost string, which the helper has already rounded to two places.
                    if (oReq.SolveFor != SolveFor.YIELD)
                    {
                        oRes.TotalYield_NR = oRes.InternalCost;
                    }

                    // Display rounding follows configuration. Internal cost arrives at two places,
                    // so this rounding changes it only when fewer decimals are configured;
                    // customer yield defaults to four places.
                    oRes.InternalCost = Math.Round(double.Parse(oRes.InternalCost), intInternalCostRoundingDecimalsForDisplay).ToString();
                    oRes.CustomerYield = Math.Round(double.Parse(oRes.CustomerYield), intCustomerYieldRoundingDecimals).ToString();
                    oRes.returnMessage = "Solved Successfully.";
                    oRes.isSolvedSuccessfully = true;
                    return oRes;
                }
                else
                {
                    oRes.returnMessage = "Error occured while calculating values";
                    oRes.isSolvedSuccessfully = false;
                    return oRes;
                }

                #endregion
            }
            catch (Exception x)
            {
                // The flag is cleared, but the exception is rethrown, so callers receive the
                // exception rather than this response.
                oRes.isSolvedSuccessfully = false;
                throw x;
            }
        }

        /// <summary>
        /// Converts a premium percentage into customer yield, margin and internal cost. The yield
        /// the premium can pay is found first and rounded to four places, then the margin is
        /// back-solved so that the rounded yield stays consistent. When solving for margin, the
        /// caller's yield is used instead. On any exception the numeric outputs become "0" and
        /// failure is reported without throwing.
        /// </summary>
        public DC_DCIPricing_CalcYieldFromPremium_Response DCI_Pricing_CalcYieldMarginUsingPremium(DC_DCIPricing_CalcYieldFromPremium_Request oReq)
        {
            var oRes = new DC_DCIPricing_CalcYieldFromPremium_Response();
            oRes.isSolvedSuccessfully = false;
            try
            {

                if (oReq.InputtedCustomerYield == "") { oReq.InputtedCustomerYield = "0"; }
                if (oReq.InputtedMargin == "") { oReq.InputtedMargin = "0"; }

                double penny_in_Premium = 0;
                double margin = double.Parse(oReq.InputtedMargin);
                double internalCost = 0; double premiumAnnualised = 0;

                // When solving for margin, the first pass prices the yield with no margin, so the
                // formula below yields only the cost-based figure.
                if (oReq.SolveFor == SolveFor.MARGIN) { margin = 0; }
                if (oReq.SolveFor == SolveFor.YIELD) { penny_in_Premium = 0; }

                // Annualizes the premium over the deposit days and grosses the result up for the
                // premium share. Worked case: premium 0.5, 30 days, basis 360, board rate 3,
                // margin 0 and MM spread 0.2 give 0.5/30*360 = 6. Then (6 + 3 + 0 + 0.2) / 0.995 =
                // 9.24623…, which rounds to 9.2462.
                penny_in_Premium = (((oReq.Premium / oReq.DepositDays) * oReq.DepoYearBasis) + oReq.BoardRate + margin + oReq.MMSpread) / (1 - (oReq.Premium / 100));


                // Normalizing the Penny-in-Premium
                penny_in_Premium = Math.Round(penny_in_Premium, 4);
                // Re-solves the margin from the rounded yield so the pieces add back up: 9.2462 *
                // 0.995 - 3 - 0.2 - 6 = -0.000031 in the worked case. The rounding residue lands
                // in the margin rather than in the yield.
                margin = penny_in_Premium * (1 - (oReq.Premium / 100)) - oReq.BoardRate - oReq.MMSpread -
                    ((oReq.Premium / oReq.DepositDays) * oReq.DepoYearBasis) + ((0 * oReq.DepoYearBasis) / oReq.DepositDays);


                // Internal cost is the yield less the margin, 9.246231 in the worked case, and the
                // annualized premium is that less board rate and MM spread, 6.046231.
                internalCost = (penny_in_Premium - margin);
                premiumAnnualised = internalCost - oReq.BoardRate - oReq.MMSpread;


                // Internal cost is rounded to two places, 9.25 in the worked case. If DepositDays
                // is 0, the double divisions give infinity or NaN instead of throwing, and
                // ValidateValue turns that text into 0.
                internalCost = Math.Round(internalCost, 2);
                oRes.PremiumAnnualised = Math.Round(premiumAnnualised, 6).ToString();
                oRes.InternalCost = ValidateValue(internalCost.ToString()).ToString();

                // Removing the option spread that DCI_Pricing added gives back the calculated
                // premium, e.g. 0.50 - 0.05 = 0.45.
                oRes.MarketPremium = (oReq.Premium - oReq.OptionSpread).ToString();

                // Only a yield solve reports the computed yield, 9.2462 in the worked case;
                // otherwise the caller's inputted yield is echoed back as text.
                if (oReq.SolveFor == SolveFor.YIELD) { oRes.CustomerYield = Math.Round(ValidateValue(penny_in_Premium.ToString()), 4).ToString(); }
                else { oRes.CustomerYield = oReq.InputtedCustomerYield; }

                if (oReq.SolveFor == SolveFor.MARGIN)
                {
                    // Backs the margin out of the caller's yield. With yield 10 and the worked
                    // inputs, 10 * 0.995 - 3 - 0.2 - 6 = 0.75, so internal cost is 9.25 and the
                    // annualized premium 6.05.
                    margin = double.Parse(oRes.CustomerYield) * (1 - (oReq.Premium / 100)) - oReq.BoardRate - oReq.MMSpread -
                            ((oReq.Premium / oReq.DepositDays) * oReq.DepoYearBasis) + ((0 * oReq.DepoYearBasis) / oReq.DepositDays);

                    internalCost = (double.Parse(oRes.CustomerYield) - margin);
                    premiumAnnualised = internalCost - oReq.BoardRate - oReq.MMSpread;

                    internalCost = Math.Round(internalCost, 2);
                    oRes.PremiumAnnualised = Math.Round(premiumAnnualised, 6).ToString();
                    oRes.MarketPremium = (oReq.Premium - oReq.OptionSpread).ToString();
                    oRes.Margin = Math.Round(ValidateValue(margin.ToString()), 4).ToString();
                }
                else
                {
                    // Outside a margin solve the inputted margin is echoed back unchanged, while
                    // the back-solved margin value is not reported.
                    oRes.Margin = oReq.InputtedMargin;
                }

                oRes.isSolvedSuccessfully = true;
                return oRes;


            }
            catch (Exception x)
            {
                // Margin is not reset here, so it keeps any value set before the failure.
                oRes.CustomerYield = "0";
                oRes.PremiumAnnualised = "0";
                oRes.InternalCost = "0";
                oRes.MarketPremium = "0";

                oRes.isSolvedSuccessfully = false;
                x.ToString();
                return oRes;
            }
        }
        /// <summary>
        /// Turns text into a double, returning 0 instead of throwing for empty, non-numeric, NaN or
        /// infinite input. For example "12.5" gives 12.5, while "1,000" and "NaN" give 0. A null
        /// value fails inside IsNumber and also gives 0, and the catch covers text that IsNumber
        /// accepts but double.Parse rejects, such as a lone "-".
        /// </summary>
        public double ValidateValue(string strValue)
        {
            try
            {

                if (strValue == "") { return 0; }
                if (IsNumber(strValue) == false) { return 0; }
                if (double.IsNaN(double.Parse(strValue))) { return 0; }
                if (double.IsInfinity(double.Parse(strValue))) { return 0; }
                return double.Parse(strValue.Trim());

            }
            catch (Exception x)
            {
                x.ToString();
                return 0;
            }
        }
        /// <summary>
        /// Accepts plain decimal text by pattern alone. The text may hold only digits, dots and
        /// minus signs, at most one dot and at most one minus, and must match the real or integer
        /// shape. "1.5", "-3" and ".5" pass; "5.", "1e5", " 1" and "1-2" fail.
        /// </summary>
        public Boolean IsNumber(string strNumber)
        {
            try
            {
                var objNotNumberPattern = new Regex("[^0-9.-]");
                var objTwoDotPattern = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
                var objTwoMinusPattern = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
                var strValidRealPattern = "^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
                var strValidIntegerPattern = "^([-]|[0-9])[0-9]*$";
                var objNumberPattern = new Regex("(" + strValidRealPattern + ")|(" + strValidIntegerPattern + ")");

                return !objNotNumberPattern.IsMatch(strNumber) && !objTwoDotPattern.IsMatch(strNumber) && !objTwoMinusPattern.IsMatch(strNumber) && objNumberPattern.IsMatch(strNumber);

            }
            catch (Exception x)
            {
                x.ToString();
                return false;
            }
        }
        /// <summary>
        /// Converts a soft tenor into a calendar-day count from the trade date. A plain number is
        /// taken as days already, and a number with a D, W, M or Y suffix (either case) is added to
        /// the trade date so the days in between are counted. Anything unreadable, including an
        /// empty or null tenor, yields 0 through the catch.
        /// </summary>
        public long GetHard_TenorDays(string I_SoftTenor, string I_TransDate)
        {
            //Convert Soft Tenor to Hard Tenor
            string Str_Temp = "";
            long Int_Temp = 0;
            try
            {
                //Soft Tenor given as a plain number of days
                if (IsNumber(I_SoftTenor) == true)
                {
                    // e.g. "30" returns 30 without touching the trade date.
                    return long.Parse(I_SoftTenor);
                }

                // Isolates the unit character; for "3M" this is "M". An empty tenor reaches here
                // and Substring throws, which the catch turns into 0.
                Str_Temp = I_SoftTenor.Substring(I_SoftTenor.Length - 1);

                if (IsNumber(Str_Temp) == false)
                {
                    //DAY/WEEK/MONTH/YEAR ADOPT THIS VALUE TO UPPER CASE
                    Str_Temp = Str_Temp.ToUpper();
                }
                else
                {
                    // Reached for text ending in a digit that IsNumber rejected as a whole, such
                    // as "1.2.3"; long.Parse then throws and the catch returns 0.
                    return long.Parse(I_SoftTenor);
                }

                if (IsNumber(Str_Temp) == false)
                {
                    // Parses everything before the unit: "3M" gives 3, while "ON" tries to parse
                    // "O", throws, and returns 0.
                    Int_Temp = long.Parse(I_SoftTenor.Substring(0, I_SoftTenor.Length - 1));
                    if (IsNumber(System.Convert.ToString(Int_Temp)) == false)
                    {
                        return 0;
                    }
                }

                // The trade date must parse with DateTime.Parse, or the catch returns 0.
                I_TransDate = Core_Date.PelroRioDate(DateTime.Parse(I_TransDate));

                // SELECT THE VALUE USING THE TEMPERORY VARIABLE
                switch (Str_Temp.Trim().ToUpper())
                {
                    // Adding days and subtracting again returns the count itself, e.g. "10D" gives
                    // 10.
                    case "D":
                        {
                            //DAY
                            return System.Convert.ToInt32((Convert.ToDateTime(I_TransDate).AddDays(System.Convert.ToDouble(Int_Temp)) - DateTime.Parse(I_TransDate)).Days);
                        }

                    // e.g. "2W" gives 14.
                    case "W":
                        {
                            //WEEK
                            return System.Convert.ToInt32((Convert.ToDateTime(I_TransDate).AddDays(Int_Temp * 7) - DateTime.Parse(I_TransDate)).Days);
                        }

                    // Month tenors depend on the calendar: the day count is whatever AddMonths
                    // spans from the trade date, so "3M" ranges roughly from 89 to 92.
                    case "M":
                        {
                            //MONTH
                            return System.Convert.ToInt32((Convert.ToDateTime(I_TransDate).AddMonths(System.Convert.ToInt32(Int_Temp)) - DateTime.Parse(I_TransDate)).Days);
                        }

                    // e.g. "1Y" gives 365 or 366 depending on whether a 29 February falls in the
                    // span.
                    case "Y":
                        {
                            //YEAR
                            return System.Convert.ToInt32(((System.Convert.ToDateTime(I_TransDate).AddYears(System.Convert.ToInt32(Int_Temp))) - DateTime.Parse(I_TransDate)).Days);
                        }
                    // Any other unit, such as "3Q", gives 0.
                    default:
                        {
                            return 0;
                        }
                }


            }
            catch (Exception x)
            {
                x.ToString();
                return 0;
            }
        }
        /// <summary>
        /// Reads one curve of Period/Rate points for the requested rate type and linearly
        /// interpolates it at Days. Board rate and MM spread use only the deposit currency and rate
        /// set. The option spread also uses the pair, entity and product, and the RMSP curve uses
        /// both currencies and the entity. No points, an unlisted type or any error returns 0.
        /// </summary>
        public double GetOtherInterestRates(GetOtherInterestRatesFor oRateType, string DepoCcy, string AltCcy, double Days, string RateSetName, string ProductId, string EntityId)
        {

            DataTable dtTempretoryTables;
            System.Collections.Generic.List<double> colXaxis = new System.Collections.Generic.List<double>();
            System.Collections.Generic.List<double> colYaxis = new System.Collections.Generic.List<double>();
            int rowCount = 0;

            try
            {
                var oGetMarketData = new PelroRio_DB_DCI_Market_Data();

                dtTempretoryTables = new DataTable("Rates");
                if (oRateType == GetOtherInterestRatesFor.BOARDRATE)
                {
                    dtTempretoryTables = oGetMarketData.GetOtherInterestRates_FDRT(DepoCcy, RateSetName);
                }
                else if (oRateType == GetOtherInterestRatesFor.MMSPREAD)
                {
                    dtTempretoryTables = oGetMarketData.GetOtherInterestRates_MMSP(DepoCcy, RateSetName);
                }
                else if (oRateType == GetOtherInterestRatesFor.OPTIONSPREAD)
                {
                    dtTempretoryTables = oGetMarketData.GetOtherInterestRates_OPSP(DepoCcy, RateSetName, DepoCcy + " - " + AltCcy, EntityId, ProductId);
                }
                else if (oRateType == GetOtherInterestRatesFor.RMSP)
                {
                    dtTempretoryTables = oGetMarketData.GetOtherInterestRates_RMSP(DepoCcy, AltCcy, EntityId);
                }
                rowCount = 0;
                for (int i = 0; i <= dtTempretoryTables.Rows.Count - 1; i++)
                {
                    // Null Period or Rate cells count as 0 rather than being skipped, so such a
                    // row still adds a point at period 0 or with rate 0.
                    colXaxis.Add(Double.Parse(dtTempretoryTables.Rows[i]["Period"] == DBNull.Value ? "0" : dtTempretoryTables.Rows[i]["Period"].ToString()));
                    colYaxis.Add(Double.Parse(dtTempretoryTables.Rows[i]["Rate"] == DBNull.Value ? "0" : dtTempretoryTables.Rows[i]["Rate"].ToString()));
                    rowCount = rowCount + 1;
                }


                if (rowCount > 0)
                {
                    return GetInterpolatedResult(colXaxis.ToArray(), colYaxis.ToArray(), Days, "LINEAR");
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception x)
            {
                x.ToString();
                return 0;
            }
            finally
            {
                // These assignments only clear the method's own copies of the parameters;
                // arguments are passed by value, so the caller's variables are unaffected.
                DepoCcy = null;
                AltCcy = null;
                Days = 0;
                RateSetName = null;
                ProductId = null;
                EntityId = null;
            }
        }
        /// <summary>
        /// Wraps the board-rate interpolation routine, taking the point counts from the array
        /// lengths. Any exception from the routine returns 0.
        /// </summary>
        public double GetInterpolatedResult(double[] X_Axis, double[] Y_Axis, double TargetValue, string I_InterpolationType)
        {

            try
            {
                var oMath = new PelroRioMath();

                var oReq = new BoardRate_InterpolationRequest();
                var oRes = new BoardRate_InterpolationResponse();

                oReq.MethodUsed = I_InterpolationType;
                oReq.X = X_Axis;
                oReq.Y = Y_Axis;
                oReq.xCount = X_Axis.Length;
                oReq.yCount = Y_Axis.Length;
                oReq.TgtValue = TargetValue;

                oRes = oMath.BoardRateInterpolation(oReq);


                return oRes.BoardRate;

            }
            catch (Exception x)
            {
                x.ToString();
                return 0;
            }
        }
        /// <summary>
        /// Builds a single-strike vol query request and translates its status into volatility,
        /// rates and delta for the caller through ref parameters. For a call, the pair is quoted
        /// deposit-alternate; for a put it is reversed. The IRDepo and IRAlt results are mapped
        /// back to deposit/alternate orientation. Each failure status and any exception leaves
        /// placeholder values, a message and a false result.
        /// </summary>
        public bool GetDetailsFromVolQuery(string EntityID, string LoginID, string DepoCcy, string AltCcy, string CallPut, double dExpiryDays, double dMaturityDays, double dForwardDays, double SpotRate, double StrikeRate, double DepoYearBasis, double AltYearBasis, string NotionalAmount, string ProductId, string OptionType, double dTenor, string AuthenticationMode, ref System.String Volatility, ref System.String Volatility_NonRounded, ref System.String IRDepo, ref System.String IRAlt, ref System.Double IRDepo_Compounded, ref System.Double IRAlt_Compounded, ref System.String Delta, ref System.String BidVol, ref System.String ReturnMessage, ref System.Boolean isVolDataFetchSuccessfully)
        {

            isVolDataFetchSuccessfully = false;
            var returnBool = false;
            var VolSourceMode = "SMILE";
            // Each vol setting falls back to a default when configuration is blank, and EntityID
            // must parse as an integer or these reads throw before the try block begins.
            var TSDFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GetVolSourceMode", Convert.ToInt32(EntityID), "");
            if (TSDFlag == "")
            {
                TSDFlag = "DCD";
            }
            string volType1 = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolatilitySourceType", Convert.ToInt32(EntityID), "");
            if (volType1 == "")
            {
                volType1 = "BID";
            }
            string volatilityRoundingDecimals = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolatilityRoundingDecimals", Convert.ToInt32(EntityID), "");
            if (volatilityRoundingDecimals == "")
            {
                volatilityRoundingDecimals = "6";
            }
            var dcdden_IRCompoundingUsing365Basis = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_IRCompoundingUsing365Basis", Convert.ToInt32(EntityID), "");
            var dcdDcd_BackwardCompatibilityEnabled = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_BackwardCompatibilityEnabled", Convert.ToInt32(EntityID), "");
            double params11 = 0;
            double params22 = 0;

            string dccy = DepoCcy + " - " + AltCcy;
            string CP = CallPut;

            string SD_flag = "STRIKE";
            // The routine takes fixed-size arrays, but StrikeCount is 1, so only index 0 of the
            // strike, day and misc arrays is filled.
            Double[] VolQueryStrikeRates = new Double[10];
            Double[] IR1 = new Double[10];
            Double[] IR2 = new Double[10];
            string Interpolation_Method = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolInterpolationMethod", Convert.ToInt32(EntityID), "");
            if (Interpolation_Method == "")
            {
                Interpolation_Method = "T5";
            }
            string IR_Interpolation_Method = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IRMethodToUseForInterpolation", Convert.ToInt32(EntityID), "");
            if (IR_Interpolation_Method == "")
            {
                IR_Interpolation_Method = "LINEAR";
            }
            string VolqueryMethodType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolQueryMethodType", Convert.ToInt32(EntityID), "");
            if (VolqueryMethodType == "")
            {
                VolqueryMethodType = "1";
            }
            string inputActivateFlag = "YYYYYYYYYYYYYY";
            Double[] inFixingDays = new Double[10];
            Double[] inForwardDays = new Double[10];
            Double[] inMaturityDays = new Double[10];
            Int32 Dbl_StrikeCount = 1;
            string inputBidAskATMVolSpread = "SMILE";
            Double[] inputIR1 = new Double[10];
            Double[] inputIR2 = new Double[10];
            Double[] outputATMVol = new Double[10];
            Double[] outputRRVol = new Double[10];
            Double[] outputBTFLYVol = new Double[10];
            Double[] VolQueryVolatilityBidAsk1 = new Double[10];
            Double[] outSD = new Double[10];
            Double[] outputSTFLYVol1 = new Double[10];
            Double[] outputAtm_Vol_F1 = new Double[10];
            Double[] outputBidBTFLYVol = new Double[10];
            Double[] outputAskBTFLYVol = new Double[10];
            Double[] outputBidRRVol = new Double[10];
            Double[] outputAskRRVol = new Double[10];
            Double[] Vol_Out1 = new Double[3000];
            Double[] Strikes1 = new Double[3000];
            var inputSpread2 = "";
            var SystemStartTime = "";
            var SystemEndTime = "";
            var AP_Mode = "";
            var AP_Path = "";
            var APUserName = LoginID;
            var InputCustBuySell = "";
            var ID_1 = "";
            var ID_2 = EntityID;
            var ID_3 = "NO";
            double Misc1 = 0;
            Double[] Misc2 = new Double[10];
            Misc2[0] = 0;
            Double Rate_Interpolation_Basis = 0;
            string LogFile = "";
            double tempnotional = 0;
            Double miscnotional;

            var oMath = new PelroRioMath();

            var oReq = new VolqueryRequest();
            var oRes = new VolqueryResponse();
            try
            {
                var VolqueryTenorMatch = true;
                string volAccountingMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumBasedSpreadingApplicableLeg", Convert.ToInt32(EntityID), "");
                // The configured leg decides only the last character of the 14-character base
                // flag; any unlisted value behaves like "FAR".
                switch (volAccountingMethod)
                {
                    case "FAR":
                        inputActivateFlag = "YYYYYYYYYYYYYY";
                        break;
                    case "MAIN":
                        inputActivateFlag = "YYYYYYYYYYYYYN";
                        break;
                    case "BOTH":
                        inputActivateFlag = "YYYYYYYYYYYYYN";
                        break;
                    default:
                        inputActivateFlag = "YYYYYYYYYYYYYY";
                        break;
                }

                VolQueryStrikeRates[0] = StrikeRate;
                inFixingDays[0] = dExpiryDays;
                inForwardDays[0] = dForwardDays;
                inMaturityDays[0] = dMaturityDays;
                // Orientation also decides which basis goes first. A flag that is neither "CALL"
                // nor "PUT" keeps the deposit-alternate pair but leaves both bases at 0.
                if (CP == "CALL")
                {
                    dccy = DepoCcy + " - " + AltCcy;
                    params11 = DepoYearBasis;
                    params22 = AltYearBasis;
                }
                else if (CP == "PUT")
                {
                    dccy = AltCcy + " - " + DepoCcy;
                    params11 = AltYearBasis;
                    params22 = DepoYearBasis;
                }
                Volatility_NonRounded = "0";
                double adjustedSpread = 0;
                // Two characters are appended, so the request flag is 16 characters. The final one
                // is "Y" only for "WINDOWS" authentication, and DCI_Pricing passes an empty mode.
                inputActivateFlag = inputActivateFlag + "N"; //Mid Flag
                if (AuthenticationMode == "WINDOWS")
                {
                    inputActivateFlag = inputActivateFlag + "Y";
                }
                else
                {
                    inputActivateFlag = inputActivateFlag + "N";
                }

                oReq.AP_Mode = AP_Mode;
                oReq.AP_Path = AP_Path;
                oReq.AP_User = APUserName;
                oReq.inputCustBuySellFlag = InputCustBuySell;
                oReq.ID_1 = ID_1;
                oReq.ID_2 = ID_2;
                oReq.ID_3 = ID_3;
                oReq.inputActivateFlag = inputActivateFlag;
                oReq.inputBidAsk_ATMVol_Spread = inputBidAskATMVolSpread;
                oReq.inputCcy1Basis = params11;
                oReq.inputCcy2Basis = params22;
                oReq.inputCcyPair = dccy;
                oReq.inputCPFlag = CP;
                oReq.inputExpiryDays = dExpiryDays;
                oReq.inputFixing_Days = inFixingDays;
                oReq.inputForward_Days = inForwardDays;
                oReq.inputInterpolationMethod = Interpolation_Method;
                oReq.inputIR_Interpolation_Method = IR_Interpolation_Method;
                oReq.inputIR1 = inputIR1;
                oReq.inputIR2 = inputIR2;
                oReq.inputMisc1 = Misc1;
                oReq.inputMisc2 = Misc2;
                oReq.inputSDFlag = SD_flag;
                oReq.inputSDValue = VolQueryStrikeRates;
                oReq.inputSpot = SpotRate;
                oReq.inputTSDFlag = TSDFlag;
                oReq.inputVolType = VolSourceMode;
                oReq.LogFile = LogFile;
                oReq.Rate_Interpolation_Basis = Rate_Interpolation_Basis;
                oReq.SS_IP = SystemStartTime;
                oReq.SS_OS = SystemEndTime;
                oReq.SS_Time = SystemStartTime;
                oReq.StrikeCount = Dbl_StrikeCount;
                oReq.notional = Convert.ToDouble(NotionalAmount);
                miscnotional = Convert.ToDouble(NotionalAmount);
                oReq.USDNotional = miscnotional;
                oReq.adjustedSpread = adjustedSpread;
                oReq.inputMaturity_Days = inMaturityDays;
                oReq.VolqueryMethodType = VolqueryMethodType;

                oRes = new VolQuery.VolQuery().PelroRio_VolQuery(oReq);



                ProcessStatus intResponseFlag = oRes.ResponseFlag;

                switch (intResponseFlag)
                {
                    // Every failure status, like the default case, fills the same placeholders:
                    // volatility 0.000001, zero rates and delta. They differ only in
                    // ReturnMessage, and because the result is false DCI_Pricing stops before
                    // these values are priced.
                    case ProcessStatus.EXCEED_QUOTED_TENOR:
                        {
                            //Quoted Tenor Exceeded - Vol not fetched so return 0.000001
                            IRDepo = "0";
                            IRAlt = "0";
                            IRDepo_Compounded = 0;
                            IRAlt_Compounded = 0;
                            Volatility_NonRounded = "0.000001";
                            Volatility = Volatility_NonRounded;
                            BidVol = "0.000001";
                            Delta = "0";
                            ReturnMessage = "Vol Query: Quoted Tenor exceeded (" + dccy + ")";
                            isVolDataFetchSuccessfully = false;
                            returnBool = false;
                            break;
                        }
                    case ProcessStatus.NO_STANDARD_REVERSE:
                        {
                            //No Standard/Reverse - Vol not fetched so return 0.000001
                            IRDepo = "0";
                            IRAlt = "0";
                            IRDepo_Compounded = 0;
                            IRAlt_Compounded = 0;
                            Volatility_NonRounded = "0.000001";
                            Volatility = Volatility_NonRounded;
                            BidVol = "0.000001";
                            Delta = "0";
                            ReturnMessage = "Vol Query: No standard/Reverse (" + dccy + ")";
                            isVolDataFetchSuccessfully = false;
                            returnBool = false;
                            break;
                        }
                    case ProcessStatus.NO_DATA_IN_DATABASE:
                        {
                            //Set-up Error - Vol not fetched so return 0.000001
                            IRDepo = "0";
                            IRAlt = "0";
                            IRDepo_Compounded = 0;
                            IRAlt_Compounded = 0;
                            Volatility_NonRounded = "0.000001";
                            Volatility = Volatility_NonRounded;
                            BidVol = "0.000001";
                            Delta = "0";
                            ReturnMessage = "Vol Query: Setup Error (" + dccy + ")";
                            isVolDataFetchSuccessfully = false;
                            returnBool = false;
                            break;
                        }
                    case ProcessStatus.VOLS_NOT_PUBLISHED:
                        {
                            //Volatilities not Published - Vol not fetched so return 0.000001
                            IRDepo = "0";
                            IRAlt = "0";
                            IRDepo_Compounded = 0;
                            IRAlt_Compounded = 0;
                            Volatility_NonRounded = "0.000001";
                            Volatility = Volatility_NonRounded;
                            BidVol = "0.000001";
                            Delta = "0";
                            ReturnMessage = "Vol Query: Vols not published (" + dccy + ")";
                            isVolDataFetchSuccessfully = false;
                            returnBool = false;
                            break;
                        }
                    case ProcessStatus.NEGATIVE_VARIANCE:
                        {
                            //Sum Variance is negative - Vol not fetched so return 0.000001
                            IRDepo = "0";
                            IRAlt = "0";
                            IRDepo_Compounded = 0;
                            IRAlt_Compounded = 0;
                            Volatility_NonRounded = "0.000001";
                            Volatility = Volatility_NonRounded;
                            BidVol = "0.000001";
                            Delta = "0";
                            ReturnMessage = "Vol Query: Sum variance Negative (" + dccy + ")";
                            isVolDataFetchSuccessfully = false;
                            returnBool = false;
                            break;
                        }
                    case ProcessStatus.PS_UNSUCCESSFUL:
                        {
                            //Unable to Fetch Vol Query details
                            IRDepo = "0";
                            IRAlt = "0";
                            IRDepo_Compounded = 0;
                            IRAlt_Compounded = 0;
                            Volatility_NonRounded = "0.000001";
                            Volatility = Volatility_NonRounded;
                            BidVol = "0.000001";
                            Delta = "0";
                            ReturnMessage = "Vol Query: Unable to fetch Volquery details (" + dccy + ")";
                            isVolDataFetchSuccessfully = false;
                            returnBool = false;
                            break;
                        }
                    case ProcessStatus.PS_SUCCESSFUL:
                        {
                            //Vol data setup is OK
                            if (CP == "CALL")
                            {
                                // The vol query returns rates in pair order, so for a put the two
                                // are swapped back to give deposit and alternate rates.
                                IRDepo = oRes.inputIR1[0].ToString();
                                IRAlt = oRes.inputIR2[0].ToString();
                            }
                            else if (CP == "PUT")
                            {
                                IRDepo = oRes.inputIR2[0].ToString();
                                IRAlt = oRes.inputIR1[0].ToString();
                            }
                            // A NaN bid volatility is reported as "0" instead of the text "NaN".
                            BidVol = oRes.Output_Bid_Vol_PC[0].ToString().Trim().ToUpper() == "NAN" ? "0" : oRes.Output_Bid_Vol_PC[0].ToString();

                            // The configured source picks the mid, bid or ask figure. An
                            // unrecognized type leaves the "0" set earlier, which the floor below
                            // lifts to 0.000001.
                            switch (volType1)
                            {
                                case "MID":
                                    Volatility_NonRounded = oRes.Output_Mid_Vol_PC[0].ToString().Trim().ToUpper() == "NAN" ? "0" : oRes.Output_Mid_Vol_PC[0].ToString();
                                    break;
                                case "BID":
                                    Volatility_NonRounded = oRes.Output_Bid_Vol_PC[0].ToString().Trim().ToUpper() == "NAN" ? "0" : oRes.Output_Bid_Vol_PC[0].ToString();
                                    break;
                                case "ASK":
                                    Volatility_NonRounded = oRes.Output_Ask_Vol_PC[0].ToString().Trim().ToUpper() == "NAN" ? "0" : oRes.Output_Ask_Vol_PC[0].ToString();
                                    break;
                            }

                            // Commas are stripped only for this comparison. Zero or negative
                            // volatility is replaced by 0.000001, so a successful result never
                            // carries a non-positive volatility.
                            Volatility_NonRounded = double.Parse(Volatility_NonRounded.Trim().Replace(",", "")) <= 0 ? "0.000001" : Volatility_NonRounded;
                            Volatility = Volatility_NonRounded;
                            // Both rates are compounded over the forward days, each on its own
                            // currency's year basis.
                            IRDepo_Compounded = GetCompoundedIR(dForwardDays, DepoYearBasis, double.Parse(IRDepo), dcdden_IRCompoundingUsing365Basis, dcdDcd_BackwardCompatibilityEnabled);
                            IRAlt_Compounded = GetCompoundedIR(dForwardDays, AltYearBasis, double.Parse(IRAlt), dcdden_IRCompoundingUsing365Basis, dcdDcd_BackwardCompatibilityEnabled);

                            var oPAEY_DeltaNR = new DeltaCalc_Request();
                            var oPAEY_DeltaRs = new DeltaCalc_Response();

                            oPAEY_DeltaNR.CPFlag = (CP.Substring(0, 1));
                            // For a 360-basis deposit against a 365-basis alternate, the deposit
                            // rate is restated on 365 days for the delta, e.g. 5 becomes 5 *
                            // 360/365 = 4.9315. This uses the unswapped bases even for puts.
                            if (DepoYearBasis == (360) && AltYearBasis == (365))
                            {
                                oPAEY_DeltaNR.IR2 = IRAlt_Compounded * (1);
                                oPAEY_DeltaNR.IR1 = IRDepo_Compounded * (DepoYearBasis / 365.00);
                            }
                            else
                            {
                                oPAEY_DeltaNR.IR1 = IRDepo_Compounded;
                                oPAEY_DeltaNR.IR2 = IRAlt_Compounded;
                            }
                            oPAEY_DeltaNR.OptionDays = dExpiryDays;
                            oPAEY_DeltaNR.Spot = SpotRate;
                            oPAEY_DeltaNR.Strike = StrikeRate;
                            oPAEY_DeltaNR.Volatility = double.Parse(Volatility_NonRounded);
                            // Option days are converted on a 365-day basis regardless of the
                            // currencies' own bases.
                            oPAEY_DeltaNR.OptionDaysBasisFactor = 365;

                            oPAEY_DeltaRs = oMath.DeltaCalc(oPAEY_DeltaNR);

                            // The delta is reported as a percentage string, e.g. 0.45 becomes
                            // "45".
                            Delta = (oPAEY_DeltaRs.Delta * 100.00).ToString();

                            isVolDataFetchSuccessfully = true;
                            ReturnMessage = "";
                            returnBool = true;
                            break;
                        }
                    default:
                        {
                            IRDepo = "0";
                            IRAlt = "0";
                            IRDepo_Compounded = 0;
                            IRAlt_Compounded = 0;
                            Volatility_NonRounded = "0.000001";
                            Volatility = Volatility_NonRounded;
                            BidVol = "0.000001";
                            Delta = "0";
                            ReturnMessage = "Vol Query: Unable to fetch Volquery details (" + dccy + ")";
                            isVolDataFetchSuccessfully = false;
                            returnBool = false;
                            break;
                        }
                }
            }
            catch (Exception x)
            {
                // Any exception sets the same placeholders as a failure status, so DCI_Pricing
                // stops on the false result.
                x.ToString();
                IRDepo = "0";
                IRAlt = "0";
                IRDepo_Compounded = 0;
                IRAlt_Compounded = 0;
                Volatility_NonRounded = "0.000001";
                Volatility = Volatility_NonRounded;
                BidVol = "0.000001";
                Delta = "0";
                ReturnMessage = "Vol Query: Quoted Tenor exceeded (" + dccy + ")";
                isVolDataFetchSuccessfully = false;
                returnBool = false;

            }
            finally
            {
                // These assignments clear only the method's own locals and by-value parameters;
                // the ref outputs set above are untouched and reach the caller.
                VolSourceMode = null;
                TSDFlag = null;
                dccy = null;
                CP = null;
                params11 = 0;
                params22 = 0;
                SD_flag = null;

                VolQueryStrikeRates = null;
                IR1 = null;
                IR2 = null;
                dExpiryDays = 0;
                SpotRate = 0;
                Interpolation_Method = null;
                IR_Interpolation_Method = null;
                inputActivateFlag = null;

                inFixingDays = null;
                inForwardDays = null;
                inMaturityDays = null;
                Dbl_StrikeCount = 0;

                inputBidAskATMVolSpread = null;
                inputIR1 = null;
                inputIR2 = null;
                outputATMVol = null;
                outputRRVol = null;
                outputBTFLYVol = null;
                VolQueryVolatilityBidAsk1 = null;
                outSD = null;
                outputSTFLYVol1 = null;
                outputAtm_Vol_F1 = null;
                outputBidBTFLYVol = null;
                outputAskBTFLYVol = null;
                outputBidRRVol = null;
                outputAskRRVol = null;
                Vol_Out1 = null;
                Strikes1 = null;
                inputSpread2 = null;
                SystemStartTime = null;
                SystemEndTime = null;
                AP_Mode = null;
                AP_Path = null;
                APUserName = null;
                InputCustBuySell = null;
                ID_1 = null;
                ID_2 = null;
                ID_3 = null;

                Misc1 = 0;
                Misc2 = null;
                Rate_Interpolation_Basis = 0;
                LogFile = null;
                tempnotional = 0;
                miscnotional = 0;

                oMath = null;

                tempnotional = 0;
            }

            return returnBool;
        }
        /// <summary>
        /// Compounds an annualized rate over Time_Days by one of two PelroRioMath routines, chosen
        /// by the 365-basis setting. Any exception returns 0.
        /// </summary>
        public double GetCompoundedIR(double Time_Days, double YearBasis, double IR_Annualized, bool DCDDEN_IRCompoundingUsing365Basis, bool DCDDEN_BackwardCompatibilityEnabled, string SourceFunction = "")
        {
            try
            {
                var oMath = new PelroRioMath();

                var oReqIrComp = new IR_Compounding_YearBasisRequest();
                var oResIrComp = new IR_Compounding_YearBasis_Response();

                var oReqIrCompNew = new IR_Compounding_365BasisRequest();
                var oResIrCompNew = new IR_Compounding_365Basis_Response();

                if (DCDDEN_BackwardCompatibilityEnabled == true && SourceFunction == "")
                {
                    // Backward-compatibility mode applies only when no SourceFunction is given. It
                    // rescales the days by basis/365, e.g. 73 days on a 360 basis becomes 72, and
                    // rounds the rate to six places first.
                    Time_Days = Time_Days / 365 * YearBasis;
                    IR_Annualized = Math.Round(IR_Annualized, 6);
                }

                if (DCDDEN_IRCompoundingUsing365Basis)
                {
                    oReqIrCompNew.IR_Annualized = IR_Annualized;
                    oReqIrCompNew.T_day = Time_Days;
                    oReqIrCompNew.YearBasis = YearBasis;
                    return oMath.IR_Compounding_365Basis(oReqIrCompNew).Coumponded_IR;
                }
                else
                {
                    oReqIrComp.IR_Annualized = IR_Annualized;
                    oReqIrComp.T_day = Time_Days;
                    oReqIrComp.YearBasis = YearBasis;
                    return oMath.IR_Compounding_YearBasis(oReqIrComp).Coumponded_IR;
                }



            }
            catch (Exception x)
            {
                x.ToString();
                return 0;
            }
        }

        /// <summary>
        /// Computes a premium percentage and premium amount from a target customer yield, the board
        /// rate, MM spread and inputted margin. Unrounded values are kept alongside the six-place
        /// premium and two-place amount. Any exception zeroes all four figures and puts the
        /// exception text into ErrorMessage.
        /// </summary>
        public DC_DCIPricing_CalcPremiumUsingCustomerYield_Response DCI_Pricing_CalcPremiumUsingCustomerYield(DC_DCIPricing_CalcPremiumUsingCustomerYield_Request oReq)
        {
            var oRes = new DC_DCIPricing_CalcPremiumUsingCustomerYield_Response();

            oRes.isSolvedSuccessfully = false;

            try
            {
                // Worked case: yield 10, board rate 3, MM spread 0.2, margin 0.5, basis 360 and 30
                // days give (10 - 3.7) / (10 + 12) = 0.286364 after rounding to six places.
                oRes.PremiumUnrounded = (oReq.InputtedCustomerYield - (oReq.BoardRate + oReq.MMSpread + oReq.InputtedMargin)) /
                                (oReq.InputtedCustomerYield + (oReq.DepoYearBasis / oReq.DepositDays));

                double premAmount = 0;
                // The amount base is the deposit amount plus its two-place rounded interest at the
                // customer yield over the deposit days; the premium amount is that base times the
                // unrounded premium.
                premAmount = (Math.Round(oReq.DepoAmount * oReq.InputtedCustomerYield * oReq.DepositDays / oReq.DepoYearBasis, 2)) + oReq.DepoAmount;
                oRes.PremiumAmountUnrounded = premAmount * oRes.PremiumUnrounded;


                oRes.Premium = Math.Round(oRes.PremiumUnrounded, 6);
                oRes.PremiumAmount = Math.Round(oRes.PremiumAmountUnrounded, 2);

                oRes.isSolvedSuccessfully = true;
                return oRes;

            }
            catch (Exception x)
            {
                oRes.Premium = 0;
                oRes.PremiumUnrounded = 0;

                oRes.PremiumAmount = 0;
                oRes.PremiumAmountUnrounded = 0;
                oRes.ErrorMessage = x.ToString();

                oRes.isSolvedSuccessfully = false;
                return oRes;
            }
        }
    }

}
