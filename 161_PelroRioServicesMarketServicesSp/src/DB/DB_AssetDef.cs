/*
 * Reads asset definitions and exchange names and updates an asset's activation flag, building each
 * SQL statement in the shared SQL builder and running it through an IFINIQDBAccess accessor held
 * in oConn. Most methods create the accessor only when oConn is null, and several clear oConn and
 * SQL in a finally block, so the next call on the same instance obtains a fresh accessor. Listing
 * queries return a DataTable sorted by Code; some return null when the query throws, others
 * rethrow and return null when no rows come back. Optional columns are selected or replaced by
 * empty literals according to Y/N setting strings, so callers always see the same column names.
 */
using System;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    [Serializable()]
    partial class DB_AssetDef
    {
        /// <summary>
        /// Shared by every query method on this instance: each one replaces it with a new builder
        /// before appending, so one call's text never carries into the next.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Cached accessor; methods reuse it while it is non-null, and the finally blocks that set
        /// it to null make the next call create a new one.
        /// </summary>
        private IFINIQDBAccess oConn;
        private StringBuilder sql;


        /// <summary>
        /// Returns Val's text, or an empty string for null or DBNull; an exception from ToString
        /// also yields an empty string. Its finally block clears oConn and SQL as a side effect,
        /// forcing the next query to fetch a new accessor.
        /// </summary>
        private string GetStringVal(object Val)
        {
            try
            {
                if (!Information.IsNothing(Val) && !Information.IsDBNull(Val))
                {
                    return Val.ToString();
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns every AssetDef column ordered by Code; an exception is swallowed and null is
        /// returned, and oConn is left set for reuse.
        /// </summary>
        internal DataTable DB_GetAssetDeatils()
        {
            DataTable oDataTable = new DataTable("Asset");
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                {
                    // The accessor comes from DBN.DefinitionDBName, while the table name below is
                    // prefixed with PELRORIO_DBN's DefinitionDBName using the database..table
                    // form, which resolves to the default schema.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // WITH (NOLOCK) reads without taking shared locks, so rows from uncommitted
                // transactions can appear.
                SQL.Append("Select * From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) ORDER BY Code ASC ");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Same query as DB_GetAssetDeatils but also exposes the Industry\Sector column under the
        /// alias Industry_Sector; on an exception it returns null.
        /// </summary>
        internal DataTable DB_GetAssetDeatils_EQC()
        {
            DataTable oDataTable = new DataTable("Asset");
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The C# escape "\\" yields one backslash, and the square brackets are needed
                // because the column name contains it; the column also appears again through the *
                // list.
                SQL.Append("Select [Industry\\Sector] as Industry_Sector,* From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(Nolock) ORDER BY Code ASC ");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Builds a fixed column list whose optional columns depend on three flags; returns null
        /// when the table is empty and rethrows any error after clearing oConn and SQL.
        /// </summary>
        internal DataTable DB_GetAllAssetDeatils(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField)
        {
            try
            {
                DataTable oDataTable = new DataTable("AssetDeatils");
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.Append("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.Append(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                // ActivationFlag 0 becomes 'N' and 1 becomes 'Y'; any other value gives NULL
                // because the CASE has no ELSE.
                SQL.Append(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                SQL.Append(" end ActivationFlag, '' as displaycolor ");
                // Only the first character after trimming and upper-casing is compared, so "yes"
                // or " y" select the real column, while "N" or an empty string substitute an empty
                // literal under the same name; a null flag throws on Trim.
                if (Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.Trim().ToUpper(), 1) == "Y")
                {
                    SQL.Append(",Bloomberg_Code");
                }
                else
                {
                    SQL.Append(",'' as Bloomberg_Code ");
                }
                // Unlike the first flag this one is not trimmed, so a leading space ("  Y")
                // selects the empty literal.
                if (Strings.Left(ShowExtraFieldforChineasesupport.ToUpper(), 1) == "Y")
                {
                    SQL.Append(",NEWLY_Listed_YN");
                }
                else
                {
                    SQL.Append(",'' as NEWLY_Listed_YN");
                }
                if (Strings.Left(strUseNDFField.ToString().ToUpper(), 1) == "Y")
                {
                    SQL.Append(",AD_NDF_YN");
                }
                else
                {
                    SQL.Append(", '' as AD_NDF_YN");
                }
                // The real displaycolor is returned as displaycolor1 because the name displaycolor
                // is already taken by the empty placeholder above.
                SQL.Append(",displaycolor as displaycolor1 ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) ORDER BY Code ASC ");
                oDataTable = oConn.GetDataTable(SQL.ToString());

                if (oDataTable.Rows.Count > 0)
                {

                    return oDataTable;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the distinct Exchange_Name values as a single Code column, or null when there
        /// are none; errors are rethrown after oConn and SQL are cleared.
        /// </summary>
        internal DataTable DB_GetNoteExchange()
        {
            DataTable oDataTable = new DataTable("NoteExchange");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    // This reads from the UAT definition accessor, yet the table comes from the
                    // common database named by PELRORIO_DBN.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.Append("Select DISTINCT Exchange_Name as Code ");
                // ORDER BY 1 sorts on the first selected column, here the aliased exchange name.
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Exchange with(nolock) ORDER BY 1 ");
                oDataTable = oConn.GetDataTable(SQL.ToString());

                if (oDataTable.Rows.Count > 0)
                {

                    return oDataTable;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Same column list as DB_GetAllAssetDeatils, narrowed by a WHERE clause whose shape
        /// depends on which of MarketType and AssetType equal "ALL"; returns null on no rows and
        /// rethrows errors.
        /// </summary>
        internal DataTable DB_GetAssetDeatilsWithFilter(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField)
        {
            IDbDataParameter[] oIDbDataParameter = new IDbDataParameter[4];
            try
            {

                DataTable oDataTable = new DataTable("AssetDetailsFilter");
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                }

                SQL.Append("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.Append(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                SQL.Append(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                SQL.Append("end ActivationFlag, '' as displaycolor ");
                if (Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim(), 1) == "Y")
                {
                    SQL.Append(",Bloomberg_Code");
                }
                else
                {
                    SQL.Append(",'' as Bloomberg_Code ");
                }
                if (Strings.Left(ShowExtraFieldforChineasesupport.ToUpper(), 1) == "Y")
                {
                    SQL.Append(",NEWLY_Listed_YN");
                }
                else
                {
                    SQL.Append(",'' as NEWLY_Listed_YN");
                }
                if (Strings.Left(strUseNDFField.ToString().ToUpper(), 1) == "Y")
                {
                    SQL.Append(",AD_NDF_YN");
                }
                else
                {
                    SQL.Append(", '' as AD_NDF_YN");
                }
                SQL.Append(",displaycolor as displaycolor1 ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock)  ");
                SQL.Append(" Where ");
                // The four branches cover every combination, and the comparison is case-sensitive,
                // so "all" counts as a real filter value. Example: MarketType "FX" with AssetType
                // "ALL" falls to the third branch and filters only on TypeMarket.
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    // The IN list holds one parameter, so ActivationFlag is compared with a single
                    // value per call.
                    SQL.Append("Code LIKE  @Code  AND ActivationFlag in (@strActiveFlag) ");
                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code  AND TypeMarket = @MarketType AND TypeAsset = @AssetType AND ActivationFlag in (@strActiveFlag) ");
                }
                else if (MarketType != "ALL")
                {
                    SQL.Append("Code LIKE @Code AND TypeMarket = @MarketType AND ActivationFlag in (@strActiveFlag ) ");
                }
                else if (AssetType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code  AND TypeAsset = @AssetType AND ActivationFlag in (@strActiveFlag ) ");
                }
                // The code is wrapped in wildcards, so "EUR" becomes "%EUR%" and matches any code
                // containing it; an empty Code gives "%%", which matches every non-null code.
                oIDbDataParameter[0] = oConn.GetINParameter("@Code", "%" + Code + "%", DbType.String);
                oIDbDataParameter[1] = oConn.GetINParameter("@strActiveFlag", strActiveFlag, DbType.String);
                // All four parameters are bound every time, even when the chosen branch does not
                // reference @MarketType or @AssetType.
                oIDbDataParameter[2] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
                oIDbDataParameter[3] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
                oDataTable = oConn.GetDataTable(SQL.ToString(), oIDbDataParameter);

                if (oDataTable.Rows.Count > 0)
                {

                    return oDataTable;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Sets MakerActiveYN on one AssetDef row and resets the verification and rejection fields,
        /// so the change awaits verification again; returns the accessor's ExecuteSQL result and
        /// rethrows errors after clearing oConn and SQL.
        /// </summary>
        internal bool DB_ActivateDeactivateAssetDef(Int32 intID, string strADFlag, string strStanderdPair, string strReversePair)
        {
            try
            {
                IDbDataParameter[] IPara = new IDbDataParameter[2];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                SQL = new StringBuilder();
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WRLC());
                SQL.Append(" SET MakerActiveYN = @strADFlag , IsVerify = 'N',Verified_At='', Verified_By = '', Rejected_YN= 'N', Rejected_By = '', Rejected_At=''");
                SQL.AppendLine("WHERE ID = @intID ");
                IPara[0] = oConn.GetINParameter("@strADFlag", strADFlag, DbType.String);
                // The numeric ID is sent as a string parameter, leaving the database to convert it
                // when comparing with ID.
                IPara[1] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (oConn.ExecuteSQL(SQL.ToString(), IPara))
                {
                    return true;

                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }
        /// <summary>
        /// Creates a new DB_AssetDef on every call and stores it in _Instance before returning it,
        /// so callers never share cached oConn or SQL state through this method.
        /// </summary>
        internal static DB_AssetDef GetInstance()
        {
            try
            {
                _Instance = new DB_AssetDef();
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }

        /// <summary>
        /// To check if a table has specific columns exists
        /// </summary>

        internal bool DB_IsColumnExists(string strTblName, string strFieldName)
        {
            // Always assigns a fresh accessor from DBN.CommonDBName and does not clear it
            // afterwards, so later lazy-initialising methods reuse this common-database accessor.
            string strSQL = "";
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oIDbDataParameter = new IDbDataParameter[2];
            System.Data.DataTable tbl = null;
            try
            {
                // SysColumns and SysObjects are left unqualified, so the check runs against
                // whichever database the accessor connects to, matching table and column by name
                // through their shared ID.
                strSQL = "SELECT SC.[NAME] [COLUMN_NAME] FROM SysColumns SC WITH (NOLOCK), ";
                strSQL = strSQL + " SysObjects SO WITH (NOLOCK)";
                strSQL = strSQL + " WHERE SC.[ID] = SO.[ID]";
                strSQL = strSQL + " AND SO.[NAME] = @strTblName ";
                strSQL = strSQL + " AND SC.[NAME] = @strFieldName ";
                string strColNAme = string.Empty;
                oIDbDataParameter[0] = oConn.GetINParameter("@strTblName", strTblName, DbType.String);
                oIDbDataParameter[1] = oConn.GetINParameter("@strFieldName", strFieldName, DbType.String);

                tbl = oConn.GetDataTable(strSQL, oIDbDataParameter);

                if (tbl.Rows.Count > 0)
                {
                    // A row already means a match; the extra comparison ignores case and
                    // surrounding spaces, so "code " and "CODE" count as equal.
                    if (tbl.Rows[0][0].ToString().Trim().ToUpper() == strFieldName.ToUpper().Trim())
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same catalog lookup as DB_IsColumnExists against a fresh common-database
        /// accessor, returning true only when the named column is found on the named table and
        /// rethrowing any error.
        /// </summary>
        internal bool DB_IsColumnExists_FixSptRateUSD(string strTblName, string strFieldName)
        {
            string strSQL = "";
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oIDbDataParameter = new IDbDataParameter[2];
            System.Data.DataTable tbl = null;
            try
            {
                strSQL = "SELECT SC.[NAME] [COLUMN_NAME] FROM SysColumns SC WITH (NOLOCK), ";
                strSQL = strSQL + " SysObjects SO WITH (NOLOCK)";
                strSQL = strSQL + " WHERE SC.[ID] = SO.[ID]";
                strSQL = strSQL + " AND SO.[NAME] = @strTblName ";
                strSQL = strSQL + " AND SC.[NAME] = @strFieldName";
                string strColNAme = string.Empty;
                oIDbDataParameter[0] = oConn.GetINParameter("@strTblName", strTblName, DbType.String);
                oIDbDataParameter[1] = oConn.GetINParameter("@strFieldName", strFieldName, DbType.String);


                tbl = oConn.GetDataTable(strSQL, oIDbDataParameter);

                if (tbl.Rows.Count > 0)
                {
                    if (tbl.Rows[0][0].ToString().Trim().ToUpper() == strFieldName.ToUpper().Trim())
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }

}
