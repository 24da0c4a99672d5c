/*
 * Acts as the QuickFIX application callback for initiator sessions: it tracks which configured
 * counterparty session is live, adds stored credentials to outgoing logons, and routes incoming
 * application messages to an asset-class handler. OnLogon and OnLogout find the configured record
 * whose SenderComPID and TargetComPID contain the live session's CompIDs. They then write the live
 * SessionID, or null, into the shared FIXSessionDictionary and mark the database row UP or DOWN.
 * ToAdmin uses the same lookup to fetch credentials for a Logon before it is sent. FromApp matches
 * against a separately cached static session list and takes the asset class from the matched
 * record to pick FXC, FXD or EQ processing.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DB;
using PelroRio.Services.DTO;
using PelroRio.Services.Helper;
using QuickFix;
using QuickFix.Fields;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.FIX
{
    /// <summary>
    /// The callbacks that have bodies wrap their work in try/catch and log failures instead of
    /// rethrowing them into the QuickFIX engine.
    /// </summary>
    class ClientInitiator : IApplication
    {
        /// <summary>
        /// Static, so it is shared by every instance; FromApp loads it on the first application
        /// message and reuses it afterwards.
        /// </summary>
        private static RFSFIXConnectionManager FIXConMgr;
        Logger oLogger;
        /// <summary>
        /// Used only by FromApp. It is filled from FIXConMgr on first use and not reloaded in this
        /// class, unlike the dictionary that the logon callbacks refetch on every call.
        /// </summary>
        private static List<SessionDetailsDTO> FIXSessionDetails = null;
        /// <summary>
        /// These keys are passed to GetCounterpartyConnectivityCredentials in ToAdmin to pick each
        /// credential out of the counterparty credential table.
        /// </summary>
        private const string FIXLPLOGONPWD = "FIXLPLOGONPWD";
        private const string FIXLPRAWDATA = "FIXLPRAWDATA";
        private const string FIXLPUSERNAME = "FIXLPUSERNAME";
        private const string FIXLPKEYSTOREPWD = "FIXLPKEYSTOREPWD";
        private const string FIXLPTRUSTSTOREPWD = "FIXLPTRUSTSTOREPWD";

        public ClientInitiator()
        {
            oLogger = GlobalInternalStaticMethods.InitializeLogger("ClientInitiator", "SYSTEM", false);
        }

        /// <summary>
        /// Nothing is set up when a session is created; the session dictionary is only touched once
        /// a logon or logout happens.
        /// </summary>
        public void OnCreate(SessionID value)
        {
        }

        /// <summary>
        /// Called whenever a logon message is sent or received.
        /// </summary>
        /// <param name="value"></param>
        public void OnLogon(SessionID value)
        {
            try
            {
                // The dictionary is refetched before every lookup and stored back in the shared
                // static, so the update below acts on the freshly returned dictionary.
                GlobalInternalStaticMethods.FIXSessionDictionary = GlobalInternalStaticMethods.getInternalFIXSessionDetailsDictionary(oLogger);
                // Matching is a case-insensitive substring test, not equality. A configured
                // SenderComPID "ABC_1" matches a live "abc", so when several rows match, only the
                // first one is used, with an exact match taking precedence.
                IEnumerable<SessionDetailsDTO> loginKeys = GlobalInternalStaticMethods.FIXSessionDictionary.Keys.Where(x => x.SenderComPID.ToUpper().Contains(value.SenderCompID.ToUpper())
                && x.TargetComPID.ToUpper().Contains(value.TargetCompID.ToUpper())
                ).OrderByDescending(x => x.SenderComPID.ToUpper().Equals(value.SenderCompID.ToUpper()) && x.TargetComPID.ToUpper().Equals(value.TargetCompID.ToUpper()));
                // loginKeys is a lazy LINQ query, so Count() here and each FirstOrDefault() below
                // re-run the filter and sort over the dictionary keys.
                if (loginKeys == null || loginKeys.Count() == 0)
                {
                    oLogger.LogDebugMessage("No Records found in FIXSessionDictionary for given connected Session SenderCompID: " + value.SenderCompID + " TargetCompID : " + value.TargetCompID);
                }
                else
                {
                    // TryUpdate replaces the stored value with the live SessionID only if the
                    // value still equals the one the indexer has just read. A concurrent change
                    // between that read and the update leaves the entry as it is.
                    GlobalInternalStaticMethods.FIXSessionDictionary.TryUpdate(loginKeys.FirstOrDefault(), value, GlobalInternalStaticMethods.FIXSessionDictionary[loginKeys.FirstOrDefault()]);
                    oLogger.LogDebugMessage("SessionID is updated in FIXSessionDictionary for given connected Session SenderCompID: " + value.SenderCompID + " TargetCompID : " + value.TargetCompID);
                    DBFIXRFS oDBSeesion = new DBFIXRFS(oLogger);
                    // The row is keyed by the matched record's ID and receives the SessionID's
                    // string form with status UP; only a true return is logged.
                    if (oDBSeesion.DB_Update_Internal_FIX_Session_SeesionID_And_Status(loginKeys.FirstOrDefault().ID, value.ToString(), "UP"))
                    {
                        if (oLogger != null) oLogger.LogDebugMessage("Session status updated successfully in database for given connected Session SenderCompID: " + value.SenderCompID + " TargetCompID : " + value.TargetCompID);
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Exception in OnLogon - " + ex.Message.ToString());
            }
        }
        
        public void OnLogout(SessionID value)
        {
            try
            {
                // Same lookup as OnLogon. The dictionary entry is set to null, so the next send
                // opens the session again, and the database row has its session id cleared.
                GlobalInternalStaticMethods.FIXSessionDictionary = GlobalInternalStaticMethods.getInternalFIXSessionDetailsDictionary(oLogger);
                IEnumerable<SessionDetailsDTO> loginKeys = GlobalInternalStaticMethods.FIXSessionDictionary.Keys.Where(x => x.SenderComPID.ToUpper().Contains(value.SenderCompID.ToUpper())
                 && x.TargetComPID.ToUpper().Contains(value.TargetCompID.ToUpper())
                ).OrderByDescending(x => x.SenderComPID.ToUpper().Equals(value.SenderCompID.ToUpper()) && x.TargetComPID.ToUpper().Equals(value.TargetCompID.ToUpper()));
                if (loginKeys == null || loginKeys.Count() == 0)
                {
                    oLogger.LogDebugMessage("No Records found in FIXSessionDictionary for given disconnected Session SenderCompID: " + value.SenderCompID + " TargetCompID : " + value.TargetCompID);
                }
                else
                {
                    // The comparison value is read just before the update, so the entry becomes
                    // null unless it changed concurrently; the key itself stays in the dictionary.
                    GlobalInternalStaticMethods.FIXSessionDictionary.TryUpdate(loginKeys.FirstOrDefault(), null, GlobalInternalStaticMethods.FIXSessionDictionary[loginKeys.FirstOrDefault()]);
                    oLogger.LogDebugMessage("SessionID is updated to null in FIXSessionDictionary for given disconnected Session SenderCompID: " + value.SenderCompID + " TargetCompID : " + value.TargetCompID);
                    DBFIXRFS oDBSeesion = new DBFIXRFS(oLogger);
                    // An empty session id and status DOWN are written to the same row that OnLogon
                    // set to UP.
                    if (oDBSeesion.DB_Update_Internal_FIX_Session_SeesionID_And_Status(loginKeys.FirstOrDefault().ID, "", "DOWN"))
                    {
                        if (oLogger != null) oLogger.LogDebugMessage("Session status updated successfully in database for given disconnected Session SenderCompID: " + value.SenderCompID + " TargetCompID : " + value.TargetCompID);
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Exception in OnLogout - " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// QuickFIX calls this before each outgoing admin message is sent, so header fields set
        /// here go out with it. Only Logon messages (MsgType A) are changed; heartbeats and other
        /// admin messages pass through untouched.
        /// </summary>
        public void ToAdmin(Message message, SessionID session)
        {
            try
            {
                if (message.Header.GetField(new MsgType()).ToString().Equals(MsgType.LOGON))
                {
                    GlobalInternalStaticMethods.FIXSessionDictionary = GlobalInternalStaticMethods.getInternalFIXSessionDetailsDictionary(oLogger);
                    // Unlike the logon callbacks, the CompIDs come from the message header.
                    // GetField throws if either one is missing, which ends in the catch below, and
                    // the logon goes out without credentials.
                    IEnumerable<SessionDetailsDTO> loginKeys = GlobalInternalStaticMethods.FIXSessionDictionary.Keys.Where(x => x.SenderComPID.ToUpper().Contains(message.Header.GetField(new SenderCompID()).ToString().ToUpper())
                     && x.TargetComPID.ToUpper().Contains(message.Header.GetField(new TargetCompID()).ToString().ToUpper())
                    ).OrderByDescending(x => x.SenderComPID.ToUpper().Equals(message.Header.GetField(new SenderCompID()).ToString().ToUpper())
                     && x.TargetComPID.ToUpper().Equals(message.Header.GetField(new TargetCompID()).ToString().ToUpper()));
                    if (loginKeys == null || loginKeys.Count() == 0)
                    {
                        oLogger.LogDebugMessage("No Records found in FIXSessionDictionary for given disconnected Session SenderCompID: " + message.Header.GetField(new SenderCompID()).ToString() + " TargetCompID : " + message.Header.GetField(new TargetCompID()).ToString());
                    }
                    else
                    {
                        DBFIXRFS oDBSeesion = new DBFIXRFS(oLogger);
                        // Credentials are loaded by the matched record's ID. With no rows, the
                        // message is sent with the header it already has.
                        DataTable dt = oDBSeesion.getCounterpartyCredentalsDetails(loginKeys.FirstOrDefault().ID);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            oLogger.LogDebugMessage("Credentials found in FIXSessionDictionary for given  Session SenderCompID: " + message.Header.GetField(new SenderCompID()).ToString() + " TargetCompID : " + message.Header.GetField(new TargetCompID()).ToString());
                            // Each credential is optional: a null or empty value leaves its header
                            // field unset, and the others are still applied.
                            string LogonPwd = GlobalInternalStaticMethods.GetCounterpartyConnectivityCredentials(dt, FIXLPLOGONPWD, oLogger);
                            if (LogonPwd != null && LogonPwd.Length > 0)
                            {
                                message.Header.SetField(new Password(LogonPwd));
                            }

                            string RawData = GlobalInternalStaticMethods.GetCounterpartyConnectivityCredentials(dt, FIXLPRAWDATA, oLogger);
                            if (RawData != null && RawData.Length > 0)
                            {
                                message.Header.SetField(new QuickFix.Fields.RawData(RawData));
                                // The length is the string's character count, so a 12-character
                                // RawData value sets RawDataLength to 12.
                                message.Header.SetField(new RawDataLength(RawData.Length));
                            }

                            string Username = GlobalInternalStaticMethods.GetCounterpartyConnectivityCredentials(dt, FIXLPUSERNAME, oLogger);
                            if (Username != null && Username.Length > 0)
                            {
                                message.Header.SetField(new QuickFix.Fields.Username(Username));
                            }

                            // The keystore password travels in EncryptedPassword, and the
                            // truststore password below travels in EncryptedNewPassword.
                            string encryptedPassword = GlobalInternalStaticMethods.GetCounterpartyConnectivityCredentials(dt, FIXLPKEYSTOREPWD, oLogger);
                            if (encryptedPassword != null && encryptedPassword.Length > 0)
                            {
                                message.Header.SetField(new EncryptedPassword(encryptedPassword));
                            }

                            string TruststorePWD = GlobalInternalStaticMethods.GetCounterpartyConnectivityCredentials(dt, FIXLPTRUSTSTOREPWD, oLogger);
                            if (TruststorePWD != null && TruststorePWD.Length > 0)
                            {
                                message.Header.SetField(new EncryptedNewPassword(TruststorePWD));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Exception in ToAdmin - " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Send an application message. 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="session"></param>
        public void ToApp(Message value, SessionID session)
        {
        }

        /// <summary>
        /// Called whenever an admin message is received.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="session"></param>
        public void FromAdmin(Message value, SessionID session)
        {
            
        }

        /// <summary>
        /// We got an application message, dude!
        /// </summary>
        /// <param name="value"></param>
        /// <param name="session"></param>
        public void FromApp(Message value, SessionID session)
        {
            // Both stay empty until a session match is found; sAssetClass is only branched on
            // after it is read from the matched record.
            string sJFIXResponse = string.Empty;
            string sAssetClass = string.Empty;
            try
            {
                // The shared connection manager and its session list are loaded once, on first
                // use; instances created later reuse them.
                if (ClientInitiator.FIXConMgr == null)
                {
                    ClientInitiator.FIXConMgr = GlobalInternalStaticMethods.getInternalFIXSessionDetails(oLogger);
                }
                if (ClientInitiator.FIXSessionDetails == null)
                {
                    ClientInitiator.FIXSessionDetails = ClientInitiator.FIXConMgr.GetInternalFIXSessionDetails();
                }
                // This is the same containment lookup with exact matches first as in OnLogon, but
                // it runs against the static cached list rather than the refetched dictionary.
                IEnumerable<SessionDetailsDTO> result = ClientInitiator.FIXSessionDetails.Where(x => x.SenderComPID.ToUpper().Contains(session.SenderCompID.ToUpper()) && x.TargetComPID.ToUpper().Contains(session.TargetCompID.ToUpper()))
                    .OrderByDescending(x => x.SenderComPID.ToUpper().Equals(session.SenderCompID.ToUpper()) && x.TargetComPID.ToUpper().Equals(session.TargetCompID.ToUpper()));
                if (result == null || result.Count() == 0)
                {
                    if (oLogger != null) oLogger.LogDebugMessage(" Sender: " + session.SenderCompID + " / Target: " + session.TargetCompID + " not found on session dictionary.");
                    // Messages from a session with no configured record are dropped after logging.
                    return;
                }
                else
                {
                    // The payload is the EncodedText field (tag 355). GetField throws when that
                    // field is absent, so such messages reach the catch and are only logged, just
                    // like an empty value.
                    sJFIXResponse = value.GetField(new EncodedText()).getValue();
                    if (String.IsNullOrEmpty(sJFIXResponse))
                    {
                        throw new Exception("JFIXResponse: Empty");
                    }
                    // The asset class comes from the first record, which is the best match after
                    // sorting.
                    sAssetClass = result.FirstOrDefault().AssetClass;
                    if (oLogger != null) oLogger.LogDebugMessage("JFIXResponse: " + sJFIXResponse + " with asset class: " + sAssetClass.ToUpper());
                    // The comparisons are case-sensitive, so a stored value such as "fxc" matches
                    // no branch and the message is ignored without an error.
                    if (sAssetClass.Equals("FXC"))
                    {
                        // Each branch creates its own named logger and handler instance per
                        // message. FXC handling receives the JFIX text after ReadToObjectfromJFIX
                        // has converted it to an object.
                        Logger oFXCLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXRFS", "SYSTEM", false);                        
                        FXCFIXResponseHandler proc = new FXCFIXResponseHandler();
                        proc.ProcessFIXFXResponse(GlobalInternalStaticMethods.ReadToObjectfromJFIX(sJFIXResponse), oFXCLogger);
                    }
                    else if (sAssetClass.Equals("FXD"))
                    {
                        Logger oFXDLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXDRFS", "SYSTEM", false);
                        FXDFIXResponseHandler proc = new FXDFIXResponseHandler();
                        // FXD handling receives the raw JFIX text together with header tag 35, the
                        // FIX MsgType.
                        proc.ProcessFIXFXDResponse(sJFIXResponse, value.Header.GetString(35), oFXDLogger);
                    }
                    else if (sAssetClass.Equals("EQ"))
                    {
                        Logger oEQCLogger = GlobalInternalStaticMethods.InitializeLogger("FIXEQC", "SYSTEM", false);
                        EQCFIXResponseHandler proc = new EQCFIXResponseHandler();
                        // EQ handling receives the whole QuickFIX message and session instead of
                        // the extracted text.
                        proc.ProcessFIXEQCResponse(value, session, sAssetClass, oEQCLogger);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // GetBaseException reports the innermost cause, for example the empty-payload
                // exception or a handler's inner error.
                if (oLogger != null) oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }
    }
}
