/*
 * Pushes trade workflow data from the database onto ActiveMQ queues through Apache NMS, and keeps
 * receive listeners running on the matching read queues. Most Send methods load rows for an ID, or
 * take them from the caller, and group them per PP ID. For each group they look up that PP's write
 * queue in static dictionaries, open a new connection, transacted session and producer, put the
 * rows into a map message as JSON, and commit. Queue names and the failover broker URL live in
 * static fields that createDictionaries fills, so a method that calls it must run before order or
 * acknowledgement sends. After every send attempt, checkConnectionsAndStartAll creates and starts
 * a RecMsg listener for each known read queue and for ActiveMQ.DLQ.
 */
using Apache.NMS;
using Apache.NMS.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ConfigurableFixMessageGen;
using PelroRio.Services.ConfigurableFixMessageGen.DataContracts;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Script.Serialization;

namespace PelroRio.Services.WCFMQService
{
    /// <summary>
    /// The connection, session, producer and message fields hold the objects for the group
    /// currently being sent, and each InititalizeConnection call replaces them. The queue maps,
    /// broker URL and listener map are static, so every instance in the process shares them.
    /// </summary>
    public class WCFMQService : IWCFMQService
    {

        /// <summary>
        /// Created lazily by whichever entry point runs first. Each method that uses it checks for
        /// null and builds it with the current logger.
        /// </summary>
        DBWCFMQService oDB = null;
        /// <summary>
        /// Set once per instance by createLogger. Later calls with a different user ID keep the
        /// first logger.
        /// </summary>
        Logger oLogger = null;

        /// <summary>
        /// Rebuilt from the current session before every send, so it never carries values from an
        /// earlier group.
        /// </summary>
        IMapMessage message = null;
        IConnectionFactory factory;

        /// <summary>
        /// InititalizeConnection fills these and the send methods close and dispose them
        /// afterwards, so they only hold usable objects between those two points.
        /// </summary>
        private IConnection connectionP = null;
        private ISession sessionP = null;
        private Uri connecturi = null;
        private IDestination destinationtoLP = null;
        private IMessageProducer producer = null;

        /// <summary>
        /// Recreated per message group with MaxJsonLength raised to int.MaxValue, so large row sets
        /// serialize without hitting the serializer's default length limit.
        /// </summary>
        JavaScriptSerializer jss;
        
