/*
 * Shared helpers for the pricing services. Cached WCF client proxies forward RFQ orders, execution
 * reports and price updates to downstream services. Internal FIX session state is built lazily,
 * and configuration flags are read from the entity configuration. Each proxy sits in a static
 * field with its own lock object; before every call it is created if absent and replaced if
 * faulted or closed. FIX session data flows from database rows into SessionDetailsDTO lists that
 * seed the connection manager, and GetInternalMappingDetails filters the session dictionary's keys
 * to pick a route. The remaining helpers deserialize JSON responses, build one-row DataTables,
 * decrypt credentials and choose a log name per asset class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;

//pelroRio lib
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;


using PelroRio.Services.DB;
using PelroRio.Services.ContractTypes;
using PelroRio.Services.DTO;
using PriceProviderDTO = PelroRio.Services.DTO.PriceProviderDTO;
using PelroRio.Services.FIX;
using PelroRio.Services.DataContracts;


using PelroRio.Services.ELNRFQService;
using PelroRio.Services.ELNRFQResponse;


//FX cash Methods
using PelroRio.Services.FXCashRates;
using PelroRio.DataContracts.FXCash;

using System.Xml.Linq;

using System.Timers;
using QuickFix;
using QuickFix.Transport;
using QuickFix.Fields;







namespace PelroRio.Services.Helper
{
    internal static partial class GlobalInternalStaticMethods
    {   
        /// <summary>
        /// One flag per asset-class code (FXC, FXD, EQC), each initialized to true, meaning off as
        /// the names read.
        /// </summary>
        internal static bool IsInternalFIXSessionOffForFXC = true;
        internal static bool IsInternalFIXSessionOffForFXD = true;
        internal static bool IsInternalFIXSessionOffForEQC = true;
        /// <summary>
        /// Shared FIX connection manager, created once under FIXConnectionLock by
        /// getInternalFIXSessionDetails and returned to every later caller.
        /// </summary>
        internal static RFSFIXConnectionManager FIXConMgr = null; 
        /// <summary>
        /// Dictionary of Session DTO and Session ID
        /// </summary>
        internal static ConcurrentDictionary<SessionDetailsDTO, SessionID> FIXSessionDictionary;


        /// <summary>
        /// Serializes creation, replacement and use of the new-order-single client below, so
        /// concurrent threads share one proxy and none swaps it out while another is sending.
        /// </summary>
        static readonly object ELNRFQProcessNewOrderSingleConnectionLock = new object();
        static ELNRFQClient eLNRFQProcessNewOrderSingleClient = null;

        /// <summary>
        /// Proxy for equity price publication, guarded by EQCConnectionLock declared just below
        /// rather than by a lock named after it.
        /// </summary>
        static ELNRFQResponseClient eLNRFQResponseClient = null;

        static readonly object EQCConnectionLock = new object();
       


        /// <summary>
        /// Sends the new-order-single response for an RFQ through the shared ELNRFQClient.
        /// Exceptions from proxy creation or the call reach the caller after the end debug marker
        /// is written in finally, unlike the execution-report sender further down, which logs and
        /// swallows them.
        /// </summary>
        internal static void ProcessNewOrderSingle(string RFQID, Logger oLog)
        {
            try
            {
                oLog.WriteMethodBeginDebugSymbol();

                // The check, recreate and send steps all run inside the lock, so a proxy cannot be
                // replaced while a send is in progress; as a result, sends are serialized.
                lock (ELNRFQProcessNewOrderSingleConnectionLock)
                {
                    if (eLNRFQProcessNewOrderSingleClient == null)
                    {
                        eLNRFQProcessNewOrderSingleClient = new ELNRFQClient();
                    }
                    else if (eLNRFQProcessNewOrderSingleClient != null)
                    {
                        // A faulted or closed WCF channel cannot be reused, so the old proxy is
                        // closed or aborted and a fresh one built; any other state, such as
                        // Created or Opened, keeps the existing proxy.
                        if (eLNRFQProcessNewOrderSingleClient.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            eLNRFQProcessNewOrderSingleClient.CloseOrAbortServiceChannel();
                            eLNRFQProcessNewOrderSingleClient = new ELNRFQClient();
                        }
                        else if (eLNRFQProcessNewOrderSingleClient.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            eLNRFQProcessNewOrderSingleClient.CloseOrAbortServiceChannel();
                            eLNRFQProcessNewOrderSingleClient = new ELNRFQClient();
                        }
                    }

                    eLNRFQProcessNewOrderSingleClient.NewOrderSingleResponseToAvaloq(RFQID);

                    // Written only after the call returns, so a missing entry in the log means the
                    // send did not complete.
                    oLog.LogDebugMessage("New Order Single Response sent to Avaloq");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Publishes an equity price for an RFQ through the shared response client, with the same
        /// create-or-replace pattern. It takes no logger, so a failure is visible only through the
        /// rethrown exception.
        /// </summary>
        internal static void PublishEQPrice(string strRFQID)
        {
            try
            {
               

                lock (EQCConnectionLock)
                {
                    if (eLNRFQResponseClient == null)
                    {
                        eLNRFQResponseClient = new ELNRFQResponseClient();
                    }
                    else if (eLNRFQResponseClient != null)
                    {
                        if (eLNRFQResponseClient.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            eLNRFQResponseClient.CloseOrAbortServiceChannel();
                            eLNRFQResponseClient = new ELNRFQResponseClient();
                        }
                        else if (eLNRFQResponseClient.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            eLNRFQResponseClient.CloseOrAbortServiceChannel();
                            eLNRFQResponseClient = new ELNRFQResponseClient();
                        }
                    }
                    // For an empty ID the proxy is still created or refreshed; only the publish
                    // call is skipped.
                    if (strRFQID != "")
                    {
                        eLNRFQResponseClient.PublishEQPriceToSubscriber(strRFQID);
                    }
                }              
            }
            catch (Exception ex)
            {
                throw ex;
            }
          
        }

       /// <summary>
       /// Execution reports get their own lock and ELNRFQClient, so report traffic does not wait
       /// behind new-order-single sends.
       /// </summary>
       static readonly object ELNRFQProcessExecutionReportConnectionLock = new object();
        static ELNRFQClient eLNRFQProcessExecutionReportClient = null;


        /// <summary>
        /// Forwards an execution report (RFQ ID, mode, exec type) through its dedicated client.
        /// Failures are logged with the innermost exception's message and not rethrown, so the
        /// caller cannot tell whether the report was delivered.
        /// </summary>
        internal static void ProcessExecutionReportToAvaloq(string RFQID,string Mode,string ExecType, Logger oLog)
        {
            try
            {
                oLog.WriteMethodBeginDebugSymbol();

                lock (ELNRFQProcessExecutionReportConnectionLock)
                {
                    if (eLNRFQProcessExecutionReportClient == null)
                    {
                        eLNRFQProcessExecutionReportClient = new ELNRFQClient();
                    }
                    else if (eLNRFQProcessExecutionReportClient != null)
                    {
                        if (eLNRFQProcessExecutionReportClient.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            eLNRFQProcessExecutionReportClient.CloseOrAbortServiceChannel();
                            eLNRFQProcessExecutionReportClient = new ELNRFQClient();
                        }
                        else if (eLNRFQProcessExecutionReportClient.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            eLNRFQProcessExecutionReportClient.CloseOrAbortServiceChannel();
                            eLNRFQProcessExecutionReportClient = new ELNRFQClient();
                        }
                    }
                    eLNRFQProcessExecutionReportClient.ProcessExecutionReport(RFQID, Mode,ExecType);
                   
                }
            }
            catch (Exception ex)
            {
                oLog.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Proxy for FX best-price publication, guarded by ConnectionLock on the next line.
        /// </summary>
        static FinTELREREXBestPriceClient objFinTELREREXBestPriceClient = null;
        static readonly object ConnectionLock = new object();
       

        /// <summary>
        /// Pushes a price-provider callback response to the best-price service under
        /// ConnectionLock, using the same create-or-replace steps; exceptions are rethrown after
        /// the end debug marker is logged.
        /// </summary>
        internal static void PublishPrice(PriceProviderCallbackResponseDTO objPriceProviderResponseToStream, Logger oLog)
        {
            try
            {
                oLog.WriteMethodBeginDebugSymbol();

                lock (ConnectionLock)
                {
                    if (objFinTELREREXBestPriceClient == null)
                    {
                        objFinTELREREXBestPriceClient = new FinTELREREXBestPriceClient();
                    }
                    else if (objFinTELREREXBestPriceClient != null)
                    {
                        if (objFinTELREREXBestPriceClient.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            objFinTELREREXBestPriceClient.CloseOrAbortServiceChannel();
                            objFinTELREREXBestPriceClient = new FinTELREREXBestPriceClient();
                        }
                        else if (objFinTELREREXBestPriceClient.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            objFinTELREREXBestPriceClient.CloseOrAbortServiceChannel();
                            objFinTELREREXBestPriceClient = new FinTELREREXBestPriceClient();
                        }
                    }
                    objFinTELREREXBestPriceClient.PublishFXPriceToSubscriber(objPriceProviderResponseToStream);
                    oLog.LogDebugMessage("Message returned to best price service.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Guards only the lazy creation of FIXConMgr; FIXSessionDictionary is loaded without it.
        /// </summary>
        static readonly object FIXConnectionLock = new object();

        /// <summary>
        /// Returns the process-wide connection manager, building it on the first call from the
        /// session rows that InternalFIXSessionMapping reads. Later calls do not use their logger
        /// and return the same instance; the field is read after the lock is released, once
        /// creation has completed.
        /// </summary>
        internal static RFSFIXConnectionManager getInternalFIXSessionDetails(Logger MsgLogger)
        {
            try
            {
                lock (FIXConnectionLock)
                {
                    if (FIXConMgr == null)
                    {
                        FIXConMgr = new RFSFIXConnectionManager(InternalFIXSessionMapping(MsgLogger), MsgLogger);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return FIXConMgr;
        }
        /// <summary>
        /// Loads FIXSessionDictionary on first use from a new parameterless
        /// RFSFIXConnectionManager, not from FIXConMgr. Once loaded, the same dictionary is
        /// returned; if the load yields null, the next call tries again.
        /// </summary>
        internal static ConcurrentDictionary<SessionDetailsDTO, SessionID> getInternalFIXSessionDetailsDictionary(Logger MsgLogger)
        {
            try
            {
                if (FIXSessionDictionary == null)
                {
                    RFSFIXConnectionManager fIXConnectionManager = new RFSFIXConnectionManager();
                    FIXSessionDictionary = fIXConnectionManager.GetInternalFIXSessionDetailsDictionary();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return FIXSessionDictionary;
        }
        /// <summary>
        /// Reads price-provider rows and passes columns 0 and 1, by position, to the
        /// PriceProviderDTO constructor. Convert.ToString turns null or DBNull cells into empty
        /// strings. AddRange materializes the query so the rows are enumerated once, and an empty
        /// table yields an empty list.
        /// </summary>
        internal static List<PriceProviderDTO> ConfiguredPriceProviders(Logger MsgLogger)
        {
            try
            {
                List<PriceProviderDTO> priceProviders = new List<PriceProviderDTO>();
                DBFIXRFS dBFIXRFS = new DBFIXRFS(MsgLogger);
                var result = dBFIXRFS.getPriceProviderDetails().AsEnumerable().Select(drPP => new PriceProviderDTO(Convert.ToString(drPP[0]), Convert.ToString(drPP[1])));
                priceProviders.AddRange(result);
                return priceProviders;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Builds one SessionDetailsDTO per database row from columns 0 to 10 by position. The
        /// query's column order must match the constructor's parameter order, or values land in the
        /// wrong properties. Null cells become empty strings rather than null.
        /// </summary>
        internal static List<SessionDetailsDTO> InternalFIXSessionMapping(Logger MsgLogger)
        {
            try
            {
                List<SessionDetailsDTO> sessions = new List<SessionDetailsDTO>();
                DBFIXRFS dBFIXRFS = new DBFIXRFS(MsgLogger);
                var result = dBFIXRFS.getInternalFIXSessionDetails().AsEnumerable().Select(drSession => new SessionDetailsDTO(Convert.ToString(drSession[0]), Convert.ToString(drSession[1]), Convert.ToString(drSession[2]), Convert.ToString(drSession[3]), Convert.ToString(drSession[4]), Convert.ToString(drSession[5]), Convert.ToString(drSession[6]), Convert.ToString(drSession[7]), Convert.ToString(drSession[8]), Convert.ToString(drSession[9]), Convert.ToString(drSession[10])));
                sessions.AddRange(result);
                return sessions;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the internal FIX session for a pricing request by filtering the session
        /// dictionary's keys, loading the dictionary first if needed. Returns null when the
        /// dictionary cannot be loaded or no key matches.
        /// </summary>
        internal static SessionDetailsDTO GetInternalMappingDetails(string PPID, string AssetClass, string EntityID, string PriceOrder, string PayOff, Logger MsgLogger)
        {
            SessionDetailsDTO _DataToReturn = null;
            try
            {
                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIX internal is not connected or not applicable for PP ID: " + PPID + " AssetClass :" + AssetClass + " EntityID : " + EntityID + " PriceOrder: " + PriceOrder + " PayOff: " + PayOff);
                    FIXSessionDictionary = getInternalFIXSessionDetailsDictionary(MsgLogger);
                    MsgLogger.LogDebugMessage("FIX internal is  connected for PP ID: " + PPID + " AssetClass :" + AssetClass + " EntityID : " + EntityID + " PriceOrder: " + PriceOrder + " PayOff: " + PayOff);
                }
                // A load that still produced null ends here, and the request is treated as having
                // no internal FIX route.
                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIX internal is not connected or not applicable for PP ID: " + PPID + " AssetClass :" + AssetClass + " EntityID : " + EntityID + " PriceOrder: " + PriceOrder + " PayOff: " + PayOff);
                    return null;
                }

                // A key matches when all of these hold. Its comma-separated PPID list holds PPID
                // exactly, and AssetClass is equal, case-sensitively. Its comma-separated EntityID
                // list holds EntityID. PriceOrder is equal ignoring case, or the key's value is
                // BOTH. PayOffCode contains PayOff as a case-insensitive substring, or is empty.
                // Example: a key with PPID "3,7", PriceOrder "both" and PayOffCode "FWD,SWAP"
                // matches PPID "7", PriceOrder "Buy" and PayOff "swap". It does not match PPID
                // "37".
                var result = FIXSessionDictionary.Keys.Where(x => (x.PPID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).Select(a => a).Contains(PPID) && (x.AssetClass == AssetClass) && (x.EntityID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).Select(a => a).Contains(EntityID) && (x.PriceOrder.ToUpper() == PriceOrder.ToUpper() || x.PriceOrder.ToUpper() == "BOTH") && ((x.PayOffCode.ToUpper()).Contains(PayOff.ToUpper()) || x.PayOffCode == ""));

                // Where never returns null. Count() runs the filter here, and FirstOrDefault runs
                // it again, taking the first key in the dictionary's enumeration order when
                // several match.
                if (result == null || result.Count() == 0)
                {
                    MsgLogger.LogDebugMessage("FIX internal mapping not found for PP ID: " + PPID + " AssetClass :" + AssetClass + " EntityID : " + EntityID + " PriceOrder: " + PriceOrder + " PayOff: " + PayOff);
                    return null;
                }
                _DataToReturn = result.FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _DataToReturn;
        }

        

        /// <summary>
        /// Every configuration property below queries the entity configuration on each access. Here
        /// YES or Y in any case gives true; empty, missing or any other value, such as ON or 1,
        /// gives false.
        /// </summary>
        internal static bool FXCash_EnableInternalPriceStream
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "FXCash_EnableInternalPriceStream", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.ToUpper() == "YES" || FlagVal.ToUpper() == "Y")
                {
                    return (true);
                }

                return (false);
            }
        }
        /// <summary>
        /// Same YES/Y rule as the FX cash stream flag; ON is not accepted.
        /// </summary>
        internal static bool FXDEnableDatabasePollingForPricing
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "FXDEnableDatabasePollingForPricing", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.ToUpper() == "YES" || FlagVal.ToUpper() == "Y")
                {
                    return (true);
                }

                return (false);
            }
        }
        

        /// <summary>
        /// Same YES/Y rule; for example "y" gives true but "ON" gives false.
        /// </summary>
        internal static bool FXD_EnableInternalPriceStream
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "FXD_EnableInternalPriceStream", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.ToUpper() == "YES" || FlagVal.ToUpper() == "Y")
                {
                    return (true);
                }

                return (false);
            }
        }

        /// <summary>
        /// Only YES or Y enables the suitability check; unlike most EQC flags below, ON gives
        /// false.
        /// </summary>
        internal static bool EQC_EnableInternalSuitabilityCheck
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "EQC_EnableInternalSuitabilityCheck", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.ToUpper() == "YES" || FlagVal.ToUpper() == "Y")
                {
                    return (true);
                }

                return (false);
            }
        }
        /// <summary>
        /// Accepts YES, Y or ON in any case; for example "on" gives true and "1" gives false.
        /// </summary>
        internal static bool EQC_EnableInternalPriceStream
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "EQC_EnableInternalPriceStream", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.ToUpper() == "YES" || FlagVal.ToUpper() == "Y" || FlagVal.ToUpper() == "ON")
                {
                    return (true);
                }

                return (false);
            }
        }
        /// <summary>
        /// Same YES/Y/ON rule as EQC_EnableInternalPriceStream.
        /// </summary>
        internal static bool EQC_ROUTER_Setup
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "EQC_ROUTER_Setup", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.ToUpper() == "YES" || FlagVal.ToUpper() == "Y" || FlagVal.ToUpper() == "ON")
                {
                    return (true);
                }

                return (false);
            }
        }
        /// <summary>
        /// Interval in milliseconds, parsed as a 16-bit short. An empty value, non-numeric text or
        /// a number above 32767, such as "40000", falls back to 100, while "250" gives 250. A
        /// negative number parses and is returned as it is.
        /// </summary>
        internal static int FXCash_InternalPriceStreamInMilliSeconds
        {
            get
            {
                string FlagValue = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "FXCash_InternalPriceStreamInMilliSeconds", 0, "");

                if (string.IsNullOrEmpty(FlagValue))
                {
                    return 100;
                }
                else
                {
                    short FlagValS;
                    if (short.TryParse(FlagValue, out FlagValS) == true)
                    {
                        // Convert.ToInt16 re-parses a string that TryParse has already accepted as
                        // a short, so it cannot fail at this point.
                        return (Convert.ToInt16(FlagValue));
                    }
                    else
                    {
                        return (100);
                    }
                }
            }
        }

        /// <summary>
        /// Same YES/Y/ON rule; empty or other values give false.
        /// </summary>
        internal static bool EQC_SendAvaloqRequestYN
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "EQC_SendAvaloqRequestYN", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.ToUpper() == "YES" || FlagVal.ToUpper() == "Y" || FlagVal.ToUpper() == "ON")
                {
                    return (true);
                }

                return (false);
            }
        }

        /// <summary>
        /// Number of sell-side email retries; empty or non-integer text gives 3, otherwise the
        /// parsed value, so "5" gives 5.
        /// </summary>
        internal static int EQC_SellSideEMailRetryCount
        {
            get
            {
                string FlagValue = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "EQC_SellSideEMailRetryCount", 0, "");

                if (string.IsNullOrEmpty(FlagValue))
                {
                    return 3;
                }
                else
                {
                    int FlagValS;
                    if (int.TryParse(FlagValue, out FlagValS) == true)
                    {
                        return (Convert.ToInt32(FlagValue));
                    }
                    else
                    {
                        return (3);
                    }
                }
            }
        }
        /// <summary>
        /// Staging wait in seconds, defaulting to 5 when the value is empty or not an integer; "0"
        /// parses and gives 0.
        /// </summary>
        internal static int EQC_ExecutionReportStagingWaitTimeInSeconds
        {
            get
            {
                string FlagValue = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "EQC_ExecutionReportStagingWaitTimeInSeconds", 0, "");

                if (string.IsNullOrEmpty(FlagValue))
                {
                    return 5;
                }
                else
                {
                    int FlagValS;
                    if (int.TryParse(FlagValue, out FlagValS) == true)
                    {
                        return (Convert.ToInt32(FlagValue));
                    }
                    else
                    {
                        return (5);
                    }
                }
            }
        }
        

        /// <summary>
        /// Decides by the first character of the trimmed value, case-sensitively. N or 0 gives
        /// false and is checked before Y or 1, which give true. So " Yes" and "1" enable it, while
        /// lowercase "yes" or any other value falls through to false.
        /// </summary>
        internal static bool EQC_EnableSellSideOrderNotification
        {
            get
            {
                string FlagVal = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "EQC_EnableSellSideOrderNotification", 0, "");
                if (string.IsNullOrEmpty(FlagVal))
                {
                    return (false);
                }
                else if (FlagVal.Trim().StartsWith("N") || FlagVal.Trim().StartsWith("0"))
                {
                    return false;
                }
                else if (FlagVal.Trim().StartsWith("Y") || FlagVal.Trim().StartsWith("1"))
                {
                    return (true);
                }

                return (false);
            }
        }
        /// <summary>
        /// Reads config key RetryForTCPandDBFailure, without the Count suffix; empty or non-integer
        /// text gives 3.
        /// </summary>
        internal static int RetryForTCPandDBFailureCount
        {
            get
            {
                string FlagValue = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "RetryForTCPandDBFailure", 0, "");

                if (string.IsNullOrEmpty(FlagValue))
                {
                    return 3;
                }
                else
                {
                    int FlagValS;
                    if (int.TryParse(FlagValue, out FlagValS) == true)
                    {
                        return (Convert.ToInt16(FlagValue));
                    }
                    else
                    {
                        return (3);
                    }
                }
            }
        }
        /// <summary>
        /// Sleep between retries in seconds; empty or non-integer text gives 5.
        /// </summary>
        internal static int RetryLogic_SleepIntervalinSeconds
        {
            get
            {
                string FlagValue = ((PELRORIO_ENTITY_CONFIG)(PELRORIO_ENTITY_CONFIG.Instance())).GetConfigValue(
                    "RetryLogic_SleepIntervalinSeconds", 0, "");

                if (string.IsNullOrEmpty(FlagValue))
                {
                    return 5;
                }
                else
                {
                    int FlagValS;
                    if (int.TryParse(FlagValue, out FlagValS) == true)
                    {
                        return (Convert.ToInt16(FlagValue));
                    }
                    else
                    {
                        return (5);
                    }
                }
            }
        }

        /// <summary>
        /// Parses a JSON response in two steps. JsonReaderWriterFactory exposes the JSON as XML,
        /// which XDocument renders to a string, and DataContractSerializer reads that XML into
        /// DataContractForRFS. Any failure, from malformed JSON to a contract mismatch, returns
        /// null instead of throwing.
        /// </summary>
        internal static DataContractForRFS DeserializeJFIXResponse(string JFIXResponse)
        {
            try
            {
                DataContractForRFS JFIXObject;
                DataContractSerializer ser_f = new DataContractSerializer(typeof(DataContractForRFS));
                // Encoding.ASCII turns each non-ASCII character into '?', so such text arrives
                // changed; default reader quotas apply.
                var jsonready = XDocument.Load(JsonReaderWriterFactory.CreateJsonReader(Encoding.ASCII.GetBytes(JFIXResponse), new XmlDictionaryReaderQuotas())).ToString();

                using (XmlReader r = XmlReader.Create(new StringReader(jsonready)))
                {
                    JFIXObject = (DataContractForRFS)ser_f.ReadObject(r);
                }

                return JFIXObject;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the same contract straight from UTF-8 JSON with DataContractJsonSerializer,
        /// without the XML step. The new instance only supplies the type to the serializer; any
        /// parse error returns null.
        /// </summary>
        internal static DataContractForRFS ReadToObjectfromJFIX(string json)
        {
            try
            {
                DataContractForRFS deserializedProduct = new DataContractForRFS();
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json));
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(deserializedProduct.GetType());
                deserializedProduct = serializer.ReadObject(ms) as DataContractForRFS;
                ms.Close();
                return deserializedProduct;
            }
            catch (Exception) { return null; }
        }


        /// <summary>
        /// Turns one object into a single-row DataTable with one column per public property of T,
        /// each named after its property. Nullable types become their underlying type, so an int?
        /// Id and a string Name give Int32 and String columns. Any reflection or row failure
        /// returns null.
        /// </summary>
        internal static DataTable ConvertToDataTable<T>(T entity)
        {
            try
            {
                // Properties come from the static type T, not from entity.GetType(), so properties
                // that exist only on a derived runtime type are left out.
                var props = typeof(T).GetProperties();
                var table = new DataTable();
                foreach (var col in props)
                    table.Columns.Add(new DataColumn(col.Name, Nullable.GetUnderlyingType(col.PropertyType) ?? col.PropertyType));

                // Values are filled in the same order as the columns, which lets Rows.Add match
                // them by position.
                var values = new object[props.Length];
                for (int i = 0; i < props.Length; i++)
                    values[i] = props[i].GetValue(entity);
                table.Rows.Add(values);

                return table;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Decrypts a cipher by joining salt and raw key into a single key string for the library's
        /// key-value pair factory, then asking the processor for the decrypted value in the Other
        /// context. Errors are rethrown to the caller.
        /// </summary>
        internal static string GetDecryptedData(string CryptoSalt, string CryptoRawKey, string Cipher)
        {
            try
            {
                var secureData = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(CryptoSalt + CryptoRawKey, Cipher, PelroRioCyptoContext.Other));
                return secureData.Get_Decrypted_Val(PelroRioCyptoContext.Other);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }


        /// <summary>
        /// Finds the credential row for one credential type and decrypts it, using columns SV_ID_S,
        /// SV_ID_K and SV_ID_C as salt, raw key and cipher. Returns null when no row matches. It
        /// also returns null when the lookup or decryption throws, after logging the innermost
        /// exception's message.
        /// </summary>
        internal static string GetCounterpartyConnectivityCredentials(DataTable CredentialDetails, string CredentialType, Logger oLog)
        {
            try
            {
                // DataTable.Select quotes string literals with single quotes, so each quote in the
                // type is doubled; for example O'X becomes 'O''X'. A null type is matched as an
                // empty string.
                DataRow[] drCredentialType = CredentialDetails.Select("SV_Credential_Type='" + (CredentialType ?? string.Empty).Replace("'", "''") + "'");
                if (drCredentialType == null || drCredentialType.Count() == 0)
                {
                    oLog.LogDebugMessage("No Credential of " + CredentialType + " is mapped in FIXSessionDictionary ");
                    return null;
                }
                // When a credential type appears in several rows, only the first matching row is
                // used.
                return GetDecryptedData(drCredentialType.FirstOrDefault()["SV_ID_S"].ToString(), drCredentialType.FirstOrDefault()["SV_ID_K"].ToString(), drCredentialType.FirstOrDefault()["SV_ID_C"].ToString());
            }
            catch (Exception ex)
            {
                oLog.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
        }

        /// <summary>
        /// Maps an asset-class code to a log name by exact, case-sensitive comparison. EQ and FXC
        /// give FIXEQC, and FXD gives FIXFXC. Anything else, including "eq" or null, gives FIXRFS.
        /// </summary>
        internal static string GetLogName(string AssetClass)
        {
            if (AssetClass == "EQ")
            {
                return "FIXEQC";
            }
            else if (AssetClass == "FXC")
            {
                return "FIXEQC";
            }
            else if (AssetClass == "FXD")
            {
                return "FIXFXC";

            }
            else
            {
                return "FIXRFS";
            }

        }

        
    }
}
