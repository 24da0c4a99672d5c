/*
 * Lookup and small update methods for the attach-accounts service, run against the dealer, common
 * and customer databases. Each method gets its own accessor from the factory and builds SQL text
 * with database-name prefixes from PELRORIO_DBN. It binds caller values as string parameters and
 * runs the statement or stored procedure through that accessor. Nearly all failures are logged
 * through oLogger and turned into a fallback value (null, "", an empty array, false or
 * No_Records_Effected), so callers must check for those. The write methods (unlock, next link
 * number, delink) commit or roll back on the same accessor after their statement runs.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.Services.AttachAccounts.DataContract;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    public partial class DB_AttachAccounts
    {
        /// <summary>
        /// Finds the active book (BookActivationFlag '0') behind a main dealer and returns its
        /// BookID. Dealer and book names are matched case-insensitively, and BookMisc is joined by
        /// BookId, so a book with no BookMisc row is never found. Returns null when the accessor
        /// gives back no table, "" when no row matches or the query throws, and otherwise the first
        /// row's BookID.
        /// </summary>
        public string DB_Get_Main_Dealer_Book_Info(string strMainDealer)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] oINParam = new IDbDataParameter[2];
            DataTable dtTable = new DataTable();
            string sqlselect;
            string Book_Id = "";

            try
            {
                // Branch_Code_Ac_No prefers Misc2 and falls back to Misc1 when Misc2 is null or
                // empty. Only BookID is read from the result, though.
                sqlselect = " SELECT BD.BookID, BD.BookName, CASE WHEN BM.Misc2 IS NOT NULL AND BM.Misc2 <> '' THEN BM.Misc2 ELSE BM.Misc1 END Branch_Code_Ac_No";
                sqlselect += " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC();
                sqlselect += ", " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD" + DB_Com_Methods.WNLC();
                sqlselect += ", " + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM" + DB_Com_Methods.WNLC();
                sqlselect += "Where UPPER(DD.BookName) = UPPER(BD.BookName)";
                sqlselect += " AND BD.BookId = BM.BookId ";
                sqlselect += " AND UPPER(DD.DealerName) = UPPER(@MainDealer) ";
                sqlselect += " AND BookActivationFlag = '0' ";
                oINParam[0] = oAccess.GetINParameter("@MainDealer", strMainDealer, DbType.String);

                dtTable = oAccess.GetDataTable(sqlselect, oINParam);
                // A null table and an empty table are reported differently: null for no table, ""
                // for no matching row.
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        // With no ORDER BY, the row that comes first among several matches is
                        // whatever order the database returns.
                        Book_Id = dtTable.Rows[0]["BookID"].ToString();
                    }
                    else
                    {
                        Book_Id = "";
                    }
                }
                else
                {
                    Book_Id = null;
                }
                return Book_Id;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetDocHistoryDetails' " + x.ToString());
                return "";
            }
            finally
            {
                oAccess = null;
                sqlselect = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Returns the active country codes from Country_Master with one blank entry in front, for
        /// use as a pick list. The array is sized to the row count, so it is empty only if the
        /// query returns no rows or fails before sizing.
        /// </summary>
        public string[] DB_Read_Country_Code()
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            string[] resultcode = new string[0];
            string sqlselect;
            try
            {
                // The blank row is UNIONed in, and ORDER BY 1 sorts it ahead of every non-empty
                // code. For example, active codes 'IN' and 'US' give ["", "IN", "US"]. UNION also
                // drops duplicate codes.
                sqlselect = "Select '' as Country_Code  union ";
                sqlselect = sqlselect + "SELECT Country_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master WITH (NOLOCK) ";
                sqlselect += " WHERE Active_YN_Flag = 'Y' ";
                sqlselect += " ORDER BY 1 ASC";

                dtTable = oAccess.GetDataTable(sqlselect);

                resultcode = new string[dtTable.Rows.Count];

                if ((dtTable != null) && (dtTable.Rows.Count > 0))
                {
                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        resultcode[i] = dtTable.Rows[i]["Country_Code"].ToString();
                    }
                }
                return resultcode;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Read_Country_Code' " + x.ToString());
                return resultcode;
            }
            finally
            {
                oAccess = null;
                sqlselect = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Returns the identity document types for one entity, with a blank row in front. Each row
        /// carries the type id and its number-format type. On failure it returns null instead of a
        /// table.
        /// </summary>
        public DataTable DB_Read_Document_Type(string I_lngEntityId)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[1];
            string sqlselect;
            try
            {
                // The blank row has both columns empty, and ORDER BY 1 on Id_Doc_Type places it
                // first in the list.
                sqlselect = "Select '' as Id_Doc_Type,'' As Doc_No_Format_Type union ";
                sqlselect = sqlselect + "SELECT Id_Doc_Type, Doc_No_Format_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types WITH (NOLOCK)";
                sqlselect = sqlselect + " WHERE Entity_Id = @I_lngEntityId";
                sqlselect += " ORDER BY 1 ASC";

                oINParam[0] = oAccess.GetINParameter("@I_lngEntityId", I_lngEntityId, DbType.String);

                dtTable = oAccess.GetDataTable(sqlselect, oINParam);
                return dtTable;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Read_Document_Type' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                sqlselect = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Hands the collateral check to the stored procedure usp_Check_Collateral_For_ODPCI_Link
        /// with four string parameters, and returns its result set or null on failure.
        /// </summary>
        public DataTable DB_Check_Collateral_For_ODPCI_Link(string strDealNo, string strCollateralType, long lngEntityId = 0, long lngCustomerID = 0)
        {
            IFINIQDBAccess oAccess;
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[4];
            try
            {
                oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                oINParam[0] = oAccess.GetINParameter("@strDealNo", strDealNo, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@strCollateralType", strCollateralType, DbType.String);
                // The numeric ids are sent as text, so the defaults reach the procedure as "0".
                oINParam[2] = oAccess.GetINParameter("@lngEntityId", lngEntityId.ToString(), DbType.String); ;
                oINParam[3] = oAccess.GetINParameter("@lngCustomerID", lngCustomerID.ToString(), DbType.String); ;

                dtTable = oAccess.GetDataTableFromStProc("usp_Check_Collateral_For_ODPCI_Link", oINParam);
                return dtTable;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ReadSPMSData' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Lists a customer's standing settlement instructions that are active and in date. Both
        /// the selected columns and the filters are shaped by the YES/Y switches in configs. Every
        /// config flag is trimmed before it is compared, so a null flag throws and the method
        /// returns null.
        /// </summary>
        public DataTable DB_Get_Default_SI_List(string i_lngCustomerID, string i_strProduct, string i_strDirection, string I_strCurrency, string i_strDefault, DC_AttachAccounts_Config configs)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[10];
            string sqlselect;
            try
            {
                sqlselect = "SELECT InstructionID, Product, Direction, SIDefault, ";
                sqlselect += "CustomerId, CustomerName, SIRule, AccountType, AccountNo, SICurrency, ";
                // Config switches count as on for "YES" or "Y" in any case, with surrounding
                // spaces ignored. Any other value leaves the optional column or filter out.
                if (configs.AllowTenorAtMat.Trim().ToUpper() == "YES" || configs.AllowTenorAtMat.Trim().ToUpper() == "Y")
                {
                    sqlselect += "AC_Tenor,";
                }

                // The bank, city and SWIFT columns are added when either the third-party-bank
                // switch or the DR-instruction SWIFT switch is on.
                if (configs.UseThirdPartyBank.Trim().ToUpper() == "YES" || configs.UseThirdPartyBank.Trim().ToUpper() == "Y"
                    || configs.CaptureBankSwiftInfoInDRInstruction.Trim().ToUpper() == "YES" || configs.CaptureBankSwiftInfoInDRInstruction.Trim().ToUpper() == "Y")
                {
                    sqlselect += "Bank, City, Swift_Code,";
                }
                sqlselect += "StartDate, EndDate,";
                sqlselect = sqlselect + "ActivationFlag FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition WITH (NOLOCK) ";
                sqlselect = sqlselect + "WHERE CustomerId = @i_lngCustomerID ";

                if (i_strProduct.Trim() != null)
                {
                    // The IN list also admits rows whose Product is 'DEFAULT', so generic
                    // instructions come back next to product-specific ones.
                    sqlselect = sqlselect + "AND UPPER(Product) IN (UPPER(@i_strProduct), 'DEFAULT') ";
                }
                else
                {
                    sqlselect += "AND UPPER(Product) = 'DEFAULT' ";
                }

                // The currency filter is applied only when different-currency selection is
                // allowed. With the switch off, instructions in every currency are returned.
                if (configs.AllowDiffCcySSISelectionINATTACC.Trim().ToUpper() == "YES" || configs.AllowDiffCcySSISelectionINATTACC.Trim().ToUpper() == "Y")
                {
                    if (I_strCurrency.Trim() != null)
                    {
                        sqlselect = sqlselect + "AND UPPER(SICurrency) IN (UPPER(@I_strCurrency), 'DEFAULT') ";
                    }
                    else
                    {
                        sqlselect += "AND UPPER(SICurrency) = 'DEFAULT' ";
                    }
                }

                if (i_strDirection.Trim() != null)
                {
                    sqlselect = sqlselect + "AND UPPER(Direction) IN (UPPER(@i_strDirection), 'DEFAULT') ";
                }
                else
                {
                    sqlselect += "AND UPPER(Direction) = 'DEFAULT' ";
                }

                if (i_strDefault.Trim() != null)
                {
                    sqlselect = sqlselect + "AND UPPER(SIDefault) = UPPER(@i_strDefault) ";
                }
                // Both ends of the date window are inclusive, and they are measured against the
                // database server's clock.
                sqlselect += " and StartDate <= GETDATE() and GETDATE() <= EndDate ";
                sqlselect += " AND ActivationFlag = '1'";

                if (configs.AllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || configs.AllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                {
                    // Unverified instructions are dropped only when individual settlement-info
                    // verification is switched on.
                    sqlselect += " AND Verified_YN = 'Y'";
                }

                // All ten values are bound as strings. Only the first five names appear in the SQL
                // text built above.
                oINParam[0] = oAccess.GetINParameter("@i_lngCustomerID", i_lngCustomerID, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@i_strProduct", i_strProduct, DbType.String);
                oINParam[2] = oAccess.GetINParameter("@i_strDirection", i_strDirection, DbType.String);
                oINParam[3] = oAccess.GetINParameter("@I_strCurrency", I_strCurrency, DbType.String);
                oINParam[4] = oAccess.GetINParameter("@i_strDefault", i_strDefault, DbType.String);
                oINParam[5] = oAccess.GetINParameter("@Config_AllowTenorAtMat", configs.AllowTenorAtMat, DbType.String);
                oINParam[6] = oAccess.GetINParameter("@Config_UseThirdPartyBank", configs.UseThirdPartyBank, DbType.String);
                oINParam[7] = oAccess.GetINParameter("@Config_CaptureBankSwiftInfoInDRInstruction", configs.CaptureBankSwiftInfoInDRInstruction, DbType.String);
                oINParam[8] = oAccess.GetINParameter("@Config_AllowDiffCcySSISelectionINATTACC", configs.AllowDiffCcySSISelectionINATTACC, DbType.String);
                oINParam[9] = oAccess.GetINParameter("@Config_AllowIndividualSettlementInfoVerification", configs.AllowIndividualSettlementInfoVerification, DbType.String);

                dtTable = oAccess.GetDataTable(sqlselect, oINParam);

                return dtTable;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ReadSPMSData' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Returns the customer's active settlement instructions for one product and currency, best
        /// match first. Exact product and currency rank above the 'DEFAULT' fallbacks, and TD/FCTD
        /// rules are excluded. Unlike the list method, this query has no date-window filter.
        /// </summary>
        public DataTable DB_Get_Default_SI(string i_lngCustomerID, string i_strProduct, string i_strDirection, string I_strCurrency, string i_strDefault, DC_AttachAccounts_Config configs)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[3];

            try
            {
                StringBuilder sqlselect = new StringBuilder();

                oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // AppendLine puts a line break after each fragment, and the trailing spaces and
                // commas keep the SQL valid when the pieces are joined.
                sqlselect.AppendLine("    SELECT Product, Direction, SIDefault [SIDefault],");
                sqlselect.AppendLine("     SIRule [SI Rule], AccountType [AccountType], AccountNo [AccountNo], SICurrency [SICurrency], ");
                sqlselect.AppendLine(" Bank,City,Swift_Code AS [SwiftCode],");
                sqlselect.AppendLine(" StartDate [StartDate], EndDate [EndDate], SIRule + ' - ' + AccountNo as SettlementInstrunction, ");

                // OrderByColumn ranks currency match first, then product match, then SIDefault 'Y'
                // over 'N'. For example, with @Currency 'USD' and @Product 'FX', a row with
                // SICurrency 'USD', Product 'DEFAULT' and SIDefault 'Y' ranks 3. A row with
                // SICurrency 'DEFAULT', Product 'FX' and SIDefault 'N' ranks 6.
                sqlselect.AppendLine(" case when SICurrency=@Currency and Product=@Product and SIDefault='Y' then 1");
                sqlselect.AppendLine(" when SICurrency=@Currency and Product=@Product and SIDefault='N' then 2");
                sqlselect.AppendLine(" when SICurrency=@Currency and Product='DEFAULT' and SIDefault='Y' then 3");
                sqlselect.AppendLine(" when SICurrency=@Currency and Product='DEFAULT'  and SIDefault='N'  then 4");
                sqlselect.AppendLine(" when SICurrency='DEFAULT' and Product=@Product  and SIDefault='Y'  then 5");
                sqlselect.AppendLine("  when SICurrency='DEFAULT' and Product=@Product  and SIDefault='N' then 6");
                sqlselect.AppendLine(" when SICurrency='DEFAULT' and Product='DEFAULT'  and SIDefault='Y'  then 7");
                // Rows that fit none of the eight patterns, such as an SIDefault other than 'Y' or
                // 'N', rank 9 and sort last.
                sqlselect.AppendLine(" when SICurrency='DEFAULT' and Product='DEFAULT'  and SIDefault='N'  then 8 else 9  end as OrderByColumn ");

                // SSIDefinition has no database prefix here, so it resolves in the connection's
                // current database.
                sqlselect.AppendLine(" FROM SSIDefinition WITH (NOLOCK) ");

                sqlselect.AppendLine(" WHERE CustomerId = @CustomerID");
                sqlselect.AppendLine(" AND ActivationFlag = 1");
                sqlselect.AppendLine(" AND UPPER(Product) IN (@Product, 'DEFAULT') ");
                sqlselect.AppendLine(" AND UPPER(SICurrency) IN (@Currency, 'DEFAULT') ");
                sqlselect.AppendLine(" AND UPPER(SIRule) NOT IN ('TD','FCTD') ");

                if (configs.AllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || configs.AllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                {
                    sqlselect.AppendLine("  AND Verified_YN='Y' ");
                }

                // Direction is filtered only for "PAY" or "RECEIVE", compared case-insensitively.
                // Any other value, including empty, leaves every direction in the result. Only
                // these two fixed words are ever written into the SQL text.
                if (i_strDirection.ToUpper() == "PAY")
                {
                    sqlselect.AppendLine(" AND UPPER(Direction) IN ('" + i_strDirection.ToUpper() + "', 'DEFAULT') ");
                }
                else if (i_strDirection.ToUpper() == "RECEIVE")
                {
                    sqlselect.AppendLine("AND UPPER(Direction) IN ('" + i_strDirection.ToUpper() + "', 'DEFAULT') ");
                }

                sqlselect.AppendLine(" ORDER by OrderByColumn ");

                // Only three parameters are bound. Direction is already in the SQL, and
                // i_strDefault is not used by this query.
                oINParam[0] = oAccess.GetINParameter("@CustomerID", i_lngCustomerID, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@Product", i_strProduct, DbType.String);
                oINParam[2] = oAccess.GetINParameter("@Currency", I_strCurrency, DbType.String);

                dtTable = oAccess.GetDataTable(sqlselect.ToString(), oINParam);
                return dtTable;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ReadSPMSData' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Returns the CustomerType of every CustomerDetails row with this CustomerID, in result
        /// order. The array is empty when there is no match or when the query fails before the
        /// array is sized.
        /// </summary>
        public string[] DB_GetCustomerType(string strCustId)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[1];
            string[] resultCurrency = new string[0];
            string sqlselect;
            try
            {
                sqlselect = " SELECT CustomerType FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (NOLOCK) ";
                sqlselect = sqlselect + " WHERE CustomerID = @strCustId ";

                oINParam[0] = oAccess.GetINParameter("@strCustId", strCustId, DbType.String);
                dtTable = oAccess.GetDataTable(sqlselect, oINParam);

                // The array gets one slot per row, so a duplicated CustomerID yields one entry for
                // each row.
                resultCurrency = new string[dtTable.Rows.Count];

                if ((dtTable != null) && (dtTable.Rows.Count > 0))
                {
                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        resultCurrency[i] = dtTable.Rows[i]["CustomerType"].ToString();
                    }
                }
                return resultCurrency;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCurrency' " + x.ToString());
                return resultCurrency;
            }
            finally
            {
                oAccess = null;
                sqlselect = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Returns the Data_Type and Data_Value rows for one data type from Common_Data, optionally
        /// limited to one entity. It returns null when the table check fails or the query throws.
        /// </summary>
        public DataTable DB_Read_Common_Data(string i_strDataType, string I_lngEntityId)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            // This existence check runs before the try block. It returns null when Common_Data is
            // absent, and any exception it raises reaches the caller.
            if (!oAccess.IsTableExists("Common_Data")) return null;
            IDbDataParameter[] oINParam = new IDbDataParameter[2];
            string sqlselect;
            try
            {
                sqlselect = "SELECT Data_Type, Data_Value ";
                sqlselect = sqlselect + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ";
                sqlselect = sqlselect + " WHERE Data_Type = @i_strDataType ";
                // An entity id of exactly "0" means no entity filter. The parameter is still bound
                // but goes unused, and values such as "" or "00" do filter.
                if (I_lngEntityId != "0")
                    sqlselect = sqlselect + " AND Entity_Id = @I_lngEntityId";
                oINParam[0] = oAccess.GetINParameter("@i_strDataType", i_strDataType, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@I_lngEntityId", I_lngEntityId, DbType.String);
                dtTable = oAccess.GetDataTable(sqlselect, oINParam);
                return dtTable;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Read_Common_Data' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                sqlselect = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Writes an audit entry for an overdraft link operation through
        /// usp_Get_ODPCI_Audit_Trail_SQL. It returns the accessor's result for the call, or false
        /// if an exception is thrown.
        /// </summary>
        public bool DB_Get_ODPCI_Audit_Trail_SQL(string i_strOperation, string I_strDealNo, string I_User, string strMachineIP_ODAudit)
        {
            IFINIQDBAccess oAccess;
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[6];
            try
            {
                oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                string iudFlag, oldNewflag;

                // Whether or not the operation equals OD_AC_OPERATION_LINK, the entry is sent with
                // insert flag "I" and new-value flag "N".
                if (i_strOperation == OD_AC_OPERATION_LINK)
                {
                    iudFlag = "I"; oldNewflag = "N";
                }
                else
                {
                    iudFlag = "I"; oldNewflag = "N";
                }

                oINParam[0] = oAccess.GetINParameter("@i_strOperation", i_strOperation, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@I_strDealNo", I_strDealNo, DbType.String);
                oINParam[2] = oAccess.GetINParameter("@I_User", I_User, DbType.String);
                oINParam[3] = oAccess.GetINParameter("@strMachineIP_ODAudit", strMachineIP_ODAudit, DbType.String);
                oINParam[4] = oAccess.GetINParameter("@strIUDFlag", iudFlag, DbType.String);
                oINParam[5] = oAccess.GetINParameter("@strOldNewFlag", oldNewflag, DbType.String);

                return oAccess.ExecuteStoredProc("usp_Get_ODPCI_Audit_Trail_SQL", oINParam);
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ReadSPMSData' " + x.ToString());
                return false;
            }
            finally
            {
                oAccess = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Releases the attach-accounts lock on a deal, but only the lock held by the given user,
        /// and commits on success. Another user's lock on the same deal is left in place.
        /// </summary>
        public Database_Transaction_Response DB_UnlockDeals(string I_strDealNo, string I_User)
        {
            IFINIQDBAccess oAccess;
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[2];
            string strsql_delete;
            try
            {
                oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // ObjectCode 'ATTAC' limits the delete to locks taken by this module, so lock rows
                // for the same deal with other object codes are left alone.
                strsql_delete = "Delete From " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus where ObjectCode = 'ATTAC' and LockStatus.ObjectId = @I_strDealNo and LockedBy = @I_User";

                oINParam[0] = oAccess.GetINParameter("@I_strDealNo", I_strDealNo, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@I_User", I_User, DbType.String);

                // The result comes from ExecuteSQL's success flag, not from a row count.
                // One_Record_Effected therefore means the delete ran, whether or not a lock row
                // existed.
                if (oAccess.ExecuteSQL(strsql_delete, oINParam))
                {
                    oAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    return Database_Transaction_Response.One_Record_Effected;
                }
                else
                {
                    oAccess.RollBackTransaction(true);
                    return Database_Transaction_Response.No_Records_Effected;
                }
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UnlockDeals' " + x.ToString());
                return Database_Transaction_Response.No_Records_Effected;
            }
            finally
            {
                oAccess = null;
                strsql_delete = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        //Fetch all the Branch List
        public DataTable DB_GetAllBranch(string I_lngEntityId)
        {
            // Returns the active books of one entity, ordered by name, with a blank row (BookId
            // -1) for use as an empty choice. It returns null on failure.
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[6];
            string strsql;
            try
            {
                strsql = " Select BookName, BookId ";
                strsql = strsql + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails WITH (NOLOCK) WHERE BookActivationFlag = 0 ";
                strsql = strsql + " AND Book_Entity_Id = @I_lngEntityId";
                // The blank row is selected from BookDetails, so it appears once per table row and
                // UNION collapses it to one. If BookDetails is empty, no blank row is produced.
                // Sorted by BookName, '' comes first.
                strsql = strsql + " UNION SELECT '' AS [BookName],-1 AS [BookId] FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails ";
                strsql += " ORDER BY BookName ";

                oINParam[0] = oAccess.GetINParameter("@I_lngEntityId", I_lngEntityId, DbType.String);

                return dtTable = oAccess.GetDataTable(strsql, oINParam);
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetAllBranch' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                strsql = null;
            }
        }

        /// <summary>
        /// Reads the pledge and CDLF indicators of the deal whose OptionId is DealNo. No row means
        /// the deal is not in Deals_Info, and null means the query failed.
        /// </summary>
        public DataTable DB_GetPledgeCDLFIndicator(string DealNo)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[6];
            string strsql;
            try
            {
                strsql = "SELECT PLEDGE_INDICATOR,CDLF_INDICATOR ";
                strsql = strsql + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info WITH (NOLOCK)";
                strsql = strsql + " WHERE OptionId = @DealNo";

                oINParam[0] = oAccess.GetINParameter("@DealNo", DealNo, DbType.String);

                return dtTable = oAccess.GetDataTable(strsql, oINParam);
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetAllBranch' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                strsql = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Reads the walk-in customer's document type, document id and country stored for the deal
        /// in DealsMisc, keyed by OptionId.
        /// </summary>
        public DataTable DB_GetWalkinCustomerDetails(string DealNo)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[6];
            string strsql;
            try
            {
                strsql = "SELECT Cust_Doc_Type , Cust_Doc_Id , Cust_Country";
                strsql = strsql + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc WITH (NOLOCK)";
                strsql = strsql + " WHERE OptionId = @DealNo";

                oINParam[0] = oAccess.GetINParameter("@DealNo", DealNo, DbType.String);

                return dtTable = oAccess.GetDataTable(strsql, oINParam);
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetWalkinCustomerDetails' " + x.ToString());
                return null;
            }
            finally
            {
                oAccess = null;
                strsql = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Issues the next link number for a link type as a string, keeping one counter row per
        /// upper-cased type in LatestLinkNumber. It returns "" if the update fails or anything
        /// throws, "0" if seeding a new type fails, and otherwise the new number.
        /// </summary>
        public string DB_Get_Next_LinkNo(string strProductMode)
        {
            IFINIQDBAccess oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[6];
            string strsql, strsql1, sqlInsert, retvalue;

            strsql = "";
            strsql1 = "";
            sqlInsert = "";
            retvalue = "";

            try
            {
                // The counter is incremented before it is read, so the value returned already
                // includes this call's increment. The ROWLOCK hint limits locking to the counter
                // row.
                strsql = strsql + " UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..LatestLinkNumber ";
                strsql = strsql + " WITH (ROWLOCK) SET LinkNumber=LinkNumber+1 ";
                strsql = strsql + " WHERE ";
                strsql = strsql + " upper(LinkType)=@strProductMode";

                // The type is trimmed and upper-cased here and compared with upper(LinkType), so "
                // od " and "OD" share one counter.
                oINParam[0] = oAccess.GetINParameter("@strProductMode", strProductMode.Trim().ToUpper(), DbType.String);

                if (oAccess.ExecuteSQL(strsql.ToString(), oINParam))
                {
                    strsql1 = strsql1 + " Select * from " + PELRORIO_DBN.Instance().DCDDBName + "..LatestLinkNumber ";
                    strsql1 = strsql1 + " WHERE ";
                    strsql1 = strsql1 + " upper(LinkType)=@strProductMode";

                    // A new parameter object is created for each statement, always from the same
                    // trimmed, upper-cased type.
                    oINParam[0] = oAccess.GetINParameter("@strProductMode", strProductMode.Trim().ToUpper(), DbType.String);
                    dtTable = oAccess.GetDataTable(strsql1, oINParam);

                    // The first number for a new link type is created when the read finds no row
                    // for it. The row is seeded at 1 and "1" is returned.
                    if (dtTable != null && dtTable.Rows.Count > 0)
                    {
                        // For example, if the stored number for 'OD' was 41, the update makes it
                        // 42 and this read returns "42".
                        retvalue = dtTable.Rows[0]["LinkNumber"].ToString();
                    }
                    else
                    {
                        sqlInsert = sqlInsert + " INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..LatestLinkNumber ";
                        sqlInsert = sqlInsert + " (LinkType,LinkNumber) ";
                        // The new row stores the upper-cased type, so later updates and reads find
                        // it by the same key.
                        sqlInsert = sqlInsert + "  Values (@strProductMode,1)";

                        oINParam[0] = oAccess.GetINParameter("@strProductMode", strProductMode.Trim().ToUpper(), DbType.String);
                        if (oAccess.ExecuteSQL(sqlInsert.ToString(), oINParam))
                        {
                            retvalue = "1";
                        }
                        else
                        {
                            // When the seed insert fails, the work is rolled back and "0" is
                            // returned. The commit below is still called on this path.
                            oAccess.RollBackTransaction(true);
                            retvalue = "0";
                        }
                    }
                    // The commit runs only after a successful update, whether the number was read
                    // back or seeded.
                    oAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                }
                return retvalue;
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetWalkinCustomerDetails' " + x.ToString());
                return "";
            }
            finally
            {
                oAccess = null;
                strsql = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Tells whether a deal has a pending response for the given instruction indicator. It
        /// checks for an active traffic-monitor row with action 'A', import status 'F2' and
        /// response status 'P' that is joined to the deal. The result is used as a yes/no answer.
        /// </summary>
        public Database_Transaction_Response DB_GetDealStatus(string strDealNo, string strInstIndicator)
        {
            IFINIQDBAccess oAccess;
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[2];
            string strsql;
            try
            {
                oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strsql = " Select deal_no,Instruction_Indicator from ";
                strsql = strsql + " " + PELRORIO_DBN.Instance().CommonDBName + "..GTD_Traffic_Monitor GTM WITH(NOLOCK), " + PELRORIO_DBN.Instance().DCDDBName + "..Deals DDN WITH (NOLOCK)";
                strsql = strsql + " where ";
                strsql = strsql + " GTM.Instruction_Indicator = @strInstIndicator";
                strsql = strsql + " AND GTM.Action_Code = 'A'";
                strsql = strsql + " AND DDN.OptionId = GTM.Deal_No";
                strsql = strsql + " AND GTM.Import_Status = 'F2'";
                strsql = strsql + " AND GTM.ACTIVE_YN = 'Y'";
                strsql = strsql + " AND Response_Status = 'P'";
                strsql = strsql + " AND DDN.optionId=@strDealNo";

                oINParam[0] = oAccess.GetINParameter("@strInstIndicator", strInstIndicator, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@strDealNo", strDealNo, DbType.String);

                dtTable = oAccess.GetDataTable(strsql, oINParam);

                // One_Record_Effected means at least one row matched, whatever the count.
                // No_Records_Effected covers no match, a null table and a failed query alike.
                if ((dtTable != null) && (dtTable.Rows.Count > 0))
                {
                    return Database_Transaction_Response.One_Record_Effected;
                }
                else
                {
                    return Database_Transaction_Response.No_Records_Effected;
                }
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetDealStatus' " + x.ToString());
                return Database_Transaction_Response.No_Records_Effected;
            }
            finally
            {
                oAccess = null;
                strsql = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }

        /// <summary>
        /// Marks one overdraft collateral record as delinked. It stores the operation code, the
        /// releasing user and the server time, then commits, or rolls back if the update fails.
        /// </summary>
        public Database_Transaction_Response DB_Delink_OD_Account(Overdraft_Collateral_Master P_OD_Collateral_Master, string I_OD_AC_OPERATION_DELINK, string I_User)
        {
            IFINIQDBAccess oAccess;
            DataTable dtTable = new DataTable();
            IDbDataParameter[] oINParam = new IDbDataParameter[2];
            string strsql;

            try
            {
                oAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strsql = "";
                strsql += " Update ";
                strsql = strsql + " " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Master with(rowlock) ";
                strsql += " SET";
                strsql = strsql + " OCM_Action = @I_OD_AC_OPERATION_DELINK,";
                strsql = strsql + " OCM_Released_By = @strOCM_Released_By,";
                // The release time comes from the database server's getdate(), not from the
                // application's clock.
                strsql += " OCM_Released_At = getdate() ";
                strsql += " WHERE";
                // The record is picked by OCM_ID, whose value is written into the SQL text rather
                // than bound as a parameter.
                strsql = strsql + " OCM_ID = " + P_OD_Collateral_Master.lngOCM_ID.ToString();

                oINParam[0] = oAccess.GetINParameter("@I_OD_AC_OPERATION_DELINK", I_OD_AC_OPERATION_DELINK, DbType.String);
                oINParam[1] = oAccess.GetINParameter("@strOCM_Released_By", P_OD_Collateral_Master.strOCM_Released_By, DbType.String);

                // Success is judged by ExecuteSQL's flag, so One_Record_Effected does not confirm
                // that a row with that OCM_ID existed.
                if (oAccess.ExecuteSQL(strsql, oINParam))
                {
                    oAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    return Database_Transaction_Response.One_Record_Effected;
                }
                else
                {
                    oAccess.RollBackTransaction(true);
                    return Database_Transaction_Response.No_Records_Effected;
                }
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delink_OD_Account' " + x.ToString());
                return Database_Transaction_Response.No_Records_Effected;
            }
            finally
            {
                oAccess = null;
                strsql = null;
                oINParam = null;
                if (dtTable != null) { dtTable.Dispose(); };
            }
        }
    }
}
