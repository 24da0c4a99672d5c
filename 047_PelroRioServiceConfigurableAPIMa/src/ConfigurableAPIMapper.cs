/*
 * Exposes the configurable API mapper service operations by passing each request straight to
 * DB_ConfigurableAPIMapper and shaping the reply. Query operations turn the returned DataTable
 * into an array of the contract type through the ToList extension. Update, insert and delete
 * operations return the data layer's bool unchanged. Each operation follows the same frame. It
 * writes a begin debug marker, makes the data call, logs any exception with its full text and
 * rethrows it wrapped in PelroRioServiceException. It writes the end marker in finally, whether
 * the call succeeds or fails. The logger is created first and then shared with the data layer.
 */
using System;
using System.Data;
using System.Linq;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.ConfigurableAPIMapper
{
    /// <summary>
    /// Implements the WCF contract declared in IConfigurableAPIMapper; it holds no state beyond the
    /// logger and the data access object.
    /// </summary>
    public class ConfigurableAPIMapper : IConfigurableAPIMapper
    {
        /// <summary>
        /// Data access object that runs each query and update for this service; it writes to the
        /// same logger as this class.
        /// </summary>
        DB_ConfigurableAPIMapper oDB;
        /// <summary>
        /// Logger shared by this class and oDB, set once in the constructor.
        /// </summary>
        Logger oLogger;

        /// <summary>
        /// The field starts out null, so InitializeClassObject always builds a fresh logger here.
        /// It must run before the data object is created, because DB_ConfigurableAPIMapper receives
        /// the logger in its constructor.
        /// </summary>
        public ConfigurableAPIMapper()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_ConfigurableAPIMapper(oLogger);
        }

        #region DropDownPriceProvider
        /// <summary>
        /// Passes mode through unchanged to the data layer; this class does not check it.
        /// </summary>
        public DropDownPriceProvider[] FillDropDownPriceProvider(string mode)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // The begin marker sits inside try, so if writing it fails, that failure is also
                // logged and wrapped. The finally block still writes the end marker.
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_FillDdlPriceProvider(mode);

                // Rows are mapped to DropDownPriceProvider objects by the ToList extension and
                // copied into an array for the WCF reply.
                return dataTable.ToList<DropDownPriceProvider>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDropDownPriceProvider' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region DropDownProductName
        /// <summary>
        /// Takes no filter and returns the product name list as Template objects.
        /// </summary>
        public Template[] FillDropDownProductName()
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_FillDdlProductName();

                // A failure while mapping rows to Template objects is caught by the same handler
                // as a database failure.
                return dataTable.ToList<Template>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDropDownProductName' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region DropDownProductVariation
        /// <summary>
        /// ProductName is handed to the data layer as given; filtering happens there, not in this
        /// method.
        /// </summary>
        public ProductVariationName[] FillDropDownProductVariation(string ProductName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_FillDdlProductVariation(ProductName);

                return dataTable.ToList<ProductVariationName>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FillDropDownProductVariation' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getXSLEmailMappingData
        /// <summary>
        /// All four filter values are passed in the same order to DB_getXSLEmailMappingData_V2;
        /// callers must keep that order.
        /// </summary>
        public XSLObject_V2[] getXSLEmailMappingData_V2(string TemplateName, string SubtemplateID, string Counterparty, string MessageType)
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getXSLEmailMappingData_V2(TemplateName, SubtemplateID, Counterparty, MessageType);
                // Mapping uses XSLObject_V2, the same type the V2 save path takes rows from
                // through XSLObjectSave_V2.
                return dataTable.ToList<XSLObject_V2>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getXSLEmailMappingData_V2' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getUDFAliasForTemplate
        /// <summary>
        /// Returns the UDF alias rows for TemplateName as templateName objects.
        /// </summary>
        public templateName[] getUDFAliasForTemplate(string TemplateName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getUDFAliasForTemplate(TemplateName);
                return dataTable.ToList<templateName>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getUDFAliasForTemplate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getUCPAliasForSolveFor
        /// <summary>
        /// Takes no input and returns its rows in the shared Common_Data shape.
        /// </summary>
        public Common_Data[] getUCPAliasForSolveFor()
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getUCPAliasForSolveFor();
                return dataTable.ToList<Common_Data>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getUDFAliasForTemplate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getEmailConfigData
        /// <summary>
        /// Forwards all six filters, including MessageDirection and User_Group, to
        /// DB_getEmailConfigData.
        /// </summary>
        public EmailConfigData[] getEmailConfigData(
                string TemplateName,
                string SubtemplateID,
                string Counterparty,
                string MessageType,
                string MessageDirection,
                string User_Group
                )
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getEmailConfigData(TemplateName, SubtemplateID, Counterparty, MessageType, MessageDirection, User_Group);
                return dataTable.ToList<EmailConfigData>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getEmailConfigData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getEmailConfigData_V2
        /// <summary>
        /// Takes the same parameters and returns the same EmailConfigData type as
        /// getEmailConfigData, but calls DB_getEmailConfigData_V2. The two differ only in the data
        /// layer call.
        /// </summary>
        public EmailConfigData[] getEmailConfigData_V2(
                string TemplateName,
                string SubtemplateID,
                string Counterparty,
                string MessageType,
                string MessageDirection,
                string User_Group
                )
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getEmailConfigData_V2(TemplateName, SubtemplateID, Counterparty, MessageType, MessageDirection, User_Group);
                return dataTable.ToList<EmailConfigData>().ToArray();
            }
            catch (Exception ex)
            {
                // The logged name here is getEmailConfigData, so log lines from both config
                // readers look alike and only the stack trace tells them apart.
                oLogger.LogErrorMessage("Error in function 'getEmailConfigData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region updateEmailConfigXsl
        /// <summary>
        /// The boolean comes straight from the data layer. An exception still escapes as
        /// PelroRioServiceException rather than as false.
        /// </summary>
        public bool updateEmailConfigXsl(
                string Id,
                string JSON_Template,
                string UpdatedBy,
                string payoffInfo

                )
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The second argument is passed on in the same position to
                // DB_updateEmailConfigXsl; only its parameter name differs from the contract's.
                return oDB.DB_updateEmailConfigXsl(Id, JSON_Template, UpdatedBy, payoffInfo);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'updateEmailConfigXsl' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region insertUpdateEmailConfigData
        /// <summary>
        /// CreatedBy, UpdatedBy and mode travel with configData to the data layer, which decides
        /// between insert and update.
        /// </summary>
        public bool insertUpdateEmailConfigData(
                EmailConfigData configData,
                string CreatedBy,
                string UpdatedBy,
                string mode
                )
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_insertUpdateEmailConfigData(configData, CreatedBy, UpdatedBy, mode);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'insertUpdateEmailConfigData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region insertEmailXslMapping
        /// <summary>
        /// The caller's row array is converted to a DataTable before the save.
        /// </summary>
        public bool insertEmailXslMapping_V2(XSLObjectSave_V2[] xslRowDataSave, string User)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ToDataTable runs inside try, so a failure while building the table is logged and
                // wrapped just like a database error.
                return oDB.DB_insertEmailXslMapping_V2(xslRowDataSave.ToDataTable<XSLObjectSave_V2>(), User);
            }
            catch (Exception ex)
            {
                // The logged name is insertUpdateEmailConfigData, so errors from this save and
                // from insertUpdateEmailConfigData share one message prefix.
                oLogger.LogErrorMessage("Error in function 'insertUpdateEmailConfigData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getCommonData
        /// <summary>
        /// Unlike FillDropDownPriceProvider, mode is a long here; it is forwarded unchanged to
        /// DB_getCommonData.
        /// </summary>
        public Common_Data[] getCommonData(long mode)
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getCommonData(mode);

                return dataTable.ToList<Common_Data>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getCommonData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region updateEmailMappingData
        /// <summary>
        /// All thirteen values are forwarded positionally to DB_updateEmailMappingData. Because
        /// several adjacent parameters are strings, the order must match the data layer's signature
        /// exactly.
        /// </summary>
        public bool updateEmailMappingData(
                long id,
                string MessageKey,
                string Template_Field_Display_Name,
                string Template_Field_Name,
                long SrNo,
                string Display_YN,
                string Updated_By,
                string MessageDirection,
                string TemplateName,
                string ExtendedName,
                long Sub_TemplateId,
                string MessageType,
                string Counterparty
                )
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // id identifies the mapping row to change; the remaining values are the new
                // contents and context passed along with it.
                return oDB.DB_updateEmailMappingData(id, MessageKey, Template_Field_Display_Name, Template_Field_Name,
                                                    SrNo, Display_YN, Updated_By, MessageDirection, TemplateName,
                                                    ExtendedName, Sub_TemplateId, MessageType, Counterparty
                                                    );
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'updateEmailMappingData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region insertEmailMappingData
        /// <summary>
        /// Takes the same fields as updateEmailMappingData except that it has no id and uses
        /// Created_By instead of Updated_By.
        /// </summary>
        public bool insertEmailMappingData(
                string MessageKey,
                string Template_Field_Display_Name,
                string Template_Field_Name,
                long SrNo,
                string Display_YN,
                string Created_By,
                string MessageDirection,
                string TemplateName,
                string ExtendedName,
                long Sub_TemplateId,
                string MessageType,
                string Counterparty
                )
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The argument order mirrors the update call, less the leading id.
                return oDB.DB_insertEmailMappingData(MessageKey, Template_Field_Display_Name, Template_Field_Name,
                                                    SrNo, Display_YN, Created_By, MessageDirection, TemplateName,
                                                    ExtendedName, Sub_TemplateId, MessageType, Counterparty
                                                    );
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'insertEmailMappingData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getIdForXSLMapping
        /// <summary>
        /// Passes the whole XSLObject to the data layer as the lookup key and returns the matching
        /// rows as XSLObject objects.
        /// </summary>
        public XSLObject[] getIdForXSLMapping(XSLObject xslMapping)
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getIdForXSLMapping(xslMapping);

                return dataTable.ToList<XSLObject>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getIdForXSLMapping' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region deleteXSLMapping
        /// <summary>
        /// Deletes by id together with TemplateName and MessageDirection; all three reach the data
        /// layer unchanged.
        /// </summary>
        public bool deleteXSLMapping(long id, string TemplateName, string MessageDirection)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_deleteXSLMapping(id, TemplateName, MessageDirection);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'deleteXSLMapping' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region deleteXSLMappingForCopyTo
        /// <summary>
        /// Deletes by the template, subtemplate, counterparty, message type and direction filters
        /// instead of by id.
        /// </summary>
        public bool deleteXSLMappingForCopyTo(string TemplateName, string SubtemplateID, string Counterparty, string MessageType, string MessageDirection)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_deleteXSLMappingForCopyTo(TemplateName, SubtemplateID, Counterparty, MessageType, MessageDirection);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'deleteXSLMappingForCopyTo' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getMessageKeyType
        /// <summary>
        /// Takes no input and returns its rows in the shared Common_Data shape.
        /// </summary>
        public Common_Data[] getMessageKeyType()
        {
            DataTable dataTable = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dataTable = oDB.DB_getMessageKeyType();

                return dataTable.ToList<Common_Data>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getMessageKeyType' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
    }
}
