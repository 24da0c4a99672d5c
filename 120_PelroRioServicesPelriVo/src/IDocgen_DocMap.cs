/*
 * Declares the WCF contract for document mapping. It reads map rows for a template and entity, and
 * converts language, event and product identifiers to names or codes and back. It also checks
 * which columns exist and inserts or updates a map record.
 */
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface IDocgen_DocMap
    {
        [OperationContract]
        DocMapContract[] GetDocMapData(string templateId, string EntityId);

        [OperationContract]
        string GetLanguageNameFromId(string LanguageId);

        [OperationContract]
        string GetEventCodeFromId(string LanguageId);

        [OperationContract]
        bool updateDocMapRecord(InsertUpdateDocMapContract updateContract, string strEntity, CheckColumnContract existingColumns);

        [OperationContract]
        bool insertDocMapRecord(InsertUpdateDocMapContract insertContract, string strEntity, CheckColumnContract existingColumns, string EntityId, string TemplateId);

        [OperationContract]
        string GetProductCodeFromId(string ProductId);

        /// <summary>
        /// Its return type is the same CheckColumnContract type that the insert and update
        /// operations take as existingColumns.
        /// </summary>
        [OperationContract]
        CheckColumnContract CheckIfColumnsExists(CheckColumnContract CheckColumnContract);
        
        [OperationContract]
        string GetLanguageIdFromName(string LanguageName);

        [OperationContract]
        string GetEventIdFromCode(string EventCode);

        [OperationContract]
        string GetProductIdFromCode(string ProductCode);
    }
}
