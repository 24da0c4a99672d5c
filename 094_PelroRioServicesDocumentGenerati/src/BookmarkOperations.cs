/*
 * Fills each bookmark of a template with content from the database, one bookmark at a time.
 * EvaulateBookmark walks the template's bookmark list and loads each bookmark's type and procedure
 * settings into the shared deal parameters through InitailizeBookmarkDetails. It then hands the
 * document to the table, graph, text, image or page-break helper that matches the type. Those
 * helpers take no bookmark arguments, so the shared BookMark fields must be set before each call
 * and are reset at the start of every iteration. Failures are logged per bookmark and never stop
 * the loop or reach the caller.
 */
using System;
using System.Data;

namespace PelroRio.Services.DocumentGeneration
{
    internal class BookmarkOperations
    {
        #region Variables
        LogMessages OLogMessages = null;
        CommonVariables OCommonVariables = null;
        #endregion

        #region Constructors
        internal BookmarkOperations(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }
        #endregion

        /// <summary>
        /// In preview mode, where TransactionEventCode starts with PREVIEWBOOKMARK after
        /// upper-casing and trimming, nothing is looked up: each bookmark just gets a bold label,
        /// e.g. "[Bookmark :Summary]".
        /// </summary>
        internal void EvaulateBookmark(Aspose.Words.Document ODocument)
        {
            try
            {
                if (OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper().Trim().StartsWith("PREVIEWBOOKMARK"))
                {
                    DocTable ODocTable = new DocTable(OLogMessages, OCommonVariables);
                    foreach (string lstTemplateBookmark in OCommonVariables.ODealLevelParameter.LstTemplateBookmarks)
                    {
                        ODocTable.InsertHtmlContentAtBookMarkApose("<b>[Bookmark :" + lstTemplateBookmark + "]</b>", lstTemplateBookmark, ODocument, null);
                    }
                }
                else
                {
                    foreach (string lstTemplateBookmark in OCommonVariables.ODealLevelParameter.LstTemplateBookmarks)
                    {
                        // Cleared on every pass so values from the previous bookmark can't carry
                        // into this one if initialization fails partway.
                        OCommonVariables.ODealLevelParameter.BookMarkType = string.Empty;
                        OCommonVariables.ODealLevelParameter.BookMarkName = string.Empty;
                        OCommonVariables.ODealLevelParameter.BookMarkSpName = string.Empty;
                        OCommonVariables.ODealLevelParameter.BookMarkSpParam = string.Empty;
                        OCommonVariables.ODealLevelParameter.BookMarkName = lstTemplateBookmark;
                        OLogMessages.DebugLog("Start : Initialize bookmark");
                        bool BlnInitialized = false;
                        // Exceptions from the lookup are logged and treated like a missing
                        // setting: the bookmark is skipped and left unchanged in the document.
                        try { BlnInitialized = InitailizeBookmarkDetails(); }
                        catch (Exception ex) { OLogMessages.ErrorLog("Error occured while initializing bookmark : " + ex.Message, ex); }
                        if (!BlnInitialized)
                        { continue; }
                        OLogMessages.DebugLog("End : Initialize bookmark");
                        try
                        {
                            OLogMessages.DebugLog("Start.=======================================================================");
                            OLogMessages.DebugLog("EvaulateBookmark : Bookmark Type : " + OCommonVariables.ODealLevelParameter.BookMarkType);
                            OLogMessages.DebugLog("EvaulateBookmark : Bookmark Bookmark :" + OCommonVariables.ODealLevelParameter.BookMarkName);
                            OLogMessages.DebugLog("EvaulateBookmark : Bookmark Stored Procedure :" + OCommonVariables.ODealLevelParameter.BookMarkSpName);
                            OLogMessages.DebugLog("EvaulateBookmark : Bookmark Stored Procedure Param :" + OCommonVariables.ODealLevelParameter.BookMarkSpParam);
                            // A type outside these five matches no case, so the bookmark is passed
                            // over without any message.
                            switch (OCommonVariables.ODealLevelParameter.BookMarkType.ToUpper().Trim())
                            {
                                case "TABLE":
                                    OLogMessages.DebugLog("Start : TABLE");
                                    DocTable ODocTable = new DocTable(OLogMessages, OCommonVariables);
                                    ODocTable.InsertTableAtBookMark(ODocument);
                                    OLogMessages.DebugLog("End : TABLE");
                                    break;
                                case "GRAPH":
                                    OLogMessages.DebugLog("Start : GRAPH");
                                    DocGraph ODocGraph = new DocGraph(OLogMessages, OCommonVariables);
                                    // A graph bookmark named SCENARIO, in any letter case, gets
                                    // the share index charts and is handed the bookmark name
                                    // directly; other graph bookmarks use the shared parameters.
                                    if (OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SCENARIO")
                                    {
                                        OLogMessages.DebugLog("Start : Generate and insert share index charts in document.");
                                        ODocGraph.InsertShareChartAtBookmark(OCommonVariables.ODealLevelParameter.BookMarkName, ODocument);
                                        OLogMessages.DebugLog("End : Generate and insert share index charts in document.");
                                    }
                                    else
                                    {
                                        OLogMessages.DebugLog("Start : Generate and insert graph in document.");
                                        ODocGraph.InsertChartAtBookmark(ODocument);
                                        OLogMessages.DebugLog("End : Generate and insert graph in document.");
                                    }
                                    OLogMessages.DebugLog("End : GRAPH");
                                    break;
                                case "TEXT":
                                    OLogMessages.DebugLog("Start : TEXT");
                                    DocText ODocText = new DocText(OLogMessages, OCommonVariables);
                                    ODocText.InsertTextAtBookmark(ODocument);
                                    OLogMessages.DebugLog("End : TEXT");
                                    break;
                                case "IMAGE":
                                    OLogMessages.DebugLog("Start : IMAGE");
                                    DocImage ODocImage = new DocImage(OLogMessages, OCommonVariables);
                                    ODocImage.InsertImageAtBookmark(ODocument);
                                    OLogMessages.DebugLog("End : IMAGE");
                                    break;
                                case "PAGEBREAK":
                                    OLogMessages.DebugLog("Start : PAGEBREAK");
                                    DocPageBreak ODocPageBreak = new DocPageBreak(OLogMessages, OCommonVariables);
                                    // Unlike the other helpers, the page-break helper is not given
                                    // the document.
                                    ODocPageBreak.InsertPageBreakAtBookmark();
                                    OLogMessages.DebugLog("End : PAGEBREAK");
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error for one bookmark is logged, and the loop moves on to the
                            // next one.
                            OLogMessages.ErrorLog("Error occured while evaluating : " + ex.Message, ex);
                        }
                        finally
                        {
                            OLogMessages.DebugLog("End.=======================================================================");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Outer failures, such as a null event code or bookmark list, are logged and
                // swallowed, so the caller cannot tell that evaluation stopped.
                OLogMessages.ErrorLog("EvaulateBookmark : " + ex.Message, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Looks up the settings for the current BookMarkName and succeeds only when exactly one
        /// row exists; zero or several rows return false, so the caller skips the bookmark.
        /// Exceptions are rethrown to the caller, which logs them.
        /// </summary>
        private bool InitailizeBookmarkDetails()
        {
            DataTable DTDatatable = null;
            Database ODatabase = null;
            try
            {
                OLogMessages.DebugLog("Start : In InitailizeBookmarkDetails");
                DTDatatable = new DataTable(OCommonVariables.ODealLevelParameter.BookMarkName);
                ODatabase = new Database(OLogMessages, OCommonVariables);
                OLogMessages.DebugLog("Start : GetBooKmarkMasterDetails");
                DTDatatable = ODatabase.GetBooKmarkMasterDetails();
                OLogMessages.DebugLog("Bookmark Master Count : " + DTDatatable.Rows.Count.ToString());
                OLogMessages.DebugLog("End : GetBooKmarkMasterDetails");
                if (DTDatatable.Rows.Count == 1)
                {
                    OCommonVariables.ODealLevelParameter.BookMarkType = DTDatatable.Rows[0]["Bookmark_Type"].ToString();
                    // The row's Bookmark_Name column goes into BookMarkSpName, while BookMarkName
                    // keeps the template's own bookmark name.
                    OCommonVariables.ODealLevelParameter.BookMarkSpName = DTDatatable.Rows[0]["Bookmark_Name"].ToString();
                    OCommonVariables.ODealLevelParameter.BookMarkSpParam = DTDatatable.Rows[0]["Bookmark_Sp_Parameter"].ToString();
                    OCommonVariables.ODealLevelParameter.BookMarkCode = OCommonVariables.ODealLevelParameter.BookMarkName;
                    return true;
                }
                else
                {
                    OLogMessages.DebugLog("Bookmark contains 0 or more than 1 settings related to Bookmark and SP<" + OCommonVariables.ODealLevelParameter.BookMarkName + ",Usp_Get_DocGen_Template_Bookmark_Type>");
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
                if (DTDatatable != null)
                {
                    DTDatatable.Dispose();
                    DTDatatable = null;
                }
                OLogMessages.DebugLog("End : In InitailizeBookmarkDetails");
            }
        }
    }
}
