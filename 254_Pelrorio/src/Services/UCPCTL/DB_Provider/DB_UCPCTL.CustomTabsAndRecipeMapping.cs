/*
 * Reads and writes the UCP template data of the common database for the UCPCTL service: custom-tab
 * field layouts with their edit rights, one deal row of a template's app table, recipe
 * building-block mappings, note flags, static access matrix rows and workflow token lookups. It
 * can also run a stored procedure by name, and it turns a template's stored payoff text into a
 * PDF. The database methods build SQL in a StringBuilder and run it through an accessor from
 * PELRORIO_DB_FACTORY. Most of them use the instance fields oConn, SQLData and Username, setting
 * each before use, and several clear them again in finally. App tables are named by the template
 * code, bracket-quoted, under the schema that the entity's UCPAppUserName setting gives, or
 * PelroRioApp when that setting is empty. The payoff path runs through WriteByteToImage,
 * GetUCPPayOfImage, an OpenXML .docx and Word in SaveAsPdf, and it deletes its temporary files
 * along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    // The provider methods that the UCPCTL service calls and this version of DB_UCPCTL lacked,
    // joined from the other (REST) version of the class, 253_PelroRio's UCPCTLREST DB_UCPCTL.
    internal partial class DB_UCPCTL
    {
        /// <summary>
        /// Builds the field list of a template's custom tabs for a UCP mode. There is one
        /// FieldDetails for each active custom layout row of the layout style, in layout sequence.
        /// The visibility, read-only and mandatory flags come from the field's Field_Visible_YN or,
        /// in the workflow and deal modes, from the edit-right rows of DB_GetEditRightInfo. A row
        /// with an empty field name still takes a slot, holding a FieldDetails with no values set.
        /// </summary>
        internal DataContracts.UCPCTL.FieldDetails[] DB_ReadCustomTabDetails(Int64 iTemplateId, string UCPMODE, string sEditModeMappedTOWFBMST, string sUserGroup, Int64 sQueueId, string LoginID, string iEntityId, string iSubTemplateId, string LayoutCode)
        {
            SQLData = new StringBuilder();
            Int32 Count = 0;
            DataTable dtRightfilter = new DataTable();
            DataTable dt = new DataTable();
            string Custom = string.Empty;

            DataContracts.UCPCTL.FieldDetails[] lstfieldDetails = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {



                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQLData = new StringBuilder();
                // A null or empty layout code reads the SYSTEM layout. Otherwise each single quote
                // is doubled because the value goes inside a quoted SQL literal, so O'X becomes
                // O''X.
                Custom = string.IsNullOrEmpty(LayoutCode) ? "SYSTEM" : LayoutCode.Replace("'", "''");

                SQLData.AppendLine("SELECT ");
                SQLData.AppendLine("UDF.Template_ID");
                SQLData.AppendLine(",UDF.Field_Name AS FieldName");
                SQLData.AppendLine(",UDF.Field_PelroRio_Type AS DataType");
                SQLData.AppendLine(",UDF.Field_Display_Name AS DisplayName");
                SQLData.AppendLine(",UDF.Field_Default_Value AS DefaultValue");
                SQLData.AppendLine(",UDF.Field_Visible_YN");
                // Field_Visible_YN holds one flag per position: the query reads character 2 as
                // Mandatory, 4 as Visibility and 6 as ReadOnly. A value of YNYYNY gives Mandatory
                // N, Visibility Y and ReadOnly Y.
                SQLData.AppendLine(",SUBSTRING(UDF.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF.Field_Visible_YN,4,1)as Visibility,SUBSTRING(UDF.Field_Visible_YN,6,1)as ReadOnly");
                SQLData.AppendLine(",ULM.ULM_LayoutSequence AS REPORT_SEQUENCE");
                SQLData.AppendLine(",UDF.Interface_Link AS InterFaceLInk");
                SQLData.AppendLine(",UDF.UDF_HelpText AS ToolTip");
                SQLData.AppendLine(",UDF.UDF_Color AS Color");
                SQLData.AppendLine(",ULM.ULM_Application  as ApplicationType");
                SQLData.AppendLine(",UDF.Reference as SourcingLink");
                SQLData.AppendLine(",UDF.UDF_Feature1,UDF.UDF_Feature2");
                // A null custom tab reference comes back as an empty string.
                SQLData.AppendLine(",coalesce( UDF_CustomTab_Reference,'') as CustomTabReference ");
                SQLData.AppendLine("FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping ULM WITH(NOLOCK) JOIN ");

                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK) ON  UDF.Template_ID=ULM.ULM_Template_ID AND  UDF.Sr_No=ULM.ULM_UDFSr_no ");
                SQLData.AppendLine("WHERE UDF.Template_ID = " + iTemplateId);
                SQLData.AppendLine("AND ULM.ULM_LayoutStyle='" + Custom + "'");
                // Only active mappings whose application contains Custom are taken. They are
                // ordered by ULM_LayoutSequence, which becomes the order of the returned array.
                SQLData.AppendLine(" AND ULM.ULM_Application like '%Custom%' and  ULM_Active_YN='Y'");
                SQLData.AppendLine("order by ULM_LayoutSequence");

                dt = oConn.GetDataTable(SQLData.ToString());
                // The array is sized to the row count before the loop, so an empty result gives an
                // empty array rather than null.
                lstfieldDetails = new DataContracts.UCPCTL.FieldDetails[dt.Rows.Count];
                // Edit rights are read only in these modes; in any other mode dtRightfilter stays
                // the empty table created at the start.
                if (UCPMODE == "UCPWFL" || UCPMODE == "UCPFED" || UCPMODE == "UCPPRC" || UCPMODE == "UCPORD" || UCPMODE == "UCPNFE" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW")
                {
                    dtRightfilter = DB_GetEditRightInfo(iTemplateId, sQueueId, sEditModeMappedTOWFBMST, sUserGroup, UCPMODE, "", LoginID, iEntityId, iSubTemplateId);
                }
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow drDataRow in dt.Rows)
                    {
                        // Each row gets its own FieldDetails, and Count advances for every row, so
                        // array index and row index stay equal even when a row with an empty field
                        // name is passed over.
                        lstfieldDetails[Count] = new DataContracts.UCPCTL.FieldDetails();
                        if (drDataRow["FieldName"].ToString() != "")
                        {
                            lstfieldDetails[Count].DisplayName = drDataRow["DisplayName"].ToString();
                            lstfieldDetails[Count].FieldName = drDataRow["FieldName"].ToString().Trim();


                            lstfieldDetails[Count].DataType = drDataRow["DataType"].ToString();
                            // DataType is compared in upper case. A DATE or DATETIME default is
                            // parsed with Convert.ToDateTime and reformatted through
                            // Core_Date.PelroRioDateTime, and an empty date default leaves
                            // DefaultValue unset. Other types keep the default text as stored.
                            if (lstfieldDetails[Count].DataType.ToUpper() == "DATETIME" || lstfieldDetails[Count].DataType.ToUpper() == "DATE")
                            {
                                if (drDataRow["DefaultValue"].ToString() != "")
                                {
                                    lstfieldDetails[Count].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(drDataRow["DefaultValue"].ToString()));
                                }
                            }

                            else
                            {
                                lstfieldDetails[Count].DefaultValue = drDataRow["DefaultValue"].ToString();
                            }

                            // In these three modes the flags come straight from Field_Visible_YN
                            // with no edit-right lookup. A mode in neither this list nor the next
                            // one leaves all three flags unset by this method.
                            if (UCPMODE == "UCPQEN" || UCPMODE == "UCPMGR" || UCPMODE == "UCPPRC")
                            {
                                lstfieldDetails[Count].ReadOnly = drDataRow["ReadOnly"].ToString();
                                lstfieldDetails[Count].Visibility = drDataRow["Visibility"].ToString();
                                lstfieldDetails[Count].Mandatory = drDataRow["Mandatory"].ToString();

                            }
                            else if (UCPMODE == "UCPFED" | UCPMODE == "UCPNFE" | UCPMODE == "UCPWFL" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW" || UCPMODE == "UCPORD")
                            {
                                // In the workflow and deal modes, an empty edit-right table falls
                                // back to the field's own visibility and mandatory flags. UCPWFL,
                                // DLSADD, DLSAMD and UCPUNW then force ReadOnly to Y, while
                                // UCPFED, UCPNFE and UCPORD keep the stored ReadOnly flag.
                                if (dtRightfilter == null | dtRightfilter.Rows.Count == 0)
                                {
                                    lstfieldDetails[Count].Visibility = drDataRow["Visibility"].ToString();
                                    lstfieldDetails[Count].Mandatory = drDataRow["Mandatory"].ToString();
                                    if (UCPMODE == "UCPWFL" || UCPMODE == "DLSADD" || UCPMODE == "DLSAMD" || UCPMODE == "UCPUNW")
                                    {
                                        lstfieldDetails[Count].ReadOnly = "Y";
                                    }
                                    else
                                    {
                                        lstfieldDetails[Count].ReadOnly = drDataRow["ReadOnly"].ToString();
                                    }
                                }

                                else if (dtRightfilter.Select("ER_UDF_Field = '" + lstfieldDetails[Count].FieldName + "'").Length > 0)
                                {
                                    // When an edit-right row names this field, its er_visible_YN
                                    // is read by position: character 1 is visibility, 2 is
                                    // read-only and 3 is mandatory, so YNY gives Visibility Y,
                                    // ReadOnly N and Mandatory Y. The value needs at least three
                                    // characters, and the first matching row wins.
                                    DataRow[] result = null;
                                    result = dtRightfilter.Select("ER_UDF_Field = '" + lstfieldDetails[Count].FieldName + "'");
                                    lstfieldDetails[Count].Visibility = result[0]["er_visible_YN"].ToString().Substring(0, 1);
                                    lstfieldDetails[Count].ReadOnly = result[0]["er_visible_YN"].ToString().Substring(1, 1);
                                    lstfieldDetails[Count].Mandatory = result[0]["er_visible_YN"].ToString().Substring(2, 1);
                                }

                                else
                                {
                                    // A field that has no edit-right row, while other fields do
                                    // have one, keeps its own visibility and mandatory flags but
                                    // is made read-only.
                                    lstfieldDetails[Count].Visibility = drDataRow["Visibility"].ToString();
                                    lstfieldDetails[Count].Mandatory = drDataRow["Mandatory"].ToString();
                                    lstfieldDetails[Count].ReadOnly = "Y";
                                }
                            }


                            // CurrentValue starts as the DefaultValue set above, which for a date
                            // field is the reformatted date, or is unset when the date default was
                            // empty.
                            lstfieldDetails[Count].CurrentValue = lstfieldDetails[Count].DefaultValue;


                            lstfieldDetails[Count].SourcingLink = drDataRow["SourcingLink"].ToString();
                            lstfieldDetails[Count].UDF_Feature1 = drDataRow["UDF_Feature1"].ToString();
                            lstfieldDetails[Count].UDF_Feature2 = drDataRow["UDF_Feature2"].ToString();
                            lstfieldDetails[Count].InterFaceLInk = drDataRow["InterFaceLInk"].ToString();
                            lstfieldDetails[Count].Color = drDataRow["Color"].ToString();
                            lstfieldDetails[Count].ApplicationType = drDataRow["ApplicationType"].ToString();
                            lstfieldDetails[Count].CustomTabReference = drDataRow["CustomTabReference"].ToString();
                        }
                        Count++;
                    }

                }

                return lstfieldDetails;
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // SQLData and oConn are instance fields that the methods of this class share, so
                // clearing them here leaves a later call to set them again, which each method does
                // before use.
                SQLData = null;
                dtRightfilter = null;
                dt = null;
                Custom = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns one row per active custom tab of the template in UCP_CustomArray, with the six
        /// CA_ columns selected below, ordered by CA_TabSequence.
        /// </summary>
        internal DataTable DB_GetCustomTabCount(Int64 iTemplateId)
        {
            try
            {

                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT CA_TabName,CA_MainCaption,CA_Inter_Outward,CA_Inter_Inward,CA_UCP_Clone_XML_Field,CA_MaxCustomRowCount ");
                // The tab character only separates the template id from AND in the SQL text.
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomArray UCA WITH (NOLOCK) WHERE CA_Template_ID ="
                                       + iTemplateId + "\tAND CA_ActiveYN = 'Y'");
                SQLData.AppendLine("and CA_TabSequence like '%CustomTab%' ");
                SQLData.AppendLine(" order by CA_TabSequence");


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

        /// <summary>
        /// Counts the Note_Order_RM rows of a note and returns the count as text, e.g. "3" for
        /// three rows. COUNT(*) yields a row even when nothing matches, so a note without rows
        /// gives "0". A null id is sent as an empty string.
        /// </summary>
        internal String DB_GetMaxCountForLegCount(string iNoteMasterId)
        {
            try
            {

                DataTable dt = new DataTable("MaxCount");
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT isnull(count(*), 0) as MaxCount");
                // The table name is not qualified with a database, so it resolves in the current
                // database of the accessor's connection.
                SQLData.AppendLine(" FROM Note_Order_RM");
                SQLData.AppendLine(" WHERE note_master_id = @NoteMasterId");
                var parameter = new List<IDbDataParameter>();
                parameter.Add(oConn.GetINParameter("@NoteMasterId", iNoteMasterId ?? "", DbType.String));
                dt = oConn.GetDataTable(SQLData.ToString(), parameter.ToArray());
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["MaxCount"].ToString();
                else
                    return "0";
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

        /// <summary>
        /// Returns every column of VIEW_EQCProductDetails for the quote request id. This method has
        /// no finally block, so oConn and SQLData keep this call's values afterwards.
        /// </summary>
        internal DataTable DB_GetRFQDetails(Int64 iRFQId)
        {
            try
            {

                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT *");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VIEW_EQCProductDetails WITH (NOLOCK) WHERE ER_QuoteRequestId =" + iRFQId);

                return oConn.GetDataTable(SQLData.ToString());


            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket inside it, so AB]C
        /// becomes [AB]]C] and null becomes []. It quotes the template code that names an app
        /// table.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Returns the active UCP intersection mapping rows of the template for the applications
        /// EQC and EQC DEAL.
        /// </summary>
        internal DataTable DB_GetUCPToOtherControlIntersectionMapping(int TemplateID,string ApplicationControlType)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine(" SELECT *  FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Mapping ").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" WHERE  template_id= @TemplateID ");
                SQLData.AppendLine(" AND Active_YN='Y'");
                SQLData.AppendLine("AND Application in('EQC','EQC DEAL')");
                // The query runs on the Customer database accessor, which replaces the Common one
                // fetched above. The table name carries the Common database name, so the rows are
                // still read from there.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> par = new List<IDbDataParameter>();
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
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns Login_Entity_Id of the login whose L_Id is the user id, converting the scalar to
        /// int through its text. Single quotes in the id are doubled because it sits inside a SQL
        /// literal, and a null id is searched as an empty string.
        /// </summary>
        public int GetEntityIdForUser(string UserID)
        {
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine("select Login_Entity_Id   ");
                SQLData.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Login WITH (NOLOCK)");
                SQLData.AppendLine("WHERE   L_Id = '" + (UserID ?? string.Empty).Replace("'", "''") + "'");
                // The accessor is fetched inline, so the shared oConn field is not touched by this
                // method.
                return Convert.ToInt32((PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteScalar(SQLData.ToString(), "4")).ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the code of the entity with this id (Entity_Master).
        /// </summary>
        public string GetEntityCodeFromID(int iEntityId)
        {
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                par.Add(oConn.GetINParameter("@EntityId", iEntityId.ToString(), DbType.Int32));
                DataTable dt = oConn.GetDataTable("SELECT Entity_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH (NOLOCK) WHERE Entity_Id = @EntityId", par.ToArray());
                // When no Entity_Master row has the id, the result is an empty string rather than
                // null.
                return dt.Rows.Count > 0 ? dt.Rows[0]["Entity_Code"].ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

            /// <summary>
            /// Reads the current values of one deal row of a template's app table in two steps. It
            /// first takes the names of the template's Deal Entry fields whose fourth
            /// Field_Visible_YN character is Y, then reads those columns from the row whose Sr_No
            /// is iTemplateSrNo. It returns one UCPAppTablesData per column, with the old value and
            /// the value both set to the stored value, or null when no such row exists.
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
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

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
                // LIKE '___Y____%' matches values at least eight characters long whose fourth
                // character is Y, the position that DB_ReadCustomTabDetails reads as Visibility.
                SQLData.AppendLine("AND Field_Visible_YN LIKE '___Y____%'");
                SQLData.AppendLine("and Index_CoOrdinates='Deal Entry'");
                // Sorting by field name fixes the order of the column list built below, and that
                // list in turn sets the order of the metadata rows used for the type lookup.
                SQLData.AppendLine(" Order by Field_Name ");
                dtUDFMetaData = oConn.GetDataTable(SQLData.ToString());

                string strFields = "";

                // Joins the trimmed field names with commas, so A, B and C give A,B,C, and the
                // last comma is removed below.
                for (int j = 0; j <= dtUDFMetaData.Rows.Count - 1; j++)
                {
                    strFields = strFields + dtUDFMetaData.Rows[j]["Field_Name"].ToString().Trim() + ",";
                }

                if (strFields != "")
                {
                    strFields = strFields.Remove(strFields.Length - 1);
                }

                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT " + strFields);
                // The table is the template code under the UCPAppUserName schema, e.g.
                // Common.PelroRioApp.[CODE]. The field names go into the column list as stored in
                // the metadata.
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + QuoteIdentifier(sTemplateCode) + " WITH (NOLOCK) WHERE Sr_No =" + iTemplateSrNo);

                dtout = oConn.GetDataTable(SQLData.ToString());
                if (dtout.Rows.Count > 0)
                {
                    // These four columns are dropped whenever the result contains them, so they
                    // never become UCPAppTablesData items.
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
                    // The array grows by one for each remaining column. The type of column i is
                    // read from metadata row i, which pairs them correctly as long as the columns
                    // keep the metadata order.
                    for (i = 0; i <= dtout.Columns.Count - 1; i++)
                    {
                        Array.Resize(ref UCPAppData, i + 1);
                        UCPAppData[i] = new UCPAppTablesData();
                        UCPAppData[i].Template_Code = sTemplateCode;
                        UCPAppData[i].Template_ID = iTemplateId;
                        UCPAppData[i].Field_Name = dtout.Columns[i].ColumnName;

                        if (dtUDFMetaData.Rows[i]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" || dtUDFMetaData.Rows[i]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                        {
                            // A date or datetime field whose stored value formats to an empty
                            // string through Core_Date.PelroRioDate gets today's date instead, in
                            // both the old value and the value.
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
        /// Returns the parameters of the named procedure or function, each with its name, whether
        /// it is an output parameter and its type name, from the database that sDBname selects.
        /// CUSTOMER, DCD, DEFINITION, PelroRio COMMON and RATES pick those databases, and any other
        /// value, null included, falls back to the Common database.
        /// </summary>
        internal DataTable DB_Get_FunctionName_ProtoType(string sFunctionName, string sDBname)
        {
            try
            {
                
                switch (sDBname)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PelroRio COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQLData.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQLData.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                SQLData.AppendLine(" WHERE obj.name = @FunctionName");
                // The condition on PAR.name drops the unnamed row that SQL Server keeps for a
                // function's return value, so only the real parameters remain.
                SQLData.AppendLine(" AND PAR.name <> ''");

                // sys.objects is read in the database of the chosen accessor, so only objects in
                // that database are found.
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
        /// Runs a stored procedure by name with the comma-separated values of sParameters and
        /// returns the outcome as DataTable XML text. It reads the procedure's parameters with the
        /// same catalog query as DB_Get_FunctionName_ProtoType and pairs the i-th value with the
        /// i-th parameter row, so the values must be listed in that order.
        /// </summary>
        internal string DB_ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters)
        {
            DataTable dt;
            DataTable Finaldt = new DataTable("DUMMY");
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
                // The Common accessor fetched first is replaced by the one that sDBname selects,
                // with the same cases as DB_Get_FunctionName_ProtoType.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                switch (sDBname)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PelroRio COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }

                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQLData.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQLData.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                SQLData.AppendLine(" WHERE obj.name = @FunctionName");
                SQLData.AppendLine(" AND PAR.name <> ''");

                dt = oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@FunctionName", sFunctionName ?? string.Empty, DbType.String) });


                // par has one slot per procedure parameter. A slot stays null when there are fewer
                // values than parameters, or when the parameter's type is not one handled below.
                par = new IDbDataParameter[dt.Rows.Count];
                // Split returns at least one item, so an empty sParameters yields one empty value
                // and the length check holds.
                ToSplit = sParameters.Split(',');
                if (ToSplit.Length > 0)
                {
                    for (i = 0; i <= ToSplit.Length - 1; i++)
                    {
                        strDirection = dt.Rows[i]["Name"].ToString();
                        // An output parameter is created as a string parameter of size 500,
                        // whatever its declared type.
                        if (dt.Rows[i]["is_output"].ToString().ToUpper() == "TRUE")
                        {
                            // blnExecute is reassigned for every value, so after the loop it only
                            // tells whether the parameter of the last value is an output
                            // parameter, and that choice picks the execution path below.
                            blnExecute = true;
                            par[i] = oConn.GetOUTParameter(strDirection, 500, DbType.String);
                        }
                        else
                        {
                            blnExecute = false;
                            // Single quotes are stripped from each input value. Varchar and
                            // nvarchar values go as strings, bigint and int as Int64 and float as
                            // a string, while any other type leaves the slot null. For example
                            // 'ABC',12 against @Code varchar and @Id int sends ABC and 12.
                            sDataType = dt.Rows[i]["DATATYPE"].ToString().ToUpper();
                            switch (sDataType)
                            {
                                case ("VARCHAR"):
                                case ("NVARCHAR"):
                                    par[i] = oConn.GetINParameter(strDirection, ToSplit[i].Replace("'", ""), DbType.String);
                                    break;
                                case ("BIGINT"):
                                case ("INT"):
                                    par[i] = oConn.GetINParameter(strDirection, ToSplit[i].Replace("'", ""), DbType.Int64);
                                    break;
                                case ("FLOAT"):
                                    par[i] = oConn.GetINParameter(strDirection, ToSplit[i].Replace("'", ""), DbType.String);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                oConn.ExecuteSQL("SET ARITHABORT ON");

                // When that last parameter is an output one, ExecuteStoredProc runs the procedure,
                // and on success a one-column, one-row table is built. If it reports failure,
                // Finaldt stays the empty DUMMY table. Otherwise the procedure's result set
                // replaces Finaldt.
                if (blnExecute == true)
                {
                    if (oConn.ExecuteStoredProc(sFunctionName, par))
                    {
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
                // DataTable.WriteXml writes the table's rows as XML into the StringWriter, whose
                // text is returned.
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
        /// Returns every column of the app-table row whose SR_No is iTemplateSrNo, from the
        /// template code's table under the UCPAppUserName schema, or PelroRioApp when that setting
        /// is empty.
        /// </summary>
        public DataTable DB_GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, long sEntityID)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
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
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("Select UBB_UDF_Parent,UBB.UBB_UDF_Pointer,UBB.UBB_Field_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks UBB with(nolock) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ");
                SQLData.AppendLine("ON UBB.UBB_Parent_Template_Id=TM.Template_id");
                SQLData.AppendLine("where UBB_Parent_Template_Id =" + iParentTemplateId + "  And UBB_BB_Template_Id = " + iChildTemplateId);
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

        /// <summary>
        /// Returns the note's RecepieFlag text, or NNNNNNNNNN when the column is null.
        /// </summary>
        public string DB_GetRecipeFlag(int iNoteMasterId)
        {
            string strFlag = string.Empty;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT ISNULL(RecepieFlag,'NNNNNNNNNN')AS RecipeFlag");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_master WITH(NOLOCK)");
                SQLData.AppendLine("WHERE Note_Master_Id = '" + iNoteMasterId + "'");
                strFlag = (oConn.ExecuteScalar(SQLData.ToString(), strFlag)).ToString();
                return strFlag;
            }
            catch (Exception ex)
            {
                throw (ex);
            }


        }

        /// <summary>
        /// Resets the note's RecepieFlag to NNNNNNNNNN, the same text that DB_GetRecipeFlag returns
        /// for a null flag, and returns the accessor's ExecuteSQL result.
        /// </summary>
        public bool DB_UpdateRecipeFlagAfterChildCreation(int iNoteMasterId)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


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

        /// <summary>
        /// Sets Price_Updated_YN to Y. The statement has no WHERE clause, so it applies to every
        /// note_Master row.
        /// </summary>
        public bool DB_UpdatePricingFlag()
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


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

        /// <summary>
        /// Returns the static access matrix rows for a login, a user group and an entity, with the
        /// button flag strings turned into TRUE or FALSE columns and the default selections.
        /// </summary>
        internal DataTable DB_GetStaticAccessMatrixData(string UserGroup, string LoginID, string EntityID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                // Each of the four characters of USAM_ButtonVisiblity gives one button's
                // visibility: N gives FALSE, and Y or anything else, including a missing character
                // or a null column, gives TRUE.
                SQLData.AppendLine("SELECT CASE SUBSTRING(USAM_ButtonVisiblity, 1, 1) WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [DraftVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonVisiblity, 2, 1)  WHEN 'Y' THEN 'TRUE' WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SaveVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonVisiblity, 3, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [RepriceVisibility]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonVisiblity, 4, 1)  WHEN 'Y' THEN 'TRUE'  WHEN 'N' THEN 'FALSE' ELSE 'TRUE' END [SimulationVisibility]");
                // USAM_ButtonReadOnly is read the other way round: N gives TRUE, and Y or anything
                // else gives FALSE. So YNYY yields Draft FALSE, Save TRUE, Reprice FALSE and
                // Simulation FALSE.
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 1, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [DraftReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 2, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [SaveReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 3, 1)  WHEN 'N' THEN 'TRUE'  WHEN 'Y' THEN 'FALSE'  ELSE 'FALSE' END [RepriceReadOnly]");
                SQLData.AppendLine(",CASE SUBSTRING(USAM_ButtonReadOnly, 4, 1)  WHEN 'N' THEN 'TRUE' WHEN 'Y' THEN 'FALSE' ELSE 'FALSE' END [SimulationReadOnly]  ");
                SQLData.AppendLine(",USAM_ButtonDraftCaption,USAM_ButtonSaveCaption,USAM_ButtonRepriceCaption,USAM_ButtonSimulationCaption");
                SQLData.AppendLine(",USAM_DraftButtonColor,USAM_SaveButtonColor,USAM_RepriceButtonColor,USAM_SimulationButtonColor,usam_hedgingTypeVisiblity");
                // An empty label text becomes Module, Asset Class or Product. A null label does
                // not match WHEN '' and stays null.
                SQLData.AppendLine(",CASE USAM_LabelModuleText WHEN '' THEN 'Module' else USAM_LabelModuleText END [USAM_LabelModuleText]");                
                SQLData.AppendLine(",CASE USAM_LabelAssetText WHEN '' THEN 'Asset Class' else USAM_LabelAssetText END [USAM_LabelAssetText]");
                SQLData.AppendLine(",CASE USAM_LabelProductText WHEN '' THEN 'Product' else USAM_LabelProductText END [USAM_LabelProductText]");
                SQLData.AppendLine(",USAM_DefaultModule,USAM_DefaultScheme,USAM_DefaultTemplate,USAM_DefaultHedgingType");
                SQLData.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ");
                // The login's row comes first, then the user group's, then the entity's.
                SQLData.AppendLine("WHERE (USAM_Type = 'Login' AND USAM_Target_Value = @LoginID) OR (USAM_Type = 'User Group' AND USAM_Target_Value = @UserGroup) OR (USAM_Type = 'Entity' AND USAM_Target_Value = @EntityID)");
                SQLData.AppendLine("ORDER BY CASE USAM_Type WHEN 'Login' THEN 1 WHEN 'User Group' THEN 2 ELSE 3 END");
                // UserGroup is passed as given, while LoginID and EntityID have null replaced by
                // an empty string.
                par.Add(oConn.GetINParameter("@UserGroup", UserGroup, DbType.String));
                par.Add(oConn.GetINParameter("@LoginID", LoginID ?? string.Empty, DbType.String));
                par.Add(oConn.GetINParameter("@EntityID", EntityID ?? string.Empty, DbType.String));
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
        /// Returns the child template id of an active Order recipe of the parent template, or 0
        /// when there is none. With several matches the first row returned is used, as the query
        /// has no ORDER BY.
        /// </summary>
        public int DB_GetRecipeMappingForOrderMode(int parentTemplateID)
        {
            DataTable dtRes = null;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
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

        /// <summary>
        /// Returns the distinct active building-block rows of the parent template for one field
        /// type and UBB_Mode, each with the child template's code from Template_Master.
        /// </summary>
        public DataTable DB_GetChildTemplates(int iTemplateId, string sFieldType, string sROHMode, string sRecipeType, string sDealSavingMode, string sWFButton)
        {
            List<IDbDataParameter> par = new List<IDbDataParameter>();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQLData.AppendLine("SELECT distinct(UBB_Child_Template_Count),UBB.UBB_Scheme_Id,UBB_BB_Template_Id,UBB_Action_Class,UBB_Rule_Level,UBB_Recipe_Type,UBB_ID,TM.Template_code");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Building_Blocks UBB with(nolock)");
                SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) on TM.Template_id=UBB_BB_Template_Id");
                SQLData.AppendLine("where  UBB_Parent_Template_Id = '" + iTemplateId + "' AND UBB_Field_Type=@FieldType and UBB_Mode=@ROHMode AND UBB_Active_YN = 'Y' ");
                par.Add(oConn.GetINParameter("@FieldType", sFieldType ?? string.Empty, DbType.String));
                // An empty recipe type, deal saving mode or workflow button does not filter.
                SQLData.AppendLine("AND (@RecipeType = '' OR UBB_Recipe_Type = @RecipeType) AND (@DealSavingMode = '' OR UBB_DealSavingMode = @DealSavingMode) AND (@WFButton = '' OR UBB_WFLButton = @WFButton)");
                // Null arguments are sent as empty strings, so a null recipe type, deal saving
                // mode or workflow button also matches every row.
                par.Add(oConn.GetINParameter("@ROHMode", sROHMode ?? string.Empty, DbType.String));
                par.Add(oConn.GetINParameter("@RecipeType", sRecipeType ?? string.Empty, DbType.String));
                par.Add(oConn.GetINParameter("@DealSavingMode", sDealSavingMode ?? string.Empty, DbType.String));
                par.Add(oConn.GetINParameter("@WFButton", sWFButton ?? string.Empty, DbType.String));

                return oConn.GetDataTable(SQLData.ToString(), par.ToArray<IDbDataParameter>());
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Returns the token instance ID of the deal workflow that the note is currently queued in,
        /// or 0 when none is found. Only the first row is used if several match; fetchLatest puts
        /// the latest token first.
        /// </summary>
        public int DB_TokenIDForDirectWFL(int noteMasterID, bool fetchLatest)
        {
            DataTable dtWFL = null;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The joins lead from the note to the workflow type mapped to its template for
                // hedging type DEAL, then to that type's queues, and then to the note's token
                // instances whose current queue is one of them.
                SQLData.AppendLine(" SELECT TI_ID ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK)");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map M  WITH(NOLOCK) ON NM.Template_ID = M.WT_Template_ID ");
                SQLData.AppendLine(" AND M.WT_Hedging_Type = 'DEAL' ");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  WITH(NOLOCK) ON QM_Workflow_Type_ID = M.WT_Workflow_Type_ID ");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  WITH(NOLOCK) ON TI_Linked_Trade_ID = Note_Master_Id ");
                SQLData.AppendLine(" AND QI_ID_Current = QM_ID ");
                SQLData.AppendLine(" WHERE 1 = 1 ");
                SQLData.AppendLine(" AND Note_Master_Id = " + noteMasterID.ToString() + " ");
                // Without fetchLatest the rows come in no stated order, so when several match,
                // which token is returned is not fixed.
                if (fetchLatest) SQLData.AppendLine(" ORDER BY TI_ID DESC ");

                dtWFL = oConn.GetDataTable(SQLData.ToString());
                if (dtWFL.Rows.Count > 0)
                {
                    return Convert.ToInt32(dtWFL.Rows[0][0]);
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns the stored payoff file of a template into a PDF and returns the PDF's path. The
        /// bytes are written to a temporary .txt, each text line goes into a .docx, and Word
        /// converts that .docx to PDF. SaveAsPdf deletes the .docx and finally deletes the .txt, so
        /// of the three files only the PDF stays in DOCGEN_TEMP_PATH.
        /// </summary>
        internal string GeneratePayOfFile(int Template_ID, int iEntityID)
        {
            string strTXTFile = string.Empty;
            string strDocPath = string.Empty;
            string strPDFPath = string.Empty;
            try
            {
                strTXTFile = WriteByteToImage(Template_ID, iEntityID);

                string strOutPutFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", iEntityID, "");

                // File names follow UcpPayOf_, then the template id, the date as ddMMMyyyy, an
                // underscore and the time as HHmmssffff. The .docx and .pdf times are read
                // separately, so the two names need not match.
                strDocPath = strOutPutFilePath + "\\UcpPayOf_" + Convert.ToString(Template_ID) + DateTime.Now.ToString("ddMMMyyyy") + "_" + DateTime.Now.ToString("HHmmssffff") + ".docx";

                // WordprocessingDocument.Create starts a new package at strDocPath, and disposing
                // it at the end of the using block writes it out before SaveAsPdf opens the file.
                using (WordprocessingDocument wd = WordprocessingDocument.Create(strDocPath, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    MainDocumentPart mainPart = wd.AddMainDocumentPart();

                    mainPart.Document = new DocumentFormat.OpenXml.Wordprocessing.Document();

                    Body body = mainPart.Document.AppendChild(new Body());

                    // All lines go into one run, each followed by a Break, so the document has a
                    // single paragraph with one line per text line. Preserve keeps leading and
                    // trailing spaces.
                    Run run = new Run();

                    foreach (string line in File.ReadAllLines(strTXTFile))
                    {
                        DocumentFormat.OpenXml.Wordprocessing.Text objText = new DocumentFormat.OpenXml.Wordprocessing.Text(line);
                        objText.Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve;
                        run.AppendChild(objText);
                        run.AppendChild(new DocumentFormat.OpenXml.Wordprocessing.Break());
                    }

                    body.AppendChild(new Paragraph(run));

                    mainPart.Document.Save();
                }

                strPDFPath = strOutPutFilePath + "\\UcpPayOf_" + Convert.ToString(Template_ID) + DateTime.Now.ToString("ddMMMyyyy") + "_" + DateTime.Now.ToString("HHmmssffff") + ".pdf";

                SaveAsPdf(strDocPath, strPDFPath);

                return strPDFPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The .txt is deleted here whether the conversion succeeded or threw.
                File.Delete(strTXTFile);
            }
        }

        /// <summary>
        /// Returns the fields of the template whose ninth Field_Visible_YN character is Y, with
        /// their InterFace_Link. The local SQLData hides the shared field, so this method leaves
        /// that field as it was.
        /// </summary>
        public DataTable GetInterfaceLinkFieldName(int Template_ID)
        {
            StringBuilder SQLData = null;
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT Field_Name AS Field_Name ,InterFace_Link   ");
                SQLData.AppendLine(" FROM [" + PELRORIO_DBN.Instance().CommonDBName + "]..[udf_meta_data]");
                SQLData.AppendLine(" WHERE Template_ID='" + Convert.ToString(Template_ID) + "' ");
                SQLData.AppendLine(" AND SUBSTRING(Field_Visible_YN, 9, 1) = 'Y' ");

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For a template of hedging type UDF, whose deals stand in the template's UDF table: the
        /// Sr_No of the latest row whose interface link fields hold these values, or 0. As in
        /// DB_IsMigrationAmendMode, the last field/value pair is not a filter.
        /// </summary>
        internal long DB_IsMigrationAmendModeinUDF(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
            try
            {
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }
                SQLData.AppendLine("SELECT TOP 1 APP.Sr_No FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + QuoteSqlName(Template_Code) + " APP WITH(NOLOCK) WHERE ");
                // Each field but the last adds APP.[field] = @ValueN AND, with its value as a
                // parameter, and 1 = 1 closes the chain. FieldName A,B,C with Values 1,2,3 gives
                // APP.[A] = @Value0 AND APP.[B] = @Value1 AND 1 = 1. With one name or none, only 1
                // = 1 remains, and the table's latest row is returned.
                for (int i = 0; i < FieldName.Length - 1; i++)
                {
                    SQLData.AppendLine("APP." + QuoteSqlName(FieldName[i]) + " = @Value" + i.ToString() + " AND ");
                    lstParam.Add(oConn.GetINParameter("@Value" + i.ToString(), Values[i] ?? string.Empty, DbType.String));
                }
                SQLData.AppendLine("  1 = 1 Order by APP.Sr_No DESC ");
                DataTable dtValue = oConn.GetDataTable(SQLData.ToString(), lstParam.ToArray());
                // Sr_No goes through Convert.ToInt64, so any integer column type is accepted.
                return dtValue.Rows.Count > 0 ? Convert.ToInt64(dtValue.Rows[0]["Sr_No"]) : 0;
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
        /// Returns the Note_Master_Id of the latest note whose app-table row, joined on template id
        /// and Sr_No, holds the given values, or 0. As in DB_IsMigrationAmendModeinUDF, the last
        /// field/value pair is not a filter, and 1 = 1 closes the chain of conditions.
        /// </summary>
        internal long DB_IsMigrationAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
            DataTable dtValue = null;
            try
            {
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }

                // The table is taken from the template code under the configured application
                // schema, e.g. Common.PelroRioApp.[CODE]. The schema name itself is not quoted.
                SQLData.AppendLine("SELECT TOP 1 NM.Note_Master_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username)
                       .Append("." + QuoteSqlName(Template_Code) + " APP WITH(NOLOCK) JOIN ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK) on APP.Template_ID = NM.Template_ID ");
                SQLData.AppendLine("and APP.Sr_No = nm.Template_Sr_No ");
                SQLData.AppendLine("WHERE ");

                for (int i = 0; i < FieldName.Length-1; i++)
                {

                    // A PAYMENTMODE field is not compared itself. Its value, trimmed and
                    // upper-cased, picks an Investment_Type literal: CPFOA 1, CPFSA 2, ASPOA 3,
                    // ASPSA 4, SRS 5, CASH DIRECT 6, and CASH or CASH NOM 7. No parameter is added
                    // for it, any other payment mode adds no condition, and the value must not be
                    // null.
                    if (FieldName[i].Trim().ToUpper() == "PAYMENTMODE")
                    {
                        if (Values[i].Trim().ToUpper() == "CPFOA")
                        {
                            SQLData.AppendLine(" APP.Investment_Type = '1' AND ");
                        }
                        else if (Values[i].Trim().ToUpper() == "CPFSA")
                        {
                            SQLData.AppendLine(" APP.Investment_Type = '2' AND ");

                        }
                        else if (Values[i].Trim().ToUpper() == "ASPOA")
                        {
                            SQLData.AppendLine(" APP.Investment_Type = '3' AND ");

                        }
                        else if (Values[i].Trim().ToUpper() == "ASPSA")
                        {
                            SQLData.AppendLine(" APP.Investment_Type = '4' AND ");
                        }
                        else if (Values[i].Trim().ToUpper() == "SRS")
                        {
                            SQLData.AppendLine(" APP.Investment_Type = '5' AND ");
                        }
                        else if (Values[i].Trim().ToUpper() == "CASH DIRECT")
                        {
                            SQLData.AppendLine(" APP.Investment_Type = '6' AND ");

                        }
                        else if (Values[i].Trim().ToUpper() == "CASH" || Values[i].Trim().ToUpper() == "CASH NOM")
                        {
                            SQLData.AppendLine(" APP.Investment_Type = '7' AND ");
                        }
                    }
                    else
                    {
                        // Parameter numbers follow the array index, so a PAYMENTMODE entry leaves
                        // a gap. ISIN, PaymentMode=CASH, Ccy, X gives APP.[ISIN] = @Value0 AND
                        // APP.Investment_Type = '7' AND APP.[Ccy] = @Value2 AND 1 = 1.
                        SQLData.AppendLine("APP." + QuoteSqlName(FieldName[i]) + "  = @Value" + i.ToString() + " AND ");
                        lstParam.Add(oConn.GetINParameter("@Value" + i.ToString(), Values[i] ?? string.Empty, DbType.String));
                    }
                }
                SQLData.AppendLine("  1 = 1");

                SQLData.AppendLine("  Order by NM.NOTE_MASTER_ID DESC ");


                dtValue = oConn.GetDataTable(SQLData.ToString(), lstParam.ToArray());

                if (dtValue.Rows.Count > 0)
                {
                    // The cast unboxes the value directly, so Note_Master_Id has to come back as a
                    // bigint; any other column type raises InvalidCastException.
                    return (long)dtValue.Rows[0]["Note_Master_ID"];
                }
                else
                {
                    return 0;
                }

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
        /// Writes the template's payoff bytes to a new .txt under DOCGEN_TEMP_PATH and returns the
        /// file's full path. FileMode.CreateNew throws IOException if the file already exists, and
        /// the ten-thousandths of a second in the name make such a clash unlikely.
        /// </summary>
        private string WriteByteToImage(int Template_ID, int iEntityId)
        {
            string RetValue = string.Empty;
            try
            {
                string strOutPutFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", iEntityId, "");
                string strWriteImagePath = strOutPutFilePath + "\\UcpPayOf_" + Convert.ToString(Template_ID) + DateTime.Now.ToString("ddMMMyyyy") + "_" + DateTime.Now.ToString("HHmmssffff") + ".txt";
                byte[] bImgByte = GetUCPPayOfImage(Template_ID);
                FileStream fs = new FileStream(strWriteImagePath, FileMode.CreateNew, FileAccess.Write);
                fs.Write(bImgByte, 0, bImgByte.Length);
                fs.Flush();
                fs.Close();
                return fs.Name;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns File_Image of UCP_PAYOFF_FILES for the template as a byte array. It uses a local
        /// SQLData and an inline accessor, so the shared fields are left as they were.
        /// </summary>
        private byte[] GetUCPPayOfImage(int Template_ID)
        {
            StringBuilder SQLData = null;
            byte[] Image;
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT [File_Image] ");
                SQLData.AppendLine(" FROM [" + PELRORIO_DBN.Instance().CommonDBName + "]..[UCP_PAYOFF_FILES]");
                SQLData.AppendLine(" WHERE Template_ID='" + Convert.ToString(Template_ID) + "' ");

                Image = (byte[])PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteScalar(SQLData.ToString(), "");
                return Image;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the .docx in a hidden Word instance through late-bound COM and saves the active
        /// document to the PDF path. In finally it quits Word with SaveChanges false and deletes
        /// the .docx, whether or not the save worked.
        /// </summary>
        private void SaveAsPdf(string DocXFilePath, string PdfFilePath)
        {
            dynamic wordApplication = null;
            dynamic wordDocuments = null;
            object missing = null;
            object format = false;
            try
            {
                wordApplication = CreateWordObject();
                wordDocuments = wordApplication.Documents.Open(ref DocXFilePath);
                wordApplication.Visible = false;
                wordApplication.ActiveDocument.SaveAs(PdfFilePath.ToString(), 17);
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (wordApplication != null)
                {
                    wordApplication.Quit(ref format, ref missing, ref missing);
                    wordApplication = null;
                }
                if (wordDocuments != null)
                {
                    wordDocuments = null;
                }
                File.Delete(DocXFilePath);
            }
        }

        /// <summary>
        /// Creates Word through its ProgID, so Word has to be installed and registered on the
        /// machine. When it is not, GetTypeFromProgID returns null, CreateInstance throws, and the
        /// error is rethrown as an Exception that carries the original text.
        /// </summary>
        private object CreateWordObject()
        {
            Type WordType = null;
            try
            {
                WordType = Type.GetTypeFromProgID("Word.Application");
                object WordObject = Activator.CreateInstance(WordType);
                return WordObject;
            }
            catch (Exception ex)
            {
                throw new Exception("Error While Creating Word Object : Error :" + ex.ToString());
            }
        }

        /// <summary>
        /// Trims the name, wraps it in square brackets and doubles any closing bracket, so " AB]C "
        /// becomes [AB]]C]. Unlike QuoteIdentifier, it needs a non-null name.
        /// </summary>
        private static string QuoteSqlName(string name)
        {
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }
    }
}
