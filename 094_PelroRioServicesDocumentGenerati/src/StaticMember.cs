/*
 * Caches process-wide lookup lists for document generation and loads the Aspose Words and PDF
 * licenses once. The static constructor fills three fixed keyword lists in memory, records the
 * refresh time, and reads one license file whose bytes it applies to both libraries.
 * ReadAndInitializeStaticData is the entry point for the database-backed lists. Under a single
 * lock, it reloads all ten lists when the cache is older than HoursToRefreshStaticData, and it
 * fills any list that is still null. Each loader creates its own Database object and assigns one
 * public static field, which callers read directly. GetBase64StringForImage is a separate helper
 * that returns a file's bytes as Base64 text.
 */
using Aspose.Words;
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using Aspose.Pdf;


namespace PelroRio.Services.DocumentGeneration
{
    internal class StaticMember 
    {
        /// <summary>
        /// Stays null until its loader runs. ReadAndInitializeStaticData uses null as the sign that
        /// a list has never been loaded and fills it even when the cache has not expired. Entries
        /// are Event_Code values, upper-cased.
        /// </summary>
        public static List<string> LstTransactionEventCode = null;
        /// <summary>
        /// Holds the Data_Value column of the transaction type rows, upper-cased, with duplicates
        /// kept in row order.
        /// </summary>
        public static List<string> LstTransactionType = null;
        /// <summary>
        /// Holds the first column of GetTagLibrary("STATIC", true), trimmed and upper-cased.
        /// </summary>
        public static List<string> LstCustomTagLibrary = null;
        /// <summary>
        /// Holds the first column of GetTagLibrary("STATIC", false), trimmed and upper-cased.
        /// </summary>
        public static List<string> LstNormalTagLibrary = null;
        public static List<string> LstTransposeTableBookmarks = null;
        public static List<string> LstTransposeTableBookmarksHighlightFirstColumn = null;
        public static List<string> LstSkipCurrencyRoundigForTransactionType = null;
        public static List<string> LstEmailSendingEvents = null;
        public static List<string> LstLandscapeEvents = null;
        /// <summary>
        /// Unlike the lists above, this list and the next two are built in the static constructor,
        /// so they are never null once the type has initialised. No code here reloads them.
        /// </summary>
        public static List<string> LstUdfTagTypes;
        public static List<string> LstFileExtension;
        public static List<string> LstUdfFormatTags;
        /// <summary>
        /// Starts at the time the type initialises. The first expiry therefore falls
        /// HoursToRefreshStaticData hours after the class is first touched, and the first real load
        /// comes from the null checks.
        /// </summary>
        public static DateTime LastStaticDataRefreshDateTime;
        /// <summary>
        /// Expiry threshold in hours, compared with a strict greater-than. Because the field is
        /// public and writable, changing it at run time changes the next expiry decision.
        /// </summary>
        public static int HoursToRefreshStaticData = 3;
        /// <summary>
        /// The two license objects are kept in static fields for the life of the process after the
        /// static constructor sets them.
        /// </summary>
        public static Aspose.Words.License OLicenseWORD;
        public static Aspose.Pdf.License OLicensePDF;
        /// <summary>
        /// If anything in this constructor throws, such as an unreadable license path, the runtime
        /// reports a TypeInitializationException. Every later access to any member of StaticMember
        /// then fails for the rest of the process.
        /// </summary>
        static StaticMember()
        {
            // The three in-memory lists do not depend on each other, so they can be built in any
            // order. They are built before the license work, so they are filled before any license
            // failure can occur.
            InitializeUdfTagTypes();
            InitializeUdfTagFormatTypes();
            InitializeDocgenOutputFileExtension();
            // Setting the time here means an early call to ReadAndInitializeStaticData sees a
            // small gap and loads the lists only through its null checks, not through the expiry
            // branch.
            LastStaticDataRefreshDateTime = DateTime.Now;
            // The license path comes from the DocGen section, key AsposeLicenseFilePath. If the
            // file cannot be read, the exception escapes this constructor.
            var byteArray = File.ReadAllBytes(PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", ""));
            // Each library gets its own MemoryStream over the same byte array. A fresh stream
            // starts at position zero, while the first stream may have been read to its end by the
            // first SetLicense call.
            MemoryStream stream = new MemoryStream(byteArray);
            OLicenseWORD = new Aspose.Words.License();
            OLicenseWORD.SetLicense(stream);
            //Initialize PDF License
            MemoryStream pdfStream = new MemoryStream(byteArray);
            OLicensePDF = new Aspose.Pdf.License();
            OLicensePDF.SetLicense(pdfStream);
        }
        /// <summary>
        /// Private lock object, taken only by ReadAndInitializeStaticData.
        /// </summary>
        static readonly object LockDataInitialization = new object();

        /// <summary>
        /// Lists the recognised UDF tag keywords in upper case. Each keyword also appears with a
        /// FOREIGN_ prefix, except BOOKMARKCONDITION and CONTENTBLOCKCONDITION, for 36 entries in
        /// all.
        /// </summary>
        private static void InitializeUdfTagTypes()
        {
            try
            {
                LstUdfTagTypes = new List<string>
                {
                    "IF"
                   ,"SP"
                   ,"VIEW"
                   ,"FORMULA"
                   ,"FUNCTION"
                   ,"CLIENT_DATE"
                   ,"SYSTEM_DATE"
                   ,"SERVER_DATE"
                   ,"CLIENT_TIME"
                   ,"SYSTEM_TIME"
                   ,"SERVER_TIME"
                   ,"CLIENT_DATETIME"
                   ,"SYSTEM_DATETIME"
                   ,"SERVER_DATETIME"
                   ,"FORMAT_DATE"
                   ,"IF_BOOKMARK" //<IF_BOOKMARK[Servefiles/Untitled1.docx{BooA17965313}]>
                   ,"BOOKMARKCONDITION" //<BOOKMARKCONDITION[(Testfile/Untitled1.docx{BooA17965313})<(2020-02-11-03.10.35-219-PM-2020-02-11-03.10.35-219-PM)>(YesNo_="Yes")]>
                    ,"IF_CONTENTBLOCK" // <IF_CONTENTBLOCK[cb1]>
                    ,"CONTENTBLOCKCONDITION" //<CONTENTBLOCKCONDITION[(Testfile/Untitled1.docx{UDF_SP_N1812116_LnEvents})<(2020-02-11-03.10.35-219-PM-2020-02-11-03.10.35-219-PM)><2021>{YesNo_="Yes"}]>
                   ,"FOREIGN_IF"
                   ,"FOREIGN_SP"
                   ,"FOREIGN_VIEW"
                   ,"FOREIGN_FORMULA"
                   ,"FOREIGN_FUNCTION"
                   ,"FOREIGN_CLIENT_DATE"
                   ,"FOREIGN_SYSTEM_DATE"
                   ,"FOREIGN_SERVER_DATE"
                   ,"FOREIGN_CLIENT_TIME"
                   ,"FOREIGN_SYSTEM_TIME"
                   ,"FOREIGN_SERVER_TIME"
                   ,"FOREIGN_CLIENT_DATETIME"
                   ,"FOREIGN_SYSTEM_DATETIME"
                   ,"FOREIGN_SERVER_DATETIME"
                   ,"FOREIGN_FORMAT_DATE"
                   ,"FOREIGN_IF_BOOKMARK"
                   ,"FOREIGN_IF_CONTENTBLOCK"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A subset of LstUdfTagTypes that leaves out the CLIENT_, SYSTEM_ and SERVER_ date, time
        /// and datetime keywords and their FOREIGN_ forms, for 18 entries. The two lists are
        /// separate literals, so a new keyword must be added to each list where it applies.
        /// </summary>
        private static void InitializeUdfTagFormatTypes()
        {
            try
            {
                LstUdfFormatTags = new List<string>
                {
                    "IF"
                   ,"SP"
                   ,"VIEW"
                   ,"FORMULA"
                   ,"FUNCTION"
                   ,"FORMAT_DATE"
                   ,"IF_BOOKMARK" //<IF_BOOKMARK[Servefiles/Untitled1.docx{BooA17965313}]>
                   ,"BOOKMARKCONDITION" //<BOOKMARKCONDITION[(Testfile/Untitled1.docx{BooA17965313})<(2020-02-11-03.10.35-219-PM-2020-02-11-03.10.35-219-PM)>(YesNo_="Yes")]>
                   ,"IF_CONTENTBLOCK" // <IF_CONTENTBLOCK[cb1]>
                   ,"CONTENTBLOCKCONDITION" //<CONTENTBLOCKCONDITION[(Testfile/Untitled1.docx{UDF_SP_N1812116_LnEvents})<(2020-02-11-03.10.35-219-PM-2020-02-11-03.10.35-219-PM)><2021>{YesNo_="Yes"}]>
                   ,"FOREIGN_IF"
                   ,"FOREIGN_SP"
                   ,"FOREIGN_VIEW"
                   ,"FOREIGN_FORMULA"
                   ,"FOREIGN_FUNCTION"
                   ,"FOREIGN_FORMAT_DATE"
                   ,"FOREIGN_IF_BOOKMARK"
                   ,"FOREIGN_IF_CONTENTBLOCK"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists five output extensions in upper case with no leading dot: TXT, HTML, HTM, PDF and
        /// DOCX.
        /// </summary>
        private static void InitializeDocgenOutputFileExtension()
        {
            try
            {
                LstFileExtension = new List<string>
                {
                     "TXT"
                    ,"HTML"
                    ,"HTM"
                    ,"PDF"
                    ,"DOCX"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Loaded by GetTransposeTableBookmarksFirstRowAsHeader and null until then, like the
        /// database-backed lists declared above.
        /// </summary>
        public static List<string> LstTransposeTableBookmarksFirstRowAsHeader = null;
        /// <summary>
        /// commonVariables must not be null, because its OConfigDataList is read on every call.
        /// logMessages may be null, which turns logging off. Example with the default threshold:
        /// last refresh at 10:00 and a call at 13:30 gives 3.5 hours, which exceeds 3, so all ten
        /// loaders run and the time becomes 13:30. A call at 12:00 gives 2 hours, so only null
        /// lists are loaded.
        /// </summary>
        internal static void ReadAndInitializeStaticData(LogMessages logMessages, CommonVariables commonVariables)
        {
            try
            {
                // One lock covers both the expiry check and the reload, so two requests cannot
                // clear and refill the lists at the same time. Readers of the public lists do not
                // take this lock; a reload replaces each list only once it is fully built.
                lock (LockDataInitialization)
                {
                    //If  Current data is more than previous automation time + HoursToRefreshStaticData then Refresh the static date
                    //Static data initialization
                    DateTime currentDateTime = DateTime.Now;
                    // DateTime.Now is local time, so the gap is measured in local clock time.
                    TimeSpan dateTimeDiff = currentDateTime - LastStaticDataRefreshDateTime;
                    var totalHours = dateTimeDiff.TotalHours;
                    // The four debug lines are written only when detailed logging is enabled in
                    // the configuration data.
                    if (commonVariables.OConfigDataList.EnableDetailedLogWritting)
                    {
                        if (logMessages != null)
                            logMessages.DebugLog("Current Date :" + currentDateTime.ToString());
                        if (logMessages != null)
                            logMessages.DebugLog("Previous Date :" + LastStaticDataRefreshDateTime.ToString());
                        if (logMessages != null)
                            logMessages.DebugLog("HoursToRefreshStaticData :" + HoursToRefreshStaticData.ToString());
                        if (logMessages != null)
                            logMessages.DebugLog("Diff between previous static refresh set time and current time :" + totalHours.ToString());
                    }

                    // Strictly greater than: with the default of 3, a gap of exactly 3.0 hours
                    // keeps the cached lists, and 3.01 hours reloads them. Each loader swaps in a
                    // fully built list, so readers keep the old list until the new one is ready.
                    if (totalHours > HoursToRefreshStaticData)
                    {
                        // The loaders run one after another inside the lock. If one throws, the
                        // rest are skipped: lists already replaced keep their new contents, and
                        // the remaining lists keep their old contents.
                        GetEventCodes(logMessages, commonVariables);
                        GetTransactionTypes(logMessages, commonVariables);
                        GetLandscapeEvents(logMessages, commonVariables);
                        GetEmailSendingEvents(logMessages, commonVariables);
                        GetTransposeTableBookmarks(logMessages, commonVariables);
                        GetTransposeTableBookmarksHighlightFirstColumn(logMessages, commonVariables);
                        GetTransposeTableBookmarksFirstRowAsHeader(logMessages, commonVariables);
                        GetSkipCurrencyRoundigForTransactionType(logMessages, commonVariables);
                        GetNormalTagLibrary(logMessages, commonVariables);
                        GetCustomTagLibrary(logMessages, commonVariables);
                    }
                    // This pass covers the first call and any call after an earlier load failed
                    // before filling a list. After a successful expiry reload it finds no null
                    // list, unless a loader stored a null result.
                    if (LstTransactionEventCode == null)
                        GetEventCodes(logMessages, commonVariables);
                    if (LstTransactionType == null)
                        GetTransactionTypes(logMessages, commonVariables);
                    if (LstLandscapeEvents == null)
                        GetLandscapeEvents(logMessages, commonVariables);
                    if (LstEmailSendingEvents == null)
                        GetEmailSendingEvents(logMessages, commonVariables);
                    if (LstTransposeTableBookmarks == null)
                        GetTransposeTableBookmarks(logMessages, commonVariables);
                    if (LstTransposeTableBookmarksHighlightFirstColumn == null)
                        GetTransposeTableBookmarksHighlightFirstColumn(logMessages, commonVariables);
                    if (LstTransposeTableBookmarksFirstRowAsHeader == null)
                        GetTransposeTableBookmarksFirstRowAsHeader(logMessages, commonVariables);
                    if (LstSkipCurrencyRoundigForTransactionType == null)
                        GetSkipCurrencyRoundigForTransactionType(logMessages, commonVariables);
                    if (LstNormalTagLibrary == null)
                        GetNormalTagLibrary(logMessages, commonVariables);
                    if (LstCustomTagLibrary == null)
                        GetCustomTagLibrary(logMessages, commonVariables);
                    // The timestamp moves forward only after every loader has returned. If any
                    // loader throws, the timestamp keeps its old value, so the next call still
                    // sees an expired gap and reloads all lists again.
                    if (totalHours > HoursToRefreshStaticData)
                        LastStaticDataRefreshDateTime = currentDateTime;
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, and its message is copied to
                // the new exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
            }
        }


        /// <summary>
        /// Get Transaction Event Codes with Description
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetEventCodes(LogMessages logMessages, CommonVariables commonVariables)
        {
            // Declared outside the try block so the finally block can dispose it whether or not
            // the loop succeeds.
            DataTable eventDetailDataTable = null;
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetEventCodes");
                Database databaseObj = new Database(logMessages, commonVariables);
                // Each call creates a new Database from the same logger and shared variables. No
                // connection object is held by this class.
                eventDetailDataTable = databaseObj.GetEventDetails();
                // A fresh list is filled first and assigned only when complete. If the loop
                // throws partway, the previous list stays in place.
                List<string> eventCodes = new List<string>();
                foreach (DataRow eventDetailRow in eventDetailDataTable.Rows)
                {
                    // The Event_Code values are upper-cased, so a row "ab12" is stored as "AB12".
                    // They are not trimmed, unlike the tag library loaders.
                    eventCodes.Add(eventDetailRow["Event_Code"].ToString().ToUpper());
                }
                LstTransactionEventCode = eventCodes;
                if (logMessages != null)
                    logMessages.DebugLog("End : GetEventCodes");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The table is disposed only after the upper-cased strings are copied into the new
                // list, so the list does not depend on the table.
                if (eventDetailDataTable != null)
                    eventDetailDataTable.Dispose();
            }
        }


        /// <summary>
        /// Get Transaction Type Codes with Description
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetTransactionTypes(LogMessages logMessages, CommonVariables commonVariables)
        {
            DataTable transactionTypeDetailDataTable = null;
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetTransactionTypes");
                Database databaseObj = new Database(logMessages, commonVariables);
                // Follows the same pattern as GetEventCodes, but reads the transaction type
                // details and the Data_Value column.
                transactionTypeDetailDataTable = databaseObj.GetTransactionTypeDetails();
                List<string> transactionTypes = new List<string>();
                foreach (DataRow transactionTypeDetailRow in transactionTypeDetailDataTable.Rows)
                {
                    transactionTypes.Add(transactionTypeDetailRow["Data_Value"].ToString().ToUpper());
                }
                LstTransactionType = transactionTypes;
                if (logMessages != null)
                    logMessages.DebugLog("End : GetTransactionTypes");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (transactionTypeDetailDataTable != null)
                    transactionTypeDetailDataTable.Dispose();
            }
        }



        /// <summary>
        /// Get Landscape data
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetLandscapeEvents(LogMessages logMessages, CommonVariables commonVariables)
        {
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetLandscapeEvents");
                Database databaseObj = new Database(logMessages, commonVariables);
                // The list from GetCommonDataValues is stored exactly as returned. Unlike the row
                // loops, no trimming or upper-casing happens here. The key selects which group of
                // common data is fetched.
                LstLandscapeEvents = databaseObj.GetCommonDataValues("DocGenLandScapeEvent");
                if (logMessages != null)
                    logMessages.DebugLog("End : GetLandscapeEvents");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }



        /// <summary>
        /// Get Email sending details
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetEmailSendingEvents(LogMessages logMessages, CommonVariables commonVariables)
        {
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetEmailSendingEvents");
                Database databaseObj = new Database(logMessages, commonVariables);
                // Same pattern as the landscape loader, using the DocGenEmailSendingEvent key.
                LstEmailSendingEvents = databaseObj.GetCommonDataValues("DocGenEmailSendingEvent");
                if (logMessages != null)
                    logMessages.DebugLog("End : GetEmailSendingEvents");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }



        /// <summary>
        /// Get TransposeTableBookmarks data
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetTransposeTableBookmarks(LogMessages logMessages, CommonVariables commonVariables)
        {
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetTransposeTableBookmarks");
                Database databaseObj = new Database(logMessages, commonVariables);
                // Same pattern, using the DocGenTransposeTableBookmark key.
                LstTransposeTableBookmarks = databaseObj.GetCommonDataValues("DocGenTransposeTableBookmark");
                if (logMessages != null)
                    logMessages.DebugLog("End : GetTransposeTableBookmarks");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Get GetTransposeTableBookmarksHighlightFirstColumn data
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetTransposeTableBookmarksHighlightFirstColumn(LogMessages logMessages, CommonVariables commonVariables)
        {
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetTransposeTableBookmarksHighlightFirstColumn");
                Database databaseObj = new Database(logMessages, commonVariables);
                // Same pattern, using the DocGenTransposeTableBookmarksHighlightFirstColumn key.
                LstTransposeTableBookmarksHighlightFirstColumn = databaseObj.GetCommonDataValues("DocGenTransposeTableBookmarksHighlightFirstColumn");
                if (logMessages != null)
                    logMessages.DebugLog("End : GetTransposeTableBookmarksHighlightFirstColumn");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Get GetTransposeTableBookmarksFirstRowAsHeader data
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetTransposeTableBookmarksFirstRowAsHeader(LogMessages logMessages, CommonVariables commonVariables)
        {
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetTransposeTableBookmarksFirstRowAsHeader");
                Database databaseObj = new Database(logMessages, commonVariables);
                // The key here is TransposeTableBookmarksFirstRowAsHeader exactly as written, with
                // no DocGen prefix. Any rename must match the stored data group.
                LstTransposeTableBookmarksFirstRowAsHeader = databaseObj.GetCommonDataValues("TransposeTableBookmarksFirstRowAsHeader");
                if (logMessages != null)
                    logMessages.DebugLog("End : GetTransposeTableBookmarksFirstRowAsHeader");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }



        /// <summary>
        /// Get Skip Round digit/S Bookmark data
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        private static void GetSkipCurrencyRoundigForTransactionType(LogMessages logMessages, CommonVariables commonVariables)
        {
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetSkipCurrencyRoundigForTransactionType");
                Database databaseObj = new Database(logMessages, commonVariables);
                // Same pattern, using the DocGenSkipCurrencyRoundigForTransactionType key.
                LstSkipCurrencyRoundigForTransactionType = databaseObj.GetCommonDataValues("DocGenSkipCurrencyRoundigForTransactionType");
                if (logMessages != null)
                    logMessages.DebugLog("End : GetSkipCurrencyRoundigForTransactionType");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Get Normal tag library
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        /// 
        private static void GetNormalTagLibrary(LogMessages logMessages, CommonVariables commonVariables)
        {
            DataTable tagLibraryDataTable = null;
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetNormalTagLibrary");
                tagLibraryDataTable = new DataTable("TagDetails");
                Database datbaseObj = new Database(logMessages, commonVariables);
                // The second argument false selects the normal tags. GetCustomTagLibrary passes
                // true with the same "STATIC" first argument.
                tagLibraryDataTable = datbaseObj.GetTagLibrary("STATIC", false);
                List<string> normalTags = new List<string>();
                foreach (DataRow tagLibraryRow in tagLibraryDataTable.Rows)
                {
                    // Only column 0 is read. Trim runs before ToUpper, so " name " is stored as
                    // "NAME", and tags can be matched in upper case. Duplicates are kept.
                    normalTags.Add(tagLibraryRow[0].ToString().Trim().ToUpper());
                }
                LstNormalTagLibrary = normalTags;
                if (logMessages != null)
                    logMessages.DebugLog("End : GetNormalTagLibrary");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (tagLibraryDataTable != null)
                    tagLibraryDataTable.Dispose();
            }
        }


        /// <summary>
        /// Get Custom tag library
        /// </summary>
        /// <param name="logMessages"></param>
        /// <param name="commonVariables"></param>
        /// 
        private static void GetCustomTagLibrary(LogMessages logMessages, CommonVariables commonVariables)
        {
            DataTable tagLibraryDataTable = null;
            try
            {
                if (logMessages != null)
                    logMessages.DebugLog("Start : GetCustomTagLibrary");
                tagLibraryDataTable = new DataTable("TagDetails");
                Database datbaseObj = new Database(logMessages, commonVariables);
                // The second argument true selects the custom tags. Otherwise this matches
                // GetNormalTagLibrary, including trimming and upper-casing column 0.
                tagLibraryDataTable = datbaseObj.GetTagLibrary("STATIC", true);
                List<string> customTags = new List<string>();
                foreach (DataRow tagLibraryRow in tagLibraryDataTable.Rows)
                {
                    customTags.Add(tagLibraryRow[0].ToString().Trim().ToUpper());
                }
                LstCustomTagLibrary = customTags;
                if (logMessages != null)
                    logMessages.DebugLog("End : GetCustomTagLibrary");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (tagLibraryDataTable != null)
                    tagLibraryDataTable.Dispose();
            }
        }

        /// <summary>
        /// Reads the whole file into memory and returns its standard Base64 text. A missing file or
        /// a bad path throws to the caller, because nothing here catches it. For example, the bytes
        /// 01 02 03 encode to "AQID": every 3 input bytes become 4 characters.
        /// </summary>
        internal static string GetBase64StringForImage(string imgPath)
        {
            byte[] imageBytes = System.IO.File.ReadAllBytes(imgPath);
            string base64String = Convert.ToBase64String(imageBytes);
            return base64String;
        }


    }
}
