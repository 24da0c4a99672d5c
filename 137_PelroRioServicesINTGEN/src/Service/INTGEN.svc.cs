/*
 * Imports data files described by an XML template into database tables. ReadImportFile handles
 * fixed-length text, ReadPipeSeparatedFile handles delimited text, and Import_Generic_Excel with
 * Import_Excel_File handles an Excel worksheet. Each import loads the template settings into
 * oINTMAPSetting, rebuilds oLogger for the template's log path, parses the file and checks header,
 * body, footer, record counts and hash totals. It then clears and refills snapshot and main tables
 * in chunks through DB_INTGEN, runs stored procedures and reports, and archives and deletes the
 * source file. Status codes go to the static ResponseMsg, which CheckStatus returns once and then
 * resets to null.
 */
using PelroRio.DataContracts.Enums;
using PelroRio.DataContracts.INTMap;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.INTGEN.DB_Provider;
using PelroRio.Services.INTGEN.FixedLength;
using PelroRio.Services.INTGEN.FixedLength.Structure;
using PelroRio.Services.INTGEN.Report_Generation;
using PelroRio.Services.INTGEN.ServiceContract;
using PelroRio.Services.INTMAP;
using PelroRio.Services.Timezone;
using PelroRio.Services.UCPCTL;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.Util;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
using CellValues = DocumentFormat.OpenXml.Spreadsheet.CellValues;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;
using Sheet = DocumentFormat.OpenXml.Spreadsheet.Sheet;
using SheetData = DocumentFormat.OpenXml.Spreadsheet.SheetData;

namespace PelroRio.Services.INTGEN.Service
{
	/// <summary>
	/// One instance keeps per-call state in its fields. GetFile and GetValue_interface read
	/// oINTMAPSetting, so they must run after an import method has called GetINTMAPSetting. The
	/// integer codes each import returns are also written to the static ResponseMsg, which every
	/// instance shares.
	/// </summary>
	internal class INTGEN : IINTGEN
	{
		/// <summary>
		/// Builds a default logger, with file name INTGEN and the directory of the INI
		/// ServiceLogPath, and a DB_INTGEN that receives it. ReadPipeSeparatedFile later replaces
		/// oDB_INTGEN with one built from the template logger, while ReadImportFile keeps this one.
		/// </summary>
		public INTGEN()
		{
			this.oLogger = INTGEN.InitializeClassObject(this.oLogger, "", "");
			this.oDB_INTGEN = new DB_INTGEN(this.oLogger);
		}

