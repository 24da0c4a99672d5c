/*
 * Decides whether to fetch one remote file over FTP and records the outcome in a caller-supplied
 * DTO. DownloadFile decrypts the stored password and fills an FTP helper object. It then either
 * skips the transfer and checks for a local copy, or asks the server for the file's modification
 * time through getFileModifiedDateTime. The download runs only when that time lies within the
 * configured number of minutes of now. The request and response fields are instance state shared
 * by calls to getFileModifiedDateTime, so one instance should not serve concurrent calls.
 */
using System;
using System.Net;
using PelroRio.SVCLib.INTMap;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.MarketDataImport.V47.DataContracts;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.Interface.MarketDataImport.V47.Classes
{
    public class PelroRio_FTP
    {
	/// <summary>
	/// Set and released inside each getFileModifiedDateTime call.
	/// </summary>
	FtpWebRequest ftpRequest;
	FtpWebResponse ftpResponse;


	/// <summary>
	/// Returns true after a successful download, and also on the skip path even when the local file
	/// is missing. Callers must therefore read objRes.isFileDownloaded. Returns false when GetFile
	/// fails or the server file is stale.
	/// </summary>
	public bool DownloadFile(PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails oFTPTemplateDetails, PelroRio_ConfigSettings oPelroRio_ConfigSettings, string EQC_SKIPFTPFILEDOWNLOAD_YN, PelroRio.NDLib.Core.Com.Logger logger, ref PelroRio.Services.Interface.MarketDataImport.V47.DataContracts.DownlodedFileDetails_DTO objRes)
	{
	    logger.LogDebugMessage("in DownloadFile()");
	    try
	    {
		// The processor is built from the user name and the stored encrypted password, and it
		// yields the plain password used to log in.
		var oFTPProcessor = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(oFTPTemplateDetails.FTPUserName, oFTPTemplateDetails.FTPUserPassword, PelroRioCyptoContext.Other));
		PelroRio.SVCLib.INTMap.PelroRio_FTPFunction objPelroRio_FTP = new SVCLib.INTMap.PelroRio_FTPFunction();
		objPelroRio_FTP.LocalFolderName = oFTPTemplateDetails.OutPutDocumentPath;
		objPelroRio_FTP.LocalFileName = oFTPTemplateDetails.FTPTargetFileName;
		objPelroRio_FTP.FTPTargetFileName = oFTPTemplateDetails.FTPTargetFileName;
		objPelroRio_FTP.FTPTargetFolderName = oFTPTemplateDetails.FTPTargetFolder;
		objPelroRio_FTP.ServerName = oFTPTemplateDetails.FTPServerName;
		objPelroRio_FTP.UserName = oFTPTemplateDetails.FTPUserName;
		objPelroRio_FTP.UserPassword = oFTPProcessor.Get_Decrypted_Val();
		// An empty PortNo keeps whatever Port the helper already holds.
		objPelroRio_FTP.Port = oFTPTemplateDetails.PortNo == "" ? objPelroRio_FTP.Port : oFTPTemplateDetails.PortNo;
		objPelroRio_FTP.ArchiveFileName = oFTPTemplateDetails.FTPTargetFileName;

		logger.LogDebugMessage("checking Config EQC_SKIPFTPFILEDOWNLOAD_YN");
		logger.LogDebugMessage("Config EQC_SKIPFTPFILEDOWNLOAD_YN :" + EQC_SKIPFTPFILEDOWNLOAD_YN);

		// "Y" or "YES" in any letter case skips the transfer. A null flag throws here.
		if (EQC_SKIPFTPFILEDOWNLOAD_YN.ToUpper() == "Y" || EQC_SKIPFTPFILEDOWNLOAD_YN.ToUpper() == "YES")
		{
		    logger.LogDebugMessage("FTP file download part is skipped");

		    if (logger != null) logger.LogInformationMessage("File import details :" + Environment.NewLine + " FTP_DownloadFileName :" + oFTPTemplateDetails.FTPTargetFileName + Environment.NewLine + " FTP_DownloadPath :" + objPelroRio_FTP.LocalFolderName + Environment.NewLine + " ArchiveFilePath :" + oFTPTemplateDetails.ArchiveFilePath + Environment.NewLine);
		    objRes.isFileDownloaded = true;
		    // Folder and file name are joined without a separator, so OutPutDocumentPath must end
		    // with one. For example, "D:\In\" plus "fx.csv" gives "D:\In\fx.csv".
		    objRes.downloadedFileName = objPelroRio_FTP.LocalFolderName + oFTPTemplateDetails.FTPTargetFileName;
		    objRes.archiveFileName = oFTPTemplateDetails.ArchiveFilePath + @"\" + objPelroRio_FTP.ArchiveFileName;
		    objRes.staleFileFound = false;
		    // No server timestamp exists on this path, so the current time is recorded instead.
		    objRes.lastModifiedTimestamp = PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime();
		    if (!System.IO.File.Exists(objRes.downloadedFileName))
		    {
			logger.LogDebugMessage("File not found at location");
			objRes.isFileDownloaded = false;
		    }
		    return true;
		}

		if (logger != null) logger.LogInformationMessage("FTP Settings :" + Environment.NewLine + " FTP_ServerName :" + objPelroRio_FTP.ServerName + Environment.NewLine + " FTP_PortNo :" + objPelroRio_FTP.Port + Environment.NewLine + " FTP_UserName :" + objPelroRio_FTP.UserName + Environment.NewLine + " FTP_TargetFolder :" + objPelroRio_FTP.FTPTargetFolderName + Environment.NewLine + " FTP_TargetFileName :" + objPelroRio_FTP.FTPTargetFileName + Environment.NewLine + " FTP_DownloadFileName :" + oFTPTemplateDetails.FTPTargetFileName + Environment.NewLine + " FTP_DownloadPath :" + objPelroRio_FTP.LocalFolderName + Environment.NewLine + " ArchiveFilePath :" + oFTPTemplateDetails.ArchiveFilePath + Environment.NewLine);
		logger.LogDebugMessage("Before calling getFileModifiedDateTime() function");
		DateTime fileModifiedDateTime = this.getFileModifiedDateTime(objPelroRio_FTP, logger);
		logger.LogDebugMessage("After calling getFileModifiedDateTime() function");
		string SHAREFILESTALELIMITCHECKINMINUTES = oPelroRio_ConfigSettings.SHAREFILESTALELIMITCHECKINMINUTES;
		// The file counts as fresh when the absolute gap from now is under the limit. For example,
		// with a limit of "30", a file modified at 10:00 and checked at 10:45 gives 45, which is
		// stale. Because the value is absolute, future timestamps are judged the same way. A
		// non-numeric limit makes int.Parse throw.
		if (Math.Abs((DateTime.Parse(PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime()) - fileModifiedDateTime).TotalMinutes) < int.Parse(SHAREFILESTALELIMITCHECKINMINUTES))
		{
		    logger.LogDebugMessage("Before calling GetFile() function");
		    PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus status = objPelroRio_FTP.GetFile();
		    logger.LogDebugMessage("After calling GetFile() function");
		    if (status == (Core_Const.ProcessStatus.PS_Successful))
		    {
			objRes.isFileDownloaded = true;
			objRes.downloadedFileName = objPelroRio_FTP.LocalFolderName + oFTPTemplateDetails.FTPTargetFileName;
			objRes.archiveFileName = oFTPTemplateDetails.ArchiveFilePath + @"\" + objPelroRio_FTP.ArchiveFileName;
			objRes.staleFileFound = false;
			objRes.lastModifiedTimestamp = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(fileModifiedDateTime);
			return true;
		    }
		    // On a failed GetFile, objRes is left exactly as the caller passed it.
		    return false;
		}
		else
		{
		    // For a stale file, the names are cleared, but the server timestamp is kept for
		    // reporting.
		    objRes.isFileDownloaded = false;
		    objRes.downloadedFileName = "";
		    objRes.archiveFileName = "";
		    objRes.staleFileFound = true;
		    objRes.lastModifiedTimestamp = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(fileModifiedDateTime);
		    logger.LogDebugMessage("Stale file found on server.  File -->" + oFTPTemplateDetails.FTPTargetFileName + " , Timestamp: " + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(fileModifiedDateTime));
		    return false;
		}
	    }
	    catch (Exception)
	    {
		throw;
	    }

	}


	public DateTime getFileModifiedDateTime(PelroRio_FTPFunction objPelroRio_FTP, Logger objLog)
	{
	    objLog.LogDebugMessage("in getFileModifiedDateTime() function ");
	    try
	    {
		objLog.LogDebugMessage("HOST --> " + objPelroRio_FTP.ServerName + " ,fileName --> " + objPelroRio_FTP.FTPTargetFolderName + objPelroRio_FTP.FTPTargetFileName);
		Uri ftpUri = new Uri(objPelroRio_FTP.ServerName + "/" + objPelroRio_FTP.FTPTargetFolderName + objPelroRio_FTP.FTPTargetFileName);
		int ftpPort;
		if (ftpUri.IsDefaultPort && int.TryParse(objPelroRio_FTP.Port, out ftpPort)) ftpUri = new UriBuilder(ftpUri) { Port = ftpPort }.Uri;
		ftpRequest = (FtpWebRequest)WebRequest.Create(ftpUri);
		objLog.LogDebugMessage("user --> " + objPelroRio_FTP.UserName);
		ftpRequest.Credentials = new NetworkCredential(objPelroRio_FTP.UserName, objPelroRio_FTP.UserPassword);
		ftpRequest.UseBinary = true;
		ftpRequest.UsePassive = true;
		ftpRequest.KeepAlive = true;
		// MDTM asks the server for the file's modification time, which FtpWebResponse exposes as
		// LastModified.
		ftpRequest.Method = "MDTM";

		ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
		objLog.LogDebugMessage("LastModified fileTimestamp: " + ftpResponse.LastModified.ToString());
		return ftpResponse.LastModified;
	    }
	    catch (Exception ex)
	    {
		objLog.LogDebugMessage("Error occured in getFileModifiedDateTime():" + ex.Message);
		throw;
	    }
	    finally
	    {
		// The response is closed even when the request throws, so the connection is released
		// before the exception propagates.
		if (ftpResponse != null) ftpResponse.Close();

		ftpRequest = null;
		objPelroRio_FTP = null;
	    }
	}
    }
}
