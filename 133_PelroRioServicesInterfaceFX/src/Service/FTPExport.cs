/*
 * Uploads one local file to an FTP server over a binary, passive-mode request, naming the remote
 * file after the local one inside the configured remote folder. The whole file is read into memory
 * and sent through the request stream in one write. Any exception, from a missing file to a
 * refused login, makes the method return false instead of throwing.
 */
using System;
using System.Net;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.Services.InterfaceFX.DataContracts;


namespace PelroRio.Services.InterfaceFX.Service
{
    class FTPExport
    {

        /// <summary>
        /// To Export the file to FTP / SFTP
        /// </summary>
        public bool Export(INTMAP_Settings oIntMap ,string targetContent, string targetFileName)
        {

            string Server_FileName = string.Empty;
            string Local_File_Name = string.Empty;
            string Status = string.Empty;
            bool _Status = false ; 

            try
            {
                _Status = false;
                // The file keeps its own name in the configured remote folder.
                Server_FileName = System.IO.Path.GetFileName(targetFileName);

                // The URI joins host, remote folder and bare file name with slashes, so a target
                // of C:\tmp\a.csv with folder out is stored as out/a.csv on the host.
                FtpWebRequest request =  (FtpWebRequest)WebRequest.Create(new Uri   (String.Format("ftp://{0}/{1}/{2}", oIntMap.PelroRio_FTP_Settings.HostName , oIntMap.PelroRio_FTP_Settings.Remote_Folder, Server_FileName)));
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.UseBinary = true;
                request.UsePassive = true;
                // KeepAlive leaves the control connection open for reuse after this upload.
                request.KeepAlive = true;


                // The password is the FTP settings' cipher, decrypted with the user name as key.
                request.Credentials = new NetworkCredential(
                                                               oIntMap.PelroRio_FTP_Settings.UserName,
                                                               new PELRORIO_ED_PROCESSOR( PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject (oIntMap.PelroRio_FTP_Settings.UserName, 
                                                                                                         oIntMap.PelroRio_FTP_Settings.Password.ToString() , 
                                                                                                         PelroRioCyptoContext.Other)).Get_Decrypted_Val()
                                                           );

                using (System.IO.FileStream stream = System.IO.File.OpenRead(targetFileName))
                {

                    // The buffer is sized from the stream length, so the entire file is held in
                    // memory at once.
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, buffer.Length);
                    stream.Close();
                    // Opening the request stream is where the server connection and upload start;
                    // a login or path failure throws here and gives false.
                    System.IO.Stream Reqstream = request.GetRequestStream();
                    Reqstream.Write(buffer, 0, buffer.Length);
                    Reqstream.Flush();
                    Reqstream.Close();
                }

                _Status = true; 

            }
            catch (System.Exception)
            {
                _Status = false;
            }
            return _Status; 
        }

    }

     
}
