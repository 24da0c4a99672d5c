/*
 * Reads lookup lists from the common database (schemes, counterparties, issuers, product and
 * template rows, UDF metadata, rows of a table named by a template code, a bond CSV dataset),
 * updates a spot close rate through a stored procedure, and converts a note's active INS hedge
 * export requests into DEL requests. Each query method takes a fresh accessor from
 * PELRORIO_DB_FACTORY into the shared ObjCon field and builds its SQL in the shared strSQL
 * builder. It clears both fields in finally, so they hold nothing between calls. Any failure is
 * rethrown wrapped in PelroRioServiceException. The three list lookups share one shape: an
 * unfiltered active list, narrowed to the user's Login_Favourites only when blnLoginFav is false
 * and the demo flag field is "Y". GetNextValue supplies the next NHIE_ID when the export table has
 * no identity column, using its own accessor so the caller's ObjCon stays intact.
 */
namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    using System;
    using System.Data;
    using System.ServiceModel;
    using System.Text;
    using System.Xml.Serialization;
    using System.Linq;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.Services.Configuration;
    using System.Security.Cryptography;


    internal partial class DB_MultiBlotterHedgeEntry
    {
        #region Private Variables
        /// <summary>
        /// Shared SQL builder: each method creates a new one and sets it back to null in finally,
        /// and the export conversion replaces it between its statements.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Shared accessor, set at the start of each query method and cleared in finally;
        /// GetNextValue uses a local accessor instead, so the export conversion can call it
        /// mid-method without losing this one.
        /// </summary>
        IFINIQDBAccess ObjCon;
        Logger oLogger;
        PelroRioConfigurationProviderService oConfigReader;
        /// <summary>
        /// Selects the Login_Favourites-filtered branch in the three list lookups when it equals
        /// "Y" and blnLoginFav is false; it starts as String.Empty and none of the methods below
        /// assigns it.
        /// </summary>
        string g_strEnableDemoSpecificChanges = string.Empty;
        #endregion
              

        #region Public Methods

        #region Constructor
        /// <summary>
        /// Only stores the logger; the accessor and the builder are created per call by each
        /// method.
        /// </summary>
        public DB_MultiBlotterHedgeEntry(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        #endregion

        /// <summary>
        /// Returns active schemes whose alias does not contain WEB. When blnLoginFav is true, or
        /// the demo flag is not "Y", the list is neither filtered by favourites nor ordered; only
        /// the demo branch keeps names the user saved as 'Scheme' favourites for the entity and
        /// orders by Scheme_Name.
        /// </summary>
        internal DataTable DB_Get_SchemeCodes(string HomeEntityEntityID, string UserId, bool blnLoginFav)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();

                if (blnLoginFav == true)
                {
                    strSQL.Append(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes " + DB_Com_Methods.WNLC());
                    strSQL.Append(" WHERE  Active_YN = 'Y' ");
                    strSQL.Append(" And Scheme_Alias Not Like ('%WEB%') ");
                }

                else if (g_strEnableDemoSpecificChanges == "Y")
                {
                    strSQL.Append(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes " + DB_Com_Methods.WNLC());
                    strSQL.Append(" WHERE  Active_YN = 'Y' ");
                    strSQL.Append(" And Scheme_Alias Not Like ('%WEB%') ");
                    // Favourites are matched by Scheme_Name against LF_Filter_Value, limited to
                    // active favourite rows of type 'Scheme' for this entity and login.
                    strSQL.AppendLine(" and Scheme_Name in (select LF_Filter_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Favourites where LF_Entity_ID=@HomeEntityEntityID" +
                                                     " AND LF_Active_YN='Y' and LF_Filter_Type='Scheme' and LF_LoginID=@UserId)");
                    // The AppendLine above ends the line, so this clause needs no leading space.
                    strSQL.AppendLine("ORDER by Scheme_Name");
                }
                else
                {
                    strSQL.Append(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes " + DB_Com_Methods.WNLC());
                    strSQL.Append(" WHERE  Active_YN = 'Y' ");
                    strSQL.Append(" And Scheme_Alias Not Like ('%WEB%') ");

                }

                // Both parameters are bound in every branch, although only the demo branch's SQL
                // refers to them.
                objPrm[0] = ObjCon.GetINParameter("@HomeEntityEntityID", HomeEntityEntityID, DbType.String);
                objPrm[1] = ObjCon.GetINParameter("@UserId", UserId, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), objPrm);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Running in finally, this clears the shared fields on both the return and the
                // exception path, so no accessor or builder stays referenced after the call.
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns active counterparties of the home entity. With blnLoginFav true, "FILTER" orders
        /// by name, "HEDGE" also keeps only rows whose Misc1 is EXTERNAL, and any other mode leaves
        /// the list unordered. In the demo branch only "HEDGE" adds the EXTERNAL filter. The
        /// default branch ignores I_strMode and always orders by CM_Name.
        /// </summary>
        internal DataTable DB_Get_CounterPartyDetails(string I_strMode, string HomeEntityEntityID, string UserID, bool blnLoginFav)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();

                if (blnLoginFav == true)
                {
                    strSQL.Append(" SELECT CM_ID, CM_Code,CM_Name,CM_Behaviour,CM_Active_YN ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master " + DB_Com_Methods.WNLC());
                    // @HomeEntityEntityID is referenced in every branch of this lookup, unlike in
                    // the scheme and issuer lookups.
                    strSQL.Append(" WHERE CM_Active_YN = 'Y' AND CM_Entity_Id=@HomeEntityEntityID");

                    if (I_strMode == "FILTER")
                    {
                        strSQL.AppendLine(" ORDER by CM_Name ");
                    }
                    else if (I_strMode == "HEDGE")
                    {
                        // UPPER makes the match case-insensitive, so 'External' or 'external' in
                        // Misc1 also passes.
                        strSQL.Append(" And UPPER(Misc1) = 'EXTERNAL' ");
                        strSQL.AppendLine(" ORDER by CM_Name ");
                    }

                }

                else if (g_strEnableDemoSpecificChanges == "Y")
                {
                    strSQL.Append(" SELECT CM_ID, CM_Code,CM_Name,CM_Behaviour,CM_Active_YN ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master " + DB_Com_Methods.WNLC());
                    strSQL.Append(" WHERE CM_Active_YN = 'Y' AND CM_Entity_Id=@HomeEntityEntityID");

                    // The first test adds nothing: the whole condition holds exactly when
                    // I_strMode is "HEDGE".
                    if (I_strMode != "FILTER" && I_strMode == "HEDGE")
                    {

                        strSQL.Append(" And UPPER(Misc1) = 'EXTERNAL'");
                    }

                    // Favourites are matched on CM_Name with filter type 'Counterparty'; @UserID
                    // here must match the name bound below.
                    strSQL.AppendLine(" and  CM_Name in (select LF_Filter_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Favourites " +
                                                         "where LF_Entity_ID=@HomeEntityEntityID and LF_Active_YN='Y' and LF_Filter_Type='Counterparty' and LF_LoginID=@UserID)");
                    strSQL.AppendLine("ORDER by CM_Name");
                }
                else
                {
                    strSQL.Append(" SELECT CM_ID, CM_Code,CM_Name,CM_Behaviour,CM_Active_YN ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master " + DB_Com_Methods.WNLC());
                    strSQL.Append(" WHERE CM_Active_YN = 'Y' AND CM_Entity_Id=@HomeEntityEntityID");
                    strSQL.AppendLine(" ORDER by CM_Name ");

                }

                objPrm[0] = ObjCon.GetINParameter("@HomeEntityEntityID", HomeEntityEntityID, DbType.String);
                // Spelled @UserID to match the SQL above, whereas the scheme and issuer lookups
                // use @UserId.
                objPrm[1] = ObjCon.GetINParameter("@UserID", UserID, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), objPrm);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same three-way choice as the scheme lookup, over Issuer_Master: only the demo branch
        /// narrows to 'Issuer' favourites and sorts by Issuer_Name; the other two return all active
        /// issuers unsorted.
        /// </summary>
        internal DataTable DB_Get_IssuerDetails(string HomeEntityEntityID, string UserId, bool blnLoginFav)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();
                if (blnLoginFav == true)
                {
                    strSQL.Append(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y'");
                }
                else if (g_strEnableDemoSpecificChanges == "Y")
                {
                    strSQL.Append(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y'");
                    // Here the text returned by DB_Com_Methods.WNLC is also appended after
                    // Login_Favourites inside the subquery, unlike the scheme and counterparty
                    // subqueries.
                    strSQL.AppendLine(" and Issuer_Name in (select LF_Filter_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Favourites " + DB_Com_Methods.WNLC() +
                                                                    " where LF_Entity_ID=@HomeEntityEntityID and LF_Active_YN='Y' and LF_Filter_Type='Issuer' and LF_LoginID=@UserId)");
                    strSQL.AppendLine("ORDER by Issuer_Name");

                }
                else
                {
                    strSQL.Append(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y'");
                }
                objPrm[0] = ObjCon.GetINParameter("@HomeEntityEntityID", HomeEntityEntityID, DbType.String);
                objPrm[1] = ObjCon.GetINParameter("@UserId", UserId, DbType.String);
                return ObjCon.GetDataTable(strSQL.ToString(), objPrm);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        internal bool DB_Update_SpotPrice(string strROID = "", string strupdatespotPrice = "", string dblCloseRate = "")
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[7];
            try
            {
                
                // Both database-name parameters receive CommonDBName, so the procedure gets the
                // same name for each.
                objPrm[0] = ObjCon.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                objPrm[1] = ObjCon.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                // strROID goes to @RO_ID, dblCloseRate to @ClosingPriceType as a string, and
                // strupdatespotPrice to @CloseRate below.
                objPrm[2] = ObjCon.GetINParameter("@RO_ID", strROID, DbType.String);
                objPrm[3] = ObjCon.GetINParameter("@ClosingPriceType", dblCloseRate, DbType.String);
                // The string is declared DbType.Double, so a value that does not convert to a
                // number fails when the procedure runs and surfaces as PelroRioServiceException.
                objPrm[4] = ObjCon.GetINParameter("@CloseRate", strupdatespotPrice, DbType.Double);
                // 500 is the size given for the @Error output parameter.
                objPrm[5] = ObjCon.GetOUTParameter("@Error", 500, DbType.String);
                Boolean bln = ObjCon.ExecuteStoredProc("USP_SP_UPDATE_SPOTLIMIT_PRICES", objPrm);
                if (bln)
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Joins Note_Master to Template_Master on Template_ID (a comma join with the condition in
        /// WHERE) and returns the rows for one Note_Master_Id, with all columns of both tables plus
        /// TM.Template_Code.
        /// </summary>
        internal DataTable DB_Get_ProductDetails(string I_strNoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[2];
            try
            {

                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select *,TM.Template_Code   from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM  " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where NM.Template_ID = TM.Template_id AND  Note_Master_Id = @I_strNoteMasterID");

                objPrm[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), objPrm);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DISTINCT applies to the whole select list despite the parentheses, so the result holds
        /// one row per distinct Field_Name and Field_Display_Name pair, limited to fields with
        /// UMD_Log_Display_YN=1 for the template.
        /// </summary>
        public DataTable DB_Get_UDFMETADATADetails(string I_strTemplate_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select distinct(Field_Name),Field_Display_Name  from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  " + DB_Com_Methods.WNLC() + " Where UMD_Log_Display_YN=1 AND  Template_ID =@I_strTemplate_ID ");

                objPrm[0] = ObjCon.GetINParameter("@I_strTemplate_ID", I_strTemplate_ID, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), objPrm);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads the given columns from the table named by the template code in the PelroRioApp
        /// schema of the common database. Only SR_NO is a bound parameter; the table and column
        /// names go through the quoting helpers instead.
        /// </summary>
        public DataTable DB_Get_SubSchemeDetails(string I_strTemplateCode, string I_strColumns, string I_strSR_NO)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[2];
            try
            {
                // Example: columns "Rate, *" and template code "T1" give Select [Rate], * from
                // <common db>.PelroRioApp.[T1] followed by the WNLC text and Where
                // SR_NO=@I_strSR_NO.
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select ");
                strSQL.AppendLine(QuoteColumnList(I_strColumns));
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(I_strTemplateCode) + DB_Com_Methods.WNLC() + " Where   SR_NO =@I_strSR_NO");

                objPrm[0] = ObjCon.GetINParameter("@I_strSR_NO", I_strSR_NO, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), objPrm);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Brackets a name for T-SQL. Example: " Rate " becomes "[Rate]" and "a]b" becomes
        /// "[a]]b]". An already bracketed "[a]]b]" is first unwrapped to "a]b" and so comes out the
        /// same, which makes quoting repeatable. Null or blank input gives "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            string trimmed = (name ?? String.Empty).Trim();
            if (trimmed.Length > 1 && trimmed.StartsWith("[") && trimmed.EndsWith("]"))
            {
                // Undoes the doubling inside an existing bracketed name before the next line
                // re-escapes it; without this, "[x]]y]" would become "[[x]]]]y]]]".
                trimmed = trimmed.Substring(1, trimmed.Length - 2).Replace("]]", "]");
            }
            return "[" + trimmed.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Splits on every comma and quotes each piece, except a piece that is "*" after trimming.
        /// Example: "A, *,B" gives "[A], *, [B]". A dotted name such as "T.A" becomes the single
        /// identifier "[T.A]", and null or empty input gives "[]".
        /// </summary>
        private static string QuoteColumnList(string columns)
        {
            return String.Join(", ", (columns ?? String.Empty).Split(',')
                .Select(c => c.Trim() == "*" ? "*" : QuoteIdentifier(c)));
        }

        /// <summary>
        /// Returns the table produced by USP_Bond_Gen_Deal_CSV for one note deal ID; strSQL is not
        /// used, so only ObjCon is cleared afterwards.
        /// </summary>
        public DataTable DB_Get_CS_Bond_CSV_Fields(string I_strNote_Deal_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[1];
            try
            {
                objPrm[0] = ObjCon.GetINParameter("@Note_Deal_Id", I_strNote_Deal_ID, DbType.String);

                return ObjCon.GetDataTableFromStProc("USP_Bond_Gen_Deal_CSV", objPrm);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
            }
        }

        /// <summary>
        /// Turns the note's active INS export requests into DEL requests. It copies every active
        /// INS row as a new row with type DEL and status Y, then deactivates those INS rows. It returns
        /// true only if an active DEL row exists afterwards, and false if there was no active INS
        /// row or either statement reported failure.
        /// </summary>
        public Boolean DB_Get_Note_Hedge_Interface_Export(string I_strNote_Master_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrm = new IDbDataParameter[2];
            DataTable dtInterface_Export = new DataTable();
            strSQL = new StringBuilder();
            Boolean blnKeyGenerated = false;
            String strId = String.Empty;
            // The ID is spliced into string literals in all four statements below rather than
            // bound, so single quotes are doubled first: O'1 becomes O''1. A null ID becomes an
            // empty one.
            String strNoteMasterID = (I_strNote_Master_ID ?? String.Empty).Replace("'", "''");
            try
            {
                strSQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where NHIE_Note_Master_ID = '" + strNoteMasterID + "'");
                strSQL.AppendLine(" And NHIE_Request_Active_Status = 'Y' And NHIE_Request_Type = 'INS'");

                // This read only decides whether any work is needed; its rows are not used to
                // build the insert.
                dtInterface_Export = ObjCon.GetDataTable(strSQL.ToString());

                // With no active INS row for the note, the method returns false without writing
                // anything.
                if (dtInterface_Export.Rows.Count > 0)
                {
                    strSQL = null;
                    strSQL = new StringBuilder();

                    strSQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export (");
                    // When NHIE_ID is an identity column the database supplies it and it is left
                    // out of both column lists; otherwise it is listed first here and given an
                    // explicit value in the select list.
                    if (ObjCon.IsIdentitySet("Note_Hedge_Interface_Export", "NHIE_ID"))
                    {
                        blnKeyGenerated = true;
                    }
                    else
                    {
                        strSQL.AppendLine(" NHIE_ID, ");
                        blnKeyGenerated = false;
                    }

                    // The insert column list and the select list below must keep the same order
                    // and count; the two literals in the select list land in NHIE_Request_Type and
                    // NHIE_Request_Active_Status.
                    strSQL.AppendLine(" NHIE_Direction");
                    strSQL.AppendLine(" ,NHIE_Note_Master_ID");
                    strSQL.AppendLine(" ,NHIE_Interface_Ref_No");
                    strSQL.AppendLine(" ,NHIE_Interface_DownloadKey");
                    strSQL.AppendLine(" ,NHIE_Unwind_Amount");
                    strSQL.AppendLine(" ,NHIE_Request_Type");
                    strSQL.AppendLine(" ,NHIE_Request_Active_Status");
                    strSQL.AppendLine(" ,NHIE_Product_Name");
                    strSQL.AppendLine(" ,NHIE_Product_ID");
                    strSQL.AppendLine(" ,NHIE_Total_Nominal");
                    strSQL.AppendLine(" ,NHIE_Hedged_Nominal");
                    strSQL.AppendLine(" ,NHIE_Outstanding_Nominal");
                    strSQL.AppendLine(" ,NHIE_Margin_Per");
                    strSQL.AppendLine(" ,NHIE_Counterparty");
                    strSQL.AppendLine(" ,NHIE_Hedged_By");
                    strSQL.AppendLine(" ,NHIE_Hedged_At");
                    strSQL.AppendLine(" ,NHIE_Misc1");
                    strSQL.AppendLine(" ,NHIE_Misc2");
                    strSQL.AppendLine(" ,NHIE_Misc3");
                    strSQL.AppendLine(" ,NHIE_Misc4");
                    strSQL.AppendLine(" ,NHIE_Price");
                    strSQL.AppendLine(" ,NHIE_Yield");
                    strSQL.AppendLine(" ,NHIE_Margin_Amount");
                    strSQL.AppendLine(" ,NHIE_Hedge_Counterparty");
                    strSQL.AppendLine(" ,NHIE_Remarks");
                    strSQL.AppendLine(" ,NHIE_Entity_ID");
                    strSQL.AppendLine(" ,NHIE_Hedge_Type");
                    strSQL.AppendLine(" ,NHIE_Value_Date");
                    strSQL.AppendLine(" ,NHIE_FR_Index_Name");
                    strSQL.AppendLine(" ,NHIE_FR_Index_ID");
                    strSQL.AppendLine(" ,NHIE_FR_Spread");
                    strSQL.AppendLine(" ,NHIE_Coupon_Frequency");
                    strSQL.AppendLine(" ,NHIE_Tenor");
                    strSQL.AppendLine(" ,NHIE_Currency");
                    strSQL.AppendLine(" ,NHIE_Hedge_Mode");
                    strSQL.AppendLine(" ,NHIE_Issuer_ID");
                    strSQL.AppendLine(" ,NHIE_Asset");
                    strSQL.AppendLine(" ,NHIE_Allocation_Mode");
                    strSQL.AppendLine(" ,NHIE_Trade_Date");
                    strSQL.AppendLine(" ,NHIE_Maturity_Date");
                    strSQL.AppendLine(" ,NHIE_PAY_CCY");
                    strSQL.AppendLine(" ,NHIE_PAY_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_PAY_INDEX_CODE");
                    strSQL.AppendLine(" ,NHIE_PAY_INDEX_RATE");
                    strSQL.AppendLine(" ,NHIE_PAY_ACTUAL_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_PAY_FREQUENCY");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_CCY");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_INDEX_RATE");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_ACTUAL_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_FREQUENCY");
                    strSQL.AppendLine(" ,NHIE_Interface_Stream");
                    strSQL.AppendLine(" ,NHIE_Request_Send_At");
                    strSQL.AppendLine(" ,NHIE_Request_Send_By");
                    strSQL.AppendLine(" ,NHIE_Request_Send_Status");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc1");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc2");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc3");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc4");
                    strSQL.AppendLine(" ,NHIE_Interface_Created_At");
                    strSQL.AppendLine(" ,NHIE_Interface_Created_By");
                    strSQL.AppendLine(" ,NHIE_Interface_Updated_At");
                    strSQL.AppendLine(" ,NHIE_Interface_Updated_By");
                    strSQL.AppendLine(" ,NHIE_Pay_Rate_Factor");
                    strSQL.AppendLine(" ,NHIE_Receive_Rate_Factor");
                    strSQL.AppendLine(" )");

                    // INSERT ... SELECT copies all matching rows in one statement, reading from
                    // the same table it writes to.
                    strSQL.AppendLine("Select ");

                    // Computed even when the key is generated, but only used when it is not. It is
                    // MAX+1 read through the PelroRioApp accessor, separately from the insert.
                    strId = Convert.ToString(GetNextValue("Note_Hedge_Interface_Export", "NHIE_ID"));                                       

                    if (!blnKeyGenerated)
                    {
                        // The next value goes in as a quoted literal, which the database converts
                        // to the column's type.
                        strSQL.AppendLine("'" + strId + "',");
                    }

                    strSQL.AppendLine(" NHIE_Direction");
                    strSQL.AppendLine(" ,NHIE_Note_Master_ID");
                    strSQL.AppendLine(" ,NHIE_Interface_Ref_No");
                    strSQL.AppendLine(" ,NHIE_Interface_DownloadKey");
                    strSQL.AppendLine(" ,NHIE_Unwind_Amount");
                    // These replace the source row's request type and status, giving DEL and Y in
                    // the copy; every other column is copied unchanged.
                    strSQL.AppendLine(" ,'DEL'");
                    strSQL.AppendLine(" ,'Y'");
                    strSQL.AppendLine(" ,NHIE_Product_Name");
                    strSQL.AppendLine(" ,NHIE_Product_ID");
                    strSQL.AppendLine(" ,NHIE_Total_Nominal");
                    strSQL.AppendLine(" ,NHIE_Hedged_Nominal");
                    strSQL.AppendLine(" ,NHIE_Outstanding_Nominal");
                    strSQL.AppendLine(" ,NHIE_Margin_Per");
                    strSQL.AppendLine(" ,NHIE_Counterparty");
                    strSQL.AppendLine(" ,NHIE_Hedged_By");
                    strSQL.AppendLine(" ,NHIE_Hedged_At");
                    strSQL.AppendLine(" ,NHIE_Misc1");
                    strSQL.AppendLine(" ,NHIE_Misc2");
                    strSQL.AppendLine(" ,NHIE_Misc3");
                    strSQL.AppendLine(" ,NHIE_Misc4");
                    strSQL.AppendLine(" ,NHIE_Price");
                    strSQL.AppendLine(" ,NHIE_Yield");
                    strSQL.AppendLine(" ,NHIE_Margin_Amount");
                    strSQL.AppendLine(" ,NHIE_Hedge_Counterparty");
                    strSQL.AppendLine(" ,NHIE_Remarks");
                    strSQL.AppendLine(" ,NHIE_Entity_ID");
                    strSQL.AppendLine(" ,NHIE_Hedge_Type");
                    strSQL.AppendLine(" ,NHIE_Value_Date");
                    strSQL.AppendLine(" ,NHIE_FR_Index_Name");
                    strSQL.AppendLine(" ,NHIE_FR_Index_ID");
                    strSQL.AppendLine(" ,NHIE_FR_Spread");
                    strSQL.AppendLine(" ,NHIE_Coupon_Frequency");
                    strSQL.AppendLine(" ,NHIE_Tenor");
                    strSQL.AppendLine(" ,NHIE_Currency");
                    strSQL.AppendLine(" ,NHIE_Hedge_Mode");
                    strSQL.AppendLine(" ,NHIE_Issuer_ID");
                    strSQL.AppendLine(" ,NHIE_Asset");
                    strSQL.AppendLine(" ,NHIE_Allocation_Mode");
                    strSQL.AppendLine(" ,NHIE_Trade_Date");
                    strSQL.AppendLine(" ,NHIE_Maturity_Date");
                    strSQL.AppendLine(" ,NHIE_PAY_CCY");
                    strSQL.AppendLine(" ,NHIE_PAY_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_PAY_INDEX_CODE");
                    strSQL.AppendLine(" ,NHIE_PAY_INDEX_RATE");
                    strSQL.AppendLine(" ,NHIE_PAY_ACTUAL_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_PAY_FREQUENCY");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_CCY");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_INDEX_RATE");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_ACTUAL_AMOUNT");
                    strSQL.AppendLine(" ,NHIE_RECEIVE_FREQUENCY");
                    strSQL.AppendLine(" ,NHIE_Interface_Stream");
                    strSQL.AppendLine(" ,NHIE_Request_Send_At");
                    strSQL.AppendLine(" ,NHIE_Request_Send_By");
                    strSQL.AppendLine(" ,NHIE_Request_Send_Status");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc1");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc2");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc3");
                    strSQL.AppendLine(" ,NHIE_Interface_Misc4");
                    strSQL.AppendLine(" ,NHIE_Interface_Created_At");
                    strSQL.AppendLine(" ,NHIE_Interface_Created_By");
                    strSQL.AppendLine(" ,NHIE_Interface_Updated_At");
                    strSQL.AppendLine(" ,NHIE_Interface_Updated_By");
                    strSQL.AppendLine(" ,NHIE_Pay_Rate_Factor");
                    strSQL.AppendLine(" ,NHIE_Receive_Rate_Factor");
                    // The WHERE matches the earlier check, so the copied set is the note's active
                    // INS rows as they stand when this statement runs.
                    strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export" + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where NHIE_Note_Master_ID = '" + strNoteMasterID + "'");
                    strSQL.AppendLine(" And NHIE_Request_Active_Status = 'Y' And NHIE_Request_Type = 'INS'");

                    // The update must follow the insert: the insert's SELECT finds rows by active
                    // INS status, so deactivating first would leave nothing to copy. If the insert
                    // reports failure, nothing is deactivated and false is returned.
                    if (ObjCon.ExecuteSQL(strSQL.ToString()))
                    {
                        strSQL = null;
                        strSQL = new StringBuilder();

                        // This statement appends DB_Com_Methods.WRLC after the table name, where
                        // the reads use WNLC.
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export " + DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" Set NHIE_Request_Active_Status = 'N'");
                        // Every active INS row for the note is deactivated, matching the rows
                        // that the insert above copied.
                        strSQL.AppendLine(" Where NHIE_Note_Master_ID = '" + strNoteMasterID + "'");
                        strSQL.AppendLine(" And NHIE_Request_Active_Status = 'Y' And NHIE_Request_Type = 'INS'");
                        if (ObjCon.ExecuteSQL(strSQL.ToString()))
                        {
                            strSQL = null;
                            strSQL = new StringBuilder();
                            // Counts every active DEL row for the note, so DEL rows left from
                            // earlier calls also yield true.
                            strSQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Hedge_Interface_Export " + DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" Where NHIE_Note_Master_ID = '" + strNoteMasterID + "'");
                            strSQL.AppendLine(" And NHIE_Request_Active_Status = 'Y' And NHIE_Request_Type = 'DEL'");

                            dtInterface_Export = null;
                            dtInterface_Export = ObjCon.GetDataTable(strSQL.ToString());
                            // Example: one active INS row gives one DEL copy and one deactivated
                            // INS row; this count is then at least 1 and the method returns true.
                            if (dtInterface_Export.Rows.Count > 0)
                                return true;
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns MAX(I_strField)+1 from I_strTable. Both names go into the SQL as given, and the
        /// table name is unqualified, so it resolves in the accessor's default database. Example: a
        /// highest NHIE_ID of 41 returns 42.
        /// </summary>
        public int GetNextValue(string I_strTable, string I_strField)
        {
            DataTable dtInner = null;
            StringBuilder strSQLInner = new StringBuilder();
            // Uses its own accessor on DBN.PelroRioApp, so it does not disturb ObjCon in the
            // calling method.
            IFINIQDBAccess Objcon1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // The next assignment replaces this table with the query result, so its name is
                // not kept.
                dtInner = new DataTable("DUMMY");

                strSQLInner.AppendLine("SELECT MAX(" + I_strField + ") AS MAXVAL FROM " + I_strTable);

                dtInner = Objcon1.GetDataTable(strSQLInner.ToString());
                if (dtInner.Rows.Count > 0)
                {
                    // MAX over an empty table still yields one row whose value is NULL; DBNull's
                    // ToString gives an empty string, so that case returns 1.
                    if (!String.IsNullOrEmpty(dtInner.Rows[0]["MAXVAL"].ToString()))
                    {
                        // Convert.ToInt32 throws for a value outside the int range or a
                        // non-numeric value. That exception, like any other, is wrapped in
                        // PelroRioServiceException.
                        return (Convert.ToInt32(dtInner.Rows[0]["MAXVAL"]) + 1);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    // Reached only if the accessor returns no rows at all; the result is then 1,
                    // as for an empty table.
                    return 1;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Clears the local accessor and builder in finally, on both the return and the
                // exception path; the caller's ObjCon is not touched.
                Objcon1 = null;
                strSQLInner = null;
            }
        }


        #endregion

    }
}
