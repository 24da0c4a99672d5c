/*
 * Reads and maintains the rows that map entities to languages in the common database, and writes
 * an audit log row for each change. The read methods build SQL text in the shared strSQL field and
 * return a DataTable, or null if anything throws. The insert, update and delete methods run each
 * change in its own transaction on objDBAccessor and call Get_Audit_Trail_EntityLanguageMap around
 * the change. A logged row is copied from entity_language_map itself, so an insert is logged after
 * it runs, while updates and deletes log their old image before the change. Every public method
 * resets objDBAccessor to null in its finally block, so each call gets a new accessor from the
 * factory.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.EntityLanguageMapping;
using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.EntityLanguageMapping.DB_Provider
{
    class PelroRio_DB_EntityLanguageMapping
    {
        /// <summary>
        /// Holds the SQL text being built. Every method makes a new builder before use, so no text
        /// carries over between calls.
        /// </summary>
        System.Text.StringBuilder strSQL;
        /// <summary>
        /// Created on first use by each method and set back to null in each method's finally block,
        /// so it never outlives a single call.
        /// </summary>
        PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccessor = null;

        #region"EntityLanguageMapping"

        /// <summary>
        /// Returns entity/language mapping rows joined with the entity and language names, ordered
        /// by entity name then language name. Returns null on any exception, including a null
        /// EntityName, which throws at ToUpper.
        /// </summary>
        internal System.Data.DataTable DB_Get_EntityLanguageMap_Data(string EntityName,string I_Language,string UserID, Boolean flagActive,int I_Entity_Id=0, int I_Language_Id = 0)
        {
            Boolean flag = false;

            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Entity ids 0 to 3 set flag, which later picks the branch that adds no entity
                // filter. Any other id filters on that exact entity id.
                if(I_Entity_Id == 0 || I_Entity_Id == 1 || I_Entity_Id == 2 || I_Entity_Id == 3)
                    {
                        flag = true;
                    }
                else{
                    flag = false;
                    }

               //--Show all the Entities and Language
                if (EntityName.ToUpper() == "SYSADM")
                {
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append(strSQL).Append("select a.entity_name, b.language_name, c.entity_id, c.language_id, ");
                    // Style 13 is truncated to 11 characters, which leaves the day, month name and
                    // year. Its spaces become dashes, and style 8 adds the hh:mi:ss time, giving
                    // "dd-mon-yyyy hh:mi:ss".
                    strSQL.Append("REPLACE(CONVERT(varchar(11),c.created_at,13),' ','-')+' '+ CONVERT(VARCHAR(8), c.created_at, 8) as created_at,c.created_by ");
                    strSQL.Append("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_master a with (nolock) , ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                          .Append("..language_master b with (nolock) , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_language_map c  with (nolock) ");
                    strSQL.Append("Where a.ENTITY_ID = c.ENTITY_ID And b.LANGUAGE_ID = c.LANGUAGE_ID ");
                }
                else 
                {
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append("select a.entity_name, b.language_name, c.entity_id, c.language_id, ");
                    strSQL.Append("REPLACE(CONVERT(varchar(11),c.created_at,13),' ','-')+' '+ CONVERT(VARCHAR(8), c.created_at, 8) as created_at,c.created_by ");
                    strSQL.Append("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_master a with (nolock) , ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                          .Append("..language_master b with (nolock) , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_language_map c  with (nolock) ");
                    strSQL.Append("Where a.ENTITY_ID = c.ENTITY_ID And b.LANGUAGE_ID = c.LANGUAGE_ID ");
                    strSQL.Append("and c.entity_id in (select entity_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..entity_member_map where member_id=@UserID) ");
                }

                // The extra filters apply only when flagActive is true; otherwise all rows allowed
                // by the branch above come back. With flag false, I_Language_Id 0 and no language
                // name, the rows are narrowed to the one entity id. For example, I_Entity_Id 7
                // appends " and C.entity_id=7".
                if (flag == false & I_Language_Id == 0 & string.IsNullOrEmpty(I_Language) & flagActive)
                {
                    strSQL.Append(" and C.entity_id=").Append((+I_Entity_Id).ToString() + "  ");
                }

                else if((flag == false & I_Language_Id == 0 & !string.IsNullOrEmpty(I_Language) & flagActive))
                {
                    strSQL.Append(" and C.entity_id=").Append(I_Entity_Id).Append("  And B.Language_Name like @I_Language ");
                }
                else if (flag == true & !string.IsNullOrEmpty(I_Language) & flagActive)
                {
                    strSQL.Append("  And B.Language_Name like @I_Language ");
                }
                else if ((flag == false & I_Language_Id != 0 & !string.IsNullOrEmpty(I_Language) & flagActive))
                {
                    strSQL.Append(" and C.entity_id=").Append(I_Entity_Id).Append("  And B.Language_Name like @I_Language   ");
                }

                strSQL.Append("order by a.entity_name, b.language_name ");

                // Slot 0 is filled only when I_Language is not null, and slot 1 always carries
                // @UserID, even in the SYSADM branch whose SQL never uses it.
                IDbDataParameter[] InParam = new IDbDataParameter[2];
                if(I_Language !=null)
                {
                InParam[0] = objDBAccessor.GetINParameter("@I_Language", I_Language,DbType.String);
                }
                InParam[1] = objDBAccessor.GetINParameter("@UserID", UserID, DbType.String);

                return objDBAccessor.GetDataTable(strSQL.ToString(), InParam);
            }
            catch (System.Exception ex)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns every language name and id, sorted by name, or null if the query throws.
        /// </summary>
        internal System.Data.DataTable DB_Get_Language_Data()
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new System.Text.StringBuilder();
                strSQL.Append("select Language_Name, Language_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Language_Master  with (nolock) ");
                strSQL.Append(" Order by Language_Name ");

                return objDBAccessor.GetDataTable(strSQL.ToString());

                    }
            catch (System.Exception ex)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Converts I_AppMode to a number. 0 inserts the first array element as a new mapping, and
        /// 1 updates every element in turn. Any other value changes nothing and returns false.
        /// Returns false on any exception, including an empty array in mode 0 or a language id that
        /// Convert.ToInt16 cannot parse in mode 1.
        /// </summary>
        internal bool DB_InsertUpdate_Entity_Language_Map(AppMode I_AppMode, string UserID, string IP, Entity_Language_Map[] I_udtEntity_Language_Map)
        {
            int I = 0;
            bool result = false;
            int Ext = Convert.ToInt16(I_AppMode);

            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                switch (Ext)
                {
                    case 0:
                        // Only element 0 is inserted; any further array elements are ignored in
                        // this mode.
                        objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                        strSQL = new System.Text.StringBuilder();
                        strSQL.Append("Insert InTo ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Language_Map with (rowlock) ");
                        strSQL.Append("(Entity_Id, Language_Id,Created_At,Created_By) Values ( ");
                        strSQL.Append("").Append("@New_Entity_Id").Append(",").Append("@New_Language_Id").Append(", ");
                        strSQL.Append("getDate()," ).Append("@UserID").Append(")");
                        
                        IDbDataParameter[] InParam = new IDbDataParameter[3];
                        InParam[0] = objDBAccessor.GetINParameter("@New_Entity_Id", I_udtEntity_Language_Map[0].New_Entity_Id.ToString().Trim(), DbType.String);
                        InParam[1] = objDBAccessor.GetINParameter("@New_Language_Id", I_udtEntity_Language_Map[0].New_Language_Id, DbType.String);
                        InParam[2] = objDBAccessor.GetINParameter("@UserID", UserID, DbType.String);
                                                                   
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(),InParam))
                        {
                            // The audit row is selected from entity_language_map, so it can only
                            // be written after the insert has created the row. The insert is
                            // committed only if that audit write also returns true.
                            result = Get_Audit_Trail_EntityLanguageMap(UserID, "I", IP, I_udtEntity_Language_Map[0].New_Entity_Id.Trim(), I_udtEntity_Language_Map[0].New_Language_Id.Trim());
                            if (result)
                            {
                                objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                            return false;
                        }
                        break;

                    case 1:
                        // Each element runs in its own transaction. If element 3 fails, elements 0
                        // to 2 stay committed and the method returns false at that point. An empty
                        // array skips the loop and returns the initial false.
                        for (I = 0; I <= I_udtEntity_Language_Map.Length - 1; I++)
                        {
                            objDBAccessor.BeginTransaction(OnErrorAction.RollBack); 
                            strSQL = new System.Text.StringBuilder();

                            strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Language_Map with (rowlock) Set ");
                            strSQL.AppendLine("Entity_Id = @New_Entity_Id, ");
                            strSQL.AppendLine("Language_Id = @New_Language_Id  ");
                            // The row is found by its current ids (Entity_Id, Language_Id) and
                            // rewritten with the New_ ids, so both old and new values must be set
                            // on each element.
                            strSQL.AppendLine(" Where Entity_Id=@Entity_Id ");
                            strSQL.AppendLine(" And Language_Id=@Language_Id ");

                            IDbDataParameter[] InParam2 = new IDbDataParameter[4];
                            InParam2[0] = objDBAccessor.GetINParameter("@New_Entity_Id", I_udtEntity_Language_Map[I].New_Entity_Id.ToString().Trim(), DbType.String);
                            InParam2[1] = objDBAccessor.GetINParameter("@New_Language_Id", I_udtEntity_Language_Map[I].New_Language_Id, DbType.String);
                            InParam2[2] = objDBAccessor.GetINParameter("@Entity_Id", I_udtEntity_Language_Map[I].Entity_Id.ToString(), DbType.String);
                            InParam2[3] = objDBAccessor.GetINParameter("@Language_Id", I_udtEntity_Language_Map[I].Language_Id, DbType.String);

                                 // The "UO" audit runs before the update so that the log copies
                                 // the row while it still has its old ids. Running it after the
                                 // update would find no row for the old pair.
                                 result = Get_Audit_Trail_EntityLanguageMap(UserID, "UO", IP, I_udtEntity_Language_Map[I].Entity_Id.ToString().Trim(), I_udtEntity_Language_Map[I].Language_Id.Trim());
                                 if (result)
                                 {
                                     if (objDBAccessor.ExecuteSQL(strSQL.ToString(),InParam2))
                                     {
                                         // The "UN" audit runs after the update and reads the row
                                         // under its new ids. The extra arguments pass I_UO "UO"
                                         // and the old entity and language ids, so its Sequence_Id
                                         // is taken from the old pair's latest log entry and both
                                         // halves of the update share one sequence number.
                                         result = Get_Audit_Trail_EntityLanguageMap(UserID, "UN", IP, I_udtEntity_Language_Map[I].New_Entity_Id, I_udtEntity_Language_Map[I].New_Language_Id, "UO", I_udtEntity_Language_Map[I].Entity_Id, Convert.ToInt16(I_udtEntity_Language_Map[I].Language_Id));
                                         if (result)
                                         {
                                             objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                         }
                                         else
                                         {
                                             objDBAccessor.RollBackTransaction(true);
                                             return result;
                                         }
                                     }
                                     else
                                     {
                                         objDBAccessor.RollBackTransaction(true);
                                         return false;
                                     }
                                 }
                                 else
                                 {
                                     objDBAccessor.RollBackTransaction(true);
                                     return false;
                                 }
                        }
                        break;
                }
                    // After a full pass, this holds the audit result of the last element only,
                    // because every earlier failure has already returned false.
                    return result;
                
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Deletes one or more mappings given as comma-separated id lists that are paired by
        /// position. For example, "5,7" and "1,2" delete (5,1) and then (7,2), each in its own
        /// transaction. A language list shorter than the entity list throws when its index runs
        /// out, and the method returns false. An empty string still gives one empty id and one
        /// delete attempt.
        /// </summary>
        internal bool DB_Delete_EntityLanguageMap_Data(string I_Entity_Id, string I_Language_Id, string UserID, string IP)
        {
            string[] I_Entity_Id_Array = new string[I_Entity_Id.Split().Length];
            string[] I_Language_Id_Array = new string[I_Language_Id.Split().Length];
            
            int I = 0;
            bool result = false;

            try
            {
                // These comma splits replace the arrays allocated above, so only they decide how
                // many pairs are processed.
                I_Entity_Id_Array = I_Entity_Id.Split(',');
                I_Language_Id_Array = I_Language_Id.Split(',');
               
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (I = 0; I <= I_Entity_Id_Array.Length - 1; I++)
                {
                    objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                    strSQL = new System.Text.StringBuilder();
                    strSQL.Append("Delete From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Language_Map with (rowlock)");
                    strSQL.Append(" Where Entity_Id = @myarray And Language_Id=@myarray1 ");

                    // The "D" audit runs before the delete because it copies the row from
                    // entity_language_map. Once the row is gone, there is nothing left to log.
                    result = Get_Audit_Trail_EntityLanguageMap(UserID, "D", IP, I_Entity_Id_Array[I], I_Language_Id_Array[I]);

                    IDbDataParameter[] InParam = new IDbDataParameter[3];
                    InParam[0] = objDBAccessor.GetINParameter("@myarray", I_Entity_Id_Array[I], DbType.String);
                    InParam[1] = objDBAccessor.GetINParameter("@myarray1", I_Language_Id_Array[I], DbType.String);


                    // The delete runs only when the audit returned true, and both are committed
                    // together. A failed audit or delete rolls back that pair and stops, leaving
                    // earlier pairs committed.
                    if (result)
                    {
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), InParam))
                        {
                            objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        objDBAccessor.RollBackTransaction(true);
                        return false;
                    }
                }

                // Holds the audit result of the last pair; a successful run reaches here only with
                // true.
                return result;
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Copies the current entity_language_map row(s) for I_Entity_Id/I_Language_Id into
        /// entity_language_map_log, with the operation type, old/new flag, user, time, sequence and
        /// IP. It gets its own accessor from the factory rather than objDBAccessor. Any exception
        /// is rethrown with the message prefixed, and the callers' catch blocks then return false.
        /// </summary>
        internal bool Get_Audit_Trail_EntityLanguageMap(string UserID, string I_strOperation, string IP, string I_Entity_Id, string I_Language_Id, string I_UO = "", int I_PreImg_Entity_Id = 0, int I_PreImg_Language_Id = 0)
        {
            IFINIQDBAccess objDB;

            IDbDataParameter[] InParam = new IDbDataParameter[7];
            try
            {
                string strIUDType;
                string strOldNewFlag;

                string strQuery2;

                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strIUDType = "";
                strOldNewFlag = "";

                switch (I_strOperation.Trim().ToUpper())
                {
                    case "I":
                        strIUDType = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDType = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDType = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDType = "U";
                        strOldNewFlag = "N";
                        break;
                }

                strQuery2 = "";
                // "UN" reuses an existing sequence number instead of starting a new one, so the
                // new image of an update lines up with the old image logged just before it.
                if (I_strOperation.Trim().ToUpper() == "UN")
                {
                    strQuery2 = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map_log with (rowlock) ";
                    strQuery2 += " (Audit_ID,";
                    strQuery2 += " Entity_Id,Language_Id,Created_At,Created_By,";
                    strQuery2 += " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strQuery2 += " SELECT";
                    // Audit_ID is the table's highest Audit_ID plus one, or 1 when the log is
                    // empty. For example, a maximum of 41 gives 42.
                    strQuery2 += " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map_log with (nolock) ) Audit_ID,";
                    strQuery2 += " Entity_Id,Language_Id,Created_At,Created_By,";
                    strQuery2 += " @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),";
                    // With I_UO "UO", the sequence is the highest Sequence_ID logged for the
                    // pre-image pair. For example, if the "UO" row just written for entity 5 and
                    // language 1 got sequence 4, the "UN" row also gets 4. Otherwise the lookup
                    // uses the current pair's ids.
                    if (I_UO == "UO")
                    {
                        strQuery2 += " (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END";
                        strQuery2 += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map_log  with (nolock) Where Entity_Id In (" + I_PreImg_Entity_Id.ToString() + ") And Language_Id In (@I_PreImg_Language_Id) )  , ";
                    }
                    else
                    {
                        strQuery2 += " (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END";
                        strQuery2 += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map_log  with (nolock) Where Entity_Id In (@I_Entity_Id) And Language_Id In (@I_Language_Id) )  , ";
                    }
                    strQuery2 += " @IP";
                    // INSERT ... SELECT writes one log row for each map row that matches the pair,
                    // and it is the map row's own Created_At and Created_By that are logged.
                    strQuery2 += " From " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map "; strQuery2 += " with (nolock) Where Entity_Id In (@I_Entity_Id) And Language_Id In (@I_Language_Id)  ";
                }
                else
                {
                    strQuery2 = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map_log with (rowlock) ";
                    strQuery2 += " (Audit_ID,";
                    strQuery2 += " Entity_Id,Language_Id,Created_At,Created_By,";
                    strQuery2 += " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strQuery2 += " SELECT";
                    strQuery2 += " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map_log with (nolock) ) Audit_ID,";
                    strQuery2 += " Entity_Id,Language_Id,Created_At,Created_By,";
                    strQuery2 += " @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),";

                    // An insert always starts its sequence at 1.
                    if (strIUDType == "I" & strOldNewFlag == "N")
                    {
                        strQuery2 += "1,";
                    }
                    else
                    {
                        // "UO" and "D" take the Sequence_ID of the pair's most recent log row,
                        // ordered by Audit_Action_At, plus one. For example, a last sequence of 3
                        // gives 4.
                        strQuery2 += " (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ";
                        strQuery2 += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map_log  with (nolock) Where Entity_Id In (@I_Entity_Id) And Language_Id In (@I_Language_Id) Order By Audit_Action_At Desc )  , ";
                    }
                    strQuery2 += " @IP";
                    strQuery2 += " From " + PELRORIO_DBN.Instance().CommonDBName + "..entity_language_map "; strQuery2 += " with (nolock) Where Entity_Id In (@I_Entity_Id) And Language_Id In (@I_Language_Id) ";
                }

                InParam[0] = objDB.GetINParameter("@strIUDFlag", strIUDType, System.Data.DbType.String);
                InParam[1] = objDB.GetINParameter("@strOldNewFlag", strOldNewFlag, System.Data.DbType.String);
                InParam[2] = objDB.GetINParameter("@UserID", UserID, System.Data.DbType.String);
                InParam[3] = objDB.GetINParameter("@IP", IP, System.Data.DbType.String);
                InParam[4] = objDB.GetINParameter("@I_Language_Id", I_Language_Id, System.Data.DbType.String);
                // The pre-image language id is sent as text, while the pre-image entity id is
                // placed into the SQL text directly as a number.
                InParam[5] = objDB.GetINParameter("@I_PreImg_Language_Id", I_PreImg_Language_Id.ToString(), DbType.String);
                InParam[6] = objDB.GetINParameter("@I_Entity_Id", I_Entity_Id, System.Data.DbType.String);

                return objDB.ExecuteSQL(strQuery2.ToString(), InParam);
            }

            catch (Exception ex)
            {
                // The inner message is kept in the new exception, but the original stack trace and
                // exception type are not carried over.
                throw new Exception("Error while : Get_Audit_Trail_Entity_Login_Map : " + ex.Message);
            }
        }

        #endregion
    }
}
