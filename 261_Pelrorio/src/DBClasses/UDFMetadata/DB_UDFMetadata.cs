/*
 * Data access for user-defined field (UDF) metadata and for the per-template physical tables built
 * from it. The read methods each build one SQL statement, run it through an accessor from
 * PELRORIO_DB_FACTORY and return a DataTable or a flag. The write methods insert or update rows in
 * UDF_META_DATA, UDF_Override_META_DATA and Template_Override_Master. The DDL methods build
 * CREATE, ALTER or DROP statements; depending on the entity's UCPDSN_Auto_Create_Table setting
 * they either execute them or write them to a text script file. Most methods share the SQL and
 * oConn fields and replace or null them, and some call one another (for example DeleteTable, then
 * DB_Insert_UDF_Meta_Data, then CreateTemplateTable, then DB_CreateTable), so one call can swap
 * out the builder or accessor another call is using.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using PelroRio.DataContracts.UDFMetadata;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using SVCLIB_Core = PelroRio.SVCLib.Core;
using System.Text;

namespace PelroRio.DBClasses.UDFMetadata
{
    #region DB_Udfmetadata Class

    /// <summary>
    /// Defines the <see cref="DB_Udfmetadata" />
    /// </summary>
    internal class DB_Udfmetadata
    {
        /// <summary>
        /// Statement builder shared by nearly every method. Each method starts it again with a new
        /// StringBuilder, and many set it to null in a finally block. Because helpers such as
        /// DB_KNOW_Records null it and IFExists replaces it, a caller that keeps building after
        /// such a call must create a fresh builder first, as SavesubTemplatedata does.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor shared by the methods that do not declare their own local oConn. A nested call
        /// can replace it. In SaveUDFMetaData, IFExists overwrites it, so the UPDATE or INSERT and
        /// the commit that follow all run through the accessor IFExists created.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Target file for generated DDL when statements are not executed. It is rebuilt on each
        /// use, either from the UCPScriptGenerationPath entity setting used as a name prefix or,
        /// when that setting is empty, from a Dat\logs folder two levels above the current
        /// directory.
        /// </summary>
        private string g_strAlterTemplateTableScriptPath;
        /// <summary>
        /// Text of the DDL about to be written to the script file. It only carries a value between
        /// building and writing within a single call.
        /// </summary>
        private string g_strAlterTableScript;
        /// <summary>
        /// Per-entity UCPDSN_Auto_Create_Table setting, reloaded at the start of each DDL method.
        /// When it equals YES the DDL is executed; most methods compare it after upper-casing,
        /// DeleteField compares it exactly. Any other value, including empty, sends the DDL to a
        /// script file instead.
        /// </summary>
        private string AutoCreateTable = string.Empty;
        /// <summary>
        /// Get the Field Display Name and Field Name for Product Details Combo
        /// </summary>
        /// <param name="strTempId">Template ID (/UDF Meta Data/Template Id not Document Template Id)</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetProductDetails(String strTempId)
        {
            StringBuilder sbQuery;
            DataTable dt;
            try
            {

                // Builds a two-column list of stored field name and caption for one template. The
                // table is qualified with CommonDBName, so the statement names its database
                // itself.
                sbQuery = new StringBuilder();
                sbQuery.Append(" Select Field_Name , Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA").Append(DB_Com_Methods.WNLC());
                // ISNULL(Active_YN, 'Y') counts a NULL flag as active, so rows saved without the
                // flag still appear; only an explicit non-'Y' value hides a field.
                sbQuery.AppendLine(" Where Template_ID = @Template_ID AND ISNULL(Active_YN, 'Y')='Y' ");

                // Assigns the shared oConn field rather than a local. The finally block clears it
                // again, so the accessor does not outlive this call.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                // The template ID is bound as a DbType.String parameter rather than written into
                // the statement text.
                param.Add(oConn.GetINParameter("@Template_ID", strTempId, System.Data.DbType.String));
                dt = oConn.GetDataTable(sbQuery.ToString(), param.ToArray());

                return dt;
            }
            catch (Exception ex)
            {
                // Any failure goes on to the caller as the same exception object; the finally
                // block still runs first.
                throw ex;
            }
            finally
            {
                oConn = null;
                sbQuery = null;
            }
        }

        /// <summary>
        /// Get the UDF MetaData for DataGrid
        /// </summary>
        /// <returns></returns>
        public DataTable GetUDFMetaDatafordatagrid(string I_Template_Name)
        {
            // This local oConn hides the class field, so this method neither reads nor changes the
            // shared accessor. The finally block clears only the local.
            IFINIQDBAccess oConn;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Columns the grid binds to. Their order here is the column order of the returned
                // DataTable.
                SQL.Append("select Field_Name,Field_Display_Name,Field_PelroRio_Type,Sr_No,Field_Default_Value,Report_Sequence,UDF_HelpText,tab_sequence,");
                SQL.Append(" UMD_Log_Display_YN,Field_Visible_YN,misc1,misc2,misc3,misc4,misc5,Share_Ref, Template_ID, FPML_Identifier, Index_CoOrdinates,Reference,Copy_Direction,LHS_Shadow_Field,InterFace_Link,Report_Sequence_RFQ");
                SQL.Append(",Report_Column_Width,Merge_YN ,Report_Header_Filter,UDF_Color,UDF_CustomTab_Reference");
                // Service_INTERFACE is selected only when the live schema has that column, so the
                // same code runs against databases with or without it. Callers must therefore cope
                // with the column being absent from the result.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "UDF_META_DATA", "Service_INTERFACE"))
                {
                    SQL.Append(",Service_INTERFACE ");
                }
                SQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA WITH (NOLOCK) ");
                // The template is found by its code through Template_Master. IN lets several
                // active templates sharing one code all contribute fields, and a NULL
                // ActiveYN_Flag counts as active.
                SQL.Append(" where Template_ID in( SELECT Template_ID FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master where Template_Code =@TemplateName AND ISNULL(ActiveYN_Flag, 'Y')='Y' )");
                // Only fields on the 'Deal Entry' coordinate that are also active are returned.
                // Rows on other coordinates never reach the grid.
                SQL.Append("and Index_CoOrdinates='Deal Entry' AND ISNULL(Active_YN, 'Y')='Y'");
                SQL.Append(" Order by Field_Name ");
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@TemplateName", I_Template_Name, DbType.String));
                // The result is sorted by field name, so the grid lists fields alphabetically
                // rather than by Sr_No.
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Product Class Details for Product Class Combo
        /// </summary>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetProductClass()
        {
            try
            {

                // Takes no input. It lists product classes whose Product_Document_Type is one of
                // two fixed codes, sorted by name for the combo.
                SQL = new StringBuilder();
                SQL.Append(" Select Product_Id,Product_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP') order by Product_Name ");
                // Local accessor, so the shared oConn field is left as it was.
                IFINIQDBAccess Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                // An empty parameter array is passed because the statement has no placeholders.
                return Conn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the shared builder is cleared, since the accessor here was local.
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Schema code Details for Scheme Combo
        /// </summary>
        /// <param name="ModuleID">Module Id is the Product Id (/ConfigurationDB/Product_Class)</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetSchemeCode(string ModuleID)
        {
            IFINIQDBAccess oConn;
            try
            {
                // Scheme_Codes holds the owning product in Misc2 as text, so the join converts
                // Product_Id to NVARCHAR. Because @ModuleID is compared with that same text, the
                // module ID must be given in the same form: '12' matches but '012' does not.
                SQL = new StringBuilder();
                SQL.Append(" Select Scheme_Code,Scheme_Name,Scheme_Alias from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Inner Join").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON SC.Misc2 = CONVERT(NVARCHAR, PC.Product_Id)");
                // Active_YN must be exactly 'Y'. A NULL flag excludes the scheme, unlike the
                // ISNULL checks applied to UDF_META_DATA.
                SQL.AppendLine(" Where Active_YN = 'Y' AND SC.Misc2 = @ModuleID   ORDER  BY Scheme_Name ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@ModuleID", ModuleID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Template Details for Template Name Combo
        /// </summary>
        /// <param name="SchemeID">Scheme Id is the Scheme Id (/ConfigurationDB/Scheme_Codes)</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetTemplateNamebySchemeID(string SchemeID)
        {
            IFINIQDBAccess oConn;
            try
            {

                // Templates are linked to a scheme by a comma join between Template_Master and
                // Scheme_Template; the WHERE clause supplies the join condition.
                SQL = new StringBuilder();
                SQL.Append(" Select TM.Template_Code,TM.Template_Id,TM.Template_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST").Append(DB_Com_Methods.WNLC());
                // The Scheme_Template link must be explicitly 'Y', while a NULL template flag
                // still counts as active. Beneficiary must be one of two fixed codes, and results
                // are ordered by template name.
                SQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID  AND ST.ActiveYN_Flag = 'Y' AND TM.Beneficiary IN ( 'SNDOCG', 'PPDOCG' ) AND ST_Scheme_Code = @SchemeID  AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y'  ORDER  BY template_name ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@SchemeID", SchemeID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the DataTable based on the Data Type
        /// </summary>
        /// <param name="Type">Data Type</param>
        /// <param name="TemplateID">Template ID (/UDF Meta Data/Template Id)</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetFillReferenceCombo(string Type, string TemplateID)
        {
            IFINIQDBAccess oConn;
            try
            {
                // Most branches below keep this base SELECT and only add a WHERE clause. Two
                // branches discard it and start a different query.
                SQL = new StringBuilder();
                SQL.Append(" Select Field_Name , Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA").Append(DB_Com_Methods.WNLC());
                // The switch is case-sensitive and has no default. An unlisted Type leaves the
                // statement without a WHERE, so every UDF_META_DATA row of every template is
                // returned, ordered by display name.
                switch (Type)
                {
                    // Each label Type lists the template's active fields of one stored type. For
                    // example, Type 'COM VALUES' returns the fields whose Field_PelroRio_Type is
                    // UNDERLYING_COM.
                    case "COM VALUES":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_COM' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "EQ VALUES":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_EQ' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "IX VALUES":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_IX' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "INTEREST RATE":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_IR' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "FX RATE":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_FX' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "COMMON DATA":
                        // Replaces the builder entirely and lists the distinct Common_Data data
                        // types. The alias keeps the column name Field_Display_Name so the shared
                        // ORDER BY below still resolves. No Field_Name column is returned in this
                        // case.
                        SQL = new StringBuilder();
                        SQL.Append(" SELECT   distinct(Data_Type) as Field_Display_Name  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                        break;
                    // Every underlying or currency Type lists the template's fields typed
                    // 'Exchange'. For example, Type 'UNDERLYING_FX' returns the Exchange fields of
                    // @Template_ID, not the FX fields.
                    case "UNDERLYING_IR":
                    case "UNDERLYING_EQ":
                    case "UNDERLYING_FX":
                    case "UNDERLYING_COM":
                    case "UNDERLYING_FI":
                    case "CURRENCY":
                    case "UNDERLYING_RT":
                    case "UNDERLYING_WR":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'Exchange' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    // FIXING_IR lists the template's fields typed 'Currency'.
                    case "FIXING_IR":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'Currency' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    // All active fields of the template, whatever their type.
                    case "FIXING_IR_ALL":
                        SQL.AppendLine("  WHERE Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    // UNDERLYING lists the fields typed 'COMMON DATA'.
                    case "UNDERLYING":
                        SQL.AppendLine("  WHERE Field_PelroRio_Type = 'COMMON DATA' ");
                        SQL.AppendLine("  AND Template_ID = @Template_ID ");
                        SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                        break;
                    case "PRODUCT IDENTIFIER":
                        // Replaces the builder with scheme codes joined to product classes. The
                        // columns are aliased Field_Name and Field_Display_Name so callers bind
                        // them like the other branches. This query has no @Template_ID
                        // placeholder.
                        SQL = new StringBuilder();
                        SQL.AppendLine("Select Scheme_Code as Field_Name,  Scheme_Alias  as Field_Display_Name ");
                        SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Inner Join").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" ON SC.Misc2=PC.Product_Id  where Active_YN='Y' ");
                        break;
                }
                // Added to whatever statement the switch left in SQL, so every branch has to
                // expose a Field_Display_Name column.
                SQL.AppendLine(" ORDER BY Field_Display_Name ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                // The parameter is bound for every Type, including the COMMON DATA and PRODUCT
                // IDENTIFIER queries that never reference it.
                param.Add(oConn.GetINParameter("@Template_ID", TemplateID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Template Name based on the Template ID
        /// </summary>
        /// <param name="TemplateID">Template ID (Document Template Id)</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetTemplateCode(string TemplateID)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess Conn;
            try
            {
                // Reaches the document map through three nested lookups. The UCP template ID is
                // mapped by UCP_ETL_TemplateMapping to an interface template code, that code to a
                // TELVODEX_Template_Id, and that ID to its export trade-ID format and document
                // path rows.
                sbQuery = new StringBuilder();
                sbQuery.Append(" Select FTDP_Export_Trade_ID_Format,FTDP_Template_Document_Path from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_Document_Map FT").Append(DB_Com_Methods.WNLC());
                // Each inner lookup is compared with '=', so SQL Server raises an error if a
                // subquery returns more than one row. If a subquery returns no row it yields NULL,
                // and the outer query returns an empty table.
                sbQuery.AppendLine(" Where FTDP_Template_ID = ( ");
                sbQuery.Append(" Select TELVODEX_Template_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_master").Append(DB_Com_Methods.WNLC());
                sbQuery.AppendLine(" Where TELVODEX_Template_Code = ( ");
                sbQuery.Append(" Select UET_InterfaceTemplate from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_ETL_TemplateMapping").Append(DB_Com_Methods.WNLC());
                sbQuery.Append(" where UET_UCPTemplateID= @Template_ID ))");

                Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(Conn.GetINParameter("@Template_ID", TemplateID, System.Data.DbType.String));
                return Conn.GetDataTable(sbQuery.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Conn = null;
                sbQuery = null;
            }
        }

        /// <summary>
        /// Get the Value based on the Data Type
        /// </summary>
        /// <param name="Type">Datatype</param>
        /// <param name="Commondatavalue">Commondatavalue</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable FillDefaultCombo(string Type, string Commondatavalue)
        {
            IFINIQDBAccess oConn;
            try
            {
                SQL = new StringBuilder();

                // A null Commondatavalue becomes an empty string so the @Commondatavalue parameter
                // below always has a value. Only the COMMON DATA branch uses it.
                if (Commondatavalue == null)
                    Commondatavalue = "";
                // Type is upper-cased before matching, so 'share' and 'SHARE' behave the same; a
                // null Type throws here and reaches the caller through the catch. Most branches
                // start a new builder, but the two button branches append to the empty one created
                // above. Every branch returns columns named Code and ID so the combo binds the
                // same way.
                switch (Type.ToUpper())
                {
                    case "INDEX":
                    case "UNDERLYING_IR":
                        SQL = new StringBuilder();
                        // Instrument lists come from AssetDef in the definition database, and
                        // ActivationFlag = 1 keeps only active assets.
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'IR' and ActivationFlag = 1 ");
                        break;
                    case "UNDERLYING_EQ":
                    case "SHARE":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        // Equity shares exclude rows whose Misc1 is 'W' or 'R'; the UNDERLYING_WR
                        // and UNDERLYING_RT branches list those separately. The explicit IS NULL
                        // test is needed because NOT IN is never true for a NULL Misc1.
                        SQL.AppendLine(" and (Misc1 is null or  misc1 NOT IN ('W','R')) ");
                        break;
                    case "UNDERLYING_RT":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1 ='R' ");
                        break;
                    case "UNDERLYING_WR":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1 ='W' ");
                        break;
                    // CURRENCY PAIR and UNDERLYING_FX build the same CrossDef query.
                    // Upper(AssetOrder) makes the 'STANDARD' test independent of the stored
                    // casing.
                    case "CURRENCY PAIR":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where Upper(AssetOrder) = 'STANDARD' and ActivationFlag = 1 and TypeAsset = 'FX' And TypeMarket = 'FX' ");
                        break;
                    case "UNDERLYING_FX":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where Upper(AssetOrder) = 'STANDARD' and ActivationFlag = 1 and TypeAsset = 'FX' And TypeMarket = 'FX' ");
                        break;
                    case "EXCHANGE":
                        SQL = new StringBuilder();
                        // Exchange names and NX_ID are aliased to Code and ID so they bind like
                        // the asset lists. Only rows with IsActiveYN 'Y' are returned.
                        SQL.Append(" Select Exchange_Name As Code, NX_ID As ID  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Exchange").Append(DB_Com_Methods.WNLC()).Append(" where IsActiveYN='Y' ");
                        break;
                    case "BOOK":
                        SQL = new StringBuilder();
                        // Books come from the DCD database and are not filtered on any status
                        // column.
                        SQL.Append(" Select BookName AS Code , BookID as ID  from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BookDetails").Append(DB_Com_Methods.WNLC());
                        break;
                    case "ISSUER":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Issuer_Name AS Code ,  Issuer_ID as ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master").Append(DB_Com_Methods.WNLC());
                        break;
                    case "UNDERLYING_IX":
                        SQL = new StringBuilder();
                        // Unlike the UNDERLYING_IR branch, this query also requires TypeMarket =
                        // 'IR' and does not test ActivationFlag.
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'IR'  And TypeMarket = 'IR' ");
                        break;
                    case "COMMODITY":
                    case "UNDERLYING_COM":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        // Commodities must match 'CO' in both TypeAsset and TypeMarket and be
                        // active.
                        SQL.AppendLine(" Where TypeAsset = 'CO'  And TypeMarket = 'CO' and ActivationFlag = '1' ");
                        break;
                    case "UNDERLYING_FI":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'FI'  And TypeMarket = 'FI' ");
                        break;
                    case "CURRENCY":
                        SQL = new StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'FX' ");
                        break;
                    case "PRODUCT IDENTIFIER":
                        SQL = new StringBuilder();
                        // Scheme_Code comes back as ID and Scheme_Alias as Code, so the stored
                        // value is the scheme code and the visible text is the alias.
                        SQL.Append(" Select Scheme_Code as ID,  Scheme_Alias  as Code  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" on SC.Misc2=PC.Product_Id  where Active_YN = 'Y'");

                        break;
                    case "COMMON DATA":
                        SQL = new StringBuilder();
                        // The leading UNION row adds a blank choice. UNION also removes duplicate
                        // Data_Value rows, and ordering by code puts the blank first. For example,
                        // Commondatavalue 'Tenor' with stored values '3M' and '1M' returns '',
                        // '1M', '3M'.
                        SQL.AppendLine(" select '' as  code ,'' as  id union");
                        SQL.Append(" Select Data_Value as code ,Data_Value as id  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where Data_Type = @Commondatavalue ");
                        break;
                    case "WFL BUTTON":
                        // Button types have no selectable values. The 1 = 0 predicate returns an
                        // empty table that still carries Code and ID columns, so binding does not
                        // fail.
                        SQL.Append(" Select '' as Code, '' as ID where 1 = 0 ");
                        break;
                    case "STATIC BUTTON":
                        SQL.Append(" Select '' as Code, '' as ID where 1 = 0 ");
                        break;

                }
                // Every branch ends with this ORDER BY, so each must produce a column named code.
                SQL.AppendLine(" order by code");
                // The common-database accessor runs every branch, including those that read the
                // definition or DCD database; those tables are reached through their database-name
                // qualifiers.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@Commondatavalue", Commondatavalue, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Frequency based on the Entity Id
        /// </summary>
        /// <param name="EntityID">Entity ID</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetFrequencyData(string EntityID)
        {
            IFINIQDBAccess oConn;
            try
            {

                // Lists one entity's active frequencies as display name and code, ordered by
                // display name.
                SQL = new StringBuilder();
                SQL.Append(" Select FM_DisplayName , FM_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Frequency_Master").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where FM_Active_YN = 'Y' AND Entity_Id = @EntityID ORDER by FM_DisplayName ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the All Customer or Counter Party 
        /// </summary>
        /// <param name="CustType">CustType</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetAccountData(string CustType)
        {
            try
            {
                // Customers are joined to CustomerDetails_Misc on the customer ID. Only rows whose
                // CDM.Active_YN is '0' are returned.
                SQL = new StringBuilder();
                SQL.Append(" SELECT CD.CustomerID as CustomerID,CD.CustomerName as CustomerName from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(",").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where CDM.CDM_Customer_ID = CD.CustomerID    and CDM.Active_YN='0' ");

                // The CustType test is case-insensitive. Any value other than 'CUSTOMER' selects
                // the types outside Single and Joint. Because NOT IN is not true for a NULL
                // CustomerType, such rows appear in neither list. A null CustType throws before
                // any query runs.
                if (CustType.ToUpper(CultureInfo.InvariantCulture) == "CUSTOMER")
                    SQL.AppendLine(" and CD.CustomerType in ('Single','Joint')");
                else
                    SQL.AppendLine(" and CD.CustomerType not in ('Single','Joint')");

                SQL.AppendLine(" ORDER by CustomerName ");
                IFINIQDBAccess oConn;
                // Reads the customer database through a local accessor, leaving the shared field
                // untouched.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                // No placeholders, so an empty parameter array is sent.
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
            }
        }

        /// <summary>
        /// Get the RM Name and RM ID based on the Entity ID
        /// </summary>
        /// <param name="EntityID">Entity ID</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetRMData(string EntityID)
        {
            IFINIQDBAccess oConn;
            try
            {

                // Returns the entity's dealers as relationship manager name and ID, limited to
                // DealerActivationFlag '0'. The table is qualified with DCDDBName, although the
                // query runs through the customer-database accessor.
                SQL = new StringBuilder();
                SQL.Append(" SELECT DealerName AS Rel_Manager_Name,DealerId   AS RM_ID from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealerdetails").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Dealer_Entity_Id = @EntityID  AND DealerActivationFlag = '0'");
                SQL.AppendLine(" ORDER by DealerName ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Login ID based on the Entity ID
        /// </summary>
        /// <param name="EntityID">Entity ID</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetLoginData(string EntityID)
        {
            IFINIQDBAccess oConn;
            try
            {
                // Returns login IDs joined to users, so only users with role 'Application'
                // qualify. The login must also belong to the entity, have L_Status 'E' and have
                // Active = 1.
                SQL = new StringBuilder();
                SQL.Append(" Select L_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login LG").Append(DB_Com_Methods.WNLC());
                SQL.Append(" INNER JOIN   ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users US ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON LG.U_Id=US.U_Id ");
                SQL.AppendLine(" Where LG.Login_Entity_Id = @EntityID  And LG.L_Status='E' And LG.Active=1  And US.role='Application'   ");
                SQL.AppendLine(" ORDER BY L_ID");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Trading Buttons
        /// </summary>
        /// <param name="TemplateID">Template ID (/UDF Meta Data/Template Id)</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetFillWFLButton(string TemplateID)
        {
            IFINIQDBAccess oConn;
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" Select WB_ID,WB_Caption,WT_Workflow_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB").Append(DB_Com_Methods.WNLC());
                SQL.Append(" JOIN   ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM ").Append(DB_Com_Methods.WNLC());
                // Buttons are tied to templates through the workflow type. WT_Workflow_Type_ID is
                // converted to nvarchar so it compares as text with WB_Workflow_Type_ID.
                SQL.AppendLine(" ON WB.WB_Workflow_Type_ID=convert(nvarchar,TM.WT_Workflow_Type_ID) ");
                // With a non-empty TemplateID, the active checks below extend the WHERE clause.
                // With an empty one no WHERE is written, so the two 'and ... Active' lines join
                // the JOIN's ON condition instead. The query stays valid and returns the active
                // buttons of every template.
                if (!string.IsNullOrEmpty(TemplateID))
                {
                    SQL.AppendLine(" Where convert(nvarchar,TM.WT_Template_ID)= @TemplateID  ");
                }
                SQL.AppendLine("and WB_Active_YN='Y' ");
                SQL.AppendLine("and WT_Active_YN='Y' ");
                SQL.AppendLine(" order by WB_Caption");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                // Bound even when TemplateID is empty or null, in which case the statement does
                // not use it.
                param.Add(oConn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Template Name of another UCP
        /// </summary>
        /// <param name="TemplateName">Template Name</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetTemplatenameforAnotherUCP(string TemplateName)
        {
            IFINIQDBAccess oConn;
            try
            {
                SQL = new StringBuilder();
                // Returns the field names of the named template's active deal-entry fields under
                // the alias Template_Name, so callers read that column rather than Field_Name.
                SQL.Append(" Select Field_Name AS 'Template_Name' from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" Where Template_ID IN (  ");
                SQL.AppendLine(" SELECT Template_ID FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE  Template_Code = @TemplateName AND ISNULL(ActiveYN_Flag, 'Y')='Y' ) ");
                SQL.AppendLine(" AND Index_CoOrdinates = 'Deal Entry' AND ISNULL(Active_YN, 'Y')='Y'  ORDER  BY Field_Name");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@TemplateName", TemplateName, System.Data.DbType.String));

                return oConn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Field Display Name
        /// </summary>
        /// <param name="TemplateID">Template ID (/UDF Meta Data/Template Id)</param>
        /// <param name="FieldName">Field name</param>
        /// <param name="DispName">Field Display name</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetData(string TemplateID, string FieldName = null, string DispName = null)
        {
            IFINIQDBAccess oConn;
            try
            {
                // Returns display names of the template's active deal-entry fields, narrowed by at
                // most one optional filter.
                SQL = new StringBuilder();
                SQL.Append(" Select Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" Where Template_ID = @TemplateID AND ISNULL(Active_YN, 'Y')='Y' ");
                // FieldName wins. When both FieldName and DispName are given, only Field_Name is
                // filtered, although @DispName is still bound below. When neither is given, the
                // display name of every deal-entry field of the template is returned.
                if (!string.IsNullOrEmpty(FieldName))
                {
                    SQL.AppendLine(" AND Field_Name = @FieldName ");
                }
                else if (!string.IsNullOrEmpty(DispName))
                {
                    SQL.AppendLine(" AND Field_Display_Name = @DispName ");
                }
                SQL.AppendLine(" AND Index_CoOrdinates = 'Deal Entry' ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                // Parameters are added independently of the WHERE choice above, so the parameter
                // list can hold one entry the statement does not use.
                if (!string.IsNullOrEmpty(FieldName))
                {
                    param.Add(oConn.GetINParameter("@FieldName", FieldName, System.Data.DbType.String));
                }
                if (!string.IsNullOrEmpty(DispName))
                {
                    param.Add(oConn.GetINParameter("@DispName", DispName, System.Data.DbType.String));
                }
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the FPML Data Display Name
        /// </summary>
        /// <param name="SchemeID">Scheme Id</param>
        /// <param name="TemplateCode">Template Code</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetDataforFPML(string SchemeID, string TemplateCode)
        {
            IFINIQDBAccess oConn;
            try
            {
                // FPML identifiers are keyed by scheme and template code together, and both must
                // match. Results are sorted by identifier.
                SQL = new StringBuilder();
                SQL.Append(" Select FPML_Identifier,FPML_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FPML_Mapping ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" Where Scheme_Id = @SchemeID  ");
                SQL.AppendLine(" AND Template_Code = @TemplateCode ");
                SQL.AppendLine(" ORDER by FPML_Identifier ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@SchemeID", SchemeID, System.Data.DbType.String));
                param.Add(oConn.GetINParameter("@TemplateCode", TemplateCode, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get the Template Name and ID
        /// </summary>
        /// <param name="SchemeID">Scheme Id</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetDataforCopyTemplate(string SchemeID)
        {
            IFINIQDBAccess oConn;
            try
            {
                SQL = new StringBuilder();
                // The first UNION row is a placeholder with ID '-1' and a blank name. Ordering by
                // template_name puts that blank row at the top, and UNION drops duplicate template
                // rows.
                SQL.Append(" SELECT '-1' AS Template_Id,'' AS Template_Name ").Append(" UNION ");
                SQL.Append("  SELECT TM.Template_Id,TM.Template_Name  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM ").Append(DB_Com_Methods.WNLC());
                SQL.Append(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST ").Append(DB_Com_Methods.WNLC());
                // Uses the same scheme, activity and Beneficiary filters as
                // GetTemplateNamebySchemeID, so both lists offer the same templates.
                SQL.Append(" Where  TM.Template_ID = ST.ST_Template_ID AND ST_Scheme_Code = @SchemeID  AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                SQL.Append(" AND ST.ActiveYN_Flag = 'Y'  AND TM.Beneficiary IN ( 'SNDOCG', 'PPDOCG' )");
                SQL.AppendLine("  ORDER  BY template_name  ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@SchemeID", SchemeID, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Save the Meta Data Detail
        /// </summary>
        /// <param name="Inputs">Inputs as such</param >
        /// <param name="TemplateID">Template ID (/UDF Meta Data/Template Id)</param >
        /// <returns>Bool</returns >
        internal bool SaveUDFMetaData(UDFDetails Inputs, string TemplateID)
        {
            // Holds the identity-column check in the insert path, then each branch's execution
            // result. Its final value decides whether a commit is made.
            bool blnIdentityset;
            try
            {
                SQL = new StringBuilder();
                // Sets the shared accessor, but IFExists, called next, overwrites it with its own.
                // Every later statement and the commit run through that replacement.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Existence is checked by field name and Inputs.TemplateID among active rows. The
                // UPDATE, however, is keyed by Inputs.SrNo, and the function-definition update and
                // the INSERT use the TemplateID argument.
                if (IFExists(Inputs.FieldName, Inputs.TemplateID))
                {
                    SQL = new StringBuilder();
                    SQL.Append(" UPDATE ");
                    SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data WITH (ROWLOCK)");
                    // Each text value passes through Core_String.gFixSQLString and is then placed
                    // between quotes in the statement text.
                    SQL.Append(" Set Field_PelroRio_Type = '" + Core_String.gFixSQLString(Inputs.PelroRioDataType) + "' ");
                    SQL.Append(", Field_Display_Name = '" + Core_String.gFixSQLString(Inputs.FieldDisplayName) + "'");
                    // The default value is written as an N'' literal, so Unicode characters are
                    // sent as Unicode rather than in the database code page.
                    SQL.Append(", Field_Default_Value = N'" + Core_String.gFixSQLString(Inputs.FieldDefaultValue) + "'");
                    SQL.Append(", Field_Visible_YN = '" + Core_String.gFixSQLString(Inputs.FieldVisibility) + "'");
                    // Report_Sequence is only updated when a tab name is present; otherwise the
                    // stored sequence is kept. The INSERT branch applies the same rule to include
                    // the column.
                    if (!string.IsNullOrEmpty(Core_String.gFixSQLString(Inputs.TabName)))
                    {
                        SQL.Append(", Report_Sequence = '" + Core_String.gFixSQLString(Inputs.ReportSequence) + "'");
                    }
                    SQL.Append(", UMD_LOG_Display_YN = '" + Core_String.gFixSQLString(Inputs.logDisplay) + "'");
                    SQL.Append(",Share_Ref = '" + Core_String.gFixSQLString(Inputs.ShareRef) + "'");
                    SQL.Append(",Reference = '" + Core_String.gFixSQLString(Inputs.Reference) + "' ");
                    SQL.Append(",UDF_HelpText = '" + Core_String.gFixSQLString(Inputs.helptext) + "' ");
                    SQL.Append(",FPML_Identifier = '" + Core_String.gFixSQLString(Inputs.FPML) + "' ");
                    // Index_CoOrdinates is fixed to 'Deal Entry', the coordinate the read methods
                    // filter on, so a saved field stays visible to them.
                    SQL.Append(",Index_CoOrdinates = 'Deal Entry' ");
                    SQL.Append(",Copy_Direction = '" + Core_String.gFixSQLString(Inputs.Copy_Direction) + "' ");
                    SQL.Append(",LHS_Shadow_Field = '" + Core_String.gFixSQLString(Inputs.LHS_Shadow_Field) + "' ");
                    SQL.Append(",Tab_Sequence = '" + Core_String.gFixSQLString(Inputs.TabName) + "' ");
                    SQL.Append(",InterFace_Link = '" + Core_String.gFixSQLString(Inputs.Interface) + "' ");
                    SQL.Append(",Report_Sequence_RFQ = '" + Core_String.gFixSQLString(Inputs.ReportSeqNew) + "' ");
                    SQL.Append(",Report_Column_Width = '" + Core_String.gFixSQLString(Inputs.ReportWidth) + "' ");
                    SQL.Append(",Merge_YN = '" + Core_String.gFixSQLString(Inputs.MergeYN) + "' ");
                    SQL.Append(",Report_Header_Filter = '" + Core_String.gFixSQLString(Inputs.ReportHeaderFilter) + "' ");
                    SQL.Append(",udf_color = '" + Core_String.gFixSQLString(Inputs.Color) + "' ");
                    SQL.Append(",UDF_CustomTab_Reference = '" + Core_String.gFixSQLString(Inputs.CustomTabReference) + "' ");
                    // The same schema probe as in GetUDFMetaDatafordatagrid: the Service_INTERFACE
                    // assignment is written only when the column exists.
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "UDF_META_DATA", "Service_INTERFACE"))
                    {
                        SQL.Append(",Service_INTERFACE = '" + Core_String.gFixSQLString(Inputs.Service_Interface) + "' ");
                    }
                    // The row is identified by Sr_No alone. ExecuteSQL's result, not the IFExists
                    // check, decides whether the update counts as done.
                    SQL.Append(" WHERE Sr_No = '" + Inputs.SrNo.ToString() + "'");
                    // Only after the metadata update succeeds is the field's datatype copied to
                    // the UCP_Function_Definition rows that target this field in this template.
                    // That second statement's result is ignored.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        SQL = new StringBuilder();
                        SQL.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Function_Definition WITH (ROWLOCK)");
                        SQL.Append(" SET UFD_Target_Field_Datatype='" + Core_String.gFixSQLString(Inputs.PelroRioDataType) + "'");
                        SQL.Append(" WHERE UFD_Target_Field='" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                        SQL.Append(" AND UFD_Template_ID= @TemplateID");
                        List<IDbDataParameter> param = new List<IDbDataParameter>();
                        param.Add(oConn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                        oConn.ExecuteSQL(SQL.ToString(), param.ToArray());
                        blnIdentityset = true;
                    }
                    else
                    {
                        blnIdentityset = false;
                    }
                }
                else
                {
                    SQL = new StringBuilder();
                    SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data( ");
                    // If Sr_No is an identity column, the database assigns it. Otherwise
                    // GetNextValue supplies the next value, which is stored back into Inputs.SrNo
                    // for the caller and written as the first column.
                    blnIdentityset = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                    if (!blnIdentityset)
                    {
                        Inputs.SrNo = DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No");
                        SQL.Append(" Sr_No, ");
                    }
                    // The column list and the VALUES list are built separately and must stay in
                    // the same order. The optional Report_Sequence and Service_INTERFACE entries
                    // are added at the end of both under identical conditions.
                    SQL.Append(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name,");
                    SQL.Append("Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,");
                    SQL.Append("Reference ,FPML_Identifier ,Index_CoOrdinates,Copy_Direction,LHS_Shadow_Field,");
                    SQL.Append("Tab_Sequence,InterFace_Link ,Report_Sequence_RFQ ,Report_Column_Width,");
                    SQL.Append("Merge_YN,Report_Header_Filter,udf_color,UDF_HelpText,UDF_CustomTab_Reference ");
                    if (!string.IsNullOrEmpty(Core_String.gFixSQLString(Inputs.TabName)))
                    {
                        SQL.Append(", Report_Sequence ");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "UDF_META_DATA", "Service_INTERFACE"))
                    {
                        SQL.Append(",Service_INTERFACE ");
                    }
                    SQL.Append(" ) Values");
                    SQL.Append(" ( ");
                    if (!blnIdentityset)
                    {
                        SQL.Append(" '" + Inputs.SrNo.ToString() + "', ");
                    }
                    SQL.Append(" '" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(TemplateID) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.PelroRioDataType) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.FieldDisplayName) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs.FieldDefaultValue) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs.FieldVisibility) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs.logDisplay) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs.ShareRef) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs.Reference) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.FPML) + "'");
                    SQL.Append(", 'Deal Entry' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.Copy_Direction) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.LHS_Shadow_Field) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.TabName) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.Interface) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.ReportSeqNew) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.ReportWidth) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.MergeYN) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.ReportHeaderFilter) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.Color) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.helptext) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs.CustomTabReference) + "' ");
                    // Mirrors the tab-name test on the column list, so the value count matches the
                    // column count.
                    if (!string.IsNullOrEmpty(Core_String.gFixSQLString(Inputs.TabName)))
                    {
                        SQL.Append(" , '" + Core_String.gFixSQLString(Inputs.ReportSequence) + "'");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "UDF_META_DATA", "Service_INTERFACE"))
                    {
                        SQL.Append(",'" + Core_String.gFixSQLString(Inputs.Service_Interface) + "' ");
                    }
                    SQL.Append(")");
                    // The identity result is no longer needed, so blnIdentityset is reused to hold
                    // whether the INSERT succeeded.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        blnIdentityset = true;
                    }
                    else
                    {
                        blnIdentityset = false;
                    }
                }
                // Commits only after a successful write, through the accessor oConn holds at that
                // moment. On failure no commit is made and false is returned.
                if (blnIdentityset)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// returns true if field name exists
        /// </summary>
        /// <param name="I_Name">Field Name</param>
        /// <param name="I_Template_ID">Template ID (/UDF Meta Data/Template Id)</param>
        /// <returns>Bool</returns>
        public bool IFExists(string I_Name, string I_Template_ID)
        {

            try
            {
                // Replaces both shared fields and has no finally, so the new accessor stays in
                // oConn. Callers such as SaveUDFMetaData keep using it afterwards.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data").AppendLine(DB_Com_Methods.WNLC());
                // The name and template ID go through gFixSQLString and are placed in quotes in
                // the statement text. Any matching active row counts, so duplicates still give
                // true.
                SQL.Append(" WHERE Field_Name ='").Append(Core_String.gFixSQLString(I_Name)).Append("' AND Template_Id = '" + Core_String.gFixSQLString(I_Template_ID) + "'");
                SQL.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Add the New Field to table
        /// </summary>
        /// <param name="Inputs">Inputs as such</param >
        /// <param name="TemplateName">Template Name</param >
        /// <param name="entityid">Entity Id</param >
        /// <returns>Bool</returns >
        internal bool InsertTemplateColumn(UDFDetails Inputs, string TemplateName, long entityid)
        {

            // Builder and accessor are set before the try, so a factory failure here goes to the
            // caller without passing through the catch.
            SQL = new StringBuilder();
            string UserName = string.Empty;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Reloads the shared AutoCreateTable setting for this entity. It decides below
                // whether the DDL runs or is written to a file.
                AutoCreateTable = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPDSN_Auto_Create_Table", entityid, "");
                UserName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", entityid, "");
                // An empty UCPAppUserName falls back to the PelroRioApp schema. That schema is
                // used both in the column lookup and as the schema part of the ALTER target.
                if (UserName == "")
                    UserName = "PelroRioApp";

                SQL = new StringBuilder();
                // INFORMATION_SCHEMA.COLUMNS decides between ALTER COLUMN and ADD. A row matching
                // table, catalog, schema and column name means the field already exists in the
                // physical table.
                SQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + ".Information_schema.Columns ");
                SQL.AppendLine(" Where Table_Name =   '" + Core_String.gFixSQLString(TemplateName) + "'");
                SQL.AppendLine(" And table_Catalog = '" + PELRORIO_DBN.Instance().CommonDBName + "'");
                SQL.AppendLine(" And Table_Schema= '" + UserName + "'");
                SQL.AppendLine(" And Column_Name  = '" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    // Example: table Tmpl, field Rate, DataType nvarchar and DataSize 100 give '
                    // ALTER Table <db>.PelroRioApp.[Tmpl] ALTER COLUMN  [Rate] [nvarchar] (100) '.
                    // SQL Server accepts bracketed built-in type names such as [nvarchar].
                    SQL.Append(" ALTER Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(UserName).Append(".").Append(QuoteIdentifier(TemplateName));
                    SQL.Append(" ALTER COLUMN  ").Append(" " + QuoteIdentifier(Inputs.FieldName)).Append(" " + QuoteIdentifier(Inputs.DataType));
                    // A size is added only when one is present. CheckDataSize allows 'max' or
                    // digits, commas and spaces, so '18, 2' passes and '50)' throws
                    // ArgumentException.
                    if (Core_String.gFixSQLString(Inputs.DataSize) != "" && Inputs.DataSize != null)
                    {
                        SQL.Append(" (" + CheckDataSize(Inputs.DataSize) + ") ");
                    }
                    // A setting of YES, in any case, executes immediately and returns the
                    // execution result. This path makes no commit call.
                    if (AutoCreateTable.ToUpper() == "YES")
                    {
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        // Otherwise the statement is saved to a text file named from the template
                        // and the current time. Hour, minute and second are joined without
                        // padding, so 9:05:07 becomes '957'.
                        g_strAlterTemplateTableScriptPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", entityid, "");
                        // A configured path is used as a prefix, not a folder: the '_Alter...'
                        // name is added directly after it.
                        if (!(string.IsNullOrEmpty(g_strAlterTemplateTableScriptPath)))
                            g_strAlterTemplateTableScriptPath = g_strAlterTemplateTableScriptPath + "_Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";
                        else
                            g_strAlterTemplateTableScriptPath = System.IO.Directory.GetCurrentDirectory() + @"\..\..\Dat\logs\" + "Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";

                        g_strAlterTableScript = SQL.ToString();
                        // File.Create followed by Dispose only makes sure the file exists.
                        // StreamWriter(path) then overwrites its contents, and the method returns
                        // true without running any SQL.
                        if (!(File.Exists(g_strAlterTemplateTableScriptPath)))
                        {
                            File.Create(g_strAlterTemplateTableScriptPath).Dispose();
                        }
                        StreamWriter exw = new StreamWriter(g_strAlterTemplateTableScriptPath);
                        exw.Write(g_strAlterTableScript);
                        exw.Close();
                        return true;
                    }
                }
                else
                {
                    SQL = new StringBuilder();
                    // Column not yet in the table, so ADD is used, with the same naming and
                    // bracketing as the ALTER COLUMN case.
                    SQL.Append(" ALTER TABLE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(UserName).Append(".").Append(QuoteIdentifier(TemplateName));
                    SQL.Append(" ADD  ").Append(" " + QuoteIdentifier(Inputs.FieldName)).Append(" " + QuoteIdentifier(Inputs.DataType));
                    // Unlike the ALTER COLUMN branch, this size test does not check DataSize for
                    // null on its own.
                    if (Core_String.gFixSQLString(Inputs.DataSize) != "")
                    {
                        SQL.Append(" (" + CheckDataSize(Inputs.DataSize) + ") ");
                    }
                    if (AutoCreateTable.ToUpper() == "YES")
                    {
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // The script path is looked up with entity ID 0 here, not entityid as in
                        // the ALTER COLUMN branch.
                        g_strAlterTemplateTableScriptPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 0, "");
                        if (!(string.IsNullOrEmpty(g_strAlterTemplateTableScriptPath)))
                            g_strAlterTemplateTableScriptPath = g_strAlterTemplateTableScriptPath + "_Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";
                        else
                            g_strAlterTemplateTableScriptPath = System.IO.Directory.GetCurrentDirectory() + @"\..\..\Dat\logs\" + "Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";

                        g_strAlterTableScript = SQL.ToString();
                        if (!(File.Exists(g_strAlterTemplateTableScriptPath)))
                        {
                            File.Create(g_strAlterTemplateTableScriptPath).Dispose();
                        }
                        StreamWriter exw = new StreamWriter(g_strAlterTemplateTableScriptPath);
                        exw.Write(g_strAlterTableScript);
                        exw.Close();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Create the Template Table
        /// </summary>
        /// <param name="sTemplateCode">scheme Template Code</param>
        /// <param name="sEntityID">Entity Id</param>
        /// <param name="TemplateCopy">Template Copy</param>
        /// <param name="Mode">Mode</param>
        /// <returns>Bool</returns>
        internal bool CreateTemplateTable(string sTemplateCode, long sEntityID, string TemplateCopy = "", string Mode = "")
        {
            StringBuilder sSql;
            IFINIQDBAccess oConn;
            try
            {
                // Loads the active deal-entry fields of the template with this code.
                // DB_CreateTable uses their names and types to build the columns.
                sSql = new StringBuilder();
                sSql.Append("  SELECT Field_Name,Field_Display_Name,Field_PelroRio_Type,Field_Default_Value, Field_Visible_YN  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                sSql.Append(" Where  Template_ID in  (  SELECT Template_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").Append(DB_Com_Methods.WNLC());
                sSql.Append(" where Template_Code = @TemplateName AND ISNULL(ActiveYN_Flag, 'Y')='Y' )");
                sSql.Append(" and Index_Coordinates='Deal Entry' AND ISNULL(Active_YN, 'Y')='Y' ");
                // Local accessor for the field query. DB_CreateTable then sets up its own shared
                // accessor.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@TemplateName", sTemplateCode, System.Data.DbType.String));
                DataTable sBlankTemplate = oConn.GetDataTable(sSql.ToString(), param.ToArray());
                // With no fields, DB_CreateTable receives an empty table, so its column loop does
                // not run.
                if (sBlankTemplate.Rows.Count <= 0)
                {
                    sBlankTemplate = new DataTable();
                }
                // Returns DB_CreateTable's result, which is also false when the table already
                // exists.
                if (DB_CreateTable(sTemplateCode, Mode, sBlankTemplate, sEntityID))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Any exception, from the query or from DB_CreateTable, becomes false. Callers
                // therefore cannot tell a failure apart from an existing table.
                return false;
            }
            finally
            {
                oConn = null;
                sSql = null;
            }
        }
        /// <summary>
        /// used to create any Template table in DB
        /// </summary>
        /// <param name="sTemplateCode">scheme Template Code</param>
        /// <param name="Mode">mode</param>
        /// <param name="UDF_data">UDF_data</param>
        /// <param name="sEntity">Entity Id</param>
        /// <returns>boo</returns>
        public bool DB_CreateTable(string sTemplateCode, string Mode, DataTable UDF_data, long sEntity)
        {
            try
            {
                // Builds a CREATE TABLE for the template code and either runs it or writes it to a
                // file. It replaces the shared oConn, SQL and AutoCreateTable fields.
                string UserName = string.Empty;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                AutoCreateTable = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPDSN_Auto_Create_Table", sEntity, "");
                UserName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntity, "");
                if (UserName == "")
                    UserName = "PelroRioApp";

                // Uses the accessor's IsTableExists, not this class's method. When the table
                // exists nothing is built, and false is returned at the end.
                if (!oConn.IsTableExists(sTemplateCode))
                {
                    SQL.Append("Create Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(UserName).Append(".").Append(" " + QuoteIdentifier(sTemplateCode) + " (");
                    // Outside copy mode the system columns come first: the template link, an
                    // identity Sr_No starting at 1, the UDF link, the note master link and a
                    // warning-message column.
                    if (Mode.ToUpper() != "COPY" && sTemplateCode.ToUpper() != " PRODUCT_CREATED")
                    {
                        SQL.Append(" Template_ID bigint,");
                        SQL.Append(" Sr_No bigint IDENTITY(1,1) NOT NULL ,");
                        SQL.Append(" UDF_Link_No bigint,");
                        SQL.Append(" Note_Master_Id NUMERIC(10,0),");
                        SQL.Append(" WarningHardBlockMsgs nvarchar(max),");
                    }
                    // One column per metadata row, named from Field_Name through QuoteIdentifier
                    // and typed from Field_PelroRio_Type. A comma follows every column except the
                    // last row's.
                    for (int i = 0; i <= UDF_data.Rows.Count - 1; i++)
                    {
                        SQL.Append(QuoteIdentifier(UDF_data.Rows[i]["Field_Name"].ToString()));
                        // Exact, case-sensitive match on the stored type; unlisted types fall to
                        // nvarchar(50). Examples: 'AMOUNT' gives Float, 'WORKING DATE' gives
                        // datetime, 'TEXT' gives nvarchar(1024), 'Amount' gives nvarchar(50).
                        switch (UDF_data.Rows[i]["Field_PelroRio_Type"].ToString())
                        {
                            case "UNDERLYING_IR":
                            case "UNDERLYING_EQ":
                            case "UNDERLYING_IX":
                            case "COMMON DATA":
                            case "CURRENCY":
                            case "UNDERLYING_COM":
                            case "EXCHANGE":
                            case "BOOK":
                            case "ISSUER":
                            case "FREQUENCY":
                            case "UNDERLYING":
                            case "BUTTON":
                            case "MESSAGEBOX":
                            case "OPTION STRATEGY":
                            case "COMMONDATA":
                            case "UNDERLYING_RT":
                            case "UNDERLYING_WR":
                                SQL.Append(" nvarchar(50)");
                                break;
                            case "Y/N":
                            case "YES/NO":
                            case "TENOR":
                                SQL.Append(" nvarchar(10)");
                                break;
                            case "UNDERLYING_FX":
                                SQL.Append(" nvarchar(20)");
                                break;
                            case "INTEREST RATE":
                            case "FIXING_IR":
                            case "FX RATE":
                            case "AMOUNT":
                            case "NUMBER":
                            case "PERCENTAGE":
                                SQL.Append("  Float ");
                                break;
                            case "DAY COUNT":
                            case "INTEGER":
                                SQL.Append("  bigint");
                                break;
                            case "DATE":
                            case "DATETIME":
                            case "WORKING DATE":
                            case "WEEKDAY DATE":
                            case "WORKING WEEKDAY DATE":
                            case "DATE TIME":
                                SQL.Append(" datetime");
                                break;
                            case "SCHEDULE CSV":
                            case "RPT CCSV":
                            case "RPT CCSV LEFT":
                            case "RPT CCSV RIGHT":
                            case "TEXT":
                            case "FILEPATH":
                            case "RPT CCSV_GENERIC":
                                SQL.Append("  nvarchar(1024)");
                                break;
                            case "IMAGE":
                            case "DOUBLE DECKER":
                                SQL.Append("  nvarchar(max)");
                                break;
                            case "RM":
                            case "LOGIN":
                            case "CUSTOMER":
                            case "COUNTERPARTY":
                                SQL.Append("  nvarchar(1024)");
                                break;
                            case "SMALL TEXT":
                                SQL.Append("  nvarchar(500)");
                                break;
                            default:
                                SQL.Append("  nvarchar(50)");
                                break;
                        }
                        if (i != UDF_data.Rows.Count - 1)
                            SQL.Append(",");
                    }
                    // Outside copy mode the audit columns follow the last field column, each with
                    // a leading comma.
                    if (Mode.ToUpper() != "COPY")
                    {
                        SQL.Append(" ,Product_Caption nvarchar(200)");
                        SQL.Append(" ,Sys_Maturity_Info nvarchar(50)");
                        SQL.Append(" ,Created_By nvarchar(50),");
                        SQL.Append(" Created_At datetime");
                    }
                    // Copy mode adds each fixed column only if its name is not yet in the
                    // statement text. The test is a case-insensitive substring search over
                    // everything built so far, including table and field names, so a name
                    // containing SR_NO, such as OLD_SR_NO, counts as present.
                    if (Mode.ToUpper() == "COPY")
                    {
                        if (sTemplateCode.ToUpper() != " PRODUCT_CREATED")
                        {
                            if (!SQL.ToString().ToUpper().Contains("TEMPLATE_ID"))
                            {
                                SQL.Append(",Template_ID bigint,");
                            }
                            if (!SQL.ToString().ToUpper().Contains("SR_NO"))
                            {
                                SQL.Append(" Sr_No bigint IDENTITY(1,1) NOT NULL ,");
                            }
                            if (!SQL.ToString().ToUpper().Contains("UDF_LINK_NO"))
                            {
                                SQL.Append(" UDF_Link_No bigint,");
                            }
                            if (!SQL.ToString().ToUpper().Contains("NOTE_MASTER_ID"))
                            {
                                SQL.Append(" Note_Master_Id NUMERIC(10,0),");
                            }
                        }
                        if (!SQL.ToString().ToUpper().Contains("PRODUCT_CAPTION"))
                        {
                            SQL.Append(" Product_Caption nvarchar(200),");
                        }
                        if (!SQL.ToString().ToUpper().Contains("SYS_MATURITY_INFO"))
                        {
                            SQL.Append(" Sys_Maturity_Info nvarchar(50),");
                        }
                        if (!SQL.ToString().ToUpper().Contains("CREATED_BY"))
                        {
                            SQL.Append(" Created_By nvarchar(50),");
                        }
                        if (!SQL.ToString().ToUpper().Contains("CREATED_AT"))
                        {
                            SQL.Append(" Created_At datetime");
                        }
                        // Removes the trailing comma left by the last added fragment before the
                        // closing parenthesis. Example: if Created_At was already present, the
                        // text ends with 'Created_By nvarchar(50),' and that comma is dropped.
                        if (SQL.ToString().Substring(SQL.ToString().Length - 1) == ",")
                        {
                            SQL = SQL.Remove((SQL.Length - 1), 1);
                        }
                    }
                    SQL.Append(")");
                    // YES, in any case, executes the statement and commits. A failed execution
                    // returns false without a commit.
                    if (AutoCreateTable.ToUpper() == "YES")
                    {
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // Script fallback as in InsertTemplateColumn, with the path setting read
                        // for entity 0.
                        g_strAlterTemplateTableScriptPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 0, "");
                        if (!(string.IsNullOrEmpty(g_strAlterTemplateTableScriptPath)))
                            g_strAlterTemplateTableScriptPath = g_strAlterTemplateTableScriptPath + "_Alter" + sTemplateCode + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";
                        else
                            g_strAlterTemplateTableScriptPath = System.IO.Directory.GetCurrentDirectory() + @"\..\..\Dat\logs\" + "Alter" + sTemplateCode + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";

                        g_strAlterTableScript = SQL.ToString();
                        if (!(File.Exists(g_strAlterTemplateTableScriptPath)))
                        {
                            File.Create(g_strAlterTemplateTableScriptPath).Dispose();
                        }
                        StreamWriter exw = new StreamWriter(g_strAlterTemplateTableScriptPath);
                        exw.Write(g_strAlterTableScript);
                        exw.Close();
                        return true;
                    }
                }
                // Reached only when the table already exists.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete Field
        /// </summary>
        /// <param name="Inputs">Inputs as such</param >
        /// <param name="TemplateID">Template ID (/UDF Meta Data/Template Id)</param >
        /// <param name="TemplateName">Template Name</param >
        /// <param name="sEntityID"> sEntityID</param >
        /// <returns>Bool</returns >
        internal bool DeleteField(UDFDetails Inputs, string TemplateID, string TemplateName, long sEntityID)
        {
            // No try/catch, so exceptions from configuration, the accessor or Substring go
            // straight to the caller.
            String UserName = string.Empty;
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            AutoCreateTable = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPDSN_Auto_Create_Table", sEntityID, "");
            UserName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
            if (UserName == "")
                UserName = "PelroRioApp";

            // The accessor's IsTableExists decides. If the table is missing, false is returned and
            // the metadata row is left in place.
            if (oConn.IsTableExists(TemplateName))
            {
                // When the eighth character (index 7) of FieldVisibility is 'Y', a constraint
                // named MyUnique<FieldName> is dropped before the column. A FieldVisibility
                // shorter than eight characters throws ArgumentOutOfRangeException.
                if (Inputs.FieldVisibility.Substring(7, 1) == "Y")
                {
                    SQL = new StringBuilder();
                    SQL.Append(" ALTER Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("." + UserName).Append(".").Append(QuoteIdentifier(TemplateName));
                    SQL.AppendLine(" Drop CONSTRAINT " + QuoteIdentifier("MyUnique" + Inputs.FieldName) + " ");
                    // Compared exactly, so only 'YES' executes here; 'yes' or 'Yes' take the
                    // script branch, unlike the methods that upper-case the setting.
                    if (AutoCreateTable == "YES")
                    {
                        // Statements run in the order constraint, column, metadata row. If the
                        // constraint drop fails, nothing else runs and the method falls through to
                        // return false. The column drop's result is not checked, and the returned
                        // value is that of the metadata delete.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            SQL = new StringBuilder();
                            SQL.Append(" ALTER Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("." + UserName).Append(".").Append(QuoteIdentifier(TemplateName));
                            SQL.AppendLine(" Drop Column " + QuoteIdentifier(Inputs.FieldName) + " ");
                            oConn.ExecuteSQL(SQL.ToString());
                            SQL = new StringBuilder();
                            SQL.AppendLine(" delete from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA");
                            SQL.AppendLine(" where Field_Name='" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                            SQL.AppendLine(" and Template_ID='" + Core_String.gFixSQLString(TemplateID) + "'");
                            if (oConn.ExecuteSQL(SQL.ToString()))
                                return true;
                            else
                                return false;
                        }
                    }
                    else
                    {
                        // The builder still holds the DROP CONSTRAINT, so the file receives three
                        // statements: drop the constraint, drop the column, delete the metadata
                        // row. Nothing is executed, and true is returned.
                        g_strAlterTemplateTableScriptPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", sEntityID, "");
                        SQL.Append(" ALTER Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("." + UserName).Append(".").Append(QuoteIdentifier(TemplateName));
                        SQL.AppendLine(" Drop Column " + QuoteIdentifier(Inputs.FieldName) + " ");
                        SQL.AppendLine(" delete from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA  WITH (ROWLOCK) ");
                        SQL.AppendLine(" where Field_Name='" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                        SQL.AppendLine(" and Template_ID='" + Core_String.gFixSQLString(TemplateID) + "'");

                        if (!(string.IsNullOrEmpty(g_strAlterTemplateTableScriptPath)))
                            g_strAlterTemplateTableScriptPath = g_strAlterTemplateTableScriptPath + "_Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";
                        else
                            g_strAlterTemplateTableScriptPath = System.IO.Directory.GetCurrentDirectory() + @"\..\..\Dat\logs\" + "Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";

                        g_strAlterTableScript = SQL.ToString();
                        if (!(File.Exists(g_strAlterTemplateTableScriptPath)))
                        {
                            File.Create(g_strAlterTemplateTableScriptPath).Dispose();
                        }
                        StreamWriter exw = new StreamWriter(g_strAlterTemplateTableScriptPath);
                        exw.Write(g_strAlterTableScript);
                        exw.Close();
                        return true;
                    }
                }
                else
                {
                    // No constraint to drop: the column is dropped, and the metadata row is
                    // deleted only if that drop succeeded.
                    SQL = new StringBuilder();
                    SQL.Append(" ALTER Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("." + UserName).Append(".").Append(QuoteIdentifier(TemplateName));
                    SQL.AppendLine(" Drop Column " + QuoteIdentifier(Inputs.FieldName) + " ");
                    if (AutoCreateTable == "YES")
                    {
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine(" delete from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA  WITH (ROWLOCK) ");
                            SQL.AppendLine(" where Field_Name='" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                            SQL.AppendLine(" and Template_ID='" + Core_String.gFixSQLString(TemplateID) + "'");
                            if (oConn.ExecuteSQL(SQL.ToString()))
                                return true;
                            else
                                return false;
                        }
                    }
                    else
                    {
                        // The DROP COLUMN statement is already in the builder, so the script holds
                        // the drop followed by the metadata delete.
                        g_strAlterTemplateTableScriptPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", sEntityID, "");
                        SQL.AppendLine(" delete from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA  WITH (ROWLOCK) ");
                        SQL.AppendLine(" where Field_Name='" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                        SQL.AppendLine(" and Template_ID='" + Core_String.gFixSQLString(TemplateID) + "'");

                        if (!(string.IsNullOrEmpty(g_strAlterTemplateTableScriptPath)))
                            g_strAlterTemplateTableScriptPath = g_strAlterTemplateTableScriptPath + "_Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";
                        else
                            g_strAlterTemplateTableScriptPath = System.IO.Directory.GetCurrentDirectory() + @"\..\..\Dat\logs\" + "Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";

                        g_strAlterTableScript = SQL.ToString();
                        if (!(File.Exists(g_strAlterTemplateTableScriptPath)))
                        {
                            File.Create(g_strAlterTemplateTableScriptPath).Dispose();
                        }
                        StreamWriter exw = new StreamWriter(g_strAlterTemplateTableScriptPath);
                        exw.Write(g_strAlterTableScript);
                        exw.Close();
                        return true;
                    }
                }
                // Reached when a statement on the YES path fails before the metadata delete.
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Delete the entire table
        /// </summary>
        /// <param name="TemplateCode">Template Code</param>
        /// <param name="TemplateID">Template ID</param>
        /// <param name="Inputs">Inputs</param>
        /// <param name="sEntityID">Entity Id</param>
        /// <returns>Bool</returns>
        internal bool DeleteTable(string TemplateCode, string TemplateID, UDFDetails[] Inputs, long sEntityID)
        {
            // Rebuilds a template's storage. It drops the physical table if present, replaces the
            // template's metadata rows with Inputs, then recreates the table in copy mode from the
            // new metadata.
            bool blnfl = false;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            SQL = new StringBuilder();
            string UserName = string.Empty;
            // The DROP runs whatever UCPDSN_Auto_Create_Table says, unlike the other DDL methods
            // here.
            if (oConn.IsTableExists(TemplateCode))
            {
                UserName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (UserName == "")
                    UserName = "PelroRioApp";

                SQL.Append(" DROP Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("." + UserName).Append(".").Append(QuoteIdentifier(TemplateCode));
                // If the DROP fails, metadata is untouched and false is returned.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    if (DB_Insert_UDF_Meta_Data(Inputs, TemplateID))
                    {
                        // CreateTemplateTable's result is ignored, so success is reported once the
                        // metadata insert succeeds even if recreating the table failed.
                        // TemplateCode is also passed as its TemplateCopy argument.
                        CreateTemplateTable(TemplateCode, sEntityID, TemplateCode, "COPY");
                        blnfl = true;
                    }
                }
                else
                    blnfl = false;
            }
            else
            {
                // No existing table: the metadata is replaced and the table created without a
                // drop.
                if (DB_Insert_UDF_Meta_Data(Inputs, TemplateID))
                {
                    CreateTemplateTable(TemplateCode, sEntityID, TemplateCode, "COPY");
                    blnfl = true;
                }
            }
            if (blnfl)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Insert the  UdfMeta Data
        /// </summary>
        /// <param name="Inputs">Inputs</param>
        /// <param name="TempID">Template ID</param>
        /// <returns>Bool</returns>
        internal bool DB_Insert_UDF_Meta_Data(UDFDetails[] Inputs, string TempID)
        {
            // Deletes every metadata row of the template, active or not, then inserts one row per
            // input. The insert uses fewer columns than SaveUDFMetaData.
            bool blnfl = false;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            SQL = new StringBuilder();
            SQL.Append(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA  WITH (ROWLOCK) ");
            SQL.Append(" WHERE Template_ID = '" + Core_String.gFixSQLString(TempID) + "'");
            // If the delete fails, no row is inserted and false is returned.
            if (oConn.ExecuteSQL(SQL.ToString()))
            {
                SQL = new StringBuilder();
                for (int i = 0; i < Inputs.Length; i++)
                {
                    SQL = new StringBuilder();
                    SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data  WITH (ROWLOCK) ( ");
                    // The identity check repeats for each row and shares blnfl with the execution
                    // result.
                    blnfl = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                    if (!blnfl)
                    {
                        // Without an identity, Inputs[i].SrNo receives GetNextValue's result. The
                        // statement itself, however, takes MAX(Sr_No)+1 from the table through the
                        // subquery below.
                        Inputs[i].SrNo = DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No");
                        SQL.Append(" Sr_No, ");
                    }
                    SQL.Append(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name,");
                    SQL.Append("Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,");
                    SQL.Append("Reference ,FPML_Identifier ,Index_CoOrdinates,Copy_Direction,LHS_Shadow_Field,");
                    SQL.Append("UDF_HelpText,Tab_Sequence,UDF_Color");
                    SQL.Append(" ) Values");
                    SQL.Append(" ( ");
                    if (!blnfl)
                    {
                        SQL.Append(" ( select MAX(Sr_No)+1 from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA WITH(NOLOCK))  , ");
                    }

                    SQL.Append(" '" + Core_String.gFixSQLString(Inputs[i].FieldName) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(TempID) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].PelroRioDataType) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].FieldDisplayName) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs[i].FieldDefaultValue) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs[i].FieldVisibility) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs[i].logDisplay) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs[i].ShareRef) + "'");
                    SQL.Append(" , '" + Core_String.gFixSQLString(Inputs[i].Reference) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].FPML) + "'");
                    SQL.Append(", 'Deal Entry' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].Copy_Direction) + "'");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].LHS_Shadow_Field) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].helptext) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].TabName) + "' ");
                    SQL.Append(", '" + Core_String.gFixSQLString(Inputs[i].Color) + "' ");
                    SQL.Append(")");
                    // blnfl ends up as the last row's outcome. A failed row followed by a
                    // successful one still returns true, and an empty Inputs array leaves it false
                    // even though the delete succeeded.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        blnfl = true;
                    }
                    else
                        blnfl = false;
                }
            }
            if (blnfl)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Get the Sub Template Data
        /// </summary>
        /// <param name="TemplateID">Template ID</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>

        internal DataTable GetSubTemplateData(string TemplateID)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess Conn;
            try
            {
                sbQuery = new StringBuilder();
                // Returns all columns of the template's active sub-templates, ordered by template
                // ID.
                sbQuery.Append(" Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master").Append(DB_Com_Methods.WNLC());
                sbQuery.AppendLine(" Where TOM_Template_ID = @TemplateID  and TOM_Active_YN='Y' order by TOM_Template_ID ");

                Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(Conn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                return Conn.GetDataTable(sbQuery.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Conn = null;
                sbQuery = null;
            }
        }

        /// <summary>
        /// Save Sub Template data
        /// </summary>
        /// <param name="StructSubTemplate">StructSubTemplate</param>
        /// <param name="TemplateID">template Id</param>
        /// <param name="Mode">Mode</param>
        /// <returns>Bool</returns>
        internal bool SavesubTemplatedata(SubTemplate StructSubTemplate, string TemplateID, string Mode = "")
        {
            // Mode 'INSERT' (exact match) adds a sub-template. Any other value, including the
            // default empty string, updates the row identified by template ID and SubTemplateID.
            SQL = new StringBuilder();
            IFINIQDBAccess oConn;
            bool blnflag = false;

            // The local oConn hides the shared field, so this method's statements do not affect
            // the shared accessor.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            if (Mode == "INSERT")
            {
                // Refuses a new sub-template whose code or long name is already active in this
                // template, returning false without writing.
                if (DB_KNOW_Records(StructSubTemplate.SubTemplateLongName, StructSubTemplate.TemplateID, StructSubTemplate.SubTemplateCode))
                {
                    return false;
                }
                // DB_KNOW_Records sets the shared SQL field to null in its finally block, so the
                // builder must be recreated before anything is appended.
                SQL = new StringBuilder();

                SQL.AppendLine("INSERT into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master  WITH (ROWLOCK) (");
                SQL.AppendLine(" TOM_Template_ID ,TOM_Template_Name ,TOM_SubTemplate_Code ,TOM_SubTemplate_LongName,TOM_Active_YN,Field_Visible_YN)");
                SQL.AppendLine(" VALUES ");
                SQL.AppendLine("(");
                SQL.AppendLine("'" + Core_String.gFixSQLString(StructSubTemplate.TemplateID) + "'");
                SQL.AppendLine("," + "'" + Core_String.gFixSQLString(StructSubTemplate.TemplateName) + "'");
                SQL.AppendLine(",'" + Core_String.gFixSQLString(StructSubTemplate.SubTemplateCode) + "'");
                SQL.AppendLine(",'" + Core_String.gFixSQLString(StructSubTemplate.SubTemplateLongName) + "'");
                // New sub-templates are stored active.
                SQL.AppendLine(",'Y'");
                SQL.AppendLine(",'" + Core_String.gFixSQLString(StructSubTemplate.Field_Visible_YN) + "'");
                SQL.AppendLine(")");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    blnflag = true;
                }
                else
                    blnflag = false;
            }
            else
            {
                //updating the Sub Template 
                SQL.Append(" UPDATE ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master WITH (ROWLOCK)");
                SQL.Append(" Set TOM_Template_Name = '" + Core_String.gFixSQLString(StructSubTemplate.TemplateName) + "'");
                SQL.Append(", TOM_SubTemplate_Code = '" + Core_String.gFixSQLString(StructSubTemplate.SubTemplateCode) + "'");
                SQL.Append(", TOM_SubTemplate_LongName = '" + Core_String.gFixSQLString(StructSubTemplate.SubTemplateLongName) + "'");
                SQL.Append(", Field_Visible_YN = '" + Core_String.gFixSQLString(StructSubTemplate.Field_Visible_YN) + "'");
                // The update matches on both template ID and TOM_ID. This path makes no duplicate
                // check.
                SQL.Append(" WHERE TOM_Template_ID = '" + Core_String.gFixSQLString(StructSubTemplate.TemplateID) + "'");
                SQL.Append(" AND TOM_ID='" + Core_String.gFixSQLString(StructSubTemplate.SubTemplateID.ToString()) + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    blnflag = true;
                }
                else
                    blnflag = false;
            }

            return blnflag;
        }

        /// <summary>
        /// Check for the Existing Subtemplate record exist or not
        /// </summary>
        /// <param name="SubTemplate_LongName">SubTemplate_LongName</param>
        /// <param name="TemplateID">templateID</param>
        /// <param name="subTemplate_Code">subTemplate_Code</param>
        /// <returns>Bool</returns>
        public bool DB_KNOW_Records(string SubTemplate_LongName, string TemplateID, string subTemplate_Code)
        {
            // Checks for an existing sub-template before insert. Builder and accessor are created
            // before the try, and the finally nulls the shared SQL field, which callers that go on
            // building must allow for.
            SQL = new StringBuilder();
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                SQL.Append(" SElect * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master").Append(DB_Com_Methods.WNLC());
                // Matches active rows of the template whose code or long name equals the given
                // value; a hit on either one is enough.
                SQL.Append(" Where TOM_Active_YN='Y' and TOM_Template_ID='" + Core_String.gFixSQLString(TemplateID) + "' and ( TOM_SubTemplate_Code ='" + Core_String.gFixSQLString(subTemplate_Code) + "' OR TOM_SubTemplate_LongName ='" + Core_String.gFixSQLString(SubTemplate_LongName) + "')");

                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// deleting the Sub Template records
        /// </summary>
        /// <param name="TemplateID">Template ID</param>
        /// <returns>Bool</returns>
        internal bool DeleterecordsSubTemplate(string TemplateID)
        {
            // Soft delete: rows are deactivated by setting TOM_Active_YN to 'N', not removed.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            SQL.Append(" UPDATE  ");
            SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master  WITH (ROWLOCK) ");
            SQL.Append(" Set TOM_Active_YN = 'N'");
            List<IDbDataParameter> param = new List<IDbDataParameter>();
            List<string> paramNames = new List<string>();
            // TemplateID holds a comma-separated list of values compared with TOM_ID, one bound
            // parameter per value. Example: '12, 15' gives @TOM_ID0 = '12', @TOM_ID1 = '15' and '
            // WHERE TOM_ID IN ( @TOM_ID0,@TOM_ID1)'. A null becomes a single empty value.
            string[] ids = (TemplateID ?? "").Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                paramNames.Add("@TOM_ID" + i);
                param.Add(oConn.GetINParameter("@TOM_ID" + i, ids[i].Trim(), System.Data.DbType.String));
            }
            SQL.Append(" WHERE TOM_ID IN ( " + string.Join(",", paramNames) + ")");
            if (oConn.ExecuteSQL(SQL.ToString(), param.ToArray()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// inserting data to UDF_Override_META_DATA table
        /// </summary>
        /// <param name="Inputs">Field Name</param>
        /// <param name="TemplateID">Template ID</param>
        /// <returns>Bool</returns>
        internal bool SaveUDFdataforOverridemetadata(UDFDetails Inputs, string TemplateID)
        {
            // Inserts or updates one sub-template override of a field in UDF_Override_META_DATA.
            // Existence is checked by field name, Inputs.TemplateID and Inputs.SubTemplateId
            // through a helper that uses its own local builder.
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            bool blnflag = false;
            if (OverrideMetaDataExists(Inputs.FieldName, Inputs.TemplateID, Inputs.SubTemplateId))
            {
                SQL = new StringBuilder();
                // The update targets the row with this Sr_No, template, sub-template long name and
                // sub-template ID. If any of these differs from the stored row, nothing is
                // updated.
                SQL.AppendLine(" UPDATE");

                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA WITH (ROWLOCK)");
                SQL.AppendLine(" Set Field_PelroRio_Type = '" + Core_String.gFixSQLString(Inputs.PelroRioDataType) + "'");
                SQL.AppendLine(" ,Field_Name = '" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                SQL.AppendLine(", Field_Display_Name = '" + Core_String.gFixSQLString(Inputs.FieldDisplayName) + "'");
                SQL.AppendLine(", Field_Default_Value = N'" + Core_String.gFixSQLString(Inputs.FieldDefaultValue) + "'");
                SQL.AppendLine(", Field_Visible_YN = '" + Core_String.gFixSQLString(Inputs.FieldVisibility) + "'");
                SQL.AppendLine(", Report_Sequence = '" + Core_String.gFixSQLString(Inputs.ReportSequence) + "'");
                SQL.AppendLine(", UMD_LOG_Display_YN = '" + Core_String.gFixSQLString(Inputs.logDisplay) + "'");
                SQL.AppendLine(",Share_Ref = '" + Core_String.gFixSQLString(Inputs.ShareRef) + "' ");
                SQL.AppendLine(",Reference = '" + Core_String.gFixSQLString(Inputs.Reference) + "' ");
                SQL.AppendLine(",FPML_Identifier = '" + Core_String.gFixSQLString(Inputs.FPML) + "' ");
                SQL.AppendLine(",Index_CoOrdinates = 'Deal_Entry' ");
                SQL.AppendLine(",Misc1 = '" + Core_String.gFixSQLString(Inputs.Misc1) + "' ");
                SQL.AppendLine(",Misc2 = '" + Core_String.gFixSQLString(Inputs.Misc2) + "' ");
                SQL.AppendLine(" WHERE Sr_No = '" + Inputs.SrNo.ToString() + "'");
                SQL.AppendLine(" and Template_ID = '" + Core_String.gFixSQLString(Inputs.TemplateID) + "'");
                SQL.AppendLine(" and Field_SubTemplate_Name = '" + Core_String.gFixSQLString(Inputs.SubTemplateLongName) + "'");
                SQL.AppendLine(" and SubTemplate_Id = '" + Core_String.gFixSQLString(Inputs.SubTemplateId) + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
                    blnflag = true;
                else
                    blnflag = false;
            }
            else
            {
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine("INSERT INTO  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA  WITH (ROWLOCK) ( ");

                // Sr_No is written explicitly from Inputs.SrNo. This table gets no identity check
                // or next-value lookup.
                SQL.AppendLine("Sr_No, Field_Name,Field_SubTemplate_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name, Field_Default_Value, Field_Visible_YN,UMD_LOG_Display_YN,Share_Ref ,Reference ,FPML_Identifier ,Index_CoOrdinates,Report_Sequence ,SubTemplate_Id,Misc1,Misc2 ");

                SQL.AppendLine(" ) Values");
                SQL.AppendLine(" (");
                SQL.AppendLine(" '" + Inputs.SrNo.ToString() + "'");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.FieldName) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Inputs.SubTemplateLongName) + "'");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(TemplateID) + "'");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.PelroRioDataType) + "'");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.FieldDisplayName) + "'");
                // The default value uses an N'' literal on insert here, as in the UPDATE above.
                SQL.AppendLine(" , N'" + Core_String.gFixSQLString(Inputs.FieldDefaultValue) + "'");
                SQL.AppendLine(" , '" + Core_String.gFixSQLString(Inputs.FieldVisibility) + "'");
                SQL.AppendLine(" , '" + Core_String.gFixSQLString(Inputs.logDisplay) + "'");
                SQL.AppendLine(" , '" + Core_String.gFixSQLString(Inputs.ShareRef) + "'");
                SQL.AppendLine(" , '" + Core_String.gFixSQLString(Inputs.Reference) + "'");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.FPML) + "'");
                SQL.AppendLine(", 'Deal Entry' ");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.ReportSequence) + "' ");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.SubTemplateId) + "' ");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.Misc1) + "' ");
                SQL.AppendLine(", '" + Core_String.gFixSQLString(Inputs.Misc2) + "' ");
                SQL.AppendLine(")");
                if (oConn.ExecuteSQL(SQL.ToString()))
                    blnflag = true;
                else
                    blnflag = false;
            }
            // No commit is called in this method; the result only reflects ExecuteSQL.
            if (blnflag)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gets the SUb Template based on the Template ID
        /// </summary>
        /// <param name="TemplateID">Template ID</param>
        /// <param name="FieldName">Field Name</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetSubTemplate(long TemplateID, string FieldName)
        {
            // Accessor and builder are set before the try and again inside it. The later
            // CustomerDbName accessor is the one that runs the query.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            try
            {
                SQL = new StringBuilder();
                // First half of the UNION: the base field row from UDF_META_DATA, paired with each
                // active sub-template of the template that has no override for this field.
                SQL.AppendLine("SELECT TOM.TOM_ID,");
                SQL.AppendLine("TOM.TOM_Template_ID,");
                SQL.AppendLine("TOM.TOM_Template_Name,");
                SQL.AppendLine("TOM.TOM_SubTemplate_Code,");
                SQL.AppendLine("TOM.TOM_SubTemplate_LongName,");
                SQL.AppendLine("TOM.TOM_Active_YN,");
                SQL.AppendLine("UMD.Sr_No,");
                SQL.AppendLine("UMD.Template_ID,");
                SQL.AppendLine("UMD.Field_Name,");
                SQL.AppendLine("UMD.Field_PelroRio_Type,");
                SQL.AppendLine("UMD.Field_Display_Name,");
                SQL.AppendLine("UMD.Field_Default_Value,");
                SQL.AppendLine("UMD.Field_Visible_YN,");
                SQL.AppendLine("UMD.Misc1,");
                SQL.AppendLine("UMD.Misc2,");
                SQL.AppendLine("UMD.Misc3,");
                SQL.AppendLine("UMD.Misc4,");
                SQL.AppendLine("UMD.Misc5,");
                SQL.AppendLine("UMD.REPORT_SEQUENCE,");
                SQL.AppendLine("UMD.UMD_Log_Display_YN,");
                SQL.AppendLine("UMD.Share_Ref,");
                SQL.AppendLine("UMD.FPML_Identifier,");
                SQL.AppendLine("UMD.Link_Sequence,");
                SQL.AppendLine("UMD.Reference,UMD.Index_Coordinates");

                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA UMD ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master TOM").Append(DB_Com_Methods.WNLC());
                // The join is on template ID only, so the base row repeats once per active
                // sub-template.
                SQL.AppendLine("ON UMD.Template_ID = TOM.TOM_Template_ID");
                SQL.AppendLine("WHERE UMD.Template_ID = @TemplateID AND ISNULL(UMD.Active_YN, 'Y')='Y'");
                SQL.AppendLine("AND UMD.Field_Name = @FieldName ");
                SQL.AppendLine("AND TOM_Active_YN = 'Y'");
                // Excludes sub-templates that already have an override row. Overrides are tied to
                // sub-templates by matching Field_SubTemplate_Name to TOM_SubTemplate_LongName.
                SQL.AppendLine("AND TOM.TOM_ID NOT IN (");
                SQL.AppendLine("SELECT TOM.TOM_ID ");
                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA UMD").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master TOM").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("ON UMD.Template_ID = TOM.TOM_Template_ID and UMD.Field_SubTemplate_Name =  TOM.TOM_SubTemplate_LongName");
                SQL.AppendLine("WHERE UMD.Template_ID = @TemplateID ");
                SQL.AppendLine("AND UMD.Field_Name = @FieldName ");
                SQL.AppendLine("AND TOM_Active_YN = 'Y')");

                // Second half returns the override rows themselves. Example: template 7 with
                // sub-templates A (TOM_ID 1) and B (TOM_ID 2) and an override of field X for B
                // yields the base X row with TOM_ID 1 and the override row with TOM_ID 2. Both
                // halves must list the same columns in the same order.
                SQL.AppendLine("UNION ALL");
                SQL.AppendLine("SELECT TOM.TOM_ID,");
                SQL.AppendLine("TOM.TOM_Template_ID,");
                SQL.AppendLine("TOM.TOM_Template_Name,");
                SQL.AppendLine("TOM.TOM_SubTemplate_Code,");
                SQL.AppendLine("TOM.TOM_SubTemplate_LongName,");
                SQL.AppendLine("TOM.TOM_Active_YN,");
                SQL.AppendLine("UMD.Sr_No,");
                SQL.AppendLine("UMD.Template_ID,");
                SQL.AppendLine("UMD.Field_Name,");
                SQL.AppendLine("UMD.Field_PelroRio_Type,");
                SQL.AppendLine("UMD.Field_Display_Name,");
                SQL.AppendLine("UMD.Field_Default_Value,");
                SQL.AppendLine("UMD.Field_Visible_YN,");
                SQL.AppendLine("UMD.Misc1,");
                SQL.AppendLine("UMD.Misc2,");
                SQL.AppendLine("UMD.Misc3,");
                SQL.AppendLine("UMD.Misc4,");
                SQL.AppendLine("UMD.Misc5,");
                SQL.AppendLine("UMD.REPORT_SEQUENCE,");
                SQL.AppendLine("UMD.UMD_Log_Display_YN,");
                SQL.AppendLine("UMD.Share_Ref,");
                SQL.AppendLine("UMD.FPML_Identifier,");
                SQL.AppendLine("UMD.Link_Sequence,");
                SQL.AppendLine("UMD.Reference,");
                SQL.AppendLine("UMD.Index_Coordinates");

                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA UMD").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master TOM").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("ON UMD.Template_ID = TOM.TOM_Template_ID and UMD.Field_SubTemplate_Name =  TOM.TOM_SubTemplate_LongName");
                SQL.AppendLine("WHERE UMD.Template_ID = @TemplateID ");
                SQL.AppendLine("AND UMD.Field_Name = @FieldName ");
                SQL.AppendLine("AND TOM_Active_YN = 'Y'");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                // TemplateID is a long here and is bound as its decimal string.
                param.Add(oConn.GetINParameter("@TemplateID", TemplateID.ToString(), System.Data.DbType.String));
                param.Add(oConn.GetINParameter("@FieldName", FieldName, System.Data.DbType.String));
                return oConn.GetDataTable(SQL.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Checks the Field Name is exist or not
        /// </summary>
        /// <param name="FieldName">Field Name</param>
        /// <param name="TemplateID">Template ID</param>
        /// <returns>Bool</returns>
        internal bool KnowRecords(string FieldName, string TemplateID)
        {
            // Duplicate check for a field name among the template's active rows. The CommonDBName
            // accessor created first is replaced by a CustomerDbName one before the query runs.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            bool blnDup;
            try
            {
                SQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Field_Name = @FieldName  and Template_id = @TemplateID  AND ISNULL(Active_YN, 'Y')='Y' ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@FieldName", FieldName, System.Data.DbType.String));
                param.Add(oConn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                if (oConn.GetDataTable(SQL.ToString(), param.ToArray()).Rows.Count > 0)
                {
                    blnDup = true;
                }
                else
                {
                    blnDup = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

            if (blnDup)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks the Field Display name is exist or not
        /// </summary>
        /// <param name="FieldDisplayName">Field Display Name</param>
        /// <param name="TemplateID">Template ID</param>
        /// <returns>Bool</returns>
        internal bool KnowDisplay(string FieldDisplayName, string TemplateID)
        {
            // Same pattern as KnowRecords, matching on Field_Display_Name instead of Field_Name.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            bool blnDup;
            try
            {
                SQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where  Template_id = @TemplateID and Field_Display_Name = @FieldDisplayName AND ISNULL(Active_YN, 'Y')='Y' ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                param.Add(oConn.GetINParameter("@FieldDisplayName", FieldDisplayName, System.Data.DbType.String));
                if (oConn.GetDataTable(SQL.ToString(), param.ToArray()).Rows.Count > 0)
                {
                    blnDup = true;
                }
                else
                {
                    blnDup = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

            if (blnDup)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks the Table is exist or not
        /// </summary>
        /// <param name="TemplateCode">Template Code</param>
        /// <returns>Bool</returns>
        internal bool IsTableExists(string TemplateCode)
        {
            Boolean blnfl;
            List<IDbDataParameter> param;
            try
            {
                // Looks in sys.objects and sys.columns of the accessor's database for a user table
                // with this name; it is found when at least one column row comes back. The schema
                // is not considered, so a same-named table in any schema matches. The DDL methods
                // above call the accessor's IsTableExists, not this one.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT NAME,object_id from ").Append("sys.columns").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where object_id IN ( ").Append(" SELECT object_id FROM sys.objects ");
                SQL.AppendLine(" WHERE type_desc = 'USER_TABLE' AND NAME = @TemplateCode )");
                param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@TemplateCode", TemplateCode, System.Data.DbType.String));
                if (oConn.GetDataTable(SQL.ToString(), param.ToArray()).Rows.Count > 0)
                    blnfl = true;
                else
                    blnfl = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
                param = null;
            }
            if (blnfl)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Get the Interface Link based on the Template Id
        /// </summary>
        /// <param name="TempID">Template ID</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GETINTERFACELINK(string TempID)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess Conn;
            try
            {
                sbQuery = new StringBuilder();
                // Distinct interface links. With an empty TempID there is no WHERE, so links from
                // every template, active rows or not, are returned.
                sbQuery.Append(" Select DISTINCT InterFace_Link from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                if (!string.IsNullOrEmpty(TempID))
                {
                    sbQuery.Append(" Where Template_ID = @TempID  AND ISNULL(Active_YN, 'Y')='Y' ");
                }

                Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                // The parameter is bound only when its placeholder is in the statement.
                if (!string.IsNullOrEmpty(TempID))
                {
                    param.Add(Conn.GetINParameter("@TempID", TempID, System.Data.DbType.String));
                }

                return Conn.GetDataTable(sbQuery.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Conn = null;
                sbQuery = null;
            }
        }

        /// <summary>
        /// Get the Field Name and Display Name
        /// </summary>
        /// <param name="TempID">Template ID</param>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetShareRef(string TempID)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess Conn;
            try
            {
                sbQuery = new StringBuilder();
                // Fields typed 'Share' in the template, returned as name and display name.
                sbQuery.Append(" Select Field_Name, Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                sbQuery.Append(" Where field_pelrorio_type='Share' And Template_ID = @TempID AND ISNULL(Active_YN, 'Y')='Y' ");

                Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(Conn.GetINParameter("@TempID", TempID, System.Data.DbType.String));
                return Conn.GetDataTable(sbQuery.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Conn = null;
                sbQuery = null;
            }
        }

        /// <summary>
        /// Create an Table
        /// </summary>
        /// <param name="TemplateName">Template Name</param>
        /// <param name="sEntityID">Entity Id</param>
        /// <param name="UDF_data">UDF Data</param>
        /// <returns>Bool</returns>
        public bool CreateTable(string TemplateName, long sEntityID, string[][] UDF_data = null)
        {
            try
            {
                // Variant of DB_CreateTable that takes the fields as [name, type] pairs instead of
                // a DataTable and has no copy mode. Each inner array needs at least two entries,
                // otherwise indexing throws.
                string UserName = string.Empty;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                AutoCreateTable = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPDSN_Auto_Create_Table", sEntityID, "");
                UserName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (UserName == "")
                    UserName = "PelroRioApp";

                if (!oConn.IsTableExists(TemplateName))
                {
                    SQL.Append("Create Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(UserName).Append(".").Append(QuoteIdentifier(TemplateName) + " (");
                    // The system columns here omit WarningHardBlockMsgs, which DB_CreateTable
                    // adds.
                    if (TemplateName.ToUpper() != " PRODUCT_CREATED")
                    {
                        SQL.Append(" Template_ID bigint,");
                        SQL.Append(" Sr_No bigint IDENTITY(1,1) NOT NULL ,");
                        SQL.Append(" UDF_Link_No bigint,");
                        SQL.Append(" Note_Master_Id NUMERIC(10,0),");
                    }
                    // A null field list becomes empty, so the loop below is skipped.
                    if (UDF_data == null)
                        UDF_data = new string[0][];
                    for (int i = 0; i < UDF_data.Length; i++)
                    {
                        SQL.Append(QuoteIdentifier(UDF_data[i][0]));
                        // Same exact, case-sensitive type-to-column mapping as DB_CreateTable,
                        // with nvarchar(50) for unlisted types.
                        switch (UDF_data[i][1].ToString())
                        {
                            case "UNDERLYING_IR":
                            case "UNDERLYING_EQ":
                            case "UNDERLYING_IX":
                            case "COMMON DATA":
                            case "CURRENCY":
                            case "UNDERLYING_COM":
                            case "EXCHANGE":
                            case "BOOK":
                            case "ISSUER":
                            case "FREQUENCY":
                            case "UNDERLYING":
                            case "BUTTON":
                            case "MESSAGEBOX":
                            case "OPTION STRATEGY":
                            case "COMMONDATA":
                            case "UNDERLYING_RT":
                            case "UNDERLYING_WR":
                                SQL.Append(" nvarchar(50)");
                                break;
                            case "Y/N":
                            case "YES/NO":
                            case "TENOR":
                                SQL.Append(" nvarchar(10)");
                                break;
                            case "UNDERLYING_FX":
                                SQL.Append(" nvarchar(20)");
                                break;
                            case "INTEREST RATE":
                            case "FIXING_IR":
                            case "FX RATE":
                            case "AMOUNT":
                            case "NUMBER":
                            case "PERCENTAGE":
                                SQL.Append("  Float ");
                                break;
                            case "DAY COUNT":
                            case "INTEGER":
                                SQL.Append("  bigint");
                                break;
                            case "DATE":
                            case "DATETIME":
                            case "WORKING DATE":
                            case "WEEKDAY DATE":
                            case "WORKING WEEKDAY DATE":
                            case "DATE TIME":
                                SQL.Append(" datetime");
                                break;
                            case "SCHEDULE CSV":
                            case "RPT CCSV":
                            case "RPT CCSV LEFT":
                            case "RPT CCSV RIGHT":
                            case "TEXT":
                            case "FILEPATH":
                            case "RPT CCSV_GENERIC":
                                SQL.Append("  nvarchar(1024)");
                                break;
                            case "IMAGE":
                            case "DOUBLE DECKER":
                                SQL.Append("  nvarchar(max)");
                                break;
                            case "RM":
                            case "LOGIN":
                            case "CUSTOMER":
                            case "COUNTERPARTY":
                                SQL.Append("  nvarchar(1024)");
                                break;
                            case "SMALL TEXT":
                                SQL.Append("  nvarchar(500)");
                                break;
                            default:
                                SQL.Append("  nvarchar(50)");
                                break;
                        }
                        // i never reaches UDF_data.Length inside the loop, so a comma follows
                        // every column, and the check after the loop removes the last one.
                        // Example: Rate as AMOUNT and Start as DATE give '[Rate]  Float ,[Start]
                        // datetime,' before trimming.
                        if (i != UDF_data.Length)
                            SQL.Append(",");

                    }
                    // With no fields and the system columns present, this removes the comma after
                    // Note_Master_Id instead, so the audit columns below attach correctly.
                    if (SQL.ToString().Substring(SQL.Length - 1, 1).Contains(","))
                    {
                        SQL = SQL.Remove((SQL.Length - 1), 1);
                    }
                    // Audit columns go last, each with a leading comma after the trimmed column
                    // list.
                    SQL.AppendLine(" ,Product_Caption nvarchar(200)");
                    SQL.AppendLine(" ,Sys_Maturity_Info nvarchar(50)");
                    SQL.AppendLine(" ,Created_By nvarchar(50),");
                    SQL.AppendLine(" Created_At datetime");

                    SQL.Append(")");
                    // YES, in any case, executes the statement and commits; otherwise the
                    // statement goes to a script file.
                    if (AutoCreateTable.ToUpper() == "YES")
                    {
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // With a configured script path, the file name starts with the template
                        // name directly, without the '_Alter' prefix the other methods add; the
                        // fallback name still starts with 'Alter'.
                        g_strAlterTemplateTableScriptPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 0, "");
                        if (!(string.IsNullOrEmpty(g_strAlterTemplateTableScriptPath)))
                            g_strAlterTemplateTableScriptPath = g_strAlterTemplateTableScriptPath + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";
                        else
                            g_strAlterTemplateTableScriptPath = System.IO.Directory.GetCurrentDirectory() + @"\..\..\Dat\logs\" + "Alter" + TemplateName + "Table_" + Core_Date.PelroRioDate(System.DateTime.Now.Date) + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + ".txt";

                        g_strAlterTableScript = SQL.ToString();
                        if (!(File.Exists(g_strAlterTemplateTableScriptPath)))
                        {
                            File.Create(g_strAlterTemplateTableScriptPath).Dispose();
                        }
                        StreamWriter exw = new StreamWriter(g_strAlterTemplateTableScriptPath);
                        exw.Write(g_strAlterTableScript);
                        exw.Close();
                        return true;
                    }
                }
                // Reached only when the table already exists.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the Report Sequence
        /// </summary>
        /// <param name="Fieldname"> Field Name</param>
        /// <param name="TemplateID">Template ID</param>
        /// <returns>String</returns>
        public string GetReportSequence(string Fieldname, string TemplateID)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess Conn;
            DataTable dt;
            try
            {
                // Returns REPORT_SEQUENCE of the field's first active row as text, or '0' when no
                // row matches. A NULL sequence comes back as an empty string, since DBNull
                // converts to ''.
                sbQuery = new StringBuilder();
                sbQuery.Append(" Select REPORT_SEQUENCE from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                sbQuery.Append(" Where Field_Name= @Fieldname And Template_ID = @TemplateID AND ISNULL(Active_YN, 'Y')='Y' ");

                Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(Conn.GetINParameter("@Fieldname", Fieldname, System.Data.DbType.String));
                param.Add(Conn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                dt = Conn.GetDataTable(sbQuery.ToString(), param.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Conn = null;
                sbQuery = null;
            }
            // dt is only read here because any failure in the query was rethrown above.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            return "0";
        }

        /// <summary>
        /// Checks the Record exist in Template_Override_Master  table
        /// </summary>
        /// <param name="FieldDisplayName">Field Display Name</param>
        /// <param name="TemplateID">Template ID</param>
        /// <param name="SubTemplateId">Subtemplate ID</param>
        /// <returns>Bool</returns>
        internal bool GetKNOWNOverrideMETADATA(string FieldDisplayName, string TemplateID, long SubTemplateId)
        {
            // Looks in UDF_Override_META_DATA for an override with this display name, template and
            // sub-template. The CustomerDbName accessor created inside the try runs the query, and
            // SubTemplateId is bound as its string form.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            bool blnDup = false;
            try
            {
                SQL.Append(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Field_Display_Name = @FieldDisplayName  and Template_id = @TemplateID and SubTemplate_Id = @SubTemplateId ");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> param = new List<IDbDataParameter>();
                param.Add(oConn.GetINParameter("@FieldDisplayName", FieldDisplayName, System.Data.DbType.String));
                param.Add(oConn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
                param.Add(oConn.GetINParameter("@SubTemplateId", SubTemplateId.ToString(), System.Data.DbType.String));
                if (oConn.GetDataTable(SQL.ToString(), param.ToArray()).Rows.Count > 0)
                {
                    blnDup = true;
                }
                else
                {
                    blnDup = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

            if (blnDup)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Get the Default Field based on the Data Type
        /// </summary>
        /// <returns>DT with all the columns of UDF MetaData</returns>
        internal DataTable GetDefaultField()
        {
            StringBuilder sbQuery;
            try
            {
                var Conn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbQuery = new StringBuilder();
                // Common_Data rows of type UCP_Default_Field, ordered by CommonData_ID, with the
                // value and three misc columns.
                sbQuery.Append(" select Data_Value,Misc1,Misc2,Misc3 from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ").Append(DB_Com_Methods.WNLC());
                sbQuery.Append(" where Data_Type = 'UCP_Default_Field' order by CommonData_ID Asc ");
                return Conn.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sbQuery = null;
            }

        }

        /// <summary>
        /// Get the SR_NO number
        /// </summary>
        /// <param name="sfield_name">Field Name</param>
        /// <param name="templateid">Template ID</param>
        /// <returns>Sr_No of the field</returns>

        public string Get_Met_Srno(string sfield_name, string templateid)
        {
            try
            {
                // Returns the Sr_No of the field's active row through ExecuteStringScalar, passing
                // '' as its second argument. Name and template ID are placed in quotes after
                // gFixSQLString.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Sr_No ");
                SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(nolock)");
                SQL.AppendLine(" where Field_Name ='" + Core_String.gFixSQLString(sfield_name) + "' AND Template_ID = '" + Core_String.gFixSQLString(templateid) + "' AND ISNULL(Active_YN, 'Y')='Y' ");
                return oConn.ExecuteStringScalar(SQL.ToString(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
            }
        }


        /// <summary>
        /// Returns all active Sr_No values of the template in a one-column DataTable, in no set
        /// order. NOLOCK lets the read see rows that other transactions have not yet committed.
        /// </summary>
        public DataTable Get_Srno(string  templateid)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Sr_No ");
                SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(nolock)");
                SQL.AppendLine(" where Template_ID = '" + Core_String.gFixSQLString(templateid) + "' AND ISNULL(Active_YN, 'Y')='Y' ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
            }
        }

        /// <summary>
        /// Insert the Static Customer Grid Mapping
        /// </summary>
        /// <param name="TemplateId">Template ID</param>
        /// <returns>Bool</returns>
        public bool DB_InsertStaticCustomerGridMapping(string TemplateId)
        {
            try
            {
                // Hands the work to the UCP_InsertStaticCustomerGridMapping stored procedure with
                // the template ID bound as a string. A null TemplateId throws on ToString before
                // the call.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.ExecuteStoredProc("UCP_InsertStaticCustomerGridMapping", new object[] { oConn.GetINParameter("@TemplateId", TemplateId.ToString(), System.Data.DbType.String) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks for an override row by field name, template and sub-template ID. It uses a local
        /// accessor and builder, so unlike IFExists it leaves the shared fields untouched.
        /// </summary>
        private bool OverrideMetaDataExists(string FieldName, string TemplateID, string SubTemplateId)
        {
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Override_META_DATA").Append(DB_Com_Methods.WNLC());
            sbQuery.AppendLine(" Where Field_Name = @FieldName and Template_id = @TemplateID and SubTemplate_Id = @SubTemplateId ");
            List<IDbDataParameter> param = new List<IDbDataParameter>();
            param.Add(oConn.GetINParameter("@FieldName", FieldName, System.Data.DbType.String));
            param.Add(oConn.GetINParameter("@TemplateID", TemplateID, System.Data.DbType.String));
            param.Add(oConn.GetINParameter("@SubTemplateId", SubTemplateId, System.Data.DbType.String));
            return oConn.GetDataTable(sbQuery.ToString(), param.ToArray()).Rows.Count > 0;
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any ']' so the name cannot end the bracket
        /// early. Example: 'Rate]X' gives '[Rate]]X]', and null gives '[]'.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Checks a size before it goes into DDL. The value is trimmed; 'max' in any case is
        /// returned as written, otherwise only digits, commas and spaces are allowed. Example: '
        /// 18, 4 ' returns '18, 4'.
        /// </summary>
        private static string CheckDataSize(string size)
        {
            string value = (size ?? string.Empty).Trim();
            if (string.Equals(value, "max", StringComparison.OrdinalIgnoreCase))
                return value;
            foreach (char c in value)
            {
                // Any other character, such as ')' in '50)', throws ArgumentException naming the
                // input. An empty string passes and returns ''.
                if ((c < '0' || c > '9') && c != ',' && c != ' ')
                    throw new ArgumentException("Invalid data size: " + size);
            }
            return value;
        }
    }
    #endregion
}
