/*
 * WCF service contract with a single operation. It takes an FX product's terms as strings,
 * including numbers, dates, barrier settings, buy or sell side and the entity, and returns one
 * string.
 */
using System.ServiceModel;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Timezone;
using System.ServiceModel.Description;

namespace PelroRio.Service.FXPremiumCalculation
{
    [ServiceContract()]
    public interface IFXPremiumCalculation
    {
        /// <summary>
        /// Renaming any parameter changes its element name in the message, which breaks existing
        /// clients.
        /// </summary>
        [OperationContract()]
        string PremiumCalculationFXAssets(string ProductType, string OptionType, string ScriptYN, string ModelType, string CurrencyPair, string NotionalCurrency, string PremiumCurrency,
             string DepositAmount, string CurrentDate, string Spot, string Strike, string Tenor, string KIBarrier, string KOBarrier,
             string KIBarrierStyle, string KOBarrierStyle, string NoOfFixing, string FixingFrequency, string SettlementFixing, string GuaranteedPeriod, string Leverage,
             string KIType, string BuySell, string EntityID);
    }
}
