/*
 * WCF contract that fetches communication template details for outbound channels such as email,
 * FTP, SFTP, a hard drive, MQ, SonicMQ, HTTP POST and Brararia. Each of the ten operations takes
 * the same four inputs (template code, entity ID, product code and event code) and returns a DTO
 * type of its own for that channel.
 */
using System.ServiceModel;
using PelroRio.DataContracts.INTMap;

namespace PelroRio.Services.INTMAP
{
    [ServiceContract(Namespace = "http://PelroRio/Services/INTMAP/09/SEP/2015/IFinIQINTMAPService/")]
    public interface IFinIQINTMAPService
    {
        [OperationContract()]
        PelroRioEmailTemplateDetailsDTO GetEmailTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        [OperationContract()]
        FinIQFTPTemplateDetailsDTO GetFTPTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        [OperationContract()]
        PelroRioHardDriveTemplateDetailsDTO GetHardDriveTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        [OperationContract()]
        FinIQMQTemplateDetailsDTO GetMQTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        [OperationContract()]
        FinIQSFTPTemplateDetailsDTO GetSFTPTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        [OperationContract()]
        PelroRioBrarariaTemplateDetailsDTO GetBrarariaTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        /// <summary>
        /// SSL variant of the Brararia lookup, answered with its own DTO type rather than the plain
        /// Brararia one.
        /// </summary>
        [OperationContract()]
        PelroRioBrarariaSSLTemplateDetailsDTO GetBrarariaSSLTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);
        
        [OperationContract()]
        PelroRioSonicMQTemplateDetailsDTO GetSonicMQTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        /// <summary>
        /// Unlike its neighbours, this returns the general PelroRioCommunicationTemplateDetailDTO
        /// rather than a channel-specific type.
        /// </summary>
        [OperationContract]
        PelroRioCommunicationTemplateDetailDTO GetTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);

        [OperationContract()]
        FinIQHTTPPOSTTemplateDetailsDTO GetHTTPPostTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode);
    }
}
