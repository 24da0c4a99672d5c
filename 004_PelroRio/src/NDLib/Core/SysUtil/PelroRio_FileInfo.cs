/*
 * Provides static file helpers on top of the Visual Basic FileSystem base class. Copy refuses a
 * blank destination and re-wraps failures, a reader returns a file's non-blank lines as an array,
 * name and directory extraction return "" on bad input, and a writer appends text. The
 * stream-based methods close their reader or writer in a finally block, and nothing keeps state
 * between calls.
 */
using System;
using System.Linq;
using System.Text;

namespace PelroRio.NDLib.Core.SysUtil
{
	public class PelroRio_FileInfo : Microsoft.VisualBasic.FileIO.FileSystem
	{

		public PelroRio_FileInfo()
		{
		}


		#region Copy Method

		public static bool Copy(object I_strSourceFileName, object I_strDestinationFileName, bool I_blnOverwrite = false)
		{
			// Returns false only for a null or blank destination; the source is not checked first,
			// so a bad source surfaces as an exception from File.Copy.
			try
			{
				//Check whether Destination File Name is blank
				if (Microsoft.VisualBasic.Information.IsNothing(I_strDestinationFileName))
				{
					return false;
				}
				else if (Microsoft.VisualBasic.Strings.Len(Microsoft.VisualBasic.Strings.Trim(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(I_strDestinationFileName))) == 0)
				{
					return false;
				}
				System.IO.File.Copy(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(I_strSourceFileName), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(I_strDestinationFileName), I_blnOverwrite);
				return true;
			}
			catch (Exception ex)
			{
				// Every failure is rethrown as a new Exception that carries only the original
				// message, not the original exception; the wording depends on whether the
				// uppercased source path contains "INI".
				if (Microsoft.VisualBasic.Strings.InStr(1, Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(I_strSourceFileName)), "INI", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
				{
					//Config  file has gone, throw appropriate message:
					throw new Exception("clsCFile.CopyFile Error while downloading Configuration file from one location to another location : " + Environment.NewLine + ex.Message);
				}
				else
				{
					//Any other file has gone, throw appropriate message:
					throw new Exception("clsCFile.CopyFile Error while downloading file from one location to another location : " + Environment.NewLine + ex.Message);
				}
			}

		}
		#endregion

		#region Get File Content To Array Methods
		public static string[] GetFileDataArray(string I_strFileName = "")
		{
			try
			{
				// Reads with Encoding.Default; the default "" name is rejected by the two-argument
				// overload, whose exception is then wrapped a second time here.
				return GetFileDataArray(System.Text.Encoding.Default, I_strFileName);
			}
			catch (Exception ex)
			{
				throw new Exception("ERROR: In GetFileDataArray()", ex);
			}

		}

        /// <summary>
        /// This Function is used to return File Data in the form of String Array Values.
        /// </summary>
        /// <param name="Encoding">Pass the System.Text.ASCIIEncoding.Default or System.Text.UnicodeEncoding.Default for specified character formats</param>
        /// <param name="I_strFileName">file location of the option that to be imported.</param>
        /// <returns></returns>
		public static string[] GetFileDataArray(System.Text.Encoding Encoding, string I_strFileName)
		{
			System.IO.StreamReader MyReader = null;
			string[] RETValue = null;
			try
			{
				// CompareOrdinal gives 0 for "" and a negative value for null, so both are
				// rejected; a whitespace-only name passes this check and fails later when the file
				// is opened.
				if (string.CompareOrdinal(I_strFileName, "") <= 0)
				{
					throw new Exception((I_strFileName + " is not a valid file name"));
				}

				string I_ILine = null;
				long I_lngCtr = 0;

				MyReader = new System.IO.StreamReader(I_strFileName, Encoding);

				while (!(MyReader.EndOfStream))
				{
					I_ILine = MyReader.ReadLine();

					//Neglect the Blank lines
					if (Microsoft.VisualBasic.Strings.Len(Microsoft.VisualBasic.Strings.Trim(I_ILine)) > 0)
					{
						// Grows the array by one slot per kept line, copying existing entries each
						// time; e.g. 3 non-blank lines produce arrays of 1, 2 and 3 elements in
						// turn. Lines are stored untrimmed.
						RETValue = (string[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray((System.Array)RETValue, new string[checked((int)(I_lngCtr + 1))]);
						RETValue[checked((int)I_lngCtr)] = I_ILine;
						I_lngCtr = checked(I_lngCtr + 1);
					}
				}

				// A file that is empty or holds only blank lines returns null, not an empty array.
				return RETValue;
			}
			catch (Exception ex)
			{
				throw new Exception("ERROR: In GetFileDataArray(,)", ex);
			}
			finally
			{
				// Runs on both success and failure, closing the file even when a read throws.
				if (!Microsoft.VisualBasic.Information.IsNothing(MyReader))
				{
					MyReader.Close();
					MyReader = null;
				}
			}

		}
		#endregion

		#region Get File Name and Path
		public static string GetFileName(string strFilePath)
		{

			// Null or empty input returns "" without touching the file system; paths that FileInfo
			// rejects also give "".
			if (string.CompareOrdinal(strFilePath, "") <= 0)
			{
				return "";
			}

			try
			{
				System.IO.FileInfo objFile = new System.IO.FileInfo(strFilePath);
				return objFile.Name;
			}
			catch (Exception)
			{
				return "";
			}

		}

		public static string GetDirectoryPath(string strFilePath)
		{
			if (string.CompareOrdinal(strFilePath, "") <= 0)
			{
				return "";
			}

			try
			{
				System.IO.FileInfo objFile = new System.IO.FileInfo(strFilePath);
				// Same guards as GetFileName, returning the folder part of the path; the file need
				// not exist.
				return objFile.DirectoryName;
			}
			catch (Exception)
			{
				return "";
			}

		}
		#endregion

		#region Append To File

		public static bool AppendToFile(string TextMessage, string FileName, bool NewLine)
		{
			System.IO.StreamWriter objFw = null;
			bool functionReturnValue = false;

			try
			{
				// Opens in append mode, creating the file when it does not exist; if the folder is
				// missing, a DirectoryNotFoundException propagates.
				objFw = new System.IO.StreamWriter(FileName, true);
				if (NewLine)
				{
					objFw.WriteLine(TextMessage);
				}
				else
				{
					objFw.Write(TextMessage);
				}

				// The method either returns true or throws; it has no false path.
				functionReturnValue = true;

				return functionReturnValue;
			}
			catch (System.IO.DirectoryNotFoundException objDirNotFound)
			{
				System.IO.DirectoryNotFoundException TempException = objDirNotFound;
				throw TempException;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Closing flushes the written text, and because finally runs after the return
				// value is set, the text is on disk before the caller sees true.
				if (!Microsoft.VisualBasic.Information.IsNothing(objFw))
				{
					objFw.Close();
				}
				objFw = null;
			}
		}

		#endregion


	} // End of Class

}
