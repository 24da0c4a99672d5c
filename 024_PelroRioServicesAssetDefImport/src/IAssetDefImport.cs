/*
 * Declares the WCF service contract for the asset-definition import. Two file-import operations
 * take the same user, template, product, event, entity, path, mode and chunk-size arguments, and
 * the web variant returns per-chunk results. Further operations check status, read common data and
 * import from field records. The interface has no access modifier, so it is internal.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using PelroRio.DataContracts;

namespace PelroRio.Services.AssetDefImport
{
    [ServiceContract]
    interface IAssetDefImport
    {
        [OperationContract]
        void Import_AssetDef_File(string UserID, string Product, string Event, string Template, string EntityName, Int64 EntityId, string P_Mode, string strImportFilePath, string strExportFilePath, string R_mode, string ConfigChunkCount);


        [OperationContract]
        DataContract.ProductDetailsResponse_Web[] Import_AssetDef_File_Web(string UserID, string Product, string Event, string Template, string EntityName, Int64 EntityId, string P_Mode, string strImportFilePath, string strExportFilePath, string R_mode, string ConfigChunkCount);


        [OperationContract]
        int? CheckStatus();


        #region ================================ AUTO ENRICH ===============================

        [OperationContract]
        DataContract.Read_Common_Data[] Read_AssetImport_Commondata();

        #endregion

        [OperationContract]
        int AssetImport_withFields(DataContract.DC_AssetImport_Fields[] ImportData_DC_AssetImport_Fields);
    }
}
