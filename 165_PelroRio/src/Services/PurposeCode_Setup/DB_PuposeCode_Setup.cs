/*
 * Reads and writes purpose-code setup data in the common database through an accessor from
 * PELRORIO_DB_FACTORY, and returns query results as DataTables. Saving walks a table of rows. For
 * each row it first asks DB_CheckPuroseCode whether a matching Purpose_code row exists, then runs
 * either an UPDATE or an INSERT with bound parameters. Deletion binds each id from a
 * comma-separated list as its own parameter. The SQL and oConn fields are shared by the methods
 * and replaced at the start of each call, including by DB_CheckPuroseCode inside the save loop.
 * Errors surface as FaultException carrying the innermost exception's message, except in the save
 * path, which rethrows.
 */
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.PurposeCode_Setup
{
    /// <summary>
    /// Keeps no data between calls beyond the two working fields below; FX_PurposeCode_Setup
    /// creates one of these per service object.
    /// </summary>
    class DB_PuposeCode_Setup
    {

        /// <summary>
        /// Query text under construction; each method assigns a fresh builder before appending.
        /// DB_CheckPuroseCode uses a local of the same name instead, so its query never touches
        /// this field.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the common database, obtained anew in each method. Because
        /// DB_CheckPuroseCode also assigns it, the save loop's later parameter creation and
        /// ExecuteSQL calls run on the accessor that the check just created.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Returns every Common_data column for rows whose data_type matches 'Limit_purpose';
        /// FX_PurposeCode_Setup maps these rows to LimitPurpose_Data.
        /// </summary>
        public DataTable DB_Get_LimitPurpose()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The table name is prefixed with the common database name and '..', which in SQL
                // Server means the default schema of that database. The WNLC() text comes right
                // after the table name, before the WHERE clause.
                SQL.AppendLine("select * From ").
                Append(PELRORIO_DBN.Instance().CommonDBName).
                Append("..Common_data ").
                Append(DB_Com_Methods.WNLC()).
                Append(" where data_type like 'Limit_purpose' ");
               
                return (oConn.GetDataTable(SQL.ToString()));
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }

        /// <summary>
        /// Returns all columns of every Purpose_code row with no filter; the NOLOCK hint lets the
        /// read go ahead without waiting on row locks held by writers.
        /// </summary>
        public DataTable DB_Get_PurposeCodeData()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select * From " + PELRORIO_DBN.Instance().CommonDBName + "..Purpose_code with(Nolock) ");
                return (oConn.GetDataTable(SQL.ToString()));
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }


        /// <summary>
        /// Upserts each row of dtSavedetails and returns true when at least one statement executed
        /// successfully; it returns false when none did or the table has no rows. Example: three
        /// rows where ExecuteSQL returns true twice and false once give usercount 2 and a result of
        /// true. The table must carry the columns Purpose_Code, Limit_Purpose, Purpose_Code_ID,
        /// EnglishDescription, Description, Buy_sell_Purpose, Allow_FWC_YN, Underlying_YN,
        /// Trade_Type and Misc2, since each is read by name.
        /// </summary>
        internal bool DB_Save_PuposeCodeDetails(DataTable dtSavedetails, string UserID)
        {
            // Counts rows whose statement reported success; only this count decides the return
            // value.
            int usercount = 0;
            int Errorcount = 0;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                foreach (DataRow row in dtSavedetails.Rows)
                {
 
                // The existence check receives values already passed through GetDBString, so an
                // empty field reaches it as the text NULL. A true result leads to an UPDATE, false
                // to an INSERT.
                if (DB_CheckPuroseCode(GetDBString(row["Purpose_Code"].ToString()), GetDBString(row["Limit_Purpose"].ToString()), GetDBString(row["Purpose_Code_ID"].ToString()),GetDBString(row["EnglishDescription"].ToString())))
                {
                    List<System.Data.IDbDataParameter> _udtIDbDataParameter = new List<System.Data.IDbDataParameter>();
                    SQL = new StringBuilder();
                    SQL.AppendLine(" UPDATE ");
                        SQL.AppendLine(" Purpose_code WITH(ROWLOCK)");
                        SQL.AppendLine(" SET");
                    SQL.AppendLine("  Description = @Description");
                        SQL.AppendLine(" ,EnglishDescription = @EnglishDescription");
                        SQL.AppendLine(" ,Limit_Purpose = @Limit_Purpose");
                        // Buy_sell_Purpose becomes a literal code before the statement runs,
                        // compared case-insensitively: BOTH gives 'BS', BUY gives 'B', SELL gives
                        // 'S'. Any other value adds no SET item, so the stored column is left
                        // unchanged.
                        switch (GetDBString(row["Buy_sell_Purpose"].ToString()).ToUpper())
                        {
                            case "BOTH":
                                SQL.AppendLine(" ,Buy_sell_Purpose ='BS'");
                                break;
                            case "BUY":
                                SQL.AppendLine(" ,Buy_sell_Purpose ='B'");
                                break;
                            case "SELL":
                                SQL.AppendLine(" ,Buy_sell_Purpose ='S'");
                                break;
                        }
                        SQL.AppendLine(" ,Allow_FWC_YN = @Allow_FWC_YN");
                        SQL.AppendLine(" ,Updated_At = getdate()");
                        SQL.AppendLine(" ,Updated_BY = @Updated_BY");
                        SQL.AppendLine(" ,Underlying_YN = @Underlying_YN");
                        SQL.AppendLine(" ,Trade_Type = @Trade_Type");
                        SQL.AppendLine(" ,Misc2 = @Misc2");
                        // The WHERE clause repeats the filters DB_CheckPuroseCode used, so the
                        // UPDATE hits the rows the check found.
                        SQL.AppendLine("  WHERE Purpose_Code = @Purpose_Code");
                    // A zero id names no single row, so every row with this purpose code is
                    // updated, narrowed only by the OTHERS rule below.
                    if (int.Parse(GetDBString(row["Purpose_Code_ID"].ToString())) != 0)
                    {
                            SQL.AppendLine("  AND Purpose_Code_ID = @Purpose_Code_ID");
                        }
                        // When the English description is OTHERS, in any case, the limit purpose
                        // must also match. The same @Limit_Purpose parameter feeds both the SET
                        // item and this filter.
                        if (row["EnglishDescription"].ToString().ToUpper() == "OTHERS")
                        {
                            SQL.AppendLine(" AND Limit_Purpose = @Limit_Purpose");
                        }
                        // Every value goes through GetDBString, so empty fields are bound as the
                        // text NULL rather than a database null. @Purpose_Code_ID is bound even
                        // when the WHERE clause leaves it out.
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Description", GetDBString(row["Description"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@EnglishDescription", GetDBString(row["EnglishDescription"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Limit_Purpose", GetDBString(row["Limit_Purpose"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Allow_FWC_YN", GetDBString(row["Allow_FWC_YN"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Updated_BY", GetDBString(UserID), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Purpose_Code", GetDBString(row["Purpose_Code"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Purpose_Code_ID", GetDBString(row["Purpose_Code_ID"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Misc2", GetDBString(row["Misc2"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Underlying_YN", GetDBString(row["Underlying_YN"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Trade_Type", GetDBString(row["Trade_Type"].ToString()), DbType.String));

                        // ExecuteSQL's boolean result, not an exception, decides whether the row
                        // counts as saved or as an error.
                        if (oConn.ExecuteSQL(SQL.ToString(), _udtIDbDataParameter.ToArray()))
                    {
                        usercount = usercount + 1;
                        }
                    else
                        {
                            Errorcount = Errorcount + 1;
                        }
                }
                else
                {

                        // No matching row was found, so a new one is inserted, with Created_At
                        // taken from the server clock.
                        List<System.Data.IDbDataParameter> _udtIDbDataParameter = new List<System.Data.IDbDataParameter>();
                        SQL = new StringBuilder();
                        // The column list and the VALUES list are matched by position, so the two
                        // blocks below must stay aligned, including the Buy_sell_Purpose literal
                        // in fifth place.
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Purpose_code ");
                        SQL.AppendLine(" ( Purpose_Code ");
                        SQL.AppendLine(" ,Description ");
                        SQL.AppendLine(" ,EnglishDescription");
                        SQL.AppendLine(" ,Limit_Purpose ");
                        SQL.AppendLine(" ,Buy_sell_Purpose");
                        SQL.AppendLine(" ,Created_At");
                        SQL.AppendLine(" ,Created_BY ");
                        SQL.AppendLine(" ,Underlying_YN");
                        SQL.AppendLine(" ,Trade_Type");
                        SQL.AppendLine(" ,Allow_FWC_YN ");
                        SQL.AppendLine(" ,Misc2 )");
                        SQL.AppendLine("  VALUES (  ");
                        SQL.AppendLine(" @Purpose_Code");
                        SQL.AppendLine(" ,@Description");
                        SQL.AppendLine(" ,@EnglishDescription");
                        SQL.AppendLine(" ,@Limit_Purpose");
                        // Same mapping as in the UPDATE, but an unrecognised value inserts a
                        // database NULL, because this position always needs a value.
                        switch (GetDBString(row["Buy_sell_Purpose"].ToString()).ToUpper())
                        {
                            case "BOTH":
                                SQL.AppendLine(" ,'BS'");
                                break;
                            case "BUY":
                                SQL.AppendLine(" ,'B'");
                                break;
                            case "SELL":
                                SQL.AppendLine(" ,'S'");
                                break;
                            default:
                                SQL.AppendLine(" ,NULL");
                                break;
                        }
                        SQL.AppendLine(" ,getdate() ");
                        // Created_BY is filled from the @Updated_BY parameter, which holds the
                        // UserID argument.
                        SQL.AppendLine(" ,@Updated_BY");
                        SQL.AppendLine(" ,@Underlying_YN ");
                        SQL.AppendLine(" ,@Trade_Type");
                        SQL.AppendLine(" ,@Allow_FWC_YN");
                        SQL.AppendLine(" ,@Misc2)");

                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Description", GetDBString(row["Description"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@EnglishDescription", GetDBString(row["EnglishDescription"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Limit_Purpose", GetDBString(row["Limit_Purpose"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Allow_FWC_YN", GetDBString(row["Allow_FWC_YN"].ToString()), DbType.String));                      
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Updated_BY", GetDBString(UserID), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Purpose_Code", GetDBString(row["Purpose_Code"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Underlying_YN", GetDBString(row["Underlying_YN"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Trade_Type", GetDBString(row["Trade_Type"].ToString()), DbType.String));
                        _udtIDbDataParameter.Add(oConn.GetINParameter("@Misc2", GetDBString(row["Misc2"].ToString()), DbType.String));

                        if (oConn.ExecuteSQL(SQL.ToString(), _udtIDbDataParameter.ToArray()))
                    {
                        usercount = usercount + 1;
                        }
                    else
                        {
                            Errorcount = Errorcount + 1;
                        }
                }
            }

                // Failed rows do not make the call fail; false comes back only when not a single
                // row succeeded.
                if (usercount > 0)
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
        }


        /// <summary>
        /// Turns a value into text for binding: null or empty gives the four-letter string NULL.
        /// Anything else goes through Core_String.gFixSQLString, with an empty string used if that
        /// returns null. Example: "" gives "NULL".
        /// </summary>
        internal String GetDBString(Object Value)
        {
            try
            {
                if ((Value == null) || (Value.ToString() == string.Empty))
                {
                    return "NULL";
                }
                return (NDLib.Core.Com.Core_String.gFixSQLString(Value.ToString()) ?? "");
            }
            catch (Exception ex) { throw ex; }
        }




        /// <summary>
        /// Reports whether at least one Purpose_code row matches the purpose code. The match is
        /// narrowed by limit purpose when EnglishDescription is OTHERS in any case, and by id when
        /// ID parses to a nonzero number. Example: ID "0" and description Travel give a query on
        /// Purpose_Code alone, and a single hit returns true.
        /// </summary>
        internal bool DB_CheckPuroseCode(String PuroseCode,String LimitPurpose, string ID,string EnglishDescription)
        {
            // A local builder, separate from the SQL field that DB_Save_PuposeCodeDetails is using
            // when it calls this method.
            StringBuilder SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt = new DataTable();
                IDbDataParameter[] _udtIDbDataParameter = new IDbDataParameter[3];

                SQL.AppendLine(" SELECT * ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Purpose_Code").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Purpose_Code = @PurposeCode");
                if (EnglishDescription.ToUpper() == "OTHERS")
                {
                    SQL.AppendLine(" AND Limit_Purpose = @LimitPurpose");
                }
                if (int.Parse(ID) != 0)
                {
                    SQL.AppendLine(" AND Purpose_Code_ID = @ID");
                }
                // All three parameters are always supplied, even when the WHERE clause leaves
                // @LimitPurpose or @ID unused.
                _udtIDbDataParameter[0] = oConn.GetINParameter("@LimitPurpose", LimitPurpose, DbType.String);
                _udtIDbDataParameter[1] = oConn.GetINParameter("@ID", ID, DbType.String);
                _udtIDbDataParameter[2] = oConn.GetINParameter("@PurposeCode", PuroseCode, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), _udtIDbDataParameter);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
        internal bool DB_Delete_PurposeCodeDetails(string olist)
        {
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> _udtIDbDataParameter = new List<IDbDataParameter>();
                StringBuilder idList = new StringBuilder();
                // A null list is treated as empty. Splitting an empty string still yields one
                // element, so the statement always has at least one parameter, in that case an
                // empty string.
                string[] ids = (olist ?? string.Empty).Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    if (i > 0) idList.Append(",");
                    idList.Append("@ID" + i);
                    // Each id is trimmed of spaces and then of surrounding single quotes, so
                    // quoted and unquoted lists bind the same values.
                    _udtIDbDataParameter.Add(oConn.GetINParameter("@ID" + i, ids[i].Trim().Trim('\''), DbType.String));
                }

                SQL.AppendLine(" Delete ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Purpose_code").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where Purpose_Code_ID in (" + idList.ToString() + ") ");
               

                if (oConn.ExecuteSQL(SQL.ToString(), _udtIDbDataParameter.ToArray()))
                {

                    return (true);
                }
                else
                {
                    return false;
                }
            }

            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
            finally
            {
                // Both shared fields are cleared whether the delete succeeded or threw; every
                // method creates them again before use.
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns Template_Name for templates reached from one fixed product code. The conditions
        /// tie SC.Misc2 to Product_Id, ST_Scheme_Code to SC.Scheme_Code, and ST_Template_ID to
        /// TM.Template_id.
        /// </summary>
        public DataTable Get_TakeupTemplate()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Template_Name From ").
                Append(PELRORIO_DBN.Instance().CommonDBName).
                Append("..Scheme_Codes SC").
                Append(DB_Com_Methods.WNLC());

                // Each further table joins the FROM list with a leading comma, so all joining is
                // done by the WHERE conditions at the end.
                SQL.AppendLine(", ").
                Append(PELRORIO_DBN.Instance().CommonDBName).
                Append("..Product_Class ").
                Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(", ").
                Append(PELRORIO_DBN.Instance().CommonDBName).
                Append("..Scheme_Template ").
                Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(", ").
               Append(PELRORIO_DBN.Instance().CommonDBName).
               Append("..Template_Master TM").
               Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE Product_Code='BOTTKP' AND SC.Misc2=Product_Id AND ST_Scheme_Code=SC.Scheme_Code AND ST_Template_ID=TM.Template_id");

                return (oConn.GetDataTable(SQL.ToString()));
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
    }
}
