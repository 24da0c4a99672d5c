/*
 * Pushes one trade message to a message-queue topic through WebMethodMQServices and retries up to
 * a configured number of attempts. The constructor stores the logger, the interface parameters and
 * the deal reference, and builds a database helper. Export fills a single
 * ProducerRequestProperties from the mapping settings and calls PushMessage in a loop. After each
 * attempt it records the attempt number against the deal, and after a failed attempt it waits a
 * configured number of seconds. An exception inside an attempt sends a notification email and the
 * loop goes on; if no attempt succeeds, a final notification is sent and false is returned.
 */
#region using directives
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService;
using PelroRio.NDLib.MQService.DataContracts;
using PelroRio.Services.Interface.Common;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.DataContracts;
using System;
using System.Threading;





#endregion

namespace PelroRio.Services.Interface.Service.Export
{
    class DradaNorAExport
    {
        Logger oLogger = null;
        /// <summary>
        /// Built in the constructor with the same logger. Export uses it to store each attempt
        /// number against the deal.
        /// </summary>
        DB_Common_Function oDBHelper = null;
        InterfaceParams oInterfaceParams = null;
        /// <summary>
        /// Used only in the notification emails, together with QuoteRequestId and OrderId.
        /// </summary>
        string Note_Deal_ID;


        public DradaNorAExport(Logger logger, InterfaceParams interfaceParams, string note_Deal_ID)
        {
            oLogger = logger;
            oDBHelper = new DB_Common_Function(oLogger);
            oInterfaceParams = interfaceParams;
            Note_Deal_ID = note_Deal_ID;
            
        }
       
