/*
 * Reads and writes Event_Master rows in the common database by building SQL text and running it
 * through a database accessor, and records each insert, update and delete in Event_Master_Log.
 * Text values are quote-escaped before they go inside SQL literals. Each public method creates the
 * shared accessor when it is null and sets it back to null in finally, so no accessor carries over
 * between calls. The insert/update/delete method manages transactions and calls the audit method,
 * which gets its own accessor and copies the affected row into the log with a computed audit id
 * and sequence number.
 */
using System;
using System.Data;
using System.Text;
using System.Xml.XPath;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using System.Xml.Serialization;
using PelroRio.DataContract.EventMasterContract;

namespace PelroRio.Services.EventMaster.DB_Provider
{
    class PelroRio_DB_EventMaster
    {
        /// <summary>
        /// Each method assigns this from the factory on first use and sets it back to null in its
        /// finally block.
        /// </summary>
        IFINIQDBAccess oDBAccessor = null;
        StringBuilder strSQL = null;

        /// <summary>
        /// Doubles every single quote so the text can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s; the caller adds the surrounding quotes.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            string strValue = Convert.ToString(value);
            return strValue == null ? strValue : strValue.Replace("'", "''");
        }

        #region Get Data

        internal DataTable GetEventMasterData(string I_strSearch)
        {
            strSQL = new StringBuilder();
            try
            {
                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The search is trimmed, escaped and wrapped in % wildcards, so 'AB ' matches any
                // Event_Code containing AB, such as XABY; results are sorted by Event_Code. A null
                // search throws on Trim.
                strSQL.AppendLine(" SELECT Event_Code,Event_Name,EVENT_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master WITH(NOLOCK) Where Event_Code Like '%" + EscapeSqlValue(I_strSearch.Trim()) + "%' order by Event_Code");

                return oDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex) { throw ex; }
            finally { oDBAccessor = null; }
        }
        #endregion

        /// <summary>
        /// Returns true when at least one Event_Master row has I_strFieldName equal to the
        /// upper-cased, trimmed value, optionally narrowed by an extra condition and by entity id.
        /// </summary>
        internal bool DB_IsValueExist(string I_strFieldName, string I_strFieldValue = "", string I_strWhereCond = "", long I_EntityId = 0, bool IsMultiEntityEnabled = false)
        {
            bool blnExist = false;
            strSQL = new StringBuilder();
            DataTable dt = null;
            try
            {
                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The lookup runs inside a transaction that is committed when a row is found and
                // rolled back when none is.
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                strSQL = new StringBuilder();
                // The field name and the where condition are appended verbatim, and only the value
                // is escaped. For field Event_Code, value ' ab ' and condition Event_Id <> 5, the
                // text ends WHERE  Event_Code = 'AB' AND Event_Id <> 5.
                if (!string.IsNullOrEmpty(I_strWhereCond.ToString().Trim()))
                {
                    if (I_strWhereCond.Length > 0)
                    {
                        #region If Additional Where Condition Present use it
                        strSQL.Append("SELECT ")
                            .Append(I_strFieldName)
                            .Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Master WITH(NOLOCK) WHERE  ")
                            .Append(I_strFieldName)
                            .Append(" = '")
                            .Append(EscapeSqlValue(I_strFieldValue.ToUpper().Trim()))
                            .Append("' AND ")
                            .Append(I_strWhereCond);
                        #endregion
                    }
                }
                else
                {
                    #region if Additional Condition not Present then use only a Field Name and Value
                    strSQL.Append("SELECT ")
                        .Append(I_strFieldName)
                        .Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Master WITH(NOLOCK) WHERE ")
                        .Append(I_strFieldName)
                        .Append(" = '")
                        .Append(EscapeSqlValue(I_strFieldValue.ToUpper().Trim()))
                        .Append("'");
                    #endregion
                }
                // The entity filter is added only when multi-entity mode is on and the id is
                // non-zero; with id 0 the check spans all entities.
                if (IsMultiEntityEnabled && I_EntityId != 0)
                {
                    strSQL.Append(" AND CM_Entity_Id = '")
                        .Append(I_EntityId)
                        .Append("'");
                }
                dt = oDBAccessor.GetDataTable(strSQL.ToString());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        #region If Value Exist
                        blnExist = true;
                        oDBAccessor.CommitTransaction(OnErrorAction.RollBack);
                        #endregion
                    }
                    else
                    {
                        #region If Value Not Exist
                        blnExist = false;
                        oDBAccessor.RollBackTransaction();
                        #endregion
                    }
                }

