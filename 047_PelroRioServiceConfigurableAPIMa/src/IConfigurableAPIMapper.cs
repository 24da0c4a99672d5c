/*
 * Declares the WCF contract for the configurable API mapper, which ConfigurableAPIMapper
 * implements. Each operation's parameter names and types come from these declarations. Query
 * operations return arrays of data contract types, and save or delete operations return a bool.
 */
using System.ServiceModel;

namespace PelroRio.Service.ConfigurableAPIMapper
{
    /// <summary>
    /// With no Name set, operation and parameter names are taken from these declarations, so
    /// renaming a method or parameter here changes the messages clients exchange.
    /// </summary>
    [ServiceContract]
    public interface IConfigurableAPIMapper
    {
        [OperationContract]
        DropDownPriceProvider[] FillDropDownPriceProvider(string mode);

        [OperationContract]
        Template[] FillDropDownProductName();

        [OperationContract]
        ProductVariationName[] FillDropDownProductVariation(string ProductName);

        /// <summary>
        /// Takes the four filters in the same order as the lookup in ConfigurableAPIMapper, with
        /// SubtemplateID passed as a string.
        /// </summary>
        [OperationContract]
        XSLObject_V2[] getXSLEmailMappingData_V2(string TemplateName, string SubtemplateID, string Counterparty, string MessageType);

        [OperationContract]
        templateName[] getUDFAliasForTemplate(string TemplateName);

        [OperationContract]
        Common_Data[] getUCPAliasForSolveFor();

        /// <summary>
        /// Has the same signature as getEmailConfigData_V2; the two are still separate operations
        /// because their names differ.
        /// </summary>
        [OperationContract]
        EmailConfigData[] getEmailConfigData(string TemplateName, string SubtemplateID, string Counterparty, string MessageType, string MessageDirection, string User_Group);

        [OperationContract]
        EmailConfigData[] getEmailConfigData_V2(string TemplateName, string SubtemplateID, string Counterparty, string MessageType, string MessageDirection, string User_Group);

        /// <summary>
        /// Clients see the second parameter as Xsl, the name declared here, even though the
        /// implementing method names it JSON_Template.
        /// </summary>
        [OperationContract]
        bool updateEmailConfigXsl(string Id, string Xsl, string UpdatedBy, string payoffInfo);

        [OperationContract]
        bool insertUpdateEmailConfigData(EmailConfigData configData, string CreatedBy, string UpdatedBy, string mode);

        /// <summary>
        /// A whole batch of rows arrives in one call as an array.
        /// </summary>
        [OperationContract]
        bool insertEmailXslMapping_V2(XSLObjectSave_V2[] xslRowDataSave, string User);

        [OperationContract]
        Common_Data[] getCommonData(long mode);

        /// <summary>
        /// SrNo and Sub_TemplateId are long in the contract, while SubtemplateID is a string in the
        /// query operations.
        /// </summary>
        [OperationContract]
        bool updateEmailMappingData(long id, string MessageKey, string Template_Field_Display_Name, string Template_Field_Name, long SrNo, string Display_YN, string Updated_By, string MessageDirection, string TemplateName, string ExtendedName, long Sub_TemplateId, string MessageType, string Counterparty);

        [OperationContract]
        bool insertEmailMappingData(string MessageKey, string Template_Field_Display_Name, string Template_Field_Name, long SrNo, string Display_YN, string Created_By, string MessageDirection, string TemplateName, string ExtendedName, long Sub_TemplateId, string MessageType, string Counterparty);

        /// <summary>
        /// Takes a complete XSLObject as the lookup input rather than separate fields.
        /// </summary>
        [OperationContract]
        XSLObject[] getIdForXSLMapping(XSLObject xslMapping);

        [OperationContract]
        bool deleteXSLMapping(long id, string TemplateName, string MessageDirection);

        [OperationContract]
        bool deleteXSLMappingForCopyTo(string TemplateName, string SubtemplateID, string Counterparty, string MessageType, string MessageDirection);

        [OperationContract]
        Common_Data[] getMessageKeyType();


    }
}
