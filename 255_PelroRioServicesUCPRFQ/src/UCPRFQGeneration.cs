/*
 * Exposes a WCF service for RFQ generation, order placement and the lookups those screens need.
 * Six of the seven lookups take a DataTable from Database and return it to the client as an XML
 * string produced by XmlSerializer. GetCustomerMapedRmDetails returns a single column value
 * instead. GenerateRFQForPricing is one-way and hands the request to UcpRfq, while PlaceOrder
 * turns the client's order XML into a DataTable and passes it to BookOrder. Several operations
 * first open a per-call log file through InitializeLogger, whose file name is unique to the call
 * so that concurrent calls never write to the same log.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PelroRio.Services.UCP_RFQ
{
    [ServiceContract()]
    interface IUCPRFQGeneration
    {
        /// <summary>
        /// IsOneWay means the client gets no reply and no fault, so the implementation can only
        /// report a failure by logging it.
        /// </summary>
        [OperationContract(Name = "RFQGenerationService", IsOneWay = true)]
        void GenerateRFQForPricing(UcpRfqRequestParam OUcpRfqRequestParam);

        [OperationContract()]
        string GetBuyerIssuerMapping(int EntityId, string HomeEntityName, string LoginId, string ProductCode);

        [OperationContract()]
        string GetProductDetails(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId);

        [OperationContract()]
        string GetBookingCenterInfo(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID);

        [OperationContract()]
        string GetTransactionShareDetails(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID);

        [OperationContract()]
        string GetOrderType(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID);

        /// <summary>
        /// BookingBranch and CustomerName select the customer; the result is one
        /// relationship-manager name, not an XML table.
        /// </summary>
        [OperationContract()]
        string GetCustomerMapedRmDetails(int EntityId, string HomeEntityName, string LoginId, string BookingBranch, string CustomerName, int NoteMasterId);

        [OperationContract()]
        string GetBookingCenterDetails(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId);

        /// <summary>
        /// OrderDetailsXml must parse into a DataSet with at least one table, because only the
        /// first table is passed on for booking.
        /// </summary>
        [OperationContract()]
        string PlaceOrder(int EntityId, string HomeEntityName, string LoginId, int TokenId, int ButtonId, int NoteMasterId, string AdvRsn, string NonBestPriceRsn, string NonBestPriceOtherRsn, string OrderDetailsXml);

        /// <summary>
        /// Share and OrderTypeAmount are passed through as strings; the boolean result is whatever
        /// the database update reports.
        /// </summary>
        [OperationContract()]
        bool UpdateOrderType(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId, string OrderType, string Share, string OrderTypeAmount);
    }

    class UCPRFQGeneration : IUCPRFQGeneration
    {
        /// <summary>
        /// Builds a Logger whose file name joins LogFileName, TransactionNumber, the current time
        /// of day and 15 random characters. For example, "PelroRioServicesUCP_RFQ_Generate_" +
        /// "1234" + "_" + a time stamp + "_" + the random text. The random suffix keeps two calls
        /// in the same tick from sharing a file. If the logger cannot be created with the
        /// configured settings, a fallback with fixed settings is tried before giving up.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId, string TransactionNumber, string LogFileName)
        {
            Logger OLogger = null;
            string uniqueFileName = string.Empty; 
            try
            {
                //create a unique file name, to ensure that no more than one service call uses a common log file.
                uniqueFileName = LogFileName + TransactionNumber + "_"
                        + DateTime.Now.ToString("HHmmssffff")
                        + "_" + GenerateRandomAlfaNumeric();
                // The log directory is the directory part of the INI value LOG/ServiceLogPath, so
                // that value is read as a file path and its file name is dropped. The level and
                // the file format also come from the LOG section.
                OLogger = new Logger(LoginId, uniqueFileName, EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                OLogger.SetLogSizeControlParams(true, 2000);
                return OLogger;
            }
            catch (Exception Ex)
            {
                // The fallback keeps the same file name and directory but fixes the level to DEBUG
                // and the format to INTERNAL, so a bad LogLevel or WriteLogFileFormat setting does
                // not stop the call. If the failure happened before uniqueFileName was assigned,
                // the name used here is still empty.
                try
                {
                    OLogger = new Logger(LoginId, uniqueFileName, EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    OLogger.SetLogSizeControlParams(true, 2000);
                    return OLogger;
                }
                catch (Exception ex)
                {
                    // When the fallback also fails, the first exception is written to the Windows
                    // event log under the PelroRioServicesUCP_RFQ source and the second one is
                    // thrown to the caller.
                    System.Diagnostics.EventLog.WriteEntry("PelroRioServicesUCP_RFQ", "Innser Exception:" + Ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                    throw ex;
                }
            }
            finally
            {
                uniqueFileName = string.Empty; 
            }
        }

        /// <summary>
        /// Returns 15 characters drawn from a 72-character pool made of the digits, the upper-case
        /// letters, the lower-case letters and the digits again. Any character already picked is
        /// rejected and drawn again, so no character repeats. Because the digits appear twice, each
        /// digit is twice as likely per draw as each letter. There are 62 distinct characters, so
        /// 15 unique picks can always be completed.
        /// </summary>
        private string GenerateRandomAlfaNumeric()
        {
            string randomchars1 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string randomchars2 = "abcdefghijklmnopqrstuvwxyz";
            string randomchars3 = "1234567890";

            string chars = randomchars3;
            chars += randomchars1;
            chars += randomchars2;
            chars += randomchars3;

            int rnum; Random objrand = new Random();
            string Newstring = "";
            int string_length = 15;

            for (int i = 0; i < string_length; i++)
            {
                string char_to_add;
                // Redraws until the character is not yet in Newstring; later picks need more
                // retries as the string fills.
                do
                {
                    rnum = objrand.Next(0, chars.Length);

                    char_to_add = chars.ToCharArray()[rnum].ToString();

                } while (Newstring.IndexOf(char_to_add) != -1);
                Newstring += char_to_add;
            }
            return Newstring;
        }

        /// <summary>
        /// Returns the buyer and issuer rows for ProductCode as XML. No logger is created here, and
        /// any exception goes back to the client as a WCF fault.
        /// </summary>
        public string GetBuyerIssuerMapping(int EntityId, string HomeEntityName, string LoginId, string ProductCode)
        {
            DataTable table = null;
            string Response = string.Empty;
            try
            {
                table = new DataTable("BuyerIssuerMapping");
                Database db = new Database(null);

                table = db.DB_GetBuyerIssuerMapping(EntityId, HomeEntityName, LoginId, ProductCode);

                // Serializes the table through a StreamWriter into memory and decodes the buffered
                // bytes as UTF-8. StreamWriter's default encoding is UTF-8 without a byte-order
                // mark, so no marker character precedes the XML text.
                using (MemoryStream oMemoryStream = new MemoryStream())
                {
                    using (TextWriter oTextWriter = new StreamWriter(oMemoryStream))
                    {
                        XmlSerializer oXmlSerializer = new XmlSerializer(typeof(DataTable));
                        oXmlSerializer.Serialize(oTextWriter, table);
                        Response = Encoding.UTF8.GetString(oMemoryStream.ToArray());
                    }
                }
                return Response;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Runs the one-way RFQ request under a log file named from Param5, with the Generate
        /// prefix. Nothing is returned, so success or failure is visible only in that log.
        /// </summary>
        public void GenerateRFQForPricing(UcpRfqRequestParam OUcpRfqRequestParam)
        {
            Logger OLogger = null;
            LogMessages OLogMessages = null;
            try
            {
                OLogger = InitializeLogger(OUcpRfqRequestParam.HomeEntityName, OUcpRfqRequestParam.LoginId, OUcpRfqRequestParam.Param5, "PelroRioServicesUCP_RFQ_Generate_");
                OLogMessages = new LogMessages(OLogger, OUcpRfqRequestParam.HomeEntityId);
				OLogMessages.InformationLog("Started Service <GenerateRFQForPricing(UcpRfqRequestParam OUcpRfqRequestParam)> calling.");
                OLogMessages.InformationLog("Started function <GenerateRfqForPricing(OUcpRfqRequestParam)> calling started ");

                // UcpRfq writes to the same LogMessages, so its debug lines land in this call's
                // file.
                UcpRfq _UcpRfq = new UcpRfq(OLogMessages);
                _UcpRfq.GenerateRfqForPricing(OUcpRfqRequestParam);

                OLogMessages.InformationLog("Completed function <GenerateRfqForPricing(OUcpRfqRequestParam)> calling completed.");
            }
            catch (Exception ex)
            {
                // The exception is written to the log and swallowed, because a one-way operation
                // has no way to return it.
                if (ex != null)
                    OLogger.LogErrorMessage(ex.ToString());
            }
            finally
            {
                // Runs after both success and failure, so every call's log ends with this
                // completion line.
                OLogMessages.InformationLog("Completed Service <GenerateRFQForPricing(UcpRfqRequestParam OUcpRfqRequestParam)> calling.");
            }
        }

        /// <summary>
        /// Returns transaction share rows for Note_Master_ID as serialized XML. Failures propagate
        /// to the client as faults.
        /// </summary>
        public string GetTransactionShareDetails(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID)
        {
            DataTable table = null;
            string Response = string.Empty;
            try
            {
                table = new DataTable("TransactionShareInfo");
                Database db = new Database(null);

                table = db.DB_GetTransactionShareInfo(EntityId, HomeEntityName, LoginId, Note_Master_ID);

                using (MemoryStream oMemoryStream = new MemoryStream())
                {
                    using (TextWriter oTextWriter = new StreamWriter(oMemoryStream))
                    {
                        XmlSerializer oXmlSerializer = new XmlSerializer(typeof(DataTable));
                        oXmlSerializer.Serialize(oTextWriter, table);
                        Response = Encoding.UTF8.GetString(oMemoryStream.ToArray());
                    }
                }
                return Response;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns booking center rows for Note_Master_ID as serialized XML. No logger is created,
        /// and exceptions propagate.
        /// </summary>
        public string GetBookingCenterInfo(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID)
        {
            DataTable table = null;
            string Response = string.Empty;
            try
            {
                table = new DataTable("BookingCenterInfo");
                Database db = new Database(null);

                table = db.DB_GetBookingCenterInfo(EntityId, HomeEntityName, LoginId, Note_Master_ID);

                using (MemoryStream oMemoryStream = new MemoryStream())
                {
                    using (TextWriter oTextWriter = new StreamWriter(oMemoryStream))
                    {
                        XmlSerializer oXmlSerializer = new XmlSerializer(typeof(DataTable));
                        oXmlSerializer.Serialize(oTextWriter, table);
                        Response = Encoding.UTF8.GetString(oMemoryStream.ToArray());
                    }
                }
                return Response;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns the order type rows for Note_Master_ID as serialized XML. Exceptions propagate
        /// to the caller.
        /// </summary>
        public string GetOrderType(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID)
        {
            DataTable table = null;
            string Response = string.Empty;
            try
            {
                table = new DataTable("OrderType");
                Database db = new Database(null);

                table = db.DB_GetOrderType(EntityId, HomeEntityName, LoginId, Note_Master_ID);

                using (MemoryStream oMemoryStream = new MemoryStream())
                {
                    using (TextWriter oTextWriter = new StreamWriter(oMemoryStream))
                    {
                        XmlSerializer oXmlSerializer = new XmlSerializer(typeof(DataTable));
                        oXmlSerializer.Serialize(oTextWriter, table);
                        Response = Encoding.UTF8.GetString(oMemoryStream.ToArray());
                    }
                }
                return Response;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Unlike the plain lookups, this one logs its errors to a per-call file named from
        /// NoteMasterId under the PlaceOrder prefix. The client then receives an empty string
        /// rather than a fault.
        /// </summary>
        public string GetProductDetails(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId)
        {
            LogMessages OLogMessages = null;
            DataTable table = null;
            string Response = string.Empty;
            try
            {
                OLogMessages = new LogMessages(InitializeLogger(HomeEntityName, LoginId, Convert.ToString(NoteMasterId), "PelroRioServicesUCP_RFQ_PlaceOrder_")
                                                                , EntityId);

                table = new DataTable("ProductDetails");
                Database db = new Database(null);

                table = db.DB_GetProductDetails(EntityId, HomeEntityName, LoginId, NoteMasterId);

                using (MemoryStream oMemoryStream = new MemoryStream())
                {
                    using (TextWriter oTextWriter = new StreamWriter(oMemoryStream))
                    {
                        XmlSerializer oXmlSerializer = new XmlSerializer(typeof(DataTable));
                        oXmlSerializer.Serialize(oTextWriter, table);
                        Response = Encoding.UTF8.GetString(oMemoryStream.ToArray());
                    }
                }
                return Response;
            }
            catch (Exception Ex)
            {
                if (Ex != null)
                {
                    OLogMessages.ErrorLog(Ex.ToString(), null);
                }
                return "";
            }
        }

        /// <summary>
        /// The log file name carries no transaction number, and the query is keyed only by entity
        /// and login. On error the exception is logged and an empty string is returned.
        /// </summary>
        public string GetBookingCenterDetails(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId)
        {
            LogMessages OLogMessages = null;
            DataTable table = null;
            string Response = string.Empty;
            try
            {
                OLogMessages = new LogMessages(InitializeLogger(HomeEntityName, LoginId, "", "PelroRioServicesUCP_RFQ_PlaceOrder_")
                                                                , EntityId);

                table = new DataTable("BookingCenterDetails");
                Database db = new Database(null);

                table = db.DB_GetBookingCenterDetails(EntityId, HomeEntityName, LoginId);

                using (MemoryStream oMemoryStream = new MemoryStream())
                {
                    using (TextWriter oTextWriter = new StreamWriter(oMemoryStream))
                    {
                        XmlSerializer oXmlSerializer = new XmlSerializer(typeof(DataTable));
                        oXmlSerializer.Serialize(oTextWriter, table);
                        Response = Encoding.UTF8.GetString(oMemoryStream.ToArray());
                    }
                }
                return Response;
            }
            catch (Exception Ex)
            {
                if (Ex != null)
                {
                    OLogMessages.ErrorLog(Ex.ToString(), null);
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the RMName column of the first matching row. It returns an empty string when no
        /// row matches, and also when any step throws.
        /// </summary>
        public string GetCustomerMapedRmDetails(int EntityId, string HomeEntityName, string LoginId, string BookingBranch, string CustomerName, int NoteMasterId)
        {
            LogMessages OLogMessages = null;
            DataTable table = null;
            string Response = string.Empty;
            try
            {
                OLogMessages = new LogMessages(InitializeLogger(HomeEntityName, LoginId, "", "PelroRioServicesUCP_RFQ_PlaceOrder_")
                                                                , EntityId);

                table = new DataTable("CustomerDetails");
                Database db = new Database(null);

                table = db.DB_GetCustomerMapedRmDetails(EntityId, HomeEntityName, LoginId, BookingBranch, CustomerName);

                // For example, if two rows come back, only the RMName of row 0 is returned and the
                // second row is ignored.
                if (table.Rows.Count > 0)
                    return table.Rows[0]["RMName"].ToString();
                else
                    return "";
            }
            catch (Exception Ex)
            {
                if (Ex != null)
                {
                    OLogMessages.ErrorLog(Ex.ToString(), null);
                }
                return "";
            }
        }

        /// <summary>
        /// Logs under the PlaceOrder prefix with NoteMasterId as the transaction number, so
        /// GetProductDetails calls for the same note use a file name with the same leading part.
        /// The booking result string is returned unchanged. Any failure becomes an empty string.
        /// </summary>
        public string PlaceOrder(int EntityId, string HomeEntityName, string LoginId, int TokenId,
                                    int ButtonId, int NoteMasterId, string AdvRsn, string NonBestPriceRsn, string NonBestPriceOtherRsn, string OrderDetailsXml)
        {
            LogMessages OLogMessages = null;
            DataTable table = null;
            string outXML = string.Empty;
            try
            {
                OLogMessages = new LogMessages(InitializeLogger(HomeEntityName, LoginId, Convert.ToString(NoteMasterId), "PelroRioServicesUCP_RFQ_PlaceOrder_")
                                                                , EntityId);

                OLogMessages.InformationLog("Started Service <PlaceOrder(int EntityId, string HomeEntityName, string LoginId, int TokenId, int ButtonId, Int32 NoteMasterId, string OrderDetailsXml)> calling.");
                OLogMessages.InformationLog("Started function <PlaceOrder> calling ");

                table = new DataTable("OrderDetails");

                // DTDs are rejected and no external resources are resolved while the client's XML
                // is read into the DataSet.
                using (StringReader oStringReader = new StringReader(OrderDetailsXml))
                using (XmlReader oXmlReader = XmlReader.Create(oStringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(oXmlReader);

                    // Only the first table is booked. XML that yields no table throws here, and
                    // the catch turns that into an empty-string result.
                    table = ds.Tables[0];
                }

                // BookOrder shares this call's logger, so its messages go into the same PlaceOrder
                // log file.
                BookOrder OBookOrder = new BookOrder(OLogMessages);
                return OBookOrder.PlaceOrder(EntityId, HomeEntityName, LoginId, TokenId,
                                                                    ButtonId, NoteMasterId, AdvRsn, NonBestPriceRsn, NonBestPriceOtherRsn, table);
            }
            catch (Exception Ex)
            {
                if (Ex != null)
                {
                    OLogMessages.ErrorLog(Ex.ToString(), null);
                }
                return "";
            }
            finally
            {
                // Logs completion whether booking succeeded, failed or returned early.
                OLogMessages.InformationLog("Completed function <PlaceOrder> calling  ");
            }
        }

        /// <summary>
        /// Here the logger is passed into Database, unlike in the lookups, so database messages
        /// share the Generate-prefixed log. Exceptions are rethrown to the client as faults instead
        /// of becoming false.
        /// </summary>
        public bool UpdateOrderType(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId, string OrderType,
                                    string Share, string OrderTypeAmount)
        {
            LogMessages OLogMessages = null;
            try
            {
                OLogMessages = new LogMessages(InitializeLogger(HomeEntityName, LoginId, Convert.ToString(NoteMasterId), "PelroRioServicesUCP_RFQ_Generate_")
                                                               , EntityId);

                OLogMessages.InformationLog("Started Service <UpdateOrderType(UcpRfqRequestParam OUcpRfqRequestParam)> calling.");

                Database db = new Database(OLogMessages);
                return db.DB_UpdateOrderType(EntityId, HomeEntityName, LoginId, NoteMasterId, OrderType, Share, OrderTypeAmount);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
