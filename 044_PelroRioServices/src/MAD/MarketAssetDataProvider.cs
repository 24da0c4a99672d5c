/*
 * Builds and runs one SQL query that returns asset or asset-pair reference rows as a DataView,
 * shaped by a set of filter flags. GetMarketAssetData first picks a base SELECT by UsedAs: plain
 * assets, an entity's tradable pairs, a product's tradable pairs, or all cross pairs. It then
 * appends WHERE conditions for activation, market type, asset type, pair order, the NDF flag and a
 * text filter, followed by an optional ALL row and an ORDER BY. The entity tradable-pair mode
 * instead runs a first statement that fills the temporary table #Temp_Entity_Pairs, optionally
 * narrowed by System_Tradable_Pair when the entity config enables it, and then reads that table
 * back keeping the highest-priority allowed rows per pair. Results are filled into a MarketAsset
 * table on a new DataSet.
 */
using PelroRio.DataContracts.MAD;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using EN_ActivationFilter = PelroRio.DataContracts.Enums.CustomerPicker.EN_ActivationFilter;

namespace PelroRio.Services.MAD
{
    /// <summary>
    /// Holds no fields; each call to GetMarketAssetData creates its own accessor and DataSet, so
    /// calls share no state.
    /// </summary>
    public class MarketAssetDataProvider
    {
        public MarketAssetDataProvider()
        {
        }

