/*
 * Fills a text template with tag values from a DataTable and writes the result to a target file,
 * either as a whole file per call or as one record added to a shared file. In single-file mode the
 * template's first line is taken as a header and its second line as the record, and the header is
 * written only when the target file does not yet exist. The shared file ends with a line holding
 * the record count, which comes from the caller's ref counter, so the caller must pass the same
 * counter across calls for one file.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;


namespace PelroRio.Services.Interface.Service
{
    internal class ReplaceTagToValue
    {
        private void ReplaceTags(string GenerateSingleFile, string TargetFileName, DataTable dtTags_Info, PelroRio.Services.Interface.DataContracts.INTMAP_Settings oIntMap_Settings, NDLib.Core.Com.Logger oLogger, string STP_Deal_No, ref int RecordCount)
        {
            string WriteFileContents = string.Empty;
            string FinalInterfaceMessage = "";

            try
            {
                if ((GenerateSingleFile == "Y"))
                {

                    // Splits on CRLF, LF or CR so templates with any line ending give the same
                    // parts; only parts 0 and 1 are used, so the template needs at least two lines
                    // in this mode.
                    string[] splittedContents = Regex.Split(oIntMap_Settings.sourceFileContent, "\\r?\\n|\\r");
                    if (System.IO.File.Exists(TargetFileName))
                    {
                        WriteFileContents = splittedContents[1];
                    }
                    else
                    {
                        WriteFileContents = splittedContents[0] + "\r\n";
                        WriteFileContents += splittedContents[1];
                    }

                }
                else
                {
                    WriteFileContents = oIntMap_Settings.sourceFileContent;
                }

                //Merging Tags And Values


                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    // Replaces every occurrence (start 1, count -1) with a case-sensitive match
                    // and a trimmed value. Rows are applied in order, so a value that contains a
                    // later row's tag is itself replaced.
                    WriteFileContents = Strings.Replace(WriteFileContents, dr["TAGS"].ToString(), System.Convert.ToString(dr["TAG_VALUE"]).Trim(), 1, -1, CompareMethod.Binary);
                }


                // Tests the raw template, not the merged text: a blank template writes nothing and
                // leaves RecordCount unchanged.
                if (!string.IsNullOrEmpty((Strings.Trim(oIntMap_Settings.sourceFileContent))))
                {
                    FinalInterfaceMessage = WriteFileContents;
                    oLogger.LogDebugMessage("Document Generation type : " + GenerateSingleFile);
                    switch (GenerateSingleFile)
                    {
                        case "N":
                            // Overwrites the target on each call. A mode other than "N" or "Y"
                            // writes nothing.
                            System.IO.File.WriteAllText(TargetFileName, WriteFileContents);
                            oLogger.LogInformationMessage("File generated '" + (TargetFileName) + "' successfully.");

                            break;
                        case "Y":
                            if (System.IO.File.Exists(TargetFileName))
                            {
                                string SourceFileContent = string.Empty;
                                SourceFileContent = System.IO.File.ReadAllText(TargetFileName);
                                // Cuts the file at its last CRLF, dropping the old count line. For
                                // example, "H\r\nr1\r\n1" becomes "H\r\nr1" and then gets
                                // "\r\nr2\r\n2" as RecordCount goes from 1 to 2.
                                System.IO.File.WriteAllText(TargetFileName, SourceFileContent.Substring(0, SourceFileContent.LastIndexOf("\r\n")));
                                System.IO.File.AppendAllText(TargetFileName, "\r\n");
                                System.IO.File.AppendAllText(TargetFileName, WriteFileContents);
                                RecordCount = (RecordCount + 1);
                                System.IO.File.AppendAllText(TargetFileName, "\r\n");
                                System.IO.File.AppendAllText(TargetFileName, RecordCount.ToString());
                                oLogger.LogInformationMessage("Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                            }
                            else if (!string.IsNullOrEmpty(WriteFileContents))
                            {
                                // On a new file the merged text already holds the header and the
                                // first record, so only the count line is added after it.
                                System.IO.File.WriteAllText(TargetFileName, WriteFileContents);
                                RecordCount = (RecordCount + 1);
                                System.IO.File.AppendAllText(TargetFileName, "\r\n");
                                System.IO.File.AppendAllText(TargetFileName, RecordCount.ToString());
                                oLogger.LogInformationMessage("Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                            }
                            else
                            {
                                System.IO.File.WriteAllText(TargetFileName, WriteFileContents);
                                RecordCount = (RecordCount + 1);
                                System.IO.File.AppendAllText(TargetFileName, "\r\n");
                                System.IO.File.AppendAllText(TargetFileName, RecordCount.ToString());
                                oLogger.LogInformationMessage("Deal no '" + STP_Deal_No + "' data appended to '" + TargetFileName + "' successfully.");
                            }
                            break;
                    }
                    oLogger.LogDebugMessage("Output interface message : " + FinalInterfaceMessage);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }
    }
}
