/*
 * Keeps one process-wide table that maps each price provider's session details to a QuickFIX
 * SessionID, and sends FIX messages over those sessions. The constructor that takes a list fills
 * the table: entries whose integration mode contains "FF" or "EM" and whose configuration file
 * exists get a session opened through GetFIXSession, other modes are stored with a null session
 * when a logger is supplied, and FF/EM entries lacking a file are only logged. Every Send method
 * then follows the same path: resolve the caller's provider, entity, asset class, price/order and
 * product to a table key, reopen the session once if its value is null, build a message and hand
 * it to Session.SendToTarget. Because the table is static, all instances share it, and sends
 * return false until a list-taking constructor has run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuickFix;
using QuickFix.Fields;
using QuickFix.FIX44;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Helper;
using PelroRio.Services.DTO;

namespace PelroRio.Services.FIX
{
    /// <summary>
    /// Instances hold no state of their own; every member reads or writes the static
    /// FIXSessionDictionary, so a manager built with the parameterless constructor still sends over
    /// sessions opened by an earlier list-taking construction.
    /// </summary>
    internal class RFSFIXConnectionManager
    {
        /// <summary>
        /// Process-wide map from session details to the SessionID opened for them. A null value
        /// means either a mode other than FF/EM, which gets no session at startup, or an FF/EM
        /// session whose opening failed and is retried on the next send. Lookups use the key type's
        /// own equality, so the object returned by the mapping lookup must compare equal to a
        /// stored key. Stays null until the list-taking constructor first runs.
        /// </summary>
        private static ConcurrentDictionary<SessionDetailsDTO, SessionID> FIXSessionDictionary = null;

        /// <summary>
        /// Returns a new List built from the dictionary's Keys at the moment of the call, so later
        /// adds or removals do not change it; an uninitialised dictionary yields an empty list
        /// rather than null.
        /// </summary>
        internal List<SessionDetailsDTO> GetInternalFIXSessionDetails()
        {
            List<SessionDetailsDTO> SessionList = null;

            if (FIXSessionDictionary != null) SessionList = FIXSessionDictionary.Keys.ToList();
            else SessionList = new List<SessionDetailsDTO>();

            return SessionList;
        }

        /// <summary>
        /// Returns the live static dictionary, so changes a caller makes affect all later sends.
        /// Before initialisation it returns a new empty dictionary that is not stored, and anything
        /// added to it is lost.
        /// </summary>
        internal ConcurrentDictionary<SessionDetailsDTO, SessionID> GetInternalFIXSessionDetailsDictionary()
        {
            if (FIXSessionDictionary == null) return new ConcurrentDictionary<SessionDetailsDTO, SessionID>();

            return FIXSessionDictionary;
        }

        /// <summary>
        /// Leaves the shared dictionary untouched; the send methods then work only if a list-taking
        /// construction has already filled it.
        /// </summary>
        internal RFSFIXConnectionManager()
        {

        }

        /// <summary>
        /// Creates the shared dictionary on first use and then adds the given providers to it. A
        /// second construction reuses the existing dictionary, so keys already present are kept and
        /// only new keys, or FF/EM keys whose session is still null, get a connection attempt.
        /// </summary>
        internal RFSFIXConnectionManager(List<SessionDetailsDTO> SessionList, Logger MsgLogger)
        {
            if (FIXSessionDictionary == null)
            {
                FIXSessionDictionary = new ConcurrentDictionary<SessionDetailsDTO, SessionID>();
            }

            // The static dictionary is passed in and filled in place, which is why the return
            // value of InitializeFIX can be ignored here.
            InitializeFIX(FIXSessionDictionary, SessionList, MsgLogger);
        }

        /// <summary>
        /// Splits SessionList into entries that can be connected now and the rest, adds them to
        /// sessionDictionary through TryAddToDictionary and logs the final count. Any exception is
        /// logged with its innermost message and rethrown, so construction can fail partway with
        /// some sessions already opened and stored. SessionList must not be null and every entry
        /// needs a non-null FIXIntegrationMode, since Contains is called on it directly.
        /// </summary>
        private ConcurrentDictionary<SessionDetailsDTO, SessionID> InitializeFIX(ConcurrentDictionary<SessionDetailsDTO, SessionID> sessionDictionary, List<SessionDetailsDTO> SessionList, Logger MsgLogger)
        {
            try
            {
                // A null argument gets a new dictionary, but that one only reaches the caller
                // through the return value.
                if (sessionDictionary == null)
                {
                    sessionDictionary = new ConcurrentDictionary<SessionDetailsDTO, SessionID>();
                }

                // An entry is valid when its mode contains "FF" or "EM" and its configuration file
                // exists on disk. The single & evaluates File.Exists for every entry, whatever its
                // mode. The filter runs through PLINQ without AsOrdered, so ValidPPList need not
                // keep SessionList's order.
                List<SessionDetailsDTO> ValidPPList = SessionList.AsParallel()
                    .Where(PP => (PP.FIXIntegrationMode.Contains("FF") || PP.FIXIntegrationMode.Contains("EM")) & File.Exists(PP.FullyQualifiedConfigurationSettingFile))
                    .ToList();

                // The adds run one after another on the calling thread; each GetFIXSession call
                // completes before the next entry is handled.
                ValidPPList.ForEach(ValidPP =>
                {
                    TryAddToDictionary(sessionDictionary, ValidPP, MsgLogger);
                });

                // Except compares by the DTO's equality and also drops duplicates, so a repeated
                // entry appears at most once here. Example: with A (FF, file present), B (EM, file
                // missing) and C (another mode), the valid list is [A] and this list is [B, C].
                List<SessionDetailsDTO> MissingPPList = SessionList.Except(ValidPPList).ToList<SessionDetailsDTO>();

                if (MissingPPList != null && MissingPPList.Count > 0)
                {
                    MissingPPList.ForEach(MissingPP =>
                    {
                        // All handling of these entries sits inside the logger check, so with a
                        // null MsgLogger entries of other modes are not added to the dictionary at
                        // all.
                        if (MsgLogger != null)
                        {
                            // Reaching here with FF or EM means the configuration file was not
                            // found, so no session is attempted for that entry.
                            if (MissingPP.FIXIntegrationMode.Contains("FF") || MissingPP.FIXIntegrationMode.Contains("EM"))
                            {
                                // Only the first two format arguments, ID and AssetClass, appear
                                // in the logged text.
                                MsgLogger.LogDebugMessage(String.Format("Missing configuration for price provider with ID {0} and name {1}",
                                                                            MissingPP.ID, MissingPP.AssetClass, MissingPP.PriceOrder, MissingPP.PayOffCode));
                            }
                            else
                            {
                                // Modes other than FF and EM are stored with a null SessionID; a
                                // later send that maps to such a key goes through the reconnect
                                // step and calls GetFIXSession for it.
                                TryAddToDictionary(sessionDictionary, MissingPP, MsgLogger);
                            }
                        }
                    });
                }

                if (MsgLogger != null)
                {
                    // Counts every stored key, including those whose session is null.
                    MsgLogger.LogDebugMessage("Number of FIX sessions = " + sessionDictionary.Count().ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs only the innermost exception's message; throw; then rethrows the original
                // exception with its stack trace.
                MsgLogger.LogErrorMessage(ex.GetBaseException().Message);
                throw;
            }
            return sessionDictionary;
        }

        /// <summary>
        /// Removes one key if present. It returns silently on a null dictionary, a null key or a
        /// key that is not stored. The removed SessionID is discarded and no FIX logout is issued
        /// here.
        /// </summary>
        private void TryRemoveFromDictionary(ConcurrentDictionary<SessionDetailsDTO, SessionID> sessionDictionary, SessionDetailsDTO PPtoRemove, Logger MsgLogger)
        {
            if (sessionDictionary == null) return;
            if (PPtoRemove == null) return;
            if (!(sessionDictionary.ContainsKey(PPtoRemove))) return;

            if (MsgLogger != null)
            {
                MsgLogger.LogDebugMessage("Begin: Remove price provider from the dictionary.");
            }

            if (MsgLogger != null && PPtoRemove != null)
            {
                MsgLogger.LogDebugMessage("ID = [" + PPtoRemove.ID + "], Code = [" + PPtoRemove.PPID + "].");
            }

            SessionID Sess;
            // TryRemove reports false if another thread removed the key between the ContainsKey
            // check above and this call.
            if (sessionDictionary.TryRemove(PPtoRemove, out Sess))
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage("Successfully removed the price provider.");
                }
            }
            else
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage("Failed to remove the price provider.");
                }
            }
        }

        /// <summary>
        /// Stores one entry, opening a session only when needed. Key absent with FF/EM mode: a
        /// session is opened and stored, null if opening failed. Key absent with another mode: null
        /// is stored. Key present with FF/EM and a non-null session: nothing changes. Key present
        /// with FF/EM and a null session: a new open is tried and the value overwritten. Key
        /// present with another mode: nothing changes. Exceptions are logged with the base message
        /// and rethrown.
        /// </summary>
        private void TryAddToDictionary(ConcurrentDictionary<SessionDetailsDTO, SessionID> sessionDictionary, SessionDetailsDTO PPtoAdd, Logger MsgLogger)
        {
            try
            {
                if (sessionDictionary == null) return;
                if (PPtoAdd == null) return;

                if (sessionDictionary.Count > 0 && sessionDictionary.ContainsKey(PPtoAdd))
                {
                    if (PPtoAdd.FIXIntegrationMode.Contains("FF") || PPtoAdd.FIXIntegrationMode.Contains("EM"))
                    {
                        SessionID SessionToCheck = null;

                        // TryGetValue leaves SessionToCheck null when the key has vanished or
                        // holds no session, and both cases fall through to a new connection
                        // attempt.
                        sessionDictionary.TryGetValue(PPtoAdd, out SessionToCheck);
                        if (SessionToCheck != null) return;
                    }
                    else
                    {
                        return;
                    }
                }

                if (PPtoAdd.FIXIntegrationMode.Contains("FF") || PPtoAdd.FIXIntegrationMode.Contains("EM"))
                {
                    // The indexer assigns whether or not the key exists, which is what lets a null
                    // FF/EM session be replaced; a null from GetFIXSession is stored as is.
                    sessionDictionary[PPtoAdd] = GetFIXSession(PPtoAdd, MsgLogger);
                }
                else
                {
                    // TryAdd does nothing if another thread added the key since the check above,
                    // so an existing value is never overwritten for these modes.
                    sessionDictionary.TryAdd(PPtoAdd, null);
                }
            }
            catch(Exception ex)
            {
                MsgLogger.LogErrorMessage("TryAddToDictionary - " + ex.GetBaseException().Message);
                throw;
            }
        }

        /// <summary>
        /// Opens a session by handing a new ClientInitiator and the entry's configuration file path
        /// to RFSFIXConnection.Open, and returns the SessionID that Open returns. Any exception is
        /// logged in full and turned into a null return, so callers see failure only as null.
        /// Success in the finally block is judged only by the absence of an exception.
        /// </summary>
        private SessionID GetFIXSession(SessionDetailsDTO PP, Logger MsgLogger)
        {
            bool Failed = false;
            try
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage("Begin - Create FIX session for price provider");
                }

                if (MsgLogger != null && PP != null)
                {
                    MsgLogger.LogDebugMessage("ID = [" + PP.ID + "], Code = [" + PP.PPID + "] and Configuration file-path = [" + PP.FullyQualifiedConfigurationSettingFile + "]");
                }
                RFSFIXConnection FIXConnection = new RFSFIXConnection();
                // PP is dereferenced here without a check, so a null PP ends in the catch and a
                // null result.
                return FIXConnection.Open(new ClientInitiator(), PP.FullyQualifiedConfigurationSettingFile);
            }
            catch (Exception ex)
            {
                Failed = true;
                if (MsgLogger != null)
                {
                    MsgLogger.LogErrorMessage(ex.ToString());
                }

                return null;
            }
            finally
            {
                // Runs after the return value has been computed in the try or the catch, so the
                // success or failure line always follows the per-entry lines above.
                if (Failed)
                {
                    if (MsgLogger != null)
                    {
                        MsgLogger.LogDebugMessage("Failed to create FIX session for price provider.");
                    }
                }
                else
                {
                    if (MsgLogger != null)
                    {
                        MsgLogger.LogDebugMessage("Successfully created FIX session for price provider.");
                    }
                }
            }
        }

        /// <summary>
        /// Sends a FIX 4.0 QuoteRequest for one RFQ. Returns false when the dictionary is
        /// uninitialised, no mapping matches, or the session is still null after one reconnect
        /// attempt; otherwise returns Session.SendToTarget's result. MsgLogger is used without null
        /// checks, so it must be supplied; exceptions, including a KeyNotFoundException when the
        /// mapped details are not a key in the dictionary, reach the caller.
        /// </summary>
        internal bool SendQuoteRequest(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder,
            string RFQValue, string RFQID, Logger MsgLogger)
        {
            try
            {
                MsgLogger.LogDebugMessage("Started SendQuoteRequest");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " RFQValue =" + RFQValue + " RFQ ID : " + RFQID);

                // The dictionary is only null before any list-taking constructor has run in the
                // process.
                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                // Resolves the five request values to a session details object; what decides the
                // match lives in GetInternalMappingDetails. A null result means no mapping.
                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                // The indexer requires the returned object to be a stored key under the DTO's
                // equality; a null value means no session yet, whether the mode was not FF/EM or
                // an earlier open failed.
                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    // Arguments are evaluated left to right, so GetFIXSession runs before the
                    // current value is read as the comparison value; TryUpdate then swaps in the
                    // new session only if the stored value still equals that value, so a session
                    // set by another thread in between is not overwritten. A null from
                    // GetFIXSession leaves the value null.
                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    // Reading the value again tells whether the reconnect worked; still null means
                    // the send is abandoned with false and the next send tries once more.
                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending Quote request FIX msg for RFQ Details. Calling SendToTarget");

                // The message is a FIX 4.0 QuoteRequest even though the FIX44 namespace is
                // imported; only the fields below are set on it.
                var msgQuoteRequest = new QuickFix.FIX40.QuoteRequest();

                // RFQValue travels in EncodedText, the provider ID in EncodedIssuer, the product
                // in EncodedSecurityDesc and the RFQ ID in QuoteReqID.
                msgQuoteRequest.SetField(new EncodedText(RFQValue));
                msgQuoteRequest.SetField(new EncodedIssuer(PriceProviderID));
                msgQuoteRequest.SetField(new EncodedSecurityDesc(Product));
                msgQuoteRequest.SetField(new QuoteReqID(RFQID));

                // SendToTarget routes the message by the stored SessionID, and its boolean is
                // returned unchanged.
                return Session.SendToTarget(msgQuoteRequest, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Same lookup, reconnect and return rules as SendQuoteRequest, but the message is a FIX
        /// 4.0 NewOrderSingle.
        /// </summary>
        internal bool SendOrderRequest(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder,
            string RFQValue, string RFQID, Logger MsgLogger)
        {
            try
            {
                MsgLogger.LogDebugMessage("Started SendOrderRequest");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " RFQValue =" + RFQValue +" RFQID = " + RFQID);

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending Order request FIX msg for RFQ Details. Calling SendToTarget");

                var msgQuoteRequest = new QuickFix.FIX40.NewOrderSingle();

                msgQuoteRequest.SetField(new EncodedText(RFQValue));
                msgQuoteRequest.SetField(new EncodedIssuer(PriceProviderID));
                msgQuoteRequest.SetField(new EncodedSecurityDesc(Product));
                // The RFQ ID travels in QuoteReqID on the order message too, as it does on the
                // quote request.
                msgQuoteRequest.SetField(new QuoteReqID(RFQID));
                return Session.SendToTarget(msgQuoteRequest, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sends a FIX 4.0 OrderCancelRequest through the shared lookup and reconnect path; unlike
        /// the quote and order requests it sets no issuer or security description, only EncodedText
        /// and QuoteReqID.
        /// </summary>
        internal bool SendOrderCancelRequest(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder,
            string RFQValue, string RFQID, Logger MsgLogger)
        {
            try
            {
                MsgLogger.LogDebugMessage("Started SendOrderCancelRequest");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " RFQValue =" + RFQValue + " ");

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending Order Cancel request FIX msg for RFQ Details. Calling SendToTarget");

                var msgQuoteRequest = new QuickFix.FIX40.OrderCancelRequest();

                msgQuoteRequest.SetField(new EncodedText(RFQValue));
                msgQuoteRequest.SetField(new QuoteReqID(RFQID));

                return Session.SendToTarget(msgQuoteRequest, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sends a QuoteResponse carrying RFQValue and the RFQ ID; apart from the message type the
        /// flow matches the other send methods.
        /// </summary>
        internal bool SendSuitabilityCheckRequest(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder,
            string RFQValue, string RFQID, Logger MsgLogger)
        {
            try
            {
                MsgLogger.LogDebugMessage("Started SendSuitabilityCheckRequest");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " RFQValue =" + RFQValue + " ");

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending Suitability Check request FIX msg for RFQ Details. Calling SendToTarget");

                // QuoteResponse resolves to QuickFix.FIX44 through the using directive, unlike the
                // FIX 4.0 messages above.
                var msgQuoteRequest = new QuoteResponse();

                msgQuoteRequest.SetField(new EncodedText(RFQValue));                
                msgQuoteRequest.SetField(new QuoteReqID(RFQID));

                return Session.SendToTarget(msgQuoteRequest, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sends an ExecutionAcknowledgement with EncodedText and QuoteReqID only, over the session
        /// found by the shared mapping lookup and single reconnect attempt.
        /// </summary>
        internal bool SendOrderExecutionAckRequest(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder,
            string RFQValue, string RFQID, Logger MsgLogger)
        {
            try
            {
                MsgLogger.LogDebugMessage("Started SendOrderExecutionAckRequest");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " RFQValue =" + RFQValue + " ");

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending Order Execution Ack request FIX msg for RFQ Details. Calling SendToTarget");

                // The only message here taken from the FIX 5.0 namespace; the others come from the
                // FIX 4.0 or 4.4 namespaces.
                var msgQuoteRequest = new QuickFix.FIX50.ExecutionAcknowledgement();

                msgQuoteRequest.SetField(new EncodedText(RFQValue));
                msgQuoteRequest.SetField(new QuoteReqID(RFQID));

                return Session.SendToTarget(msgQuoteRequest, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sends a FIX44 ExecutionReport carrying RFQValue and the RFQ ID, through the same lookup
        /// and single reconnect attempt.
        /// </summary>
        internal bool SendOrderExecution(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder,
            string RFQValue, string RFQID, Logger MsgLogger)
        {
            try
            {
                MsgLogger.LogDebugMessage("Started SendOrderExecution");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " RFQValue =" + RFQValue + " ");

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending Order Execution request FIX msg for RFQ Details. Calling SendToTarget");

                var msgQuoteRequest = new ExecutionReport();

                msgQuoteRequest.SetField(new EncodedText(RFQValue));
                msgQuoteRequest.SetField(new QuoteReqID(RFQID));

                return Session.SendToTarget(msgQuoteRequest, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sends a FIX44 QuoteCancel with EncodedText and QuoteReqID; returns false under the same
        /// three conditions as the other send methods.
        /// </summary>
        internal bool SendQuoteCancelRequest(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder,
            string RFQValue, string RFQID, Logger MsgLogger)
        {
            try
            {
                MsgLogger.LogDebugMessage("Started SendQuoteCancelRequest");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " RFQValue =" + RFQValue + " ");

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending Quote Cancel request FIX msg for RFQ Details. Calling SendToTarget");

                var msgQuoteRequest = new QuoteCancel();

                msgQuoteRequest.SetField(new EncodedText(RFQValue));
                msgQuoteRequest.SetField(new QuoteReqID(RFQID));

                return Session.SendToTarget(msgQuoteRequest, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }

        // Oveall RFQ Response will be constructed in this method
        internal bool SendResponse(string PriceProviderID, string EntityID, string AssetClass, string Product, string EventType,
            string RFQValue, string RFQID, string QuoteID, string ExecOrderID, Logger MsgLogger)
        {
            // The message type depends on EventType, so the variable is declared outside the try
            // and cleared in finally. The mapping lookup uses a PriceOrder derived here rather
            // than passed in: "Price" for quote events and "Order" for execution and cancel
            // events.
            QuickFix.FIX44.Message msgResponse = null;
            string PriceOrder=string.Empty;
            try
            {
                MsgLogger.LogDebugMessage("Started SendResponse");

                // Matching is a case-insensitive substring search taken in order. Example:
                // "QUOTE_REJECT" contains "QUOTE" but is excluded here and handled by the next
                // branch as a QuoteRequestReject, while "quote_ack" becomes a Quote with
                // PriceOrder "Price".
                if (EventType.ToUpper().Contains("QUOTE") && !EventType.ToUpper().Contains("QUOTE_REJECT"))
                {
                    msgResponse = new Quote();
                    PriceOrder = "Price";
                }
                else if (EventType.ToUpper().Contains("QUOTE_REJECT"))
                {
                    msgResponse = new QuoteRequestReject();
                    PriceOrder = "Price";
                }
                else if (EventType.ToUpper().Contains("EXECUTION_REPORT") || EventType.ToUpper().Contains("EXECUTION_REPORT_TERMSHEET") || EventType.ToUpper().Contains("ORDER_CANCEL_ACCEPTED"))
                {
                    // Any event containing EXECUTION_REPORT, including EXECUTION_REPORT_TERMSHEET,
                    // or ORDER_CANCEL_ACCEPTED is sent as an ExecutionReport with PriceOrder
                    // "Order".
                    msgResponse = new ExecutionReport();
                    PriceOrder = "Order";
                }
                else if (EventType.ToUpper().Contains("ORDER_CANCEL_REJECT"))
                {
                    // ORDER_CANCEL_REJECT contains neither QUOTE nor EXECUTION_REPORT, so it
                    // reaches this branch. An EventType matching none of the branches leaves
                    // msgResponse null and PriceOrder empty when they are used below, so callers
                    // must pass one of these event types.
                    msgResponse = new OrderCancelReject();
                    PriceOrder = "Order";
                }

                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " EventType = " + EventType + " RFQValue =" + RFQValue + " ");

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                // PriceOrder comes from the event type, so a quote event and an execution event
                // for the same provider may resolve to different sessions.
                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending repsonse FIX msg for RFQ Details. Calling SendToTarget");

                msgResponse.SetField(new EncodedText(RFQValue));
                msgResponse.SetField(new QuoteReqID(RFQID));

                // Only an empty string skips the QuoteID field.
                if (QuoteID != "")
                    msgResponse.SetField(new QuickFix.Fields.QuoteID(QuoteID));

                // ExecID is set only when ExecOrderID is not the empty string.
                if (ExecOrderID != "")
                    msgResponse.SetField(new ExecID(ExecOrderID));

                return Session.SendToTarget(msgResponse, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Clears the local reference after the send or the exception.
                msgResponse = null;
            }
        }

        /// <summary>
        /// Sends a FIX44 Email message for an RFQ over the session mapped from the five lookup
        /// values, using the caller's PriceOrder as given. The RFQ ID becomes EmailThreadID, the
        /// type is NEW, EmailSubject becomes Subject, and EmailDetails travels as a single line of
        /// text.
        /// </summary>
        internal bool SendEmailNotification(string PriceProviderID, string EntityID, string AssetClass, string Product, string EventType,
            string RFQID, string PriceOrder, string EmailDetails, string EmailSubject, Logger MsgLogger)
        {

            // Created before the try so finally can clear it; it is built even when the method
            // returns false early.
            QuickFix.FIX44.Email msgEmailReceive = new Email();

            try
            {
                MsgLogger.LogDebugMessage("Started Email Notification");
                MsgLogger.LogDebugMessage("EntityID = " + EntityID + " PriceProviderID = " + PriceProviderID +
                    " AssetClass = " + AssetClass + " Product = " + Product + " PriceOrder = " + PriceOrder + " EventType = " + EventType +
                    " EmailDetails =" + EmailDetails + " ");

                if (FIXSessionDictionary == null)
                {
                    MsgLogger.LogDebugMessage("FIXSessionDictionary is NULL");
                    return false;
                }

                SessionDetailsDTO SessionToUse = GlobalInternalStaticMethods.GetInternalMappingDetails(PriceProviderID, AssetClass, EntityID, PriceOrder, Product,MsgLogger);

                if (SessionToUse == null)
                {
                    MsgLogger.LogDebugMessage("No Records found in FIXSessionDictionary for Price Provider : " + PriceProviderID);
                    return false;
                }

                if (FIXSessionDictionary[SessionToUse] == null)
                {
                    MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID);
                    MsgLogger.LogDebugMessage("Retrying connection for " + PriceProviderID);

                    FIXSessionDictionary.TryUpdate(SessionToUse, GetFIXSession(SessionToUse, MsgLogger), FIXSessionDictionary[SessionToUse]);

                    MsgLogger.LogDebugMessage("Retry completed. Connection established for " + PriceProviderID);

                    if (FIXSessionDictionary[SessionToUse] == null)
                    {
                        MsgLogger.LogDebugMessage("Session is not connected for Price Provider : " + PriceProviderID + ". Please check Internal Java Acceptor.");
                        return false;
                    }
                }

                MsgLogger.LogDebugMessage("Sending repsonse FIX msg for RFQ Details. Calling SendToTarget");

                // EmailThreadID reuses the RFQ ID, so every email for one RFQ carries the same
                // thread ID.
                msgEmailReceive.SetField(new EmailThreadID(RFQID));

                msgEmailReceive.SetField(new EmailType(QuickFix.Fields.EmailType.NEW));
                msgEmailReceive.SetField(new Subject(EmailSubject));

                // Add EmailDetails as Text field in Email Request Message
                QuickFix.Group eg1 = new QuickFix.Group(Tags.NoLinesOfText, 1);
                // The whole EmailDetails string goes into one Text field, so multi-line details
                // are not split into separate group entries.
                eg1.SetField(new Text(EmailDetails));
                // AddGroup appends the entry and keeps the NoLinesOfText count on the message in
                // step with it.
                msgEmailReceive.AddGroup(eg1);

                // Returns SendToTarget's result; as in the other send methods, mapped details that
                // are not a stored key raise a KeyNotFoundException at the indexer before this
                // point.
                return Session.SendToTarget(msgEmailReceive, FIXSessionDictionary[SessionToUse]);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                msgEmailReceive = null;
            }
        }
    }
}
