/*
 * Exposes a WCF service that scans document templates for tags, records the tags it finds, and
 * checks them against a tag library. Each operation builds a request and a per-call logger from
 * InitializeLogger, then wraps both in one CommonVariables object that TemplateOprations,
 * TemplateTagOperations and Database share. Template operations must run before tag evaluation,
 * because evaluation fills the tag table in CommonVariables that later steps read. VerifyTags
 * loads its request from a TDP_ID, runs the same two steps, then matches every evaluated tag
 * against the library and returns those with no match. The lookup operations run with a
 * placeholder request whose fields are set to "Auto".
 */
using System;
using System.ServiceModel;
using System.IO;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Diagnostics;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
     /// <summary>
     /// Service contract for scanning, verifying and looking up template tags. Every operation is
     /// exposed over WCF, so any change to a signature also changes what callers see.
     /// </summary>
     [ServiceContract()]
     interface IUsedTags
     {
          /// <summary>
          /// Runs the full scan for the template carried in the request. Returns true only when the
          /// scanned tags were also written to the used-tag table.
          /// </summary>
          [OperationContract()]
          bool ScanAndInsertUpdateTemplateTagsIn(DC_UsedTagRequest oUsedTagRequest);
          /// <summary>
          /// Returns the stored used-tag rows, unfiltered by template or event.
          /// </summary>
          [OperationContract()]
          DC_UsedTagDetails[] GetUsedTagsDetails();
          /// <summary>
          /// Returns the template master rows as an array.
          /// </summary>
          [OperationContract()]
          TemplateMaster[] GetTemplateDetails();
          /// <summary>
          /// Returns the event master rows as an array.
          /// </summary>
          [OperationContract()]
          EventMaster[] GetEventDetails();
          /// <summary>
          /// Loads the mapped template for TDP_ID, evaluates its tags, and returns only the tags
          /// that the tag library cannot account for.
          /// </summary>
          [OperationContract()]
          DC_VerifyTags[] VerifyTags(string TDP_ID);
          /// <summary>
          /// Builds a scan request from the mapped template row identified by TDP_ID, or returns
          /// null when that row does not exist.
          /// </summary>
          [OperationContract()]
          DC_UsedTagRequest GetMappedTempalteDetailsForUpdatingUseTagTable(string TDP_ID);
     }

     /// <summary>
     /// Holds no fields, so each call builds its own logger, CommonVariables and helper objects,
     /// and calls share no state.
     /// </summary>
     public class UsedTags : IUsedTags
     {
          #region Operation Contracts
          /// <summary>
          /// Runs template operations, then tag evaluation, then the used-tag insert when the
          /// caller allows it. The steps share one CommonVariables instance, so their order
          /// matters.
          /// </summary>
          public bool ScanAndInsertUpdateTemplateTagsIn(DC_UsedTagRequest oUsedTagRequest)
          {
               // Declared outside the try so that the finally block can write the closing
               // separator line, and does so only if the logger was created.
               LogMessages oLogger = null;
               try
               {
                   
                    // The session id in the log is built from TemplateCode and
                    // TransactionEventCode, so the request must carry those fields before this
                    // call.
                    oLogger = new LogMessages(InitializeLogger(oUsedTagRequest.HomeEntityName, oUsedTagRequest.LoginId, oUsedTagRequest.TransactionEventCode, oUsedTagRequest.TemplateCode), oUsedTagRequest.HomeEntityId);
                    // CommonVariables carries the request and logger into every helper created
                    // below. Results the helpers store on it, such as the evaluated tag table,
                    // pass from one step to the next.
                    CommonVariables oCommonVariables = new CommonVariables(oUsedTagRequest, oLogger);
                   
                    oLogger.InformationLog("==========================================================================================================================");
                    oLogger.InformationLog("START : Template Operations.");
                    // Template processing runs first; the tag step below depends on what it
                    // prepares in the shared CommonVariables.
                    TemplateOprations oTemplateOprations = new TemplateOprations(oLogger, oCommonVariables);
                    oTemplateOprations.TemplateOperation(oUsedTagRequest);
                    oLogger.InformationLog("End   : Template Operations.");

                    oLogger.DebugLog("Start : Template Tag Operations.");
                    // Evaluates the template's tags and updates them in the database, whether or
                    // not the insert further down takes place.
                    TemplateTagOperations otemplateTag = new TemplateTagOperations(oLogger, oCommonVariables);
                    otemplateTag.EvaluateAndUpdateTagsInDatabase(oUsedTagRequest);
                    oLogger.DebugLog("End  : Template Tag Operations.");

                    // The comparison is exact and case-sensitive. For example, "map" or a null
                    // CallingFrom skips the insert and the method returns false, even though both
                    // earlier steps have already run.
                    if (oUsedTagRequest.CallingFrom == "MAP" || oUsedTagRequest.CallingFrom == "VERIFY")
                    {
                        Database oDatabase = new Database(oLogger, oCommonVariables);
                        oLogger.DebugLog("Start : Insert template Tags in used tag table");
                        // Writes the scanned tags to the used-tag table.
                        // GetMappedTempalteDetailsForUpdatingUseTagTable sets CallingFrom to
                        // VERIFY, so requests it builds always reach this insert.
                        oDatabase.InsertUsedTemplateTagsInDataBase(oUsedTagRequest);
                        oLogger.DebugLog("End   : Insert template Tags in used tag table");
                        return true;
                    }
                    // False means the insert was skipped, not that scanning failed, because
                    // failures arrive as exceptions instead.
                    return false;
               }
               catch (Exception oExcp)
               {
                    // Exceptions reach the caller unlogged here, unlike in VerifyTags.
                    throw oExcp;
               }
               finally
               {
                    if (oLogger != null)
                    {
                         oLogger.InformationLog("==========================================================================================================================");
                    }
               }
          }
          /// <summary>
          /// Returns every evaluated tag that has no matching tag-library row, as rows of Tag,
          /// TagType and TagFrom. It also sets TEMPLATE_TAG_YN to Y or N on each processed row of
          /// DtTemplateTagDetails, but it never writes those flags back to the database itself.
          /// </summary>
          public DC_VerifyTags[] VerifyTags(string TDP_ID)
          {
               LogMessages oLogger = null;
               CommonVariables oCommonVariables;
               DataTable dtTagLibrary = null;
               // Set to 1 when the inner library search finds a match. Each library row resets it
               // to 0, and the last row checked decides what value it keeps.
               int iFound = 0;
               DataTable dtVerifyTags = null;
               DataRow drVerifyTags = null;
               DC_UsedTagRequest oUsedTagRequest = null;
               try
               {

                    // When no mapped row exists for TDP_ID this returns null, and the next line
                    // then throws before a logger exists, so the catch rethrows without logging.
                    oUsedTagRequest = GetMappedTempalteDetailsForUpdatingUseTagTable(TDP_ID);

                    oLogger = new LogMessages((InitializeLogger(oUsedTagRequest.HomeEntityName, oUsedTagRequest.LoginId, oUsedTagRequest.TransactionEventCode, oUsedTagRequest.TemplateCode)), oUsedTagRequest.HomeEntityId);
                    oCommonVariables = new CommonVariables(oUsedTagRequest, oLogger);

                    oLogger.InformationLog("==========================================================================================================================");
                    oLogger.InformationLog("START : Template Operations.");
                    TemplateOprations oTemplateOprations = new TemplateOprations(oLogger, oCommonVariables);
                    // This step and the tag evaluation below must finish before matching starts,
                    // because matching reads DtTemplateTagDetails from the shared CommonVariables.
                    oTemplateOprations.TemplateOperation(oUsedTagRequest);
                    oLogger.InformationLog("End   : Template Operations.");

                    oLogger.DebugLog("Start : Template Tag Operations.");

                    TemplateTagOperations templateTag = new TemplateTagOperations(oLogger, oCommonVariables);
                    templateTag.EvaluateAndUpdateTagsInDatabase(oUsedTagRequest);
                    oLogger.DebugLog("End  : Template Tag Operations.");

                    // Holds the result rows. Columns added by name alone are string-typed, so
                    // every value put in them is a trimmed string.
                    dtVerifyTags = new DataTable("UnverfiedTags");
                    dtVerifyTags.Columns.Add("Tag");
                    dtVerifyTags.Columns.Add("TagType");
                    dtVerifyTags.Columns.Add("TagFrom");

                    oLogger.DebugLog("Start : Verify Tags.");
                    Database oDatabase = new Database(oLogger, oCommonVariables);
                    oLogger.DebugLog("Start : Get Tag library for verification of template tags.");
                    // The library is looked up by template code. The CUSTOMTAG_WITHOUT_BRAKET
                    // column is matched in custom mode and TAG_WITHOUT_BRACKET in traditional
                    // mode.
                    dtTagLibrary = oDatabase.DB_GetTagLibrary(oUsedTagRequest.TemplateCode);
                    oLogger.DebugLog("End : Get Tag library for verification of template tags.");
                    oLogger.DebugLog("Start : Verification.");
                    // The config flag picks the pair of columns to compare. Custom mode compares
                    // TEMPLATECOLUMN with CUSTOMTAG_WITHOUT_BRAKET, while traditional mode
                    // compares TAG_WITHOUT_BRACKETS with TAG_WITHOUT_BRACKET.
                    if (oCommonVariables.OConfigDataList.UseCustomTag)
                    {
                         oLogger.DebugLog(" : Custom Tags.");
                         for (int iLoop = 0; iLoop < oCommonVariables.DtTemplateTagDetails.Rows.Count; iLoop++)
                         {

                              // Only custom mode skips OTHER-CONDITION tags. They get no
                              // verification flag and never appear in the result.
                              if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim().ToUpper() == "OTHER-CONDITION")
                              {
                                   continue;
                              }

                              // A new row is created for each tag, but it is added to the result
                              // only when the tag goes unmatched. Rows that are never added stay
                              // detached.
                              drVerifyTags = dtVerifyTags.NewRow();

                              // TAG_TYPE is trimmed and upper-cased, so a value such as " udf "
                              // follows the UDF case.
                              switch (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim().ToUpper())
                              {
                                   case "UDF":
                                   case "OTHER":
                                   case "NATIVE":
                                        // A linear search that stops at the first match. Both
                                        // sides are trimmed and upper-cased, so "Name" matches a
                                        // library entry of " NAME". An empty library leaves every
                                        // tag of these types unmatched.
                                        for (int iIndex = 0; iIndex < dtTagLibrary.Rows.Count; iIndex++)
                                        {
                                             iFound = 0;
                                             if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATECOLUMN"].ToString().Trim().ToUpper() == dtTagLibrary.Rows[iIndex]["CUSTOMTAG_WITHOUT_BRAKET"].ToString().Trim().ToUpper())
                                             {
                                                  oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'Y';
                                                  iFound = 1;
                                                  break;
                                             }
                                        }
                                        if (iFound == 0)
                                        {
                                             oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'N';
                                             // For UDF, OTHER and NATIVE tags in custom mode, the
                                             // reported tag is TAG_WITHOUT_BRACKETS, while the
                                             // match itself used TEMPLATECOLUMN.
                                             drVerifyTags["Tag"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_WITHOUT_BRACKETS"].ToString().Trim();
                                             drVerifyTags["TagType"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim();
                                             drVerifyTags["TagFrom"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim();
                                             dtVerifyTags.Rows.Add(drVerifyTags);
                                        }
                                        break;
                                   // Uses the same search as the case above; only the reported
                                   // column differs.
                                   case "BOOKMARK":
                                        for (int iIndex = 0; iIndex < dtTagLibrary.Rows.Count; iIndex++)
                                        {
                                             iFound = 0;
                                             if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATECOLUMN"].ToString().Trim().ToUpper() == dtTagLibrary.Rows[iIndex]["CUSTOMTAG_WITHOUT_BRAKET"].ToString().Trim().ToUpper())
                                             {
                                                  oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'Y';
                                                  iFound = 1;
                                                  break;
                                             }
                                        }
                                        if (iFound == 0)
                                        {
                                             oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'N';
                                             // For bookmarks in custom mode, the reported tag is
                                             // the TEMPLATECOLUMN value that was searched for.
                                             drVerifyTags["Tag"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATECOLUMN"].ToString().Trim();
                                             drVerifyTags["TagType"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim();
                                             drVerifyTags["TagFrom"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim();
                                             dtVerifyTags.Rows.Add(drVerifyTags);
                                        }
                                        break;
                                   // Tag types not listed above are never searched for in the
                                   // library, so every such tag is marked N and reported.
                                   default:
                                        oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'N';
                                        drVerifyTags["Tag"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_WITHOUT_BRACKETS"].ToString().Trim();
                                        // TAG_TYPE OTHERS, or a TAG_UDF that begins with one of
                                        // the four prefixes below, is reported as OTHER. Anything
                                        // else is reported as NEW. For example, a TAG_UDF of "
                                        // formula:sum " becomes "FORMULA:SUM" and is reported as
                                        // OTHER.
                                        if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim().ToUpper() == "OTHERS")
                                        {
                                             drVerifyTags["TagType"] = "OTHER";
                                        }
                                        else
                                        {
                                             if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("IF:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("IF_CONTENTBLOCK:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("CONTENTBLOCKCONDITION:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("FORMULA:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else
                                             {
                                                  // NEW marks a tag whose type and expression fit none
                                                  // of the known patterns.
                                                  drVerifyTags["TagType"] = "NEW";
                                             }
                                        }

                                        drVerifyTags["TagFrom"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim();
                                        dtVerifyTags.Rows.Add(drVerifyTags);
                                        break;
                              }

                              // Clears the reference so that each loop pass starts with its own
                              // new row.
                              drVerifyTags = null;
                         }
                    }
                    else
                    {
                         oLogger.DebugLog(" : Traditional Tags.");
                         // Traditional mode has no OTHER-CONDITION skip, so those tags fall to the
                         // default case and are reported as unverified.
                         for (int iLoop = 0; iLoop < oCommonVariables.DtTemplateTagDetails.Rows.Count; iLoop++)
                         {
                              drVerifyTags = dtVerifyTags.NewRow();
                              switch (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim().ToUpper())
                              {
                                   case "UDF":
                                   case "OTHER":
                                   case "NATIVE":
                                        for (int iIndex = 0; iIndex < dtTagLibrary.Rows.Count; iIndex++)
                                        {
                                             iFound = 0;
                                             // Compares the bracket-free tag with the library's
                                             // TAG_WITHOUT_BRACKET column, trimmed and upper-cased
                                             // on both sides, and stops at the first match.
                                             if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_WITHOUT_BRACKETS"].ToString().Trim().ToUpper() == dtTagLibrary.Rows[iIndex]["TAG_WITHOUT_BRACKET"].ToString().Trim().ToUpper())
                                             {
                                                  oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'Y';
                                                  iFound = 1;
                                                  break;
                                             }
                                        }
                                        if (iFound == 0)
                                        {
                                             oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'N';
                                             // Here the UDF, OTHER and NATIVE tags report
                                             // TEMPLATECOLUMN, the reverse of the custom branch.
                                             drVerifyTags["Tag"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATECOLUMN"].ToString().Trim();
                                             drVerifyTags["TagType"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim();
                                             drVerifyTags["TagFrom"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim();
                                             dtVerifyTags.Rows.Add(drVerifyTags);
                                        }
                                        break;
                                   case "BOOKMARK":
                                        for (int iIndex = 0; iIndex < dtTagLibrary.Rows.Count; iIndex++)
                                        {
                                             iFound = 0;
                                             if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_WITHOUT_BRACKETS"].ToString().Trim().ToUpper() == dtTagLibrary.Rows[iIndex]["TAG_WITHOUT_BRACKET"].ToString().Trim().ToUpper())
                                             {
                                                  oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'Y';
                                                  iFound = 1;
                                                  break;
                                             }
                                        }
                                        if (iFound == 0)
                                        {
                                             oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'N';
                                             // Bookmarks in traditional mode report
                                             // TAG_WITHOUT_BRACKETS, again the reverse of the
                                             // custom branch.
                                             drVerifyTags["Tag"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_WITHOUT_BRACKETS"].ToString().Trim();
                                             drVerifyTags["TagType"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim();
                                             drVerifyTags["TagFrom"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim();
                                             dtVerifyTags.Rows.Add(drVerifyTags);
                                        }
                                        break;
                                   // Any other tag type is treated as in custom mode: marked N,
                                   // then classed as OTHER or NEW by TAG_TYPE and the prefix of
                                   // TAG_UDF.
                                   default:
                                        oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TEMPLATE_TAG_YN"] = 'N';
                                        drVerifyTags["Tag"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_WITHOUT_BRACKETS"].ToString().Trim();
                                        if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_TYPE"].ToString().Trim().ToUpper() == "OTHERS")
                                        {
                                             drVerifyTags["TagType"] = "OTHER";
                                        }
                                        else
                                        {
                                             if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("IF:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("IF_CONTENTBLOCK:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("CONTENTBLOCKCONDITION:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else if (oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim().ToUpper().StartsWith("FORMULA:"))
                                             {
                                                  drVerifyTags["TagType"] = "OTHER";
                                             }
                                             else
                                             {
                                                  drVerifyTags["TagType"] = "NEW";
                                             }
                                        }
                                        drVerifyTags["TagFrom"] = oCommonVariables.DtTemplateTagDetails.Rows[iLoop]["TAG_UDF"].ToString().Trim();
                                        dtVerifyTags.Rows.Add(drVerifyTags);
                                        break;
                              }
                              drVerifyTags = null;
                         }
                         // Only the traditional branch accepts the changes, so result rows from
                         // custom mode keep the Added state.
                         dtVerifyTags.AcceptChanges();
                    }
                    oLogger.DebugLog("End : Verification.");
                    oLogger.DebugLog("End : Verify Tags.");

                    // Converts each result row into a DC_VerifyTags through the ExtendedMethods
                    // ToList extension. When every tag matched, the result is an empty array.
                    return dtVerifyTags.ToList<DC_VerifyTags>().ToArray();
               }
               catch (Exception oExcp)
               {
                    // The logger is null when the request lookup or logger setup failed, so only
                    // failures after setup are logged.
                    if (oLogger != null)
                    {
                         oLogger.ErrorLog(oExcp.Message, oExcp);
                    }
                    throw oExcp;
               }
               finally
               {
                    if (oLogger != null)
                    {
                         oLogger.InformationLog("==========================================================================================================================");
                    }
               }
          }
          #endregion

          #region Common Methods
          /// <summary>
          /// Function to Initialize Logger 
          /// </summary>
          private Logger InitializeLogger(string EntityName, string LoginId, string EventCode, string TemplateCode)
          {
               Logger oLogger = null;
               string sessionId = string.Empty;

               try
               {
                    // Example: template T1, event E1 at 14:03:22.1234 gives
                    // "UsedTags_T1_E1_1403221234_" followed by 15 random characters. The random
                    // suffix separates calls made within the same ten-thousandth of a second.
                    sessionId = "UsedTags_" + TemplateCode + "_" + EventCode + "_" + DateTime.Now.ToString("HHmmssffff") + "_" + GenerateRandomAlfaNumeric();
                    // Reads the LOG section of the INI file. Only the directory part of
                    // ServiceLogPath is used, and LogLevel and WriteLogFileFormat come from the
                    // same section.
                    oLogger = new Logger(LoginId, sessionId, EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // The fallback below applies the same size-control settings.
                    oLogger.SetLogSizeControlParams(true, 2000);
               }
               catch (Exception oExcp)
               {
                    try
                    {
                         // Fallback logger with the same user, session and directory but a fixed
                         // level and format. It fails again if ServiceLogPath itself cannot be
                         // read.
                         oLogger = new Logger(LoginId, sessionId, EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                         oLogger.SetLogSizeControlParams(true, 2000);
                    }
                    catch (Exception exception)
                    {
                         // The last resort records both exceptions in the Windows event log. The
                         // method then returns null, and callers pass that null to LogMessages.
                         EventLog.WriteEntry("PelroRio_UsedTags_Service", "Innser Exception:" + oExcp.ToString() + "." + Environment.NewLine + " Exception :" + exception.ToString(), EventLogEntryType.Error);
                    }
               }
               finally
               {
                    // Clearing the local has no effect on the logger, which has already received
                    // its own copy of the string reference.
                    sessionId = string.Empty;
               }
               return oLogger;
          }

          /// <summary>
          /// Returns 15 characters drawn at random, with no character repeated within one result.
          /// </summary>
          protected string GenerateRandomAlfaNumeric()
          {
               string mAlphabetUpper = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
               string malphabetLower = "abcdefghijklmnopqrstuvwxyz";
               string malphabetNumber = "1234567890";
               // Starts with the digits, which are appended again below. The pool is digits +
               // upper + lower + digits, 72 characters in all, so each digit is twice as likely as
               // each letter.
               string mallChars = malphabetNumber;
               int iLength = 15;

               string sRandomString = string.Empty;
               string sRandomStr = string.Empty;
               // A new generator is created on every call, and the loop below draws from it.
               System.Random oRandom = new System.Random();

               mallChars = mallChars + mAlphabetUpper + malphabetLower + malphabetNumber;

               for (int i = 0; i < iLength; i++)
               {
                    sRandomStr = string.Empty;
                    // Redraws until the character is not already in the result. With 15 picks from
                    // 62 distinct characters, the loop always ends.
                    do
                    {
                         int x = oRandom.Next(0, mallChars.Length);
                         sRandomStr = mallChars.ToCharArray()[x].ToString();
                    } while (sRandomString.IndexOf(sRandomStr) != -1);
                    sRandomString += sRandomStr;
               }
               return sRandomString;
          }
          #endregion

          #region Common Methods for User Interface Methods


          /// <summary>
          /// Creates a placeholder request with entity id 0 and "Auto" fields so that a logger and
          /// CommonVariables can be built, then returns every used-tag row.
          /// </summary>
          public DC_UsedTagDetails[] GetUsedTagsDetails()
          {
               LogMessages oLogger = null;
               CommonVariables oCommonVariables;
               DC_UsedTagRequest otemplateTag = null;
               try
               {
                    otemplateTag = new DC_UsedTagRequest();
                    otemplateTag.HomeEntityId = 0;
                    otemplateTag.HomeEntityName = "Auto";
                    otemplateTag.TransactionEventCode = "Auto";
                    otemplateTag.TemplateCode = "Auto";
                    otemplateTag.LoginId = "Auto";

                    // The entity name passed here is HomeEntityCode, which this method never sets.
                    // The session id takes the form "UsedTags_Auto_Auto_…".
                    oLogger = new LogMessages(InitializeLogger(otemplateTag.HomeEntityCode, otemplateTag.LoginId, otemplateTag.TransactionEventCode, otemplateTag.TemplateCode), otemplateTag.HomeEntityId);
                    oCommonVariables = new CommonVariables(otemplateTag, oLogger);
                    Database oDatabase = new Database(oLogger, oCommonVariables);

                    // Rows are mapped to DC_UsedTagDetails through the ExtendedMethods ToList
                    // extension.
                    return oDatabase.DB_GetUsedTagDetails().ToList<DC_UsedTagDetails>().ToArray();
               }
               catch (Exception oExcp)
               {
                    throw oExcp;
               }
               finally
               {
               }
          }
          /// <summary>
          /// Uses the same placeholder setup as GetUsedTagsDetails, then returns the template
          /// master rows.
          /// </summary>
          public TemplateMaster[] GetTemplateDetails()
          {
               LogMessages oLogger = null;
               CommonVariables oCommonVariables;
               DC_UsedTagRequest otemplateTag = null;
               try
               {
                    otemplateTag = new DC_UsedTagRequest();
                    otemplateTag.HomeEntityId = 0;
                    otemplateTag.HomeEntityName = "Auto";
                    otemplateTag.TransactionEventCode = "Auto";
                    otemplateTag.TemplateCode = "Auto";
                    otemplateTag.LoginId = "Auto";
                    oLogger = new LogMessages(InitializeLogger(otemplateTag.HomeEntityCode, otemplateTag.LoginId, otemplateTag.TransactionEventCode, otemplateTag.TemplateCode), otemplateTag.HomeEntityId);
                    oCommonVariables = new CommonVariables(otemplateTag, oLogger);
                    Database oDatabase = new Database(oLogger, oCommonVariables);

                    return oDatabase.DB_GetTemplateDetails().ToList<TemplateMaster>().ToArray();
               }
               catch (Exception oExcp)
               {
                    throw oExcp;
               }
               finally
               {
               }
          }
          /// <summary>
          /// Uses the same placeholder setup, then returns the event master rows.
          /// </summary>
          public EventMaster[] GetEventDetails()
          {
               LogMessages oLogger = null;
               CommonVariables oCommonVariables;
               DC_UsedTagRequest otemplateTag = null;
               try
               {
                    otemplateTag = new DC_UsedTagRequest();
                    otemplateTag.HomeEntityId = 0;
                    otemplateTag.HomeEntityName = "Auto";
                    otemplateTag.TransactionEventCode = "Auto";
                    otemplateTag.TemplateCode = "Auto";
                    otemplateTag.LoginId = "Auto";
                    oLogger = new LogMessages(InitializeLogger(otemplateTag.HomeEntityCode, otemplateTag.LoginId, otemplateTag.TransactionEventCode, otemplateTag.TemplateCode), otemplateTag.HomeEntityId);
                    oCommonVariables = new CommonVariables(otemplateTag, oLogger);
                    Database oDatabase = new Database(oLogger, oCommonVariables);

                    return oDatabase.DB_GetEventDetails().ToList<EventMaster>().ToArray();
               }
               catch (Exception oExcp)
               {
                    throw oExcp;
               }
               finally
               {
               }
          }

          /// <summary>
          /// Reads the first mapped row for TDP_ID into a request ready for
          /// ScanAndInsertUpdateTemplateTagsIn or VerifyTags.
          /// </summary>
          public DC_UsedTagRequest GetMappedTempalteDetailsForUpdatingUseTagTable(string TDP_ID)
          {
               DC_UsedTagRequest oUsedTagRequest = null;
               DataTable dtTemplateDetails = null;
               try
               {
                    // Uses the parameterless Database constructor, because no logger or
                    // CommonVariables exist yet at this point.
                    Database otemplateTag = new Database();
                    // A TDP_ID that is not numeric makes Convert.ToInt32 throw. The catch below
                    // reports that failure as a FaultException.
                    dtTemplateDetails = otemplateTag.GetMappedTempalteDetailsForUpdatingUseTagTable(Convert.ToInt32(TDP_ID));

                    // Only the first row is read. With no rows the method returns null, and
                    // callers must handle that.
                    if (dtTemplateDetails.Rows.Count > 0)
                    {
                         oUsedTagRequest = new DC_UsedTagRequest();
                         oUsedTagRequest.HomeEntityId = Convert.ToInt32(dtTemplateDetails.Rows[0]["entity_id"]);
                         oUsedTagRequest.HomeEntityCode = Convert.ToString(dtTemplateDetails.Rows[0]["entity_code"]);
                         oUsedTagRequest.HomeEntityName = Convert.ToString(dtTemplateDetails.Rows[0]["entity_name"]);
                         // The language id and the login id on the next line are fixed values;
                         // they are not read from the row.
                         oUsedTagRequest.HomeEntityLanguageId = 1;
                         oUsedTagRequest.LoginId = "Dealer00";
                         oUsedTagRequest.TemplateCode = Convert.ToString(dtTemplateDetails.Rows[0]["Template_Code"]);
                         oUsedTagRequest.TemplateId = Convert.ToInt32(dtTemplateDetails.Rows[0]["Template_Id"]);
                         oUsedTagRequest.TransactionEventCode = Convert.ToString(dtTemplateDetails.Rows[0]["Event_Code"]);
                         oUsedTagRequest.TransactionEventId = Convert.ToInt32(dtTemplateDetails.Rows[0]["Event_Id"]);
                         oUsedTagRequest.TransactionProductCode = Convert.ToString(dtTemplateDetails.Rows[0]["Product_Code"]);
                         oUsedTagRequest.TransactionProductId = Convert.ToInt32(dtTemplateDetails.Rows[0]["Product_Id"]);
                         // The unverified file image becomes the source template bytes. A DBNull
                         // value cannot be cast to byte[], so that failure also reaches the caller
                         // as a fault.
                         oUsedTagRequest.SourceTemplateDetails = (byte[])dtTemplateDetails.Rows[0]["Unverified_File_Image"];
                         oUsedTagRequest.SourceTemplateExtension = Convert.ToString(dtTemplateDetails.Rows[0]["Source_File_Extension"]);
                         // VERIFY makes ScanAndInsertUpdateTemplateTagsIn perform the used-tag
                         // insert for this request.
                         oUsedTagRequest.CallingFrom = "VERIFY";
                    }
                    return oUsedTagRequest;

               }
               catch (Exception exp)
               {
                    // Only the innermost exception's message is sent to the client, and the stack
                    // trace is not.
                    throw new FaultException(exp.GetBaseException().Message);
               }
               finally
               {
                    dtTemplateDetails = null;
                    // The return value was already evaluated before this runs, so clearing the
                    // local does not change what the caller receives.
                    oUsedTagRequest = null;
               }
          }

          #endregion
     }
}
