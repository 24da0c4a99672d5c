/*
 * Implements the email XSL mapping service: each public method forwards its arguments to one call
 * on a DB_EmailXSLMapper instance and returns the result, with row sets turned into typed arrays.
 * The constructor builds the logger first and passes it to the DB layer, so both write to one
 * logger. Every method but importMappingData uses the same frame. A begin marker is written, the
 * DB call runs, and any exception is logged with its full text and rethrown wrapped in the service
 * exception type. The finally block then writes the end marker whether the call succeeded or
 * failed.
 */
using PelroRio.NDLib.Core.Com;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using static PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods;
using System;
using System.Linq;

namespace PelroRio.Service.EmailXSLMapper
{
    /// <summary>
    /// Holds only a logger and a DB object, both created in the constructor and used by every
    /// operation.
    /// </summary>
    public class EmailXSLMapper : IEmailXSLMapper
    {
        /// <summary>
        /// Data-access object that runs every query and update; it receives this class's logger at
        /// construction.
        /// </summary>
        DB_EmailXSLMapper oDB;
        private Logger oLogger;

        /// <summary>
        /// The field is still null here, so InitializeClassObject always builds a new logger. It
        /// must run before the DB object is created, because that object receives the logger and
        /// would otherwise get null.
        /// </summary>
        public EmailXSLMapper()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_EmailXSLMapper(oLogger);
        }

