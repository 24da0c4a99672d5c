/*
 * Runs three lookups of stored document rows for a note master id, each by selecting from a
 * table-valued function in the common database and returning the result as a DataTable. All three
 * follow one shape: log the start, get an accessor, build the SQL with the id as a quoted literal,
 * log and rethrow any error, and log the end in finally. The logger passed to the constructor is
 * used at every step.
 */
using System;
using System.Data;
using System.Text;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.FinancialMarkupDocs
{
    class DB_FinancialMarkupDocs
    {
        private NDLib.Core.Com.Logger oLogger = null;

        /// <summary>
        /// The logger must not be null: each method logs through it before the query and again in
        /// catch and finally.
        /// </summary>
        public DB_FinancialMarkupDocs(NDLib.Core.Com.Logger I_Logger)
        {
            oLogger = I_Logger;
        }

        public DataTable DB_Get_FMMDocDetails(string NM_Id)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                oLogger.LogInformationMessage("DB_Get_FMMDocDetails : function start");
                oLogger.LogInformationMessage("Note_Master_ID" + NM_Id);

                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbSQL.Append(" SELECT * FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("].[DBO].UCP_OpenFile_Quotepad_FMM( ");
                // The id is embedded as a string literal. Null becomes an empty string and each
                // single quote is doubled, so a'b is sent as 'a''b'.
                sbSQL.Append("'").Append((NM_Id ?? string.Empty).Replace("'", "''")).Append("')");

                return oAccessor.GetDataTable(sbSQL.ToString());
            }
            catch (Exception e)
            {
                // This logs the inner exception when present, else the exception itself; the
                // rethrow keeps the message but not the original stack.
                oLogger.LogErrorMessage("Error in function 'DB_Get_FMMDocDetails' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally 
            {
                // Runs on success and failure alike, so every call writes an end line.
                oLogger.LogInformationMessage("DB_Get_FMMDocDetails() : function end.");
            }
        }

        public DataTable DB_Get_MXMLDocDetails(string NM_Id)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                oLogger.LogInformationMessage("DB_Get_MXMLDocDetails : function start");
                oLogger.LogInformationMessage("Note_Master_ID" + NM_Id);

                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbSQL.Append(" SELECT * FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("].[DBO].UCP_OpenFile_DM_MXML( ");
                // Same literal escaping as the FMM query; only the function called differs.
                sbSQL.Append("'").Append((NM_Id ?? string.Empty).Replace("'", "''")).Append("')");

                return oAccessor.GetDataTable(sbSQL.ToString());
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_MXMLDocDetails' " + (e.InnerException ?? e).ToString());
                // Error handling matches the FMM query: it logs the inner exception or else the
                // exception itself, then throws a new one carrying only the message.
                throw new Exception(e.Message);
            }
            finally
            {
                oLogger.LogInformationMessage("DB_Get_MXMLDocDetails() : function end.");
            }
        }

        public DataTable DB_Get_DOCFMMDocDetails(string NM_Id)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                oLogger.LogInformationMessage("DB_Get_DOCFMMDocDetails : function start");
                oLogger.LogInformationMessage("Note_Master_ID" + NM_Id);

                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbSQL.Append(" SELECT * FROM [").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("].[DBO].UCP_OpenFile_Quotepad_DocFMM( ");
                // Same escaping again; this variant reads the DocFMM function.
                sbSQL.Append("'").Append((NM_Id ?? string.Empty).Replace("'", "''")).Append("')");

                return oAccessor.GetDataTable(sbSQL.ToString());
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_DOCFMMDocDetails' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oLogger.LogInformationMessage("DB_Get_DOCFMMDocDetails() : function end.");
            }

        }

    }

}
