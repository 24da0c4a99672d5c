/*
 * Fills a temporary copy of a template, kept at ODealLevelParameter.TempSourceTemplatePath, with
 * deal data and then passes its bookmarks to BookmarkOperations. GenerateTempTargetFileDocX
 * handles Word files. It works either through the Open XML SDK or through one Aspose document that
 * is loaded once, handed to every step and saved back to the same path. GenerateTempTargetFileHTML
 * handles HTML by rewriting the file text on disk between steps. Both paths replace tags from
 * DtTemplateTagDetails, resolve content blocks, then narrow LstTemplateBookmarks to names that
 * were listed before the pass and still occur in the file. The shared CommonVariables object
 * carries the inputs and receives the rebuilt list before EvaulateBookmark is called.
 */
namespace PelroRio.Services.DocumentGeneration
{
	#region Namespace directives
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using Aspose.Words;
	using Aspose.Words.Replacing;
	using DocumentFormat.OpenXml;
	using DocumentFormat.OpenXml.Packaging;
	#endregion

	/// <summary>
	/// Holds no state of its own beyond the two shared objects, so one instance can serve both the
	/// DocX and the HTML path for the same deal.
	/// </summary>
	internal class FileOperations
	{
		#region Private Variable(s)
		/// <summary>
		/// Logger shared with the helper operation classes this type creates; every step writes
		/// start and end markers through it.
		/// </summary>
		private LogMessages OLogMessages = null;

		/// <summary>
		/// Shared request, configuration and deal-level data; methods here both read it and
		/// overwrite its bookmark lists.
		/// </summary>
		private CommonVariables OCommonVariables = null;
		#endregion

		#region Internal Mathods

		/// <summary>
		/// Stores the references as given, and later calls dereference them without null checks, so
		/// both arguments must be non-null.
		/// </summary>
		internal FileOperations(LogMessages PLogMessages, CommonVariables PCommonVariables)
		{
			OLogMessages = PLogMessages;
			OCommonVariables = PCommonVariables;
		}

