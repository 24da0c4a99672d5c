using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>103_PelroRio: the service that zips a deal's documents and uploads the zip by SFTP (SftpServer, .ci/sftp).</summary>
    [Collection("BackEnd")]
    public class DynamicZipToSFTPTests
    {
        private readonly BackEndFixture _b;

        public DynamicZipToSFTPTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Generate(string deal)
        {
            var (status, body) = _b.Soap(_b.Address("103_PelroRio", "DynamicZipToSFTP"), "IDynamicZipToSFTP", "GenerateZipFileForSFTPUpload",
                "<productCode>ELN</productCode><templateCode>ZIP</templateCode><eventCode>NEW</eventCode><noteMasterId>" + deal + "</noteMasterId><entityId>103</entityId>");
            return ((int)status, body);
        }

        /// <summary>The SFTP template: the tests' server and folder, the local folder and zip name, the archive folder, zip extensions.</summary>
        private void Template(string local, string archive)
        {
            _b.Rows("TELVODEX_Template_master", "FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Field4,FTDP_Field5,FTDP_Field7,FTDP_Field8,FTDP_Field9,FTDP_Misc4,FTDP_Source_File_extension,FTDP_Output_File_extension",
                string.Join(",", SftpServer.Host, SftpServer.User, SftpServer.PasswordCipher(), SftpServer.Port, SftpServer.Folder + "/", local, "ZIP103_", archive, SftpServer.Fingerprint(), "zip", "zip"));
        }

        private static string Folder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), name);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        // Each document goes to its folder (none: the zip's top), the zip is uploaded, archived under its time, and the folder goes.
        [Fact]
        public void GenerateZipFileForSFTPUpload_ZipsTheDealsDocumentsUploadsAndArchivesTheZip()
        {
            string local = Folder("zip103"), archive = Folder("zip103archive"), remote = Path.Combine(SftpServer.Folder, "ZIP103_D103.zip");
            File.Delete(remote);
            Template(local, archive);
            _b.Rows("UDF_GetDocumentDetails_ForZip", "FileName,FileExtension,BinaryData:varbinary,FolderName", "TS,pdf,48656C6C6F,Docs", "Conf,txt,4869,");

            var (status, body) = Generate("D103");

            Assert.True(status == 200, body);
            Assert.Contains("GenerateZipFileForSFTPUploadResult>true<", body);
            using (ZipArchive zip = ZipFile.OpenRead(remote))
            {
                Assert.Equal(new[] { "Conf.txt", "Docs/TS.pdf" }, zip.Entries.Select(e => e.FullName.Replace('\\', '/')).OrderBy(n => n).ToArray());
                using (var reader = new StreamReader(zip.GetEntry(zip.Entries.First(e => e.Name == "TS.pdf").FullName).Open())) Assert.Equal("Hello", reader.ReadToEnd());
            }
            Assert.Matches(@"ZIP103_D103_\d\d_\d\d_\d\d_\d{3}\.zip$", Assert.Single(Directory.GetFiles(archive)));
            Assert.False(Directory.Exists(Path.Combine(local, "ZIP103_D103")));
            Assert.Contains("UDF_GetDocumentDetails_ForZip](@NoteMasterId) @NoteMasterId=D103", _b.SqlOutput);
        }

        // A document folder that leads out of the zip's folder stops the job before anything is written or sent.
        [Fact]
        public void GenerateZipFileForSFTPUpload_RefusesAFolderOutsideTheZip()
        {
            string local = Folder("zip103out"), archive = Folder("zip103outarchive");
            Template(local, archive);
            _b.Rows("UDF_GetDocumentDetails_ForZip", "FileName,FileExtension,BinaryData:varbinary,FolderName", "TS,pdf,48656C6C6F,../../esc103");

            var (status, _) = Generate("D104");

            Assert.Equal(500, status);
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "esc103")));
            Assert.False(File.Exists(Path.Combine(SftpServer.Folder, "ZIP103_D104.zip")));
            Assert.Empty(Directory.GetFiles(archive));
        }
    }
}
