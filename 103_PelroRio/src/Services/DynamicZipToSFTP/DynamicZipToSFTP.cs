/*
 * Builds a zip of one deal's stored documents, sends it to an SFTP server described by a template,
 * and archives it on success. GenerateZipFileForSFTPUpload reads the template through the
 * integration-map service and loads the document rows from the database. It writes each row's
 * bytes into a working folder, zips that folder beside itself and passes the path to
 * UploadZipFileToSFTP. That method calls UploadFileToSFTP, which opens a WinSCP session with a
 * decrypted password and uploads the file, and it returns true only for exactly one upload and no
 * error text. Folder and file paths built from template or row names are checked with
 * EnsureInsideFolder.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;
using System.Text;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using WinSCP;
using PelroRio.DataContracts.INTMap;
using System.Data;
using PelroRio.Services.INTMAP;

namespace PelroRio.Services.DynamicZipToSFTP
{
    public class DynamicZipToSFTP : IDynamicZipToSFTP
    {
        #region Variables

        private DB_ZipToSFTP oDB;
        private Logger oLogger;

        #endregion

        #region Constructor

        public DynamicZipToSFTP()
        {
            // The logger is built from the LOG section of the INI file and shared with the
            // database helper, so both write to the same log.
            oLogger = new Logger("ZipToSFTP", "DynamicZipToSFTP", "", PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""), PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            oDB = new DB_ZipToSFTP(oLogger);
        }
        #endregion

        #region Methods

        public bool GenerateZipFileForSFTPUpload(string productCode, string templateCode, string eventCode, string dealId, string entityId)
        {
            string sFileName, sExt;
            byte[] sFileByteData;
            string FolderName, PassedInSourcePath_ForFiles, PassedInSourcePath_ForZip, LocalFolderName, LocalFileName;
            FinIQINTMAPService oINT = new FinIQINTMAPService();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // entityId must parse as an integer, or Convert.ToInt32 throws and the catch below
                // wraps the exception; the template supplies the folders, extensions and SFTP
                // values used later.
                FinIQSFTPTemplateDetailsDTO oSFTPDTO = oINT.GetSFTPTemplateInfo(templateCode, Convert.ToInt32(entityId), productCode, eventCode);

                LocalFolderName = oSFTPDTO.LocalFolderName;
                oLogger.LogInformationMessage("Deal Id: " + dealId);
                DataTable dtFileDetails = oDB.DB_GetDocumentDetails_ByDealId(dealId);

                // Adding Dealid to the zip file name 
                LocalFileName = string.Format(oSFTPDTO.LocalFileName, DateTime.Now) + dealId;
                // PathForZipFile : With Zip file name(for same folder name).
                PassedInSourcePath_ForZip = EnsureInsideFolder(LocalFolderName, Path.Combine(LocalFolderName, LocalFileName));
                // The working folder built above is LocalFolderName joined with the template's
                // pattern, formatted with the current time, plus the deal id. For example, pattern
                // "Docs_{0:HHmm}_" with deal "42" at 14:05 gives "Docs_1405_42". With no rows this
                // loop is skipped, the folder is never created, and CreateFromDirectory below
                // throws.
                foreach (DataRow oRow in dtFileDetails.Rows)
                {
                    // If expression is TRUE : Value 1 else Value2.
                    sFileName = (oRow["FileName"] != DBNull.Value) ? oRow["FileName"].ToString() : "";
                    sExt = (oRow["FileExtension"] != DBNull.Value) ? oRow["FileExtension"].ToString() : "";
                    // A null BinaryData writes no file for the row, but its folder is still
                    // created below.
                    sFileByteData = (oRow["BinaryData"] != DBNull.Value) ? (byte[])oRow["BinaryData"] : null;

                    FolderName = (oRow["FolderName"] != DBNull.Value) ? oRow["FolderName"].ToString() : "";
                    // An empty FolderName puts the file at the top of the working folder; a named
                    // one becomes a subfolder, which is rejected if it resolves outside the
                    // working folder.
                    if (FolderName == null || FolderName.Length == 0)
                    {
                        FolderName = PassedInSourcePath_ForZip;
                    }
                    else
                    {
                        FolderName = EnsureInsideFolder(PassedInSourcePath_ForZip, Path.Combine(PassedInSourcePath_ForZip, FolderName));
                    }

                    if (!Directory.Exists(FolderName))
                    {
                        Directory.CreateDirectory(FolderName);
                    }

                    if (sFileByteData != null)
                    {
                        // The name is FileName + "." + FileExtension, joined with a backslash; a
                        // later row with the same folder, name and extension overwrites the
                        // earlier file.
                        File.WriteAllBytes(EnsureInsideFolder(PassedInSourcePath_ForZip, FolderName + "\\" + sFileName + "." + sExt), sFileByteData);
                    }

                }//dtFileDetails Loop

                // Create a compressed archive file containing the directory and its contents, 
                // passing in the path of the directory to compress and the path to 
                // the compressed archive file.
                ZipFile.CreateFromDirectory(PassedInSourcePath_ForZip, PassedInSourcePath_ForZip + "." + oSFTPDTO.SourceFileExtension);
                // The zip is created beside the working folder, not inside it, named as the folder
                // path plus SourceFileExtension, and CreateFromDirectory throws if that file
                // already exists. UploadFileToSFTP looks for the file under OutPutFileExtension,
                // so both template extensions must name the same file.
                bool result = UploadZipFileToSFTP(oSFTPDTO, PassedInSourcePath_ForZip);
                // Run code if upload successfull 
                if (result)
                {
                    // Move the file to the archive, then delete the directory
                    File.Move(PassedInSourcePath_ForZip + "." + oSFTPDTO.SourceFileExtension, EnsureInsideFolder(oSFTPDTO.ArchiveFilePath, Path.Combine(oSFTPDTO.ArchiveFilePath,LocalFileName)+ DateTime.Now.ToString("_HH_mm_ss_fff")+"." + oSFTPDTO.SourceFileExtension));

                    // The directory will be deleted, whether or not it is empty.SO giving TrUE.
                    Directory.Delete(PassedInSourcePath_ForZip, true);
                }
                // After a successful upload the zip is moved to ArchiveFilePath with a time suffix
                // added, e.g. "Docs_1405_42" becomes "Docs_1405_42_14_05_09_123" plus the
                // extension, and the working folder is deleted with its contents. On false, both
                // the zip and the folder stay where they are.
                return result;

            }
            catch (Exception ex)
            {
                // Every failure leaves this method as PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Turns the raw transfer outcome into a yes or no answer for the caller.
        /// </summary>
        private bool UploadZipFileToSFTP(FinIQSFTPTemplateDetailsDTO sftpDTO, string sourcePathForZip)
        {
            
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                string errorMessage;
                List<string> UploadedFileList = UploadFileToSFTP(sftpDTO, sourcePathForZip, out errorMessage);
                // Zero recorded uploads fail the same way as two or more do.
                if ((UploadedFileList == null) || (UploadedFileList.Count != 1) || (!string.IsNullOrEmpty(errorMessage)))
                {
                    if (UploadedFileList == null)
                    {
                        oLogger.LogErrorMessage("Uploaded file list is null");
                    }
                    if ((UploadedFileList != null) && (UploadedFileList.Count != 1))
                    {
                        oLogger.LogErrorMessage("Uploaded file list contains more than one file. Count = " + UploadedFileList.Count.ToString());
                    }
                    oLogger.LogErrorMessage("Failed to upload the file to SFTP site. " + errorMessage);
                    return false;
                }
                oLogger.LogDebugMessage("Uploading file on SFTP server is completed successfully.");
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from UploadFileToSFTP arrive here already logged and wrapped, so they
                // are logged and wrapped a second time.
                oLogger.LogErrorMessage("Error while uploading zip file to SFTP: " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Opens one SFTP session, uploads the zip to the template's target folder, and returns
        /// every transfer's destination, with the text of any transfer errors joined into
        /// ErrorMessage.
        /// </summary>
        private List<string> UploadFileToSFTP(FinIQSFTPTemplateDetailsDTO sftpDTO, string sourcePathForZip, out string ErrorMessage)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The out parameter starts empty and is only replaced by the gathered error text
                // after the upload.
                ErrorMessage = string.Empty;
                oLogger.LogDebugMessage("Start uploading file to SFTP server");
                List<string> UploadedFileList = new List<string>();
                SessionOptions sessionOptions;

                // The password is left out of this log line and the one after the options are
                // built.
                oLogger.LogDebugMessage(string.Format("INTMAP parameters: Protocol={0}, HostName={1}, UserName={2}, PortNo={3}, SshHostKeyFingerprint={4}, SshPrivateKeyPath={5}", Protocol.Sftp.ToString(), sftpDTO.FTPServerName, sftpDTO.FTPUserName, sftpDTO.PortNo, sftpDTO.HostKey, sftpDTO.PrivateKeyFilePath));

                // The options below decrypt the stored password using the user name, require
                // PortNo to parse as an integer, and keep the private key path only when that file
                // exists, passing an empty string otherwise.
                oLogger.LogDebugMessage("Begin create Sessionoptions object");
                // Setup session options
                sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = sftpDTO.FTPServerName,
                    UserName = sftpDTO.FTPUserName,
                    Password = DecryptSecret(sftpDTO.FTPUserName, sftpDTO.FTPUserPassword),
                    PortNumber = Convert.ToInt32(sftpDTO.PortNo),
                    SshHostKeyFingerprint = sftpDTO.HostKey,
                    SshPrivateKeyPath = (File.Exists(sftpDTO.PrivateKeyFilePath)) ? sftpDTO.PrivateKeyFilePath : "",
                };

                oLogger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0}, HostName={1}, UserName={2}, PortNo={3}, SshHostKeyFingerprint={4}, SshPrivateKeyPath={5} ", sessionOptions.Protocol.ToString(),
                    sessionOptions.HostName, sessionOptions.UserName, sessionOptions.PortNumber, sessionOptions.SshHostKeyFingerprint, sessionOptions.SshPrivateKeyPath));

                oLogger.LogDebugMessage("Begin create Session object");
                // The using block disposes the session, which closes the connection even when the
                // upload throws.
                using (Session session = new Session())
                {
                    // Connect
                    session.Open(sessionOptions);
                    oLogger.LogDebugMessage("Session opened");

                    // Upload files
                    TransferOptions transferOptions = new TransferOptions();
                    transferOptions.TransferMode = TransferMode.Binary;
                    oLogger.LogDebugMessage("TrasferOptions.TransferMode = " + transferOptions.TransferMode.ToString());

                    string remotePath;
                    // A relative target folder is made absolute from the server root; for example,
                    // "out/docs" becomes "/out/docs".
                    if (!sftpDTO.FTPTargetFolder.StartsWith("/"))
                    {
                        remotePath = "/" + sftpDTO.FTPTargetFolder;
                    }
                    else
                    {
                        remotePath = sftpDTO.FTPTargetFolder;
                    }
                    oLogger.LogDebugMessage("Remote file path = " + remotePath);

                    // Because PutFiles below is called with remove false, the local zip stays in
                    // place for the archive move after a successful upload.
                    string localPath = sourcePathForZip + "." + sftpDTO.OutPutFileExtension; //Extension "Zip"
                    oLogger.LogDebugMessage("Local file path = " + localPath);

                    oLogger.LogDebugMessage("Begin upload");
                    // Upload file
                    TransferOperationResult transferResult
                        = session.PutFiles(localPath, remotePath, false, transferOptions);
                    oLogger.LogDebugMessage("End upload");

                    // Check throws when a transfer failed, and the catch below then logs and wraps
                    // that exception; the loop still adds each destination, even for a transfer
                    // that has an error.
                    transferResult.Check();
                    oLogger.LogDebugMessage("Transfer result checked");
                    
                    // Error handling
                    StringBuilder errorMessage = new StringBuilder();
                    foreach (TransferEventArgs transfer in transferResult.Transfers)
                    {
                        if (transfer.Error != null)
                        {
                            errorMessage.Append(transfer.Error.ToString());
                        }
                        UploadedFileList.Add(transfer.Destination);
                        oLogger.LogDebugMessage(string.Format("[{0}] successfully uploaded to [{1}]", transfer.FileName, transfer.Destination));
                    }
                    ErrorMessage = errorMessage.ToString();
                }
                return UploadedFileList;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in 'UploadFileToSFTP' function: " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Resolves both paths and throws unless path lies strictly below baseFolder; a null or
        /// empty base means the current directory. A single trailing separator is forced onto the
        /// base, so "C:\work" does not accept "C:\workshop\a", and the equal-length test rejects
        /// the base itself. The comparison ignores case, and for example "C:\data\..\x" under base
        /// "C:\data" resolves to "C:\x" and throws. The path is returned as passed in, not in
        /// resolved form.
        /// </summary>
        private static string EnsureInsideFolder(string baseFolder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) || full.Length == baseFull.Length)
            {
                throw new InvalidOperationException("Path is outside the working folder: " + path);
            }
            return path;
        }

        /// <summary>
        /// Builds a key-value object from the user id and the stored secret in the Other crypto
        /// context, and returns the decrypted value; exceptions are rethrown unchanged.
        /// </summary>
        private string DecryptSecret(string userID, string secret)
        {
            try
            {
                PELRORIO_CRYPARAMS_BASE oKVPair = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(userID, secret, PelroRioCyptoContext.Other);
                PELRORIO_ED_PROCESSOR oEDP = new PELRORIO_ED_PROCESSOR(oKVPair);
                return oEDP.Get_Decrypted_Val(PelroRioCyptoContext.Other);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
