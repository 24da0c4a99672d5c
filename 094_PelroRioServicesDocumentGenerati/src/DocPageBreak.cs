/*
 * Opens the temporary source template as an editable Open XML package, indexes its bookmark starts
 * by name, and inserts a page break at the configured bookmark only when that bookmark is empty.
 * The main part is saved once for every bookmark visited, errors are logged instead of rethrown,
 * and the package is disposed on every path.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;

namespace PelroRio.Services.DocumentGeneration
{
    internal class DocPageBreak
    {
        #region *** Properties ***

        CommonVariables OCommonVariables;
        LogMessages OLogMessages = null;

        #endregion *** Properties ***

        #region *** Construtor ***

        internal DocPageBreak(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            this.OLogMessages = PLogMessages;
            this.OCommonVariables = PCommonVariables;
        }
        #endregion *** Construtor ***


        /// <summary>
        /// Takes no arguments, so the template path and the bookmark name must already be set on
        /// the shared deal level parameter before this is called.
        /// </summary>
        internal void InsertPageBreakAtBookmark()
        {
            WordprocessingDocument WDoc = null;
            BookmarkStart bookmark = null;
            Paragraph sdtParagraph = null;

            IDictionary<string, BookmarkStart> bookmarkMap = null;

            try
            {
                #region *** Insert Page break ***
                WDoc = WordprocessingDocument.Open(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, true);
                bookmarkMap = new Dictionary<string, BookmarkStart>();
                bookmark = new BookmarkStart();
                #region *** Get list of book mark in document and add in list ***
                foreach (BookmarkStart wBookMark in WDoc.MainDocumentPart.RootElement.Descendants<BookmarkStart>())
                {
                    // Assigning by indexer means a repeated name overwrites the earlier entry, so
                    // only the last bookmark start with each name in document order is considered.
                    bookmarkMap[wBookMark.Name] = wBookMark;

                }// foreach end
                #endregion

                #region *** Iterate in book mark list and insert page break one by one at given book mark location ***
                foreach (BookmarkStart bks in bookmarkMap.Values)
                {
                    //If next sibling is BookmarkEnd, 
                    OpenXmlElement sibling = bks.NextSibling();
                    // A bookmark counts as empty only when its start is directly followed by its
                    // end; a bookmark that wraps text or runs gets no page break.
                    if (sibling != null && sibling is BookmarkEnd)
                    {
                        // then it's empty. So we will put the page break inside.
                        if (bks.Name == OCommonVariables.ODealLevelParameter.BookMarkName)
                        {
                            sdtParagraph = new Paragraph(
                               new Run(
                                   new DocumentFormat.OpenXml.Wordprocessing.Break()
                                   { Type = BreakValues.Page }));

                            // The break is placed right after the bookmark start, inside the
                            // bookmark's parent element: as a run within a paragraph, else as a paragraph.
                            bks.Parent.InsertAfter(
                                bks.Parent is Paragraph
                                    ? (OpenXmlElement)sdtParagraph.FirstChild.CloneNode(true)
                                    : sdtParagraph,
                                bks);
                        }
                    }
                    // This save runs for every bookmark in the map, whether or not a break was
                    // inserted.
                    WDoc.MainDocumentPart.RootElement.Save();
                }// foreach end
                #endregion

                // Close is only reached on success; after an exception the document is disposed in
                // the finally block.
                WDoc.Close();
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller cannot tell that the break was
                // missed, and saves already made stay in the file.
                OLogMessages.ErrorLog(" InsertPageBreakAtBookmark : Error while inserting page break in document for bookmark "+ OCommonVariables.ODealLevelParameter.BookMarkName,ex);
            }
            finally
            {
                if (WDoc != null)
                    WDoc.Dispose();
                WDoc = null;
                bookmark = null;
                sdtParagraph = null;
                bookmarkMap = null;
            }
        }
    }
}
