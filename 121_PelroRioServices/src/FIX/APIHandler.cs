using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Helper;
using System;

namespace PelroRio.Services.FIX
{
    /// <summary>
    /// The "API" integration mode: a quote request or an order goes to the provider through the
    /// interface service (INTMAP) instead of a FIX session.
    /// </summary>
    static class APIHandler
    {
        /// <summary>
        /// Sends the RFQ's event ("Price" or "Order") to the interface service. The flag keeps the
        /// caller's value: only the EM route changes it.
        /// </summary>
        internal static void CallINTMAPService(string AssetClass, string PriceProviderID, string EventType, string Payoff, string TemplateID,
            string EntityID, string RFQID, string SenderCompID, string TargetCompID, ref string RequestYN)
        {
            // One log per asset class, as the configurable FIX route does.
            Logger oLogger = GlobalInternalStaticMethods.InitializeLogger(GlobalInternalStaticMethods.GetLogName("FIXAPI" + AssetClass), "SYSTEM", false);
            try
            {
                oLogger.LogInformationMessage("INTMAP call for RFQID = " + RFQID + " PriceProviderID = " + PriceProviderID + " EventType = " + EventType
                    + " SenderCompID = " + SenderCompID + " TargetCompID = " + TargetCompID);
                GlobalInternalStaticAPIMethods.CallINTMAPService(EntityID, AssetClass, Payoff, EventType, Payoff, RFQID, TemplateID, oLogger);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }
    }
}
