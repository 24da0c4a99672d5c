using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 143_PelroRioServicesLogBrowsing: the log browsing service (REST GETs), listing the files of the folders that the
    /// host INI names: Log's LogPath (/tmp/PelroRioLogs\PelroRio.log, cut to its folder) and ServiceLogPath (the same
    /// folder), and Debug's FileName (/tmp/PelroRioLogs/SQL\PelroRioSQL.log).
    /// </summary>
    [Collection("BackEnd")]
    public class LogBrowsingTests
    {
        private readonly BackEndFixture _b;

        public LogBrowsingTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>Writes a file of the given size under the folder; its name.</summary>
        private static string File(string folder, int bytes)
        {
            Directory.CreateDirectory(folder);
            string name = "u143-" + Guid.NewGuid().ToString("N") + ".log";
            System.IO.File.WriteAllBytes(Path.Combine(folder, name), new byte[bytes]);
            return name;
        }

        /// <summary>The listed entries (JSON objects) of the named file.</summary>
        private string[] Entries(string operation, string name)
        {
            string body = new WebClient().DownloadString(_b.Address("143_PelroRioServicesLogBrowsing", "LogBrowsing") + "/" + operation);
            return Regex.Matches(body, "\\{[^{}]*\\}").Cast<Match>().Select(m => m.Value.Replace("\\/", "/")).Where(e => e.Contains("\"fileName\":\"" + name + "\"")).ToArray();
        }

        [Fact]
        public void ServiceLogs_ListsEachFileOfBothLogFoldersWithItsPathAndKilobytesRoundedUp()
        {
            string name = File("/tmp/PelroRioLogs/u143", 1500);

            string[] entries = Entries("ServiceLogs", name);

            // LogPath's folder and ServiceLogPath are the same folder: the file is listed once for each.
            Assert.Equal(2, entries.Length);
            Assert.All(entries, e => Assert.Contains("\"fileLocation\":\"/tmp/PelroRioLogs/u143/" + name + "\"", e));
            Assert.All(entries, e => Assert.Contains("\"fileSize\":2", e));
            System.IO.File.Delete("/tmp/PelroRioLogs/u143/" + name);
        }

        [Fact]
        public void SQLLogs_ListsTheDebugFolderFiles()
        {
            string exact = File("/tmp/PelroRioLogs/SQL", 1024), empty = File("/tmp/PelroRioLogs/SQL", 0);

            string[] entries = Entries("SQLLogs", exact);

            Assert.Contains("\"fileLocation\":\"/tmp/PelroRioLogs/SQL/" + exact + "\"", Assert.Single(entries));
            Assert.Contains("\"fileSize\":1", entries[0]);
            Assert.Contains("\"fileSize\":0", Assert.Single(Entries("SQLLogs", empty)));
            System.IO.File.Delete("/tmp/PelroRioLogs/SQL/" + exact);
            System.IO.File.Delete("/tmp/PelroRioLogs/SQL/" + empty);
        }
    }
}