        /// <summary>
        /// Holds one listener per PP ID plus the fixed key "DLQ". Entries are added but never
        /// removed, so each key gets at most one RecMsg for the life of the process.
        /// </summary>
        private static Dictionary<string, RecieveMessages.RecMsg> PP_Map = null;
        /// <summary>
        /// Maps a PP ID to a queue name. createDictionaries fills it from the database, and the
        /// send methods extend it one PP ID at a time when an ID is missing.
        /// </summary>
        private static Dictionary<string, string> QueueToReadDict = null;
        private static Dictionary<string, string> QueueToWriteDict = null;
        /// <summary>
        /// Holds the failover URL built by Get_Broker_URL. It stays null until a PP row has been
        /// processed, and while it is null checkConnectionsAndStartAll starts no listeners.
        /// </summary>
        private static string BrokerURL = null;
        /// <summary>
        /// Taken by createDictionaries and checkConnectionAndStart. The other methods that read or
        /// write the static maps do not take it.
        /// </summary>
        private static object dictLock = new object();
        /// <summary>
        /// Does no setup. The logger, database object and dictionaries are created lazily by the
        /// first method called.
        /// </summary>
        public WCFMQService()
        {

        }
        /// <summary>
        /// Creates the logger, create database object and create dictionaries and get broker URL
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private bool createDictionaries(string user)
        {
            // Runs under dictLock, so concurrent first calls build the static maps only once.
            // Later calls find them set and only ensure this instance's logger and database object
            // exist.
            try
            {
                lock (dictLock)
                {
                    if (oLogger == null)
                    {
                        createLogger(user);
                    }

                    if (oDB == null)
                    {
                        oDB = new DBWCFMQService(oLogger);
                    }

                    // PP_Map is created before the queue maps, so whenever QueueToReadDict is
                    // non-null PP_Map is too. checkConnectionsAndStartAll indexes PP_Map on that
                    // basis.
                    if (PP_Map == null)
                    {
                        oLogger.LogDebugMessage("Creating PP listener Dictionary");
                        PP_Map = new Dictionary<string, RecieveMessages.RecMsg>();
                    }
                    // All three are rebuilt from scratch whenever any one is null. BrokerURL is
                    // only assigned inside the row loop, so an empty PP table leaves it null and
                    // the next call rebuilds again.
                    if (QueueToReadDict == null || QueueToWriteDict == null || BrokerURL == null)
                    {
                        oLogger.LogDebugMessage("Queues Dictionary");
                        QueueToReadDict = new Dictionary<string, string>();
                        QueueToWriteDict = new Dictionary<string, string>();

                        oLogger.LogDebugMessage("Fetching Active PP list");

                        // Each row supplies one PP ID with its read and write queue names. A PP ID
                        // that appears twice makes Add throw, which is logged below and rethrown.
                        DataTable dtActivePPs = oDB.DB_get_QueueDetails_From_PP();

                        if (dtActivePPs != null)
                        {
                            for (int i = 0; i < dtActivePPs.Rows.Count; i++)
                            {
                                // The ID is read with ToString, so numeric IDs become the string
                                // keys that the send methods later look up.
                                string currentKey = dtActivePPs.Rows[i]["PP_ID"].ToString();
                                oLogger.LogDebugMessage("PP ID " + currentKey + " found");
                                QueueToReadDict.Add(currentKey, dtActivePPs.Rows[i]["PP_QueueToRead"].ToString());
                                QueueToWriteDict.Add(currentKey, dtActivePPs.Rows[i]["PP_QueueToWrite"].ToString());

                                // The URL depends only on ini settings, so recomputing it for each
                                // row gives the same string every time.
                                BrokerURL = Get_Broker_URL();
                            }
                        }
                        else
                        {
                            oLogger.LogDebugMessage("No Data fetched for Active PP");
                        }

                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged before rethrowing. Every Send method that calls
                // this catches the exception and returns false.
                oLogger.LogErrorMessage(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Starts the listeners on the read queues of all known price providers and on the dead letter queue
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool checkConnectionsAndStartAll(string userID)
        {
            try
            {
                // createLogger does nothing if this instance already has a logger.
                createLogger(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                // Nothing is created or started until createDictionaries has filled the queue maps
                // and a broker URL exists. If either is null, the method only logs and returns
                // true.
                if (QueueToReadDict != null && BrokerURL != null)
                {
                    foreach (var item in QueueToReadDict)
                    {
                        String key = item.Key;
                        // A listener is created once per PP ID, and only when both its read queue
                        // and the broker URL are non-empty. An existing entry is kept even if the
                        // queue name in the map has since changed.
                        if (!PP_Map.ContainsKey(key) && QueueToReadDict[key] != String.Empty && BrokerURL != String.Empty)
                        {
                            PP_Map.Add(key, new RecieveMessages.RecMsg(QueueToReadDict[key], BrokerURL));

                            oLogger.LogDebugMessage(" Listener added in PP_Map Dict for : PP_ID : " + key + " QueueToRead: " + QueueToReadDict[key] + " BrokerURL: " + BrokerURL);
                        }

                        // Start is attempted on every call for any listener whose started flag is
                        // still false, so one that did not start is tried again after the next
                        // send.
                        if (PP_Map.ContainsKey(key) && PP_Map[key] != null && !PP_Map[key].started)
                        {
                            oLogger.LogInformationMessage("Call to start Listener for " + key);
                            PP_Map[key].start();
                        }
                    }

                    // The DLQ listener reads the fixed queue ActiveMQ.DLQ on the same broker URL
                    // as the PP listeners.
                    if (!PP_Map.ContainsKey("DLQ"))
                    {
                        PP_Map.Add("DLQ", new RecieveMessages.RecMsg("ActiveMQ.DLQ", BrokerURL));
                        oLogger.LogDebugMessage(" Listener added in PP_Map Dict for : DLQ : QueueToRead:  ActiveMQ.DLQ  BrokerURL: " + BrokerURL);
                    }

                    if (PP_Map["DLQ"] != null && !PP_Map["DLQ"].started)
                    {
                        oLogger.LogInformationMessage("Call to start Listener for DLQ");
                        // isDLQ is set on every start attempt, before start is called.
                        PP_Map["DLQ"].isDLQ = true;
                        PP_Map["DLQ"].start();
                    }

                }
                oLogger.LogInformationMessage(" checkConnectionsAndStartAll function end. ");
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown. When this runs from a send method's
                // finally block, it propagates to that method's caller.
                oLogger.LogErrorMessage("Error in function checkConnectionsAndStartAll() " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a listener for the given queue and price provider and starts it if it is not started
        /// </summary>
        /// <param name="QueueName"></param>
        /// <param name="URI"></param>
        /// <param name="PP_ID"></param>
        public void checkConnectionAndStart(String QueueName, String URI, String PP_ID)
        {
            try
            {
                // Unlike checkConnectionsAndStartAll, this takes dictLock. It does not create
                // oLogger or PP_Map, so both must already exist from earlier calls.
                lock (dictLock)
                {
                    oLogger.LogInformationMessage(" checkConnectionAndStart function started. ");
                    // An empty PP ID does nothing. A PP ID that is already known keeps its
                    // existing listener, so a different QueueName or URI passed later is ignored.
                    if (PP_ID != String.Empty)
                    {
                        if (!PP_Map.ContainsKey(PP_ID) && QueueName != String.Empty && URI != String.Empty)
                        {
                            PP_Map.Add(PP_ID, new RecieveMessages.RecMsg(QueueName, URI));
                            oLogger.LogDebugMessage(" Listener added in PP_Map Dict for : PP ID : " + PP_ID + " QueueToRead: " + QueueName + " BrokerURL: " + URI);

                        }

                        // Start is attempted whether the entry was just added or already existed
                        // without having started.
                        if (PP_Map.ContainsKey(PP_ID) && PP_Map[PP_ID] != null && !PP_Map[PP_ID].started)
                        {
                            PP_Map[PP_ID].start();

                        }
                    }
                    oLogger.LogInformationMessage(" checkConnectionAndStart function end. ");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function checkConnectionAndStart() for PP ID : " + PP_ID + " Broker URL : " + URI + " Queue : " + QueueName + " " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Fetch Broker URL from ini file
        /// </summary>
        /// <returns></returns>
        public string Get_Broker_URL()
        {
            try
            {
                string command = string.Empty;
                // ServerIP and ServerPort are parallel comma-separated lists, and the i-th IP
                // pairs with the i-th port. ServerPort needs at least as many entries as ServerIP,
                // otherwise indexing throws and the error is rethrown.
                string ServerIP = PELRORIO_INI_READER.Instance().Read("ActiveMQ", "ServerIP", "");
                string ServerPort = PELRORIO_INI_READER.Instance().Read("ActiveMQ", "ServerPort", "");

                string[] ServerIP_CS = ServerIP.Split(',');

                string[] ServerPort_CS = ServerPort.Split(',');

                string activeMQURI = string.Empty;

                // Only the exact value Y enables SSL. Any other value, including lowercase y or
                // empty, uses plain TCP.
                if (PELRORIO_INI_READER.Instance().Read("ActiveMQ", "UseSSL", "") == "Y")
                {

                    for (int i = 0; i < ServerIP_CS.Length; i++)
                    {
                        // The same client certificate, broker certificate and key store paths are
                        // appended to every broker entry.
                        String client_cert_Path = PELRORIO_INI_READER.Instance().Read("ActiveMQ", "Client_Cert_Path", "");
                        String broker_Cert_Path = PELRORIO_INI_READER.Instance().Read("ActiveMQ", "Broker_Cert_Path", "");
                        String keyStore_Path = PELRORIO_INI_READER.Instance().Read("ActiveMQ", "KeyStore_Path", "");

                        // Each entry is prefixed with a comma, and the leading comma is trimmed
                        // after the loop.
                        activeMQURI = activeMQURI + ",ssl://" + ServerIP_CS[i].ToString() + ":" + ServerPort_CS[i].ToString() + "?transport.clientcertfilename=" + client_cert_Path + "&transport.BrokerCertFilename=" + broker_Cert_Path + "&transport.KeyStoreName=" + keyStore_Path;
                    }
                    activeMQURI = activeMQURI.TrimStart(',');
                    command = "activemq:failover:(" + activeMQURI + ")";
                }
                else
                {
                    for (int i = 0; i < ServerIP_CS.Length; i++)
                    {
                        activeMQURI = activeMQURI + ",tcp://" + ServerIP_CS[i].ToString() + ":" + ServerPort_CS[i].ToString() + "";
                    }
                    activeMQURI = activeMQURI.TrimStart(',');
                    command = "activemq:failover:(" + activeMQURI + ")";
                }
                return command;
            }
            catch (Exception ex)
            {
                // The null check allows this public method to be called before any logger exists
                // on the instance.
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function Get_Broker_URL() " + ex.Message);
                    oLogger.LogErrorMessage(ex.StackTrace);
                }
                throw ex;
            }
        }

        /// <summary>
        /// Sends the pending RFQ details of the given RFQ to the LP
        /// </summary>
        /// <param name="RFQID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool SendRFQDataToLP(string RFQID, string userID)
        {
            try
            {
                // createDictionaries must run first, so that the static queue maps and BrokerURL
                // exist when SendDataOnQueue looks up each PP ID.
                createDictionaries(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendRFQDataToLP function started for  DCDRFQID: " + RFQID);
                DataTable dtRFQDetails = oDB.DB_Get_FXO_Pending_Price_RFQ_Details_WithRFQId(RFQID);

                // A null table and an empty table both return false without sending anything or
                // restarting listeners.
                if (dtRFQDetails == null)
                {
                    oLogger.LogErrorMessage("RFQ Details not found for DCDRFQID : " + RFQID);
                    return false;
                }
                else
                {
                    if (dtRFQDetails.Rows.Count == 0)
                    {
                        oLogger.LogErrorMessage("0 rows found for DCDRFQID : " + RFQID);
                        return false;
                    }
                }
                oLogger.LogInformationMessage(" SendRFQDataToLP function end. ");
                // The rows go out as QUOTEREQUEST, which serializes them as DC_FXO_RFQ_Data items.
                return SendDataOnQueue(dtRFQDetails, "QUOTEREQUEST", userID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function SendRFQDataToLP() for DCDRFQID : " + RFQID + " " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Sends the pending order details of the given order to the LP
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DC_Result SendOrderDataToLP(string OrderID, string userID)
        {
            // Unlike the other send methods, this returns a DC_Result with a message and a flag
            // instead of a bare bool.
            DC_Result result = new DC_Result();
            try
            {
                // Only the logger is ensured here, not the dictionaries. SendDataOnQueue reads the
                // static queue maps directly, so a method that calls createDictionaries must have
                // run earlier in the process.
                createLogger(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                result.Message = " SendOrderDataToLP function started for  DCDRFQID: " + OrderID;
                oLogger.LogInformationMessage(result.Message);
                DataTable dtOrderDetails = oDB.DB_Get_FXO_Pending_Price_Order_Details_WithRFQId(OrderID);

                // A null table gives ResultFlag false, but an empty table gives ResultFlag true,
                // with the same not-found message in both cases.
                if (dtOrderDetails == null)
                {
                    result.Message = "Order Details not found for DCDRFQID : " + OrderID;
                    oLogger.LogErrorMessage(result.Message);
                    result.ResultFlag = false;
                    return result;
                }
                else
                {
                    if (dtOrderDetails.Rows.Count == 0)
                    {
                        result.Message = "Order Details not found for DCDRFQID : " + OrderID;
                        oLogger.LogErrorMessage(result.Message);
                        result.ResultFlag = true;
                        return result;
                    }
                }

                oLogger.LogInformationMessage(" SendOrderDataToLP function end. ");

                // SendDataOnQueue returns true even when a group's connection or send failed,
                // because those failures are only logged there. False means the call ended in an
                // exception.
                if (SendDataOnQueue(dtOrderDetails, "ORDER", userID))
                {
                    result.Message = "Order Sent successfully on ActiveMQ " + OrderID;
                    result.ResultFlag = true;
                }
                else
                {
                    result.Message = "Failed to send order on ActiveMQ " + OrderID;
                    result.ResultFlag = false;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Exceptions are reported through the result instead of being rethrown.
                result.Message = "Error in function SendOrderDataToLP() for DCDRFQID : " + OrderID + " " + ex.Message;
                oLogger.LogErrorMessage(result.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                result.ResultFlag = false;
                return result;
            }
        }

        /// <summary>
        /// Creates the execution acknowledgement message and sends it to the LP
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool SendOrderExecAckToLP(string OrderID, string userID)
        {
            try
            {
                // Like SendOrderDataToLP, this relies on an earlier call having built the static
                // queue maps.
                createLogger(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendOrderExecAckToLP function started for  RFQID: " + OrderID);
                // Both a null table and zero rows return false here.
                DataTable dtOrderDetails = oDB.DB_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId(OrderID);

                if (dtOrderDetails == null)
                {
                    oLogger.LogErrorMessage("Order Details not found for RFQID : " + OrderID);
                    return false;
                }
                else
                {
                    if (dtOrderDetails.Rows.Count == 0)
                    {
                        oLogger.LogErrorMessage("Order Details not found for RFQID : " + OrderID);
                        return false;
                    }
                }
                oLogger.LogInformationMessage(" SendOrderExecAckToLP function end. ");
                // If the first row of a group has status ACK_ONLY or REJECTED, SendDataOnQueue
                // builds no message for that group but still returns true.
                return SendDataOnQueue(dtOrderDetails, "EXECUTION_ACKNOWLEDGEMENT", userID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function SendOrderExecAckToLP() for RFQID : " + OrderID + " " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Sends the quote cancel details to the LP
        /// </summary>
        /// <param name="DC_FXO_QuoteCancel_Data"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool SendQuoteCancelToLP(DC_FXO_QuoteCancel_Details[] DC_FXO_QuoteCancel_Data, string userID)
        {
            try
            {
                createDictionaries(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendQuoteCancelToLP function started ");

                // Only a null array is rejected here. An empty array becomes an empty table, which
                // SendDataOnQueue treats as an error and answers with false.
                if (DC_FXO_QuoteCancel_Data == null)
                {
                    oLogger.LogErrorMessage("Quote Cancel data not found ");
                    return false;
                }
                oLogger.LogInformationMessage(" SendQuoteCancelToLP function end. ");
                // The converted table must have FPRD_GFPRD_ID and FR_RFQ_ID columns, because
                // SendDataOnQueue groups rows on them.
                return SendDataOnQueue(DC_FXO_QuoteCancel_Data.ToDataTable(), "QUOTECANCEL", userID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function SendQuoteCancelToLP() : " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
            finally
            {
                // Clearing the parameter only drops this method's own reference. The caller's
                // array is not affected.
                DC_FXO_QuoteCancel_Data = null;
            }
        }

        /// <summary>
        /// Send data on Queue after determining PP ID to which queue to send
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="MsgType"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        private bool SendDataOnQueue(DataTable dt, string MsgType, string userID)
        {
            // Declared outside the try, so they are in scope for the catch and finally blocks.
            // Product comes from the first row only and is set as the PRODUCT property on the
            // message of every group in this call.
            string PP_ID = "";
            string Product = "";
            try
            {
                createLogger(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendDataOnQueue function started for  : " + MsgType);
                List<string> lstPP = new List<string>();

                // A null or empty table throws a bare Exception, which the catch below turns into
                // false. The finally block still disposes and rechecks listeners.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // FR_Product_Type is optional. Without it, PRODUCT is sent as an empty
                        // string.
                        if (dt.Columns.Contains("FR_Product_Type"))
                        {
                            Product = dt.Rows[0]["FR_Product_Type"].ToString();
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("DataTable is Empty");
                        throw new Exception();
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("DataTable is Empty");
                    throw new Exception();
                }

                // Rows are grouped by PP ID and RFQ ID joined with a colon. Example: rows (5,100),
                // (5,100) and (7,100) give the keys 5:100 and 7:100, so two messages are sent. A
                // row with either value empty aborts the whole call before anything is sent.
                foreach (DataRow row in dt.Select())
                {
                    if (!(lstPP.Contains(row["FPRD_GFPRD_ID"].ToString() + ":" + row["FR_RFQ_ID"].ToString())))
                    {
                        if (row["FPRD_GFPRD_ID"].ToString() != String.Empty && row["FR_RFQ_ID"].ToString() != String.Empty)
                        {
                            lstPP.Add(row["FPRD_GFPRD_ID"].ToString() + ":" + row["FR_RFQ_ID"].ToString());
                        }
                        else
                        {
                            oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : PP ID is empty.");
                            throw new Exception();
                        }
                    }
                }

                List<DataTable> dtList = new List<DataTable>();

                // Each group becomes a clone of the schema holding only its rows, named by its key
                // so the PP ID can be recovered later by splitting on the colon.
                foreach (string ppid_rfqid in lstPP)
                {
                    DataTable dtPerPP = dt.Clone();

                    dtPerPP.TableName = ppid_rfqid;

                    foreach (DataRow row in dt.Select("FPRD_GFPRD_ID='" + ppid_rfqid.Split(':')[0].ToString() + "' AND FR_RFQ_ID='" + ppid_rfqid.Split(':')[1].ToString() + "'"))
                    {
                        // ImportRow copies the row's values into the clone and leaves the source
                        // table unchanged.
                        dtPerPP.ImportRow(row);
                    }
                    dtList.Add(dtPerPP);
                }

                foreach (DataTable new_dt in dtList)
                {
                    PP_ID = (new_dt.TableName).Split(':')[0].ToString();

                    // A PP ID missing from either map is looked up on its own. If the lookup
                    // returns nothing, only an error is logged and this group carries on.
                    if (!QueueToReadDict.ContainsKey(PP_ID) || !QueueToWriteDict.ContainsKey(PP_ID))
                    {
                        DataTable dtPPDetails = oDB.DB_get_QueueDetails_From_PPID(PP_ID);

                        if (dtPPDetails != null)
                        {
                            if (dtPPDetails.Rows.Count > 0)
                            {
                                // Only the first row of the PP lookup is used.
                                QueueToReadDict.Add(PP_ID, dtPPDetails.Rows[0]["PP_QueueToRead"].ToString());
                                QueueToWriteDict.Add(PP_ID, dtPPDetails.Rows[0]["PP_QueueToWrite"].ToString());

                                // Recomputing the URL here also sets BrokerURL if
                                // createDictionaries had left it null.
                                BrokerURL = Get_Broker_URL();
                            }
                            else
                            {
                                oLogger.LogErrorMessage("No queue details set for PP ID: " + PP_ID);
                            }
                        }
                        else
                        {
                            oLogger.LogErrorMessage("No queue details set for PP ID: " + PP_ID);
                        }

                    }

                    // These three checks only log. Of the conditions they test, only an empty
                    // BrokerURL actually stops the send below.
                    if (BrokerURL == String.Empty)
                    {
                        oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : Broker URL is empty");
                    }

                    if (QueueToWriteDict.ContainsKey(PP_ID) && (QueueToWriteDict[PP_ID] == String.Empty))
                    {
                        oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : Queue to write is empty for " + PP_ID);
                    }

                    if (QueueToReadDict.ContainsKey(PP_ID) && (QueueToReadDict[PP_ID] == String.Empty))
                    {
                        oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : Queue to read is empty for " + PP_ID);
                    }

                    if (BrokerURL != String.Empty)
                    {
                        // A new connection, session and producer are opened for every group and
                        // closed again at the end of it.
                        if (!InititalizeConnection(PP_ID, BrokerURL))
                        {
                            oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : InititalizeConnection failed.");
                        }
                        else
                        {
                            String MessageBody = string.Empty;
                            // SentMsgType starts as the requested type and changes only for ORDER.
                            String SentMsgType = MsgType;

                            jss = new JavaScriptSerializer();
                            jss.MaxJsonLength = int.MaxValue;

                            // Each message type wraps the group's rows in its own container, so
                            // the JSON takes that container's shape. An unrecognised MsgType
                            // leaves the body empty, and nothing is sent for the group.
                            if (MsgType == "QUOTEREQUEST")
                            {
                                FXO_RFQ_Details FXO_RFQ_Data = new FXO_RFQ_Details()
                                {
                                    DC_FXO_RFQ_Data = new_dt.ToList<DC_FXO_RFQ_Data>()
                                };
                                MessageBody = jss.Serialize(FXO_RFQ_Data);
                            }
                            else if (MsgType == "QUOTECANCEL")
                            {
                                FXO_QuoteCancel_Details FXO_QuoteCancel_Data = new FXO_QuoteCancel_Details()
                                {
                                    DC_FXO_QuoteCancel_Details = new_dt.ToList<DC_FXO_QuoteCancel_Details>()
                                };
                                MessageBody = jss.Serialize(FXO_QuoteCancel_Data);
                            }
                            else if (MsgType == "ORDER")
                            {
                                if (new_dt != null && new_dt.Rows.Count != 0)
                                {
                                    // For orders, the MSGTYPE sent is the Msg_Type column of the
                                    // group's first row.
                                    SentMsgType = new_dt.Rows[0]["Msg_Type"].ToString();
                                }

                                FXO_Order_Details FXO_Order_Data = new FXO_Order_Details()
                                {
                                    DC_FXO_Order_Data = new_dt.ToList<DC_FXO_Order_Data>()
                                };
                                MessageBody = jss.Serialize(FXO_Order_Data);
                            }
                            else if (MsgType == "EXECUTION_ACKNOWLEDGEMENT")
                            {
                                FXO_OrderExecAck_Data FXO_OrderExecAck_Data = new FXO_OrderExecAck_Data()
                                {
                                    DC_FXO_OrderExecAck_Data = new_dt.ToList<DC_FXO_OrderExecAck_Data>()
                                };
                                MessageBody = jss.Serialize(FXO_OrderExecAck_Data);

                                /* Only relevant updates are sent; ACK_ONLY and REJECTED acknowledgements are not published */
                                if (FXO_OrderExecAck_Data.DC_FXO_OrderExecAck_Data[0].OrderStatus.Equals("ACK_ONLY") ||
                                  FXO_OrderExecAck_Data.DC_FXO_OrderExecAck_Data[0].OrderStatus.Equals("REJECTED"))
                                {
                                    // A null body skips the send below. The session and connection
                                    // opened for this group are still closed as usual.
                                    MessageBody = null;
                                }

                            }

                            // The JSON goes into the body under DATA and the type under MSGTYPE.
                            // MSGTYPE and PRODUCT are also set as message properties, so consumers
                            // can select on them.
                            message = sessionP.CreateMapMessage();
                            if (MessageBody != null && MessageBody != String.Empty)
                            {
                                message.Body.SetString("DATA", MessageBody);
                                message.Body.SetString("MSGTYPE", SentMsgType);
                                message.Properties.SetString("MSGTYPE", SentMsgType);
                                message.Properties.SetString("PRODUCT", Product);
                                try
                                {
                                    // Sent non-persistent with a one-day time-to-live. Because the
                                    // session is transactional, the message only reaches the queue
                                    // after Commit.
                                    producer.Send(message, MsgDeliveryMode.NonPersistent, MsgPriority.Normal, TimeSpan.FromDays(1));
                                    sessionP.Commit();
                                    oLogger.LogDebugMessage(" Message sent on queue : " + QueueToWriteDict[new_dt.TableName.Split(':')[0]] + " Message : " + MessageBody + " MsgType : " + SentMsgType + " PRODUCT: " + Product);
                                }
                                catch (NMSException ex)
                                {
                                    // A send or commit failure is logged and the loop moves on to
                                    // the next group. It does not change the method's true result.
                                    oLogger.LogErrorMessage("Error while sending message on queue : " + QueueToWriteDict[new_dt.TableName.Split(':')[0]] + " Message : " + MessageBody + "  " + ex.Message);
                                }
                            }

                            sessionP.Close();
                            connectionP.Close();
                            producer.Close();
                        }
                    }

                }
                oLogger.LogInformationMessage(" SendDataOnQueue function end. ");
                return true;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Function SendDataOnQueue() :" + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
            finally
            {
                // Disposes whatever the fields hold. After a normal run, these are the last
                // group's objects, which were already closed above.
                if (sessionP != null)
                    sessionP.Dispose();
                if (connectionP != null)
                    connectionP.Dispose();
                if (producer != null)
                    producer.Dispose();

                // Every call, successful or not, ends by making sure listeners exist and are
                // started for the read queues, including any PP looked up during this call. An
                // exception thrown here propagates to the caller.
                if (checkConnectionsAndStartAll(userID))
                {
                    oLogger.LogInformationMessage("Listener appended successfully on queue.");
                }
                else
                {
                    oLogger.LogErrorMessage("Error in Function checkConnectionsAndStartAll() ");
                }
            }
        }

       public bool SendSuitabilityRequestToLP(string RFQID, string userID)
        {
            try
            {
                // createDictionaries already creates the logger, so the createLogger call that
                // follows finds it set and does nothing.
                createDictionaries(userID);
                createLogger(userID);
                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendSuitabilityRequestToLP function started for  RFQID: " + RFQID);
                // A null or empty result returns false. The rows go to SendEQDataOnQueue, which
                // groups by DownStream_PP_ID rather than by PP and RFQ ID.
                DataTable dtSuitabilityDetails = oDB.DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId(RFQID);

                if (dtSuitabilityDetails == null)
                {
                    oLogger.LogErrorMessage("Suitabililty request Details not found for RFQID : " + RFQID);
                    return false;
                }
                else
                {
                    if (dtSuitabilityDetails.Rows.Count == 0)
                    {
                        oLogger.LogErrorMessage("Suitabililty request Details not found for RFQID : " + RFQID);
                        return false;
                    }
                }
                oLogger.LogInformationMessage(" SendSuitabilityRequestToLP function end. ");
                return SendEQDataOnQueue(dtSuitabilityDetails, "SUITABILITY_REQUEST", userID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function SendSuitabilityRequestToLP() for RFQID : " + RFQID + " " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
        }

        private bool SendEQDataOnQueue(DataTable dt, string MsgType, string userID)
        {
            // Follows the same send cycle as SendDataOnQueue but groups by DownStream_PP_ID alone.
            // It sends no PRODUCT property and relies on its caller to reject a null or empty
            // table.
            string PP_ID = "";
            try
            {
                createLogger(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendEQDataOnQueue function started for  : " + MsgType);
                List<string> lstPP = new List<string>();

                // Collects the PP IDs found in DownStream_PP_ID. A row with an empty value aborts
                // the call with false before anything is sent.
                foreach (DataRow row in dt.Select())
                {
                    if (!(lstPP.Contains(row["DownStream_PP_ID"])))
                    {
                        if (row["DownStream_PP_ID"].ToString() != String.Empty)
                        {
                            lstPP.Add(row["DownStream_PP_ID"].ToString());
                        }
                        else
                        {
                            oLogger.LogErrorMessage("Error in Function SendEQDataOnQueue() : PP ID is empty.");
                            throw new Exception();
                        }
                    }
                }

                List<DataTable> dtList = new List<DataTable>();

                foreach (string ppid in lstPP)
                {
                    DataTable dtPerPP = dt.Clone();

                    // TableName is set to the bare PP ID, so it is used directly as the dictionary
                    // key below, with no splitting.
                    foreach (DataRow row in dt.Select("DownStream_PP_ID='" + ppid + "'"))
                    {
                        dtPerPP.ImportRow(row);
                        dtPerPP.TableName = ppid;
                    }

                    dtList.Add(dtPerPP);
                }

                foreach (DataTable new_dt in dtList)
                {
                    PP_ID = new_dt.TableName;

                    // Missing PP IDs are fetched one at a time, in the same way as in
                    // SendDataOnQueue.
                    if (!QueueToReadDict.ContainsKey(PP_ID) || !QueueToWriteDict.ContainsKey(PP_ID))
                    {
                        DataTable dtPPDetails = oDB.DB_get_QueueDetails_From_PPID(PP_ID);

                        if (dtPPDetails != null)
                        {
                            if (dtPPDetails.Rows.Count > 0)
                            {
                                QueueToReadDict.Add(PP_ID, dtPPDetails.Rows[0]["PP_QueueToRead"].ToString());
                                QueueToWriteDict.Add(PP_ID, dtPPDetails.Rows[0]["PP_QueueToWrite"].ToString());

                                BrokerURL = Get_Broker_URL();
                            }
                            else
                            {
                                oLogger.LogErrorMessage("No queue details set for PP ID: " + PP_ID);
                            }
                        }
                        else
                        {
                            oLogger.LogErrorMessage("No queue details set for PP ID: " + PP_ID);
                        }

                    }

                    if (BrokerURL == String.Empty)
                    {
                        oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : Broker URL is empty");
                    }

                    if (QueueToWriteDict.ContainsKey(PP_ID) && (QueueToWriteDict[PP_ID] == String.Empty))
                    {
                        oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : Queue to write is empty for " + PP_ID);
                    }

                    if (QueueToReadDict.ContainsKey(PP_ID) && (QueueToReadDict[PP_ID] == String.Empty))
                    {
                        oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : Queue to read is empty for " + PP_ID);
                    }

                    if (BrokerURL != String.Empty)
                    {
                        if (!InititalizeConnection(PP_ID, BrokerURL))
                        {
                            oLogger.LogErrorMessage("Error in Function SendDataOnQueue() : InititalizeConnection failed.");
                        }
                        else
                        {
                            String MessageBody = string.Empty;

                            jss = new JavaScriptSerializer();
                            jss.MaxJsonLength = int.MaxValue;

                            // SUITABILITY_REQUEST is the only type handled. Any other MsgType
                            // leaves the body empty and nothing is sent.
                            if (MsgType == "SUITABILITY_REQUEST")
                            {
                                EQC_Suitability_Details EQC_Suitability_Data = new EQC_Suitability_Details()
                                {
                                    DC_EQC_Suitability_Data = new_dt.ToList<DC_SuitabilityRequest>()
                                };
                                MessageBody = jss.Serialize(EQC_Suitability_Data);
                            }

                            // Only DATA and MSGTYPE are set in the body, plus MSGTYPE as a
                            // property.
                            message = sessionP.CreateMapMessage();
                            if (MessageBody != null && MessageBody != String.Empty)
                            {
                                message.Body.SetString("DATA", MessageBody);
                                message.Body.SetString("MSGTYPE", MsgType);
                                message.Properties.SetString("MSGTYPE", MsgType);

                                try
                                {
                                    // Uses the same delivery settings as SendDataOnQueue:
                                    // non-persistent, one-day time-to-live, committed on the
                                    // transactional session.
                                    producer.Send(message, MsgDeliveryMode.NonPersistent, MsgPriority.Normal, TimeSpan.FromDays(1));
                                    sessionP.Commit();
                                    oLogger.LogDebugMessage(" Message sent on queue : " + QueueToWriteDict[new_dt.TableName] + " Message : " + MessageBody + " MsgType : " + MsgType);
                                }
                                catch (NMSException ex)
                                {
                                    oLogger.LogErrorMessage("Error while sending message on queue : " + QueueToWriteDict[new_dt.TableName] + " Message : " + MessageBody + "  " + ex.Message);
                                }
                            }

                            sessionP.Close();
                            connectionP.Close();
                            producer.Close();
                        }
                    }

                }
                oLogger.LogInformationMessage(" SendEQDataOnQueue function end. ");
                return true;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Function SendEQDataOnQueue() :" + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
            finally
            {
                if (sessionP != null)
                    sessionP.Dispose();
                if (connectionP != null)
                    connectionP.Dispose();
                if (producer != null)
                    producer.Dispose();

                // As in SendDataOnQueue, listeners are rechecked after every attempt, whatever its
                // outcome.
                if (checkConnectionsAndStartAll(userID))
                {
                    oLogger.LogInformationMessage("Listener appended successfully on queue.");
                }
                else
                {
                    oLogger.LogErrorMessage("Error in Function checkConnectionsAndStartAll() ");
                }
            }
        }

        /// <summary>
        /// Initiate connection using broker URL and queue name
        /// </summary>
        /// <param name="PP_ID"></param>
        /// <param name="brokerURL"></param>
        /// <returns></returns>
        private bool InititalizeConnection(string PP_ID, string brokerURL)
        {
            try
            {
                oLogger.LogInformationMessage(" InititalizeConnection function started with PP ID : " + PP_ID + " brokerURL : " + brokerURL);
                // The activemq: scheme of the URL makes NMSConnectionFactory use the ActiveMQ
                // provider, and the failover part lets it connect to any of the listed brokers.
                connecturi = new Uri(brokerURL);
                factory = new NMSConnectionFactory(connecturi);
                connectionP = factory.CreateConnection();

                // A transactional session means nothing sent through the producer is delivered
                // until the caller commits.
                sessionP = connectionP.CreateSession(AcknowledgementMode.Transactional);

                // PP_ID must already be a key of QueueToWriteDict. The destination is the write
                // queue, resolved from its plain name.
                destinationtoLP = SessionUtil.GetDestination(sessionP, QueueToWriteDict[PP_ID]);
                oLogger.LogDebugMessage("Using destination to LP: " + destinationtoLP?.ToString());

                producer = sessionP.CreateProducer(destinationtoLP);
                // The send calls also pass the delivery mode explicitly on each message.
                producer.DeliveryMode = MsgDeliveryMode.NonPersistent;

                connectionP.Start();
                oLogger.LogDebugMessage(" Producer created on  QueueToWrite: " + QueueToWriteDict[PP_ID] + " BrokerURL: " + connecturi?.ToString());
                oLogger.LogInformationMessage(" InititalizeConnection function end. ");
                // On success, the fields hold the live connection, session and producer, and the
                // caller must close them.
                return true;
            }
            catch (NMSException ex)
            {
                // Both catches log and return false. The send methods then log the failure and
                // send nothing for this PP.
                oLogger.LogErrorMessage("Error in Function InititalizeConnection() for PP ID : " + PP_ID + " Broker URL : " + brokerURL + " Queue to write : " + QueueToWriteDict[PP_ID] + " " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Function InititalizeConnection() for PP ID : " + PP_ID + " Broker URL : " + brokerURL + " Queue to write : " + QueueToWriteDict[PP_ID] + " " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
        }

        private bool createLogger(String userID = "FINIQUSER")
        {
            try
            {
                // The logger is built once per instance from the LOG section of the ini file, and
                // it keeps the user ID from the first call.
                if (oLogger == null)
                {
                    // Only the directory part of ServiceLogPath is passed. For a value such as
                    // logs\service.log, the logger gets logs.
                    oLogger = new Logger(userID, @"PelroRio_WCFtoMQService",
                         "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                         LogLevel: PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                         LogFormat: PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    try
                    {
                        // Size control is turned on when ControlLogFileGrowth is YES or Y. The
                        // limit comes from MaximumSizeAllowedForLogFileInKiloBytes and defaults to
                        // 1024.
                        if (PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        {
                            oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                        }
                    }
                    catch (Exception ex)
                    {
                        // If that setup throws, for example because the size limit is not an
                        // integer, the logger is rebuilt at DEBUG level with the INTERNAL format,
                        // and the failure is logged to it.
                        oLogger = new Logger(userID, @"PelroRio_WCFtoMQService",
                         "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                         LogLevel: "DEBUG",
                         LogFormat: "INTERNAL");
                        oLogger.LogErrorMessage(ex.StackTrace);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Failures outside the size-control block return false. None of the callers check
                // the result.
                return false;
            }
        }

        public bool SendFIXMsgStringToLP(DC_SendFIXMsgOnQueue SendFIXMsgDetails)
        {
            try
            {
                // Builds the static queue maps using the caller's user ID, so the PP_ID from the
                // mapping can be resolved to a write queue.
                createDictionaries(SendFIXMsgDetails.userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendRFQFIXMsgStringToLP function started for RFQID: " + SendFIXMsgDetails.RFQID + " Price Provider: " + SendFIXMsgDetails.PP_Code + " Product : " + SendFIXMsgDetails.ProductType);
                // Looks up the mapping for this PP code, event type and product, with FXD as the
                // fixed fourth argument.
                DataTable dtFIXMessageMapping = oDB.DB_Get_FIXMessageMapping(SendFIXMsgDetails.PP_Code,SendFIXMsgDetails.EventType, SendFIXMsgDetails.ProductType, "FXD");

                // A missing mapping returns true rather than false, so callers see no error when
                // no FIX message is configured.
                if (dtFIXMessageMapping == null)
                {
                    oLogger.LogErrorMessage("FIX Message mapping not found for Price Provider: " + SendFIXMsgDetails.PP_Code + " Product : " + SendFIXMsgDetails.ProductType);
                    return true;
                }
                else
                {
                    if (dtFIXMessageMapping.Rows.Count == 0)
                    {
                        oLogger.LogErrorMessage("FIX Message mapping not found for SessionCode : " + SendFIXMsgDetails.RFQID);
                        return true;
                    }
                }
                // Only the first mapping row is used. It supplies the data dictionary to parse,
                // the function names, the PP ID, the response format and the MSGTYPE for the queue
                // message.
                string FIXMessageDataDictionary = dtFIXMessageMapping.Rows[0]["ModifiedDataDict"].ToString();
                string FunctionName = dtFIXMessageMapping.Rows[0]["FunctionName"].ToString();
                string PP_ID = dtFIXMessageMapping.Rows[0]["PP_ID"].ToString();
                string ResponseFomrat = dtFIXMessageMapping.Rows[0]["Response_Format"].ToString();
                string MsgType = dtFIXMessageMapping.Rows[0]["MessageType"].ToString();   

                MessageGeneration objMessageGeneration = new MessageGeneration();

                MessageGenRequest stMsgGenReq = new MessageGenRequest();

                MessageGenResponse stMsgGenRsp = new MessageGenResponse();

                // EntityID must be numeric. Otherwise Convert.ToInt32 throws and the method
                // returns false.
                stMsgGenReq.LoginEntityId = Convert.ToInt32(SendFIXMsgDetails.EntityID);
                stMsgGenReq.LoginEntityName = "PvB";
                stMsgGenReq.LoginUser = SendFIXMsgDetails.userID;
                stMsgGenReq.MessageForParsing = FIXMessageDataDictionary;
                stMsgGenReq.FunctionNames = FunctionName;
                stMsgGenReq.TransactionNumber = SendFIXMsgDetails.RFQID;
                stMsgGenReq.ResponseFormat = ResponseFomrat;
                // The generated text in MessageResponse is sent unchanged as the DATA field.
                stMsgGenRsp = ((IMessageGeneration)objMessageGeneration).GenerateMessage(stMsgGenReq);

                oLogger.LogInformationMessage(" SendRFQFIXMsgStringToLP function end. ");
                return SendFIXDataOnQueue(stMsgGenRsp.MessageResponse, MsgType, PP_ID, SendFIXMsgDetails.userID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function SendRFQFIXMsgStringToLP() for RFQID : " + SendFIXMsgDetails.RFQID + " " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Sends one ready-made string to the write queue of a single PP ID, with no grouping or
        /// JSON wrapping, then rechecks listeners like the other send paths.
        /// </summary>
        private bool SendFIXDataOnQueue(String FIXMessage, string MsgType, string PP_ID, string userID)
        {
            try
            {
                createLogger(userID);

                if (oDB == null)
                {
                    oDB = new DBWCFMQService(oLogger);
                }

                oLogger.LogInformationMessage(" SendFIXDataOnQueue function started for  : " + MsgType + " PP ID : " + PP_ID + " User ID : " + userID);

                // The checks and log lines that follow only report. An empty queue name does not
                // stop the send.
                if (BrokerURL == String.Empty)
                {
                    oLogger.LogErrorMessage("Error in Function SendFIXDataOnQueue() : Broker URL is empty");
                }
                oLogger.LogErrorMessage("Before Queue to write Function SendFIXDataOnQueue()");
                if (QueueToWriteDict.ContainsKey(PP_ID))
                {
                    if (QueueToWriteDict[PP_ID] == String.Empty)
                    {
                        oLogger.LogErrorMessage("Error in Function SendFIXDataOnQueue() : Queue to write is empty for " + PP_ID);
                    }
                    oLogger.LogErrorMessage("Queue to write : " + QueueToWriteDict[PP_ID]);
                }
                    oLogger.LogErrorMessage("After Queue to write Function SendFIXDataOnQueue()");
                oLogger.LogErrorMessage("Before Queue to read Function SendFIXDataOnQueue()");
                if (QueueToReadDict.ContainsKey(PP_ID))
                {
                    if (QueueToReadDict[PP_ID] == String.Empty)
                    {
                        oLogger.LogErrorMessage("Error in Function SendFIXDataOnQueue() : Queue to read is empty for " + PP_ID);
                    }
                    oLogger.LogErrorMessage("Queue to read : " + QueueToReadDict[PP_ID]);
                }
                oLogger.LogErrorMessage("After Queue to read Function SendFIXDataOnQueue()");
                    // There is no per-PP database lookup on this path. PP_ID must already be in
                    // QueueToWriteDict, otherwise the indexer below throws and the method returns
                    // false.
                    if (BrokerURL != String.Empty)
                {
                    string queueName = QueueToWriteDict[PP_ID].ToString();
                    if (!InititalizeConnection(PP_ID, BrokerURL))
                    {
                        oLogger.LogErrorMessage("Error in Function SendFIXDataOnQueue() : InititalizeConnection failed.");
                    }
                    else
                    {
                        // Only DATA and MSGTYPE are set in the body. No message properties are set
                        // on this path.
                        message = sessionP.CreateMapMessage();
                        message.Body.SetString("DATA", FIXMessage);
                        message.Body.SetString("MSGTYPE", MsgType);
                        try
                        {
                            // Uses the same non-persistent delivery with a one-day time-to-live,
                            // and the commit releases the message to the queue.
                            producer.Send(message, MsgDeliveryMode.NonPersistent, MsgPriority.Normal, TimeSpan.FromDays(1));
                            sessionP.Commit();
                            oLogger.LogDebugMessage(" Message sent on queue : " + QueueToWriteDict[PP_ID] + " Message : " + FIXMessage + " MsgType : " + MsgType);
                        }
                        catch (NMSException ex)
                        {
                            oLogger.LogErrorMessage("Error while sending message on queue : " + QueueToWriteDict[PP_ID] + " Message : " + FIXMessage + "  " + ex.Message);
                        }
                    }
                    sessionP.Close();
                    connectionP.Close();
                    producer.Close();
                }
                oLogger.LogInformationMessage(" SendFIXDataOnQueue function end. ");
                return true;
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Function SendFIXDataOnQueue() :" + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                return false;
            }
            finally
            {
                if (sessionP != null)
                    sessionP.Dispose();
                if (connectionP != null)
                    connectionP.Dispose();
                if (producer != null)
                    producer.Dispose();

                // The finally block disposes the broker objects and restarts listeners even when
                // the send failed.
                if (checkConnectionsAndStartAll(userID))
                {
                    oLogger.LogInformationMessage("Listener appended successfully on queue.");
                }
                else
                {
                    oLogger.LogErrorMessage("Error in Function checkConnectionsAndStartAll() ");
                }
            }
        }
    }
}
