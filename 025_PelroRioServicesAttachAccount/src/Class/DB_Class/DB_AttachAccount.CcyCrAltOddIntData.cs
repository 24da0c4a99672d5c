/*
 * Looks up a customer's receiving settlement instructions in the SSIDefinition table and reports
 * which kind of match was found through flags on a DC_SSI_Data_With_Flags result.
 * Get_CcyCrAltOddInt_Data builds one SQL text after another in the strSQL instance field for a
 * chain of fallback lookups. It binds each one through GetSSIParameters on the objCon accessor.
 * Only when AllowPopup ends up set does it run a final query whose rows go into objSSIDC.
 * GetLeftAsset and GetRightAsset split a hyphenated pair, and GetCurrencies reads one SICurrency
 * string for a customer and account.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.AttachAccount.Class.DataContract;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
  public partial class DB_AttachAccount
  {
    private string strMachineIP_ODAudit = "";

    private string strSQLAudit = "";
    private string g_strMachineIP = "";

    #region

    /// <summary>
    /// Settles the receiving-side instructions in up to four lookups, stopping at the first that
    /// finds rows. The flags it finds are returned in the result, beside objSSIDC.
    /// </summary>
    public DC_SSI_Data_With_Flags Get_CcyCrAltOddInt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification, string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
    {
        IDbDataParameter[] dbpara = new IDbDataParameter[3];
        // objCon is assigned before any GetSSIParameters call because that helper creates its
        // parameters through this accessor; strSQL and dt are instance fields that this method
        // replaces rather than reuses.
        objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
        strSQL = new StringBuilder();
        dt = new DataTable("DUMMY");
        DC_SSI_Data_With_Flags objSSIDCFlags = new DC_SSI_Data_With_Flags();
        string strLeftAsset = "";

        strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
        strSQL.AppendLine(" CustomerId, CustomerName,");
        strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
        strSQL.AppendLine(" Bank, City, Swift_Code,");
        strSQL.AppendLine(" StartDate, EndDate,");
        // Every query in this method repeats this column list against SSIDefinition in the
        // database named by PELRORIO_DBN.Instance().DCDDBName, so a column change must be made in
        // all five copies.
        strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
        strSQL.AppendLine(" WHERE CustomerId = @CustomerId ");
        strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
        // For a Commodity product settled in Cash no currency filter is added; otherwise only an
        // OptinType of exactly "PUT" (case-sensitive C# comparison) narrows SICurrency, and any
        // other value, including "CALL", leaves it open.
        if (mProductType == "Commodity" && SettlementType == "Cash")
        { }
        else
        {
            if(OptinType== "CALL")
            {
            }
            else if(OptinType== "PUT")
            {
                // strLeftAsset is filled only on this path; elsewhere it stays "" but is still
                // bound as @LeftAsset on every query. Example: Ccypair "USD-JPY" gives "USD", so
                // step one keeps only rows whose UPPER(SICurrency) matches "USD".
                strLeftAsset = GetLeftAsset(Ccypair);
                strSQL.AppendLine(" AND UPPER(SICurrency) IN (@LeftAsset) ");
            }
        }
        strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
        strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
        // The validity window is tested against the database server's clock and is inclusive at
        // both StartDate and EndDate.
        strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
        strSQL.AppendLine(" AND ActivationFlag = '1'");

        DataTable dtttttttttt = new DataTable("DT");
        // Step one looks for default (SIDefault = 'Y') instructions for the requested currency.
        // The row count is taken first, and the && short-circuit means strAllowDefaultSSIEditable
        // is examined only when rows exist; its first character after Trim, upper-cased, must be
        // N. If rows exist and that flag is null, empty or blank, Trim or Substring(0, 1) throws.
        // Any other first letter, such as Y, falls through to step two.
        if (objCon.GetDataTable(strSQL.ToString(), GetSSIParameters(strCustomerID, strLeftAsset)).Rows.Count > 0 && strAllowDefaultSSIEditable.Trim().ToUpper().Substring(0, 1) == "N")
        {
            objSSIDCFlags.CCYFound = true;
        }
        else
        {
            // Step two repeats step one without the SIDefault filter, so it matches a superset of
            // step one's rows. Example: step one found two rows but the editable flag was Y; step
            // two finds at least those two and sets DefFound and AllowPopup. Steps three and four
            // therefore run only when step one found nothing.
            strSQL = new StringBuilder();
            strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
            strSQL.AppendLine(" CustomerId, CustomerName,");
            strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
            strSQL.AppendLine(" Bank, City, Swift_Code,");
            strSQL.AppendLine(" StartDate, EndDate,");
            strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
            strSQL.AppendLine(" WHERE CustomerId = @CustomerId ");
            strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
            if (mProductType == "Commodity" && SettlementType == "Cash")
            {
            }
            else
            {
                if (OptinType=="CALL")
                {
                }
                else if(OptinType=="PUT")
                {
                    strSQL.AppendLine(" AND UPPER(SICurrency) IN (@LeftAsset) ");
                }
            }
            strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
            strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
            strSQL.AppendLine(" AND ActivationFlag = '1'");

            if (objCon.GetDataTable(strSQL.ToString(), GetSSIParameters(strCustomerID, strLeftAsset)).Rows.Count > 0)
            {
                objSSIDCFlags.DefFound = true;
                objSSIDCFlags.AllowPopup = true;
            }
            else
            {
                // Step three: for a PUT the currency filter falls back to the literal 'DEFAULT'
                // with SIDefault = 'Y', and a hit sets DefFound alone, so AllowPopup stays false
                // and no rows are loaded. Outside the PUT case this query only adds SIDefault =
                // 'Y' to step two's filters, so after step two found nothing it finds nothing too.
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                strSQL.AppendLine(" CustomerId, CustomerName,");
                strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                strSQL.AppendLine(" Bank, City, Swift_Code,");
                strSQL.AppendLine(" StartDate, EndDate,");
                strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE CustomerId = @CustomerId ");
                strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                if (mProductType == "Commodity" && SettlementType == "Cash")
                {
                }
                else
                {
                    if (OptinType == "CALL")
                    {
                    }
                    else if(OptinType== "PUT")
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ( 'DEFAULT') ");
                    }
                }
                strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                strSQL.AppendLine(" AND ActivationFlag = '1'");
                if (objCon.GetDataTable(strSQL.ToString(), GetSSIParameters(strCustomerID, strLeftAsset)).Rows.Count > 0)
                {
                    objSSIDCFlags.DefFound = true;
                }
                else
                {
                    // Step four uses the same 'DEFAULT' currency fallback but only non-default
                    // (SIDefault = 'N') rows, and a hit sets AllowPopup without DefFound. If this
                    // also finds nothing, every flag stays unset and objSSIDC is not assigned.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = @CustomerId ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    if (mProductType == "Commodity" && SettlementType == "Cash")
                    {
                    }
                    else
                    {
                        if (OptinType == "CALL")
                        {
                        }
                        else if(OptinType== "PUT")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ( 'DEFAULT') ");
                        }
                    }
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                    strSQL.AppendLine(" AND UPPER(SIDefault) = 'N' ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");
                    if (objCon.GetDataTable(strSQL.ToString(), GetSSIParameters(strCustomerID, strLeftAsset)).Rows.Count > 0)
                    {
                        objSSIDCFlags.AllowPopup = true;
                    }
                }
            }
        }

        // Rows are loaded only when step two or step four set AllowPopup. For a PUT this query
        // accepts both the left asset and 'DEFAULT' with any SIDefault value, which is wider than
        // any single earlier step.
        if (objSSIDCFlags.AllowPopup)
        {
            strSQL = new StringBuilder();
            strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
            strSQL.AppendLine(" CustomerId, CustomerName,");
            strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
            strSQL.AppendLine(" Bank, City, Swift_Code,");
            strSQL.AppendLine(" StartDate, EndDate,");
            strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
            strSQL.AppendLine(" WHERE CustomerId = @CustomerId ");
            strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
            if (mProductType == "Commodity" && SettlementType == "Cash")
            {
            }
            else
            {
                if (OptinType == "CALL")
                {
                }
                else if(OptinType== "PUT")
                {
                    strSQL.AppendLine(" AND UPPER(SICurrency) IN ( @LeftAsset,'DEFAULT') ");
                }
            }
            strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
            strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
            strSQL.AppendLine(" AND ActivationFlag = '1'");
            dt = objCon.GetDataTable(strSQL.ToString(), GetSSIParameters(strCustomerID, strLeftAsset));
            // Rows are copied into objSSIDC only when there is more than one; a single match
            // leaves it unassigned, as does zero. Both return statements hand back the same flags
            // object.
            if (dt.Rows.Count > 1)
            {
                objSSIDCFlags.objSSIDC = dt.ToList<DC_Get_SSI_data>().ToArray();
                return objSSIDCFlags;
            }
        }
        return objSSIDCFlags;
    }

    private IDbDataParameter[] GetSSIParameters(string strCustomerID, string strLeftAsset)
    {
        IDbDataParameter[] dbpara = new IDbDataParameter[2];
        dbpara[0] = objCon.GetINParameter("@CustomerId", strCustomerID ?? "", DbType.String);
        dbpara[1] = objCon.GetINParameter("@LeftAsset", strLeftAsset ?? "", DbType.String);
        return dbpara;
    }

    #region EXT

    /// <summary>
    /// Reads SICurrency for the given customer and account among rows with ActivationFlag = 1,
    /// returned as one string through ExecuteStringScalar with "" as its third argument.
    /// </summary>
    public string GetCurrencies(string strCustomerID, string strACNos)
    {
      try
      {
        IDbDataParameter[] dbPara = new IDbDataParameter[2];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
        dt = new DataTable("dt");
        strSQL = new StringBuilder();

        strSQL.AppendLine(" SELECT SICurrency FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition  ").Append(DB_Com_Methods.WNLC());
        strSQL.AppendLine(" WHERE CustomerID = @strCustomerID  and AccountNo =@AcNo AND ActivationFlag=1 ");


        dbPara[0] = objCon.GetINParameter("@strCustomerID", strCustomerID, DbType.String);
        dbPara[1] = objCon.GetINParameter("@AcNo", strACNos, DbType.String);

        return objCon.ExecuteStringScalar(strSQL.ToString(), dbPara, "");
      }
      catch (Exception)
      {
        throw;
      }
    }


        /// <summary>
        /// Splits the trimmed pair at '-' and returns the first piece. For example, " EUR-USD "
        /// gives "EUR" but "EUR - USD" gives "EUR " with its space. A pair with no '-' comes back
        /// whole, and a null pair throws NullReferenceException.
        /// </summary>
        public string GetLeftAsset(string I_Pair)
        {
            if (I_Pair.Split('-').Length > 0)
            {
                return I_Pair.Trim().Split('-').GetValue(0).ToString();
            }
            else
            {
                throw new Exception("Invalid Currency pair format for getting left Asset");
            }
        }
        #endregion
    #region Helper

        /// <summary>
        /// Returns the second piece of the trimmed pair, so "EUR-USD" and "EUR-USD-X" both give
        /// "USD". A pair without '-' yields a single element, so GetValue(1) throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetRightAsset(string I_Pair)
        {
            if (I_Pair.Split('-').Length > 0)
            {
                return I_Pair.Trim().Split('-').GetValue(1).ToString();
            }
            else
            {
                throw new Exception("Invalid Currency pair format for getting right Asset");
            }
        }
    #endregion
    #endregion
}
}
