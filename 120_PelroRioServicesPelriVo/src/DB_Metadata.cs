/*
 * Reads and writes the user-defined field metadata behind a template's Deal Entry screen, and
 * keeps a per-template product table in step with it. The three DB_Get methods each build one
 * SELECT against the common database and return its DataTable. DB_Update_Metadata first does
 * several reads, then assembles one multi-statement batch (metadata upsert, CREATE or ALTER of the
 * product table, layout mapping) and runs it in a single transaction. Quoted values go through
 * SqlEscape, names through SqlIdentifier and the column type through SqlColumnType. The strSQL and
 * oConn fields are shared by every method, so calls on one instance must not overlap.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelriVo
{
    class DB_Metadata
    {
        /// <summary>
        /// Query text under construction; each method starts a new builder, and the read methods
        /// set it back to null when done.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor used for reads; every method fetches a new one from the factory before using
        /// it.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Second accessor, used only by DB_Update_Metadata; it owns the transaction and runs the
        /// final write batch.
        /// </summary>
        private IFINIQDBAccess oConnInsertUpdate;

        /// <summary>
        /// Doubles single quotes so the value fits inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil. Null returns null, and StringBuilder.Append(null) appends nothing, so a null
        /// value ends up as the empty literal ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Brackets a name for use as a table or column identifier and doubles any ']' so it cannot
        /// close the bracket early: a]b becomes [a]]b]. Null returns null.
        /// </summary>
        private static string SqlIdentifier(string value)
        {
            return value == null ? null : "[" + value.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Accepts a type name made of letters, digits, underscores and spaces. The name may be
        /// followed by a length or max and an optional scale, such as int, nvarchar(50),
        /// varchar(max) or decimal(18, 2). Anything else, for example text containing a semicolon
        /// or a quote, throws ArgumentException reported against colDataType. Null is passed
        /// through unchanged.
        /// </summary>
        private static string SqlColumnType(string value)
        {
            if (value != null && !Regex.IsMatch(value, @"^\s*[A-Za-z_][A-Za-z0-9_ ]*(\(\s*(\d+|max)\s*(,\s*\d+\s*)?\))?\s*$", RegexOptions.IgnoreCase))
            {
                throw new ArgumentException("Invalid column data type.", "colDataType");
            }
            return value;
        }

        /// <summary>
        /// Returns one template's Deal Entry fields that have a non-empty display name. The columns
        /// are renamed to the tags the caller reads, such as field_name_tag, visibility, datatype
        /// and customTabRef.
        /// </summary>
        public DataTable DB_Get_Metadata(string Template_ID)
        {
            DataTable dtMetadata = new DataTable();
            try
            {
                // The accessor is opened on DBN.CommonDBName, while table names are prefixed with
                // PELRORIO_DBN.Instance().CommonDBName. The '..' form resolves to that database's
                // default schema.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.Append("SELECT Field_Name AS field_name_tag,Field_Display_name as field_display_tag,Field_Visible_YN AS visibility,Field_PelroRio_Type AS datatype,Reference AS reference,Field_Default_Value AS defaultValue,UDF_CustomTab_Reference as customTabRef FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA With (Nolock)");
                strSQL.Append("WHERE Template_ID='").Append(SqlEscape(Template_ID)).AppendLine("' AND Field_Display_Name != '' AND Index_Coordinates='Deal Entry'");
                dtMetadata = (DataTable)(oConn.GetDataTable(strSQL.ToString()));
            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                
            }
            return dtMetadata;
        }

        /// <summary>
        /// Looks up the layout sequence stored for one field of one template. The query is not
        /// filtered by ULM_Application, so rows for every application are returned.
        /// </summary>
        public DataTable DB_Get_LAYOUT(string Template_ID, string field_name)
        {
            DataTable dtMetadataLayout = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.Append("SELECT ULM_LayoutSequence as layoutSequence from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_LayoutMapping With (Nolock)");
                strSQL.Append("WHERE ULM_Template_ID= '").Append(SqlEscape(Template_ID)).Append("' AND ULM_Field_Name = '").Append(SqlEscape(field_name)).AppendLine("'");
                dtMetadataLayout = (DataTable)(oConn.GetDataTable(strSQL.ToString()));
            }
            catch (Exception expObj)
            {
                throw expObj;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dtMetadataLayout;
        }

        /// <summary>
        /// Returns the values of one Common_Data list, identified by Data_Type and sorted by value.
        /// DB_Update_Metadata checks the same table to decide whether a list still needs seeding.
        /// </summary>
        public DataTable DB_Get_CommonDataList(string commDataRef)
        {
            DataTable dtCommonData = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.Append("SELECT Data_Value AS dataValue FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data With (Nolock)");
                // The ORDER BY uses the output alias dataValue, which SQL Server allows in ORDER
                // BY.
                strSQL.Append("WHERE Data_Type=").Append("'").Append(SqlEscape(commDataRef)).AppendLine("' order by dataValue");
                 dtCommonData = (DataTable)(oConn.GetDataTable(strSQL.ToString()));
            }
            catch (Exception expObj)
            {
                throw expObj;

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return dtCommonData;
        }
        
        /// <summary>
        /// Saves one field definition for a template, applies the matching schema change and
        /// returns true when the final batch succeeds. field_PelroRio_Type must be non-null because
        /// it is upper-cased before any check. The reads that set insert_YN, strProductName and
        /// blnTableExists must finish first, because each later section appends to the same strSQL
        /// and chooses its statement from those values.
        /// </summary>
        public Boolean DB_Update_Metadata(string template_id, string field_name, string field_display_name, string field_PelroRio_Type, string field_Default_Value, string field_Reference, string field_Visibilty, string field_Position, string colDataType, string ListofValues, string LoginID, string customTabRef)
        {
            Boolean blnTableExists = false;
            // Stays -1 unless Sr_No is not an identity column and the next value has to be
            // fetched.
            long lngSrNo = -1;
            Boolean insert_YN = false;
            DataTable dtProduct = new DataTable();
            DataTable dtTable = new DataTable();
            string strProductName = null;
            // Stays empty unless the layout INSERT that reads @LayoutFieldName and
            // @LayoutTemplateID is chosen; the final ExecuteSQL always receives this array.
            IDbDataParameter[] layoutParams = new IDbDataParameter[0];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            oConnInsertUpdate = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();


            // The transaction is opened on oConnInsertUpdate before the try, so only the final
            // batch runs inside it; the preceding reads and the Common_Data seeding use oConn.
            oConnInsertUpdate.BeginTransaction(OnErrorAction.RollBack);

            try
            {
                strSQL.Append("SELECT Template_Code as TemplateCode from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master With (Nolock) ");
                strSQL.Append("where Template_Id = '").Append(SqlEscape(template_id)).Append("'");

                dtProduct = oConn.GetDataTable(strSQL.ToString());
                if(dtProduct.Rows.Count > 0)
                {
                    // With several matching rows the loop keeps the last one's Template_Code. With
                    // none, strProductName stays null and the table-existence check is skipped.
                    foreach(DataRow dr in dtProduct.Rows)
                    {
                        strProductName = dr[0].ToString();
                    }
                }

                if(strProductName != null)
                {
                    strSQL = new StringBuilder();

                    // Finds the columns of a user table named after the template code; any
                    // returned row means the table already exists. The match is on the object name
                    // only, not on the PelrorioApp schema used later in CREATE and ALTER.
                    strSQL.Append("SELECT NAME, object_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".sys.columns With (Nolock) ");
                    strSQL.AppendLine("WHERE object_id IN ( ").AppendLine("SELECT object_id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".sys.objects With (Nolock) ");
                    strSQL.Append("WHERE type_desc = 'USER_TABLE' and name = '").Append(SqlEscape(strProductName)).Append("' )");

                    dtTable = oConn.GetDataTable(strSQL.ToString());
                    if (dtTable.Rows.Count > 0)
                    {
                        blnTableExists = true;
                    }
                }
                
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_META_DATA WITH (NOLOCK)");
                strSQL.Append(" WHERE Field_Name = '").Append(SqlEscape(field_name)).Append("' AND Template_ID = '").Append(SqlEscape(template_id)).AppendLine("' AND Index_Coordinates = 'Deal Entry'");

                // No existing Deal Entry row for this field and template means the batch will
                // INSERT the metadata, ADD the column and insert a layout mapping. Otherwise it
                // UPDATEs the metadata and ALTERs the column.
                if(oConn.GetDataTable(strSQL.ToString()).Rows.Count <= 0)
                {
                    insert_YN = true;
                }
                else
                {
                    insert_YN = false;
                }

                // Seeds a list only when the type is COMMON DATA (compared case-insensitively
                // through ToUpper) and no Common_Data row has field_Reference as its Data_Type
                // yet. An existing list is therefore never extended or replaced.
                if(field_PelroRio_Type.ToUpper() == "COMMON DATA" && ListofValues != "")
                {
                    StringBuilder strCommDataSQL = new StringBuilder();

                    strCommDataSQL.Append("SELECT Data_Value AS dataValue FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data With (Nolock)");
                    strCommDataSQL.Append("WHERE Data_Type=").Append("'").Append(SqlEscape(field_Reference)).AppendLine("'");

                    if (oConn.GetDataTable(strCommDataSQL.ToString()).Rows.Count <= 0)
                    {
                        strCommDataSQL = new StringBuilder();
                        string[] values = ListofValues.Split(',');
                        // The loop stops one short of the split's length. With 'Buy,Sell,' the
                        // split gives Buy, Sell and an empty string, so Buy and Sell are inserted;
                        // with 'Buy,Sell' only Buy is inserted.
                        for (int i = 0; i < values.Length-1; i++)
                        {
                            strCommDataSQL.AppendLine("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ([Data_Type],[Data_Value])");
                            strCommDataSQL.AppendLine("Values ('" + SqlEscape(field_Reference) + "','" + SqlEscape(values[i]) + "')");
                        }

                        // These rows are written immediately through oConn, not added to the batch
                        // that oConnInsertUpdate runs at the end.
                        oConn.ExecuteSQL(strCommDataSQL.ToString());
                    }
                }
                
                
                if(insert_YN)
                {
                    StringBuilder strInnerQry = new StringBuilder();

                    strSQL = new StringBuilder();

                    strSQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Meta_Data( ");
                    // When Sr_No is not an identity column, the next number is fetched and written
                    // explicitly, both in the column list and as a quoted value. When it is an
                    // identity, Sr_No is left out so the database assigns it.
                    Boolean Identity_YN = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "UDF_Meta_Data", "Sr_No");
                    if (!Identity_YN)
                    {
                        lngSrNo = DB_Com_Methods.GetNextValue(oConn, "UDF_Meta_Data", "Sr_No");
                        strSQL.Append(" Sr_No, ");
                    }
                    strSQL.Append(" Field_Name, Template_ID, Field_PelroRio_Type, Field_Display_Name, ");
                    strSQL.Append("Field_Default_Value, Field_Visible_YN, Reference, Index_CoOrdinates,UDF_CustomTab_Reference");
                    strSQL.AppendLine(" ) Values");

                    strSQL.Append(" ( ");
                        if(!Identity_YN)
                        {
                            strSQL.Append(" '" + lngSrNo + "', ");
                        }

                    strSQL.Append(" '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_name) + "'");
                    strSQL.Append(", '" + SqlEscape(template_id) + "'");
                    strSQL.Append(", '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_PelroRio_Type) + "'");
                    strSQL.Append(", '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_display_name) + "'");
                    strSQL.Append(" , '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_Default_Value) + "'");
                    strSQL.Append(" , '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_Visibilty) + "'");
                    strSQL.Append(" , '" + SqlEscape(field_Reference) + "'");
                    strSQL.Append(" , 'Deal Entry','"+ SqlEscape(customTabRef));
                    strSQL.AppendLine("');");


                }
                else
                {
                    strSQL = new StringBuilder();
                    // The UPDATE matches the same three keys as the existence check, so it changes
                    // only this field's Deal Entry row. Field_Default_Value is written as an N''
                    // Unicode literal.
                    strSQL.Append("UPDATE ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data ");
                    strSQL.Append("Set Field_PelroRio_Type = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_PelroRio_Type) + "' ");
                    strSQL.Append(", Field_Display_Name = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_display_name) + "'");
                    strSQL.Append(", Field_Default_Value = N'" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_Default_Value) + "'");
                        strSQL.Append(", Field_Visible_YN = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_Visibilty) + "'");
                        strSQL.Append(", Reference = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(field_Reference) + "' ");
                        strSQL.Append(", UDF_CustomTab_Reference = '" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(customTabRef) + "' ");
                    strSQL.Append(" WHERE Template_ID = '" + SqlEscape(template_id) + "'").Append(" and Field_Name = '" + SqlEscape(field_name) + "'").AppendLine(" and Index_CoOrdinates = 'Deal Entry';");
                    
                }

                // Picks one DDL step from the two flags. No table yet gives CREATE TABLE plus a
                // Template_Master update; an existing table with a new field gives ALTER ... ADD;
                // an existing table with an existing field gives ALTER COLUMN. A colDataType
                // rejected by SqlColumnType throws while the batch is still being built, and the
                // catch then rolls back.
                if (!blnTableExists)
                {
                    // When the template code is empty or PRODUCT_CREATED, no CREATE TABLE is
                    // added to the batch.
                    if (!(string.IsNullOrEmpty(strProductName)) && strProductName.ToUpper() != "PRODUCT_CREATED")
                    {
                        // The new table gets fixed bookkeeping columns plus this field as its only
                        // user-defined column; the table's own Sr_No is an identity starting at 1.
                        strSQL.Append("Create Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".PelrorioApp.").Append(SqlIdentifier(strProductName)).AppendLine(" (");
                        strSQL.AppendLine("Template_ID bigint, Sr_No bigint IDENTITY(1,1) NOT NULL, UDF_Link_No bigint, Note_Master_Id NUMERIC(10,0), ");
                        strSQL.Append(SqlIdentifier(field_name)).Append(" ").Append(SqlColumnType(colDataType)).AppendLine(", Product_Caption nvarchar(200), Sys_Maturity_Info nvarchar(50), Created_By nvarchar(50), Created_At datetime);");
                    }
                    // This runs whenever the table did not exist, including when strProductName is
                    // null, empty or PRODUCT_CREATED and no table is created.
                    strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master Set layoutSequence = ").AppendLine("'4:20:1:20' ");
                    strSQL.Append("Where Template_id = '").Append(SqlEscape(template_id)).AppendLine("';");
                }
                else if (insert_YN)
                {
                    strSQL.Append("Alter Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".PelrorioApp.").AppendLine(SqlIdentifier(strProductName));
                    strSQL.Append("Add ").Append(SqlIdentifier(field_name)).Append(" ").Append(SqlColumnType(colDataType)).AppendLine(" NULL;");
                }
                else
                {
                    strSQL.Append("Alter Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".PelrorioApp.").AppendLine(SqlIdentifier(strProductName));
                    strSQL.Append("Alter Column ").Append(SqlIdentifier(field_name)).Append(" ").Append(SqlColumnType(colDataType)).AppendLine(" NULL;");
                }

                // Layout mapping is written only when a position is supplied; an empty
                // field_Position skips this step. The two branches are exclusive, so @maxSrNo is
                // declared at most once per batch.
                if(insert_YN && field_Position != "")
                {
                    // The metadata INSERT comes earlier in this batch, so MAX(Sr_No) already
                    // includes the new row. It equals the new row's number only when that row
                    // holds the highest Sr_No, e.g. an existing max of 41 and a new row of 42
                    // gives 42. An empty table yields 0 through COALESCE.
                    strSQL.Append("declare @maxSrNo as integer SET @maxSrNo= (");  
                        strSQL.Append("SELECT COALESCE(MAX(Sr_No), 0) as runMax FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data);");
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_LayoutMapping ");
                        strSQL.AppendLine("(ULM_Template_ID, ULM_LayoutStyle, ULM_Field_Name, ULM_Display_Name, ULM_LayoutSequence, ULM_Unverfied_Layout_Sequence, ULM_Active_YN, ULM_UDFSr_no, ULM_Application,ULM_Created_At,ULM_Created_By,ULM_Verified_At,ULM_Verified_By)");
                        strSQL.Append("Values ('").Append(SqlEscape(template_id)).Append("', 'SYSTEM', '").Append(SqlEscape(field_name)).Append("', '").Append(SqlEscape(field_display_name)).Append("', '").Append(SqlEscape(field_Position)).Append("', '").Append(SqlEscape(field_Position)).Append("', 'Y',").Append("@maxSrNo").Append(", 'Deal Entry',").Append(
                            "GETDATE(),'").Append(SqlEscape(LoginID)).Append("',").  //ULM_Created_At,ULM_Created_By
                            Append("GETDATE(),'").Append(SqlEscape(LoginID)).Append("');");  //ULM_Verified_At,ULM_Verified_By
                }
                else if (field_Position != "")
                {
                    StringBuilder strSQLInnerQuery = new StringBuilder();
                    // This check runs on oConn outside the batch and matches any ULM_Application,
                    // while the UPDATE below is limited to 'Deal Entry'.
                    strSQLInnerQuery.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping WITH (NOLOCK) WHERE ULM_Field_Name = '").Append(SqlEscape(field_name)).Append("' And ULM_Template_ID = '").Append(SqlEscape(template_id)).AppendLine("'");

                    if (oConn.GetDataTable(strSQLInnerQuery.ToString()).Rows.Count <= 0)
                    {
                        // No metadata row was added in this batch, so @maxSrNo is taken from this
                        // field's existing Deal Entry metadata row.
                        strSQL.AppendLine(" declare @maxSrNo as integer SET @maxSrNo= (");
                            strSQL.Append("SELECT COALESCE(MAX(Sr_No), 0) as runMax FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data WHERE Field_Name = @LayoutFieldName AND Template_ID = @LayoutTemplateID AND Index_CoOrdinates = 'Deal Entry');");
                            // The parameters are created on oConnInsertUpdate because the batch
                            // that references them runs there.
                            layoutParams = new IDbDataParameter[] { oConnInsertUpdate.GetINParameter("@LayoutFieldName", field_name, DbType.String), oConnInsertUpdate.GetINParameter("@LayoutTemplateID", template_id, DbType.String) };
                            strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_LayoutMapping ");
                            strSQL.AppendLine("(ULM_Template_ID, ULM_LayoutStyle, ULM_Field_Name, ULM_Display_Name, ULM_LayoutSequence, ULM_Unverfied_Layout_Sequence, ULM_Active_YN, ULM_UDFSr_no, ULM_Application,ULM_Created_At,ULM_Created_By,ULM_Verified_At,ULM_Verified_By)");
                            strSQL.Append("Values ('").Append(SqlEscape(template_id)).Append("', 'SYSTEM', '").Append(SqlEscape(field_name)).Append("', '").Append(SqlEscape(field_display_name)).Append("', '").Append(SqlEscape(field_Position)).Append("', '").Append(SqlEscape(field_Position)).Append("', 'Y',").Append("@maxSrNo").Append(", 'Deal Entry',"). //ULM_UDFSr_no, ULM_Application
                                Append("GETDATE(),'").Append(SqlEscape(LoginID)).Append("',").  //ULM_Created_At,ULM_Created_By
                                Append("GETDATE(),'").Append(SqlEscape(LoginID)).AppendLine("');");  //ULM_Verified_At,ULM_Verified_By
                    }
                    else
                    {
                        strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping").Append("  SET ULM_LayoutSequence = '").Append(SqlEscape(field_Position))
                        .Append("' ,ULM_Unverfied_Layout_Sequence = '").Append(SqlEscape(field_Position)).Append("',ULM_Verified_At = GETDATE(), ULM_Verified_By = '").Append(SqlEscape(LoginID)).AppendLine("'");
                        strSQL.Append("where ULM_Template_ID ='").Append(SqlEscape(template_id)).Append("' AND ULM_Field_Name = '").Append(SqlEscape(field_name)).Append("' AND ULM_Application = 'Deal Entry';");
                    }
                }

                // The whole batch runs as one call, together with layoutParams. A false result
                // rolls the transaction back and returns false.
                if (oConnInsertUpdate.ExecuteSQL(strSQL.ToString(), layoutParams))
                {
                    return true;
                }
                else
                {
                    oConnInsertUpdate.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception expObj)
            {
                // Any exception, including an ArgumentException from SqlColumnType, rolls the
                // transaction back before it is rethrown.
                oConnInsertUpdate.RollBackTransaction(true);
                throw expObj;               
            }
            finally
            {
                // The finally block calls CommitTransaction on every exit path, after the return
                // value or exception has been decided, and then drops the accessor.
                oConnInsertUpdate.CommitTransaction(OnErrorAction.RollBack, true);
                oConnInsertUpdate = null;
            }
        }
    }
}
