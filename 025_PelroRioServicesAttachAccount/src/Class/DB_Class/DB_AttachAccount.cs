/*
 * Reads and writes deal and attached-account data in the DCD database, plus account-type and
 * settlement lookups. Each method gets a fresh accessor from the factory and either fills a
 * parameter array for a stored procedure or builds SQL text by concatenation. It then returns the
 * resulting DataTable, or the bool from the save, and rethrows any exception unchanged. The
 * accessor, result table and SQL builder are instance fields that each call overwrites, so they
 * only hold the latest call's values. Quote_Currency_List turns a comma-separated currency string
 * into a quoted SQL IN list for the account-number query.
 */
using PelroRio.Services.AttachAccount.Class.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    public partial class DB_AttachAccount
    {
        #region "Constants"
        public const long PREALLOCATION_WARNING_THRESHOLD = 20;

        public const string P_OD_Product_Mode = "OD";

        /// <summary>
        /// String codes for the link, delink and verify operations on attached accounts, kept
        /// together so callers compare against one spelling.
        /// </summary>
        public const string OD_AC_OPERATION_LINK = "LINK";
        public const string OD_AC_OPERATION_DELINK = "DELINK";
        public const string OD_AC_OPERATION_VFLINKED = "LINK_VERIFY";
        public const string OD_AC_OPERATION_VFDELINKED = "DELINK_VERIFY";

        public const string OD_Product_Type_DCD = "DCD";

        #endregion;

        /// <summary>
        /// Shared by every method below: each call assigns a new accessor, table or builder here
        /// instead of using locals, and most calls clear the accessor again in their finally block.
        /// </summary>
        IFINIQDBAccess objCon;
        System.Data.DataTable dt;
        StringBuilder strSQL;

        bool blnAC_Lookup_Data_Initialized = false;

        SI_AC_Lookup_Struct[] udt_SI_EMTEACLookup;
        SI_AC_Lookup_Struct[] udt_SI_DRVEACLookup;
        SI_AC_Lookup_Struct[] udt_SI_NFVEACLookup;
        SI_AC_Lookup_Struct[] udt_SI_CRMOACLookup;
        SI_AC_Lookup_Struct[] udt_SI_CRMAACLookup;
        SI_AC_Lookup_Struct[] udt_SI_CRMIACLookup;
        SI_AC_Lookup_Struct[] udt_SI_CRMLACLookup;

        #region "DB_Functions"

        internal System.Data.DataTable Get_Deal_Details(long lngDealNo, string g_EntityIdListCSVString)
        {
            IDbDataParameter[] objPara = null;
            try
            {
                objPara = new IDbDataParameter[2];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt = new System.Data.DataTable("dt");
                objPara[0] = objCon.GetINParameter("@DealNo", lngDealNo.ToString(), DbType.Int64);
                objPara[1] = objCon.GetINParameter("@Profit_Center", g_EntityIdListCSVString, DbType.String);
                dt = objCon.GetDataTableFromStProc("usp_GetDealDetails", objPara);
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
                objPara = null;
            }
        }

        internal System.Data.DataTable Get_DealsProdType(string I_strDealNo)
        {
            IDbDataParameter[] objPara = null;
            try
            {
                objPara = new IDbDataParameter[2];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt = new System.Data.DataTable("dt");
                objPara[0] = objCon.GetINParameter("@OptionId", I_strDealNo.ToString(), DbType.Int64);
                dt = objCon.GetDataTableFromStProc("usp_Get_DealsProdType", objPara);
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
                objPara = null;
            }
        }

        /// <summary>
        /// Binds 26 parameters in a fixed order: the deal number at index 0, the six new
        /// type/number pairs at 1–12, the six old pairs at 13–24 and the login at 25. Pair k's new
        /// values sit at 2k−1 and 2k and its old values at 2k+11 and 2k+12; for k = 3 that gives 5,
        /// 6, 17 and 18. Returns whatever ExecuteStoredProc reports.
        /// </summary>
        internal bool Save_AttAcc_Details(long lngDealNo, string strACCType1, string strACCNo1, string strACCType2, string strACCNo2, string strACCType3, string strACCNo3, string strACCType4, string strACCNo4, string strACCType5, string strACCNo5, string strACCType6, string strACCNo6, string old_strACCType1, string old_strACCNo1, string old_strACCType2, string old_strACCNo2, string old_strACCType3, string old_strACCNo3, string old_strACCType4, string old_strACCNo4, string old_strACCType5, string old_strACCNo5, string old_strACCType6, string old_strACCNo6, string strLoginID)
        {
            IDbDataParameter[] objPara = null;
            try
            {
                objPara = new IDbDataParameter[26];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                objPara[0] = objCon.GetINParameter("@lngDealNo", lngDealNo.ToString(), DbType.Int64);
                objPara[1] = objCon.GetINParameter("@strACCType1", strACCType1, DbType.String);
                objPara[2] = objCon.GetINParameter("@strACCNo1", strACCNo1, DbType.String);
                objPara[3] = objCon.GetINParameter("@strACCType2", strACCType2, DbType.String);
                objPara[4] = objCon.GetINParameter("@strACCNo2", strACCNo2, DbType.String);
                objPara[5] = objCon.GetINParameter("@strACCType3", strACCType3, DbType.String);
                objPara[6] = objCon.GetINParameter("@strACCNo3", strACCNo3, DbType.String);
                objPara[7] = objCon.GetINParameter("@strACCType4", strACCType4, DbType.String);
                objPara[8] = objCon.GetINParameter("@strACCNo4", strACCNo4, DbType.String);
                objPara[9] = objCon.GetINParameter("@strACCType5", strACCType5, DbType.String);
                objPara[10] = objCon.GetINParameter("@strACCNo5", strACCNo5, DbType.String);
                objPara[11] = objCon.GetINParameter("@strACCType6", strACCType6, DbType.String);
                objPara[12] = objCon.GetINParameter("@strACCNo6", strACCNo6, DbType.String);
                objPara[13] = objCon.GetINParameter("@old_strACCType1", old_strACCType1, DbType.String);
                objPara[14] = objCon.GetINParameter("@old_strACCNo1", old_strACCNo1, DbType.String);
                objPara[15] = objCon.GetINParameter("@old_strACCType2", old_strACCType2, DbType.String);
                objPara[16] = objCon.GetINParameter("@old_strACCNo2", old_strACCNo2, DbType.String);
                objPara[17] = objCon.GetINParameter("@old_strACCType3", old_strACCType3, DbType.String);
                objPara[18] = objCon.GetINParameter("@old_strACCNo3", old_strACCNo3, DbType.String);
                objPara[19] = objCon.GetINParameter("@old_strACCType4", old_strACCType4, DbType.String);
                objPara[20] = objCon.GetINParameter("@old_strACCNo4", old_strACCNo4, DbType.String);
                objPara[21] = objCon.GetINParameter("@old_strACCType5", old_strACCType5, DbType.String);
                objPara[22] = objCon.GetINParameter("@old_strACCNo5", old_strACCNo5, DbType.String);
                objPara[23] = objCon.GetINParameter("@old_strACCType6", old_strACCType6, DbType.String);
                objPara[24] = objCon.GetINParameter("@old_strACCNo6", old_strACCNo6, DbType.String);
                objPara[25] = objCon.GetINParameter("@LoginID", strLoginID, DbType.String);
                return objCon.ExecuteStoredProc("usp_Save_AttAcc_Details", objPara);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
                objPara = null;
            }
        }

        /// <summary>
        /// Filters on customer, product, direction, currency, default flag and account type, each
        /// bound as a named IN parameter. The customer ID is bound as text typed Int64.
        /// </summary>
        internal System.Data.DataTable Get_SI_Details(long I_lngCustomerID, string I_strProduct, string I_strDirection, string I_strCurrency, string I_strDefault, string I_strAcType)
        {
            IDbDataParameter[] objPara = null;
            try
            {
                objPara = new IDbDataParameter[6];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                dt = new System.Data.DataTable("dt");
                objPara[0] = objCon.GetINParameter("@I_lngCustomerID", I_lngCustomerID.ToString(), DbType.Int64);
                objPara[1] = objCon.GetINParameter("@I_strProduct", I_strProduct, DbType.String);
                objPara[2] = objCon.GetINParameter("@I_strDirection", I_strDirection, DbType.String);
                objPara[3] = objCon.GetINParameter("@I_strCurrency", I_strCurrency, DbType.String);
                objPara[4] = objCon.GetINParameter("@I_strDefault", I_strDefault, DbType.String);
                objPara[5] = objCon.GetINParameter("@I_strAcType", I_strAcType, DbType.String);
                dt = objCon.GetDataTableFromStProc("usp_Get_DealsProdType", objPara);
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
                objPara = null;
            }
        }

        /// <summary>
        /// Returns account types whose visibility pattern matches strVisibilityPattern through SQL
        /// LIKE. It reads either the older AttAcc_Lookup table or ACTypeDefinition, depending on
        /// ACCodeSource.
        /// </summary>
        internal System.Data.DataTable Get_ACType_By_Visibility_Bitmap(string strVisibilityPattern, long lngEntityID, string ACCodeSource)
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                dt = new System.Data.DataTable("DUMMY");
                // Doubling single quotes keeps the pattern inside its SQL literal, so Y_'N becomes
                // Y_''N. A null pattern becomes empty, and LIKE '' then matches only empty values.
                // The % and _ characters are left as they are, so they still act as LIKE
                // wildcards.
                string strSafePattern = (strVisibilityPattern ?? string.Empty).Replace("'", "''");
                // The comparison ignores surrounding spaces and case, so " old " selects this
                // branch. A null ACCodeSource throws before any query runs.
                if (ACCodeSource.Trim().ToUpper() == "OLD")
                {
                    strSQL.AppendLine(" SELECT ");
                    // Aliases the lookup columns to names such as AC_Type_ID, Entity_ID,
                    // Visibility_Map and ActiveYN, which the other branch filters on, and fills
                    // the columns this table lacks with NULL.
                    strSQL.AppendLine(" LookupID [AC_Type_ID], NULL [Entity_ID], Their_Code [AC_Type_Code], NULL [AC_Type_Desc], ");
                    // Export_Code is the last three characters of Their_Code; ABCD12 gives D12.
                    strSQL.AppendLine(" Our_Code [Our_Code], Our_SubCode [Our_SubCode], Right(Their_Code, 3) [Export_Code], Visibility_Bitmap [Visibility_Map], ");
                    strSQL.AppendLine(" NULL [AC_No_BasedYN], NULL [Tenor_BasedYN], NULL [AC_No_RequiredYN], NULL [Tenor_RequiredYN], NULL [Early_Uplift_RequiredYN], ");
                    strSQL.AppendLine(" NULL [Residual_RelatedYN], NULL [Created_By], NULL [Created_At], NULL [Updated_By], NULL [Updated_At], NULL [ActiveYN], ");
                    strSQL.AppendLine(" Misc1 [Misc1], Misc2 [Misc2], Misc3 [Misc3], Misc4 [Misc4], Misc5 [Misc5] ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..AttAcc_Lookup ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE Visibility_Bitmap like '" + strSafePattern + "' ");
                    strSQL.AppendLine(" ORDER BY Their_Code");
                }
                else
                {
                    strSQL.AppendLine(" SELECT * ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..ACTypeDefinition ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE ");
                    // The entity filter is added only when multi-entity mode is on. Its trailing
                    // AND joins it to the ActiveYN condition; without it, the WHERE clause starts
                    // directly at ActiveYN.
                    if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                    {
                        // lngEntityID is a long, so only its digits are concatenated into the SQL.
                        strSQL.AppendLine(" Entity_ID = " + lngEntityID + " AND ");
                    }
                    strSQL.AppendLine(" ActiveYN = 'Y' ");
                    strSQL.AppendLine(" AND Visibility_Map LIKE '" + strSafePattern + "' ");
                    strSQL.AppendLine(" ORDER BY AC_Type_Id");
                }
                dt = objCon.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objCon = null;
            }
        }

        /// <summary>
        /// To fill AC No Drop Down on 'Verify' operation
        /// </summary>
        /// <returns>Returns the verified, active account numbers of the customer for the given currencies</returns>
        internal System.Data.DataTable Fill_AC_No_DropDown(string mCustomer, string strCurrency, string SIRule = "")
        {
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                dt = new System.Data.DataTable("DUMMY");
                strSQL.AppendLine(" SELECT AccountNo,SIRule FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition ").Append(DB_Com_Methods.WNLC()).Append(" WHERE ");
                // Parsing first means only digits reach the SQL text. Non-numeric input throws
                // FormatException and null throws before the query runs, and the catch passes both
                // on.
                long lngCustomerID = long.Parse(mCustomer.Trim());
                // Quote_Currency_List turns the raw currency string into the quoted items of the
                // IN clause.
                strSQL.AppendLine(" CustomerID = " + lngCustomerID + " AND SICurrency IN (" + Quote_Currency_List(strCurrency) + ") ");
                strSQL.AppendLine(" AND ActivationFlag = '1'");
                strSQL.AppendLine("  AND Verified_YN='Y' ");
                dt = objCon.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Splits on commas and trims each item, strips one surrounding pair of single quotes,
        /// doubles any quotes left inside, then wraps the item in quotes. For example, USD,
        /// 'EUR',GB'P becomes 'USD','EUR','GB''P'. Null or empty input gives a single empty literal
        /// ''.
        /// </summary>
        private static string Quote_Currency_List(string strCurrency)
        {
            return string.Join(",", (strCurrency ?? string.Empty).Split(',').Select(c =>
            {
                string strCcy = c.Trim();
                // The length check stops a lone quote from being stripped: ' has length 1, so it
                // is kept, doubled and wrapped, giving ''''.
                if (strCcy.Length >= 2 && strCcy.StartsWith("'") && strCcy.EndsWith("'"))
                {
                    strCcy = strCcy.Substring(1, strCcy.Length - 2);
                }
                return "'" + strCcy.Replace("'", "''") + "'";
            }));
        }
        #endregion
    }
}
