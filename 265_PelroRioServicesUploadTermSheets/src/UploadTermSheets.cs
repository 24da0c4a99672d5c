/*
 * Exposes two WCF operations that push a term sheet file to an SFTP server through WinSCP.
 * UploadSFTPFileByWinSCP starts from an RFQ ID: it checks the deal's payoff against an
 * entity-level allow list and finds the local file, or rebuilds it from stored document bytes into
 * a temporary file. It then builds the remote name, uploads the file and deletes any temporary
 * copy. UploadFileBySFTP uploads a caller-given file into a configured folder. Both operations
 * read connection settings from the database on each call and report failures as false after
 * logging them.
 */
using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using WinSCP;
using TransferMode = WinSCP.TransferMode;
using System.Data;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UploadTermSheets
{
    /// <summary>
    /// Both operations return true only after WinSCP reports the transfer as successful.
    /// </summary>
    [ServiceContract]
    public interface IUploadTermSheets
    {
        [OperationContract]
        bool UploadSFTPFileByWinSCP(string rfqid);

        [OperationContract]
        bool UploadFileBySFTP(string FileLocation, string FileName);

    }


    public class UploadTermSheets : IUploadTermSheets
    {
        private Logger oLogger;
        private DB_UploadTermSheets oDBFunctions;

        /// <summary>
        /// oLogger is still null at this point, so InitializeClassObject always builds a new
        /// logger, which is then shared with the data access object.
        /// </summary>
        public UploadTermSheets()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDBFunctions = new DB_UploadTermSheets(oLogger);
        }


        /// <summary>
        /// Returns false at the first missing value or FALSE setting. Exceptions from the lookups,
        /// the regeneration or the transfer are caught, logged, and turned into false.
        /// </summary>
        public bool UploadSFTPFileByWinSCP(string rfqid)
        {

            string filename;
            string filelocation=string.Empty;
            string strOutputExtension = string.Empty;
            bool isFileNotPresentLocally = false;
           try
            {
                

                // The entity ID selects which entity-specific payoff allow list is read next.
                long EntityId = oDBFunctions.DB_GetEntityIDFromRFQID(rfqid);
                oLogger.LogInformationMessage("Entity ID:" + EntityId.ToString() + " successfully fetched for RFQ ID:" + rfqid);

                string Payoffs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_AllowedPayoffsForAvaloqTermsheetSFTP", EntityId, "");

                ///Fetch Payoff
                string Payoff = oDBFunctions.DB_GetPayoffFromRFQID(rfqid);
                oLogger.LogInformationMessage("Payoff:" + Payoff + " successfully fetched for RFQ ID:" + rfqid);

                // Case-insensitive substring test. With the list AUTOCALL,FCN, the payoff FCN
                // passes, and CALL also passes because it is part of AUTOCALL. An empty payoff is
                // contained in every list.
                if (Payoffs.ToUpper().Contains(Payoff.ToUpper()))
                {
                    oLogger.LogInformationMessage("Attempting SFTP for Payoff:" + Payoff + " and RFQ ID:" + rfqid);

                    //fetch filelocation
                    filelocation = oDBFunctions.DB_GetFileLocation(rfqid);
                    // The stored location is a full file path, and it is used as the upload source
                    // when that file exists.
                    if (filelocation == null || filelocation == "")
                    {
                        oLogger.LogErrorMessage("Error in function 'UploadSFTPFileByWinSCP'. File Location not found. ");
                        return false;
                    }

                    //Check fileLocation exists
                    if (File.Exists(filelocation) == false)
                    {
                        // The local file is missing, so the document is rebuilt from the stored
                        // bytes for the note master ID and the event code held in Common_Data,
                        // then written into the same folder.
                        oLogger.LogErrorMessage("Termsheet generation using DocGen Tracking table started.");
                        string noteMasterID = oDBFunctions.DB_GetNoteMasterIDFromRFQID(rfqid);
                        DCDocgenTrackingImage[] _DocgenTrackingDetails = new DCDocgenTrackingImage[1];
                        string strEventCode = oDBFunctions.DB_GetSFTPDetails("FinalTermsheetEventCode");
                        _DocgenTrackingDetails = DB_GetDocBody("", noteMasterID, "", "", strEventCode);
                        char c = '\\';
                        // Keeps only the folder: D:\TS\old.pdf becomes D:\TS, and the stored
                        // target file name is appended next. A path with no backslash makes
                        // Substring throw, which the outer catch turns into false.
                        filelocation = filelocation.Substring(0, filelocation.LastIndexOf(c));
                        oLogger.LogInformationMessage("File Location  is :" + filelocation);
                        // Only the first element is used. A null result returns false before
                        // anything is written.
                        if (_DocgenTrackingDetails != null)
                        {
                            filelocation = filelocation+ "\\" + _DocgenTrackingDetails[0].TargetFileName;
                            oLogger.LogInformationMessage("File Location after appending target file name is :" + filelocation);
                            File.WriteAllBytes(filelocation, _DocgenTrackingDetails[0].GeneratedFileBytes);
                            // Set only after the write succeeds, so the finally block deletes only
                            // this regenerated copy and never a file that already existed.
                            isFileNotPresentLocally = true;


                            oLogger.LogErrorMessage("Termsheet generated at " + filelocation + " using DocGen Tracking table");
                            if (File.Exists(filelocation) == false)
                            {
                                oLogger.LogErrorMessage("Error in function 'UploadSFTPFileByWinSCP'. File does not exist at location: " + filelocation);
                                return false;
                            }
                        }
                        else
                            return false;

                        // The extension is set only on the regeneration path. When the original
                        // file exists, it stays empty and the stored file name is used as is.
                        strOutputExtension = _DocgenTrackingDetails[0].OutPutExtension;

                    }

                    //fetch FileName
                    filename = oDBFunctions.DB_GetFilename(rfqid);
                    if (filename == null || filename == "")
                    {
                        oLogger.LogErrorMessage("Error in function 'UploadSFTPFileByWinSCP'. File Name not found. ");
                        return false;
                    }
                    // For example, TS_1234 plus .pdf gives TS_1234.pdf, which PutFiles uses as the
                    // remote path.
                    filename = filename + strOutputExtension;
                    oLogger.LogInformationMessage("Updated Termsheet File Name is :" + filename);

                    // Setup session options
                    SessionOptions sessionOptions = new SessionOptions
                    {
                        Protocol = Protocol.Sftp,
                        HostName = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_HostName"),
                    };

                    // Each connection setting comes from Common_Data, and the value FALSE in any
                    // letter case aborts with false. A missing row gives null, whose ToUpper
                    // throws, and the catch turns that into false.
                    if (sessionOptions.HostName.ToUpper() == "FALSE")
                        return false;
                    sessionOptions.UserName = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_Username");
                    if (sessionOptions.UserName.ToUpper() == "FALSE")
                        return false;

                    string Password = oDBFunctions.DB_GetConfigSettings("Set_Avaloq_SFTP_Password");
                    // Password authentication is added only when the Config_Settings switch reads
                    // YES in any case; otherwise only the private key settings are applied.
                    if (Password.ToUpper() == "YES")
                    {
                        sessionOptions.Password = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_Password");
                        if (sessionOptions.Password.ToUpper() == "FALSE")
                            return false;

                    }

                    string path = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_SshPrivateKeyPath");
                    sessionOptions.SshPrivateKeyPath = path;
                    if (sessionOptions.SshPrivateKeyPath.ToUpper() == "FALSE")
                        return false;
                    sessionOptions.PrivateKeyPassphrase = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_PrivateKeyPassphrase");
                    if (sessionOptions.PrivateKeyPassphrase.ToUpper() == "FALSE")
                        return false;
                    sessionOptions.SshHostKeyFingerprint = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_SshHostKeyFingerprint");
                    if (sessionOptions.SshHostKeyFingerprint.ToUpper() == "FALSE")
                        return false;

                    // Disposing the session closes the connection even when the transfer throws.
                    using (Session session = new Session())
                    {
                        // Connect
                        session.Open(sessionOptions);
                        // Upload files
                        TransferOptions transferOptions = new TransferOptions();
                        // Binary mode sends the bytes unchanged, with no line-ending conversion.
                        transferOptions.TransferMode = TransferMode.Binary;


                        // remove is false, so the local file stays in place. Check then throws if
                        // any transfer failed, and the catch reports that as false.
                        TransferOperationResult transferResult = session.PutFiles(filelocation, filename, false, transferOptions);

                        // Throw on any error
                        transferResult.Check();

                        // Print results
                        foreach (TransferEventArgs transfer in transferResult.Transfers)
                        {
                            oLogger.LogInformationMessage("Upload of " + transfer.FileName + " succeeded for RFQID: " + rfqid);
                        }
                    }
                    return true;
                }
                // Reached only when the payoff is not in the allow list.
                oLogger.LogErrorMessage("Payoff of RFQ ID:" + rfqid + " is " + Payoff + " Termsheet will not be SFTP'd to Avaloq.");
                return false;

            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error in function 'UploadSFTPFileByWinSCP' " + ex.ToString());
                return false;
            }
            finally
            {
                // Runs after every return and exception; at this point filelocation holds the
                // regenerated path.
                if (isFileNotPresentLocally)
                {
                    File.Delete(filelocation);
                }
            }
        }

        /// <summary>
        /// Uploads one caller-supplied file to the configured folder, using the same connection
        /// settings as UploadSFTPFileByWinSCP. It returns false for null arguments, a missing
        /// folder setting, or a name that climbs out of the folder.
        /// </summary>
        public bool UploadFileBySFTP(string FileLocation, string FileName)
        {

            try
            {
                ////fetch directory_path to SFTP from db
                string Avaloq_Folder = oDBFunctions.DB_GetSFTPDetails("MTM_SFTP_FolderName");
                // The folder is joined to the file name without a separator, so the setting must
                // end with one: /in/ plus ts.pdf gives /in/ts.pdf.
                if (Avaloq_Folder == null || Avaloq_Folder == "")
                {
                    oLogger.LogErrorMessage("Error in function 'UploadSFTPFileByWinSCP'. Folder Name to SFTP not found. ");
                    return false;
                }

                if (FileLocation == null)
                {
                    oLogger.LogErrorMessage("Error in function 'UploadSFTPFileByWinSCP'. File Location not found. ");
                    return false;
                }

                // Only null is rejected here; an empty name passes this check.
                if (FileName == null)
                {
                    oLogger.LogErrorMessage("Error in function 'UploadSFTPFileByWinSCP'. File Name not found. ");
                    return false;
                }

                if (!StaysInFolder(FileName))
                {
                    oLogger.LogErrorMessage("Error in function 'UploadFileBySFTP'. File Name must not leave the SFTP folder: " + FileName);
                    return false;
                }

                // Setup session options
                SessionOptions sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_HostName"),
                };

                if (sessionOptions.HostName.ToUpper() == "FALSE")
                    return false;
                sessionOptions.UserName = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_Username");
                if (sessionOptions.UserName.ToUpper() == "FALSE")
                    return false;

                string Password = oDBFunctions.DB_GetConfigSettings("Set_Avaloq_SFTP_Password");
                if (Password.ToUpper() == "YES")
                {
                    sessionOptions.Password = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_Password");
                    if (sessionOptions.Password.ToUpper() == "FALSE")
                        return false;

                }

                string path = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_SshPrivateKeyPath");
                sessionOptions.SshPrivateKeyPath = path;
                if (sessionOptions.SshPrivateKeyPath.ToUpper() == "FALSE")
                    return false;
                sessionOptions.PrivateKeyPassphrase = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_PrivateKeyPassphrase");
                if (sessionOptions.PrivateKeyPassphrase.ToUpper() == "FALSE")
                    return false;
                sessionOptions.SshHostKeyFingerprint = oDBFunctions.DB_GetSFTPDetails("EQC_Avaloq_SFTP_SshHostKeyFingerprint");
                if (sessionOptions.SshHostKeyFingerprint.ToUpper() == "FALSE")
                    return false;

                using (Session session = new Session())
                {
                    // Connect
                    session.Open(sessionOptions);
                    // Upload files
                    TransferOptions transferOptions = new TransferOptions();
                    transferOptions.TransferMode = TransferMode.Binary;

                    // Same transfer as on the RFQ path, but into the configured folder; the source
                    // file is kept.
                    TransferOperationResult transferResult = session.PutFiles(FileLocation, Avaloq_Folder + FileName, false, transferOptions);

                    // Throw on any error
                    transferResult.Check();

                    // Print results
                    foreach (TransferEventArgs transfer in transferResult.Transfers)
                    {
                        oLogger.LogInformationMessage("Upload of " + transfer.FileName + " succeeded");
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UploadFileBySFTP' " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Splits on both slash kinds and rejects the name when any trimmed segment is exactly
        /// "..". So a/../b fails, while ..b or a name with no separators passes.
        /// </summary>
        private static bool StaysInFolder(string name)
        {
            foreach (string part in name.Split('/', '\\'))
            {
                if (part.Trim() == "..")
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Converts the data layer's table through the ToList extension and returns null when no
        /// table comes back. Failures are logged with their stack trace and rethrown; inside
        /// UploadSFTPFileByWinSCP, its catch turns them into false.
        /// </summary>
        public DCDocgenTrackingImage[] DB_GetDocBody(string TokenId, string PrimaryTransactionNumber, string SecondaryTransactionNumber, string TertiaryTransactionNumber, string EventCode)
        {
            try
            {
                oLogger.LogDebugMessage("START : Get Document Body");
                DataTable dt = null;
                dt = oDBFunctions.DBGetDocBody(TokenId, PrimaryTransactionNumber, SecondaryTransactionNumber, TertiaryTransactionNumber, EventCode);
                if (dt != null)
                {
                    return dt.ToList<DCDocgenTrackingImage>().ToArray();
                }
                else
                {
                    oLogger.LogInformationMessage("No Entry found in Docgen Tracking Table for Notemaster ID:" + PrimaryTransactionNumber);
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.StackTrace.ToString());
                throw ex;
            }
            finally
            {
                // The START and END debug lines bracket every call, including calls that fail.
                oLogger.LogDebugMessage("END : Get Document Body");
            }
        }
    }
}
