/*
 * Reads UCP template configuration and deal data: tab and button mappings, values a child template
 * takes from its parent note, queue and deal lists, and history rows. Every method follows one
 * pattern. It takes a DB accessor into the shared oConn field, builds SQL in the shared SQLData
 * builder, runs it and returns a DataTable, a string or a Database_Transaction_Response, then
 * nulls both fields in finally. The three parent-value methods work in two steps. They first read
 * active UCP_Building_Blocks rows joined to Template_Master, then build a column list from
 * UBB_UDF_Parent and read those columns either from the parent template's own table, named by
 * Template_Code, or from Rule_Output_History. Both the building-block rows and the values come
 * back through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Param;
using PelroRio.NDLib.Core.DB.Advanced;
using PelroRio.NDLib.Core.Query;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;
using System.Collections;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Xml.Serialization;

using System.Data.Common;

using PelroRio.NDLib.Core.Logging;
using PelroRio.SVCLib.Core.IOHandlers;
using PelroRio.SVCLib.Core.Packets.Request;

namespace PelroRio.Services.UCPCTLREST
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Returns the tab name that UCP_TabControl maps to a queue group for a template, among
        /// rows of mapping type Queue only. The first row wins when several match, and no match
        /// gives an empty string. Null ids are bound as empty strings and so match only rows whose
        /// stored value is empty.
        /// </summary>
        internal string DB_GetMappedGroup(string strQueueId, string strTemplateId)
        {
            DataTable dtdata = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("select UTC_Tab_Name from UCP_TabControl where UTC_Mapping_Type='Queue'");
                SQLData.AppendLine("and UTC_Group_Name=@QueueId");

                SQLData.AppendLine(" and UTC_Template_Id=@TemplateId");
                var parameter = new List<IDbDataParameter>();
                parameter.Add(oConn.GetINParameter("@QueueId", strQueueId ?? "", DbType.String));
                parameter.Add(oConn.GetINParameter("@TemplateId", strTemplateId ?? "", DbType.String));
                dtdata = oConn.GetDataTable(SQLData.ToString(), parameter.ToArray());
                if (dtdata.Rows.Count > 0)
                {
                    return dtdata.Rows[0]["UTC_Tab_Name"].ToString();
                }
                else
                    return "";
            }

            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                dtdata = null;
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the function definitions that a template shows as buttons: target field, tab
        /// name and type, database, CSV input and function name.
        /// </summary>
        internal DataTable GETDynamicButtonLinkedFunctions(int TemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("  SELECT UFD_Target_Field,UFD_Tab_Name,UFD_Tab_Type,UFD_DB_Name,UFD_CSV_Input,UFD_Function_Name  FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Function_Definition").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine("  WHERE UFD_Function_Output_Form='Button'");
                SQLData.AppendLine("AND UFD_Template_ID = @TemplateID ");
                // The accessor is replaced here with the DefaultDBN one. This accessor binds the
                // parameter and runs the query, and the PELRORIOAppDB accessor taken at the start
                // of the method is dropped.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefaultDBN);
                var parameter = new List<IDbDataParameter>();
                parameter.Add(oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), parameter.ToArray());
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
        /// Reads the values a child template takes from its parent note in Deal Entry mode.
        /// dtParentUDFFields always receives the building-block rows. dtParent is filled and
        /// SUCCESS returned only when at least one row is a UDF field. Otherwise the method returns
        /// NO_DATA and dtParent keeps what the caller passed in.
        /// </summary>
        internal Database_Transaction_Response DB_GetParentValuesFromUDFTable(int iParentTemplateId, int iChildTemplateId, string iNoteMasterId, int iTemplateSeq, string DB_INFO_g_DB_User, ref DataTable dtParentUDFFields, ref DataTable dtParent)
        {

            string xml = string.Empty;
            string sKey = string.Empty;
            int iCount = 0;
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            try
            {



                SQLData.AppendLine("Select UBB_UDF_Parent,UBB.UBB_UDF_Pointer,TM.Template_Code,UBB.UBB_Field_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ubb with(nolock) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ");
                SQLData.AppendLine("ON UBB.UBB_Parent_Template_Id=TM.Template_id");
                // The parent template is resolved from Note_Master by the note id, and rows are
                // limited to the given child template.
                SQLData.AppendLine("where UBB_Parent_Template_Id = (select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id=@NoteMasterId) And UBB_BB_Template_Id = " + iChildTemplateId + "");
                // A row with a child count of 0 qualifies for any sequence, and other rows must
                // equal iTemplateSeq. Example: with iTemplateSeq = 2, rows with count 2 or 0
                // qualify, and rows with count 1 do not.
                SQLData.AppendLine("and ( UBB_Child_Template_Count =" + iTemplateSeq + "or UBB_Child_Template_Count =0)");
                SQLData.AppendLine("AND UBB_Type IN ('I','IO')");
                SQLData.AppendLine("and UBB_Active_YN='Y'");
                SQLData.AppendLine("AND UBB_ROH_Mode='Deal Entry'");

                var parameter = new List<IDbDataParameter>();
                parameter.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId ?? "", DbType.String));
                dtParentUDFFields = oConn.GetDataTable(SQLData.ToString(), parameter.ToArray());
                // With no building-block rows there is nothing to read from the parent, so NO_DATA
                // is returned.
                if (dtParentUDFFields.Rows.Count > 0)
                {
                    DataTable dtTemp = null;
                    if (dtParentUDFFields.Select("UBB_Field_Type='UDF'").Length > 0)
                    {
                        // Clone copies only the schema, and ImportRow copies each UDF row into it.
                        // dtParentUDFFields keeps all field types for the caller.
                        dtTemp = dtParentUDFFields.Clone();
                        foreach (DataRow dr in dtParentUDFFields.Select("UBB_Field_Type='UDF'"))
                        {
                            dtTemp.ImportRow(dr);
                        }

                        iCount = 0;
                        // Builds a comma-separated column list. Example: UDF parents Notional and
                        // Currency give "Notional,Currency,", and the Remove below drops the
                        // trailing comma. The list is never empty here, because this branch needs
                        // at least one UDF row.
                        for (iCount = 0; iCount <= dtTemp.Rows.Count - 1; iCount++)
                        {
                            xml = xml + dtTemp.Rows[iCount]["UBB_UDF_Parent"].ToString() + ",";
                        }
                        xml = xml.Remove(xml.Length - 1, 1);

                        // Template_Code names the parent template's data table. Every row carries
                        // the same code, because the WHERE clause pins all rows to one parent
                        // template and the join takes the code from that template.
                        sKey = dtParentUDFFields.Rows[0]["Template_Code"].ToString();
                        dtParent = null;
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT " + xml);
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "." + DB_INFO_g_DB_User + "." + sKey + " WITH (NOLOCK)");
                        // The parent row is the one whose SR_No equals the note's Template_Sr_No,
                        // the serial link that Note_Master keeps to its template row.
                        SQLData.AppendLine(" where SR_No = (select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id=@NoteMasterId)");

                        var parentParameter = new List<IDbDataParameter>();
                        parentParameter.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId ?? "", DbType.String));
                        dtParent = oConn.GetDataTable(SQLData.ToString(), parentParameter.ToArray());
                        return Database_Transaction_Response.SUCCESS;
                    }
                    else
                        return Database_Transaction_Response.NO_DATA;
                }
                else
                    return Database_Transaction_Response.NO_DATA;

            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                xml = null;
                sKey = null;
                iCount = 0;
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Same first step as DB_GetParentValuesFromUDFTable, but for EVTFIX building blocks, and
        /// it can fill two result tables: dtParent from the parent template's table for UDF rows,
        /// and dtParentROH from Rule_Output_History for Rule rows. Only the Rule branch returns
        /// SUCCESS, so a set with UDF rows and no Rule rows fills dtParent yet returns NO_DATA.
        /// </summary>
        internal Database_Transaction_Response DB_GetParentValuesFromROH(int iParentTemplateId, int iChildTemplateId, string iNoteMasterId, int iTemplateSeq, int iCustId, string DB_INFO_g_DB_User, ref DataTable dtParentUDFFields, ref DataTable dtParent, ref DataTable dtParentROH)
        {

            string xml = string.Empty;
            string sKey = string.Empty;
            int iCount = 0;
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            try
            {

                SQLData.AppendLine("Select UBB_UDF_Parent,UBB.UBB_UDF_Pointer,TM.Template_Code,UBB.UBB_Field_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ubb with(nolock) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ");
                SQLData.AppendLine("ON UBB.UBB_Parent_Template_Id=TM.Template_id");
                SQLData.AppendLine("where UBB_Parent_Template_Id = (select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id=@NoteMasterId) And UBB_BB_Template_Id = " + iChildTemplateId + "");
                SQLData.AppendLine("and ( UBB_Child_Template_Count =" + iTemplateSeq + "or UBB_Child_Template_Count =0)");
                SQLData.AppendLine("AND UBB_Type IN ('I','IO')");
                SQLData.AppendLine("and UBB_Active_YN='Y'");
                SQLData.AppendLine("AND UBB_ROH_Mode='EVTFIX'");

                var parameter = new List<IDbDataParameter>();
                parameter.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId ?? "", DbType.String));
                dtParentUDFFields = oConn.GetDataTable(SQLData.ToString(), parameter.ToArray());
                if (dtParentUDFFields.Rows.Count > 0)
                {
                    DataTable dtTemp = null;

                    if (dtParentUDFFields.Select("UBB_Field_Type='UDF'").Length > 0)
                    {

                        dtTemp = dtParentUDFFields.Clone();
                        foreach (DataRow dr in dtParentUDFFields.Select("UBB_Field_Type='UDF'"))
                        {
                            dtTemp.ImportRow(dr);
                        }

                        iCount = 0;
                        for (iCount = 0; iCount <= dtTemp.Rows.Count - 1; iCount++)
                        {
                            xml = xml + dtTemp.Rows[iCount]["UBB_UDF_Parent"].ToString() + ",";
                        }
                        xml = xml.Remove(xml.Length - 1, 1);

                        sKey = dtParentUDFFields.Rows[0]["Template_Code"].ToString();
                        dtParent = null;
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT " + xml);
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "." + DB_INFO_g_DB_User + "." + sKey + " WITH (NOLOCK)");
                        SQLData.AppendLine(" where SR_No = (select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id=@NoteMasterId)");

                        var parentParameter = new List<IDbDataParameter>();
                        parentParameter.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId ?? "", DbType.String));
                        dtParent = oConn.GetDataTable(SQLData.ToString(), parentParameter.ToArray());
                    }
                    dtTemp = null;
                    // This check runs whether or not the UDF branch ran, so a set with both field
                    // types fills dtParent and dtParentROH in one call.
                    if (dtParentUDFFields.Select("UBB_Field_Type='Rule'").Length > 0)
                    {
                        dtTemp = dtParentUDFFields.Clone();
                        foreach (DataRow dr in dtParentUDFFields.Select("UBB_Field_Type='Rule'"))
                        {
                            dtTemp.ImportRow(dr);
                        }

                        // Resetting the list keeps the UDF columns from the branch above out of
                        // the rule query.
                        xml = "";
                        iCount = 0;
                        for (iCount = 0; iCount <= dtTemp.Rows.Count - 1; iCount++)
                        {
                            xml = xml + dtTemp.Rows[iCount]["UBB_UDF_Parent"].ToString() + ",";
                        }
                        xml = xml.Remove(xml.Length - 1, 1);

                        SQLData = new StringBuilder();
                        // Rule_Output_History rows are matched to the note by RH_Target_Field and
                        // to the customer by RH_Misc2. Only active holding-level Rights rules are
                        // read.
                        SQLData.AppendLine("SELECT " + xml + " FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Output_History");
                        SQLData.AppendLine("WHERE RH_Target_Field =@NoteMasterId AND RH_Active_YN = 'Y' AND RH_Rule_Level = 'Holding'\tand Rh_Action_Class='Rights'");
                        SQLData.AppendLine(" AND RH_Misc2=" + iCustId + "");
                        SQLData.AppendLine("and rh_formula <> '' or rh_formula <> null");

                        var rohParameter = new List<IDbDataParameter>();
                        rohParameter.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId ?? "", DbType.String));
                        dtParentROH = oConn.GetDataTable(SQLData.ToString(), rohParameter.ToArray());

                        return Database_Transaction_Response.SUCCESS;
                    }


                }

                return Database_Transaction_Response.NO_DATA;


            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                xml = null;
                sKey = null;
                iCount = 0;
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Reads values from several parent notes of one template for a Merge recipe in Deal Entry
        /// mode, and the building blocks also carry UBB_Aggr_Unit. Returns SUCCESS with
        /// dtParentDetails filled when any block is a UDF field, otherwise NO_DATA.
        /// </summary>
        internal Database_Transaction_Response DB_GetMergeUCPValues(string strTemplateID, string csvNoteMasterId, string DB_INFO_g_DB_User, ref DataTable dtParentUDFFields, ref DataTable dtParentDetails)
        {

            string xml = string.Empty;
            string sKey = string.Empty;
            int iCount = 0;
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            try
            {

                SQLData.AppendLine("Select UBB_UDF_Parent,UBB.UBB_UDF_Pointer,TM.Template_Code,UBB.UBB_Field_Type,UBB_Aggr_Unit FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks ubb with(nolock) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ");
                SQLData.AppendLine("ON UBB.UBB_Parent_Template_Id=TM.Template_id");
                SQLData.AppendLine("where UBB_Parent_Template_Id =@TemplateID");
                SQLData.AppendLine("AND UBB_Type IN ('I','IO')");
                SQLData.AppendLine("and UBB_Active_YN='Y'");
                SQLData.AppendLine("AND UBB_ROH_Mode='Deal Entry'");
                SQLData.AppendLine("AND UBB_Recipe_Type='Merge'");

                var parameter = new List<IDbDataParameter>();
                parameter.Add(oConn.GetINParameter("@TemplateID", strTemplateID ?? "", DbType.String));
                dtParentUDFFields = oConn.GetDataTable(SQLData.ToString(), parameter.ToArray());
                if (dtParentUDFFields.Rows.Count > 0)
                {
                    DataTable dtTemp = null;
                    if (dtParentUDFFields.Select("UBB_Field_Type='UDF'").Length > 0)
                    {
                        dtTemp = dtParentUDFFields.Clone();
                        foreach (DataRow dr in dtParentUDFFields.Select("UBB_Field_Type='UDF'"))
                        {
                            dtTemp.ImportRow(dr);
                        }

                        iCount = 0;
                        for (iCount = 0; iCount <= dtTemp.Rows.Count - 1; iCount++)
                        {
                            xml = xml + dtTemp.Rows[iCount]["UBB_UDF_Parent"].ToString() + ",";
                        }
                        xml = xml.Remove(xml.Length - 1, 1);

                        sKey = dtParentUDFFields.Rows[0]["Template_Code"].ToString();
                        dtParentDetails = null;
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT " + xml);
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "." + DB_INFO_g_DB_User + "." + sKey + " WITH (NOLOCK)");
                        var noteParameter = new List<IDbDataParameter>();
                        var noteParameterNames = new List<string>();
                        // Each note id in the CSV becomes its own parameter, with spaces and
                        // single quotes trimmed and empty entries skipped. Example: "'101', ' 102
                        // ',," gives @NoteMasterId0 = 101 and @NoteMasterId1 = 102.
                        foreach (string sNoteMasterId in (csvNoteMasterId ?? "").Split(','))
                        {
                            string sId = sNoteMasterId.Trim().Trim('\'').Trim();
                            if (sId == "")
                                continue;
                            string sName = "@NoteMasterId" + noteParameterNames.Count;
                            noteParameterNames.Add(sName);
                            noteParameter.Add(oConn.GetINParameter(sName, sId, DbType.String));
                        }
                        // With no usable ids the list becomes IN (NULL), which matches no row. The
                        // query still runs and returns an empty table, where an empty IN list
                        // would fail.
                        SQLData.AppendLine(" where SR_No in (select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id in (" + (noteParameterNames.Count > 0 ? string.Join(",", noteParameterNames) : "NULL") + "))");

                        dtParentDetails = oConn.GetDataTable(SQLData.ToString(), noteParameter.ToArray());
                        return Database_Transaction_Response.SUCCESS;
                    }
                    else
                        return Database_Transaction_Response.NO_DATA;
                }
                else
                    return Database_Transaction_Response.NO_DATA;

            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                xml = null;
                sKey = null;
                iCount = 0;
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns every queue of the workflow type that the token's current queue belongs to. The
        /// token is found by its id and by the note id stored as its linked trade id. If no token
        /// matches, the subquery yields NULL and the result is empty.
        /// </summary>
        internal DataTable DB_GetQueueName(long iQueueId, long iNoteMasterId, long iTokenId)
        {

            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            try
            {


                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH(NOLOCK) ");
                SQLData.AppendLine("where QM_Workflow_Type_ID = (Select QM_Workflow_Type_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH(NOLOCK) WHERE QM_ID = (SELECT QI_ID_Current FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance WITH(NOLOCK) WHERE TI_Linked_Trade_ID='" + iNoteMasterId + "' AND TI_id= " + iTokenId + "))");
                return oConn.GetDataTable(SQLData.ToString());

            }

            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the active deals of a note ordered by customer type, then deal id. A non-empty
        /// sNoteDealId narrows this to that one deal.
        /// </summary>
        internal DataTable DB_GetDynamicNoteDealsValues(long iNoteMasterID, string sNoteDealId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            try
            {

                var parameter = new List<IDbDataParameter>();
                SQLData.AppendLine("SELECT * from ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                // The note id is embedded as a quoted literal, while the deal id goes in as a
                // parameter.
                SQLData.AppendLine("..note_Deals with(NOLOCK) where note_master_id='" + iNoteMasterID + "'");
                // A null sNoteDealId is not equal to "", so it also adds the filter, bound to an
                // empty string.
                if (sNoteDealId != "")
                {
                    SQLData.AppendLine("and Note_Deal_Id=@NoteDealId");
                    parameter.Add(oConn.GetINParameter("@NoteDealId", sNoteDealId ?? "", DbType.String));
                }
                SQLData.AppendLine("AND Active_YNFlag='Y'");
                SQLData.AppendLine("order by Deal_Customer_Type,Note_Deal_Id ");
                return oConn.GetDataTable(SQLData.ToString(), parameter.ToArray());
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
        /// Reads order details from the Get_EQCOrderDetails table-valued function, passing the
        /// quote request id as a quoted string argument.
        /// </summary>
        internal DataTable DB_GetELNOrderDetails(long iQuoteRequestId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
            try
            {

                SQLData.AppendLine("SELECT * from ");
                SQLData.AppendLine(" Get_EQCOrderDetails('" + iQuoteRequestId + "')");
                return oConn.GetDataTable(SQLData.ToString());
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
        /// Returns the active mutation entries of a note, one row per changed UDF field with its
        /// date and new value.
        /// </summary>
        internal DataTable DB_GetMutationHistory(int iNoteMasterId)
        {

            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
                SQLData = new StringBuilder();
                SQLData.AppendLine("\tSELECT UML.UML_UDF_Field ,UML_Mutution_Date ,UML.UML_New_value");
                SQLData.AppendLine("\tFROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Mutuation_Ladder UML WITH (NOLOCK) WHERE UML_NM_ID ="
                                       + iNoteMasterId + "\tAND UML_Active_YN = 'Y'");
                // Ascending date order puts the earliest change first.
                SQLData.AppendLine(" order by UML_Mutution_Date");

                return oConn.GetDataTable(SQLData.ToString());


            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the active field-to-tab mappings of a template in UFTM_Id order. Each row also
        /// carries a constant ValidateAction of 'R' next to the stored message, button and action.
        /// </summary>
        internal DataTable DB_GetFieldTabMapping(Int64 iTemplateId)
        {

            try
            {

                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIOAppDB);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT UFTM_Field_Name,UFTM_Tab_Name,UFTM_Message_Text,UFTM_Button_Id,UFTM_action,'R' AS ValidateAction");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping UFTM WITH (NOLOCK) WHERE UFTM_Template_Id ="
                                       + iTemplateId + "\tAND UFTM_Active_YN = 'Y'");
                SQLData.AppendLine(" order by UFTM_Id");


                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
    }
}
