using System;
using System.Collections.Generic;
using System.Text;
using WinSCP;

using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.BL.Profiling
{
    /// <summary>
    /// This class holds stateless helpers that open a fresh WinSCP SFTP session for each call and
    /// dispose it when the call ends.
    /// </summary>
    internal class SFTPHelper
    {
        /// <summary>
        /// Download a file from FIS.
        /// </summary>
        /// <param name="FTPServerName">Name of the Server from where the file needs to be downloaded. It is the Ip/Url of the INT MAP FTP connection.</param>
        /// <param name="PortNum">Part number to use for the download connection.</param>
        /// <param name="FTPUserName">User name of the INT MAP FTP connection.</param>
        /// <param name="FTPUserPasswordCipher">Cipher of the INT MAP FTP connection password. The password is in encrypted format in FI_INT_MAP_CONFIG.</param>
        /// <param name="HostKey">Host key fingerprint of the INT MAP FTP connection. Required to ensure security and prevent malicious activity in the server.</param>
        /// <param name="PrivateKeyFilePath">Private ssh key to be used to make the connection to the server to download the file.</param>
        /// <param name="FQPathOfRemoteFile">Full path of the file filename that is to be downloaded.</param>
        /// <param name="FQPathOfLocalFile">Full path to place the file where it is to stored once the download is complete.</param>
        /// <param name="logger">Reference to the logger object. To write log entries.</param>
        /// <param name="ErrorMessage">To capture any error message while transferring the file.</param>
        /// <returns>List<string> that contains the name(s) of the file(s) that were downloaded.</returns>
        /// <exception cref="System.Exception">Throw the file exception caught.</exception>
        internal static List<string> DownloadFile (string FTPServerName, 
                                                 int PortNum, 
                                                 string FTPUserName, 
                                                 string FTPUserPasswordCipher,
                                                 string HostKey,
                                                 string PrivateKeyFilePath,
                                                 string FQPathOfRemoteFile,
                                                 string FQPathOfLocalFile,
                                                 InterfaceLogger logger,
                                                 out string ErrorMessage)
        {
            try 
            {
                ErrorMessage = string.Empty;
                if (logger != null)
                    logger.WriteMethodBeginDebugSymbol();
                List<string> downloadedFiles = new List<string>();
                // This log line and the SessionOptions log below write the host key and key path
                // but not the decrypted password; keep it that way when adding fields.
                if (logger != null)
                    logger.LogDebugMessage(string.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));

                SessionOptions sessionOptions = null;
                if (logger != null)
                    logger.LogDebugMessage("Begin create SessionOptions object");
                // The password is decrypted with the user name as input, so a cipher only works
                // with the user name it was made for.
                sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = FTPServerName, // this is INTMAP IP!!!
                    UserName = FTPUserName,
                    Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher),
                    PortNumber = PortNum,
                    SshHostKeyFingerprint = HostKey,    // SshHostKeyFingerprint is always there
                    SshPrivateKeyPath = System.IO.File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : ""
                };
                if (logger != null)
                    logger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", sessionOptions.Protocol.ToString(), sessionOptions.HostName, sessionOptions.UserName, sessionOptions.PortNumber, sessionOptions.SshHostKeyFingerprint, sessionOptions.SshPrivateKeyPath));

                if (logger != null)
                    logger.LogDebugMessage("Begin create Sesssion object");
                using (Session session = new Session())
                {
                    // Open throws if the server's host key does not match SshHostKeyFingerprint,
                    // so a wrong or empty fingerprint fails the call.
                    session.Open(sessionOptions);
                    if (logger != null)
                        logger.LogDebugMessage("Sesssion opened");

                    TransferOptions transferOptions = new TransferOptions();
                    // Binary mode copies bytes unchanged, so line endings in the data files are
                    // not rewritten in transit.
                    transferOptions.TransferMode = TransferMode.Binary;
                    if (logger != null)
                        logger.LogDebugMessage("TransferOptions.TransferMode = " + transferOptions.TransferMode.ToString());

                    //if the remote path doesnot start with '/' then add that character as the remote path
                    if (FQPathOfRemoteFile.StartsWith("/") == false)
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;

                    if (logger != null)
                        logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);
                    if (logger != null)
                        logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);
                    if (logger != null)
                        logger.LogDebugMessage("Begin download");
                    // With remove set to true, files are deleted from the server after a
                    // successful download, so a second call finds nothing to fetch.
                    TransferOperationResult transferResult = session.GetFiles(FQPathOfRemoteFile, FQPathOfLocalFile, true, transferOptions);
                    if (logger != null)
                        logger.LogDebugMessage("End download");

                    // Throw on any error
                    transferResult.Check();
                    if (logger != null)
                        logger.LogDebugMessage("Transfer result checked");

                    StringBuilder strbError = new StringBuilder();
                    // Print results
                    foreach (TransferEventArgs transfer in transferResult.Transfers)
                    {
                        if (transfer.Error != null)
                            strbError.Append(transfer.Error.ToString()); // Download of error is not considered an error that can be ignored. Hence capture this info and return it.
                        // Destinations are recorded even for transfers that carry an error, so the
                        // returned list can name files that did not arrive intact.
                        downloadedFiles.Add(transfer.Destination);
                        if (logger != null)
                            logger.LogDebugMessage(string.Format("[{0}] downloaded to [{1}] succeeded", transfer.FileName, transfer.Destination));
                    }
                    // ErrorMessage is only non-empty if Check above did not throw; per-transfer
                    // errors are gathered here and the caller has to inspect them.
                    ErrorMessage = strbError.ToString();
                }
                return downloadedFiles;
            }
            catch (Exception) { throw; }
            finally 
            {
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This mirrors DownloadFile but uses PutFiles, with the local path as source and the
        /// remote path as target.
        /// </summary>
        internal static List<string> UploadFile(string FTPServerName,
                                                 int PortNum,
                                                 string FTPUserName,
                                                 string FTPUserPasswordCipher,
                                                 string HostKey,
                                                 string PrivateKeyFilePath,
                                                 string FQPathOfRemoteFile,
                                                 string FQPathOfLocalFile,
                                                 InterfaceLogger logger,
                                                 out string ErrorMessage)
        {
            try
            {
                ErrorMessage = string.Empty;
                if (logger != null)
                    logger.WriteMethodBeginDebugSymbol();
                List<string> uploadedFiles = new List<string>();
                if (logger != null)
                    logger.LogDebugMessage(string.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", 
                        Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));

                SessionOptions sessionOptions = null;
                if (logger != null)
                    logger.LogDebugMessage("Begin create SessionOptions object");
                // The password is decrypted with the user name as input, so a cipher only works
                // with the user name it was made for.
                sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = FTPServerName, // this is INTMAP IP!!!
                    UserName = FTPUserName,
                    Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher),
                    PortNumber = PortNum,
                    SshHostKeyFingerprint = HostKey,    // SshHostKeyFingerprint is always there
                    SshPrivateKeyPath = System.IO.File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : ""
                };
                if (logger != null)
                    logger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", 
                        sessionOptions.Protocol.ToString(), sessionOptions.HostName, sessionOptions.UserName, sessionOptions.PortNumber, sessionOptions.SshHostKeyFingerprint, sessionOptions.SshPrivateKeyPath));

                if (logger != null)
                    logger.LogDebugMessage("Begin create Sesssion object");
                using (Session session = new Session())
                {
                    session.Open(sessionOptions);
                    if (logger != null)
                        logger.LogDebugMessage("Sesssion opened");

                    TransferOptions transferOptions = new TransferOptions();
                    transferOptions.TransferMode = TransferMode.Binary;
                    if (logger != null)
                        logger.LogDebugMessage("TransferOptions.TransferMode = " + transferOptions.TransferMode.ToString());

                    //if the remote path doesnot start with '/' then add that character as the remote path
                    if (FQPathOfRemoteFile.StartsWith("/") == false)
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;

                    if (logger != null)
                        logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);
                    if (logger != null)
                        logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);
                    if (logger != null)
                        logger.LogDebugMessage("Begin download");
                    // With remove set to false, the local file is kept after the upload.
                    TransferOperationResult transferResult = session.PutFiles(FQPathOfLocalFile, FQPathOfRemoteFile, false, transferOptions);
                    if (logger != null)
                        logger.LogDebugMessage("End download");

                    // Throw on any error
                    transferResult.Check();
                    if (logger != null)
                        logger.LogDebugMessage("Transfer result checked");

                    StringBuilder strbError = new StringBuilder();
                    // Print results
                    foreach (TransferEventArgs transfer in transferResult.Transfers)
                    {
                        if (transfer.Error != null)
                            strbError.Append(transfer.Error.ToString()); // Download of error is not considered an error that can be ignored. Hence capture this info and return it.
                        // Remote destinations are collected for every transfer, including ones
                        // that reported an error.
                        uploadedFiles.Add(transfer.Destination);
                        if (logger != null)
                            logger.LogDebugMessage(string.Format("[{0}] successfully uploaded to [{1}]", transfer.FileName, transfer.Destination));
                    }
                    ErrorMessage = strbError.ToString();
                }
                return uploadedFiles;
            }
            catch (Exception) { throw; }
            finally
            {
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Decrypt Cipher Text
        /// </summary>
        /// <param name="userID">UserID used in decrypter object as Entropy</param>
        /// <param name="secret">secret to be decrypted</param>
        /// <returns>decrypted plain text string</returns>
        /// <exception cref="System.Exception">Throw the file exception caught.</exception>
        private static string DecryptSecret(string userID, string secret)
        {
            try
            {
                // The user ID is passed along with the cipher to build the decryption input, so
                // decryption depends on the exact user ID string.
                PELRORIO_CRYPARAMS_BASE obj = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(userID, secret, default(PelroRioCyptoContext));
                PELRORIO_ED_PROCESSOR p_instance = new PELRORIO_ED_PROCESSOR(obj);
                return p_instance.Get_Decrypted_Val(default(PelroRioCyptoContext));
            }
            catch (Exception) { throw; }
        }
    }
}
