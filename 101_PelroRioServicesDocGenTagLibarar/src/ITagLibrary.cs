/*
 * Declares the WCF service contract for the tag library. Each member marked OperationContract
 * becomes a remote operation, so every parameter and return type must be serializable across the
 * wire. Queries return arrays of transfer types, duplicate checks return bool, and inserts,
 * updates and deletes mostly return a string or a bool. The #region blocks group the event-mapping
 * and tag-library operations. The interface holds no state and fixes no order of calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    /// <summary>
    /// With no access modifier this namespace-level interface is internal. WCF builds the contract
    /// from the attributes, and operation names must be unique within it. WCF rejects plain
    /// overloads when the host opens, so variants carry distinct names such as the _WithAliasFor
    /// pairs.
    /// </summary>
    [ServiceContract]
    interface ITagLibrary
    {
        [OperationContract]
        DC_Database[] GetDataBaseNames();
        [OperationContract]
        DC_Database[] GetDBNamesDocGenTableAlias();
        [OperationContract]
        DC_Schema[] GetDataBaseSchemaNames(string databaseName);

        [OperationContract]
        DC_Tables[] GetTableNames(string Tag_DataBaseName, string Tag_SchemaName);

        [OperationContract]
        DC_TableAliasDetails[] GetTableAlias(string Tag_DataBaseName, string Tag_SchemaName, string Tag_TableName, string aliasFor);

        [OperationContract]
        DC_ColumnDataType[] GetColumnDataType(string Tag_DataBaseName, string Tag_SchemaName, string Tag_TableName, string Tag_ColumnName);

        [OperationContract]
        DC_TagDetails[] GetDataShowAllTags(string databaseName, string schemaName, string tableName, string aliasName, string textSearch);

        /// <summary>
        /// The "ALL" default exists only in the C# signature. WSDL carries no default values, so
        /// clients using a generated proxy must pass aliasFor themselves, while code bound to this
        /// interface can omit it.
        /// </summary>
        [OperationContract]
        DC_TagDetails[] GetDataShowAllTags_WithAliasFor(string databaseName, string schemaName, string tableName, string aliasName, string textSearch, string aliasFor = "ALL");
        [OperationContract]
        string InsertTableAlias(string databaseName, string tableName, string aliasName, string schemaName,string aliasfor);

        /// <summary>
        /// The alias id is a string here and in the other delete operations, but an int in
        /// UpdateTableAlias, so callers must convert between the two forms.
        /// </summary>
        [OperationContract]
        bool DeleteTableAlias(string aliasId);

        [OperationContract]
        DC_ColumnName[] GetColumnName(string tableName, string tableSchema, string tableCatalog);

        [OperationContract]
        DC_Alias[] GetAlias(string databaseName, string tableName, string schemaName);

        /// <summary>
        /// The "ALL" default behaves as in GetDataShowAllTags_WithAliasFor: proxy clients get no
        /// default and must supply aliasFor.
        /// </summary>
        [OperationContract]
        DC_Alias[] GetAlias_WithAliasFor(string databaseName, string tableName, string schemaName, string aliasFor = "ALL");

        [OperationContract]
        string SaveTags(DC_SaveTag tagDetails);

        [OperationContract]
        bool DeleteTableShowAllTags(string aliasId);

        [OperationContract]
        string UpdateTableAlias(string aliasName, int aliasId, string aliasFor);

        /// <summary>
        /// This takes ten positional parameters, with aliasId and the two char flags in the middle
        /// of the string arguments. Any change to the order breaks every existing caller.
        /// </summary>
        [OperationContract]
        string UpdateTableShowAllTags(string datatype, string description, string templatecolumn,
            string format,int aliasId,char usedInDocgenYN,char isMandatoryYN, string Custodian, string SwiftType, string SwiftDescription);

        [OperationContract]
        DC_Tables[] GetTableNamesForCreateTableAlias(string Tag_DataBaseName, string Tag_SchemaName);

        [OperationContract]
        DC_Tables[] GetTableNamesForShowAllTableAlias(string Tag_DataBaseName, string Tag_SchemaName, string aliasFor);

        /// <summary>
        /// The generated result comes back as a byte array inside the reply message. Its size is
        /// therefore bounded by the binding's message size limits.
        /// </summary>
        [OperationContract]
        byte[] CreateInsertUpdateScripts(string aliasIds, string path);

        [OperationContract]
        DC_UDFTag[] GetUDFTagDetails(string tagType, string tagFormat, string tagValue);
        
        [OperationContract]
        string InsertNewUDFTag(DC_UDFTag UDFTag);

        [OperationContract]
        bool DeleteUDFTag(string DUT_ID);

        /// <summary>
        /// Update takes the same DC_UDFTag type as InsertNewUDFTag, so one client object can serve
        /// both calls.
        /// </summary>
        [OperationContract]
        string UpdateUDFTag(DC_UDFTag UDFTag);

        [OperationContract] 
        DC_TemplateDetails[] GetTemplates();

        [OperationContract] 
        DC_UserDefinedTag[] GetUserDefinedTags();

        [OperationContract] 
        string InsertNewUserDefinedTag(DC_UserDefinedTag UserDefinedTag);

        [OperationContract] 
        bool DeleteUserDefinedTags(string TAG_ID);

        [OperationContract] 
        string UpdateUserDefinedTag(DC_UserDefinedTag UserDefinedTag);

        [OperationContract]
        DC_UserDefinedTag[] GetFilteredGridDetails(string Template, string Tag);
        
        //TagManagement
        [OperationContract]
        ShowTagInfo_Grid_DatabaseDTO[] fillGridShowTagInfoGridDatabase(string strType, string dbName, string SchemaName, string TableName, string strFind, string template_id, string productid, string schemecode);

        [OperationContract]
        GetDBTableColumnNamesDTO[] FillColumnComboBoxDB(string tableName);

        [OperationContract]
        DocgenTableAliasDTO[] GetAliasNamesWithWhereClause(String SelectQuerry);

        [OperationContract]
        GetDBTableColumnNamesDTO[] GetDbTableColumnName(string DBName, string TableName);

        [OperationContract]
        bool CheckDuplicateUDFTagDB(string TagType, string TagFormat);

        [OperationContract]
        DocgenTableAliasDTO[] GetDatatableFromSelectQueryFORALIASIDALIASNAME(String SelectQuerry);

        [OperationContract]
        DocgenTagDataTypeDTO[] GetDatatableFromSelectQuery(String SelectQuerry);
        [OperationContract]
        bool CheckDuplicateTagValue(string ColumnName, string DBTagFormat, string SelectedTable, string DBName);

        [OperationContract]
        bool SaveTagInfoInDB(string InsertQuery);
        #region Show Event Mapping

        [OperationContract]
        GetDatabaseTableNameDTO[] FillProcessingStatusTablesFromDB();
        [OperationContract]
        GetDBTableColumnNamesDTO[] GetEventColumnMappingDB(int Event_ID);

        [OperationContract]
        GetDBTableColumnNamesDTO[] FillEmailColumnComboBoxDB();

        [OperationContract]
        bool DeleteEventMapping(int EventID);

        [OperationContract]
        bool InsertDocgen_table_Mapping(Dictionary<string, string> ColumnValueMap, string InsertTable);

        [OperationContract]
        GetEventNamesFromDBDTO[] GetShowEvt_MappingEvent();

        [OperationContract]
        ShowEvent_Mapping_ProductDTO[] GetShowEvt_MappingProduct();

        [OperationContract]
        ShowEvent_Mapping_LanguageDTO[] GetShowEvt_MappingLanguage();

        [OperationContract]
        ShowEvent_Mapping_GridDTO[] GetShowEvt_MappingFillGrid(string ProductID, string EventID, string LanguageID, string TemplateID);

        [OperationContract]
        ShowEvent_MappingDTO[] GetShowEvt_MappingTemplate();
        #endregion

        [OperationContract]
        GetDatabase_UserDTO[] GetDB_User(string dbName);
        #region TagLibrary

        [OperationContract]
        bool DeleteFromDocgen_table_Alias(string Alias_id);

        /// <summary>
        /// The duplicate check takes the same array and DBFlag as InsertDocgen_table_Alias. A
        /// caller can therefore run the check with identical arguments just before inserting.
        /// </summary>
        [OperationContract]
        bool CheckDuplicateTagInsertDocgen_table_Alias(DocgenTableAliasDTO[] arrayobj, string DBFlag);

        [OperationContract]
        bool InsertDocgen_table_Alias(DocgenTableAliasDTO[] arrayobj, string DBFlag);

        [OperationContract]
        GetDatabaseNameFrom_INIDTO[] GetDBNameFromINI();

        [OperationContract]
        GetDatabaseTableNameDTO[] GetDBTableName(string dbName, string DBUser);

        [OperationContract]
        GetEventNamesFromDBDTO[] GetEventNamesFromDB();

        [OperationContract]
        DocgenTableAliasDTO[] GetDocgen_table_Alias();

        [OperationContract]
        bool DeleteFromShowEventMapping(string Alias_id);

        [OperationContract]
        TemplateDetails[] GetTemplateDetails();

        [OperationContract]
        SchemeDetails[] GetSchemeDetails();
        [OperationContract]
        SchemeonProduct[] GetSchemeDetailsFor(string product_id);


        [OperationContract]
        Allcbodetails[] GetAllDetailsincbo(string strproduct, string strscheme);

        [OperationContract]
        TemplateDetails[] GetTemplateDetailsFor(string Scheme_Code);

        [OperationContract]
        ProductDetails[] GetProductDetails();

         /// <summary>
         /// The leading space before the attribute is only layout. The operation is exposed like
         /// every other member.
         /// </summary>
         [OperationContract]
        DC_Custodian[] GetCustodian();

        [OperationContract]
        DC_SwiftType[] GetSwiftType();
        #endregion
    }

   
}
