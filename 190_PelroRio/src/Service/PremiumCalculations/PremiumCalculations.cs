using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System;
using System.Text;
using PelroRio.Services.Maths;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using System.Diagnostics;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.Services.VolSurf.VolQuery;
using PelroRio.DataContract.PremiumCalculations;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using PelroRio.Services.WhatIf.Common;
using BeltaBexLtoCS_GMC_Pricing;
using CsharpCMDMonteCarlo;
#pragma warning disable CS0105,CS1591,CS0108

namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>      
    /// Summary description for PremiumCalculation
    /// </summary>      

    public partial class PremiumCalculations : IPremiumCalculations
    {
        public PelroRioMath oPelrorioMath;
        public DatabaseFunctions oDBFunctions;
        public MarketDataFunctions oMarketDataFunctions;
        public PricingFunctions oPricingFunctions;
        public UtilityFunctions oUtilityFunctions;
        public ScheduleGeneration oScheduleGeneration;
        public ScheduleFunctions oScheduleFunctions;
        public MathFunctions oMathFunctions;
        public AssetFunctions oAssetFunctions;
        public ConfigurationFunctions oConfigs;
        public MonteCarloAntitheticCMDLineGreeks oCMDGMC;
        public MonteCarloFunctions oGMC;
        public MonteCarloScenarios oGMCS;
        public HestonMonteCarlo oHGMC;
        public WhatIfFunctions oWhatIf;
        public MonteCarloThreadingClass oGMCDLL;
        public PelriVo_GMCParser oParser;
        public VolQuery oVolsurfVolquery;
        private Logger oLogger;
        public Logger objLog;
        private MyLog LogExecution;
        private string globalUserId;
#if MISSING_IN_CODE
        private AdditionalFunction AF;
#endif
        #region Constructors

        /// <summary>
        /// Builds the shared helpers in dependency order, because each later helper takes earlier
        /// ones in its constructor. The two loggers are created first, so a failure to read the log
        /// settings stops construction before any helper exists.
        /// </summary>
        public PremiumCalculations()
        {
            StringBuilder log = new StringBuilder();
            try
            {
                // When this logger cannot be created, the constructor throws a new exception whose
                // message is only the stack trace, so the original exception type and message are
                // lost to the caller.
                objLog = new Logger("NOUSER", "PRICING", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);
            }
            catch (Exception eError)
            {
                log.Append("Error in path : " + eError.StackTrace);
                throw new Exception(eError.StackTrace.ToString());
            }
            oPelrorioMath = new PelroRioMath();
            oAssetFunctions = new AssetFunctions();
            oScheduleGeneration = new ScheduleGeneration();
            oConfigs = new ConfigurationFunctions();
            oDBFunctions = new DatabaseFunctions();
            oMathFunctions = new MathFunctions();
            // PricingFunctions must be created after math, schedule, database and configuration
            // helpers. MarketDataFunctions in turn needs PricingFunctions, and UtilityFunctions
            // needs MarketDataFunctions, so these lines cannot be reordered.
            oPricingFunctions = new PricingFunctions(oMathFunctions, oScheduleGeneration, oDBFunctions, oConfigs);
            oMarketDataFunctions = new MarketDataFunctions(oDBFunctions, oPricingFunctions, oConfigs, oAssetFunctions, oMathFunctions, oScheduleGeneration);
            oUtilityFunctions = new UtilityFunctions(oMarketDataFunctions, oScheduleGeneration, oDBFunctions);
            oScheduleFunctions = new ScheduleFunctions(oScheduleGeneration);
            oWhatIf = new WhatIfFunctions(oDBFunctions, "NOUSER");

            // oLogger is never set before this point in a new instance, so this branch always
            // runs.
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("NOUSER", "PremiumCalculations", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);
                }
                catch (Exception eError)
                {
                    // Falls back to DEBUG level and INTERNAL format only to record the failure,
                    // then still throws. The fallback reads the same ServiceLogPath, so it can
                    // itself throw if that read was the cause.
                    oLogger = new Logger("NOUSER", "PremiumCalculations", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL", true);
                    oLogger.LogErrorMessage("Exception= " + eError.StackTrace.ToString());
                    throw new Exception(eError.StackTrace.ToString());
                }
            }
            // log only holds text when the first logger failed, and that path has already thrown,
            // so an empty string is written here.
            oLogger.LogErrorMessage(log.ToString());
        }

        #endregion Constructors





        #region PelroRioPricingJSONWraperr Function

        /// <summary>
        /// This method is used as Wraper on Premium caluculation and routes barrier calculator requests to the barrier calculator
        /// </summary>
        /// <param name="InputForPelroRioPremiuminJsonString"></param>
        /// <returns>ResponsePremiumJSONWrapper</returns>
        public ResponsePremiumJSONWrapper PelroRioPricingJSONWraperrFunction(RequestPremiumJSONWrapper InputForPelroRioPremiuminJsonString)
        {
            ResponsePremiumJSONWrapper oResponsePremiumJSONWrapper = new ResponsePremiumJSONWrapper();

            string FinalResult = "";

            // Matching is case-insensitive and accepts the name with or without the space. Any
            // other function name returns a response with every field unset. A null FunctionName
            // throws before any routing.
            if (InputForPelroRioPremiuminJsonString.FunctionName.ToUpper() == "BARRIER CALCULATOR" || InputForPelroRioPremiuminJsonString.FunctionName.ToUpper() == "BARRIERCALCULATOR")
            {

                    FinalResult = this.BarrierCalculatorForDemo(InputForPelroRioPremiuminJsonString.SoftTenorCode, InputForPelroRioPremiuminJsonString.currentDate, InputForPelroRioPremiuminJsonString.assetPair, InputForPelroRioPremiuminJsonString.spot, InputForPelroRioPremiuminJsonString.strike, InputForPelroRioPremiuminJsonString.KIbarrier, InputForPelroRioPremiuminJsonString.KObarrier, InputForPelroRioPremiuminJsonString.Notional, InputForPelroRioPremiuminJsonString.PricingModel, InputForPelroRioPremiuminJsonString.BuySell, InputForPelroRioPremiuminJsonString.EntityID, InputForPelroRioPremiuminJsonString.yearBasis, InputForPelroRioPremiuminJsonString.optiontype, InputForPelroRioPremiuminJsonString.investmentCurrency, InputForPelroRioPremiuminJsonString.premiumccy, InputForPelroRioPremiuminJsonString.BarrierStyle, InputForPelroRioPremiuminJsonString.ForALNOVIA, InputForPelroRioPremiuminJsonString.TSDFlag, InputForPelroRioPremiuminJsonString.BarrierList);

                    // The calculator result is expected as at least seven semicolon-separated
                    // fields in this fixed order: premium, ATM vol, IR1, IR2, delta, gamma, vega.
                    // For example, "1.2;0.1;0.03;0.01;0.5;0.02;0.3" fills all seven fields. Fewer
                    // fields throw IndexOutOfRangeException, and extra fields are ignored. Each
                    // line splits the string again, and each value is trimmed but otherwise kept
                    // as text.
                    oResponsePremiumJSONWrapper.OptionPremium = FinalResult.ToString().Split(';')[0].Trim();
                    oResponsePremiumJSONWrapper.ATMVol = FinalResult.ToString().Split(';')[1].Trim();
                    oResponsePremiumJSONWrapper.IR1 = FinalResult.ToString().Split(';')[2].Trim();
                    oResponsePremiumJSONWrapper.IR2 = FinalResult.ToString().Split(';')[3].Trim();
                    oResponsePremiumJSONWrapper.OptionDelta = FinalResult.ToString().Split(';')[4].Trim();
                    oResponsePremiumJSONWrapper.OptionGamma = FinalResult.ToString().Split(';')[5].Trim();
                    oResponsePremiumJSONWrapper.OptionVega = FinalResult.ToString().Split(';')[6].Trim();


                
              
            }

            

            return oResponsePremiumJSONWrapper;

        }

        #endregion PelroRioPricingJSONWraperr Function



    }
}
