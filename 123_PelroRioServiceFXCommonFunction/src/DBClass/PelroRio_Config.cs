/*
 * Exposes per-entity settings as typed properties. Each getter asks the shared
 * PELRORIO_ENTITY_CONFIG instance for one named key, scoped by the entity id given to the
 * constructor. Depending on the property, it returns the stored string, a bool from
 * GetBoolConfigValue, or a double parsed here. This class keeps no value beyond its three
 * constructor arguments, so every property read goes back to the shared instance, and once the
 * object is built the properties can be read in any order. Some getters replace an empty result
 * with a default such as LINEAR, R, 2, 0 or HKD, and two return a fixed string without any lookup.
 */
using System; 
using System.Data.SqlClient;
using System.Linq;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Service.FXCommonFunction.DBClass
{
    /// <summary>
    /// A thin typed view over the entity settings store. It holds no per-setting state, so two
    /// instances built with the same entity id read the same values.
    /// </summary>
    class PelroRio_Config
    {
        /// <summary>
        /// Every lookup in this class is scoped by this id, so it is the value that decides which
        /// entity's settings are returned.
        /// </summary>
        int iEntityID;
        string strMode;
        int iProductID;

        /// <summary>
        /// Stores the arguments as given without any lookup or check, so the settings store is
        /// first queried when a property is read.
        /// </summary>
        public PelroRio_Config(int _iEntityID, string _strMode, int _iProductID)
        {
            this.iEntityID = _iEntityID;
            this.strMode = _strMode;
            this.iProductID = _iProductID;
        }

        public string OPTIONCUTLOCATION
        {
            get
            {
                // Returns the stored text unchanged. Every lookup in this class passes the same
                // empty third argument, and what an absent key yields is decided inside
                // GetConfigValue, not here.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OPTIONCUTLOCATION", iEntityID, "");
            }
        }

        public string AllowMultipleOptionCut
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowMultipleOptionCut", iEntityID, "");
            }
        }

        public string DisplayOptionCutMappedToCustomer
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisplayOptionCutMappedToCustomer", iEntityID, "");
            }
        }

        public string DisplayMultipleOptionCutMappedToPair
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisplayMultipleOptionCutMappedToPair", iEntityID, "");
            }
        }

        public string DCDDEN_EnableProductBasedTenorDefinition
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_EnableProductBasedTenorDefinition", iEntityID, "");
            }
        }

        public string UseEntityCcyBasisInCalcutions
        {
            get
            {
                // The key read here carries a DCDDEN_ prefix that the property name lacks, so the
                // store entry must match this string rather than the property name.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_UseEntityCcyBasisInCalcutions", iEntityID, "");
            }
        }

        public string UsePairLevelDeltaHedgeSpotSpread
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UsePairLevelDeltaHedgeSpotSpread", iEntityID, "");
            }
        }

        public string CaptureExternalOptionPositionSystemStaticField1
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExternalOptionPositionSystemStaticField1", iEntityID, "");
            }
        }

        public string DCDDEN_IncludeNDFPairs
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_IncludeNDFPairs", iEntityID, "");
            }
        }

        public string UseProductBasedSystemTradablePairs
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseProductBasedSystemTradablePairs", iEntityID, "");
            }
        }

        public string USE_ENTITY_TRADABLE_SETTLEMENT_DAYS_FOR_VALUE_DAYS
        {
            get
            {
                // Fixed at "Y" with no store lookup, so no entity setting can change it, and
                // callers comparing against "Y" see it as on for every entity.
                return "Y";
            }
        }

        public string UseSpotTwoWayQuote
        {
            get
            {
                // This key is separate from UseSpotTwoWayQuoteForEquivalentAmounts. It comes back
                // as raw text, while that one goes through the bool lookup.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseSpotTwoWayQuote", iEntityID, "");
            }
        }

        public string CLIDEN_UseMidSpotRateForMetal
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CLIDEN_UseMidSpotRateForMetal", iEntityID, "");
            }
        }

        public string DCDMOD_UseNonRoundedSpotRateInCalculations
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDMOD_UseNonRoundedSpotRateInCalculations", iEntityID, "");
            }
        }

        public string DCDConvertNegativeStrikePointsToPositive
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDConvertNegativeStrikePointsToPositive", iEntityID, "");
            }
        }

        public string SpreadYield_Ratio_Based_On
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SpreadYield_Ratio_Based_On", iEntityID, "");
            }
        }

        public bool EnablePrincipalProtection
        {
            get
            {
                // Bool settings go through GetBoolConfigValue, so the rule that turns stored text
                // into true or false lives in that method, not in this class.
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePrincipalProtection", iEntityID, "");
            }
        }

        public double DCDDEN_PrincipalProtectionPct
        {
            get
            {
                string bandInSpr = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_PrincipalProtectionPct", iEntityID, "");
                // Empty text, or any character that fails char.IsNumber, yields 0 instead of a
                // parse error. For example, "5" gives 5.0, while "2.5" or "-1" gives 0 because '.'
                // and '-' are not numbers.
                if (bandInSpr == "" || bandInSpr.All(char.IsNumber) == false)
                {
                    return 0;
                }
                else
                {
                    // Reached only when every character is a number, so the text carries no sign,
                    // decimal point or group separator when it is parsed.
                    return double.Parse(bandInSpr);
                }
            }
        }

        public double Spread_FD_Min
        {
            get
            {
                string bandInSpr = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Spread_FD_Min", iEntityID, "");
                // A blank setting and a setting with a non-digit character both give 0, so a
                // caller cannot tell an unset minimum from one that failed the digit check.
                if (bandInSpr == "" || bandInSpr.All(char.IsNumber) == false)
                {
                    return 0;
                }
                else
                {
                    return double.Parse(bandInSpr);
                }
            }
        }

        public double RM_Spread_Ratio_Max
        {
            get
            {
                string bandInSpr = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RM_Spread_Ratio_Max", iEntityID, "");
                // Whole numbers only. For example, "150" gives 150.0, while "1e2" gives 0 because
                // 'e' fails the digit check before double.Parse is reached.
                if (bandInSpr == "" || bandInSpr.All(char.IsNumber) == false)
                {
                    return 0;
                }
                else
                {
                    return double.Parse(bandInSpr);
                }
            }
        }

        public bool CLI_OverrideSpreadYieldRatioForMinimumRMMargin
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CLI_OverrideSpreadYieldRatioForMinimumRMMargin", iEntityID, "");
            }
        }

        public bool CLIDEN_UseSpotTwoWayQuoteForCommodityCcy
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CLIDEN_UseSpotTwoWayQuoteForCommodityCcy", iEntityID, "");
            }
        }

        public bool CLIDEN_CalculateForwardRateUsingCommodityOfferRate
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CLIDEN_CalculateForwardRateUsingCommodityOfferRate", iEntityID, "");
            }
        }

        public bool UseLocalCcyEquivalentTiersInBoardRate
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseLocalCcyEquivalentTiersInBoardRate", iEntityID, "");
            }
        }

        public bool UseSpotTwoWayQuoteForEquivalentAmounts
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseSpotTwoWayQuoteForEquivalentAmounts", iEntityID, "");
            }
        }

        public bool UseMidSpotForEquivalentAmounts
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseMidSpotForEquivalentAmounts", iEntityID, "");
            }
        }

        public string BankLocalCurrency
        {
            get
            {
                // Read raw with no default. BankLocalCurrencyForNotionalTier reads a different key
                // and falls back to "HKD", so the two can differ for one entity.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", iEntityID, "");
            }
        }

        public bool UseCustomerResidencyInBoardRate
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseCustomerResidencyInBoardRate", iEntityID, "");
            }
        }

        public string TieredBoardRateInterpolation
        {
            get
            {
                string TieredBoardRateInterpolation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TieredBoardRateInterpolation", iEntityID, "");
                // An empty setting falls back to "LINEAR". Any other text is returned as stored,
                // with no upper-casing, unlike several getters further down.
                if (TieredBoardRateInterpolation == "")
                    TieredBoardRateInterpolation = "LINEAR";

                return TieredBoardRateInterpolation;
            }
        }

        public bool UseTierBasedBoardRate
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseTierBasedBoardRate", iEntityID, "");
            }
        }

        public bool RuleCurrencyAppliesToAlternateCurrency
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("RuleCurrencyAppliesToAlternateCurrency", iEntityID, "");
            }
        }

        public bool ValidateSpreadsInDCDQuickEntry
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ValidateSpreadsInDCDQuickEntry", iEntityID, "");
            }
        }

        public bool EnableAdvancedSpreadRulesFeature
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAdvancedSpreadRulesFeature", iEntityID, "");
            }
        }

        public string AmountValidationBaseCurrency
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AmountValidationBaseCurrency", iEntityID, "");
            }
        }

        public string Spread_Amount_Minimum
        {
            get
            {
                // Kept as raw text, unlike Spread_FD_Min, which is parsed to a double with a 0
                // fallback.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Spread_Amount_Minimum", iEntityID, "");
            }
        }

        public string RateInterpolationMethod
        {
            get
            {
                // A constant "LINEAR" with no store lookup. TieredBoardRateInterpolation, by
                // contrast, reads the store and uses "LINEAR" only when the setting is empty.
                return "LINEAR";
            }
        }

        public bool CaptureExceptionsByManagedCenter
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExceptionsByManagedCenter", iEntityID, "");
            }
        }

        public bool EnableTradeRestrictionValidationForAIPB
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableTradeRestrictionValidationForAIPB", iEntityID, "");
            }
        }

        public bool CaptureExceptionByDocumentType
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExceptionByDocumentType", iEntityID, "");
            }
        }

        public bool UseTaxableSlab
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseTaxableSlab", iEntityID, "");
            }
        }

        public bool UseTaxThreshold
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseTaxThreshold", iEntityID, "");
            }
        }

        public bool DCDDEN_CaptureHighPrecisionDeltaAmount
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_CaptureHighPrecisionDeltaAmount", iEntityID, "");
            }
        }

        public string DCDDEN_DeltaAmountPrecisionValue
        {
            get
            {
                // The precision stays a string here, with no parse or fallback, so turning it into
                // a number is left to whoever reads it.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_DeltaAmountPrecisionValue", iEntityID, "");
            }
        }

        public string OtherAmountRoundingMethod
        {
            get
            {
                // Returned raw with no default or case change, unlike
                // DCDDEN_CustomerYieldRoundingMethod, so a blank setting reaches the caller as an
                // empty string.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OtherAmountRoundingMethod", iEntityID, "");
            }
        }

        public string InterestAmountRoundingMethod
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("InterestAmountRoundingMethod", iEntityID, "");
            }
        }

        public string InterestAmountRoundingMethodForMetal
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("InterestAmountRoundingMethodForMetal", iEntityID, "");
            }
        }

        public bool CalculateSplitInterestWithSpecialLeapYearBasis
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CalculateSplitInterestWithSpecialLeapYearBasis", iEntityID, "");
            }
        }

        public string InterestRoundingAlternateCurrency
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("InterestRoundingAlternateCurrency", iEntityID, "");
            }
        }

        public string OrdinaryInterestAmountRoundingMethod
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OrdinaryInterestAmountRoundingMethod", iEntityID, "");
            }
        }

        public bool DCDQEN_EnableRTCBasedOptionPremium
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDQEN_EnableRTCBasedOptionPremium", iEntityID, "");
            }
        }

        public string BankBaseCurrency
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", iEntityID, "");
            }
        }

        public string BankGlobalCurrency
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankGlobalCurrency", iEntityID, "");
            }
        }

        

        public bool DCDDEN_CalculatePremPayableFromPremRec
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_CalculatePremPayableFromPremRec", iEntityID, "");
            }
        }

        public bool SaveAdditionalFieldsInDcdDeals
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("SaveAdditionalFieldsInDcdDeals", iEntityID, "");
            }
        }

        public bool DCDDEN_UseRoundedOptionPremiumInBackSolve
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_UseRoundedOptionPremiumInBackSolve", iEntityID, "");
            }
        }

        public bool CalculateSplitMarginWithSpecialLeapYearBasis
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CalculateSplitMarginWithSpecialLeapYearBasis", iEntityID, "");
            }
        }


        public bool ShowNetRevenue
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowNetRevenue", iEntityID, "");
            }
        }

        public string PremiumRoundingDecimals
        {
            get
            {
                // Decimal counts come back as text with no default, unlike
                // DCDDEN_InternalCostRoundingDecimalsForDisplay, which falls back to "2" when
                // empty.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumRoundingDecimals", iEntityID, "");
            }
        }

        public string CustomerYieldRoundingDecimals
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerYieldRoundingDecimals", iEntityID, "");
            }
        }

        public bool AllowTaxDefinition
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowTaxDefinition", iEntityID, "");
            }
        }

        public bool DCDMOD_UseMathClassRoundingFunction
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDMOD_UseMathClassRoundingFunction", iEntityID, "");
            }
        }


        public bool ShowNetRevenueInBankBaseCurrency
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowNetRevenueInBankBaseCurrency", iEntityID, "");
            }
        }

        public string DCDDEN_CustomerYieldRoundingMethod
        {
            get
            {
                string DCDDEN_CustomerYieldRoundingMethod = "";

                // Upper-casing happens before the empty check, so a stored "r" or "R" both come
                // back as "R", and a blank setting also becomes "R".
                DCDDEN_CustomerYieldRoundingMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_CustomerYieldRoundingMethod", iEntityID, "").ToUpper();
                if (DCDDEN_CustomerYieldRoundingMethod == "")
                    DCDDEN_CustomerYieldRoundingMethod = "R";

                return DCDDEN_CustomerYieldRoundingMethod;
            }
        }

        public string DCDDEN_InternalCostRoundingDecimalsForDisplay
        {
            get
            {
                string DCDDEN_InternalCostRoundingDecimalsForDisplay = "";

                DCDDEN_InternalCostRoundingDecimalsForDisplay = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_InternalCostRoundingDecimalsForDisplay", iEntityID, "");
                // The default "2" is returned as text, and a stored value is passed through
                // without any digit check, so callers do their own parsing.
                if (DCDDEN_InternalCostRoundingDecimalsForDisplay == "")
                    DCDDEN_InternalCostRoundingDecimalsForDisplay = "2";

                return DCDDEN_InternalCostRoundingDecimalsForDisplay;
            }
        }

        public string SupportEntityMarginInPercentage
        {
            get
            {
                string SupportEntityMarginInPercentage = "";

                SupportEntityMarginInPercentage = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SupportEntityMarginInPercentage", iEntityID, "");
                // Defaults to "0" when empty. Stored text is returned as is, with no digit check
                // or case change, unlike the double-valued spread getters above.
                if (SupportEntityMarginInPercentage == "")
                    SupportEntityMarginInPercentage = "0";

                return SupportEntityMarginInPercentage;
            }
        }

        public bool UseNotionalTierBasedSpreadForBoardRate
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseNotionalTierBasedSpreadForBoardRate", iEntityID, "");
            }
        }

        public string JPYCurrencyDefaultFDRateIfLessThanZero
        {
            get
            {
                string JPYCurrencyDefaultFDRateIfLessThanZero = "";

                // Upper-cased like the rounding-method getter, so a stored value comes back in
                // capitals. An empty setting stays an empty string.
                JPYCurrencyDefaultFDRateIfLessThanZero = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("JPYCurrencyDefaultFDRateIfLessThanZero", iEntityID, "").ToUpper();
                if (JPYCurrencyDefaultFDRateIfLessThanZero == "")
                    JPYCurrencyDefaultFDRateIfLessThanZero = "";

                return JPYCurrencyDefaultFDRateIfLessThanZero;
            }
        }

        public string AllCurrencyDefaultFDRateIfLessThanZero
        {
            get
            {
                string AllCurrencyDefaultFDRateIfLessThanZero = "";

                // Handled the same way as the JPY getter: stored text is upper-cased, and an empty
                // setting is passed through as an empty string.
                AllCurrencyDefaultFDRateIfLessThanZero = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllCurrencyDefaultFDRateIfLessThanZero", iEntityID, "").ToUpper();
                if (AllCurrencyDefaultFDRateIfLessThanZero == "")
                    AllCurrencyDefaultFDRateIfLessThanZero = "";

                return AllCurrencyDefaultFDRateIfLessThanZero;
            }
        }

        public bool DCDDEN_UseMaxofActualVsDefaultBoardRate
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_UseMaxofActualVsDefaultBoardRate", iEntityID, "");
            }
        }

        public bool UseNotionalTierBasedSpreadForPremium
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseNotionalTierBasedSpreadForPremium", iEntityID, "");
            }
        }

        public string BankLocalCurrencyForNotionalTier
        {
            get
            {
                string BankLocalCurrencyForNotionalTier = "";

                // Upper-cased first, then set to "HKD" when blank. So a stored "usd" reads as
                // "USD", and an empty setting reads as "HKD".
                BankLocalCurrencyForNotionalTier = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrencyForNotionalTier", iEntityID, "").ToUpper();
                if (BankLocalCurrencyForNotionalTier == "")
                    BankLocalCurrencyForNotionalTier = "HKD";

                return BankLocalCurrencyForNotionalTier;
            }
        }

        public string OPTDEN_StickStrikeRateOrPipsBasedOnLastEdited
        {
            get
            {
                // Returned raw with no default or case change, so its accepted values are decided
                // by the code that reads this property.
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OPTDEN_StickStrikeRateOrPipsBasedOnLastEdited", iEntityID, "");
            }
        }

        public string OPTConvertNegativeStrikePointsToPositive
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OPTConvertNegativeStrikePointsToPositive", iEntityID, "");
            }
        }
    }
}
