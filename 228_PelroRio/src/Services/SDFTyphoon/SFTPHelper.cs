/*
 * Moves files over SFTP with the WinSCP .NET assembly: one method downloads by remote path or
 * mask, one uploads, and one lists a remote directory and fetches only the newest matching file.
 * Each builds SessionOptions from its arguments, decrypting the password cipher through
 * DecryptSecret with the user name, opens a session disposed at the end of its using block, and
 * forces binary mode. Failures are logged with full exception text and rethrown unchanged; every
 * logger call is guarded, so the logger may be null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WinSCP;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.SDFTyphoon
{
    class SFTPHelper
    {
        /// <summary>
        /// Downloads what FQPathOfRemoteFile names or matches into FQPathOfLocalFile and returns
        /// the local destination of each transferred file; the error text of any transfer is
        /// gathered into ErrorMessage.
        /// </summary>
        internal static List<string> DownloadFile(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher, string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile, InterfaceLogger logger, out string ErrorMessage)
        {
            try
            {
                // Assigned first so the out parameter is set on every path that returns normally.
                ErrorMessage = string.Empty;
                // Paired with WriteMethodEndDebugSymbol in finally, so the end marker is written
                // whether the method returns or throws.
                if (logger != null)
                    logger.WriteMethodBeginDebugSymbol();

                SessionOptions sessionOptions; 
                List<string> strTransferedFiles = new List<string>();

                if (logger != null)
                    logger.LogDebugMessage(String.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));

                if (logger != null)
                    logger.LogDebugMessage("Begin create SessionOptions object");

                // The key file is used only if it exists on this machine, otherwise the path is
                // left empty and only the decrypted password is offered; File.Exists also returns
                // false for a null path. Any exception from decryption surfaces here, before a
                // connection is attempted.
                sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp
                    ,
                    HostName = FTPServerName
                    ,
                    UserName = FTPUserName
                    ,
                    Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher)
                    ,
                    PortNumber = PortNum
                    ,
                    SshHostKeyFingerprint = HostKey
                    ,
                    SshPrivateKeyPath = File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : string.Empty
                };


                if (logger != null)
                    logger.LogDebugMessage(String.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", sessionOptions.Protocol.ToString(), sessionOptions.HostName, sessionOptions.UserName, sessionOptions.PortNumber, sessionOptions.SshHostKeyFingerprint, sessionOptions.SshPrivateKeyPath));

                if (logger != null)
                    logger.LogDebugMessage("Begin create Sesssion object");

                using (Session session = new Session())
                {
                    // Open connects, checks the server against SshHostKeyFingerprint and logs in;
                    // a mismatch or login failure throws into the outer catch.
                    session.Open(sessionOptions);

                    if (logger != null)
                        logger.LogDebugMessage("Sesssion opened");

                    TransferOptions transferOptions = new TransferOptions();
                    // Binary mode copies bytes unchanged, so text files keep their original line
                    // endings.
                    transferOptions.TransferMode = TransferMode.Binary;




                    if (logger != null)
                        logger.LogDebugMessage("TransferOptions.TransferMode = " + transferOptions.TransferMode.ToString());
                    // A path relative to the login directory, such as data/fx.csv, is turned into
                    // /data/fx.csv, so it resolves from the server root.
                    if (!FQPathOfRemoteFile.StartsWith("/"))
                    {
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;
                    }

                    if (logger != null)
                        logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);

                    if (logger != null)
                        logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);

                    if (logger != null)
                        logger.LogDebugMessage("Begin download");

                    TransferOperationResult transferResult;
                    // The remote argument may be a single file or a wildcard mask; false keeps the
                    // source on the server after copying.
                    transferResult = session.GetFiles(FQPathOfRemoteFile, FQPathOfLocalFile, false, transferOptions);

                    if (logger != null)
                        logger.LogDebugMessage("End download");

                    // Check throws if any transfer in the batch failed, so a failed file sends
                    // control to the catch and no list is returned.
                    transferResult.Check();

                    if (logger != null)
                        logger.LogDebugMessage("Transfer result checked");

                    StringBuilder sbError = new StringBuilder();
                    // Each transfer adds its local destination to the result and appends any error
                    // text to the message returned through ErrorMessage.
                    foreach (TransferEventArgs transfer in transferResult.Transfers)
                    {
                        if (transfer.Error != null)
                            sbError.Append(transfer.Error.ToString());

                        strTransferedFiles.Add(transfer.Destination);

                        if (logger != null)
                            logger.LogDebugMessage(String.Format("[{0}] downloaded to [{1}] succeeded", transfer.FileName, transfer.Destination));
                    }
                    ErrorMessage = sbError.ToString();
                }
                return strTransferedFiles;
            }
            catch (Exception ex)
            {
                // ex.ToString() records type and stack trace, and throw without an operand
                // rethrows with the original stack intact.
                if (logger != null)
                    logger.LogErrorMessage(String.Format("Exception occurred in SFTPHelper:DownloadFile. Error message: {0}", ex.ToString()));
                throw;
            }
            finally
            {
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Counterpart of DownloadFile that sends FQPathOfLocalFile, a file or mask, to
        /// FQPathOfRemoteFile and returns the destination of each upload, with the same options,
        /// path handling and error handling.
        /// </summary>
        internal static List<string> UploadFile(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher, string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile, InterfaceLogger logger, out string ErrorMessage)
        {
            try
            {
                ErrorMessage = string.Empty;
                if (logger != null)
                    logger.WriteMethodBeginDebugSymbol();

                SessionOptions sessionOptions;
                List<string> strTransferedFiles = new List<string>();

                if (logger != null)
                    logger.LogDebugMessage(String.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));

                if (logger != null)
                    logger.LogDebugMessage("Begin create SessionOptions object");

                sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp
                    ,
                    HostName = FTPServerName
                    ,
                    UserName = FTPUserName
                    ,
                    Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher)
                    ,
                    PortNumber = PortNum
                    ,
                    SshHostKeyFingerprint = HostKey
                    ,
                    SshPrivateKeyPath = File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : string.Empty
                };


                if (logger != null)
                    logger.LogDebugMessage(String.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", sessionOptions.Protocol.ToString(), sessionOptions.HostName, sessionOptions.UserName, sessionOptions.PortNumber, sessionOptions.SshHostKeyFingerprint, sessionOptions.SshPrivateKeyPath));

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
                    if (!FQPathOfRemoteFile.StartsWith("/"))
                    {
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;
                    }

                    if (logger != null)
                        logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);

                    if (logger != null)
                        logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);

                    if (logger != null)
                        logger.LogDebugMessage("Begin download");

                    TransferOperationResult transferResult;
                    // PutFiles takes the local source first and the remote target second, the
                    // opposite of GetFiles; false leaves the local file in place.
                    transferResult = session.PutFiles(FQPathOfLocalFile, FQPathOfRemoteFile, false, transferOptions);

                    if (logger != null)
                        logger.LogDebugMessage("End download");

                    // Any failed upload throws here, so ErrorMessage is only built once every
                    // transfer has passed this check.
                    transferResult.Check();

                    if (logger != null)
                        logger.LogDebugMessage("Transfer result checked");

                    StringBuilder sbError = new StringBuilder();
                    foreach (TransferEventArgs transfer in transferResult.Transfers)
                    {
                        if (transfer.Error != null)
                            sbError.Append(transfer.Error.ToString());

                        // For uploads Destination is the path on the server, so the returned list
                        // holds remote paths.
                        strTransferedFiles.Add(transfer.Destination);

                        if (logger != null)
                            logger.LogDebugMessage(String.Format("[{0}] successfully uploaded to [{1}]", transfer.FileName, transfer.Destination));
                    }
                    ErrorMessage = sbError.ToString();
                }
                return strTransferedFiles;
            }
            catch (Exception ex)
            {
                if (logger != null)
                    logger.LogErrorMessage(String.Format("Exception occurred in SFTPHelper:UploadFile. Error message: {0}", ex.ToString()));
                throw;
            }
            finally
            {
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Rebuilds the plain password from the stored cipher by pairing it with the user name
        /// through the crypto parameter factory, then decrypting in the Other context; the catch
        /// adds nothing and rethrows unchanged, so errors reach the calling transfer method's own
        /// catch.
        /// </summary>
        private static string DecryptSecret(string userID, string secret)
        {
            try
            {
                return new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(userID, secret, PelroRioCyptoContext.Other)).Get_Decrypted_Val(PelroRioCyptoContext.Other);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the full local path of the newest remote file in remotePath whose name contains
        /// remoteFileMatchString, and sets localFileName to that file's bare name; unlike the other
        /// two methods it handles exactly one file.
        /// </summary>
        internal static string DownloadLatestFile(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher, string HostKey, string PrivateKeyFilePath, string remotePath, string remoteFileMatchString, string localPath, out string localFileName, InterfaceLogger logger, out string ErrorMessage)
        {
            try
            {
                ErrorMessage = string.Empty;
                if (logger != null)
                    logger.WriteMethodBeginDebugSymbol();


                if (logger != null)
                    logger.LogDebugMessage(String.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));

                if (logger != null)
                    logger.LogDebugMessage("Begin create SessionOptions object");

               


                var sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp
                    ,
                    HostName = FTPServerName
                    ,
                    UserName = FTPUserName
                    ,
                    Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher)
                    ,
                    PortNumber = PortNum
                    ,
                    SshHostKeyFingerprint = HostKey
                    ,
                    SshPrivateKeyPath = File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : string.Empty
                };


                if (logger != null)
                    logger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ", sessionOptions.Protocol.ToString(), sessionOptions.HostName, sessionOptions.UserName, sessionOptions.PortNumber, sessionOptions.SshHostKeyFingerprint, sessionOptions.SshPrivateKeyPath));

                if (logger != null)
                    logger.LogDebugMessage("Begin create Sesssion object");

                string strTransferedFile;

                // The session is disposed when the block ends, closing the connection on both
                // success and exception.
                using (var session = new Session())
                {
                    session.Open(sessionOptions);

                    if (logger != null)
                        logger.LogDebugMessage("Sesssion opened");

                    var transferOptions = new TransferOptions { TransferMode = TransferMode.Binary };

                    if (logger != null)
                        logger.LogDebugMessage("TransferOptions.TransferMode = " + transferOptions.TransferMode.ToString());

                    // Makes remotePath absolute the same way, so ListDirectory below lists from
                    // the server root.
                    if (!remotePath.StartsWith("/"))
                    {
                        remotePath = "/" + remotePath;
                    }

                    if (logger != null)
                        logger.LogDebugMessage("Remote file path from INTMAP = " + remotePath);

                    if (logger != null)
                        logger.LogDebugMessage("Remote file name match string from INTMAP = " + remoteFileMatchString);

                    if (logger != null)
                        logger.LogDebugMessage("Local file path from INTMAP = " + localPath);

                    if (logger != null)
                        logger.LogDebugMessage("Begin download");

                    // String.Contains is ordinal and case-sensitive, so a match string of "FX"
                    // accepts "Daily_FX.csv" but not "daily_fx.csv"; an empty match string accepts
                    // every file, and a null one throws. Directories are skipped, the newest
                    // LastWriteTime wins, and because OrderByDescending is stable a tie goes to
                    // whichever file the listing returned first.
                    var latestFile = session.ListDirectory(remotePath).Files
                                        .Where(file => !file.IsDirectory && file.Name.Contains(remoteFileMatchString))
                                        .OrderByDescending(file => file.LastWriteTime)
                                        .FirstOrDefault();

                    // With no match the call ends in an exception that the catch logs and
                    // rethrows, and localFileName is never assigned.
                    if (latestFile == null)
                    {
                        throw (new Exception("No file found"));
                    }

                    // Copies the one chosen file into the localPath directory under its remote
                    // name and returns its single transfer record; false keeps the file on the
                    // server.
                    TransferEventArgs transferredFile = session.GetFileToDirectory(latestFile.FullName, localPath, false, transferOptions);

                    if (logger != null)
                        logger.LogDebugMessage("End download");

                    // A recorded transfer error is thrown so it passes through the same logging
                    // catch as every other failure.
                    if (transferredFile.Error != null)
                    {
                        throw transferredFile.Error;
                    }

                    if (logger != null)
                        logger.LogDebugMessage("Transfer result checked");
                    // Destination is the full local path, which becomes the return value.
                    strTransferedFile = transferredFile.Destination;

                    if (logger != null)
                        logger.LogDebugMessage("Latest full file downloaded path = " + strTransferedFile);

                    // Set only after a successful transfer, and to the remote file's name, not the
                    // local path returned.
                    localFileName = latestFile.Name;

                    if (logger != null)
                        logger.LogDebugMessage("Name of the latest file =" + localFileName);

                }
                return strTransferedFile;
            }
            catch (Exception ex)
            {
                if (logger != null)
                    logger.LogErrorMessage(String.Format("Exception occurred in SFTPHelper:DownloadLatestFile. Error message: {0}", ex.ToString()));
                throw;
            }
            finally
            {
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
