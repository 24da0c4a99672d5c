/*
 * Declares the WCF service contract for import, processing, computation, pledging and migration
 * operations, each marked [OperationContract] so that a client proxy can call it. Seven operations
 * identify their target by user, product, event and template, and most report the outcome as a
 * bool.
 */
using System.Collections.Generic;
using System.ServiceModel;
using PelroRio.NDLib.IO.File.FixedLength.Structure;

namespace PelroRio.Services.MGRExport
{
    /// <summary>
    /// The contract of the migration export service (MGRExport): its operations as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IMGRExport
    {
        [OperationContract]
        bool ImportDataFromViewOldBeforeOneByOneChange09052019(string UserID, string Product, string Event, string Template, long EntityId, string EntityName);

        [OperationContract]
        bool ImportDataFromViewForTemplateSecurities(string UserID, string Product, string Event, string Template, long EntityId, string EntityName);

        /// <summary>
        /// The two Excel imports take the entity id as a string and the file as raw bytes. The
        /// view-based imports take a long id plus an entity name.
        /// </summary>
        [OperationContract]
        bool ImportDataFromExcel(string UserID, string Product, string Event, string Template, string EntityId, byte[] FileData);

        [OperationContract]
        bool ImportDataFromExcel_Web(string UserID, string Product, string Event, string Template, string EntityId, byte[] FileData);

        [OperationContract]
        bool ImportDataFromView(string UserID, string Product, string Event, string Template, long EntityId, string EntityName);

        [OperationContract]
        bool ProcessData(string UserID, string Product, string Event, string Template, long EntityId, string EntityName);

        /// <summary>
        /// This variant takes an extra dataXML string and returns a string instead of a bool.
        /// </summary>
        [OperationContract]
        string ProcessData_RIS(string UserID, string Product, string Event, string Template, long EntityId, string EntityName, string dataXML);

        [OperationContract]
        Read_Common_Data[] ReadOrgCode_Product_OneTime();

        [OperationContract]
        Read_Common_Data[] BOProcessing_CommonData(string template_code);

        [OperationContract]
        bool AUMComputation();

        [OperationContract]
        bool TrailerFeeComputation(string LoginID);

        /// <summary>
        /// FileSchema comes from the fixed-length file structure namespace imported above. It is
        /// sent whole as part of the request, along with two template identifiers.
        /// </summary>
        [OperationContract]
        bool ProcessRecordsForSW(FileSchema oFileSchema, string I_TemplateId, string I_UCPTemplateName, string UserID);

        [OperationContract]
        bool PledgeUnpledgeSecurities(string sCustomerId, string sFacilityType, string sTransactionCode, string sUserId, long lEntityId, string sEntityName);

        [OperationContract]
        bool AutoPledgeSecurities(string sTransactionCode, string sUserId);

        /// <summary>
        /// The result is a dictionary keyed by int whose values are string-to-string dictionaries.
        /// Changing this nested generic type changes what the serializer puts on the wire.
        /// </summary>
        [OperationContract]
        Dictionary<int, Dictionary<string, string>> MPGExportScripts(string BPLMCode, string spName, string viewName);

        [OperationContract]
        bool Migration_Cpn_Mat_CD(string UserID);

        [OperationContract]
        bool Migration_Mat_TBills(string UserID);
    }
}
