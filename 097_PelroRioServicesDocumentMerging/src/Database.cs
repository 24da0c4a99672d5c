/*
 * Reads the two pieces of data that merging needs: a Y/N flag on the template behind a deal or
 * note, and the latest stored document image for an event and its transaction numbers. Both query
 * methods follow the same steps. They build SQL text in a StringBuilder, bind the values as
 * SqlParameters, log the statement and run it through PelroRioDbAccess. That method chooses the
 * DocGen or the common database from the configuration. The logger and configuration come from the
 * caller through the constructor, and DocumentMerging creates a new instance for each lookup.
 * Errors are rethrown so the caller can log them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DocumentMerging.Configuration;
using PelroRio.NDLib.Core.Com;
using System.Data.SqlClient;

namespace PelroRio.Services.DocumentMerging
{
    /// <summary>
    /// Class responsible to read documents and flags used for merging from the database
    /// </summary>
    class Database
    {
        #region Properties

        /// <summary>
        /// Set once by the constructor and used by every method for debug logging.
        /// </summary>
        Logger OLogger { get; set; }
        /// <summary>
        /// Only UseDocGenDbForDocumentTracking is read here, to choose which database the accessor
        /// connects to.
        /// </summary>
        private ConfigDataList OConfigDataList { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Neither argument is checked, so a null logger fails at the first LogDebugMessage call.
        /// </summary>
        public Database(Logger logger, ConfigDataList oConfigDataList)
        {
            OLogger = logger; OConfigDataList = oConfigDataList;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Method to check whether BUNCHING_IN_TERMSHEET flag is enabled or not
        /// </summary>
        /// <param name="transactionType"></param>
        /// <param name="primaryTransactionNumber"></param>
        /// <returns></returns>
        internal bool IsConfoWithTermSheet(string transactionType, string primaryTransactionNumber)
        {
            StringBuilder sbSQLString = null;
            IDbDataParameter[] oParam = null;
            string sReturn = string.Empty;

            try
            {
                OLogger.LogDebugMessage("Database : IsConfoWithTermSheet : Start.");
                sbSQLString = new StringBuilder();

                // ISNULL turns a missing flag into 'N', so a template with no value counts as not
                // enabled.
                sbSQLString.AppendLine("SELECT Isnull(TM.IsDocGenConfoWithTermsheet, 'N') ");
                // The tables are prefixed with CommonDBName and '..' so they resolve in the common
                // database even when the accessor is connected to the DocGen database.
                sbSQLString.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(nolock)");
                sbSQLString.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(nolock)");
                sbSQLString.AppendLine("ON TM.Template_Id = NM.Template_ID");
                // The type is upper-cased and trimmed before the compare, so " deal " also takes
                // the deal path. A null type throws NullReferenceException here.
                if (transactionType.ToUpper().Trim() == "DEAL")
                {
                    // For deals the number is matched to Note_Deal_Id through Note_Deals. For any
                    // other type it is matched directly to Note_Master_Id.
                    sbSQLString.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH(Nolock)");
                    sbSQLString.AppendLine("ON NM.Note_Master_Id = ND.Note_Master_Id");
                }
                sbSQLString.AppendLine("WHERE  ");
                if (transactionType.ToUpper().Trim() == "DEAL")
                {
                    sbSQLString.AppendLine("ND.Note_Deal_Id = @primaryTransactionNumber ");
                }
                else
                {
                    sbSQLString.AppendLine("NM.Note_Master_Id = @primaryTransactionNumber");
                }

                OLogger.LogDebugMessage("Database : IsConfoWithTermSheet : " + sbSQLString.ToString());
                // This log line uses the same Substring as the parameter below, so a number
                // without '#' throws here, before any query runs.
                OLogger.LogDebugMessage("Database : IsConfoWithTermSheet : Transaction No <primaryTransactionNumber.Substring(0, primaryTransactionNumber.IndexOf(\"#\"))> " + primaryTransactionNumber.Substring(0, primaryTransactionNumber.IndexOf("#")));
                OLogger.LogDebugMessage("Database : IsConfoWithTermSheet :  " + primaryTransactionNumber);

                oParam = new IDbDataParameter[1];
                // Only the text before the first '#' is bound, so "E008647I##" becomes "E008647I".
                // If there is no '#', IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException, which means callers must pass a number containing
                // '#'.
                oParam[0] = new SqlParameter("@primaryTransactionNumber", (primaryTransactionNumber.Substring(0, primaryTransactionNumber.IndexOf("#"))));
                // The scalar is converted to a string, upper-cased and trimmed, so "y " counts as
                // Y. A null scalar becomes an empty string and gives false.
                sReturn = Convert.ToString(PelroRioDbAccess().ExecuteScalar(sbSQLString.ToString(), oParam, "N")).ToUpper().Trim();
                OLogger.LogDebugMessage("Database : IsConfoWithTermSheet :" + sReturn);

                // Only an exact "Y" after normalising returns true. "N", empty or any other value
                // returns false.
                if (sReturn == "Y")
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
                throw ex; //rethrow to let the caller do the logging
            }
            finally
            {
                // These assignments run after the return value has been decided, so they do not
                // change the result.
                sbSQLString = null;
                oParam = null;
                sReturn = string.Empty;
                OLogger.LogDebugMessage("Database : IsConfoWithTermSheet : End.");
            }
        }

        /// <summary>
        /// Method to get the blob based on the search criteria(eventName, primary transaction number, secondary transaction number, tertiary transaction number)
        /// </summary>
        /// <param name="transactionEventName"></param>
        /// <param name="primaryTransactionNumber"></param>
        /// <param name="secondaryTransactionNumber"></param>
        /// <param name="tertaryTransactionNumber"></param>
        /// <returns></returns>
        internal DataTable GetFileBlobFrom(string transactionEventName, 
                                                    string primaryTransactionNumber, 
                                                        string secondaryTransactionNumber,
                                                            string tertaryTransactionNumber)
        {
            StringBuilder sbSQLString = null;
            IDbDataParameter[] oParam = null;

            try
            {
                OLogger.LogDebugMessage("Database : GetFileBlobFrom : Start.");
             
                sbSQLString = new StringBuilder();

                // Each row carries the tracking id, the stored image bytes and the document type,
                // which the caller uses as the file extension.
                sbSQLString.AppendLine("SELECT DTI.DGT_ID, DTI.DGI_Image , DTI.DOC_TYPE ");
                sbSQLString.AppendLine("FROM   DocGen_Tracking DT WITH(NOLOCK) ");
                sbSQLString.AppendLine("JOIN DocGen_Tracking_Image DTI WITH(NOLOCK) ");
                sbSQLString.AppendLine("ON DT.DGT_ID = DTI.DGT_ID ");
                sbSQLString.AppendLine("WHERE ");
                // The subquery picks the highest DGT_ID that matches the event and numbers, so
                // only the most recent tracking entry's images are returned. When nothing matches,
                // ISNULL makes the id 0.
                sbSQLString.AppendLine("DT.DGT_ID =( ");
                sbSQLString.AppendLine("Select isnull(max(DT.DGT_ID),0) ");
                sbSQLString.AppendLine("FROM DocGen_Tracking DT WITH(Nolock) ");
                sbSQLString.AppendLine("WHERE DT.Event_Code = @TransactionEventCode ");
                sbSQLString.AppendLine("AND DT.Note_Ref_ID = @PrimaryTransactionNumber ");

                // The secondary and tertiary filters are added only for non-blank values. A blank
                // value leaves that column unfiltered. IsNullOrWhiteSpace already covers the
                // IsNullOrEmpty case.
                if (!string.IsNullOrEmpty(secondaryTransactionNumber) && !string.IsNullOrWhiteSpace(secondaryTransactionNumber))
                {
                    sbSQLString.AppendLine("AND DT.SecondaryTransactionNumber = @SecondaryTransactionNumber ");
                }

                if (!string.IsNullOrEmpty(tertaryTransactionNumber) && !string.IsNullOrWhiteSpace(tertaryTransactionNumber))
                {
                    sbSQLString.AppendLine("AND DT.TertiaryTransactionNumber = @TertiaryTransactionNumber  ");
                }
                sbSQLString.AppendLine(") ");

                // All four parameters are always created, even when the SQL above does not
                // reference the secondary or tertiary one.
                oParam = new IDbDataParameter[4];
                oParam[0] = new SqlParameter("@TransactionEventCode", transactionEventName);
                oParam[1] = new SqlParameter("@PrimaryTransactionNumber", primaryTransactionNumber);
                oParam[2] = new SqlParameter("@SecondaryTransactionNumber", secondaryTransactionNumber);
                oParam[3] = new SqlParameter("@TertiaryTransactionNumber", tertaryTransactionNumber);

                OLogger.LogDebugMessage("--========================================================================");
                // These lines write a DECLARE script that can be pasted before the logged query to
                // rerun it by hand. The values are concatenated into the log text only, not into
                // the executed SQL.
                OLogger.LogDebugMessage("Declare @TransactionEventCode nvarchar(500)='" + transactionEventName + "'");
                OLogger.LogDebugMessage("Declare @PrimaryTransactionNumber  nvarchar(500)='" + primaryTransactionNumber + "'");
                OLogger.LogDebugMessage("Declare @SecondaryTransactionNumber  nvarchar(500)='" + secondaryTransactionNumber + "'");
                OLogger.LogDebugMessage("Declare @TertaryTransactionNumber  nvarchar(500)='" + tertaryTransactionNumber + "'");
                OLogger.LogDebugMessage(sbSQLString.ToString());
                OLogger.LogDebugMessage("--========================================================================");
                // The caller reads DGI_Image and DOC_TYPE from the first row of this table.
                return PelroRioDbAccess().GetDataTable(sbSQLString.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw ex; //rethrow to let the caller do the logging
            }
            finally
            {
                sbSQLString = null;
                oParam = null;
                OLogger.LogDebugMessage("Database : GetFileBlobFrom : End.");
            }
        }

        /// <summary>
        /// Database connection object intialization
        /// </summary>
        /// <returns></returns>
        private IFINIQDBAccess PelroRioDbAccess()
        {
            try
            {
                OLogger.LogDebugMessage("Database : PelroRioDbAccess : Databse connection creation started.");

                // Logs the same flag that decides the database in the return statement below.
                if (OConfigDataList.UseDocGenDbForDocumentTracking)
                    OLogger.LogDebugMessage("UseDocGenDbForDocumentTracking = Yes");
                else
                    OLogger.LogDebugMessage("UseDocGenDbForDocumentTracking = No");

                // A new accessor is requested on every call. The flag selects DOCGenDBName when
                // set and CommonDBName otherwise.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(OConfigDataList.UseDocGenDbForDocumentTracking ? DBN.DOCGenDBName : DBN.CommonDBName);
            }
            catch (Exception ex)
            {
                throw ex; //rethrow to let the caller do the logging
            }
            finally
            {
                OLogger.LogDebugMessage("Database : PelroRioDbAccess : Databse connection creation completed. ");
            }
        }

        #endregion Methods
    }
}
