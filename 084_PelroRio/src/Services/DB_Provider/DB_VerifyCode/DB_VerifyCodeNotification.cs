/*
 * Reads and writes rows of a VerifyCodeNotificationDetails table and reads product codes and names
 * from a PRODUCT_CLASS table. Each method puts a database accessor from the factory into the
 * shared oConn field and clears it again in its finally block. Because of that clearing, the null
 * checks in the details read and the delete get a fresh accessor when they run after another
 * method has finished. Save and delete build their statements as text and run them in one
 * transaction: it is committed when execution reports success, and rolled back on a false result
 * or an exception.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.DB_Provider.DB_VerifyCode
{
    public class DB_VerifyCodeNotification
    {
        /// <summary>
        /// Used by the save and delete methods; the two read methods declare their own local
        /// builder with the same name.
        /// </summary>
        StringBuilder SQL;
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Gives text ready to sit between single quotes by doubling each quote, so a'b becomes
        /// a''b; a null value gives an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns the code and name of every PRODUCT_CLASS row whose Internal_Product_Class is FX,
        /// read through an accessor for the common database.
        /// </summary>
        internal DataTable DB_Read_Product_Name()
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PRODUCT_CODE ,PRODUCT_NAME FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..PRODUCT_CLASS ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Internal_Product_Class = 'FX' ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #region "Verify Code Message"
        /// <summary>
        /// Passing "ALL" leaves out the WHERE clause and returns every row; any other value returns
        /// only rows with that Event. The CASE expressions turn stored operator codes into words,
        /// so '&gt;=' comes back as 'Equal or more than' and an unknown code as an empty string.
        /// BS_Direction B and S become Buy and Sell, and any other value, null included, becomes
        /// Both.
        /// </summary>
        internal DataTable DB_Read_VerifyCodeNotification_Details(string Event)
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                IDbDataParameter[] oParam = new IDbDataParameter[1];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.AppendLine(" SELECT ID,Product_Type " +
                                ",Tenor_Check = CASE Tenor_Check " +
                                "WHEN '=' THEN 'Equal' " +
                                "WHEN '<>' THEN 'Not equal' " +
                                "WHEN '>' THEN 'More than' " +
                                "WHEN '>=' THEN 'Equal or more than' " +
                                "WHEN '<' THEN 'Less than' " +
                                "WHEN '<=' THEN 'Equal or less than' " +
                                "ELSE '' END " +
                                " ,Tenor_Type " +
                                " ,Event " +
                                " ,Status_Change_To " +
                                " ,BS_Direction = Case BS_Direction WHEN 'B' Then 'Buy' WHEN 'S' THEN 'Sell' else 'Both' END " +
                                " ,Reply_To " +
                                " ,Created_By " +
                                " ,Source_Channel" +
                                " FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..VerifyCodeNotificationDetails ").Append(DB_Com_Methods.WNLC());
                if (Event != "ALL")
                {
                    SQL.AppendLine(" WHERE Event =@Event  ");
                }
                // Ordering by ID returns rows in a stable sequence for display.
                SQL.AppendLine(" ORDER BY ID  ");
                oParam[0] = oConn.GetINParameter("@Event", Event, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region Save_VerifyCodeNotification_Details
        /// <summary>
        /// Builds a single batch holding one statement per row of SaveData and runs it in one
        /// transaction, so the rows are saved together or not at all. It returns true only after a
        /// commit. Created_At is set from the server clock in both branches, so an update also
        /// replaces it.
        /// </summary>
        public bool Save_VerifyCodeNotification_Details(DataTable SaveData)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The transaction is opened before the batch runs so that a failure part-way
                // through can be undone by the rollbacks below.
                oConn.BeginTransaction(OnErrorAction.DoNothing);

                for (int i = 0; i <= SaveData.Rows.Count - 1; i++)
                {
                    // The ID is compared as text, so a numeric 0 also matches. For example, a row
                    // with ID 0 becomes an INSERT, while a row with ID 12 becomes an UPDATE ending
                    // in WHERE ID = '12'.
                    if (SaveData.Rows[i]["ID"].ToString() == "0")
                    {
                        SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().DefinitionDBName + "..VerifyCodeNotificationDetails WITH (ROWLOCK) ");
                        SQL.AppendLine("(Product_Type ,Tenor_Check ,Tenor_Type ,Event ,Status_Change_To ,BS_Direction ,Reply_To ,Created_By,Created_At,Source_Channel )");
                        SQL.AppendLine(" Values (");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Product_Type"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Tenor_Check"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Tenor_Type"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Event"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Status_Change_To"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["BS_Direction"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Reply_To"]) + "' ,");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Created_By"]) + "' ,");
                        SQL.AppendLine(" GETDATE() ,");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Source_Channel"]) + "');");
                    }
                    else
                    {
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..VerifyCodeNotificationDetails WITH (ROWLOCK) ");
                        SQL.AppendLine("SET ");
                        SQL.AppendLine(" Product_Type = '" + SqlText(SaveData.Rows[i]["Product_Type"]) + "'");
                        SQL.AppendLine(", Event = '" + SqlText(SaveData.Rows[i]["Event"]) + "'");
                        SQL.AppendLine(", BS_Direction = '" + SqlText(SaveData.Rows[i]["BS_Direction"]) + "' ");
                        SQL.AppendLine(", Tenor_Check = '" + SqlText(SaveData.Rows[i]["Tenor_Check"]) + "' ");
                        SQL.AppendLine(", Tenor_Type = '" + SqlText(SaveData.Rows[i]["Tenor_Type"]) + "' ");
                        SQL.AppendLine(", Status_Change_To = '" + SqlText(SaveData.Rows[i]["Status_Change_To"]) + "' ");
                        SQL.AppendLine(", Reply_To = '" + SqlText(SaveData.Rows[i]["Reply_To"]) + "' ");
                        SQL.AppendLine(", Created_By = '" + SqlText(SaveData.Rows[i]["Created_By"]) + "' ");
                        SQL.AppendLine(", Created_At = GETDATE() ");
                        SQL.AppendLine(", Source_Channel = '" + SqlText(SaveData.Rows[i]["Source_Channel"]) + "' ");
                        SQL.AppendLine(" WHERE ID = '" + SqlText(SaveData.Rows[i]["ID"]) + "'; ");
                    }

                }
                    // The whole batch runs in one call. A true result commits every row's change,
                    // and a false result rolls all of them back.
                    if (oConn.ExecuteSQL(SQL.ToString()) == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction();
                        return false;
                    }

                
            }
            catch (Exception e)
            {
                // Undoes the open transaction before the exception is passed on to the caller.
                oConn.RollBackTransaction();
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region "Verify_Code_Notification_Delete"
        /// <summary>
        /// Deletes the row whose ID matches Verifyid inside its own transaction. It returns true
        /// after a commit and false after a rollback when execution reports failure.
        /// </summary>
        public bool Delete_VerifyCodeNotificationDtls(string Verifyid)
        {
            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor that is already set and otherwise opens one on the definition
                // database.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                SQL.AppendLine(" DELETE FROM VerifyCodeNotificationDetails WITH (ROWLOCK) ");
                SQL.AppendLine(" Where ID = '" + SqlText(Verifyid) + "' ");
                if (oConn.ExecuteSQL(SQL.ToString()) == true) 
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return false;
                }
            }
            
            catch (Exception e)
            {
                // Undoes the open transaction before the exception is passed on to the caller.
                oConn.RollBackTransaction();
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
    }
}
