using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace PelroRio.Services.UCPCTLREST
{
    internal partial class DB_UCPCTL
    {
        #region DB Methods
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        internal DataTable DB_GetUCPToOtherControlIntersectionMapping(int TemplateID,string ApplicationControlType)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine(" SELECT *  FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Mapping ").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" WHERE  template_id= @TemplateID ");
                SQLData.AppendLine(" AND Active_YN='Y'");
                SQLData.AppendLine("AND Application in('EQC','EQC DEAL')");
                // The accessor is replaced before the query runs, so this query executes on the
                // CUSTOMER connection. The table is still named through the common database
                // prefix.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CUSTOMER);
                List<IDbDataParameter> par = new List<IDbDataParameter>();
                // The template id is sent as a string parameter, not as an integer.
                par.Add((oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String)));
                par.Add((oConn.GetINParameter("@ControlMode", ApplicationControlType, DbType.String)));
                return (oConn.GetDataTable(SQLData.ToString(), par.ToArray<IDbDataParameter>()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // oConn and SQLData are instance fields that every method here shares. Clearing
                // them here affects any other call that uses the same instance.
                oConn = null;
                SQLData = null;
            }
        }

        public int GetEntityIdForUser(string UserID)
        {
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine("select Login_Entity_Id   ");
                SQLData.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Login WITH (NOLOCK)");
                // Single quotes in the user id are doubled so the value stays inside the string
                // literal. A null user id becomes an empty string.
                SQLData.AppendLine("WHERE   L_Id = '" + (UserID ?? string.Empty).Replace("'", "''") + "'");
                // The scalar is converted through its string form. A missing row or a non-numeric
                // value therefore fails in Convert.ToInt32 and is rethrown.
                return Convert.ToInt32((PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON).ExecuteScalar(SQLData.ToString(), "4")).ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
            /// <summary>
            /// DB_GetAppTableDetails: builds one UCPAppTablesData entry per column of the stored
            /// deal row. The column list comes from the visible "Deal Entry" metadata fields of the
            /// template. Returns null when no row matches iTemplateSrNo.
            /// </summary>
            internal UCPAppTablesData[] DB_GetAppTableDetails(long iTemplateSrNo, string sTemplateCode, int iTemplateId, long sEntityID)
        {
            DataTable dtout;
            int i;
            DataTable dtUDFMetaData = null;

            UCPAppTablesData[] UCPAppData = null;
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);

                SQLData = new StringBuilder();

                // The schema owner comes from the entity configuration. An empty value falls back
                // to "PelroRioApp".
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }

                SQLData.AppendLine("select Field_Name,Field_Display_Name,Field_PelroRio_Type,Sr_No,Field_Default_Value,Report_Sequence,UDF_HelpText,tab_sequence,");
                SQLData.AppendLine(" UMD_Log_Display_YN,Field_Visible_YN,misc1,misc2,misc3,misc4,misc5,Share_Ref, Template_ID, FPML_Identifier, Index_CoOrdinates,Reference,Copy_Direction,LHS_Shadow_Field,InterFace_Link,Report_Sequence_RFQ");
                SQLData.AppendLine(",Report_Column_Width,Merge_YN ,Report_Header_Filter,UDF_Color");
                SQLData.AppendLine(" from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH (NOLOCK) ");
                SQLData.AppendLine(" JOIN ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping WITH (NOLOCK)  ON ULM_Template_ID = Template_ID and ULM_UDFSr_no = Sr_No  ");
                SQLData.AppendLine(" where Template_ID ='" + iTemplateId + "'");
                // Each '_' matches exactly one character, so this keeps fields whose fourth flag
                // character is 'Y' and whose flag string is at least eight characters long.
                SQLData.AppendLine("AND Field_Visible_YN LIKE '___Y____%'");
                SQLData.AppendLine("and Index_CoOrdinates='Deal Entry'");
                // Metadata rows come back ordered by Field_Name, which is the same order as the
                // SELECT list built below. The loop further down reads metadata row i for result
                // column i.
                SQLData.AppendLine(" Order by Field_Name ");
                dtUDFMetaData = oConn.GetDataTable(SQLData.ToString());

                string strFields = "";

                for (int j = 0; j <= dtUDFMetaData.Rows.Count - 1; j++)
                {
                    // Builds "A,B,C," from the trimmed field names. The trailing comma is removed
                    // just below.
                    strFields = strFields + dtUDFMetaData.Rows[j]["Field_Name"].ToString().Trim() + ",";
                }

                // When no metadata row qualifies, strFields stays empty and the second query is
                // built as "SELECT " with no column list.
                if (strFields != "")
                {
                    strFields = strFields.Remove(strFields.Length - 1);
                }

                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT " + strFields);
                // The template code is bracket-quoted as a table name, while the Username schema
                // is appended as it stands. This gives <CommonDB>.<Username>.[<code>].
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + QuoteIdentifier(sTemplateCode) + " WITH (NOLOCK) WHERE Sr_No =" + iTemplateSrNo);

                dtout = oConn.GetDataTable(SQLData.ToString());
                if (dtout.Rows.Count > 0)
                {
                    // Audit and key columns are dropped, if present, before the remaining columns
                    // are turned into field entries.
                    if (dtout.Columns.Contains("Template_ID"))
                    {
                        dtout.Columns.Remove("Template_ID");
                    }
                    if (dtout.Columns.Contains("Created_At"))
                    {
                        dtout.Columns.Remove("Created_At");
                    }
                    if (dtout.Columns.Contains("Created_By"))
                    {
                        dtout.Columns.Remove("Created_By");
                    }
                    if (dtout.Columns.Contains("SR_NO"))
                    {
                        dtout.Columns.Remove("SR_NO");
                    }
                    for (i = 0; i <= dtout.Columns.Count - 1; i++)
                    {
                        // The array grows by one element per column, so its final length equals
                        // the number of remaining columns.
                        Array.Resize(ref UCPAppData, i + 1);
                        UCPAppData[i] = new UCPAppTablesData();
                        UCPAppData[i].Template_Code = sTemplateCode;
                        UCPAppData[i].Template_ID = iTemplateId;
                        UCPAppData[i].Field_Name = dtout.Columns[i].ColumnName;

                        // For DATE and DATETIME fields, an empty formatted value is replaced by
                        // the current date. Both the old value and the current value start out
                        // identical.
                        if (dtUDFMetaData.Rows[i]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" || dtUDFMetaData.Rows[i]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                        {
                            UCPAppData[i].Field_Old_Value = string.IsNullOrEmpty(Core_Date.PelroRioDate(dtout.Rows[0][i].ToString())) == false ? Core_Date.PelroRioDate(dtout.Rows[0][i].ToString()) : Core_Date.PelroRioDate(DateTime.Now);
                            UCPAppData[i].Field_Value = string.IsNullOrEmpty(Core_Date.PelroRioDate(dtout.Rows[0][i].ToString())) == false ? Core_Date.PelroRioDate(dtout.Rows[0][i].ToString()) : Core_Date.PelroRioDate(DateTime.Now);
                        }
                        else
                        {
                            UCPAppData[i].Field_Old_Value = dtout.Rows[0][i].ToString();
                            UCPAppData[i].Field_Value = dtout.Rows[0][i].ToString();
                        }
                    }
                    return UCPAppData;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the parameter names, output flags and type names of a database object, read from
        /// the catalog of the database chosen by sDBname. Any unlisted name uses the common
        /// database.
        /// </summary>
        internal DataTable DB_Get_FunctionName_ProtoType(string sFunctionName, string sDBname)
        {
            try
            {
                
                switch (sDBname)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CUSTOMER);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCD);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DEFINITION);
                        break;
                    case "PelroRio COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RATES);
                        break;
                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                        break;
                }
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQLData.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQLData.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                SQLData.AppendLine(" WHERE obj.name = @FunctionName");
                // Unnamed entries in sys.parameters are excluded, so only real named parameters
                // are returned.
                SQLData.AppendLine(" AND PAR.name <> ''");

                return oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@FunctionName", sFunctionName ?? string.Empty, DbType.String) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }

        /// <summary>
        /// DB_ExecuteStoredProc: runs sFunctionName with values from the comma-separated
        /// sParameters and returns the resulting DataTable serialised as XML.
        /// </summary>
        internal string DB_ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters)
        {
            DataTable dt;
            DataTable Finaldt = new DataTable();
            String[] ToSplit = null;
            String soutputValue;
            string DataType, strXML;
            bool blnExecute = false;
            string strDirection = string.Empty;
            StringWriter result = new StringWriter();
            IDbDataParameter[] par;
            int i;
            string sDataType;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                switch (sDBname)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CUSTOMER);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCD);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DEFINITION);
                        break;
                    case "PelroRio COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RATES);
                        break;
                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                        break;
                }

                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQLData.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQLData.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                SQLData.AppendLine(" WHERE obj.name = @FunctionName");
                SQLData.AppendLine(" AND PAR.name <> ''");

                dt = oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@FunctionName", sFunctionName ?? string.Empty, DbType.String) });


                // The parameter array is sized from the catalog. Value i from sParameters is bound
                // to catalog row i, so the values must be listed in the procedure's parameter
                // order.
                par = new IDbDataParameter[dt.Rows.Count];
                // A value that itself contains a comma is split into two values here.
                ToSplit = sParameters.Split(',');
                if (ToSplit.Length > 0)
                {
                    for (i = 0; i <= ToSplit.Length - 1; i++)
                    {
                        strDirection = dt.Rows[i]["Name"].ToString();
                        if (dt.Rows[i]["is_output"].ToString() == "true")
                        {
                            // blnExecute is overwritten on each pass, so after the loop it
                            // reflects only the last parameter processed.
                            blnExecute = true;
                            // Output parameters are bound as strings with a size of 500.
                            par[i] = oConn.GetOUTParameter(strDirection, 500, DbType.String);
                        }
                        else
                        {
                            blnExecute = false;
                            sDataType = dt.Rows[i]["DATATYPE"].ToString().ToUpper();
                            switch (sDataType)
                            {
                                case ("VARCHAR"):
                                case ("NVARCHAR"):
                                    // Single quotes are stripped from every input value rather
                                    // than escaped.
                                    par[i] = oConn.GetINParameter(strDirection, ToSplit[i].Replace("'", ""), DbType.String);
                                    break;
                                case ("BIGINT"):
                                case ("INT"):
                                    par[i] = oConn.GetINParameter(strDirection, ToSplit[i].Replace("'", ""), DbType.Int64);
                                    break;
                                // FLOAT values are passed as strings.
                                case ("FLOAT"):
                                    par[i] = oConn.GetINParameter(strDirection, ToSplit[i].Replace("'", ""), DbType.String);
                                    break;
                                // For any other type name, par[i] stays null.
                                default:
                                    break;
                            }
                        }
                    }
                }

                // ARITHABORT is switched on for the call and off afterwards. If the call throws,
                // the OFF statement is skipped.
                oConn.ExecuteSQL("SET ARITHABORT ON");

                if (blnExecute == true)
                {
                    if (oConn.ExecuteStoredProc(sFunctionName, par))
                    {
                        // The single returned cell holds the last token of sParameters.
                        soutputValue = ToSplit[ToSplit.Length - 1].ToString();
                        Finaldt.Columns.Add();
                        Finaldt.Rows.Add();
                        Finaldt.Rows[0][0] = soutputValue;
                    }
                }
                else
                {
                    Finaldt = oConn.GetDataTableFromStProc(sFunctionName, par);
                }
                oConn.ExecuteSQL("SET ARITHABORT OFF");
                // WriteXml writes into the StringWriter, and its text is what gets returned.
                Finaldt.WriteXml(result);

                DataType = Convert.ToString(result);
                strXML = DataType;
                return strXML;
               

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns every column of the stored deal row for the template code and serial number. The
        /// schema owner is resolved the same way as in DB_GetAppTableDetails.
        /// </summary>
        public DataTable DB_GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, long sEntityID)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT * ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + QuoteIdentifier(sTemplateCode) + " WITH (NOLOCK)");
                SQLData.AppendLine(" where SR_No = " + iTemplateSrNo);
                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { SQLData = null; }
        }

        public DataTable DB_GetRecipeMapping(int iParentTemplateId, int iChildTemplateId, int iTemplateSeq, string sRecipeType)
        {
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                SQLData.AppendLine("Select UBB_UDF_Parent,UBB.UBB_UDF_Pointer,UBB.UBB_Field_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks UBB with(nolock) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ");
                SQLData.AppendLine("ON UBB.UBB_Parent_Template_Id=TM.Template_id");
                SQLData.AppendLine("where UBB_Parent_Template_Id =" + iParentTemplateId + "  And UBB_BB_Template_Id = " + iChildTemplateId);
                // The integer is concatenated directly before "or". This still parses as SQL
                // because the token is a number.
                SQLData.AppendLine("and ( UBB_Child_Template_Count =" + iTemplateSeq + "or UBB_Child_Template_Count = 0)");
                SQLData.AppendLine("AND UBB_Type IN ('I','IO')");
                SQLData.AppendLine("and UBB_Active_YN='Y'");
                SQLData.AppendLine("AND UBB_ROH_Mode='Deal Entry'");
                SQLData.AppendLine("AND UBB_Recipe_Type=@RecipeType");
                par.Add(oConn.GetINParameter("@RecipeType", sRecipeType ?? string.Empty, DbType.String));
                return  oConn.GetDataTable(SQLData.ToString(), par.ToArray<IDbDataParameter>());
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        public string DB_GetRecipeFlag(int iNoteMasterId)
        {
            string strFlag = string.Empty;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                // A NULL flag is reported as ten 'N' characters, the same value the update method
                // below writes.
                SQLData.AppendLine("SELECT ISNULL(RecepieFlag,'NNNNNNNNNN')AS RecipeFlag");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_master WITH(NOLOCK)");
                SQLData.AppendLine("WHERE Note_Master_Id = '" + iNoteMasterId + "'");
                // The scalar result is converted with ToString. If no note_master row matches,
                // that call throws and the exception is rethrown.
                strFlag = (oConn.ExecuteScalar(SQLData.ToString(), strFlag)).ToString();
                return strFlag;
            }
            catch (Exception ex)
            {
                throw (ex);
            }


        }

        /// <summary>
        /// Resets RecepieFlag to ten 'N' characters for one note. Returns false when ExecuteSQL
        /// reports failure.
        /// </summary>
        public bool DB_UpdateRecipeFlagAfterChildCreation(int iNoteMasterId)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);


                SQLData.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH(ROWLOCK) ");
                SQLData.AppendLine("SET RecepieFlag='NNNNNNNNNN'");
                SQLData.AppendLine("WHERE Note_Master_Id=" + iNoteMasterId);
                


                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }


        public bool DB_UpdatePricingFlag()
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);


                // This statement has no WHERE clause, so Price_Updated_YN is set on every row of
                // note_Master.
                SQLData.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH(ROWLOCK) ");
                SQLData.AppendLine("SET Price_Updated_YN='Y'");               

                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

        #region UCP_R14_0 Feature 39 Static_Access_Matrix changes
        /// <summary>
        /// Returns button visibility, read-only state, captions, colours, labels and defaults for
        /// one user group. Flag positions 1 to 4 stand for Draft, Save, Reprice and Simulation.
        /// </summary>
        internal DataTable DB_GetStaticAccessMatrixData(string UserGroup)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                // Visibility is FALSE only for 'N' and TRUE for 'Y', a blank or any other
                // character. For example, "YNY" gives Draft TRUE, Save FALSE, Reprice TRUE and
                // Simulation TRUE, where the fourth value comes from the missing character.
                SQLData.AppendLine("SELECT CASE SUBSTRING(USAM_ButtonVisiblity, 1, 1) WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [DraftVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonVisiblity, 2, 1)  WHEN 'Y' THEN 'TRUE' WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SaveVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonVisiblity, 3, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [RepriceVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonVisiblity, 4, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SimulationVisibility]");
                // ReadOnly columns are TRUE only where the character is 'N'. Every other value,
                // including a missing position, gives FALSE.
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 1, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [DraftReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 2, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [SaveReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 3, 1)  WHEN 'N' THEN 'TRUE'  WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [RepriceReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 4, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE' ELSE 'FALSE' END [SimulationReadOnly]  ");
                SQLData.AppendLine(",USAM_ButtonDraftCaption,USAM_ButtonSaveCaption,USAM_ButtonRepriceCaption,USAM_ButtonSimulationCaption");
                SQLData.AppendLine(",USAM_DraftButtonColor,USAM_SaveButtonColor,USAM_RepriceButtonColor,USAM_SimulationButtonColor,usam_hedgingTypeVisiblity");
                // An empty label text is replaced by a default caption. NULL is not equal to ''
                // and passes through as NULL.
                SQLData.AppendLine(",CASE USAM_LabelModuleText WHEN '' THEN 'Module' else USAM_LabelModuleText END [USAM_LabelModuleText]");                
                SQLData.AppendLine(",CASE USAM_LabelAssetText WHEN '' THEN 'Asset Class' else USAM_LabelAssetText END [USAM_LabelAssetText]");
                SQLData.AppendLine(",CASE USAM_LabelProductText WHEN '' THEN 'Product' else USAM_LabelProductText END [USAM_LabelProductText]");
                SQLData.AppendLine(",USAM_DefaultModule,USAM_DefaultScheme,USAM_DefaultTemplate");
                SQLData.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ");
                SQLData.AppendLine("WHERE User_Group = @UserGroup");
                par.Add(oConn.GetINParameter("@UserGroup", UserGroup, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), par.ToArray<IDbDataParameter>());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Same button columns as the group version, but for a template in "Deal Entry" mode. The
        /// template id is compared as a string parameter.
        /// </summary>
        internal DataTable DB_GetTemplateStaticAccessMatrixData(string TemplateID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                SQLData.AppendLine("SELECT CASE SUBSTRING(Button_Visibility, 1, 1) WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [DraftVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 2, 1)  WHEN 'Y' THEN 'TRUE' WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SaveVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 3, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [RepriceVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 4, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SimulationVisibility]");
                // The ReadOnly columns here read the same Button_Visibility characters. For any
                // 'Y' or 'N' position, ReadOnly is therefore the opposite of visibility.
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 1, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [DraftReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 2, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [SaveReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 3, 1)  WHEN 'N' THEN 'TRUE'  WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [RepriceReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(Button_Visibility, 4, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE' ELSE 'FALSE' END [SimulationReadOnly]  ");
                SQLData.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Template_ApplicationLayout_Mapping ");
                SQLData.AppendLine("WHERE Template_Id = @TemplateID");
                SQLData.AppendLine("And Application_Type = 'Deal Entry'");
                par.Add(oConn.GetINParameter("@TemplateID", TemplateID, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), par.ToArray<IDbDataParameter>());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        #endregion
        /// <summary>
        /// Returns the building-block template id of the first active 'Order' recipe for the
        /// parent, or 0 when there is none. With several matching rows, which one counts as first
        /// is not fixed because the query has no ORDER BY.
        /// </summary>
        public int DB_GetRecipeMappingForOrderMode(int parentTemplateID)
        {
            DataTable dtRes = null;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);
                SQLData.AppendLine(" SELECT UBB_BB_Template_Id ");
                SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_building_blocks ");
                SQLData.AppendLine(" WHERE UBB_Parent_Template_Id = '" + parentTemplateID + "' ");
                SQLData.AppendLine(" AND UBB_Recipe_Type = 'Order' ");
                SQLData.AppendLine(" AND UBB_Active_YN = 'Y' ");
                dtRes = oConn.GetDataTable(SQLData.ToString());
                if (dtRes.Rows.Count > 0)
                {
                    return Convert.ToInt32(dtRes.Rows[0]["UBB_BB_Template_Id"]);
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

        public DataTable DB_GetChildTemplates(int iTemplateId, string sFieldType, string sROHMode)
        {
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PelroRio_COMMON);


                // DISTINCT applies to the whole selected row, not only to
                // UBB_Child_Template_Count.
                SQLData.AppendLine("SELECT distinct(UBB_Child_Template_Count),UBB.UBB_Scheme_Id,UBB_BB_Template_Id,UBB_Action_Class,UBB_Rule_Level,UBB_Recipe_Type,UBB_ID,TM.Template_code");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks UBB with(nolock)");
                SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) on TM.Template_id=UBB_BB_Template_Id");
                SQLData.AppendLine("where  UBB_Parent_Template_Id = '" + iTemplateId + "' AND UBB_Field_Type=@FieldType and UBB_Mode=@ROHMode AND UBB_Active_YN = 'Y' ");
                par.Add(oConn.GetINParameter("@FieldType", sFieldType ?? string.Empty, DbType.String));
                par.Add(oConn.GetINParameter("@ROHMode", sROHMode ?? string.Empty, DbType.String));

                return oConn.GetDataTable(SQLData.ToString(), par.ToArray<IDbDataParameter>());
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion
    }
}