		/// <summary>
		/// Returns oLogger unchanged when it is not null, which is why the import methods set the
		/// field to null before calling this. A new logger writes to LogFilePath when one is given,
		/// otherwise to the directory part of the INI LOG/ServiceLogPath value. Its file name is
		/// LogFileName or INTGEN, and its level and format come from the INI. Any exception while
		/// building it falls back to a SYSTEM logger at DEBUG level in the ServiceLogPath
		/// directory; an exception from that fallback is not caught here.
		/// </summary>
		internal static NDLib.Core.Com.Logger InitializeClassObject(NDLib.Core.Com.Logger oLogger, string LogFilePath = "", string LogFileName = "")
		{
			NDLib.Core.Com.Logger result;
			if (oLogger == null)
			{
				try
				{
					if (!string.IsNullOrEmpty(LogFilePath))
					{
						oLogger = new NDLib.Core.Com.Logger("", string.IsNullOrEmpty(LogFileName) ? "INTGEN" : LogFileName, "", LogFilePath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
					}
					else
					{
						oLogger = new NDLib.Core.Com.Logger("", string.IsNullOrEmpty(LogFileName) ? "INTGEN" : LogFileName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
					}
					// Size control is switched on only for the exact values YES or Y, so a
					// lowercase yes leaves it off. The limit defaults to 1024 kilobytes. A
					// non-numeric limit makes Convert.ToInt32 throw inside the try, which lands in
					// the fallback logger branch below.
					if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
					{
						oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
					}
					result = oLogger;
				}
				catch (Exception)
				{
					oLogger = new NDLib.Core.Com.Logger("SYSTEM", "INTGEN", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
					result = oLogger;
				}
			}
			else
			{
				result = oLogger;
			}
			return result;
		}

		/// <summary>
		/// Returns the first address of the first adapter with IP enabled. Dots are kept, and ':'
		/// and '%' become '.', so an IPv6 address with a scope id becomes a dotted token. Any
		/// failure, or no enabled adapter, gives PelroRioService.
		/// </summary>
		private string GetClientIPAddress()
		{
			string result;
			try
			{
				ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
				ManagementObjectCollection instances = managementClass.GetInstances();
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("");
				if (instances != null)
				{
					foreach (ManagementBaseObject managementBaseObject in instances)
					{
						ManagementObject managementObject = (ManagementObject)managementBaseObject;
						// The cast expects a boolean ipEnabled property, and the loop returns on
						// the first enabled adapter in the enumeration order WMI gives.
						if ((bool)managementObject["ipEnabled"])
						{
							result = ((string[])managementObject["IPAddress"])[0].Replace(".", ".").Replace(":", ".").Replace("%", ".");
							return result;
						}
					}
				}
				result = "PelroRioService";
			}
			catch
			{
				result = "PelroRioService";
			}
			return result;
		}

		/// <summary>
		/// Imports one fixed-length file and returns a status code that is also stored in
		/// ResponseMsg. It returns 0 on success, 1 when report generation fails, the code logged
		/// beside each failed check, or 100 for unexpected errors. The line-level checks read
		/// strImportFilePath, while the parsed DataSet, the archive copy and the deleted file all
		/// come from the file matched in the template's import folder. P_Mode FULLREFRESH, compared
		/// case-insensitively, also empties the main table before loading.
		/// </summary>
		public int ReadImportFile(string UserId, string ProcessingDate, string Product, string Event, string Template, string EntityName, string EntityId, string P_Mode, string strImportFilePath)
		{
			this.oINTMAP = new FinIQINTMAPService();
			PelroRioHardDriveTemplateDetailsDTO pelroRioHardDriveTemplateDetailsDTO = new PelroRioHardDriveTemplateDetailsDTO();
			string sourceFilePath = string.Empty;
			string chunkCountSize = string.Empty;
			DataTable headerTable = new DataTable();
			DataTable dt_INTGEN_Body = new DataTable();
			DataTable footerTable = new DataTable();
			string strProcessingDate = "";
			DateTime headerDate;
			int result;
			try
			{
				DataSet dataSet = new DataSet();
				// This hard-drive lookup is used here for its log path and the logged settings;
				// the template settings used for parsing come from GetINTMAPSetting further down.
				this.oFTPINTMAP = this.oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);
				// Clearing the field first makes InitializeClassObject build a new logger named
				// after the template, instead of returning the one from the constructor.
				this.oLogger = null;
				this.oLogger = INTGEN.InitializeClassObject(this.oLogger, this.oFTPINTMAP.LogFilePath, Template);
				this.ExportChannel = ExportChannelType.HardDrive;
				this.oFixedLengthFile = new FixedLengthFile(Convert.ToInt64(EntityId));
				this.oLogger.LogInformationMessage("Service calling start.");
				this.oLogger.LogInformationMessage("Calling Mode: " + P_Mode);
				this.oLogger.LogInformationMessage("ImportFile Name: " + strImportFilePath);
				this.oLogger.LogInformationMessage("Processing Date : " + ProcessingDate);
				this.oLogger.LogInformationMessage("EntityID : " + EntityId);
				this.oLogger.LogInformationMessage("LogFile Path : " + this.oFTPINTMAP.LogFilePath);
				this.oLogger.LogInformationMessage("UserID : " + UserId);
				this.oLogger.LogInformationMessage("Call ImportFile service function");
				this.oLogger.LogInformationMessage("Start of function for Getting INTMapping Setting in Readfile service function");
				this.oINTMAPSetting = this.GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));
				// An exact type match is needed; a subclass of the hard-drive DTO would leave
				// pelroRioHardDriveTemplateDetailsDTO as the empty default.
				if (this.oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
				{
					this.ExportChannel = ExportChannelType.HardDrive;
					pelroRioHardDriveTemplateDetailsDTO = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(this.oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
				}
				this.oLogger.LogInformationMessage("End of function for Getting INTMapping Setting in Readfile service function");
				this.oLogger.LogInformationMessage("Start of function for FileSchema in ReadFile Service Function");
				FileSchema fileSchema;
				// TemplateDocumentPath is the XML template the schema is parsed from; without it
				// the method stops with 11 before the import folder is searched.
				if (File.Exists(this.oINTMAPSetting.TemplateDocumentPath))
				{
					fileSchema = this.oFixedLengthFile.GetFileSchema(File.ReadAllText(this.oINTMAPSetting.TemplateDocumentPath));
				}
				else
				{
					this.oLogger.LogErrorMessage("Source File is not present.");
					INTGEN.ResponseMsg = new int?(11);
					result = 11;
					return result;
				}
				this.oLogger.LogInformationMessage("End of function for FileSchema in ReadFile Service Function");
				if (this.ExportChannel == ExportChannelType.HardDrive)
				{
					// Code 8 is returned when the template has no LocalFileName. The folder check
					// that follows reads the hard-drive DTO, which is still a freshly constructed
					// object when the setting was of another type; a folder that does not exist
					// gives 10.
					if (string.IsNullOrEmpty(this.oINTMAPSetting.LocalFileName))
					{
						this.oLogger.LogErrorMessage("Local FileName not defined.");
						INTGEN.ResponseMsg = new int?(8);
						result = 8;
						return result;
					}
					if (!Directory.Exists(pelroRioHardDriveTemplateDetailsDTO.HD_ImportFilePath))
					{
						this.oLogger.LogErrorMessage("ImportFilePath not defined.");
						INTGEN.ResponseMsg = new int?(10);
						result = 10;
						return result;
					}
					string arg;
					// LocalFileName, plus a dot and the trimmed extension when one is set, is used
					// as a search pattern in HD_ImportFilePath. Wildcards in LocalFileName are
					// therefore honoured, and the first file GetFiles returns is taken:
					// LocalFileName TRADES_* with extension txt finds TRADES_0131.txt.
					if (pelroRioHardDriveTemplateDetailsDTO.SourceFileExtension.ToString().Trim() != "")
					{
						arg = this.TakeFileFromFolderWithoutExtension(pelroRioHardDriveTemplateDetailsDTO.LocalFileName + "." + pelroRioHardDriveTemplateDetailsDTO.SourceFileExtension.ToString().Trim());
					}
					else
					{
						arg = this.TakeFileFromFolderWithoutExtension(pelroRioHardDriveTemplateDetailsDTO.LocalFileName);
					}
					// No match gives 9, the same code used when strImportFilePath itself is
					// missing.
					if (arg == null)
					{
						this.oLogger.LogErrorMessage(string.Concat(new string[]
						{
							"File with local file name: ",
							pelroRioHardDriveTemplateDetailsDTO.LocalFileName,
							" with extension: ",
							pelroRioHardDriveTemplateDetailsDTO.SourceFileExtension,
							" does not exist at import file path location."
						}));
						INTGEN.ResponseMsg = new int?(9);
						result = 9;
						return result;
					}
					// sourceFilePath is HD_ImportFilePath, a backslash and the matched file name.
					// ReadFile parses this file, and archiving later copies and deletes it.
					sourceFilePath = pelroRioHardDriveTemplateDetailsDTO.HD_ImportFilePath + "\\" + arg;
				}
				string[] fileLines;
				// strImportFilePath is read whole for the line checks that follow; a missing file
				// gives 9.
				if (File.Exists(strImportFilePath))
				{
					fileLines = File.ReadAllLines(strImportFilePath);
				}
				else
				{
					this.oLogger.LogErrorMessage("File is not present for import.");
					INTGEN.ResponseMsg = new int?(9);
					result = 9;
					return result;
				}
				// An empty file stops with 20 before the template's record lengths are computed.
				if (fileLines.Length == 0)
				{
					this.oLogger.LogErrorMessage("Imported file is empty!");
					INTGEN.ResponseMsg = new int?(20);
					result = 20;
					return result;
				}
				// Record lengths come from the template. The totalLength values under the first
				// Header, Body and Footer elements are summed, with those inner elements matched
				// without a namespace. For example header fields of lengths 2, 8 and 10 give
				// headerLength 20, so the first line must be exactly 20 characters. A template
				// with no Body element makes ElementAt(0) throw, which ends in the outer catch
				// with 100.
				XDocument xdocument = XDocument.Load(this.oINTMAPSetting.TemplateDocumentPath);
				XNamespace defaultNamespace = xdocument.Root.GetDefaultNamespace();
				int headerLength = 0;
				if (fileSchema.IsFileHasHeader)
				{
					headerLength = Convert.ToInt32(xdocument.Descendants(defaultNamespace + "Header").ToList<XElement>().ElementAt(0).Descendants("totalLength").Select((XElement x) => (int)x).Sum());
				}
				int bodyLength = Convert.ToInt32(xdocument.Descendants(defaultNamespace + "Body").ToList<XElement>().ElementAt(0).Descendants("totalLength").Select((XElement x) => (int)x).Sum());
				int footerLength = 0;
				if (fileSchema.IsFileHasFooter)
				{
					footerLength = Convert.ToInt32(xdocument.Descendants(defaultNamespace + "Footer").ToList<XElement>().ElementAt(0).Descendants("totalLength").Select((XElement x) => (int)x).Sum());
				}
				// dataSource keeps the body's data source, whose dbOperationSourceName and udtName
				// are passed to Call_SP after the snapshot load.
				DataSource dataSource = new DataSource();
				dataSource = fileSchema.Body.dataSource;
				// When ReadFile throws, the catch below tries to name the cause from the raw lines
				// in this order: header record type (21), header length (23), footer length (29).
				// It then walks the lines between the first and the last, where an empty line
				// gives 32 and a wrong length gives 34. Those middle lines are walked whatever the
				// header and footer flags say.
				try
				{
					dataSet = this.oFixedLengthFile.ReadFile(fileSchema, sourceFilePath);
				}
				catch (Exception ex)
				{
					// The record type test compares the start of the first line with the
					// defaultValue of the first header field.
					if (fileSchema.IsFileHasHeader && !fileLines[0].StartsWith(fileSchema.Header.Fields[0].defaultValue))
					{
						this.oLogger.LogErrorMessage("No header found.");
						INTGEN.ResponseMsg = new int?(21);
						result = 21;
						return result;
					}
					if (fileSchema.IsFileHasHeader && fileLines[0].Length != headerLength)
					{
						this.oLogger.LogErrorMessage("Header Length Mistmatch.");
						this.oLogger.LogErrorMessage("Error : " + ex.GetBaseException()?.ToString());
						this.oLogger.LogErrorMessage("stack : " + ex.StackTrace.ToString());
						INTGEN.ResponseMsg = new int?(23);
						result = 23;
						return result;
					}
					if (fileSchema.IsFileHasFooter && fileLines[fileLines.Length - 1].Length != footerLength)
					{
						this.oLogger.LogErrorMessage("Footer Length Mistmatch.");
						this.oLogger.LogErrorMessage("Error : " + ex.GetBaseException()?.ToString());
						this.oLogger.LogErrorMessage("stack : " + ex.StackTrace.ToString());
						INTGEN.ResponseMsg = new int?(29);
						result = 29;
						return result;
					}
					for (int i = 1; i <= fileLines.Length - 2; i++)
					{
						if (fileLines[i].Length == 0)
						{
							this.oLogger.LogErrorMessage("No detail record found at line no. " + (i + 1).ToString() + ".");
							INTGEN.ResponseMsg = new int?(32);
							result = 32;
							return result;
						}
						if (fileLines[i].Length != bodyLength)
						{
							this.oLogger.LogErrorMessage("Body Length Mistmatch.");
							this.oLogger.LogInformationMessage("Body Length mismatch in  '" + fileLines[i] + "'");
							this.oLogger.LogInformationMessage("Body Length count   '" + fileLines[i].Length.ToString() + "'");
							this.oLogger.LogErrorMessage("Error : " + ex.GetBaseException()?.ToString());
							this.oLogger.LogErrorMessage("stack : " + ex.StackTrace.ToString());
							INTGEN.ResponseMsg = new int?(34);
							result = 34;
							return result;
						}
					}
					// When none of the line checks explains the failure, the exception message,
					// inner message and stack are logged and 100 is returned.
					this.oLogger.LogErrorMessage(ex.Message);
					if (ex.InnerException != null)
					{
						this.oLogger.LogErrorMessage(ex.InnerException.Message);
					}
					this.oLogger.LogErrorMessage(ex.StackTrace);
					INTGEN.ResponseMsg = new int?(100);
					result = 100;
					return result;
				}
				// ReadFile names its tables Header, Body and Footer. The header and footer tables
				// are read below only where the schema flags say they exist.
				headerTable = dataSet.Tables["Header"];
				dt_INTGEN_Body = dataSet.Tables["Body"];
				footerTable = dataSet.Tables["Footer"];
				// The header and footer lengths are checked again after a successful parse. A
				// mismatch here sets result and falls through to the final return rather than
				// returning at once.
				if (fileSchema.IsFileHasHeader && fileLines[0].Length != headerLength)
				{
					this.oLogger.LogErrorMessage("Header Length Mistmatch.");
					INTGEN.ResponseMsg = new int?(23);
					result = 23;
				}
				else if (fileSchema.IsFileHasFooter && fileLines[fileLines.Length - 1].Length != footerLength)
				{
					this.oLogger.LogErrorMessage("Footer Length Mistmatch.");
					INTGEN.ResponseMsg = new int?(29);
					result = 29;
				}
				else
				{
					int lineIndex = 1;
					// Body lines start at index 1 and end before the last line when a footer
					// exists, or at the last line otherwise. With a five-line file and a footer,
					// indexes 1 to 3 must each have bodyLength characters, and the first mismatch
					// gives 34.
					while (lineIndex <= Convert.ToInt32(fileSchema.IsFileHasFooter ? fileLines.Length - 2 : fileLines.Length - 1))
					{
						if (fileLines[lineIndex].Length != bodyLength)
						{
							this.oLogger.LogErrorMessage("Body Length Mistmatch .");
							this.oLogger.LogInformationMessage("Body Length mismatch in  '" + fileLines[lineIndex] + "'");
							this.oLogger.LogInformationMessage("Body Length count   '" + fileLines[lineIndex].Length.ToString() + "'");
							INTGEN.ResponseMsg = new int?(34);
							result = 34;
							return result;
						}
						lineIndex++;
					}
					// Record types are the first column of the first parsed row, compared with the
					// first field's defaultValue. A mismatch gives 26 for the header and 30 for
					// the footer.
					if (fileSchema.IsFileHasHeader && headerTable.Rows[0].ItemArray[0].ToString() != fileSchema.Header.Fields[0].defaultValue)
					{
						this.oLogger.LogErrorMessage("Invalid record type in header.");
						INTGEN.ResponseMsg = new int?(26);
						result = 26;
					}
					else if (fileSchema.IsFileHasFooter && footerTable.Rows[0].ItemArray[0].ToString() != fileSchema.Footer.Fields[0].defaultValue)
					{
						this.oLogger.LogErrorMessage("Invalid record type in trailer.");
						INTGEN.ResponseMsg = new int?(30);
						result = 30;
					}
					else
					{
						// These counts come from the template XML, not from the data file, so 22
						// and 28 report a template with more than one Header or Footer element.
						int headerCount = xdocument.Descendants(defaultNamespace + "Header").ToList<XElement>().Count;
						int footerCount = xdocument.Descendants(defaultNamespace + "Footer").ToList<XElement>().Count;
						if (headerCount > 1)
						{
							this.oLogger.LogErrorMessage("Multiple headers found.");
							INTGEN.ResponseMsg = new int?(22);
							result = 22;
						}
						else if (footerCount > 1)
						{
							this.oLogger.LogErrorMessage("Multiple trailers found.");
							INTGEN.ResponseMsg = new int?(28);
							result = 28;
						}
						else
						{
							// Each body field with a dataFormat is treated as a date. Each row is
							// first checked for the body record type, giving 35 with a 1-based
							// record number. Then each date is rewritten from its template format
							// to dd-MMM-yyyy, so 20240131 with format yyyyMMdd becomes
							// 31-Jan-2024. Column positions come from sequence, which is 1-based.
							FieldSchema[] bodyDateFields = fileSchema.Body.Fields.FindAll((FieldSchema x) => x.dataFormat != "").ToArray<FieldSchema>();
							for (int j = 0; j < dt_INTGEN_Body.Rows.Count; j++)
							{
								if (dt_INTGEN_Body.Rows[j].ItemArray[0].ToString() != fileSchema.Body.Fields[0].defaultValue)
								{
									this.oLogger.LogErrorMessage("Invalid record type for record : " + (j + 1).ToString());
									INTGEN.ResponseMsg = new int?(35);
									result = 35;
									return result;
								}
								for (int k = 0; k < bodyDateFields.Length; k++)
								{
									try
									{
										// A blank date is logged as an error but does not stop the
										// import; the cell becomes DBNull and the loop continues.
										if (dt_INTGEN_Body.Rows[j][bodyDateFields[k].sequence - 1].ToString().Trim() == "")
										{
											this.oLogger.LogErrorMessage(string.Concat(new string[]
											{
												"Blank date value in record : ",
												(j + 1).ToString(),
												" : field : ",
												bodyDateFields[k].fieldName,
												" : value : ",
												dt_INTGEN_Body.Rows[j][bodyDateFields[k].sequence - 1]?.ToString()
											}));
											dt_INTGEN_Body.Rows[j][bodyDateFields[k].sequence - 1] = DBNull.Value;
										}
										else
										{
											DataRow dataRow = dt_INTGEN_Body.Rows[j];
											int index = bodyDateFields[k].sequence - 1;
											DateTime dateTime = DateTime.ParseExact(dt_INTGEN_Body.Rows[j][bodyDateFields[k].sequence - 1].ToString(), bodyDateFields[k].dataFormat, CultureInfo.InvariantCulture);
											dataRow[index] = dateTime.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
										}
									}
									catch
									{
										// A value that fails to parse is accepted only when it is
										// the string of eight zeros, which becomes DBNull. Any
										// other value ends the import with 33.
										if (!dt_INTGEN_Body.Rows[j][bodyDateFields[k].sequence - 1].ToString().Equals("00000000"))
										{
											this.oLogger.LogErrorMessage(string.Concat(new string[]
											{
												"Incorrect date format in record : ",
												(j + 1).ToString(),
												" : field : ",
												bodyDateFields[k].fieldName,
												" : value : ",
												dt_INTGEN_Body.Rows[j][bodyDateFields[k].sequence - 1]?.ToString()
											}));
											INTGEN.ResponseMsg = new int?(33);
											result = 33;
											return result;
										}
										dt_INTGEN_Body.Rows[j][bodyDateFields[k].sequence - 1] = DBNull.Value;
									}
								}
							}
							// Header dates are checked against their format here but not
							// rewritten. The same eight-zero exception and code 33 apply.
							if (fileSchema.IsFileHasHeader)
							{
								FieldSchema[] headerDateFields = fileSchema.Header.Fields.FindAll((FieldSchema x) => x.dataFormat != "").ToArray<FieldSchema>();
								for (int l = 0; l < headerTable.Rows.Count; l++)
								{
									for (int m = 0; m < headerDateFields.Length; m++)
									{
										try
										{
											DateTime.ParseExact(headerTable.Rows[l][headerDateFields[m].sequence - 1].ToString(), headerDateFields[m].dataFormat, CultureInfo.InvariantCulture);
										}
										catch
										{
											if (!headerTable.Rows[l][headerDateFields[m].sequence - 1].ToString().Equals("00000000"))
											{
												this.oLogger.LogErrorMessage(string.Concat(new string[]
												{
													"Incorrect date format in record : ",
													(l + 1).ToString(),
													" : field : ",
													headerDateFields[m].fieldName,
													" : value : ",
													headerTable.Rows[l][headerDateFields[m].sequence - 1]?.ToString()
												}));
												INTGEN.ResponseMsg = new int?(33);
												result = 33;
												return result;
											}
										}
									}
								}
								// When the header carries Business_Date, its value is parsed with
								// that field's dataFormat and becomes the processing date stamped
								// on the loaded rows. A Business_Date field with a dataFormat is
								// required; otherwise businessDateFields[0] throws into the outer
								// catch. A value that fails TryParseExact leaves headerDate at
								// DateTime.MinValue.
								if (headerTable.Columns.Contains("Business_Date"))
								{
									FieldSchema[] businessDateFields = Array.FindAll<FieldSchema>(headerDateFields, (FieldSchema a) => a.fieldName == "Business_Date");
									this.ConfigBusinessDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USEBUSINESSDATEFORHEADERVALIDATION", Convert.ToInt64(EntityId), "");
									DateTime.TryParseExact(headerTable.Rows[0]["Business_Date"].ToString(), businessDateFields[0].dataFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out headerDate);
									strProcessingDate = Core_Date.PelroRioDate(headerDate);
									this.oLogger.LogInformationMessage("Header Date : " + Core_Date.PelroRioDate(strProcessingDate));
									this.oLogger.LogInformationMessage("Business Date : " + Core_Date.PelroRioDate(ProcessingDate));
									// An empty config value matches neither Y nor N, so the
									// header date is kept.
									if (this.ConfigBusinessDate.StartsWith("Y", StringComparison.OrdinalIgnoreCase))
									{
										// With the config starting with Y, the header date must
										// equal ProcessingDate after both go through
										// Core_Date.PelroRioDate, or the import stops with 124.
										if (strProcessingDate != Core_Date.PelroRioDate(ProcessingDate))
										{
											this.oLogger.LogErrorMessage("Business date does not match with header date.");
											INTGEN.ResponseMsg = new int?(124);
											result = 124;
											return result;
										}
									}
									else if (this.ConfigBusinessDate.StartsWith("N", StringComparison.OrdinalIgnoreCase))
									{
										// The N branch parses the same header value again with the
										// same format, so strProcessingDate keeps the header date.
										DateTime.TryParseExact(headerTable.Rows[0]["Business_Date"].ToString(), businessDateFields[0].dataFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out headerDate);
										strProcessingDate = Core_Date.PelroRioDate(headerDate);
									}
								}
								else
								{
									// Without a Business_Date column, and below also without a
									// header, the caller's ProcessingDate is used.
									strProcessingDate = Core_Date.PelroRioDate(ProcessingDate);
								}
							}
							else
							{
								strProcessingDate = Core_Date.PelroRioDate(ProcessingDate);
							}
							// The trailer's Total_Records must equal the number of body rows. A
							// footer value of 0000000002 converts to 2 and passes with two body
							// rows; any other count gives 31.
							if (fileSchema.IsFileHasFooter)
							{
								if (footerTable.Rows[0].ItemArray[0].ToString() != fileSchema.Footer.Fields[0].defaultValue)
								{
									this.oLogger.LogErrorMessage("No trailer found.");
									INTGEN.ResponseMsg = new int?(27);
									result = 27;
									return result;
								}
								if (Convert.ToInt64(footerTable.Rows[0]["Total_Records"].ToString()) != dt_INTGEN_Body.Rows.Count)
								{
									this.oLogger.LogErrorMessage("Trailer: Trailer record count mismatched with details record count.");
									INTGEN.ResponseMsg = new int?(31);
									result = 31;
									return result;
								}
							}
							// Fields flagged HashField Y are summed over the body rows and
							// compared in order with HASH_TOTAL, HASH_TOTAL2, HASH_TOTAL3 and so
							// on, after leading zeros are trimmed from the trailer value. Body
							// amounts 1000.00 and 500.25 sum to 1500.25, which matches a trailer
							// value of 0001500.25. A mismatch on any of them gives 37.
							FieldSchema[] hashFields = fileSchema.Body.Fields.FindAll((FieldSchema x) => x.HashField == "Y").ToArray<FieldSchema>();
							// An empty body table is reported with 100 even when the header and
							// trailer checks passed.
							if (dt_INTGEN_Body.Rows.Count == 0)
							{
								this.oLogger.LogErrorMessage("No body found.");
								INTGEN.ResponseMsg = new int?(100);
								result = 100;
							}
							else
							{
								int x = 0;
								while (x < hashFields.Length)
								{
									// The sum is formed as a decimal, turned into text and
									// converted back for the comparison. A body value that is not
									// a number throws into the outer catch.
									string left = Convert.ToDecimal(dt_INTGEN_Body.AsEnumerable().Sum((DataRow g) => Convert.ToDecimal(g.ItemArray[dt_INTGEN_Body.Columns[hashFields[x].fieldName].Ordinal].ToString()))).ToString();
									// Index 0 uses HASH_TOTAL and index 1 onward uses HASH_TOTAL2
									// onward. A trailer without the needed column makes the row
									// indexer throw into the outer catch.
									if (x == 0 && Convert.ToDecimal(footerTable.Rows[0]["HASH_TOTAL"].ToString().TrimStart(new char[]
									{
										'0'
									})) != Convert.ToDecimal(left))
									{
										this.oLogger.LogErrorMessage("Trailer: Hash Total does not match.");
										this.oLogger.LogErrorMessage(dt_INTGEN_Body.Columns[hashFields[x].fieldName]?.ToString() + " Summation : " + left);
										this.oLogger.LogErrorMessage("Trailer Hash Total: " + footerTable.Rows[0]["HASH_TOTAL"].ToString().TrimStart(new char[]
										{
											'0'
										}));
										INTGEN.ResponseMsg = new int?(37);
										result = 37;
										return result;
									}
									if (x > 0 && Convert.ToDecimal(footerTable.Rows[0]["HASH_TOTAL" + (x + 1).ToString()].ToString().TrimStart(new char[]
									{
										'0'
									})) != Convert.ToDecimal(left))
									{
										this.oLogger.LogErrorMessage("Trailer: Hash Total" + (x + 1).ToString() + " does not match.");
										this.oLogger.LogErrorMessage(dt_INTGEN_Body.Columns[hashFields[x].fieldName]?.ToString() + " Summation : " + left);
										this.oLogger.LogErrorMessage(string.Concat(new string[]
										{
											"Trailer Hash Total",
											(x + 1).ToString(),
											" : ",
											footerTable.Rows[0]["HASH_TOTAL" + (x + 1).ToString()].ToString().TrimStart(new char[]
											{
												'0'
											})
										}));
										INTGEN.ResponseMsg = new int?(37);
										result = 37;
										return result;
									}
									x++;
								}
								// The chunk size comes from entity config and defaults to 5000
								// when it is missing or empty. It is used as a divisor below, so a
								// zero or non-numeric value throws into the outer catch.
								chunkCountSize = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ChunkCountSize", Convert.ToInt32(EntityId), "");
								if (chunkCountSize == null || chunkCountSize == "")
								{
									chunkCountSize = "5000";
								}
								// FULLREFRESH deletes the main table in batches before anything
								// new is written.
								if (P_Mode.ToUpper().Equals("FULLREFRESH"))
								{
									string mainTableCount = this.oDB_INTGEN.GetMainTableCount(fileSchema.Body.dataSource.TableName);
									// The number of full batches is the row count divided by the
									// chunk size, with one batch run even when that is zero, and a
									// remainder gets one more call. With 12345 rows and size 5000
									// that is two deletes of 5000 and one of 2345. With 3000 rows
									// it is one delete of 5000 and one of 3000. A failed delete is
									// logged and the loop carries on.
									decimal mainTableChunks = (decimal)(Convert.ToInt64(mainTableCount) / Convert.ToInt64(chunkCountSize));
									decimal mainTableRemainder = (decimal)(Convert.ToInt64(mainTableCount) % Convert.ToInt64(chunkCountSize));
									string mainTableChunkCount;
									if (mainTableChunks == decimal.Zero)
									{
										mainTableChunkCount = "1";
									}
									else
									{
										mainTableChunkCount = Math.Ceiling(mainTableChunks).ToString();
									}
									this.oLogger.LogInformationMessage("Chunk Count : " + mainTableChunkCount.ToString() + ".");
									int i = 0;
									while (i < Convert.ToInt64(mainTableChunkCount))
									{
										if (this.oDB_INTGEN.DB_DeleteFromMainTable(chunkCountSize, fileSchema.Body.dataSource.TableName))
										{
											this.oLogger.LogInformationMessage("Records deleted from main table successfully for chunk " + i.ToString());
										}
										else
										{
											this.oLogger.LogInformationMessage("Failed to delete records from main table for chunk " + i.ToString());
										}
										i++;
									}
									if (mainTableRemainder > decimal.Zero)
									{
										if (this.oDB_INTGEN.DB_DeleteFromMainTable(mainTableRemainder.ToString(), fileSchema.Body.dataSource.TableName))
										{
											this.oLogger.LogInformationMessage("Records deleted from main table for chunk " + i.ToString() + ".");
										}
										else
										{
											this.oLogger.LogInformationMessage("Failed to delete records from main table.");
										}
									}
								}
								// The snapshot table is emptied in the same batched way on each
								// run, FULLREFRESH or not, before this file's rows are written to
								// it.
								string snapshotCount = this.oDB_INTGEN.GetSnapshotCount(fileSchema.Body.dataSource.SnapshotTableName);
								decimal snapshotChunks = (decimal)(Convert.ToInt64(snapshotCount) / Convert.ToInt64(chunkCountSize));
								decimal snapshotRemainder = (decimal)(Convert.ToInt64(snapshotCount) % Convert.ToInt64(chunkCountSize));
								string snapshotChunkCount;
								if (snapshotChunks == decimal.Zero)
								{
									snapshotChunkCount = "1";
								}
								else
								{
									snapshotChunkCount = Math.Ceiling(snapshotChunks).ToString();
								}
								this.oLogger.LogInformationMessage("Chunk Count : " + snapshotChunkCount.ToString() + ".");
								int n = 0;
								while (n < Convert.ToInt64(snapshotChunkCount))
								{
									if (this.oDB_INTGEN.DB_DeleteFromSnapShot(chunkCountSize, fileSchema.Body.dataSource.SnapshotTableName))
									{
										this.oLogger.LogInformationMessage("Records deleted from snapshot table successfully for chunk " + n.ToString() + ".");
									}
									else
									{
										this.oLogger.LogInformationMessage("Failed to delete records from snapshot table for chunk " + n.ToString() + ".");
									}
									n++;
								}
								if (snapshotRemainder > decimal.Zero)
								{
									if (this.oDB_INTGEN.DB_DeleteFromSnapShot(snapshotRemainder.ToString(), fileSchema.Body.dataSource.SnapshotTableName))
									{
										this.oLogger.LogInformationMessage("Records deleted from snapshot table successfully for chunk " + n.ToString() + ".");
									}
									else
									{
										this.oLogger.LogInformationMessage("Failed to delete records from snapshot table for chunk " + n.ToString() + ".");
									}
								}
								// Processing_Date, Validate_YN and Reason are appended after the
								// template columns. The rows already in the table take each
								// column's DefaultValue, so each row is stamped with
								// strProcessingDate and two empty strings.
								DataColumn processingDateColumn = new DataColumn("Processing_Date", typeof(string));
								processingDateColumn.DefaultValue = strProcessingDate;
								dt_INTGEN_Body.Columns.Add(processingDateColumn);
								DataColumn validateColumn = new DataColumn("Validate_YN", typeof(string));
								validateColumn.DefaultValue = "";
								dt_INTGEN_Body.Columns.Add(validateColumn);
								DataColumn reasonColumn = new DataColumn("Reason", typeof(string));
								reasonColumn.DefaultValue = "";
								dt_INTGEN_Body.Columns.Add(reasonColumn);
								dt_INTGEN_Body.AcceptChanges();
								DataTable snapshotTable = new DataTable();
								try
								{
									// The snapshot copy carries the body's schema and rows, and
									// the column map pairs each column name with itself, so
									// columns are matched by name. After the snapshot insert
									// succeeds, Call_Generic_SP runs for the template before the
									// main-table load. An insert failure or an exception here
									// returns 100 before Call_SP is reached.
									snapshotTable = dt_INTGEN_Body.Clone();
									snapshotTable.AcceptChanges();
									snapshotTable = dt_INTGEN_Body.Copy();
									snapshotTable.AcceptChanges();
									string[,] columnMap = new string[snapshotTable.Columns.Count, 2];
									int columnIndex = 0;
									for (int c = 0; c < snapshotTable.Columns.Count; c++)
									{
										columnMap[columnIndex, 0] = snapshotTable.Columns[c].ColumnName;
										columnMap[columnIndex, 1] = snapshotTable.Columns[c].ColumnName;
										columnIndex++;
									}
									if (this.oDB_INTGEN.insertIntoMainTable(snapshotTable, columnMap, fileSchema.Body.dataSource.SnapshotTableName))
									{
										this.oLogger.LogInformationMessage("Records inserted into snapshot table successfully.");
										this.oLogger.LogInformationMessage("Generic SP call start.");
										this.oDB_INTGEN.Call_Generic_SP(Template);
										this.oLogger.LogInformationMessage("Generic SP call End.");
									}
									else
									{
										this.oLogger.LogErrorMessage("Insertion into snapshot table failed.");
										INTGEN.ResponseMsg = new int?(100);
										result = 100;
										return result;
									}
								}
								catch (Exception ex4)
								{
									this.oLogger.LogErrorMessage(ex4.Message.ToString());
									this.oLogger.LogErrorMessage(ex4.GetBaseException().Message);
									this.oLogger.LogErrorMessage(ex4.StackTrace);
									if (ex4.GetBaseException().InnerException != null)
									{
										this.oLogger.LogErrorMessage(ex4.GetBaseException().InnerException.ToString());
									}
									INTGEN.ResponseMsg = new int?(100);
									result = 100;
									return result;
								}
								this.oFixedLengthFile.LogIt = this.oLogger;
								// Call_SP receives the body table with the three added columns,
								// the data source's procedure and table-type names, the user, the
								// mode and the entity. False gives 100.
								if (this.oDB_INTGEN.Call_SP(dt_INTGEN_Body, dataSource.dbOperationSourceName, dataSource.udtName, UserId, P_Mode, EntityId))
								{
									this.oLogger.LogInformationMessage("Records inserted succcesfully into main table.");
								}
								else
								{
									this.oLogger.LogErrorMessage("Failed to insert records in main table.");
									INTGEN.ResponseMsg = new int?(100);
									result = 100;
									return result;
								}
								this.oLogger.LogInformationMessage("Data Imported Successfully.");
								string reportStatus = "SUCCESS";
								// Reports run only for files with a footer. The control summary,
								// its breakdown for the first hash field and the failed summary
								// are cleared first, then GenerateReports returns a status. Any
								// status other than SUCCESS, ignoring case and surrounding spaces,
								// returns 1 while ResponseMsg holds 100.
								if (fileSchema.IsFileHasFooter)
								{
									this.oReportGen = new Report_Gen(this.oLogger);
									this.oReportGen.Clear_MGR_control_Summary(Template);
									if (hashFields.Length != 0)
									{
										this.oReportGen.Clear_MGR_Control_Summary_breakdown(hashFields[0].fieldName);
									}
									this.oReportGen.Clear_MGR_Failed_Summary(Template);
									reportStatus = this.oReportGen.GenerateReports(EntityId, Template, UserId, pelroRioHardDriveTemplateDetailsDTO, fileSchema, dt_INTGEN_Body, footerTable);
								}
								if (reportStatus.Trim().ToUpper() == "SUCCESS")
								{
									// Archiving needs an archive path that is set and already
									// exists. Otherwise 15 is returned after the data has been
									// loaded, and the source file stays in the import folder.
									if (this.ExportChannel == ExportChannelType.HardDrive)
									{
										if (!(this.oINTMAPSetting.ArchiveFilePath != ""))
										{
											this.oLogger.LogErrorMessage("Archive path not defined. File will not be archived.");
											INTGEN.ResponseMsg = new int?(15);
											result = 15;
											return result;
										}
										if (!Directory.Exists(this.oINTMAPSetting.ArchiveFilePath))
										{
											this.oLogger.LogErrorMessage("Archive path does not exist. Creating archive path.");
											INTGEN.ResponseMsg = new int?(15);
											result = 15;
											return result;
										}
										// The extension taken from LocalFileName includes its dot,
										// so it is appended directly after the timestamp.
										string fileExtension = Path.GetExtension(this.oINTMAPSetting.LocalFileName);
										string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(this.oINTMAPSetting.LocalFileName);
										string businessDate = string.Empty;
										string localDateTime = string.Empty;
										// localDateTime comes back through the ref argument as the
										// entity's local time, and it is parsed with
										// Convert.ToDateTime under the thread's current culture.
										PelroRioBusinessDate.GetBusinessDate(Convert.ToInt32(EntityId), ref businessDate, ref localDateTime);
										string archiveFile;
										if (fileExtension.Trim() != "")
										{
											// The archive name is the base name plus the entity's
											// local date and time formatted as _yyyyMMdd_hh-mm-ss-tt,
											// for example _20240131_12-00-00-AM.
											archiveFile = this.oINTMAPSetting.ArchiveFilePath + "\\" + fileNameWithoutExtension + Convert.ToDateTime(localDateTime).ToString("_yyyyMMdd_hh-mm-ss-tt") + fileExtension;
										}
										else
										{
											archiveFile = this.oINTMAPSetting.ArchiveFilePath + "\\" + this.oINTMAPSetting.LocalFileName + Convert.ToDateTime(localDateTime).ToString("_yyyyMMdd_hh-mm-ss-tt");
										}
										// The archive is written by appending, so a file already
										// at that name grows instead of being replaced. The source
										// file in the import folder is deleted afterwards.
										string fileContent = File.ReadAllText(sourceFilePath);
										File.AppendAllText(archiveFile, fileContent);
										File.Delete(sourceFilePath);
									}
									INTGEN.ResponseMsg = new int?(0);
								}
								else
								{
									INTGEN.ResponseMsg = new int?(100);
									this.oLogger.LogErrorMessage("Reports not generated." + reportStatus);
									this.oLogger.LogInformationMessage("File Data import Fail.");
									result = 1;
									return result;
								}
								this.oLogger.LogInformationMessage("Service calling end.");
								INTGEN.ResponseMsg = new int?(0);
								result = 0;
							}
						}
					}
				}
			}
			catch (Exception ex5)
			{
				this.oLogger.LogErrorMessage("Error occured at ImportFile." + ex5.GetBaseException().Message);
				if (ex5.InnerException != null)
				{
					this.oLogger.LogErrorMessage(ex5.InnerException.Message);
				}
				this.oLogger.LogErrorMessage(ex5.StackTrace);
				INTGEN.ResponseMsg = new int?(100);
				result = 100;
			}
			return result;
		}

		/// <summary>
		/// Sets up the template logger, then hands over to Import_Excel_File with R_mode in the
		/// sheetName position, so R_mode names the worksheet to read. The status of that call is
		/// not returned here; callers read it through CheckStatus. Exceptions are logged and not
		/// rethrown.
		/// </summary>
		public void Import_Generic_Excel(string UserID, string Product, string Event, string Template, string EntityName, long EntityId, string P_Mode, string strImportFilePath, string strExportFilePath, string R_mode, string ConfigChunkCount)
		{
			this.oINTMAP = new FinIQINTMAPService();
			new DataTable("dt");
			try
			{
				PelroRioHardDriveTemplateDetailsDTO hardDriveTemplateInfo = this.oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);
				this.oLogger = null;
				this.oLogger = INTGEN.InitializeClassObject(this.oLogger, hardDriveTemplateInfo.LogFilePath, Template);
				this.oLogger.LogInformationMessage("p_strCallingMode : " + P_Mode);
				this.oLogger.LogInformationMessage("ImportFilePathWIthName: " + strImportFilePath);
				this.oLogger.LogInformationMessage("EntityID : " + EntityId.ToString());
				this.oLogger.LogInformationMessage("Log Path : " + hardDriveTemplateInfo.LogFilePath);
				this.oLogger.LogInformationMessage("UserID : " + UserID);
				this.oLogger.LogInformationMessage("Refresh Mode : " + R_mode);
				new DB_INTGEN(this.oLogger);
				this.Import_Excel_File(EntityName, EntityId, UserID, P_Mode, strImportFilePath, strExportFilePath, Template, Product, Event, R_mode, ConfigChunkCount);
			}
			catch (Exception ex)
			{
				this.oLogger.LogErrorMessage("Error in function import_file_functions");
				this.oLogger.LogErrorMessage(ex.Message.ToString());
			}
		}

		/// <summary>
		/// Fetches the template settings for the template, entity, product and event, logging and
		/// rethrowing any error. The import methods store the result in oINTMAPSetting, which
		/// GetFile and GetValue_interface read later.
		/// </summary>
		internal PelroRioCommunicationTemplateDetailDTO GetINTMAPSetting(string TemplateCode, string EventCode, string ProductCode, long EntityId)
		{
			PelroRioCommunicationTemplateDetailDTO pelroRioCommunicationTemplateDetailDTO;
			try
			{
				pelroRioCommunicationTemplateDetailDTO = new FinIQINTMAPService().GetTemplateInfo(TemplateCode, Convert.ToInt32(EntityId), ProductCode, EventCode);
			}
			catch (Exception ex)
			{
				this.oLogger.LogErrorMessage("Error occured at ImportFile -" + ex.GetBaseException().Message);
				throw ex;
			}
			return pelroRioCommunicationTemplateDetailDTO;
		}

		/// <summary>
		/// Passes LocalFile unchanged to GetFile as a search pattern, with the extension included
		/// when the caller added one. It returns the bare name of the first match, or null when
		/// nothing matches. Errors are logged and rethrown as a new Exception carrying only the
		/// base message.
		/// </summary>
		private string TakeFileFromFolderWithoutExtension(string LocalFile)
		{
			string result;
			try
			{
				FileInfo[] matchingFiles = null;
				matchingFiles = this.GetFile(LocalFile);
				if (matchingFiles.Length == 0)
				{
					result = null;
				}
				else
				{
					result = matchingFiles[0].Name;
				}
			}
			catch (Exception ex)
			{
				this.oLogger.LogErrorMessage("Error occured at ImportFile -" + ex.GetBaseException().Message);
				throw new Exception(ex.GetBaseException().Message.ToString());
			}
			return result;
		}

		/// <summary>
		/// Lists the files in HD_ImportFilePath that match LocalFile. It requires oINTMAPSetting to
		/// be a hard-drive template DTO, since the cast throws otherwise, as well as an existing
		/// folder and a non-empty pattern. Each failure is logged and rethrown.
		/// </summary>
		private FileInfo[] GetFile(string LocalFile)
		{
			FileInfo[] result;
			try
			{
				if (Directory.Exists(((PelroRioHardDriveTemplateDetailsDTO)this.oINTMAPSetting).HD_ImportFilePath))
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(((PelroRioHardDriveTemplateDetailsDTO)this.oINTMAPSetting).HD_ImportFilePath);
					if (string.IsNullOrEmpty(LocalFile))
					{
						throw new Exception("Please define Local filename in INTMAP setting.");
					}
					result = directoryInfo.GetFiles(LocalFile);
				}
				else
				{
					throw new Exception("Reading Textfile Directory path " + ((PelroRioHardDriveTemplateDetailsDTO)this.oINTMAPSetting).HD_ImportFilePath + " does not exist.");
				}
			}
			catch (Exception ex)
			{
				this.oLogger.LogErrorMessage("Error occured at ImportFile -" + ex.GetBaseException().Message);
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Copies the rows of mainTable into tables of at most batchSize rows, each cloned from
		/// mainTable's schema and named ChunkDataTable1, ChunkDataTable2 and so on. A chunk is
		/// closed when it reaches batchSize or when the last row has been read, so 12 rows with
		/// batchSize 5 give chunks of 5, 5 and 2. An empty table gives an empty list, and a
		/// batchSize of 0 or less never equals the count, so all rows land in one chunk.
		/// </summary>
		private List<DataTable> SplitTable(DataTable mainTable, int batchSize)
		{
			List<DataTable> result;
			try
			{
				List<DataTable> chunks = new List<DataTable>();
				int chunkRowCount = 0;
				int chunkNumber = 1;
				int rowsRead = 0;
				DataTable chunkTable = mainTable.Clone();
				chunkTable.TableName = "ChunkDataTable" + chunkNumber.ToString();
				chunkTable.Clear();
				foreach (object obj in mainTable.Rows)
				{
					DataRow sourceRow = (DataRow)obj;
					rowsRead++;
					DataRow chunkRow = chunkTable.NewRow();
					// Each chunk holds new DataRow objects filled from the source row's ItemArray,
					// not the source rows themselves.
					chunkRow.ItemArray = sourceRow.ItemArray;
					chunkTable.Rows.Add(chunkRow);
					chunkRowCount++;
					if (chunkRowCount == batchSize | rowsRead == mainTable.Rows.Count)
					{
						chunks.Add(chunkTable);
						chunkNumber++;
						chunkTable = mainTable.Clone();
						chunkTable.TableName = "ChunkDataTable" + chunkNumber.ToString();
						chunkTable.Clear();
						chunkRowCount = 0;
					}
				}
				result = chunks;
			}
			catch (Exception ex)
			{
				this.oLogger.LogErrorMessage("Error occured in SplitTable -" + ex.GetBaseException().Message);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Returns whatever DB_GetTransactionDate returns, null included.
		/// </summary>
		public string getTransctiondate(int EntityId)
		{
			string transactionDate = string.Empty;
			transactionDate = this.oDB_INTGEN.DB_GetTransactionDate(EntityId);
			string result;
			if (transactionDate != null)
			{
				result = transactionDate;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns the stored status and then, in the finally block, resets ResponseMsg to null, so
		/// a second call with no import in between returns null. Because the field is static, the
		/// value read is the one written last by an import on any instance.
		/// </summary>
		public int? CheckStatus()
		{
			int? result;
			try
			{
				result = INTGEN.ResponseMsg;
			}
			catch (Exception ex)
			{
				this.oLogger.LogErrorMessage("Error occured while reading response.");
				INTGEN.ResponseMsg = new int?(100);
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				INTGEN.ResponseMsg = default(int?);
			}
			return result;
		}

		/// <summary>
		/// Imports a delimited text file and returns a status code that is also stored in
		/// ResponseMsg, with the same setup and code scheme as ReadImportFile. It differs in how
		/// the file name is chosen, in splitting lines on separator instead of fixed positions, and
		/// in also validating decimal and integer fields. It also has two load paths: a
		/// stored-procedure path when the data source names a procedure, and UCPMigration when it
		/// does not.
		/// </summary>
		public int ReadPipeSeparatedFile(string UserId, string ProcessingDate, string Product, string Event, string Template, string EntityName, string EntityId, string P_Mode, string strImportFilePath, string separator, bool IsbloombergFile, string strCustomFileName)
		{
			this.oINTMAP = new FinIQINTMAPService();
			PelroRioHardDriveTemplateDetailsDTO pelroRioHardDriveTemplateDetailsDTO = new PelroRioHardDriveTemplateDetailsDTO();
			string sourceFilePath = string.Empty;
			string chunkCountSize = string.Empty;
			DataTable headerTable = new DataTable();
			DataTable dt_INTGEN_Body = new DataTable();
			DataTable footerTable = new DataTable();
			string strProcessingDate = string.Empty;
			DateTime headerDate;
			int result;
			try
			{
				new DataSet();
				this.oFTPINTMAP = this.oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);
				this.oLogger = null;
				this.oLogger = INTGEN.InitializeClassObject(this.oLogger, this.oFTPINTMAP.LogFilePath, Template);
				// A new DB_INTGEN is built here so that the database layer receives the
				// per-template logger created just above.
				this.oDB_INTGEN = new DB_INTGEN(this.oLogger);
				this.ExportChannel = ExportChannelType.HardDrive;
				this.oFixedLengthFile = new FixedLengthFile(Convert.ToInt64(EntityId));
				this.oLogger.LogInformationMessage("Service calling start.");
				this.oLogger.LogInformationMessage("Calling Mode: " + P_Mode);
				this.oLogger.LogInformationMessage("ImportFile Name: " + strImportFilePath);
				this.oLogger.LogInformationMessage("Processing Date : " + ProcessingDate);
				this.oLogger.LogInformationMessage("EntityID : " + EntityId);
				this.oLogger.LogInformationMessage("LogFile Path : " + this.oFTPINTMAP.LogFilePath);
				this.oLogger.LogInformationMessage("UserID : " + UserId);
				this.oLogger.LogInformationMessage("Call ImportFile service function");
				this.oLogger.LogInformationMessage("Start of function for Getting INTMapping Setting in Readfile service function");
				this.oINTMAPSetting = this.GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));
				if (this.oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
				{
					this.ExportChannel = ExportChannelType.HardDrive;
					pelroRioHardDriveTemplateDetailsDTO = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(this.oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
				}
				this.oLogger.LogInformationMessage("End of function for Getting INTMapping Setting in Readfile service function");
				this.oLogger.LogInformationMessage("Start of function for FileSchema in ReadFile Service Function");
				FileSchema fileSchema;
				if (File.Exists(this.oINTMAPSetting.TemplateDocumentPath))
				{
					fileSchema = this.oFixedLengthFile.GetFileSchema(File.ReadAllText(this.oINTMAPSetting.TemplateDocumentPath));
				}
				else
				{
					this.oLogger.LogErrorMessage("Source File is not present.");
					INTGEN.ResponseMsg = new int?(11);
					result = 11;
					return result;
				}
				this.oLogger.LogInformationMessage("End of function for FileSchema in ReadFile Service Function");
				if (this.ExportChannel == ExportChannelType.HardDrive)
				{
					if (string.IsNullOrEmpty(this.oINTMAPSetting.LocalFileName))
					{
						this.oLogger.LogErrorMessage("Local FileName not defined.");
						INTGEN.ResponseMsg = new int?(8);
						result = 8;
						return result;
					}
					if (!Directory.Exists(pelroRioHardDriveTemplateDetailsDTO.HD_ImportFilePath))
					{
						this.oLogger.LogErrorMessage("ImportFilePath not defined.");
						INTGEN.ResponseMsg = new int?(10);
						result = 10;
						return result;
					}
					this.oLogger.LogDebugMessage("Reading import filename.");
					string localFileName = "";
					// With IsbloombergFile the name is the machine's current date as yyyy_MM_dd,
					// an underscore and LocalFileName, for example 2024_01_31_PRICES for
					// LocalFileName PRICES. Otherwise a strCustomFileName of CUSTOMFILENAME,
					// compared after trimming and upper-casing, fetches the name from the
					// database. Any other value uses LocalFileName as it stands.
					if (IsbloombergFile)
					{
						localFileName = DateTime.Now.Date.ToString("yyyy_MM_dd") + "_" + pelroRioHardDriveTemplateDetailsDTO.LocalFileName;
					}
					else
					{
						if (strCustomFileName == null)
						{
							this.oLogger.LogDebugMessage("CustomFileName is null");
						}
						else
						{
							this.oLogger.LogDebugMessage("Custom file name flag: " + strCustomFileName);
						}
						if (!string.IsNullOrEmpty(strCustomFileName) && strCustomFileName.ToString().ToUpper().Trim() == "CUSTOMFILENAME")
						{
							this.oLogger.LogDebugMessage("Reading custom file name start");
							// DB_GetCustomFileName receives the template's LocalFileName, event,
							// template and product, and its result replaces the name that is
							// searched for.
							localFileName = this.oDB_INTGEN.DB_GetCustomFileName(this.oINTMAPSetting.LocalFileName, Event, Template, Product);
							this.oLogger.LogDebugMessage("Reading custom file name end");
						}
						else
						{
							localFileName = pelroRioHardDriveTemplateDetailsDTO.LocalFileName;
						}
					}
					this.oLogger.LogInformationMessage("File name - " + localFileName);
					string arg;
					if (pelroRioHardDriveTemplateDetailsDTO.SourceFileExtension.ToString().Trim() != "")
					{
						arg = this.TakeFileFromFolderWithoutExtension(localFileName + "." + pelroRioHardDriveTemplateDetailsDTO.SourceFileExtension.ToString().Trim());
					}
					else
					{
						arg = this.TakeFileFromFolderWithoutExtension(localFileName);
					}
					// A missing match gives 9. The message shows localFileName, which may be the
					// date-prefixed or database-supplied name rather than the template's.
					if (arg == null)
					{
						this.oLogger.LogErrorMessage(string.Concat(new string[]
						{
							"File with local file name: ",
							localFileName,
							" with extension: ",
							pelroRioHardDriveTemplateDetailsDTO.SourceFileExtension,
							" does not exist at import file path location."
						}));
						INTGEN.ResponseMsg = new int?(9);
						result = 9;
						return result;
					}
					sourceFilePath = pelroRioHardDriveTemplateDetailsDTO.HD_ImportFilePath + "\\" + arg;
				}
				string[] fileLines;
				if (File.Exists(strImportFilePath))
				{
					fileLines = File.ReadAllLines(strImportFilePath);
				}
				else
				{
					this.oLogger.LogErrorMessage("File is not present for import.");
					INTGEN.ResponseMsg = new int?(9);
					result = 9;
					return result;
				}
				if (fileLines.Length == 0)
				{
					this.oLogger.LogErrorMessage("Imported file is empty!");
					INTGEN.ResponseMsg = new int?(20);
					result = 20;
					return result;
				}
				DataSource dataSource = new DataSource();
				dataSource = fileSchema.Body.dataSource;
				List<string> dataLines = new List<string>();
				// In IsbloombergFile mode the only lines kept are those between a START-OF-DATA
				// line and the next END-OF-DATA line, each with its last character removed. The
				// marker lines are skipped because the end test runs before the add and the start
				// test after it. START-OF-DATA, A|1|, END-OF-DATA yields the single line A|1;
				// several blocks are joined, and empty lines inside a block are dropped.
				if (IsbloombergFile)
				{
					bool inDataBlock = false;
					foreach (string line in fileLines)
					{
						if (line.Contains("END-OF-DATA"))
						{
							inDataBlock = false;
						}
						if (inDataBlock && line.Length > 0)
						{
							dataLines.Add(line.Remove(line.Length - 1));
						}
						if (line.Contains("START-OF-DATA"))
						{
							inDataBlock = true;
						}
					}
				}
				else
				{
					dataLines = fileLines.ToList<string>();
				}
				// The header is the first kept line and the footer the last. Both are split on the
				// pipe character whatever separator was passed, and both are removed from the body
				// lines. The footer is taken only when the schema lists footer fields.
				if (dataLines.Count > 0)
				{
					if (fileSchema.IsFileHasHeader)
					{
						headerTable = this.oFixedLengthFile.GetHeaderTable(fileSchema.Header.Fields, "Header");
						headerTable.Rows.Add(dataLines.First<string>().Split(new char[]
						{
							'|'
						}));
						dataLines.Remove(dataLines.First<string>());
					}
					if (fileSchema.IsFileHasFooter && fileSchema.Footer.Fields.Count > 0)
					{
						footerTable = this.oFixedLengthFile.GetFooterTable(fileSchema.Footer.Fields);
						footerTable.Rows.Add(dataLines.Last<string>().Split(new char[]
						{
							'|'
						}));
						dataLines.Remove(dataLines.Last<string>());
					}
				}
				// IsBodyhasColumns marks the first remaining line as column titles, and that line
				// is discarded.
				if (fileSchema.IsBodyhasColumns && dataLines.Count > 0)
				{
					dataLines.Remove(dataLines.First<string>());
				}
				dt_INTGEN_Body = this.oFixedLengthFile.GetBodyTable(fileSchema.Body.Fields);
				// An empty dbOperationSourceName selects the UCPMigration path, which needs a
				// HEDGING_TYPE field in the template. The column is removed from the body table
				// before rows are added, so file values fill the other columns in order, and its
				// defaultValue is later passed to UCPMigration. Without that field the import
				// stops with 100.
				if (string.IsNullOrEmpty(dataSource.dbOperationSourceName))
				{
					if (dt_INTGEN_Body.Columns.Contains("HEDGING_TYPE"))
					{
						dt_INTGEN_Body.Columns.Remove("HEDGING_TYPE");
					}
					else
					{
						this.oLogger.LogWarningMessage("Source template file should have field HEDGING_TYPE and its value in defaultValue tag mentioned.");
						INTGEN.ResponseMsg = new int?(100);
						result = 100;
						return result;
					}
				}
				// An empty or blank separator stops with 100. This test comes after the header and
				// footer were split on the pipe, which does not depend on separator.
				if (separator.ToString().Trim() == "")
				{
					this.oLogger.LogErrorMessage("Please pass Field separator in the file as 8th parameter in batch.");
					INTGEN.ResponseMsg = new int?(100);
					result = 100;
					return result;
				}
				// Each character of separator acts as a split character. In IsbloombergFile mode,
				// double quotes are removed from the line before splitting. Otherwise quotes are
				// removed from the separator instead, so a separator of "," splits on the comma
				// alone while quotes stay in the values. A line with more values than body columns
				// makes Rows.Add throw into the outer catch with 100.
				if (IsbloombergFile)
				{
					string unquotedLine = "";
					foreach (string bodyLine in dataLines)
					{
						if (bodyLine.Contains("\""))
						{
							unquotedLine = bodyLine.Replace("\"", "");
							dt_INTGEN_Body.Rows.Add(unquotedLine.Split(separator.ToCharArray()));
						}
						else
						{
							dt_INTGEN_Body.Rows.Add(bodyLine.Split(separator.ToCharArray()));
						}
					}
					// After the rows are loaded in IsbloombergFile mode, cells holding N.A., a
					// quoted N.A. or only spaces are set to DBNull in every column.
					foreach (DataColumn col in dt_INTGEN_Body.Columns)
					{
						(from r1 in dt_INTGEN_Body.Rows.Cast<DataRow>()
						where r1[col].ToString() == "N.A." || r1[col].ToString().Trim() == "" || r1[col].ToString() == "\"N.A.\""
						select r1).ToList<DataRow>().ForEach(delegate(DataRow r2)
						{
							r2.SetField<DBNull>(col, DBNull.Value);
						});
					}
					dt_INTGEN_Body.AcceptChanges();
				}
				else
				{
					foreach (string bodyLine in dataLines)
					{
						dt_INTGEN_Body.Rows.Add(bodyLine.Split(separator.Replace("\"", "").ToCharArray()));
					}
				}
				// Body fields are checked by kind: a dataFormat marks a date, a non-zero
				// fractionalLength a decimal, and a non-zero integralLength with no fractional
				// part an integer. Dates are parsed with their format and rewritten as
				// dd-MMM-yyyy, while decimals and integers are only test-converted and keep their
				// text. Failures give 33 with the 1-based record number.
				FieldSchema[] dateFields = fileSchema.Body.Fields.FindAll((FieldSchema fs) => fs.dataFormat != "").ToArray<FieldSchema>();
				FieldSchema[] decimalFields = fileSchema.Body.Fields.FindAll((FieldSchema ft) => ft.fractionalLength != 0).ToArray<FieldSchema>();
				FieldSchema[] integerFields = fileSchema.Body.Fields.FindAll((FieldSchema fu) => fu.integralLength != 0 && fu.fractionalLength == 0).ToArray<FieldSchema>();
				for (int k = 0; k < dt_INTGEN_Body.Rows.Count; k++)
				{
					for (int l = 0; l < dateFields.Length; l++)
					{
						try
						{
							// Here a blank date becomes DBNull without an error message. Both the
							// value and the format are trimmed before ParseExact.
							if (dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1].ToString().Trim() == "")
							{
								dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1] = DBNull.Value;
							}
							else
							{
								dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1] = DateTime.ParseExact(dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1].ToString().Trim(), dateFields[l].dataFormat.Trim(), CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
							}
						}
						catch
						{
							// A date that fails to parse is tolerated when it is the eight-zero
							// string or N.A. in any case, and it then becomes DBNull.
							if (!dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1].ToString().Equals("00000000") && !dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1].ToString().Equals(DBNull.Value) && !dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1].ToString().ToUpper().Trim().Equals("N.A."))
							{
								this.oLogger.LogErrorMessage(string.Concat(new string[]
								{
									"Incorrect date format in record : ",
									(k + 1).ToString(),
									" : field : ",
									dateFields[l].fieldName,
									" : value : ",
									dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1]?.ToString()
								}));
								INTGEN.ResponseMsg = new int?(33);
								result = 33;
								return result;
							}
							dt_INTGEN_Body.Rows[k][dateFields[l].sequence - 1] = DBNull.Value;
						}
					}
					for (int m = 0; m < decimalFields.Length; m++)
					{
						try
						{
							// Empty text and N.A. in any case count as missing and become DBNull.
							// Other decimal text must pass Convert.ToDecimal under the current
							// culture, or the import stops with 33.
							if (dt_INTGEN_Body.Rows[k][decimalFields[m].sequence - 1].ToString().Trim() == "" || dt_INTGEN_Body.Rows[k][decimalFields[m].sequence - 1].ToString().Trim().ToUpper() == "N.A.")
							{
								dt_INTGEN_Body.Rows[k][decimalFields[m].sequence - 1] = DBNull.Value;
							}
							else
							{
								Convert.ToDecimal(dt_INTGEN_Body.Rows[k][decimalFields[m].sequence - 1].ToString().Trim());
							}
						}
						catch
						{
							this.oLogger.LogErrorMessage(string.Concat(new string[]
							{
								"Incorrect decimal format in record : ",
								(k + 1).ToString(),
								" : field : ",
								decimalFields[m].fieldName,
								" : value : ",
								dt_INTGEN_Body.Rows[k][decimalFields[m].sequence - 1]?.ToString()
							}));
							INTGEN.ResponseMsg = new int?(33);
							result = 33;
							return result;
						}
					}
					for (int n = 0; n < integerFields.Length; n++)
					{
						try
						{
							if (dt_INTGEN_Body.Rows[k][integerFields[n].sequence - 1].ToString().Trim() == "" || dt_INTGEN_Body.Rows[k][integerFields[n].sequence - 1].ToString().Trim().ToUpper() == "N.A.")
							{
								dt_INTGEN_Body.Rows[k][integerFields[n].sequence - 1] = DBNull.Value;
							}
							else
							{
								// The integer test is Convert.ToInt64 on the trimmed text, so 12.5
								// or a value beyond the range of long fails and gives 33. The text
								// itself stays in the cell.
								Convert.ToInt64(dt_INTGEN_Body.Rows[k][integerFields[n].sequence - 1].ToString().Trim());
							}
						}
						catch
						{
							this.oLogger.LogErrorMessage(string.Concat(new string[]
							{
								"Incorrect number format in record : ",
								(k + 1).ToString(),
								" : field : ",
								integerFields[n].fieldName,
								" : value : ",
								dt_INTGEN_Body.Rows[k][integerFields[n].sequence - 1]?.ToString()
							}));
							INTGEN.ResponseMsg = new int?(33);
							result = 33;
							return result;
						}
					}
				}
				// Here the processing date is settled from Business_Date before the header dates
				// are validated, the reverse of ReadImportFile's order. The Y, N and other config
				// rules are the same.
				if (fileSchema.IsFileHasHeader)
				{
					FieldSchema[] headerDateFields = fileSchema.Header.Fields.FindAll((FieldSchema fv) => fv.dataFormat != "").ToArray<FieldSchema>();
					if (headerTable.Columns.Contains("Business_Date"))
					{
						FieldSchema[] businessDateFields = Array.FindAll<FieldSchema>(headerDateFields, (FieldSchema a) => a.fieldName == "Business_Date");
						this.ConfigBusinessDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USEBUSINESSDATEFORHEADERVALIDATION", Convert.ToInt64(EntityId), "");
						DateTime.TryParseExact(headerTable.Rows[0]["Business_Date"].ToString(), businessDateFields[0].dataFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out headerDate);
						strProcessingDate = Core_Date.PelroRioDate(headerDate);
						this.oLogger.LogInformationMessage("Header Date : " + Core_Date.PelroRioDate(strProcessingDate));
						this.oLogger.LogInformationMessage("Business Date : " + Core_Date.PelroRioDate(ProcessingDate));
						if (this.ConfigBusinessDate.StartsWith("Y", StringComparison.OrdinalIgnoreCase))
						{
							if (strProcessingDate != Core_Date.PelroRioDate(ProcessingDate))
							{
								this.oLogger.LogErrorMessage("Business date does not match with header date.");
								INTGEN.ResponseMsg = new int?(124);
								result = 124;
								return result;
							}
						}
						else if (this.ConfigBusinessDate.StartsWith("N", StringComparison.OrdinalIgnoreCase))
						{
							DateTime.TryParseExact(headerTable.Rows[0]["Business_Date"].ToString(), businessDateFields[0].dataFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out headerDate);
							strProcessingDate = Core_Date.PelroRioDate(headerDate);
						}
					}
					else
					{
						strProcessingDate = Core_Date.PelroRioDate(ProcessingDate);
					}
					if (headerTable.Rows.Count > 0)
					{
						int rowIndex = 0;
						while (rowIndex < headerTable.Rows.Count)
						{
							int fieldIndex = 0;
							while (fieldIndex < headerDateFields.Length)
							{
								try
								{
									DateTime.ParseExact(headerTable.Rows[rowIndex][headerDateFields[fieldIndex].sequence - 1].ToString(), headerDateFields[fieldIndex].dataFormat, CultureInfo.InvariantCulture);
								}
								catch
								{
									if (!headerTable.Rows[rowIndex][headerDateFields[fieldIndex].sequence - 1].ToString().Equals("00000000"))
									{
										this.oLogger.LogErrorMessage(string.Concat(new string[]
										{
											"Incorrect date format in record : ",
											(rowIndex + 1).ToString(),
											" : field : ",
											headerDateFields[fieldIndex].fieldName,
											" : value : ",
											headerTable.Rows[rowIndex][headerDateFields[fieldIndex].sequence - 1]?.ToString()
										}));
										INTGEN.ResponseMsg = new int?(33);
										result = 33;
										return result;
									}
								}
								fieldIndex++;
							}
							rowIndex++;
						}
						// A header Total_Records column, when present, must equal the body row
						// count, or the import stops with 31.
						if (headerTable.Columns.Contains("Total_Records") && Convert.ToInt64(headerTable.Rows[0]["Total_Records"].ToString()) != dt_INTGEN_Body.Rows.Count)
						{
							this.oLogger.LogErrorMessage("Header: Header record count mismatched with details record count.");
							INTGEN.ResponseMsg = new int?(31);
							result = 31;
							return result;
						}
					}
				}
				else
				{
					strProcessingDate = Core_Date.PelroRioDate(ProcessingDate);
				}
				if (dt_INTGEN_Body.Rows.Count == 0)
				{
					this.oLogger.LogErrorMessage("No body found.");
					INTGEN.ResponseMsg = new int?(100);
					result = 100;
					return result;
				}
				FieldSchema[] hashFields = fileSchema.Body.Fields.FindAll((FieldSchema fw) => fw.HashField == "Y").ToArray<FieldSchema>();
				// Trailer checks run only when a footer row was read. Each comparison is skipped
				// when the trailer lacks its column, so a trailer without HASH_TOTAL2 leaves the
				// second hash field unchecked.
				if (footerTable.Rows.Count > 0)
				{
					if (footerTable.Columns.Contains("Total_Records") && Convert.ToInt64(footerTable.Rows[0]["Total_Records"].ToString()) != dt_INTGEN_Body.Rows.Count)
					{
						this.oLogger.LogErrorMessage("Trailer: Trailer record count mismatched with details record count.");
						INTGEN.ResponseMsg = new int?(31);
						result = 31;
						return result;
					}
					else
					{
						int hashIndex = 0;
						while (hashIndex < hashFields.Length)
						{
							// The body sum and the trailer value with its leading zeros trimmed
							// are compared as decimals; a trailer of 000250 is compared as 250.
							string left = dt_INTGEN_Body.AsEnumerable().Sum((DataRow g) => Convert.ToDecimal(g.ItemArray[dt_INTGEN_Body.Columns[hashFields[hashIndex].fieldName].Ordinal].ToString())).ToString();
							if (hashIndex == 0 && footerTable.Columns.Contains("HASH_TOTAL") && Convert.ToDecimal(footerTable.Rows[0]["HASH_TOTAL"].ToString().TrimStart(new char[]
							{
								'0'
							})) != Convert.ToDecimal(left))
							{
								this.oLogger.LogErrorMessage("Trailer: Hash Total does not match.");
								this.oLogger.LogErrorMessage(dt_INTGEN_Body.Columns[hashFields[hashIndex].fieldName]?.ToString() + " Summation : " + left);
								this.oLogger.LogErrorMessage("Trailer Hash Total: " + footerTable.Rows[0]["HASH_TOTAL"].ToString().TrimStart(new char[]
								{
									'0'
								}));
								INTGEN.ResponseMsg = new int?(37);
								result = 37;
								return result;
							}
							if (hashIndex > 0)
							{
								if (footerTable.Columns.Contains("HASH_TOTAL" + (hashIndex + 1).ToString()) && Convert.ToDecimal(footerTable.Rows[0]["HASH_TOTAL" + (hashIndex + 1).ToString()].ToString().TrimStart(new char[]
								{
									'0'
								})) != Convert.ToDecimal(left))
								{
									this.oLogger.LogErrorMessage("Trailer: Hash Total" + (hashIndex + 1).ToString() + " does not match.");
									this.oLogger.LogErrorMessage(dt_INTGEN_Body.Columns[hashFields[hashIndex].fieldName]?.ToString() + " Summation : " + left);
									this.oLogger.LogErrorMessage(string.Concat(new string[]
									{
										"Trailer Hash Total",
										(hashIndex + 1).ToString(),
										" : ",
										footerTable.Rows[0]["HASH_TOTAL" + (hashIndex + 1).ToString()].ToString().TrimStart(new char[]
										{
											'0'
										})
									}));
									INTGEN.ResponseMsg = new int?(37);
									result = 37;
									return result;
								}
							}
							hashIndex++;
						}
					}
				}
				chunkCountSize = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ChunkCountSize", Convert.ToInt32(EntityId), "");
				if (chunkCountSize == null || chunkCountSize == "")
				{
					chunkCountSize = "5000";
				}
				// Get_TemplateCode can return a code or a numeric id. A numeric value such as 42
				// is looked up through DB_GetTemplateCodeFromId, and the resulting code is used
				// for the deletes and for UCPMigration.
				string mainTableCode = this.oDB_INTGEN.Get_TemplateCode(Template, Event, Product);
				if (Information.IsNumeric(mainTableCode))
				{
					mainTableCode = this.oDB_INTGEN.DB_GetTemplateCodeFromId(Convert.ToInt32(mainTableCode));
				}
				this.oLogger.LogInformationMessage("UCPTemplateCode: " + mainTableCode + ".");
				// MainTableDelete acts only in FULLREFRESH mode, where it empties the main table
				// and, on the UCPMigration path, the related tables. False from it gives 100.
				if (!this.MainTableDelete(P_Mode, fileSchema.Body.dataSource.TableName, chunkCountSize, dataSource.dbOperationSourceName, mainTableCode))
				{
					INTGEN.ResponseMsg = new int?(100);
					result = 100;
				}
				else
				{
					this.oFixedLengthFile.LogIt = this.oLogger;
					DataTable snapshotTable = new DataTable();
					// This is the stored-procedure path. The snapshot is emptied in batches as in
					// ReadImportFile, the rows are inserted with a name-to-name column map,
					// Call_Generic_SP runs only when the schema has a footer, and Call_SP loads
					// the main table. A failed snapshot insert or Call_SP gives 100.
					if (!string.IsNullOrEmpty(dataSource.dbOperationSourceName))
					{
						string snapshotCount = this.oDB_INTGEN.GetSnapshotCount(fileSchema.Body.dataSource.SnapshotTableName);
						decimal snapshotChunks = (decimal)(Convert.ToInt64(snapshotCount) / Convert.ToInt64(chunkCountSize));
						decimal snapshotRemainder = (decimal)(Convert.ToInt64(snapshotCount) % Convert.ToInt64(chunkCountSize));
						string snapshotChunkCount;
						if (snapshotChunks == decimal.Zero)
						{
							snapshotChunkCount = "1";
						}
						else
						{
							snapshotChunkCount = Math.Ceiling(snapshotChunks).ToString();
						}
						this.oLogger.LogInformationMessage("Chunk Count : " + snapshotChunkCount.ToString() + ".");
						int i = 0;
						while (i < Convert.ToInt64(snapshotChunkCount))
						{
							if (this.oDB_INTGEN.DB_DeleteFromSnapShot(chunkCountSize, fileSchema.Body.dataSource.SnapshotTableName))
							{
								this.oLogger.LogInformationMessage("Records deleted from snapshot table successfully for chunk " + i.ToString() + ".");
							}
							else
							{
								this.oLogger.LogInformationMessage("Failed to delete records from snapshot table for chunk " + i.ToString() + ".");
							}
							i++;
						}
						if (snapshotRemainder > decimal.Zero)
						{
							if (this.oDB_INTGEN.DB_DeleteFromSnapShot(snapshotRemainder.ToString(), fileSchema.Body.dataSource.SnapshotTableName))
							{
								this.oLogger.LogInformationMessage("Records deleted from snapshot table successfully for chunk " + i.ToString() + ".");
							}
							else
							{
								this.oLogger.LogInformationMessage("Failed to delete records from snapshot table for chunk " + i.ToString() + ".");
							}
						}
						// Processing_Date is stamped on each row through the column default.
						// Columns are added in the order Processing_Date, Reason, Validate_YN,
						// which differs from ReadImportFile, and the insert map matches them by
						// name.
						DataColumn processingDateColumn = new DataColumn("Processing_Date", typeof(string));
						processingDateColumn.DefaultValue = strProcessingDate;
						dt_INTGEN_Body.Columns.Add(processingDateColumn);
						DataColumn reasonColumn = new DataColumn("Reason", typeof(string));
						reasonColumn.DefaultValue = "";
						dt_INTGEN_Body.Columns.Add(reasonColumn);
						dt_INTGEN_Body.AcceptChanges();
						DataColumn validateColumn = new DataColumn("Validate_YN", typeof(string));
						validateColumn.DefaultValue = "";
						dt_INTGEN_Body.Columns.Add(validateColumn);
						snapshotTable = dt_INTGEN_Body.Clone();
						snapshotTable.AcceptChanges();
						snapshotTable = dt_INTGEN_Body.Copy();
						snapshotTable.AcceptChanges();
						string[,] columnMap = new string[snapshotTable.Columns.Count, 2];
						int columnIndex = 0;
						for (i = 0; i < snapshotTable.Columns.Count; i++)
						{
							columnMap[columnIndex, 0] = snapshotTable.Columns[i].ColumnName;
							columnMap[columnIndex, 1] = snapshotTable.Columns[i].ColumnName;
							columnIndex++;
						}
						if (this.oDB_INTGEN.insertIntoMainTable(snapshotTable, columnMap, fileSchema.Body.dataSource.SnapshotTableName))
						{
							this.oLogger.LogInformationMessage("Records inserted into snapshot table successfully.");
							if (fileSchema.IsFileHasFooter)
							{
								this.oLogger.LogInformationMessage("Generic SP call start.");
								this.oDB_INTGEN.Call_Generic_SP(Template);
								this.oLogger.LogInformationMessage("Generic SP call End.");
							}
						}
						else
						{
							this.oLogger.LogErrorMessage("Insertion into snapshot table failed.");
							INTGEN.ResponseMsg = new int?(100);
							result = 100;
							return result;
						}
						if (!this.oDB_INTGEN.Call_SP(dt_INTGEN_Body, dataSource.dbOperationSourceName, dataSource.udtName, UserId, P_Mode, EntityId))
						{
							this.oLogger.LogErrorMessage("SP calling for data processing failed.");
							INTGEN.ResponseMsg = new int?(100);
							result = 100;
							return result;
						}
						else
						{
							this.oLogger.LogInformationMessage("SP calling for data processing successful.");
							// When DB_ShowLogs is true for the template, failed rows are read back
							// from the snapshot using the fields marked ExtractionField Y, joined
							// by commas. Their Reason values are logged as one warning, one reason
							// per line. With no such fields, a warning about the XML is logged
							// instead.
							if (this.oDB_INTGEN.DB_ShowLogs(Template))
							{
								string fieldNames = "";
								this.oReportGen = new Report_Gen(this.oLogger);
								if (fileSchema.Body.Fields.FindAll((FieldSchema ge) => ge.ExtractionField == "Y").Count > 0)
								{
									FieldSchema[] extractionFields = fileSchema.Body.Fields.FindAll((FieldSchema gf) => gf.ExtractionField == "Y").ToArray<FieldSchema>();
									fieldNames = string.Join(",", Array.ConvertAll<FieldSchema, string>(extractionFields, (FieldSchema gg) => gg.fieldName.ToString()));
									DataTable failedReportData = this.oReportGen.GetFailedReportData(fieldNames, fileSchema.Body.dataSource.SnapshotTableName);
									if (failedReportData != null && failedReportData.Rows.Count > 0)
									{
										int failedRowIndex = 0;
										StringBuilder failedReasons = new StringBuilder();
										while (failedRowIndex < failedReportData.Rows.Count)
										{
											// The last reason is appended without a line break, so
											// the warning ends without a trailing newline.
											if (failedRowIndex == failedReportData.Rows.Count - 1)
											{
												failedReasons.Append(failedReportData.Rows[failedRowIndex]["Reason"].ToString());
											}
											else
											{
												failedReasons.AppendLine(failedReportData.Rows[failedRowIndex]["Reason"].ToString());
											}
											failedRowIndex++;
										}
										this.oLogger.LogWarningMessage(failedReasons.ToString());
									}
								}
								else
								{
									this.oLogger.LogWarningMessage("Please define primary key in XML.");
								}
							}
							// The success message is logged only when the snapshot holds at least
							// one valid record. The status code is decided later either way.
							if (this.oDB_INTGEN.GetValidRecordCount(fileSchema.Body.dataSource.SnapshotTableName) > 0)
							{
								this.oLogger.LogInformationMessage("Data Imported Successfully.");
							}
						}
					}
					else
					{
						// This is the UCPMigration path. The body table is serialized with
						// WriteXml and passed with the chunk size, the snapshot table, both
						// template codes, the HEDGING_TYPE field's defaultValue and
						// strProcessingDate. Exceptions from UCPMigration reach the outer catch
						// and give 100.
						StringWriter stringWriter = new StringWriter();
						dt_INTGEN_Body.WriteXml(stringWriter);
						string dataXML = stringWriter.ToString();
						this.UCPMigration(dataXML, chunkCountSize, fileSchema.Body.dataSource.SnapshotTableName, Template, mainTableCode, Convert.ToInt32(EntityId), UserId, fileSchema.IsFileHasFooter, (from i in fileSchema.Body.Fields
						where i.fieldName == "HEDGING_TYPE"
						select i).ToArray<FieldSchema>()[0].defaultValue, strProcessingDate);
						// Failed-row logging works as on the stored-procedure path, with an extra
						// Failed Records line before the reasons.
						if (this.oDB_INTGEN.DB_ShowLogs(Template))
						{
							string fieldNames = "";
							this.oReportGen = new Report_Gen(this.oLogger);
							if (fileSchema.Body.Fields.FindAll((FieldSchema gh) => gh.ExtractionField == "Y").Count > 0)
							{
								FieldSchema[] extractionFields = fileSchema.Body.Fields.FindAll((FieldSchema gn) => gn.ExtractionField == "Y").ToArray<FieldSchema>();
								fieldNames = string.Join(",", Array.ConvertAll<FieldSchema, string>(extractionFields, (FieldSchema go) => go.fieldName.ToString()));
								DataTable failedReportData = this.oReportGen.GetFailedReportData(fieldNames, fileSchema.Body.dataSource.SnapshotTableName);
								if (failedReportData != null && failedReportData.Rows.Count > 0)
								{
									this.oLogger.LogInformationMessage("Failed Records -");
									int failedRowIndex = 0;
									StringBuilder failedReasons = new StringBuilder();
									while (failedRowIndex < failedReportData.Rows.Count)
									{
										if (failedRowIndex == failedReportData.Rows.Count - 1)
										{
											failedReasons.Append(failedReportData.Rows[failedRowIndex]["Reason"].ToString());
										}
										else
										{
											failedReasons.AppendLine(failedReportData.Rows[failedRowIndex]["Reason"].ToString());
										}
										failedRowIndex++;
									}
									this.oLogger.LogWarningMessage(failedReasons.ToString());
								}
							}
							else
							{
								this.oLogger.LogWarningMessage("Please define primary key in XML.");
							}
						}
					}
					string reportStatus = "SUCCESS";
					// Reports need both the footer flag and at least one footer field. Otherwise
					// the status stays SUCCESS and the file goes straight to archiving.
					if (fileSchema.IsFileHasFooter && fileSchema.Footer.Fields.Count > 0)
					{
						this.oReportGen = new Report_Gen(this.oLogger);
						this.oReportGen.Clear_MGR_control_Summary(Template);
						if (hashFields.Length != 0)
						{
							this.oReportGen.Clear_MGR_Control_Summary_breakdown(hashFields[0].fieldName);
						}
						this.oReportGen.Clear_MGR_Failed_Summary(Template);
						reportStatus = this.oReportGen.GenerateReports(EntityId, Template, UserId, pelroRioHardDriveTemplateDetailsDTO, fileSchema, dt_INTGEN_Body, footerTable);
					}
					if (reportStatus.Trim().ToUpper() == "SUCCESS")
					{
						if (this.ExportChannel == ExportChannelType.HardDrive)
						{
							if (!(this.oINTMAPSetting.ArchiveFilePath != ""))
							{
								this.oLogger.LogErrorMessage("Archive path not defined. File will not be archived.");
								INTGEN.ResponseMsg = new int?(15);
								result = 15;
								return result;
							}
							if (!Directory.Exists(this.oINTMAPSetting.ArchiveFilePath))
							{
								this.oLogger.LogErrorMessage("Archive path does not exist. Creating archive path.");
								INTGEN.ResponseMsg = new int?(15);
								result = 15;
								return result;
							}
							// Here the extension comes from SourceFileExtension without a dot, so
							// one is inserted after the timestamp. The file is then appended to
							// the archive and deleted from the import folder, as in
							// ReadImportFile.
							string fileExtension = this.oINTMAPSetting.SourceFileExtension;
							string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(this.oINTMAPSetting.LocalFileName);
							string businessDate = string.Empty;
							string localDateTime = string.Empty;
							PelroRioBusinessDate.GetBusinessDate(Convert.ToInt32(EntityId), ref businessDate, ref localDateTime);
							string archiveFile;
							if (fileExtension.Trim() != "")
							{
								archiveFile = string.Concat(new string[]
								{
									this.oINTMAPSetting.ArchiveFilePath,
									"\\",
									fileNameWithoutExtension,
									Convert.ToDateTime(localDateTime).ToString("_yyyyMMdd_hh-mm-ss-tt"),
									".",
									fileExtension
								});
							}
							else
							{
								archiveFile = this.oINTMAPSetting.ArchiveFilePath + "\\" + this.oINTMAPSetting.LocalFileName + Convert.ToDateTime(localDateTime).ToString("_yyyyMMdd_hh-mm-ss-tt");
							}
							string fileContent = File.ReadAllText(sourceFilePath);
							File.AppendAllText(archiveFile, fileContent);
							File.Delete(sourceFilePath);
						}
						INTGEN.ResponseMsg = new int?(0);
					}
					else
					{
						INTGEN.ResponseMsg = new int?(100);
						this.oLogger.LogErrorMessage("Reports not generated." + reportStatus);
						this.oLogger.LogInformationMessage("File Data import Fail.");
						result = 1;
						return result;
					}
					this.oLogger.LogInformationMessage("Service calling end.");
					INTGEN.ResponseMsg = new int?(0);
					result = 0;
				}
			}
			catch (Exception ex5)
			{
				this.oLogger.LogErrorMessage("Error occured at ImportFile." + ex5.GetBaseException().Message);
				if (ex5.InnerException != null)
				{
					this.oLogger.LogErrorMessage(ex5.InnerException.Message);
				}
				this.oLogger.LogErrorMessage(ex5.StackTrace);
				INTGEN.ResponseMsg = new int?(100);
				result = 100;
			}
			return result;
		}

		/// <summary>
		/// Loads the configured worksheet into a DataTable and sends it in chunks to
		/// Call_SP_FOR_EXCEL, returning 0 or 100 and storing the same value in ResponseMsg.
		/// sheetName selects the worksheet and is also passed to the procedure. It relies on
		/// oLogger having been set by the caller.
		/// </summary>
		internal int Import_Excel_File(string EntityName, long EntityId, string g_AP_User, string P_Mode, string strImportFilePath, string strExportFilePath, string str_Template_Code, string str_Product, string str_Event, string sheetName, string ConfigChunkCount)
		{
			int result;
			try
			{
				string archiveFile = string.Empty;
				string workbookPath = string.Empty;
				string dbOperationSourceName = string.Empty;
				DataTable ucp_TableInputDataTable = new DataTable();
				DataTable captureRecordsTable = new DataTable("dt_Name");
				DataTable archivalDataTable = new DataTable("dt_UCP");
				// The thread culture is set to en before reading, so GetValue_interface writes and
				// parses short dates with the same en pattern.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
				DB_INTGEN db_INTGEN = new DB_INTGEN();
				NDLib.IO.File_Bulk.FixedLengthFile fixedLengthFile = new NDLib.IO.File_Bulk.FixedLengthFile(Convert.ToInt64(EntityId));
				this.oINTMAPSetting = this.GetINTMAPSetting(str_Template_Code, str_Event, str_Product, Convert.ToInt64(EntityId));
				if (this.oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
				{
					this.ExportChannel = ExportChannelType.HardDrive;
				}
				// The template schema is read with the bulk-file library and kept in oFileSchema;
				// here only its body data source name is taken from it.
				this.oFileSchema = fixedLengthFile.GetFileSchema(File.ReadAllText(this.oINTMAPSetting.TemplateDocumentPath));
				dbOperationSourceName = this.oFileSchema.Body.dataSource.dbOperationSourceName;
				captureRecordsTable = db_INTGEN.GetTemplate_Event_ProductName(str_Template_Code, str_Event, str_Product);
				fixedLengthFile.LogIt = this.oLogger;
				// The workbook path is LocalFolderName joined with LocalFileName, a dot and
				// SourceFileExtension.
				workbookPath = Path.Combine(this.oINTMAPSetting.LocalFolderName, this.oINTMAPSetting.LocalFileName + "." + this.oINTMAPSetting.SourceFileExtension);
				archivalDataTable = this.ImportDataFromExcelFile(EntityId, workbookPath, sheetName);
				// ConfigChunkCount is the batch size and must be an integer string; 0 or less puts
				// every row in one chunk.
				List<DataTable> chunks = this.SplitTable(archivalDataTable, Convert.ToInt32(ConfigChunkCount));
				try
				{
					// Chunks are sent in order. The first chunk that Call_SP_FOR_EXCEL rejects
					// returns 100, leaving earlier chunks loaded and the workbook in place.
					for (int chunkIndex = 0; chunkIndex <= chunks.Count - 1; chunkIndex++)
					{
						ucp_TableInputDataTable = chunks[chunkIndex];
						ucp_TableInputDataTable.AcceptChanges();
						if (db_INTGEN.Call_SP_FOR_EXCEL(ucp_TableInputDataTable, g_AP_User, sheetName, EntityId.ToString(), dbOperationSourceName))
						{
							this.oLogger.LogInformationMessage("Records inserted into MAIN table succesfully for chunk count: " + (chunkIndex + 1).ToString() + " of " + chunks.Count.ToString());
						}
						else
						{
							this.oLogger.LogErrorMessage("Records insert into MAIN table unsuccesful for chunk no:" + (chunkIndex + 1).ToString() + " of " + chunks.Count.ToString());
							INTGEN.ResponseMsg = new int?(100);
							result = 100;
							return result;
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				// A missing archive folder is created here. The name uses the machine clock in
				// _yyyyMMdd_hhmmss-tt form, such as _20240131_093000-AM. The bytes are copied with
				// WriteAllBytes, which replaces a file of the same name, and then the workbook is
				// deleted. An empty ArchiveFilePath gives 100 even though the data was loaded.
				if (this.ExportChannel == ExportChannelType.HardDrive)
				{
					if (this.oINTMAPSetting.ArchiveFilePath != "")
					{
						if (!Directory.Exists(this.oINTMAPSetting.ArchiveFilePath))
						{
							this.oLogger.LogInformationMessage("Archive path does not exist. Creating arhive path.");
							Directory.CreateDirectory(this.oINTMAPSetting.ArchiveFilePath);
						}
						if (this.oINTMAPSetting.SourceFileExtension != "")
						{
							archiveFile = string.Concat(new string[]
							{
								this.oINTMAPSetting.ArchiveFilePath,
								"\\",
								this.oINTMAPSetting.LocalFileName,
								DateTime.Now.ToString("_yyyyMMdd_hhmmss-tt"),
								".",
								this.oINTMAPSetting.SourceFileExtension
							});
						}
						else
						{
							archiveFile = this.oINTMAPSetting.ArchiveFilePath + "\\" + this.oINTMAPSetting.LocalFileName + DateTime.Now.ToString("_yyyyMMdd_hhmmss-tt");
						}
						byte[] bytes = File.ReadAllBytes(workbookPath);
						File.WriteAllBytes(archiveFile, bytes);
						File.Delete(workbookPath);
						this.oLogger.LogInformationMessage("File archived in: " + this.oINTMAPSetting.ArchiveFilePath + ".");
					}
					else
					{
						INTGEN.ResponseMsg = new int?(100);
						result = 100;
						return result;
					}
				}
				INTGEN.ResponseMsg = new int?(0);
				result = 0;
			}
			catch (Exception ex2)
			{
				this.oLogger.LogErrorMessage(ex2.Message.ToString());
				this.oLogger.LogErrorMessage(ex2.GetBaseException().Message);
				this.oLogger.LogErrorMessage(ex2.StackTrace);
				if (ex2.GetBaseException().InnerException != null)
				{
					this.oLogger.LogErrorMessage(ex2.GetBaseException().InnerException.ToString());
				}
				INTGEN.ResponseMsg = new int?(100);
				result = 100;
			}
			return result;
		}

		/// <summary>
		/// Reads one worksheet of a workbook opened read-only into a DataTable, taking column names
		/// from row 1 and rows from the rows after it. Each sheet whose trimmed name differs logs a
		/// warning, even when a matching sheet exists, and an exception is thrown if none matches.
		/// Errors are logged with base exception, message and stack and rethrown.
		/// </summary>
		internal DataTable ImportDataFromExcelFile(long ientity, string name, string Sheetname)
		{
			DataTable result;
			try
			{
				using (SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Open(name, false))
				{
					DataTable dataTable = new DataTable();
					bool sheetFound = false;
					foreach (OpenXmlElement openXmlElement in spreadsheetDocument.WorkbookPart.Workbook.Sheets)
					{
						Sheet sheet = (Sheet)openXmlElement;
						if (sheet.Name.ToString().Trim() != Sheetname)
						{
							this.oLogger.LogWarningMessage("Incorrect sheet name. Please check config - 'SheetNameForTellerIDUpload'");
						}
						else
						{
							sheetFound = true;
							foreach (OpenXmlElement openXmlElement2 in (spreadsheetDocument.WorkbookPart.GetPartById(sheet.Id.Value) as WorksheetPart).Worksheet.GetFirstChild<SheetData>().Descendants<Row>())
							{
								Row row = (Row)openXmlElement2;
								// Header cells are taken in document order, so a gap in row 1 does
								// not create an empty column. Data cells are placed by their cell
								// reference instead.
								if (row.RowIndex.Value == 1U)
								{
									int columnIndex = 0;
									foreach (OpenXmlElement openXmlElement3 in row.Descendants<Cell>())
									{
										Cell cell = (Cell)openXmlElement3;
										dataTable.Columns.Add(this.GetValue_interface(spreadsheetDocument, cell, columnIndex, ientity));
										columnIndex++;
									}
								}
								else if (row.RowIndex.Value > 1U)
								{
									// Each data row is added empty and then filled cell by cell
									// with the strings GetValue_interface returns.
									dataTable.Rows.Add(Array.Empty<object>());
									int cellIndex = 0;
									foreach (OpenXmlElement openXmlElement4 in row.Elements<Cell>())
									{
										Cell cell = (Cell)openXmlElement4;
										// Cells missing from a sparse row are filled with empty
										// strings up to the next present cell. A row holding only
										// A2 and C2 gets column 1 set to empty before C2 is
										// written at index 2. Columns after the last present cell
										// keep the new row's default, and a cell beyond the
										// header's column count makes the indexer throw.
										int cellColumnIndex = Convert.ToInt32(INTGEN.ConvertColumnNameToNumber(INTGEN.GetColumnName(cell.CellReference)));
										if (cellIndex < cellColumnIndex)
										{
											do
											{
												dataTable.Rows[dataTable.Rows.Count - 1][cellIndex] = "";
												cellIndex++;
											}
											while (cellIndex < cellColumnIndex);
										}
										dataTable.Rows[dataTable.Rows.Count - 1][cellIndex] = this.GetValue_interface(spreadsheetDocument, cell, cellIndex, ientity);
										cellIndex++;
									}
								}
							}
						}
					}
					if (!sheetFound)
					{
						throw new Exception("Sheet " + Sheetname + " not found in workbook.");
					}
					result = dataTable;
				}
			}
			catch (Exception ex)
			{
				this.oLogger.LogErrorMessage("Error : " + ex.GetBaseException().ToString());
				this.oLogger.LogErrorMessage("Message : " + ex.Message.ToString());
				this.oLogger.LogErrorMessage("Stack : " + ex.StackTrace);
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Converts uppercase column letters to a zero-based index, so A is 0, Z is 25, AA is 26
		/// and BA is 52. The reversed letters are weighted by powers of 26, with the last letter
		/// counted from A=0 and earlier letters from A=1; for AB, B gives 1 and A gives 1 times 26,
		/// so 27. Lowercase letters, digits or an empty string fail the pattern and raise
		/// ArgumentException.
		/// </summary>
		public static int ConvertColumnNameToNumber(string columnName)
		{
			int result;
			try
			{
				Regex regex = new Regex("^[A-Z]+$");
				if (!regex.IsMatch(columnName))
				{
					throw new ArgumentException();
				}
				char[] columnLetters = columnName.ToCharArray();
				Array.Reverse(columnLetters);
				int columnNumber = 0;
				for (int i = 0; i < columnLetters.Length; i++)
				{
					char c = columnLetters[i];
					int letterValue = (i == 0) ? (c - 65) : (c - 64);
					columnNumber += letterValue * (int)Math.Pow(26.0, i);
				}
				result = columnNumber;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Returns the first run of letters in a cell reference, so B12 gives B and AA3 gives AA. A
		/// reference with no letters gives an empty string, and lowercase letters are returned as
		/// they are; ConvertColumnNameToNumber rejects both.
		/// </summary>
		public static string GetColumnName(string cellReference)
		{
			string result;
			try
			{
				result = new Regex("[A-Za-z]+").Match(cellReference).Value;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Returns the text of one cell, with i as its zero-based column index. Empty cells give an
		/// empty string, and shared-string cells are looked up in the workbook's shared string
		/// table by the index stored in the cell. Other cells are read as serial dates when their
		/// 1-based column matches a field that has a dataFormat and dbDataType DATE. The template
		/// file is read and parsed again on each call.
		/// </summary>
		private string GetValue_interface(SpreadsheetDocument doc, Cell cell, int i, long EntityId)
		{
			NDLib.IO.File_Bulk.FixedLength.Structure.FileSchema fileSchema = new NDLib.IO.File_Bulk.FixedLengthFile(Convert.ToInt64(EntityId)).GetFileSchema(File.ReadAllText(this.oINTMAPSetting.TemplateDocumentPath));
			NDLib.IO.File_Bulk.FixedLength.Structure.FieldSchema[] dateFields = (from x in fileSchema.Body.Fields
			where x.dataFormat != "" && x.dbDataType.ToUpper().ToString().Trim() == "DATE"
			select x).ToArray<NDLib.IO.File_Bulk.FixedLength.Structure.FieldSchema>();
			string shortDatePattern = new CultureInfo("en").DateTimeFormat.ShortDatePattern;
			if (cell.CellValue == null || cell.ChildElements.Count == 0)
			{
				return "";
			}
			string cellText = cell.CellValue.Text;
			string result;
			if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
			{
				result = doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(cellText)).InnerText;
			}
			else if (cell.CellValue != null)
			{
				if ((from stringToCheck in dateFields
				where stringToCheck.sequence == i + 1
				select stringToCheck).ToArray<NDLib.IO.File_Bulk.FixedLength.Structure.FieldSchema>().Length != 0)
				{
					try
					{
						// The serial number is converted with FromOADate, so 45322 becomes 31
						// January 2024. It is then round-tripped through the en short date pattern
						// and written as dd-MMM-yyy, which still prints a four-digit year, giving
						// 31-Jan-2024. A non-numeric value, or a short date that does not match
						// the pattern, gives null.
						DateTime value = DateTime.FromOADate(double.Parse(cell.CellValue.Text));
						value = DateTime.ParseExact(value.ToShortDateString(), shortDatePattern, CultureInfo.InvariantCulture);
						result = value.ToString("dd-MMM-yyy", CultureInfo.InvariantCulture);
					}
					catch
					{
						result = null;
					}
				}
				else
				{
					// Values in columns without a date field go through Core_String.gFixSQLString.
					result = Core_String.gFixSQLString(cell.CellValue.Text);
				}
			}
			else
			{
				result = Core_String.gFixSQLString(cellText);
			}
			return result;
		}

		/// <summary>
		/// Stages rows in the snapshot table and hands them to UCP product creation. It empties the
		/// snapshot in batches, rebuilds a table from DataXML and stamps Processing_Date, Reason
		/// and ValidateYN. It then inserts the rows chunk by chunk with a ChunkCount column and
		/// runs Call_Generic_SP when the file has a footer. Finally it calls
		/// UCP_BULKProductCreation per chunk or SaveUCP once; exceptions are logged and rethrown.
		/// </summary>
		public bool UCPMigration(string DataXML, string ChunkCountSize1, string SnapshotTableName, string TELVODEXTemplate, string UCPTemplate, int EntityId, string UserId, bool IsFileHasFooter, string HedgingType, string BusinessDateTemp = "")
		{
			bool result;
			try
			{
				string snapshotCount = this.oDB_INTGEN.GetSnapshotCount(SnapshotTableName);
				decimal snapshotChunks = (decimal)(Convert.ToInt64(snapshotCount) / Convert.ToInt64(ChunkCountSize1));
				decimal snapshotRemainder = (decimal)(Convert.ToInt64(snapshotCount) % Convert.ToInt64(ChunkCountSize1));
				string snapshotChunkCount;
				if (snapshotChunks == decimal.Zero)
				{
					snapshotChunkCount = "1";
				}
				else
				{
					snapshotChunkCount = Math.Ceiling(snapshotChunks).ToString();
				}
				this.oLogger.LogInformationMessage("Chunk Count : " + snapshotChunkCount.ToString() + ".");
				int i = 0;
				while (i < Convert.ToInt64(snapshotChunkCount))
				{
					if (this.oDB_INTGEN.DB_DeleteFromSnapShot(ChunkCountSize1, SnapshotTableName))
					{
						this.oLogger.LogInformationMessage("Records deleted from snapshot table successfully for chunk " + i.ToString() + ".");
					}
					else
					{
						this.oLogger.LogInformationMessage("Failed to delete records from snapshot table for chunk " + i.ToString() + ".");
					}
					i++;
				}
				if (snapshotRemainder > decimal.Zero)
				{
					if (this.oDB_INTGEN.DB_DeleteFromSnapShot(snapshotRemainder.ToString(), SnapshotTableName))
					{
						this.oLogger.LogInformationMessage("Records deleted from snapshot table successfully for chunk " + i.ToString() + ".");
					}
					else
					{
						this.oLogger.LogInformationMessage("Failed to delete records from snapshot table for chunk " + i.ToString() + ".");
					}
				}
				this.oLogger.LogInformationMessage("DataXML received: " + DataXML);
				// DataXML, written by DataTable.WriteXml without a schema, is read back into a
				// DataSet whose inferred columns hold strings, and its first table becomes the
				// working table.
				DataSet dataSet = new DataSet();
				this.oLogger.LogInformationMessage("Reading dataXML started.");
				StringReader reader = new StringReader(DataXML);
				dataSet.ReadXml(reader);
				this.oLogger.LogInformationMessage("Reading dataXML ended.");
				if (dataSet.Tables.Count == 0)
				{
					this.oLogger.LogInformationMessage("No data to process.");
				}
				DataTable dataTable = new DataTable("dt_Snapshot");
				dataTable = dataSet.Tables[0];
				// When no processing date is passed, the entity's business date from the time zone
				// service is used. If that call fails, the current date is used and warnings are
				// logged.
				if (string.IsNullOrEmpty(BusinessDateTemp))
				{
					try
					{
						BusinessDateTemp = Core_Date.PelroRioDate(new PelroRioTimeZoneService().GetBusinessDate(EntityId).BusinessDate);
					}
					catch (Exception ex)
					{
						BusinessDateTemp = Core_Date.PelroRioCurrentDate();
						this.oLogger.LogWarningMessage("Error in fetching business date. Setting processing date to current date.");
						this.oLogger.LogWarningMessage(ex.Message);
						if (ex.InnerException != null)
						{
							this.oLogger.LogWarningMessage(ex.InnerException.Message);
						}
						this.oLogger.LogWarningMessage(ex.StackTrace);
					}
				}
				DataColumn processingDateColumn = new DataColumn("Processing_Date", typeof(string));
				processingDateColumn.DefaultValue = BusinessDateTemp;
				dataTable.Columns.Add(processingDateColumn);
				DataColumn reasonColumn = new DataColumn("Reason", typeof(string));
				reasonColumn.DefaultValue = "";
				dataTable.Columns.Add(reasonColumn);
				DataColumn validateColumn = new DataColumn("ValidateYN", typeof(string));
				validateColumn.DefaultValue = "";
				dataTable.Columns.Add(validateColumn);
				// The table is split before HEDGING_TYPE is added, so the snapshot chunks never
				// carry that column. The column map has one extra row pairing ChunkCount with
				// itself, and each chunk gets a ChunkCount column defaulting to its 1-based
				// number. With 12000 rows and size 5000, the rows carry 1, 2 or 3.
				List<DataTable> chunks = this.SplitTable(dataTable, Convert.ToInt32(ChunkCountSize1));
				this.oLogger.LogInformationMessage("Total Number Of Chunks " + chunks.Count.ToString() + ".");
				string[,] columnMap = new string[dataTable.Columns.Count + 1, 2];
				int columnIndex = 0;
				for (i = 0; i < dataTable.Columns.Count; i++)
				{
					columnMap[columnIndex, 0] = dataTable.Columns[i].ColumnName;
					columnMap[columnIndex, 1] = dataTable.Columns[i].ColumnName;
					columnIndex++;
				}
				columnMap[columnIndex, 0] = "ChunkCount";
				columnMap[columnIndex, 1] = "ChunkCount";
				for (i = 0; i <= chunks.Count - 1; i++)
				{
					DataColumn chunkCountColumn = new DataColumn("ChunkCount", typeof(int));
					chunkCountColumn.DefaultValue = i + 1;
					chunks[i].Columns.Add(chunkCountColumn);
					// Each chunk is inserted separately. The first failure logs and returns false,
					// leaving earlier chunks in the snapshot and skipping the generic procedure
					// and the UCP calls.
					if (this.oDB_INTGEN.insertIntoMainTable(chunks[i], columnMap, SnapshotTableName))
					{
						this.oLogger.LogInformationMessage("Records inserted into snapshot table successfully for chunk count " + (i + 1).ToString() + ".");
					}
					else
					{
						this.oLogger.LogErrorMessage("Insertion into snapshot table failed.");
						return false;
					}
				}
				if (IsFileHasFooter)
				{
					this.oLogger.LogInformationMessage("Generic SP call start.");
					this.oDB_INTGEN.Call_Generic_SP(TELVODEXTemplate);
					this.oLogger.LogInformationMessage("Generic SP call End.");
				}
				this.oLogger.LogInformationMessage("Adding column HEDGING_TYPE to final datatable");
				DataColumn hedgingTypeColumn = new DataColumn("HEDGING_TYPE");
				hedgingTypeColumn.DefaultValue = HedgingType;
				// HEDGING_TYPE is added to the full table with HedgingType as its default and
				// moved to position 1, the second column, before the table is written to XML for
				// SaveUCP.
				dataTable.Columns.Add(hedgingTypeColumn);
				dataTable.Columns["HEDGING_TYPE"].SetOrdinal(1);
				IUCP_UCPCTL iucp_UCPCTL = new UCP_UCPCTL();
				StringWriter stringWriter = new StringWriter();
				dataTable.WriteXml(stringWriter);
				this.oLogger.LogInformationMessage("Data XML: " + stringWriter.ToString() + ".");
				this.oLogger.LogInformationMessage("Start of UCP function.");
				// Bulk mode applies when the entity config EnableBulkUCP_ plus UCPTemplate is
				// empty or starts with Y in any case. The empty test runs first, so Substring sees
				// only a non-empty value. Bulk mode calls UCP_BULKProductCreation in INSERT mode
				// once per chunk, passing the 1-based chunk number that matches the ChunkCount
				// stored with that chunk.
				string enableBulkUcp = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(string.Format("EnableBulkUCP_{0}", UCPTemplate), Convert.ToInt32(EntityId), "");
				this.oLogger.LogInformationMessage(string.Format("EnableBulkUCP_{0}", UCPTemplate) + " config value: " + enableBulkUcp);
				if (string.IsNullOrEmpty(enableBulkUcp) || enableBulkUcp.ToUpper().Substring(0, 1) == "Y")
				{
					this.oLogger.LogInformationMessage("Start of UCP bulk insertion.");
					string iuMode = "INSERT";
					this.oLogger.LogInformationMessage("IU Mode:" + iuMode);
					int chunkIndex = 0;
					while (chunkIndex <= chunks.Count - 1)
					{
						ProductDetailsResponse[] chunkResponses = new ProductDetailsResponse[chunks[chunkIndex].Rows.Count];
						iucp_UCPCTL = new UCP_UCPCTL();
						try
						{
							chunkResponses = iucp_UCPCTL.UCP_BULKProductCreation(chunkIndex + 1, UCPTemplate, HedgingType, Convert.ToInt32(EntityId), UserId, iuMode, "UCPQEN");
							this.oLogger.LogInformationMessage("UCP_BULKProductCreation completed for chunk count: " + (chunkIndex + 1).ToString() + " of " + chunks.Count.ToString() + " for " + chunks[chunkIndex].Rows.Count.ToString() + " records.");
							// Success is logged when any response has a non-zero NoteMasterID. The
							// count of such responses, the name and id pairs, and the warnings are
							// logged for each chunk. An exception on one chunk is logged and
							// rethrown, so later chunks are not sent.
							if (chunkResponses != null && chunkResponses.Length != 0)
							{
								if ((from p in chunkResponses
								where p.NoteMasterID != 0L
								select p).Any<ProductDetailsResponse>())
								{
									this.oLogger.LogInformationMessage("Data imported successfully.");
								}
								this.oLogger.LogInformationMessage("Number of record(s) successfully processed: " + (from p in chunkResponses
								where p.NoteMasterID != 0L
								select p).Count<ProductDetailsResponse>().ToString());
								this.oLogger.LogInformationMessage("Note master ids generated: " + string.Join(",", from p in chunkResponses
								select p.ProductName + " | " + p.NoteMasterID.ToString()));
								this.oLogger.LogInformationMessage("Warning messages (if any) generated: " + string.Join(",", from p in chunkResponses
								select p.ProductName + " | " + p.WarningMessage));
							}
							else
							{
								this.oLogger.LogWarningMessage("No response received from UCP service.");
							}
						}
						catch (Exception ex2)
						{
							this.oLogger.LogErrorMessage("Note master ids generation unsuccesful for chunk count: " + (chunkIndex + 1).ToString() + " of " + chunks.Count.ToString());
							throw ex2;
						}
						chunkIndex++;
					}
				}
				else
				{
					// Otherwise SaveUCP receives the full XML, including HEDGING_TYPE, in a single
					// call, and responses are logged by row number instead of product name.
					ProductDetailsResponse[] responses = iucp_UCPCTL.SaveUCP(stringWriter.ToString(), UserId, UCPTemplate, "INSERT", "-1", "", "");
					if (responses != null && responses.Length != 0)
					{
						if ((from p in responses
						where p.NoteMasterID != 0L
						select p).Any<ProductDetailsResponse>())
						{
							this.oLogger.LogInformationMessage("Data imported successfully.");
						}
						this.oLogger.LogInformationMessage("Number of record(s) successfully processed: " + (from p in responses
						where p.NoteMasterID != 0L
						select p).Count<ProductDetailsResponse>().ToString());
						this.oLogger.LogInformationMessage("Note master ids generated: " + string.Join(",", from p in responses
						select p.RowNumber.ToString() + " | " + p.NoteMasterID.ToString()));
						this.oLogger.LogInformationMessage("Warning messages (if any) generated: " + string.Join(",", from p in responses
						select p.RowNumber.ToString() + " | " + p.WarningMessage));
					}
					else
					{
						this.oLogger.LogWarningMessage("No response received from UCP service.");
					}
				}
				this.oLogger.LogInformationMessage("End of UCP function.");
				result = true;
			}
			catch (Exception ex3)
			{
				this.oLogger.LogErrorMessage("Error in UCPMigration function.");
				this.oLogger.LogErrorMessage(ex3.Message);
				if (ex3.InnerException != null)
				{
					this.oLogger.LogErrorMessage(ex3.InnerException.Message);
				}
				this.oLogger.LogErrorMessage(ex3.StackTrace);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Returns true without deleting unless P_Mode is FULLREFRESH in any case. In that mode it
		/// deletes the main table in batches of ChunkCountSize1, using the same count arithmetic as
		/// ReadImportFile. Any of the later deletes returning false stops the method with false;
		/// exceptions are logged and rethrown.
		/// </summary>
		internal bool MainTableDelete(string P_Mode, string TableName, string ChunkCountSize1, string dbOperationSourceName = "", string ucp_template = "")
		{
			bool result;
			try
			{
				if (P_Mode.ToUpper().Equals("FULLREFRESH"))
				{
					string mainTableCount = this.oDB_INTGEN.GetMainTableCount(TableName);
					decimal mainTableChunks = (decimal)(Convert.ToInt64(mainTableCount) / Convert.ToInt64(ChunkCountSize1));
					decimal mainTableRemainder = (decimal)(Convert.ToInt64(mainTableCount) % Convert.ToInt64(ChunkCountSize1));
					string mainTableChunkCount;
					if (mainTableChunks == decimal.Zero)
					{
						mainTableChunkCount = "1";
					}
					else
					{
						mainTableChunkCount = Math.Ceiling(mainTableChunks).ToString();
					}
					this.oLogger.LogInformationMessage("Chunk Count : " + mainTableChunkCount.ToString() + ".");
					int i = 0;
					while (i < Convert.ToInt64(mainTableChunkCount))
					{
						if (this.oDB_INTGEN.DB_DeleteFromMainTable(ChunkCountSize1, TableName))
						{
							this.oLogger.LogInformationMessage("Records deleted from main table successfully for chunk " + i.ToString());
						}
						else
						{
							this.oLogger.LogInformationMessage("Failed to delete records from main table for chunk " + i.ToString());
						}
						i++;
					}
					if (mainTableRemainder > decimal.Zero)
					{
						if (this.oDB_INTGEN.DB_DeleteFromMainTable(mainTableRemainder.ToString(), TableName))
						{
							this.oLogger.LogInformationMessage("Records deleted from main table for chunk " + i.ToString() + ".");
						}
						else
						{
							this.oLogger.LogInformationMessage("Failed to delete records from main table.");
						}
					}
					// On the UCPMigration path, deleteBeforeInsertionTK, then NM, then ND are each
					// repeated for ucp_template while the matching count stays above zero.
					if (string.IsNullOrEmpty(dbOperationSourceName))
					{
						while (this.oDB_INTGEN.getCountTK(ucp_template) > 0)
						{
							if (!this.oDB_INTGEN.deleteBeforeInsertionTK(ucp_template))
							{
								this.oLogger.LogInformationMessage("Failed to delete records from TOKENINSTANCE.");
								return false;
							}
						}
						this.oLogger.LogInformationMessage("Records deleted from TOKENINSTANCE successfully.");
						while (this.oDB_INTGEN.getCountNM(ucp_template) > 0)
						{
							if (!this.oDB_INTGEN.deleteBeforeInsertionNM(ucp_template))
							{
								this.oLogger.LogInformationMessage("Failed to delete records from NOTE MASTER.");
								return false;
							}
						}
						this.oLogger.LogInformationMessage("Records deleted from NOTE MASTER successfully.");
						while (this.oDB_INTGEN.getCountND(ucp_template) > 0)
						{
							if (!this.oDB_INTGEN.deleteBeforeInsertionND(ucp_template))
							{
								this.oLogger.LogInformationMessage("Failed to delete records from NOTE DEALS.");
								return false;
							}
						}
						this.oLogger.LogInformationMessage("Records deleted from NOTE DEALS successfully.");
					}
				}
				result = true;
			}
			catch (Exception)
			{
				this.oLogger.LogErrorMessage("Error in MainTableDelete function");
				throw;
			}
			return result;
		}

		/// <summary>
		/// Replaced at the start of each text import and in Import_Generic_Excel with a logger for
		/// the template's log path; Import_Excel_File writes to whatever logger is here when it is
		/// called.
		/// </summary>
		private NDLib.Core.Com.Logger oLogger;

		/// <summary>
		/// Entity config USEBUSINESSDATEFORHEADERVALIDATION, read by the last import that had a
		/// Business_Date header column.
		/// </summary>
		private string ConfigBusinessDate = string.Empty;

		private FinIQINTMAPService oINTMAP;

		/// <summary>
		/// Hard-drive template info, used in the text imports for the log path and the startup log
		/// lines.
		/// </summary>
		private PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP;

		/// <summary>
		/// Template settings from GetINTMAPSetting. GetFile casts them to the hard-drive DTO, and
		/// GetValue_interface reads their TemplateDocumentPath.
		/// </summary>
		private PelroRioCommunicationTemplateDetailDTO oINTMAPSetting;

		/// <summary>
		/// The text imports set this to HardDrive at their start, so their archive branch runs
		/// whenever reports succeed. Import_Excel_File sets it only when the settings are a
		/// hard-drive DTO, and otherwise it keeps its earlier value.
		/// </summary>
		private ExportChannelType ExportChannel;

		/// <summary>
		/// Fixed-length parser for the current entity, rebuilt at the start of each text import.
		/// </summary>
		private FixedLengthFile oFixedLengthFile;

		/// <summary>
		/// Template schema for the Excel import, set by Import_Excel_File.
		/// </summary>
		private NDLib.IO.File_Bulk.FixedLength.Structure.FileSchema oFileSchema;

		/// <summary>
		/// Database access object, built in the constructor and rebuilt with the template logger by
		/// ReadPipeSeparatedFile.
		/// </summary>
		private DB_INTGEN oDB_INTGEN;

		/// <summary>
		/// Report generator, created with the current logger whenever reports or failed-row logs
		/// are needed.
		/// </summary>
		private Report_Gen oReportGen;

		/// <summary>
		/// Status of the latest import, shared by every instance because it is static. CheckStatus
		/// reads it and resets it to null.
		/// </summary>
		private static int? ResponseMsg;

		private string tempvalue = string.Empty;
	}
}
