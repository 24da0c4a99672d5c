/*
 * Exposes the bookmark master operations as a service. Each public method writes a begin marker,
 * builds a fresh DB_BookmarkMaster bound to the shared logger, calls one data-layer method and
 * converts its result for the caller. Query results come back as DataTables and are mapped onto
 * contract types with ToList<T>; saves go the other way, turning contract arrays into DataTables
 * with ToDataTable<T>. The logger is created once in the constructor and used by every call, while
 * the oDB field is reassigned at the start of each call and cleared in its finally block next to
 * the end marker. Format lookups pick a checker, audit or default query from a Mode string, and
 * many lookups return null instead of an empty array when no row comes back.
 */
#region " Namespace "

using PelroRio.DataContracts.BookMarkMaster;
using PelroRio.DB_Provider.BookMarkMaster;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;

#endregion

namespace PelroRio.Services.BookMarkMaster
{
    /// <summary>
    /// Implements IBookMarkMasterService. Its only fields are the logger and the per-call
    /// data-access object, so every operation reads or writes through DB_BookmarkMaster.
    /// </summary>
    public class BookMarkMasterService : IBookMarkMasterService
    {
        /// <summary>
        /// Data-access object for the call in progress. InitializeLogger sets it once, but each
        /// operation replaces it with a new instance built on oLogger and sets it back to null in
        /// finally, so between calls it is normally null.
        /// </summary>
        private DB_BookmarkMaster oDB;
        /// <summary>
        /// Logger used by every operation for begin and end markers and error messages. It is set
        /// during construction and no method in this class replaces it afterwards.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Private constructor whose only work is building the logger, and the first
        /// DB_BookmarkMaster, through InitializeLogger.
        /// </summary>
        private BookMarkMasterService()
        {
            // InitializeLogger has already assigned the field, so this stores the same reference
            // again; the result is also null if every logger attempt failed.
            oLogger = InitializeLogger();
        }

