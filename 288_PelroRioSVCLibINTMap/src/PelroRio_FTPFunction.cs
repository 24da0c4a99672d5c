/*
 * Uploads, downloads, lists, deletes and renames files on an FTP server through FtpWebRequest;
 * archiving is a rename of the remote file to an archive path. Connection settings and paths are
 * held in properties, and several of their setters add a missing leading or trailing separator.
 * Each operation has a chain of overloads that fill missing arguments from those properties and
 * end in one full overload that does the work. A full overload builds the URL by joining server,
 * port, folder and file, turns backslashes into '/', sets credentials only when both user name and
 * password are non-empty, and sends one request. Failures reach the caller as exceptions, except
 * in the shorter directory-list overloads, which return PS_Unsuccessful.
 */
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Net;

namespace PelroRio.SVCLib.INTMap
{
    /// <summary>
    /// Holds one set of FTP settings and paths. Each full overload creates a fresh FtpWebRequest,
    /// so properties can be changed between calls without affecting earlier requests.
    /// </summary>
    public class PelroRio_FTPFunction
    {

        // To Manager ftp Public Function
        private string _ServerName;
        /// <summary>
        /// User name and password are used as a pair. Credentials are attached only when both are
        /// non-empty, so setting just one leaves the request on FtpWebRequest's default logon.
        /// </summary>
        private string _UserName;

        private string _UserPassword;
        /// <summary>
        /// The port is kept as text. If it is blank or only spaces, most full overloads leave the
        /// ':port' part out of the URL, but the listing always inserts ':' followed by this value.
        /// </summary>
        private string _Port;
        private string _LocalFileName;
        /// <summary>
        /// Once set through its property, this ends in a separator, so it can be joined directly to
        /// a file name when the local file is read or written.
        /// </summary>
        private string _LocalFolderName;

        /// <summary>
        /// Stored with a leading separator. When blank it reads back as '/' plus the local file
        /// name, so a transfer with no explicit remote name reuses the local one.
        /// </summary>
        private string _FTPTargetFileName;
        private string _FTPTargetFolderName;
        private bool _FTPGetFileList;
        private string _FileExtension;
        /// <summary>
        /// Rename target used by the parameterless RenameFile.
        /// </summary>
        private string _FTPNewRenameFileName;
        /// <summary>
        /// Once set through its property, this ends in a separator and is put in front of the
        /// archive file name to form the rename target.
        /// </summary>
        private string _ArchiveFolder;

        private string _ArchiveFileName;
        /// <summary>
        /// Every string starts as empty rather than null, so the Trim calls in the getter and the
        /// full overloads work before anything is assigned. Only the port gets a value, "21".
        /// </summary>
        public PelroRio_FTPFunction()
        {
            _ServerName = "";
            _UserName = "";
            _UserPassword = "";
            _Port = Conversions.ToString(21);
            _LocalFileName = "";
            _LocalFolderName = "";
            _FTPTargetFileName = "";
            _FTPTargetFolderName = "";
            _FTPGetFileList = false;
            _FileExtension = "";
            _FTPNewRenameFileName = "";
            _ArchiveFolder = "";
            _ArchiveFileName = "";
        }

        public string Port
        {
            get
            {
                return _Port;
            }

            set
            {
                _Port = value;
            }
        }

        public string UserPassword
        {
            get
            {
                return _UserPassword;
            }

            set
            {
                _UserPassword = value;
            }
        }

        public string UserName
        {
            get
            {
                return _UserName;
            }

            set
            {
                _UserName = value;
            }
        }

        public string ServerName
        {
            get
            {
                return _ServerName;
            }

            set
            {
                _ServerName = value;
            }
        }

        public string LocalFileName
        {
            get
            {
                return _LocalFileName;
            }

            set
            {
                _LocalFileName = value;
            }
        }

