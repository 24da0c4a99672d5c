/*
 * Declares a WCF service contract for user-defined field metadata tied to templates. Lookup
 * operations take template, scheme, module, entity or type keys and return arrays of data-contract
 * rows. Save, insert, delete and table-creation operations report their outcome only as a bool.
 * One operation takes a file's raw bytes and returns import rows.
 */
namespace PelroRio.Services.UDFMetadata
{
    using System.Data.SqlClient;
    using System;
    using System.ServiceModel;

    using fieldAcronyms = PelroRio.DataContract.UCP_UDFMET.fieldAcronyms;
    using UDFConfigData = PelroRio.DataContracts.UDFMetadata;
    using PelroRio.DataContracts.UDFMetadata;
    using DocumentFormat.OpenXml.Packaging;


    /// <summary>
    /// ServiceContract makes this interface the endpoint contract, and only members marked
    /// OperationContract are exposed; every member here is marked.
    /// </summary>
    [ServiceContract]
    public interface IUdfmetadata
    {
        /// <summary>
        /// Returns fieldAcronyms from the UCP_UDFMET alias, as GetFillReferenceCombo and
        /// GetShareRef also do, while the other lookups return types from the UDFMetadata data
        /// contracts.
        /// </summary>
        [OperationContract]
        fieldAcronyms[] GetFieldData(string TemplateID);        
        [OperationContract]
        Fieldforgrid[] GetUDFMetaDataFordatagrid(string TemplateName);
        [OperationContract]
        FieldforProduct[] GetProductClass();        
        [OperationContract]
        FieldForScheme[] GetSchemeCodeFromModuleid(string ModuleID);
        [OperationContract]
        FieldForTemplateName[] GetTemplateNamebySchemeID(string SchemeID);
        [OperationContract]
        fieldAcronyms[] GetFillReferenceCombo(string Type, string TemplateID);
        [OperationContract]
        FieldForTemplateCode[] GetTemplateCode(string TemplateID);
        [OperationContract]
        FieldForDefaultCombo[] FillDefaultCombo(string Type, string Commondatavalue);
        [OperationContract]
        FieldForFrequency[] GetFrequencyData(string EntityID);
        [OperationContract]
        FieldForAccountData[] GetAccountData(string CustType);
        [OperationContract]
        FieldForRMdata[] GetRMData(string EntityID);
        [OperationContract]
        FieldForLogin[] GetLoginData(string EntityID);
        [OperationContract]
        FieldForWFL[] GetFillWFLButton(string TemplateID);
        [OperationContract]
        FieldForAnotherUCP[] GetTemplatenameforAnotherUCP(string TemplateName);
        /// <summary>
        /// FieldName and DispName default to null, so callers may pass only TemplateID.
        /// </summary>
        [OperationContract]
        FieldForGetData[] GetData(string TemplateID, string FieldName=null, string DispName=null);
        [OperationContract]
        FieldForFPML[] GetDataforFPML(string SchemeID, string TemplateCode);
        [OperationContract]
        FieldForCopyScheme[] GetDataforCopyTemplate(string SchemeID);
       
        /// <summary>
        /// Inputs is a single UDFDetails and the result is only a success flag, so any failure
        /// detail stays on the service side.
        /// </summary>
        [OperationContract]
        bool SaveUDFMetaData(UDFConfigData.UDFDetails Inputs, string TemplateID);
        /// <summary>
        /// The entity key is an Int64 here, while template keys stay strings.
        /// </summary>
        [OperationContract]
        bool InsertTemplateColumn(UDFConfigData.UDFDetails Inputs, string TemplateName, Int64 entityid);
        /// <summary>
        /// TemplateCopy and Mode default to empty strings, so TemplateName and sEntityID alone are
        /// enough for a call.
        /// </summary>
        [OperationContract]
        bool CreateTemplateTable(string TemplateName, Int64 sEntityID, string TemplateCopy="", string Mode="");
        /// <summary>
        /// UDF_data is a jagged string array that defaults to null.
        /// </summary>
        [OperationContract]
        bool CreateTable(string TemplateName, Int64 sEntityID, string[][] UDF_data = null);
        [OperationContract]
        bool DeleteField(UDFConfigData.UDFDetails Inputs, string TemplateID, string TemplateCode, Int64 sEntityID);        
        /// <summary>
        /// Takes an array of UDFDetails, whereas DeleteField takes one entry plus the same
        /// TemplateID, TemplateCode and entity arguments.
        /// </summary>
        [OperationContract]
        bool DeleteTable(string TemplateCode, string TemplateID, UDFConfigData.UDFDetails[] Inputs, Int64 sEntityID);
        [OperationContract]
        FieldForSubTemplateData[] GetSubTemplateData(string TemplateID);
        [OperationContract]
        bool SavesubTemplatedata(UDFConfigData.SubTemplate StructSubTemplate, string TemplateID,string Mode="");
        [OperationContract]
        bool DeleterecordsSubTemplate(string TemplateID);
        /// <summary>
        /// TemplateID is an Int64 here, while the other operations take it as a string.
        /// </summary>
        [OperationContract]
        FieldForOptionStrategy[] GetSubTemplate(Int64 TemplateID, string FieldName);
        [OperationContract]
        bool SaveUDFdataforOverridemetadata(UDFConfigData.UDFDetails Inputs, string TemplateID);
        [OperationContract]
        bool KnowRecords(string FieldName, string TemplateID);
        [OperationContract]
        bool KnowDisplay(string FieldDisplayName, string TemplateID);
        [OperationContract]
        bool IsTableExists(string TemplateCode);
        /// <summary>
        /// Takes a whole UDFDetails array in one call, keyed by TempID.
        /// </summary>
        [OperationContract]
        bool InsertUDFMetadata(UDFConfigData.UDFDetails[] Inputs, string TempID);
        [OperationContract]
        FieldForInterfaceLink[] GETINTERFACELINK(string TempID);
        
        [OperationContract]
        fieldAcronyms[] GetShareRef(string TempID);
        /// <summary>
        /// Returns a single string rather than an array of rows.
        /// </summary>
        [OperationContract]
        string GetReportSequence(string Fieldname, string TemplateID);
        [OperationContract]
        bool GetKNOWNOverrideMETADATA(string FieldDisplayName, string TemplateID, Int64 SubTemplateId);
        [OperationContract]
        DefaultFieldData[] GetDefaultFields();
        [OperationContract]
        string Get_Met_Srno(string sfield_name, string templateid);
        [OperationContract]
        TemplateSrData[] Get_Srno(string templateid);
        [OperationContract]
        bool InsertStaticCustomerGridMapping(string templateid);
        /// <summary>
        /// The whole file travels as a byte array in the request, with an Int64 entity key and a
        /// name, and the result is an array of FieldForExcelImport_UDFMET rows.
        /// </summary>
        [OperationContract]
        FieldForExcelImport_UDFMET[] GenerateFilesFromByte(byte[] FileData, Int64 ientity, string name);
    }

}
