/*
 * Puts a bookmark's stored text into the document being generated. InsertTextAtBookmark reads the
 * text and its formatting for the current bookmark from the database through GetDocTextDetails. It
 * then either substitutes the text into an HTML template file on disk or passes it to the DocTable
 * helpers for other templates. The bookmark being processed comes from the shared deal parameters,
 * which must be set before the call.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Web;
using Aspose.Words.Tables;

namespace PelroRio.Services.DocumentGeneration
{
    internal class DocText
    {
        #region Variables
        LogMessages OLogMessages = null;
        CommonVariables OCommonVariables = null;
        #endregion

        #region Constructors
        internal DocText(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }
        #endregion
        
        /// <summary>
        /// For HTML or HTM templates (extension compared case-insensitively), the text replaces
        /// every marker of the form "[BOOKMARKTEXT:name]", e.g. "[BOOKMARKTEXT:Summary]" for
        /// bookmark Summary, and that match is case-sensitive. Other templates use either the
        /// OpenXML file route or the Aspose document, depending on
        /// UseDefaultDocumentGenerationMathod.
        /// </summary>
        internal void InsertTextAtBookmark(Aspose.Words.Document ODocument)
        {
            string strHtmlTable = string.Empty;
            string strData = string.Empty;
            DocTable ODocTable = null;
            try
            {
                TextFormatting OLSTextFormatting = GetDocTextDetails();
                strData = OLSTextFormatting.Text;
                OLogMessages.DetailedDebugLog("Text File : " + strData);
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                {
                    OLogMessages.DebugLog("Start : Insert text at bookmark using HTML");
                    strHtmlTable = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                    strHtmlTable = strHtmlTable.Replace("[BOOKMARKTEXT:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", strData);
                    // The file is rewritten in place as UTF-8, so later steps that read
                    // TempSourceTemplatePath see the filled-in text.
                    File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, strHtmlTable, System.Text.Encoding.UTF8);
                    OLogMessages.DebugLog("End : Insert text at bookmark using HTML");
                }
                else
                {
                    ODocTable = new DocTable(OLogMessages, OCommonVariables);
                    if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod == true)
                    {
                        OLogMessages.DebugLog("Start : Insert text at bookmark using openxml");
                        // This route edits the file at TempSourceTemplatePath rather than the
                        // in-memory Aspose document, and the formatting values are not passed.
                        ODocTable.InsertContentAtBookMark(strData, OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.BookMarkName);
                        OLogMessages.DebugLog("End : Insert text at bookmark using openxml");
                    }
                    else
                    {
                        OLogMessages.DebugLog("Start : Insert text at Bookmark using Aspose");
                        // The Aspose route receives the whole formatting object, so font, size and
                        // line spacing travel with the text.
                        ODocTable.InsertHtmlContentAtBookMarkApose(strData, OCommonVariables.ODealLevelParameter.BookMarkName, ODocument, OLSTextFormatting);
                        OLogMessages.DebugLog("End : Insert text at Bookmark using Aspose");
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, an HTML template has its marker removed so the output shows no
                // placeholder; the error is logged and not rethrown, which keeps the caller's
                // bookmark loop running.
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                {
                    OLogMessages.DebugLog("Start :Error Block : Insert text at bookmark using HTML");
                    strHtmlTable = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                    strHtmlTable = strHtmlTable.Replace("[BOOKMARKTEXT:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", "");
                    File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, strHtmlTable, System.Text.Encoding.UTF8);
                    OLogMessages.DebugLog("End :Error Block : Insert text at bookmark using HTML");
                }
                OLogMessages.ErrorLog("InsertTextAtBookmark : " + ex.Message, ex);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns txtText from the first formatting row and throws when no rows come back.
        /// </summary>
        private string GetDocText()
        {
            DataTable dataTable = null;
            Database ODatabase = null;
            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                dataTable = ODatabase.GetBooKmarkUserDefinedFormatting();
                if (dataTable.Rows.Count > 0)
                {
                    return dataTable.Rows[0]["txtText"].ToString();
                }
                else
                {
                    throw new Exception("No data prasent to draw table");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
                if (dataTable != null)
                {
                    dataTable.Dispose();
                    dataTable = null;
                }
            }
        }
        /// <summary>
        /// Builds the formatting from the first row returned for the current bookmark; further rows
        /// are ignored, and an empty result throws. A DBNull in the font size, line spacing or
        /// builder-formatting column makes Convert throw, which InsertTextAtBookmark catches.
        /// </summary>
        private TextFormatting GetDocTextDetails()
        {
            DataTable dataTable = null;
            try
            {
                Database ODatabase = new Database(OLogMessages, OCommonVariables);
                dataTable = ODatabase.GetBooKmarkUserDefinedFormatting();
                if (dataTable.Rows.Count > 0)
                {
                    TextFormatting OLSTextFormatting = new TextFormatting();
                    OLSTextFormatting.Text = dataTable.Rows[0]["txtText"].ToString();
                    OLSTextFormatting.FontName = dataTable.Rows[0]["txtFontName"].ToString();
                    OLSTextFormatting.FontSize = Convert.ToDouble(dataTable.Rows[0]["txtFontSize"]);
                    OLSTextFormatting.ParagraghLineSpacing = Convert.ToDouble(dataTable.Rows[0]["txtParagraghLineSpacing"]);
                    OLSTextFormatting.UseBookmarkBuilderFormatting = Convert.ToBoolean(dataTable.Rows[0]["txtUseBookmarkBuilderFormatting"]);
                    return OLSTextFormatting;
                }
                else
                {
                    throw new Exception("No data prasent to draw table");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The table is disposed only after the values have been copied into the returned
                // object, so that object doesn't depend on it.
                if (dataTable != null) { dataTable.Dispose(); }
            }
        }


    }
}
