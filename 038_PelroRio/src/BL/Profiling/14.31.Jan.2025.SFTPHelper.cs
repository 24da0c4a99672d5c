/*
 * Downloads remote files over SFTP with the WinSCP .NET library and returns the local paths they
 * were saved to. DownloadFile builds SessionOptions from its arguments and gets the password by
 * passing the user name and cipher text to DecryptSecret. It then opens a Session, runs one binary
 * GetFiles call and walks the resulting transfers. The logger is optional: every call on it is
 * guarded by a null check, and the finally block writes the end debug symbol even when an
 * exception propagates. Failures from opening, transferring or Check reach the caller as
 * exceptions, while per-transfer error text is gathered into ErrorMessage.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using WinSCP;

namespace PelroRio.BL.Profiling
{
    internal class SFTPHelper
    {
        /// <summary>
        /// Returns the destination path of each transfer in the result. ErrorMessage is the
        /// concatenated error text of those transfers, and stays empty when none reported an error.
        /// </summary>
        internal static List<string> DownloadFile(string FTPServerName, int PortNum, string FTPUserName, string FTPUserPasswordCipher, string HostKey, string PrivateKeyFilePath, string FQPathOfRemoteFile, string FQPathOfLocalFile, InterfaceLogger logger, out string ErrorMessage)
        {
            try
            {
                // Set before any work so the out parameter already has a value when the method
                // returns normally.
                ErrorMessage = string.Empty;

                if (logger != null) { logger.WriteMethodBeginDebugSymbol(); }

                SessionOptions sessionOptions;
                List<string> savedFiles = new List<string>();


      

                if (logger != null)
                {
                    // Logs the inputs as received, before the key-file check below can blank the
                    // key path; the password is not part of this message.
                    logger.LogDebugMessage(string.Format("INTMAP parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ",
                                                    Protocol.Sftp.ToString(),
                                                    FTPServerName,
                                                    FTPUserName,
                                                    PortNum,
                                                    HostKey,
                                                    PrivateKeyFilePath
                                                    )
                                          );
                }


                if (logger != null) { logger.LogDebugMessage("Begin create SessionOptions object"); }
                // The private key path is used only if a file exists there; otherwise it is set to
                // an empty string, leaving the decrypted password as the credential.
                sessionOptions = new SessionOptions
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

                    // Logged again after construction so the effective key path, which is empty
                    // when the file was missing, can be compared with the input logged above.
                    logger.LogDebugMessage(string.Format("SessionOptions parameters: Protocol={0},HostName={1},UserName={2},PortNo={3},SshHostKeyFingerprint={4},SshPrivateKeyPath={5} ",
                                                    sessionOptions.Protocol.ToString(),
                                                    sessionOptions.HostName,
                                                    sessionOptions.UserName,
                                                    sessionOptions.PortNumber,
                                                    sessionOptions.SshHostKeyFingerprint,
                                                    sessionOptions.SshPrivateKeyPath
                                                    )
                                          );
                }

                if (logger != null) { logger.LogDebugMessage("Begin create Sesssion object"); }
                // The using block disposes the session, which closes the connection even if
                // GetFiles or Check throws.
                using (Session session = new Session())
                {
                    session.Open(sessionOptions);
                    if (logger != null) { logger.LogDebugMessage("Sesssion opened"); }

                    TransferOptions transferOptions = new TransferOptions();
                    // Binary mode copies the bytes unchanged, with no line-ending conversion.
                    transferOptions.TransferMode = TransferMode.Binary;
                    if (logger != null) { logger.LogDebugMessage("TransferOptions.TransferMode = " + transferOptions.TransferMode.ToString()); }

                                       

                    // Relative remote paths are made absolute from the server root, so
                    // inbox/users.csv becomes /inbox/users.csv. A path that already starts with a
                    // slash is left as it is, and a null path throws here.
                    if (!FQPathOfRemoteFile.StartsWith("/"))
                    {
                        FQPathOfRemoteFile = "/" + FQPathOfRemoteFile;
                    }
                    
                    if (logger != null) { logger.LogDebugMessage("Remote file path = " + FQPathOfRemoteFile); }
                    if (logger != null) { logger.LogDebugMessage("Local file path = " + FQPathOfLocalFile); }

                    if (logger != null) { logger.LogDebugMessage("Begin download"); }
                    // The third argument, false, leaves the remote files in place after the
                    // download.
                    TransferOperationResult transferResult = session.GetFiles(FQPathOfRemoteFile, FQPathOfLocalFile, false, transferOptions);

                    if (logger != null) { logger.LogDebugMessage("End download"); }
                    
                    // Check throws if the operation recorded a failure, so the loop below runs
                    // only after it passes.
                    transferResult.Check();

                    if (logger != null) { logger.LogDebugMessage("Transfer result checked"); }

                    StringBuilder errorMessages = new StringBuilder();
                    // Each transfer's destination is added to the result whether or not it carries
                    // an error, and error texts are appended with no separator.
                    foreach (TransferEventArgs transfer in transferResult.Transfers)
                    {
                        if (transfer.Error != null)
                        {
                            errorMessages.Append(transfer.Error.ToString());
                        }

                        savedFiles.Add(transfer.Destination);

                        if (logger != null) { logger.LogDebugMessage(string.Format("[{0}] downloaded to [{1}] succeeded", transfer.FileName, transfer.Destination)); }
                    }
                    ErrorMessage = errorMessages.ToString();

                }
                return savedFiles;

            } catch (Exception)
            {

                throw;
            } 
            finally { if (logger != null) { logger.WriteMethodEndDebugSymbol(); } }
        }

        /// <summary>
        /// The user ID and cipher text are paired under the Other context, and the same context
        /// must be used to decrypt.
        /// </summary>
        private static string DecryptSecret(string userID, string secret)
        {
            try
            {
                PELRORIO_ED_PROCESSOR encDecProcessor = new PELRORIO_ED_PROCESSOR(
                                                                    PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(
                                                                                                    userID,
                                                                                                    secret,
                                                                                                    PelroRioCyptoContext.Other
                                                                                                    )
                                                                    );
                // The decrypted value is returned as is, and DownloadFile uses it directly as the
                // SFTP password.
                return encDecProcessor.Get_Decrypted_Val(PelroRioCyptoContext.Other);
            }
            catch (Exception)
            {
                throw;
            }

        }



    }
}
