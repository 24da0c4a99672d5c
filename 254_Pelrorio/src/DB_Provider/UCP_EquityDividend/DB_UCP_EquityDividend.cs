/*
 * Serves an equity dividend screen. It lists exchanges and the shares of an exchange, returns
 * dividend grid rows joined with asset definitions, reads a current fixing price, and checks,
 * deletes, inserts and updates rows of Note_Dividend_Rate. Every method assigns the shared SQLData
 * and oConn fields itself before use. DB_Insert_Note_Dividend calls DB_Check_Note_Dividend for
 * each row, and that call replaces both fields before the insert or update text is appended. Text
 * values go into quoted literals through SqlText, and the share price lookup uses a bound
 * parameter. Failures are rethrown as PelroRioServiceException.
 */
using PelroRio.DataContracts.UCP_EquityDividend;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.DB_Provider.UCP_EquityDividend
{
    class DB_UCP_EquityDividend
    {
        StringBuilder SQLData;
        IFINIQDBAccess oConn = null;

        /// <summary>
        /// Doubles single quotes so the value stays one SQL literal; for example a'b becomes a''b.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        //To get the exhchange list
        public DataTable DB_GetExchangeName()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();
                // The union adds a literal 'All' row to the exchange names, removes duplicates,
                // and sorts it in with the others by name.
                SQLData.AppendLine("select 'All' as Exchange_Name union select Exchange_Name   from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange");
                SQLData.AppendLine("order by Exchange_Name ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        //To get the share list
        public DataTable DB_GetShareName(string exchange)
        {
            try
            {
                // Shares come from the definition database, where SettlementMode holds the
                // exchange name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQLData = new StringBuilder();
                SQLData.AppendLine("select ID,Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef ");
                // Assets with an empty SettlementMode are always excluded, even when every
                // exchange is requested.
                SQLData.AppendLine("where SettlementMode <> ''   ");
                // Exact, case-sensitive match on "All", the value that DB_GetExchangeName adds;
                // any other text filters by settlement mode.
                if (exchange != "All")
                {
                    SQLData.AppendLine("and SettlementMode = '" + SqlText(exchange) + "'");
                }
                SQLData.AppendLine(" order by Code ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Picks its WHERE clause from the two filters, compared without regard to case against
        /// ALL. Both set: the code must belong to the exchange and equal the share. Only the
        /// exchange set: codes from that exchange. Only the share set: that code alone. Both ALL:
        /// no filter. A null argument throws when ToUpper is called.
        /// </summary>
        public DataTable DB_GetEqiDivGridData(string strExchange, string strShare)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();
                // DividendDaysTillMaturity counts the days from now to the ex-dividend date. A
                // date 10 days ahead gives 10, and a date already passed gives a negative number.
                SQLData.AppendLine("SELECT DISTINCT TypeAsset ,Code ,ndr_id,NDR_Dividend_Amt , NDR_Ex_Dividend_Date ,DateDiff(day,Convert(DateTime, GETDATE()) ,NDR_Ex_Dividend_Date) As DividendDaysTillMaturity, ");
                SQLData.AppendLine("QuotedAgainst AS Currency");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Dividend_Rate INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef ");
                SQLData.AppendLine(" ON NDR_AD_ID = ID ");
                if (strShare.ToUpper() != "ALL" && strExchange.ToUpper() != "ALL")
                {
                    SQLData.AppendLine(" Where Code in ( select Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef where SettlementMode = '" + SqlText(strExchange) + "') AND  code = '" + SqlText(strShare) + "'");
                }
                else
                {
                    if (strExchange.ToUpper() != "ALL")
                    {
                        SQLData.AppendLine(" Where Code in ( select Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef where SettlementMode = '" + SqlText(strExchange) + "')");
                    }
                    else if (strShare.ToUpper() != "ALL")
                    {
                        SQLData.AppendLine(" Where Code = '" + SqlText(strShare) + "'");
                    }
                }
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }


        /// <summary>
        /// Unlike the other methods, it has no catch around the accessor creation, so a factory
        /// failure is not wrapped.
        /// </summary>
        public string DB_GetCurrent_SharePrice(string strShare)
        {
            IDbDataParameter[] myParms = new IDbDataParameter[1];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new System.Text.StringBuilder();
            try
            {

                SQLData.AppendLine("SELECT IM_Fixing_Current  ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master  WITH (NOLOCK)");
                // The code is matched anywhere inside IM_Index_Code. A null share becomes an empty
                // string, giving the pattern '%%', which matches every non-null code.
                SQLData.AppendLine("WHERE IM_Index_Code like '%' + @ProdCode + '%'");
                myParms[0] = oConn.GetINParameter("@ProdCode", strShare ?? "", DbType.String);

                return oConn.ExecuteStringScalar(SQLData.ToString(), myParms, "");
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }


        /// <summary>
        /// True when at least one row has this NDR_ID. Because of the inner join, a dividend row
        /// whose NDR_AD_ID has no AssetDef match does not count.
        /// </summary>
        public bool DB_Check_Note_Dividend(string id)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                SQLData.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Dividend_Rate");
                SQLData.AppendLine(" WITH (NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef ON NDR_AD_ID = ID ");
                SQLData.AppendLine(" Where NDR_ID='" + SqlText(id) + "'");
                if (oConn.GetDataTable(SQLData.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }




        /// <summary>
        /// The three arrays are parallel and indexed by position in strCode, so strDividend and
        /// strID must be at least as long. A row is removed only when its ID, its asset code and
        /// its ex-dividend date all match. The statements for all entries are batched and sent in
        /// one ExecuteSQL call.
        /// </summary>
        public bool DB_Delete_Note_Dividend(string[] strCode, string[] strDividend, string[] strID)
        {
            int i = 0;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                for (i = 0; i < strCode.Length; i++)
                {
                    SQLData.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Dividend_Rate  ");
                    SQLData.AppendLine(" Where NDR_ID='" + SqlText(strID[i]) + "'");
                    SQLData.AppendLine(" and NDR_AD_ID in (select ID from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef where Code = '" + SqlText(strCode[i]) + "')");
                    SQLData.AppendLine(" And NDR_EX_Dividend_Date = '" + SqlText(strDividend[i]) + "'");                   
                }
                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }



        /// <summary>
        /// Each entry updates an existing row when DB_Check_Note_Dividend finds its ndr_id, and
        /// otherwise inserts a new one. Each statement runs inside the loop. The return value is
        /// the result of the last execution only, and an empty array returns false without running
        /// anything.
        /// </summary>
        public bool DB_Insert_Note_Dividend(EqiDivGridData[] strEQ)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                bool Flag = false;
                bool IsExecuted = false;
                for (int i = 0; i <= strEQ.Length - 1; i++)
                {
                    Flag = false;
                    if (DB_Check_Note_Dividend(strEQ[i].ndr_id) == true)
                    {
                        Flag = true;
                    }
                    else
                    {
                        Flag = false;
                    }

                    if (Flag == true)
                    {
                        SQLData.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Dividend_Rate WITH (ROWLOCK)  ");
                        SQLData.AppendLine(" SET NDR_Dividend_Amt='" + SqlText(strEQ[i].NDR_Dividend_Amt) + "'");
                        // Dates are written in month/day/year order. For example, day 5 of month 3
                        // is written as 03/05 followed by the year.
                        SQLData.AppendLine(",NDR_Ex_Dividend_Date='" + strEQ[i].NDR_Ex_Dividend_Date.ToString("MM/dd/yyyy") + "'");
                        SQLData.AppendLine("where NDR_ID='" + SqlText(strEQ[i].ndr_id) + "'");
                        // The update also needs the asset code to match, so a changed Code leaves
                        // the row untouched.
                        SQLData.AppendLine(" and NDR_AD_ID in (select ID from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK) where Code = '" + SqlText(strEQ[i].Code) + "')");
                    }
                    else
                    {

                        SQLData.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Dividend_Rate WITH (ROWLOCK)  ");
                        SQLData.AppendLine("(NDR_AD_ID, NDR_ID, NDR_Dividend_Amt,NDR_Ex_Dividend_Date ) VALUES (");
                        // The asset ID is resolved from the code by a subquery. The entry's own
                        // ndr_id is not used on insert.
                        SQLData.AppendLine("(select ID from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK) where Code = '" + SqlText(strEQ[i].Code) + "'),");
                        // The new ID is the current maximum plus one; on an empty table the
                        // ID starts at 1.
                        SQLData.AppendLine("(select isnull(max(NDR_ID),0)+1 from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Dividend_Rate WITH (ROWLOCK)) ,'" + SqlText(strEQ[i].NDR_Dividend_Amt) + "'");
                        SQLData.AppendLine(",'" + strEQ[i].NDR_Ex_Dividend_Date.ToString("MM/dd/yyyy") + "')");
                    }

                    if (oConn.ExecuteSQL(SQLData.ToString()))
                    {
                        IsExecuted = true;
                    }
                    else
                    {
                        IsExecuted = false;
                    }
                }

                return IsExecuted;


            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
    }
}
