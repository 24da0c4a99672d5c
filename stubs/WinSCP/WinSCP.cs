// Replacement for the WinSCP .NET assembly (namespace WinSCP, WinSCPnet.dll), which can't be had here,
// with the members that 265_PelroRioServicesUploadTermSheets and the profiling services (038, 180's SFTPHelper) call. It does the SFTP work with SSH.NET:
// Open connects and authenticates (password and/or private key) after checking the server's host key
// against SshHostKeyFingerprint, as WinSCP does ("ssh-ed25519 255 <SHA-256 base64>" or the MD5 "xx:xx:..."
// form; several may be given, separated by ';'); PutFiles uploads a local file to a remote path (a path
// ending in '/' is a folder that keeps the file's name), records a failure instead of throwing, and
// TransferOperationResult.Check throws the first failure; GetFiles downloads a remote file, or the files
// matching a mask ('*', '?') in the remote file name, to a local file or folder (a path ending in '/' or
// '\', or an existing folder), and removes the remote files when asked; ListDirectory lists a remote folder
// (228's SFTPHelper picks the newest file of it) and GetFileToDirectory downloads one remote file into a local
// folder, throwing its failure. PortNumber 0 means port 22.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renci.SshNet;

namespace WinSCP
{
    public enum Protocol
    {
        Sftp
    }

    public enum TransferMode
    {
        Binary
    }

    public sealed class SessionOptions
    {
        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SshPrivateKeyPath { get; set; }
        public string PrivateKeyPassphrase { get; set; }
        public string SshHostKeyFingerprint { get; set; }
    }

    public sealed class TransferOptions
    {
        public TransferMode TransferMode { get; set; }
    }

    public class SessionRemoteException : Exception
    {
        public SessionRemoteException(string message, Exception inner = null) : base(message, inner) { }
    }

    public sealed class TransferEventArgs
    {
        public string FileName { get; internal set; }
        public string Destination { get; internal set; }
        public SessionRemoteException Error { get; internal set; }
    }

    public sealed class TransferOperationResult
    {
        private readonly List<SessionRemoteException> _failures = new List<SessionRemoteException>();

        public List<TransferEventArgs> Transfers { get; } = new List<TransferEventArgs>();

        internal void AddFailure(SessionRemoteException failure)
        {
            _failures.Add(failure);
        }

        public void Check()
        {
            if (_failures.Count > 0)
            {
                throw _failures[0];
            }
        }
    }

    public sealed class RemoteFileInfo
    {
        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        public bool IsDirectory { get; internal set; }
        public DateTime LastWriteTime { get; internal set; }
    }

    public sealed class RemoteDirectoryInfo
    {
        public List<RemoteFileInfo> Files { get; } = new List<RemoteFileInfo>();
    }

    public sealed class Session : IDisposable
    {
        private SftpClient _sftp;

        public void Open(SessionOptions sessionOptions)
        {
            if (_sftp != null)
                throw new InvalidOperationException("Session is already opened");
            if (string.IsNullOrEmpty(sessionOptions.SshHostKeyFingerprint))
                throw new ArgumentException("SessionOptions.SshHostKeyFingerprint must be set");

            var methods = new List<AuthenticationMethod>();
            if (!string.IsNullOrEmpty(sessionOptions.SshPrivateKeyPath))
            {
                var key = string.IsNullOrEmpty(sessionOptions.PrivateKeyPassphrase)
                    ? new PrivateKeyFile(sessionOptions.SshPrivateKeyPath)
                    : new PrivateKeyFile(sessionOptions.SshPrivateKeyPath, sessionOptions.PrivateKeyPassphrase);
                methods.Add(new PrivateKeyAuthenticationMethod(sessionOptions.UserName, key));
            }
            if (sessionOptions.Password != null)
                methods.Add(new PasswordAuthenticationMethod(sessionOptions.UserName, sessionOptions.Password));

            var client = new SftpClient(new ConnectionInfo(sessionOptions.HostName, sessionOptions.PortNumber == 0 ? 22 : sessionOptions.PortNumber, sessionOptions.UserName, methods.ToArray()));
            client.HostKeyReceived += (sender, e) =>
            {
                string md5 = string.Join(":", e.FingerPrint.Select(b => b.ToString("x2")));
                string sha256 = e.FingerPrintSHA256.TrimEnd('=');
                e.CanTrust = sessionOptions.SshHostKeyFingerprint.Split(';')
                    .Select(f => f.Trim().Split(' ').Last().TrimEnd('='))
                    .Any(f => f == sha256 || string.Equals(f, md5, StringComparison.OrdinalIgnoreCase));
            };
            try
            {
                client.Connect();
            }
            catch (Exception ex)
            {
                client.Dispose();
                throw new SessionRemoteException("Connection failed. " + ex.Message, ex);
            }
            _sftp = client;
        }

