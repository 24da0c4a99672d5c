/*
 * Reads the communication template configured for a template code, entity, product and event, and
 * returns it as a DTO specific to its channel. GetTemplateInfo asks PelroRio_TemplateDetails for
 * the export channel name, normalises it and dispatches to the matching channel getter. Each
 * getter builds the business object for its channel and copies the channel's own fields into a new
 * DTO. It then calls CopyBOToDTO for the fields every template shares. Every public method catches
 * any exception and throws a PelroRioServiceException with LogDestination.DISKFILE.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;


using PelroRio.DataContracts.Enums;
using PelroRio.SVCLib.INTMap;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.INTMap;

namespace PelroRio.Services.INTMAP
{
	public class FinIQINTMAPService : IFinIQINTMAPService
	{
		public FinIQINTMAPService()
		{
		}
		/// <summary>
		/// Copies the fields that do not depend on the channel from the base template object to the
		/// DTO. Each getter calls it after its object initializer, so these values overwrite any
		/// same-named ones set there. PortNo in particular always comes from here. A getter that
		/// needs a different shared value must assign it after this call, as the hard-drive getter
		/// does for PortNo.
		/// </summary>
		private void CopyBOToDTO(PelroRio_Communication_Details COMBO, PelroRioCommunicationTemplateDetailDTO COMDTO)
		{
			COMDTO.ArchiveFilePath = COMBO.ArchiveFilePath;
			COMDTO.ConditionType = COMBO.ConditionType;
			COMDTO.ConditionValue = COMBO.ConditionValue;
			COMDTO.ConditionYN = COMBO.ConditionYN;
			COMDTO.EnableDebugLog = COMBO.EnableDebugLog;
			COMDTO.EventDescription = COMBO.EventDescription;
			COMDTO.GUIModeIsOn = COMBO.GUIModeIsOn;
			COMDTO.HBApplicableYN = COMBO.HBApplicableYN;
			COMDTO.HBTemplateDocumentPath = COMBO.HBTemplateDocumentPath;
			COMDTO.InterfaceMessageType = COMBO.InterfaceMessageType;
			COMDTO.LocalFileName = COMBO.LocalFileName;
			COMDTO.LocalFolderName = COMBO.LocalFolderName;
			COMDTO.LogFilePath = COMBO.LogFilePath;
			COMDTO.OutPutDocumentPath = COMBO.OutPutDocumentPath;
			COMDTO.OutPutFileExtension = COMBO.OutPutFileExtension;
			COMDTO.SentBy = COMBO.SentBy;
			COMDTO.SentTo = COMBO.SentTo;
			COMDTO.SourceFileExtension = COMBO.SourceFileExtension;
			COMDTO.TemplateDocumentPath = COMBO.TemplateDocumentPath;
			COMDTO.PortNo = COMBO.PortNo;


		}
		/// <summary>
		/// Each channel getter loads the template for one template, entity, product and event,
		/// fills the channel's own fields, then copies the shared fields. Any failure is rethrown
		/// as PelroRioServiceException logged to both database and file.
		/// </summary>
		public PelroRioEmailTemplateDetailsDTO GetEmailTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			PelroRioEmailTemplateDetailsDTO functionReturnValue = null;
			try
			{
				// The four keys passed to the constructor are the only input. The DTO below reads
				// every value back from the resulting object, so a failure while building it goes
				// straight to the catch.
				PelroRioEmailTemplateDetails objDetails = new PelroRioEmailTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				// Channel is set in the initializer, so a caller of this getter gets it directly
				// without going through GetTemplateInfo.
				var EMailDTO = new PelroRioEmailTemplateDetailsDTO()
				{
					Channel = ExportChannelType.EMail,
					DefaultMailCcAddress = objDetails.DefaultMailCcAddress,
					DefaultMailSenderAddress = objDetails.DefaultMailSenderAddress,
					DefaultMailSenderPassword = objDetails.DefaultMailSenderPassword,
					DefaultMailToAddress = objDetails.DefaultMailToAddress,
					OutgoingMailServerName = objDetails.OutgoingMailServerName,
					OutgoingMailServerPort = objDetails.OutgoingMailServerPort,
					SenderDisplayName = objDetails.SenderDisplayName,
					SSLEnabled = objDetails.SSLEnabled
				};
				// Shared fields go in last, after the mail server, port, sender, recipients and
				// SSL flag.
				CopyBOToDTO(objDetails, EMailDTO);
				functionReturnValue = EMailDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		public FinIQFTPTemplateDetailsDTO GetFTPTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			FinIQFTPTemplateDetailsDTO functionReturnValue = null;
			try
			{
				FinIQFTPTemplateDetails objDetails = new FinIQFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				// The plain FTP DTO carries the server, target file and folder, and login. The
				// SFTP getter repeats these fields and adds key material.
				var FTPDTO = new FinIQFTPTemplateDetailsDTO()
				{
					Channel = ExportChannelType.FTP,
					FTPServerName = objDetails.FTPServerName,
					FTPTargetFileName = objDetails.FTPTargetFileName,
					FTPTargetFolder = objDetails.FTPTargetFolder,
					FTPUserName = objDetails.FTPUserName,
					FTPUserPassword = objDetails.FTPUserPassword
				};
				CopyBOToDTO(objDetails, FTPDTO);
				functionReturnValue = FTPDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		public PelroRioHardDriveTemplateDetailsDTO GetHardDriveTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			PelroRioHardDriveTemplateDetailsDTO functionReturnValue = null;
			try
			{
				PelroRioHardDriveTemplateDetails objDetails = new PelroRioHardDriveTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				var HDDTO = new PelroRioHardDriveTemplateDetailsDTO()
				{
					Channel = ExportChannelType.HardDrive,
					HD_ExportFilePath = Conversions.ToString((object)objDetails.HD_ExportFilePath),
					HD_ImportArchiveFilePath = Conversions.ToString((object)objDetails.HD_ImportArchiveFilePath),
					HD_ImportFilePath = Conversions.ToString((object)objDetails.HD_ImportFilePath)
				};
				CopyBOToDTO(objDetails, HDDTO);
				// This is cleared after the shared copy because CopyBOToDTO has just filled
				// PortNo. A hard-drive DTO therefore always leaves with an empty port number,
				// whatever the template holds.
				HDDTO.PortNo = string.Empty;
				functionReturnValue = HDDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		public FinIQMQTemplateDetailsDTO GetMQTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			FinIQMQTemplateDetailsDTO functionReturnValue = null;
			try
			{
				FinIQMQTemplateDetails objDetails = new FinIQMQTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				// MQ settings hold a primary and a failover IP, plus separate queue manager,
				// channel and queue names for the get and put directions.
				var MQDTO = new FinIQMQTemplateDetailsDTO()
				{
					Channel = ExportChannelType.MQ,
					FailoverIP = objDetails.FailoverIP,
					Get_ChannelQName = objDetails.Get_ChannelQName,
					Get_QManagerName = objDetails.Get_QManagerName,
					GetQName = objDetails.GetQName,
					IP = objDetails.IP,
					Put_ChannelQName = objDetails.Put_ChannelQName,
					Put_QManagerName = objDetails.Put_QManagerName,
					PutQName = objDetails.PutQName
				};
				CopyBOToDTO(objDetails, MQDTO);
				functionReturnValue = MQDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		public FinIQSFTPTemplateDetailsDTO GetSFTPTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			FinIQSFTPTemplateDetailsDTO functionReturnValue = null;
			try
			{
				// SFTP values come from the secured FTP business object. They are copied into an
				// SFTP DTO that adds the host key and the private key file path to the FTP fields.
				PelroRioSecuredFTPTemplateDetails objDetails = new PelroRioSecuredFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				var SFTPDTO = new FinIQSFTPTemplateDetailsDTO()
				{
					Channel = ExportChannelType.SFTP,
					FTPServerName = objDetails.FTPServerName,
					FTPTargetFileName = objDetails.FTPTargetFileName,
					FTPTargetFolder = objDetails.FTPTargetFolder,
					FTPUserName = objDetails.FTPUserName,
					FTPUserPassword = objDetails.FTPUserPassword,
					HostKey = objDetails.HostKey,
					PrivateKeyFilePath = objDetails.PrivateKeyFilePath
				};
				CopyBOToDTO(objDetails, SFTPDTO);
				functionReturnValue = SFTPDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		public PelroRioBrarariaTemplateDetailsDTO GetBrarariaTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			PelroRioBrarariaTemplateDetailsDTO functionReturnValue = null;
			try
			{
				PelroRioBrarariaTemplateDetails objDetails = new PelroRioBrarariaTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				// The Brararia DTO holds the server address, VPN name, login, queue, destination
				// and delivery mode. The SSL getter below copies the same set.
				var BrarariaDTO = new PelroRioBrarariaTemplateDetailsDTO()
				{
					Channel = ExportChannelType.BrarariaSession,
					DeliveryMode = objDetails.DeliveryMode,
					Destination = objDetails.Destination,
					Password = objDetails.Password,
					QueueName = objDetails.QueueName,
					ServerAddress = objDetails.ServerAddress,
					UserName = objDetails.UserName,
					VPNName = objDetails.VPNName
				};
				CopyBOToDTO(objDetails, BrarariaDTO);
				functionReturnValue = BrarariaDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		public PelroRioBrarariaSSLTemplateDetailsDTO GetBrarariaSSLTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			PelroRioBrarariaSSLTemplateDetailsDTO functionReturnValue = null;
			try
			{
				PelroRioBrarariaSSLTemplateDetails objDetails = new PelroRioBrarariaSSLTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				// This matches the plain Brararia getter field for field, plus the SSL protocol
				// and trust-store directory, and is tagged BrarariaSSLSession instead.
				var BrarariaSSLDTO = new PelroRioBrarariaSSLTemplateDetailsDTO()
				{
					Channel = ExportChannelType.BrarariaSSLSession,
					DeliveryMode = objDetails.DeliveryMode,
					Destination = objDetails.Destination,
					Password = objDetails.Password,
					QueueName = objDetails.QueueName,
					ServerAddress = objDetails.ServerAddress,
					UserName = objDetails.UserName,
					VPNName = objDetails.VPNName,
					SSLProtocol = objDetails.SSLProtocol,
					SSLTrustStoreDir = objDetails.SSLTrustStoreDir
				};
				CopyBOToDTO(objDetails, BrarariaSSLDTO);
				functionReturnValue = BrarariaSSLDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		public PelroRioSonicMQTemplateDetailsDTO GetSonicMQTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			PelroRioSonicMQTemplateDetailsDTO functionReturnValue = null;
			try
			{
				PelroRioSonicMQTemplateDetails objDetails = new PelroRioSonicMQTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				// Every SonicMQ field carries the SMQ_ prefix: URL, login, sender and receiver
				// queues, timeout, correlating method and interface communication flag.
				var SonicMQDTO = new PelroRioSonicMQTemplateDetailsDTO()
				{
					Channel = ExportChannelType.SonicMQ,
					SMQ_CorrelatingMethod = objDetails.SMQ_CorrelatingMethod,
					SMQ_InterfaceCommunication = objDetails.SMQ_InterfaceCommunication,
					SMQ_Password = objDetails.SMQ_Password,
					SMQ_ReceiverQueue = objDetails.SMQ_ReceiverQueue,
					SMQ_SenderQueue = objDetails.SMQ_SenderQueue,
					SMQ_TimeOut = objDetails.SMQ_TimeOut,
					SMQ_URL = objDetails.SMQ_URL,
					SMQ_UserName = objDetails.SMQ_UserName
				};
				CopyBOToDTO(objDetails, SonicMQDTO);
				functionReturnValue = SonicMQDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Chooses the channel from the stored export channel name and returns whichever channel
		/// getter matches, typed as the shared base DTO. Callers cast the result according to its
		/// Channel value.
		/// </summary>
		public PelroRioCommunicationTemplateDetailDTO GetTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			PelroRioCommunicationTemplateDetailDTO functionReturnValue = null;
			try
			{
				PelroRio_TemplateDetails objTemplateDetails = new PelroRio_TemplateDetails();
				string Channel;
				// Trim and ToUpper make the match ignore padding and case. For example, a stored "
				// e-mail " becomes "E-MAIL" and selects the email getter.
				Channel = objTemplateDetails.GetExportChannelId(ProductCode, TemplateCode, EntityID, EventCode).Trim().ToUpper();
				switch (Channel ?? "")
				{
					// Case labels must match the upper-cased stored names exactly, including the
					// hyphen in "E-MAIL" and the spaces in the Brararia names.
					case "E-MAIL":
						{
							var dtoEmail = GetEmailTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							// Each branch sets again the Channel its getter already set, so the
							// returned DTO's channel always matches the branch taken.
							dtoEmail.Channel = ExportChannelType.EMail;
							functionReturnValue = dtoEmail;
							break;
						}
					case "FTP":
						{
							var dtoFTP = GetFTPTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoFTP.Channel = ExportChannelType.FTP;
							functionReturnValue = dtoFTP;
							break;
						}
					case "HARDDRIVE":
						{
							var dtoHD = GetHardDriveTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoHD.Channel = ExportChannelType.HardDrive;
							functionReturnValue = dtoHD;
							break;
						}
					case "MQSERIES":
						{
							var dtoMQ = GetMQTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoMQ.Channel = ExportChannelType.MQ;
							functionReturnValue = dtoMQ;
							break;
						}
					case "SFTP":
						{
							var dtoSFTP = GetSFTPTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoSFTP.Channel = ExportChannelType.SFTP;
							functionReturnValue = dtoSFTP;
							break;
						}
					case "BRARARIA API":
						{
							var dtoBrararia = GetBrarariaTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoBrararia.Channel = ExportChannelType.BrarariaSession;
							functionReturnValue = dtoBrararia;
							break;
						}
					case "BRARARIA SSL API":
						{
							var dtoBrarariaSSL = GetBrarariaSSLTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoBrarariaSSL.Channel = ExportChannelType.BrarariaSSLSession;
							functionReturnValue = dtoBrarariaSSL;
							break;
						}
					case "SONICMQ":
						{
							var dtoSonicMQ = GetSonicMQTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoSonicMQ.Channel = ExportChannelType.SonicMQ;
							functionReturnValue = dtoSonicMQ;
							break;
						}
					// Any channel name that matches no label, such as "FAX" or an empty string,
					// falls back to the hard-drive template instead of failing.
					default:
						{
							var dtoHD = GetHardDriveTemplateInfo(TemplateCode, EntityID, ProductCode, EventCode);
							dtoHD.Channel = ExportChannelType.HardDrive;
							functionReturnValue = dtoHD;
							break;
						}
				}
			}
			catch (System.Exception ex)
			{
				// A failure inside a channel getter has already been wrapped as
				// PelroRioServiceException there, so at this point it is wrapped a second time.
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Builds an HTTP POST template DTO with the export URL, login, function type/source/name,
		/// authentication flag, client certificate path and proxy settings. It also nests a
		/// field-by-field copy of the authentication parameters. No branch of GetTemplateInfo's
		/// switch leads here, and unlike the other getters this one assigns no Channel.
		/// </summary>
		public FinIQHTTPPOSTTemplateDetailsDTO GetHTTPPostTemplateInfo(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			FinIQHTTPPOSTTemplateDetailsDTO functionReturnValue = null;
			try
			{
				FinIQHTTPPOSTTemplateDetails objDetails = new FinIQHTTPPOSTTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
				var HTTPPOSTDTO = new FinIQHTTPPOSTTemplateDetailsDTO()
				{
					ExportURL = objDetails.ExportURL,
					UserName = objDetails.UserName,
					UserPassword = objDetails.UserPassword,
					FunctionType = objDetails.FunctionType,
					FunctionSource = objDetails.FunctionSource,
					FunctionName = objDetails.FunctionName,
					EnableAuthentication = objDetails.EnableAuthentication,
					SSLClientCertificatePath = objDetails.SSLClientCertificatePath,
					ProxyServerIPAddress = objDetails.ProxyServerIPAddress,
					ProxyServerPortNumber = objDetails.ProxyServerPortNumber,
					AuthParams = new AuthParamDefDTO()
					{
						Access_Token = objDetails.AuthParams.Access_Token,
						Auth_Realm = objDetails.AuthParams.Auth_Realm,
						Auth_Type = objDetails.AuthParams.Auth_Type,
						ClientID = objDetails.AuthParams.ClientID,
						Client_Secret = objDetails.AuthParams.Client_Secret,
						Entity_ID = objDetails.AuthParams.Entity_ID,
						Grant_Type = objDetails.AuthParams.Grant_Type,
						Name = objDetails.AuthParams.Name,
						Refresh_Token = objDetails.AuthParams.Refresh_Token,
						Token_EndPoint = objDetails.AuthParams.Token_EndPoint,
						Token_Expiry_Seconds = objDetails.AuthParams.Token_Expiry_Seconds,
						Token_Type = objDetails.AuthParams.Token_Type,
						Token_Updated_At = objDetails.AuthParams.Token_Updated_At,
						Authentication_Request_Template = objDetails.AuthParams.Authentication_Request_Template,
						Authentication_Response_Template = objDetails.AuthParams.Authentication_Response_Template,
						Authorization_Request_Template = objDetails.AuthParams.Authorization_Request_Template,
						Authorization_Response_Template = objDetails.AuthParams.Authorization_Response_Template
					}
				};
				// Shared fields are copied after the nested AuthParamDefDTO has been built.
				// Because objDetails.AuthParams is read field by field, a null AuthParams fails
				// before this line and lands in the catch.
				CopyBOToDTO(objDetails, HTTPPOSTDTO);
				functionReturnValue = HTTPPOSTDTO;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}
	}
}