		/// <summary>
		/// Runs tag replacement, content blocks and bookmark evaluation on a Word template. When
		/// UseDefaultDocumentGenerationMathod is false, every step works on one in-memory Aspose
		/// document, and the file changes only at the final save.
		/// </summary>
		internal void GenerateTempTargetFileDocX()
		{
			BookmarkOperations oBookmarkOperations = null;
			ContentControlBlockOprations oContentControlBlockOprations = null;
			Aspose.Words.Document document = null;

			try
			{
				// Loaded only on the Aspose path; on the default path document stays null and is
				// passed as null to EvaulateBookmark below.
				if (!OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
				{
					OLogMessages.DetailedDebugLog("Start : Load document in Aspose object");
					document = new Aspose.Words.Document(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
					OLogMessages.DetailedDebugLog("End : Load document in Aspose object");
				}

				//PREVIEWBOOKMARK will have bookmark values coming from PREVIEWBOOKMARK eveent handler in webservice so no need to replace tags if it is PREVIEWBOOKMARK event
				if (OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper().Trim().StartsWith("PREVIEWBOOKMARK"))
				{
					// Any event code that starts with PREVIEWBOOKMARK after trimming and
					// upper-casing skips both tag replacement and content block handling.
					// TransactionEventCode must not be null, since ToUpper is called on it
					// directly.
					OLogMessages.DebugLog("In bookmark PREVIEWBOOKMARK event no need to replace tag with values");
				}
				else
				{
					OLogMessages.DebugLog("Start : GenerateTempTargetFileDocX : Replace Tags");
					// With no tag rows, the operator replacements (&LT, &GE and the rest) are
					// skipped as well, because they only run inside the replace methods.
					if (OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows.Count > 0)
					{
						// The same configuration flag chooses the tag replacer here and the
						// content block method below, so the two steps always use the same engine.
						if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
							ReplaceDocXTags();
						else
							ReplaceDocXTagsUsingAspose(document);
					}
					OLogMessages.DebugLog("End : GenerateTempTargetFileDocX : Replace Tags");

					OLogMessages.DebugLog("Start : GenerateTempTargetFileDocX : Content Control block");
					if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Count > 0)
					{
						// Runs only when LstTemplateContentControlBlock has entries; an empty list
						// leaves content blocks untouched on both engines.
						oContentControlBlockOprations = new ContentControlBlockOprations(OLogMessages, OCommonVariables);
						if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
							oContentControlBlockOprations.PerformOperationOnContentControlBlock();
						else
							oContentControlBlockOprations.PerformOperationOnContentControlBlockAspose(document);
					}
					OLogMessages.DebugLog("End : GenerateTempTargetFileDocX : Content Control block");
				}

				#region "Build the bookmarks list"

				OLogMessages.DebugLog("Start : GenerateTempTargetFileDocX : Bookmark opertaions");
				TemplateOprations oTemplateOprations = null;
                oTemplateOprations = new TemplateOprations(OLogMessages, OCommonVariables);

				//#6510 changes to replace tags in bookmark as on template open and then build the bookmark list again.
				OCommonVariables.ODealLevelParameter.LstTemplateBookmarksAfterConditionEvaluation = new List<string>();
				OLogMessages.DebugLog("Start : Bookmark after evaluation ");
				// Snapshots the bookmark names known before this pass, so they can be matched
				// against the names still present after tags and content blocks have changed the
				// document. LstTemplateBookmarks must be non-null here.
				foreach (string sBookmark in OCommonVariables.ODealLevelParameter.LstTemplateBookmarks)
				{					
					OCommonVariables.ODealLevelParameter.LstTemplateBookmarksAfterConditionEvaluation.Add(sBookmark);
					OLogMessages.DebugLog(sBookmark);
				}
				OLogMessages.DebugLog("End : Bookmark after evaluation ");
				// Replaces the shared list with an empty one, which the loop below refills.
				OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = null;
				OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = new List<string>();
				OLogMessages.DebugLog("Start : GenerateTempTargetFileDocX : GetListOfDocXBookmarks");
				List<string> Lstbookmarks = new List<string>();
				OLogMessages.DebugLog("Start : GetListOfDocXBookmarks");

                // Re-reads bookmark names from the template through TemplateOprations, after the
                // replacements above.
                Lstbookmarks = oTemplateOprations.GetListOfDocXBookmarks();
				OLogMessages.DebugLog("End : GetListOfDocXBookmarks");
				OLogMessages.DebugLog("Start : Final Bookmark list for evaluation");
				// Keeps names that appear in both lists, comparing trimmed upper-case text, so
				// 'Sales ' in the document matches 'SALES' in the snapshot. Names are stored in
				// their document spelling and document order, and the exact-text Contains check
				// adds each spelling only once.
				foreach (string sBookmark in Lstbookmarks)
				{
					foreach (string sTemplateBookMarkAfterConditionEvaluation in OCommonVariables.ODealLevelParameter.LstTemplateBookmarksAfterConditionEvaluation)
					{
						if (sBookmark.ToString().Trim().ToUpper() == sTemplateBookMarkAfterConditionEvaluation.ToString().Trim().ToUpper())
						{
							if (!OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(sBookmark))
							{
								OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Add(sBookmark);
								OLogMessages.DebugLog(sBookmark);
							}						
						}
					}
				}
				OLogMessages.DebugLog("End : Final Bookmark list for evaluation");

				if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks != null && OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Count > 0)
				{
					// Listing every bookmark is gated on EnableDetailedLogWritting in addition to
					// the logger's own level.
					if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
					{
						OLogMessages.DebugLog("Start : GenerateTempTargetFileDocX : Logit template bookmarks");
						foreach (string sBookmarks in OCommonVariables.ODealLevelParameter.LstTemplateBookmarks)
							OLogMessages.DebugLog("Bookmark : " + sBookmarks);
						OLogMessages.DebugLog("End : GenerateTempTargetFileDocX : Logit template bookmarks");
					}
				}
				else
				{
					OLogMessages.InformationLog("No bookmark found in template");
				}
				
				#endregion
				
				OLogMessages.DebugLog("End    : GenerateTempTargetFileDocX : GetListOfDocXBookmarks");
				if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks != null)
				{
					if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Count > 0)
					{
						oBookmarkOperations = new BookmarkOperations(OLogMessages, OCommonVariables);
						// Receives the Aspose document on the Aspose path and null on the default
						// path.
						oBookmarkOperations.EvaulateBookmark(document);
					}
				}

