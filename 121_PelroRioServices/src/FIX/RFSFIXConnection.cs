using System;
using System.Linq; 
using QuickFix;
using QuickFix.Fields;
using QuickFix.FIX44;
using PelroRio.Services.DB;
using PelroRio.Services.Helper;  
using System.Xml.Serialization; 
using PelroRio.NDLib.Core.Com;
using QuickFix.Transport;


namespace PelroRio.Services.FIX
{
    /// <summary>
    /// Opens the FIX session with QuickFIX/n, using file-based message store and logs taken from
    /// the settings file.
    /// </summary>
    class RFSFIXConnection : IFIXConnection
    {
        SocketInitiator SocketInitiator;
        Logger oLogger;

        /// <summary>
        /// Socket connection initiator method to establish real time connection for FIX communication.
        /// </summary>
        /// <param name="ClientIntiator"></param>
        public SessionID Open(IApplication ClientIntiator, string FullyQualifiedPathOfConfigSettingFileName)
        {
            SessionID sessionID = null;

            try
            {
                // The settings file is read on every call, even when the initiator already exists
                // and is reused.
                SessionSettings settings = new SessionSettings(FullyQualifiedPathOfConfigSettingFileName);
                // One initiator is kept per instance; later calls restart it only if it has been
                // stopped, never create a second one.
                if (SocketInitiator == null)  // Check to see if the SocketInitiator Object is not created then create and Initiate the SocketInitiator
                {
                    IMessageStoreFactory storeFactory = new FileStoreFactory(settings);
                    ILogFactory logFactory = new FileLogFactory(settings);
                    SocketInitiator = new QuickFix.Transport.SocketInitiator(ClientIntiator, storeFactory, settings, logFactory);
                    SocketInitiator.Start();
                }
                else
                {
                    if (SocketInitiator.IsStopped) { SocketInitiator.Start(); }     // Check to see SocketInitiator Objeacet is stopped and then again start it.
                }

                if (sessionID == null)
                {
                    // Only the first session in the settings is returned; any further sessions are
                    // still started by the initiator but not returned.
                    foreach (SessionID sessions in settings.GetSessions())  // GetSessions from the settings
                    {
                        sessionID = new QuickFix.SessionID(sessions.BeginString, sessions.SenderCompID, sessions.TargetCompID);
                        break; // takes only first record
                    }
                }
                oLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXRFS", "SYSTEM");
                DBFXRFS cfg = new DBFXRFS(oLogger);
                return sessionID;
            }
            catch (Exception ex)
            {
                // Rethrowing this way resets the stack trace to this point.
                throw ex;
            }
        }
    }
}
