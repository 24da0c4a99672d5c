using PelroRio.Services.Interface.DataContracts;
using System;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Threading;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.Interface.Service
{
    internal class FTPExport
    {
        private Logger oLogger;

        internal FTPExport(Logger iLogger)
        {
            oLogger = iLogger;
        }
        internal bool Export(INTMAP_Settings oIntMap, string targetContent, string targetFileName)
        {
            try
            {
                FtpWebRequest ftpRequest = null;
                bool retVal = false;
                string filename = Path.GetFileName(targetFileName);
                // The file keeps its own name in the configured remote folder.
                ftpRequest = WebRequest.Create(new Uri(string.Format("ftp://{0}/{1}/{2}", oIntMap.PelroRio_FTP_Settings.HostName, oIntMap.PelroRio_FTP_Settings.Remote_Folder, filename))) as FtpWebRequest;
                ftpRequest.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = true;
                // The password is the FTP settings' cipher, decrypted with the user name as key.
                ftpRequest.Credentials = new NetworkCredential(oIntMap.PelroRio_FTP_Settings.UserName, new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(oIntMap.PelroRio_FTP_Settings.UserName, oIntMap.PelroRio_FTP_Settings.Password.ToString(), PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other)).Get_Decrypted_Val());
                using (FileStream fs = File.OpenRead(targetFileName))
                {
                    // The whole file is read into memory before upload, so size is limited by
                    // available memory.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();
                    Stream requestStream = ftpRequest.GetRequestStream();
                    requestStream.Write(buffer, 0, buffer.Length);
                    requestStream.Flush();
                    requestStream.Close();
                }
                retVal = true;
                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function will take a https-sftp utility from CoreFTP and will use this application to push the file into the FTP folder
        /// </summary>
        /// <param name="FullyQualifiedPathOfFTPApplication">The application used to connect to the server</param>
        /// <param name="FTPServerUrl">Url of the sftp server</param>
        /// <param name="FTPTargetFolder">Full qualified path of the target folder</param>
        /// <param name="FullyQualifiedPathOfSourceFile">Source file location which to be uploaded into FTP</param>
        /// <param name="FullyQualifiedPathOfFTPLogFile">The log file params used by the CoreFTP application</param>
        /// <param name="FullyQualifiedPathOfFTPStatusLogFile">Te log file params used by the CoreFTP application</param>
        /// <param name="FTP_File_Upload_Wait_Time_InMilliSeconds">For how long the thread should wait in milisec, to sure that the file has been uploaded</param>
        /// <returns></returns>
        internal bool ExportFileViaSFTP(string FullyQualifiedPathOfFTPApplication, string FTPServerUrl, 
                                        string FTPTargetFolder, string FullyQualifiedPathOfSourceFile, 
                                        string FullyQualifiedPathOfFTPLogFile, string FullyQualifiedPathOfFTPStatusLogFile,
                                        string FTP_File_Upload_Wait_Time_InMilliSeconds)
        {
            // Runs an external SFTP command-line tool, waits for it at most the configured time,
            // and judges success only from its status log.
            ProcessStartInfo sSourceopts = null;
            Process CMD = null;
            try
            {
                sSourceopts = new ProcessStartInfo();
                CMD = new Process();
                if (string.IsNullOrEmpty(FTP_File_Upload_Wait_Time_InMilliSeconds))
                {
                    // With no wait configured, the call waits at most 300000 ms (5 minutes) for
                    // the upload to finish.
                    FTP_File_Upload_Wait_Time_InMilliSeconds = "300000";
                }
                if (string.IsNullOrEmpty(FullyQualifiedPathOfFTPApplication))
                {
                    FullyQualifiedPathOfFTPApplication = @"C:\PROGRAM FILES\COREFTP\COREFTP.EXE";
                }

                sSourceopts.CreateNoWindow = false;
                sSourceopts.UseShellExecute = false;
                sSourceopts.FileName = FullyQualifiedPathOfFTPApplication;
                sSourceopts.WindowStyle = ProcessWindowStyle.Hidden;
                sSourceopts.Arguments = string.Format(@"-s -O -u """ + FullyQualifiedPathOfSourceFile + @""" -site " + FTPServerUrl + " -p /" + FTPTargetFolder + @"/ -O -output """ + FullyQualifiedPathOfFTPStatusLogFile + @""" -log """ + FullyQualifiedPathOfFTPLogFile + @"""");

                //process start, and wait at most the configured time for it to upload the file
                if (File.Exists(FullyQualifiedPathOfFTPStatusLogFile))
                {
                    File.Delete(FullyQualifiedPathOfFTPStatusLogFile);
                }
                using (Process StartedProcess = Process.Start(sSourceopts))
                {
                    if (!StartedProcess.WaitForExit(Convert.ToInt32(FTP_File_Upload_Wait_Time_InMilliSeconds)))
                        return false;
                }

                // CMD was never started, so closing it does not affect the tool's process.
                CMD.Close();

                if (File.Exists(FullyQualifiedPathOfFTPStatusLogFile))
                {
                    // Create file info object and store file path
                    FileInfo fileInfoObj = new FileInfo(FullyQualifiedPathOfFTPStatusLogFile);
                    // Success means only that the status log exists and is not empty; its content
                    // is not checked.
                    return fileInfoObj.Length > 0;
                }
                else
                {
                    return false;
                }

            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
    }

}
