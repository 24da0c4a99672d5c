/*
 * Builds a hedge-details XML document from the first row of an order table, and saves deals
 * through stored procedures on the common database. BuildHedgeSaveXML turns row 0 into a single
 * Note_Hedge_Details element whose attributes are column values or fixed literals. The two insert
 * methods each get an accessor, pass the caller's XML, identifiers and database names as
 * parameters, run their procedure, and return its DealsCreatedString output. They share the class
 * fields oConn and SQL, which every method here sets to null in its finally block. Errors are
 * rethrown as FaultException carrying the innermost exception's message.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel.Web;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT
    {
        #region "Save order entry Details in sqlTable"

        /// <summary>
        /// Converts the first order row into a Note_Hedge_Details XML string.
        /// </summary>
        private string BuildHedgeSaveXML(DataTable dtTable, string STRXMLDeal)
        {
            #region "Code for Parsing the XML data"

            StringBuilder stringBuilder = new StringBuilder();
            SQL = new StringBuilder();

            IDbDataParameter[] parameters = new IDbDataParameter[2];
            string outError = string.Empty;
            DataTable dt = new DataTable("DUMMY");

            try
            {
                // The root holds exactly one element, and its attributes are appended one per
                // line; the line breaks are only whitespace inside the start tag, so the XML stays
                // well formed.
                stringBuilder.AppendLine("<ROOT> <Note_Hedge_Details  ");
                stringBuilder.AppendLine("Hedge_ID= \"\"");
                // Column values are XML-escaped before being concatenated, so a quote, ampersand or
                // angle bracket in a field stays inside its attribute value.
                stringBuilder.AppendLine("NH_Direction= \"" + EscapeAttr(dtTable.Rows[0]["BS_Direction"]) + "\"");
                // Only row 0 is read. An empty table or a missing column throws inside the try
                // block and reaches the caller as a FaultException.
                stringBuilder.AppendLine("Note_Master_ID= \"" + EscapeAttr(dtTable.Rows[0]["Note_Master_ID"]) + "\"");
                stringBuilder.AppendLine("NH_Product_Name= \"" + EscapeAttr(dtTable.Rows[0]["Product_Name"]) + "\"");
                stringBuilder.AppendLine("NH_Product_ID= \"" + EscapeAttr(dtTable.Rows[0]["Parent_PO_ID"]) + "\"");
                stringBuilder.AppendLine("NH_Total_Nominal= \"" + EscapeAttr(dtTable.Rows[0]["Nominal_Amount"]) + "\"");
                // Total and hedged nominal both come from Nominal_Amount, and outstanding is fixed
                // at 0, so the row is written as fully hedged. For example, Nominal_Amount 500000
                // gives total 500000, hedged 500000, outstanding 0 and, further down, filled
                // amount 500000.
                stringBuilder.AppendLine("NH_Hedged_Nominal= \"" + EscapeAttr(dtTable.Rows[0]["Nominal_Amount"]) + "\"");
                stringBuilder.AppendLine("NH_Outstanding_Nominal= \"0\"");
                // The counterparty is a fixed literal rather than a column value.
                stringBuilder.AppendLine("NH_Counterparty= \"DORVIMEX\"");
                stringBuilder.AppendLine("NH_Hedged_By= \"" + EscapeAttr(dtTable.Rows[0]["Created_by"]) + "\"");
                // The hedge timestamp is taken when the XML is built, not from the row, and it is
                // inserted without escaping.
                stringBuilder.AppendLine("NH_Hedged_At= \"" + Core_Date.PelroRioCurrentDateTime() + "\"");
                stringBuilder.AppendLine("NH_Price= \"" + EscapeAttr(dtTable.Rows[0]["Dealer_Price"]) + "\"");
                stringBuilder.AppendLine("NH_Yield = \"\"");
                stringBuilder.AppendLine("NH_Hedge_Counterparty = \"\"");
                stringBuilder.AppendLine("NH_Entity_ID = \"\"");
                stringBuilder.AppendLine("NH_Value_Date = \"\"");
                stringBuilder.AppendLine("NH_Tenor = \"" + EscapeAttr(dtTable.Rows[0]["Tenor"]) + "\"");
                stringBuilder.AppendLine("NH_Currency = \"" + EscapeAttr(dtTable.Rows[0]["Currency"]) + "\"");
                stringBuilder.AppendLine("Launched_By = \"" + EscapeAttr(dtTable.Rows[0]["Created_by"]) + "\"");
                // Date columns are turned into strings first, so a DBNull value reaches
                // PelroRioDate as an empty string.
                stringBuilder.AppendLine("Launch_Date= \"" + Core_Date.PelroRioDate(dtTable.Rows[0]["Created_at"].ToString()) + "\"");
                stringBuilder.AppendLine("NH_Issuer_ID= \"" + EscapeAttr(dtTable.Rows[0]["Issuer_id"]) + "\"");
                stringBuilder.AppendLine("NH_Allocation_Mode= \"FIFO\"");
                stringBuilder.AppendLine("NH_Maturity_Date= \"" + Core_Date.PelroRioDate(dtTable.Rows[0]["Maturity_Date"].ToString()) + "\"");
                stringBuilder.AppendLine("NH_UpdatedHedgeMode= \"BOTH\"");
                // RO_ID travels in the generic Misc18 attribute.
                stringBuilder.AppendLine("Misc18= \"" + EscapeAttr(dtTable.Rows[0]["RO_ID"]) + "\"");
                // The pay and receive currency and frequency attributes below all take the
                // Currency column.
                stringBuilder.AppendLine("NH_PAY_CCY= \"" + EscapeAttr(dtTable.Rows[0]["Currency"]) + "\"");
                stringBuilder.AppendLine("NH_PAY_FREQUENCY= \"" + EscapeAttr(dtTable.Rows[0]["Currency"]) + "\"");
                stringBuilder.AppendLine("NH_RECEIVE_CCY= \"" + EscapeAttr(dtTable.Rows[0]["Currency"]) + "\"");
                stringBuilder.AppendLine("NH_Filled_Amount= \"" + EscapeAttr(dtTable.Rows[0]["Nominal_Amount"]) + "\"");
                stringBuilder.AppendLine("NH_RECEIVE_FREQUENCY= \"" + EscapeAttr(dtTable.Rows[0]["Currency"]) + "\"");
                stringBuilder.AppendLine("/> </ROOT>");

                // STRXMLDeal is passed by value, so assigning it here does not change the caller's
                // variable; callers must use the return value.
                STRXMLDeal = stringBuilder.ToString();

                return STRXMLDeal;

            }
            catch (Exception Exc)
            {
                // GetBaseException unwraps nested exceptions, so the client sees only the
                // innermost message.
                throw new FaultException(Exc.GetBaseException().Message);
            }
            finally
            {
                // These are shared instance fields. Clearing them here also drops any accessor
                // that another method on this instance stored in oConn, so do not call this
                // between getting oConn and using it.
                oConn = null;
                SQL = null;
            }

            #endregion
        }

        public string DB_Insert_HedgeDetails_StoreProc(string I_strXML, string I_strNoteMasterID, string I_strPOID,
                                  string I_strFilled, string I_strBankBaseCcy, string RO_ID, string I_strOrderEntryType, string O_strError,
                                                       string O_strDealNo, string UserID)
        {

            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] parameters = new IDbDataParameter[13];
            string outError = string.Empty;
            string strDealNo = string.Empty;
            string xmlOutputDetails = string.Empty;

            try
            {
                // Create database access object
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Declare input data items
                parameters[0] = oConn.GetINParameter("@DealCreationMode", "NEW", DbType.String);
                // A null I_strXML throws here, and the error comes back to the caller as a
                // FaultException.
                parameters[1] = oConn.GetINParameter("@xmlNote_Order_Details", I_strXML.ToString(), DbType.String);
                // The procedure receives both database names from the PELRORIO_DBN singleton
                // instead of from the caller.
                parameters[2] = oConn.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                parameters[3] = oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                parameters[4] = oConn.GetINParameter("@Note_Master_ID", I_strNoteMasterID, DbType.String);
                parameters[5] = oConn.GetINParameter("@productid", I_strPOID, DbType.String);
                parameters[6] = oConn.GetINParameter("@Order_Entry_Type", I_strOrderEntryType, DbType.String);
                // The filled amount arrives as a string but is declared as DbType.Double, so it
                // must be numeric text.
                parameters[7] = oConn.GetINParameter("@filled", I_strFilled, DbType.Double);
                parameters[8] = oConn.GetINParameter("@RO_ID", RO_ID, DbType.String);
                parameters[9] = oConn.GetINParameter("@filled_By", UserID, DbType.String);
                parameters[10] = oConn.GetINParameter("@BankBaseCcy", I_strBankBaseCcy, DbType.String);
                // Declare output data items
                parameters[11] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                parameters[12] = oConn.GetOUTParameter("@DealsCreatedString", 200, DbType.String);

                // Executing the SP to save the hedge details
                if (oConn.ExecuteStoredProc("USP_SP_Generate_Deal_RSP", parameters))
                {

                    // Only the deal string is passed back to the caller. A DBNull output turns
                    // into an empty string here, the same result as a failed run.
                    xmlOutputDetails = parameters[12].Value.ToString();

                    return xmlOutputDetails;

                }

                else { xmlOutputDetails = ""; return xmlOutputDetails; }
            }
            catch (Exception Exc)
            {
                // Any failure, including a connection or parameter error, reaches the service
                // caller as a FaultException carrying only the base message.
                throw new FaultException(Exc.GetBaseException().Message);
            }
            finally
            {
                // Clearing the shared fields means the next call must get a fresh accessor.
                // Setting parameters to null affects only this local array.
                oConn = null; SQL = null; parameters = null;
            }
        }

        /// <summary>
        /// Same as the single insert, but it calls USP_Generate_Customer_Deal_DORVIMEX and also
        /// passes the current date as the trade date.
        /// </summary>
        public string DB_Insert_HedgeDetails_StoreProc_Bulk(string I_strXML, string I_strNoteMasterID, string I_strPOID,
                                  string I_strFilled, string I_strBankBaseCcy, string RO_ID, string I_strOrderEntryType, string O_strError,
                                                       string O_strDealNo, string UserID)
        {

            // Parameters 0 to 12 are built the same way as in the single insert, so a change to
            // one parameter list usually has to be made in the other as well.
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            IDbDataParameter[] parameters = new IDbDataParameter[14];
            string outError = string.Empty;
            string strDealNo = string.Empty;
            string xmlOutputDetails = string.Empty;

            try
            {
                // Create database access object
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Declare input data items
                parameters[0] = oConn.GetINParameter("@DealCreationMode", "NEW", DbType.String);
                parameters[1] = oConn.GetINParameter("@xmlNote_Order_Details", I_strXML.ToString(), DbType.String);
                parameters[2] = oConn.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                parameters[3] = oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                parameters[4] = oConn.GetINParameter("@Note_Master_ID", I_strNoteMasterID, DbType.String);
                parameters[5] = oConn.GetINParameter("@productid", I_strPOID, DbType.String);
                parameters[6] = oConn.GetINParameter("@Order_Entry_Type", I_strOrderEntryType, DbType.String);
                parameters[7] = oConn.GetINParameter("@filled", I_strFilled, DbType.Double);
                parameters[8] = oConn.GetINParameter("@RO_ID", RO_ID, DbType.String);
                parameters[9] = oConn.GetINParameter("@filled_By", UserID, DbType.String);
                parameters[10] = oConn.GetINParameter("@BankBaseCcy", I_strBankBaseCcy, DbType.String);
                // Declare output data items
                parameters[11] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                parameters[12] = oConn.GetOUTParameter("@DealsCreatedString", 200, DbType.String);
                // The trade date is today's date from Core_Date at the time of the call, sent as a
                // string and not taken from the order.
                parameters[13] = oConn.GetINParameter("@TradeDate", Core_Date.PelroRioCurrentDate().ToString(), DbType.String);

                // Executing the SP to save the hedge details
                if (oConn.ExecuteStoredProc("USP_Generate_Customer_Deal_DORVIMEX", parameters))
                {

                    // As in the single insert, only the deal string is returned, and a DBNull
                    // output becomes an empty string.
                    xmlOutputDetails = parameters[12].Value.ToString();

                    return xmlOutputDetails;

                }

                else { xmlOutputDetails = ""; return xmlOutputDetails; }
            }
            catch (Exception Exc)
            {
                // Errors are wrapped the same way as in the single insert, so callers handle both
                // methods alike.
                throw new FaultException(Exc.GetBaseException().Message);
            }
            finally
            {
                // This resets the shared oConn and SQL fields just as the single insert does.
                oConn = null; SQL = null; parameters = null;
            }
        }
        #endregion

    }
}
