/*
 * Reads and writes note, template and user-defined-field (UDF) metadata for the UCPQEN service
 * through a database accessor obtained from PELRORIO_DB_FACTORY. The methods share the class
 * fields oConn and SQL. Each one creates the accessor only when oConn is null, builds query text
 * in SQL with database names from PELRORIO_DBN joined in and values bound as parameters, then
 * clears both fields in its finally block so the next call starts fresh. Results come back through
 * ref arguments, and most methods report the outcome as a Database_Transaction_Response: Success
 * when rows come back, Db_No_Data when none do, DB_FAIL when an exception is caught. DB_Read_Data
 * is the heaviest path: it loads a template's field metadata, adds function and reference links to
 * it, and in edit mode fills default values from a stored row.
 */
using System;
using System.Data;
using System.Text;
using System.Resources;

using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.UCPQEN.DB_Provider
{
    internal partial class UCPQEN
    {
        /// <summary>
        /// Writes series_no into Reference_Number of the note_Master row whose Note_Master_Id
        /// equals Note_Id. The statement runs through GetDataTable, so the result is Success only
        /// when that call yields a table with rows and Db_No_Data when it yields none. Any
        /// exception gives DB_FAIL.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_SeriesNo(Int64 Note_Id, string series_no, ref DataTable dtUDF)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();
                // The accessor is created lazily. The finally block sets oConn back to null, so
                // each call normally gets a new accessor from the factory.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The database name comes from PELRORIO_DBN at run time and is joined into the
                // text. The values themselves go in as parameters.
                SQL.AppendLine("update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_Master ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Reference_Number =@series_no");
                SQL.AppendLine("where Note_Master_Id= @Note_Id");

                p[0] = oConn.GetINParameter("@series_no", series_no, DbType.String);
                // The Int64 id is converted to text and bound with DbType.String, the same way the
                // other numeric ids in this class are bound.
                p[1] = oConn.GetINParameter("@Note_Id", Note_Id.ToString(), System.Data.DbType.String);
                dtUDF = oConn.GetDataTable(SQL.ToString(), p);
                if (dtUDF.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                // Clearing the shared fields makes the next method build its own query text and
                // obtain its own accessor instead of reusing this call's.
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Saves product details by passing the XML payload to the stored procedure
        /// USP_MultiProduct_Save. It returns the note master id and any error text through the ref
        /// arguments: Success if the procedure call reports true, DB_Unsuccessful if it reports
        /// false, DB_FAIL on an exception.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_ProductDetails_StoreProc(string I_strXML, string mode, ref int I_strNoteMasterID, ref string O_strError)
        {

            IDbDataParameter[] p = new IDbDataParameter[7];
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // An empty mode is treated as an insert. Only in that case are @Note_Master_ID and
                // @O_errOut created as output parameters, so the procedure can hand back the new
                // id and an error message.
                if (mode == string.Empty)
                {

                    mode = "INSERT";
                    p[0] = oConn.GetINParameter("@Product_Save_Mode", mode.ToString(), System.Data.DbType.String);
                    p[1] = oConn.GetINParameter("@xmlNote_Order_Details", I_strXML.ToString(), System.Data.DbType.String);
                    // The DCD and Rates database names are passed as values, so the procedure
                    // receives them as data rather than having them joined into the command text.
                    p[2] = oConn.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName.ToString(), System.Data.DbType.String);
                    p[3] = oConn.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName.ToString(), System.Data.DbType.String);
                    p[4] = oConn.GetOUTParameter("@Note_Master_ID", I_strNoteMasterID, System.Data.DbType.Int32);
                    p[5] = oConn.GetOUTParameter("@O_errOut", 500, System.Data.DbType.String);
                }
                else
                {
                    p[0] = oConn.GetINParameter("@Product_Save_Mode", mode.ToString(), System.Data.DbType.String);
                    p[1] = oConn.GetINParameter("@xmlNote_Order_Details", I_strXML.ToString(), System.Data.DbType.String);
                    p[2] = oConn.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName.ToString(), System.Data.DbType.String);
                    p[3] = oConn.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName.ToString(), System.Data.DbType.String);
                    // In any non-empty mode the existing note id goes in as an input value, and
                    // @O_errOut is also bound as an input.
                    p[4] = oConn.GetINParameter("@Note_Master_ID", I_strNoteMasterID.ToString(), System.Data.DbType.Int32);
                    p[5] = oConn.GetINParameter("@O_errOut", System.Convert.ToString(500), System.Data.DbType.String);

                }
                // The output values are read back from p[4] and p[5] only after a successful
                // execution. Their positions must stay aligned with the order of the assignments
                // above.
                if (oConn.ExecuteStoredProc("USP_MultiProduct_Save", p))
                {
                    // A database NULL error value becomes an empty string, so callers can test
                    // O_strError against "" rather than handling DBNull.
                    if (p[5].Value == System.DBNull.Value)
                    {
                        O_strError = "";
                    }
                    else
                    {
                        O_strError = p[5].Value.ToString();
                    }

                    if (p[4].Value == System.DBNull.Value)
                    {
                        I_strNoteMasterID = System.Convert.ToInt32("");
                    }
                    else
                    {
                        // A non-NULL id returned by the procedure overwrites the caller's
                        // I_strNoteMasterID.
                        I_strNoteMasterID = System.Convert.ToInt32(p[4].Value);
                    }
                    return Database_Transaction_Response.Success;
                }

                else
                {
                    O_strError = "";
                    I_strNoteMasterID = System.Convert.ToInt32("");
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded, and the ref arguments keep whatever values they had
                // when it was thrown.
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Loads the active (TOM_ACTIVE_YN = 'Y') rows of Template_Override_Master for one template
        /// id, ordered by that id, into dtSubTemplate.
        /// </summary>
        internal Database_Transaction_Response DB_Get_SubTemplate(string strTemplateId, ref System.Data.DataTable dtSubTemplate)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE TOM_Template_ID=@strTemplateId");
                SQL.AppendLine(" AND TOM_ACTIVE_YN='Y'");
                SQL.Append("ORDER BY TOM_Template_ID");

                p[0] = oConn.GetINParameter("@strTemplateId", strTemplateId, System.Data.DbType.String);

                dtSubTemplate = oConn.GetDataTable(SQL.ToString(), p);
                if (dtSubTemplate.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Loads the Template_Master rows linked through Scheme_Template to the given value.
        /// Despite the parameter name, the value is matched against ST_Scheme_Code, and only links
        /// with ActiveYN_Flag 'Y' count. Rows come back ordered by template code.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Template_Code(Int64 tempalte_id_View, ref DataTable dtTemplate)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.Append("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Misc1,TM.Template_Asset_Class,TM.Price_Yield_Calc_YN,Pricelist_YN,TM.Beneficiary ");
                SQL.AppendLine(",TM.Layout_Style,TM.Layout_Size");
                SQL.Append(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ").AppendLine(DB_Com_Methods.WNLC());
                // The join is written as a comma-separated FROM list with the join condition in
                // the WHERE clause.
                SQL.Append(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = @I_lngScheme_ID  And ST.ActiveYN_Flag = 'Y' ");
                SQL.Append(" Order by template_Code ");

                // tempalte_id_View is bound under the name @I_lngScheme_ID, which is the
                // placeholder the WHERE clause uses.
                p[0] = oConn.GetINParameter("@I_lngScheme_ID", tempalte_id_View.ToString(), System.Data.DbType.String);
                dtTemplate = oConn.GetDataTable(SQL.ToString(), p);
                if (dtTemplate.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Loads the Code and ID of active FX assets to use as denomination currencies. It needs no
        /// parameters.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Denomination_Currency(ref DataTable dtTemplate)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The table is qualified with DefinitionDBName, while the accessor is opened for
                // CommonDBName. The cross-database prefix is what lets this one connection reach
                // AssetDef.
                SQL.AppendLine("SELECT Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ActivationFlag = '1'");
                SQL.AppendLine(" AND TypeAsset = 'FX'");
                SQL.Append("AND TypeMarket = 'FX' AND ActivationFlag = 1 ORDER BY code");
                dtTemplate = oConn.GetDataTable(SQL.ToString());
                if (dtTemplate.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Loads a template's default note limits from Note_Template_Default: currency, per-unit
        /// amount, issue size bounds, minimum investment, tolerance bounds, maximum orders per
        /// product and warning trigger amount.
        /// </summary>
        internal Database_Transaction_Response DB_Fill_Control_Parameters(Int64 TemplateID, ref DataTable dt)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT NTD_Currency, NTD_PerUnit_Equivalent_Amount ,NTD_Minimum_Issue_Size,");
                SQL.AppendLine("NTD_Maximum_Issue_Size,NTD_Minimum_Investment_Amount,NTD_Minimum_Tolerence_Amount,NTD_Maximum_Tolerence_Amount,");
                SQL.AppendLine("NTD_Max_Orders_Per_Product,NTD_Trigger_Amount_Warning");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Template_Default ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE NTD_Template_ID = @TemplateID ");

                p[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), p);

                if (dt.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }

            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Builds the field metadata table for one template and sub-template, then enriches it.
        /// Functions are linked into Misc5 and referencing fields into Misc4. When intSerialNo is
        /// non-zero, each field's default value is replaced with the value stored in strTableName
        /// for that serial number. It returns DB_Unsuccessful when no metadata rows come back,
        /// Success after the enrichment, and DB_FAIL on any exception.
        /// </summary>
        internal Database_Transaction_Response DB_Read_Data(string strTableName, int intTemplateID, ref DataTable dtMetaData, int intSerialNo, int intUndrLyingCnt, bool blnCNREditMode, ref DataTable dtFunctionDefinition, string strSubTemplateName)
        {
            int i = 0;
            DataTable dtTableData = null;
            string strCoulumnNames = string.Empty;
            int j = 0;
            int intMetaFieldCount = 0;
            DataTable dtTemp = null;
            IDbDataParameter[] p = new IDbDataParameter[1];

            try
            {
                // intFrqcnt and intRefFieldcnt are class fields. They are reset here because the
                // loop below only increments them, so stale counts from an earlier call would
                // otherwise carry over.
                intFrqcnt = 0;
                intRefFieldcnt = 0;

                SQL = new StringBuilder();
                // Sets the class field g_strMode to "UCPQEN" for this read.
                g_strMode = "UCPQEN";

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                #region Count Frequency fields Query

                SQL.Append("select IsNULL(MAX(report_sequence),0) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").AppendLine(DB_Com_Methods.WNLC()).Append(" where Template_ID=  @intTemplateID");
                p[0] = oConn.GetINParameter("@intTemplateID", intTemplateID.ToString(), System.Data.DbType.String);

                oConn.ExecuteScalar(SQL.ToString(), p, "120").ToString();

                #endregion

                #region Query For Meta Data Table
                // The metadata query is a union of two sets. The first is the base UDF fields that
                // have no override for this sub-template. The second is the override rows, which
                // take most of their values from UDF_Override_META_DATA but keep REPORT_SEQUENCE
                // and LHS_Shadow_Field from the base row. Both sets are restricted to fields whose
                // Tab_Sequence is empty.
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT *");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..running_numbers RN ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" LEFT OUTER JOIN (");
                SQL.AppendLine(" SELECT UDF.*");
                SQL.AppendLine(" FROM (");
                SQL.AppendLine("--UDF fields except Override");
                SQL.AppendLine(" SELECT UDF.Sr_No");
                SQL.AppendLine(" ,UDF.Template_ID");
                SQL.AppendLine(" ,UDF.Field_Name");
                SQL.AppendLine(" ,UDF.Field_PelroRio_Type");
                SQL.AppendLine(" ,UDF.Field_Display_Name");
                SQL.AppendLine(" ,UDF.Field_Default_Value");
                SQL.AppendLine(" ,UDF.Field_Visible_YN");
                SQL.AppendLine(" ,UDF.Misc1");
                SQL.AppendLine(" ,UDF.Misc2");
                SQL.AppendLine(" ,UDF.Misc3");
                SQL.AppendLine(" ,UDF.Misc4");
                SQL.AppendLine(" ,UDF.Misc5");
                SQL.AppendLine(" ,UDF.REPORT_SEQUENCE");
                SQL.AppendLine(" ,UDF.UMD_Log_Display_YN");
                SQL.AppendLine(" ,UDF.Share_Ref");
                SQL.AppendLine(" ,UDF.FPML_Identifier");
                SQL.AppendLine(" ,UDF.Link_Sequence");
                SQL.AppendLine(" ,UDF.Reference");
                SQL.AppendLine(" ,UDF.Index_Coordinates");
                SQL.AppendLine(" ,UDF.LHS_Shadow_Field");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UDF ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE UDF.Template_ID =  @intTemplateID");
                SQL.AppendLine(" AND ISNULL(UDF.Tab_Sequence, '') = ''");
                // This subquery excludes, by Sr_No, base fields that have an override for this
                // template and sub-template, so the override row replaces the base row instead of
                // duplicating it.
                SQL.AppendLine(" AND UDF.SR_NO NOT IN (");
                SQL.AppendLine(" SELECT UDF1.Sr_No");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UDF ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA UDF1 ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON UDF.Sr_No = UDF1.Sr_No");
                SQL.AppendLine(" AND UDF.Template_ID = @intTemplateID");
                SQL.AppendLine(" AND field_subtemplate_Name = @strSubTemplateName ");
                SQL.AppendLine("  AND UDF.Index_Coordinates = 'Deal Entry'");
                SQL.AppendLine(" )");
                SQL.AppendLine(" UNION");
                SQL.AppendLine(" --Override fields");
                SQL.AppendLine(" SELECT UDF1.Sr_No");
                SQL.AppendLine(" ,UDF1.Template_ID");
                SQL.AppendLine(" ,UDF1.Field_Name");
                SQL.AppendLine(" ,UDF1.Field_PelroRio_Type");
                SQL.AppendLine(" ,UDF1.Field_Display_Name");
                SQL.AppendLine(" ,UDF1.Field_Default_Value");
                SQL.AppendLine(" ,UDF1.Field_Visible_YN");
                SQL.AppendLine(" ,UDF1.Misc1");
                SQL.AppendLine(" ,UDF1.Misc2");
                SQL.AppendLine(" ,UDF1.Misc3");
                SQL.AppendLine(" ,UDF1.Misc4");
                SQL.AppendLine(" ,UDF1.Misc5");
                SQL.AppendLine(" ,UDF.REPORT_SEQUENCE");
                SQL.AppendLine(" ,UDF1.UMD_Log_Display_YN");
                SQL.AppendLine(" ,UDF1.Share_Ref");
                SQL.AppendLine(" ,UDF1.FPML_Identifier");
                SQL.AppendLine(" ,UDF1.Link_Sequence");
                SQL.AppendLine(" ,UDF1.Reference");
                SQL.AppendLine(" ,UDF1.Index_Coordinates");
                SQL.AppendLine(" ,UDF.LHS_Shadow_Field");
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA UDF ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Override_META_DATA UDF1 ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON UDF.Sr_No = UDF1.Sr_No");
                SQL.AppendLine(" AND UDF.Template_ID =@intTemplateID ");
                SQL.AppendLine(" AND field_subtemplate_Name = @strSubTemplateName ");
                SQL.AppendLine(" AND ISNULL(UDF.Tab_Sequence, '') = ''");
                SQL.AppendLine(" ) AS UDF");
                // Left-joining onto running_numbers gives one row per running number, ordered by
                // running_number. Numbers with no field at that REPORT_SEQUENCE still appear, but
                // with NULL UDF columns, which read as empty strings in the loops below.
                SQL.AppendLine(" ) UDF ON RN.running_number = UDF.REPORT_SEQUENCE");
                SQL.AppendLine("  AND UDF.Index_Coordinates = 'Deal Entry'");
                SQL.AppendLine(" ORDER BY RN.running_number ");

                // The same array is reused, so it is grown from one to two slots for the template
                // and sub-template parameters.
                System.Array.Resize(ref p, 2);
                p[0] = oConn.GetINParameter("@intTemplateID", intTemplateID.ToString(), System.Data.DbType.String);
                p[1] = oConn.GetINParameter("@strSubTemplateName", strSubTemplateName, System.Data.DbType.String);

                // dtMetaData is filled before DB_GetFunctionDescription runs, because that call
                // resets the shared SQL and oConn fields in its own finally block.
                dtMetaData = oConn.GetDataTable(SQL.ToString(), p);

                //Fill Function Definition Table
                if (DB_GetFunctionDescription(intTemplateID.ToString(), ref dtFunctionDefinition) == Database_Transaction_Response.Success)
                {
                    dtTemp = new DataTable("Temp");
                    // Only functions with a null or empty UFD_Event are kept. When none match,
                    // dtTemp stays an empty table named Temp, and the Misc5 step below does
                    // nothing.
                    DataRow[] drFunctions = dtFunctionDefinition.Select("UFD_Event is null or ufd_event=''");   //For function
                    if (drFunctions.Length > 0)
                    {
                        dtTemp = drFunctions.CopyToDataTable();
                    }
                }

                #endregion

                //available columns
                if (dtMetaData.Rows.Count > 0)
                {
                    for (j = 0; j <= dtMetaData.Rows.Count - 1; j++)
                    {
                        // Fields typed FREQUENCY, DATETIME, DATE or SCHEDULE CSV, compared
                        // case-insensitively, are counted into intFrqcnt.
                        if (dtMetaData.Rows[j]["Field_PelroRio_Type"].ToString().ToUpper() == "FREQUENCY" ||
                            dtMetaData.Rows[j]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME" ||
                            dtMetaData.Rows[j]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" ||
                            dtMetaData.Rows[j]["Field_PelroRio_Type"].ToString().ToUpper() == "SCHEDULE CSV")
                        {
                            intFrqcnt++;
                        }

                        if (dtMetaData.Rows[j]["Reference"].ToString().ToUpper() != "")
                        {
                            intRefFieldcnt++;
                        }

                        // Only rows whose REPORT_SEQUENCE is not empty, meaning running numbers
                        // that matched a field, add a column. This keeps the padding rows out of
                        // the select list.
                        if (dtMetaData.Rows[j]["Report_Sequence"].ToString() != "")
                        {
                            strCoulumnNames = strCoulumnNames + "," + dtMetaData.Rows[j]["Field_Name"].ToString();
                        }
                    }
                    // For example, fields Cpn and Mat give "Template_ID,Sr_No,UDF_Link_No,Cpn,Mat
                    // ,Product_Caption,Sys_Maturity_Info,Created_By,Created_At". The three fixed
                    // columns always come first.
                    strCoulumnNames = "Template_ID,Sr_No,UDF_Link_No" + strCoulumnNames + " ,Product_Caption,Sys_Maturity_Info,Created_By,Created_At";
                }
                else
                {
                    // With no metadata rows, no column list can be built, so the method stops here
                    // without querying the data table.
                    return Database_Transaction_Response.DB_Unsuccessful;
                }


                #region query to get  dynamic columns from meta data table

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT " + strCoulumnNames);
                // The table name is placed in square brackets, with any "]" inside it doubled, so
                // it stays a single bracketed identifier under the PelroRioApp schema.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp .[" + strTableName.Replace("]", "]]") + "] ").AppendLine(DB_Com_Methods.WNLC());

                if (intSerialNo != 0)
                {
                    SQL.AppendLine(" where SR_No = @intSerialNo");
                }
                // oConn is checked again because the DB_GetFunctionDescription call above set it
                // to null in its finally block.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                System.Array.Resize(ref p, 1);
                // @intSerialNo is always bound, even when intSerialNo is 0 and the WHERE clause
                // that uses it was not added.
                p[0] = oConn.GetINParameter("@intSerialNo", intSerialNo.ToString(), System.Data.DbType.String);

                dtTableData = oConn.GetDataTable(SQL.ToString(), p);

                #endregion

               
                // For each remaining function, every field whose name appears in UFD_CSV_Input
                // gets that function's name added to Misc5, pipe-separated. For example, functions
                // F1 and F2 both listing Strike leave Strike's Misc5 as "F1|F2".
                if (dtTemp != null && dtTemp.Rows.Count > 0)
                {
                    for (int i1 = 0; i1 <= dtTemp.Rows.Count - 1; i1++)
                    {
                        if (dtTemp.Rows[i1]["UFD_CSV_Input"].ToString() != "")
                        {
                            for (int j1 = 0; j1 <= dtMetaData.Rows.Count - 1; j1++)
                            {
                                // The test is a case-insensitive substring check, so a field name
                                // contained in a longer listed name also matches.
                                if (dtTemp.Rows[i1]["UFD_CSV_Input"].ToString().ToUpper().Contains(dtMetaData.Rows[j1]["Field_Name"].ToString().ToUpper()))
                                {
                                    if (dtMetaData.Rows[j1]["Misc5"].ToString() == "" || string.IsNullOrEmpty(dtMetaData.Rows[j1]["Misc5"].ToString()))
                                    {
                                        dtMetaData.Rows[j1]["Misc5"] = dtTemp.Rows[i1]["UFD_Function_Name"].ToString();
                                    }
                                    else
                                    {
                                        dtMetaData.Rows[j1]["Misc5"] = dtMetaData.Rows[j1]["Misc5"].ToString() + "|" + dtTemp.Rows[i1]["UFD_Function_Name"].ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                #region To Set the Reference Attribute

                i = 0;
                DataRow[] drRefInstrms = null;
                drRefInstrms = null;
                // For each field with a non-empty Reference, the referenced field (the one whose
                // Field_Name equals that Reference) gets the referencing field's name appended to
                // its Misc4, pipe-separated. For example, A and B both referencing X leave X's
                // Misc4 as "A|B".
                drRefInstrms = dtMetaData.Select("Reference<>''");
                for (j = 0; j <= drRefInstrms.Length - 1; j++)
                {
                    for (i = 0; i <= dtMetaData.Rows.Count - 1; i++)
                    {
                        if (dtMetaData.Rows[i]["Field_Name"].ToString() == drRefInstrms[j]["Reference"].ToString())
                        {
                            if (dtMetaData.Rows[i]["Misc4"].ToString() == "" || string.IsNullOrEmpty(dtMetaData.Rows[i]["Misc4"].ToString()))
                            {
                                dtMetaData.Rows[i]["Misc4"] = drRefInstrms[j]["Field_Name"].ToString();
                            }
                            else
                            {
                                dtMetaData.Rows[i]["Misc4"] = dtMetaData.Rows[i]["Misc4"].ToString() + "|" + drRefInstrms[j]["Field_Name"].ToString();
                            }
                            // Only the first field with a matching name is updated for each
                            // referencing field.
                            break;
                        }
                    }
                }
                #endregion

                /* Sec: to the the shared field */
                drRefInstrms = null;
                drRefInstrms = dtMetaData.Select("Index_Coordinates <>''");

                /* Sec: to find if the operation is edit */
                if (intSerialNo != 0)
                {
                    // The value columns start at index 3, because Template_ID, Sr_No and
                    // UDF_Link_No occupy indexes 0 to 2 of the select list. For example, Cpn is
                    // read from column 3 and Mat from column 4.
                    intMetaFieldCount = 3;
                    for (j = 0; j <= dtMetaData.Rows.Count - 1; j++)
                    {
                        if (dtMetaData.Rows[j]["Field_Name"].ToString() != "")
                        {
                            // Values come from the first row returned for the serial number. The
                            // column index advances only for rows with a field name, which keeps
                            // the padding rows from consuming columns.
                            dtMetaData.Rows[j]["Field_Default_Value"] = dtTableData.Rows[0][intMetaFieldCount].ToString();
                            intMetaFieldCount = intMetaFieldCount + 1;
                        }
                    }
                }
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Loads the active (UFD_Active_YN = 'Y') function definitions of a template, ordered by
        /// UFD_Misc1. The scheme alias filter is added only when strSchemeAlias is not empty.
        /// </summary>
        internal Database_Transaction_Response DB_GetFunctionDescription(string strTemplateId, ref DataTable dtFunDesc, string strSchemeAlias = "")
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Function_Definition ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine("where  UFD_Template_ID= @strTemplateId");
                SQL.AppendLine("AND UFD_Active_YN='Y'");
                if (strSchemeAlias != "")
                {
                    SQL.AppendLine("AND UFD_Scheme_Alias=@strSchemeAlias ");
                }
                SQL.AppendLine(" order by UFD_Misc1 ASC");

                p[0] = oConn.GetINParameter("@strTemplateId", strTemplateId, System.Data.DbType.String);
                // @strSchemeAlias is always bound, even when the alias clause is left out and the
                // parameter goes unused.
                p[1] = oConn.GetINParameter("@strSchemeAlias", strSchemeAlias, System.Data.DbType.String);
                dtFunDesc = oConn.GetDataTable(SQL.ToString(), p);


                if (dtFunDesc.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }


        #region Image Provider

        /// <summary>
        /// Loads the name, type, display name, report sequence and image data of the template's UDF
        /// fields with REPORT_SEQUENCE of 101 or higher.
        /// </summary>
        internal Database_Transaction_Response DB_Get_PricePriveder(Int64 template_id_PP, ref DataTable dt_Price_Provider)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT Field_Name,Field_PelroRio_Type,Field_Display_Name ,Report_Sequence,Image_Data");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Template_ID =@template_id_PP  ");
                // The lower bound is inclusive, so a field at exactly 101 is returned here and
                // also by DB_Get_Image.
                SQL.AppendLine(" and Report_Sequence >= 101 ");

                p[0] = oConn.GetINParameter("@template_id_PP", template_id_PP.ToString(), System.Data.DbType.String);

                dt_Price_Provider = oConn.GetDataTable(SQL.ToString(), p);

                if (dt_Price_Provider.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Loads the template's UDF fields with REPORT_SEQUENCE from 81 to 101 inclusive, together
        /// with their visibility flag and image data.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Image(Int64 template_id_image, ref DataTable dt_image)
        {

            IDbDataParameter[] p = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT Field_Name,Field_PelroRio_Type,Field_Visible_YN,Field_Display_Name ,Report_Sequence,Image_Data");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Template_ID =@template_id_image  ");
                SQL.AppendLine(" and Report_Sequence >= 81 and Report_Sequence <= 101 ");


                p[0] = oConn.GetINParameter("@template_id_image", template_id_image.ToString(), System.Data.DbType.String);

                dt_image = oConn.GetDataTable(SQL.ToString(), p);

                if (dt_image.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.DB_FAIL;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }

        }

        #endregion

        #region Insert_EditMode

        /// <summary>
        /// Asks the accessor whether fieldname in tablename of the common database is set as an
        /// identity column.
        /// </summary>
        internal bool DB_IsIdentitySet(string tablename, string fieldname)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, tablename, fieldname))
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
                // Unlike the other methods here, failures reach the caller as exceptions rather
                // than as a status value.
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        #endregion
    }


}
