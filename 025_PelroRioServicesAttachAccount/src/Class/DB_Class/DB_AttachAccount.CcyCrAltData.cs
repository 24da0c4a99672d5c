/*
 * Looks up a customer's settlement instructions in the SSIDefinition table for a DCD trade, once
 * for the pay side and once for the receive side, and reports through flags on a
 * DC_SSI_Data_With_Flags which kind of instruction it found. Both methods run the same cascade of
 * queries and stop at the first that returns rows: a currency-specific default, then any
 * currency-specific instruction, then a DEFAULT-currency default, then a DEFAULT-currency
 * non-default. If the cascade sets AllowPopup, a final query gathers currency-specific and DEFAULT
 * rows together and attaches them to the result when there is more than one. The methods assign
 * the class members objCon, strSQL and dt rather than locals, so each call overwrites them.
 */
using System;
using PelroRio.NDLib.Core;
using PelroRio.Services.AttachAccount.Class.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using DataSource = PelroRio.SVCLib.Core.DB.DBN;
using System.Data;
using System.Text;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{

    public partial class DB_AttachAccount
    {
        /// <summary>
        /// Pay-side lookup: every query here limits Direction to PAY or DEFAULT. The result starts
        /// from a new DC_SSI_Data_With_Flags, and at most one branch of the cascade sets flags. The
        /// possible outcomes are CCYFound alone, DefFound with AllowPopup, DefFound alone,
        /// AllowPopup alone, or no flag set. The flags in the returned object come only from query
        /// results.
        /// </summary>
        public DC_SSI_Data_With_Flags Get_CcyCrAlt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification,
           string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
        {
            try
            {

                IDbDataParameter[] objParamList = new IDbDataParameter[3];

                // Every query in this call goes through this accessor, which is opened for the
                // database named by DataSource.DCDDBName (DataSource is the alias for DBN).
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DataSource.DCDDBName);

                strSQL = new StringBuilder();
                dt = new DataTable("DUMMY");
                DC_SSI_Data_With_Flags objDC = new DC_SSI_Data_With_Flags();

                strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                strSQL.AppendLine(" CustomerId, CustomerName,");
                strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                strSQL.AppendLine(" Bank, City, Swift_Code,");
                strSQL.AppendLine(" StartDate, EndDate,");
                // The table is written as the database name, then "..SSIDefinition", which SQL
                // Server reads as that database's default schema. Whatever DB_Com_Methods.WNLC()
                // returns is appended directly after the table name and before the WHERE line. The
                // same pattern is repeated in every later query.
                strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                // Each caller-supplied value put into the SQL text goes through EscapeSqlLiteral
                // and is then wrapped in single quotes.
                strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                // Picks the currency. For Commodity with Cash settlement, CALL uses
                // GetRightAsset(Ccypair) and PUT uses GetLeftAsset(Ccypair). Any other OptinType
                // adds no currency clause, so rows of every SICurrency qualify. Every other
                // product and settlement pair uses GetRightAsset. The comparisons are exact and
                // case-sensitive, so "commodity" or "call" do not match. For example, Commodity,
                // Cash, PUT gives the left asset, and a non-Commodity product with PUT still gives
                // the right asset.
                if (mProductType == "Commodity" && SettlementType == "Cash")
                {
                    if (OptinType == "CALL")
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                    }

                    else if (OptinType == "PUT")
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                    }
                }
                else
                {
                    strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                }
                strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                // Only this first query and the two DEFAULT-currency queries filter on SIDefault.
                // The second query and the popup query accept both 'Y' and 'N'.
                strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                // GETDATE() is evaluated on the database server, and both bounds are inclusive. A
                // row whose EndDate has already passed, or whose StartDate is still ahead, is
                // excluded from every query.
                strSQL.AppendLine(" AND StartDate <= GETDATE() and GETDATE() <= EndDate ");
                strSQL.AppendLine(" AND ActivationFlag = '1'");

                //Set above query as one table
                DataTable dtCCYData = new DataTable("DT");
                // The DataTable created just above is replaced by the one GetDataTable returns.
                // Only its row count is used until the popup query.
                dtCCYData = objCon.GetDataTable(strSQL.ToString());

                // CCYFound needs both rows and strAllowDefaultSSIEditable starting with N after
                // trimming and upper-casing, so "No", " n" and "N" all qualify. Because &&
                // short-circuits, the flag string is only inspected when rows exist. In that case
                // it must contain at least one non-space character, or Substring throws. If rows
                // exist but the flag starts with anything else, control falls to the else branch
                // and the cascade continues.
                if (dtCCYData.Rows.Count > 0 && strAllowDefaultSSIEditable.Trim().ToUpper().Substring(0, 1) == "N") // CCY currency   4      1      1      0
                {
                    objDC.CCYFound = true;
                }
                else
                {

                    // Second query: it uses the same currency clause as the first but drops the
                    // SIDefault filter, so default and non-default currency-specific rows both
                    // count. It can also require verification.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    if (mProductType == "Commodity" & SettlementType == "Cash")
                    {
                        if (OptinType == "CALL")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                        }
                        else if (OptinType == "PUT")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                        }
                    }
                    else
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                    }
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");
                    // The verification flag is trimmed and upper-cased, so " yes " or "y" add the
                    // Verified_YN filter, while "TRUE" does not. On the pay side this filter is
                    // added to every query except the first.
                    if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                    {
                        strSQL.AppendLine(" AND Verified_YN='Y'");
                    }
                    dtCCYData = objCon.GetDataTable(strSQL.ToString());

                    // Both flags are set here, so the popup query below runs for this outcome.
                    if (dtCCYData.Rows.Count > 0)// CCY currency   5  1   1  1
                    {
                        objDC.DefFound = true;
                        objDC.AllowPopup = true;
                    }
                    else
                    {

                        // Third query: it matches only rows whose SICurrency is the literal
                        // DEFAULT and that are marked SIDefault 'Y'. A hit sets only DefFound, so
                        // no popup query follows.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                        strSQL.AppendLine(" CustomerId, CustomerName,");
                        strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                        strSQL.AppendLine(" Bank, City, Swift_Code,");
                        strSQL.AppendLine(" StartDate, EndDate,");
                        strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                        strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                        strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                        strSQL.AppendLine(" AND ActivationFlag = '1'");
                        if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(" AND Verified_YN='Y'");
                        }

                        dtCCYData = objCon.GetDataTable(strSQL.ToString());

                        if (dtCCYData.Rows.Count > 0)// CCY currency     6  0    1  1
                        {
                            objDC.DefFound = true;
                        }
                        else
                        {

                            // Fourth query: it is the same as the third but asks for SIDefault
                            // 'N'. A hit sets only AllowPopup, which triggers the popup query
                            // without DefFound.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                            strSQL.AppendLine(" CustomerId, CustomerName,");
                            strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                            strSQL.AppendLine(" Bank, City, Swift_Code,");
                            strSQL.AppendLine(" StartDate, EndDate,");
                            strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                            strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SIDefault) = 'N' ");
                            strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                            strSQL.AppendLine(" AND ActivationFlag = '1'");
                            if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                            {
                                strSQL.AppendLine(" AND Verified_YN='Y'");
                            }
                            dtCCYData = objCon.GetDataTable(strSQL.ToString());

                            if (dtCCYData.Rows.Count > 0) // CCY currency     7  1    1  0
                            {
                                objDC.AllowPopup = true;

                            }
                        }
                    }
                }

                // This block runs only after the second or fourth query returned rows, because
                // those are the only steps that set AllowPopup.
                if (objDC.AllowPopup)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition  ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    // The currency choice is the same as in the first query, but the IN list also
                    // admits 'DEFAULT', so currency-specific and DEFAULT rows come back together.
                    // For Commodity Cash with another OptinType there is again no currency clause.
                    if (mProductType == "Commodity" && SettlementType == "Cash")
                    {
                        if (OptinType == "CALL")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "' ,'DEFAULT') ");
                        }

                        else if (OptinType == "PUT")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "' ,'DEFAULT') ");
                        }
                    }
                    else
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "','DEFAULT') ");
                    }
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");
                    if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                    {
                        strSQL.AppendLine(" AND Verified_YN='Y'");
                    }
                    dtCCYData = objCon.GetDataTable(strSQL.ToString());
                    // The test is more than one row, not more than zero. With exactly one row,
                    // objSSIDC is left unset and only the flags are returned. For example, 3
                    // matching rows give a 3-element objSSIDC array.
                    if (dtCCYData.Rows.Count > 1)// CCY currency   1       1     1    1
                    {
                        objDC.objSSIDC = dtCCYData.ToList<DC_Get_SSI_data>().ToArray();
                        return objDC;
                    }

                }
                // This is reached when CCYFound or DefFound-only was set, when nothing matched, or
                // when the popup query returned at most one row.
                return objDC;

            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so any database or string
                // error reaches the caller unchanged.
                throw;
            }

        }

        /// <summary>
        /// Receive-side counterpart of Get_CcyCrAlt_Data, with the same cascade and flags, but
        /// every query limits Direction to RECEIVE or DEFAULT. No query in this method adds the
        /// Verified_YN filter.
        /// </summary>
        public DC_SSI_Data_With_Flags Get_CcyCrAltInt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification,
            string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
        {
            try
            {

                IDbDataParameter[] objParamList = new IDbDataParameter[3];

                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DataSource.DCDDBName);

                strSQL = new StringBuilder();
                dt = new DataTable("DUMMY");
                DC_SSI_Data_With_Flags objDC = new DC_SSI_Data_With_Flags();

                strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                strSQL.AppendLine(" CustomerId, CustomerName,");
                strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                strSQL.AppendLine(" Bank, City, Swift_Code,");
                strSQL.AppendLine(" StartDate, EndDate,");
                strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                // The nested ifs pick the same currency as the pay side. Commodity with Cash uses
                // the right asset for CALL and the left asset for PUT, and adds no clause for any
                // other OptinType. Commodity with any other settlement, and every non-Commodity
                // product, use GetRightAsset.
                if (mProductType == "Commodity")
                {
                    if (SettlementType == "Cash")
                    {
                        if (OptinType == "CALL")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                        }

                        else if (OptinType == "PUT")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                        }
                    }
                    else
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                    }
                }
                else
                {
                    strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                }

                // This Direction filter is the only difference in this first query from its
                // pay-side twin, so an instruction stored with Direction PAY never satisfies the
                // receive lookup.
                strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                strSQL.AppendLine(" AND ActivationFlag = '1'");




                //Set above query as one table
                DataTable dtCCYData = new DataTable("DT");

                dtCCYData = objCon.GetDataTable(strSQL.ToString());

                // Same rule as the pay side: rows plus an editable flag starting with N give
                // CCYFound. An empty or all-space flag makes Substring throw when rows exist.
                if (dtCCYData.Rows.Count > 0 && strAllowDefaultSSIEditable.Trim().ToUpper().Substring(0, 1) == "N") // CCY currency   4      1      1      0
                {
                    objDC.CCYFound = true;
                }
                else
                {

                    // Second query: it has no SIDefault filter, so any currency-specific receive
                    // instruction counts. A hit sets both DefFound and AllowPopup.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    if (mProductType == "Commodity")
                    {
                        if (SettlementType == "Cash")
                        {
                            if (OptinType == "CALL")
                            {
                                strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                            }
                            else if (OptinType == "PUT")
                            {
                                strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                            }
                        }
                        else
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                        }
                    }
                    else
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                    }
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");
                    dtCCYData = objCon.GetDataTable(strSQL.ToString());

                    if (dtCCYData.Rows.Count > 0)// CCY currency   5  1   1  1
                    {
                        objDC.DefFound = true;
                        objDC.AllowPopup = true;
                    }
                    else
                    {

                        // Third query: DEFAULT currency with SIDefault 'Y'. A hit sets only
                        // DefFound.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                        strSQL.AppendLine(" CustomerId, CustomerName,");
                        strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                        strSQL.AppendLine(" Bank, City, Swift_Code,");
                        strSQL.AppendLine(" StartDate, EndDate,");
                        strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                        strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ( 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                        strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                        strSQL.AppendLine(" AND ActivationFlag = '1'");
                        dtCCYData = objCon.GetDataTable(strSQL.ToString());

                        if (dtCCYData.Rows.Count > 0)// CCY currency     6  0    1  1
                        {
                            objDC.DefFound = true;
                        }
                        else
                        {

                            // Fourth query: DEFAULT currency with SIDefault 'N'. A hit sets only
                            // AllowPopup.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                            strSQL.AppendLine(" CustomerId, CustomerName,");
                            strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                            strSQL.AppendLine(" Bank, City, Swift_Code,");
                            strSQL.AppendLine(" StartDate, EndDate,");
                            strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition  ").Append(DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                            strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ( 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SIDefault) = 'N' ");
                            strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                            strSQL.AppendLine(" AND ActivationFlag = '1'");
                            dtCCYData = objCon.GetDataTable(strSQL.ToString());

                            if (dtCCYData.Rows.Count > 0) // CCY currency     7  1    1  0
                            {
                                objDC.AllowPopup = true;

                            }
                        }
                    }

                }



                // As on the pay side, this query runs only when the second or fourth query
                // matched.
                if (objDC.AllowPopup)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    if (mProductType == "Commodity")
                    {
                        if (SettlementType == "Cash")
                        {
                            if (OptinType == "CALL")
                            {
                                // The IN list pairs the chosen asset with 'DEFAULT'. For example,
                                // a non-Commodity trade matches rows whose SICurrency is the right
                                // asset of Ccypair or DEFAULT.
                                strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "','DEFAULT')");
                            }

                            else if (OptinType == "PUT")
                            {
                                strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "','DEFAULT')");
                            }
                        }
                        else
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "','DEFAULT')");
                        }
                    }
                    else
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "','DEFAULT')");
                    }


                    strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");

                    dtCCYData = objCon.GetDataTable(strSQL.ToString());

                    // The list is attached only when there are at least two rows. A single row
                    // leaves objSSIDC unset, the same as on the pay side.
                    if (dtCCYData.Rows.Count > 1)// CCY currency   1       1     1    1
                    {
                        objDC.objSSIDC = dtCCYData.ToList<DC_Get_SSI_data>().ToArray();
                        return objDC;
                    }

                }
                return objDC;

            }
            catch (Exception)
            {
                // This rethrows unchanged, so a failure in any of the queries ends the call
                // without returning partial flags.
                throw;
            }

        }

    }
}
