/*
 * Downloads remote files over SFTP with the WinSCP library and returns the local paths written.
 * The stored password arrives encrypted and is decrypted with the user name as key before the
 * session opens. Transfer errors are gathered into the out message, and the begin and end debug
 * markers bracket every call, whether it fails or not.
 */
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WinSCP;

namespace PelroRio.Services.TempBlacklist
{
    internal class SFTPHelper
    {
        /// <summary>
        /// Returns one path per transfer that WinSCP reports, so a remote path holding a wildcard
        /// can yield several entries. ErrorMessage is empty when no transfer carried an error.
        /// </summary>
        internal static List<string> DownloadFile(
                                  string FTPServerName
                                , int PortNum
                                , string FTPUserName
                                , string FTPUserPasswordCipher
                                , string HostKey
                                , string PrivateKeyFilePath
                                , string FQPathOfRemoteFile
                                , string FQPathOfLocalFile
                                , InterfaceLogger logger
                                , out string ErrorMessage)
        {
            try
            {
                ErrorMessage = String.Empty;
                if (logger != null)
                    logger.WriteMethodBeginDebugSymbol();

                if (logger != null)
                    logger.LogDebugMessage("INTMAP parameters: Protocol=" + WinSCP.Protocol.Sftp +
                                                                ",HostName=" + FTPServerName +
                                                                ",UserName=" + FTPUserName +
                                                                ",PortNo=" + PortNum +
                                                                ",SshHostKeyFingerprint=" + HostKey +
                                                                ",SshPrivateKeyPath=" + PrivateKeyFilePath + " ");


                List<string> listOfFilesDownloaded = new List<string>();

                if (logger != null)
                    logger.LogDebugMessage("Begin create SessionOptions object");

                // The key file path is used only when that file exists locally; otherwise an empty
                // path is set, so no key file is given to the session.
                WinSCP.SessionOptions sessionOptions =
                    new WinSCP.SessionOptions
                    {
                        Protocol = WinSCP.Protocol.Sftp,
                        HostName = FTPServerName,
                        UserName = FTPUserName,
                        Password = DecryptSecret(FTPUserName /*KVP Key*/ , FTPUserPasswordCipher),
                        PortNumber = PortNum,
                        SshHostKeyFingerprint = HostKey,
                        SshPrivateKeyPath = (File.Exists(PrivateKeyFilePath)) ? PrivateKeyFilePath : ""
                    };

                if (logger != null)
                    logger.LogDebugMessage("SessionOptions parameters: Protocol=" + sessionOptions.Protocol +
                                                                ",HostName=" + sessionOptions.HostName +
                                                                ",UserName=" + sessionOptions.UserName +
                                                                ",PortNo=" + sessionOptions.PortNumber +
                                                                ",SshHostKeyFingerprint=" + sessionOptions.SshHostKeyFingerprint +
                                                                ",SshPrivateKeyPath=" + sessionOptions.SshPrivateKeyPath + " ");

                if (logger != null)
                    logger.LogDebugMessage("Begin create Sesssion object");

                // The using block disposes the session, which closes the connection whether the
                // download succeeds or throws.
                using (WinSCP.Session session = new WinSCP.Session())
                {
                    session.Open(sessionOptions);
                    if (logger != null)
                        logger.LogDebugMessage("Sesssion opened");

                    WinSCP.TransferOptions transferOptions = new WinSCP.TransferOptions();
                    // Binary mode copies bytes unchanged, so line ends stay as the server has
                    // them, and the caller's split on line feeds must cope with carriage returns.
                    transferOptions.TransferMode = WinSCP.TransferMode.Binary;
                    if (logger != null)
                        logger.LogDebugMessage("TransferOptions.TransferMode = " + transferOptions.TransferMode);

                    // The remote path is made absolute; for example, inbound/list.txt becomes
                    // /inbound/list.txt.
                    if (!FQPathOfRemoteFile.StartsWith("/"))
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;

                    if (logger != null)
                        logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile);
                    if (logger != null)
                        logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile);

                    if (logger != null)
                        logger.LogDebugMessage("Begin download");
                    // The third argument, false, keeps the remote file on the server after the
                    // download.
                    WinSCP.TransferOperationResult transferResult =
                        session.GetFiles(FQPathOfRemoteFile, FQPathOfLocalFile, false, transferOptions);

                    if (logger != null)
                        logger.LogDebugMessage("End download");
                    // Check throws when the operation reports a failure, so that case leaves
                    // through the catch as an exception rather than through ErrorMessage.
                    transferResult.Check();
                    if (logger != null)
                        logger.LogDebugMessage("Transfer result checked");

                    StringBuilder sError = new StringBuilder();
                    // Each transfer's destination is added even when that transfer carried an
                    // error, and the error texts are joined with no separator.
                    foreach (WinSCP.TransferEventArgs transfer in transferResult.Transfers)
                    {
                        if (transfer.Error != null)
                            sError.Append(transfer.Error.ToString());

                        listOfFilesDownloaded.Add(transfer.Destination);
                        if (logger != null)
                            logger.LogDebugMessage(String.Format(@"[{0}] downloaded to [{1}] succeeded", transfer.FileName, transfer.Destination));
                    }
                    ErrorMessage = sError.ToString();

                }

                return listOfFilesDownloaded;
            }
            catch (Exception)
            {
                // Rethrows with the original stack, and the finally block still writes the end
                // marker.
                throw;
            }
            finally
            {
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Decryption pairs the user name with the cipher text in the Other crypto context; a
        /// failure propagates to DownloadFile's caller.
        /// </summary>
        private static string DecryptSecret(string userID, string secret)
        {
            try
            {
                return new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(userID, secret, PelroRioCyptoContext.Other)).Get_Decrypted_Val();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
