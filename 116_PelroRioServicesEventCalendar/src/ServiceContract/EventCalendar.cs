/*
 * Exposes event-calendar, deal, product, report and document-viewer queries as a WCF service. Most
 * public methods pass their arguments unchanged to one shared DB_EventCalendar instance and
 * convert the DataTable it returns into an array of a data-contract type. The product column value
 * and data calls instead return that table as XML text, and GetPELRIVORule returns a string
 * straight from the database object. The constructor must run InitializeLogger first, because that
 * method builds the logger from the LOG section of the INI settings and only then creates the
 * database object with it. Every public method catches any exception and rethrows it as a
 * FaultException carrying the innermost exception's message.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;

using PelroRio.Services.EventCalendar.DataContract;
using PelroRio.Services.EventCalendar.DB_Provider;


using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.SVCLib.Core.Util;
using System.Xml.Serialization;
using System.IO;

namespace PelroRio.Services.EventCalendar.ServiceContract
{
    /// <summary>
    /// Implements IEventCalendar. Its only state is the logger and the database object, both
    /// created once per instance by the constructor and then shared by every call.
    /// </summary>
    public class EventCalendar : IEventCalendar
    {

        /// <summary>
        /// Logger shared with ODB. InitializeLogger sets it, and each information message checks it
        /// for null before writing.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Receives every query. It is built with oLogger, so it exists only after InitializeLogger
        /// has created the logger.
        /// </summary>
        private DB_EventCalendar ODB;
        public EventCalendar()
        {
            // Creates the logger and then ODB. Every service method dereferences ODB, so both must
            // be ready before the first call.
            InitializeLogger();
        }

        /// <summary>
        /// The body runs only while oLogger is null, so a second call does nothing. That includes
        /// the ODB creation, which sits inside the same null check.
        /// </summary>
        private void InitializeLogger(string LoginId = "AUTO")
        {
            if (oLogger == null)
            {
                try
                {
                    // The log directory is the directory part of the configured ServiceLogPath: a
                    // setting of logs/service.log gives logs. The log level and the file format
                    // come from the same LOG section.
                    oLogger = new Logger("SYSTEM", "Event Calendar", "",
                        System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control is switched on only for the exact values YES or Y. The
                    // comparison is case-sensitive, so yes or Yes leave it off, and a missing key
                    // falls back to NO.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                        || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The limit is in kilobytes and defaults to 1024. A value that is not an
                        // integer makes Convert.ToInt32 throw, and the catch below then replaces
                        // the logger already built here with the fallback one.
                        oLogger.SetLogSizeControlParams(true,
                            Convert.ToInt32(
                                PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                }
                catch (Exception)
                {
                    // Fallback used when any INI read or setup step above throws: DEBUG level and
                    // INTERNAL format, in the same directory. If reading ServiceLogPath throws
                    // again here, the exception is not caught and leaves the constructor.
                    oLogger = new Logger("SYSTEM", "Event Calendar", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                }

                // Created after the logger so that DB_EventCalendar always receives the logger
                // built above. The null check keeps any existing instance.
                if(ODB==null)
                {
                    ODB = new DB_EventCalendar(this.oLogger);
                }
            }
        }

        /// <summary>
        /// Shared pattern of the query methods below. ODB runs the query and returns a DataTable,
        /// the ToList extension converts it to the contract type, and ToArray produces the array
        /// sent to the client.
        /// </summary>
        public EventCalendarContracts[] GetSchemeName(string strEntity)
        {
            try
            {
                var oDT = ODB.GetSchemeName(strEntity);
                return oDT.ToList<EventCalendarContracts>().ToArray();

            }
            catch (Exception e)
            {
                // GetBaseException follows InnerException down to the innermost exception, so a
                // wrapped database error reaches the client as its original message. Only that
                // message text goes into the fault; the exception type and stack trace are not
                // sent.
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// flag is passed to ODB unchanged; what it changes in the query is decided there.
        /// </summary>
        public FillProductContracts[] GetProductName(string strSchemeName, bool flag)
        {
            try
            {
                var oDT = ODB.GetProductName(strSchemeName, flag);
                return oDT.ToList<FillProductContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// All combo filters arrive in one parameter contract, which is handed to ODB as is.
        /// </summary>
        public FillEventComboCOntracts[] GetEventCode(ParameterForEventComboContracts oParameterForEventCombo)
        {
            try
            {
                DataTable oDT = ODB.GetEventCode(oParameterForEventCombo);
                // Logged before conversion, so the message is written even if ToList then throws
                // and the caller receives a fault.
                if (oLogger != null) { oLogger.LogInformationMessage("Event reading completed."); }

                return oDT.ToList<FillEventComboCOntracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Fills the deal grid from a parameter contract. FillDealDetailsGridFilter and
        /// ClearDealDetailsGrid return the same DealDetailsGridContracts type, so a client can fill
        /// one grid from any of the three.
        /// </summary>
        public DealDetailsGridContracts[] FillDealDetailsGrid(ParameterForDealDetailsGridContracts oParameterForDealDetailsGridContracts)
        {
            try
            {
               
                var oDT = ODB.FillDealDetailsGrid(oParameterForDealDetailsGridContracts);
                return oDT.ToList<DealDetailsGridContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Filter variant taking a product ID and an event name as plain strings, with no
        /// validation at this layer.
        /// </summary>
        public DealDetailsGridContracts[] FillDealDetailsGridFilter(string strProductID, string strEventName)
        {
            try
            {

                var oDT = ODB.FillDealDetailsGridFilter(strProductID, strEventName);
                return oDT.ToList<DealDetailsGridContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes no arguments, so which rows come back is decided entirely in ODB.
        /// </summary>
        public DealDetailsGridContracts[] ClearDealDetailsGrid()
        {
            try
            {

                DataTable oDT = ODB.ClearDealDetailsGrid();
                // As in GetEventCode, the message is logged before ToList runs.
                if (oLogger != null) { oLogger.LogInformationMessage("Deal Deatils reading completed."); }
                return oDT.ToList<DealDetailsGridContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

       /// <summary>
       /// Same no-argument shape as ClearDealDetailsGrid, but the rows are converted to their own
       /// contract type.
       /// </summary>
       public ClearDealDetailsGridELNContracts[] ClearDealDetailsGridELN()
        {
            try
            {
                var oDT = ODB.ClearDealDetailsGridELN();
                return oDT.ToList<ClearDealDetailsGridELNContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the same FillEventComboCOntracts type as GetEventCode and
        /// FillEventComboForReport, here keyed on a single string.
        /// </summary>
        public FillEventComboCOntracts[] GET_EventName(string strTEMName)
        {
            try
            {
                var oDT = ODB.GET_EventName(strTEMName);
                return oDT.ToList<FillEventComboCOntracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Deal form data for one note master ID, passed to ODB as a string.
        /// </summary>
        public DealDetailsFormDataContracts[] FillDealDetails(string strNoteMasterID)
        {
            try
            {
                var oDT = ODB.FillDealDetails(strNoteMasterID);
                return oDT.ToList<DealDetailsFormDataContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Schedule rows for the same note master ID that FillDealDetails takes.
        /// </summary>
        public ScheduleDetailsContracts[] FillScheduleDetails(string strNoteMasterID)
        {
            try
            {
                var oDT = ODB.FillScheduleDetails(strNoteMasterID);
                return oDT.ToList<ScheduleDetailsContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Keyed on a deal number rather than a note master ID.
        /// </summary>
        public PaymentScheduleContracts[] FillPaymentSchedule(string strDealNo)
        {
            try
            {

                var oDT = ODB.FillPaymentSchedule(strDealNo);
                return oDT.ToList<PaymentScheduleContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Search criteria arrive in one parameter contract and go to ODB unchanged.
        /// </summary>
        public FillProductSearchGridContracts[] FillProductSearch(ParamterForProductSearchContracts oParamterForProductSearchContracts)
        {
            try
            {

                var oDT = ODB.FillProductSearch(oParamterForProductSearchContracts);
                return oDT.ToList<FillProductSearchGridContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// FillCustomerCombo, FillBookCombo and FillRMCombo all take the same entity ID, and each
        /// converts its rows to its own contract type.
        /// </summary>
        public CustomerComboContracts[] FillCustomerCombo(string strEntityID)
        {

            try
            {
                var oDT = ODB.FillCustomerCombo(strEntityID);
                return oDT.ToList<CustomerComboContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        public BookComboContracts[] FillBookCombo(string strEntityID)
        {
            try
            {
                var oDT = ODB.FillBookCombo(strEntityID);
                return oDT.ToList<BookComboContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        public RMComboContracts[] FillRMCombo(string strEntityID)
        {
            try
            {
                var oDT = ODB.FillRMCombo(strEntityID);
                return oDT.ToList<RMComboContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// strMode is passed through unchanged; any branching on it happens in ODB.
        /// </summary>
        public DGPNameContracts[] GetDGPName(string strEntityID, string strMode)
        {
            try
            {
                var oDT = ODB.GetDGPName(strEntityID, strMode);
                return oDT.ToList<DGPNameContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same entity and mode arguments as GetDGPName, sent to a different query.
        /// </summary>
        public EventNameForToolStripContracts[] GetEventNameForToolStrip(string strEntityID, string strMode)
        {
            try
            {
                var oDT = ODB.GetEventNameForToolStrip(strEntityID, strMode);
                return oDT.ToList<EventNameForToolStripContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }
        /// <summary>
        /// One product ID in, product detail rows out.
        /// </summary>
        public ProductDetailsInfoContracts[] GetProductDetailsInfo(string strProductID)
        {
            try
            {
                var oDT = ODB.GetProductDetailsInfo(strProductID);
                return oDT.ToList<ProductDetailsInfoContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Passes both the template ID and the template code; neither is checked here.
        /// </summary>
        public ProductColumnNameContracts[] GetProductColumnName(string strTemplateID, string strTemplateCode)
        {
            try
            {
                var oDT = ODB.GetProductColumnName(strTemplateID, strTemplateCode);
                return oDT.ToList<ProductColumnNameContracts>().ToArray();

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Report variant returning the same event combo contract as GetEventCode.
        /// </summary>
        public FillEventComboCOntracts[] FillEventComboForReport(string strSchemeName, string strEntityID)
        {
            try
            {
                DataTable oDT = ODB.FillEventComboForReport(strSchemeName, strEntityID);
                return oDT.ToList<FillEventComboCOntracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }
        /// <summary>
        /// oEventList goes to ODB as given; this layer does not check it for null or emptiness.
        /// </summary>
        public GetEventTrancheDataForReportContracts[] GetEventTrancheDataForReport(ParameterForReportDataContracts oParameterForReportDataContracts, string[] oEventList)
        {
            try
            {
                DataTable oDT = ODB.GetEventTrancheDataForReport(oParameterForReportDataContracts, oEventList);
                return oDT.ToList<GetEventTrancheDataForReportContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Both the event list and the group-event list are passed through unchanged, together with
        /// the parameter contract.
        /// </summary>
        public ReadAllProductAllEventContracts[] ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts,string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                DataTable oDT = ODB.ReadAllProductAllEvent(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
                return oDT.ToList<ReadAllProductAllEventContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs the same ODB.ReadAllProductAllEvent query with the same arguments as
        /// ReadAllProductAllEvent. Only the target type differs: the table is converted to
        /// ReadAllProductAllEventContractsGrid instead.
        /// </summary>
        public ReadAllProductAllEventContractsGrid[] ReadAllProductAllEventGrid(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                DataTable oDT = ODB.ReadAllProductAllEvent(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
                return oDT.ToList<ReadAllProductAllEventContractsGrid>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Uses a separate ODB display query but returns the same ReadAllProductAllEventContracts
        /// type as ReadAllProductAllEvent.
        /// </summary>
        public ReadAllProductAllEventContracts[] ReadAllProductAllEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                var oDT = ODB.ReadAllProductAllEventdisplay(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
                return oDT.ToList<ReadAllProductAllEventContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes its filters as seven separate strings rather than a parameter contract. From and
        /// To are passed as text, so any date parsing happens in ODB.
        /// </summary>
        public ReadAllProductAllEventContracts_CA[] ReadAllProductAllEvent_CA(string NotemasterID, string STock, string CustomerID, string DateType, string From, string To, string Template_Name)
        {
            try
            {
                DataTable oDT = ODB.ReadAllProductAllEvent_CA(NotemasterID, STock, CustomerID, DateType, From, To, Template_Name);
                return oDT.ToList<ReadAllProductAllEventContracts_CA>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Selected-event read with the same three arguments as the all-event reads.
        /// </summary>
        public ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                DataTable oDT = ODB.ReadAllProductSelectedEvent(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
                return oDT.ToList<ReadAllProductSelectedEventContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Display variant of ReadAllProductSelectedEvent, backed by its own ODB query.
        /// </summary>
        public ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                DataTable oDT = ODB.ReadAllProductSelectedEventdisplay(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
                return oDT.ToList<ReadAllProductSelectedEventContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The _CA variant still returns ReadAllProductSelectedEventContracts, the same type as the
        /// two methods above.
        /// </summary>
        public ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEvent_CA(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                DataTable oDT = ODB.ReadAllProductSelectedEvent_CA(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent);
                return oDT.ToList<ReadAllProductSelectedEventContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        public string GetProductColumnValue(ParameterProductColumnValueContracts oParameterProductColumnValueContracts)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = ODB.GetProductColumnValue(oParameterProductColumnValueContracts);

                string xmlString;
                // Serializes the whole DataTable into an in-memory buffer and returns it as a
                // string. The caller therefore receives whatever columns the table holds, not a
                // fixed contract.
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (TextWriter streamWriter = new StreamWriter(memoryStream))
                    {

                        // DataTable serializes itself through IXmlSerializable and writes its
                        // schema before its rows. A table without a name makes this throw, which
                        // reaches the client as a fault.
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(DataTable));
                        xmlSerializer.Serialize(streamWriter, oDataTable);
                        // A StreamWriter created without an encoding writes UTF-8, so decoding the
                        // buffer with Encoding.UTF8 reads the text back as it was written.
                        xmlString = Encoding.UTF8.GetString(memoryStream.ToArray());
                    }
                }

                return xmlString;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same XML serialization as GetProductColumnValue, applied to ODB.GetProductColumnData,
        /// with a completion message added.
        /// </summary>
        public string GetProductColumnData(ParameterProductColumnValueContracts oParameterProductColumnValueContracts)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = ODB.GetProductColumnData(oParameterProductColumnValueContracts);

                string xmlString;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (TextWriter streamWriter = new StreamWriter(memoryStream))
                    {

                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(DataTable));
                        xmlSerializer.Serialize(streamWriter, oDataTable);
                        xmlString = Encoding.UTF8.GetString(memoryStream.ToArray());
                    }
                }
                // Logged only after serialization succeeds, unlike GetEventCode and
                // ClearDealDetailsGrid, which log before converting.
                if (oLogger != null) { oLogger.LogInformationMessage("Product Deatils reading completed."); }
                return xmlString;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        // Populates document viewer related info
        public Data_DocumentViewer[] DB_Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string UserID)
        {
            try
            {
                // The user ID is forwarded with the note master and customer IDs; any filtering by
                // user happens in ODB.
                var oDT = ODB.DB_Fill_Grid_DocumentViewer(noteMasterId, customerId, UserID);
                return oDT.ToList<Data_DocumentViewer>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        // Populates document viewer related info
        public Data_DocumentViewer[] DB_Get_DocumentDetails(string link, string docType, string strUseDocgenDBForDocumentTracking, string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID)
        {
            try
            {
                // All eight arguments go to ODB unchanged, including the document-tracking switch,
                // which is held as a string rather than a bool.
                var oDT = ODB.DB_Get_DocumentDetails(link, docType, strUseDocgenDBForDocumentTracking, noteMasterId, customerId, dealNo, DVH_ID, UserID);
                return oDT.ToList<Data_DocumentViewer>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        // Populates document viewer related info
        public Document_CustCpy[] DB_Get_CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab)
        {
            try
            {
                // The customer-source setting arrives as a string and is forwarded as is.
                var oDT = ODB.DB_Get_CustomerCptyName(noteMasterId, UCP_UseCustomerFromROHinEventTab);
                return oDT.ToList<Document_CustCpy>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        // Populates Document History
        public DocumentHistory[] DB_Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID)
        {
            try
            {
                // Uses the same string-typed tracking switch as DB_Get_DocumentDetails, plus the
                // history ID and the user ID.
                var oDT = ODB.DB_Fill_DocumentHistory(DGTID, strUseDocgenDBForDocumentTracking, UserID);
                return oDT.ToList<DocumentHistory>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns ODB's string result directly, with no DataTable conversion. The row index and
        /// the note master ID are ints here, unlike the string IDs used elsewhere.
        /// </summary>
        public string GetPELRIVORule(int row_ind, string strYamlDt, int NoteMasterID, string EntityID)
        {
            try
            {
                return ODB.DB_Get_PELRIVO_Rule(row_ind, strYamlDt, NoteMasterID, EntityID);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        // Retrieves Product Name
        public ProductNameContracts[] DB_GetProductName(string Nm_ID)
        {
            try
            {
                // Differs from GetProductName: it takes a single ID, calls ODB.DB_GetProductName
                // and returns ProductNameContracts.
                var oDT = ODB.DB_GetProductName(Nm_ID);
                return oDT.ToList<ProductNameContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Calls ODB.DB_AdvancedMode_getProductDetails and returns rows in the
        /// ReadAllProductAllEventContracts type used by the read-all methods. ProcessingDate stays
        /// a string at this layer.
        /// </summary>
        public ReadAllProductAllEventContracts[] Get_AdvancedModeProductEvents(string cboProcessingMode, string EntityId, string ActionClass, string ProcessingDate, string note_master_id)
        {
            try
            {
                var oDT = ODB.DB_AdvancedMode_getProductDetails(cboProcessingMode, EntityId, ActionClass, ProcessingDate, note_master_id);
                return oDT.ToList<ReadAllProductAllEventContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Parameterless read; every row ODB returns is converted to IssuerContracts.
        /// </summary>
        public IssuerContracts[] ReadIssuer()
        {

            try
            {
                var oDT = ODB.ReadIssuer();
                return oDT.ToList<IssuerContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Parameterless template read, in the same shape as ReadIssuer.
        /// </summary>
        public TemplateContracts[] ReadTemplate()
        {

            try
            {
                var oDT = ODB.ReadTemplate();
                return oDT.ToList<TemplateContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Parameterless RM read, in the same shape as ReadIssuer.
        /// </summary>
        public RMContracts[] ReadRM()
        {
            try
            {
                var oDT = ODB.ReadRM();
                return oDT.ToList<RMContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        public FillEventNameContracts_CA[] GetEventName_CA()
        {
            try
            {
                // Parameterless; the rows become FillEventNameContracts_CA.
                var oDT = ODB.GetEvenyName_CA();
                return oDT.ToList<FillEventNameContracts_CA>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        public DC_CustData[] GetCustomerDetails(string strSearch, string RMName)
        {
            try
            {
                // Passes the search text and the RM name unchanged; matching rules live in ODB.
                var oDT = ODB.DB_GetCustomerData(strSearch, RMName);
                return oDT.ToList<DC_CustData>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes the same seven string filters as ReadAllProductAllEvent_CA, sends them to a
        /// different ODB query and converts the rows to DC_GetClientResponsePending.
        /// </summary>
        public DC_GetClientResponsePending[] GetClientResponsePending(string NotemasterID, string STock, string CustomerID, string DateType, string From, string To, string Template_Name)
        {
            try
            {
                var oDT = ODB.DB_GetClientResponsePending(NotemasterID, STock, CustomerID, DateType, From, To, Template_Name);
                return oDT.ToList<DC_GetClientResponsePending>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
    }
}