        /// <summary>
        /// Builds the logger from the LOG section of the INI settings, falling back step by step,
        /// then creates oDB with it. The null checks turn a repeated call into a no-op for
        /// whichever of the two is already set.
        /// </summary>
        private Logger InitializeLogger()
        {
            if (oLogger == null)
            {
                try
                {
                    // First attempt: the log directory, level and file format all come from the
                    // INI LOG section. Path.GetDirectoryName keeps only the folder part of
                    // ServiceLogPath, so a value such as C:\Logs\svc.log gives C:\Logs.
                    oLogger = new Logger("", "BookMarkMasterService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (System.Exception ex2)
                {
                    try
                    {
                        // Reached only if the first attempt throws. It keeps the configured
                        // directory but fixes the level to DEBUG and the format to INTERNAL.
                        // ServiceLogPath is read again here, so an error in that read or in
                        // GetDirectoryName can repeat.
                        oLogger = new Logger("", "BookMarkMasterService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, "DEBUG", "INTERNAL");
                    }
                    catch (System.Exception ex3)
                    {
                        // Last resort when both attempts throw: the text of both exceptions goes
                        // to the Windows event log under this fixed source name, and oLogger stays
                        // null.
                        EventLog.WriteEntry("PelroRio.Services.DocGen.BookMarkMasterService", "Inner Exception:" + ex2.ToString() + "." + System.Environment.NewLine + " Exception :" + ex3.ToString(), EventLogEntryType.Error);
                    }
                }
            }
            // Runs whether or not a logger was built, so after both fallbacks fail oDB is
            // constructed with a null logger.
            if (oDB == null)
            {
                oDB = new DB_BookmarkMaster(oLogger);
            }
            return oLogger;
        }

        /// <summary>
        /// Returns the bytes DB_GetImageData yields for the bookmark id, unchanged and without any
        /// empty check.
        /// </summary>
        public byte[] GetImageData(string BookmarkId)
        {
            byte[] b = null;
            try
            {
                // Anything thrown after this point still reaches finally, so the begin marker is
                // paired with an end marker whether the call returns or throws.
                oLogger.WriteMethodBeginDebugSymbol();
                // A new data-access object for each call. It is never reused across operations,
                // because finally clears the field.
                oDB = new DB_BookmarkMaster(oLogger);
                b = oDB.DB_GetImageData(BookmarkId);
                return b;
            }
            catch (Exception ex)
            {
                // Data-layer errors are rethrown here without logging or wrapping, so the caller
                // receives the same exception object.
                throw ex;
            }
            finally
            {
                // Clears the field so no instance outlives the call. The return value was already
                // computed in the try block, so clearing the field does not change it.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the file path that DB_CreateScripts reports for str_ID.
        /// </summary>
        public string BMM_GenScripts(string str_ID, string path)
        {
            string str_FilePath;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                str_FilePath = oDB.DB_CreateScripts(str_ID);
                // A null path becomes the literal string "false" rather than null, so callers
                // detect failure by comparing text. Any non-null value, including an empty string,
                // is returned as a path.
                if (str_FilePath != null)
                {
                    return str_FilePath;
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// For Insert Image Data
        /// </summary>
        public bool InsertImageData(PelroRio.DataContracts.BookMarkMaster.InsertImage obj12)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                // Passes the InsertImage contract straight to the data layer and returns its flag
                // unchanged. There is no DataTable conversion here, unlike the array-based saves
                // further down.
                return oDB.DB_InsertImageData(obj12);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        //entityMaster
        public EntityMaster[] GetEntityDetails()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                // Maps what GetEntityDetails returns onto EntityMaster and copies it into an
                // array. There is no row-count check, so an empty result is not turned into null
                // as it is in BMMGetDB.
                return oDB.GetEntityDetails().ToList<EntityMaster>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Both filters default to empty strings when the caller omits them. They go unchanged to
        /// DB_GetBMMData, and the rows are mapped to BMMData with no empty-result check.
        /// </summary>
        public BMMData[] BMMGetData(string BMType = "", string EntityID = "")
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DB_GetBMMData(BMType, EntityID).ToList<BMMData>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same shape as BMMGetData but reads through DB_GetBMMData_Audit, so the two differ only
        /// in which data-layer query runs.
        /// </summary>
        public BMMData[] BMMGetData_Audit(string BMType = "", string EntityID = "")
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DB_GetBMMData_Audit(BMType, EntityID).ToList<BMMData>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checker counterpart of BMMGetData. Unlike the plain and audit versions, a failure here
        /// is written to the log before it is rethrown.
        /// </summary>
        public BMMData[] BMMGetData_Checker(string BMType = "", string EntityID = "")
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DB_GetBMMData_Checker(BMType, EntityID).ToList<BMMData>().ToArray();
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one, otherwise the exception itself,
                // prefixed with the method name so the entry identifies the operation. The same
                // pattern recurs in the other logging catch blocks below.
                oLogger.LogErrorMessage("Error in BMMGetData_Checker Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Lists the rows DB_GetDB returns, mapped onto BMMGetDB.
        /// </summary>
        public BMMGetDB[] BMMGetDB()
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DB_GetDB();
                // Zero rows gives null, not an empty array, so callers must handle null. A table
                // with 3 rows yields a 3-element array.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDB>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Forwards the bookmark id and user id to DBDelete and returns its flag unchanged.
        /// </summary>
        public bool BMMDelete(string BookMarkID, string UserId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBDelete(BookMarkID, UserId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike most operations, failures here are wrapped in PelroRioServiceException
                // before they leave the service. Clients see that type instead of the raw
                // exception.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes selected_DB to DB_GetSP and maps the resulting rows onto BMMGetSP.
        /// </summary>
        public BMMGetSP[] BMMGetSP(string selected_DB)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DB_GetSP(selected_DB);
                // As in BMMGetDB, an empty table yields null rather than an empty array.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetSP>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads image data for a bookmark type. chkSum is passed through untouched. Errors are
        /// wrapped in PelroRioServiceException, and an empty result gives null.
        /// </summary>
        public ImageData[] BMMType(string BMMType, int chkSum)
        {
            DataTable dt = new DataTable();
            try
            {
                // Unlike most lookups, this method logs nothing on failure; the wrapped exception
                // is the only trace the caller gets.
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DB_GetBMType(BMMType, chkSum);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<ImageData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the flag from DB_CheckName for the given code unchanged. What true means is
        /// decided entirely by the data layer.
        /// </summary>
        public bool CheckBookmarkCode(string NameCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DB_CheckName(NameCode))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// The BMMData array is turned into a DataTable before saving. Mode, EntityID and
        /// BookMarkId pass through unchanged. Failures are wrapped in PelroRioServiceException.
        /// </summary>
        public bool BMMSave(BMMData[] BMMdt, string Mode, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                // The DBSave flag is returned as is. Unlike the format lookups, this service does
                // no CHECKER or AUDIT branching on Mode before the save.
                if (oDB.DBSave(BMMdt.ToDataTable<BMMData>(), Mode, EntityID, BookMarkId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs DBGetFormatDetails for the bookmark id and type, with string.Empty as the third
        /// argument, and maps the rows onto BMMGetDBGFD. No rows gives null.
        /// </summary>
        public BMMGetDBGFD[] BMMGetFormatDetails(string BookMarkID, string BookMarkType, string Mode, string AuditID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DBGetFormatDetails(BookMarkID, BookMarkType, string.Empty);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFD>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMGetFormatDetails Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up by bookmark type alone through DBGetFormatDetailsName. The Graph, Table, Image
        /// and Text Name variants run this same query and differ only in the type the rows are
        /// mapped to.
        /// </summary>
        public BMMGetDBGFDName[] BMMGetFormatDetailsName(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DBGetFormatDetailsName(BookMarkType);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDName>().ToArray();
                }
                else
                {
                    // An empty table gives null. Like the other Name lookups, this one does not
                    // log before rethrowing.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Chooses one of three queries from Mode, then maps the rows onto BMMGetDBGFDGraph. The
        /// Table, Image and Text lookups below repeat this selection exactly.
        /// </summary>
        public BMMGetDBGFDGraph[] BMMGetFormatDetailsGraph(string BookMarkID, string BookMarkType, string Mode, string AuditID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                // Mode is upper-cased and trimmed before the comparison, so " checker " or
                // "Checker" selects the checker query. A null Mode throws here, and the catch
                // block logs and rethrows that exception.
                if (Mode.ToUpper().Trim() == "CHECKER")
                {
                    // The checker query takes only the bookmark id and type, with no audit id.
                    dt = oDB.DBGetFormatDetails_checker(BookMarkID, BookMarkType);

                }
                else if (Mode.ToUpper().Trim() == "AUDIT")
                {
                    // AuditID reaches the data layer only on this branch.
                    dt = oDB.DBGetFormatDetails_Audit(BookMarkID, BookMarkType, AuditID);

                }
                else
                {
                    // Any other Mode, including an empty string, falls back to the default query
                    // with string.Empty as the third argument, which is the same call
                    // BMMGetFormatDetails makes.
                    dt = oDB.DBGetFormatDetails(BookMarkID, BookMarkType, string.Empty);
                }
                // No rows from whichever query ran gives null.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDGraph>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMGetFormatDetailsGraph Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same DBGetFormatDetailsName query as BMMGetFormatDetailsName, with the rows mapped onto
        /// BMMGetDBGFDNameGraph.
        /// </summary>
        public BMMGetDBGFDNameGraph[] BMMGetFormatDetailsNameGraph(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DBGetFormatDetailsName(BookMarkType);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDNameGraph>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Table version of the Mode-based lookup. It makes the same CHECKER, AUDIT or default
        /// choice as the Graph version and maps the rows onto BMMGetDBGFDTable.
        /// </summary>
        public BMMGetDBGFDTable[] BMMGetFormatDetailsTable(string BookMarkID, string BookMarkType, string Mode, string AuditID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                // The same case- and whitespace-insensitive Mode check as the Graph lookup; a Mode
                // of "audit" selects the audit query with AuditID.
                if (Mode.ToUpper().Trim() == "CHECKER")
                {
                    dt = oDB.DBGetFormatDetails_checker(BookMarkID, BookMarkType);

                }
                else if (Mode.ToUpper().Trim() == "AUDIT")
                {
                    dt = oDB.DBGetFormatDetails_Audit(BookMarkID, BookMarkType, AuditID);

                }
                else
                {
                    dt = oDB.DBGetFormatDetails(BookMarkID, BookMarkType, string.Empty);
                }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDTable>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMGetFormatDetailsTable Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same name query again, with the rows mapped onto BMMGetDBGFDNameTable; an empty table
        /// gives null.
        /// </summary>
        public BMMGetDBGFDNameTable[] BMMGetFormatDetailsNameTable(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DBGetFormatDetailsName(BookMarkType);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDNameTable>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Image version of the Mode-based lookup, with the rows mapped onto BMMGetDBGFDImage.
        /// </summary>
        public BMMGetDBGFDImage[] BMMGetFormatDetailsImage(string BookMarkID, string BookMarkType, string Mode, string AuditID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (Mode.ToUpper().Trim() == "CHECKER")
                {
                    dt = oDB.DBGetFormatDetails_checker(BookMarkID, BookMarkType);

                }
                else if (Mode.ToUpper().Trim() == "AUDIT")
                {
                    dt = oDB.DBGetFormatDetails_Audit(BookMarkID, BookMarkType, AuditID);

                }
                else
                {
                    dt = oDB.DBGetFormatDetails(BookMarkID, BookMarkType, string.Empty);
                }
                if (dt.Rows.Count > 0)
                {
                    // With rows present, the mapped array has one element per row; otherwise null
                    // is returned below.
                    return dt.ToList<BMMGetDBGFDImage>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMGetFormatDetailsImage Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same name query, with the rows mapped onto BMMGetDBGFDNameImage.
        /// </summary>
        public BMMGetDBGFDNameImage[] BMMGetFormatDetailsNameImage(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DBGetFormatDetailsName(BookMarkType);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDNameImage>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Text version of the Mode-based lookup, with the rows mapped onto BMMGetDBGFDText.
        /// </summary>
        public BMMGetDBGFDText[] BMMGetFormatDetailsText(string BookMarkID, string BookMarkType, string Mode, string AuditID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (Mode.ToUpper().Trim() == "CHECKER")
                {
                    dt = oDB.DBGetFormatDetails_checker(BookMarkID, BookMarkType);

                }
                else if (Mode.ToUpper().Trim() == "AUDIT")
                {
                    dt = oDB.DBGetFormatDetails_Audit(BookMarkID, BookMarkType, AuditID);

                }
                else
                {
                    // Default branch, shared with every Mode-based lookup: string.Empty stands in
                    // the third argument position.
                    dt = oDB.DBGetFormatDetails(BookMarkID, BookMarkType, string.Empty);
                }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDText>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMGetFormatDetailsText Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same name query, with the rows mapped onto BMMGetDBGFDNameText; an empty table gives
        /// null.
        /// </summary>
        public BMMGetDBGFDNameText[] BMMGetFormatDetailsNameText(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                dt = oDB.DBGetFormatDetailsName(BookMarkType);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<BMMGetDBGFDNameText>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs DBGetDefaultFormatDetails for the type and maps the rows onto BMMGetDDBGFD. Unlike
        /// the non-default lookups there is no row-count check, so this method returns the mapped
        /// array even when it is empty.
        /// </summary>
        public BMMGetDDBGFD[] BMMGetDefaultFormatDetails(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFD>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same default query, with the rows mapped onto BMMGetDDBGFDGraph.
        /// </summary>
        public BMMGetDDBGFDGraph[] BMMGetDefaultFormatDetailsGraph(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDGraph>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same default query, with the rows mapped onto BMMGetDDBGFDImage.
        /// </summary>
        public BMMGetDDBGFDImage[] BMMGetDefaultFormatDetailsImage(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDImage>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same default query, with the rows mapped onto BMMGetDDBGFDTable.
        /// </summary>
        public BMMGetDDBGFDTable[] BMMGetDefaultFormatDetailsTable(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDTable>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Same default query, with the rows mapped onto BMMGetDDBGFDText.
        /// </summary>
        public BMMGetDDBGFDText[] BMMGetDefaultFormatDetailsText(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDText>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// All default "Name" lookups share DBGetDefaultFormatDetails and differ only in the
        /// mapping type.
        /// </summary>
        public BMMGetDDBGFDName[] BMMGetDefaultFormatDetailsName(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDName>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Name lookup mapped onto BMMGetDDBGFDNameGraph. Like BMMGetDefaultFormatDetailsName, it
        /// rethrows without logging.
        /// </summary>
        public BMMGetDDBGFDNameGraph[] BMMGetDefaultFormatDetailsNameGraph(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDNameGraph>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Name lookup mapped onto BMMGetDDBGFDNameImage.
        /// </summary>
        public BMMGetDDBGFDNameImage[] BMMGetDefaultFormatDetailsNameImage(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDNameImage>().ToArray();
            }
            catch (Exception ex)
            {
                // Unlike the plain and Graph default Name lookups, this one and the Table and Text
                // ones log the error before rethrowing.
                oLogger.LogErrorMessage("Error in BMMGetDefaultFormatDetailsNameImage Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Name lookup mapped onto BMMGetDDBGFDNameTable.
        /// </summary>
        public BMMGetDDBGFDNameTable[] BMMGetDefaultFormatDetailsNameTable(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDNameTable>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMGetDefaultFormatDetailsNameTable Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Name lookup mapped onto BMMGetDDBGFDNameText.
        /// </summary>
        public BMMGetDDBGFDNameText[] BMMGetDefaultFormatDetailsNameText(string BookMarkType)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                return oDB.DBGetDefaultFormatDetails(BookMarkType).ToList<BMMGetDDBGFDNameText>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMGetDefaultFormatDetailsNameText Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Converts the graph rows into a DataTable and saves them through DBSaveFormatDetails.
        /// Default, EntityID and BookMarkId are passed along, with string.Empty as the fifth
        /// argument, and the returned flag goes back unchanged.
        /// </summary>
        public bool BMMSaveGraph(BMMGetDBGFDGraph[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails(BMMdt.ToDataTable<BMMGetDBGFDGraph>(), Default, EntityID, BookMarkId, string.Empty))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveGraph Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checker counterpart of BMMSaveGraph: the same conversion, but saved through
        /// DBSaveFormatDetails_Checker, which takes only four arguments with no trailing empty
        /// string.
        /// </summary>
        public bool BMMSaveGraph_Checker(BMMGetDBGFDGraph[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails_Checker(BMMdt.ToDataTable<BMMGetDBGFDGraph>(), Default, EntityID, BookMarkId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveGraph_Checker Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Forwards the id, user name, Mode and comment unchanged to DB_VerifyBookMarkData and
        /// returns its flag. Mode is not trimmed or upper-cased here, unlike in the format lookups.
        /// </summary>
        public bool VerifyBookMarkData(string BookmarkID, string VerifyUserName, string Mode, string VerifyComment)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DB_VerifyBookMarkData(BookmarkID, VerifyUserName, Mode, VerifyComment))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in VerifyBookMarkData Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Like VerifyBookMarkData but with no Mode: the id, user name and comment go to
        /// DB_RejectBookMarkData, and its flag is returned as is.
        /// </summary>
        public bool RejectBookMarkData(string BookmarkID, string RejectUserName, string RejectComment)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DB_RejectBookMarkData(BookmarkID, RejectUserName, RejectComment))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in RejectBookMarkData Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Image version of BMMSaveGraph: the rows become a DataTable and go to DBSaveFormatDetails
        /// with string.Empty as the fifth argument.
        /// </summary>
        public bool BMMSaveImage(BMMGetDBGFDImage[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails(BMMdt.ToDataTable<BMMGetDBGFDImage>(), Default, EntityID, BookMarkId, string.Empty))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveImage Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checker counterpart of BMMSaveImage, saved through the four-argument
        /// DBSaveFormatDetails_Checker.
        /// </summary>
        public bool BMMSaveImage_Checker(BMMGetDBGFDImage[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails_Checker(BMMdt.ToDataTable<BMMGetDBGFDImage>(), Default, EntityID, BookMarkId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveImage_Checker Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Table version of BMMSaveGraph, using the same DBSaveFormatDetails call and trailing
        /// string.Empty.
        /// </summary>
        public bool BMMSaveTable(BMMGetDBGFDTable[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails(BMMdt.ToDataTable<BMMGetDBGFDTable>(), Default, EntityID, BookMarkId, string.Empty))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveTable Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checker counterpart of BMMSaveTable, saved through DBSaveFormatDetails_Checker.
        /// </summary>
        public bool BMMSaveTable_Checker(BMMGetDBGFDTable[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails_Checker(BMMdt.ToDataTable<BMMGetDBGFDTable>(), Default, EntityID, BookMarkId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveTable_Checker Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Text version of BMMSaveGraph, using the same DBSaveFormatDetails call and trailing
        /// string.Empty.
        /// </summary>
        public bool BMMSaveText(BMMGetDBGFDText[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails(BMMdt.ToDataTable<BMMGetDBGFDText>(), Default, EntityID, BookMarkId, string.Empty))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveText Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checker counterpart of BMMSaveText. Like every save here, it logs the error with its
        /// method name and rethrows it.
        /// </summary>
        public bool BMMSaveText_Checker(BMMGetDBGFDText[] BMMdt, string Default, string EntityID, string BookMarkId)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_BookmarkMaster(oLogger);
                if (oDB.DBSaveFormatDetails_Checker(BMMdt.ToDataTable<BMMGetDBGFDText>(), Default, EntityID, BookMarkId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in BMMSaveText_Checker Function: " + (ex.InnerException ?? ex).ToString());
                throw ex;
            }
            finally
            {
                // As in every operation, the field is cleared and the end marker written whether
                // the save returned or threw.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
