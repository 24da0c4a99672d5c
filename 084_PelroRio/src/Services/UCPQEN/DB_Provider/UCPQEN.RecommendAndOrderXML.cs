/*
 * Handles three jobs against tables named with the common database name: a product's like state, a
 * note's recommend flag, and creating orders. Each database method uses the shared oConn accessor,
 * creating it when null and rebuilding the shared SQL builder, and clears both in its finally
 * block. So every call starts fresh, and a nested call leaves its caller with no connection.
 * DB_InsertOrder chains the others: DB_Get_NMDetails loads the note master row, a lookup in
 * Note_Order_Product picks the order type, SetOrderXML turns the row into one XML element, and
 * DB_Save_Order stores it. Results come back as Database_Transaction_Response values, with any
 * exception mapped to dtrUnknownError.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Xml.Serialization;
using System.Web;

namespace PelroRio.Services.UCPQEN.DB_Provider
{
    partial class UCPQEN
    {
        /// <summary>
        /// Records a dislike from a login for a note. If the login already has a detail row under
        /// the note's Product_Likes row, the like count is set to '0' and the detail is updated to,
        /// or inserted as, Type_VL 'DL'. If no joined row exists, a Product_Likes row with zero
        /// likes is inserted, followed by a detail row typed 'L'. Success means every statement on
        /// the taken path reported true from ExecuteSQL. A false result returns
        /// No_Records_Effected.
        /// </summary>
        internal Database_Transaction_Response DB_Dis_Like_Product(string Note_Master_Id, string I_Login_Id)
        {
            DataTable dtCheckLike = new DataTable("dtCheckLike");
            DataTable DLType = new DataTable("dtCheckLikeDetails");
            // The two-slot array serves the lookup. Each later statement gets its own array,
            // because parameter objects are built per statement.
            IDbDataParameter[] objParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                // Created only when null, because the finally block of every database method here
                // sets oConn back to null.
                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Comma-style join of Product_Likes and Product_Like_Details, with the join
                // condition in the where clause below. A row comes back only when this login
                // already has a detail row under the note's PL_Id. Reads append
                // DB_Com_Methods.WNLC() after each table name, and writes append WRLC().
                SQL.AppendLine(" Select PL.Number_Of_Likes,* from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes PL ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").AppendLine(DB_Com_Methods.WNLC());

                SQL.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@Note_Master_Id AND Login_Id=@I_Login_Id ");

                // Trim on a null note id or login throws. The catch block turns that into
                // dtrUnknownError.
                objParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id.Trim(), DbType.String);
                objParams[1] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);

                dtCheckLike = oConn.GetDataTable(SQL.ToString(), objParams);

                // Only the first matching row's PL_Id is used later, so extra matches for the same
                // note and login are ignored.
                if (dtCheckLike.Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    // Overwrites the stored count with the literal '0', whatever its previous
                    // value. Matching on both the note id and the PL_Id limits the update to the
                    // one Product_Likes row found above.
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes ").AppendLine(DB_Com_Methods.WRLC()).Append(" set Number_Of_Likes='0' ");
                    SQL.AppendLine(" where Note_Master_Id=@Note_Master_Id AND PL_Id=@PL_Id ");
                    objParams = new IDbDataParameter[2];
                    objParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id.Trim(), DbType.String);
                    objParams[1] = oConn.GetINParameter("@PL_Id", dtCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                    // If the reset reports false, the detail step is skipped and the method
                    // returns No_Records_Effected.
                    if (oConn.ExecuteSQL(SQL.ToString(), objParams))
                    {
                        SQL = new StringBuilder();
                        // Re-reads the detail rows for this PL_Id and login. The lookup above
                        // already matched that pair, so this usually finds a row. The insert
                        // branch below handles the case where it does not.
                        SQL.AppendLine(" Select PLD.PL_Id,* from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_Login_Id");                        
                        objParams = new IDbDataParameter[2];
                        objParams[0] = oConn.GetINParameter("@PL_Id", dtCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                        objParams[1] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                        DLType = oConn.GetDataTable(SQL.ToString(), objParams);
                        if (DLType.Rows.Count > 0)
                        {
                            SQL = new StringBuilder();
                            // Changes only Type_VL to 'DL'. Last_Visit keeps its old value on this
                            // path, while both insert paths stamp it with getdate().
                            SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").AppendLine(DB_Com_Methods.WRLC()).Append(" set Type_VL='DL' ");
                            SQL.AppendLine("  Where Login_ID=@I_Login_Id and PL_Id=@PL_Id");
                            objParams = new IDbDataParameter[2];
                            objParams[0] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                            objParams[1] = oConn.GetINParameter("@PL_Id", DLType.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);                            
                            if (oConn.ExecuteSQL(SQL.ToString(), objParams))
                            {
                                return Database_Transaction_Response.Success;
                            }
                            else
                            {
                                return Database_Transaction_Response.No_Records_Effected;
                            }
                        }
                        else
                        {                            
                            // Adds a 'DL' detail row tied to the PL_Id found by the first lookup,
                            // with the server's current time as Last_Visit.
                            SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details  ").AppendLine(DB_Com_Methods.WRLC()).Append(" (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                            SQL.AppendLine(" values(@PL_Id,@I_Login_Id,'DL',getdate()) ");
                            objParams = new IDbDataParameter[2];
                            objParams[0] = oConn.GetINParameter("@PL_Id", dtCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                            objParams[1] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                            if (oConn.ExecuteSQL(SQL.ToString(), objParams))
                            {
                                return Database_Transaction_Response.Success;
                            }
                            else
                            {
                                return Database_Transaction_Response.No_Records_Effected;
                            }
                        }
                    }
                    else
                    {
                        return Database_Transaction_Response.No_Records_Effected;
                    }
                }
                else
                {                    
                    // Creates the parent row with Number_Of_Visits null and Number_Of_Likes '0'.
                    // PL_Id is not in the column list.
                    SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes  ").AppendLine(DB_Com_Methods.WRLC()).Append(" (Note_Master_ID,Number_Of_Visits,Number_Of_Likes) ");
                    SQL.AppendLine(" values(@Note_Master_Id,NULL,'0')");
                    // Array.Resize copies the array into a one-element array, dropping the second
                    // slot. Only the single @Note_Master_Id parameter is passed to this insert;
                    // for example, length 2 becomes length 1.
                    Array.Resize(ref objParams, 1);
                    objParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id.Trim(), DbType.String);
                    if (oConn.ExecuteSQL(SQL.ToString(), objParams))
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details  ").AppendLine(DB_Com_Methods.WRLC()).Append(" (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                        // This path types the new detail row as 'L', unlike the 'DL' used when a
                        // joined row already existed.
                        SQL.AppendLine(" values(@PL_Id,@I_Login_Id,'L',getdate()) ");                        
                        // Growing back to two slots keeps the first element and adds a null second
                        // slot. Both slots are then overwritten on the next two lines.
                        Array.Resize(ref objParams, 2);
                        objParams[0] = oConn.GetINParameter("@PL_Id", dtCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                        objParams[1] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                        if (oConn.ExecuteSQL(SQL.ToString(), objParams))
                        {
                            return Database_Transaction_Response.Success;
                        }
                        else
                        {
                            return Database_Transaction_Response.No_Records_Effected;
                        }
                    }
                    else
                    {
                        return Database_Transaction_Response.No_Records_Effected;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception on any path, including a failed Trim or a failed row lookup, is
                // reported as dtrUnknownError without details.
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                // Clears the shared builder and accessor so the next call through these methods
                // creates its own.
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Writes the given recommend value into note_Master.Recommend_YN for one note. The int id
        /// is sent as a string parameter; for example, Note_Id 42 is passed as "42". Success means
        /// ExecuteSQL reported true, otherwise No_Records_Effected. Exceptions give
        /// dtrUnknownError.
        /// </summary>
        internal Database_Transaction_Response DB_Update_Recommend(Int32 Note_Id, string recommend)
        {
            IDbDataParameter[] objParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_Master ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Recommend_YN =@recommend");
                SQL.AppendLine("where Note_Master_Id= @Note_Id");
                // The value is only trimmed, not checked against any set of allowed flags. A null
                // recommend throws on Trim and ends in dtrUnknownError.
                objParams[0] = oConn.GetINParameter("@recommend", recommend.Trim(), DbType.String);
                objParams[1] = oConn.GetINParameter("@Note_Id", Note_Id.ToString(), DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), objParams))
                { return Database_Transaction_Response.Success; }
                else
                { return Database_Transaction_Response.No_Records_Effected; }

            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Loads the note's Recommend_YN column into the caller's table through the ref parameter.
        /// Returns Success when at least one row came back, NodataFound for zero rows, and
        /// dtrUnknownError on an exception. If the exception happens before the query returns, the
        /// caller's table is left as it was.
        /// </summary>
        internal Database_Transaction_Response DB_Check_Recommend(string notemasteriad, ref DataTable dt_ChkRecommend)
        {
            IDbDataParameter[] objParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select Recommend_YN from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine("where Note_Master_Id= @notemasteriad ");
                objParams[0] = oConn.GetINParameter("@notemasteriad", notemasteriad.Trim(), DbType.String);
                // The table is replaced even when empty, so a caller that gets NodataFound still
                // holds a zero-row table.
                dt_ChkRecommend = oConn.GetDataTable(SQL.ToString(), objParams);
                if (dt_ChkRecommend.Rows.Count > 0)
                { return Database_Transaction_Response.Success; }
                else
                { return Database_Transaction_Response.NodataFound; }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Places an order for a customer on a note and returns the new order number through
        /// sOrderNo. The note master row is loaded first; anything other than Success there ends in
        /// No_Records_Effected. The order is "ADDON" when Note_Order_Product already has a row for
        /// the note, otherwise "NEW_SP". The row is serialized by SetOrderXML and handed to
        /// DB_Save_Order. Its result is passed through when it is Success, No_Records_Effected or
        /// dtrUnknownError.
        /// </summary>
        internal Database_Transaction_Response DB_InsertOrder(
            string sCustId,
            string sCustName,
            string sNoteMasterId,
            double dblNotional,
            string sLogin,
            DateTime sServerDate,
            ref string sOrderNo)
        {
            // Stays null until SetOrderXML assigns it. It is read only after SetOrderXML reports
            // Success.
            StringBuilder StrXML = null;
            DataTable dtProduct = new DataTable("dtProduct");
            string sOrderType = string.Empty;
            DataTable dtNm = new DataTable("dtNM");
            // Starts as null. DB_Get_NMDetails replaces it through its ref parameter with whatever
            // table the query returned.
            dtNm = null;
            IDbDataParameter[] objParams = new IDbDataParameter[1];

            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // NodataFound, a null table and errors from the lookup all skip to the fallback
                // return below.
                if (DB_Get_NMDetails(sNoteMasterId, ref dtNm) == Database_Transaction_Response.Success)
                {
                    SQL = new StringBuilder();
                    // Must be re-created here. DB_Get_NMDetails nulled oConn in its finally block,
                    // so without this line the next GetINParameter call would throw and the method
                    // would return dtrUnknownError.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQL.Append("select Note_Master_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Order_Product ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Note_Master_Id=@sNoteMasterId");
                    objParams[0] = oConn.GetINParameter("@sNoteMasterId", sNoteMasterId.Trim(), DbType.String);
                    // A pure existence check: any earlier order row for the note makes this an
                    // "ADDON", and none makes it "NEW_SP".
                    if (oConn.GetDataTable(SQL.ToString(), objParams).Rows.Count > 0)
                    {
                        sOrderType = "ADDON";
                    }
                    else
                    {
                        sOrderType = "NEW_SP";
                    }

                    // If building the XML fails, no save is attempted and the method falls through
                    // to No_Records_Effected.
                    if ((SetOrderXML(ref StrXML, dtNm, sCustId, sCustName, dblNotional, sLogin, sServerDate)) == Database_Transaction_Response.Success)
                    {
                        // Passes the literal "0", plus the template serial number and type from
                        // the first note master row. The order number comes back through the ref
                        // parameter, and the current accessor is handed over as the last argument.
                        switch (DB_Save_Order(StrXML.ToString(), sOrderType, sNoteMasterId, sCustId, "0", dtNm.Rows[0]["Template_SR_No"].ToString(), dtNm.Rows[0]["Type"].ToString(), sLogin, ref sOrderNo, oConn))
                        {
                            // Only these three results are passed through. Any other value
                            // DB_Save_Order returns leaves the switch and reaches the fallback
                            // return.
                            case Database_Transaction_Response.Success:
                                return Database_Transaction_Response.Success;
                            case Database_Transaction_Response.No_Records_Effected:
                                return Database_Transaction_Response.No_Records_Effected;
                            case Database_Transaction_Response.dtrUnknownError:
                                return Database_Transaction_Response.dtrUnknownError;
                        }
                    }
                }
                // Shared fallback for a missing note, a failed XML build, or an unmatched save
                // result.
                return Database_Transaction_Response.No_Records_Effected;
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                // Runs after DB_Save_Order returns, so the accessor handed to it is released here
                // as well.
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Loads every column of one note master row into the caller's table. Returns Success for
        /// at least one row and NodataFound for zero rows. If the accessor returns no table at all,
        /// the result is No_Records_Effected; an exception gives dtrUnknownError. DB_InsertOrder
        /// and SetOrderXML read columns from this result by name, such as Template_SR_No, Type and
        /// Strike_Price.
        /// </summary>
        internal Database_Transaction_Response DB_Get_NMDetails(string sNMID, ref DataTable dtRec)
        {
            IDbDataParameter[] objParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..NOte_MAster ").AppendLine(DB_Com_Methods.WNLC()).Append(" where Note_Master_ID= @sNMID");
                objParams[0] = oConn.GetINParameter("@sNMID", sNMID.Trim(), DbType.String);
                dtRec = oConn.GetDataTable(SQL.ToString(), objParams);
                // Separates a null result from the accessor (No_Records_Effected) from an empty
                // table (NodataFound).
                if (dtRec != null)
                {
                    if (dtRec.Rows.Count > 0)
                    {
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        return Database_Transaction_Response.NodataFound;
                    }
                }
                return Database_Transaction_Response.No_Records_Effected;
            }
            catch (Exception)
            {

                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Builds the order document as a ROOT element holding a single self-closing
        /// Note_Order_Details element. Attributes come from the first row of the note master table,
        /// the customer, the nominal, the login and the server date; many others are fixed
        /// literals. Returns Success only after every append has run. A null or empty table, or a
        /// missing column, throws and gives dtrUnknownError.
        /// </summary>
        internal Database_Transaction_Response SetOrderXML(ref StringBuilder strXMLNOP, DataTable dtNoteMasterId, string sCustId, string sCustName, double iNominal, string sLogin, DateTime sServerDate)
        {
            try
            {
                // The caller's builder is replaced on every call. If an exception occurs later,
                // the ref parameter holds a partial document, which is why DB_InsertOrder uses it
                // only after Success.
                strXMLNOP = new StringBuilder();
                strXMLNOP.AppendLine("<ROOT> <Note_Order_Details ");

                // Only row 0 is read. Text columns go through EscapeXmlAttribute so a quote or
                // ampersand in the data cannot break the attribute. A column name absent from the
                // table makes the DataRow indexer throw.
                strXMLNOP.AppendLine(" Note_Master_Id = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Note_master_Id"]) + "\"");
                strXMLNOP.AppendLine(" Product_Name = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Product_Name"]) + "\"");
                strXMLNOP.AppendLine(" Template_Sr_No = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Template_Sr_No"]) + "\"");

                // Fixed values written for every order, regardless of the note.
                strXMLNOP.AppendLine(" PO_Id = \"0\"");
                strXMLNOP.AppendLine(" RO_Id = \"0\"");
                strXMLNOP.AppendLine(" CO_Id = \"\"");
                strXMLNOP.AppendLine(" Spot_Price = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Note_master_Id"]) + "\"");
                // Numeric columns are concatenated unescaped through the boxed value's ToString. A
                // DBNull value becomes an empty attribute value, because DBNull prints as an empty
                // string.
                strXMLNOP.AppendLine(" Strike_Price = \"" + dtNoteMasterId.Rows[0]["Strike_Price"] + "\"");
                strXMLNOP.AppendLine(" Strike_Price_Per = \"" + dtNoteMasterId.Rows[0]["Strike_Price_Percentage"] + "\"");
                strXMLNOP.AppendLine(" Tenor = \"" + dtNoteMasterId.Rows[0]["Tenor"] + "\"");
                strXMLNOP.AppendLine(" YearBasis = \"" + dtNoteMasterId.Rows[0]["YearBasis"] + "\"");
                strXMLNOP.AppendLine(" Issue_Price = \"" + dtNoteMasterId.Rows[0]["Issue_Price"] + "\"");
                strXMLNOP.AppendLine(" Dealer_Price = \"" + dtNoteMasterId.Rows[0]["Dealer_Price"] + "\"");
                strXMLNOP.AppendLine(" Dealer_Name = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Note_master_Id"]) + "\"");
                strXMLNOP.AppendLine(" Book_Name = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Note_master_Id"]) + "\"");
                strXMLNOP.AppendLine(" Settlement_Amt = \"" + dtNoteMasterId.Rows[0]["Settlement_Amount"] + "\"");
                strXMLNOP.AppendLine(" Redemption_Amt = \"0\"");
                strXMLNOP.AppendLine(" Barrier1 = \"1\"");
                strXMLNOP.AppendLine(" Barrier2 = \"1\"");
                strXMLNOP.AppendLine(" Dealer_Cost_PA = \"1\"");
                strXMLNOP.AppendLine(" Asset = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Asset"]) + "\"");
                strXMLNOP.AppendLine(" Exchange = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Exchange"]) + "\"");
                strXMLNOP.AppendLine(" Note_Issuer = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Issuer"]) + "\"");
                strXMLNOP.AppendLine(" Currency = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Currency"]) + "\"");
                strXMLNOP.AppendLine(" Internal_Counterparty = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Counterparty"]) + "\"");
                strXMLNOP.AppendLine(" Internal_CounterpartyNo = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Counterparty"]) + "\"");
                strXMLNOP.AppendLine(" Published_Spot = \"" + dtNoteMasterId.Rows[0]["Published_Spot"] + "\"");
                strXMLNOP.AppendLine(" Customer_Yield = \"1\"");
                // Date columns are also written raw. When a column holds a DateTime, its text
                // follows the current culture's default format.
                strXMLNOP.AppendLine(" Trade_Date = \"" + dtNoteMasterId.Rows[0]["Trade_date"] + "\"");
                strXMLNOP.AppendLine(" Start_Date = \"" + dtNoteMasterId.Rows[0]["Value_Date"] + "\"");
                strXMLNOP.AppendLine(" Fixing_Date = \"" + dtNoteMasterId.Rows[0]["Valuation_Date"] + "\"");
                strXMLNOP.AppendLine(" Maturity_Date = \"" + dtNoteMasterId.Rows[0]["Maturity_Date"] + "\"");
                strXMLNOP.AppendLine(" Remark = \"\"");
                strXMLNOP.AppendLine(" Hedging_Type = \"Pooling\"");
                // The customer name and id come from the caller rather than the table, and are
                // escaped the same way.
                strXMLNOP.AppendLine(" Customer_Name = \"" + EscapeXmlAttribute(sCustName) + "\"");
                strXMLNOP.AppendLine(" Customer_ID = \"" + EscapeXmlAttribute(sCustId) + "\"");
                strXMLNOP.AppendLine(" Deal_Customer_Type = \"Customer\"");
                // Both No_Of_Shares and Nominal_Amount carry the same nominal value. The default
                // ToString output has any comma removed; for example, 250000 is written as
                // "250000".
                strXMLNOP.AppendLine(" No_Of_Shares = \"" + (iNominal).ToString().Replace(",", "") + "\"");
                strXMLNOP.AppendLine(" Nominal_Amount = \"" + (iNominal).ToString().Replace(",", "") + "\"");
                strXMLNOP.AppendLine(" NA_Customer_Acc_Name  = \"\"");
                strXMLNOP.AppendLine(" NA_Acc_No = \"\"");
                strXMLNOP.AppendLine(" Profit_PA = \"\"");
                strXMLNOP.AppendLine(" BS_Direction = \"Buy\"");
                strXMLNOP.AppendLine(" RM_Name = \"\"");
                strXMLNOP.AppendLine(" Note_Type = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Type"]) + "\"");
                strXMLNOP.AppendLine(" Filled_Status = \"FULL\"");
                strXMLNOP.AppendLine(" NominalAmt_Pending= \"0\"");
                strXMLNOP.AppendLine(" NoOfShares_Pending = \"0\"");
                strXMLNOP.AppendLine(" Soft_Margin = \"0\"");
                strXMLNOP.AppendLine(" Hard_Margin = \"0\"");
                strXMLNOP.AppendLine(" Created_By = \"" + EscapeXmlAttribute(sLogin) + "\"");
                // The server date is formatted with DateTime.ToString() in the current culture,
                // not a fixed XML date format.
                strXMLNOP.AppendLine(" Created_At = \"" + sServerDate.ToString() + "\"");
                strXMLNOP.AppendLine(" Active_YNFlag = \"Y\"");
                strXMLNOP.AppendLine(" Template_ID = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Template_Id"]) + "\"");
                strXMLNOP.AppendLine(" Note_Delta = \"0\"");
                strXMLNOP.AppendLine(" RM_Employee_ID = \"\"");
                strXMLNOP.AppendLine(" TSM_Employee_Name = \"\"");
                strXMLNOP.AppendLine(" TSM_Employee_ID  = \"\"");
                strXMLNOP.AppendLine(" Tranche_YN_Flag = \"Y\"");
                strXMLNOP.AppendLine(" LastTimeWhenProductModified = \"\"");
                strXMLNOP.AppendLine(" Order_Status_Flag = \"YYYYYYNNNNNNNNNN\"");
                strXMLNOP.AppendLine(" Order_Source = \"\"");
                strXMLNOP.AppendLine(" Beneficiary_Book_Id = \"\"");
                strXMLNOP.AppendLine(" Lead_Generator_Name  = \"\"");
                strXMLNOP.AppendLine(" Lead_Generator_Id = \"\"");
                strXMLNOP.AppendLine(" Lead_Generator_Branch_Id = \"\"");
                // Entity_ID and Template_ID are the last values taken from the note row; every
                // later attribute is a literal.
                strXMLNOP.AppendLine(" Entity_ID = \"" + EscapeXmlAttribute(dtNoteMasterId.Rows[0]["Entity_ID"]) + "\"");
                strXMLNOP.AppendLine(" Customer_Price = \"100\"");
                strXMLNOP.AppendLine(" Minimum_Issue_Size = \"0\"");
                strXMLNOP.AppendLine(" Maximum_Issue_Size = \"0\"");
                strXMLNOP.AppendLine(" Minimum_Investment_Amount = \"0\"");
                strXMLNOP.AppendLine(" Trigger_Amount_Warning = \"0\"");
                strXMLNOP.AppendLine(" Minimum_Tolerence_Amount = \"0\"");
                strXMLNOP.AppendLine(" Maximum_Tolerence_Amount = \"0\"");
                strXMLNOP.AppendLine(" PerUnit_Equivalent_Amount = \"0\"");
                strXMLNOP.AppendLine(" PreHedged_YN = \"N\"");
                strXMLNOP.AppendLine(" Note_Price_Link = \"0\"");
                strXMLNOP.AppendLine(" Verify_YN_Flag = \"Y\"");
                strXMLNOP.AppendLine(" NA_Notes_Acc_No = \"\"");
                strXMLNOP.AppendLine(" NA_Acc_Type = \"\"");
                strXMLNOP.AppendLine(" NA_Customer_Type = \"\"");
                strXMLNOP.AppendLine(" NA_CDP_No = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Type_Secondary = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_No_Secondary = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Type_Payout = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_No_Payout = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_CR_Type = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_CR_No = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Amt_Primary = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Ccy_Primary = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Remark_Primary = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Amt_Secondary = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Ccy_Secondary = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Amt_Payout = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_Ccy_Payout = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_CR_Amt = \"\"");
                strXMLNOP.AppendLine(" NA_ACC_CR_Ccy = \"\"");
                strXMLNOP.AppendLine(" Upfront = \"0\"");
                strXMLNOP.AppendLine(" Order_Type = \"Limit\"");
                strXMLNOP.AppendLine(" Product_Category = \"\"");
                strXMLNOP.AppendLine(" Note_Issuer_Type = \"INTERNAL\"");
                strXMLNOP.AppendLine(" Note_Product_Rating = \"0\"");
                strXMLNOP.AppendLine(" Order_Entered_By = \"N\"");
                strXMLNOP.AppendLine(" Asset_Class = \"\"");
                strXMLNOP.AppendLine(" PC_Product_ID = \"\"");
                strXMLNOP.AppendLine(" NORM_Referral_RM_Margin = \"0\"");
                strXMLNOP.AppendLine(" NORM_Main_RM_Margin = \"0\"");
                strXMLNOP.AppendLine(" NORM_Referral_Branch = \"\"");
                strXMLNOP.AppendLine(" NORM_Referral_Branch_ID = \"\"");
                strXMLNOP.AppendLine(" NORM_Referral_Branch_Entity_ID = \"\"");
                strXMLNOP.AppendLine(" Soft_Tenor = \"1\"");
                strXMLNOP.AppendLine(" PRICELIST_YN = \"\"");
                strXMLNOP.AppendLine(" Broad_Cash = \"N\"");
                strXMLNOP.AppendLine(" Odd_Cash = \"N\"");
                strXMLNOP.AppendLine(" Account_Note  = \"Account\"");
                strXMLNOP.AppendLine(" Rounding = \"0\"");
                strXMLNOP.AppendLine(" Decimal_Truncate  = \"0\"");
                strXMLNOP.AppendLine(" Recidual_YN  = \"N\"");
                strXMLNOP.AppendLine(" Issuer_Name  = \"\"");
                strXMLNOP.AppendLine(" LongName  = \"\"");
                strXMLNOP.AppendLine(" Lot_Size  = \"\"");
                strXMLNOP.AppendLine(" NM_Sn_Code_All = \"\"");
                strXMLNOP.AppendLine(" Note_Fixing_Source = \"2\"");
                strXMLNOP.AppendLine(" Denomination_Ccy = \"\"");
                strXMLNOP.AppendLine(" NORM_Reference_Note  = \"\"");
                strXMLNOP.AppendLine(" NORM_HoldExpiryDate = \"\"");
                strXMLNOP.AppendLine(" Campaign_Code  = \"\"");
                strXMLNOP.AppendLine(" Insufficient_Funds_YN  = \"N\"");
                strXMLNOP.AppendLine(" NORM_Domicile_Branch_Name  = \"\"");
                strXMLNOP.AppendLine(" NORM_Domicile_Branch_ID = \"\"");
                strXMLNOP.AppendLine(" NORM_Domicile_RM_Name  = \"\"");
                strXMLNOP.AppendLine(" NORM_Domicile_RM_ID = \"\"");
                strXMLNOP.AppendLine(" PICOP = \"N\"");
                strXMLNOP.AppendLine(" NORM_AddOnSettlementAmount = \"0\"");
                strXMLNOP.AppendLine(" NORM_IF = \"\"");
                strXMLNOP.AppendLine(" NORM_PAIR  = \"\"");
                strXMLNOP.AppendLine(" NORM_FXRate = \"0\"");
                strXMLNOP.AppendLine(" KO_FREQ = \"\"");
                strXMLNOP.AppendLine(" Daily_Accumalation_Equities = \"0\"");
                strXMLNOP.AppendLine(" Guaranteed_Days = \"0\"");
                strXMLNOP.AppendLine(" Leverage_ratio = \"0\"");
                strXMLNOP.AppendLine(" MaxNoAcc_days = \"0\"");
                strXMLNOP.AppendLine(" C_Fixing_Frequency = \"\"");
                strXMLNOP.AppendLine(" Coupon_Frequency = \"\"");
                strXMLNOP.AppendLine(" Misc4 = \"\"");
                strXMLNOP.AppendLine(" RM_Group_Name = \"\"");
                // Closes Note_Order_Details as a self-closing element. All attribute text above
                // must be appended before this line, because the attributes live inside the
                // opening tag.
                strXMLNOP.AppendLine(" />");
                strXMLNOP.AppendLine(" </ROOT>");
                // The document is not parsed or validated here. Success only means every append
                // ran without an exception.
                return Database_Transaction_Response.Success;
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
        }

        /// <summary>
        /// Converts a cell or argument to text and escapes it for use inside an attribute.
        /// Convert.ToString gives an empty string for null and DBNull, so missing values become "".
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with entities; for example,
        /// A&amp;"B" becomes A&amp;amp;&amp;quot;B&amp;quot;. The null-coalescing fallback covers a
        /// null result from Escape.
        /// </summary>
        private static string EscapeXmlAttribute(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value)) ?? string.Empty;
        }
    }
}
