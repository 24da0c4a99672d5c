using System;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using System.ServiceModel;
using System.Xml.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.Services.EventCalendar.DataContract;

namespace PelroRio.Service.CSharpEventCalendar
{
    /// <summary>
    /// WCF service class. Each operation passes its arguments to the provider, maps the returned
    /// rows to a contract array, and turns any exception into a fault.
    /// </summary>
    public class CSharpEventCalendar : ICSharpEventCalendar
    {
        NDLib.Core.Com.Logger oLogger;
        PelroRio.Services.EventCalendar.DB_Provider.DB_EventCalendar ODB;

        /// <summary>
        /// The constructor sets up logging and the provider, so every operation can use ODB without
        /// checking it for null.
        /// </summary>
        public CSharpEventCalendar()
        {
            InitializeLogger();
        }

        private void InitializeLogger(string LoginId = "AUTO")
        {
            if (oLogger == null)
            {
                try
                {
                    // The logger is built from the LOG section of the INI file. A path, level or
                    // format that cannot be read or turned into a logger sends control to the
                    // fallback in the catch block, so a bad setting never stops the service from
                    // being created.
                    oLogger = new NDLib.Core.Com.Logger("SYSTEM", "CSharp Event Calendar", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Only the exact values "YES" or "Y" turn size control on, and the match is
                    // case-sensitive, so "yes" leaves it off. The limit is in kilobytes and
                    // defaults to 1024 when the key is absent. A value that is not a whole number
                    // makes Convert.ToInt32 throw, and the catch below then replaces the whole
                    // logger.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                catch (Exception)
                {
                    // The fallback has a fixed DEBUG level and INTERNAL format and no size
                    // control. It still reads ServiceLogPath, so it can throw too, and then the
                    // service constructor fails.
                    oLogger = new NDLib.Core.Com.Logger("SYSTEM", "Event Calendar", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }

                // The data provider is created here, inside the logger null check, so it is built
                // only once, together with the first logger, and always receives that logger. If
                // the logger were ever set elsewhere first, ODB would stay null and every call
                // below would fail.
                if (ODB == null)
                {
                    // Every operation goes through this one provider, so all of them share the
                    // same logger.
                    ODB = new PelroRio.Services.EventCalendar.DB_Provider.DB_EventCalendar(this.oLogger);
                }
            }
        }

        public EventCalendarContracts[] GetSchemeName(string strEntity)
        {
            try
            {
                // The ToList extension maps table rows to the contract type, and ToArray gives the
                // array type the WCF contract returns. A table with no rows gives an empty array,
                // not null.
                return ODB.GetSchemeName(strEntity).ToList<EventCalendarContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                // GetBaseException takes the innermost exception, so the caller sees the root
                // message, such as the database error, not a wrapper. The fault is untyped and
                // carries only that text, with no stack trace. Every operation below follows the
                // same pattern.
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public FillProductContracts[] GetProductName(string strSchemeName, bool flag)
        {
            try
            {
                return ODB.GetProductName(strSchemeName, flag).ToList<FillProductContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public FillEventComboCOntracts[] GetEventCode(ParameterForEventComboContracts oParameterForEventCombo)
        {
            try
            {
                DataTable dt = ODB.GetEventCode(oParameterForEventCombo);
                // The logger can be null only if both constructions failed, so this check keeps
                // logging from turning a good read into a fault.
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Event reading completed.");
                }
                // Mapping happens after the log line, so "completed" means the database read
                // finished, not the conversion.
                return dt.ToList<FillEventComboCOntracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public DealDetailsGridContracts[] FillDealDetailsGrid(ParameterForDealDetailsGridContracts oParameterForDealDetailsGridContracts)
        {
            try
            {
                return ODB.FillDealDetailsGrid(oParameterForDealDetailsGridContracts).ToList<DealDetailsGridContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public DealDetailsGridContracts[] FillDealDetailsGridFilter(string strProductID, string strEventName)
        {
            try
            {
                return ODB.FillDealDetailsGridFilter(strProductID, strEventName).ToList<DealDetailsGridContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public DealDetailsGridContracts[] ClearDealDetailsGrid()
        {
            try
            {
                // Reads with no filter arguments, so whatever the provider query returns is the
                // full result.
                DataTable dt = ODB.ClearDealDetailsGrid();
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Deal Deatils reading completed.");
                }
                return dt.ToList<DealDetailsGridContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public ClearDealDetailsGridELNContracts[] ClearDealDetailsGridELN()
        {
            try
            {
                return ODB.ClearDealDetailsGridELN().ToList<ClearDealDetailsGridELNContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Fetch All The Event against the corressponding Template Name
        public FillEventComboCOntracts[] GET_EventName(string strTEMName)
        {
            try
            {
                return ODB.GET_EventName(strTEMName).ToList<FillEventComboCOntracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public DealDetailsFormDataContracts[] FillDealDetails(string strNoteMasterID)
        {
            try
            {
                return ODB.FillDealDetails(strNoteMasterID).ToList<DealDetailsFormDataContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public ScheduleDetailsContracts[] FillScheduleDetails(string strNoteMasterID)
        {
            try
            {
                return ODB.FillScheduleDetails(strNoteMasterID).ToList<ScheduleDetailsContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public PaymentScheduleContracts[] FillPaymentSchedule(string strDealNo)
        {
            try
            {
                return ODB.FillPaymentSchedule(strDealNo).ToList<PaymentScheduleContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public FillProductSearchGridContracts[] FillProductSearch(ParamterForProductSearchContracts oParamterForProductSearchContracts)
        {
            try
            {
                return ODB.FillProductSearch(oParamterForProductSearchContracts).ToList<FillProductSearchGridContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }


        //Fetch customer For Event Calendar
        public CustomerComboContracts[] FillCustomerCombo(string strEntityID)
        {
            try
            {
                return ODB.FillCustomerCombo(strEntityID).ToList<CustomerComboContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Fetch Book  
        public BookComboContracts[] FillBookCombo(string strEntityID)
        {
            try
            {
                return ODB.FillBookCombo(strEntityID).ToList<BookComboContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Fetch RM
        public RMComboContracts[] FillRMCombo(string strEntityID)
        {
            try
            {
                return ODB.FillRMCombo(strEntityID).ToList<RMComboContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Fetch DGP
        public DGPNameContracts[] GetDGPName(string strEntityID, string strMode)
        {
            try
            {
                return ODB.GetDGPName(strEntityID, strMode).ToList<DGPNameContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Fetch EventName For ToolStrip
        public EventNameForToolStripContracts[] GetEventNameForToolStrip(string strEntityID, string strMode)
        {
            try
            {
                return ODB.GetEventNameForToolStrip(strEntityID, strMode).ToList<EventNameForToolStripContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //For ToolStrip
        public ProductDetailsInfoContracts[] GetProductDetailsInfo(string strProductID)
        {
            try
            {
                return ODB.GetProductDetailsInfo(strProductID).ToList<ProductDetailsInfoContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Get Product Column Name
        public ProductColumnNameContracts[] GetProductColumnName(string strTemplateID, string strTemplateCode)
        {
            try
            {
                return ODB.GetProductColumnName(strTemplateID, strTemplateCode).ToList<ProductColumnNameContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Fill EventCombo For Report
        public FillEventComboCOntracts[] FillEventComboForReport(string strSchemeName, string strEntityID)
        {
            try
            {
                return ODB.FillEventComboForReport(strSchemeName, strEntityID).ToList<FillEventComboCOntracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Get Event Tranche Data For Report
        public GetEventTrancheDataForReportContracts[] GetEventTrancheDataForReport(ParameterForReportDataContracts oParameterForReportDataContracts, string[] oEventList)
        {
            try
            {
                // The event list is passed through as given; an empty or null array is handled, or
                // rejected, only by the provider.
                return ODB.GetEventTrancheDataForReport(oParameterForReportDataContracts, oEventList).ToList<GetEventTrancheDataForReportContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The "display" variant below takes the same parameters and contract type, so the two can
        /// be swapped at the call site only if their provider queries return the same columns.
        /// </summary>
        public ReadAllProductAllEventContracts[] ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                return ODB.ReadAllProductAllEvent(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent).ToList<ReadAllProductAllEventContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public ReadAllProductAllEventContracts[] ReadAllProductAllEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                return ODB.ReadAllProductAllEventdisplay(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent).ToList<ReadAllProductAllEventContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Selected-event variant. It maps to a different contract type than ReadAllProductAllEvent
        /// even though it uses the same parameter contract.
        /// </summary>
        public ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                return ODB.ReadAllProductSelectedEvent(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent).ToList<ReadAllProductSelectedEventContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public ReadAllProductSelectedEventContracts[] ReadAllProductSelectedEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            try
            {
                return ODB.ReadAllProductSelectedEventdisplay(oParameterForReadAllProductAllEventContracts, oEventList, oGroupEvent).ToList<ReadAllProductSelectedEventContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Returns the provider's DataTable as an XML string instead of typed records, so callers
        /// can get columns that are not known in advance.
        /// </summary>
        public string GetProductColumnValue(ParameterProductColumnValueContracts oParameterProductColumnValueContracts)
        {
            DataTable dt = null;
            try
            {
                // XmlSerializer writes a DataTable through its own WriteXml, which needs a
                // TableName. A table without a name throws here and reaches the caller as a fault.
                dt = ODB.GetProductColumnValue(oParameterProductColumnValueContracts);
                String xmlData;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // StreamWriter(Stream) encodes as UTF-8 without a byte order mark, which
                    // matches the UTF8.GetString decode below, so the string does not start with a
                    // stray BOM character.
                    using (TextWriter streamWriter = new StreamWriter(memoryStream))
                    {
                        var xmlSerializer = new XmlSerializer(typeof(DataTable));
                        xmlSerializer.Serialize(streamWriter, dt);
                        // The buffer is read while the writer is still open. This works only
                        // because Serialize flushes what it wrote into the memory stream before it
                        // returns. Moving this read after more writes without a flush would return
                        // partial XML.
                        xmlData = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                    }
                }
                return xmlData;
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Same XML conversion as GetProductColumnValue, from a different provider query, with a
        /// completion log line added.
        /// </summary>
        public string GetProductColumnData(ParameterProductColumnValueContracts oParameterProductColumnValueContracts)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.GetProductColumnData(oParameterProductColumnValueContracts);
                String xmlData;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (TextWriter streamWriter = new StreamWriter(memoryStream))
                    {
                        var xmlSerializer = new XmlSerializer(typeof(DataTable));
                        xmlSerializer.Serialize(streamWriter, dt);
                        // Reads the buffer before the writer is disposed, relying on the flush
                        // that Serialize performs.
                        xmlData = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                    }
                }
                // Logged only after serialization succeeds, so a table that fails to serialize
                // leaves no "completed" line.
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Product Deatils reading completed.");
                }
                return xmlData;

            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        #region Order Blotter -- DocumentViewer

        public Data_DocumentViewer[] DB_Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string UserID)
        {
            try
            {
                return ODB.DB_Fill_Grid_DocumentViewer(noteMasterId, customerId, UserID).ToList<Data_DocumentViewer>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All eight arguments go straight to the provider. Which of them are used depends on
        /// strUseDocgenDBForDocumentTracking and docType in the provider.
        /// </summary>
        public Data_DocumentViewer[] DB_Get_DocumentDetails(string link, string docType, string strUseDocgenDBForDocumentTracking, string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID)
        {
            try
            {
                return ODB.DB_Get_DocumentDetails(link, docType, strUseDocgenDBForDocumentTracking, noteMasterId, customerId, dealNo, DVH_ID, UserID).ToList<Data_DocumentViewer>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public Document_CustCpy[] DB_Get_CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab)
        {
            try
            {
                return ODB.DB_Get_CustomerCptyName(noteMasterId, UCP_UseCustomerFromROHinEventTab).ToList<Document_CustCpy>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        #region Financial Analysis
        public DocumentHistory[] DB_Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID)
        {
            try
            {
                return ODB.DB_Fill_DocumentHistory(DGTID, strUseDocgenDBForDocumentTracking, UserID).ToList<DocumentHistory>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's string unchanged. Unlike the other operations, there is no row
        /// mapping, so a null result from the provider reaches the caller as null.
        /// </summary>
        public string GetPELRIVORule(int row_ind, string strYamlDt, int NoteMasterID, string EntityID)
        {
            try
            {
                return ODB.DB_Get_PELRIVO_Rule(row_ind, strYamlDt, NoteMasterID, EntityID);
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }


        #endregion
        #endregion

        public ProductNameContracts[] DB_GetProductName(string Nm_ID)
        {
            try
            {
                return ODB.DB_GetProductName(Nm_ID).ToList<ProductNameContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //Advanced mode for Deal tab
        public ReadAllProductAllEventContracts[] Get_AdvancedModeProductEvents(string cboProcessingMode, string EntityId, string ActionClass, string ProcessingDate, string note_master_id)
        {
            try
            {
                // Returns the same contract type as ReadAllProductAllEvent. The row mapping
                // therefore expects the advanced-mode query to supply matching column names.
                return ODB.DB_AdvancedMode_getProductDetails(cboProcessingMode, EntityId, ActionClass, ProcessingDate, note_master_id).ToList<ReadAllProductAllEventContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        public IssuerContracts[] ReadIssuer()
        {
            try
            {
                return ODB.ReadIssuer().ToList<IssuerContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }
        public TemplateContracts[] ReadTemplate()
        {
            try
            {
                return ODB.ReadTemplate().ToList<TemplateContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }
        public RMContracts[] ReadRM()
        {
            try
            {
                return ODB.ReadRM().ToList<RMContracts>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }

        //method to get facility description
#if MISSING_IN_CODE // DB_GetFacDesc and DCFacDesc stand in no part
        public DCFacDesc[] GetFacDesc(string sCustomerId)
        {
            try
            {
                return ODB.DB_GetFacDesc(sCustomerId).ToList<DCFacDesc>().ToArray();
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
        }
#endif


    }
}
