/*
 * Reads and writes the layout-design rows that link Product Recipe templates, their child
 * building-block templates, UDF fields, tabs and workflow queues, working through the shared oConn
 * accessor and SQL builder fields of this partial class. Most methods set up oConn, build a query
 * in SQL, run it through oConn.GetDataTable or ExecuteSQL, and hand back a DataTable or a bool.
 * Most methods clear oConn and SQL in their finally blocks. Several methods create an accessor
 * only when oConn is null, so whatever an earlier call left in oConn is reused. Most failures are
 * rethrown as WCF FaultException carrying the innermost exception's message.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using System.Collections.Generic;
using PelroRio.DataContracts.UDFLayoutDesign;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UDFLayoutDesign
{
    partial class DB_UDFLayoutDesign
    {
        /// <summary>
        /// Inserts new Product Recipe mappings or updates existing ones.
        /// </summary>
        /// <param name="Struct_Mapping">Mappings to be inserted or updated.</param>
        public bool DB_InsertProductRecipe(UCP_Building_Blocks_Insert_Update_Data[] Struct_Mapping)
        {
            DataTable dt = new DataTable();
            SQL = new System.Text.StringBuilder();
            // One accessor is created per call and used for every item in the loop; the finally
            // block drops it again.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Each mapping is handled in array order; an empty array runs no SQL and returns
                // true, while a null array fails and comes back as a FaultException.
                for (int i = 0; i <= Struct_Mapping.Length - 1; i++)
                {
                    // bExists is a shared field, so it is reset for every item; otherwise an item
                    // whose existence check returns false would inherit the previous item's true.
                    bExists = false;
                    List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                    // A UBB_ID of -1 marks a new mapping, so the existence lookup is skipped and
                    // the item goes straight to the INSERT branch.
                    if (Struct_Mapping[i].UBB_ID == -1)
                    {
                        bExists = false;
                    }
                    else
                    {
                        // Check_Building_Blocks is given the ID as a string, and only a true
                        // result routes the item to the UPDATE branch. An item with a real ID
                        // whose check returns false is inserted as a new row instead. For example,
                        // with IDs -1 and 42, the first is inserted and the second is updated only
                        // if Check_Building_Blocks("42") returns true.
                        if (Check_Building_Blocks(Struct_Mapping[i].UBB_ID.ToString()))
                        {
                            bExists = true;
                        }
                    }
                    if (bExists)
                    {
                        // A new builder is created for each item so that one item's statements are
                        // never sent again with the next item's.
                        SQL = new System.Text.StringBuilder();
                        SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Building_Blocks WITH (ROWLOCK)  ");
                        SQL.AppendLine("set UBB_Parent_Template_Id='" + SqlLiteral(Struct_Mapping[i].UBB_Parent_Template_Id) + "',");
                        SQL.AppendLine("UBB_BB_Template_Id='" + SqlLiteral(Struct_Mapping[i].UBB_BB_Template_Id) + "',");
                        SQL.AppendLine("UBB_Scheme_Id='" + SqlLiteral(Struct_Mapping[i].UBB_Scheme_Id) + "',");
                        SQL.AppendLine("UBB_Mode='" + SqlLiteral(Struct_Mapping[i].UBB_Mode) + "',");
                        SQL.AppendLine("UBB_Active_YN='" + SqlLiteral(Struct_Mapping[i].UBB_Active_YN) + "',");
                        SQL.AppendLine("UBB_ManualMode_YN='" + SqlLiteral(Struct_Mapping[i].UBB_ManualMode_YN) + "',");
                        SQL.AppendLine("UBB_Misc1='" + SqlLiteral(Struct_Mapping[i].UBB_Misc1) + "',");
                        SQL.AppendLine("UBB_ROH_Mode='" + SqlLiteral(Struct_Mapping[i].UBB_ROH_Mode) + "',");
                        SQL.AppendLine("UBB_Recipe_Type='" + SqlLiteral(Struct_Mapping[i].UBB_Recipe_Type) + "',");
                        SQL.AppendLine("UBB_Child_Template_Count='" + SqlLiteral(Struct_Mapping[i].UBB_Child_Template_Count) + "',");
                        SQL.AppendLine("UBB_Created_By='" + SqlLiteral(Struct_Mapping[i].UBB_Created_By) + "',");
                        // On update the creation timestamp is set again to the server's current
                        // time, along with UBB_Created_By taken from the incoming item.
                        SQL.AppendLine("UBB_Created_At=getdate(),");
                        SQL.AppendLine("UBB_UDF_Parent='" + SqlLiteral(Struct_Mapping[i].UBB_UDF_Parent) + "',");
                        SQL.AppendLine("UBB_UDF_Pointer='" + SqlLiteral(Struct_Mapping[i].UBB_UDF_Pointer) + "',");
                        SQL.AppendLine("UBB_Field_Type='" + SqlLiteral(Struct_Mapping[i].UBB_Field_Type) + "',");
                        SQL.AppendLine("UBB_Type='" + SqlLiteral(Struct_Mapping[i].UBB_Type) + "',");
                        SQL.AppendLine("UBB_Misc4='" + SqlLiteral(Struct_Mapping[i].UBB_Misc4) + "',");
                        SQL.AppendLine("UBB_Aggr_Unit='" + SqlLiteral(Struct_Mapping[i].UBB_Aggr_Unit) + "',");
                        SQL.AppendLine("UBB_ReadOnly_YN='" + SqlLiteral(Struct_Mapping[i].UBB_ReadOnly_YN) + "',");
                        SQL.AppendLine("ubb_action_class='" + SqlLiteral(Struct_Mapping[i].UBB_Action_Class) + "',");
                        SQL.AppendLine("UBB_RULE_LEVEL='" + SqlLiteral(Struct_Mapping[i].UBB_Rule_Level) + "',");
                        SQL.AppendLine("UBB_DealSavingMode='" + SqlLiteral(Struct_Mapping[i].UBB_DealSavingMode) + "',");
                        SQL.AppendLine("UBB_Workflow='" + SqlLiteral(Struct_Mapping[i].UBB_Workflow) + "',");
                        SQL.AppendLine("UBB_WFLButton='" + SqlLiteral(Struct_Mapping[i].UBB_WFLButton) + "',");
                        SQL.AppendLine("UBB_UCPMode='"+ SqlLiteral(Struct_Mapping[i].UBB_UCPMode) +"',");
                        SQL.AppendLine("UBB_UniqueKey_YN='" + SqlLiteral(Struct_Mapping[i].UBB_UniqueKey_YN) + "'");
                        // The SET list ends on the previous line without a trailing comma, and
                        // this WHERE limits the full-column update to the one row whose UBB_ID
                        // matches.
                        SQL.AppendLine("Where UBB_ID='" + SqlLiteral(Struct_Mapping[i].UBB_ID) + "'");


                        // A second UPDATE is placed in the same batch; it copies this item's
                        // recipe type to every row whose UBB_Misc1 holds this item's UBB_ID. Both
                        // statements go to the server in the single ExecuteSQL call below.
                        SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Building_Blocks WITH (ROWLOCK)  ");
                        SQL.AppendLine("set UBB_Recipe_Type='" + SqlLiteral(Struct_Mapping[i].UBB_Recipe_Type) + "'");
                        SQL.AppendLine("Where UBB_Misc1='" + SqlLiteral(Struct_Mapping[i].UBB_ID) + "' ");


                    }
                    else
                    {
                        // New rows get their UBB_ID from the database; the item's own UBB_ID is
                        // not part of the column list.
                        SQL = new System.Text.StringBuilder();
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Building_Blocks WITH (ROWLOCK)  ");
                        SQL.AppendLine("(UBB_Parent_Template_Id,UBB_BB_Template_Id,UBB_Scheme_Id,UBB_Mode,UBB_Active_YN,UBB_ManualMode_YN,UBB_Misc1,UBB_ROH_Mode,UBB_Recipe_Type,UBB_Child_Template_Count,UBB_Created_By,UBB_UDF_Parent,UBB_UDF_Pointer,UBB_Field_Type,UBB_Type,UBB_Aggr_Unit,UBB_Misc4,UBB_Created_At,UBB_ReadOnly_YN,UBB_Action_Class,UBB_Rule_Level,UBB_DealSavingMode,UBB_UniqueKey_YN,UBB_Workflow,UBB_WFLButton,UBB_UCPMode )");
                        SQL.AppendLine("values(");
                        SQL.AppendLine("'" + SqlLiteral(Struct_Mapping[i].UBB_Parent_Template_Id) + "',");
                        SQL.AppendLine("'" + SqlLiteral(Struct_Mapping[i].UBB_BB_Template_Id) + "',");
                        SQL.AppendLine("'" + SqlLiteral(Struct_Mapping[i].UBB_Scheme_Id) + "',");
                        SQL.AppendLine("'" + SqlLiteral(Struct_Mapping[i].UBB_Mode) + "',");
                        // Values must stay in the exact order of the column list above. In that
                        // list UBB_Misc4 follows UBB_Aggr_Unit, getdate() fills UBB_Created_At,
                        // and UBB_UniqueKey_YN comes before UBB_Workflow, UBB_WFLButton and
                        // UBB_UCPMode. Reordering either list without the other would store values
                        // in the wrong columns.
                        SQL.AppendLine("'" + SqlLiteral(Struct_Mapping[i].UBB_Active_YN) + "','" + SqlLiteral(Struct_Mapping[i].UBB_ManualMode_YN) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Misc1) + "','" + SqlLiteral(Struct_Mapping[i].UBB_ROH_Mode) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Recipe_Type) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Child_Template_Count) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Created_By) + "','" + SqlLiteral(Struct_Mapping[i].UBB_UDF_Parent) + "','" + SqlLiteral(Struct_Mapping[i].UBB_UDF_Pointer) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Field_Type) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Type) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Aggr_Unit) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Misc4) + "',getdate(),'" + SqlLiteral(Struct_Mapping[i].UBB_ReadOnly_YN) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Action_Class) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Rule_Level) + "','" + SqlLiteral(Struct_Mapping[i].UBB_DealSavingMode) + "','" + SqlLiteral(Struct_Mapping[i].UBB_UniqueKey_YN) + "','" + SqlLiteral(Struct_Mapping[i].UBB_Workflow) + "','" + SqlLiteral(Struct_Mapping[i].UBB_WFLButton) + "','"+ SqlLiteral(Struct_Mapping[i].UBB_UCPMode) +"'");
                        SQL.AppendLine(")");


                    }
                    // The method stops and returns false at the first item whose statement fails.
                    // Items already written are not rolled back by this method, and later items
                    // are not attempted.
                    if (!oConn.ExecuteSQL(SQL.ToString()))
                    {
                        return false;
                    }


                }

                // Reached only when every item's statement reported success.
                return true;
            }
            catch (Exception ex)
            {
                // The innermost exception's message is wrapped in a FaultException so that it
                // reaches a WCF client as a fault rather than as an unhandled service error.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Both shared fields are cleared, so the next method that checks oConn for null
                // creates a fresh accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the mapped fields of a Product Recipe template from the DB.
        /// </summary>
        /// <param name="strTemplateId">ID of the Product Recipe template.</param>
        /// <param name="mode">Current mode of the Product Recipe template.</param>
        /// <param name="childTemplateId">Child Template ID if the Product Recipe template.</param>
        /// <param name="childTemplateSeq">Sequence No of the child template.</param>
        /// <param name="ROHmode">Roh mode of the child template.</param>
        /// <param name="sID">ID of the scheme .</param>
        public DataTable DB_GetMappedFieldsOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dtFields = new DataTable();

                // The accessor is created only when oConn is null, so an accessor left in oConn by
                // an earlier call is reused here.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                SQL.AppendLine("SELECT UBB_ID,UBB_Field_Type,UBB_Type,UBB_Aggr_Unit,UBB_Active_YN,UBB_UDF_Parent,UBB_UDF_Pointer,UBB_ReadOnly_YN,UBB_ManualMode_YN,UBB_UniqueKey_YN");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Building_Blocks WITH (NOLOCK)");
                SQL.AppendLine(" WHERE UBB_Parent_Template_Id =  @TemplateId");
                SQL.AppendLine(" AND UBB_Mode= @Mode");
                // Every null argument is sent as an empty string, which matches only rows whose
                // column holds an empty string.
                lstParam.Add(oConn.GetINParameter("@TemplateId", strTemplateId ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@Mode", mode ?? "", DbType.String));
                // The string "-1" means any child sequence, so the sequence filter and its
                // parameter are left out. A null sequence is not "-1", so it adds the filter with
                // an empty string.
                if (childTemplateSeq != "-1")
                {
                    SQL.AppendLine("AND UBB_Child_Template_Count= @ChildTemplateSeq ");
                    lstParam.Add(oConn.GetINParameter("@ChildTemplateSeq", childTemplateSeq ?? "", DbType.String));
                }
                // These two filters are added after the optional sequence clause, so each
                // generated query is well formed whether or not that clause is present.
                SQL.AppendLine("AND UBB_ROH_Mode= @ROHmode ");
                SQL.AppendLine("AND UBB_Misc1=@SID");
                // Rows come back grouped by child building-block template, and within each
                // template by child sequence.
                SQL.AppendLine("order by UBB_BB_Template_Id,UBB_Child_Template_Count ");
                lstParam.Add(oConn.GetINParameter("@ROHmode", ROHmode ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@SID", sID ?? "", DbType.String));
                // Parameter order in the list does not have to match the SQL, because each
                // parameter is bound by its @ name.
                return oConn.GetDataTable(SQL.ToString(), lstParam.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The accessor is dropped even though it was reused, so a call that follows in the
                // same request creates a new one.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the mapped Parent UDF field of a Product Recipe template from the DB.
        /// </summary>
        /// <param name="strTemplateId">ID of the Product Recipe template.</param>
        /// <param name="mode">Current mode of the Product Recipe template.</param>
        /// <param name="childTemplateId">Child Template ID if the Product Recipe template.</param>
        /// <param name="childTemplateSeq">Sequence No of the child template.</param>
        /// <param name="ROHmode">Roh mode of the child template.</param>
        /// <param name="sID">ID of the scheme .</param>
        public DataTable DB_GetMappedParentUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dtFields = new DataTable();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT UBB_ID,UBB_UDF_Parent,UDF.Field_Display_Name as Field_Display_Name,UDF.Field_Name as Field_Name");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Building_Blocks UBB WITH (NOLOCK)");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + ".." + "udf_meta_data UDF  WITH (NOLOCK)");
                // The comma join with these WHERE conditions acts as an inner join, so a building
                // block appears only if udf_meta_data has a field for the parent template. That
                // field's name must equal UBB_UDF_Parent.
                SQL.AppendLine("WHERE UDF.Template_id = UBB.UBB_Parent_Template_Id");
                SQL.AppendLine("AND ubb.UBB_UDF_Parent = UDF.Field_name");
                SQL.AppendLine("	AND UBB_Parent_Template_Id =  @TemplateId");
                SQL.AppendLine("AND UBB_Mode = @Mode");
                // Unlike DB_GetMappedFieldsOfPR, "-1" gets no special handling here, so the
                // sequence filter is always applied.
                SQL.AppendLine("AND UBB_Child_Template_Count = @ChildTemplateSeq ");
                SQL.AppendLine("AND UBB_ROH_Mode= @ROHmode ");
                SQL.AppendLine("	AND UBB_Misc1 =@SID");
                // The same @ROHmode value filters both the building block's ROH mode and the UDF
                // row's Index_Coordinates, so both must hold the same text.
                SQL.AppendLine("AND UDF.Index_Coordinates = @ROHmode ");
                List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                lstParam.Add(oConn.GetINParameter("@TemplateId", strTemplateId ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@Mode", mode ?? "", DbType.String));
                // The null-to-empty substitution matches DB_GetMappedFieldsOfPR, so both methods
                // look up rows for the same arguments in the same way.
                lstParam.Add(oConn.GetINParameter("@ChildTemplateSeq", childTemplateSeq ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@ROHmode", ROHmode ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@SID", sID ?? "", DbType.String));
                return oConn.GetDataTable(SQL.ToString(), lstParam.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the mapped Child UDF field of a Product Recipe template from the DB.
        /// </summary>
        /// <param name="strTemplateId">ID of the Product Recipe template.</param>
        /// <param name="mode">Current mode of the Product Recipe template.</param>
        /// <param name="childTemplateId">Child Template ID if the Product Recipe template.</param>
        /// <param name="childTemplateSeq">Sequence No of the child template.</param>
        /// <param name="ROHmode">Roh mode of the child template.</param>
        /// <param name="sID">ID of the scheme .</param>
        public DataTable DB_GetMappedChildUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dtFields = new DataTable();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT UBB_ID,UBB_UDF_Pointer,UDF.Field_Display_Name as Field_Display_Name,UDF.Field_Name as Field_Name");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Building_Blocks UBB WITH (NOLOCK)");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + ".." + "udf_meta_data UDF  WITH (NOLOCK)");
                // This is the child-side version of the parent query: UDF metadata is joined on
                // the building-block template, and the field name must equal UBB_UDF_Pointer.
                SQL.AppendLine("WHERE UDF.Template_id = UBB.UBB_BB_Template_Id");
                SQL.AppendLine("AND ubb.UBB_UDF_Pointer = UDF.Field_name");
                // Rows are selected by the child template ID; strTemplateId takes no part in this
                // query.
                SQL.AppendLine("	AND UBB_BB_Template_Id =  @ChildTemplateId");
                SQL.AppendLine("AND UBB_Mode = @Mode");
                SQL.AppendLine("AND UBB_Child_Template_Count = @ChildTemplateSeq ");
                SQL.AppendLine("AND UBB_ROH_Mode= @ROHmode ");
                SQL.AppendLine("	AND UBB_Misc1 =@SID");
                SQL.AppendLine("AND UDF.Index_Coordinates = @ROHmode ");
                List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                // The ROH mode again filters both the building block and the UDF row's
                // Index_Coordinates.
                lstParam.Add(oConn.GetINParameter("@ChildTemplateId", childTemplateId ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@Mode", mode ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@ChildTemplateSeq", childTemplateSeq ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@ROHmode", ROHmode ?? "", DbType.String));
                lstParam.Add(oConn.GetINParameter("@SID", sID ?? "", DbType.String));
                return oConn.GetDataTable(SQL.ToString(), lstParam.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the mapped combomethods of drop down field of a Product Recipe template from the DB.
        /// </summary>
        /// <param name="Type">Data for the combo box.</param>
        /// <param name="Commondatavalue">Common Data value for the combobox.</param>
        public DataTable DB_FillDefaultCombo(string Type, string Commondatavalue)
        {
            IFINIQDBAccess oConn = null;
            try
            {
                SQL = new System.Text.StringBuilder();
                // A null value is turned into an empty string because it is passed directly as the
                // @Commondatavalue parameter value below.
                if (Commondatavalue == null)
                {
                    Commondatavalue = "";
                }
                // Matching ignores case, so "currency" and "Currency Pair" both select a branch; a
                // null Type fails here, before any query runs.
                switch (Type.ToUpper())
                {
                    case "CURRENCY":
                        SQL = new System.Text.StringBuilder();
                        // The CURRENCY and CURRENCY PAIR cases build the same query, listing Code
                        // and ID for every asset whose TypeAsset is FX.
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..").Append("AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'FX' ");
                        break;
                    case "CURRENCY PAIR":
                        SQL = new System.Text.StringBuilder();
                        SQL.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..").Append("AssetDef").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" Where TypeAsset = 'FX' ");
                        break;
                    case "COMMON DATA":
                        SQL = new System.Text.StringBuilder();
                        SQL.Append(" Select Data_Value as code ,Data_Value as id  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append("Common_Data").Append(DB_Com_Methods.WNLC());
                        // COMMON DATA returns Data_Value under both aliases, so code and id hold
                        // the same text, filtered by the caller's data type.
                        SQL.AppendLine(" Where Data_Type = @Commondatavalue ");
                        break;
                }
                // The sort is appended after the switch and relies on each branch producing a
                // column named code.
                SQL.AppendLine(" order by code");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                // The parameter is added for every Type; only the COMMON DATA query text refers to
                // it.
                lstParam.Add(oConn.GetINParameter("@Commondatavalue", Commondatavalue, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), lstParam.ToArray());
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
        /// Gets Deal columns for intersection fields.
        /// </summary>
        public DataTable Get_IntersectionFieldDeal()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The UNION adds one row with empty strings, which gives callers a blank first
                // choice. UNION also removes duplicate names, and no ORDER BY is given, so row
                // order is left to the server.
                SQL.AppendLine("select '' as Field_Name,'' as Display_Name union ");
                SQL.AppendLine("select COLUMN_NAME as Field_Name,COLUMN_NAME as Display_Name");
                SQL.AppendLine("FROM INFORMATION_SCHEMA.COLUMNS Where ");
                // Column names come from the INFORMATION_SCHEMA metadata for a table named
                // note_deals, not from the rows of that table.
                SQL.AppendLine("TABLE_NAME=N'note_deals'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns a one-column table with one row for each '~'-separated entry in UCIF_Misc2 of
        /// the tab entry whose UCIF_Field_Name equals tabName. When no tab matches, the table has
        /// no columns and no rows.
        /// </summary>
        public DataTable DB_GetIntersectionFieldName(string tabName)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dtIntersectionData = new DataTable();
                DataTable dtFieldData = new DataTable();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The match on UCIF_Misc1 uses the lowercase literal 'tab', whereas
                // DB_Get_TabMasterDetails filters on 'Tab'.
                SQL.AppendLine("select UCIF_Misc2 from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Intersection_Field_Master WITH (NOLOCK) where UCIF_Misc1='tab' and UCIF_Field_Name = @TabName");
                IDbDataParameter[] objParameters = new IDbDataParameter[1];
                objParameters[0] = oConn.GetINParameter("@TabName", tabName ?? "", DbType.String);
                dtIntersectionData = oConn.GetDataTable(SQL.ToString(), objParameters);

                // Only the first matching row is used; any further matches are ignored.
                if (dtIntersectionData.Rows.Count > 0)
                {
                    // For example, "Deal_ID~Trade_Date~Notional" yields three rows. An empty or
                    // DBNull value becomes "" and still yields one row holding an empty string,
                    // because Split returns a single empty element.
                    string[] arrayColimns = dtIntersectionData.Rows[0]["UCIF_Misc2"].ToString().Split('~');
                    dtFieldData.Columns.Add("CT_IntersectionField", typeof(string));
                    for (int i = 0; i < arrayColimns.Length; i++)
                    {
                        // Rows are added one at a time in loop order, so the new row's index is i
                        // and can be filled through Rows[i].
                        dtFieldData.Rows.Add();
                        dtFieldData.Rows[i]["CT_IntersectionField"] = arrayColimns[i];
                    }
                }

                // The column is created only when a tab matched, so callers must check the column
                // count as well as the row count.
                return dtFieldData;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the Queue Data.
        /// </summary>
        public DataTable Get_Tab_Queue_Data()
        {
            try
            {
                DataTable dt = new DataTable("Dummy");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Lists every queue, with no filter, sorted by queue name.
                SQL.AppendLine(" SELECT QM_ID,QM_Name,QM_Workflow_Type_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "QueueMaster WITH (NOLOCK) ");
                SQL.AppendLine("Order by QM_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Only SQL is cleared here, so oConn keeps this accessor, and a later method that
                // checks for null reuses it.
                SQL = null;
            }
        }   

        /// <summary>
        /// Gets the Tab Master Details.
        /// </summary>
        public DataTable DB_Get_TabMasterDetails()
        {
            try
            {
                DataTable dt = new DataTable("Dummy");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A blank Field_Name/Display_Name row is put in front of the active tab entries.
                // Because the ORDER BY covers the whole UNION, the blank display name sorts ahead
                // of non-empty names.
                SQL.AppendLine("select '' as Field_Name,'' as Display_Name  union");
                SQL.AppendLine("select UCIF_Field_Name as Field_Name,UCIF_Display_Name as Display_Name");
                SQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "UCP_Intersection_Field_Master WITH (NOLOCK)");
                SQL.AppendLine("where UCIF_Active_YN='Y'");
                SQL.AppendLine("AND UCIF_Misc1='Tab'");
                // ORDER BY names the Display_Name alias, which SQL Server accepts for the sort of
                // a UNION result.
                SQL.AppendLine("Order by Display_Name ");
                oConn.GetDataTable(SQL.ToString());
                // oConn is not cleared in the finally block, so the accessor stays in the shared
                // field after this method returns.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
            }
        }

        /// <summary>
        /// Gets Queue Name and Workflow the Tab Master Details.
        /// </summary>
        public DataTable DB_Get_QueueNameWorkflow(string strTemplateIndex)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Queues are linked to the template's workflows through Template_Workflow_Map on
                // the workflow type ID, and then to workflow_type_master for the title. TYPE joins
                // queue name and title with a dash, for example "Review-Approval".
                SQL.AppendLine("select WT_Workflow_Type_ID,wtm_title,QM_ID, QM_Name,QM_Name +'-'+ wtm_title as TYPE from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "QueueMaster QM WITH(NOLOCK) ");
                SQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Template_Workflow_Map TWM WITH (NOLOCK) ON qm.QM_Workflow_Type_ID = twm.WT_Workflow_Type_ID ");
                SQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + ".." + "workflow_type_master WTM WITH (NOLOCK) ON wtm.WTM_Id = WT_Workflow_Type_ID ");
                // Only workflows mapped to the given template index are returned, sorted by
                // workflow title.
                SQL.AppendLine(" where WT_Template_ID=@TemplateIndex");
                SQL.AppendLine(" Order by wtm_title ");
                IDbDataParameter[] objParameters = new IDbDataParameter[1];
                objParameters[0] = oConn.GetINParameter("@TemplateIndex", strTemplateIndex ?? "", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), objParameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets Queue Name and Workflow the Tab Master Details.
        /// </summary>
        public DataTable DB_Get_QueueNameWorkflow_Left(string strTemplateIndex, long workflowID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Uses the same joins as DB_Get_QueueNameWorkflow but without the combined TYPE
                // column.
                SQL.AppendLine("select WT_Workflow_Type_ID,wtm_title,QM_ID, QM_Name from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "QueueMaster QM WITH(NOLOCK) ");
                SQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Template_Workflow_Map TWM WITH (NOLOCK) ON qm.QM_Workflow_Type_ID = twm.WT_Workflow_Type_ID ");
                SQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + ".." + "workflow_type_master WTM  WITH (NOLOCK) ON wtm.WTM_Id = WT_Workflow_Type_ID ");
                SQL.AppendLine(" where WT_Template_ID=@TemplateIndex");
                // The workflow type is a long written straight into the query text as a quoted
                // value, while the template index is bound as a parameter.
                SQL.AppendLine(" and WT_Workflow_Type_ID='" + workflowID + "'");
                // Sorting on the workflow type first and then the queue name keeps each workflow's
                // queues together in name order.
                SQL.AppendLine(" Order by WT_Workflow_Type_ID,QM_Name ");
                IDbDataParameter[] objParameters = new IDbDataParameter[1];
                objParameters[0] = oConn.GetINParameter("@TemplateIndex", strTemplateIndex ?? "", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), objParameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the Tab Fields.
        /// </summary>
        public DataTable Get_Tab_Fields(Int64 ID)
        {
            try
            {
                DataTable dt = new DataTable("DUMMY");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] objParameters = new IDbDataParameter[1];
                // SELECT * returns every ucp_tabcontrol column, so a column added to the table
                // also appears in callers' DataTables.
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "ucp_tabcontrol WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE UTC_Template_Id =@ID");
                SQL.AppendLine("and UTC_Type='Tab'");
                // The numeric template ID is sent as a string parameter and compared with
                // UTC_Template_Id by the database.
                objParameters[0] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), objParameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // As in the other tab queries, only SQL is cleared, so oConn keeps this accessor
                // for later calls.
                SQL = null;
            }

        }

        /// <summary>
        /// Checks the Tab Fields.
        /// </summary>
        public bool Check_TabField(Int64 ID, Int64 templateID)
        {
            DataTable dt = new DataTable("Dummy");
            // This local builder hides the shared SQL field, so this method neither uses nor
            // clears the field.
            StringBuilder SQL = new StringBuilder();
            try
            {
                SQL = new StringBuilder();
                // The accessor is kept in the shared oConn field and stays there after the method
                // returns.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] objParameters = new IDbDataParameter[3];
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "ucp_tabcontrol WITH (NOLOCK)  ");
                // Both the tab control ID and the template ID must match, so an ID that belongs to
                // a different template gives false.
                SQL.AppendLine(" WHERE UTC_ID = @ID");
                SQL.AppendLine(" and UTC_Template_Id =@templateID");
                objParameters[0] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);
                objParameters[1] = oConn.GetINParameter("@templateID", templateID.ToString(), DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), objParameters);
                // Any number of matching rows counts as found; no matching row gives false.
                if (dt != null & dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The DataTable returned by the query is disposed once the result has been worked
                // out.
                if (dt != null)
                    dt.Dispose();
                SQL = null;
            }
        }

    }
}
