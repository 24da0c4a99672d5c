/*
 * Declares the WCF contract for UDF metadata set-up. Lookups narrow from product class to schemes
 * by module ID, and from schemes to templates by scheme ID. Field metadata is read and written per
 * template code and entity ID, and sub-templates carry their own override metadata. The other
 * operations feed dropdowns, file generation and an audit trail query.
 */
using PelroRio.DataContract.UCP_UDFMET;
using System.ServiceModel;

namespace PelroRio.Services.UCP_UDFMET
{
    /// <summary>
    /// Service contract of the UDF metadata set-up (written from UDFMetaDataService, which implements it: its public and explicit operations).
    /// </summary>
    [ServiceContract]
    public interface IUDFMetaDataService
    {
        [OperationContract]
        fieldAcronyms[] GetFieldData(string TemplateID);

        [OperationContract]
        FieldforProduct[] GetProductClass();

        [OperationContract]
        FieldForScheme[] GetSchemeCodeFromModuleid(string ModuleID);

        [OperationContract]
        FieldForTemplateName[] GetTemplateNamebySchemeID(string SchemeID);

        /// <summary>
        /// Returns an array of UDFMET_OutputSQL rather than a bool, so the outcome of the save
        /// comes back as data the caller must inspect.
        /// </summary>
        [OperationContract]
        UDFMET_OutputSQL[] SaveInto(UDT_UDFMET[] oChangedLayoutFields, string createdby, string s_templatecode, long EntityId);

        [OperationContract]
        Fieldforgrid[] GetUDFMetaDataFordatagrid(string TemplateName, long EntityID, string strTemplateCode);

        /// <summary>
        /// Has the same parameter list as GetUDFMetaDataFordatagrid. WCF requires unique operation
        /// names within a contract, so the two are told apart by name alone.
        /// </summary>
        [OperationContract]
        Fieldforgrid[] GetUDFMetaDatafordatagrid_tableExists(string TemplateName, long EntityID, string strTemplateCode);

        [OperationContract]
        FieldForDefaultCombo[] FillDefaultCombo(string Type, string Commondatavalue);

        [OperationContract]
        FieldForAnotherUCP[] GetTemplatenameforAnotherUCP(string TemplateName);

        [OperationContract]
        FieldForWFL[] GetFillWFLButton(string TemplateID);

        [OperationContract]
        UDFData[] GetCommonDataDropdownValues();

        [OperationContract]
        UDFData[] GetWFLButtonValues(string TemplateID);

        [OperationContract]
        FieldForAccountData[] GetAccountData(string CustType);

        /// <summary>
        /// Takes the entity ID as a string, while SaveInto, the grid reads and the delete
        /// operations take it as a long.
        /// </summary>
        [OperationContract]
        FieldForRMdata[] GetRMData(string EnityID);

        [OperationContract]
        fieldAcronyms[] GetShareRef(string TempID);

        [OperationContract]
        UDFData[] GetUDFFieldDropdownValues(long iEntityId, long iNoteMasterId, string sLoginID);

        [OperationContract]
        FieldForFrequency[] GetFrequencyData(string EntityID);

        [OperationContract]
        fieldAcronyms[] GetFillReferenceCombo(string Type, string TemplateID);

        [OperationContract]
        bool InsertintoMetadata(Fieldforgrid[] insertDto);

        [OperationContract]
        bool DeleteMetadata(string delDto, string TemplateCode, string Field_Name, long EntityID);

        [OperationContract]
        bool IsTableExists(string TemplateCode, long EntityID);

        [OperationContract]
        FieldForTemplateCode[] GetTemplateCode(string TemplateID);

        [OperationContract]
        FieldForInterfaceLink[] GETINTERFACELINK(string TempID);

        /// <summary>
        /// The whole file travels in one message as a byte array, so its size is bounded by the
        /// binding's message size and array length quotas.
        /// </summary>
        [OperationContract]
        string GenerateFilesFromByte(byte[] FileData, long ientity, string name);

        [OperationContract]
        FieldForSubTemplateData[] GetSubTemplateData(string TemplateID);

        /// <summary>
        /// Keyed by SubTemplateId, the same key that GetdataforOverrideMetadata takes together with
        /// TemplateId.
        /// </summary>
        [OperationContract]
        bool SaveUDFdataforOverrideMetadata(UDT_UDFMET[] Inputs, string SubTemplateId, string SubTemplateName);

        [OperationContract]
        Fieldforgrid[] GetdataforOverrideMetadata(string TemplateId, string SubTemplateId);

        [OperationContract]
        bool DeleteSubMetadata(string delDto, string TemplateCode, string SubTemplateCode, string Field_Name, long EntityID);

        [OperationContract]
        bool DeleteCreateSubTemplate(string oTOM_ID);

        [OperationContract]
        bool SaveCreateSubTemplate(FieldForSubTemplateData[] Inputs, string UpdateInsert);

        [OperationContract]
        bool SaveSubTemplateData(FieldForSubTemplateData[] subTemplateData);

        [OperationContract]
        FieldforAuditTrail[] GetAuditTrailForUDfMetaData(string TemplateName, string time);
    }
}
