/*
 * Reads and edits Common_Data, a table of typed values where each row is keyed by Data_Type and
 * CommonData_ID, along with Login_DataType_Map, which links data types to logins, and the
 * Common_Data_Log audit table. Read methods open an accessor from PELRORIO_DB_FACTORY, build
 * parameterized SQL in a StringBuilder and return a DataTable, or null if anything throws. Writes
 * follow a fixed order. DB_InsertData inserts first and audits afterwards. DB_UpdateData and
 * DB_DeleteData log their audit rows first, while the row still holds its old values. Queries that
 * name Misc4 first ask ColumnExists, so they run whether or not the table has that column.
 */
using PelroRio.DataContracts.Static.Common_Data;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.Static.Common_Data.DB_Provider
{
    /// <summary>
    /// Holds no fields, and each method obtains its own accessor, so calls share no state in this
    /// class. Apart from the accessor creation at the top of DB_DeleteData, every method's database
    /// work sits inside a try. Its catch returns null, false or an empty string instead of
    /// rethrowing, so callers must check results.
    /// </summary>
    internal class Pelrorio_Common_Data
    {
        internal DataTable DB_GetDataTypes(string strUser)
        {
            IFINIQDBAccess dbAccess;
            IDbDataParameter[] i_dbdatapara = new IDbDataParameter[1];
            DataTable O_DtData = new DataTable("IO_rec");
            StringBuilder i_sb_query = new StringBuilder();
            try
            {
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                dbAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                // Wrapping the UNION in derived table A lets the ORDER BY, and in the search
                // variant below a WHERE, act on the merged list.
                i_sb_query.AppendLine(" SELECT DataType FROM ( SELECT DISTINCT(DataType) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map WHERE U_ID IN ( SELECT U.U_ID ");
                i_sb_query.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users U," + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN L WHERE U.U_Id = L.U_Id AND L.L_Id = @strUser ) ");
                i_sb_query.AppendLine(" UNION ");
                i_sb_query.AppendLine(" SELECT DISTINCT(DataType) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map WHERE loginid = @strUser ) A ORDER BY DataType ASC ");
                // @strUser appears in both halves of the query, and this one named parameter
                // supplies both uses.
                i_dbdatapara[0] = dbAccess.GetINParameter("@strUser", strUser, DbType.String);
                return dbAccess.GetDataTable(i_sb_query.ToString(), i_dbdatapara);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Clearing locals here runs after the return expression has already been
                // evaluated, so it never changes what the caller receives.
                dbAccess = null;
                i_sb_query = null;
            }
        }

        /// <summary>
        /// Gives the same login-visible type list as DB_GetDataTypes, narrowed to types whose name
        /// contains I_strDataType anywhere. Example: a search for CCY keeps CCY_PAIR and BASE_CCY
        /// but drops RATE. Returns null when any step throws.
        /// </summary>
        internal DataTable DB_Read_Searched_DataType_CommonData(string I_strDataType, string I_strLoginId)
        {
            IFINIQDBAccess dbAccess;
            StringBuilder i_sb_query = new StringBuilder();
            IDbDataParameter[] idbparam = new IDbDataParameter[2];
            try
            {
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                dbAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                i_sb_query.AppendLine(" SELECT DataType FROM ( SELECT DISTINCT(DataType) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map WHERE U_ID IN ( SELECT U.U_ID ");
                i_sb_query.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users U," + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN L WHERE U.U_Id = L.U_Id AND L.L_Id = @I_strLoginId ) ");
                i_sb_query.AppendLine(" UNION ");
                // CHARINDEX returns the 1-based position of the search text, or 0 when it is
                // absent, so > 0 means a substring match. It is applied to the merged list in A,
                // after both halves of the UNION are combined.
                i_sb_query.AppendLine(" SELECT DISTINCT(DataType) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map WHERE loginid = @I_strLoginId  ) A WHERE CHARINDEX(@I_strDataType, DataType)>0 ORDER BY DataType ASC ");
                idbparam[0] = dbAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                idbparam[1] = dbAccess.GetINParameter("@I_strDataType", I_strDataType, DbType.String);
                return dbAccess.GetDataTable(i_sb_query.ToString(), idbparam);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                dbAccess = null;
                i_sb_query = null;
            }
        }

        /// <summary>
        /// Returns full Common_Data rows for every type whose name contains I_strDataType. The
        /// types are restricted to those mapped to the login directly by LoginId; the Users/LOGIN
        /// route used by DB_Read_Searched_DataType_CommonData is not consulted. The result has six
        /// columns, or seven when Misc4 exists.
        /// </summary>
        internal DataTable DB_Read_Searched_DataType_Details_CommonData(string I_strDataType, string I_strLoginId)
        {
            IFINIQDBAccess dbAccess;
            IDbDataParameter[] idbparam = new IDbDataParameter[2];
            StringBuilder i_sb_query = new StringBuilder();
            try
            {
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                dbAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                i_sb_query.AppendLine(" SELECT Data_Type, Data_Value,Misc1, Misc2 ,CommonData_ID, Misc3 ");
                // The column list grows only when Misc4 exists, so code reading the result must
                // not assume a fixed column count.
                if (dbAccess.ColumnExists("Common_Data", "Misc4"))
                {
                    i_sb_query.AppendLine(" ,Misc4 ");
                }
                i_sb_query.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " WHERE CHARINDEX(@I_strDataType, Data_Type)>0");
                // This is the same substring test as above. The second clause then keeps only
                // types that have a LoginId mapping for this login.
                i_sb_query.AppendLine(" and data_type in (select datatype from " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map " + DB_Com_Methods.WNLC() + " where loginid=@I_strLoginId)");
                idbparam[0] = dbAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String);
                idbparam[1] = dbAccess.GetINParameter("@I_strDataType", I_strDataType, DbType.String);
                return dbAccess.GetDataTable(i_sb_query.ToString(), idbparam);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                dbAccess = null;
                i_sb_query = null;
            }
        }

        /// <summary>
        /// Returns every row of exactly one Data_Type, active or not, together with its entity
        /// name. Common_Data and Entity_master carry no CommonDBName prefix here, so they resolve
        /// in whatever database the accessor is connected to. Returns null when any step throws.
        /// </summary>
        internal DataTable DB_Read_Sel_DataType_CommonData(string I_strDataType)
        {

            IFINIQDBAccess I_objDBFactory;
            IDbDataParameter[] I_dbDataParameter = new IDbDataParameter[1];
            DataTable o_CommonDataDesc = new DataTable("IO_rec");
            StringBuilder I_sbSql = new StringBuilder();
            try
            {
                IFinIQDBFactory objDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                I_objDBFactory = objDBFactory.GetAccessor(DBN.CommonDBName);
                // Ten columns are always returned, with CD.Misc4 as an eleventh when that column
                // exists. entity_name comes from Entity_master.
                I_sbSql.AppendLine("SELECT CD.Data_Type, CD.Data_Value,CD.Misc1, CD.Misc2,CD.[entity_id],[entity_name], CD.CommonData_ID, CD.Misc3,CD.Updated_By,CD.ActiveYN ");
                if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                {
                    I_sbSql.AppendLine(" ,CD.Misc4 ");
                }
                // NOLOCK lets the read proceed without waiting on other transactions' locks, so it
                // can see rows that are not yet committed.
                I_sbSql.AppendLine(" FROM Common_Data CD with(NOLOCK)");
                // The LEFT JOIN keeps rows whose entity_id has no Entity_master match, and their
                // entity_name comes back as DBNull.
                I_sbSql.AppendLine(" Left join Entity_master EM on CD.entity_id = EM.entity_id  WHERE Data_Type = @Data_Type");
                I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@Data_Type", I_strDataType, DbType.String);
                return I_objDBFactory.GetDataTable(I_sbSql.ToString(), I_dbDataParameter);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        internal DataTable DB_Read_DataType_CommonData_WithFilters(string I_strDataType,string Misc1,string Misc2,string Misc3,string EntityID)
        {


            List<IDbDataParameter> I_dbDataParameter = null;
            IFINIQDBAccess I_objDBFactory;           
            StringBuilder I_sbSql = new StringBuilder();
            try
            {
                IFinIQDBFactory objDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                I_objDBFactory = objDBFactory.GetAccessor(DBN.CommonDBName);
                I_sbSql.AppendLine("SELECT CD.Data_Type, CD.Data_Value,CD.Misc1, CD.Misc2,CD.[entity_id],[entity_name], CD.CommonData_ID, CD.Misc3,CD.Updated_By,CD.ActiveYN ");
                if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                {
                    I_sbSql.AppendLine(" ,CD.Misc4 ");
                }
                I_sbSql.AppendLine(" FROM Common_Data CD with(NOLOCK)");
                I_sbSql.AppendLine(" Left join Entity_master EM on CD.entity_id = EM.entity_id  WHERE Data_Type = @Data_Type");
                if(Misc1!="")
                {
                    I_sbSql.AppendLine(" AND CD.Misc1 = @Misc1 ");
                }
                if (Misc2 != "")
                {
                    I_sbSql.AppendLine(" AND CD.Misc2 = @Misc2 ");
                }
                if (Misc3 != "")
                {
                    I_sbSql.AppendLine(" AND CD.Misc3 = @Misc3 ");
                }
                if (EntityID != "")
                {
                    I_sbSql.AppendLine(" AND CD.entity_id = @entity_id ");
                }
                // All five parameters are built and passed whether or not their clause was added,
                // so the array does not show which filters are active.
                I_dbDataParameter = new List<IDbDataParameter> { I_objDBFactory.GetINParameter("@Data_Type", I_strDataType, DbType.String)
                    ,I_objDBFactory.GetINParameter("@Misc1", Misc1, DbType.String)
                    ,I_objDBFactory.GetINParameter("@Misc2", Misc2, DbType.String)
                    ,I_objDBFactory.GetINParameter("@Misc3", Misc3, DbType.String)
                    ,I_objDBFactory.GetINParameter("@entity_id", EntityID, DbType.String)
                };
                return I_objDBFactory.GetDataTable(I_sbSql.ToString(), I_dbDataParameter.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Returns the rows of one Data_Type. In CHECKER mode only rows with ActiveYN = 'N' are
        /// kept; any other mode returns every row of the type. Returns null when any step throws.
        /// </summary>
        internal DataTable DB_Read_Sel_DataType_Modewise_CommonData(string I_strDataType, string ActionMode)
        {
            IFINIQDBAccess I_objDBFactory;
            IDbDataParameter[] I_dbDataParameter = new IDbDataParameter[1];
            DataTable O_DtData = new DataTable("IO_rec");
            StringBuilder I_sbSql = new StringBuilder();
            try
            {
                IFinIQDBFactory objDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                I_objDBFactory = objDBFactory.GetAccessor(DBN.CommonDBName);
                I_sbSql.AppendLine("SELECT CD.Data_Type, CD.Data_Value,CD.Misc1, CD.Misc2,CD.[entity_id],[entity_name], CD.CommonData_ID, CD.Misc3,CD.Updated_By,CD.ActiveYN ");
                if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                {
                    I_sbSql.AppendLine(" ,CD.Misc4 ");
                }
                I_sbSql.AppendLine(" FROM Common_Data CD with(NOLOCK)");
                I_sbSql.AppendLine(" Left join Entity_master EM on CD.entity_id = EM.entity_id  WHERE Data_Type = @Data_Type");
                // Trim and ToUpper make the mode check ignore case and surrounding spaces, so "
                // checker " matches. A null ActionMode throws here, and the method returns null.
                if (ActionMode.Trim().ToUpper()== "CHECKER")
                {
                    I_sbSql.AppendLine(" AND ActiveYN='N' ");
                }
                I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@Data_Type", I_strDataType, DbType.String);
                return I_objDBFactory.GetDataTable(I_sbSql.ToString(), I_dbDataParameter);

            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Returns Common_Data rows for every type mapped to strUser by LoginId, ordered by
        /// Data_Type. The rows can optionally be narrowed to types whose name contains
        /// I_strDataType. Returns null when any step throws.
        /// </summary>
        internal DataTable DB_GetAllData(string I_strDataType, string strUser)
        {
            DataTable O_DtData = new DataTable("IO_rec");
            IFINIQDBAccess I_objDBFactory;
            StringBuilder I_sbSql = new StringBuilder();
            IDbDataParameter[] I_dbDataParameter = new IDbDataParameter[2];
            try
            {
                IFinIQDBFactory objDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                I_objDBFactory = objDBFactory.GetAccessor(DBN.CommonDBName);

                I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@strUser", strUser, DbType.String);
                // The search text is wrapped in % before binding, so CCY becomes %CCY% and LIKE
                // matches it anywhere in the name. Any % or _ in the caller's text also acts as a
                // LIKE wildcard. When I_strDataType is null, C# concatenation still yields %%.
                I_dbDataParameter[1] = I_objDBFactory.GetINParameter("@I_strDataType", "%" + I_strDataType + "%", DbType.String);
                I_sbSql.AppendLine("SELECT Data_Type , Data_Value,Misc1, Misc2,CommonData_ID, Misc3 ");
                if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                {
                    I_sbSql.AppendLine(" ,Misc4");
                }
                I_sbSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                // Only types with a LoginId mapping for strUser are included. The Users/LOGIN
                // route used by DB_GetDataTypes is not consulted here.
                I_sbSql.AppendLine(" where Data_Type in(SELECT DISTINCT(DataType) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map  " + DB_Com_Methods.WNLC() + "  where LoginId= @strUser )");
                // The LIKE clause is added only for non-empty text, but the @I_strDataType
                // parameter is sent either way.
                if (I_strDataType != null && I_strDataType != string.Empty)
                {
                    // No leading space is needed because the previous AppendLine ended in a
                    // newline; the same holds for the ORDER BY below.
                    I_sbSql.AppendLine("and Data_Type LIKE @I_strDataType ");
                }
                I_sbSql.AppendLine("ORDER BY Data_Type");

                return I_objDBFactory.GetDataTable(I_sbSql.ToString(), I_dbDataParameter);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Deletes each given row from Common_Data after writing its "D" audit row. When the last
        /// row of a Data_Type is gone, the type's Login_DataType_Map entries are removed for every
        /// login. The first element that fails ends the loop with false. An empty array returns
        /// false.
        /// </summary>
        internal bool DB_DeleteData(CommonDataContract[] I_UdtCommonData, string str_Ip_address, string strUser)
        {
            // Created before the try, so an exception while obtaining this accessor reaches the
            // caller instead of becoming false. This accessor is handed to the first element's
            // audit call.
            IFINIQDBAccess I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder I_sbSql = new StringBuilder();
            DataTable O_dtResult = new DataTable("dtIO_rec");
            IDbDataParameter[] I_DBDataParams;
            bool bl_Flag = false;
            try
            {
                // Rows are handled one at a time, each with its own audit, delete and count. No
                // transaction is begun in this method, and rows deleted before a failing element
                // are not revisited.
                for (int i = 0; i <= I_UdtCommonData.Length - 1; i++)
                {
                    I_sbSql = new StringBuilder();
                    I_DBDataParams = new IDbDataParameter[2];
                    I_sbSql.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Type = @strData_Type AND CommonData_ID = @CommonData_ID");
                    I_DBDataParams[0] = I_objDBFactory.GetINParameter("@strData_Type", I_UdtCommonData[i].Data_Type, DbType.String);
                    // CommonData_ID is sent as a string parameter, the same form the audit method
                    // receives.
                    I_DBDataParams[1] = I_objDBFactory.GetINParameter("@CommonData_ID", I_UdtCommonData[i].CommonData_ID.ToString(), DbType.String);
                    // The audit must run before the DELETE because it reads the row's current
                    // Data_Type and Misc values from Common_Data. Run afterwards, it would find no
                    // row, Rows[0] would throw inside it, and it would return false.
                    if (DB_Insert_Update_CommonData_AuditTrail("D", I_UdtCommonData[i].Data_Type, I_UdtCommonData[i].Data_Value, I_objDBFactory, str_Ip_address, strUser, I_UdtCommonData[i].CommonData_ID.ToString()))
                    {
                        // A fresh accessor is taken after the audit. It runs this delete, the
                        // count below and the next element's audit.
                        I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        bl_Flag = I_objDBFactory.ExecuteSQL(I_sbSql.ToString(), I_DBDataParams);
                    }
                    else
                    {
                        bl_Flag = false;
                    }
                    if (bl_Flag == true)
                    {
                        I_sbSql = new StringBuilder();
                        // The count runs after the delete, so 0 means this was the type's last
                        // row.
                        I_sbSql.AppendLine("select count(*) from " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where data_type=@strData_Type");
                        I_DBDataParams = new IDbDataParameter[1];
                        I_DBDataParams[0] = I_objDBFactory.GetINParameter("@strData_Type", I_UdtCommonData[i].Data_Type, DbType.String);
                        // Rows[0][0] holds the COUNT(*) value, and comparing its text with "0"
                        // decides whether the mapping goes too. Example: deleting two rows of type
                        // X in one call leaves a count of 1 after the first and 0 after the
                        // second. X's mapping is therefore removed only on the second pass.
                        if (I_objDBFactory.GetDataTable(I_sbSql.ToString(), I_DBDataParams).Rows[0][0].ToString() == "0")
                        {
                            // The mapping delete's bool result is not checked, and bl_Flag becomes
                            // true either way.
                            DB_DeleteDatafrommapping(I_UdtCommonData[i].Data_Type);
                            bl_Flag = true;
                        }
                        else { bl_Flag = true; }
                    }
                    else
                    {
                        bl_Flag = false;
                    }
                    // The first failing element returns false at once, and later elements are not
                    // touched.
                    if (!bl_Flag) { return false; }
                }
                return bl_Flag;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Writes Common_Data_Log rows for a change to the Common_Data row identified by Data_Type
        /// and CommonData_ID. "I" and "D" write one row each, flagged "N" and "O" respectively. "U"
        /// writes an old-value row flagged "O" and then a row flagged "N". Every logged value
        /// except Data_Value (taken from I_strData_Value) comes from the row as it now stands in
        /// Common_Data. The row must therefore exist when this runs: after an insert, before an
        /// update or delete. Returns false when any step throws.
        /// </summary>
        internal bool DB_Insert_Update_CommonData_AuditTrail(string I_strIUDType, string I_strData_Type, string I_strData_Value, IFINIQDBAccess I_dbConn, string str_Ip_address, string strUser, string I_CommonData_ID)
        {
            StringBuilder I_SB_Sql = new StringBuilder();
            string lstr_Sequence = string.Empty;
            StringBuilder I_sb_query = new StringBuilder();
            DataTable O_DtData = new DataTable("dtTemp");
            StringBuilder sbQry = new StringBuilder();
            StringBuilder I_sb_query1 = new StringBuilder();
            StringBuilder sb_Query = new StringBuilder();
            bool bnew = false;
            IDbDataParameter[] idb_dataparafinal = new IDbDataParameter[2];
            StringBuilder sb_Query1 = new StringBuilder();
            DataTable O_DtData1 = new DataTable("dtTemp11");
            string str_Audit_indi = string.Empty;
            try
            {
                // With no accessor passed in, the method creates one and starts its own
                // transaction, setting bnew to true. A passed-in accessor is used without calling
                // BeginTransaction.
                if (I_dbConn != null)
                {
                    bnew = false;
                }
                else
                {
                    IFinIQDBFactory objDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    I_dbConn = objDBFactory.GetAccessor(DBN.CommonDBName);
                    bnew = true;
                }
                if (bnew == true)
                {
                    I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                }                
                // An insert always starts the row's audit sequence at 1.
                if (I_strIUDType.Trim() == "I")
                {
                    lstr_Sequence = "1";
                    str_Audit_indi = "N";
                }
                else if (I_strIUDType.Trim() == "U" || I_strIUDType.Trim() == "D")
                {
                    IFinIQDBFactory objDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    objDBFactory.GetAccessor(DBN.CommonDBName);
                    // For U and D the sequence continues from the row's highest logged SequenceId.
                    // Example: existing entries 1, 2 and 3 give "4".
                    I_sb_query.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data_Log ");
                    I_sb_query.AppendLine(DB_Com_Methods.WNLC() + " WHERE Data_Type = @I_strData_Type AND CommonData_ID =@I_CommonData_ID");
                    idb_dataparafinal[0] = I_dbConn.GetINParameter("@I_strData_Type", I_strData_Type, DbType.String);
                    idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_CommonData_ID", I_CommonData_ID, DbType.String);
                    O_DtData = I_dbConn.GetDataTable(I_sb_query.ToString(), idb_dataparafinal);
                    if (O_DtData != null && O_DtData.Rows.Count != 0)
                    {
                        // MAX over no matching rows returns one row holding DBNull, whose ToString
                        // is empty, so the first audit for a row gets 1. If the query returns null
                        // or no rows, lstr_Sequence stays empty.
                        if (O_DtData.Rows[0]["Cnt"] == null || O_DtData.Rows[0]["Cnt"].ToString() == "0" || O_DtData.Rows[0]["Cnt"].ToString() == "")
                        {
                            lstr_Sequence = "1";
                        }
                        else
                        {
                            lstr_Sequence = Convert.ToString(Convert.ToInt64(O_DtData.Rows[0]["Cnt"]) + 1);
                        }
                    }
                }
                sb_Query1 = new StringBuilder();
                sb_Query1.AppendLine("SELECT Data_Type,Data_Value,Misc1,Misc2,Misc3 ");
                if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                {
                    sb_Query1.AppendLine(" ,Misc4 ");
                }
                sb_Query1.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                sb_Query1.AppendLine(" WHERE Data_Type =@I_strData_Type AND CommonData_ID =@I_CommonData_ID");
                idb_dataparafinal = new IDbDataParameter[2];
                idb_dataparafinal[0] = I_dbConn.GetINParameter("@I_strData_Type", I_strData_Type, DbType.String);
                idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_CommonData_ID", I_CommonData_ID, DbType.String);
                // Reads the row's current values. O_DtData is reused, so the MAX result above is
                // no longer held. If the row is missing, Rows[0] below throws and the method
                // returns false.
                O_DtData = I_dbConn.GetDataTable(sb_Query1.ToString(), idb_dataparafinal);
                sbQry = new StringBuilder();
                sbQry.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data_Log (AuditID,Data_Type, Data_Value,Misc1, Misc2,Misc3 ");
                if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                {
                    sbQry.AppendLine(" ,Misc4 ");
                }
                // AuditMisc1 to AuditMisc5 are always written as empty strings, and
                // Audit_Action_At is taken from the server's GETDATE().
                sbQry.AppendLine(",IUDType,Old_New_Flag,SequenceID,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,AuditIp,Audit_Action_By,Audit_Action_At,CommonData_ID) ");
                sb_Query = new StringBuilder();
                // The AuditId is passed as the @AuditId parameter, which each insert further down
                // sets from its own GetNextValue call.
                sb_Query.Append(" VALUES ( @AuditId ");
                sb_Query.AppendLine(",@I_strData_Type,@I_strData_Value,@I_strMisc1");
                sb_Query.AppendLine(",@I_strMisc2,@I_strMisc3 ");
                if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                {
                    sb_Query.AppendLine(" ,@I_strMisc4 ");
                }
                sb_Query.AppendLine(",@IUDType,@Old_New_Flag,@strSequenceId,'','','','','',@str_Ip_address,@strUser,GETDATE(),@I_CommonData_ID)");
                // Old_New_Flag holds "N" for new values and "O" for old ones. A delete logs the
                // values being removed as "O".
                if (I_strIUDType == "I")
                {
                    str_Audit_indi = "N";
                }
                else if (I_strIUDType == "D")
                {
                    str_Audit_indi = "O";
                }
                else if (I_strIUDType == "U")
                {

                    // For an update, the table's current values, including the stored Data_Value,
                    // are logged first as the "O" row, before the "N" row below.
                    if (O_DtData != null && O_DtData.Rows.Count > 0)
                    {
                        I_SB_Sql = new StringBuilder();
                        I_SB_Sql.AppendLine(sbQry.ToString() + sb_Query.ToString());
                        str_Audit_indi = "O";
                        idb_dataparafinal = new IDbDataParameter[13];
                        idb_dataparafinal[0] = I_dbConn.GetINParameter("@AuditId", DB_Com_Methods.GetNextValue(I_dbConn,  "Common_Data_Log", "AuditId").ToString(), DbType.String);
                        idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_strData_Type", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Data_Type"), DbType.String);
                        idb_dataparafinal[2] = I_dbConn.GetINParameter("@I_strData_Value", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Data_Value"), DbType.String);
                        idb_dataparafinal[3] = I_dbConn.GetINParameter("@I_strMisc1", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc1"), DbType.String);
                        idb_dataparafinal[4] = I_dbConn.GetINParameter("@I_strMisc2", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc2"), DbType.String);
                        idb_dataparafinal[5] = I_dbConn.GetINParameter("@I_strMisc3", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc3"), DbType.String);
                        idb_dataparafinal[6] = I_dbConn.GetINParameter("@strSequenceId", lstr_Sequence, DbType.String);
                        idb_dataparafinal[7] = I_dbConn.GetINParameter("@str_Ip_address", str_Ip_address, DbType.String);
                        idb_dataparafinal[8] = I_dbConn.GetINParameter("@strUser", strUser, DbType.String);
                        idb_dataparafinal[9] = I_dbConn.GetINParameter("@I_CommonData_ID", I_CommonData_ID, DbType.String);
                        idb_dataparafinal[10] = I_dbConn.GetINParameter("@IUDType", I_strIUDType, DbType.String);
                        idb_dataparafinal[11] = I_dbConn.GetINParameter("@Old_New_Flag", str_Audit_indi, DbType.String);
                        if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                        {
                            idb_dataparafinal[12] = I_dbConn.GetINParameter("@I_strMisc4", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc4"), DbType.String);
                        }
                        I_dbConn.ExecuteSQL(I_SB_Sql.ToString(), idb_dataparafinal);
                        // Both rows of an update share lstr_Sequence as their SequenceID. They
                        // differ in flag, in AuditId and in where Data_Value comes from.
                        str_Audit_indi = "N";
                    }
                }

                // This is the final row. Data_Value is the caller's I_strData_Value, and the other
                // columns hold the table's current values.
                I_SB_Sql = new StringBuilder();
                I_SB_Sql.AppendLine(sbQry.ToString() + sb_Query.ToString());
                idb_dataparafinal = new IDbDataParameter[13];
                idb_dataparafinal[0] = I_dbConn.GetINParameter("@AuditId", DB_Com_Methods.GetNextValue(I_dbConn,  "Common_Data_Log", "AuditId").ToString(), DbType.String);
                idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_strData_Type", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Data_Type"), DbType.String);
                idb_dataparafinal[2] = I_dbConn.GetINParameter("@I_strData_Value", I_strData_Value, DbType.String);
                idb_dataparafinal[3] = I_dbConn.GetINParameter("@I_strMisc1", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc1"), DbType.String);
                idb_dataparafinal[4] = I_dbConn.GetINParameter("@I_strMisc2", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc2"), DbType.String);
                idb_dataparafinal[5] = I_dbConn.GetINParameter("@I_strMisc3", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc3"), DbType.String);
                idb_dataparafinal[6] = I_dbConn.GetINParameter("@strSequenceId", lstr_Sequence, DbType.String);
                idb_dataparafinal[7] = I_dbConn.GetINParameter("@str_Ip_address", str_Ip_address, DbType.String);
                idb_dataparafinal[8] = I_dbConn.GetINParameter("@strUser", strUser, DbType.String);
                idb_dataparafinal[9] = I_dbConn.GetINParameter("@I_CommonData_ID", I_CommonData_ID, DbType.String);
                idb_dataparafinal[10] = I_dbConn.GetINParameter("@IUDType", I_strIUDType, DbType.String);
                idb_dataparafinal[11] = I_dbConn.GetINParameter("@Old_New_Flag", str_Audit_indi, DbType.String);

                // Slot 12 is filled only when Misc4 exists, matching the column and value lists
                // built above.
                if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                {
                    idb_dataparafinal[12] = I_dbConn.GetINParameter("@I_strMisc4", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc4"), DbType.String);
                }
                

                // On success the transaction is committed, with true passed when this method began
                // the transaction and false for a passed-in accessor. A failed insert returns
                // false without any commit call.
                if ((I_SB_Sql.ToString() != string.Empty) && I_dbConn.ExecuteSQL(I_SB_Sql.ToString(), idb_dataparafinal))
                {
                    if (bnew == true)
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, false);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                I_SB_Sql = null;
            }
        }

        /// <summary>
        /// Uses the same audit scheme as DB_Insert_Update_CommonData_AuditTrail but takes the whole
        /// CommonDataContract. The "N" row logs the contract's Data_Type, Data_Value and Misc1 to
        /// Misc3, the values about to be written, rather than the table's. The table row is read
        /// only for "U", to fill the "O" row. dbaccessor is the passed-in accessor or, when none is
        /// given, a new one with its own transaction.
        /// </summary>
        internal bool DB_Update_CommonData_AuditTrail(string I_strIUDType, CommonDataContract I_UdtCommonData, IFINIQDBAccess I_dbConn, string str_Ip_address, string strUser, string I_CommonData_ID)
        {
            IFINIQDBAccess dbaccessor;
            StringBuilder I_SB_Sql = new StringBuilder();
            string lstr_Sequence = string.Empty;
            StringBuilder I_sb_query = new StringBuilder();
            DataTable O_DtData = new DataTable("dtTemp");
            StringBuilder sbQry = new StringBuilder();
            StringBuilder I_sb_query1 = new StringBuilder();
            StringBuilder sb_Query = new StringBuilder();
            bool bnew = false;
            IDbDataParameter[] idb_dataparafinal = new IDbDataParameter[2];
            StringBuilder sb_Query1 = new StringBuilder();
            DataTable O_DtData1 = new DataTable("dtTemp11");
            string str_Audit_indi = string.Empty;
            try
            {
                // bnew records whether this method began the transaction, and it decides the
                // commit calls at the end.
                if (I_dbConn != null)
                {
                    bnew = false;
                    dbaccessor = I_dbConn;
                }
                else
                {
                    IFinIQDBFactory objDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    dbaccessor = objDBFactory.GetAccessor(DBN.CommonDBName);
                    bnew = true;
                }
                if (bnew == true)
                {
                    dbaccessor.BeginTransaction(OnErrorAction.RollBack);
                }                
                if (I_strIUDType.Trim() == "I")
                {
                    lstr_Sequence = "1";
                    str_Audit_indi = "N";
                }
                else if (I_strIUDType.Trim() == "U" || I_strIUDType.Trim() == "D")
                {
                    // Sequence numbering works as in the method above: MAX(SequenceId) + 1 for the
                    // row, or 1 when nothing has been logged yet. Example: a highest SequenceId of
                    // 2 gives "3".
                    I_sb_query.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data_Log ");
                    I_sb_query.AppendLine(DB_Com_Methods.WNLC() + " WHERE Data_Type = @I_strData_Type AND CommonData_ID =@I_CommonData_ID");
                    idb_dataparafinal[0] = I_dbConn.GetINParameter("@I_strData_Type", I_UdtCommonData.Data_Type.ToString(), DbType.String);
                    idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_CommonData_ID", I_UdtCommonData.CommonData_ID.ToString(), DbType.String);
                    O_DtData = I_dbConn.GetDataTable(I_sb_query.ToString(), idb_dataparafinal);
                    if (O_DtData != null && O_DtData.Rows.Count != 0)
                    {
                        if (O_DtData.Rows[0]["Cnt"] == null || O_DtData.Rows[0]["Cnt"].ToString() == "0" || O_DtData.Rows[0]["Cnt"].ToString() == "")
                        {
                            lstr_Sequence = "1";
                        }
                        else
                        {
                            lstr_Sequence = Convert.ToString(Convert.ToInt64(O_DtData.Rows[0]["Cnt"]) + 1);
                        }
                    }
                }
                sbQry = new StringBuilder();
                sbQry.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data_Log  " + DB_Com_Methods.WRLC() + " (AuditID,Data_Type, Data_Value,Misc1, Misc2,Misc3");
                if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                {
                    sbQry.AppendLine(" ,Misc4 ");
                }
                sbQry.AppendLine(",IUDType,Old_New_Flag,SequenceID,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,AuditIp,Audit_Action_By,Audit_Action_At,CommonData_ID) ");
                sb_Query = new StringBuilder();
                sb_Query.Append(" VALUES ( @AuditId ");
                sb_Query.AppendLine(",@I_strData_Type,@I_strData_Value,@I_strMisc1,@I_strMisc2,@I_strMisc3");
                if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                {
                    sb_Query.AppendLine(" ,@I_strMisc4 ");
                }
                sb_Query.AppendLine(",@IUDType,@Old_New_Flag,@strSequenceId,'','','','','',@str_Ip_address,@strUser,GETDATE(),@I_CommonData_ID)");
                if (I_strIUDType == "I")
                {
                    str_Audit_indi = "N";
                }
                else if (I_strIUDType == "D")
                {
                    str_Audit_indi = "O";
                }
                else if (I_strIUDType == "U")
                {
                    // The current row is read only for an update, to fill the "O" row with the
                    // values being replaced.
                    sb_Query1 = new StringBuilder();
                    sb_Query1.AppendLine("SELECT Data_Type,Data_Value,Misc1,Misc2,Misc3 ");
                    if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                    {
                        sb_Query1.AppendLine(" ,Misc4 ");
                    }
                    sb_Query1.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                    sb_Query1.AppendLine(" WHERE Data_Type =@I_strData_Type AND CommonData_ID =@I_CommonData_ID");
                    idb_dataparafinal = new IDbDataParameter[2];
                    idb_dataparafinal[0] = I_dbConn.GetINParameter("@I_strData_Type", I_UdtCommonData.Data_Type.ToString(), DbType.String);
                    idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_CommonData_ID", I_UdtCommonData.CommonData_ID.ToString(), DbType.String);
                    // The old row is read through dbaccessor, the same accessor that then writes
                    // the log rows.
                    O_DtData = dbaccessor.GetDataTable(sb_Query1.ToString(), idb_dataparafinal);
                    if (O_DtData != null && O_DtData.Rows.Count > 0)
                    {
                        I_SB_Sql = new StringBuilder();
                        I_SB_Sql.AppendLine(sbQry.ToString() + sb_Query.ToString());
                        // Example: changing Data_Value from A to B with a highest SequenceId of 2
                        // logs A flagged "O" and then B flagged "N", both with SequenceID 3.
                        str_Audit_indi = "O";
                        idb_dataparafinal = new IDbDataParameter[13];
                        idb_dataparafinal[0] = I_dbConn.GetINParameter("@AuditId", DB_Com_Methods.GetNextValue(dbaccessor,  "Common_Data_Log", "AuditId").ToString(), DbType.String);
                        idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_strData_Type", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Data_Type"), DbType.String);
                        idb_dataparafinal[2] = I_dbConn.GetINParameter("@I_strData_Value", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Data_Value"), DbType.String);
                        idb_dataparafinal[3] = I_dbConn.GetINParameter("@I_strMisc1", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc1"), DbType.String);
                        idb_dataparafinal[4] = I_dbConn.GetINParameter("@I_strMisc2", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc2"), DbType.String);
                        idb_dataparafinal[5] = I_dbConn.GetINParameter("@I_strMisc3", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc3"), DbType.String);
                        idb_dataparafinal[6] = I_dbConn.GetINParameter("@strSequenceId", lstr_Sequence, DbType.String);
                        idb_dataparafinal[7] = I_dbConn.GetINParameter("@str_Ip_address", str_Ip_address, DbType.String);
                        idb_dataparafinal[8] = I_dbConn.GetINParameter("@strUser", strUser, DbType.String);
                        idb_dataparafinal[9] = I_dbConn.GetINParameter("@I_CommonData_ID", I_CommonData_ID, DbType.String);
                        idb_dataparafinal[10] = I_dbConn.GetINParameter("@IUDType", I_strIUDType, DbType.String);
                        idb_dataparafinal[11] = I_dbConn.GetINParameter("@Old_New_Flag", str_Audit_indi, DbType.String);
                        if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                        {
                            idb_dataparafinal[12] = I_dbConn.GetINParameter("@I_strMisc4", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc4"), DbType.String);
                        }
                        dbaccessor.ExecuteSQL(I_SB_Sql.ToString(), idb_dataparafinal);
                        str_Audit_indi = "N";
                    }
                }
                I_SB_Sql = new StringBuilder();
                I_SB_Sql.AppendLine(sbQry.ToString() + sb_Query.ToString());
                idb_dataparafinal = new IDbDataParameter[13];
                idb_dataparafinal[0] = I_dbConn.GetINParameter("@AuditId", DB_Com_Methods.GetNextValue(dbaccessor,  "Common_Data_Log", "AuditId").ToString(), DbType.String);
                idb_dataparafinal[1] = I_dbConn.GetINParameter("@I_strData_Type", I_UdtCommonData.Data_Type, DbType.String);
                idb_dataparafinal[2] = I_dbConn.GetINParameter("@I_strData_Value", I_UdtCommonData.Data_Value, DbType.String);
                idb_dataparafinal[3] = I_dbConn.GetINParameter("@I_strMisc1", I_UdtCommonData.Misc1, DbType.String);
                idb_dataparafinal[4] = I_dbConn.GetINParameter("@I_strMisc2", I_UdtCommonData.Misc2, DbType.String);
                idb_dataparafinal[5] = I_dbConn.GetINParameter("@I_strMisc3", I_UdtCommonData.Misc3, DbType.String);
                idb_dataparafinal[6] = I_dbConn.GetINParameter("@strSequenceId", lstr_Sequence, DbType.String);
                idb_dataparafinal[7] = I_dbConn.GetINParameter("@str_Ip_address", str_Ip_address, DbType.String);
                idb_dataparafinal[8] = I_dbConn.GetINParameter("@strUser", strUser, DbType.String);
                idb_dataparafinal[9] = I_dbConn.GetINParameter("@I_CommonData_ID", I_CommonData_ID, DbType.String);
                idb_dataparafinal[10] = I_dbConn.GetINParameter("@IUDType", I_strIUDType, DbType.String);
                idb_dataparafinal[11] = I_dbConn.GetINParameter("@Old_New_Flag", str_Audit_indi, DbType.String);
                if (I_dbConn.ColumnExists("Common_Data", "Misc4"))
                {
                    idb_dataparafinal[12] = I_dbConn.GetINParameter("@I_strMisc4", DB_Com_Methods.Get_Record_Value(O_DtData.Rows[0], "Misc4"), DbType.String);
                }
                // When this method began the transaction, it passes true to CommitTransaction on
                // success and false on failure. With a passed-in accessor it makes no commit call
                // here at all.
                if ((I_SB_Sql.ToString() != string.Empty) && dbaccessor.ExecuteSQL(I_SB_Sql.ToString(), idb_dataparafinal))
                {
                    if (bnew == true)
                    {
                        dbaccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    
                    return true;
                }
                else
                {
                    if (bnew == true)
                    {
                        dbaccessor.CommitTransaction(OnErrorAction.RollBack, false);
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                dbaccessor = null;
                I_SB_Sql = null;
            }
        }

        /// <summary>
        /// Reports whether Common_Data already holds a row with exactly this Data_Type and
        /// Data_Value. It returns "YES" or "NO", and "" when the query throws, so callers have
        /// three outcomes to handle. Other columns such as Misc1 play no part in the test.
        /// </summary>
        internal string DB_IsDuplicateData(string I_strDataType, string I_strDataValue)
        {
            DataTable I_DtData = new DataTable("dtrecData");
            StringBuilder I_sbSql = new StringBuilder();
            IFINIQDBAccess I_objDBFactory;
            try
            {
                I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_sbSql.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " WHERE Data_Type = @I_strDataType AND Data_Value = @I_strDataValue");
                IDbDataParameter[] objParam = new IDbDataParameter[2];
                objParam[0] = I_objDBFactory.GetINParameter("@I_strDataType", I_strDataType, DbType.String);
                objParam[1] = I_objDBFactory.GetINParameter("@I_strDataValue", I_strDataValue, DbType.String);
                if (I_objDBFactory.GetDataTable(I_sbSql.ToString(), objParam).Rows.Count > 0)
                {
                    return "YES";
                }
                else
                {
                    return "NO";
                }
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Adds one Common_Data row and its "I" audit row, with the steps running in order. It
        /// makes sure the type is mapped to the login, inserts the row, reads back its
        /// CommonData_ID by type and value, then audits. I_LongName is stored in Misc1. Returns the
        /// audit result, or false when the insert fails or any step throws.
        /// </summary>
        internal bool DB_InsertData(string I_strData_Type, string I_strData_Value, string I_LongName, string I_Misc2, string I_Misc3, string I_Misc4, string I_strloginid, string strIPAdress)
        {
            IFINIQDBAccess I_objDBFactory;
            StringBuilder I_sbSql = new StringBuilder();
            StringBuilder I_sbSql1 = new StringBuilder();
            DataTable O_DtData = new DataTable("dtIO_rec");
            IDbDataParameter[] I_dbDataParameter = new IDbDataParameter[2];
            DataTable O_dtSequence = new DataTable("dtTemp11");
            try
            {
                I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_sbSql.AppendLine("select count(*) from " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map " + DB_Com_Methods.WNLC() + " where datatype=@I_strDataType");
                I_sbSql.AppendLine(" and loginid=@I_strloginid");
                I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@I_strDataType", I_strData_Type, DbType.String);
                I_dbDataParameter[1] = I_objDBFactory.GetINParameter("@I_strloginid", I_strloginid, DbType.String);
                // COUNT(*) always returns one row, so Rows[0][0] exists. A count of 0 means this
                // login has no mapping for the type yet, so one is added; the mapping insert's
                // bool result is not checked.
                if (I_objDBFactory.GetDataTable(I_sbSql.ToString(), I_dbDataParameter).Rows[0][0].ToString() == "0")
                {
                    DB_InsertDataformapping(I_strData_Type, I_strloginid);
                }

                // A new accessor is taken for the insert, the read-back and the audit.
                I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Six slots are allocated, and the last is filled only when Misc4 exists.
                I_dbDataParameter = new IDbDataParameter[6];
                I_sbSql = new StringBuilder();
                // CommonData_ID is not in the column list. Its value comes from the table
                // definition and is read back below.
                I_sbSql.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data (Data_Type, Data_Value,Misc1, Misc2, Misc3 ");
                if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                {
                    I_sbSql.AppendLine(" ,Misc4 ");
                }
                I_sbSql.AppendLine(")");
                I_sbSql.AppendLine(" VALUES (@I_strDataType,@I_strData_Value,@I_LongName,@I_Misc2,@I_Misc3");
                if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                {
                    I_sbSql.AppendLine(" ,@I_Misc4 ");
                }
                I_sbSql.AppendLine(")");
                I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@I_strDataType", I_strData_Type, DbType.String);
                I_dbDataParameter[1] = I_objDBFactory.GetINParameter("@I_strData_Value", I_strData_Value, DbType.String);
                I_dbDataParameter[2] = I_objDBFactory.GetINParameter("@I_LongName", I_LongName, DbType.String);
                I_dbDataParameter[3] = I_objDBFactory.GetINParameter("@I_Misc2", I_Misc2, DbType.String);
                I_dbDataParameter[4] = I_objDBFactory.GetINParameter("@I_Misc3", I_Misc3, DbType.String);
                if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                {
                    I_dbDataParameter[5] = I_objDBFactory.GetINParameter("@I_Misc4", I_Misc4, DbType.String);
                }
                // The read-back and audit run only if ExecuteSQL reports success; otherwise false
                // is returned with no audit row.
                if (I_objDBFactory.ExecuteSQL(I_sbSql.ToString(), I_dbDataParameter))
                {
                    I_sbSql1 = new StringBuilder();
                    I_sbSql1.AppendLine(" SELECT CommonData_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                    // The read-back matches on Data_Type and Data_Value, the pair
                    // DB_IsDuplicateData tests. With several matches, Rows[0] is whichever row the
                    // database returns first. With no match, Rows[0] throws and the method returns
                    // false.
                    I_sbSql1.AppendLine(DB_Com_Methods.WNLC() + " WHERE Data_Type = @I_strDataType AND Data_Value = @I_strData_Value ");
                    I_dbDataParameter = new IDbDataParameter[2];
                    I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@I_strDataType", I_strData_Type, DbType.String);
                    I_dbDataParameter[1] = I_objDBFactory.GetINParameter("@I_strData_Value", I_strData_Value, DbType.String);
                    O_dtSequence = I_objDBFactory.GetDataTable(I_sbSql1.ToString(), I_dbDataParameter);
                    // The audit runs after the insert because it reads the new row back from
                    // Common_Data. The login ID is recorded as the acting user.
                    return DB_Insert_Update_CommonData_AuditTrail("I", I_strData_Type, I_strData_Value, I_objDBFactory, strIPAdress, I_strloginid, O_dtSequence.Rows[0]["CommonData_ID"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Removes the type's mapping rows for every login, since only DataType is matched.
        /// DB_DeleteData calls this once a type has no Common_Data rows left. Returns ExecuteSQL's
        /// result, or false when anything throws.
        /// </summary>
        internal bool DB_DeleteDatafrommapping(string IO_strdatatype)
        {
            IFINIQDBAccess I_objDBFactory;
            StringBuilder I_sbSql = new StringBuilder();
            IDbDataParameter[] I_DBDataParams = new IDbDataParameter[1];
            try
            {
                I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_sbSql.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map WHERE DataType = @IO_strdatatype");
                I_DBDataParams[0] = I_objDBFactory.GetINParameter("@IO_strdatatype", IO_strdatatype, DbType.String);
                return I_objDBFactory.ExecuteSQL(I_sbSql.ToString(), I_DBDataParams);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Adds one mapping row for the type and login without checking for an existing row.
        /// DB_InsertData counts first and calls this only when the count is 0.
        /// </summary>
        internal bool DB_InsertDataformapping(string I_strData_Type, string str_user)
        {
            StringBuilder I_sbSql = new StringBuilder();
            IDbDataParameter[] I_dbDataParameter = new IDbDataParameter[2];
            IFINIQDBAccess I_objDBFactory;
            try
            {
                I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                I_sbSql.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Login_DataType_Map (DataType, LoginId) ");
                I_sbSql.AppendLine(" VALUES (@I_strData_Type,@str_user)");
                I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@I_strData_Type", I_strData_Type, DbType.String);
                I_dbDataParameter[1] = I_objDBFactory.GetINParameter("@str_user", str_user, DbType.String);
                return I_objDBFactory.ExecuteSQL(I_sbSql.ToString(), I_dbDataParameter);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }
        }

        /// <summary>
        /// Updates each given row after writing its "U" audit pair. The audit is run first so it
        /// can read the values before the update. As in delete, the first element that fails ends
        /// the loop with false, and an empty array returns false.
        /// </summary>
        internal bool DB_UpdateData(CommonDataContract[] I_UdtCommonData, string I_str_IPAddress, string I_StrUser)
        {
            // This five-slot array is replaced by a seven-slot one for each element.
            IDbDataParameter[] I_dbDataParameter = new IDbDataParameter[5];
            StringBuilder I_sbSql = new StringBuilder();
            IFINIQDBAccess I_objDBFactory;
            bool bl_Flag = false;
            try
            {
                // The first element's audit uses this accessor. After each audit, a fresh one is
                // taken for the UPDATE and for the next element's audit.
                I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int i = 0; i <= I_UdtCommonData.Length - 1; i++)
                {
                    I_dbDataParameter = new IDbDataParameter[7];
                    I_sbSql = new StringBuilder();
                    // Data_Type and CommonData_ID only select the row; Data_Type itself is never
                    // changed by this UPDATE.
                    I_sbSql.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data SET Data_Value =@I_strData_Value,Misc1 = @I_strMisc1,Misc2 =@I_strMisc2,Misc3 =@I_strMisc3 ");
                    if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                    {
                        I_sbSql.AppendLine(" ,Misc4=@I_Misc4 ");
                    }
                    I_sbSql.AppendLine("  WHERE Data_Type = @I_strData_Type AND CommonData_ID = @I_strData_ID");
                    I_dbDataParameter[0] = I_objDBFactory.GetINParameter("@I_strData_Value", I_UdtCommonData[i].Data_Value, DbType.String);
                    I_dbDataParameter[1] = I_objDBFactory.GetINParameter("@I_strMisc1", I_UdtCommonData[i].Misc1, DbType.String);
                    I_dbDataParameter[2] = I_objDBFactory.GetINParameter("@I_strMisc2", I_UdtCommonData[i].Misc2, DbType.String);
                    I_dbDataParameter[3] = I_objDBFactory.GetINParameter("@I_strData_Type", I_UdtCommonData[i].Data_Type, DbType.String);
                    I_dbDataParameter[4] = I_objDBFactory.GetINParameter("@I_strData_ID", I_UdtCommonData[i].CommonData_ID.ToString(), DbType.String);
                    I_dbDataParameter[5] = I_objDBFactory.GetINParameter("@I_strMisc3", I_UdtCommonData[i].Misc3, DbType.String);
                    if (I_objDBFactory.ColumnExists("Common_Data", "Misc4"))
                    {
                        // Slot 6 is filled only when Misc4 exists, matching the SET clause.
                        I_dbDataParameter[6] = I_objDBFactory.GetINParameter("@I_Misc4", I_UdtCommonData[i].Misc4, DbType.String);
                    }
                    // Example: changing Data_Value from A to B logs A and then B, and only
                    // afterwards writes B to the table. A failed audit skips the update and
                    // returns false.
                    if (DB_Update_CommonData_AuditTrail("U", I_UdtCommonData[i], I_objDBFactory, I_str_IPAddress, I_StrUser, I_UdtCommonData[i].CommonData_ID.ToString()))
                    {
                        I_objDBFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        bl_Flag = I_objDBFactory.ExecuteSQL(I_sbSql.ToString(), I_dbDataParameter);
                    }
                    else
                    {
                        bl_Flag = false;
                    }
                    if (!bl_Flag) { return false; }
                }

                return bl_Flag;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                I_objDBFactory = null;
                I_sbSql = null;
            }

        }
    }
}
