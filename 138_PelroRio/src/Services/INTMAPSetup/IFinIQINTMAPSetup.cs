/*
 * Declares the WCF service contract for INTMAP setup, which FinIQINTMAPSetup implements. Its
 * operations cover event and template masters, product and interface-mapping lookups, UCP
 * templates and the tag library, authentication parameter definitions, design popup metadata, and
 * script and file text. Save operations take DTO arrays or a single DTO, plus an OperationMode.
 * Reads return DTO arrays, while checks and deletes return booleans.
 */
using PelroRio.DataContracts.INTMAP.Setup;
using System.ServiceModel;

namespace PelroRio.Services.INTMAPSetup
{
    /// <summary>
    /// ServiceContract exposes the interface as a WCF service. Each OperationContract makes that
    /// method a remotely callable operation, and a method without the attribute would not be
    /// exposed.
    /// </summary>
    [ServiceContract]
    public interface IFinIQINTMAPSetup
    {
        [OperationContract]
        EventMasterDTO[] GetEventMasterDetails();

        [OperationContract]
        bool CheckDuplicateForEventMaster(string EventName, string EventCode);

        /// <summary>
        /// OperationMode crosses the service boundary as a parameter, which makes the enum part of
        /// what clients must share.
        /// </summary>
        [OperationContract]
        bool InsertUpdateEventMaster(EventMasterDTO[] oEventMaster, OperationMode Mode);

        [OperationContract]
        bool DeleteFromEventMaster(string EventIDs);

        [OperationContract]
        TemplateMasterDTO[] GetTemplateMasterDetails();

        [OperationContract]
        bool CheckDuplicateForTemplateMaster(string TemplateName, string TemplateCode);

        [OperationContract]
        bool InsertUpdateTemplateMaster(TemplateMasterDTO[] oTemplateMaster, OperationMode Mode);

        [OperationContract]
        bool DeleteFromTemplateMaster(string TemplateIDs);

        [OperationContract]
        EventMasterDTO[] ReadEventMasterDetails();

        [OperationContract]
        TemplateMasterDTO[] ReadTemplateMasterDetails();

        [OperationContract]
        ProductDTO[] GetProductMasterDetails(long EntityID);

        /// <summary>
        /// PageNumber and PageSize are plain ints, and the contract imposes no range on them.
        /// </summary>
        [OperationContract]
        InterfaceMapping[] GetInterfaceMappingRecords(string EntityId, string TemplateId, string ProductId, int PageNumber, int PageSize, string ExportChannel, string SearchText);

        [OperationContract]
        TELVODEXTemplateDocumentMapDTO[] GetTemplateDocumentMap(string EntityId, string TemplateId, string EventId, string ProductId, string ExportChannelId);

        [OperationContract]
        bool CheckDuplicateForInterfaceMapping(string EntityId, string TemplateId, string EventId, string ProductId, string ExportChannelId, string UCPRefTemplateId);

        [OperationContract]
        bool DeleteInterfaceMapping(string TemplateId);

        [OperationContract]
        string[] GetConditionValues();

        [OperationContract]
        bool InsertUpdateInterfaceMapping(TELVODEXTemplateDocumentMapDTO MappingDetails, OperationMode Mode);

        [OperationContract]
        UCPTemplateDTO[] GetUCPTemplate();

        [OperationContract]
        TagLibraryDTO[] GetTagLibrary();

        [OperationContract]
        UCPTemplateInfoDTO[] GetUCPTemplateDetails(string ProductID);

        [OperationContract]
        TELVODEXTemplateDocumentMapDTO[] GetTemplateDocumentMapForUCP(string EntityId, string TemplateId, string EventId, string ProductId, string ExportChannelId, string UCPTemplateID);

        [OperationContract]
        string Get_INTMAPSaveTemplateCodeList();

        [OperationContract]
        AuthenticationTypeDTO[] GetAuthenticationDetails(string FilterAuthType);

        [OperationContract]
        bool InsertUpdateInterface_Auth_Param_Def(AuthenticationTypeDTO[] oAuthType, OperationMode Mode);

        [OperationContract]
        bool Delete_From_Interface_Auth_Param_Def(long ID);

        [OperationContract]
        DistinctAuthenticationTypeDTO[] GetAuthenticationType();

        [OperationContract]
        string GetAuthentication_Type_Name(int AuthTypeID);

        [OperationContract]
        AuthenticationSchemeDTO[] GetAuthenticationScheme(string AuthType);

        [OperationContract]
        bool CheckMappinginTELVODEX(int AuthID);

        [OperationContract]
        DBNamesForDesignPopupDTO[] GetDatabseNamesDesignPopup();

        [OperationContract]
        SchemaNamesForDesignPopupDTO[] GetSchemaNamesDesignPopup();

        /// <summary>
        /// The "Interface" default applies only to calls made through an IFinIQINTMAPSetup
        /// reference. The implementing class declares the parameter without a default.
        /// </summary>
        [OperationContract]
        TableNamesForDesignPopupDTO[] GetTableNamesForDesignPopup(string Database, string SchemaName, string AliasFor = "Interface");

        [OperationContract]
        AliasDesignPopupDTO[] GetAliasNamesForDesignPopup(string Database, string ShemaName, string TableName);

        [OperationContract]
        TagValuesForDesignPopupDTO[] GetTagValuesForDesignPopup(string Database, string SchemaName, string TableName, string AliasFor);

        [OperationContract]
        string GetInsertIntoScript(string tableName1, string tableName2, string entityId, string prodId, string templateId, string ucpref, string eventId);

        /// <summary>
        /// Clients receive either the file's text or a fixed message string. Both arrive as an
        /// ordinary string result.
        /// </summary>
        [OperationContract]
        string GetServerFileConent(string filePath);

        [OperationContract]
        string GetProductIdFromCode(string prodCode);
    }

}
