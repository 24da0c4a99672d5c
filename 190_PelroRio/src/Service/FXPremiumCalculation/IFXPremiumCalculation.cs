using PelroRio.NDLib.Common.V47.SPL.Args;
using PelroRio.SVCLib.Core.Logging;
using PelroRio.NDLib.Common.V47.SPL.Results;
using System.ServiceModel;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.NDLib.Core.Arguments.SPL;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.Helpers;
using PelroRio.NDLib.Core.Helpers.Properties;
using FinLib = PelroRio.Service.FinancialEngineering;
using Maths=PelroRio.Services.Maths.SPL;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Messages;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.Service.PricingOutputCache.Contract;
using PelroRio.Service.PricingOutputCache.DataContract;
using PelroRio.Services.BeltaBexLtoCS_GMC_Pricing.V47.SPL;
using PelroRio.Service.PremiumCalculations.SPL;
using System.ServiceModel.Description;
using PelroRio.Services.Common.V47;
using PelroRio.Services.Common.V47.RiskView_Overlaying_Analysis;
using PelroRio.Service.PremiumCalculations.PricingEngineRouter;
using PelroRio.Service.PremiumCalculationCommon.ForexPricer;
using PelroRio.Service.PremiumCalculationCommon;

namespace PelroRio.Service.FXPremiumCalculation
{
    /// <summary>
    /// SOAP contract for FX option premium quotes. Every input, including numbers and dates, is
    /// passed as a string, and the result is returned as a string.
    /// </summary>
    [ServiceContract()]
    public interface IFXPremiumCalculation
    {
        /// <summary>
        /// Parameter names and order form the wire contract, so renaming or reordering them breaks
        /// existing clients.
        /// </summary>
        [OperationContract()]
        string PremiumCalculationFXAssets(string ProductType, string OptionType, string ScriptYN, string ModelType, string CurrencyPair, string NotionalCurrency, string PremiumCurrency,
             string DepositAmount, string CurrentDate, string Spot, string Strike, string Tenor, string KIBarrier, string KOBarrier,
             string KIBarrierStyle, string KOBarrierStyle, string NoOfFixing, string FixingFrequency, string SettlementFixing, string GuaranteedPeriod, string Leverage,
             string KIType, string BuySell, string EntityID);
    }
}
