/*
 * Looks up note-master records for migration amend mode and reads UDF metadata for three of the
 * fields, both through the FINIQNDLIB accessor against tables in the common database.
 * DB_IsMigrationAmendModeRIS builds one SQL batch that stages two slices of the ris table into
 * temp tables, joins them with Note_Master, appends caller-supplied field filters and returns the
 * newest matching Note_Master_Id or 0. DB_GetUDFData returns Field_Name and InterFace_Link rows
 * for a template. The first method works through the class's shared SQLData and oConn fields and
 * clears them in its finally block, while the second builds its SQL in a local builder.
 */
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
        /// FieldName and Values are parallel arrays, and Values must have an entry for every index
        /// the loop visits or indexing throws. Returns the highest Note_Master_Id among the
        /// matching deals, or 0 when none match.
        /// </summary>
        internal long DB_IsMigrationAmendModeRIS(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.FINIQNDLIB);
            List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
            DataTable dtValue = null;
            try
            {
                // Username is a shared field of the class. The entity's config supplies it, and an
                // empty result falls back to the fixed application name.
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

                // TOP 1 with the descending order on NOTE_MASTER_ID below picks the newest note
                // when several deals match. Each RT application is tied to its note through the
                // template id and serial number.
                SQLData.AppendLine("SELECT TOP 1 NM.Note_Master_Id FROM  ");
                SQLData.AppendLine("#RIS APP WITH(NOLOCK) JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK) on APP.Template_ID = NM.Template_ID  ");
                SQLData.AppendLine("and APP.Sr_No = nm.Template_Sr_No  ");
                SQLData.AppendLine("JOIN #RSPS APP2 on APP.accountNumberUTA = APP2.accountNumberUTA ");
                SQLData.AppendLine("AND APP.HTSGREFNO =APP2.HTSGREFNO ");
                SQLData.AppendLine("AND APP.FundCode =APP2.FundCode ");
                SQLData.AppendLine("AND APP.Investment_Type =APP2.Investment_Type ");
                // Each loop pass appends one condition ending in AND, and the closing 1 = 1 ends
                // the chain. With one or no pairs the WHERE reduces to 1 = 1, and any joined deal
                // qualifies. Example: FieldName {"FundCode","PaymentMode","Extra"} with Values
                // {"F1","cpfsa","x"} runs i = 0 and 1, giving the quoted FundCode column = @Value0
                // AND, then APP.Investment_Type = '2' AND.
                SQLData.AppendLine("WHERE ");
                                          
                // The same rules as the non-RIS lookup apply: the last pair is skipped,
                // PAYMENTMODE is mapped to a code, and other fields are parameterised.
                for (int i = 0; i < FieldName.Length - 1; i++)
                {

                    // A PAYMENTMODE pair binds no parameter, so the parameter names keep the loop
                    // index and can skip numbers, as @Value1 is skipped in the example above. A
                    // value outside the listed codes adds no condition, and a null value here
                    // throws on Trim.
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
                        // A column name cannot be a parameter, so the name goes through
                        // QuoteSqlName and only the value is bound. A null value is bound as an
                        // empty string.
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

                // All statements run as one batch in a single call, so the temp tables exist when
                // the SELECT reads them.
                dtValue = oConn.GetDataTable(SQLData.ToString(), lstParam.ToArray());

                if (dtValue.Rows.Count > 0)
                {
                    // The SELECT returns Note_Master_Id, and DataTable falls back to a
                    // case-insensitive column match for the name used here. The unboxing cast
                    // needs the value to arrive as a 64-bit integer, or it throws
                    // InvalidCastException.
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
                // Whichever method next uses the shared fields assigns fresh ones, so nothing is
                // carried over from this call.
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns every udf_meta_data row for the template whose Field_Name is one of the listed
        /// names, with its InterFace_Link. A template with no such rows yields an empty table. The
        /// template id is bound as a string parameter.
        /// </summary>
        internal DataTable DB_GetUDFData(string strTemplateID)
        {
            // This local builder shadows the shared SQLData field, so that field is left untouched
            // here. The shared oConn field is still assigned.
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
