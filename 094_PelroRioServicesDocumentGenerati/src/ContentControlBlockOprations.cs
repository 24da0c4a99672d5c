using Aspose.Words;
using Aspose.Words.Markup;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Removes tagged content-control blocks listed in LstTemplateContentControlBlock, either
    /// through Open XML on the temp template file or through Aspose on an in-memory document.
    /// </summary>
    internal class ContentControlBlockOprations
    {
        #region *** Properties ***
        LogMessages OLogMessages = null;
        CommonVariables OCommonVariables = null;

        #endregion *** Properties ***


        #region Constructor

        internal ContentControlBlockOprations(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            this.OLogMessages = PLogMessages;
            this.OCommonVariables = PCommonVariables;
        }
        #endregion Constructor

        /// <summary>
        /// Iterates content controls gathered from the sql criteria
        /// and removes corresponding Blocks of content controls from the document.
        /// </summary>
        /// <remarks>
        /// Corresponding content controls do not get touched. 
        /// So these content control may throw exception on editing 
        /// as their parent/container is deleted.
        /// </remarks>
        internal void PerformOperationOnContentControlBlock()
        {
            try
            {
                // Opened for editing; disposing the document at the end of the using block writes
                // the package back to the temp template path.
                using (WordprocessingDocument document = WordprocessingDocument.Open(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, true))
                {
                    var mainPart = document.MainDocumentPart;

                    // Gather all sdtBlock objects
                    SdtBlock[] contents = mainPart.Document.Body.Descendants<SdtBlock>().ToArray();

                    //  Iterate all sdtBlock
                    foreach (SdtBlock soBlock in contents)
                    {
                        //  Check if the Tag attribute applied to the content control 
                        //  is in the list of content control blocks to remove.
                        //  If found, remove the content control from the XML structure.
                        SdtContentBlock sdtBlock = soBlock.Descendants<SdtContentBlock>().FirstOrDefault();
                        // Assumes every SdtBlock carries sdtPr; a block without it fails at the
                        // next line with a null reference.
                        SdtProperties properties = soBlock.Elements<SdtProperties>().FirstOrDefault();

                        // Get the properties of SdtBlock
                        var tagProp = properties.Elements<Tag>().FirstOrDefault();

                        // Check if SdtBlock Tag is exist
                        if (tagProp != null)
                        {
                            // Tag matching is exact and case-sensitive against the list entries.
                            if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(Convert.ToString(tagProp.Val)))
                            {
                                // Removing the block also takes its nested content controls, so a
                                // nested tag listed later is simply not found.
                                properties.Remove();
                                soBlock.Remove();

                                //Save Document
                                document.MainDocumentPart.Document.Save();

                                // The list entry is removed by tagProp.ToString(), which differs
                                // from the Val string matched above, so the entry may stay in the
                                // list.
                                OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Remove(tagProp.ToString());
                                OLogMessages.DebugLog("Reach Text Box Removed : " + tagProp.Val.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Aspose variant: only rich text content controls are considered; other control types with
        /// a listed tag are left in place.
        /// </summary>
        internal void PerformOperationOnContentControlBlockAspose(Aspose.Words.Document ODocument)
        {
            try
            {
                //Remove rich text content controls whose tag is listed.
                foreach (StructuredDocumentTag sdt in ODocument.GetChildNodes(NodeType.StructuredDocumentTag, true).OfType<StructuredDocumentTag>().ToArray())
                {
                    // Plain text, picture and other SDT types are skipped even when their tag is
                    // listed.
                    if (sdt.SdtType == SdtType.RichText)
                    {
                        if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(Convert.ToString(sdt.Tag)))
                        {
                            OLogMessages.DebugLog("Start : Removing ContentBlock :" + sdt.Tag);

                            //Delete content Control
                            sdt.RemoveAllChildren();
                            // RemoveSelfOnly after RemoveAllChildren removes the control together
                            // with everything it wrapped.
                            sdt.RemoveSelfOnly();

                            OLogMessages.DebugLog("End : Removing ContentBlock :" + sdt.Tag);
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            { 
                
            }
        }
    }
}
