/*
 * Declares the WCF service contract: each OperationContract method is an operation offered to
 * clients, and changing a signature changes what existing clients must send. The interface has no
 * access modifier, so it is internal to its assembly.
 */
using System;
using System.ServiceModel;


namespace PelroRio.Services.INTGEN.ServiceContract
{
    [ServiceContract]
    interface IINTGEN
    {
        [OperationContract]
        int ReadImportFile(String UserID, string ProcessingDate, string Product, string Event, string Template, string EntityName, string EntityId, String P_Mode, string strImportFilePath);
        [OperationContract]
        string getTransctiondate(Int32 EntityId);
        /// <summary>
        /// The nullable return lets the operation answer with no value at all.
        /// </summary>
        [OperationContract]
        Nullable<int> CheckStatus();

        [OperationContract]
        int ReadPipeSeparatedFile(String UserId, string ProcessingDate, string Product, string Event, string Template, string EntityName,
                string EntityId, String P_Mode, string strImportFilePath, string separator, bool IsbloombergFile, string strCustomFileName);


        [OperationContract]
        void Import_Generic_Excel(String UserID, string Product, string Event, string Template, string EntityName, long EntityId, String P_Mode, string strImportFilePath, string strExportFilePath, string R_mode, String ConfigChunkCount);

        /// <summary>
        /// The default for BusinessDateTemp helps only direct C# callers; WCF messages carry no
        /// parameter defaults.
        /// </summary>
        [OperationContract]
        Boolean UCPMigration(string DataXML, string ChunkCountSize1, string SnapshotTableName, string TELVODEXTemplate, string UCPTemplate, int EntityId,
                string UserId, bool IsFileHasFooter, string HedgingType, string BusinessDateTemp = "");
    }
}
