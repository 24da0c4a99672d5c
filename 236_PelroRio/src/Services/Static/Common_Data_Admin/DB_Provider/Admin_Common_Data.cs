/*
 * Builds and runs the SQL for common-data administration on the Common_Data table. Each method
 * gets an IFINIQDBAccess accessor from PELRORIO_DB_FACTORY for DBN.CommonDBName. Read methods
 * return a DataTable, or null when anything throws; write methods return a Boolean, and false on
 * any exception. Rows move through two steps: DB_InsertModewiseData writes them with ActiveYN 'N',
 * the CHECKER mode of DB_GetModewiseDataTypes lists inactive types with no Verified_By, and
 * DB_VerifyData sets them to 'Y'. Inserts, edits and deletes also write an audit entry through
 * Pelrorio_Common_Data. DB_GetInsertSQL only renders one row as a script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.Static.Common_Data.DB_Provider;
using PelroRio.Services.Static.Common_Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Static.Common_Data;

namespace PelroRio.Services.Static.Common_Data_Admin.DB_Provider
{
    internal class Admin_Common_Data
    {
        /// <summary>
        /// Lists every distinct Data_Type in ascending order. Common_Data has no database prefix
        /// here, so the query runs against the accessor's current database.
        /// </summary>
        internal DataTable DB_GetDataTypes()
        {
            IFINIQDBAccess objDBAccessor;
            System.Text.StringBuilder stb_sql = new StringBuilder();
            try
            {
                // Each method takes a new accessor from the factory on every call; the class holds
                // no fields.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                stb_sql.AppendLine("SELECT DISTINCT(Data_Type) FROM Common_Data " + DB_Com_Methods.WNLC() + " ORDER BY Data_Type ASC");
                return objDBAccessor.GetDataTable(stb_sql.ToString());
            }
            catch (Exception e)
            {
                // Any failure, including a connection error, comes back as null, which the service
                // layer treats like an empty result.
                return null;
            }
            finally
            {
                stb_sql = null;
            }
        }

        /// <summary>
        /// Lists the distinct types named in a comma-separated list, optionally limited to rows
        /// awaiting verification.
        /// </summary>
        internal DataTable DB_GetModewiseDataTypes(string I_strDataType, string ActionMode)
        {
            List<IDbDataParameter> arrDbParam = new List<IDbDataParameter>();
            System.Text.StringBuilder stb_sql = new StringBuilder();
            try
            {
                IFINIQDBAccess objDBAccessor;
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null list becomes one empty item, so the IN clause always has at least one
                // parameter. Each item gets a numbered parameter after trimming spaces and single
                // quotes: "'A', 'B'" yields @strData_Type0 = A and @strData_Type1 = B.
                string[] strDataTypes = (I_strDataType ?? string.Empty).Split(',');
                List<string> lstParamNames = new List<string>();
                for (int i = 0; i < strDataTypes.Length; i++)
                {
                    string strParamName = "@strData_Type" + i.ToString();
                    lstParamNames.Add(strParamName);
                    arrDbParam.Add(objDBAccessor.GetINParameter(strParamName, strDataTypes[i].Trim().Trim('\''), DbType.String));
                }
                stb_sql.AppendLine("SELECT DISTINCT(Data_Type) FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + ("Common_Data " + DB_Com_Methods.WNLC()));
                stb_sql.AppendLine(" where Data_Type in (" + string.Join(",", lstParamNames) + ") ");

                // ActionMode is trimmed and upper-cased before the comparison; a null ActionMode
                // throws here and the method returns null. Any value other than CHECKER lists all
                // named types.
                if (ActionMode.Trim().ToUpper() == "CHECKER")
                {
                    // Keeps only rows not yet activated and never verified, the state in which
                    // DB_InsertModewiseData leaves new rows.
                    stb_sql.AppendLine(" AND ActiveYN='N' ");
                    stb_sql.AppendLine(" AND Verified_By is null ");
                }
                stb_sql.AppendLine(" ORDER BY Data_Type ASC");
                return objDBAccessor.GetDataTable(stb_sql.ToString(), arrDbParam.ToArray());
            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                stb_sql = null;
            }
        }


        /// <summary>
        /// CHARINDEX(...)&gt;0 is a substring test, so 'CUR' matches both 'CURRENCY' and 'ACCUR'.
        /// </summary>
        internal DataTable DB_Read_Searched_DataType_CommonData(string I_strDataType)
        {
            IFINIQDBAccess objDBAccessor;
            IDbDataParameter[] arrDbParam = new IDbDataParameter[1];
            System.Text.StringBuilder stb_sql = new StringBuilder();
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrDbParam[0] = objDBAccessor.GetINParameter("@strData_Type", I_strDataType, DbType.String);
                stb_sql.AppendLine("SELECT DISTINCT(Data_Type) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " WHERE CHARINDEX(@strData_Type, Data_Type)>0 ORDER BY Data_Type ASC");
                return objDBAccessor.GetDataTable(stb_sql.ToString(), arrDbParam);
            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
                stb_sql = null;
            }
        }

        /// <summary>
        /// Returns Data_Type, Data_Value, Misc1, Misc2, CommonData_ID and Misc3 for each row whose
        /// type contains the search text; there is no ORDER BY, so the database decides row order.
        /// </summary>
        internal DataTable DB_Read_Searched_DataType_Details_CommonData(string I_strDataType)
        {
            IDbDataParameter[] arrDbParam = new IDbDataParameter[1];
            IFINIQDBAccess objDBAccessor;
            System.Text.StringBuilder stb_sql = new StringBuilder();
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrDbParam[0] = objDBAccessor.GetINParameter("@strData_Type", I_strDataType, DbType.String);
                stb_sql.AppendLine(" SELECT Data_Type, Data_Value,Misc1, Misc2,CommonData_ID,Misc3 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                stb_sql.AppendLine(" WHERE CHARINDEX(@strData_Type, Data_Type)>0");
                return objDBAccessor.GetDataTable(stb_sql.ToString(), arrDbParam);
            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
                stb_sql = null;
            }
        }

        /// <summary>
        /// Returns every row with its entity name; the LEFT JOIN keeps rows whose entity_id has no
        /// Entity_master match, with a null entity_name.
        /// </summary>
        internal DataTable DB_GetAllData(string I_strDataType)
        {
            System.Text.StringBuilder stb_sql = new StringBuilder();
            IFINIQDBAccess objDBAccessor;
            try
            {
                IDbDataParameter[] arrDbParam = new IDbDataParameter[1];
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                stb_sql.AppendLine(" SELECT CD.Data_Type, CD.Data_Value,CD.Misc1, CD.Misc2 ,CD.CommonData_ID,CD.[entity_id],entity_name,CD.Misc3 ,CD.Updated_By ,CD.ActiveYN ");
                // Both tables are read WITH (NOLOCK), so results can include uncommitted changes.
                stb_sql.AppendLine(" FROM Common_Data CD with (NOLOCK) Left Join Entity_master EM with (NOLOCK)  on CD.entity_id = EM.entity_id ");
                // The filter is added only for a non-empty type. Otherwise the parameter is still
                // bound, as '%%', but unused, and all rows come back.
                if (I_strDataType != null && I_strDataType != string.Empty)
                {
                    stb_sql.AppendLine(" WHERE Data_Type LIKE @I_strDataType ");
                }
                stb_sql.AppendLine(" ORDER BY Data_Type");
                // Wrapping the value in % makes LIKE a contains match, e.g. 'CUR' becomes '%CUR%'.
                arrDbParam[0] = objDBAccessor.GetINParameter("@I_strDataType", "%" + I_strDataType + "%", DbType.String);
                return objDBAccessor.GetDataTable(stb_sql.ToString(), arrDbParam);
            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                objDBAccessor = null;
                stb_sql = null;
            }
        }

        /// <summary>
        /// Deletes each given row by Data_Type and CommonData_ID, writing a 'D' audit entry before
        /// each delete.
        /// </summary>
        internal Boolean DB_DeleteData(CommonDataContract[] I_UdtCommonData,string str_Ip_address,string strUser)
        {
            IFINIQDBAccess objDBAccessor;
            IDbDataParameter[] arrDbParam = new IDbDataParameter[2];
            System.Text.StringBuilder stb_sql = new StringBuilder();
            Boolean blnFlag = false;
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Stops at the first row whose audit or delete fails; rows handled earlier are not
                // revisited. An empty array returns the initial false, and a null array throws and
                // returns false.
                for (int i = 0; i <= I_UdtCommonData.Length - 1;i++ )
                {
                    stb_sql.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = @strData_Type AND CommonData_ID = @CommonData_ID");
                    arrDbParam[0] = objDBAccessor.GetINParameter("@strData_Type", I_UdtCommonData[i].Data_Type, DbType.String);
                    arrDbParam[1] = objDBAccessor.GetINParameter("@CommonData_ID", I_UdtCommonData[i].CommonData_ID.ToString(), DbType.String);
                    //Inserting audit trail
                    Pelrorio_Common_Data Common_Data = new Pelrorio_Common_Data();
                    // The audit entry carries the row's type, value and ID. If writing it fails,
                    // this row is not deleted and the method returns false.
                    if (Common_Data.DB_Insert_Update_CommonData_AuditTrail("D", I_UdtCommonData[i].Data_Type, I_UdtCommonData[i].Data_Value, objDBAccessor
                        , str_Ip_address, strUser, I_UdtCommonData[i].CommonData_ID.ToString()))
                    {
                        objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        blnFlag = objDBAccessor.ExecuteSQL(stb_sql.ToString(), arrDbParam);
                        if (!blnFlag) { return false; }
                    }
                    else { return false; }
                }
                // Reaching this point means every row succeeded, so the result is true unless the
                // array was empty.
                return blnFlag;
            }
            catch (Exception e)
            {
                return false;
            }
            finally
            {
                objDBAccessor = null;
                stb_sql = null;
            }
        }

        /// <summary>
        /// Inserts one row (mode 'I', any case) or updates one, then writes an audit entry. For an
        /// update, mode has the form 'x:ID', e.g. 'E:42' targets CommonData_ID 42; a mode without a
        /// colon binds a null ID.
        /// </summary>
        internal Boolean DB_InsertData(
            string mode
            , string I_strData_Type
            , string I_strData_Value
            , string I_LongName
            , string I_Misc2
            , string I_Misc3
            , string I_Misc4
            , string str_Ip_address
            , string strUser)
        {
            IFINIQDBAccess objDBAccessor;
            System.Text.StringBuilder stb_sql = new StringBuilder();
            List<IDbDataParameter> arrDbParam = null;
            
            String[] strVerifiedby = null;
            IDbDataParameter[] arrDbParam1 = new IDbDataParameter[2];
            System.Text.StringBuilder stb_sql1 = new StringBuilder();
            DataTable dt = new DataTable("dtTemp11");

            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // strUser is 'user:entity', e.g. 'user1:7' gives Updated_By user1 and entity_id 7.
                // With no colon, entity_id is bound as null; a null strUser throws and the method
                // returns false.
                strVerifiedby = strUser.Split(System.Convert.ToChar(":"));
                
                arrDbParam = new List<IDbDataParameter>{
                                objDBAccessor.GetINParameter("@strData_Type", I_strData_Type, DbType.String),
                                objDBAccessor.GetINParameter("@I_strData_Value", I_strData_Value, DbType.String),
                                objDBAccessor.GetINParameter("@I_LongName", I_LongName, DbType.String),
                                objDBAccessor.GetINParameter("@I_Misc2", I_Misc2, DbType.String),
                                objDBAccessor.GetINParameter("@I_Misc3", I_Misc3, DbType.String), 
                                objDBAccessor.GetINParameter("@entityID", (strVerifiedby.Length>1?strVerifiedby[1]:null), DbType.String),
                                objDBAccessor.GetINParameter("@updatedby", strVerifiedby[0], DbType.String)
                            };

                string[] strEdtID;
                if (mode.ToUpper() == "I")
                {
                    //Insert Common Data
                    stb_sql.AppendLine("INSERT INTO Common_Data (Data_Type, Data_Value,Misc1, Misc2,Misc3, entity_id , Updated_By");
                    // Misc4 is written only when the column exists, so the column list, the VALUES
                    // list and the @I_Misc4 parameter must all pass the same check to stay
                    // aligned.
                    if (objDBAccessor.ColumnExists("Common_Data", "Misc4"))
                    {
                        stb_sql.AppendLine(" ,Misc4 ");
                    }
                    stb_sql.AppendLine(")");
                    stb_sql.AppendLine(" VALUES (@strData_Type,@I_strData_Value,@I_LongName,@I_Misc2,@I_Misc3 , @entityID , @updatedby ");
                    if (objDBAccessor.ColumnExists("Common_Data", "Misc4"))
                    {
                        stb_sql.AppendLine(" ,@I_Misc4 ");
                    }
                    stb_sql.AppendLine(")");
                }
                else
                {
                    strEdtID = mode.Split(System.Convert.ToChar(":"));

                    // The update matches on Data_Type plus ID, so an edit cannot change a row's
                    // Data_Type.
                    stb_sql.AppendLine(" UPDATE Common_Data SET Data_Value = @I_strData_Value,Misc1 = @I_LongName, Misc2 =@I_Misc2,Misc3 =@I_Misc3, entity_id =@entityID , Updated_By = @updatedby");
                    if (objDBAccessor.ColumnExists("Common_Data", "Misc4"))
                    {
                        stb_sql.AppendLine(" ,Misc4 = @I_Misc4");
                    }
                    stb_sql.AppendLine("  WHERE Data_Type = @strData_Type AND CommonData_ID = @I_strData_ID");

                     arrDbParam.Add(objDBAccessor.GetINParameter("@I_strData_ID", (strEdtID.Length > 1 ? strEdtID[1] : null), DbType.String));
                }
                if (objDBAccessor.ColumnExists("Common_Data", "Misc4"))
                {
                    arrDbParam.Add(objDBAccessor.GetINParameter("@I_Misc4", I_Misc4, DbType.String));
                }

                //Inserting audit trail
                Pelrorio_Common_Data Common_Data = new Pelrorio_Common_Data();
                // The audit entry is written only after the insert or update succeeds.
                if (objDBAccessor.ExecuteSQL(stb_sql.ToString(), arrDbParam.ToArray()))
                {
                    stb_sql1 = new StringBuilder();
                    stb_sql1.AppendLine(" SELECT CommonData_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                    // Finds the ID by type and value and audits Rows[0]. If several rows share the
                    // pair, the first one returned is used; if none match, the index throws and
                    // the method returns false.
                    stb_sql1.AppendLine(DB_Com_Methods.WNLC() + " WHERE Data_Type = @strData_Type AND Data_Value = @I_strData_Value ");
                    arrDbParam1[0] = objDBAccessor.GetINParameter("@strData_Type", I_strData_Type, DbType.String);
                    arrDbParam1[1] = objDBAccessor.GetINParameter("@I_strData_Value", I_strData_Value, DbType.String);
                    dt = objDBAccessor.GetDataTable(stb_sql1.ToString(), arrDbParam1);
                    // The audit write's result is the method's result, so a successful change with
                    // a failed audit still returns false.
                    return Common_Data.DB_Insert_Update_CommonData_AuditTrail("I", I_strData_Type, I_strData_Value, objDBAccessor
                        , str_Ip_address, strVerifiedby[0], dt.Rows[0]["CommonData_ID"].ToString());
                }
                else { return false; }
            }
            catch (Exception e)
            {
                // Any exception, including a failed ID lookup, becomes false; the insert or update
                // has already run by then.
                return false;
            }
            finally
            {
                objDBAccessor = null;
                stb_sql = null;
            }
        }


        /// <summary>
        /// Inserts a row as pending: Updated_At takes ChangeTime, and the row appears in the
        /// CHECKER listing until DB_VerifyData activates it.
        /// </summary>
        internal Boolean DB_InsertModewiseData(string I_strData_Type
            , string I_strData_Value
            , string I_LongName
            , string I_Misc2
            , string I_Misc3
            , string I_Misc4
            , string str_Ip_address
            , string strUser
            , string ChangeTime
            , string ActionMode
            )
        {
            IFINIQDBAccess objDBAccessor;
            System.Text.StringBuilder stb_sql = new StringBuilder();
            IDbDataParameter[] arrDbParam = new IDbDataParameter[9];
            String[] strVerifiedby = null;
            IDbDataParameter[] arrDbParam1 = new IDbDataParameter[2];
            System.Text.StringBuilder stb_sql1 = new StringBuilder();
            DataTable dt = new DataTable("dtTemp11");

            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strVerifiedby = strUser.Split(System.Convert.ToChar(":"));
                stb_sql.AppendLine("INSERT INTO Common_Data (Data_Type, Data_Value,Misc1, Misc2,Misc3, entity_id ,Updated_By ");
                if (objDBAccessor.ColumnExists("Common_Data", "Misc4"))
                {
                    stb_sql.AppendLine(" ,Misc4 ");
                }
                stb_sql.AppendLine(" ,Updated_At , ActiveYN ");
                stb_sql.AppendLine(")");
                stb_sql.AppendLine(" VALUES (@strData_Type,@I_strData_Value,@I_LongName,@I_Misc2,@I_Misc3 , @entityID ,@strUser ");
                if (objDBAccessor.ColumnExists("Common_Data", "Misc4"))
                {
                    stb_sql.AppendLine(" ,@I_Misc4 ");
                }
                // 'N' is a literal, not a parameter, so every row inserted here starts inactive.
                stb_sql.AppendLine(" ,@ChangeTime , 'N' ");
                stb_sql.AppendLine(")");
                arrDbParam[0] = objDBAccessor.GetINParameter("@strData_Type", I_strData_Type, DbType.String);
                arrDbParam[1] = objDBAccessor.GetINParameter("@I_strData_Value", I_strData_Value, DbType.String);
                arrDbParam[2] = objDBAccessor.GetINParameter("@I_LongName", I_LongName, DbType.String);
                arrDbParam[3] = objDBAccessor.GetINParameter("@I_Misc2", I_Misc2, DbType.String);
                arrDbParam[4] = objDBAccessor.GetINParameter("@I_Misc3", I_Misc3, DbType.String);
                // Slot 5 is filled only when Misc4 exists, matching the column and VALUES lists
                // built above.
                if (objDBAccessor.ColumnExists("Common_Data", "Misc4"))
                {
                    arrDbParam[5] = objDBAccessor.GetINParameter("@I_Misc4", I_Misc4, DbType.String);
                }
                arrDbParam[6] = objDBAccessor.GetINParameter("@strUser", strVerifiedby[0], DbType.String);
                arrDbParam[7] = objDBAccessor.GetINParameter("@ChangeTime", ChangeTime, DbType.String);
                // entity_id is the part of strUser after the colon, or null if there is none;
                // Updated_By gets the part before it.
                arrDbParam[8] = objDBAccessor.GetINParameter("@entityID", (strVerifiedby.Length>1?strVerifiedby[1]:null), DbType.String);
               
                //Inserting audit trail
                Pelrorio_Common_Data Common_Data = new Pelrorio_Common_Data();
                if (objDBAccessor.ExecuteSQL(stb_sql.ToString(), arrDbParam))
                {

                    stb_sql1 = new StringBuilder();
                    stb_sql1.AppendLine(" SELECT CommonData_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                    stb_sql1.AppendLine(DB_Com_Methods.WNLC() + " WHERE Data_Type = @strData_Type AND Data_Value = @I_strData_Value ");
                    arrDbParam1[0] = objDBAccessor.GetINParameter("@strData_Type", I_strData_Type, DbType.String);
                    arrDbParam1[1] = objDBAccessor.GetINParameter("@I_strData_Value", I_strData_Value, DbType.String);
                    dt = objDBAccessor.GetDataTable(stb_sql1.ToString(),arrDbParam1);
                    // As in DB_InsertData, the new row's ID is looked up by type and value, and
                    // the audit write's result becomes the return value.
                    return Common_Data.DB_Insert_Update_CommonData_AuditTrail("I", I_strData_Type, I_strData_Value, objDBAccessor
                        , str_Ip_address, strVerifiedby[0], dt.Rows[0]["CommonData_ID"].ToString());
                }
                else { return false; }
            }
            catch (Exception e)
            {
                return false;
            }
            finally
            {
                objDBAccessor = null;
                stb_sql = null;
            }
        }

        /// <summary>
        /// Activates each given row by Data_Type and CommonData_ID, setting Verified_By,
        /// Verified_At and ActiveYN 'Y'.
        /// </summary>
        internal Boolean DB_VerifyData(CommonDataContract[] I_UdtCommonData)
        {
            IDbDataParameter[] arrDbParam = new IDbDataParameter[4];
            System.Text.StringBuilder stb_sql = new StringBuilder();
            IFINIQDBAccess objDBAccessor;
            Boolean blnFlag = false;
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Every row is tried even if an earlier update fails. blnFlag keeps only the
                // latest result, so the return reflects the final row; an empty array returns
                // false.
                for (int i = 0; i <= I_UdtCommonData.Length - 1; i++)
                {
                    arrDbParam = new IDbDataParameter[7];
                    stb_sql = new StringBuilder();
                    stb_sql.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data SET Verified_By =@I_VerfiedBy,Verified_At = @I_VerifiedAt,ActiveYN ='Y' ");
                    stb_sql.AppendLine("  WHERE Data_Type = @I_strData_Type AND CommonData_ID = @I_strData_ID");
                    arrDbParam[0] = objDBAccessor.GetINParameter("@I_VerfiedBy", I_UdtCommonData[i].VerifiedBy, DbType.String);
                    // VerifiedAt goes through Core_Date.PelroRioDate and is sent as text, so the
                    // database converts it for Verified_At.
                    arrDbParam[1] = objDBAccessor.GetINParameter("@I_VerifiedAt", Core_Date.PelroRioDate(I_UdtCommonData[i].VerifiedAt).ToString(), DbType.String);
                    arrDbParam[2] = objDBAccessor.GetINParameter("@I_strData_Type", I_UdtCommonData[i].Data_Type, DbType.String);
                    arrDbParam[3] = objDBAccessor.GetINParameter("@I_strData_ID", I_UdtCommonData[i].CommonData_ID.ToString(), DbType.String);
                    blnFlag = objDBAccessor.ExecuteSQL(stb_sql.ToString(), arrDbParam);
                }
                return blnFlag;
            }
            catch (Exception e)
            {
                return false;
            }
            finally
            {
                objDBAccessor = null;
                stb_sql = null;
            }
        }

        /// <summary>
        /// Renders one row as a standalone script; nothing is executed here.
        /// </summary>
        internal string DB_GetInsertSQL(CommonDataContract I_UdtCommonData)
        {
            System.Text.StringBuilder stb_sql = new StringBuilder();
            try
            {
                // GO is a batch separator understood by client tools such as sqlcmd, not by the
                // server, so the script must be run through such a tool.
                stb_sql.AppendLine(" \n USE " + PELRORIO_DBN.Instance().CommonDBName + " \n GO \n ");
                // Running the script twice still leaves one row for the type and value: any
                // existing row with that pair is deleted, with a printed message, before the
                // insert.
                stb_sql.AppendLine("  IF EXISTS (\tSELECT Data_Type FROM Common_Data WITH (NOLOCK)\tWHERE Data_Type = '" + EscapeSqlLiteral(I_UdtCommonData.Data_Type) + "'\tAND Data_Value = '" + EscapeSqlLiteral(I_UdtCommonData.Data_Value) + "' )\n ");
                stb_sql.AppendLine("  BEGIN \n\tDELETE\tFROM Common_Data\tWHERE Data_Type = '" + EscapeSqlLiteral(I_UdtCommonData.Data_Type) + "' "
                + " AND Data_Value = '" + EscapeSqlLiteral(I_UdtCommonData.Data_Value) + "' \n ");
                stb_sql.AppendLine(" \n  PRINT 'Common data " + EscapeSqlLiteral(I_UdtCommonData.Data_Type) + " - " + EscapeSqlLiteral(I_UdtCommonData.Data_Value) 
                    + " already exists. Deleted. '  \n END \n ");
                // The inserted row is already verified and active: data_value_old is empty,
                // Verified_By is 'SYSTEM', both timestamps are getdate() and ActiveYN is 'Y'.
                stb_sql.AppendLine(" \n INSERT INTO [dbo].[Common_Data] ([Data_Type],[Data_Value],[Misc1],[Misc2],[Misc3],[entity_id],[data_value_old]  ");
                stb_sql.AppendLine("  ,[Updated_By],[Verified_By],[Updated_At],[Verified_At],[ActiveYN]) VALUES ");
                // Every value goes in as a quoted literal through EscapeSqlLiteral, so a null
                // entity_id becomes an empty string rather than NULL.
                stb_sql.AppendLine(" \n ('" + EscapeSqlLiteral(I_UdtCommonData.Data_Type) + "','" + EscapeSqlLiteral(I_UdtCommonData.Data_Value) + "','" + EscapeSqlLiteral(I_UdtCommonData.Misc1) + "','" 
                    + EscapeSqlLiteral(I_UdtCommonData.Misc2) + "','" + EscapeSqlLiteral(I_UdtCommonData.Misc3) + "','" + EscapeSqlLiteral(I_UdtCommonData.entity_id) + "','' ");
                stb_sql.AppendLine(" ,'" + EscapeSqlLiteral(I_UdtCommonData.Updated_By) + "','SYSTEM',getdate(),getdate(),'Y')  ");
                stb_sql.AppendLine(" \n  PRINT 'Common data " + EscapeSqlLiteral(I_UdtCommonData.Data_Type) + " - " + EscapeSqlLiteral(I_UdtCommonData.Data_Value) 
                    + " inserted successfully.' \n GO \n   ");
                stb_sql.AppendLine("   ");
                return stb_sql.ToString();
            }
            catch (Exception e)
            {
                // On failure, e.g. a null row argument, the caller gets an empty string.
                return "";
            }
            finally
            {
                stb_sql = null;
            }
        }

        /// <summary>
        /// Doubles single quotes so each value stays inside its quoted literal, e.g. it's becomes
        /// it''s; null becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

    }
}
