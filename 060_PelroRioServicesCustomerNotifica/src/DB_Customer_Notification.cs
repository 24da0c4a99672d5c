/*
 * Builds SQL Server statements as text and runs them through an accessor for the common database
 * obtained from PELRORIO_DB_FACTORY. It reads and writes the Customer_Notification table and reads
 * event_master. Every method creates its accessor and StringBuilder at its start and stores them
 * in the shared fields, setting them before use rather than relying on earlier calls. Caller
 * values are embedded as quoted literals after passing through SqlText. Read methods return the
 * raw DataTable, while write methods issue one statement per batch element and report success as a
 * bool.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace PelroRio.Services.Customer_Notification
{
    public class DB_Customer_Notification
    {
        /// <summary>
        /// These fields are shared by all methods; each method assigns strSQL and oConn itself
        /// before using them, and several clear them again in finally.
        /// </summary>
        StringBuilder strSQL;
        IFINIQDBAccess oConn;
        string strBusinessDate;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; O'Brien
        /// becomes O''Brien. A null input returns null, which string concatenation renders as
        /// nothing, giving an empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns notification rows filtered by exact customer name, and by event name matched
        /// against Corporate_Action. An empty string skips its filter, but null does not: null !=
        /// "" is true and SqlText(null) concatenates as nothing, so a null name filters on
        /// Customer_Name = ''.
        /// </summary>
        internal DataTable DB_GetCustomernotification(string Customer_Name,string Event_Name)
        {
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oParams = new IDbDataParameter[4];
            try
            {
                strSQL = new StringBuilder();

                IFinIQDBFactory oFDFact = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFDFact.GetAccessor(DBN.CommonDBName);

                #region Construct OVERALL Details Query

                strSQL.Append("SELECT  ");
                strSQL.Append("Customer_Name ");
                strSQL.Append(",Corporate_Action ");
                strSQL.Append(",Event ");
                strSQL.Append(",Sr_No ");
                strSQL.Append(",Created_By ");
                strSQL.Append(",Created_At ");
                strSQL.Append(",Updated_At ");
                strSQL.Append(",Updated_By ");
                strSQL.Append(",Sr_No ");
                strSQL.AppendLine("FROM");
                // WITH (NOLOCK) reads without taking shared locks, so the query neither waits on
                // nor blocks concurrent writers but may see uncommitted rows.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Customer_Notification  WITH (NOLOCK)");
                // WHERE 1=1 is always true and lets each optional filter below start with AND,
                // whether or not the other filter was added.
                strSQL.AppendLine("WHERE 1=1 ");
                if (Customer_Name != "")
                {
                    strSQL.Append("AND Customer_Name = '" + SqlText(Customer_Name) + "'  ");
                }
                if (Event_Name != "")
                {
                    strSQL.Append("AND Corporate_Action = '" + SqlText(Event_Name) + "'  ");
                }

                dtTable = oConn.GetDataTable(strSQL.ToString());
                if (dtTable != null)
                {
                    int count = dtTable.Rows.Count;
                    return dtTable;
                }
                return dtTable;
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        #region Insert Customer Notification
        /// <summary>
        /// Inserts each element as its own INSERT statement on one accessor, in array order; Sr_No
        /// is not written. flg is overwritten for every row, so the result is the last statement's
        /// outcome: for rows A, B, C where B fails and C succeeds it returns true. An empty array
        /// returns false without running any SQL.
        /// </summary>
        internal bool DB_InsertCustomerNotification(DC_Customer_Notification[] dto)
        {
            bool flg = false;

            try
            {
               
                IFinIQDBFactory oFDFact = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFDFact.GetAccessor(DBN.CommonDBName);
                for (int i = 0; i < dto.Length; i++)
                {
                    strSQL = new StringBuilder();

                    strSQL.AppendLine("INSERT INTO");

                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Notification " + DB_Com_Methods.WRLC() + "");
                    strSQL.AppendLine("(");
                    strSQL.AppendLine("	Customer_Name");
                    strSQL.AppendLine("	,Customer_ID");
                    strSQL.AppendLine("	,Corporate_Action");
                    strSQL.AppendLine("	,Event");
                    strSQL.AppendLine("	,Created_By");
                    strSQL.AppendLine("	,Created_At");
                    strSQL.AppendLine("	,Updated_At");
                    strSQL.AppendLine("	,Updated_By");
                    strSQL.AppendLine(")");
                    strSQL.AppendLine("VALUES");
                    strSQL.AppendLine("(");
                    // Calling ToString on a null property throws NullReferenceException, which the
                    // catch turns into a FaultException, so every written field must be non-null.
                    strSQL.AppendLine("	 '" + SqlText(dto[i].Customer_Name.ToString()) + "'");
                    strSQL.AppendLine("	,'" + SqlText(dto[i].Customer_ID.ToString()) + "'");
                    strSQL.AppendLine("	,'" + SqlText(dto[i].Corporate_Action.ToString()) + "'");
                    if ((dto[i].Event.ToString() != null || dto[i].Event.ToString() != ""))
                    {
                        strSQL.AppendLine(" , '" + SqlText(dto[i].Event.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine(", ''");
                    }

                    strSQL.AppendLine("	,'" + SqlText(dto[i].Created_By.ToString()) + "'");
                    // Created_At and Updated_At arrive as strings and are written as literals
                    // unchanged, so their text must be in a form the column accepts.
                    strSQL.AppendLine("	,'" + SqlText(dto[i].Created_At.ToString()) + "'");
                    strSQL.AppendLine("	,'" + SqlText(dto[i].Updated_At.ToString()) + "'");
                    strSQL.AppendLine("	,'" + SqlText(dto[i].Updated_By.ToString()) + "'");
                    strSQL.AppendLine("  )");

                    if (oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        flg = true;
                    }
                    else
                    {
                        flg = false;
                    }
                }
                return flg;

            }
            catch (Exception ex)
            {
                // Any failure, whether a null field or a database error on any row, surfaces as a
                // FaultException with the innermost message. Statements for rows before the
                // failure have already been sent to the database.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL?.Clear();
            }
        }
        #endregion

        #region Update Customer Notification
        /// <summary>
        /// Issues one UPDATE per element, matching the row by Customer_Name and Sr_No and rewriting
        /// every other column from the element. It stops at the first statement that ExecuteSQL
        /// reports as failed and returns false, leaving earlier statements already executed.
        /// Otherwise it returns i &gt; 0: true after a full run over a non-empty array, false for
        /// an empty one.
        /// </summary>
        internal bool DB_UpdateCustomerNotification(DC_Customer_Notification[] dto)
        {
            try
            {
                IFinIQDBFactory oFDFact = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oFDFact.GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                int i = 0;
                while (i < dto.Length)
                {

                    strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..");
                    strSQL.AppendLine("Customer_Notification " + DB_Com_Methods.WRLC() + "");
                    strSQL.AppendLine("SET");
                    // A name that is empty or whitespace only, such as "  ", is written as '',
                    // while the WHERE clause still matches the untrimmed value. A null name throws
                    // on Trim and ends as a FaultException.
                    if (dto[i].Customer_Name.Trim() != "")
                    {
                        strSQL.AppendLine("  Customer_Name = '" + SqlText(dto[i].Customer_Name.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  Customer_Name = ''");
                    }

                    if (dto[i].Customer_ID.ToString() != null)
                    {
                        strSQL.AppendLine("  ,Customer_ID = '" + SqlText(dto[i].Customer_ID.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  ,Customer_ID = ''");
                    }

                    if (dto[i].Corporate_Action.ToString() != null)
                    {
                        strSQL.AppendLine("  ,Corporate_Action = '" + SqlText(dto[i].Corporate_Action.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  ,Corporate_Action = ''");
                    }

                    if (dto[i].Event.ToString() != null)
                    {
                        strSQL.AppendLine("  ,Event = '" + SqlText(dto[i].Event.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  ,Event = ''");
                    }
                    

                    if (dto[i].Created_By.ToString() != null)
                    {
                        strSQL.AppendLine("  ,Created_By = '" + SqlText(dto[i].Created_By.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  ,Created_By = ''");
                    }

                    if (dto[i].Created_At.ToString() != null)
                    {
                        strSQL.AppendLine("  ,Created_At = '" + SqlText(dto[i].Created_At.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  ,Created_At = ''");
                    }

                    if (dto[i].Updated_At.ToString() != null)
                    {
                        strSQL.AppendLine("  ,Updated_At = '" + SqlText(dto[i].Updated_At.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  ,Updated_At = ''");
                    }

                    if (dto[i].Updated_By.ToString() != null)
                    {
                        strSQL.AppendLine("  ,Updated_By = '" + SqlText(dto[i].Updated_By.ToString()) + "'");
                    }
                    else
                    {
                        strSQL.AppendLine("  ,Updated_By = ''");
                    }

                

                    strSQL.AppendLine("WHERE");
                    strSQL.AppendLine("  Customer_Name = '" + SqlText(dto[i].Customer_Name.ToString()) + "'");
                    strSQL.AppendLine(" and  Sr_No = '" + SqlText(dto[i].Sr_No.ToString()) + "'");

                    if (oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        // The builder is reused across iterations, so it must be cleared before
                        // the next element's statement is appended, or the statements would run
                        // together.
                        strSQL.Clear();
                        i++;
                    }
                    else
                    {
                        return false;
                    }

                }
                return i > 0;
            }

            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();
            }
        }
        #endregion

        #region Fetch Event
        /// <summary>
        /// Lists every event name in event_master in ascending order. The empty parameter array
        /// matches a query with no placeholders. The column name Event_Name matches the contract
        /// property of the same name.
        /// </summary>
        public DataTable DB_Get_Event()
        {
            try
            {

                strSQL = new StringBuilder();
                IFinIQDBFactory oDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oDBFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = { };

                strSQL.AppendLine("select Event_Name ");
                strSQL.AppendLine(" FROM "+ PELRORIO_DBN.Instance().CommonDBName + "..event_master " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC()+ "");
                strSQL.AppendLine("order by Event_Name");
               
                return oConn.GetDataTable(strSQL.ToString(), oParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Fetch Event filtered
        /// <summary>
        /// Runs the same query as DB_Get_Event, narrowed to an exact Event_Name match, so it
        /// returns no rows or only rows with that name; a null argument compares against ''.
        /// </summary>
        public DataTable DB_Get_EventFilter(string Event_Name)
        {
            try
            {

                strSQL = new StringBuilder();
                IFinIQDBFactory oDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oConn = oDBFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = { };

                strSQL.AppendLine("select Event_Name ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..event_master " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine("where Event_Name = '"+ SqlText(Event_Name) + "' ");
                strSQL.AppendLine("order by Event_Name");

                return oConn.GetDataTable(strSQL.ToString(), oParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