        /// <summary>
        /// Returns the default view of the filled MarketAsset table, or rethrows any failure. Every
        /// mode except entity tradable pairs returns Asset_Code, Asset_Id and TypeMarket columns;
        /// the entity mode returns Asset_Id, Asset_Code and many Pair_ and Asset1/Asset2 detail
        /// columns. Enum values that match no case in a filter switch add no condition.
        /// </summary>
        internal DataView GetMarketAssetData(EN_AssetDataType UsedAs, int EntityID, EN_AssetType MarketType, EN_AssetType AssetType, EN_ActivationFilter IncludeDeactivated, EN_AssetOrder AssetOrder, bool IncludeAllOption, bool LoadProductEntityTradablePairs, string ProductCode, bool LoadEntityTradablePairs, bool AllowSuspendedAsset, EN_ActivationFilter IncludeNDF, EN_AssetFilterField AssetFilterField, string FilterByAsset)
        {
            // Only assigned after a successful fill, so a normal return always carries the view.
            DataView functionReturnValue = default;
            var dsMarketAsset = new DataSet();
            IFINIQDBAccess idbAccessor = null;
            string strSQL = "";
            try
            {
                string strConditions = "";
                string strAllOption = "";
                // Strings.Left takes the first character before Trim, so "Yes" gives "Y" and
                // enables system pairs, while " Y", "N" or the empty default give something other
                // than "Y" and leave it off.
                string strEnableSystemTradablePairs = Strings.Left(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableSystemTradablePairs", EntityID, ""), 1).Trim().ToUpper();
                // The accessor targets the common database, but every table below is qualified
                // with DefinitionDBName or CommonDBName, so one accessor reaches both.
                idbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                switch (UsedAs)
                {
                    case EN_AssetDataType.Asset:
                        {
                            // In this mode the alias CD points at AssetDef, so every later
                            // condition written against CD applies to AssetDef columns.
                            strSQL = "SELECT Code Asset_Code, Id Asset_Id, TypeMarket FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef CD " + DB_Com_Methods.WNLC();
                            // All filters grow strConditions the same way: while it is blank the
                            // clause gets " WHERE " in front, otherwise the existing text plus "
                            // AND " (VB concatenation treats null as empty). Starting from "",
                            // Exclude gives " WHERE  CD.ActivationFlag = 1 ", and FX market type
                            // then extends it to " WHERE  CD.ActivationFlag = 1  AND
                            // CD.TypeMarket = 'FX' ". ColumnExists keeps the suspension filter off
                            // schemas without Suspension_YN, and ISNULL treats missing flags as
                            // not suspended.
                            if (!AllowSuspendedAsset && idbAccessor.ColumnExists("AssetDef", "Suspension_YN"))
                                strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " ISNULL(CD.Suspension_YN,'N') = 'N'  "));
                            break;
                        }

                    case EN_AssetDataType.AssetPair:
                        {
                            // This mode writes a complete query with its own ORDER BY; the
                            // conditions built after the UsedAs switch are never appended to it.
                            if (LoadEntityTradablePairs)
                            {
                                string strTemp1 = "";
                                // strTemp1 is the select list repeated in all four union members;
                                // UNION matches columns by position, so the members must stay
                                // identical. Pair_GoodorderYN maps Standard to Y and Reverse to N;
                                // any other AssetOrder gives NULL, and such rows fall out of both
                                // halves of the final read, which test 'Y' and 'N'.
                                strTemp1 = "SELECT EM.Entity_Name, CD.Code [Asset_Pair], CD.Asset1 [Pair_Asset1], CD.Asset2 [Pair_Asset2],\r\n";
                                strTemp1 = strTemp1 + " CASE CD.AssetOrder WHEN 'Standard' THEN 'Y' WHEN 'Reverse' THEN 'N' END [Pair_GoodorderYN],\r\n";
                                strTemp1 = strTemp1 + " CD.DecimalAmount [Pair_DecimalAmount], CD.DecimalRate [Pair_DecimalRate], CD.PointShift [Pair_PointShift],\r\n";
                                strTemp1 = strTemp1 + " CD.AssetCross [Pair_Cross_YN],\r\n";
                                strTemp1 = strTemp1 + " CD.TypeMarket [Pair_Market_Type], CD.TypeAsset [Pair_Asset_Type],\r\n";
                                strTemp1 = strTemp1 + " CD.ActivationFlag, CD.ActivationFlag [Pair_Activation_Flag], CD.LotSize [Pair_LotSize], CD.Unit [Pair_Unit],\r\n";
                                strTemp1 = strTemp1 + " CD.QuoteType [Pair_Quote_Type], ETP.Priority [Entity_Priority], ETP.Allowed_YN,\r\n";
                                strTemp1 = strTemp1 + " AD1.DecimalAmount [Asset1_DecimalAmount], AD1.DecimalRate [Asset1_DecimalRate], AD1.Code [Asset1], AD1.YearBasisShortTerm [Asset1_Year_Basis],AD1.YearBasisLongTerm [Asset1_LeapYear_Basis],\r\n";
                                strTemp1 = strTemp1 + " AD2.DecimalAmount [Asset2_DecimalAmount], AD2.DecimalRate [Asset2_DecimalRate], AD2.Code [Asset2], AD2.YearBasisShortTerm [Asset2_Year_Basis], AD2.YearBasisLongTerm [Asset2_LeapYear_Basis]\r\n";
                                strTemp1 = strTemp1 + " ,CD.ID [Pair_Id]\r\n";
                                // Placeholder basis columns so the temp table has Asset1_Basis and
                                // Asset2_Basis for the read-back select list in strINTOVarTable.
                                strTemp1 = strTemp1 + " ,NULL [Asset1_Basis], NULL [Asset2_Basis]\r\n";
                                string strTempCol = strTemp1 + "\r\n";
                                // The INTO goes only on the first SELECT; in SQL Server that
                                // creates the temp table from the whole UNION. With system pairs
                                // enabled, the INTO is added instead around the wrapped union
                                // below.
                                if (Operators.CompareString(strEnableSystemTradablePairs.Trim().ToUpper(), "Y", false) != 0)
                                    strTempCol += " INTO #Temp_Entity_Pairs\r\n";

                                // Comma-separated tables; all join conditions live in
                                // strCommonConditions.
                                string strCommonTables = " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD" + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Pair ETP" + DB_Com_Methods.WNLC() + ",\r\n";
                                strCommonTables = strCommonTables + " " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1" + DB_Com_Methods.WNLC() + " , " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2" + DB_Com_Methods.WNLC() + "\r\n";
                                strCommonTables = strCommonTables + ", " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC() + " ";

                                // Restricts to active FX cross definitions, matches entity names
                                // after trimming both sides, and limits rows to the requested
                                // EntityID.
                                string strCommonConditions = " WHERE CD.TypeAsset='FX' AND CD.ActivationFlag=1\r\n";
                                strCommonConditions += " AND RTRIM(LTRIM(ETP.Entity_Name))= RTRIM(LTRIM(EM.Entity_Name)) \r\n";
                                strCommonConditions += " AND AD1.Code=CD.Asset1 AND AD2.Code=CD.Asset2\r\n";
                                strCommonConditions = strCommonConditions + " AND EM.Entity_Id = " + Conversions.ToString(EntityID) + "\r\n";
                                // Only the first asset of the pair (AD1) is checked for suspension
                                // here.
                                if (!AllowSuspendedAsset && idbAccessor.ColumnExists("AssetDef", "Suspension_YN"))
                                    strCommonConditions += " AND ISNULL(AD1.Suspension_YN,'N') = 'N' \r\n";

                                // One condition per Pair_Type, each used in its own union member.
                                // For a pair with Asset1 EUR and Asset2 USD, ANY - ANY always
                                // matches, CCY - CCY matches when Cross_Pair equals CD.Code, CCY -
                                // ANY when Cross_Pair is 'EUR - ANY', and ANY - CCY when it is
                                // 'ANY - USD'. Pair_Type is trimmed and upper-cased, Cross_Pair is
                                // compared as stored.
                                string strANYANYCondition = " AND UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='ANY - ANY'\r\n";
                                string strCCYCCYCondition = " AND UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='CCY - CCY' AND CD.Code=ETP.Cross_Pair\r\n";
                                string strCCYANYCondition = " AND UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='CCY - ANY' AND (Asset1 + ' - ANY')  = Cross_Pair\r\n";
                                string strANYCCYCondition = " AND UPPER(RTRIM(LTRIM(ETP.Pair_Type)))='ANY - CCY' AND ('ANY - ' + Asset2)  = Cross_Pair\r\n";

                                strSQL = "";

                                // UNION drops only exact duplicate rows, so a pair matched by
                                // several tradable-pair rows keeps one row per distinct priority
                                // and Allowed_YN combination.
                                strSQL = strTempCol + strCommonTables + strCommonConditions + strANYANYCondition + "\r\n";
                                strSQL += " UNION \r\n";
                                strSQL = strSQL + strTemp1 + strCommonTables + strCommonConditions + strCCYCCYCondition + "\r\n";
                                strSQL += " UNION \r\n";
                                strSQL = strSQL + strTemp1 + strCommonTables + strCommonConditions + strCCYANYCondition + "\r\n";
                                strSQL += " UNION \r\n";
                                strSQL = strSQL + strTemp1 + strCommonTables + strCommonConditions + strANYCCYCondition + "\r\n";

                                string strCommonConditions1 = "";
                                if (Operators.CompareString(Strings.Left(strEnableSystemTradablePairs, 1).Trim().ToUpper(), "Y", false) == 0)
                                {
                                    // Wraps the whole union as derived table ad1 and keeps only
                                    // pairs whose Pair_Id has a System_Tradable_Pair row for this
                                    // entity with stp_possible_value 1, writing the survivors into
                                    // the temp table.
                                    strCommonConditions1 = "select * \r\n";
                                    strCommonConditions1 += " INTO #Temp_Entity_Pairs\r\n";
                                    strCommonConditions1 += " From\r\n";
                                    strCommonConditions1 += " (\r\n";
                                    strCommonConditions1 = strCommonConditions1 + strSQL + "\r\n";
                                    strCommonConditions1 += " ) as ad1\r\n";
                                    strCommonConditions1 = strCommonConditions1 + " ," + PELRORIO_DBN.Instance().CommonDBName + "..System_Tradable_Pair STP " + DB_Com_Methods.WNLC() + "\r\n";
                                    strCommonConditions1 += " Where ad1.pair_id = stp.stp_asset_id\r\n";
                                    strCommonConditions1 = strCommonConditions1 + " and stp_entity_id=" + Conversions.ToString(EntityID) + "\r\n";
                                    strCommonConditions1 += " and stp_possible_value=1\r\n";
                                }
                                else
                                {
                                    // Without system pairs the union already carries its INTO from
                                    // strTempCol; the read-back query sets its own order.
                                    strCommonConditions1 = strSQL + " ORDER BY Entity_Priority DESC, Pair_Asset1, Pair_Asset2\r\n";
                                }

                                // Execute SQL
                                if (!idbAccessor.ExecuteSQL(strCommonConditions1))
                                {
                                    // A failed fill rolls back and throws; the catch block
                                    // rethrows it unchanged.
                                    idbAccessor.RollBackTransaction(true);
                                    throw new Exception("Error while filling market asset data.");
                                }

                                string strVarWhere = "";
                                string strINTOVarTable = "";
                                // Appended as the last select columns of both read-back halves,
                                // after TypeMarket.
                                strINTOVarTable = " [Asset1_Basis], [Asset2_Basis]\r\n";
                                strVarWhere = " ";

                                // Reads the local temporary table filled above, so this query
                                // relies on FillDataSet running in the same database session as
                                // ExecuteSQL. Pair_Id and Asset_Pair are renamed to Asset_Id and
                                // Asset_Code to match the names the other modes return.
                                strSQL = "SELECT Pair_Id Asset_Id, [Asset_Pair] [Asset_Code], [Entity_Name], [Asset_Pair], [Pair_Asset1], [Pair_Asset2],\r\n";
                                strSQL += " [Pair_GoodorderYN], [Pair_DecimalAmount], [Pair_DecimalRate],\r\n";
                                strSQL += " [Pair_PointShift], [Pair_Cross_YN], [Pair_Market_Type],\r\n";
                                strSQL += " [Pair_Asset_Type], [ActivationFlag], [Pair_LotSize],\r\n";
                                strSQL += " [Pair_Unit], [Pair_Quote_Type], [Asset1_DecimalAmount],\r\n";
                                strSQL += " [Asset1_DecimalRate], [Asset1], [Asset1_Year_Basis],\r\n";
                                strSQL += " [Asset2_DecimalAmount], [Asset2_DecimalRate], [Asset2],\r\n";
                                strSQL += " [Asset2_Year_Basis] , \r\n";
                                strSQL += " [Asset1_LeapYear_Basis] , [Asset2_LeapYear_Basis], Pair_Id,\r\n";
                                strSQL += " Pair_Market_Type TypeMarket, \r\n";
                                strSQL += strINTOVarTable;
                                strSQL += " FROM #Temp_Entity_Pairs EN1\r\n";
                                // Keeps, per Asset_Pair, only rows with no other row of higher
                                // Entity_Priority. If EUR/USD comes from ANY - ANY at priority 1
                                // and CCY - CCY at priority 5, only the priority 5 row survives;
                                // two rows tied at the top both survive. Allowed_YN is tested
                                // after this pick, so a top-priority row marked other than YES
                                // hides the pair rather than falling back to a lower allowed row.
                                strSQL += " WHERE NOT EXISTS (\r\n";
                                strSQL += " SELECT Asset_Pair FROM #Temp_Entity_Pairs EN2\r\n";
                                strSQL += " Where EN1.Asset_Pair = EN2.Asset_Pair\r\n";
                                strSQL += " AND EN1.Entity_Priority<EN2.Entity_Priority)\r\n";
                                strSQL += " AND Allowed_YN='YES'\r\n";
                                strSQL += " AND EN1.Pair_GoodorderYN='Y'\r\n";

                                // Reverse pairs
                                string temp1 = "";
                                // Reverse-order pairs use the same priority rule but take decimal
                                // amount, decimal rate and point shift from the CrossDef row CDS
                                // whose assets are swapped. Column names come from the first half
                                // of the UNION, so CDS.DecimalAmount lands in Pair_DecimalAmount
                                // and Pair_Activation_Flag in ActivationFlag.
                                temp1 = "SELECT Pair_Id Asset_Id, [Asset_Pair] [Asset_Code], [Entity_Name], EN1.Asset_Pair, Pair_Asset1, Pair_Asset2, [Pair_GoodorderYN],\r\n";
                                temp1 += " CDS.DecimalAmount, CDS.DecimalRate, CDS.PointShift,\r\n";
                                temp1 += " [Pair_Cross_YN], [Pair_Market_Type], [Pair_Asset_Type], [Pair_Activation_Flag], [Pair_LotSize], [Pair_Unit], [Pair_Quote_Type],\r\n";
                                temp1 += " [Asset1_DecimalAmount], Asset1_DecimalRate, EN1.Asset1, [Asset1_Year_Basis],\r\n";
                                temp1 += " [Asset2_DecimalAmount], [Asset2_DecimalRate], EN1.Asset2, [Asset2_Year_Basis] ,\r\n";
                                temp1 += " [Asset1_LeapYear_Basis] , [Asset2_LeapYear_Basis], Pair_Id,\r\n";
                                temp1 += " EN1.Pair_Market_Type TypeMarket, \r\n";
                                temp1 += strINTOVarTable;
                                // AD1 and AD2 are not selected; joining them only requires both
                                // pair assets to exist in AssetDef.
                                temp1 += " FROM #Temp_Entity_Pairs EN1," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1" + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2" + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CDS" + DB_Com_Methods.WNLC() + "\r\n";
                                temp1 += " WHERE NOT EXISTS ( SELECT Asset_Pair\r\n";
                                temp1 += " FROM #Temp_Entity_Pairs EN2\r\n";
                                temp1 += " Where EN1.Asset_Pair = EN2.Asset_Pair\r\n";
                                temp1 += " AND EN1.Entity_Priority<EN2.Entity_Priority)\r\n";
                                temp1 += " AND EN1.Allowed_YN='YES'\r\n";
                                temp1 += " AND AD1.Code=EN1.Pair_Asset1\r\n";
                                temp1 += " AND AD2.Code=EN1.Pair_Asset2\r\n";
                                temp1 += " AND EN1.Pair_GoodorderYN='N'\r\n";
                                // For Pair_Asset1 USD and Pair_Asset2 EUR this needs a CrossDef
                                // row with Asset1 EUR and Asset2 USD; without one the reverse pair
                                // is dropped.
                                temp1 += " AND CDS.Asset1=EN1.Pair_Asset2\r\n";
                                temp1 += " AND CDS.Asset2=EN1.Pair_Asset1\r\n";

                                strSQL = strSQL + strVarWhere + "\r\n";
                                strSQL += " UNION \r\n";
                                strSQL = strSQL + temp1 + strVarWhere + "\r\n";
                                // The ORDER BY sorts the combined standard and reverse rows.
                                strSQL += "ORDER BY Asset_Pair";
                            }
                            else if (LoadProductEntityTradablePairs)
                            {
                                // In this mode Asset_Id is the first column, which decides the
                                // column order of the ALL row added later.
                                strSQL = "Select CD.[ID] as Asset_Id, CD.Code Asset_Code, CD.TypeMarket ";
                                strSQL = strSQL + " From " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef ADL" + DB_Com_Methods.WNLC() + ", ";
                                strSQL = strSQL + " " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Tradable_Pair PTP " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC();
                                // strConditions is still empty here, so this clause opens the
                                // WHERE and the next joins are added with AND.
                                strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.Asset1 = ADL.Code "));
                                // Joins CrossDef to the entity's product tradable pairs that have
                                // PTP_Possible_Value 1, then to the product class so the product
                                // code can be tested.
                                strConditions = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), "  CD.ID = PTP.PTP_Asset_Id AND PTP.PTP_Entity_Id = "), EntityID), " AND PTP.PTP_Possible_Value = 1 AND PTP.PTP_Product_ID = PC.Product_Id "));
                                // An empty or null code (VB comparison treats null as empty) adds
                                // no product filter; single quotes in the code are doubled before
                                // it is placed in the literal.
                                if (Operators.CompareString(ProductCode, "", false) != 0)
                                    strConditions = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), "  PC.Product_Code = '"), ProductCode.Replace("'", "''")), "'"));
                                // Suspension is checked on the pair's first asset through ADL.
                                if (!AllowSuspendedAsset && idbAccessor.ColumnExists("AssetDef", "Suspension_YN"))
                                    strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " ISNULL(ADL.Suspension_YN,'N') = 'N' "));
                            }
                            else
                            {
                                // Lists every cross pair from CrossDef with no entity or product
                                // restriction.
                                strSQL = "SELECT Code Asset_Code, Id Asset_Id, TypeMarket FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC();
                                // Without an AssetDef join here, suspension is checked with a
                                // subquery that keeps pairs whose Asset1 is an unsuspended code.
                                if (!AllowSuspendedAsset && idbAccessor.ColumnExists("AssetDef", "Suspension_YN"))
                                    strConditions = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.Asset1 in (select code from "), PELRORIO_DBN.Instance().DefinitionDBName), "..assetdef "), DB_Com_Methods.WNLC()), " WHERE coalesce(suspension_YN,'N') = 'N') "));
                            }

                            break;
                        }
                }

                // Any activation filter value other than Exclude or Only adds no condition, so
                // both activated and deactivated rows are returned.
                switch (IncludeDeactivated)
                {
                    // Exclude keeps only rows with ActivationFlag 1, Only keeps rows with
                    // ActivationFlag 0.
                    case EN_ActivationFilter.Exclude:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.ActivationFlag = 1 "));
                            break;
                        }

                    case EN_ActivationFilter.Only:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.ActivationFlag = 0 "));
                            break;
                        }
                }

                // MarketType maps Money to 'BS', Equity to 'EQ', FX to 'FX' and IR to 'IR' on
                // TypeMarket; other values add nothing.
                switch (MarketType)
                {
                    case EN_AssetType.Money:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeMarket = 'BS' "));
                            break;
                        }

                    case EN_AssetType.Equity:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeMarket = 'EQ' "));
                            break;
                        }

                    case EN_AssetType.FX:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeMarket = 'FX' "));
                            break;
                        }

                    case EN_AssetType.IR:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeMarket = 'IR' "));
                            break;
                        }
                }

                // Same mapping applied to TypeAsset; AssetType also picks the sort column further
                // down.
                switch (AssetType)
                {
                    case EN_AssetType.Money:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeAsset = 'BS' "));
                            break;
                        }

                    case EN_AssetType.Equity:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeAsset = 'EQ' "));
                            break;
                        }

                    case EN_AssetType.FX:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeAsset = 'FX' "));
                            break;
                        }

                    case EN_AssetType.IR:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.TypeAsset = 'IR' "));
                            break;
                        }
                }

                // Pair order applies only to pair modes, since AssetOrder is a CrossDef field.
                if (UsedAs == EN_AssetDataType.AssetPair)
                {
                    switch (AssetOrder)
                    {
                        case EN_AssetOrder.Standard:
                            {
                                strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.AssetOrder = 'Standard' "));
                                break;
                            }

                        case EN_AssetOrder.Reverse:
                            {
                                strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.AssetOrder = 'Reverse' "));
                                break;
                            }
                    }
                }

                // Reuses the activation enum for the NDF flag: Exclude keeps rows whose CD_NDF_YN
                // is 'N' or NULL, Only keeps rows with 'Y'.
                switch (IncludeNDF)
                {
                    case EN_ActivationFilter.Exclude:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " ISNULL(CD.CD_NDF_YN,'N') = 'N' "));
                            break;
                        }

                    case EN_ActivationFilter.Only:
                        {
                            strConditions = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " ISNULL(CD.CD_NDF_YN,'N') = 'Y' "));
                            break;
                        }
                }

                // Null and "" compare equal to "", so either skips the filter; a whitespace-only
                // value still passes this check.
                if (AssetFilterField != EN_AssetFilterField.NONE && Operators.CompareString(FilterByAsset, "", false) > 0)
                {
                    // Wraps the trimmed text in % for a contains match before QuotedString is
                    // applied: " EUR " becomes "%EUR%", and "  " becomes "%%".
                    FilterByAsset = Core_String.QuotedString("%" + FilterByAsset.Trim() + "%");
                    switch (AssetFilterField)
                    {
                        // The Asset choice matches against Asset1.
                        case EN_AssetFilterField.Asset:
                            {
                                strConditions = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.Asset1 Like "), FilterByAsset), " "));
                                break;
                            }

                        // The AssetPair choice matches against Asset2.
                        case EN_AssetFilterField.AssetPair:
                            {
                                strConditions = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(strConditions.Trim(), "", false) == 0, " WHERE ", strConditions + Operators.ConcatenateObject(" AND ", null)), " CD.Asset2 Like "), FilterByAsset), " "));
                                break;
                            }
                    }
                }

                // Adds an ALL row with id 0. UNION matches by position, so the product mode, whose
                // base SELECT lists Asset_Id first, gets an ALL row in that order, and every other
                // mode gets Asset_Code first.
                if (IncludeAllOption)
                    strAllOption = UsedAs == EN_AssetDataType.AssetPair && LoadProductEntityTradablePairs ? " UNION SELECT 0 Asset_Id, 'ALL' Asset_Code, '' TypeMarket  " : " UNION SELECT 'ALL' Asset_Code, 0 Asset_Id, '' TypeMarket  ";

                // The entity-pair query is already complete, so the conditions and ALL row built
                // above are only appended here for the other modes.
                if (!LoadEntityTradablePairs)
                {
                    strSQL = strSQL + strConditions + strAllOption;
                    if (UsedAs == EN_AssetDataType.Asset || UsedAs == EN_AssetDataType.AssetPair)
                    {
                        // The ORDER BY follows the ALL row, so it sorts the whole union, placing
                        // ALL among the other rows by the chosen column.
                        switch (AssetType)
                        {
                            case EN_AssetType.Money:
                            case EN_AssetType.Equity:
                            case EN_AssetType.FX:
                            case EN_AssetType.IR:
                                {
                                    strSQL += " order by Asset_Code  ";
                                    break;
                                }

                            // With no specific asset type, rows are grouped by market type instead
                            // of code.
                            default:
                                {
                                    strSQL += " order by TypeMarket ";
                                    break;
                                }
                        }
                    }
                }

                // The table is created first so FillDataSet can fill it by the name MarketAsset.
                _ = dsMarketAsset.Tables.Add("MarketAsset");
                idbAccessor.FillDataSet(dsMarketAsset, strSQL, "MarketAsset");
                idbAccessor = null;
                // Returns the table's DefaultView, which callers can sort or filter without
                // another query.
                functionReturnValue = dsMarketAsset.Tables["MarketAsset"].DefaultView;
            }
            catch (Exception exError)
            {
                // Records the exception in the VB Err state, then throw; rethrows it with its
                // original stack trace.
                ProjectData.SetProjectError(exError);
                Exception exInformation = exError;
                throw;
            }
            finally
            {
                idbAccessor = null;
            }

            return functionReturnValue;
        }
    }
}
