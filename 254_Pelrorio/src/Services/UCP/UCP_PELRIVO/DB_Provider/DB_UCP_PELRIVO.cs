/*
 * Reads a template's field metadata and rules from the common database and renders them as
 * indented, YAML-style text, keyed by a note master ID. Every query finds the template through a
 * NOTE_MASTER subquery on NOTE_MASTER_ID, so an ID with no note row matches no metadata or rule
 * rows. DB_Get_MetaData_Fields writes the inputs section and the actions heading,
 * DB_Get_PELRIVO_Rule writes the action lines, and DB_Get_Template_Name returns one scalar. The
 * SQLData and oConn fields are reassigned on every call, so one instance must not serve
 * overlapping calls.
 */
using System;
using System.Data;
using System.Text;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCP.UCP_PELRIVO.DB_Provider
{
    public class DB_UCP_PELRIVO
    {
        /// <summary>
        /// Shared query builder; each method replaces it before appending, and DB_Get_PELRIVO_Rule
        /// replaces it again before every inner query.
        /// </summary>
        StringBuilder SQLData;
        /// <summary>
        /// Set from the factory at the start of every public method; only DB_Get_PELRIVO_Rule
        /// clears it afterwards, in its finally block.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Writes one block per UDF_META_DATA row. A row (RATE, Decimal, empty) gives ' - RATE:',
        /// then '    - Datatype: Decimal', then a Value line holding two single quotes. The output
        /// always ends with a bare '- Actions:' line, even when no rows match.
        /// </summary>
        public string DB_Get_MetaData_Fields(int NoteMasterID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string FieldName, FieldDataType, FieldDefaultValue;

                DataTable dt = new DataTable();
                SQLData = new StringBuilder();
                StringBuilder Data = new StringBuilder();

                // Keeps only the named fields of the note's template whose Index_Coordinates is
                // exactly 'Deal Entry' and whose Active_YN is 'Y' or NULL.
                SQLData.Append("SELECT FIELD_NAME, FIELD_PelroRio_TYPE, FIELD_DEFAULT_VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH(NOLOCK) ");
                SQLData.Append("WHERE TEMPLATE_ID = ");
                SQLData.Append("(SELECT TEMPLATE_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE NOTE_MASTER_ID = " + NoteMasterID.ToString());
                SQLData.Append(") ");
                SQLData.Append("AND Field_Name <> '' ");
                SQLData.Append("AND Index_Coordinates = 'Deal Entry'");
                SQLData.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");

                dt = oConn.GetDataTable(SQLData.ToString());

                Data.AppendLine("- Inputs:");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Positions follow the SELECT order (0 name, 1 type, 2 default), and a NULL
                    // column reads as an empty string.
                    FieldName = dt.Rows[i].ItemArray[0].ToString();
                    FieldDataType = dt.Rows[i].ItemArray[1].ToString();
                    FieldDefaultValue = dt.Rows[i].ItemArray[2].ToString();

                    // An empty or NULL default becomes two single quotes, so the Value line never
                    // ends bare.
                    if (FieldDefaultValue == "")
                    {
                        FieldDefaultValue = "''";
                    }

                    Data.AppendLine(" - " + FieldName + ":");
                    Data.AppendLine("    - Datatype: " + FieldDataType);
                    // Replacing Environment.NewLine keeps a multi-line default on its one Value
                    // line; only that exact sequence is replaced.
                    Data.AppendLine("    - Value: " + (FieldDefaultValue).Replace(Environment.NewLine, " "));
                }

                Data.AppendLine("- Actions:");

                return Data.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Backslashes are doubled first so that the backslashes added before double quotes are not
        /// doubled again, and single quotes are doubled for the surrounding quote wrapper. For
        /// example, He said "O'K" becomes He said \"O''K\", and a\b becomes a\\b.
        /// </summary>
        private static string EscapeCommentValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "''");
        }

        /// <summary>
        /// Returns the TEMPLATE_NAME of the note's template, counting only templates whose
        /// ActiveYN_Flag is 'Y' or NULL.
        /// </summary>
        public string DB_Get_Template_Name(int NoteMasterID)
        {
            string val = "";

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.Append("SELECT TEMPLATE_NAME FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE TEMPLATE_ID = ");
                SQLData.Append("(SELECT TEMPLATE_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE NOTE_MASTER_ID = " + NoteMasterID.ToString());
                SQLData.Append(") AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");


                val = oConn.ExecuteScalar(SQLData.ToString(), "").ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return val;
        }

        /// <summary>
        /// Writes one '  - &lt;FREQUENCY&gt; Actions:' heading for each distinct frequency among
        /// the template's active rules. Under it, each rule gets a Comment line plus either an
        /// IF/ELSEIF/ELSE chain from its Rule_Details_Source rows or a single action line. The
        /// result is an empty string when the template has no active rules.
        /// </summary>
        public string DB_Get_PELRIVO_Rule(int NoteMasterID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                string RM_ID, RM_Action_Class, RM_Formula;
                
                string Comment, IFStmt;
                
                StringBuilder page_Content = null;

                DataTable dt_Freq = new DataTable();
                DataTable dt = new DataTable();
                DataTable dt1 = new DataTable();

                page_Content = new StringBuilder();

                dt_Freq = new DataTable("YAML_Freq_Data");
                dt = new DataTable("YAML_RM_Data");
                dt1 = new DataTable("YAML_RD_Data");

                SQLData.AppendLine("SELECT RM_Frequency AS Frequency FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source WITH(NOLOCK) ");
                SQLData.AppendLine("WHERE RM_Active_YN='Y' AND RM_Template_ID = ");
                SQLData.AppendLine("(SELECT TEMPLATE_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(NOLOCK) WHERE Note_Master_Id = " + NoteMasterID.ToString() + ") ");
                // Headings are ordered by the earliest RM_Seq_No in each frequency: with Daily
                // rules at 5 and 9 and a Monthly rule at 2, Monthly comes first.
                SQLData.AppendLine("GROUP BY RM_Frequency ORDER BY MIN(RM_Seq_No)");

                dt_Freq = oConn.GetDataTable(SQLData.ToString());                

                for (int j = 0; j < dt_Freq.Rows.Count; j++)
                {
                    // RM_Action_Class first holds the frequency, which feeds the heading and the
                    // filter below. Each rule then overwrites it with its action class, and the
                    // next outer pass resets it here, so the filter query must be built before the
                    // inner loop.
                    RM_Action_Class = dt_Freq.Rows[j].ItemArray[0].ToString();
                    page_Content.AppendLine("  - " + RM_Action_Class.ToUpper() + " Actions:");
                    
                    SQLData = new StringBuilder();

                    SQLData.AppendLine("SELECT RM_ID, RM_ACTION_CLASS, RM_Formula, Override_EndDate, Override_StartDate, RM_Asset, RM_Description, RM_Frequency, RM_Misc2, ");
                    SQLData.AppendLine("RM_Payment_Type, RM_Rule_Level, RM_Scheme_Alias, User_Facing_event, RM_Seq_No ");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source WITH(NOLOCK) ");
                    SQLData.AppendLine("WHERE RM_Template_ID = ");
                    SQLData.AppendLine("(SELECT TEMPLATE_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(NOLOCK) WHERE Note_Master_Id = " + NoteMasterID.ToString() + ") ");
                    SQLData.AppendLine("AND RM_Active_YN = 'Y' ");
                    // Doubling single quotes keeps a frequency that contains an apostrophe inside
                    // the SQL string literal.
                    SQLData.AppendLine("AND RM_Frequency = '" + RM_Action_Class.Replace("'", "''") + "' ");
                    SQLData.AppendLine("ORDER BY RM_Seq_No");
                    

                    dt = oConn.GetDataTable(SQLData.ToString());

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Columns are read by position in the SELECT above: 0 to 2 drive the
                        // output lines and 3 to 12 feed the Comment.
                        RM_ID = dt.Rows[i].ItemArray[0].ToString();
                        RM_Action_Class = dt.Rows[i].ItemArray[1].ToString();
                        RM_Formula = dt.Rows[i].ItemArray[2].ToString();

                        // Builds a single-quoted JSON-like array of the rule's metadata; values
                        // are escaped for the JSON text and the single-quoted wrapper; only the
                        // description has newlines flattened.
                        Comment = "'[{\"Override_EndDate\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[3].ToString()) + "\",\"Override_StartDate\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[4].ToString()) + "\",";
                        Comment = Comment + "\"RM_ACTION_CLASS\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[1].ToString()) + "\",";
                        Comment = Comment + "\"RM_Asset\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[5].ToString()) + "\",\"RM_Description\":\"" + EscapeCommentValue((dt.Rows[i].ItemArray[6].ToString()).Replace(Environment.NewLine, " ")) + "\",";
                        Comment = Comment + "\"RM_Frequency\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[7].ToString()) + "\",\"RM_Misc2\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[8].ToString()) + "\",";
                        Comment = Comment + "\"RM_Payment_Type\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[9].ToString()) + "\",";
                        Comment = Comment + "\"RM_Rule_Level\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[10].ToString()) + "\",\"RM_Scheme_Alias\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[11].ToString()) + "\",";
                        Comment = Comment + "\"User_Facing_event\":\"" + EscapeCommentValue(dt.Rows[i].ItemArray[12].ToString()) + "\"}]'";

                        page_Content.AppendLine("    - Comment: " + Comment);

                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT RD_ID AS RD_ID,RD_SEQ_NO AS PRIORITY,RD_CONDITION_TEXT AS CONDITION,RD_FORMULA AS FORMULA ");
                        // Runs one details query per rule; RD_SEQ_NO order decides which row
                        // becomes the IF branch.
                        SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details_Source WITH(NOLOCK) WHERE RD_RM_ID = " + RM_ID + " ORDER BY RD_SEQ_NO");

                        dt1 = oConn.GetDataTable(SQLData.ToString());

                        if (dt1.Rows.Count > 0)
                        {
                            
                            for (int k = 0; k < dt1.Rows.Count; k++)
                            {
                                // Convert.ToInt32 throws on RD_SEQ_NO text that is not an Int32,
                                // such as the empty string that comes from NULL, and that ends the
                                // whole render.
                                int Priority = Convert.ToInt32(dt1.Rows[k].ItemArray[1].ToString());

                                // With details (A, f1) and (B, f2), master formula f0 and class X,
                                // the output is '    - IF A: ' then '      - X: f1', '    - ELSEIF
                                // B: ' then '      - X: f2', and finally '    - ELSE: ' then '
                                // - X: f0'.
                                if (k == 0)
                                {
                                    IFStmt = "    - IF " + dt1.Rows[k].ItemArray[2].ToString() + ": " + Environment.NewLine + 
                                        "      - " + RM_Action_Class + ": " + dt1.Rows[k].ItemArray[3].ToString();
                                    page_Content.AppendLine(IFStmt);
                                    
                                }
                                else
                                {
                                    IFStmt = "    - ELSEIF " + dt1.Rows[k].ItemArray[2].ToString() + ": " + Environment.NewLine +
                                        "      - " + RM_Action_Class + ": " + dt1.Rows[k].ItemArray[3].ToString();
                                    page_Content.AppendLine(IFStmt);
                                }
                            }

                            // The ELSE branch appears only when at least one detail exists, and it
                            // falls back to the rule's own RM_Formula.
                            IFStmt = "    - ELSE: " + Environment.NewLine + 
                                "      - " + RM_Action_Class + ": " + RM_Formula;
                            page_Content.AppendLine(IFStmt);
                        }
                        else
                        {
                            // The leading NewLine puts a blank line between the Comment line and
                            // this single action line.
                            IFStmt = Environment.NewLine + "    - " + RM_Action_Class + ": " + RM_Formula;
                            page_Content.AppendLine(IFStmt);
                        }
                    }
                }

                return page_Content.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
    }
}
