/*
 * Holds per-request values shared by the generation steps, including the generated-files table and
 * the tracking id that the entry points read back.
 */
using System.Data;
using System.ServiceModel;
using System.Net.Mail;
using System.Globalization;
using Aspose.Words;

namespace PelroRio.Services.DocumentGeneration
{
    internal class ProgramLevelParameter
    {
        #region Regular Expression Pattern
        /// <summary>
        /// The match is lazy, so in "&lt;Name&gt; and &lt;Date&gt;" it finds "&lt;Name&gt;" and
        /// "&lt;Date&gt;" separately rather than one span from the first &lt; to the last &gt;.
        /// </summary>
        internal readonly string DocxRegularExpressionPattern = "<(.*?)>";
        /// <summary>
        /// Matches a bracketed tag such as "[Amount]"; the text inside the brackets cannot contain
        /// a closing bracket.
        /// </summary>
        internal readonly string HtmlTxtRegularExpressionPattern = @"\[[^\]]*\]";
        #endregion Regular Expression Pattern

        #region Entity Level Values
        internal string DocGenMode { get; set; }
        internal string DocumentSavingMode { get; set; }
        internal string TempBulkFilePath { get; set; }
        internal string TargetBulkFilePath { get; set; }
        internal string DocMapOutPutFileExtension { get; set; }
        internal string DocMapOutPutFileDirectory { get; set; }

        internal DataTable DtGeneratedFiles { get; set; }
        internal long DocGenTrackingID { get; set; }
        #endregion Entity Level Values

        #region User Level Values
        internal CultureInfo UserCoisedCultureInfo { get; set; }
        #endregion User Level Values
    }
}
