/*
 * Decides how an equity request is routed and, on the simulator route, waits for a stored response
 * before publishing a price. GetEQCRequestResponseMethod loads the FIX connection manager and its
 * session list on first use into static fields. It reuses both on every later call, so this class
 * never rereads the sessions. It filters that cached list by provider, entity, order side and
 * product, and maps the first match to a mode. EQCSimulatorPricing polls the database for an RFQ
 * response and publishes the equity price once the response is there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DataContracts;
using PelroRio.Services.DB;
using PelroRio.Services.DTO;
using PelroRio.Services.Helper;
using PelroRio.Services.FIX;

namespace PelroRio.Services.FIXEQC
{
    internal static class EQCInternalPricingCalculation
    {
        /// <summary>
        /// Set by the first GetEQCRequestResponseMethod call and kept for the life of the process;
        /// nothing here resets either field.
        /// </summary>
        static RFSFIXConnectionManager FIXConMgr;
        static List<SessionDetailsDTO> FIXSessionDetails;

        /// <summary>
        /// GetEQCRequestResponseMethod returns only FF, SIM or NONE; API is declared but not
        /// produced by this class.
        /// </summary>
        internal enum RequestResponseMode
        {
            FF,
            SIM,
            API,
            NONE = 3
        }

        #region FF or SIM
        // return values: FF/SIM/NONE
        internal static RequestResponseMode GetEQCRequestResponseMethod(string PriceProviderID, string EntityID, string PriceOrder, string Product, ref Logger oLogger)
        {
            // The SIM default never survives: no matching session gives NONE, and a match gives
            // the mode mapped below.
            RequestResponseMode oReturnedRequestResponseMode = RequestResponseMode.SIM;

            try
            {
                if (FIXConMgr == null)
                {
                    FIXConMgr = GlobalInternalStaticMethods.getInternalFIXSessionDetails(oLogger);
                }
                if (FIXSessionDetails == null)
                {
                    FIXSessionDetails = FIXConMgr.GetInternalFIXSessionDetails();
                }

                // A session matches when its comma-separated PPID and EntityID lists each contain
                // the exact ID, its AssetClass is EQ, and its PriceOrder equals the argument or is
                // BOTH in any case. Its PayOffCode must also be empty or contain the product as a
                // case-insensitive substring; for example, PayOffCode "FCN,ELN" matches Product
                // "eln".
                IEnumerable<SessionDetailsDTO> ieSD = FIXSessionDetails.Where(x =>
                (x.PPID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select((a) => { return a; }).Contains(PriceProviderID) && x.AssetClass == "EQ") && 
                (x.EntityID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select((a) => { return a; }).Contains(EntityID)) &&
                ((x.PriceOrder == PriceOrder || x.PriceOrder.ToUpper() == "BOTH")) &&
                (x.PayOffCode.ToUpper().Contains(Product.ToUpper()) || x.PayOffCode == ""));

                if (ieSD == null || ieSD.Count() == 0)
                {
                    oReturnedRequestResponseMode = RequestResponseMode.NONE;
                }
                else
                {
                    // Only the first matching session counts. Its mode text is compared
                    // case-sensitively, so "ff" or any value other than FF or SIM gives NONE.
                    switch (ieSD.FirstOrDefault().FIXIntegrationMode)
                    {
                        case "FF":
                            oReturnedRequestResponseMode = RequestResponseMode.FF;
                            break;
                        case "SIM":
                            oReturnedRequestResponseMode = RequestResponseMode.SIM;
                            break;
                        default:
                            oReturnedRequestResponseMode = RequestResponseMode.NONE;
                            break;
                    }
                }

                return oReturnedRequestResponseMode;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion FF or SIM


        #region simulator

        /// <summary>
        /// Blocks the calling thread while it polls: up to 12 checks with a 15-second sleep after
        /// each miss, about 180 seconds in all. It publishes on the first hit and then stops. If no
        /// response arrives nothing is published, and errors are logged, not rethrown.
        /// </summary>
        internal static void EQCSimulatorPricing(string strRFQID, string strProduct)
        {
            DBEQCRFS datastoreEQClightspeed;
            int i = 0;
            PelroRio.NDLib.Core.Com.Logger oLogger = GlobalInternalStaticMethods.InitializeLogger("SIM_FIXEQC_" + strRFQID, "SYSTEM");
            try
            {
                datastoreEQClightspeed = new DBEQCRFS(oLogger);

                for (; i < 12; i++)
                {
                    if (datastoreEQClightspeed.GetRRFQResponseResult(strRFQID))
                    {
                        GlobalInternalStaticMethods.PublishEQPrice(strRFQID);
                        oLogger.LogDebugMessage("Simulator : " + strRFQID + " : response received.");
                        break;
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Simulator : " + strRFQID + " : response not received. Waiting for 15 seconds.");
                        Thread.Sleep(15000);
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.ToString());
            }
        }
        #endregion

    }
}
