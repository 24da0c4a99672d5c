/*
 * Reads per-entity settings by key from the configuration provider and turns them into typed
 * values. Text settings fall back to a fixed default only when the provider returns exactly an
 * empty string. Flag settings are true only when the value starts with "Y". The two FD-rate
 * settings are returned as read, with no default. The provider is created in the constructor and
 * kept in a public field, so every getter reads through whatever instance that field holds.
 */
using System;

using PelroRio.Services.Common;
using PelroRio.Services.Configuration;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    public class ConfigurationFunctions
    {
        /// <summary>
        /// Public, so callers can replace it, and every getter then reads from the replacement.
        /// </summary>
        public PelroRioConfigurationProviderService oConfigReader;
        
        public ConfigurationFunctions()
        {
            oConfigReader = new PelroRioConfigurationProviderService();
        }
        /// <summary>
        /// Falls back to a fixed local folder only on an empty string; a null from the provider
        /// fails the equality test and is returned as null.
        /// </summary>
        public string GetLogFilePath(int EntityID)
        {
            string logFilePath = String.Empty;
            logFilePath = oConfigReader.GetTextValue("MonteCarloLogFilePath",Convert.ToInt32(EntityID));
            if (logFilePath == String.Empty) {
                logFilePath = "C:\\MonteCarloLogs";
            }
            return logFilePath;
        }

        public string VolTypeForInterpolation(int EntityID)
        {
            string strVolType = string.Empty;
            strVolType = oConfigReader.GetTextValue("VolTypeToUseForInterpolation", EntityID);
            if (strVolType == string.Empty)
            {
                strVolType = "DEFAULT";
            }
            return strVolType;
        }

        public string IRMethodForInterpolation(int EntityID)
        {
            string strIRMethod = string.Empty;
            strIRMethod = oConfigReader.GetTextValue("IRMethodToUseForInterpolation", EntityID);
            if (strIRMethod == string.Empty)
            {
                strIRMethod = "LINEAR";
            }
            return strIRMethod;
        }

        public string GetVolSourceMode(int EntityID)
        {
            string strSourceMode = string.Empty;
            strSourceMode = oConfigReader.GetTextValue("GetVolSourceMode", EntityID);
            if (strSourceMode == string.Empty)
            {
                strSourceMode = "DCD";
            }
            return strSourceMode;
        }

        public string GetVolatilitySurfaceModel(int EntityID)
        {
            string strVolSurface = string.Empty;
            strVolSurface = oConfigReader.GetTextValue("VolatilitySurfaceModel", EntityID);
            if (strVolSurface == string.Empty)
            {
                strVolSurface = "CUBICSPLINE";
            }
            return strVolSurface;
        }

        /// <summary>
        /// An empty value gives 6. Convert.ToInt32 throws FormatException on non-numeric text such
        /// as "six" and returns 0 for a null string.
        /// </summary>
        public int GetVolatilityRoundingDecimal(int EntityID)
        {
            string strVolRoundingDecimal = string.Empty;
            strVolRoundingDecimal = oConfigReader.GetTextValue("DCDDEN_VOLRoundingDecimals", EntityID);
            if (strVolRoundingDecimal == string.Empty)
            {
                strVolRoundingDecimal = "6";
            }
            return Convert.ToInt32(strVolRoundingDecimal);
        }

        /// <summary>
        /// StartsWith is case-sensitive, so "Y" and "Yes" give true while "yes", "N" and "" give
        /// false. A null value throws NullReferenceException. The other flag getters in this class
        /// follow the same rule.
        /// </summary>
        public Boolean GetDCDBackwardsCompatibility(int EntityID)
        {
            String configValue = string.Empty;
            configValue = oConfigReader.GetTextValue("DCDDEN_BackwardCompatibilityEnabled", EntityID);
            if (configValue.StartsWith("Y"))
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        public Boolean GetNotionalTierBasedBoardRateConfig(int EntityID)
        {
            String configValue = string.Empty;
            configValue = oConfigReader.GetTextValue("UseNotionalTierBasedSpreadForBoardRate", EntityID);
            if (configValue.StartsWith("Y"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// With no default here, an empty string reaches the caller, which must decide what an
        /// unset value means.
        /// </summary>
        public String GetAllCurrencyDefaultFDRateLessThanZeroConfig(int EntityID)
        {
            String configValue = string.Empty;
            configValue = oConfigReader.GetTextValue("AllCurrencyDefaultFDRateIfLessThanZero", EntityID);
            return configValue;
        }

        public String GetJPYDefaultFDRateLessThanZeroConfig(int EntityID)
        {
            String configValue = string.Empty;
            configValue = oConfigReader.GetTextValue("JPYCurrencyDefaultFDRateIfLessThanZero", EntityID);
            return configValue;
        }

        public Boolean GetMaxOfActualDefaultBoardRateConfig(int EntityID)
        {
            String configValue = string.Empty;
            configValue = oConfigReader.GetTextValue("UseMaxOfActualDefaultBoardRateConfig", EntityID);
            if (configValue.StartsWith("Y"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Boolean GetDCD365Basis(int EntityID)
        {
            String configValue = string.Empty;
            configValue = oConfigReader.GetTextValue("DCDDEN_IRCompoundingUsing365Basis", EntityID);
            if (configValue.StartsWith("Y"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Boolean GetTierBasedBoardRate(int EntityID)
        {
            String configValue = string.Empty;
            configValue = oConfigReader.GetTextValue("UseTierBasedBoardRate", EntityID);
            if (configValue.StartsWith("Y"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The FXFP getters each return text with its own default. Amounts such as
        /// FXFP_FixingAmountA come back as strings and are not parsed.
        /// </summary>
        public string FXFP_GetClientDirection(int EntityID)
        {
            string strClientDirection = string.Empty;
            strClientDirection = oConfigReader.GetTextValue("FXFP_ClientDirection", EntityID);
            if (strClientDirection == string.Empty)
            {
                strClientDirection = "Buy";
            }
            return strClientDirection;
        }

        public string FXFP_GetFixingAmountA(int EntityID)
        {
            string strFixingAmountA = string.Empty;
            strFixingAmountA = oConfigReader.GetTextValue("FXFP_FixingAmountA", EntityID);
            if (strFixingAmountA == string.Empty)
            {
                strFixingAmountA = "10000";
            }
            return strFixingAmountA;
        }

        public string FXFP_GetFixingAmountB(int EntityID)
        {
            string strFixingAmountB = string.Empty;
            strFixingAmountB = oConfigReader.GetTextValue("FXFP_FixingAmountB", EntityID);
            if (strFixingAmountB == string.Empty)
            {
                strFixingAmountB = "15000";
            }
            return strFixingAmountB;
        }

        public string FXFP_GetSettlementFrequency(int EntityID)
        {
            string strSettlementFrequency = string.Empty;
            strSettlementFrequency = oConfigReader.GetTextValue("FXFP_SettlementFrequency", EntityID);
            if (strSettlementFrequency == string.Empty)
            {
                strSettlementFrequency = "AtMaturity";
            }
            return strSettlementFrequency;
        }

        public string FXFP_GetFixingFrequency(int EntityID)
        {
            string strFixingFrequency = string.Empty;
            strFixingFrequency = oConfigReader.GetTextValue("FXFP_FixingFrequency", EntityID);
            if (strFixingFrequency == string.Empty)
            {
                strFixingFrequency = "Daily";
            }
            return strFixingFrequency;
        }

        public string FXFP_GetPricingModel(int EntityID)
        {
            string strPricingModel = string.Empty;
            strPricingModel = oConfigReader.GetTextValue("FXFP_PricingModel", EntityID);
            if (strPricingModel == string.Empty)
            {
                strPricingModel = "BlackScholes";
            }
            return strPricingModel;
        }

    }
}
