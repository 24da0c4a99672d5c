/*
 * Runs the SQL for the Language_Master table in the common database: reading all rows, inserting
 * or updating one, deleting one, and checking for a duplicate name and Misc1 pair. Each public
 * method puts a fresh accessor into the shared ODBAccessor field and clears it in finally.
 * DB_Audit_Trail_Language_Master uses that field while a caller holds it and logs each change by
 * copying the live row into Language_Master_Log. For that reason the audit call comes before an
 * update or delete, to capture old values, and after an insert, so the new row exists.
 */
using System;
using System.Data;
using System.Text;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.LanguageMasters.DB_Provider
{
    /// <summary>
    /// DB provider class to DB Activities for Language Master Entry
    /// </summary>
    class Pelrorio_Language_Master
    {
        /// <summary>
        /// Set at the start of each public method and nulled in its finally;
        /// DB_Audit_Trail_Language_Master reads it without setting it, so it must be called while
        /// one of those methods holds it.
        /// </summary>
        IFINIQDBAccess ODBAccessor;
        #region Methods

        /// <summary>
        /// Views The Language Master Details
        /// </summary>
        internal DataTable DB_Get_Language_Master_Data()
        {
            DataTable DTLng = new DataTable("dt_Language");
            StringBuilder strbldr = new StringBuilder();
            try
            {
                // The accessor is looked up with DBN.CommonDBName, while the SQL text takes its
                // database prefix from PELRORIO_DBN.Instance().CommonDBName.
                ODBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strbldr.AppendLine(" SELECT language_id,language_name,misc1,misc2,misc3 ");
                // The two-dot form names the database with no schema, and the WNLC fragment from
                // DB_Com_Methods is appended directly after the table name.
                strbldr.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master ").Append(DB_Com_Methods.WNLC());
                strbldr.AppendLine(" order by language_id ASC");

                DTLng = ODBAccessor.GetDataTable(strbldr.ToString());

                return DTLng;
            }
            catch (Exception Ex)
            {

                // Any failure is rethrown as a plain Exception whose message is prefixed, so
                // callers see the text but not the original exception type.
                throw new Exception("Error while getting data : " + Ex.Message);
            }
            finally
            {
                strbldr = null;
                ODBAccessor = null;
            }
        }

        /// <summary>
        /// Inserts/Updates the language master
        /// </summary>
        internal bool DB_InsertUpdate_Into_Language_Master(DataContracts.EntityMaster.AppMode I_AppMode, string I_App_User, DataContracts.EntityMaster.Languageproperty Langmaster, string ip_address)
        {
            StringBuilder strbldr = new StringBuilder();
            string StrOldNew = string.Empty;
            int Int_Language_ID = 0;
            // Three slots filled in the order the parameters are bound; slot 2 on insert, or slot
            // 1 on update, stays null when Misc_1 is null.
            IDbDataParameter[] objDBParmFormula = new IDbDataParameter[3];

            try
            {
                bool _IsIdentity = false;

                ODBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (I_AppMode == DataContracts.EntityMaster.AppMode.Insert)
                {
                    // The next Language_Id is read before the insert; this same value is later
                    // passed to the insert audit as the language id.
                    Int_Language_ID = DB_Com_Methods.GetNextValue(ODBAccessor, "Language_Master", "Language_Id");
                    // When Language_Id is an identity column it is left out of both the column
                    // list and the value list, so the database assigns it.
                    _IsIdentity = ODBAccessor.IsIdentitySet("Language_Master", "Language_Id");

                    // The WRLC fragment from DB_Com_Methods follows the table name here, as it
                    // does in the update and delete statements.
                    strbldr.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master ").Append(DB_Com_Methods.WRLC());
                    strbldr.AppendLine(" (");
                    if (!_IsIdentity)
                    {
                        strbldr.AppendLine(" Language_Id, ");
                    }
                    strbldr.AppendLine(" Language_Name, ");

                    // Misc1 is written from Misc_1 only when Misc_1 is not null; otherwise the
                    // column is omitted, while Misc2 and Misc3 are always set to empty strings.
                    if (Langmaster.Misc_1 != null)
                    {
                        strbldr.AppendLine(" Misc1, ");
                    }
                    strbldr.AppendLine("Misc2,Misc3)");


                    strbldr.AppendLine(" VALUES(");
                    if (!_IsIdentity)
                    {
                        strbldr.AppendLine(" @Lng_Id, ");
                    }
                    strbldr.AppendLine(" @LName,");

                    if (Langmaster.Misc_1 != null)
                    {
                        strbldr.AppendLine(" @LCode,");
                    }

                    strbldr.AppendLine(" '', '') ");


                    StrOldNew = "I";

                    objDBParmFormula[0] = ODBAccessor.GetINParameter("@Lng_Id", Int_Language_ID.ToString().Trim(), DbType.String);
                    objDBParmFormula[1] = ODBAccessor.GetINParameter("@LName", Langmaster.LName, DbType.String);

                    if (Langmaster.Misc_1 != null)
                    {
                        objDBParmFormula[2] = ODBAccessor.GetINParameter("@LCode", Langmaster.Misc_1, DbType.String);
                    }


                    // The insert audit runs only after a successful execute, because the log row
                    // is copied by selecting the just-inserted row from Language_Master.
                    if (ODBAccessor.ExecuteSQL(strbldr.ToString(), objDBParmFormula))
                    {
                        DB_Audit_Trail_Language_Master(StrOldNew, Int_Language_ID.ToString(), I_App_User, string.Empty, ip_address);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (I_AppMode == DataContracts.EntityMaster.AppMode.Update)
                {
                    strbldr = new StringBuilder();
                    strbldr.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master  ").Append(DB_Com_Methods.WRLC()).Append("  Set ");

                    strbldr.AppendLine("Language_Name = @LName ");
                    // Misc1 is updated only when Misc_1 is supplied, so a null leaves the stored
                    // value untouched.
                    if (Langmaster.Misc_1 != null)
                    {
                        strbldr.AppendLine(",Misc1 = @LCode ");
                    }

                    strbldr.AppendLine(" Where Language_Id=@LngID");

                    objDBParmFormula[0] = ODBAccessor.GetINParameter("@LName", Langmaster.LName, DbType.String);

                    if (Langmaster.Misc_1 != null)
                    {
                        objDBParmFormula[1] = ODBAccessor.GetINParameter("@LCode", Langmaster.Misc_1, DbType.String);
                    }

                    objDBParmFormula[2] = ODBAccessor.GetINParameter("@LngID", Langmaster.LID.ToString().Trim(), DbType.String);


                    // The UO log row is written before the update so it copies the old values; a
                    // UN row written afterwards copies what the table then holds, and that happens
                    // whether or not the update succeeded.
                    DB_Audit_Trail_Language_Master("UO", Langmaster.LID.ToString().Trim(), I_App_User, string.Empty, ip_address);
                    if (ODBAccessor.ExecuteSQL(strbldr.ToString(), objDBParmFormula))
                    {
                        DB_Audit_Trail_Language_Master("UN", Langmaster.LID.ToString().Trim(), I_App_User, Langmaster.LName, ip_address);
                        return true;
                    }
                    else
                    {
                        DB_Audit_Trail_Language_Master("UN", Langmaster.LID.ToString().Trim(), I_App_User, Langmaster.LName, ip_address);
                        return false;
                    }
                }
                else
                {
                    // A mode other than Insert or Update changes nothing and returns false.
                    return false;
                }
            }
            catch (Exception)
            {
                // Every exception, including a failed accessor lookup, is swallowed and reported
                // as false.
                return false;
            }
            finally
            {
                strbldr = null;
                ODBAccessor = null;
            }
        }
        /// <summary>
        /// For Audit Trail
        /// </summary>
        internal bool DB_Audit_Trail_Language_Master(string I_strOperation, string I_Language_Id, string AppUser, string I_Language_Name, string ip_address)
        {
            string _strIUDFlag = string.Empty;
            string _strOldNewFlag = string.Empty;
            StringBuilder strbldr = new StringBuilder();
            IDbDataParameter[] objDBParmAuditTrail = new IDbDataParameter[5];
            try
            {
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        _strIUDFlag = "I";
                        _strOldNewFlag = "N";
                        break;
                    case "UO":
                        _strIUDFlag = "U";
                        _strOldNewFlag = "O";
                        break;
                    case "D":
                        _strIUDFlag = "D";
                        _strOldNewFlag = "O";
                        break;
                    case "UN":
                        _strIUDFlag = "U";
                        _strOldNewFlag = "N";
                        break;
                    default:
                        break;
                }
                // The UN row reuses the highest Sequence_ID already logged for the language, which
                // pairs it with the UO row just written; with no log rows yet it writes 1.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    strbldr.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master_Log ");
                    strbldr.AppendLine(" (Audit_Id,");
                    strbldr.AppendLine(" Language_Id,Language_Name,Misc1,");
                    strbldr.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5) ");
                    strbldr.AppendLine(" SELECT");
                    // Audit_Id comes from a separate next-value query and is embedded in the SQL
                    // as a quoted literal, not bound as a parameter.
                    strbldr.AppendLine(" '" + DB_Com_Methods.GetNextValue(ODBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..language_master_log", "Audit_Id").ToString() + "',");
                    strbldr.AppendLine(" Language_Id,Language_Name,Misc1,");
                    strbldr.AppendLine(" @strIUDFlag,@strOldNewFlag, @AppUser, GetDate(),");
                    strbldr.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    strbldr.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master_Log Where Language_Id In (@I_Language_Id)),");
                    strbldr.AppendLine(" @ip_address,");
                    strbldr.AppendLine(" '','','','',''");
                    // Because the SELECT reads from Language_Master, no log row is inserted when
                    // the language row does not exist.
                    strbldr.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master Where Language_Id In (@I_Language_Id)  ");
                }
                else
                {
                    strbldr = new StringBuilder();

                    strbldr.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master_Log ");
                    strbldr.AppendLine(" (Audit_Id,");
                    strbldr.AppendLine(" Language_Id,Language_Name,Misc1,");
                    strbldr.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5) ");
                    strbldr.AppendLine(" SELECT");
                    strbldr.AppendLine(" '" + DB_Com_Methods.GetNextValue(ODBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..language_master_log", "Audit_Id").ToString() + "',");
                    strbldr.AppendLine(" Language_Id,Language_Name,Misc1,");

                    strbldr.AppendLine(" @strIUDFlag,@strOldNewFlag, @AppUser, GetDate(),");

                    // An insert always starts a language's sequence at 1. UO and D take the
                    // Sequence_ID of the most recent log row, by Audit_Action_At, plus one. For
                    // example, if the last row for a language has sequence 3, a UO row gets 4 and
                    // the following UN row takes the MAX, which is also 4.
                    if (_strIUDFlag == "I" && _strOldNewFlag == "N")
                    {
                        strbldr.AppendLine("1,");
                    }
                    else
                    {
                        strbldr.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        strbldr.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master_Log Where Language_Id  In (@I_Language_Id) Order By Audit_Action_At Desc )  , ");
                    }
                    strbldr.AppendLine(" @ip_address,");
                    strbldr.AppendLine(" '','','','',''");
                    strbldr.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master Where Language_Id In ( @I_Language_Id )  ");
                }
                // All five parameters are bound in every branch, and the id is passed as text.
                objDBParmAuditTrail[0] = ODBAccessor.GetINParameter("@strIUDFlag", _strIUDFlag, DbType.String);
                objDBParmAuditTrail[1] = ODBAccessor.GetINParameter("@strOldNewFlag", _strOldNewFlag, DbType.String);
                objDBParmAuditTrail[2] = ODBAccessor.GetINParameter("@AppUser", AppUser, DbType.String);
                objDBParmAuditTrail[3] = ODBAccessor.GetINParameter("@I_Language_Id", I_Language_Id, DbType.String);
                objDBParmAuditTrail[4] = ODBAccessor.GetINParameter("@ip_address", ip_address, DbType.String);

                return ODBAccessor.ExecuteSQL(strbldr.ToString(), objDBParmAuditTrail);
            }
            catch (Exception)
            {
                // Audit failures return false and never propagate, so the change that called the
                // audit still goes ahead.
                return false;
            }
            finally
            {
                strbldr = null;
            }
        }
        /// <summary>
        /// used to delete the language
        /// </summary>
        internal bool DB_Delete_Language(int I_Language_Id, string AppUser, string ip_address)
        {
            IDbDataParameter[] objDBParmPortfolio = new IDbDataParameter[1];
            StringBuilder strbldr = new StringBuilder();

            try
            {
                ODBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Unlike the other statements, the table name has no database prefix here, so the
                // statement runs against the accessor's own database.
                strbldr.AppendLine("DELETE FROM Language_Master ").Append(DB_Com_Methods.WRLC()).Append(" WHERE Language_Id  = @I_Language_Id");

                objDBParmPortfolio[0] = ODBAccessor.GetINParameter("@I_Language_Id", I_Language_Id.ToString().Trim(), DbType.String);

                // The D log row must be written before the delete, because it is copied from the
                // row that the DELETE removes; its result is not checked.
                DB_Audit_Trail_Language_Master("D", I_Language_Id.ToString(), AppUser, string.Empty, ip_address);

                if (ODBAccessor.ExecuteSQL(strbldr.ToString(), objDBParmPortfolio))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // Failures are rethrown with a prefixed message, unlike the insert and update
                // path, which returns false.
                throw new Exception("Error while deleting Language : " + Ex.Message);
            }
            finally
            {
                strbldr = null;
                ODBAccessor = null;
            }
        }
        /// <summary>
        /// Checks Duplicacy
        /// </summary>
        internal bool Is_Duplicate(DataContracts.EntityMaster.Languageproperty I_Language)
        {
            DataTable _DtAudit = null;
            StringBuilder strbldr = new StringBuilder();
            IDbDataParameter[] objDbParam = new IDbDataParameter[2];
            try
            {
                ODBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                strbldr.AppendLine("SELECT Language_Id,Language_Name");
                strbldr.AppendLine(" FROM Language_Master");

                // A match requires both the name and Misc1 to be equal, so the same name with a
                // different Misc1 is not reported as a duplicate.
                strbldr.AppendLine(" where (Language_Name=@I_Language_Name AND Misc1=@Misc1) ");

                objDbParam[0] = ODBAccessor.GetINParameter("@I_Language_Name", I_Language.LName, DbType.String);
                objDbParam[1] = ODBAccessor.GetINParameter("@Misc1", I_Language.Misc_1, DbType.String);

                _DtAudit = ODBAccessor.GetDataTable(strbldr.ToString(), objDbParam);

                // A null result table and an empty one both count as no duplicate.
                if (_DtAudit != null && _DtAudit.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any error reports a duplicate, so a failed check is treated the same as a found
                // match.
                return true;
            }
            finally
            {
                strbldr = null;
                ODBAccessor = null;
            }
        }
        #endregion
    }
}