                return blnExist;
            }
            catch (Exception ex)
            {
                blnExist = false;
                oDBAccessor.RollBackTransaction();
                throw (ex);
            }
            finally { oDBAccessor = null; }
        }

        #region Insert Update
        /// <summary>
        /// Dispatches on strMode: Insert uses only the first array element, while Update and Delete
        /// process every element, each in its own transaction. The result is the last audit call's
        /// bool. An unrecognised mode matches no case and returns false.
        /// </summary>
        internal bool DB_InsertUpdateDelete_Event_Master(string strMode, string UserID, string IP, PelroRio_EventMasterContract[] I_udtEvent_Master)
        {
            strSQL = new StringBuilder();

            int intMaxId = 0;
            bool bln = false;
            try
            {
                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                PelroRio_EventMasterContract udtEvent_Master = new PelroRio_EventMasterContract();
                switch (strMode)
                {
                    case "Insert":

                        udtEvent_Master = I_udtEvent_Master[0];

                        oDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                        // The next id is the current maximum plus one, and ISNULL makes it 1 for
                        // an empty table; with a maximum of 41 the new row gets 42.
                        strSQL.Append("SELECT ISNULL(MAX(Event_Id),0)+1 FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Master  with (nolock) ");

                        intMaxId = oDBAccessor.ExecuteIntegerScalar(strSQL.ToString());
                        strSQL = new StringBuilder();
                        strSQL.Append("Insert InTo ").Append(PELRORIO_DBN.Instance().CommonDBName)
                              .Append("..Event_Master with (rowlock) ");
                        strSQL.Append("(");

                        // When IsIdentitySet returns false, the computed id is written explicitly;
                        // when it returns true, Event_Id is left out. The same check runs for both
                        // the column list and the value list so the two stay aligned.
                        if (!oDBAccessor.IsIdentitySet("Event_Master", "Event_Id"))
                        {
                            strSQL.Append("Event_Id,");
                        }
                        strSQL.Append("Event_Code,Event_Name,Created_At,Created_By) Values ( ");
                        if (!oDBAccessor.IsIdentitySet("Event_Master", "Event_Id"))
                        {
                            strSQL.Append(intMaxId).Append(",");
                        }
                        strSQL.Append("'").Append(EscapeSqlValue(udtEvent_Master.EventCode)).Append("',")
                              .Append("'").Append(EscapeSqlValue(udtEvent_Master.EventName)).Append("', ");

                        strSQL.Append("getDate(),'").Append(EscapeSqlValue(UserID)).Append("')");

                        oDBAccessor.ExecuteSQL(strSQL.ToString());

                        // The insert is logged under the computed id, and the commit happens only
                        // when the audit insert reports success.
                        bln = Get_Audit_Trail_Event_Master("I", Convert.ToString(intMaxId), UserID, IP);
                        if (bln == true)
                        {
                            oDBAccessor.CommitTransaction(OnErrorAction.RollBack);
                        }


                        break;

                    case "Update":

                        foreach (PelroRio_EventMasterContract udtEvent_Master2 in I_udtEvent_Master)
                        {
                            oDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                            // The old-state ('UO') entry is written before the UPDATE, while
                            // Event_Master still holds the previous values that the audit copies.
                            bln = Get_Audit_Trail_Event_Master("UO", Convert.ToString(udtEvent_Master2.EventId), UserID, IP);
                            if (bln == true)
                            {
                                oDBAccessor.CommitTransaction(OnErrorAction.RollBack);
                            }
                            strSQL = new StringBuilder();
                            strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                    .Append("..Event_Master with (rowlock) Set ");

                            strSQL.Append("Event_Code = '").Append(EscapeSqlValue(udtEvent_Master2.EventCode)).Append("', ");
                            strSQL.Append("Event_Name = '").Append(EscapeSqlValue(udtEvent_Master2.EventName)).Append("', ");
                            // An update stamps Acknowledge_By and Acknowledge_At with the acting
                            // user and the server time; the Created_* columns are left unchanged.
                            strSQL.Append("Acknowledge_By = '").Append(EscapeSqlValue(UserID)).Append("', ");
                            strSQL.Append("Acknowledge_At = ").Append("getDate()").Append(" ");

                            strSQL.Append(" Where Event_Id=").Append(udtEvent_Master2.EventId);
                            oDBAccessor.ExecuteSQL(strSQL.ToString());
                            // After the UPDATE, the new-state ('UN') snapshot is logged, so each
                            // edited row gets an old and a new log entry.
                            bln = Get_Audit_Trail_Event_Master("UN", Convert.ToString(udtEvent_Master2.EventId), UserID, IP);

                            if (bln == true)
                            {
                                oDBAccessor.CommitTransaction(OnErrorAction.RollBack);
                            }
                        }
                        break;

                    case "Delete":

                        foreach (PelroRio_EventMasterContract udtEvent_Master1 in I_udtEvent_Master)
                        {
                            oDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                            // Logging comes before the DELETE because the audit copies the row out
                            // of Event_Master, and the row would be gone afterwards.
                            bln = Get_Audit_Trail_Event_Master("D", Convert.ToString(udtEvent_Master1.EventId), UserID, IP);
                            if (bln == true)
                            {
                                oDBAccessor.CommitTransaction(OnErrorAction.RollBack);
                            }

                            strSQL = new StringBuilder();
                            strSQL.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                    .Append("..Event_Master  ");
                            strSQL.Append(" Where Event_Id=").Append(udtEvent_Master1.EventId);

                            oDBAccessor.ExecuteSQL(strSQL.ToString());

                            oDBAccessor.CommitTransaction(OnErrorAction.RollBack);
                        }
                        break;
                }
                return bln;
            }
            catch (Exception ex)
            {
                // Any error rolls back the transaction and rethrows. An empty array in Insert mode
                // also lands here, because element 0 does not exist.
                oDBAccessor.RollBackTransaction();
                throw ex;
            }
            finally { oDBAccessor = null; }
        }
        #endregion

        #region Audit Trail Event Master
        /// <summary>
        /// Copies the Event_Master row matching I_Event_Id into Event_Master_Log with one INSERT
        /// ... SELECT. The log row is tagged with the operation, old/new flag, user, server time,
        /// sequence number and IP, and the method returns the accessor's result.
        /// </summary>
        internal bool Get_Audit_Trail_Event_Master(string I_strOperation, string I_Event_Id, string UserID, string IP)
        {
            IFINIQDBAccess oDBAccessor;
            IDbDataParameter[] IDp = new IDbDataParameter[6];
            oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                string strIUDFlag = "";
                string strOldNewFlag = "";
                string strSQL = "";
                #region switch case block
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                }
                #endregion

                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    #region Update Audit Trail Records
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master_Log with (rowlock) ";
                    strSQL += " (Audit_ID,";
                    strSQL += " Event_Id,Event_Code,Event_Name,Created_By,Created_At,Acknowledge_By,Acknowledge_At,";
                    strSQL += " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strSQL += " SELECT";
                    // Audit_ID is the log-wide maximum plus one, or 1 when the log is empty.
                    strSQL += " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master_Log with (nolock) ) Audit_ID,";
                    strSQL += " Event_Id,Event_Code,Event_Name,Created_By,Created_At,Acknowledge_By,Acknowledge_At,";

                    strSQL += " @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),";
                    // The new-state entry reuses the event's current maximum Sequence_ID, so it
                    // shares the number given to the old-state entry written just before it.
                    strSQL += " (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END";
                    strSQL += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master_Log  with (nolock) Where Event_Id In (@I_Event_Id) )  , ";
                    strSQL += " @IP";
                    strSQL += " From " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master  with (nolock) Where Event_Id In (@I_Event_Id) ";
                    #endregion
                }
                else
                {
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master_Log with (rowlock) ";
                    strSQL += " (Audit_ID,";
                    strSQL += " Event_Id,Event_Code,Event_Name,Created_By,Created_At,Acknowledge_By,Acknowledge_At,";
                    strSQL += " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strSQL += " SELECT";
                    strSQL += " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master_Log with (nolock) ) Audit_ID,";
                    strSQL += " Event_Id,Event_Code,Event_Name,Created_By,Created_At,Acknowledge_By,Acknowledge_At,";
                    strSQL += " @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),";
                    // An insert starts an event's sequence at 1, while UO and D take the latest
                    // entry's Sequence_ID plus one. Tracing one event: the insert logs 1, an
                    // update logs UO as 2 and UN as 2, and a later delete logs 3.
                    if (strIUDFlag == "I" & strOldNewFlag == "N")
                    {
                        strSQL += "1,";
                    }
                    else
                    {
                        strSQL += " (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ";
                        strSQL += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master_Log  with (nolock) Where Event_Id  In (@I_Event_Id) Order By Audit_Action_At Desc )  , ";
                    }
                    strSQL += " @IP";
                    strSQL += " From " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master  with (nolock) Where Event_Id In (@I_Event_Id)  ";
                }

                #region Database Input Parameters
                // The flags, user, IP and id are bound as string parameters rather than
                // concatenated. The id parameter is used both to select the row and in the
                // sequence subquery.
                IDp[0] = oDBAccessor.GetINParameter("@strIUDFlag", strIUDFlag, System.Data.DbType.String);
                IDp[1] = oDBAccessor.GetINParameter("@strOldNewFlag", strOldNewFlag, System.Data.DbType.String);
                IDp[2] = oDBAccessor.GetINParameter("@UserID", UserID, System.Data.DbType.String);
                IDp[3] = oDBAccessor.GetINParameter("@IP", IP, System.Data.DbType.String);
                IDp[4] = oDBAccessor.GetINParameter("@I_Event_Id", I_Event_Id, System.Data.DbType.String);
                #endregion

                return oDBAccessor.ExecuteSQL(strSQL.ToString(), IDp);
            }
            catch (Exception ex)
            {
                // Wraps the failure in a new Exception whose message puts this method's name
                // before the original message.
                throw new Exception("Error while : Get_Audit_Trail_Event_Master : " + ex.Message);
            }

        }
        #endregion

    }
}
