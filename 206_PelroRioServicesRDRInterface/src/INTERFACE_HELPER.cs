/*
 * Wraps the shared logger with size-controlled log files, and moves single files or file masks to
 * and from an SFTP server through WinSCP. Both transfer methods build one SessionOptions from the
 * caller's settings and decrypt the password with DecryptSecret just before connecting. They then
 * open a session that is disposed at the end, force binary mode and put a leading slash on the
 * remote path. They return the destination path of each transfer and join any per-transfer error
 * text into ErrorMessage. Connection and transfer failures are not caught here and reach the
 * caller as exceptions. ParsedBasketFile has no members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.RDRInterface;
using System.Net.Sockets;
using System.IO;
using WinSCP;
using PelroRio.SVCLib.Core.Util;
using System.Security.AccessControl;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.RDRInterface
{
    /// <summary>
    /// A logger configured only through its constructor; it adds no behaviour beyond turning on
    /// log-size control.
    /// </summary>
    internal class InterfaceLogger : NDLib.Core.Com.Logger
    {
        /// <summary>
        /// The base constructor takes AppMode before EntityName, so the arguments are passed in a
        /// different order than they arrive, with a fixed true in the fifth position.
        /// </summary>
        internal InterfaceLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath, string LogLevel,
            string LogFormat, bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes) : base(UserID, AppMode, EntityName, LogDirectoryPath, true, LogLevel, LogFormat)
        {
            // Size control is applied after base construction, so the limit only takes effect once
            // the base logger exists; FileSizeLimitInKiloBytes is in kilobytes, as the INI default
            // of 1024 suggests.
            base.SetLogSizeControlParams(LogGrowthIsControlled, FileSizeLimitInKiloBytes);
        }
    }

    internal class SFTPHelper
    {
        /// <summary>
        /// Returns the local destination path of every transfer WinSCP reports. ErrorMessage is set
        /// to empty first, so it is assigned even when an exception is thrown later. The logger may
        /// be null, and every log call is guarded.
        /// </summary>
        internal static List<string> DownloadFile(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher,
            string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile, InterfaceLogger logger, out string ErrorMessage)
        {
            try
            {
                ErrorMessage = string.Empty;
                if (logger != null)
                {
                    logger.WriteMethodBeginDebugSymbol();
                }
                SessionOptions dNetSFTPSessionOptions;
                List<string> listTransfer = new List<string>();

                if (logger != null)
                {
                    // Logs the caller's settings before any changes; the password cipher is not
                    // part of this message.
                    logger.LogDebugMessage(string.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ",
                        Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));
                }

                if (logger != null)
                {
                    logger.LogDebugMessage("Begin create SessionOptions object");
                }

                // The private key path is used only if that file exists on this machine; otherwise
                // an empty string is passed and authentication relies on the decrypted password.
                // The host key fingerprint is passed as given, so WinSCP checks the server against
                // it when opening.
                dNetSFTPSessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = FTPServerName,
                    UserName = FTPUserName,
                    Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher),
                    PortNumber = PortNum,
                    SshHostKeyFingerprint = HostKey,
                    SshPrivateKeyPath = File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : ""
                };

                if (logger != null)
                {
                    logger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ",
                        dNetSFTPSessionOptions.Protocol.ToString(), dNetSFTPSessionOptions.HostName, dNetSFTPSessionOptions.UserName, dNetSFTPSessionOptions.PortNumber, dNetSFTPSessionOptions.SshHostKeyFingerprint,
                        dNetSFTPSessionOptions.SshPrivateKeyPath));
                }

                if (logger != null)
                {
                    logger.LogDebugMessage("Begin create Sesssion object");
                }

                // Disposing the session closes the connection even when Open, GetFiles or Check
                // throws.
                using (Session dNetSFTPSession = new Session())
                {
                    dNetSFTPSession.Open(dNetSFTPSessionOptions);
                    if (logger != null)
                    {
                        logger.LogDebugMessage("Sesssion opened");
                    }

                    TransferOptions dNetTransferOption = new TransferOptions();
                    // Binary mode copies bytes unchanged, with no line-ending conversion.
                    dNetTransferOption.TransferMode = TransferMode.Binary;

                    if (logger != null)
                    {
                        logger.LogDebugMessage("TransferOptions.TransferMode = " + dNetTransferOption.TransferMode.ToString());
                    }

                    // For example, "in/cpty.csv" becomes "/in/cpty.csv", while "/in/cpty.csv" is
                    // left as it is.
                    if (!FQPathOfRemoteFile.StartsWith("/"))//WinSCP anomaly....insists on a leading slash even if using a file root offset in the config
                    {
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;
                    }

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);
                    }

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);
                    }

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Begin download");
                    }

                    // The third argument is false, so the remote file stays on the server after
                    // download. The remote path can be a mask that matches several files, which is
                    // why a list is returned.
                    TransferOperationResult dSftpTransferResult = dNetSFTPSession.GetFiles(FQPathOfRemoteFile, FQPathOfLocalFile, false, dNetTransferOption);

                    if (logger != null)
                    {
                        logger.LogDebugMessage("End download");
                    }

                    // Check throws when the operation recorded failures, so reaching the next line
                    // means WinSCP reported the transfer as successful.
                    dSftpTransferResult.Check();

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Transfer result checked");
                    }

                    StringBuilder stringBuilder = new StringBuilder();

                    // Each transfer adds its destination to the result whether or not it carries
                    // an error; its error text, if any, is appended to the same buffer with no
                    // separator.
                    foreach (TransferEventArgs transfer in dSftpTransferResult.Transfers)
                    {
                        if (transfer.Error != null)
                        {
                            stringBuilder.Append(transfer.Error.ToString());
                        }
                        listTransfer.Add(transfer.Destination);

                        if (logger != null)
                        {
                            logger.LogDebugMessage(string.Format("[{0}] downloaded to [{1}] succeeded", transfer.FileName, transfer.Destination));
                        }
                    }

                    ErrorMessage = stringBuilder.ToString();
                }

                return listTransfer;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace; the finally block still writes the
                // end marker.
                throw;
            }
            finally
            {
                if (logger != null)
                {
                    logger.WriteMethodEndDebugSymbol();
                }
            }
        }

        /// <summary>
        /// Same flow as DownloadFile, but local to remote: the returned paths are remote
        /// destinations, and the local file stays in place because PutFiles is called with remove
        /// set to false.
        /// </summary>
        internal static List<string> UploadFile(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher,
           string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile,
           InterfaceLogger logger, out string ErrorMessage)
        {
            try
            {
                ErrorMessage = string.Empty;
                if (logger != null)
                {
                    logger.WriteMethodBeginDebugSymbol();
                }
                SessionOptions dNetSFTPSessionOptions;
                List<string> listTransfer = new List<string>();

                if (logger != null)
                {
                    logger.LogDebugMessage(string.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ",
                        Protocol.Sftp.ToString(), FTPServerName, FTPUserName, PortNum, HostKey, PrivateKeyFilePath));
                }

                if (logger != null)
                {
                    logger.LogDebugMessage("Begin create SessionOptions object");
                }

                dNetSFTPSessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = FTPServerName,
                    UserName = FTPUserName,
                    Password = DecryptSecret(FTPUserName, FTPUserPasswordCipher),
                    PortNumber = PortNum,
                    SshHostKeyFingerprint = HostKey,
                    SshPrivateKeyPath = File.Exists(PrivateKeyFilePath) ? PrivateKeyFilePath : ""
                };

                if (logger != null)
                {
                    logger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ",
                        dNetSFTPSessionOptions.Protocol.ToString(), dNetSFTPSessionOptions.HostName, dNetSFTPSessionOptions.UserName, dNetSFTPSessionOptions.PortNumber, dNetSFTPSessionOptions.SshHostKeyFingerprint,
                        dNetSFTPSessionOptions.SshPrivateKeyPath));
                }

                if (logger != null)
                {
                    logger.LogDebugMessage("Begin create Sesssion object");
                }

                using (Session dNetSFTPSession = new Session())
                {
                    dNetSFTPSession.Open(dNetSFTPSessionOptions);
                    if (logger != null)
                    {
                        logger.LogDebugMessage("Sesssion opened");
                    }

                    TransferOptions dNetTransferOption = new TransferOptions();
                    dNetTransferOption.TransferMode = TransferMode.Binary;

                    if (logger != null)
                    {
                        logger.LogDebugMessage("TransferOptions.TransferMode = " + dNetTransferOption.TransferMode.ToString());
                    }

                    if (!FQPathOfRemoteFile.StartsWith("/"))//WinSCP anomaly....insists on a leading slash even if using a file root offset in the config
                    {
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;
                    }

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);
                    }

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);
                    }

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Begin download");
                    }

                    // FQPathOfLocalFile is the source and the slash-prefixed remote path is the
                    // target; the argument order is the reverse of the GetFiles call.
                    TransferOperationResult dSftpTransferResult = dNetSFTPSession.PutFiles(FQPathOfLocalFile, FQPathOfRemoteFile, false, dNetTransferOption);
                    if (logger != null)
                    {
                        logger.LogDebugMessage("End download");
                    }

                    dSftpTransferResult.Check();

                    if (logger != null)
                    {
                        logger.LogDebugMessage("Transfer result checked");
                    }

                    StringBuilder stringBuilder = new StringBuilder();

                    foreach (TransferEventArgs transfer in dSftpTransferResult.Transfers)
                    {
                        if (transfer.Error != null)
                        {
                            stringBuilder.Append(transfer.Error.ToString());
                        }
                        listTransfer.Add(transfer.Destination);

                        if (logger != null)
                        {
                            logger.LogDebugMessage(string.Format("[{0}] successfully uploaded to [{1}]", transfer.FileName, transfer.Destination));
                        }
                    }

                    ErrorMessage = stringBuilder.ToString();
                }

                return listTransfer;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (logger != null)
                {
                    logger.WriteMethodEndDebugSymbol();
                }
            }
        }


        /// <summary>
        /// Pairs the user ID with the cipher under the Other crypto context and returns the
        /// decrypted value. Any failure is rethrown unchanged, so a bad cipher stops the transfer
        /// before a session is opened.
        /// </summary>
        private static string DecryptSecret(string userID, string secret)
        {
            try
            {
                return (new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(userID, secret, PelroRioCyptoContext.Other))).Get_Decrypted_Val();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    internal class ParsedBasketFile
    {
    }
}
