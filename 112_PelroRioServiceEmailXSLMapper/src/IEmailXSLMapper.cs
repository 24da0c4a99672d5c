/*
 * Declares the WCF service contract for the email XSL mapping service: each method marked
 * OperationContract is exposed to clients and implemented by EmailXSLMapper, which forwards it to
 * the database layer. Parameter and return types cross the wire, so their names and shapes form
 * the contract that clients are built against. Changing a signature means client proxies must be
 * regenerated.
 */
using System.Data;
using System.ServiceModel;

namespace PelroRio.Service.EmailXSLMapper
{
    /// <summary>
    /// WCF needs distinct operation names within a contract, so a changed variant gets its own
    /// name, as the _V2 operations do, rather than an overload.
    /// </summary>
    [ServiceContract]
    public interface IEmailXSLMapper
    {
        [OperationContract]
        UDTColumnNames[] UDTColumnNames(string UDTName);

        [OperationContract]
        DDLColumnName[] DDLColumnNames(string TableName);

        [OperationContract]
        templateName[] getTemplates();

        /// <summary>
        /// mode is a string here, while getCommonData takes its mode as a long.
        /// </summary>
        [OperationContract]
        DropDownPriceProvider[] FillDropDownPriceProvider(string mode);


        [OperationContract]
        Template[] FillDropDownProductName();

        [OperationContract]
        DropDownUserGroup[] FillDropDownUserGroups();

        [OperationContract]
        ProductVariationName[] FillDropDownProductVariation(string ProductName);

        [OperationContract]
        XSLObject[] getXSLEmailMappingData(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction);

        [OperationContract]
        XSLObject_V2[] getXSLEmailMappingData_V2(string Product, string Product_Variation, string Price_Provider, string Message_Type);


        [OperationContract]
        templateName[] getUDFAliasForTemplate(string Template);
        

        [OperationContract]
        Common_Data[] getUCPAliasForSolveFor();

        [OperationContract]
        bool insertUpdateEmailXslMapping(XSLObjectSave EmailMapping, string Mode, string Email_CC, string Email_From,  string Email_To, string Email_Bcc);
        [OperationContract]
        bool DeleteXSLMap(string Id);

        [OperationContract]
        EmailConfigData[] getEmailConfigData(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction, string User_Group);

        [OperationContract]
        bool updateEmailConfigXslPath(string Id, string XslPath);

        [OperationContract]
        bool updateEmailConfigXsl(string Id, string Xsl, string UpdatedBy,string payoffInfo);

        [OperationContract]
        bool insertUpdateEmailConfigData(EmailConfigData configData, string CreatedBy, string UpdatedBy, string mode);

        /// <summary>
        /// The DataTable travels by serialization, and the serializer rejects a table whose
        /// TableName is not set, so callers must name it.
        /// </summary>
        [OperationContract]
        bool insertEmailXslMapping(XSLObjectSave xslRowDataSave, DataTable dt);
        /// <summary>
        /// Unlike insertEmailXslMapping, this takes typed rows and the service builds the DataTable
        /// itself.
        /// </summary>
        [OperationContract]
        bool insertEmailXslMapping_V2(XSLObjectSave_V2[] xslRowDataSave, string User);

        [OperationContract]
        Common_Data[] getCommonData(long mode);

        [OperationContract]
        bool updateEmailMappingData(long id, string Email_Header, string Template_Field_Display_Name, string Template_Field_Name, long Sequence_Number, string Display_YN, string Updated_By, string Message_Direction, string Product, string ExtendedName, long Sub_TemplateId, string Message_Type, string Price_Provider);

        [OperationContract]
        bool insertEmailMappingData(string Email_Header, string Template_Field_Display_Name, string Template_Field_Name, long Sequence_Number, string Display_YN, string Created_By, string Message_Direction, string Product, string ExtendedName, long Sub_TemplateId, string Message_Type, string Price_Provider);

        [OperationContract]
        XSLObject[] getIdForXSLMapping(XSLObject xslMapping);

        [OperationContract]
        bool deleteXSLMapping(long id, string Product,string Message_Direction);


        /// <summary>
        /// Returns a single object, not an array; it is filled from the first result row only.
        /// </summary>
        [OperationContract]
        EmailPriceProvider getEmailOfPriceProvider(string PriceProvider);

        [OperationContract]
        XSLObject[] getIdForXSLMappingTemplateFieldName(long xsl_config_id, string Template_Field_Name);

        [OperationContract]
        bool deleteXSLMappingForCopyTo(string Product, string Product_Variation, string Price_Provider, string Message_Type, string Message_Direction);

        /// <summary>
        /// Both arrays are sent in one call and reach the DB layer together with userID.
        /// </summary>
        [OperationContract]
        bool importMappingData(DC_XSLEmailConfig[] DC_XSLEmailConfig, DC_XSLEmailMapping[] DC_XSLEmailMapping, string userID);

    }
}