        /// <summary>
        /// Returns true once PushMessage reports IsExported on some attempt. Returns false when
        /// every attempt fails or throws, and also when the attempt count is zero or less, because
        /// the loop then never runs. Exceptions thrown outside the attempt loop, such as a
        /// non-numeric attempt setting, are logged and rethrown.
        /// </summary>
        internal bool Export(Config_Data oConfig_Data, INTMAP_Settings oIntMap_Settings, string STP_Deal_No, string OrderId, string QuoteRequestId, string UniqueMessageRef_ID, string MessageContent)
        {
            bool isSAExported = false;
            string IsCreType = string.Empty;
            string Status = string.Empty;
            int MIFIDTryAttemptCount=0;
            int MIFIDTryIntervalBtwAttempt=0;

            ProducerRequestProperties producerRequestProperties = new ProducerRequestProperties();
            ProducerResponseProperties response = new ProducerResponseProperties();
            PelroRioApp_NotificationService oPelroRioAppMailingService = new PelroRioApp_NotificationService();
            try
            {
                MIFIDTryAttemptCount = Convert.ToInt32(oConfig_Data.CONFIG_MIFID_AttemptCount);
                // The interval setting is in seconds and Thread.Sleep takes milliseconds, so a
                // setting of 5 becomes a 5000 ms wait.
                MIFIDTryIntervalBtwAttempt = Convert.ToInt32(oConfig_Data.CONFIG_MIFID_IntervalBtwAttempt)*1000;

                // A non-empty user name marks the request as needing LDAP credentials ("Y"); a
                // null or empty user name sends "N".
                if (oIntMap_Settings.PelroRio_WebMethod_Settings.UserName != null && oIntMap_Settings.PelroRio_WebMethod_Settings.UserName != "")
                {
                    IsCreType = "Y";
                }
                else
                {
                    IsCreType = "N";
                }
                producerRequestProperties.URL = oIntMap_Settings.PelroRio_WebMethod_Settings.URL;
                producerRequestProperties.Topic = oIntMap_Settings.PelroRio_WebMethod_Settings.Export_Topic_Name;
                producerRequestProperties.ConnectionFactory = oIntMap_Settings.PelroRio_WebMethod_Settings.ConnectionFactory;
                producerRequestProperties.ClientGroup = oIntMap_Settings.PelroRio_WebMethod_Settings.ClientGroup;
                producerRequestProperties.LDAPCredentionalREQ = IsCreType == "Y" ? "Y" : "N";
                producerRequestProperties.LDAPUserName = oIntMap_Settings.PelroRio_WebMethod_Settings.UserName;
                producerRequestProperties.LDAPUserPassword = oIntMap_Settings.PelroRio_WebMethod_Settings.Password;
                producerRequestProperties.PelroRioEntityName = oIntMap_Settings.PelroRio_WebMethod_Settings.Entity_Name;
                producerRequestProperties.TrackingID = UniqueMessageRef_ID;
                producerRequestProperties.Sender = oIntMap_Settings.File_Sent_To;
                producerRequestProperties.TypeName = "TRADEDATA";
                producerRequestProperties.DomainName = oIntMap_Settings.PelroRio_WebMethod_Settings.DomainName;
                producerRequestProperties.CountryCode = oIntMap_Settings.PelroRio_WebMethod_Settings.CountryCode;
                producerRequestProperties.ContractId = STP_Deal_No;
                producerRequestProperties.Message = MessageContent;
                producerRequestProperties.Logdetails = "";
                producerRequestProperties.MsgSelector = null;
                // SSL is switched on exactly when a trust store directory is configured. That same
                // directory is then passed as the key store path.
                if (oIntMap_Settings.PelroRio_WebMethod_Settings.SSL_Trust_Store_Directory != null && oIntMap_Settings.PelroRio_WebMethod_Settings.SSL_Trust_Store_Directory != "")
                {
                    producerRequestProperties.SSLEncryption = true;
                }
                else
                {
                    producerRequestProperties.SSLEncryption = false;
                }
                producerRequestProperties.SSLKeystore = oIntMap_Settings.PelroRio_WebMethod_Settings.SSL_Trust_Store_Directory;
                producerRequestProperties.CorrelationID = "";



                isSAExported = false;



                for (int MIFIDcurrentCount = 1; MIFIDcurrentCount <= MIFIDTryAttemptCount; MIFIDcurrentCount++)
                {
                    try
                    {

                        // A new service instance is created for each attempt, while the same
                        // request object is reused on every attempt.
                        isSAExported = ((IWebMethodMQServices)new WebMethodMQServices(oLogger)).PushMessage(producerRequestProperties).IsExported;

                        // The attempt number is written for the deal whether the push succeeded or
                        // not. The failure log and the wait run only when this update returns
                        // true, so a false return goes straight to the next attempt without
                        // sleeping.
                        if (oDBHelper.DB_Update_MIFID_ExportFailed_TriStatus(STP_Deal_No, MIFIDcurrentCount))
                        {
                            if (isSAExported == false)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Export failed for : " + MIFIDcurrentCount.ToString() + " time for deal no " + STP_Deal_No);

                                // The wait also runs after the last failed attempt, so a complete
                                // failure returns one interval later.
                                Thread.Sleep(MIFIDTryIntervalBtwAttempt);

                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Message Export successful in " + MIFIDcurrentCount.ToString() + " attempt.");
                            }
                        }

                        // Stops at the first success. This check sits outside the database check,
                        // so a success ends the loop even when the update returned false.
                        if (isSAExported == true)
                        {
                            break;
                        }
                    }
                    catch (Exception exRetry)
                    {
                        // A throw from the push or the update sends a notification that carries
                        // the exception text. The loop then goes on to the next attempt with no
                        // wait.
                        oPelroRioAppMailingService.sendEmail(oInterfaceParams.Home_Entity_ID.ToString(), exRetry.ToString(), "", oConfig_Data, false, Note_Deal_ID, QuoteRequestId, OrderId, false, "");

                        oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while retry count loop" + exRetry.ToString());
                    }

                }

                if (isSAExported == false)
                {
                    // Sent once after all attempts have failed. It passes true as the fifth
                    // argument and no exception text, unlike the per-attempt notification.
                    oPelroRioAppMailingService.sendEmail(oInterfaceParams.Home_Entity_ID.ToString(), "", "", oConfig_Data, true, Note_Deal_ID, QuoteRequestId, OrderId, false, "");
                }



            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DradaNorAExport->Export : Error " + ex.ToString());
                // Rethrown after logging, so callers see the exception instead of a false result.
                throw;
            }

            return isSAExported;
        }
    }
}
