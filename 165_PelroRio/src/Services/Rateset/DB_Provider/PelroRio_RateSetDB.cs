/*
 * Reads and writes rate-set rows in RATESET_MASTER of the common database, using IFINIQDBAccess
 * accessors obtained from PELRORIO_DB_FACTORY for the CommonDBName accessor. Listing and duplicate
 * checks see only rows with ActiveYN = 'Y'. Insert, update and delete each run in a transaction
 * that commits only when both the data statement and Get_Audit_Trail_Rateset_Master succeed;
 * otherwise it rolls back. Delete is soft: it sets ActiveYN to 'N' and keeps the row. The audit
 * method copies the master row's current values into Rateset_Master_Log with an operation code and
 * an old/new flag, so an update logs the row both before and after it changes. The methods in the
 * OLDRATESET region read all columns or delete a row outright, with no transaction or audit.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlTypes;
using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.Rateset.DB_Provider
{
    class PelroRio_RateSetDB
    {
        /// <summary>
        /// Returns the name, formatted creation time, creator and id of each active rate set,
        /// sorted by name.
        /// </summary>
        internal System.Data.DataTable Get_All_RateSet_Data()
        {
            System.Data.DataTable dt1 = new System.Data.DataTable("Get_All_RateSet_Data");
            System.Text.StringBuilder strSQLCommand = new System.Text.StringBuilder();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objFDB = null;
            objFDB = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            try
            {
                strSQLCommand.AppendLine(" SELECT RateSet_Name,");
                // CreatedAt is built as text. Style 13 is cut to its first 11 characters and its
                // spaces are replaced with '-', giving a dd-mon-yyyy date. Characters 13 to 20 of
                // the style 109 text give the hh:mi:ss time, whose hour may be space-padded. Its
                // last two characters add AM or PM with no space between.
                strSQLCommand.AppendLine(" REPLACE(CONVERT(VARCHAR(11), createdat, 13), ' ', '-') + ' '+Right(Left(convert(varchar(30), createdat, 109),20), 8)+ ''+Right(convert(varchar(30), createdat, 109), 2) AS CreatedAt,");
                strSQLCommand.AppendLine(" CreatedBy,");
                strSQLCommand.AppendLine(" RateSet_Id");
                strSQLCommand.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..RATESET_MASTER ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQLCommand.AppendLine(" WHERE ACTIVEYN = 'Y' ORDER BY RateSet_Name");

                // The table returned by GetDataTable replaces the empty named table created above.
                dt1 = objFDB.GetDataTable(strSQLCommand.ToString());

                return dt1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQLCommand = null;
                objFDB = null;
            }
        }
        
        /// <summary>
        /// To check whether the given data is already exists or not
        /// </summary>
        /// <param name="I_RateSet"></param>
        /// <returns></returns>
        internal bool Is_Duplicate(RatesetMaster_Get_Properties I_RateSet)
        {
            // Stays false when the accessor returns no table, so a null result counts as "not a
            // duplicate".
            bool is_duplicate = false;
            DataTable objPT = new DataTable("dt");
            StringBuilder Sqlcmd = new StringBuilder();
            IFINIQDBAccess objFDB;

            IDbDataParameter[] obj_DbPara = new IDbDataParameter[1];

            try
            {
                objFDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The name is passed as a parameter rather than placed in the SQL text.
                obj_DbPara[0] = objFDB.GetINParameter("@RateSet_Name", I_RateSet._rsName.ToString(), DbType.String);

                Sqlcmd.AppendLine(" SELECT RateSet_ID,Rateset_Name");
                Sqlcmd.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RATESET_MASTER").Append(DB_Com_Methods.WNLC());
                Sqlcmd.AppendLine(" WHERE ");
                // Only active rows are matched, so the name of a soft-deleted rate set can be used
                // again.
                Sqlcmd.AppendLine(" RateSet_Name=@RateSet_Name AND ACTIVEYN = 'Y'");

                objPT = objFDB.GetDataTable(Sqlcmd.ToString(), obj_DbPara);

                if (objPT != null)
                {
                    // Any matching active row, however many there are, counts as a duplicate.
                    if (objPT.Rows.Count > 0)
                    {
                        is_duplicate = true;
                    }
                    else
                    {
                        is_duplicate = false;
                    }
                }

                return is_duplicate;
            }
            catch (Exception ex)
            {
                is_duplicate = false;
                throw ex;
            }
            finally
            {
                Sqlcmd = null;
                objFDB = null;
            }
        }

        /// <summary>
        /// To insert into RateSet table
        /// </summary>
        /// <param name="I_RateSet"></param>
        /// <returns></returns>
        internal bool Insert_RateSet_Data(RatesetMaster_Get_Properties I_RateSet, string ip_address)
        {
            StringBuilder Sqlcmd = null;
            bool isInsert = false;
            long RateSet_Id = 0;
            bool tmpIsIdentityCol = false;
            IFINIQDBAccess objFDB;
            objFDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] obj_DbPara = new IDbDataParameter[4];

            try
            {
                // The transaction is opened before the next id is read, so the id lookup, the
                // insert and the audit row all fall inside it.
                objFDB.BeginTransaction(OnErrorAction.RollBack);

                // When RateSet_ID is an identity column, the database assigns the id and the
                // column and @intRateset_Id are left out of the INSERT. Otherwise the value from
                // GetNextValue is inserted explicitly.
                tmpIsIdentityCol = objFDB.IsIdentitySet("RateSet_Master", "RateSet_ID");
                RateSet_Id = DB_Com_Methods.GetNextValue(objFDB, "RateSet_Master", "RateSet_Id ");

                obj_DbPara[0] = objFDB.GetINParameter("@Name", I_RateSet._rsName.ToString(), DbType.String);
                obj_DbPara[1] = objFDB.GetINParameter("@Created_At", I_RateSet._rsCreatedAt.ToString(), DbType.String);
                obj_DbPara[2] = objFDB.GetINParameter("@Created_By", I_RateSet._rsCreatedBy.ToString(), DbType.String);
                // The id is sent as a string parameter like the other values; the database
                // converts it to the column's type.
                obj_DbPara[3] = objFDB.GetINParameter("@intRateset_Id", RateSet_Id.ToString(), DbType.String);

                Sqlcmd = new StringBuilder();
                Sqlcmd.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..RATESET_MASTER ").Append(DB_Com_Methods.WRLC()).Append(" ( ");
                if (!tmpIsIdentityCol)
                {
                    Sqlcmd.AppendLine("RateSet_ID,");
                }
                Sqlcmd.AppendLine("RateSet_Name,");
                Sqlcmd.AppendLine("CreatedAt,");
                Sqlcmd.AppendLine("CreatedBy,");
                Sqlcmd.AppendLine("ACTIVEYN )");
                Sqlcmd.AppendLine(" VALUES (");
                if (!tmpIsIdentityCol)
                {
                    Sqlcmd.AppendLine(" @intRateset_Id, ");
                }
                Sqlcmd.AppendLine(" @Name, ");
                Sqlcmd.AppendLine(" @Created_At,");
                Sqlcmd.AppendLine(" @Created_By, ");
                // New rows always start active.
                Sqlcmd.AppendLine(" 'Y' )");

                if (objFDB.ExecuteSQL(Sqlcmd.ToString(), obj_DbPara))
                {
                    // The "I" audit entry is keyed by the RateSet_Id computed above. It copies the
                    // row that was just inserted, which is why the audit runs after ExecuteSQL.
                    isInsert = Get_Audit_Trail_Rateset_Master("I", Convert.ToString(RateSet_Id), ip_address, I_RateSet);
                    if (isInsert)
                    {
                        objFDB.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        // An audit failure undoes the insert as well, so no rate set is left
                        // without its log entry.
                        objFDB.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    objFDB.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back the open transaction before it is rethrown to the
                // caller.
                objFDB.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                Sqlcmd = null;
                objFDB = null;
            }

        }

        /// <summary>
        /// To update RateSet table
        /// </summary>
        /// <param name="I_RateSet"></param>
        /// <returns></returns>
        internal bool Update_RateSet_Data(RatesetMaster_Get_Properties I_RateSet, string ip_address)
        {
            bool isUpdate;
            StringBuilder Sqlcmd = new StringBuilder();
            IFINIQDBAccess objFDB;
            IDbDataParameter[] obj_DbPara = new IDbDataParameter[2];

            objFDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                obj_DbPara[0] = objFDB.GetINParameter("@Name", I_RateSet._rsName.ToString(), DbType.String);
                obj_DbPara[1] = objFDB.GetINParameter("@RateSet_Id", I_RateSet._RS_Id.ToString(), DbType.String);

                // The transaction starts after the parameters are built and before either audit
                // entry is written.
                objFDB.BeginTransaction(OnErrorAction.RollBack);
                Sqlcmd.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RATESET_MASTER ").Append(DB_Com_Methods.WRLC()).Append("  Set ");
                Sqlcmd.AppendLine(" RateSet_Name = @Name");
                Sqlcmd.AppendLine(" WHERE RateSet_ID = @RateSet_Id");

                // The "UO" entry must be written before the UPDATE runs so that the log keeps the
                // row's old values. Running it later would record the new name twice.
                isUpdate = Get_Audit_Trail_Rateset_Master("UO", I_RateSet._RS_Id.ToString(), ip_address, I_RateSet);

                if (isUpdate)
                {
                    if (objFDB.ExecuteSQL(Sqlcmd.ToString(), obj_DbPara))
                    {
                        // The "UN" entry runs after the UPDATE, so it records the new name.
                        isUpdate = Get_Audit_Trail_Rateset_Master("UN", I_RateSet._RS_Id.ToString(), ip_address, I_RateSet);
                        if (isUpdate)
                        {
                            objFDB.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            objFDB.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        objFDB.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    objFDB.RollBackTransaction(true);
                    // isUpdate is false on this path, so this returns false like the other failure
                    // paths.
                    return isUpdate;
                }
            }
            catch (Exception ex)
            {
                objFDB.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                Sqlcmd = null;
                objFDB = null;
            }
        }

        /// <summary>
        /// To delete RateSet record from the RateSet table
        /// </summary>
        /// <param name="I_RateSet"></param>
        /// <returns></returns>
        internal bool Delete_RateSet_Data(RatesetMaster_Get_Properties I_RateSet, string ip_address)
        {
            StringBuilder Sqlcmd = new StringBuilder();
            StringBuilder strSQLUpdate = new StringBuilder();
            IFINIQDBAccess objFDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] obj_DbPara = new IDbDataParameter[1];
            try
            {
                obj_DbPara[0] = objFDB.GetINParameter("@RateSet_Id", I_RateSet._RS_Id.ToString(), DbType.String);

                objFDB.BeginTransaction(OnErrorAction.RollBack);

                Sqlcmd.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RATESET_MASTER ").Append(DB_Com_Methods.WRLC()).Append("  Set ");
                // Soft delete: the row stays but drops out of Get_All_RateSet_Data, Is_Duplicate
                // and DB_GetRateSet_Records.
                Sqlcmd.AppendLine(" ACTIVEYN = 'N'");
                Sqlcmd.AppendLine(" WHERE RateSet_ID =@RateSet_Id");

                if (objFDB.ExecuteSQL(Sqlcmd.ToString(), obj_DbPara))
                {
                    // The "D" entry is written after the flag change, so the logged row shows
                    // ActiveYN = 'N'.
                    bool audit_trail_flg = Get_Audit_Trail_Rateset_Master("D", I_RateSet._RS_Id.ToString(), ip_address, I_RateSet);
                    if (audit_trail_flg)
                    {
                        objFDB.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        objFDB.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    objFDB.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                objFDB.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                Sqlcmd = null;
                objFDB = null;
            }
        }

        /// <summary>
        /// log IUD operations for RateSet
        /// </summary>
        /// <param name="I_strOperation"></param>
        /// <param name="I_RateSet_Id"></param>
        /// <param name="ip_address"></param>
        /// <returns></returns>
        internal bool Get_Audit_Trail_Rateset_Master(string I_strOperation, string I_Rateset_Id, string ip_address, RatesetMaster_Get_Properties I_RateSet)
        {
            StringBuilder SQLUpdate = new StringBuilder();
            IFINIQDBAccess objDBAcces;
            IDbDataParameter[] obj_DbPara = new IDbDataParameter[6];

            try
            {
                objDBAcces = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string strOperation = null;
                string strOldNew = null;

                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strOperation = "I";
                        strOldNew = "N";
                        break;

                    case "UO":
                        strOperation = "U";
                        strOldNew = "O";
                        break;

                    case "D":
                        strOperation = "D";
                        strOldNew = "O";
                        break;
                    case "UN":
                        strOperation = "U";
                        strOldNew = "N";
                        break;
                }

                // A "UN" entry reuses the largest Sequence_Id already logged for this rate set, or
                // '1' if there is none. This gives it the same sequence number as the "UO" entry
                // written just before it in Update_RateSet_Data.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    SQLUpdate.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master_Log with (rowlock)");
                    SQLUpdate.AppendLine(" (Audit_ID,");
                    SQLUpdate.AppendLine(" Rateset_Id,Rateset_Name,CreatedAt,CreatedBy,ActiveYN,");
                    SQLUpdate.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    SQLUpdate.AppendLine(" SELECT");
                    // Audit_ID is one more than the largest Audit_ID in the whole log, or 1 when
                    // the log is empty.
                    SQLUpdate.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master_Log with (nolock)) Audit_ID,");
                    SQLUpdate.AppendLine(" Rateset_Id,Rateset_Name,CreatedAt,CreatedBy,ActiveYN,");
                    SQLUpdate.AppendLine(" @strIUDFlag,@strOldNewFlag, @CreatedBy,GetDate(),");
                    SQLUpdate.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    SQLUpdate.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master_Log with (nolock) Where Rateset_Id In (@I_Rateset_Id) )  , ");
                    SQLUpdate.AppendLine(" @ip_address  ");
                    // The values are copied from the master row as it stands now. The number of
                    // log rows written follows the number of master rows that match the id.
                    SQLUpdate.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master with (nolock) Where Rateset_Id In (@I_Rateset_Id)  ");
                }
                else
                {
                    SQLUpdate.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master_Log with (rowlock)");
                    SQLUpdate.AppendLine(" (Audit_ID,");
                    SQLUpdate.AppendLine(" Rateset_Id,Rateset_Name,CreatedAt,CreatedBy,ActiveYN,");
                    SQLUpdate.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    SQLUpdate.AppendLine(" SELECT");
                    SQLUpdate.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master_Log with (nolock)) Audit_ID,");
                    SQLUpdate.AppendLine(" Rateset_Id,Rateset_Name,CreatedAt,CreatedBy,ActiveYN,");
                    SQLUpdate.AppendLine(" @strIUDFlag,@strOldNewFlag, @CreatedBy,GetDate(),");
                    if (strOperation == "I" && strOldNew == "N")
                    {
                        // An insert starts the rate set's sequence at 1.
                        SQLUpdate.AppendLine("1,");
                    }
                    else
                    {
                        // "UO" and "D" take the Sequence_Id of the rate set's most recent log
                        // entry plus 1. For example, after an insert (sequence 1), an update
                        // writes "UO" with 2 and "UN" reuses 2, and a later delete writes 3.
                        SQLUpdate.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        SQLUpdate.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master_Log with (nolock) Where Rateset_Id  In (@I_Rateset_Id) Order By Audit_Action_At Desc )  , ");
                    }
                    SQLUpdate.AppendLine(" @ip_address  ");
                    SQLUpdate.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master with (nolock) Where Rateset_Id In (@I_Rateset_Id)  ");
                }

                obj_DbPara[0] = objDBAcces.GetINParameter("@strIUDFlag", strOperation, DbType.String);
                obj_DbPara[1] = objDBAcces.GetINParameter("@strOldNewFlag", strOldNew, DbType.String);
                obj_DbPara[2] = objDBAcces.GetINParameter("@I_Rateset_Id", I_Rateset_Id, DbType.String);
                obj_DbPara[3] = objDBAcces.GetINParameter("@ip_address", ip_address, DbType.String);
                // The rate set's _rsCreatedBy value is stored as Audit_Action_By.
                obj_DbPara[4] = objDBAcces.GetINParameter("@CreatedBy", I_RateSet._rsCreatedBy, DbType.String);

                return objDBAcces.ExecuteSQL(SQLUpdate.ToString(), obj_DbPara);
            }
            catch (Exception ex)
            {
                // Any exception is swallowed and reported as false. The insert, update and delete
                // methods treat false as an audit failure and roll back.
                return false;
            }
            finally
            {
                objDBAcces = null;
            }
        }

        #region "OLDRATESET"

        /// <summary>
        ///   En.F RateSet Master methods
        /// </summary>
        internal DataTable DB_GetRateSet_Records()
        {

            DataTable dtDetails = new DataTable("DB_GetRateSet_Records");
            string strSQLCommand = string.Empty;
            IFINIQDBAccess obDbAccess = null;

            try
            {
                obDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns every column of the active rows, sorted by name.
                strSQLCommand = "SELECT * ";
                strSQLCommand = strSQLCommand + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Master With (NOLOCK) WHERE ActiveYN = 'Y' ORDER BY RateSet_Name " ;
                dtDetails = obDbAccess.GetDataTable(strSQLCommand);
                return dtDetails;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQLCommand = null;
                obDbAccess = null;
            }
        }

        /// <summary>
        /// To remove selected rate set from database
        /// </summary>
        /// <param name="RateSetID"></param>
        /// <returns></returns>
        internal bool RemoveRateSetInfo(string RateSetID)
        {
            StringBuilder sbCmdText = new StringBuilder();
            IFINIQDBAccess objDBAcces = null;
            objDBAcces = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] obj_DbPara = new IDbDataParameter[1];

            try
            {
                // Permanently removes the row, with no transaction and no log entry, unlike the
                // soft delete in Delete_RateSet_Data.
                sbCmdText.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..RateSet_Master where RateSet_Id =@RateSetID");

                obj_DbPara[0] = objDBAcces.GetINParameter("@RateSetID", RateSetID, DbType.String);

                if (objDBAcces.ExecuteSQL(sbCmdText.ToString(), obj_DbPara))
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
                sbCmdText = null;
                objDBAcces = null;
            }
        }

        /// <summary>
        /// To get the details of the RateSetInfo from database
        /// </summary>
        /// <returns></returns>
        internal DataTable GetRateSetInfo()
        {
            IFINIQDBAccess objDBAcces = null;
            objDBAcces = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {

                // Returns all rows, including inactive ones, sorted by id.
                return objDBAcces.GetDataTable("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..RateSet_Master with (NOLOCK)  Order By  RateSet_Id");


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcces = null;
            }
        }
        #endregion

    }
}
