/*
 * Declares a WCF service contract for mapping document templates to entities, languages, events
 * and products, and for reading, verifying and rejecting template files. Lookup operations return
 * arrays of records, and several narrow their results by an ID argument such as an entity,
 * product, scheme or template. Write operations take a request object and return a bool, while
 * GeneratePdf returns a DC_GeneratedPdf built from a mapping request.
 */
namespace PelroRio.Services.DocumentMapping
{
  using System.ServiceModel;

  /// <summary>
  /// WCF exposes to clients only the members of this interface that carry OperationContract, so a
  /// new method without that attribute would not be reachable through the service.
  /// </summary>
  [ServiceContract]
  internal interface IEventLanguageTemplateProductEventMapping
  {
    [OperationContract]
    EntityMaster[] GetEntityDetails();

    [OperationContract]
    LanguageMaster[] GetLanguageDetails(int EntityId);

    [OperationContract]
    ProductClass[] GetProductDetails();

    [OperationContract]
    SchemeCodes[] GetProductSchemeDetails(int ProductId);

    [OperationContract]
    TemplateMaster[] GetTemplateDetails(int ProductId, int SchemeId);

    [OperationContract]
    EventMaster[] GetEventDetails();
    
    /// <summary>
    /// Create, update and delete all go through this single operation with a
    /// RequestTemplateDocumentMap, and the contract returns only a bool as the result.
    /// </summary>
    [OperationContract]
    bool InsertUpdateDelete(RequestTemplateDocumentMap ObjTemplateDocumentMap);

    [OperationContract]
    bool InsertBulkMapping(RequestBulkTemplateMap ObjTemplateDocumentMap);

    /// <summary>
    /// Takes the same request type as InsertUpdateDelete, but uses it here as the query input.
    /// </summary>
    [OperationContract]
    ResponseTemplateDocumentMap[] GetTemplateDocumentMapDetails(RequestTemplateDocumentMap ObjTemplateDocumentMap);

    [OperationContract]
    DC_EntityLanguageEventProductTemplateMapping[] GetEntityLanguageEventProductTemplateMappingDetails();

    [OperationContract]
    DC_EntityLanguageEventProductTemplateMapping[] GetVerifiedMappingDetails();

    [OperationContract]
    DC_TransactionType[] GetDocGenTransactionType();

    [OperationContract]
    DC_TransactionEventCode[] GetDocGenTransactionEventCode();

    /// <summary>
    /// Narrows the result by four IDs at once: entity, template, product and sub-product.
    /// </summary>
    [OperationContract]
    DC_Issuer[] GetIsserDetails(int EntityId, int TetmplateId, int ProductId, int SubProductId);

    [OperationContract]
    DC_SubProduct[] GetSubProducts(int ProductId);
    
    [OperationContract]
    DC_MappedTemplateData[] GetMappedTemplateData(int TemplateDocumentMapId);

    [OperationContract]
    DC_FileDetails[] GetFileDetails(int Tdp_Id);
   
    [OperationContract]
    bool UpdateUnverifiedFileTemplate(DC_Unverified_Template_Update unverifiedTemplate);

    [OperationContract]
    bool UpdateFile(DC_Unverified_Template_Update unverifiedTemplate);

    [OperationContract]
    UnverifiedFileDetails[] GetUnVerifiedFileDetails(int Tdp_Id);
    
    [OperationContract]
    UnverifiedFileDetails[] GetAuditFileDetails(int Tdp_Id);

    [OperationContract]
    bool VerifyFileTemplate(DC_VerifyOrRejectTemplate verifyTemplate);

    [OperationContract]
    bool RejectFileTemplate(DC_VerifyOrRejectTemplate verifyTemplate);

    [OperationContract]
    DC_EntityLanguageEventProductTemplateMapping[] GetUnverifiedTemplates();

    [OperationContract]
    DC_EntityLanguageEventProductTemplateMapping[] GetAuditTemplates();

    [OperationContract]
    DCLastVerifiedFileDetails[] GetLastVerifiedfileDetails(int Tdp_Id);

    [OperationContract]
    DCLastUnVerifiedFileDetails[] GetLastUnVerifiedfileDetails(int Tdp_Id);

    [OperationContract]
    DC_SegmentCode[] GetSegmentDetails(int entityId);

    [OperationContract]
    DC_GeneratedPdf GeneratePdf(RequestTemplateDocumentMap ObjTemplateDocumentMap);

    [OperationContract]
    SubTemplateMaster[] GetSubTemplateDetails(int TemplateId);

  }
}