				if (!OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
				{					
					OLogMessages.DebugLog("Start : Save temparary file after content insertion at bookmark.");
					// Writes the Aspose document over the source template path, so the temporary
					// template becomes the generated result.
					document.Save(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
					OLogMessages.DebugLog("End : Save temparary file after content insertion at bookmark.");
				}

				OLogMessages.DebugLog("End : GenerateTempTargetFileDocX : Bookmark opertaions");
			}
			catch (Exception pException)
			{
				// Rethrows to the caller; the finally block only clears local references.
				throw pException;
			}
			finally
			{
				oBookmarkOperations = null;
				oContentControlBlockOprations = null;
			}
		}

		/// <summary>
		/// Open XML variant of tag replacement. It edits the temporary file in place, and the
		/// changes persist only through the Save call before the using block closes.
		/// </summary>
		private void ReplaceDocXTags()
		{
			TextSearchAndTextReplacer oTextSearchAndTextReplacer = null;

			try
			{
				OLogMessages.DebugLog("Start : ReplaceDocXTags");
				
				oTextSearchAndTextReplacer = new TextSearchAndTextReplacer();
				
				// Opened for editing; the using block disposes the package even when a replacement
				// throws.
				using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, true))
				{
					foreach (DataRow dr in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
					{
						try
						{
							// Convert.ToString turns DBNull into an empty string, so a null
							// TAG_VALUE takes the blank branch rather than throwing.
							if (!string.IsNullOrEmpty(Convert.ToString(dr["TAG_VALUE"])))
							{
								OLogMessages.DetailedDebugLog("Replacing  Tag = " + dr["TAG"].ToString() + " : Value = " + dr["TAG_VALUE"].ToString() + " ");
								oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, dr["TAG"].ToString(), dr["TAG_VALUE"].ToString(), false/*ignore case sensitive so - false*/);
								OLogMessages.DetailedDebugLog("Replaced  Tag = " + dr["TAG"].ToString() + " : Value = " + dr["TAG_VALUE"].ToString() + " ");
							}
							else
							{
								OLogMessages.DetailedDebugLog("Replacing  Tag = " + dr["TAG"].ToString() + " : Value =  ");
								// An empty value is replaced by a single space, not by nothing.
								oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, dr["TAG"].ToString(), " ", false/*ignore case sensitive so - false*/);
								OLogMessages.DetailedDebugLog("Replaced  Tag = " + dr["TAG"].ToString() + " : Value =  ");
							}
						}
						catch (Exception exMessage)
						{
							// Stops the whole pass on the first failing row. The new message names
							// the tag and its value, and the original error is kept as the inner
							// exception.
							throw new Exception("Error while Replacing Tag : - " + dr["TAG"].ToString() + " With Value " + dr["TAG_VALUE"].ToString(), exMessage);
						}
					}

					OLogMessages.DetailedDebugLog("Replacing  Tag = '&LT' : Value = '<' ");
					// Operator tokens are expanded after all tags, so tag values that contain them
					// are expanded too. Each token is searched for on its own, so the order among
					// them does not affect these six.
					oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, "&LT", "<", false/*ignore case sensitive so - false*/);
					OLogMessages.DetailedDebugLog("Replaced  Tag = '&LT' : Value = '<' ");

