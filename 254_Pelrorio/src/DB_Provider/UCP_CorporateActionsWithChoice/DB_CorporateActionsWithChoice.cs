/*
 * Reads and writes corporate-action-with-choice data: lookup lists, note and share details,
 * holding quantities, customer instructions and responses, template settings and metadata. Each
 * data method gets an accessor from PELRORIO_DB_FACTORY. It then either builds SQL text in the
 * shared strSQL field or passes a stored-procedure or table-valued-function name, runs the call,
 * and clears oConn and strSQL in its finally block. Because those fields are shared, a method that
 * calls another method of this class must get a new accessor and builder after that call returns;
 * DB_Get_CorpActionWithChoice_Details and DB_Update_Cash_Share_Price both do this. Some methods
 * return null or false on failure. The others rethrow, either wrapped in PelroRioServiceException
 * or as a plain Exception carrying only the message. Values are mostly bound as parameters. The
 * response insert and update build literals through SqlText and SqlNumber, and
 * DB_Get_RatioPerShare quotes identifiers with SqlName.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.IO.Compression;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.DB_Provider.UCP_CorporateActionsWithChoice
{
    /// <summary>
    /// Holds no state beyond the three fields below. Every data method overwrites them on entry and
    /// nulls them in its finally block, so their values never outlive one call, and a nested call
    /// clears the caller's fields as well.
    /// </summary>
    class DB_CorporateActionsWithChoice
    {
        /// <summary>
        /// Builder for the statement of the current call. It is replaced before each statement and
        /// set to null in every finally block, so a method must not read it after calling another
        /// method of this class.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call, taken from PELRORIO_DB_FACTORY for a database name. It is
        /// nulled in every finally block, which is why methods that call get_parameters or
        /// Check_CorpActionWithChoice fetch it again afterwards.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Set only by DB_Get_RatioPerShare, to the template's application user name or a fixed
        /// default. It is never cleared, so it keeps the last value written by that method between
        /// calls.
        /// </summary>
        string Username;

        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL literal by doubling each quote; the
        /// caller adds the surrounding quotes. Null is treated as empty. Example: O'Neil becomes
        /// O''Neil, which the caller writes as 'O''Neil'.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Quotes an identifier in square brackets where a name cannot be a parameter. Each closing
        /// bracket is doubled so it cannot end the name early. Example: a]b becomes [a]]b].
        /// </summary>
        private static string SqlName(string value)
        {
            return "[" + (value ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Chooses how a numeric field is written into SQL. The literal NULL, and anything that
        /// parses as a float in the invariant culture, go in unquoted; everything else is escaped
        /// and quoted as text. Examples: 12.5 and 1e3 stay as they are. 1,000 fails the parse
        /// because NumberStyles.Float allows no thousands separator, so it becomes '1,000'.
        /// </summary>
        private static string SqlNumber(string value)
        {
            double number;
            // The original text is returned, not a reformatted number, so the database parses it.
            // Leading or trailing spaces that NumberStyles.Float accepts are kept in the SQL.
            if (value == "NULL" || double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            return "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// Returns a Code/ID list for the lookup type in I_strType, which is trimmed and
        /// upper-cased before matching, so 'share ' and 'SHARE' pick the same case. Several types
        /// share one query, for example INDEX and UNDERLYING_IX. A null I_strType throws inside the
        /// try, and the method returns null, as it does for any failure.
        /// </summary>
        internal DataTable DB_GetUDF_Values(string I_strType, string I_strSubType,string strEntityId,string strNOtemasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                // The accessor is for the definition database, but every query names its database
                // through PELRORIO_DBN. That lets tables in the common, DCD and customer databases
                // be read over the same connection.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                string strFromDB = "";
                // The same three parameters are bound for every case, whether or not that case's
                // text references them. Null arguments are bound as empty strings.
                IDbDataParameter[] dbParam = new IDbDataParameter[3];
                dbParam[0] = oConn.GetINParameter("@SubType", I_strSubType ?? "", System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@EntityId", strEntityId ?? "", System.Data.DbType.String);
                dbParam[2] = oConn.GetINParameter("@NoteMasterId", strNOtemasterId ?? "", System.Data.DbType.String);
                // Every case that appends text ends by ordering its rows, except NOTEDEALID,
                // CUSTOMER and COUNTERPARTY, whose text has no ORDER BY.
                switch (I_strType.Trim().ToUpper())
                {
                    case "INDEX":
                    case "UNDERLYING_IX":
                        // Index lookups use LIKE with wildcards, so any TypeAsset and TypeMarket
                        // that contain IR anywhere qualify, not only an exact code.
                        strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        strSQL.AppendLine(@" Where TypeAsset like  '%IR%'");
                        strSQL.AppendLine(@" AND TypeMarket like '%IR%' and ActivationFlag = 1 order by code");
                        break;
                    case "UNDERLYING_COM":
                        // Commodity underlyings come from CrossDef here, with TypeMarket FX. The
                        // UNDERLYING type with subtype CO instead reads AssetDef with TypeMarket
                        // CO, so the two paths can return different lists.
                        strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.CrossDef WITH (NOLOCK)");
                        strSQL.AppendLine(@" Where TypeAsset='CO' ");
                        strSQL.AppendLine(@" AND TypeMarket ='FX' and ActivationFlag = 1 order by code");
                        break;
                    case "UNDERLYING_FI":
                        // Matches any TypeAsset containing FI and any TypeMarket containing EQ;
                        // the UNDERLYING path with subtype FI requires FI in both columns instead.
                        strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        strSQL.AppendLine(@" Where TypeAsset like  '%FI%'");
                        strSQL.AppendLine(@" AND TypeMarket like '%EQ%' and ActivationFlag = 1 order by code");                                     
                        break;
                    case "CURRENCY":
                    case "UNDERLYING_IR":
                        // CURRENCY and UNDERLYING_IR both list AssetDef rows with TypeAsset FX,
                        // the same query that UNDERLYING with subtype IR runs.
                        strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        strSQL.AppendLine(@" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                        break;
                    case "SHARE":
                    case "UNDERLYING_EQ":
                        // Shares are active EQ assets whose Misc1 is null or any value other than
                        // W or R. UNDERLYING_RT and UNDERLYING_WR below select exactly the R rows
                        // and the W rows, so with the same subtype the three cases split the
                        // active EQ assets between them.
                        strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        strSQL.AppendLine(@" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        // The SettlementMode filter is added only when a subtype is given, so an
                        // empty or null subtype lists shares of every settlement mode.
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            strSQL.AppendLine("and SettlementMode=@SubType");
                        }
                        // The explicit null test is needed because NOT IN yields unknown for a
                        // null Misc1, which would drop those rows from the share list.
                        strSQL.AppendLine(@"and (Misc1 is null or  misc1 NOT IN ('W','R'))");
                        strSQL.AppendLine(" order by code");
                        break;
                    case "UNDERLYING_RT":
                        strSQL.Append(" Select  Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        strSQL.AppendLine(@" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            strSQL.AppendLine("and SettlementMode=@SubType");
                        }
                        strSQL.AppendLine(@"and Misc1='R'");
                        strSQL.AppendLine(" order by code");
                        break;
                    case "UNDERLYING_WR":
                        strSQL.Append(" Select  Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        strSQL.AppendLine(@" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            strSQL.AppendLine("and SettlementMode=@SubType");
                        }
                        strSQL.AppendLine(@"and Misc1='W'");
                        strSQL.AppendLine(" order by code");
                        break;
                    case "UNDERLYING_FX":
                    case "CURRENCY PAIR":
                        // Append rather than AppendLine is used here. The next fragment starts
                        // with a space, which keeps the table name and WHERE apart.
                        strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(".dbo.CrossDef WITH (NOLOCK)");
                        // Only STANDARD-ordered pairs are listed. AssetOrder is upper-cased first,
                        // so the case of the stored value does not matter.
                        strSQL.AppendLine(" Where Upper(AssetOrder) = 'STANDARD'");
                        strSQL.AppendLine(" And ActivationFlag = '1'");
                        strSQL.AppendLine(" And TypeAsset = 'FX'");
                        strSQL.AppendLine(" And TypeMarket = 'FX' and ActivationFlag = 1 order by code");
                        break;
                    case "EXCHANGE":
                        // Exchanges have no key column in this query, so every row gets the
                        // constant ID '0' and callers can tell rows apart only by Code.
                        strSQL.Append(" Select Exchange_Name As Code, '0' As ID  from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Note_Exchange WITH (NOLOCK) where IsActiveYN='Y' order by Exchange_Name");
                        break;
                    case "BOOK":
                        // Books come from the DCD database rather than the common one, with BookID
                        // as the ID.
                        strSQL.Append(" Select BookName AS Code , BookID as ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".dbo.BookDetails WITH (NOLOCK) where BookActivationFlag=1 order by Code");
                        break;
                    case "ISSUER":
                        strSQL.Append(" Select Issuer_Name AS Code ,  Issuer_ID as ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Issuer_Master WITH (NOLOCK) where Active_YN='Y' order by Code");
                        break;
                    case "FREQUENCY":
                        // Only frequencies with FM_Active_YN 'Y' are kept. The entity filter below
                        // narrows them only when an entity id is given.
                        strSQL.Append("select FM_Code as Code,FM_Id as ID from  ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Frequency_Master WITH (NOLOCK) where FM_Active_YN='Y'");
                        if (!string.IsNullOrEmpty(strEntityId))
                        {
                            strSQL.AppendLine("AND Entity_Id =@EntityId");
                        }
                        strSQL.AppendLine("order by FM_Code ");
                        break;
                    case "COMMON DATA":
                        // Code and ID are both Data_Value, so the caller gets the same text in
                        // each column. @SubType selects the Data_Type group, and unlike the SHARE
                        // case it is applied even when empty.
                        strSQL.Append("select  Data_Value AS Code,Data_Value AS ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Common_Data WITH (NOLOCK)");
                        strSQL.AppendLine(" where Data_Type = @SubType");
                        // Order by for Common data
                        strSQL.AppendLine(" Order By ");
                        // Numeric values, and values starting with a digit, are left-padded with
                        // zeros to 20 characters so they sort by size as text. For example, 5
                        // becomes nineteen zeros followed by 5, and 12 becomes eighteen zeros
                        // followed by 12, so 5 sorts before 12 rather than after it. Values
                        // starting with a non-digit sort by their first 20 characters.
                        strSQL.AppendLine(" case When IsNumeric(Data_Value) = 1 then Right(Replicate('0',21) + Data_Value, 20)");
                        strSQL.AppendLine(" When IsNumeric(Data_Value) = 0 and isnumeric(substring(Data_Value,1,1))=0 then Left(Data_Value + Replicate('',21), 20)");
                        strSQL.AppendLine(" When IsNumeric(Data_Value) = 0 and isnumeric(substring(Data_Value,1,1))=1 then Right(Replicate('0',21) + Data_Value, 20)");
                        strSQL.AppendLine(" Else  Data_Value");
                        strSQL.AppendLine(" End");
                        break;
                    case "FIXING_IR":
                        // AppendLine ends the select list with a line break before the database
                        // name. SQL Server treats that as whitespace, so the FROM clause still
                        // reads correctly.
                        strSQL.AppendLine("select IM_Index_Code AS Code ,IM_ID  AS ID  from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Index_Master WITH(NOLOCK)");
                        strSQL.AppendLine("where Applicable_To_IR_YN='Y' order by IM_Index_Code asc");
                        break;
                    case "PRODUCT IDENTIFIER":
                        // Product identifiers use the product text as both Code and ID, filtered
                        // by the category passed in @SubType.
                        strSQL.Append("select PIS_Product  AS Code,PIS_Product  AS ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Product_Identifier_Setup WITH(NOLOCK)");
                        strSQL.AppendLine("where PIS_Product_Category=@SubType");
                        strSQL.AppendLine("Order by Code");
                        break;

                    case "NOTEDEALID":
                        // Lists the deal ids recorded for one note. There is no ORDER BY, so row
                        // order is whatever the server returns.
                        strSQL.Append("SELECT Note_Deal_Id AS Code, Note_Deal_Id AS ID FROM ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_deals WITH(NOLOCK)");
                        strSQL.AppendLine("WHERE Note_Master_Id = @NoteMasterId");
                        break;
                    case "RM":
                        // Dealers of the entity in @EntityId, keeping those whose
                        // DealerActivationFlag is '0', ordered by name.
                        strSQL.Append("select DealerName as Code, DealerId as ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".dbo.dealerdetails WITH(NOLOCK) where Dealer_Entity_Id=@EntityId");
                        strSQL.AppendLine(" and DealerActivationFlag = '0'");
                        strSQL.AppendLine("ORDER BY DealerName");
                        break;
                    case "LOGIN":
                        // Login ids for the entity with L_Status 'E' and Active 1 whose user has
                        // role Application. The inner join on U_Id drops logins that have no users
                        // row.
                        strSQL.Append("Select L_ID as Code,L_ID as ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.login LG WITH(NOLOCK)");
                        strSQL.AppendLine(" INNER JOIN ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.users WITH(NOLOCK) US On ");
                        strSQL.AppendLine(" LG.U_Id=US.U_Id");
                        strSQL.AppendLine(" Where LG.Login_Entity_Id=@EntityId");
                        strSQL.AppendLine(" And LG.L_Status='E'");
                        strSQL.AppendLine(" And LG.Active=1");
                        strSQL.AppendLine(" And US.role='Application'");
                        strSQL.AppendLine("ORDER BY L_ID");
                        break;
                    case "CUSTOMER":
                        // The leading row with empty Code and ID gives the list a blank first
                        // choice. UNION, unlike UNION ALL, also removes duplicate customer rows.
                        strSQL.AppendLine("SELECT '' AS Code,'' AS ID");
                        strSQL.AppendLine("UNION");
                        // The comma join with the WHERE equality acts as an inner join, so a
                        // customer without a CustomerDetails_Misc row is left out. CDM.Active_YN
                        // '0' and the Single or Joint type decide which of the rest appear.
                        strSQL.Append(" SELECT CD.CustomerName as Code,CD.CustomerID as ID FROM ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine(".dbo.CustomerDetails CD WITH (NOLOCK)");
                        strSQL.Append(",").Append(strFromDB).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine(".dbo.CustomerDetails_Misc CDM WITH (NOLOCK) ");
                        strSQL.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID ");
                        strSQL.AppendLine(" and CDM.Active_YN='0'");
                        strSQL.AppendLine(" and CD.CustomerType in('Single','Joint')");
                        break;
                    case "COUNTERPARTY":
                        strSQL.AppendLine("SELECT '' AS Code,'' AS ID");
                        strSQL.AppendLine("UNION");
                        // Same as CUSTOMER but with the type test reversed: counterparties are
                        // customers whose type is neither Single nor Joint. A null CustomerType
                        // fails both tests and appears in neither list.
                        strSQL.Append(" SELECT CD.CustomerName as Code,CD.CustomerID as ID FROM ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine(".dbo.CustomerDetails CD WITH (NOLOCK)");
                        strSQL.Append(",").Append(strFromDB).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine(".dbo.CustomerDetails_Misc CDM WITH (NOLOCK) ");
                        strSQL.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID ");
                        strSQL.AppendLine(" and CDM.Active_YN='0'");
                        strSQL.AppendLine(" and CD.CustomerType not  in('Single','Joint')");
                        break;
                    case "UNDERLYING":
                        // This switch trims and upper-cases the subtype. The EQ branch does not
                        // filter SettlementMode by the asset-type code.
                        switch (I_strSubType.Trim().ToUpper())
                        {
                            case "EQ":
                                strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                strSQL.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                                if (!string.IsNullOrEmpty(I_strSubType) && I_strSubType.Trim().ToUpper() != "EQ")
                                {
                                    strSQL.AppendLine("and SettlementMode=@SubType");
                                }
                                strSQL.AppendLine(" order by code");
                                break;
                            case "FX":
                                strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.CrossDef WITH (NOLOCK)");
                                strSQL.AppendLine(" Where Upper(AssetOrder) = 'STANDARD'");
                                strSQL.AppendLine(" And ActivationFlag = '1'");
                                strSQL.AppendLine(" And TypeAsset = 'FX'");
                                strSQL.AppendLine(" And TypeMarket = 'FX' and ActivationFlag = 1 order by code");
                                break;
                            case "IR":
                                strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                // IR under UNDERLYING reads AssetDef rows with TypeAsset FX,
                                // matching the CURRENCY and UNDERLYING_IR cases above.
                                strSQL.AppendLine(@" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                                break;
                            case "CO":
                                strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                strSQL.AppendLine(@" Where TypeAsset='CO' ");
                                strSQL.AppendLine(@" AND TypeMarket ='CO' and ActivationFlag = 1 order by code");
                                break;
                            case "FI":
                                strSQL.Append(" Select Code, ID from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                strSQL.AppendLine(@" Where TypeAsset like  '%FI%'");
                                strSQL.AppendLine(@" AND TypeMarket like '%FI%' and ActivationFlag = 1 order by code");
                                break;
                            case "WF":
                                break;
                        }
                        break;
                    case "OPTION STRATEGY":
                        // Returns only a Code column, unlike every other case, so callers must not
                        // expect an ID column for this type.
                        strSQL.Append(" Select TH_Template_Name AS Code from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Trends_Template_Header WITH (NOLOCK) ");
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            strSQL.AppendLine("where TH_Market_Type=@SubType");
                        }
                        strSQL.AppendLine("Order by Code");
                        break;
                }
                // The text runs with all three parameters bound, and the resulting DataTable goes
                // straight back to the caller.
                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception ex)
            {
                // Any failure, including a null type or a null subtype for UNDERLYING, yields
                // null, so callers must check for null before reading rows.
                return null;
            }
            finally
            {
                // This finally block runs on every exit, including the return inside the try, so
                // the shared fields are cleared after each lookup.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the asset, its long name, product and dates for one note. The id is compared
        /// against the note id converted to varchar, so the id is passed as text. Failures are
        /// rethrown wrapped in PelroRioServiceException rather than returning null.
        /// </summary>
        internal DataTable DB_Get_Share_Details_CorpAct(string DealId, string iNoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                // Uses the common database accessor. The note and asset tables are both named with
                // their databases through PELRORIO_DBN.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strFromDB = "";
                IDbDataParameter[] dbParam = new IDbDataParameter[1];
                dbParam[0] = oConn.GetINParameter("@iNoteMasterId", iNoteMasterId ?? "", System.Data.DbType.String);
                strSQL.AppendLine("SELECT NM.Asset,AD.LongName,NM.Product_Name,NM.Trade_Date,NM.Value_Date,NM.Currency,AD.Misc1 ");
                strSQL.Append("FROM ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_master NM with(nolock) ");
                // The join to AssetDef is inner, so a note whose Asset has no matching AssetDef
                // code returns an empty table, just like an unknown note id.
                strSQL.Append("join ").Append(strFromDB).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef AD with(nolock) on NM.Asset=AD.Code");
                strSQL.AppendLine("WHERE");
                // CONVERT to varchar with no length uses 30 characters, enough for the text form
                // of an integer id.
                strSQL.AppendLine("convert(varchar,NM.Note_Master_Id) = @iNoteMasterId");

                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns, as text, the total position in one stock code across every customer's holding
        /// rows. The total is available plus pledged-out plus earmarked plus pending-receive
        /// quantity, minus any matching Corp_Action_Minus_Qty amount. Example: 100 available, 20
        /// pledged out, 5 earmarked and 10 pending, less 15, gives 120. Returns null on failure.
        /// </summary>
        internal string DB_Get_Share_Quantity(string strShare)
        {
            try
            {
                string strFromDB = "";
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParam = new IDbDataParameter[1];
                dbParam[0] = oConn.GetINParameter("@strShare", strShare ?? "", System.Data.DbType.String);
                // Each term is wrapped in isnull so a missing quantity counts as zero. Otherwise
                // the whole row's expression would be null and SUM would skip that row.
                strSQL.AppendLine("SELECT sum (Convert(float,(convert(FLOAT, isnull(cehd_available_Qty, 0))) + convert(FLOAT, isnull(cehd_pledgedOut_Qty, 0)) + convert(FLOAT, isnull(cehd_Earmark_Qty, 0)) + isnull(CEHD_Pending_receive_Qty, 0) - convert(FLOAT, isnull(CAMQ_Qty, 0)))) AS Quantity");
                strSQL.Append("FROM ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details HS with(NOLOCK) ");
                // The CAMQ_Misc1 'Y' test sits in the ON clause. Holdings without such an
                // adjustment are kept with CAMQ_Qty null, which counts as zero; the same test in
                // WHERE would drop them.
                strSQL.Append("left outer JOIN ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Corp_Action_Minus_Qty CQ WITH(NOLOCK) ON HS.CEHD_Customer_ID = CQ.CAMQ_Customer_Id and HS.CEHD_Stock_Code=CQ.CAMQ_Asset_Code and CAMQ_Misc1='Y'");
                strSQL.AppendLine("WHERE");
                strSQL.AppendLine("CEHD_Stock_Code=@strShare");
                DataTable dt = oConn.GetDataTable(strSQL.ToString(), dbParam);
                // SUM without GROUP BY always returns one row. When no holding matches, that row
                // holds NULL, and ToString on DBNull yields an empty string. The empty return
                // after this test is reached only if the table itself has no rows.
                if (dt.Rows.Count > 0)
                {
                    // The sum is a float column, so its text follows the current culture's number
                    // format; a caller parsing it must use the same culture.
                    return dt.Rows[0]["Quantity"].ToString();
                }
                return "";
               
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up the ratio per share for a note in a per-template table, whose schema is the
        /// template's application user and whose name is the template code. Returns the ratio as
        /// text, or 1 when that table has no Ratio_Per_Share column. Returns null when the template
        /// or the note's row is missing or any step fails.
        /// </summary>
        internal string DB_Get_RatioPerShare(string iNoteMasterId, string templateCode, long sEntityID)
        {
            DataTable dtTemp = null;
            DataTable dtUser = null;
            try
            {

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParamUser = new IDbDataParameter[1];
                dbParamUser[0] = oConn.GetINParameter("@templateCode", templateCode ?? "", System.Data.DbType.String);
                // ISNULL makes a Template_Master row with a null ActiveYN_Flag count as active.
                // The double dot leaves the schema to the connecting user's default.
                strSQL.AppendLine("select TM_AppUserName from  " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_Code = @templateCode AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dtUser = oConn.GetDataTable(strSQL.ToString(), dbParamUser);
                // Rows[0] throws when no active template has this code, and the catch turns that
                // into a null return. The name read here is kept in the Username field.
                Username = dtUser.Rows[0].ItemArray[0].ToString();
                if (string.IsNullOrEmpty(Username))
                {
                    // An empty application user name is replaced by a fixed default schema name
                    // before the object name is built.
                    Username = "PelroRioApp";
                }
                // The first statement is finished, so a new builder and accessor are taken for the
                // second one.
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParam = new IDbDataParameter[2];
                // @objectName is schema.table, for example Ops.DIV01 for user Ops and template
                // DIV01, and OBJECT_ID resolves it in the connection's current database. It can be
                // a parameter because OBJECT_ID takes a string. The FROM clause below cannot take
                // a parameter, so it quotes the same two names with SqlName.
                dbParam[0] = oConn.GetINParameter("@objectName", Username + "." + templateCode, System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@iNoteMasterId", iNoteMasterId ?? "", System.Data.DbType.String);
                // When the column exists the ratio is selected from the template table; otherwise
                // the batch returns the constant 1 as Ratio_Per_Share.
                strSQL.AppendLine("IF EXISTS(SELECT * FROM sys.columns WITH(NOLOCK) WHERE [Name] = N'Ratio_Per_Share' AND [OBJECT_ID] = OBJECT_ID(@objectName))");
                strSQL.AppendLine("Begin");
                // coalesce turns a null ratio into 1.0, so a row that exists without a ratio reads
                // as 1.
                strSQL.AppendLine("SELECT coalesce (convert(float,Ratio_Per_Share),1.0) as Ratio_Per_Share ");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(SqlName(Username)).Append(".").Append(SqlName(templateCode)).AppendLine(" WITH (NOLOCK) ");
                strSQL.AppendLine("WHERE");
                // The row is chosen by Sr_No equal to the note's Template_Sr_No. If the note id
                // matches nothing, the subquery is null and no row matches, so the method returns
                // null below instead of 1.
                strSQL.AppendLine("Sr_No=(select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master WITH(NOLOCK) where note_master_id=@iNoteMasterId)");
                strSQL.AppendLine("END else begin Select 1 as Ratio_Per_Share end");
                dtTemp = oConn.GetDataTable(strSQL.ToString(), dbParam);
                // Zero rows can only come from the branch where the column exists and no template
                // row matches the note.
                if (dtTemp.Rows.Count > 0)
                {
                    // The ratio is a float column, so its text follows the current culture, as in
                    // DB_Get_Share_Quantity.
                    return dtTemp.Rows[0]["Ratio_Per_Share"].ToString();
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the stored corporate-action instructions of one customer: response flag, share
        /// and cash columns, payment type and currency. An empty table means none are stored; null
        /// means the query failed.
        /// </summary>
        internal DataTable DB_Get_Cash_Share_CorpWidChoice(string strCustId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strFromDB = "";
                IDbDataParameter[] dbParam = new IDbDataParameter[1];
                dbParam[0] = oConn.GetINParameter("@strCustId", strCustId ?? "", System.Data.DbType.String);
                strSQL.AppendLine("select CCI_Client_Response_YN,CCI_Share_PC,CCI_Cash_PC,CCI_Payment_Type,CCI_Currency");
                strSQL.Append("from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Customer_CRPACT_Instructions with(nolock)");
                strSQL.AppendLine("where CCI_Customer_Id=@strCustId");

                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Gathers the inputs for usp_Get_CorporateActionsWithChoice_Details and returns its
        /// result. The inputs are the note's value date, asset and curve code from get_parameters,
        /// a holding-snapshot record date, and the caller's arguments. Returns null on any failure,
        /// including when get_parameters fails and returns null.
        /// </summary>
        internal DataTable DB_Get_CorpActionWithChoice_Details(string strNoteMasterId, string strCode, bool blnRecompute, string templateCode, string strQueueName, string StrCustomerID, string StrLoginID, string StrMode)
        {
            strSQL = new StringBuilder();
            DataTable dtCustTemp = new DataTable();
            string strCEHDS_Record_Date = "";
            DataTable dtxp = new DataTable();
            string strAsset = "";
            string strCurveCode = "";
            string strValueDate = "";
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strFromDB = "";
                // get_parameters clears oConn and strSQL in its finally block, which is why both
                // are created again right after this call.
                dtxp = get_parameters(strNoteMasterId);
                if (dtxp.Rows.Count > 0)
                {
                    // With no row for the note, value date, asset and curve code stay empty, and
                    // the record date then falls back to the latest snapshot.
                    strValueDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtxp.Rows[0]["Value_Date"].ToString());
                    strAsset = dtxp.Rows[0]["Asset"].ToString();
                    strCurveCode = dtxp.Rows[0]["Curve_Code"].ToString();
                }
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // With a value date, the record date is the latest active snapshot on or before
                // it. Example: with active snapshots on days D1 < D2 < D3, a value date between D2
                // and D3 chooses D2. A value date before D1 finds none and falls through to the
                // latest snapshot, D3.
                if (strValueDate != "")
                {
                    IDbDataParameter[] dbParamVD = new IDbDataParameter[11];
                    // The value date is bound as a string produced by Core_Date.PelroRioDate, and
                    // the server converts it when comparing with CEHDS_Record_Date.
                    dbParamVD[0] = oConn.GetINParameter("@ValueDate", strValueDate.ToString(), System.Data.DbType.String);
                    strSQL.Append("select top 1 CEHDS_Record_Date  from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK) ");
                    strSQL.Append(" where CEHDS_Record_Date <= @ValueDate");
                    // Only snapshots with CEHDS_CEHD_Active_YN_Flag 'Y' count, here and in both
                    // fallback queries.
                    strSQL.AppendLine(" and CEHDS_CEHD_Active_YN_Flag='Y' order by CEHDS_Record_Date desc ");
                    dtCustTemp = oConn.GetDataTable(strSQL.ToString(), dbParamVD);
                }
                else
                {
                    // Without a value date, the latest active snapshot date is taken.
                    strSQL = new StringBuilder();
                    strSQL.Append("select  top 1 CEHDS_Record_Date  from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK)");
                    strSQL.AppendLine("where CEHDS_CEHD_Active_YN_Flag='Y'");
                    strSQL.AppendLine("order by CEHDS_Record_Date desc");
                    dtCustTemp = oConn.GetDataTable(strSQL.ToString());
                    if (dtCustTemp.Rows.Count > 0)
                    {
                        strCEHDS_Record_Date = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtCustTemp.Rows[0]["CEHDS_Record_Date"].ToString());
                    }
                }
                // Whichever query ran, a row here sets the record date. With no row, the latest
                // active snapshot is queried again; if the table has no active snapshot at all,
                // the record date stays empty.
                if (dtCustTemp.Rows.Count > 0)
                {
                    strCEHDS_Record_Date = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtCustTemp.Rows[0]["CEHDS_Record_Date"].ToString());
                }
                else
                {
                    strSQL = new StringBuilder();
                    strSQL.Append("select  top 1 CEHDS_Record_Date  from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK)");
                    strSQL.AppendLine("where CEHDS_CEHD_Active_YN_Flag='Y'");
                    strSQL.AppendLine("order by CEHDS_Record_Date desc");
                    dtCustTemp = oConn.GetDataTable(strSQL.ToString());
                    if (dtCustTemp.Rows.Count > 0)
                    {
                        strCEHDS_Record_Date = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtCustTemp.Rows[0]["CEHDS_Record_Date"].ToString());
                    }
                }

                IDbDataParameter[] dbParam = new IDbDataParameter[13];
                // bool.ToString gives True or False, so the procedure receives that text, not a
                // bit.
                dbParam[0] = oConn.GetINParameter("@blnRecompute", blnRecompute.ToString(), System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@strNoteMasterId", strNoteMasterId, System.Data.DbType.String);
                dbParam[2] = oConn.GetINParameter("@templateCode", templateCode, System.Data.DbType.String);
                dbParam[3] = oConn.GetINParameter("@strQueueName", strQueueName, System.Data.DbType.String);
                dbParam[4] = oConn.GetINParameter("@strCode", strCode, System.Data.DbType.String);
                dbParam[5] = oConn.GetINParameter("@strValueDate",strValueDate, System.Data.DbType.String);
                dbParam[6] = oConn.GetINParameter("@strAsset", strAsset, System.Data.DbType.String);
                // The note's Curve_Code is passed under the name @strTranCode.
                dbParam[7] = oConn.GetINParameter("@strTranCode", strCurveCode, System.Data.DbType.String);
                dbParam[8] = oConn.GetINParameter("@strRecordDate", strCEHDS_Record_Date, System.Data.DbType.String);
                dbParam[9] = oConn.GetINParameter("@srServerName", "", System.Data.DbType.String);
                dbParam[10] = oConn.GetINParameter("@CustomerID", StrCustomerID, System.Data.DbType.String);
                dbParam[11] = oConn.GetINParameter("@Mode", StrMode, System.Data.DbType.String);
                dbParam[12] = oConn.GetINParameter("@LoginUser", StrLoginID, System.Data.DbType.String);
                // Runs as a stored procedure, and its result set is returned unchanged.
                return oConn.GetDataTableFromStProc("usp_Get_CorporateActionsWithChoice_Details", dbParam);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads Curve_Code, Asset and Value_Date of one note for
        /// DB_Get_CorpActionWithChoice_Details. Returns an empty table for an unknown id and null
        /// on failure.
        /// </summary>
        internal DataTable get_parameters(string strNoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strFromDB = "";
                IDbDataParameter[] dbParam = new IDbDataParameter[1];
                dbParam[0] = oConn.GetINParameter("@strNoteMasterId", strNoteMasterId ?? "", System.Data.DbType.String);
                strSQL.Append("Select Curve_Code,Asset,Value_Date  from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master with(NOLOCK)");
                strSQL.AppendLine("where note_master_id=@strNoteMasterId");
                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                // These are the shared fields, so clearing them here also clears them for the
                // calling method.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the Entity_System_State rows saying the entity's TRADE system, for key ALL -
        /// ALL, is ONLINE. Any row means online, an empty table means not online under these
        /// filters, and null means the query failed.
        /// </summary>
        internal DataTable DB_Check_System_OnlineStatus(string entityID)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strFromDB = "";
                IDbDataParameter[] dbParam = new IDbDataParameter[1];
                dbParam[0] = oConn.GetINParameter("@entityID", entityID ?? "", System.Data.DbType.String);

                strSQL.Append("select * from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Entity_System_State with (nolock)");
                strSQL.AppendLine("where Entity_Id = @entityID");
                strSQL.AppendLine("AND System_Object = 'TRADE'");
                strSQL.AppendLine("AND Key_Field = 'SYSTEM'");
                strSQL.AppendLine("AND Key_Value = 'ALL - ALL'");
                strSQL.AppendLine("AND Current_Value = 'ONLINE'");

                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Saves one customer's response to a corporate action on a note. When
        /// Check_CorpActionWithChoice finds no row for that note, customer and action, a
        /// Customer_CRPACT_Response_By_Product row is inserted; otherwise that row is updated.
        /// Returns the ExecuteSQL result, or false on any failure.
        /// </summary>
        internal bool DB_Update_Cash_Share_Price(DataContracts.UCP_CorporateActionsWithChoice.DC_UpdateContract UpdateContract)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                string strFromDB = "";
                // Empty Cash and Share are rewritten to NULL on the caller's own contract, so the
                // caller sees the changed values afterwards. SqlNumber passes NULL through
                // unquoted, so the columns get SQL NULL.
                if (string.IsNullOrEmpty(UpdateContract.Cash))
                {
                    UpdateContract.Cash = "NULL";
                }
                if (string.IsNullOrEmpty(UpdateContract.Share))
                {
                    UpdateContract.Share = "NULL";
                }
                // This call clears oConn and strSQL, so both branches create them again. A failed
                // check also returns false, which sends the method down the insert path.
                if (!Check_CorpActionWithChoice(UpdateContract.noteMasterId, UpdateContract.CustId,UpdateContract.CorpAction))
                {
                    strSQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL.Append("Insert into ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Customer_CRPACT_Response_By_Product WITH (ROWLOCK) ");
                    strSQL.AppendLine("(CRBP_Client_Response_YN,CRBP_Share_PC,CRBP_Cash_PC,CRBP_Payment_Type,CRBP_Currency,CRBP_Customer_Id,CRBP_Note_Master_ID,CRBP_Corporate_Action");
                    // The extra column is chosen by CorpAction ignoring case: RIGHTS_OFFER adds
                    // the expected quantity, the three dividend actions add the tax percentage,
                    // and other actions add neither. The values list below repeats the same tests,
                    // so columns and values always match in number; a new action must be added in
                    // both places. A null CorpAction throws here and the method returns false.
                    if (UpdateContract.CorpAction.ToUpper() == "RIGHTS_OFFER")
                    {
                        strSQL.AppendLine(",CRBP_Customer_Expected_Quantity");
                    }
                    else if (UpdateContract.CorpAction.ToUpper() == "CASH_DIVIDEND" || UpdateContract.CorpAction.ToUpper() == "DIVIDEND_WITH_OPTION" || UpdateContract.CorpAction.ToUpper() == "DIVIDEND_REINVESTMENT")
                    {
                        strSQL.AppendLine(",CRBP_TaxPerc");
                    }

                    // Rights, warrants and share-calculation columns are written for every action,
                    // as quoted text even when the values are empty.
                    strSQL.AppendLine(",CRBP_Rights_Applied");
                    strSQL.AppendLine(",CRBP_Rights_Price");
                    strSQL.AppendLine(",CRBP_Rights_Allocated");
                    strSQL.AppendLine(",CRBP_Rights_Opted");
                    strSQL.AppendLine(",CRBP_Warrants_Applied");
                    strSQL.AppendLine(",CRBP_Warrants_Price");
                    strSQL.AppendLine(",CRBP_Warrants_Allocated");
                    strSQL.AppendLine(",CRBP_Warrants_Opted");
                    strSQL.AppendLine(",CRBP_Share_Calculation_Method ");
                    strSQL.AppendLine(",CRBP_Created_At,CRBP_Created_By,CRBP_CIF ) values");
                    // Each text value is escaped by SqlText and wrapped in quotes. The values must
                    // follow the column list above in exactly the same order.
                    strSQL.Append("('").Append(SqlText(UpdateContract.Response)).AppendLine("'");
                    // Share and Cash go through SqlNumber, so numbers and NULL go in unquoted and
                    // anything else becomes a quoted string for the server to convert.
                    strSQL.Append(",").AppendLine(SqlNumber(UpdateContract.Share));
                    strSQL.Append(",").AppendLine(SqlNumber(UpdateContract.Cash));
                    strSQL.Append(",'").Append(SqlText(UpdateContract.payIn)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.Ccy)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.CustId)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.noteMasterId)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.CorpAction)).AppendLine("'");
                    if (UpdateContract.CorpAction.ToUpper() == "RIGHTS_OFFER")
                    {
                        strSQL.Append(",'").Append(SqlText(UpdateContract.responseQuan)).AppendLine("'");
                    }
                    else if (UpdateContract.CorpAction.ToUpper() == "CASH_DIVIDEND" || UpdateContract.CorpAction.ToUpper() == "DIVIDEND_WITH_OPTION" || UpdateContract.CorpAction.ToUpper() == "DIVIDEND_REINVESTMENT")
                    {
                        // A missing tax percentage is written as SQL NULL rather than as a quoted
                        // literal.
                        if (string.IsNullOrEmpty(UpdateContract.taxPerc))
                        {
                            strSQL.AppendLine(" ,NULL ");
                        }
                        else
                        {
                            strSQL.Append(",'").Append(SqlText(UpdateContract.taxPerc)).AppendLine("'");
                        }
                    }

                    strSQL.Append(",'").Append(SqlText(UpdateContract.rtsApplied)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.rtsPrice)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.rtsAllocated)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.rightsOpted)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.warrApplied)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.warrPrice)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.warrAllocated)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.warrOpted)).AppendLine("'");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.strShareCalcMethod)).AppendLine("'");
                    // The creation time comes from the database server's clock through getdate(),
                    // not from the application.
                    strSQL.AppendLine(",getdate()");
                    strSQL.Append(",'").Append(SqlText(UpdateContract.strUserID)).AppendLine("'");
                    // The closing parenthesis ends the values list. CIF is written only on insert;
                    // the update branch leaves it as it was.
                    strSQL.Append(",'").Append(SqlText(UpdateContract.CIF)).AppendLine("')");

                }
                else
                {
                    // Both are created again because Check_CorpActionWithChoice nulled them.
                    strSQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // The update matches rows by customer id, note and corporate action, as the
                    // existence check does.
                    strSQL.AppendLine("UPDATE ");
                    strSQL.Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Customer_CRPACT_Response_By_Product WITH (ROWLOCK) ");
                    strSQL.Append("SET CRBP_Client_Response_YN = '").Append(SqlText(UpdateContract.Response)).AppendLine("'");
                    strSQL.Append(",CRBP_Share_PC=").Append(SqlNumber(UpdateContract.Share)).AppendLine("");
                    strSQL.Append(",CRBP_Cash_PC=").Append(SqlNumber(UpdateContract.Cash)).AppendLine("");
                    strSQL.Append(",CRBP_Payment_Type='").Append(SqlText(UpdateContract.payIn)).AppendLine("'");
                    strSQL.Append(",CRBP_Currency='").Append(SqlText(UpdateContract.Ccy)).AppendLine("'");
                    // The update sets the same response fields as the insert, except creation
                    // time, creator and CIF, which keep their inserted values.
                    strSQL.Append(",CRBP_Share_Calculation_Method ='").Append(SqlText(UpdateContract.strShareCalcMethod)).AppendLine("'");
                    if (UpdateContract.CorpAction.ToUpper() == "RIGHTS_OFFER")
                    {
                        // Only the column the insert would have added for this action is updated,
                        // chosen by the same case-insensitive tests.
                        strSQL.Append(",CRBP_Customer_Expected_Quantity='").Append(SqlText(UpdateContract.responseQuan)).AppendLine("'");
                    }
                    else if (UpdateContract.CorpAction.ToUpper() == "CASH_DIVIDEND" || UpdateContract.CorpAction.ToUpper() == "DIVIDEND_WITH_OPTION" || UpdateContract.CorpAction.ToUpper() == "DIVIDEND_REINVESTMENT")
                    {
                        if (string.IsNullOrEmpty(UpdateContract.taxPerc))
                        {
                            strSQL.AppendLine(",CRBP_TaxPerc= NULL ");
                        }
                        else
                        {
                            strSQL.Append(",CRBP_TaxPerc='").Append(SqlText(UpdateContract.taxPerc)).AppendLine("'");
                        }
                    }
                    strSQL.Append(",CRBP_Rights_Applied='").Append(SqlText(UpdateContract.rtsApplied)).AppendLine("'");
                    strSQL.Append(",CRBP_Rights_Price='").Append(SqlText(UpdateContract.rtsPrice)).AppendLine("'");
                    strSQL.Append(",CRBP_Rights_Allocated='").Append(SqlText(UpdateContract.rtsAllocated)).AppendLine("'");
                    strSQL.Append(",CRBP_Rights_Opted='").Append(SqlText(UpdateContract.rightsOpted)).AppendLine("'");
                    strSQL.Append(",CRBP_Warrants_Applied='").Append(SqlText(UpdateContract.warrApplied)).AppendLine("'");
                    strSQL.Append(",CRBP_Warrants_Price='").Append(SqlText(UpdateContract.warrPrice)).AppendLine("'");
                    strSQL.Append(",CRBP_Warrants_Allocated='").Append(SqlText(UpdateContract.warrAllocated)).AppendLine("'");
                    strSQL.Append(",CRBP_Warrants_Opted='").Append(SqlText(UpdateContract.warrOpted)).AppendLine("'");
                    strSQL.AppendLine("WHERE ");
                    strSQL.Append(" CRBP_Customer_Id = '").Append(SqlText(UpdateContract.CustId)).AppendLine("'");
                    strSQL.Append(" AND CRBP_Note_Master_ID='").Append(SqlText(UpdateContract.noteMasterId)).AppendLine("'");
                    strSQL.Append(" AND CRBP_Corporate_Action='").Append(SqlText(UpdateContract.CorpAction)).AppendLine("'");
                }

                // Both branches end here, and the accessor's ExecuteSQL result decides the return
                // value.
                if (oConn.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null contract or a null CorpAction, is
                // reported only as false.
                return false;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reports whether a response row exists for the note, customer and action, all bound as
        /// parameters. Returns true when at least one row matches, and false when none match or the
        /// query fails, so callers cannot tell a failure from absence.
        /// </summary>
        public bool Check_CorpActionWithChoice(string noteMasterId, string custId,string CorpAction)
        {
            DataTable dtResult = new DataTable();
            string strFromDB = "";
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParam = new IDbDataParameter[3];
                dbParam[0] = oConn.GetINParameter("@noteMasterId", noteMasterId ?? "", System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@custId", custId ?? "", System.Data.DbType.String);
                dbParam[2] = oConn.GetINParameter("@CorpAction", CorpAction ?? "", System.Data.DbType.String);
                strSQL.Append("SELECT * FROM ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Customer_CRPACT_Response_By_Product  WITH (NOLOCK) ");
                strSQL.AppendLine("WHERE CRBP_Note_Master_ID = @noteMasterId");
                strSQL.AppendLine(" AND CRBP_Customer_ID = @custId");
                strSQL.AppendLine(" AND CRBP_Corporate_Action = @CorpAction");
                dtResult = oConn.GetDataTable(strSQL.ToString(), dbParam);
                // The null test also covers an accessor that returns null instead of throwing.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the queue name for an id. Rows[0] throws when the id is unknown, and that is
        /// rethrown wrapped in PelroRioServiceException.
        /// </summary>
        public string DB_GetQueueName(string strQueueId)
        {
            string strFromDB = "";
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParam = new IDbDataParameter[1];
                dbParam[0] = oConn.GetINParameter("@strQueueId", strQueueId ?? "", System.Data.DbType.String);

                strSQL.Append("select QM_Name from ").Append(strFromDB).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.QueueMaster WITH(NOLOCK) where QM_ID=  @strQueueId");

                DataTable dtQueue = oConn.GetDataTable(strSQL.ToString(), dbParam);
                return dtQueue.Rows[0]["QM_Name"].ToString();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the Qty column of the first row from the Doc_HoldingQty table-valued function
        /// for a note and customer, or an empty string when it returns no rows. Failures are
        /// rethrown wrapped in PelroRioServiceException.
        /// </summary>
        public string DB_getDocHoldingQty(string iNoteMasterID,string CustomerID)
        {
            DataTable dtx = null;
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParam = new IDbDataParameter[2];
                dbParam[0] = oConn.GetINParameter("@iNoteMasterID", iNoteMasterID ?? "", System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@CustomerID", CustomerID ?? "", System.Data.DbType.String);

                // The function has no database prefix, so it is resolved in the database the
                // accessor connects to, unlike queries that name CommonDBName explicitly.
                strSQL.Append("SELECT * FROM [dbo].[Doc_HoldingQty] (@iNoteMasterID,@CustomerID)");
                dtx = oConn.GetDataTable(strSQL.ToString(), dbParam);
                if (dtx.Rows.Count > 0)
                {
                    return dtx.Rows[0]["Qty"].ToString();
                }
                return "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns Template_Code of the active template with this id; a null ActiveYN_Flag counts
        /// as active. The accessor is taken before the try, so a factory failure propagates
        /// directly. Inside the try, failures are rethrown as a plain Exception.
        /// </summary>
        internal string DB_Get_Template_Code(string strTemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] dbParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Template_Code");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK)");
                strSQL.AppendLine("WHERE Template_ID = @strTemplateID AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dbParam[0] = oConn.GetINParameter("@strTemplateID", strTemplateID, System.Data.DbType.String);
                return oConn.ExecuteStringScalar(strSQL.ToString(), dbParam, "").ToString();

            }

            catch (Exception e)
            {
                // Only the message is carried over; the original exception type and stack trace
                // are not attached to the new exception.
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the common_data value stored under Data_type CA_DefaultChoice as text. The next
        /// two single-value readers follow the same pattern, with the accessor taken outside the
        /// try.
        /// </summary>
        internal string DB_Get_CA_DefaultChoice()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data WITH (NOLOCK)");
                strSQL.AppendLine("WHERE Data_type = 'CA_DefaultChoice'");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "").ToString();

            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the value stored under Data_type CA_CashDividend.
        /// </summary>
        internal string DB_Get_CA_Template()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data WITH (NOLOCK)");
                strSQL.AppendLine("WHERE Data_type = 'CA_CashDividend'");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "").ToString();

            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        internal DataTable DB_CAWithChoice_metadata(string template_code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] dbParam = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT  column_Name,Column_Display_Name,visibleYN,EditableYN ,Datatype,Precision");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CorporateActionsWithChoice_Metadata WITH (NOLOCK)");
                strSQL.AppendLine("WHERE Template_Code = @strTemplateID");
                dbParam[0] = oConn.GetINParameter("@strTemplateID", template_code, System.Data.DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the CA_AllowMultipleResponse value from common_data as text; the caller interprets
        /// the value.
        /// </summary>
        internal string DB_Get_CA_AllowMultipleResponse()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data WITH (NOLOCK)");
                strSQL.AppendLine("WHERE Data_type = 'CA_AllowMultipleResponse'");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "").ToString();

            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the rows of the GetClientResYN table-valued function for a template code,
        /// resolved in the accessor's database.
        /// </summary>
        internal DataTable DB_GetClientResYN(string strTemplate_code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] dbParam = new IDbDataParameter[1];
            try
            {

                strSQL = new StringBuilder();
                strSQL.Append("SELECT * FROM [dbo].[GetClientResYN] (@template_code)");

                dbParam[0] = oConn.GetINParameter("@template_code", strTemplate_code, System.Data.DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the rows of GetPaymentTp_CA for a template code and a note id.
        /// </summary>
        internal DataTable DB_GetPaymentTp_CA(string strTemplate_code, string notemaster_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] dbParam = new IDbDataParameter[2];
            try
            {

                strSQL = new StringBuilder();
                strSQL.Append("SELECT * FROM [dbo].[GetPaymentTp_CA] (@template_code,@notemaster_ID)");

                dbParam[0] = oConn.GetINParameter("@template_code", strTemplate_code, System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@notemaster_ID", notemaster_ID, System.Data.DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the rows of Get_SecurityMethod_CAWC for a template code.
        /// </summary>
        internal DataTable DB_GetSecurityMethod_CA(string strTemplate_code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] dbParam = new IDbDataParameter[1];
            try
            {

                strSQL = new StringBuilder();
                strSQL.Append("SELECT * FROM [dbo].[Get_SecurityMethod_CAWC] (@template_code)");

                dbParam[0] = oConn.GetINParameter("@template_code", strTemplate_code, System.Data.DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), dbParam);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Runs UCP_GetCustomers_ClientResponse for a login and entity and returns its rows.
        /// Failures are rethrown as a plain Exception carrying only the message.
        /// </summary>
        internal DataTable DB_GetloginRMCustomers(string login, string EntityID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] dbParam = new IDbDataParameter[2];
                dbParam[0] = oConn.GetINParameter("@LoginID", login, System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);


                return oConn.GetDataTableFromStProc("UCP_GetCustomers_ClientResponse", dbParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        internal bool DB_SavedefaultRespones(DataContracts.UCP_CorporateActionsWithChoice.DC_UpdateContract[] updateresponse, string mode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] dbParam = new IDbDataParameter[3];
                // SqlParameter is built directly because the table-valued parameter needs a
                // DataTable value; this ties the call to the SQL Server provider.
                dbParam[0] = new SqlParameter("@UDT_UpdateClientResponse", updateresponse.ToDataTable<DataContracts.UCP_CorporateActionsWithChoice.DC_UpdateContract>());
                // @template comes only from the first response's CorpAction; the other responses'
                // actions are not consulted. An empty array sends a blank template.
                if (updateresponse.Length > 0)
                {
                    dbParam[1] = new SqlParameter("@template", updateresponse[0].CorpAction.ToString());
                }
                else
                {
                    dbParam[1] = new SqlParameter("@template", "");
                }
                // mode is passed to the procedure unchanged.
                dbParam[2] = new SqlParameter("@mode", mode);


                // The accessor's ExecuteStoredProc result is returned. A null array, or a null
                // CorpAction on the first response, throws and is rethrown as a plain Exception
                // carrying only the message.
                if (oConn.ExecuteStoredProc("Save_DefaultClientResponse", dbParam))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Runs USP_GetAllHoldingQtyCARes for a note and a security and returns its rows. Failures
        /// are rethrown as a plain Exception.
        /// </summary>
        internal DataTable DBGetAllHoldingdetails(string NotemasterID, string security)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] dbParam = new IDbDataParameter[2];
                dbParam[0] = oConn.GetINParameter("@NotemasterID", NotemasterID, System.Data.DbType.String);
                dbParam[1] = oConn.GetINParameter("@Security", security, System.Data.DbType.String);


                return oConn.GetDataTableFromStProc("USP_GetAllHoldingQtyCARes", dbParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Runs USP_GetROHCount_CARes for a note and returns its rows. Failures are rethrown as a
        /// plain Exception carrying only the message.
        /// </summary>
        internal DataTable DBGetROHCount(string NotemasterID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] dbParam = new IDbDataParameter[1];
                dbParam[0] = oConn.GetINParameter("@NotemasterID", NotemasterID, System.Data.DbType.String);


                return oConn.GetDataTableFromStProc("USP_GetROHCount_CARes", dbParam);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }

}
