/*
 * Reads and writes rows of the UCP_Building_Blocks table and builds lookup lists of schemes,
 * templates and UDF metadata for the service layer, all against the common database. The read
 * methods return the accessor's DataTable unchanged, and the Get_Scheme_Codes, UDFDATA1 and
 * Get_Templates lists put a blank placeholder row first. The two upsert methods walk an array of
 * building-block records and send one UPDATE or INSERT per element. They call
 * Check_Building_Blocks for each element, and that call replaces the shared SQL and oConn fields,
 * so the statement is rebuilt after the check. Errors, except where noted, reach the caller as a
 * FaultException carrying only the innermost exception's message.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;


namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Each method builds its statement in the shared SQL field and runs it through oConn. Results
    /// go straight back to the caller, and nothing is cached between calls.
    /// </summary>
    class DB_Product_Recipe
    {
        /// <summary>
        /// Every method creates a new builder before appending, and Get_Templates sets it to null
        /// afterwards, so no method may rely on text left here by another call.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Starts null. The read methods that test for null reuse whatever accessor is already set,
        /// while the other methods create a new accessor on every call.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Used only by the upsert loops to choose UPDATE or INSERT. It is reset at the top of each
        /// iteration so one element's result does not carry into the next.
        /// </summary>
        bool bExists = false;
        #region Get_Building_Blocks
        /// <summary>
        /// Returns building blocks of one parent template for a given mode and ROH mode, ordered by
        /// child template id and then child template count. Passing "-1" for childTemplateId or
        /// childTemplateSeq drops that filter.
        /// </summary>
        public DataTable DB_Get_Building_Blocks(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq,string ROHmode)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks  WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UBB_Parent_Template_Id =  @strTemplateId");
                SQL.AppendLine(" AND UBB_Mode= @mode");
                // The clause is skipped only for the exact string "-1". A null childTemplateId
                // still adds it, and the binding below then supplies "", so only rows with an
                // empty UBB_BB_Template_Id match.
                if (childTemplateId != "-1")
                    SQL.AppendLine("AND UBB_BB_Template_Id= @childTemplateId"); 
                if (childTemplateSeq != "-1")
                    SQL.AppendLine("AND UBB_Child_Template_Count= @childTemplateSeq ");
                SQL.AppendLine("AND UBB_ROH_Mode= @ROHmode ");
                SQL.AppendLine(" order by UBB_BB_Template_Id,UBB_Child_Template_Count ");
                // All five parameters are bound even when a filter clause was left out; the unused
                // ones are simply not referenced by the SQL text.
                var parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@strTemplateId", strTemplateId, DbType.String));
                parameters.Add(oConn.GetINParameter("@mode", mode, DbType.String));
                // Null is replaced by "" before binding, for both optional child values.
                if(childTemplateId == null)
                    parameters.Add(oConn.GetINParameter("@childTemplateId", "", DbType.String));
                else
                    parameters.Add(oConn.GetINParameter("@childTemplateId", childTemplateId, DbType.String));
                if(childTemplateSeq == null)
                    parameters.Add(oConn.GetINParameter("@childTemplateSeq", "", DbType.String));
                else
                    parameters.Add(oConn.GetINParameter("@childTemplateSeq", childTemplateSeq, DbType.String));
                parameters.Add(oConn.GetINParameter("@ROHmode", ROHmode, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception. Only its
                // message is passed on in the FaultException; the exception type and stack trace
                // are not.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion

        #region Get_Scheme_Codes
        /// <summary>
        /// Returns a scheme list for active product classes, optionally limited to one module, with
        /// a placeholder row on top.
        /// </summary>
        public DataTable DB_Get_Scheme_Codes(string ModuleID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] key = new IDbDataParameter[1];
                // The placeholder row has Scheme_Code '-1' and empty name and alias. Because UNION
                // is used rather than UNION ALL, duplicate rows between the two parts are also
                // removed.
                SQL.AppendLine("Select '-1' as Scheme_Code,'' as Scheme_Name,'' as Scheme_Alias");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine(" Select Scheme_Code, Scheme_Name, Scheme_Alias from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK)");
                SQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) on SC.Misc2=PC.Product_Id where Active_YN='Y' ");
                // Only the exact string "ALL" skips the module filter. The @ModuleID parameter is
                // bound in either case.
                if (ModuleID != "ALL")
                {
                    SQL.AppendLine("and SC.Misc2=@ModuleID");
                }
                // The ORDER BY sorts the whole union. The placeholder's empty Scheme_Name sorts
                // ahead of any non-empty name, so it precedes those rows.
                SQL.AppendLine(" Order By Scheme_Name Asc");
                key[0] = oConn.GetINParameter("@ModuleID", ModuleID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), key);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region GET UDF DATA 1
        /// <summary>
        /// Lists UDF fields of a template that have a non-zero layout sequence and the 'Deal Entry'
        /// index coordinate, optionally filtered by a display-name substring. A blank first row
        /// typed 'CUSTOMER' is added.
        /// </summary>
        public DataTable DB_Get_UDFDATA1(string templateID, string sApplicationtype, string UDFsearch = "")
        {
            try
            {
                IDbDataParameter[] parmeter = new IDbDataParameter[2];
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("Select '' as Sr_No,'' as Display_Name,'' as Field_Name,'CUSTOMER' as Field_PelroRio_Type");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine(" SELECT Sr_No,Field_Display_Name as Display_Name,Field_Name,Field_PelroRio_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)  ");
                // The field-name join is paired with the template match below, so a field name
                // used in another template's layout does not match.
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_layoutmapping  ULM WITH (NOLOCK) on UDF.Field_Name=ULM.ULM_Field_Name");
                SQL.AppendLine(" WHERE Template_ID =@templateID ");
                SQL.AppendLine(" and UDF.Template_ID = ulm.ULM_Template_ID ");
                // Rows with layout sequence 0 are left out.
                SQL.AppendLine(" AND ULM_LAYOUTSEQUENCE <> 0 ");
                // A null or empty search string omits the clause. For "Rate", the pattern becomes
                // '%Rate%' and matches display names such as "Interest Rate" or "Rate Type", with
                // case handling set by the column collation.
                if (!string.IsNullOrEmpty(UDFsearch))
                {
                    SQL.AppendLine(" AND UDF.Field_Display_Name like '%' + @UDFsearch + '%'");
                }
                SQL.AppendLine(" AND Index_Coordinates='Deal Entry'");
                SQL.AppendLine(" ORDER BY Display_Name");


                parmeter[0] = oConn.GetINParameter("@templateID", templateID, DbType.String);
                // Bound even when the search clause is absent; the SQL then does not refer to it.
                parmeter[1] = oConn.GetINParameter("@UDFsearch", UDFsearch, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parmeter);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Get Product Recipe Data
        /// <summary>
        /// Returns active 'Group' building blocks of a parent template, together with the scheme
        /// alias and the child template code.
        /// </summary>
        public DataTable DB_GetProductRecipeData(string templateid)
        {
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            // The accessor is created before the try block, so a failure here reaches the caller
            // as the original exception, not as a FaultException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The parentheses do not limit DISTINCT to UBB_BB_Template_Id. Duplicates are
                // removed over all ten columns, and since UBB_ID is among them each building-block
                // row appears at most once.
                SQL.AppendLine("SELECT distinct(BB.UBB_BB_Template_Id),BB.UBB_Scheme_Id,BB.UBB_Child_Template_Count,BB.UBB_Rule_Level,BB.UBB_Action_Class,BB.UBB_Recipe_Type,SC.Scheme_Alias,TM.Template_Code, BB.UBB_Active_YN,BB.UBB_ID ");
                // Comma joins with the matching conditions in the WHERE clause act as inner joins.
                // A building block whose scheme id or template id has no match in Scheme_Codes or
                // Template_Master is dropped.
                SQL.AppendLine("FROM "+PELRORIO_DBN.Instance().CommonDBName+"..UCP_Building_Blocks BB WITH (NOLOCK), ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC WITH (NOLOCK), ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM WITH (NOLOCK)");
                SQL.AppendLine(" WHERE UBB_Parent_Template_Id = @templateid ");
                SQL.AppendLine("AND UBB_Active_YN='Y'");
                SQL.AppendLine("AND BB.UBB_Scheme_Id = SC.Scheme_Code");
                SQL.AppendLine("and BB.UBB_BB_Template_Id= TM.Template_Id");
                SQL.AppendLine("and UBB_Field_Type='Group'");
                SQL.AppendLine("ORDER By UBB_BB_Template_Id,UBB_Child_Template_Count");
                var parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@templateid", templateid, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Insert Updated Product Recipe Parent
        /// <summary>
        /// Upserts each record in order and returns true once every statement has succeeded. An
        /// empty array also returns true, since the loop does not run. Field values are written as
        /// quoted literals through SqlText.
        /// </summary>
        public bool DB_InsertProductRecipeParent(UCP_Building_Blocks_Insert_Update_Data[] Struct_Mapping)
        {
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // A null array throws inside the try block and surfaces as a FaultException.
                for (int iArrCount = 0; iArrCount <= Struct_Mapping.Length - 1; iArrCount++)
                {
                    bExists = false;
                    var parameters = new List<IDbDataParameter>();
                    // UBB_ID -1 marks a new record: the lookup is skipped and an INSERT is built.
                    // Any other id is looked up, and an id not found also falls through to INSERT;
                    // for example, UBB_ID 57 with no row 57 is inserted.
                    if (Struct_Mapping[iArrCount].UBB_ID == -1)
                    {
                        bExists = false;
                    }
                    else if (Check_Building_Blocks(Struct_Mapping[iArrCount].UBB_ID.ToString()))
                    {
                        bExists = true;
                    }
                    if (bExists)
                    {
                        // The builder must be recreated here because Check_Building_Blocks
                        // overwrote the shared SQL field during the check.
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks WITH (ROWLOCK)  ");
                        SQL.AppendLine("set UBB_Parent_Template_Id='" + SqlText(Struct_Mapping[iArrCount].UBB_Parent_Template_Id) + "',");
                        // The child template code is turned into a Template_Id by subquery. A code
                        // with no match yields NULL for this column.
                        SQL.AppendLine("UBB_BB_Template_Id=(select Template_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master where Template_Code = '" + SqlText(Struct_Mapping[iArrCount].UBB_BB_Template_Code) + "'),");
                        // Scheme_Id is resolved from the alias in the same way, with NULL when no
                        // alias matches.
                        SQL.AppendLine("UBB_Scheme_Id = (select Scheme_Code from ")
                        .Append(PELRORIO_DBN.Instance().CommonDBName)
                        .Append("..Scheme_Codes where Scheme_Alias = '" + SqlText(Struct_Mapping[iArrCount].UBB_Scheme_Alias) + "'),");
                        SQL.AppendLine("UBB_Mode='" + SqlText(Struct_Mapping[iArrCount].UBB_Mode) + "',");
                        SQL.AppendLine("UBB_Active_YN='" + SqlText(Struct_Mapping[iArrCount].UBB_Active_YN) + "',");
                        SQL.AppendLine("UBB_Misc1='" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "',");
                        SQL.AppendLine("UBB_ROH_Mode='" + SqlText(Struct_Mapping[iArrCount].UBB_ROH_Mode) + "',");
                        SQL.AppendLine("UBB_Recipe_Type='" + SqlText(Struct_Mapping[iArrCount].UBB_Recipe_Type) + "',");
                        SQL.AppendLine("UBB_Child_Template_Count='" + SqlText(Struct_Mapping[iArrCount].UBB_Child_Template_Count) + "',");
                        SQL.AppendLine("UBB_Created_By='" + SqlText(Struct_Mapping[iArrCount].UBB_Created_By) + "',");
                        // An update also resets UBB_Created_At to the current server time.
                        SQL.AppendLine("UBB_Created_At=getdate(),");
                        SQL.AppendLine("UBB_UDF_Parent='" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Parent) + "',");
                        SQL.AppendLine("UBB_UDF_Pointer='" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Pointer) + "',");
                        SQL.AppendLine("UBB_Field_Type='" + SqlText(Struct_Mapping[iArrCount].UBB_Field_Type) + "',");
                        SQL.AppendLine("UBB_Type='" + SqlText(Struct_Mapping[iArrCount].UBB_Type) + "',");
                        SQL.AppendLine("UBB_Aggr_Unit='" + SqlText(Struct_Mapping[iArrCount].UBB_Aggr_Unit) + "'");
                        // UBB_ID is numeric (it is compared with -1 above), so it is appended
                        // directly without SqlText.
                        SQL.AppendLine("Where UBB_ID='"                        + Struct_Mapping[iArrCount].UBB_ID + "'");
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks WITH (ROWLOCK)  ");
                        // The column list and the values list below must stay in the same order;
                        // getdate() fills UBB_Created_At last.
                        SQL.AppendLine("(UBB_Parent_Template_Id,UBB_BB_Template_Id,UBB_Scheme_Id,UBB_Mode,UBB_Active_YN,UBB_Misc1,UBB_ROH_Mode,UBB_Recipe_Type,UBB_Child_Template_Count,UBB_Created_By,UBB_UDF_Parent,UBB_UDF_Pointer,UBB_Field_Type,UBB_Type,UBB_Aggr_Unit,UBB_Created_At)");
                        SQL.AppendLine("values(");
                        // SqlText turns a null field into "", so missing values are stored as
                        // empty strings rather than NULL.
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Parent_Template_Id) + "',");
                        SQL.AppendLine("(select Template_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master where Template_Code = '" + SqlText(Struct_Mapping[iArrCount].UBB_BB_Template_Code) + "'),");
                        SQL.AppendLine("(select Scheme_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes where Scheme_Alias='" + SqlText(Struct_Mapping[iArrCount].UBB_Scheme_Alias) + "'),");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Mode) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Active_YN) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_ROH_Mode) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Recipe_Type) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Child_Template_Count) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Created_By) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Parent) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Pointer) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Field_Type) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Type) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Aggr_Unit) + "',");
                        SQL.AppendLine("getdate()");
                        SQL.AppendLine(")");
                    }
                    //EXECUTE SQL COMMAND HERE
                    if (!oConn.ExecuteSQL(SQL.ToString()))
                    {
                        // Processing stops at the first statement that ExecuteSQL reports as
                        // failed, and later records are not processed. Statements already sent for
                        // earlier records are not undone by this method.
                        return false;
                    }

                }

                return true;

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }


        }
        #endregion

        #region Insert Updated Product Recipe Child
        /// <summary>
        /// Upserts child records the same way as DB_InsertProductRecipeParent. Here, however, the
        /// template id, recipe type and child template count are copied from the building block
        /// whose UBB_ID equals the record's UBB_Misc1.
        /// </summary>
        public bool DB_InsertProductRecipeChild(UCP_Building_Blocks_Insert_Update_Data_Child[] Struct_Mapping)
        {
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                for (int iArrCount = 0; iArrCount <= Struct_Mapping.Length - 1; iArrCount++)
                {
                    bExists = false;
                    var parameters = new List<IDbDataParameter>();
                    if (Struct_Mapping[iArrCount].UBB_ID == -1)
                    {
                        bExists = false;
                    }
                    else if (Check_Building_Blocks(Struct_Mapping[iArrCount].UBB_ID.ToString()))
                    {
                        bExists = true;
                    }
                    if (bExists)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks WITH (ROWLOCK)  ");
                        SQL.AppendLine("set UBB_Parent_Template_Id='" + SqlText(Struct_Mapping[iArrCount].UBB_Parent_Template_Id) + "',");
                        // UBB_Misc1 is used as a building-block id. For example, UBB_Misc1 "12"
                        // copies UBB_BB_Template_Id from row 12, and yields NULL if there is no
                        // such row.
                        SQL.AppendLine("UBB_BB_Template_Id=(select UBB_BB_Template_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks where UBB_ID = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        // The scheme is looked up with Scheme_Alias equal to that same UBB_Misc1
                        // text.
                        SQL.AppendLine("UBB_Scheme_Id = (select Scheme_Code from ")
                        .Append(PELRORIO_DBN.Instance().CommonDBName)
                        .Append("..Scheme_Codes where Scheme_Alias = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        SQL.AppendLine("UBB_Mode='" + SqlText(Struct_Mapping[iArrCount].UBB_Mode) + "',");
                        SQL.AppendLine("UBB_Active_YN='" + SqlText(Struct_Mapping[iArrCount].UBB_Active_YN) + "',");
                        SQL.AppendLine("UBB_Misc1='" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "',");
                        SQL.AppendLine("UBB_ROH_Mode='" + SqlText(Struct_Mapping[iArrCount].UBB_ROH_Mode) + "',");
                        // The recipe type, and on the next line the child template count, are
                        // copied from the row named by UBB_Misc1, again NULL when that row is
                        // absent.
                        SQL.AppendLine("UBB_Recipe_Type=(select UBB_Recipe_Type from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks where UBB_ID = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        SQL.AppendLine("UBB_Child_Template_Count=(select UBB_Child_Template_Count from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks where UBB_ID = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        SQL.AppendLine("UBB_Created_By='" + SqlText(Struct_Mapping[iArrCount].UBB_Created_By) + "',");
                        SQL.AppendLine("UBB_Created_At=getdate(),");
                        SQL.AppendLine("UBB_UDF_Parent='" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Parent) + "',");
                        SQL.AppendLine("UBB_UDF_Pointer='" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Pointer) + "',");
                        SQL.AppendLine("UBB_Field_Type='" + SqlText(Struct_Mapping[iArrCount].UBB_Field_Type) + "',");
                        SQL.AppendLine("UBB_Type='" + SqlText(Struct_Mapping[iArrCount].UBB_Type) + "',");
                        SQL.AppendLine("UBB_Aggr_Unit='" + SqlText(Struct_Mapping[iArrCount].UBB_Aggr_Unit) + "'");
                        // As in the parent method, the numeric UBB_ID is appended without quoting
                        // through SqlText.
                        SQL.AppendLine("Where UBB_ID='" + Struct_Mapping[iArrCount].UBB_ID + "'");
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks WITH (ROWLOCK)  ");
                        SQL.AppendLine("(UBB_Parent_Template_Id,UBB_BB_Template_Id,UBB_Scheme_Id,UBB_Mode,UBB_Active_YN,UBB_Misc1,UBB_ROH_Mode,UBB_Recipe_Type,UBB_Child_Template_Count,UBB_Created_By,UBB_UDF_Parent,UBB_UDF_Pointer,UBB_Field_Type,UBB_Type,UBB_Aggr_Unit,UBB_Created_At)");
                        SQL.AppendLine("values(");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Parent_Template_Id) + "',");
                        // The INSERT fills the same columns from the same UBB_Misc1 lookups as the
                        // UPDATE above, in the column-list order.
                        SQL.AppendLine("(select UBB_BB_Template_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks where UBB_ID = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        SQL.AppendLine("(select Scheme_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes where Scheme_Alias = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Mode) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Active_YN) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_ROH_Mode) + "',");
                        SQL.AppendLine("(select UBB_Recipe_Type from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks where UBB_ID = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        SQL.AppendLine("(select UBB_Child_Template_Count from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Building_Blocks where UBB_ID = '" + SqlText(Struct_Mapping[iArrCount].UBB_Misc1) + "'),");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Created_By) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Parent) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_UDF_Pointer) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Field_Type) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Type) + "',");
                        SQL.AppendLine("'" + SqlText(Struct_Mapping[iArrCount].UBB_Aggr_Unit) + "',");
                        SQL.AppendLine("getdate()");
                        SQL.AppendLine(")");
                    }
                    //EXECUTE SQL COMMAND HERE
                    if (!oConn.ExecuteSQL(SQL.ToString()))
                    {
                        return false;
                    }

                }

                return true;

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }


        }
        #endregion

        #region Check Building Blocks
        /// <summary>
        /// Returns true when at least one row has UBB_ID equal to Id. There is no try block: errors
        /// propagate, and when called from the upsert loops they are wrapped by those methods'
        /// catch. The method replaces both the SQL and oConn fields.
        /// </summary>
        public bool Check_Building_Blocks(string Id)
        {
            DataTable dt = new DataTable();
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks  WITH (NOLOCK) ");
            SQL.AppendLine(" WHERE UBB_ID =  @Id ");
            var parameters = new List<IDbDataParameter>();
            parameters.Add(oConn.GetINParameter("@Id", Id, DbType.String));
            dt = oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            if (dt != null & dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region Get Templates
        /// <summary>
        /// For getting the active templates
        /// </summary>
        /// <returns>returns the table of all the templates found</returns>
        public DataTable Get_Templates()
        {
            // The first row is a placeholder with Template_Id '-1' and empty columns; the UNION
            // also removes duplicate rows.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("Select '-1' as Template_Id,'' as Template_Code,'' as Template_Name,'' as Misc1,'' as Template_Asset_Class,'' as Price_Yield_Calc_YN,'' as Pricelist_YN,'' as Layout_Size,'' as Layout_Style");
                SQL.AppendLine(" UNION ");
                SQL.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Misc1,TM.Template_Asset_Class,TM.Price_Yield_Calc_YN,Pricelist_YN ," +
                    "TM.Layout_Size as Layout_Size,TM.Layout_Style as Layout_Style");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM With(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + 
                    "..Scheme_Template ST With(NOLOCK)");
                SQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID  And ST.ActiveYN_Flag = 'Y' ");//For getting only active templates
                // Only templates whose Beneficiary is one of the two listed codes are returned.
                SQL.AppendLine(" and TM.Beneficiary IN ('SNDOCG','PPDOCG')");
                SQL.AppendLine("Order by template_name ");
                // The query takes no parameters, so the overload without a parameter array is
                // used.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // SQL is cleared on success and on failure alike. Every method creates a new
                // builder before use, so this does not affect later calls.
                SQL = null;
            }
        }
        #endregion

        #region DB_GetMappedFieldsOfPR
        /// <summary>
        /// Returns the mapped building-block fields of a parent template for one mode, ordered by
        /// child template id and then UBB_ID. Only strTemplateId and mode are bound into the query.
        /// </summary>
        public DataTable DB_GetMappedFieldsOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode,string sID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT UBB_ID,UBB_Field_Type,UBB_Type,UBB_Aggr_Unit,UBB_Active_YN,UBB_Misc1,UBB_ROH_Mode");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks WITH (NOLOCK)");
                SQL.AppendLine(" WHERE UBB_Parent_Template_Id =  @strTemplateId");
                SQL.AppendLine(" AND UBB_Mode= @mode");
                // Keeps rows whose UBB_Misc1 compares unequal to the empty string.
                SQL.AppendLine("And (UBB_Misc1 <> '' or UBB_Misc1 <> null)");
                SQL.AppendLine("order by UBB_BB_Template_Id,UBB_ID ");
                var parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@strTemplateId", strTemplateId, DbType.String));
                parameters.Add(oConn.GetINParameter("@mode", mode, DbType.String));
                
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_GetMappedParentUDFFieldOfPR
        /// <summary>
        /// Returns, for one parent template and mode, each building block whose UBB_UDF_Parent
        /// names a UDF field of the parent template, with that field's display name.
        /// </summary>
        public DataTable DB_GetMappedParentUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // DISTINCT applies to the whole column list, not only UBB_ID.
                SQL.AppendLine("SELECT distinct(UBB_ID),UBB_UDF_Parent,UDF.Field_Display_Name as Field_Display_Name,UDF.Field_Name as Field_Name,UBB_Misc1");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks UBB WITH (NOLOCK)");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..udf_meta_data UDF");
                // Matching UDF rows on the parent template id resolves UBB_UDF_Parent within the
                // parent's own UDF set.
                SQL.AppendLine("WHERE UDF.Template_id = UBB.UBB_Parent_Template_Id");
                SQL.AppendLine("AND ubb.UBB_UDF_Parent = UDF.Field_name");
                SQL.AppendLine("AND UBB_Parent_Template_Id =  @strTemplateId");
                SQL.AppendLine("AND UBB_Mode = @mode");
                SQL.AppendLine("and ((UBB_UDF_Parent<>'' or UBB_UDF_Parent<>null) AND " +
                    "(Field_Display_Name <>'' or Field_Display_Name <>null) AND " +
                    "(Field_Name<>'' or Field_Name<>null) and " +
                    "(UBB_Misc1 <> '' or UBB_Misc1 <> NULL))");
                var parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@strTemplateId", strTemplateId, DbType.String));
                parameters.Add(oConn.GetINParameter("@mode", mode, DbType.String));

                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_GetMappedChildUDFFieldOfPR
        /// <summary>
        /// Child counterpart of DB_GetMappedParentUDFFieldOfPR: it resolves UBB_UDF_Pointer against
        /// the UDF fields of the child template.
        /// </summary>
        public DataTable DB_GetMappedChildUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dt = new DataTable();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT distinct(UBB_ID),UBB_UDF_Pointer,UDF.Field_Display_Name as Field_Display_Name,UDF.Field_Name as Field_Name,UBB_Misc1");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks UBB WITH (NOLOCK)");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..udf_meta_data UDF");
                // This join uses UBB_BB_Template_Id, where the parent query uses
                // UBB_Parent_Template_Id, so the pointer is looked up in the child template's
                // fields.
                SQL.AppendLine("WHERE UDF.Template_id = UBB.UBB_BB_Template_Id");
                SQL.AppendLine("AND ubb.UBB_UDF_Pointer = UDF.Field_name");
                SQL.AppendLine("AND UBB_Parent_Template_Id =  @strTemplateId");
                SQL.AppendLine("and ((UBB_UDF_Pointer<>'' or UBB_UDF_Pointer<>null) AND " +
                    "(Field_Display_Name <>'' or Field_Display_Name <>null) AND " +
                    "(Field_Name<>'' or Field_Name<>null) and " +
                    "(UBB_Misc1 <> '' or UBB_Misc1 <> NULL))");
                SQL.AppendLine("AND UBB_Mode = @mode");
                var parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@strTemplateId", strTemplateId, DbType.String));
                parameters.Add(oConn.GetINParameter("@mode", mode, DbType.String));

                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        /// <summary>
        /// Null becomes "". Any other value is converted with ToString, and each single quote is
        /// doubled so the text stays inside one quoted SQL literal; for example, it's becomes
        /// it''s.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
