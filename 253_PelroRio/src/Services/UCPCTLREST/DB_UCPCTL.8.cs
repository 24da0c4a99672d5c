using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using PelroRio.NDLib.Common.Upload;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Sql;
using PelroRio.NDLib.Common.Exceptions;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Common.Excel;
using PelroRio.NDLib.Common.Code;
using PelroRio.SVCLib.Core.Utils;
using PelroRio.Services.UCPAdoptionCTLREST;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PelroRio.Services.UCPCTLREST
{
    internal partial class DB_UCPCTL
    {
        /// <summary>
        /// Returns the token instance ID of the deal workflow that the note is currently queued in,
        /// or 0 when none is found. Only the first row is used if several match.
        /// </summary>
        public int DB_TokenIDForDirectWFL(int noteMasterID)
        {
            DataTable dtWFL = null;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FINIQNDLIB);

                SQLData.AppendLine(" SELECT TI_ID ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK)");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map M  WITH(NOLOCK) ON NM.Template_ID = M.WT_Template_ID ");
                // Only templates mapped to the DEAL hedging type are considered.
                SQLData.AppendLine(" AND M.WT_Hedging_Type = 'DEAL' ");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  WITH(NOLOCK) ON QM_Workflow_Type_ID = M.WT_Workflow_Type_ID ");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance  WITH(NOLOCK) ON TI_Linked_Trade_ID = Note_Master_Id ");
                // The token's current queue must belong to the template's workflow type, so tokens
                // sitting in other workflows' queues are excluded.
                SQLData.AppendLine(" AND QI_ID_Current = QM_ID ");
                SQLData.AppendLine(" WHERE 1 = 1 ");
                SQLData.AppendLine(" AND Note_Master_Id = " + noteMasterID.ToString() + " ");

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
        /// Writes the stored pay-off bytes to a text file, wraps each line into a .docx, and
        /// converts that to PDF through Word. Returns the PDF path. The text and .docx files are
        /// deleted either way.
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

                // The name carries the template ID and a timestamp down to ten-thousandths of a
                // second, e.g. UcpPayOf_12 plus 05Mar2024_1430125678 plus .docx, so that
                // concurrent calls get separate files.
                strDocPath = strOutPutFilePath + "\\UcpPayOf_" + Convert.ToString(Template_ID) + DateTime.Now.ToString("ddMMMyyyy") + "_" + DateTime.Now.ToString("HHmmssffff") + ".docx";

                using (WordprocessingDocument wd = WordprocessingDocument.Create(strDocPath, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    MainDocumentPart mainPart = wd.AddMainDocumentPart();

                    mainPart.Document = new DocumentFormat.OpenXml.Wordprocessing.Document();

                    Body body = mainPart.Document.AppendChild(new Body());

                    // All lines share one run, each followed by a break, so the text keeps its
                    // line layout inside a single paragraph.
                    Run run = new Run();

                    foreach (string line in File.ReadAllLines(strTXTFile))
                    {
                        DocumentFormat.OpenXml.Wordprocessing.Text objText = new DocumentFormat.OpenXml.Wordprocessing.Text(line);
                        // Preserve keeps leading and trailing spaces, which Word would otherwise
                        // drop.
                        objText.Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve;
                        run.AppendChild(objText);
                        run.AppendChild(new DocumentFormat.OpenXml.Wordprocessing.Break());
                    }

                    body.AppendChild(new Paragraph(run));

                    mainPart.Document.Save();
                }

                // The timestamp is taken again here, so the PDF name can differ from the .docx
                // name.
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
                // Runs even when conversion fails. If the text file was never written, the path is
                // empty and Delete throws, which replaces the original error.
                File.Delete(strTXTFile);
            }
        }

        /// <summary>
        /// Writes the pay-off bytes to a new .txt file and returns its full path.
        /// </summary>
        private string WriteByteToImage(int Template_ID, int iEntityId)
        {
            string RetValue = string.Empty;
            try
            {
                string strOutPutFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", iEntityId, "");
                string strWriteImagePath = strOutPutFilePath + "\\UcpPayOf_" + Convert.ToString(Template_ID) + DateTime.Now.ToString("ddMMMyyyy") + "_" + DateTime.Now.ToString("HHmmssffff") + ".txt";
                byte[] bImgByte = GetUCPPayOfImage(Template_ID);
                // CreateNew fails if the file already exists rather than overwriting it.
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

                // Cast to byte[] assumes File_Image is binary. Only the first row's value is read.
                Image = (byte[])PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FINIQNDLIB).ExecuteScalar(SQLData.ToString(), "");
                return Image;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Opens the .docx in a hidden Word instance and saves it as PDF. Word is always quit and
        /// the .docx always deleted afterwards.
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
                // 17 is the Word save format used here for PDF output.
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
                    // false means Word is quit without saving changes to the open document.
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
        /// Late-binds Word through its ProgID, so Word must be installed on the host.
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

        public DataTable GetInterfaceLinkFieldName(int Template_ID)
        {
            StringBuilder SQLData = null;
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT Field_Name AS Field_Name ,InterFace_Link   ");
                SQLData.AppendLine(" FROM [" + PELRORIO_DBN.Instance().CommonDBName + "]..[udf_meta_data]");
                SQLData.AppendLine(" WHERE Template_ID='" + Convert.ToString(Template_ID) + "' ");
                // The 9th character of Field_Visible_YN must be 'Y'. It is treated as one flag
                // within a positional string of flags.
                SQLData.AppendLine(" AND SUBSTRING(Field_Visible_YN, 9, 1) = 'Y' ");

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FINIQNDLIB).GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Doubling "]" keeps a name containing a bracket inside one quoted identifier, e.g. a]b
        /// becomes [a]]b].
        /// </summary>
        private static string QuoteSqlName(string name)
        {
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }

        internal long DB_IsMigrationAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FINIQNDLIB);
            List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
            DataTable dtValue = null;
            try
            {
                // An empty config value falls back to the default schema name.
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

                // The loop stops at FieldName.Length - 1, so the last field/value pair never
                // becomes a filter. Values must be at least as long as FieldName minus one, or
                // indexing throws.
                for (int i = 0; i < FieldName.Length-1; i++)
                {

                    // PAYMENTMODE is matched case-insensitively after trimming and is turned into
                    // a fixed Investment_Type code rather than a parameter. A value outside the
                    // listed modes adds no condition at all, so the query is then not narrowed by
                    // payment mode.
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
                        // The column name is bracket-quoted and the value goes in as a parameter
                        // named by its index, e.g. field 2 becomes "APP.[Name] = @Value2 AND". A
                        // null value is sent as an empty string, so it matches empty text, not SQL
                        // NULL.
                        SQLData.AppendLine("APP." + QuoteSqlName(FieldName[i]) + "  = @Value" + i.ToString() + " AND ");
                        lstParam.Add(oConn.GetINParameter("@Value" + i.ToString(), Values[i] ?? string.Empty, DbType.String));
                    }
                }
                // Every condition above ends in "AND", so this always-true term closes the WHERE
                // clause. It also keeps the clause valid when no condition was added.
                SQLData.AppendLine("  1 = 1");

                // Highest Note_Master_Id first, so TOP 1 returns the most recent matching deal.
                SQLData.AppendLine("  Order by NM.NOTE_MASTER_ID DESC ");


                dtValue = oConn.GetDataTable(SQLData.ToString(), lstParam.ToArray());

                if (dtValue.Rows.Count > 0)
                {
                    // Returns 0 when nothing matches, so callers must treat 0 as "no existing
                    // deal".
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
        internal long DB_IsMigrationAmendModeRIS(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FINIQNDLIB);
            List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
            DataTable dtValue = null;
            try
            {
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", sEntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }

                // Dropping the temp tables first lets the same connection run this batch again
                // without a "table already exists" error.
                SQLData.AppendLine("DROP TABLE IF EXISTS #ris ");
                SQLData.AppendLine("DROP TABLE IF EXISTS #rsps ");
                // #RIS holds completed RT applications that did not come from RIMS. #RSPS holds
                // RIMS rows with status RA. A deal matches only if a counterpart exists on
                // account, reference, fund and investment type.
                SQLData.AppendLine("SELECT * ");
                SQLData.AppendLine("INTO #RIS ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ris WITH (NOLOCK) ");
                SQLData.AppendLine("WHERE source_of_origin <> 'RIMS' ");
                SQLData.AppendLine("AND Application_Status = 'C' ");
                SQLData.AppendLine("AND Application_Type = 'RT' ");
                SQLData.AppendLine("SELECT * ");
                SQLData.AppendLine("INTO #RSPS ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ris WITH (NOLOCK) ");
                SQLData.AppendLine("WHERE source_of_origin = 'RIMS' ");
                SQLData.AppendLine(" AND Application_Status = 'RA' ");

                SQLData.AppendLine("SELECT TOP 1 NM.Note_Master_Id FROM  ");
                SQLData.AppendLine("#RIS APP WITH(NOLOCK) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK) on APP.Template_ID = NM.Template_ID  ");
                SQLData.AppendLine("and APP.Sr_No = nm.Template_Sr_No  ");
                SQLData.AppendLine("JOIN #RSPS APP2 on APP.accountNumberUTA = APP2.accountNumberUTA ");
                SQLData.AppendLine("AND APP.HTSGREFNO =APP2.HTSGREFNO ");
                SQLData.AppendLine("AND APP.FundCode =APP2.FundCode ");
                SQLData.AppendLine("AND APP.Investment_Type =APP2.Investment_Type ");
                SQLData.AppendLine("WHERE ");
                                          
                // The same rules as the non-RIS lookup apply: the last pair is skipped,
                // PAYMENTMODE is mapped to a code, and other fields are parameterised.
                for (int i = 0; i < FieldName.Length - 1; i++)
                {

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
                        SQLData.AppendLine("APP." + QuoteSqlName(FieldName[i]) + "  = @Value" + i.ToString() + " AND ");
                        lstParam.Add(oConn.GetINParameter("@Value" + i.ToString(), Values[i] ?? string.Empty, DbType.String));
                    }
                }
                SQLData.AppendLine("  1 = 1");

                SQLData.AppendLine("  Order by NM.NOTE_MASTER_ID DESC ");

                // The temp tables are dropped after the SELECT within the same batch, so the
                // result set is still the one returned.
                SQLData.AppendLine(" DROP TABLE IF EXISTS #ris  ");
                SQLData.AppendLine(" DROP TABLE IF EXISTS #rsps ");

                dtValue = oConn.GetDataTable(SQLData.ToString(), lstParam.ToArray());

                if (dtValue.Rows.Count > 0)
                {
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
        internal DataTable DB_GetUDFData(string strTemplateID)
        {
            StringBuilder SQLData = null;
            List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FINIQNDLIB);
                DataTable dtValue = new DataTable("dt");
                SQLData.AppendLine(" SELECT Field_Name AS Field_Name ,InterFace_Link ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[udf_meta_data] WITH (NOLOCK)");
                SQLData.AppendLine(" WHERE Template_ID=@Template_ID ");
                // Only the three fields that the amend lookup depends on are returned, matched
                // case-insensitively.
                SQLData.AppendLine(" and upper(Field_Name) IN('ACCOUNTNUMBERUTA','FUNDCODE','PAYMENTMODE') ");
                lstParam.Add(oConn.GetINParameter("@Template_ID", strTemplateID, DbType.String));

                return oConn.GetDataTable(SQLData.ToString(), lstParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
