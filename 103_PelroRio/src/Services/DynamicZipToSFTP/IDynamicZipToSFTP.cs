/*
 * A WCF contract with one operation that zips a deal's stored documents and reports whether the
 * SFTP upload succeeded.
 */
using System.ServiceModel;
using PelroRio.DataContracts.DynamicZipToSFTP;

namespace PelroRio.Services.DynamicZipToSFTP
{
    [ServiceContract]
    public interface IDynamicZipToSFTP
    {
        [OperationContract]
        bool GenerateZipFileForSFTPUpload(string productCode, string templateCode, string eventCode, string noteMasterId, string entityId);
    }
}
