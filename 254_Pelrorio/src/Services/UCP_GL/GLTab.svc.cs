/*
 * Runs the database reads and one update behind the general-ledger tab of a note: the rule grid,
 * rule legs, product and template codes, the system online check and the value date with product
 * for a note. Every method follows the same steps. It gets a fresh accessor for the common
 * database, builds parameterised SQL in the shared StringBuilder (or names a stored procedure),
 * runs it and returns a DataTable, a string or a bool. Its finally block then clears both shared
 * fields. Rule grid rows come from DB_Fill_Grid_GL_Rule_Master, and DB_Get_Rule_Details then loads
 * the legs of one chosen rule id, so the second call needs an id the first one returned.
 */
using System;
using System.Data;
using System.Web.Script.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCP_GL
{
    internal class DB_UCP_GLTab
    {
        #region Variable declaration

        /// <summary>
        /// Shared builder for the statement being assembled. Each method creates it on entry and
        /// sets it back to null in finally, so it holds nothing between calls.
        /// </summary>
        System.Text.StringBuilder SQL = null;
        /// <summary>
        /// Accessor for the common database. Each method assigns it from the factory before use and
        /// clears it in finally, so no method relies on a value left by another.
        /// </summary>
        IFINIQDBAccess ObjCon = null;
        #endregion

        #region GL _Grid Details

        internal DataTable DB_Fill_GL_Grid(string notemasterId, string strDealSource)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[1];

            try
            {
                SQL = new System.Text.StringBuilder();
                #region Assign params
                Params[0] = ObjCon.GetINParameter("@notemasterId", notemasterId, DbType.String);
                #endregion

                DataTable objData = ObjCon.GetDataTableFromStProc("UCP_GLTab", Params);
                return objData;
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception that carries only the message text. The original
                // exception type and its stack are not kept, and every method here does the same.
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }
        #endregion

        #region Check System Online Status

        /// <summary>
        /// Returns the Entity_System_State rows that mark the TRADE system as ONLINE for one
        /// entity. An empty table means no such ONLINE row exists for that entity.
        /// </summary>
        internal DataTable DB_Check_System_OnlineStatus(string entityID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[1];

            try
            {
                SQL = new System.Text.StringBuilder();
                #region SQL
                // The result of DB_Com_Methods.WNLC() is appended straight after the table name,
                // before the WHERE clause on the next line.
                SQL.AppendLine("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where Entity_Id = @entityID");
                // All four filters are fixed literals, so only @entityID changes between calls.
                SQL.AppendLine("AND System_Object = 'TRADE'");
                SQL.AppendLine("AND Key_Field = 'SYSTEM'");
                SQL.AppendLine("AND Key_Value = 'ALL - ALL'");
                SQL.AppendLine("AND Current_Value = 'ONLINE'");
                #endregion

                #region Assign params
                Params[0] = ObjCon.GetINParameter("@entityID", entityID, DbType.String);
                #endregion

                DataTable objData = ObjCon.GetDataTable(SQL.ToString(), Params);
                return objData;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }
        #endregion

        #region GL Get Product Code

        /// <summary>
        /// Looks up the product code for a template. It goes from the template through its scheme
        /// code to the product class, and keeps only products whose PC_GL_Applicable_YN is 'Y'.
        /// </summary>
        internal string DB_Get_Product_Code(string strTemplateId)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();

                #region SQL
                SQL.AppendLine("SELECT PC.PC_Misc1");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC WITH (NOLOCK)");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK)");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK)");
                // The three tables are comma-joined, and these WHERE conditions supply the join
                // links: scheme code to template and Misc2 to product id.
                SQL.AppendLine("where(SC.Scheme_Code = ST.ST_Scheme_Code)");
                SQL.AppendLine("AND PC_GL_Applicable_YN = 'Y'");
                SQL.AppendLine("AND SC.Misc2 = PC.Product_Id");
                SQL.AppendLine("AND ST.ST_Template_ID = @strTemplateId");

                #endregion
                Params[0] = ObjCon.GetINParameter("@strTemplateId", strTemplateId, DbType.String);
                // The first column of the first row is turned into a string with ToString. Any
                // failure here, including one from a missing result, reaches the caller through
                // the catch as a plain Exception.
                string strProductCode = ObjCon.ExecuteScalar(SQL.ToString(), Params, "").ToString();
                return strProductCode;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        #endregion

        /// <summary>
        /// Loads the rule master rows for one product and scheme-mapping id, ordered by rule id,
        /// for the collapsible rule grid. Each row starts with a '+' marker column.
        /// </summary>
        internal DataTable DB_Fill_Grid_GL_Rule_Master(string ProdCode, string SchemeId)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[2];

            try
            {
                SQL = new System.Text.StringBuilder();

                #region SQL
                // GRM_Misc2 is turned into a number. An empty string or NULL becomes -1, so ''
                // gives -1, NULL gives -1 and '42' gives 42.
                SQL.AppendLine("Select '+' As Collapsable, GRM_Rule_Id, GRM_Batch_Title, GRM_Narration, CONVERT(BIGINT, CASE WHEN GRM_Misc2 = '' THEN - 1 ELSE ISNULL(GRM_Misc2, - 1) END) AS GRM_Misc2");
                SQL.AppendLine(",GRM_Event_Type, GRM_Sequence_No, GRM_Sequence_Text, GRM_Applicable_From, GRM_Applicable_To, GRM_Active_YN, GRM_Created_By");
                SQL.AppendLine(",GRM_Created_At, GRM_Updated_By, GRM_Updated_At, GRM_Entity_Id, GRM_Reversal_YN");
                // Only 'L' or 'l' gives 'Leg'. Any other value, NULL included, gives 'Group'.
                SQL.AppendLine(",(CASE WHEN UPPER(GRM_Export_AS_PL_FLAG) = 'L' THEN 'Leg' ELSE 'Group' END) AS GRM_Export_AS_PL_FLAG");
                SQL.AppendLine(",GRM_Deal_Facing_Type,GRM_Counterparty_Id,GRM_Internal_Counterparty_Export_Flag,GRM_ExchangeEntry_YN");
                SQL.AppendLine(",GRM_Note_Issuer_Type,GRM_Note_Payment_Type,GRM_Note_Delivery_Type,GRM_Note_Discounted_YN,GRM_Note_Level");
                // The DBU/OBU, export, additional-entries and ad-hoc columns are always empty
                // strings, and ISNULL turns a NULL group type, Misc4 or interface type into ''.
                SQL.AppendLine(",GRM_Referral_YN,'' AS GRM_DBU_OBU_Type,GRM_On_Balance_Sheet_Item,ISNULL(GRM_Group_Type, '') GRM_Group_Type");
                SQL.AppendLine(",ISNULL(GRM_Misc4, '') GRM_Misc4,'' AS GRM_Export_Entries_YN,'' AS GRM_Additional_Entries_YN,'' AS GRM_Ad_Hoc_Type");
                SQL.AppendLine(",ISNULL(GRM_Interface_Type, '') GRM_Interface_Type");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Rule_Master GRM1 WITH (NOLOCK)");
                SQL.AppendLine("WHERE GRM1.GRM_Product_Code = @ProdCode");
                // A row passes in two cases: it is a single-entity rule stored with entity 0, or
                // it is a multi-entity rule stored with entity 15.
                SQL.AppendLine("AND ((GRM1.GRM_Multi_Entity_YN = 'N' AND GRM1.GRM_Entity_ID = 0) OR (GRM1.GRM_Multi_Entity_YN = 'Y'	AND GRM1.GRM_Entity_ID = 15))");
                SQL.AppendLine("AND (GRM1.GRM_Misc1 IS NULL	OR GRM1.GRM_Misc1 = '')");
                SQL.AppendLine("AND (GRM1.GRM_Misc3 IS NULL	OR GRM1.GRM_Misc3 = '')");
                // The C# comparison is exact and case-sensitive. For "TRANCHE" the Misc5 filter is
                // left out, and every other product code needs GRM_Misc5 equal to DEAL in any
                // case.
                if (ProdCode != "TRANCHE")
                {
                    SQL.AppendLine("AND UPPER(GRM1.GRM_Misc5) = 'DEAL'");
                }
                // The uppercased scheme id must be one of the SSM_SC_ID values mapped to @SchemeId
                // in GL_SS_Mapping. If no mapping rows exist, no rules are returned.
                SQL.AppendLine("AND UPPER(GRM1.GRM_Scheme_ID) in");
                SQL.AppendLine("(SELECT SSM_SC_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..GL_SS_Mapping WITH(NOLOCK) ");
                SQL.AppendLine("WHERE SSM_TH_ID = @SchemeId )");
                // This drops a rule when another rule with the same event type, entity and
                // sequence number, and a blank Misc1, has a larger numeric Misc1. This subquery
                // names GL_Rule_Master without the common database prefix, so it resolves in the
                // connection's default database.
                SQL.AppendLine("AND NOT EXISTS (SELECT * FROM GL_Rule_Master GRM2 WITH(NOLOCK) WHERE GRM1.GRM_Event_Type = GRM2.GRM_Event_Type");
                SQL.AppendLine("AND GRM1.GRM_Entity_ID = GRM2.GRM_Entity_ID");
                SQL.AppendLine("AND GRM1.GRM_Sequence_No = GRM2.GRM_Sequence_No");
                SQL.AppendLine("AND (GRM2.GRM_Misc1 IS NULL	OR GRM2.GRM_Misc1 = '')");
                SQL.AppendLine("AND CONVERT(BIGINT, GRM1.GRM_Misc1) < CONVERT(BIGINT, GRM2.GRM_Misc1))");
                SQL.AppendLine("ORDER BY GRM1.GRM_Rule_Id");
                #endregion
                #region Assign params
                Params[0] = ObjCon.GetINParameter("@ProdCode", ProdCode, DbType.String);
                Params[1] = ObjCon.GetINParameter("@SchemeId", SchemeId, DbType.String);

                DataTable objData = ObjCon.GetDataTable(SQL.ToString(), Params);
                return objData;
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the active legs of one rule, limited to the given entity and product and to
        /// schemes mapped to strSchemeId. A maintainer would normally take the rule id from the
        /// rule grid.
        /// </summary>
        internal DataTable DB_Get_Rule_Details(string strRuleId, string strSchemeId, string strProdCode, string strEntityID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[4];

            try
            {
                SQL = new System.Text.StringBuilder();

                #region SQL
                SQL.AppendLine("SELECT GRD_Rule_ID,GRD_GRM_Id,CONVERT(BIGINT, GRD_Leg_No) AS [GRD_Leg_No],GRD_Dr_Cr,GRD_Amount_Code,GRD_Narration");
                // The product and operating unit ids are cast to VARCHAR(100), so the table holds
                // them as text, not as numbers.
                SQL.AppendLine(",GRD_Condition_Type,GRD_Condition_Value,GRD_AM_Account_Id,convert(VARCHAR(100), GRD_PM_Product_Id) AS GRD_PM_Product_Id");
                SQL.AppendLine(",GRD_DI_Department_Id,convert(VARCHAR(100), GRD_OU_Operating_Unit_Id) AS GRD_OU_Operating_Unit_Id");
                SQL.AppendLine(",GRD_Customer_Class_Id,GRD_Remark,GRD_Reverse_Rule_ID,GRD_Reversal_YN,GRD_Reverse_Leg_No,GRD_Reversal_Event");
                SQL.AppendLine(",PM_Code,DI_Code,OU_Code,AM_Account_No,CC_Code,GRD_Active_YN,GRM_Entity_Id");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Rule_Details WITH (NOLOCK)");
                //Product
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Product_master WITH (NOLOCK) on GRD_PM_Product_Id = PM_Id ");
                //Deptt
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Department_Id WITH (NOLOCK)  on GRD_DI_Department_Id = DI_Id ");
                //OU
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Operating_Unit WITH (NOLOCK) on GRD_OU_Operating_Unit_Id = OU_Id ");
                //Cust Class
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Cust_Class_Master WITH (NOLOCK) on GRD_Customer_Class_Id = CC_Id ");
                //Account No
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Account_Master WITH (NOLOCK) on  GRD_AM_Account_Id = AM_Id ");
                // The rule master is comma-joined after the outer joins and linked to the details
                // by GRM_Rule_Id = GRD_GRM_Id below. A leg whose rule master row is missing drops
                // out.
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..GL_Rule_Master WITH (NOLOCK)");
                SQL.AppendLine("WHERE GRD_Active_YN = 'Y'");
                SQL.AppendLine("AND GRM_Rule_Id = GRD_GRM_Id");
                SQL.AppendLine("AND GRD_GRM_Id = @strRuleId ");
                SQL.AppendLine("AND GRM_Entity_Id = @strEntityID ");
                // Only legs with a NULL or empty GRD_Misc1 are returned.
                SQL.AppendLine("AND (GRD_Misc1 IS NULL OR GRD_Misc1 = '')");
                SQL.AppendLine("AND GRM_Product_Code = @strProdCode ");
                SQL.AppendLine("AND UPPER(GRM_Scheme_ID) in");
                SQL.AppendLine("(SELECT SSM_SC_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..GL_SS_Mapping WITH(NOLOCK) ");
                SQL.AppendLine("wheRE SSM_TH_ID = @strSchemeId )");
                // The legs are sorted as numbers, not as text, so legs '2' and '10' come out as 2
                // then 10, where text order would give 10 then 2.
                SQL.AppendLine("ORDER BY CONVERT(BIGINT, GRD_Leg_No)");
                #endregion

                #region Assign params
                // The parameters are bound by name. Their order in the array does not follow their
                // order in the SQL.
                Params[0] = ObjCon.GetINParameter("@strRuleId", strRuleId, DbType.String);
                Params[1] = ObjCon.GetINParameter("@strProdCode", strProdCode, DbType.String);
                Params[2] = ObjCon.GetINParameter("@strSchemeId", strSchemeId, DbType.String);
                Params[3] = ObjCon.GetINParameter("@strEntityID", strEntityID, DbType.String);

                DataTable objData = ObjCon.GetDataTable(SQL.ToString(), Params);
                return objData;
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Overwrites the transaction amount of the output entries that match deal, event type,
        /// rule, event date and leg. It returns the accessor's result, and no row is inserted when
        /// nothing matches.
        /// </summary>
        internal bool DB_Save_GL_Entries(Save_GL_Ooutput_Entries ObjSave_GL_Ooutput_Entries)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[6];

            try
            {
                SQL = new System.Text.StringBuilder();

                #region SQL
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Output_Entries WITH(ROWLOCK) ");
                SQL.AppendLine(" set GOE_Transaction_Amt=@GOE_Transaction_Amt");
                SQL.AppendLine(" where GOE_Deal_No=@GOE_Deal_No");
                SQL.AppendLine(" and GOE_Event_Type=@GOE_Event_Type");
                SQL.AppendLine(" and GOE_Rule_No=@GOE_Rule_No");
                SQL.AppendLine(" and GOE_Event_Date=@GOE_Event_Date");
                SQL.AppendLine(" and GOE_Rule_Leg_No=@GOE_Rule_Leg_No");
                #endregion

                #region Assign params
                Params[0] = ObjCon.GetINParameter("@GOE_Transaction_Amt", ObjSave_GL_Ooutput_Entries.GOE_Transaction_Amt, DbType.String);
                Params[1] = ObjCon.GetINParameter("@GOE_Deal_No", ObjSave_GL_Ooutput_Entries.GOE_Deal_No, DbType.String);
                Params[2] = ObjCon.GetINParameter("@GOE_Event_Type", ObjSave_GL_Ooutput_Entries.GOE_Event_Type, DbType.String);
                // Convert.ToInt32 narrows the Int64 rule number. A value outside the Int32 range
                // throws an OverflowException, which the catch turns into a plain Exception, and
                // the leg number below is handled the same way.
                Params[3] = ObjCon.GetIntParameter("@GOE_Rule_No", Convert.ToInt32(ObjSave_GL_Ooutput_Entries.GOE_Rule_No));
                Params[4] = ObjCon.GetINParameter("@GOE_Event_Date", ObjSave_GL_Ooutput_Entries.GOE_Event_Date, DbType.String);
                Params[5] = ObjCon.GetIntParameter("@GOE_Rule_Leg_No", Convert.ToInt32(ObjSave_GL_Ooutput_Entries.GOE_Rule_Leg_No));
                return ObjCon.ExecuteSQL(SQL.ToString(), Params);
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the code of one template, using ExecuteStringScalar, not ExecuteScalar as the
        /// product code lookup does.
        /// </summary>
        internal string DB_Get_Template_Code(string strTemplateID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();

                #region SQL
                SQL.AppendLine("SELECT Template_Code");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK)");
                SQL.AppendLine("WHERE Template_ID = @strTemplateID");
                // ISNULL treats a NULL active flag as 'Y', so only templates flagged with a value
                // other than 'Y' are left out.
                SQL.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                #endregion
                #region Assign params
                Params[0] = ObjCon.GetINParameter("@strTemplateID", strTemplateID, DbType.String);
                #endregion

                string strTemplateCode = ObjCon.ExecuteStringScalar(SQL.ToString(), Params, "").ToString();
                return strTemplateCode;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the value date of a note and the product id reached through its template and
        /// scheme code. The two columns match Get_GLSONL_Parameters.
        /// </summary>
        internal DataTable DB_Get_GLSONL_Params(string NoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] Params = new IDbDataParameter[1];

            try
            {
                SQL = new System.Text.StringBuilder();
                #region SQL
                SQL.AppendLine(" SELECT NM.Value_Date,PC.Product_Id ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK) ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK) ON ST.ST_Scheme_Code = SC.Scheme_Code ");
                // All joins are inner, so a note with a missing template, scheme code or product
                // class row gives an empty table.
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (NOLOCK) ON NM.Template_ID =ST.ST_Template_ID ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK) ON SC.Misc2 =PC.Product_Id  ");
                SQL.AppendLine(" WHERE NM.Note_Master_Id = @NoteMasterID");
                #endregion
                #region Assign params
                Params[0] = ObjCon.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                #endregion
                DataTable objData = ObjCon.GetDataTable(SQL.ToString(), Params);
                return objData;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }
    }

}