					OLogMessages.DetailedDebugLog("Replacing  Tag = '&LE' : Value =  '<='");
					oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, "&LE", "<=", false/*ignore case sensitive so - false*/);
					OLogMessages.DetailedDebugLog("Replaced  Tag = '&LE' : Value = '<=' ");

					OLogMessages.DetailedDebugLog("Replacing  Tag = '&GT' : Value = '>' ");
					oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, "&GT", ">", false/*ignore case sensitive so - false*/);
					OLogMessages.DetailedDebugLog("Replaced  Tag = '&GT' : Value =  '>'");

					OLogMessages.DetailedDebugLog("Replacing  Tag = '&GE' : Value = '>=' ");
					oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, "&GE", ">=", false/*ignore case sensitive so - false*/);
					OLogMessages.DetailedDebugLog("Replaced  Tag = '&GE' : Value = '>='");

					OLogMessages.DetailedDebugLog("Replacing  Tag = '&NE' : Value = '<>' ");
					oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, "&NE", "!=", false/*ignore case sensitive so - false*/);
					OLogMessages.DetailedDebugLog("Replaced  Tag = '&NE' : Value = '<>'");

					OLogMessages.DetailedDebugLog("Replacing  Tag = '&E' : Value = '=' ");
					oTextSearchAndTextReplacer.SearchAndReplace(wordDoc, "&E", "=", false/*ignore case sensitive so - false*/);
					OLogMessages.DetailedDebugLog("Replaced  Tag = '&E' : Value = '=' ");

					OLogMessages.DebugLog("Saving document after tag replacement.");
					// Saves only the main document part; replacements made in other parts depend
					// on what SearchAndReplace itself saves.
					wordDoc.MainDocumentPart.Document.Save();
					OLogMessages.DebugLog("Saved document after tag replacement.");
				}
			}
			catch (Exception exe)
			{
				throw exe;
			}
			finally
			{
				oTextSearchAndTextReplacer = null;
				OLogMessages.DebugLog("End : ReplaceDocXTags");
			}
		}

		/// <summary>
		/// Aspose variant of tag replacement. It only changes the in-memory document, and the
		/// caller saves it later.
		/// </summary>
		private void ReplaceDocXTagsUsingAspose(Aspose.Words.Document document)
		{
			try
			{
				OLogMessages.DebugLog("Start : ReplaceDocXTagsUsingAspose");

				foreach (DataRow dr in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
				{
					try
					{
						// Rows are handled in table order, so text produced by an earlier row's
						// value can be matched by a later row's tag.
						if (!string.IsNullOrEmpty(Convert.ToString(dr["TAG_VALUE"])))
						{
							OLogMessages.DetailedDebugLog("Replacing  Tag = " + dr["TAG"].ToString() + " : Value = " + dr["TAG_VALUE"].ToString() + " ");							
							document.Range.Replace(dr["TAG"].ToString(), dr["TAG_VALUE"].ToString(), new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
							OLogMessages.DetailedDebugLog("Replaced  Tag = " + dr["TAG"].ToString() + " : Value = " + dr["TAG_VALUE"].ToString() + " ");
						}
						else
						{
							OLogMessages.DetailedDebugLog("Replacing  Tag = " + dr["TAG"].ToString() + " : Value =  ");							
							// Unlike the Open XML and HTML variants, an empty value here removes
							// the tag without leaving a space.
							document.Range.Replace(dr["TAG"].ToString(), "", new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
							OLogMessages.DetailedDebugLog("Replaced  Tag = " + dr["TAG"].ToString() + " : Value =  ");
						}
					}
					catch (Exception exMessage)
					{
						throw new Exception("Error while Replacing Tag : - " + dr["TAG"].ToString() + " With Value " + dr["TAG_VALUE"].ToString(), exMessage);
					}
				}

				OLogMessages.DetailedDebugLog("Replacing  Tag = '&LT' : Value = '<' ");				
				// The same six operator tokens as the Open XML variant, applied to the whole
				// document range after all tags.
				document.Range.Replace("&LT", "<", new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
				OLogMessages.DetailedDebugLog("Replaced  Tag = '&LT' : Value = '<' ");

				OLogMessages.DetailedDebugLog("Replacing  Tag = '&LE' : Value =  '<='");
				document.Range.Replace("&LE", "<=", new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
				OLogMessages.DetailedDebugLog("Replaced  Tag = '&LE' : Value = '<=' ");

				OLogMessages.DetailedDebugLog("Replacing  Tag = '&GT' : Value = '>' ");
				document.Range.Replace("&GT", ">", new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
				OLogMessages.DetailedDebugLog("Replaced  Tag = '&GT' : Value =  '>'");

				OLogMessages.DetailedDebugLog("Replacing  Tag = '&GE' : Value = '>=' ");
				document.Range.Replace("&GE", ">=", new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
				OLogMessages.DetailedDebugLog("Replaced  Tag = '&GE' : Value = '>='");

				OLogMessages.DetailedDebugLog("Replacing  Tag = '&NE' : Value = '<>' ");
				document.Range.Replace("&NE", "!=", new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
				OLogMessages.DetailedDebugLog("Replaced  Tag = '&NE' : Value = '<>'");

				OLogMessages.DetailedDebugLog("Replacing  Tag = '&E' : Value = '=' ");
				document.Range.Replace("&E", "=", new Aspose.Words.Replacing.FindReplaceOptions(Aspose.Words.FindReplaceDirection.Forward));
				OLogMessages.DetailedDebugLog("Replaced  Tag = '&E' : Value = '=' ");

				OLogMessages.DebugLog("End : ReplaceDocXTagsUsingAspose");
			}
			catch (Exception exe)
			{
				// Wraps any failure, including the per-tag exceptions above, with the full
				// exception text as the message.
				throw new Exception(exe.ToString(), exe);
			}
			finally
			{				
			}
		}

		/// <summary>
		/// HTML path. Each step reads and rewrites the temporary file on disk, so the order of the
		/// steps is the order of the edits to the file.
		/// </summary>
		internal void GenerateTempTargetFileHTML()
		{
			BookmarkOperations oBookmarkOperations = null;
			try
			{
				#region "Replace tags with respective values"
				OLogMessages.DebugLog("Start : ReplaceHtmlTags");
				// Tags are replaced first, so content block and bookmark markers produced by tag
				// values or by the bracket escapes are seen by the later steps.
				ReplaceHtmlTags();
				OLogMessages.DebugLog("End : ReplaceHtmlTags");
				#endregion

				#region "Loop through each 'Content Control Block' item and look for it in generated html file in other words 'Evaluates' all html content blocksm e.g. [CBEN00052258] and [CBD00052258]"
				OLogMessages.DebugLog("Start : Html content block evalution");
				EvaluateAllHtmlContentBlocks();
				OLogMessages.DebugLog("End : Html content block evalution");
				#endregion
				// Same snapshot as the DocX path: names known before the file was rewritten, used
				// to filter the names read back below.
				OCommonVariables.ODealLevelParameter.LstTemplateBookmarksAfterConditionEvaluation = new List<string>();
				OLogMessages.DebugLog("Start : Bookmark after evaluation ");
				foreach (string sBookmark in OCommonVariables.ODealLevelParameter.LstTemplateBookmarks)
				{
					OCommonVariables.ODealLevelParameter.LstTemplateBookmarksAfterConditionEvaluation.Add(sBookmark);
					OLogMessages.DebugLog(sBookmark);
				}
				OLogMessages.DebugLog("End : Bookmark after evaluation ");

				#region "Read bookmarks from generated html file"
				OLogMessages.DebugLog("Start : Read bookmarks from html template after tag and content block replacement ");
				OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = null;
				OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = new List<string>();

				List<string> Lstbookmarks = new List<string>();
				// Names are read from the file after tags and content blocks have been handled, so
				// markers removed with a content block drop out here.
				Lstbookmarks = GetListOfHtmlBookmarks();
				List<string> otherBookmarks = new List<string>();

                //#6747 changes to filter in place tables , in place image and in place text markers
				OLogMessages.DebugLog("Start : Final Bookmark list for evaluation");
				// Keeps names found in both lists, comparing trimmed upper-case text. Each
				// document spelling is added to the shared list once, in the order it appears in
				// the file.
				foreach (string sBookmark in Lstbookmarks)
				{
					foreach (string sTemplateBookMarkAfterConditionEvaluation in OCommonVariables.ODealLevelParameter.LstTemplateBookmarksAfterConditionEvaluation)
					{
						if (sBookmark.ToString().Trim().ToUpper() == sTemplateBookMarkAfterConditionEvaluation.ToString().Trim().ToUpper())
						{
							if (!OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(sBookmark))
							{
								OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Add(sBookmark);
								OLogMessages.DebugLog(sBookmark);
							}
						}
						else
						{
							if (!otherBookmarks.Contains(sBookmark))
							{
								otherBookmarks.Add(sBookmark);
							}
						}

					}
				}
				OLogMessages.DebugLog("End : Final Bookmark list for evaluation");

				OLogMessages.DebugLog("End : Read bookmarks from html template after tag and content block replacement ");
				#endregion

				#region "Go through each bookmarks and insert its delta values"

				if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks != null)
				{
					if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Count > 0)
					{
						OLogMessages.DebugLog("Start : EvaulateBookmark");
						oBookmarkOperations = new BookmarkOperations(OLogMessages, OCommonVariables);
						// Called with null because the HTML path has no in-memory document.
						oBookmarkOperations.EvaulateBookmark(null);
						OLogMessages.DebugLog("End : EvaulateBookmark");
					}
				}
				//#6747 CHANGES to replace other markers not inserted
				string sFileContents = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
				// Reads the file again after bookmark evaluation and removes any remaining
				// long-form BOOKMARKTABLE, BOOKMARKIMAGE or BOOKMARKTEXT marker for every name
				// found earlier. The match is exact and case-sensitive, and the short BMT, BMI and
				// BMD forms are not removed.
				foreach (string sBookmark in Lstbookmarks)
				{
					sFileContents = sFileContents.Replace("[BOOKMARKTABLE:" + sBookmark + "]", "");
					sFileContents = sFileContents.Replace("[BOOKMARKIMAGE:" + sBookmark + "]", "");
					sFileContents = sFileContents.Replace("[BOOKMARKTEXT:" + sBookmark + "]", "");
				}
				// Encoding.UTF8 writes a byte order mark at the start of the file.
				System.IO.File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, sFileContents, Encoding.UTF8);
				#endregion
			}
			catch (Exception exMessage)
			{
				throw exMessage;
			}
			finally
			{
				oBookmarkOperations = null;
			}
		}

		/// <summary>
		/// Replaces every tag in the HTML text with its value using ordinal, case-sensitive string
		/// replacement, then writes the whole text back over the same file.
		/// </summary>
		private void ReplaceHtmlTags()
		{
			StreamReader streamReader = null;
			StreamWriter streamWriter = null;
			string fileContents = string.Empty;

			try
			{
				// The file is read completely and the reader closed before anything is written,
				// because File.CreateText below truncates the same path.
				streamReader = System.IO.File.OpenText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
				fileContents = streamReader.ReadToEnd();
				streamReader.Close();

				// An empty or DBNull value becomes a single space, as in the Open XML variant.
				foreach (DataRow dr in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
				{
					try
					{
						if (!string.IsNullOrEmpty(Convert.ToString(dr["TAG_VALUE"])))
							fileContents = fileContents.Replace(dr["TAG"].ToString(), dr["TAG_VALUE"].ToString());
						else
							fileContents = fileContents.Replace(dr["TAG"].ToString(), " ");
					}
					catch (Exception exMessage)
					{
						throw new Exception("Error while Replacing Tag : - " + dr["TAG"].ToString() + " With Value " + dr["TAG_VALUE"].ToString(), exMessage);
					}
				}

				// The escape sequences are decoded only after every tag has been substituted. A
				// value can therefore carry square brackets without being matched as tag text,
				// while the markers it forms still reach the content block and bookmark passes.
				fileContents = fileContents.Replace("&OSQB&", "[").Replace("&CSQB&", "]");

				// CreateText overwrites the file and writes UTF-8 without a byte order mark.
				streamWriter = System.IO.File.CreateText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
				streamWriter.Write(fileContents);
				streamWriter.Close();
			}
			catch (Exception exMessage)
			{
				throw exMessage;
			}
			finally
			{
				// The finally block releases whichever stream is still open when an exception
				// interrupts the read or the write.
				if (streamReader != null)
				{
					streamReader.Dispose();
					streamReader = null;
				}
				if (streamWriter != null)
				{
					streamWriter.Dispose();
					streamWriter = null;
				}
				fileContents = string.Empty;
			}
		}
		
		/// <summary>
		/// Finds content block regions in the HTML and, for each block name, either removes the
		/// whole region with its content or strips only its start and end markers.
		/// </summary>
		private void EvaluateAllHtmlContentBlocks()
		{
			string fileTextContent;

			// Each $$ is replaced by a block name. With IgnorePatternWhitespace the trailing space
			// is not part of the pattern, and the lazy middle group stops at the first end marker
			// for that name.
			string regexPattern = @"(\[CONTENTBLOCK:START:$$\])(.*?)(\[CONTENTBLOCK:END:$$\]) ";

			// Singleline lets the middle group span line breaks, so a block may cover many lines
			// of HTML.
			RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace;

			try
			{
				Dictionary<string, string> dictMatchedContentBlocks;
				StreamReader sr = System.IO.File.OpenText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
				fileTextContent = sr.ReadToEnd();
				sr.Close();

				//fetch all the content block tags which are existing in html template
				dictMatchedContentBlocks = new Dictionary<string, string>();
				// Searches for every name in LstOrgTemplateContentControlBlock, not only the names
				// selected for removal, so that unselected blocks still lose their markers.
				foreach (string sContentBlock in OCommonVariables.ODealLevelParameter.LstOrgTemplateContentControlBlock)
				{
					//this is a regex looking dynamic regex parttern 
					string sRegEx = regexPattern.Replace("$$", sContentBlock.ToString());
					foreach (Match regexmatch in Regex.Matches(fileTextContent, sRegEx, options))
					{
						// The key is the text between the 20-character start prefix and the first
						// closing bracket. For '[CONTENTBLOCK:START:CB1]x[CONTENTBLOCK:END:CB1]'
						// the bracket is at index 23, so Substring(20, 3) gives 'CB1'. Only the
						// first region found for each key is stored.
						if (!dictMatchedContentBlocks.ContainsKey(regexmatch.Value.Substring(regexmatch.Value.IndexOf("[CONTENTBLOCK:START:") + 20, regexmatch.Value.IndexOf("]") - 20).Replace("[", "").Replace("]", "")))
						{
							OLogMessages.DebugLog("Content block : " + regexmatch.Value.Substring(regexmatch.Value.IndexOf("[CONTENTBLOCK:START:") + 20, regexmatch.Value.IndexOf("]") - 20).Replace("[", "").Replace("]", ""));
							dictMatchedContentBlocks.Add(regexmatch.Value.Substring(regexmatch.Value.IndexOf("[CONTENTBLOCK:START:") + 20, regexmatch.Value.IndexOf("]") - 20).Replace("[", "").Replace("]", ""), regexmatch.Value);
						}
					}
				}

				//Replace all the matched content block tags depending upon the contoroller parameter
				foreach (KeyValuePair<string, string> oContentData in dictMatchedContentBlocks)
				{
					try
					{
						// Names in LstTemplateContentControlBlock have their whole stored region
						// deleted, content included. Replace removes every copy of that exact
						// text.
						if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(oContentData.Key))
						{
							fileTextContent = fileTextContent.Replace(dictMatchedContentBlocks[oContentData.Key], "");
						}
						else
						{
							//replace all tags for which there is no matching content blocks in templates
							fileTextContent = fileTextContent.Replace("[CONTENTBLOCK:START:" + oContentData.Key + "]", "");
							// Other blocks keep their content and lose only their upper-case start
							// and end markers.
							fileTextContent = fileTextContent.Replace("[CONTENTBLOCK:END:" + oContentData.Key + "]", "");
						}
					}
					catch (Exception Ex)
					{
						// A failure on one block is logged and falls back to stripping its
						// markers, so the remaining blocks are still processed.
						OLogMessages.ErrorLog("Start : Replacing : [ContentBlock:Start:" + oContentData.Key + "]-[ContentBlock:End:" + oContentData.Key + "]", null);
						fileTextContent = fileTextContent.Replace("[CONTENTBLOCK:START:" + oContentData.Key + "]", "");
						fileTextContent = fileTextContent.Replace("[CONTENTBLOCK:END:" + oContentData.Key + "]", "");
						OLogMessages.ErrorLog("End : Replacing : [ContentBlock:Start:" + oContentData.Key + "]-[ContentBlock:End:" + oContentData.Key + "]", null);
						OLogMessages.ErrorLog("Error while replacing content block : " + oContentData.ToString(), Ex);
					}
				}

				// The result overwrites the temporary file, which GetListOfHtmlBookmarks then
				// reads.
				StreamWriter outfile = System.IO.File.CreateText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
				outfile.Write(fileTextContent);
				outfile.Close();
			}
			catch (Exception pException)
			{
				throw pException;
			}
		}

		/// <summary>
		/// Returns bookmark names from marker text in the HTML file, using the configured
		/// HtmlTxtRegularExpressionPattern. Duplicates are kept, and the list is empty when nothing
		/// matches.
		/// </summary>
		private List<string> GetListOfHtmlBookmarks()
		{
			try
			{
				List<string> LstBookmarks = new List<string>();
				
				string fileTextContent = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
				MatchCollection regExMatches = Regex.Matches(fileTextContent, OCommonVariables.OProgramLevelParameter.HtmlTxtRegularExpressionPattern);

				foreach (Match regExMatch in regExMatches)
				{
					// A Match that has no quantified outer group has one capture, equal to the
					// match itself, so this loop usually runs once per match.
					foreach (Capture regExCapture in regExMatch.Captures)
					{
						// Only markers that start with one of six prefixes are accepted, tested
						// after trimming and upper-casing, so '[bmt:Sales]' is accepted.
						if (regExCapture.Value.ToString().ToUpper().Trim().StartsWith("[BMT:") || regExCapture.Value.ToString().ToUpper().Trim().StartsWith("[BMI:") || regExCapture.Value.ToString().ToUpper().Trim().StartsWith("[BMD:") || regExCapture.Value.ToString().ToUpper().Trim().StartsWith("[BOOKMARKTABLE:") || regExCapture.Value.ToString().ToUpper().Trim().StartsWith("[BOOKMARKIMAGE:") || regExCapture.Value.ToString().ToUpper().Trim().StartsWith("[BOOKMARKTEXT:"))
						{
							// Brackets are removed and the text after the first colon is taken:
							// '[BOOKMARKTABLE:Sales]' gives 'Sales', and '[BMT:A:B]' gives 'A'. A
							// marker without a second part throws.
							LstBookmarks.Add(regExCapture.Value.ToString().Trim().Replace("[", "").Replace("]", "").Trim().Split(':')[1]);
						}
					}
				}
				return LstBookmarks;
			}
			catch (Exception pException)
			{
				throw pException;
			}
			finally
			{
			}
		}
		#endregion
	}
}