        public string LocalFolderName
        {
            get
            {
                return _LocalFolderName;
            }

            set
            {
                // Empty stays empty, and the local path is then just the file name, taken relative
                // to the working directory. Otherwise a backslash is appended unless the value
                // already ends in '/' or '\': 'C:\out' becomes 'C:\out\', while 'C:\out\' is kept.
                if (Operators.CompareString(value, "", true) != 0)
                {
                    if (Operators.CompareString(Strings.Right(value, 1), "/", true) == 0 | Operators.CompareString(Strings.Right(value, 1), @"\", true) == 0)
                    {
                        _LocalFolderName = value;
                    }
                    else
                    {
                        _LocalFolderName = value + @"\";
                    }
                }
                else
                {
                    _LocalFolderName = value;
                }
            }
        }

        public string FTPTargetFileName
        {
            get
            {
                // A target name that is empty or only spaces yields '/' plus the current
                // LocalFileName, so local 'a.txt' gives '/a.txt'. IIf evaluates both branches and
                // returns an object, which is converted back to a string.
                return Conversions.ToString(Interaction.IIf(Operators.CompareString(_FTPTargetFileName.Trim(), "", true) == 0, "/" + _LocalFileName, _FTPTargetFileName));
            }

            set
            {
                // A non-empty value is made to start with a separator, so it can follow the folder
                // directly in the URL: 'a.txt' becomes '/a.txt'. A value like '\a.txt' is kept,
                // and its backslash later becomes '/'. An empty value is stored as is, which lets
                // the getter fall back to the local name.
                if (Operators.CompareString(value, "", true) != 0)
                {
                    if (Operators.CompareString(Strings.Left(value, 1), @"\", true) == 0 | Operators.CompareString(Strings.Left(value, 1), "/", true) == 0)
                    {
                        _FTPTargetFileName = value;
                    }
                    else
                    {
                        _FTPTargetFileName = "/" + value;
                    }
                }
                else
                {
                    _FTPTargetFileName = value;
                }
            }
        }

        public string FTPTargetFolderName
        {
            get
            {
                return _FTPTargetFolderName;
            }

            set
            {
                // Uses the same leading-separator rule as the target file name but adds no
                // trailing one. 'in' becomes '/in', and the file name's own leading '/' separates
                // the two in the URL, giving '/in/a.txt'.
                if (Operators.CompareString(value, "", true) != 0)
                {
                    if (Operators.CompareString(Strings.Left(value, 1), @"\", true) == 0 | Operators.CompareString(Strings.Left(value, 1), "/", true) == 0)
                    {
                        _FTPTargetFolderName = value;
                    }
                    else
                    {
                        _FTPTargetFolderName = "/" + value;
                    }
                }
                else
                {
                    _FTPTargetFolderName = value;
                }
            }
        }

        public bool FTPGetFileList
        {
            get
            {
                return _FTPGetFileList;
            }

            set
            {
                _FTPGetFileList = value;
            }
        }

        public string FileExtension
        {
            get
            {
                return _FileExtension;
            }

            set
            {
                _FileExtension = value;
            }
        }

        public string FTPNewRenameFileName
        {
            get
            {
                return _FTPNewRenameFileName;
            }

            set
            {
                _FTPNewRenameFileName = value;
            }
        }

        public string ArchiveFolder
        {
            get
            {
                return _ArchiveFolder;
            }

            set
            {
                // Appends '/' rather than the backslash used for the local folder, unless the
                // value already ends in either separator, because the result is part of a
                // server-side rename target: 'arc' becomes 'arc/'.
                if (Operators.CompareString(value, "", true) != 0)
                {
                    if (Operators.CompareString(Strings.Right(value, 1), @"\", true) == 0 | Operators.CompareString(Strings.Right(value, 1), "/", true) == 0)
                    {
                        _ArchiveFolder = value;
                    }
                    else
                    {
                        _ArchiveFolder = value + "/";
                    }
                }
                else
                {
                    _ArchiveFolder = value;
                }
            }
        }

        public string ArchiveFileName
        {
            get
            {
                return _ArchiveFileName;
            }

            set
            {
                _ArchiveFileName = value;
            }
        }

        /// <summary>
        /// Each shorter PutFile overload takes the arguments it lacks from the properties and
        /// forwards everything to the eight-argument overload.
        /// </summary>
        public Core_Const.ProcessStatus PutFile()
        {
            return PutFile(LocalFolderName, LocalFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        /// <summary>
        /// Folder and file passed here do not go through the property setters. The folder must
        /// therefore already end in a separator, because the local path is plain concatenation.
        /// </summary>
        public Core_Const.ProcessStatus PutFile(string LocalFolderName, string LocalFileName)
        {
            return PutFile(LocalFolderName, LocalFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus PutFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName)
        {
            return PutFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus PutFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName, string I_FTPTargetFileName)
        {
            return PutFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, I_FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus PutFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName, string I_FTPTargetFileName, string I_FTPServerName)
        {
            return PutFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, I_FTPTargetFileName, I_FTPServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus PutFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName, string I_FTPTargetFileName, string I_FTPServerName, string I_FTPUserName, string I_FTPUserPassword)
        {
            return PutFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, I_FTPTargetFileName, I_FTPServerName, I_FTPUserName, I_FTPUserPassword, Port);
        }

        /// <summary>
        /// Reads the whole local file into memory and writes it in one piece to the request stream
        /// of a STOR command. It returns PS_Successful when it finishes; every failure leaves
        /// through the catch instead.
        /// </summary>
        public Core_Const.ProcessStatus PutFile(string LocalFolderName, string SourceFileName, string FTPTargetFolderName, string FTPTargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword, string FTPPort)
        {
            try
            {
                if (Operators.CompareString(FTPPort.Trim(), "", true) != 0)
                {
                    FTPServerName = FTPServerName + ":" + FTPPort + FTPTargetFolderName + FTPTargetFileName;
                }
                else
                {
                    FTPServerName = FTPServerName + FTPTargetFolderName + FTPTargetFileName;
                }

                // Turns every backslash in the assembled URL into '/', so folder or file values
                // stored with a leading backslash still give a usable path.
                FTPServerName = Strings.Replace(FTPServerName, @"\", "/", 1, -1, CompareMethod.Text);
                FtpWebRequest __Request = (FtpWebRequest)WebRequest.Create(FTPServerName);
                // Credentials are attached only if both the user name and the password are
                // non-empty. The non-short-circuit '&' evaluates both comparisons in every case.
                if (Operators.CompareString(FTPUserName, "", true) != 0 & Operators.CompareString(FTPUserPassword, "", true) != 0)
                {
                    __Request.Credentials = new NetworkCredential(FTPUserName, FTPUserPassword);
                }

                // The timeout is in milliseconds and applies to opening the request stream and
                // getting the response; every full overload sets the same value.
                __Request.Timeout = 999999999;
                __Request.Method = "STOR";
                // No separator is inserted between folder and file, so a folder passed without a
                // trailing separator merges into the file name.
                byte[] __FileContents = File.ReadAllBytes(LocalFolderName + SourceFileName);
                // The command runs when the request stream is opened. Closing the stream ends the
                // upload, and no response is read back here.
                var stream = __Request.GetRequestStream();
                stream.Write(__FileContents, 0, __FileContents.Length);
                stream.Close();
                stream.Dispose();
                return Core_Const.ProcessStatus.PS_Successful;
            }
            catch (Exception ex)
            {
                // Only the message is kept, inside a new plain Exception. Callers cannot tell
                // failure kinds apart by type, and no inner exception is attached.
                Exception __Ex = ex;
                throw new Exception(__Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Each shorter GetFile overload takes the arguments it lacks from the properties and ends
        /// in the eight-argument overload.
        /// </summary>
        public Core_Const.ProcessStatus GetFile()
        {
            return GetFile(LocalFolderName, LocalFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus GetFile(string LocalFolderName, string LocalFileName)
        {
            return GetFile(LocalFolderName, LocalFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        /// <summary>
        /// Folder values passed here skip the leading-separator rule of FTPTargetFolderName, so the
        /// caller supplies any separator needed between server, folder and file.
        /// </summary>
        public Core_Const.ProcessStatus GetFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName)
        {
            return GetFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus GetFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName, string I_TargetFileName)
        {
            return GetFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, I_TargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus GetFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName, string I_TargetFileName, string I_FTPServerName)
        {
            return GetFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, I_TargetFileName, I_FTPServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus GetFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName, string I_TargetFileName, string I_FTPServerName, string I_FTPUserName, string I_FTPUserPassword)
        {
            return GetFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, I_TargetFileName, I_FTPServerName, I_FTPUserName, I_FTPUserPassword, Port);
        }

        public Core_Const.ProcessStatus GetFile(string I_LocalFolderName, string I_LocalFileName, string I_FTPTargetFolderName, string I_TargetFileName, string I_FTPServerName, string I_FTPUserName, string I_FTPUserPassword, string port, bool GetFileList)
        {
            return GetFile(I_LocalFolderName, I_LocalFileName, I_FTPTargetFolderName, I_TargetFileName, I_FTPServerName, I_FTPUserName, I_FTPUserPassword, port);
        }

        /// <summary>
        /// Downloads with RETR in binary mode and streams the reply into a local file at folder
        /// plus file name. FileMode.Create overwrites any existing file with that name.
        /// </summary>
        public Core_Const.ProcessStatus GetFile(string LocalFolderName, string LocalFileName, string FTPTargetFolderName, string TargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword, string Port)
        {
            try
            {
                if (Operators.CompareString(Port.Trim(), "", true) != 0)
                {
                    FTPServerName = FTPServerName + ":" + Port + FTPTargetFolderName + TargetFileName;
                }
                else
                {
                    FTPServerName = FTPServerName + FTPTargetFolderName + TargetFileName;
                }

                FTPServerName = Strings.Replace(FTPServerName, @"\", "/", 1, -1, CompareMethod.Text);
                FtpWebRequest __Request = (FtpWebRequest)WebRequest.Create(FTPServerName);
                if (Operators.CompareString(FTPUserName, "", true) != 0 & Operators.CompareString(FTPUserPassword, "", true) != 0)
                {
                    __Request.Credentials = new NetworkCredential(FTPUserName, FTPUserPassword);
                }

                __Request.Method = "RETR";
                __Request.UseBinary = true;
                __Request.Timeout = 999999999;
                // The nested using blocks dispose the file, the response stream and the response
                // even when a read or write throws, before the catch passes the exception on.
                using (var response = (FtpWebResponse)__Request.GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        Conversions.ToString(response.ContentLength);
                        // Copies in chunks of at most 90000 bytes until Read returns 0, which
                        // marks the end of the data. A 200000-byte file read in full chunks takes
                        // passes of 90000, 90000 and 20000 bytes, then 0. A shorter read earlier
                        // only writes fewer bytes.
                        int n = 90000;
                        int bytesRead;
                        byte[] buffer = new byte[n + 1];
                        using (FileStream outStream = new FileStream(LocalFolderName + LocalFileName, FileMode.Create))
                        {
                            do
                            {
                                bytesRead = stream.Read(buffer, 0, n);
                                if (bytesRead > 0)
                                {
                                    outStream.Write(buffer, 0, bytesRead);
                                }
                            } while (bytesRead != 0);
                            outStream.Flush();
                            outStream.Close();
                        }

                        stream.Close();
                    }

                    response.Close();
                }

                return Core_Const.ProcessStatus.PS_Successful;
            }
            catch (Exception ex)
            {
                // Rethrows the original exception object. Unlike the other full overloads, its
                // type reaches the caller, but its stack trace starts again here.
                Exception __Ex = ex;
                throw __Ex;
            }
        }

        /// <summary>
        /// The shorter listing overloads take folder, port and extension filter from the properties
        /// and turn any exception into PS_Unsuccessful. Because FileList is by reference, it keeps
        /// whatever the full overload had assigned before the failure.
        /// </summary>
        public Core_Const.ProcessStatus GetAllDirectoryList(ref string[] FileList)
        {
            try
            {
                return GetAllDirectoryList(ref FileList, ServerName, UserName, UserPassword, FTPTargetFolderName, Port, FileExtension);
            }
            catch (Exception ex)
            {
                Exception __Ex = ex;
                return Core_Const.ProcessStatus.PS_Unsuccessful;
            }
        }

        public Core_Const.ProcessStatus GetAllDirectoryList(ref string[] FileList, string FTPServerName)
        {
            try
            {
                return GetAllDirectoryList(ref FileList, FTPServerName, UserName, UserPassword, FTPTargetFolderName, Port, FileExtension);
            }
            catch (Exception ex)
            {
                Exception __Ex = ex;
                return Core_Const.ProcessStatus.PS_Unsuccessful;
            }
        }

        public Core_Const.ProcessStatus GetAllDirectoryList(ref string[] FileList, string FTPServerName, string FTPUserName, string FTPUserPassword)
        {
            try
            {
                return GetAllDirectoryList(ref FileList, FTPServerName, FTPUserName, FTPUserPassword, FTPTargetFolderName, Port, FileExtension);
            }
            catch (Exception ex)
            {
                Exception __Ex = ex;
                return Core_Const.ProcessStatus.PS_Unsuccessful;
            }
        }

        public Core_Const.ProcessStatus GetAllDirectoryList(ref string[] FileList, string FTPServerName, string FTPUserName, string FTPUserPassword, string FTPTargetFolder)
        {
            try
            {
                return GetAllDirectoryList(ref FileList, FTPServerName, FTPUserName, FTPUserPassword, FTPTargetFolder, Port, FileExtension);
            }
            catch (Exception ex)
            {
                Exception __Ex = ex;
                return Core_Const.ProcessStatus.PS_Unsuccessful;
            }
        }

        /// <summary>
        /// Sends NLST to the folder URL and collects the returned names into FileList. When
        /// FileExtension is given, only names ending in it are kept.
        /// </summary>
        public Core_Const.ProcessStatus GetAllDirectoryList(ref string[] FileList, string FTPServerName, string FTPUserName, string FTPUserPassword, string FTPTargetFolder, string Port, string FileExtension = "")
        {
            FtpWebResponse FTPResponse = null;
            Stream FTPStream = null;
            StreamReader FTPFileReader = null;
            try
            {
                // Convert string user input to net usable string 
                FTPServerName = FTPServerName + ":" + Port + FTPTargetFolder;
                FTPServerName = Strings.Replace(FTPServerName, @"\", "/", 1, -1, CompareMethod.Text);
                FtpWebRequest __Request = (FtpWebRequest)WebRequest.Create(FTPServerName);
                if (Operators.CompareString(FTPUserName, "", true) != 0 & Operators.CompareString(FTPUserPassword, "", true) != 0)
                {
                    __Request.Credentials = new NetworkCredential(FTPUserName, FTPUserPassword);
                }

                __Request.Method = "NLST";
                __Request.Timeout = 999999999;
                __Request.UseBinary = true;
                // GetResponse sends the command and waits for the reply. The names arrive as lines
                // of text in the response stream.
                FTPResponse = (FtpWebResponse)__Request.GetResponse();
                FTPStream = FTPResponse.GetResponseStream();
                FTPFileReader = new StreamReader(FTPStream);
                string FTPFileName = "";
                int n = 0;
                // FileList starts with one empty slot and grows by one element per kept name
                // through CopyArray, which keeps existing entries. Keeping 'a.csv' and then
                // 'b.csv' gives lengths 1 and then 2. With no kept names it stays at length 1 and
                // holds null, so callers should check for that.
                FileList = new string[n + 1];
                do
                {
                    // ReadLine returns null at the end of the data, and that ends the loop at
                    // once. Otherwise the condition at the bottom stops once EndOfStream reports
                    // that no data remains.
                    FTPFileName = FTPFileReader.ReadLine();
                    if (FTPFileName == null)
                    {
                        break;
                    }

                    // With a non-blank extension, a name is kept only if it is non-blank and its
                    // last Len(FileExtension) characters match the extension, ignoring case.
                    // '.csv' keeps 'A.CSV' and drops 'a.txt'. Only the blank check trims the
                    // extension; the comparison uses it as given.
                    if (Operators.CompareString(FileExtension.Trim(), "", true) != 0)
                    {
                        if (Operators.CompareString(FTPFileName.Trim(), "", true) != 0 && Operators.CompareString(Strings.Right(FTPFileName, Strings.Len(FileExtension)).ToUpper(), FileExtension.ToUpper(), true) == 0)
                        {
                            FileList = (string[])Utils.CopyArray(FileList, new string[n + 1]);
                            FileList[n] = FTPFileName;
                            n = n + 1;
                        }
                    }
                    else
                    {
                        // With no filter, every name that is not blank is kept, in the order the
                        // server sent them.
                        if (Operators.CompareString(FTPFileName.Trim(), "", true) != 0)
                        {
                            FileList = (string[])Utils.CopyArray(FileList, new string[n + 1]);
                            FileList[n] = FTPFileName;
                            n = n + 1;
                        }
                    }
                }
                while (!(FTPFileReader.EndOfStream));
                return Core_Const.ProcessStatus.PS_Successful;
            }

            catch (Exception ex)
            {
                Exception __Ex = ex;
                // As in the upload, only the message travels on, in a new plain Exception.
                throw new Exception(__Ex.Message.ToString());
            }
            finally
            {
                // Releases the stream, the reader and the response whether the listing succeeded
                // or failed. Each is checked for null because the failure may happen before it was
                // created.
                if (FTPStream != null)
                {
                    FTPStream.Flush();
                    FTPStream.Dispose();
                }

                if (FTPFileReader != null)
                {
                    FTPFileReader.Dispose();
                }

                if (FTPResponse != null)
                {
                    FTPResponse.Close();
                }
            }
        }

        /// <summary>
        /// Shorter DeleteFile overloads fill folder, file, server, credentials and port from the
        /// properties. The three-argument one goes through the five-argument overload, which then
        /// adds the port.
        /// </summary>
        public Core_Const.ProcessStatus DeleteFile()
        {
            return DeleteFile(FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus DeleteFile(string FTPTargetFolder)
        {
            return DeleteFile(FTPTargetFolder, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus DeleteFile(string FTPTargetFolder, string FTPTargetFileName)
        {
            return DeleteFile(FTPTargetFolder, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus DeleteFile(string FTPTargetFolder, string FTPTargetFileName, string FTPServerName)
        {
            return DeleteFile(FTPTargetFolder, FTPTargetFileName, FTPServerName, UserName, UserPassword);
        }

        public Core_Const.ProcessStatus DeleteFile(string FTPTargetFolder, string FTPTargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword)
        {
            return DeleteFile(FTPTargetFolder, FTPTargetFileName, FTPServerName, FTPUserName, FTPUserPassword, Port);
        }

        /// <summary>
        /// Sends DELE for the file at the built URL. Success means GetResponse returned without
        /// throwing, and the finally block closes that response.
        /// </summary>
        public Core_Const.ProcessStatus DeleteFile(string FTPTargetFolder, string FTPTargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword, string Port)
        {
            FtpWebResponse FTPResponse = null;
            try
            {
                if (Operators.CompareString(Port.Trim(), "", true) != 0)
                {
                    FTPServerName = FTPServerName + ":" + Port + FTPTargetFolder + FTPTargetFileName;
                }
                else
                {
                    FTPServerName = FTPServerName + FTPTargetFolder + FTPTargetFileName;
                }

                FTPServerName = Strings.Replace(FTPServerName, @"\", "/", 1, -1, CompareMethod.Text);
                FtpWebRequest __Request = (FtpWebRequest)WebRequest.Create(FTPServerName);
                if (Operators.CompareString(FTPUserName, "", true) != 0 & Operators.CompareString(FTPUserPassword, "", true) != 0)
                {
                    __Request.Credentials = new NetworkCredential(FTPUserName, FTPUserPassword);
                }

                __Request.Method = "DELE";
                __Request.Timeout = 999999999;
                __Request.UseBinary = true;
                FTPResponse = (FtpWebResponse)__Request.GetResponse();
                return Core_Const.ProcessStatus.PS_Successful;
            }
            catch (Exception ex)
            {
                Exception __Ex = ex;
                throw new Exception(__Ex.Message.ToString());
            }
            finally
            {
                if (FTPResponse != null)
                {
                    FTPResponse.Close();
                }
            }
        }

        /// <summary>
        /// The parameterless form takes the new name from FTPNewRenameFileName. The other short
        /// forms fill the remaining values from the properties in the same way.
        /// </summary>
        public Core_Const.ProcessStatus RenameFile()
        {
            return RenameFile(FTPNewRenameFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus RenameFile(string FTPNewRenameFileName)
        {
            return RenameFile(FTPNewRenameFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus RenameFile(string FTPNewRenameFileName, string FTPTargetFolder)
        {
            return RenameFile(FTPNewRenameFileName, FTPTargetFolder, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus RenameFile(string FTPNewRenameFileName, string FTPTargetFolder, string FTPTargetFileName)
        {
            return RenameFile(FTPNewRenameFileName, FTPTargetFolder, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus RenameFile(string FTPNewRenameFileName, string FTPTargetFolder, string FTPTargetFileName, string FTPServerName)
        {
            return RenameFile(FTPNewRenameFileName, FTPTargetFolder, FTPTargetFileName, FTPServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus RenameFile(string FTPNewRenameFileName, string FTPTargetFolder, string FTPTargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword)
        {
            return RenameFile(FTPNewRenameFileName, FTPTargetFolder, FTPTargetFileName, FTPServerName, FTPUserName, FTPUserPassword, Port);
        }

        /// <summary>
        /// Issues a rename for the file at the built URL. RenameTo is the new name exactly as
        /// given, with no separator rules or backslash replacement applied.
        /// </summary>
        public Core_Const.ProcessStatus RenameFile(string FTPNewRenameFileName, string FTPTargetFolder, string FTPTargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword, string Port)
        {
            FtpWebResponse FTPResponse = null;
            try
            {
                if (Operators.CompareString(Port.Trim(), "", true) != 0)
                {
                    FTPServerName = FTPServerName + ":" + Port + FTPTargetFolder + FTPTargetFileName;
                }
                else
                {
                    FTPServerName = FTPServerName + FTPTargetFolder + FTPTargetFileName;
                }

                FTPServerName = Strings.Replace(FTPServerName, @"\", "/", 1, -1, CompareMethod.Text);
                FtpWebRequest __Request = (FtpWebRequest)WebRequest.Create(FTPServerName);
                if (Operators.CompareString(FTPUserName, "", true) != 0 & Operators.CompareString(FTPUserPassword, "", true) != 0)
                {
                    __Request.Credentials = new NetworkCredential(FTPUserName, FTPUserPassword);
                }

                __Request.Method = "RENAME";
                __Request.RenameTo = FTPNewRenameFileName;
                __Request.Timeout = 999999999;
                __Request.UseBinary = true;
                FTPResponse = (FtpWebResponse)__Request.GetResponse();
                return Core_Const.ProcessStatus.PS_Successful;
            }
            catch (Exception ex)
            {
                Exception __Ex = ex;
                throw new Exception(__Ex.Message.ToString());
            }
            finally
            {
                if (FTPResponse != null)
                {
                    FTPResponse.Close();
                }
            }
        }

        /// <summary>
        /// Archiving renames the remote file to the archive folder plus the archive file name on
        /// the same server, so no file data is transferred.
        /// </summary>
        public Core_Const.ProcessStatus ArchiveFile()
        {
            return ArchiveFile(ArchiveFolder, ArchiveFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus ArchiveFile(string ArchiveFolder)
        {
            return ArchiveFile(ArchiveFolder, ArchiveFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus ArchiveFile(string ArchiveFolder, string ArchiveFileName)
        {
            return ArchiveFile(ArchiveFolder, ArchiveFileName, FTPTargetFolderName, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus ArchiveFile(string ArchiveFolder, string ArchiveFileName, string FTPTargetFolder)
        {
            return ArchiveFile(ArchiveFolder, ArchiveFileName, FTPTargetFolder, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus ArchiveFile(string ArchiveFolder, string ArchiveFileName, string FTPTargetFolder, string FTPTargetFileName)
        {
            return ArchiveFile(ArchiveFolder, ArchiveFileName, FTPTargetFolder, FTPTargetFileName, ServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus ArchiveFile(string ArchiveFolder, string ArchiveFileName, string FTPTargetFolder, string FTPTargetFileName, string FTPServerName)
        {
            return ArchiveFile(ArchiveFolder, ArchiveFileName, FTPTargetFolder, FTPTargetFileName, FTPServerName, UserName, UserPassword, Port);
        }

        public Core_Const.ProcessStatus ArchiveFile(string ArchiveFolder, string ArchiveFileName, string FTPTargetFolder, string FTPTargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword)
        {
            return ArchiveFile(ArchiveFolder, ArchiveFileName, FTPTargetFolder, FTPTargetFileName, FTPServerName, FTPUserName, FTPUserPassword, Port);
        }

        /// <summary>
        /// Builds the URL the same way as delete and rename. Success means the server accepted the
        /// rename without GetResponse throwing.
        /// </summary>
        public Core_Const.ProcessStatus ArchiveFile(string ArchiveFolder, string ArchiveFileName, string FTPTargetFolder, string FTPTargetFileName, string FTPServerName, string FTPUserName, string FTPUserPassword, string Port)
        {
            try
            {
                if (Operators.CompareString(Port.Trim(), "", true) != 0)
                {
                    FTPServerName = FTPServerName + ":" + Port + FTPTargetFolder + FTPTargetFileName;
                }
                else
                {
                    FTPServerName = FTPServerName + FTPTargetFolder + FTPTargetFileName;
                }

                FTPServerName = Strings.Replace(FTPServerName, @"\", "/", 1, -1, CompareMethod.Text);
                FtpWebRequest __Request = (FtpWebRequest)WebRequest.Create(FTPServerName);
                if (Operators.CompareString(FTPUserName, "", true) != 0 & Operators.CompareString(FTPUserPassword, "", true) != 0)
                {
                    __Request.Credentials = new NetworkCredential(FTPUserName, FTPUserPassword);
                }

                __Request.Method = "RENAME";
                // A blank archive folder makes the archive file name alone the rename target.
                // Otherwise folder and name are joined directly, which relies on the trailing '/'
                // the ArchiveFolder setter adds when the folder comes from the property.
                if (Operators.CompareString(ArchiveFolder.Trim(), "", true) != 0)
                {
                    __Request.RenameTo = ArchiveFolder + ArchiveFileName;
                }
                else
                {
                    __Request.RenameTo = ArchiveFileName;
                }

                __Request.Timeout = 999999999;
                __Request.UseBinary = true;
                var FTPResponse = (FtpWebResponse)__Request.GetResponse();
                return Core_Const.ProcessStatus.PS_Successful;
            }
            catch (Exception ex)
            {
                Exception __Ex = ex;
                // Only the message is passed on, in a new plain Exception, as in the other full
                // overloads.
                throw new Exception(__Ex.Message.ToString());
            }
        }
    }
}
