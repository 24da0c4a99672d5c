/*
 * Reads a note's stored rule expressions from the common database and writes a script result back,
 * each through a stored procedure with string parameters. Each call gets a fresh accessor from the
 * factory and rethrows any exception to the caller.
 */
using System;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.ScriptExecutor
{
    class DB_Helper
    {
        /// <summary>
        /// Sends the script result, token, note master ID and the Misc1 value as four string IN
        /// parameters to USP_InsertNoteMasterUsingPelriVo and returns that call's boolean outcome.
        /// </summary>
        public bool DB_InsertNoteMasterUsingPelriVo(string Result, string TokenID, string NoteMasterID, string Misc1)
        {
            IFINIQDBAccess DB_Access= null; IDbDataParameter[] PARAM = null;

            try
            {
                //make db ref.

                DB_Access = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //exec. SQL query..
                PARAM = new IDbDataParameter[4];
                PARAM[0] = DB_Access.GetINParameter("@Result", Result, DbType.String);
                PARAM[1] = DB_Access.GetINParameter("@TokenID", TokenID, DbType.String);
                PARAM[2] = DB_Access.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String); 
                PARAM[3] = DB_Access.GetINParameter("@Misc1", Misc1, DbType.String);

                return DB_Access.ExecuteStoredProc("USP_InsertNoteMasterUsingPelriVo", PARAM);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DB_Access = null; PARAM = null;
            }
        }

        /// <summary>
        /// Asks usp_FetchPelriVoExpressions for rows matching the note master ID and type. It fills
        /// the outputs from the first row's InitExpressionParsed and OutputExpressionParsed columns
        /// and ignores any later rows.
        /// </summary>
        internal void DB_GetPathExpressions(string PelriVoType, string sr_no, string noteMasterID, out string initialExpression, out string pathExpression, out string outputExpression)
        {
            StringBuilder SQLQuery = new StringBuilder();

            IFINIQDBAccess DB_Access = null;
            IDbDataParameter[] PARAM = new IDbDataParameter[2];
            // These defaults stand when the procedure returns null or no rows: init and output
            // stay null and path stays empty. All three are then null or empty, so ExecutePelriVo
            // returns "" without compiling.
            initialExpression = null;
            pathExpression = "";
            outputExpression = null;

            try
            { 
                DB_Access = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                PARAM[0] = DB_Access.GetINParameter("@NoteMasterID", noteMasterID, DbType.String);
                PARAM[1] = DB_Access.GetINParameter("@PelriVoType", PelriVoType, DbType.String);

                DataTable ds =  DB_Access.GetDataTableFromStProc("usp_FetchPelriVoExpressions", PARAM); 
                if (ds != null)
                {
                    if (ds.Rows.Count > 0)
                    {
                        initialExpression = ds.Rows[0]["InitExpressionParsed"].ToString();
                        // Only the init and output columns are read, so the path output is empty
                        // even when a row is found.
                        pathExpression = "";
                        outputExpression = ds.Rows[0]["OutputExpressionParsed"].ToString();
                    }
                }
              
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
