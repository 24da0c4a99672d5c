/*
 * Loads a comma-delimited file into a DataTable shaped like a table type whose schema is fetched
 * from the database, and moves a processed file into a fresh time-stamped subfolder under an
 * archive directory. ReadCSVFile returns the filled table or logs and rethrows. MoveTo_ArchiveFile
 * turns most failures into an unsuccessful status instead of throwing. The two methods share no
 * state, and neither needs the other to run first.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using PelroRio.Services.Interface.MarketDataImport.V47.DB_Methods;
using PelroRio.NDLib.Core.Com;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace PelroRio.Services.Interface.MarketDataImport.V47.Classes
{
    class PelroRioFileHandler
    {
	/// <summary>
	/// Columns are matched to fields by position: field i goes into column i, and fields beyond the
	/// column count are ignored. A data record with fewer fields than columns raises an index
	/// exception, which the outer catch logs and rethrows.
	/// </summary>
	public DataTable ReadCSVFile(string sFilePath, string strUDT, PelroRio.SVCLib.Core.DB.DBN oDBN, Logger logger)
	{
	    StringBuilder fileBuilder = new StringBuilder();

	    try
	    {
		logger.LogDebugMessage("In ReadCSVFile()");
		DB_PelroRioMarketDataImport _objDB_PelroRioMarketDataImport = new DB_PelroRioMarketDataImport();
		string[] rows;
		DataRow drow;
		DataTable dtCsv = _objDB_PelroRioMarketDataImport.DB_GetUDTSchema(strUDT, oDBN);
		// The schema query may return rows, and clearing them leaves only the file's records in
		// the result.
		dtCsv.Rows.Clear();

		using (TextFieldParser tfp = new TextFieldParser(sFilePath))
		{
		    tfp.TextFieldType = FieldType.Delimited;
		    tfp.SetDelimiters(",");
		    rows = null;

		    int row_cnt = 0;

		    while (!tfp.EndOfData)
		    {
			try
			{
			    rows = tfp.ReadFields();
			    // The first record read (row_cnt 0) is treated as the header and never stored.
			    if (row_cnt == 0)
			    {
				//ignore header
			    }
			    else
			    {
				drow = dtCsv.NewRow();

				for (int i2 = 0; i2 <= dtCsv.Columns.Count - 1; i2++)
				{
				    // For double columns, commas are stripped before the numeric test. For
				    // example, the quoted field "1,234.50" is stored as 1234.50, while "N/A" or an
				    // empty field is stored as 0.
				    if (dtCsv.Columns[i2].DataType.ToString().ToUpper() == "SYSTEM.DOUBLE")
				    {
					if (Microsoft.VisualBasic.Information.IsNumeric(rows[i2].Replace(",", "")))
					{
					    drow[i2] = rows[i2].Replace(",", "");
					}
					else
					{
					    drow[i2] = 0.000;
					}
				    }
				    else
				    {
					// Non-double columns get the raw string, and DataRow converts it to the
					// column's type, throwing if it cannot.
					drow[i2] = rows[i2];
				    }
				}
				dtCsv.Rows.Add(drow);
			    }
			    row_cnt++;
			}
			catch (MalformedLineException e1)
			{
			    // The malformed line is logged here and rethrown, so the outer catch logs it a
			    // second time.
			    logger.LogCriticalMessage("ReadCSVFile MalformedLineException " + e1.ToString());
			    throw;
			}
		    }

		}
		logger.LogDebugMessage("File parsing successful.");
		return (dtCsv);
	    }
	    catch (Exception e2)
	    {
		logger.LogCriticalMessage("ReadCSVFile error: " + e2.ToString());
		throw;
	    }
	}
	/// <summary>
	/// Both path arguments are reduced with GetDirectoryName, so ArchiveFileDirectory must end in a
	/// separator or a file name. For example, "D:\Archive\" gives "D:\Archive". The subfolder is
	/// built from the current date-time, and matching files are moved with overwrite.
	/// </summary>
	public PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus MoveTo_ArchiveFile(string OutputDocumentFilePath, string ArchiveFileDirectory, PelroRio.NDLib.Core.Com.Logger logger)
	{
	    logger.LogDebugMessage("In MoveTo_ArchiveFile() function");
	    try
	    {
		System.IO.FileInfo[] oFileInfo = null;

		DirectoryInfo ObjDirectoryInfoSource = null;
		DirectoryInfo ObjDirectoryInfoDestination = null;

		ArrayList oArrayList = new ArrayList();
		try
		{
		    ObjDirectoryInfoSource = new DirectoryInfo(Path.GetDirectoryName(OutputDocumentFilePath));
		    ObjDirectoryInfoDestination = new DirectoryInfo(Path.GetDirectoryName(ArchiveFileDirectory));

		    // Colons are replaced because Windows does not allow them in folder names.
		    string strSubFolder = PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime().Replace(":", "_");

		    if (ObjDirectoryInfoSource.Exists & ObjDirectoryInfoDestination.Exists)
		    {
			Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(Path.GetDirectoryName(ArchiveFileDirectory) + "\\" + strSubFolder);

			// The destination is re-read so that the existence check below tests the newly created
			// subfolder.
			ObjDirectoryInfoDestination = null;

			ObjDirectoryInfoDestination = new DirectoryInfo(Path.GetDirectoryName(ArchiveFileDirectory) + "\\" + strSubFolder);

			if (ObjDirectoryInfoDestination.Exists)
			{
			    // The file name is used as a search pattern, so wildcards in it would move every
			    // match.
			    oFileInfo = ObjDirectoryInfoSource.GetFiles(Path.GetFileName(OutputDocumentFilePath).Trim());

			    // When no file matches, nothing is moved but success is still returned.
			    if (oFileInfo.Length > 0)
			    {
				for (int i = 0; i <= oFileInfo.Length - 1; i++)
				{
				    logger.LogInformationMessage("Source :" + Path.GetDirectoryName(OutputDocumentFilePath) + "\\" + oFileInfo[i].Name);
				    logger.LogInformationMessage("Destination :" + ObjDirectoryInfoDestination.FullName + "\\" + oFileInfo[i].Name);

				    Microsoft.VisualBasic.FileIO.FileSystem.MoveFile(Path.GetDirectoryName(OutputDocumentFilePath) + "\\" + oFileInfo[i].Name, ObjDirectoryInfoDestination.FullName + "\\" + oFileInfo[i].Name, true);
				}
			    }
			    logger.LogInformationMessage("Previous file archived at " + ObjDirectoryInfoDestination.FullName);
			    return (PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus)(Core_Const.ProcessStatus.PS_Successful);
			}
		    }
		    else
		    {
			logger.LogErrorMessage("Archive process failed.");
			return (PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus)(Core_Const.ProcessStatus.PS_Unsuccessful);
		    }
		    // Reached only when the subfolder still does not exist after creation.
		    logger.LogErrorMessage("Archive process failed. Source or destination directory not found.");
		    logger.LogInformationMessage("In function MoveTo_ArchiveFile: Archive process failed. Source Path: " + ObjDirectoryInfoSource.FullName + Environment.NewLine + "Destination Path:" + ObjDirectoryInfoDestination.FullName);
		    return (PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus)(Core_Const.ProcessStatus.PS_Unsuccessful);
		}
		catch (Exception oEx)
		{
		    logger.LogErrorMessage("Archive process failed. ");
		    logger.LogCriticalMessage("In function MoveTo_ArchiveFile: Archive process failed. Error: " + oEx.ToString());
		    return (PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus)(Core_Const.ProcessStatus.PS_Unsuccessful);
		}
		finally
		{
		    oFileInfo = null;
		}
	    }
	    catch (Exception oEx)
	    {
		logger.LogCriticalMessage("High Alert :- Error occured while archiving files!" + oEx.ToString());
		throw;
	    }
	}
    }
};