        /// <summary>
        /// Returns the column entries the DB layer finds for the named UDT; the DB result is turned
        /// into a list and then an array, the shape the service contract exposes.
        /// </summary>
        public UDTColumnNames[] UDTColumnNames(string UDTName)
        {
            try
            {
                // This runs inside the try, so a failure here is also logged and wrapped, and the
                // finally block still writes the end marker.
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetUDTColumnNames(UDTName).ToList<UDTColumnNames>().ToArray();
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the message, stack trace and inner exceptions into the log;
                // the original exception is then handed to the wrapper thrown to the caller.
                oLogger.LogErrorMessage("Error in function 'UDTColumnNames' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same frame as UDTColumnNames, but reads the column names of the named table through
        /// DB_GetColumnNames.
        /// </summary>
        public DDLColumnName[] DDLColumnNames(string TableName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_GetColumnNames(TableName).ToList<DDLColumnName>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UDTColumnNames' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes no input; returns the template records the DB layer yields, as an array.
        /// </summary>
        public templateName[] getTemplates()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getTemplateName().ToList<templateName>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getTemplates' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// mode is passed through unchanged; which providers it selects is decided by the DB layer.
        /// </summary>
        public DropDownPriceProvider[] FillDropDownPriceProvider(string mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_FillDdlPriceProvider(mode).ToList<DropDownPriceProvider>().ToArray();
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

        /// <summary>
        /// Takes no input; product entries come back typed as Template.
        /// </summary>
        public Template[] FillDropDownProductName()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_FillDdlProductName().ToList<Template>().ToArray();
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

        /// <summary>
        /// ProductName is forwarded as the filter for the variation lookup.
        /// </summary>
        public ProductVariationName[] FillDropDownProductVariation(string ProductName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_FillDdlProductVariation(ProductName).ToList<ProductVariationName>().ToArray();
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

        /// <summary>
        /// Takes no input and returns user groups as DropDownUserGroup items.
        /// </summary>
        public DropDownUserGroup[] FillDropDownUserGroups()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_FillDropDownUserGroups().ToList<DropDownUserGroup>().ToArray();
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
        /// <summary>
        /// The five selectors go to the DB call in the same order, so any change to that call's
        /// parameter order must be matched here.
        /// </summary>
        public XSLObject[] getXSLEmailMappingData(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getXSLEmailMappingData(Product, Product_Variation, Price_Provider, Message_Type, Message_Direction).ToList<XSLObject>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getXSLEmailMappingData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same selection as getXSLEmailMappingData but without Message_Direction, returning the
        /// XSLObject_V2 shape.
        /// </summary>
        public XSLObject_V2[] getXSLEmailMappingData_V2(string Product, string Product_Variation, string Price_Provider, string Message_Type)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getXSLEmailMappingData_V2(Product, Product_Variation, Price_Provider, Message_Type).ToList<XSLObject_V2>().ToArray();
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
        /// <summary>
        /// Returns the aliases for one template, reusing the templateName type for each entry.
        /// </summary>
        public templateName[] getUDFAliasForTemplate(string Template)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getUDFAliasForTemplate(Template).ToList<templateName>().ToArray();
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
        /// <summary>
        /// Takes no input; results come back as Common_Data items, the same shape getCommonData
        /// returns.
        /// </summary>
        public Common_Data[] getUCPAliasForSolveFor()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getUCPAliasForSolveFor().ToList<Common_Data>().ToArray();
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

        /// <summary>
        /// Mode is forwarded to the DB layer, which chooses the operation; the four address strings
        /// travel beside the mapping object rather than inside it.
        /// </summary>
        public bool insertUpdateEmailXslMapping(XSLObjectSave EmailMapping, string Mode, string Email_CC, string Email_From, string Email_To, string Email_Bcc)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_insertUpdateEmailXslMapping(EmailMapping, Mode, Email_CC, Email_From, Email_To, Email_Bcc);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'insertUpdateEmailXslMapping' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The result is whatever the DB layer reports. A failure reaches the caller as an
        /// exception, not as false, because the catch always rethrows.
        /// </summary>
        public bool DeleteXSLMap(string Id)
        {
            bool bRetVal = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                bRetVal = oDB.DB_DeleteXSLMap(Id);
                return bRetVal;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DeleteXSLMap' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Six selectors, including User_Group, pick the configuration rows.
        /// </summary>
        public EmailConfigData[] getEmailConfigData(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction, string User_Group)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getEmailConfigData(Product, Product_Variation, Price_Provider, Message_Type, Message_Direction, User_Group).ToList<EmailConfigData>().ToArray();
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

        /// <summary>
        /// Only the XSL path of the config row named by Id is passed for update; Id is a string
        /// here and goes through as is.
        /// </summary>
        public bool updateEmailConfigXslPath(string Id, string XslPath)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_updateEmailConfigXslPath(Id, XslPath);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'updateEmailConfigXslPath' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Sends the XSL content together with UpdatedBy and payoffInfo for the config row named by
        /// Id.
        /// </summary>
        public bool updateEmailConfigXsl(string Id, string Xsl, string UpdatedBy, string payoffInfo)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_updateEmailConfigXsl(Id, Xsl, UpdatedBy, payoffInfo);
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

        /// <summary>
        /// Both CreatedBy and UpdatedBy are always passed; mode is forwarded unchanged to the DB
        /// call, which chooses the operation.
        /// </summary>
        public bool insertUpdateEmailConfigData(EmailConfigData configData, string CreatedBy, string UpdatedBy, string mode)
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

        /// <summary>
        /// The mapping rows arrive as a caller-built DataTable and are forwarded untouched with the
        /// header object.
        /// </summary>
        public bool insertEmailXslMapping(XSLObjectSave xslRowDataSave, DataTable dt)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_insertEmailXslMapping(xslRowDataSave, dt);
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

        public bool insertEmailXslMapping_V2(XSLObjectSave_V2[] xslRowDataSave, string User)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ToDataTable turns the typed array into one table whose columns come from
                // XSLObjectSave_V2, and that table is what the DB layer receives.
                return oDB.DB_insertEmailXslMapping_V2(xslRowDataSave.ToDataTable<XSLObjectSave_V2>(), User);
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

        /// <summary>
        /// mode is a numeric selector forwarded as is; the DB layer decides which list it returns.
        /// </summary>
        public Common_Data[] getCommonData(long mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getCommonData(mode).ToList<Common_Data>().ToArray();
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

        /// <summary>
        /// id picks the mapping row; the twelve other values go to the DB call in the same order.
        /// </summary>
        public bool updateEmailMappingData(long id, string Email_Header, string Template_Field_Display_Name, string Template_Field_Name, long Sequence_Number, string Display_YN, string Updated_By, string Message_Direction, string Product, string ExtendedName, long Sub_TemplateId, string Message_Type, string Price_Provider)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_updateEmailMappingData(id, Email_Header, Template_Field_Display_Name, Template_Field_Name, Sequence_Number, Display_YN, Updated_By, Message_Direction, Product, ExtendedName, Sub_TemplateId, Message_Type, Price_Provider);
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

        /// <summary>
        /// Same fields as updateEmailMappingData minus id, with Created_By in place of Updated_By;
        /// only success or failure comes back, not the new row's id.
        /// </summary>
        public bool insertEmailMappingData(string Email_Header, string Template_Field_Display_Name, string Template_Field_Name, long Sequence_Number, string Display_YN, string Created_By, string Message_Direction, string Product, string ExtendedName, long Sub_TemplateId, string Message_Type, string Price_Provider)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_insertEmailMappingData(Email_Header, Template_Field_Display_Name, Template_Field_Name, Sequence_Number, Display_YN, Created_By,Message_Direction, Product, ExtendedName,Sub_TemplateId,Message_Type,Price_Provider);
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
        /// <summary>
        /// Looks up the mapping rows matching the supplied XSLObject and returns them as an array.
        /// </summary>
        public XSLObject[] getIdForXSLMapping(XSLObject xslMapping)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getIdForXSLMapping(xslMapping).ToList<XSLObject>().ToArray();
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

        /// <summary>
        /// Product and Message_Direction are passed to the DB delete along with id.
        /// </summary>
        public bool deleteXSLMapping(long id, string Product, string Message_Direction)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_deleteXSLMapping(id, Product, Message_Direction);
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

        /// <summary>
        /// Reads only the first row and its first four columns by position: 0 From, 1 To, 2 Cc, 3
        /// Bcc, so the DB result must keep that order. An empty result, or one with fewer than four
        /// columns, makes the indexing throw, and that is logged and wrapped like any other
        /// failure. A DBNull cell becomes an empty string through ToString().
        /// </summary>
        public EmailPriceProvider getEmailOfPriceProvider(string PriceProvider)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                EmailPriceProvider priceProvider = new EmailPriceProvider();
                DataTable dtResult = new DataTable();
                dtResult = oDB.DB_getEmailOfPriceProvider(PriceProvider);
                priceProvider.EmailFrom = dtResult.Rows[0][0].ToString();
                priceProvider.EmailTo = dtResult.Rows[0][1].ToString();
                priceProvider.EmailCc = dtResult.Rows[0][2].ToString();
                priceProvider.EmailBcc = dtResult.Rows[0][3].ToString();
                return priceProvider;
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

        /// <summary>
        /// Finds mapping rows for one config id and template field name.
        /// </summary>
        public XSLObject[] getIdForXSLMappingTemplateFieldName(long xsl_config_id, string Template_Field_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_getIdForXSLMappingTemplateFieldName(xsl_config_id, Template_Field_Name).ToList<XSLObject>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getIdForXSLMappingTemplateFieldName' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Deletes by the five selectors rather than by a single id, as deleteXSLMapping does.
        /// </summary>
        public bool deleteXSLMappingForCopyTo(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_deleteXSLMappingForCopyTo(Product, Product_Variation, Price_Provider, Message_Type, Message_Direction);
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
        /// <summary>
        /// Both arrays are turned into DataTables before the single DB call, which also gets
        /// userID. No begin or end markers are written here, so only failures leave a trace in the
        /// log.
        /// </summary>
        public bool importMappingData(DC_XSLEmailConfig[] DC_XSLEmailConfig, DC_XSLEmailMapping[] DC_XSLEmailMapping, string userID)
        {
            try
            {
                return oDB.DB_importMappingData(DC_XSLEmailConfig.ToDataTable<DC_XSLEmailConfig>(), DC_XSLEmailMapping.ToDataTable<DC_XSLEmailMapping>(), userID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'importMappingData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
