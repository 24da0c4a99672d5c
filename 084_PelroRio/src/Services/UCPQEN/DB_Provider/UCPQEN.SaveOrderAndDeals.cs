/*
 * Saves multi-product orders and turns a saved note order into a deal. It then copies template
 * field values onto the deal, inserts product and deal tokens and writes the product name into the
 * note tables, and it also holds small lookups for entities, product names, plan ids and reference
 * numbers. InsertDeal drives the deal path: it reads the Note_Order_RM row and has SetDealXML
 * build the hedge XML, then calls DB_Deal_View, DB_UpdateIntersectionNoteDeals, the two token
 * methods and DB_Update_NoteMaster_OnProductCreation in that order. Apart from DB_Save_Order,
 * which uses the accessor it is given, each database method creates the shared oConn accessor when
 * it is null, and every database method clears SQL and oConn in its finally block, so each call in
 * that chain starts from a fresh accessor. Results come back as Database_Transaction_Response
 * values, with exceptions in the database methods caught and turned into Db_Error.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace PelroRio.Services.UCPQEN.DB_Provider
{
    partial class UCPQEN
    {
        /// <summary>
        /// Runs USP_MultiProductOrderEntry_Save on the caller's oConnn with the order XML and
        /// template identifiers and reads the new order id back through strOrderNo. Success needs
        /// both a true result from the procedure and a non-empty order id. A false result rolls
        /// back and blanks strOrderNo, while an exception leaves strOrderNo as it was and returns
        /// Db_Error.
        /// </summary>
        internal Database_Transaction_Response DB_Save_Order(string strXML, string sMode, string NMID_FOR_NEW_SP_ADDON, string strCustID, string strTemplateID, string strTemplate_SR_No, string strAsset_Type, string Order_Entered_By, ref string strOrderNo ,IFINIQDBAccess oConnn)
        {
            DataTable dtData = new DataTable("dtProductGrid");
            // Twelve slots: indexes 0 to 9 are inputs and 10 and 11 are outputs, sized 10 and 500
            // characters, and the read after the call depends on index 10 being @O_strOrderID.
            IDbDataParameter[] oParam = new IDbDataParameter[12];
            try
            {
                oParam[0] = oConnn.GetINParameter("@OrderCreationMode", sMode, DbType.String);
                oParam[1] = oConnn.GetINParameter("@xmlNote_Order_Details", strXML, DbType.String);
                oParam[2] = oConnn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                oParam[3] = oConnn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                // strCustID travels as a string but with DbType.Int64, as does
                // NMID_FOR_NEW_SP_ADDON at index 9, so both are meant to carry whole-number text.
                oParam[4] = oConnn.GetINParameter("@Customer_ID", strCustID, DbType.Int64);
                oParam[5] = oConnn.GetINParameter("@Template_ID", strTemplateID, DbType.String);
                oParam[6] = oConnn.GetINParameter("@Template_SR_No", strTemplate_SR_No, DbType.String);
                oParam[7] = oConnn.GetINParameter("@AssetType", strAsset_Type, DbType.String);
                oParam[8] = oConnn.GetINParameter("@Order_Entry_By", "N", DbType.String);
                oParam[9] = oConnn.GetINParameter("@NOTE_MASTER_ID_FOR_NEW_SP_ADDON", NMID_FOR_NEW_SP_ADDON, DbType.Int64);
                oParam[10] = oConnn.GetOUTParameter("@O_strOrderID", 10, DbType.String);
                oParam[11] = oConnn.GetOUTParameter("@O_errOut", 500, DbType.String);

                // ARITHABORT is switched on for the session on the same connection before the
                // procedure runs; the result of this statement is not checked.
                oConnn.ExecuteSQL("SET ARITHABORT ON");
                if (oConnn.ExecuteStoredProc("USP_MultiProductOrderEntry_Save", oParam))
                {
                    // The procedure reported success, but an empty order id still counts as a
                    // failed save; a DBNull output gives "" through ToString and lands in the same
                    // branch.
                    strOrderNo = oParam[10].Value.ToString();
                    if (strOrderNo == "")
                    {
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                    else
                        return Database_Transaction_Response.Success;
                }
                else
                {
                    // The rollback runs on the caller's oConnn, so work done in that connection's
                    // transaction is undone here; the success and exception paths do not roll
                    // back.
                    oConnn.RollBackTransaction(true);
                    strOrderNo = "";
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                // Only the class-level SQL and oConn fields are cleared; the oConnn argument is
                // left for the caller to manage.
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Creates the deal for one note and returns the generated deal reference through
        /// strDealId. A missing Note_Order_RM row or an exception raised in this method becomes
        /// Db_Error, and a failed deal generation stops before any follow-up step runs.
        /// </summary>
        internal Database_Transaction_Response InsertDeal(string sBankBaseCcy,string strNoteMasterID, string strAssetClass, string strLoginId, string strEntityID,string strProductName, ref string strDealId)
        {
            string strUNINDI = string.Empty;
            StringBuilder strXML = new StringBuilder();
            DataTable dtNoteOrder = new DataTable("dtNoteOrder");
            string strFlgCustCpty, strProductID, strRoID, strCustNotional, strNoteProductName, strBSDirection, strTenor,
            strHedgingType, strValueDate;

            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                // oConn is reused when something left it set and is otherwise created for the
                // common database; the called methods clear it again, so it does not survive past
                // the first call below.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only the first returned row is used below, so a note with several order rows
                // takes its values from whichever row the query returns first.
                SQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Order_RM ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Note_Master_ID = @strNoteMasterID ");
                param[0] = oConn.GetINParameter("@strNoteMasterID", strNoteMasterID, DbType.String);

                dtNoteOrder = oConn.GetDataTable(SQL.ToString(), param);

                if (dtNoteOrder.Rows.Count <= 0)
                {
                    // Thrown inside the try, this is caught below and reported as Db_Error, not as
                    // NodataFound.
                    throw new Exception(" No records found for current NoteMasterId in Note_Order_RM");
                }

                strFlgCustCpty = dtNoteOrder.Rows[0]["Deal_Customer_Type"].ToString();
                strProductID = dtNoteOrder.Rows[0]["Parent_PO_ID"].ToString();
                strNoteProductName = dtNoteOrder.Rows[0]["Note_Product_Name"].ToString();
                strRoID = dtNoteOrder.Rows[0]["RO_Id"].ToString();
                strCustNotional = dtNoteOrder.Rows[0]["Nominal_Amount"].ToString();
                string _strCustNotional = dtNoteOrder.Rows[0]["Nominal_Amount"].ToString();
                strBSDirection = dtNoteOrder.Rows[0]["BS_Direction"].ToString();
                strTenor = dtNoteOrder.Rows[0]["Tenor"].ToString();
                strHedgingType = dtNoteOrder.Rows[0]["Hedging_Type"].ToString();
                strValueDate = dtNoteOrder.Rows[0]["Start_Date"].ToString();
                // Example: a Nominal_Amount of " 1,500,000 " is trimmed to "1,500,000" and becomes
                // "1500000"; this comma-free text is sent as the Double-typed @filled parameter of
                // DB_Deal_View.
                strUNINDI = _strCustNotional.Trim().Replace(",", "");

                // SetDealXML replaces strXML with a new builder, so the one created above is
                // discarded; the notional passed here still has its commas and SetDealXML strips
                // them itself.
                SetDealXML(ref strXML, strNoteMasterID, strProductID, strNoteProductName, strBSDirection,
                strHedgingType, strCustNotional, strFlgCustCpty, strValueDate, strTenor, strAssetClass,
                strLoginId, strEntityID);

                // Starts as "N" and is passed into the strMisc2ForDeal reference, which
                // DB_Deal_View sends as @Order_Entry_Type. strDealId sits in the
                // strDealsCreatedString slot, so the procedure's @DealsCreatedString output lands
                // in strDealId.
                string strDealsCreatedString = "N";
                // Arguments map by position: strUNINDI fills filled, strLoginId fills both
                // filled_By and strLoginId, the empty string fills DealsCreatedString and strRoID
                // fills strRO_ID.
                if (DB_Deal_View("DEAL", strXML.ToString(), strNoteMasterID, strProductID,
                      strUNINDI, strLoginId, "", sBankBaseCcy, strRoID, strLoginId/*UserID*/, ref strDealsCreatedString, ref strDealId)
                       == Database_Transaction_Response.Success)
                {
                    // Template_ID comes from the same Note_Order_RM row. Only DB_Unsuccessful
                    // stops here; NodataFound, returned when the template has no active mappings,
                    // and Db_Error both let the flow continue to token insertion.
                    if (DB_UpdateIntersectionNoteDeals(strNoteMasterID, dtNoteOrder.Rows[0]["Template_ID"].ToString()) == Database_Transaction_Response.DB_Unsuccessful)
                    {
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                    // Product tokens are inserted before deal tokens, and the deal tokens are
                    // tried only when the product step succeeds. Error and NotAcceptable from either
                    // call return at once. Success or any other response value leaves the switch and
                    // reaches the rename below.
                    switch (DB_TokenInsertion_Product(strNoteMasterID, strLoginId))
                    {
                        case Database_Transaction_Response.Success: switch (DB_TokenInsertion_Deal(strNoteMasterID, strLoginId))
                            {
                                case Database_Transaction_Response.Success: break;
                                case Database_Transaction_Response.Db_Error:
                                case Database_Transaction_Response.DB_Unsuccessful:
                                    return Database_Transaction_Response.DB_Unsuccessful;
                            }
                            break;
                        case Database_Transaction_Response.Db_Error:
                        case Database_Transaction_Response.DB_Unsuccessful:
                            return Database_Transaction_Response.DB_Unsuccessful;
                    }
                    // Runs after the tokens are inserted; the name written is the strProductName
                    // argument, not the Note_Product_Name read from the order row.
                    if (DB_Update_NoteMaster_OnProductCreation(strProductName, strNoteMasterID) == Database_Transaction_Response.DB_Unsuccessful)
                    {
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }


                    return Database_Transaction_Response.Success;
                }
                else
                {
                    // Deal generation did not succeed, so intersection, token and rename steps are
                    // all skipped.
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception)
            {
                // Reached for a missing order row and for an exception raised in this method,
                // including one passed on from SetDealXML; the called DB methods catch their own
                // exceptions.
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Replaces strXML with a single Note_Hedge_Details element wrapped in ROOT. Values are
        /// escaped and concatenated into the attribute text.
        /// </summary>
        internal void SetDealXML(ref StringBuilder strXML, string strNoteMasterID, string strProduct_Id,
            string strProduct_Name, string strBSDirection, string strHedgingType, string strCustNotional,
            string strFlgCustCpty, string strValueDate, string strtenor, string strAssetClass, string strLoginId, string strEntityID)
        {
            // The ref argument is replaced, not appended to, so text already in the caller's
            // builder is dropped and the caller receives this new builder.
            strXML = new StringBuilder();
            try
            {
                // One attribute per line; XML treats the line breaks between attributes as
                // whitespace, so the output still parses as a single Note_Hedge_Details element.
                strXML.AppendLine(" <ROOT> <Note_Hedge_Details");
                strXML.AppendLine(" Hedge_ID = \"\"");
                strXML.AppendLine(" NH_Direction = \"" + EscapeXmlAttribute(strBSDirection) + "\"");
                // A null strNoteMasterID throws here; InsertDeal, which passes it straight
                // through, then reports Db_Error.
                strXML.AppendLine(" Note_Master_ID = \"" + EscapeXmlAttribute(strNoteMasterID.ToString().Trim()) + "\"");
                strXML.AppendLine(" NH_Product_Name = \"" + EscapeXmlAttribute(strProduct_Name.Trim()) + "\"");
                strXML.AppendLine(" NH_Product_ID = \"" + EscapeXmlAttribute(strProduct_Id) + "\"");
                strXML.AppendLine(" Hedging_Type = \"" + EscapeXmlAttribute(strHedgingType) + "\"");
                // Total and hedged nominal carry the same value with commas removed, for example
                // "2,000,000" becomes "2000000"; outstanding nominal, margin and margin amount are
                // fixed at 0.
                strXML.AppendLine(" NH_Total_Nominal = \"" + EscapeXmlAttribute(strCustNotional.Replace(",", "")) + "\"");
                strXML.AppendLine(" NH_Hedged_Nominal = \"" + EscapeXmlAttribute(strCustNotional.Replace(",", "")) + "\"");
                strXML.AppendLine(" Deal_Customer_Type = \"" + EscapeXmlAttribute(strFlgCustCpty) + "\"");
                strXML.AppendLine(" NH_Outstanding_Nominal = \"0\"");
                strXML.AppendLine(" NH_Margin_Per = \"0\"");
                strXML.AppendLine(" NH_Counterparty = \"\"");
                strXML.AppendLine(" NH_Hedged_By = \"" + EscapeXmlAttribute(strLoginId) + "\"");
                // The timestamp uses the local clock and the current thread culture's format and
                // is not passed through EscapeXmlAttribute, so its text depends on the server's
                // regional settings.
                strXML.AppendLine(" NH_Hedged_At = \"" + DateTime.Now.ToString() + "\"");
                strXML.AppendLine(" NH_Misc1 = \"\"");
                strXML.AppendLine(" NH_Misc2 = \"\"");
                strXML.AppendLine(" NH_Misc3 = \"\"");
                strXML.AppendLine(" NH_Misc4 = \"\"");
                strXML.AppendLine(" NH_Price = \"\"");
                strXML.AppendLine(" NH_Yield = \"\"");
                strXML.AppendLine(" NH_Margin_Amount = \"0\"");
                strXML.AppendLine(" NH_Hedge_Counterparty = \"\"");
                strXML.AppendLine(" NH_Remarks = \"\"");
                strXML.AppendLine(" NH_Entity_ID = \"" + EscapeXmlAttribute(strEntityID) + "\"");
                // Each deal built here is marked as a back-to-back hedge, while the attributes
                // with no source value are sent blank.
                strXML.AppendLine(" NH_Hedge_Type = \"Back To Back\"");
                strXML.AppendLine(" NH_Value_Date = \"" + EscapeXmlAttribute(strValueDate) + "\"");
                strXML.AppendLine(" NH_FR_Index_Name = \"\"");
                strXML.AppendLine(" NH_FR_Index_ID = \"\"");
                strXML.AppendLine(" NH_FR_Spread = \"\"");
                strXML.AppendLine(" NH_Coupon_Frequency = \"\"");
                strXML.AppendLine(" NH_Tenor = \"" + EscapeXmlAttribute(strtenor) + "\"");
                strXML.AppendLine(" Asset_Class = \"" + EscapeXmlAttribute(strAssetClass) + "\"");
                strXML.AppendLine(" /> </ROOT>");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        internal Database_Transaction_Response DB_Deal_View(string DealCreationMode, string xmlNote_Order_Details,
            string Note_Master_ID, string productid, string filled, string filled_By, string DealsCreatedString
            , string sBankBaseCcy, string strRO_ID, string strLoginId
            , ref string strMisc2ForDeal, ref string strDealsCreatedString)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[13];
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@DealCreationMode", DealCreationMode, DbType.String);
                oParam[1] = oConn.GetINParameter("@xmlNote_Order_Details", xmlNote_Order_Details.ToString(), DbType.String);
                oParam[2] = oConn.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                oParam[3] = oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                oParam[4] = oConn.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.String);
                oParam[5] = oConn.GetINParameter("@productid", productid, DbType.String);
                oParam[6] = oConn.GetINParameter("@Order_Entry_Type", strMisc2ForDeal, DbType.String);
                // filled is text but typed Double, so it is meant to be numeric text such as the
                // comma-free notional InsertDeal passes.
                oParam[7] = oConn.GetINParameter("@filled", filled, DbType.Double);
                oParam[8] = oConn.GetINParameter("@RO_ID", strRO_ID.ToString(), DbType.String);
                oParam[9] = oConn.GetINParameter("@filled_By", strLoginId, DbType.String);
                oParam[10] = oConn.GetINParameter("@BankBaseCcy", sBankBaseCcy, DbType.String);
                oParam[11] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                oParam[12] = oConn.GetOUTParameter("@DealsCreatedString", 200, DbType.String);

                if (oConn.ExecuteStoredProc("USP_SP_Generate_Deal", oParam))
                {
                    // A DBNull output turns into "" through ToString, so this check covers both a
                    // missing and a blank value and either way the caller gets "".
                    if (string.IsNullOrEmpty(oParam[12].Value.ToString()))
                    {
                        strDealsCreatedString = "";
                    }
                    else
                    {
                        strDealsCreatedString = oParam[12].Value.ToString();
                    }
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Copies template field values onto this note's note_deals rows. It loads the active Deal
        /// mappings for the template, looks up Template_Code, then builds one UPDATE whose SET list
        /// assigns each mapped note_deals column from the matching template column, joined to
        /// note_Master on Template_Sr_No = Sr_No. Returns NodataFound without updating when the
        /// template has no active mappings.
        /// </summary>
        internal Database_Transaction_Response DB_UpdateIntersectionNoteDeals(string strNote_Master_Id, string STRtEMPLATEid)
        {
            DataTable dtData = new DataTable("dtData");
            string strFields = string.Empty;
            string strValues = string.Empty;
            string Template_Code = string.Empty;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strFields = "";
                strValues = "";
                //get line level Intersection BETWEEN DEAL AND PRODUCT
                SQL.AppendLine("select Intersection_Field,UCP_Clone_Field from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Mapping ")
                    .AppendLine(DB_Com_Methods.WNLC()).Append(" where Deal_Dir='Deal' AND Template_ID= @STRtEMPLATEid and Active_YN='Y' ");

                IDbDataParameter[] oPr = new IDbDataParameter[1];
                oPr[0] = oConn.GetINParameter("@STRtEMPLATEid", STRtEMPLATEid, DbType.String);
                dtData = oConn.GetDataTable(SQL.ToString(), oPr);
                // After each read the accessor is dropped and a new one is taken from the factory,
                // so the scalar lookup and the UPDATE each run on their own accessor for the
                // common database.
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPr = new IDbDataParameter[1];
                oPr[0] = oConn.GetINParameter("@STRtEMPLATEid", STRtEMPLATEid, DbType.String);
                // Template_Code is the name of the table in the PelroRioApp schema that holds this
                // template's field values, and it is joined below as UDF.
                Template_Code = oConn.ExecuteScalar("select Template_Code  from " + PELRORIO_DBN.Instance().CommonDBName + " ..Template_Master " +
                                "" + DB_Com_Methods.WNLC() + " where Template_id = @STRtEMPLATEid ", oPr, "").ToString().Trim();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (dtData.Rows.Count > 0)
                {
                    // Builds "~"-joined lists: with mappings (Field1, ColA) and (Field2, ColB)
                    // they become "Field1~Field2" and "UDF.ColA~UDF.ColB". Neither column may
                    // contain "~", or the split below would pair fields with the wrong values.
                    for (int i = 0; i <= dtData.Rows.Count - 1; i++)
                    {
                        strFields = strFields + dtData.Rows[i]["Intersection_Field"].ToString() + "~";
                        strValues = strValues + "UDF." + dtData.Rows[i]["UCP_Clone_Field"].ToString() + "~";
                    }

                    // Drops the trailing "~" left by the loop; the Rows.Count check guarantees at
                    // least one entry, so neither string is empty here.
                    strFields = strFields.Remove(strFields.Length - 1, 1);
                    strValues = strValues.Remove(strValues.Length - 1, 1);
                    SQL = new StringBuilder();
                    SQL.AppendLine(" UPDATE  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_deals ").AppendLine(DB_Com_Methods.WRLC());
                    SQL.AppendLine(" SET ");

                    string[] fields = strFields.Split('~');
                    string[] values = strValues.Split('~');

                    // Each pair but the last ends with a comma, so the two mappings above give
                    // "Field1 =UDF.ColA," then "Field2 =UDF.ColB". A "**" in a clone field becomes
                    // a comma, so "ColA**ColB" is written as "UDF.ColA,ColB".
                    for (int i = 0; i <= fields.Length - 1; i++)
                    {
                        if (i == fields.Length - 1)
                        {
                            if (values[i].Contains("**"))
                            {
                                SQL.AppendLine(" " + fields[i] + " =" + values[i].Replace("**", ",") + "");
                            }
                            else
                            {
                                SQL.AppendLine(" " + fields[i] + " =" + values[i] + "");
                            }
                        }
                        else
                        {
                            if (values[i].Contains("**"))
                            {
                                SQL.AppendLine(" " + fields[i] + " =" + values[i].Replace("**", ",") + ",");
                            }
                            else
                            {
                                SQL.AppendLine(" " + fields[i] + " =" + values[i] + ",");
                            }
                        }
                    }
                    SQL.AppendLine(" FROM note_deals ND");
                    SQL.AppendLine("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_Master NM ON NM.Note_Master_Id = ND.Note_Master_Id");
                    // Template_Code is concatenated into the table name, so the template's
                    // Template_Master row decides which PelroRioApp table is joined as UDF.
                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + Template_Code + " UDF");
                    SQL.AppendLine("ON");
                    SQL.AppendLine(" NM.Template_Sr_No=UDF.Sr_No ");

                    // Only the note id is a parameter; each matched note_deals row for that note
                    // receives values from the template row whose Sr_No equals the note's
                    // Template_Sr_No.
                    SQL.AppendLine(" WHERE ND.Note_Master_Id = @strNote_Master_Id");
                    IDbDataParameter[] param = new IDbDataParameter[1];
                    param[0] = oConn.GetINParameter("@strNote_Master_Id", strNote_Master_Id, DbType.String);
                    if (oConn.ExecuteSQL(SQL.ToString(), param))
                    {
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                return Database_Transaction_Response.NodataFound;
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Runs USP_TokenInsertion_UCP_Product for the note and user; InsertDeal runs it before the
        /// deal tokens. A false result gives DB_Unsuccessful and an exception gives Db_Error.
        /// </summary>
        internal Database_Transaction_Response DB_TokenInsertion_Product(string strNoteMasterId, string strLoginId)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@note_master_id", strNoteMasterId, DbType.String);
                oParam[1] = oConn.GetINParameter("@login_id", strLoginId, DbType.String);

                if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_Product", oParam))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Same shape as the product token step but runs USP_TokenInsertion_UCP_DEALS; InsertDeal
        /// calls it only after the product tokens report Success.
        /// </summary>
        internal Database_Transaction_Response DB_TokenInsertion_Deal(string strNoteMasterId, string strLoginId)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@note_master_id", strNoteMasterId, DbType.String);
                oParam[1] = oConn.GetINParameter("@login_id", strLoginId, DbType.String);

                if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_DEALS", oParam))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Writes strProductName into the product-name column of Note_Master, Note_MTM_Price,
        /// Note_Order_RM, Note_Order_Product and Note_Deals for one note, in one batch sharing the
        /// two parameters. A false ExecuteSQL result maps to Db_Error, the same value an exception
        /// gives, so this method returns only Success or Db_Error.
        /// </summary>
        internal Database_Transaction_Response DB_Update_NoteMaster_OnProductCreation(string strProductName, string strNoteMasterId)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@strNoteMasterId", strNoteMasterId.ToString(), DbType.String);
                oParam[1] = oConn.GetINParameter("@strProductName", strProductName.ToString(), DbType.String);

                SQL = new StringBuilder();

                // ARITHABORT is turned on in its own batch first, without checking the result, and
                // the update batch turns it off again at its end.
                SQL.AppendLine("SET ARITHABORT ON ");
                oConn.ExecuteSQL(SQL.ToString());
                SQL = new StringBuilder();

                // Each UPDATE names its table with the common database prefix and filters on the
                // same @strNoteMasterId, so one note's rows are changed in all five tables.
                SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("Set Product_Name =@strProductName ");
                SQL.AppendLine("WHERE Note_Master_ID=@strNoteMasterId ");
                SQL.AppendLine("");
                SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_MTM_Price ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("Set NMP_Note_Product_Name =@strProductName ");
                SQL.AppendLine("WHERE NMP_Note_Master_Id=@strNoteMasterId ");
                SQL.AppendLine("");
                SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Order_RM ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("Set Note_Product_Name =@strProductName ");
                SQL.AppendLine("WHERE Note_Master_ID=@strNoteMasterId ");
                SQL.AppendLine("");
                SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Order_Product ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("Set Note_Product_Name =@strProductName ");
                SQL.AppendLine("WHERE Note_Master_ID=@strNoteMasterId ");
                SQL.AppendLine("");
                SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("Set Note_Product_Name =@strProductName ");
                SQL.AppendLine("WHERE Note_Master_ID=@strNoteMasterId ");
                SQL.AppendLine("SET ARITHABORT OFF ");

                if (oConn.ExecuteSQL(SQL.ToString(), oParam))
                    return Database_Transaction_Response.Success;
                else
                    return Database_Transaction_Response.Db_Error;
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Loads every entity whose entity_code does not contain "Sys", sorted by entity_name, into
        /// dtEntity; an empty result gives NodataFound, and dtEntity keeps its old value if the
        /// query throws.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Entity(ref DataTable dtEntity)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT entity_name, entity_code, entity_id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE entity_code NOT LIKE '%Sys%' ORDER BY entity_name");

                dtEntity = oConn.GetDataTable(SQL.ToString());
                if (dtEntity.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.NodataFound;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Reads Product_Name for the trimmed note master id into dt_ProductName; at least one row
        /// means Success, none means NodataFound, and a null note_master_code throws on Trim and
        /// returns Db_Error.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Product_Name(string note_master_code, ref DataTable dt_ProductName)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Product_Name ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Note_Master_Id = @note_master_code ");

                param[0] = oConn.GetINParameter("@note_master_code", note_master_code.Trim(), DbType.String);
                dt_ProductName = oConn.GetDataTable(SQL.ToString(), param);

                if (dt_ProductName.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.NodataFound;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Looks up PM_ID for the trimmed plan name in Plan_Master; a name shared by several plans
        /// returns several rows and still counts as Success.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Plan_PM_ID(string Plan_Name, ref DataTable dt_Plan_PM_Id)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT PM_ID ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Plan_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE PM_Plan_Name = @Plan_Name");

                param[0] = oConn.GetINParameter("@Plan_Name", Plan_Name.Trim(), DbType.String);
                dt_Plan_PM_Id = oConn.GetDataTable(SQL.ToString(), param);

                if (dt_Plan_PM_Id.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.NodataFound;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Checks that a note_master row has both the given Reference_Number and id, returning the
        /// matching row in dt_ISIN. Reference_Number is listed ahead of *, so it appears twice in
        /// the result.
        /// </summary>
        internal Database_Transaction_Response DB_Get_RefNO(string investment_code, int note_id, ref DataTable dt_ISIN)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Reference_Number,* ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Reference_Number = @investment_code and Note_Master_Id = @note_id ");

                param[0] = oConn.GetINParameter("@investment_code", investment_code.Trim(), DbType.String);
                // note_id is turned into text and sent as a string parameter, for example 42
                // becomes "42".
                param[1] = oConn.GetINParameter("@note_id", note_id.ToString().Trim(), DbType.String);
                dt_ISIN = oConn.GetDataTable(SQL.ToString(), param);

                if (dt_ISIN.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.NodataFound;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
    }
}
