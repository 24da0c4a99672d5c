/*
 * Reads per-entity settings for bond calculation through one configuration reader, and substitutes
 * a fixed default whenever the stored text is empty. Every getter follows the same steps: it asks
 * the reader for one key scoped by EntityID, compares the result with string.Empty, and returns
 * either the stored text or the default. Flag settings come back as strings such as "Y" or "N".
 * The rounding getters convert the final text to int. Nothing is cached, so each call goes back to
 * the reader.
 */
using PelroRio.Services.Configuration;
using System;
namespace PelroRio.Services.BondCalculation.ConfigurationFunctions
{
    public class ConfigurationFunctions
    {
        /// <summary>
        /// Created once in the constructor and shared by every getter. No getter reassigns it, so
        /// one reader serves all lookups for the lifetime of this object.
        /// </summary>
        PelroRioConfigurationProviderService oConfigReader;

        public ConfigurationFunctions()
        {
            oConfigReader = new PelroRioConfigurationProviderService();
        }
        /// <summary>
        /// Only an exactly empty string triggers the default. A null result fails the equality test
        /// and is returned as null. Whitespace such as " " is not empty, so it passes through
        /// unchanged. The same holds for every string getter below.
        /// </summary>
        public string GetCallableBondConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("CallableBondConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "Y";
            }
            return _sVal;
        }

        public string GetLogFilePath(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("LogFilePath", EntityID);
            if (_sVal == string.Empty)
            {
                // The verbatim string keeps the backslashes literal. A stored path is returned as
                // it is, with no check that it exists.
                _sVal = @"C:\PelroRio_SOA\dat\Logs\BondPricingLogs";
            }
            return _sVal;
        }

        public string GetAdvacnedSpreadRulesConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("AdvancedSpreadConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "Y";
            }
            return _sVal;
        }

        public string GetELNSpreadSetupConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("ELNSpreadSetupConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "N";
            }
            return _sVal;
        }

        public string GetPerpetualSettlementDateConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("PerpetualSettlementDateConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                // The default date is plain text in day-monthname-year form. Nothing is parsed
                // here, so a stored value in another format reaches callers unchanged.
                _sVal = "29-Jan-2049";
            }
            return _sVal;
        }

        public string UseSpreadFromInputConfig(int EntityID)
        {
            string _sVal = string.Empty;

            _sVal = oConfigReader.GetTextValue("UseSpreadFromInputConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "Y";
            }
            return _sVal;
        }

        public string UseSpreadAsPercentConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("UseSpreadAsPercentConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "Y";
            }
            return _sVal;
        }

        /// <summary>
        /// Defaulting happens before conversion. Empty text gives 4, and "3" gives 3. Non-numeric
        /// text makes Convert.ToInt32 throw FormatException. A null result converts to 0 rather
        /// than to the default.
        /// </summary>
        public int GetDisplayPriceDecimalRoundingConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("PriceDecimalRoundingConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "4";
            }
            return Convert.ToInt32(_sVal);
        }

        /// <summary>
        /// Same conversion rules as the price rounding getter, but the default is 6 decimals
        /// instead of 4. Empty text gives 6.
        /// </summary>
        public int GetDisplayYieldDecimalRoundingConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("YieldDecimalRoundingConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "6";
            }
            return Convert.ToInt32(_sVal);
        }

        public string GetUserGroupSpreadSetupConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("UserGroupSpreadSetupConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "N";
            }
            return _sVal;
        }
        public string GetFirstCouponDiscountConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("FirstCouponDiscountConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "N";
            }
            return _sVal;
        }
        public string GetRestCouponDiscountConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("RestCouponDiscountConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "N";
            }
            return _sVal;

        }

        public string GetFirstCouponTypeConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("FirstCouponTypeConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "N";
            }
            return _sVal;

        }
        public string GetNextCouponDiscountConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("NextCouponDiscountConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "N";
            }
            return _sVal;

        }
        public string GetSGDCaseConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("SGDCaseConfigValue", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "N";
            }
            return _sVal;

        }
        public string GetBankBaseCcyConfig(int EntityID)
        {
            string _sVal = string.Empty;
            // This key is UseDefaultAsBankBaseCcy. It does not follow the ...ConfigValue naming
            // used by most keys, so a search on that suffix will miss it.
            _sVal = oConfigReader.GetTextValue("UseDefaultAsBankBaseCcy", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "Y";
            }
            return _sVal;
        }

        public string GetBidAskSpread_BPS_YesNoConfig(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("BidAskSpread_BPS_YesNo", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "Y";
            }
            return _sVal;
        }

        /// <summary>
        /// Same int conversion rules as the other rounding getters, with a default of 2. Empty text
        /// gives 2, "abc" throws FormatException, and null gives 0.
        /// </summary>
        public int GetSpreadRounding_BondCalc(int EntityID)
        {
            string _sVal = string.Empty;
            _sVal = oConfigReader.GetTextValue("SpreadRounding_BondCalc", EntityID);
            if (_sVal == string.Empty)
            {
                _sVal = "2";
            }
            return Convert.ToInt32(_sVal);
        }
    }
}