        /// <summary>
        /// In this stub the options argument is ignored, and localPath is opened as a single file,
        /// so a wildcard or a folder in it fails as a recorded failure; WinSCP honours
        /// TransferOptions and uploads file masks and whole folders.
        /// </summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove = false, TransferOptions options = null)
        {
            if (_sftp == null)
                throw new InvalidOperationException("Session is not opened");

            var result = new TransferOperationResult();
            string target = remotePath.EndsWith("/") ? remotePath + Path.GetFileName(localPath) : remotePath;
            try
            {
                using (var source = File.OpenRead(localPath))
                {
                    _sftp.UploadFile(source, target, true);
                }
                result.Transfers.Add(new TransferEventArgs { FileName = localPath, Destination = target });
                if (remove)
                    File.Delete(localPath);
            }
            catch (Exception ex)
            {
                var failure = new SessionRemoteException("Upload of " + localPath + " to " + target + " failed. " + ex.Message, ex);
                result.Transfers.Add(new TransferEventArgs { FileName = localPath, Destination = target, Error = failure });
                result.AddFailure(failure);
            }
            return result;
        }

        /// <summary>
        /// The options argument is ignored in this stub, unlike WinSCP, which applies
        /// TransferOptions to the download.
        /// </summary>
        public TransferOperationResult GetFiles(string remotePath, string localPath, bool remove = false, TransferOptions options = null)
        {
            if (_sftp == null)
                throw new InvalidOperationException("Session is not opened");

            var result = new TransferOperationResult();
            int slash = remotePath.LastIndexOf('/');
            string folder = slash < 0 ? "." : (slash == 0 ? "/" : remotePath.Substring(0, slash));
            string mask = remotePath.Substring(slash + 1);
            List<string> sources;
            if (mask.IndexOfAny(new[] { '*', '?' }) < 0)
            {
                sources = new List<string> { remotePath };
            }
            else
            {
                var pattern = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
                // Only regular files directly in the folder whose names match the mask are taken,
                // with no recursion; WinSCP also downloads matching folders with their contents.
                sources = _sftp.ListDirectory(folder).Where(f => f.IsRegularFile && pattern.IsMatch(f.Name)).Select(f => f.FullName).ToList();
            }
            bool toFolder = localPath.EndsWith("/") || localPath.EndsWith("\\") || Directory.Exists(localPath);
            foreach (string source in sources)
            {
                string target = toFolder ? Path.Combine(localPath, source.Substring(source.LastIndexOf('/') + 1)) : localPath;
                try
                {
                    using (var destination = File.Create(target))
                    {
                        _sftp.DownloadFile(source, destination);
                    }
                    result.Transfers.Add(new TransferEventArgs { FileName = source, Destination = target });
                    if (remove)
                        _sftp.DeleteFile(source);
                }
                catch (Exception ex)
                {
                    var failure = new SessionRemoteException("Download of " + source + " to " + target + " failed. " + ex.Message, ex);
                    result.Transfers.Add(new TransferEventArgs { FileName = source, Destination = target, Error = failure });
                    result.AddFailure(failure);
                }
            }
            return result;
        }

        public RemoteDirectoryInfo ListDirectory(string path)
        {
            if (_sftp == null)
                throw new InvalidOperationException("Session is not opened");

            var info = new RemoteDirectoryInfo();
            foreach (var file in _sftp.ListDirectory(path))
                info.Files.Add(new RemoteFileInfo { Name = file.Name, FullName = file.FullName, IsDirectory = file.IsDirectory, LastWriteTime = file.LastWriteTime });
            return info;
        }

        public TransferEventArgs GetFileToDirectory(string remoteFilePath, string localDirectory, bool remove = false, TransferOptions options = null)
        {
            TransferOperationResult result = GetFiles(remoteFilePath, localDirectory.TrimEnd('/', '\\') + "/", remove, options);
            result.Check();
            return result.Transfers[0];
        }

        public void Dispose()
        {
            if (_sftp != null)
            {
                _sftp.Dispose();
                _sftp = null;
            }
        }
    }
}
