using System.Data;
using System.IO;

namespace PelroRio.NDLib.SpreadSheetUtilLib
{
    /// <summary>
    /// The library's entry for callers: writes data out as an Excel (.xlsx) file.
    /// </summary>
    public class ExportImportExcel
    {
        /// <summary>
        /// Writes each table of the data set to a sheet of a new workbook at filePath (a file
        /// already there is overwritten): a heading row of the column names, then one row a record.
        /// </summary>
        public void ExportDSToExcel(DataSet ds, string filePath)
        {
            using (MemoryStream excelStream = ExportHelper.GenerateExcel(ds))
            {
                File.WriteAllBytes(filePath, excelStream.ToArray());
            }
        }
    }
}
