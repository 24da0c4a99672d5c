/*
 * Turns uploaded schedule rows and rule-schedule templates into output values.
 * CreateMutationScheduleContract groups sheet rows into one table per template parent code, trims
 * each table to its mapped fields, and flattens the result into MutatingSchedule records in the
 * shared oMutatingSchedule field. The Replace methods fill a template in one of two forms:
 * "label:source:suffix:format" strings, or a one-row XML table. Each source is resolved from UDF
 * rows in the app table, from RS columns of the schedule details or the imported CSV, or from a
 * bracketed formula. A formula becomes a SQL batch of float declarations plus a select;
 * CheckFormulaTerms checks it before ExecuteScalarSQL runs it.
 */
#region Using Declaration
using PelroRio.DataContracts.UCPCTL;
using PelroRio.Services.UCPCTL;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using DB_Prov = PelroRio.Services.UCP.DB_Provider;
#endregion
namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region Public Methods

        /// <summary>
        /// Builds mutation records from the uploaded sheet. It uses the template map loaded for
        /// iTemplateID and the oFieldDetails field list, and writes its result into the
        /// oMutatingSchedule field, which it also returns. The sheet must have PS_TSM_Code and
        /// PS_Fixing_Date columns, because every record reads them. Any exception is rethrown.
        /// </summary>
        public MutatingSchedule[] CreateMutationScheduleContract(DataTable dtMutationExcel)
        {
            int iCnt, iColCnt;


            DataTable tableTemplateMap = new DataTable();
            int cnt = 0;

            var dsMutateDS = new DataSet();

            try
            {
                // Each map row pairs a parent code (TSS_ParentCode) with a field name
                // (TSS_UDF_FieldName), and one parent code can appear in many rows. If the map is
                // null or empty, no tables are built and the method returns the cleared field.
                tableTemplateMap = oDBMutation.DB_GetTemplate_Schedule_SubCodes(Convert.ToInt16(iTemplateID));

                DataTable table;
                DataRow[] dr;

                if (tableTemplateMap != null && tableTemplateMap.Rows.Count > 0)
                {
                    // Groups the sheet rows by parent code, one DataSet table per code, named
                    // after the code.
                    for (int i = 0; i <= tableTemplateMap.Rows.Count - 1; i++)
                    {
                        table = new DataTable();
                        // Clone copies only the sheet's columns, so every group table starts with
                        // the full column set and no rows.
                        table = dtMutationExcel.Clone();
                        table.TableName = tableTemplateMap.Rows[i]["TSS_ParentCode"].ToString();

                        // Repeated parent codes in the map are skipped here, so each code's rows
                        // are copied once.
                        if (!dsMutateDS.Tables.Contains(tableTemplateMap.Rows[i]["TSS_ParentCode"].ToString()))
                        {
                            // The parent code is placed inside quotes in a DataTable filter, and
                            // rows are matched on PS_TSM_Code.
                            dr = dtMutationExcel.Select("PS_TSM_Code='" + tableTemplateMap.Rows[i]["TSS_ParentCode"] + "'");
                            // A table is added only when at least one sheet row carries its code,
                            // so codes with no rows leave no empty table behind.
                            if (dr != null && dr.Length > 0) { dsMutateDS.Tables.Add(table); }

                            foreach (DataRow row in dr)
                            {
                                dsMutateDS.Tables[table.TableName].Rows.Add(row.ItemArray);
                            }
                        }
                    }

                    #region "Deleting Fields from the tables those are not present in the sub rule"

                    // For each map row (P, F), column F is removed from every table except the one
                    // named P. Example: map rows (A, RATE) and (B, SPREAD), with tables A and B
                    // both holding RATE and SPREAD. The first row removes RATE from B, and the
                    // second removes SPREAD from A. Columns never named in the map, such as
                    // PS_TSM_Code and PS_Fixing_Date, are never removed.
                    for (int i = 0; i <= tableTemplateMap.Rows.Count - 1; i++)
                    {
                        for (int d = dsMutateDS.Tables.Count - 1; d >= 0; d--)
                        {
                            if (tableTemplateMap.Rows[i]["TSS_ParentCode"].ToString() == dsMutateDS.Tables[d].TableName && dsMutateDS.Tables[d].Columns.Contains(tableTemplateMap.Rows[i]["TSS_UDF_FieldName"].ToString()))
                            {
                                continue;
                            }
                            else
                            {
                                if (dsMutateDS.Tables[d].Columns.Contains(tableTemplateMap.Rows[i]["TSS_UDF_FieldName"].ToString()))
                                {
                                    dsMutateDS.Tables[d].Columns.Remove(tableTemplateMap.Rows[i]["TSS_UDF_FieldName"].ToString());
                                }
                            }
                        }
                    }

                    #endregion
                }

                // Flattening walks table by table, then column by column, then row by row. Records
                // for one column are therefore contiguous and follow the sheet's row order within
                // each parent code.
                oMutatingSchedule = null;
                iCnt = 0;
                while (iCnt <= dsMutateDS.Tables.Count - 1)
                {
                    if (dsMutateDS.Tables[iCnt] != null && dsMutateDS.Tables[iCnt].Rows.Count > 0)
                    {
                        iColCnt = 0;
                        while (iColCnt <= dsMutateDS.Tables[iCnt].Columns.Count - 1)
                        {
                            // A column produces records only if its name, upper-cased, equals a
                            // trimmed, upper-cased FieldName in oFieldDetails. Entries with a null
                            // FieldName are ignored, and unlisted columns produce nothing.
                            // Example: table A with two rows and a listed RATE column yields two
                            // records.
                            if (Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == dsMutateDS.Tables[iCnt].Columns[iColCnt].ColumnName.ToString().ToUpper()) > -1)
                            {
                                for (int i = 0; i <= dsMutateDS.Tables[iCnt].Rows.Count - 1; i++)
                                {
                                    // Records are appended to the shared oMutatingSchedule field,
                                    // starting at cnt 0. Each call starts from a cleared array.
                                    // Resizing by one per row
                                    // makes building the array quadratic for large uploads.
                                    Array.Resize(ref oMutatingSchedule, cnt + 1);
                                    oMutatingSchedule[cnt] = new PelroRio.DataContracts.UCPCTL.MutatingSchedule();
                                    // The date comes from the row's PS_Fixing_Date cell, so a
                                    // value that Convert.ToDateTime cannot read throws and aborts
                                    // the whole call.
                                    oMutatingSchedule[cnt].UML_Mutution_Date = Convert.ToDateTime(dsMutateDS.Tables[iCnt].Rows[i]["PS_Fixing_Date"]);
                                    oMutatingSchedule[cnt].UML_UDF_Field = dsMutateDS.Tables[iCnt].Columns[iColCnt].ColumnName.ToString();
                                    // The new value is the cell's text, so a DBNull cell gives an
                                    // empty string.
                                    oMutatingSchedule[cnt].UML_New_value = dsMutateDS.Tables[iCnt].Rows[i][dsMutateDS.Tables[iCnt].Columns[iColCnt].ColumnName].ToString();
                                    oMutatingSchedule[cnt].UML_PS_TSM_Code = dsMutateDS.Tables[iCnt].Rows[i]["PS_TSM_Code"].ToString();
                                    oMutatingSchedule[cnt].UML_Color_YN = "";
                                    cnt++;
                                }
                            }
                            iColCnt++;
                        }
                    }
                    iCnt++;
                }

                // If no column matched or every table was empty, Array.Resize never ran and the
                // field is still null, so the method returns null rather than an empty array.
                return oMutatingSchedule;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region INPUTCSV

        /// <summary>
        /// Rebuilds a semicolon-separated message format with resolved values. Each entry has the
        /// form "label:source:suffix:format" and is output as "label:value:suffix;". When the
        /// source is empty, only "label:" is written before the suffix. When the suffix is empty,
        /// the entry ends without the suffix or the trailing ';'. ID selects the row of dtdetails
        /// used for RS sources.
        /// </summary>
        private string ReplaceINPUTCSVDataOfRuleSchedule(string sRSMessageformat, DataTable dtAppTableData, int ID, DataTable dtdetails
                                                        )
        {
            string[] arryRSMessageformat;
            string[] arrysRSMessageformat;
            string sUDFField = string.Empty;
            string ssRSMessageformat = string.Empty;
            string ssssRSMessageformat = string.Empty;
            string sValue = string.Empty;
            string sformat = string.Empty;
            string sRSfield_Name = string.Empty;
            string sResultMessage = string.Empty;
            try
            {

                if (sRSMessageformat != "")
                {
                    // Empty segments, for example from a trailing ';', are skipped by the check
                    // below.
                    arryRSMessageformat = sRSMessageformat.Split(';');
                    sResultMessage = "";
                    for (int i = 0; i <= arryRSMessageformat.Length - 1; i++)
                    {
                        ssRSMessageformat = arryRSMessageformat[i].ToString();
                        if (ssRSMessageformat != "")
                        {
                            arrysRSMessageformat = ssRSMessageformat.Split(':');
                            // Only entries that split into exactly four colon parts with a
                            // non-empty label are emitted. Any other entry is dropped silently, so
                            // a value containing ':' makes its entry vanish.
                            if (arrysRSMessageformat.Length == 4 && !string.IsNullOrEmpty(arrysRSMessageformat[0]))
                            {
                                if (!string.IsNullOrEmpty(arrysRSMessageformat[0]))
                                {
                                    ssssRSMessageformat = arrysRSMessageformat[0].ToString();
                                }
                                sResultMessage = sResultMessage + ssssRSMessageformat + ":";
                                if (string.IsNullOrEmpty(arrysRSMessageformat[1]))
                                {
                                    sResultMessage = sResultMessage + "";
                                }
                                else
                                {
                                    if (ssssRSMessageformat != "" && !string.IsNullOrEmpty(arrysRSMessageformat[1]))
                                    {
                                        // A UDF source such as "UDF.RATE" is looked up by field
                                        // name in dtAppTableData. If the name is missing, the
                                        // value is empty.
                                        if (arrysRSMessageformat[1].ToString().ToUpper().StartsWith("UDF"))
                                        {
                                            sUDFField = arrysRSMessageformat[1].ToString().ToUpper().Replace("UDF.", "");
                                            DataRow[] drvAppTableData = null;
                                            drvAppTableData = dtAppTableData.Select("Field_Name='" + sUDFField + "'");
                                            if (drvAppTableData.Length > 0)
                                            {
                                                // The stored marker NULLVALUE becomes a single space
                                                // here, whereas the other lookups in this file turn
                                                // it into an empty string.
                                                if (drvAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                                                {
                                                    sValue = " ";
                                                }
                                                else
                                                {
                                                    sValue = drvAppTableData[0]["Field_Value"].ToString();

                                                    int iformat;
                                                    // An empty UDF_Format means zero decimals. A
                                                    // non-numeric format makes Convert.ToInt16 throw,
                                                    // and that exception is wrapped below.
                                                    if (drvAppTableData[0]["UDF_Format"].ToString() == "")
                                                    { iformat = 0; }
                                                    else { iformat = Convert.ToInt16(drvAppTableData[0]["UDF_Format"].ToString()); }

                                                    if (arrysRSMessageformat.Length > 3)
                                                    {
                                                        if (iformat.ToString() != "")
                                                        {
                                                            if (drvAppTableData[0]["Field_Data_Type"].ToString().ToUpper() == "AMOUNT")
                                                            {
                                                                // AMOUNT fields use the standard N format. Example:
                                                                // format 2 and value "1234.5" give "1,234.50" under
                                                                // a culture with comma grouping. double.Parse throws
                                                                // if the stored value is not numeric.
                                                                sValue = string.Format("{0:N" + iformat + "}", double.Parse(sValue));
                                                            }
                                                            else if (IsNumeric(sValue) && drvAppTableData[0]["Field_Data_Type"].ToString().ToUpper() != "AMOUNT")
                                                            {
                                                                string sdec = "";
                                                                // For other numeric fields, the custom pattern gets
                                                                // one '0' per decimal. Example: format 2 builds
                                                                // "#,##0.00", so 1234.5 becomes "1,234.50".
                                                                for (int j = 0; j < iformat; j++)
                                                                {
                                                                    sdec += "0";
                                                                }
                                                                sValue = string.Format("{0:#,##0." + sdec + "}", double.Parse(sValue));
                                                            }
                                                        }
                                                        else if (arrysRSMessageformat[3].ToString() != "")
                                                        {
                                                            iformat = Convert.ToInt16(arrysRSMessageformat[3].ToString());
                                                            sValue = string.Format("{0:#,##0." + iformat + "}", sValue);
                                                            if (drvAppTableData[0]["Field_Data_Type"].ToString().ToUpper() == "AMOUNT")
                                                            {
                                                                sValue = string.Format("{0:N" + iformat + "}", double.Parse(sValue));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                sValue = "";

                                            }

                                            sResultMessage = sResultMessage + sValue + ":";
                                        }
                                        else if (arrysRSMessageformat[1].ToString().ToUpper().StartsWith("["))
                                        {


                                            // A bracketed source is a formula such as
                                            // "[@UDF.A+@RS.B]". Each operand is declared as a SQL
                                            // float variable, and the expression is then selected.
                                            int iCntudf = 0;
                                            StringBuilder dsformula = new StringBuilder();
                                            string svalue = "";


                                            // Brackets and all spaces are stripped first, so
                                            // operand names can never contain spaces.
                                            string sFormula = arrysRSMessageformat[1].Replace("[", "").Replace("]", "").Replace(" ", "");

                                            // Distinct keeps an operand used twice from being
                                            // declared twice, which SQL would reject in one batch.
                                            string[] sarryformula = sFormula.Split(Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"), Convert.ToChar("%")).Distinct().ToArray();
                                            iCntudf = 0;

                                            for (; iCntudf <= sarryformula.Length - 1; iCntudf++)
                                            {

                                                string RSField = sarryformula[iCntudf].ToString().ToUpper().Replace("@", "").Replace("UDF.", "");
                                                svalue = "";
                                                // An RS operand takes its value from the dtdetails
                                                // row whose ID equals ID. The prefix is stripped
                                                // from the formula only when such a row exists;
                                                // otherwise the term keeps its dot and
                                                // CheckFormulaTerms rejects it.
                                                if (RSField.StartsWith("RS"))
                                                {
                                                    if (dtdetails.Rows.Count > 0)
                                                    {
                                                        for (int n = 0; n < dtdetails.Rows.Count; n++)
                                                        {
                                                            // There is no break, so if several detail rows share
                                                            // the ID, the last one wins. A non-numeric ID cell
                                                            // throws.
                                                            if (ID == Convert.ToInt32(dtdetails.Rows[n]["ID"].ToString()))
                                                            {
                                                                RSField = RSField.Replace("RS.", "");
                                                                svalue = dtdetails.Rows[n][RSField].ToString();
                                                                sFormula = sFormula.Replace("RS.", "");
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The prefix is removed from the formula only when
                                                    // the app field is found. For a missing field, the
                                                    // declared value stays empty and the "UDF." term
                                                    // stays in the formula, which then fails the term
                                                    // check.
                                                    DataRow[] drvAppTableData = null;
                                                    drvAppTableData = dtAppTableData.Select("Field_Name='" + RSField + "'");
                                                    if (drvAppTableData.Length > 0)
                                                    {
                                                        if (drvAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                                                        {
                                                            svalue = "";
                                                        }
                                                        else
                                                        {
                                                            svalue = drvAppTableData[0]["Field_Value"].ToString();
                                                        }
                                                        sFormula = sFormula.Replace("UDF.", "");
                                                    }


                                                }

                                                // The operand name is checked before it goes into
                                                // the SQL text, so names with characters other than
                                                // letters, digits or '_' throw ArgumentException.
                                                CheckFormulaTerms("@" + RSField);
                                                // Embedded quotes are doubled, so the value stays
                                                // inside its SQL string literal; SQL then converts
                                                // that text to float.
                                                dsformula = dsformula.AppendLine("Declare @" + RSField + " float ='" + svalue.Replace("'", "''") + "'");
                                            }



                                            CheckFormulaTerms(sFormula);
                                            dsformula.AppendLine("select " + sFormula);
                                            // ExecuteScalarSQL receives the whole batch of
                                            // declarations plus the select, and its string result
                                            // becomes the entry's value.
                                            sValue = ExecuteScalarSQL(dsformula.ToString());
                                            sResultMessage = sResultMessage + sValue + ":";
                                        }

                                        else if (arrysRSMessageformat[1].ToString().ToUpper().StartsWith("RS"))
                                        {
                                            // A plain RS source copies a dtdetails column for the
                                            // row matching ID, with the last match winning. It
                                            // stays empty when no row matches or the table is
                                            // empty. A missing column throws.
                                            string RSField = arrysRSMessageformat[1].ToString().ToUpper().Replace("RS.", "");
                                            sValue = "";
                                            if (dtdetails.Rows.Count > 0)
                                            {
                                                for (int k = 0; k < dtdetails.Rows.Count; k++)
                                                {
                                                    if (ID == Convert.ToInt32(dtdetails.Rows[k]["ID"].ToString()))
                                                    {
                                                        RSField = RSField.Replace("RS.", "");
                                                        sValue = dtdetails.Rows[k][RSField].ToString();
                                                    }
                                                }


                                            }
                                            sResultMessage = sResultMessage + sValue + ":";
                                        }
                                        else
                                        {
                                            // Any other source is a literal and is copied into the
                                            // value.
                                            sValue = arrysRSMessageformat[1].ToString();
                                            if (arrysRSMessageformat.Length > 3)
                                            {
                                                if (!string.IsNullOrEmpty(arrysRSMessageformat[3]))
                                                {
                                                    int iformat = Convert.ToInt16(arrysRSMessageformat[3].ToString());
                                                    sValue = string.Format("{0:#,##0." + iformat + "}", sValue);
                                                }
                                                else
                                                {
                                                    sValue = arrysRSMessageformat[1].ToString();
                                                }
                                            }
                                            sResultMessage = sResultMessage + sValue + ":";
                                        }
                                    }
                                    // The suffix part is appended, followed by ';', only when it
                                    // is non-empty.
                                    if (arrysRSMessageformat.Length > 2)
                                    {
                                        if (!string.IsNullOrEmpty(arrysRSMessageformat[2]))
                                        {
                                            sResultMessage = sResultMessage + arrysRSMessageformat[2].ToString() + ";";
                                        }
                                    }


                                }
                            }
                        }
                    }
                }
                return sResultMessage;
            }
            catch (Exception ex)
            {
                // Every failure, including format, parse and SQL errors, reaches the caller as a
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Parses sInputXML into a DataSet and works on its first table, replacing each "UDF.name"
        /// cell of the first row with that field's value from dtAppTableData. Failures are wrapped
        /// in PelroRioServiceException.
        /// </summary>
        public string CreateInputXMLFromInputCSV(string sInputCSV, string sInputXML, DataTable dtRuleSchedule, DataTable dtAppTableData
                                                 )
        {
            StringBuilder sQuery = new StringBuilder();
            string sRSMessageformat;
            string sUDF_Name;
            string sJSonString = "";
            DataTable dtinputxml = new DataTable();
            DataRow[] drAppTableData;
            StringWriter swwww = new StringWriter();
            string sResultInputCSV = string.Empty;
            try
            {
                DataSet ds = new DataSet("FDS");
                XmlTextReader xmlread = null;

                // The XmlResolver is set to null, so the reader does not fetch external resources
                // referenced by the XML.
                xmlread = new XmlTextReader(new StringReader(sInputXML.ToString()));
                xmlread.XmlResolver = null;
                ds.ReadXml(xmlread);

                // With no tables, dtinputxml stays an empty table with no columns, and the loop
                // below does nothing.
                if (ds.Tables.Count > 0)
                {
                    dtinputxml = ds.Tables[0];
                }


                for (int i = 0; i <= dtinputxml.Columns.Count - 1; i++)
                {

                    // Only the first row is examined. A table with columns but no rows makes
                    // Rows[0] throw, and that exception is wrapped below.
                    if (dtinputxml.Rows[0][i].ToString().ToUpper().StartsWith("UDF"))
                    {

                        sUDF_Name = dtinputxml.Rows[0][i].ToString().ToUpper().Replace("UDF.", "");
                        drAppTableData = null;
                        drAppTableData = dtAppTableData.Select("Field_Name='" + sUDF_Name + "'");
                        if (drAppTableData.Length > 0)
                        {
                            // Both the NULLVALUE marker and a missing field give an empty cell.
                            if (drAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                dtinputxml.Rows[0][i] = "";
                            }
                            else
                            {
                                dtinputxml.Rows[0][i] = drAppTableData[0]["Field_Value"];
                            }
                        }
                        else
                        {
                            dtinputxml.Rows[0][i] = "";

                        }
                    }


                }

                return sInputXML;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }


        }

        #endregion
        #region XMLServce1

        /// <summary>
        /// Fills a one-row XML template whose cells name their sources, taking RS values from the
        /// imported CSV pair. It returns the filled table as XML with an inline schema. Because
        /// formula results can be written back into dtAppTableData, columns are resolved left to
        /// right, and a later cell reading that UDF sees the computed value.
        /// </summary>
        private string ReplaceXMLDataOfRuleScheduleFromInputCSV(string sRSMessageformat, string sSchedule_Date, string sPre_Date, DataTable dtAppTableData, int ID, DataTable dtdetails, DataTable dtcurrency
                                                               , DataTable dtcurrencypair, DataTable dtSchedulemap, string iTemplateId, string sInputCSV, string RMDSRCInputCSV
                                                               )
        {
            StringWriter strWriter = new StringWriter();
            try
            {
                DataTable dtOutputXML = new DataTable();

                // The template must parse to at least one table with at least one row. A null
                // table or a missing row throws inside the try, and that exception is logged and
                // wrapped.
                dtOutputXML = ConvertXmStringToDt(sRSMessageformat);




                for (int i = 0; i <= dtOutputXML.Columns.Count - 1; i++)
                {

                    // The tests run in this order: "UDF", then "RS", then a formula starting with
                    // '@' or '['. A cell like "RS.X" therefore takes the RS branch even if it
                    // holds an expression. Cells matching none of the tests keep their template
                    // text.
                    if (dtOutputXML.Rows[0][i].ToString().ToUpper().StartsWith("UDF"))
                    {
                        dtOutputXML.Rows[0][i] = GetUDFValue(dtAppTableData, dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("UDF.", ""));
                    }
                    else if (dtOutputXML.Rows[0][i].ToString().ToUpper().StartsWith("RS"))
                    {
                        // RS fields are read from the positional CSV pair through
                        // GetRSValueFromImport rather than from dtdetails.
                        dtOutputXML.Rows[0][i] = GetRSValueFromImport(dtAppTableData, dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("RS.", ""), sSchedule_Date, sPre_Date,
                                                 dtdetails, ID, RMDSRCInputCSV, sInputCSV);
                    }

                    else if (dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("RS.", "").StartsWith("@") || dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("RS.", "").StartsWith("["))
                    {
                        // The whole upper-cased cell is passed on, including any "RESULT=" prefix,
                        // so the formula can store its result back into the app table.
                        dtOutputXML.Rows[0][i] = GetFormulaValuesFromImport(dtAppTableData, dtOutputXML.Rows[0][i].ToString().ToUpper()
                                                                    , sSchedule_Date, sPre_Date, dtdetails, ID, RMDSRCInputCSV, sInputCSV);

                    }

                }

                // WriteSchema puts the table schema inline, so a reader such as
                // ConvertXmStringToDt can rebuild the same columns.
                dtOutputXML.WriteXml(strWriter, XmlWriteMode.WriteSchema);

                return strWriter.ToString().ToString();

            }
            catch (Exception ex)
            {
                // The message is logged before wrapping, so the method name appears in the debug
                // log even if the caller handles the exception.
                LogExecution.debugMessage("Error occurred in ReplaceXMLDataOfRuleScheduleFromInputCSV: " + ex.Message.ToString() + ".");

                throw new PelroRioServiceException(ex);
            }
        }

        #endregion
        #region XMLService2

        /// <summary>
        /// Fills the one-row XML template the same way as the import variant, but RS cells are
        /// resolved from dtdetails through GetRSValue, and formula results are not written back to
        /// dtAppTableData.
        /// </summary>
        private string ReplaceXMLDataOfRuleSchedule1(string sRSMessageformat, string sSchedule_Date, string sPre_Date, DataTable dtAppTableData, int ID, DataTable dtdetails, DataTable dtcurrency
                                                    , DataTable dtcurrencypair, DataTable dtSchedulemap, string iTemplateId, string sInputCSV)
        {
            StringWriter strWriter = new StringWriter();
            try
            {
                DataTable dtOutputXML = new DataTable();

                dtOutputXML = ConvertXmStringToDt(sRSMessageformat);




                for (int i = 0; i <= dtOutputXML.Columns.Count - 1; i++)
                {

                    if (dtOutputXML.Rows[0][i].ToString().ToUpper().StartsWith("UDF"))
                    {
                        dtOutputXML.Rows[0][i] = GetUDFValue(dtAppTableData, dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("UDF.", ""));
                    }
                    else if (dtOutputXML.Rows[0][i].ToString().ToUpper().StartsWith("RS"))
                    {
                        // The "RS." prefix is removed here, and the remaining name must be
                        // FIXING_DATE, EFFECTIVE_DATE, SCHEDULE_ID or a dtdetails column.
                        dtOutputXML.Rows[0][i] = GetRSValue(dtAppTableData, dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("RS.", ""), sSchedule_Date, sPre_Date,
                                                 dtdetails, ID);
                    }

                    else if (dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("RS.", "").StartsWith("@") || dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("RS.", "").StartsWith("["))
                    {
                        // "RS." is stripped from the whole expression before GetFormulaValues sees
                        // it.
                        dtOutputXML.Rows[0][i] = GetFormulaValues(dtAppTableData, dtOutputXML.Rows[0][i].ToString().ToUpper().Replace("RS.", "")
                                                                    , sSchedule_Date, sPre_Date, dtdetails, ID);

                    }

                }

                dtOutputXML.WriteXml(strWriter, XmlWriteMode.WriteSchema);

                return strWriter.ToString().ToString();

            }
            catch (Exception ex)
            {
                LogExecution.debugMessage("Error occurred in ReplaceXMLDataOfRuleSchedule1: " + ex.Message.ToString() + ".");
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Both dates are parsed with Convert.ToDateTime under the current culture and written in
        /// day-month-year form with a three-letter month name and hyphens.
        /// </summary>
        private string GetRSValue(DataTable dtAppTableData, string sRSField, string sSchedule_Date, string sPre_Date, DataTable dtdetails, int ID
                                )
        {
            //Resolves FIXING_DATE and EFFECTIVE_DATE from the schedule dates; other fields come from the
            //matching row of the schedule details.


            try
            {
                string sResult = "";
                DateTime dtUDFDate;
                if (sRSField.ToUpper() == "FIXING_DATE")
                {
                    dtUDFDate = Convert.ToDateTime(sSchedule_Date);
                    return dtUDFDate.ToString("dd-MMM-yyyy");
                }
                else if (sRSField.ToUpper() == "EFFECTIVE_DATE")
                {
                    dtUDFDate = Convert.ToDateTime(sPre_Date);
                    return dtUDFDate.ToString("dd-MMM-yyyy");
                }

                else if (sRSField.ToUpper() == "SCHEDULE_ID")
                {
                    // SCHEDULE_ID always resolves to an empty string.
                    return "";
                }

                if (dtdetails.Rows.Count > 0)
                {
                    for (int i = 0; i < dtdetails.Rows.Count; i++)
                    {
                        // The first detail row whose ID equals ID supplies the column value. If no
                        // row matches, the result is empty, and a missing column throws.
                        if (ID == Convert.ToInt32(dtdetails.Rows[i]["ID"].ToString()))
                        {
                            sResult = dtdetails.Rows[i][sRSField].ToString();
                            break;
                        }

                    }

                    return sResult;
                }

                return "";
            }

            catch (Exception e)
            {

                throw e;
            }

        }

        private string FormatValue(string val, string Field, DataTable dtAppTableData, DataTable dtcurrency
                                   , DataTable dtcurrencypair, DataTable dtSchedulemap)
        {
            DataRow[] drFormat = null;
            int iformat = 0;


            try
            {
                drFormat = dtSchedulemap.Select("SM_Schedule='" + Field + "' ");
                switch (drFormat[0]["SM_Datatype"].ToString().ToUpper())
                {
                    case "AMOUNT":
                        if (IsNumeric(dtSchedulemap.Rows[0]["SM_Format"]))
                        {
                            iformat = Convert.ToInt16(drFormat[0]["SM_Format"].ToString());
                            val = string.Format("{0:#,##0." + iformat + "}", val);
                        }
                        break;
                    case "PAIRRATE":
                        break;
                    case "DATE":

                        break;
                    case "CURRENCYRATE":

                        break;
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Returns the app table's Field_Value for a field name, or an empty string for the
        /// NULLVALUE marker. When the field is missing, it returns the text "&lt;name&gt; : Field
        /// Not Found", which then appears in the filled template.
        /// </summary>
        private string GetUDFValue(DataTable dtAppTableData, string sUDFField)
        {


            try
            {

                DataRow[] drAppTableData = null;

                // Callers pass upper-cased names, so a match depends on DataTable string
                // comparison being case-insensitive, which is its default unless CaseSensitive is
                // set.
                drAppTableData = dtAppTableData.Select("Field_Name='" + sUDFField + "'");
                if (drAppTableData.Length > 0)
                {
                    if (drAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                    {
                        return "";
                    }
                    else
                    {
                        return drAppTableData[0]["Field_Value"].ToString();
                    }
                }
                else
                {
                    return sUDFField + " : Field Not Found";
                }
            }

            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// Looks up an RS field by position. Example: with sRMDSRCCSV
        /// "NOTIONAL:RS.AMT;RATE:RS.RATE" and sInputCSV "NOTIONAL:1,000,000;RATE:2.5", the field
        /// RATE matches entry 1, so the method returns "2.5".
        /// </summary>
        private string GetRSValueFromImport(DataTable dtAppTableData, string sRSField, string sSchedule_Date, string sPre_Date, DataTable dtdetails, int ID
                                            , string sRMDSRCCSV, string sInputCSV
                                            )

        {
            //Resolves FIXING_DATE and EFFECTIVE_DATE from the schedule dates; other fields are taken from
            //the imported input CSV at the position of the matching source entry.

            string[] arrsRMDSRCCSV;
            string[] arrsInputCSV;
            string[] arrsPostvalue;
            string sResult = "";
            string sRMDSRCCSVsingle = "";
            string sInputCSVsingle = "";
            try
            {
                DateTime dtUDFDate;
                if (sRSField.ToUpper() == "FIXING_DATE")
                {
                    dtUDFDate = Convert.ToDateTime(sSchedule_Date);
                    return dtUDFDate.ToString("dd-MMM-yyyy");
                }
                else if (sRSField.ToUpper() == "EFFECTIVE_DATE")
                {
                    dtUDFDate = Convert.ToDateTime(sPre_Date);
                    return dtUDFDate.ToString("dd-MMM-yyyy");
                }

                else if (sRSField.ToUpper() == "SCHEDULE_ID")
                {
                    return "";
                }

                // This quick substring test on the whole source string returns "" before any
                // splitting when the field is absent.
                if (sRMDSRCCSV.ToUpper().Contains(sRSField.ToUpper()))
                {
                    arrsRMDSRCCSV = sRMDSRCCSV.Split(';');
                    arrsInputCSV = sInputCSV.Split(';');
                    // Both lists are split on ';' and read at the same index, so they must be in
                    // the same order. An input list with fewer entries throws once the loop passes
                    // its end.
                    for (int i = 0; i <= arrsRMDSRCCSV.Length - 1; i++)
                    {

                        sRMDSRCCSVsingle = arrsRMDSRCCSV[i].ToString();
                        sInputCSVsingle = arrsInputCSV[i].ToString();
                        //Check if sRMDSRCCSV contains RS field

                        if (sRMDSRCCSVsingle.ToUpper().Contains(sRSField.ToUpper()))
                        {
                            arrsRMDSRCCSV = sRMDSRCCSVsingle.Split(':');
                            arrsPostvalue = sInputCSVsingle.Split(':');
                            sRSField = arrsRMDSRCCSV[0].ToString();
                            // The value after the first ':' is returned with grouping commas
                            // removed, so "1,000,000" becomes "1000000". An input entry without
                            // ':' throws.
                            sResult = arrsPostvalue[1].ToString().Replace(",", "");
                            break;

                        }

                    }

                    return sResult;
                }


                return "";
            }

            catch (Exception e)
            {

                throw e;
            }

        }

        private string GetFormulaValuesFromImport(DataTable dtAppTableData, string sUDFField, string sSchedule_Date, string sPre_Date, DataTable dtRuleSchedule, int Sr_No, string sRMDSRCCSV, string sInputCSV)
        {
            string sFormula;
            string sResultField = "";
            string sFormulaFiled = "";
            string sValue = "";

            StringBuilder dsformula = new StringBuilder();

            try
            {

                sFormula = sUDFField.Replace("[", "").Replace("]", "").Replace(" ", "");

                // Split('=') keeps only the first two pieces, so text after a second '=' is
                // ignored.
                if (sFormula.Contains("="))
                {
                    var sarryformulaParts = sFormula.ToString().Split('=');
                    sResultField = sarryformulaParts[0].ToString().Trim();
                    sFormulaFiled = sarryformulaParts[1].ToString().Trim();
                }
                else
                {
                    sFormulaFiled = sFormula;
                }

                DataRow[] drAppTableData;
                // The expression is split on the five operators, and Distinct ensures each operand
                // is declared only once.
                string[] sarryformula = sFormulaFiled.Split(Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"), Convert.ToChar("%")).Distinct().ToArray();
                int iCntudf = 0;

                for (iCntudf = 0; iCntudf <= sarryformula.Length - 1; iCntudf++)
                {

                    sFormula = sarryformula[iCntudf].ToString().ToUpper().Replace("@", "");
                    // After '@' is removed, a term beginning with "RS" is read from the CSV pair
                    // by GetRSValueFromImport.
                    if (sFormula.StartsWith("RS"))
                    {
                        sValue = GetRSValueFromImport(dtAppTableData, sFormula.Replace("RS.", ""), sSchedule_Date, sPre_Date, dtRuleSchedule, Sr_No, sRMDSRCCSV, sInputCSV);
                        sFormula = sFormula.Replace("RS.", "");
                    }
                    else
                    {
                        drAppTableData = null;
                        drAppTableData = dtAppTableData.Select("Field_Name='" + sFormula.Replace("UDF.", "") + "'");
                        if (drAppTableData.Length > 0)
                        {
                            if (drAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                sValue = "";
                            }
                            else
                            {
                                sValue = drAppTableData[0]["Field_Value"].ToString();
                            }
                        }
                        else
                        {
                            // A term that is not an app field declares its own text as the value.
                            // Numeric literals like "2" therefore still produce a declaration, and
                            // SQL must convert that text to float.
                            sValue = sFormula;
                        }
                    }


                    sFormula = sFormula.Replace("UDF.", "");
                    CheckFormulaTerms("@" + sFormula);
                    // Grouping commas are removed before the quote doubling, so formatted values
                    // such as "1,250.5" convert to float.
                    dsformula = dsformula.AppendLine("Declare @" + sFormula + " float ='" + sValue.Replace(",", "").Replace("'", "''") + "'");
                }

                // The prefixes are removed from the expression so it references the plain variable
                // names declared above.
                sFormulaFiled = sFormulaFiled.Replace("RS.", "").Replace("UDF.", "");
                CheckFormulaTerms(sFormulaFiled);
                dsformula.AppendLine("select " + sFormulaFiled);
                // The scalar result comes back as a string and is the value placed into the XML
                // cell.
                sValue = ExecuteScalarSQL(dsformula.ToString());

                // Only a result field containing '@' is written back, and only if the app table
                // already has a row with that name. Other result names are ignored.
                if (sResultField.Contains("@"))
                {
                    //Check for UDF
                    drAppTableData = dtAppTableData.Select("Field_Name='" + sResultField.Replace("@", "").Replace("UDF.", "") + "'");
                    if (drAppTableData.Length > 0)
                    {
                        drAppTableData[0]["Field_Value"] = sValue;
                        // AcceptChanges commits the new value, so later formulas and UDF lookups
                        // on this table read the computed result.
                        dtAppTableData.AcceptChanges();
                    }
                }

                return sValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Evaluates a formula cell for the dtdetails path. Operands are resolved and declared as
        /// in GetFormulaValuesFromImport, but grouping commas are kept and nothing is written back
        /// to dtAppTableData.
        /// </summary>
        private string GetFormulaValues(DataTable dtAppTableData, string sUDFField, string sSchedule_Date, string sPre_Date, DataTable dtdetails, int ID)
        {
            string sFormula;
            string sResultField = "";
            string sFormulaFiled = "";
            string sValue = "";
            int i;
            StringBuilder dsformula = new StringBuilder();
            try
            {
                sFormula = sUDFField.Replace("[", "").Replace("]", "").Replace(" ", "");

                if (sFormula.Contains("="))
                {
                    var sarryformulaParts = sFormula.ToString().Split('=');
                    sResultField = sarryformulaParts[0].ToString().Trim();
                    sFormulaFiled = sarryformulaParts[1].ToString().Trim();
                }
                else
                {
                    sFormulaFiled = sFormula;
                }

                DataRow[] drAppTableData;
                string[] sarryformula = sFormulaFiled.Split(Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"), Convert.ToChar("%")).Distinct().ToArray();
                for (i = 0; i <= sarryformula.Length - 1; i++)
                {

                    sFormula = sarryformula[i].ToString().ToUpper().Replace("@", "");
                    if (sFormula.StartsWith("RS"))
                    {
                        sValue = GetRSValue(dtAppTableData, sFormula.Replace("RS.", ""), sSchedule_Date, sPre_Date, dtdetails, ID);
                        sFormula = sFormula.Replace("RS.", "");
                    }
                    else
                    {
                        drAppTableData = null;
                        drAppTableData = dtAppTableData.Select("Field_Name='" + sFormula.Replace("UDF.", "") + "'");
                        if (drAppTableData.Length > 0)
                        {
                            if (drAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                sValue = "";
                            }
                            else
                            {
                                sValue = drAppTableData[0]["Field_Value"].ToString();
                            }
                        }
                        else
                        {
                            sValue = sFormula;
                        }
                    }


                    sFormula = sFormula.Replace("UDF.", "");
                    CheckFormulaTerms("@" + sFormula);
                    dsformula = dsformula.AppendLine("Declare @" + sFormula + " float ='" + sValue.Replace("'", "''") + "'");
                }

                sFormulaFiled = sFormulaFiled.Replace("RS.", "").Replace("UDF.", "");
                CheckFormulaTerms(sFormulaFiled);
                dsformula.AppendLine("select " + sFormulaFiled);
                // The whole batch of declarations plus the select goes to ExecuteScalarSQL in one
                // call, and its string result is returned directly.
                return ExecuteScalarSQL(dsformula.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Parses an XML string into a DataSet named FDS and returns its first table. It returns
        /// null when the XML yields no tables. Parse errors propagate to the caller.
        /// </summary>
        private DataTable ConvertXmStringToDt(string sRSMessageformat)
        {

            DataSet ds = new DataSet("FDS");
            XmlTextReader xmlread = null;


            xmlread = new XmlTextReader(new StringReader(sRSMessageformat.ToString()));
            // A null resolver stops the reader from fetching external resources the XML refers to.
            xmlread.XmlResolver = null;
            ds.ReadXml(xmlread);

            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }

            return null;

        }

        private static void CheckFormulaTerms(string sExpression)
        {
            foreach (string sTerm in sExpression.Split('+', '-', '*', '/', '%'))
            {
                double dNumber;
                // Empty terms come from leading operators or from doubled ones like "--". Numbers
                // are parsed with the invariant culture and only a decimal point allowed, so "1.5"
                // passes and "1,5" does not.
                if (sTerm.Length == 0 || double.TryParse(sTerm, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out dNumber))
                {
                    continue;
                }
                // Substring(1) checks the characters after '@', and "@" alone passes because All
                // is true for an empty sequence.
                if (!sTerm.StartsWith("@") || !sTerm.Substring(1).All(c => char.IsLetterOrDigit(c) || c == '_'))
                {
                    throw new ArgumentException("Invalid formula term: " + sTerm);
                }
            }
        }


        #endregion



        #endregion
    }

}
