/*
 * Builds the SQL that copies UCP template setup rows from DataTables into the common database:
 * field metadata, common data values and template override entries. The insert methods take a
 * mode. IMPORT runs their SQL inside a transaction on the given accessor, or on a new one. Any
 * other mode appends script text to the shared sUCPSetupScripts builder, so several calls add up
 * to one setup script. Column values are embedded as literals escaped with gFixSQLString rather
 * than bound as parameters, and every method logs failures to logobj before rethrowing.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport.Common;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        // sUCPSetupScripts, strSQL, logobj: declared once for the class in DB_UCPExport.cs

         internal Database_Transaction_Response DB_InsertUCPMetadata(DataTable _dtUCPMetadata, string _sTemplateCode, 
            IFINIQDBAccess _oDBTrans, string _mode)
        {
            // Turns each row of _dtUCPMetadata into one SELECT of literal values and joins them
            // under a single INSERT into UDF_META_DATA. INSERT...SELECT binds by position, so the
            // appended values must follow the column list exactly; a new column has to be added at
            // the same position in both places.
            try
            {
                // count is the number of rows emitted so far. It drives both the Sr_No offset and
                // whether a UNION ALL separator follows.
                int count = 0;
                // strSQL is the class-wide builder and is replaced here, so text from an earlier
                // call is not carried into this statement.
                strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    // When no accessor is passed, a new one on the common database is created. In
                    // export mode this method never uses it.
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("Sr_No");
                strSQL.AppendLine(", Template_ID"); 
                strSQL.AppendLine(", Field_Name");
                strSQL.AppendLine(", Field_PelroRio_Type");
                strSQL.AppendLine(", Field_Display_Name");
                strSQL.AppendLine(", Field_Default_Value");
                strSQL.AppendLine(", Field_Visible_YN");
                strSQL.AppendLine(", Misc1, Misc2, Misc3, Misc4, Misc5");
                strSQL.AppendLine(", REPORT_SEQUENCE");
                strSQL.AppendLine(", UMD_Log_Display_YN");
                strSQL.AppendLine(", Share_Ref");
                strSQL.AppendLine(", FPML_Identifier");
                strSQL.AppendLine(", Link_Sequence");
                strSQL.AppendLine(", Reference");
                strSQL.AppendLine(", Index_Coordinates");
                strSQL.AppendLine(", Copy_Direction");
                strSQL.AppendLine(", LHS_Shadow_Field");
                strSQL.AppendLine(", ExistingFlag");
                strSQL.AppendLine(", Unverified_Report_Sequence");
                strSQL.AppendLine(", Report_Sequence_WEBRFQ");
                strSQL.AppendLine(", Image_Data");
                strSQL.AppendLine(", Tab_Sequence");
                strSQL.AppendLine(", UDF_HelpText");
                strSQL.AppendLine(", UDF_Color");
                strSQL.AppendLine(",InterFace_Link");
                strSQL.AppendLine(",Report_Sequence_RFQ");
                strSQL.AppendLine(",Report_Column_Width");
                strSQL.AppendLine(",Report_Header_Filter");
                strSQL.AppendLine(",UDF_CustomTab_Reference");
                strSQL.AppendLine(",Fixing_Report_Sequence");
                strSQL.AppendLine(",UDF_Feature1");
                strSQL.AppendLine(",UDF_Feature2");
                strSQL.AppendLine(",UDF_Validation");
                strSQL.AppendLine(",UDF_FontSize");
                strSQL.AppendLine(",Field_Height");
                strSQL.AppendLine(",UDF_Format");
                strSQL.AppendLine(",Label_Width");
                strSQL.AppendLine(",Column_Width");
                strSQL.AppendLine(",CreatedBy");
                strSQL.AppendLine(",CreatedAt");
                strSQL.AppendLine(",UDF_FontName");
                strSQL.AppendLine(",UDF_FontStyle");
                strSQL.AppendLine(",UDF_InterfaceLink_DataType");
                strSQL.AppendLine(",UDF_InterfaceLink_SourcingLink");
                strSQL.AppendLine(")");
                foreach (DataRow row in _dtUCPMetadata.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    // Each row's Sr_No is the table's current maximum (0 when empty) plus its
                    // position. All subqueries in one INSERT...SELECT read the table as it was
                    // before the insert, so with a maximum of 40 and three rows the new numbers
                    // are 41, 42 and 43, not 41 three times.
                    strSQL.Append("( Select ISNULL(MAX(Sr_No),0) + ").Append(count+1).Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC()).AppendLine(")");
                    // _sTemplateCode is written without quotes, so it must be a numeric literal
                    // for the statement to parse.
                    strSQL.Append(",")    .Append(_sTemplateCode);
                    // Columns that hold free text use the N'' Unicode prefix; the rest are plain
                    // quoted strings. DBNull.ToString() is empty, so a null cell is stored as ''
                    // rather than NULL.
                    strSQL.Append(",N'").Append(Core_String.gFixSQLString(row["Field_Name"].ToString()))        .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Field_PelroRio_Type"].ToString())) .AppendLine("'");
                    strSQL.Append(",N'").Append(Core_String.gFixSQLString(row["Field_Display_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",N'").Append(Core_String.gFixSQLString(row["Field_Default_Value"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Field_Visible_YN"].ToString()))   .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Misc1"].ToString()))              .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Misc2"].ToString()))              .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Misc3"].ToString()))              .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Misc4"].ToString()))              .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Misc5"].ToString()))              .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["REPORT_SEQUENCE"].ToString()))    .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UMD_Log_Display_YN"].ToString())) .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Share_Ref"].ToString()))          .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["FPML_Identifier"].ToString()))    .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Link_Sequence"].ToString()))      .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Reference"].ToString()))          .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Index_Coordinates"].ToString()))  .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Copy_Direction"].ToString()))     .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["LHS_Shadow_Field"].ToString()))   .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["ExistingFlag"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Unverified_Report_Sequence"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Report_Sequence_WEBRFQ"].ToString())).AppendLine("'");
                    // Image_Data is the only column with typed handling, and a DBNull here becomes
                    // SQL NULL rather than an empty value.
                    if (row["Image_Data"] is DBNull)
                    {
                    strSQL.AppendLine(",NULL");
                    }
                    else if (row["Image_Data"] is byte[])
                    {
                    // A byte array becomes a hex binary literal. BitConverter gives "0A-FF" for
                    // the bytes 0x0A and 0xFF, and removing the dashes yields 0x0AFF.
                    strSQL.Append(",0x").AppendLine(BitConverter.ToString((byte[])row["Image_Data"]).Replace("-", ""));
                    }
                    else
                    {
                    // Any other value, such as a string, is converted to varbinary on the server
                    // from its quoted text.
                    strSQL.Append(",CONVERT(varbinary(MAX),'").Append(Core_String.gFixSQLString(row["Image_Data"].ToString())).AppendLine("')");
                    }
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Tab_Sequence"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_HelpText"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_Color"].ToString()))          .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["InterFace_Link"].ToString()))     .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Report_Sequence_RFQ"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Report_Column_Width"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Report_Header_Filter"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_CustomTab_Reference"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Fixing_Report_Sequence"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_Feature1"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_Feature2"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_Validation"].ToString()))     .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_FontSize"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Field_Height"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_Format"].ToString()))         .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Label_Width"].ToString()))        .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["Column_Width"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["CreatedBy"].ToString()))          .AppendLine("'");
                    // CreatedAt comes from the server clock when the statement runs, not from the
                    // DataTable. In an exported script this is the time the script is executed.
                    // The next value starts with its own comma, so the missing line break does no
                    // harm.
                    strSQL.Append(",") .Append(    "getdate()");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_FontName"].ToString()))       .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_FontStyle"].ToString()))      .AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_InterfaceLink_DataType"].ToString())).AppendLine("'");
                    strSQL.Append(",'") .Append(Core_String.gFixSQLString(row["UDF_InterfaceLink_SourcingLink"].ToString())).AppendLine("'");
                    count += 1;
                    // The separator goes only between rows. Three rows produce two UNION ALL
                    // lines, and the last SELECT ends the statement.
                    if (count != _dtUCPMetadata.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");         
                    }
                }
                // ToUpper makes the mode check case-insensitive. A null mode throws here and is
                // then logged and rethrown by the catch.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The whole insert runs in its own transaction. It is committed and Success is
                    // returned when ExecuteSQL reports true; otherwise it is rolled back and
                    // DB_Unsuccessful is returned.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // Export mode does not touch the database. The text is appended to
                    // sUCPSetupScripts, which collects the output of several calls.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** UCP Meta Insert Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The generated script deletes the template's existing metadata before
                    // inserting, so running it twice replaces the rows instead of duplicating
                    // them. The condition uses the same unquoted template code.
                    sUCPSetupScripts.AppendLine("IF  EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Template_ID = ");
                    sUCPSetupScripts.AppendLine("(" + _sTemplateCode + ") )");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(" where Template_ID = ");
                    sUCPSetupScripts.AppendLine("(" + _sTemplateCode + ") ");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous UDF Metadata.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert UDF Metadata start'");
                    // The INSERT is pasted as built, including the MAX(Sr_No) subqueries, so
                    // serial numbers are assigned from the target database when the script runs.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert UDF Metadata successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    // Export always reports Success, because only text was added.
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP Metadata: " + ex.ToString());
                throw ex;
            }
        }

        internal Database_Transaction_Response DB_InsertUCPCommonDataMetadata(DataTable _dtUCPMetadata, string _sTemplateCode,
            IFINIQDBAccess _oDBTrans, string _mode)
        {
            // Replaces the common_data rows for every Data_Type in the table. The batch holds a
            // DELETE per distinct type followed by one INSERT fed by UNION ALL SELECTs, so the
            // deletes always run before the insert.
            try
            {
                int count = 0;
                strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // ToTable(true, "Data_Type") returns the distinct Data_Type values, so a type that
                // appears on five rows yields one DELETE.
                DataView dt = new DataView(_dtUCPMetadata);
                foreach (DataRow row in dt.ToTable(true, "Data_Type").Rows)
                {
                    strSQL.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..common_data ");
                    strSQL.AppendLine("WHERE Data_Type = '" + Core_String.gFixSQLString(row["Data_Type"].ToString()) + "'");
                }
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..common_data ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("Data_Type");
                strSQL.AppendLine(", Data_Value");
                strSQL .AppendLine(", Misc1");
                strSQL.AppendLine(", Misc2");
                strSQL.AppendLine(", Misc3");
                strSQL.AppendLine(", CD_ID");
                strSQL.AppendLine(", entity_id");
                strSQL.AppendLine(")");
                foreach (DataRow row in _dtUCPMetadata.Rows)
                {
                    string entitycode;
                    StringBuilder strEntityCode = new StringBuilder();

                    // Each row's entity_id is first resolved to an entity_code by a query on
                    // _oDBTrans. This runs once per row in both modes, against the database the
                    // accessor points to.
                    strEntityCode.AppendLine("select entity_code from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master WITH(NOLOCK) ");
                    strEntityCode.AppendLine("Where entity_id ='" + Core_String.gFixSQLString(row["entity_id"].ToString().ToString()) + "'");
                    entitycode = _oDBTrans.ExecuteStringScalar(strEntityCode.ToString(), "");
                    strEntityCode = null;
                    strSQL.AppendLine("SELECT");
                    strSQL.Append("'").Append(Core_String.gFixSQLString(row["Data_Type"].ToString())).AppendLine("'");            
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(row["Data_Value"].ToString())).AppendLine("'");      
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(row["Misc1"].ToString()))     .AppendLine("'");       
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(row["Misc2"].ToString()))     .AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(row["Misc3"].ToString()))     .AppendLine("'");
                    strSQL.Append(",'").Append(Core_String.gFixSQLString(row["CD_ID"].ToString()))     .AppendLine("'");
                    // The generated SQL looks entity_id up again by that code when it runs, so the
                    // row links to the entity with the same code in the target database rather
                    // than to the source ID. The table has no database prefix, so it resolves in
                    // the database the batch runs in.
                    strSQL.Append(", (select entity_id from entity_master  with(nolock) where entity_code = '" + Core_String.gFixSQLString(entitycode) + "')");  
                    count += 1;
                    // As in the metadata insert, n rows get n-1 UNION ALL separators.
                    if (count != _dtUCPMetadata.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {

                    // The batch is wrapped in BEGIN/END between print messages. Its deletes are
                    // already part of strSQL, so no separate existence check is added.
                    sUCPSetupScripts.AppendLine("print 'Insert Common Data start.'");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("END");
                    sUCPSetupScripts.AppendLine("print 'Insert Common Data successful.'");

                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP Common data Metadata: " + ex.ToString());
                throw ex;
            }
        }

         internal Database_Transaction_Response DB_InsertTemplateOverideMaster(DataTable _dtTemplateOverideMaster, string _sTemplateCode, 
             string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            // In export mode each row becomes an upsert keyed on the template code and
            // TOM_Sub_Template_Code. An existence check runs the UPDATE built by
            // DB_Update_TemplateOverrideMaster when the row is found; otherwise it inserts the
            // row.
            try
            {
                strSQL = new StringBuilder();
            
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** Template Overide Master Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // Each row gets its own IF/ELSE block, so an empty table leaves only the
                    // header comment in the script.
                    foreach (DataRow row in _dtTemplateOverideMaster.Rows)
                    {
                        sUCPSetupScripts.AppendLine("IF  EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master ").Append(DB_Com_Methods.WNLC()).Append(" where TOM_Template_ID = ");
                        sUCPSetupScripts.Append( "(" + _sTemplateCode + ") ").AppendLine(" and TOM_Sub_Template_Code='" + Core_String.gFixSQLString(row["TOM_Sub_Template_Code"].ToString())+"')");
                        sUCPSetupScripts.AppendLine("BEGIN");
                        // The UPDATE comes from a separate builder returned by
                        // DB_Update_TemplateOverrideMaster, so embedding it here leaves the shared
                        // strSQL untouched.
                        sUCPSetupScripts.AppendLine(DB_Update_TemplateOverrideMaster(row, _sTemplateCode).ToString());
                        sUCPSetupScripts.AppendLine("END");
                        sUCPSetupScripts.AppendLine("ELSE");
                        sUCPSetupScripts.AppendLine("BEGIN");
                        sUCPSetupScripts.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Override_Master ");
                        sUCPSetupScripts.AppendLine("(");
                        sUCPSetupScripts.AppendLine(" TOM_Sub_Template_Code");
                        sUCPSetupScripts.AppendLine(" ,TOM_Sub_Template_Name");
                        sUCPSetupScripts.AppendLine(", TOM_Template_ID");
                        sUCPSetupScripts.AppendLine(", TOM_Active_YN");
                        sUCPSetupScripts.AppendLine(")");
                        sUCPSetupScripts.AppendLine("SELECT");
                        sUCPSetupScripts.Append("'")           .Append(Core_String.gFixSQLString(row["TOM_Sub_Template_Code"].ToString())).AppendLine("'");
                        sUCPSetupScripts.Append(",'")          .Append(Core_String.gFixSQLString(row["TOM_Sub_Template_Name"].ToString())).AppendLine("'");
                        // TOM_Template_ID is taken from _sTemplateCode, not from the row, so every
                        // entry is bound to the template being exported.
                        sUCPSetupScripts.Append(",")           .Append(_sTemplateCode);
                        sUCPSetupScripts.Append(",'")          .Append(Core_String.gFixSQLString(row["TOM_Active_YN"].ToString())).AppendLine("'");
                        sUCPSetupScripts.AppendLine("END");
                    }

                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert Template Overide Master: " + ex.ToString());
                throw ex;
            }
        }

         /// <summary>
         /// Builds, without running it, an UPDATE of the name and active flag of one
         /// Template_Override_Master row, matched by template code and sub template code. The local
         /// strSQL shadows the class field, so callers' builders are not reset.
         /// </summary>
         internal StringBuilder DB_Update_TemplateOverrideMaster(DataRow dr, string _sTemplateCode)
        {
            try
            {
                DataRow Row = dr;
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master ").AppendLine(DB_Com_Methods.WRLC());
                strSQL.Append(" Set TOM_Sub_Template_Name = '").Append(Core_String.gFixSQLString(Row["TOM_Sub_Template_Name"].ToString())).AppendLine("'");
                strSQL.Append(" ,TOM_Active_YN = '").Append(Core_String.gFixSQLString(Row["TOM_Active_YN"].ToString())).AppendLine("'");
                // The template code is unquoted here as in the matching insert, so both statements
                // address the same rows.
                strSQL.Append(" where TOM_Template_ID = " + _sTemplateCode);
                strSQL.Append(" AND  TOM_Sub_Template_Code = '").Append(Core_String.gFixSQLString(Row["TOM_Sub_Template_Code"].ToString())).AppendLine("'");
                return strSQL;
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Updating Template Master: " + ex.ToString());
                throw ex;
            }
        }
    }
}
