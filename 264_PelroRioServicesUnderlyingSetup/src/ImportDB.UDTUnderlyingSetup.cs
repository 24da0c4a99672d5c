/*
 * Copies one asset definition object into a single-row DataTable, and checks whether a named
 * column exists on a named table in the common database by querying the SysColumns and SysObjects
 * catalog views. The two methods share no data: GetUDTUnderlyingSetup builds its table purely in
 * memory, while DB_IsColumnExists opens a database accessor and stores it in the class field
 * objDBAcc. The column names in the table are the contract with whatever consumes it, so they must
 * stay exactly as written even where they differ from the property that fills them.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        ////////////////////////////////////////////////////////
        /// Function Name   :   GetUDTUnderlyingSetup
        /// <summary>
        ///  Description    :   Function to Get UDT.
        /// </summary>

        ////////////////////////////////////////////////////////
        internal DataTable GetUDTUnderlyingSetup(DCAssetDef_EQC dCAssetDef_EQC)
        {
            try
            {
                // Each column is added by name alone, which makes it string-typed, so every
                // property value below is stored in a string column. The Rows initializer adds
                // exactly one row whose cells start as DBNull; that row must exist before the
                // SetField calls, because Rows[0] would otherwise throw IndexOutOfRangeException.
                // Column order here is the order in which the columns appear in the returned
                // table.
                DataTable dtSource = new DataTable
                {
                    Columns = {
                    {"ID"},
                    {"Code"},
                    {"LongName"},
                    {"QuotedAgainst"},
                    {"QuotationOrder"},
                    {"DecimalAmount"},
                    {"DecimalRate"},
                    {"YearBasisShortTerm"},
                    {"YearBasisbigintTerm"},
                    {"GeoCity"},
                    {"GeoCountry"},
                    {"GeoRegion"},
                    {"FixedHolidayFriday"},
                    {"FixedHolidaySaturday"},
                    {"FixedHolidaySunday"},
                    {"SettlementCutoff"},
                    {"SettlementMode"},
                    {"SettlementRealTime"},
                    {"Misc1"},
                    {"Misc2"},
                    {"Misc3"},
                    {"Remark"},
                    {"DisplayPriority"},
                    {"DisplayColor"},
                    {"AlternateIdentifierAlias"},
                    {"AlternateIdentifierAmount"},
                    {"AlternateIdentifierNumeric"},
                    {"TypeMarket"},
                    {"TypeAsset"},
                    {"CategoryRisk"},
                    {"CategoryGroup"},
                    {"RiskIRVol"},
                    {"RiskFXVol"},
                    {"LotSize"},
                    {"Unit"},
                    {"QuoteType"},
                    {"ActivationFlag"},
                    {"RateInterpolationBasis"},
                    {"Restricted"},
                    {"Equity_Asset_Class"},
                    {"Equity_Risk_Score"},
                    {"AlternatebigintName"},
                    {"NDF"},
                    {"Denominationcurrency"},
                    {"Assetname"},
                    {"NewlyCreated"},
                    {"BloombergCode"},
                    {"ISINCode"},
                    {"Asset_Group"},
                    {"AssetExemption"},
                    {"FHMon"},
                    {"FHTue"},
                    {"FHWed"},
                    {"FHThr"},
                    {"RateCurrent"},
                    {"Delisted"},
                    {"MaturityDate"},
                    {"Suspendedat"},
                    {"Suspended"},
                    {"Sector"},
                    {"Rejected_YN"},
                    {"Rejected_At"},
                    {"Rejected_By"},
                    {"PrimaryMarket"},
                    {"OpenDate"},
                    {"CloseDate"},
                    {"MinPrice"},
                    {"MaxPrice"},
                    {"IssuePrice"},
                    {"PriceList"},
                    {"SettlementDate"},
                    {"MaxLotsAllowed"},
                    {"PublishToSales"},
                    {"ExecutionVenue"},
                    {"LTV"},
                    {"Restricted_Nations"},
                    {"Divide_Factor"},
                    {"CreatedAt"},
                    {"CreatedBy"},
                    {"EditedAt"},
                    {"EditedBy"},
                    {"MarketCapitalisation"},
                    {"SecurityType"}
              },
                    Rows = { new object[] { } }
                };

                // SetField matches by column name and throws ArgumentException if the name is not
                // one of the columns declared above, so a column renamed in one place must be
                // renamed in the other. A null or Nullable value with no value is written as
                // DBNull. If dCAssetDef_EQC itself is null, this first access throws
                // NullReferenceException after the table has already been built.
                dtSource.Rows[0].SetField("ID", dCAssetDef_EQC.ID);
                dtSource.Rows[0].SetField("Code", dCAssetDef_EQC.Code);
                dtSource.Rows[0].SetField("LongName", dCAssetDef_EQC.LongName);
                dtSource.Rows[0].SetField("QuotedAgainst", dCAssetDef_EQC.QuotedAgainst);
                dtSource.Rows[0].SetField("QuotationOrder", dCAssetDef_EQC.QuotationOrder);
                dtSource.Rows[0].SetField("DecimalAmount", dCAssetDef_EQC.DecimalAmount);
                dtSource.Rows[0].SetField("DecimalRate", dCAssetDef_EQC.DecimalRate);
                dtSource.Rows[0].SetField("YearBasisShortTerm", dCAssetDef_EQC.YearBasisShortTerm);
                // The column name and the property name differ here (YearBasisbigintTerm is filled
                // from YearBasisLongTerm). The column name is what the table's consumer sees, so
                // it is kept as written rather than matched to the property.
                dtSource.Rows[0].SetField("YearBasisbigintTerm", dCAssetDef_EQC.YearBasisLongTerm);
                dtSource.Rows[0].SetField("GeoCity", dCAssetDef_EQC.GeoCity);
                dtSource.Rows[0].SetField("GeoCountry", dCAssetDef_EQC.GeoCountry);
                dtSource.Rows[0].SetField("GeoRegion", dCAssetDef_EQC.GeoRegion);
                dtSource.Rows[0].SetField("FixedHolidayFriday", dCAssetDef_EQC.FixedHolidayFriday);
                dtSource.Rows[0].SetField("FixedHolidaySaturday", dCAssetDef_EQC.FixedHolidaySaturday);
                dtSource.Rows[0].SetField("FixedHolidaySunday", dCAssetDef_EQC.FixedHolidaySunday);
                dtSource.Rows[0].SetField("SettlementCutoff", dCAssetDef_EQC.SettlementCutoff);
                dtSource.Rows[0].SetField("SettlementMode", dCAssetDef_EQC.SettlementMode);
                dtSource.Rows[0].SetField("SettlementRealTime", dCAssetDef_EQC.SettlementRealTime);
                dtSource.Rows[0].SetField("Misc1", dCAssetDef_EQC.Misc1);
                dtSource.Rows[0].SetField("Misc2", dCAssetDef_EQC.Misc2);
                dtSource.Rows[0].SetField("Misc3", dCAssetDef_EQC.Misc3);
                dtSource.Rows[0].SetField("Remark", dCAssetDef_EQC.Remark);
                dtSource.Rows[0].SetField("DisplayPriority", dCAssetDef_EQC.DisplayPriority);
                dtSource.Rows[0].SetField("DisplayColor", dCAssetDef_EQC.DisplayColor);
                dtSource.Rows[0].SetField("AlternateIdentifierAlias", dCAssetDef_EQC.AlternateIdentifierAlias);
                dtSource.Rows[0].SetField("AlternateIdentifierAmount", dCAssetDef_EQC.AlternateIdentifierAmount);
                dtSource.Rows[0].SetField("AlternateIdentifierNumeric", dCAssetDef_EQC.AlternateIdentifierNumeric);
                dtSource.Rows[0].SetField("TypeMarket", dCAssetDef_EQC.TypeMarket);
                dtSource.Rows[0].SetField("TypeAsset", dCAssetDef_EQC.TypeAsset);
                dtSource.Rows[0].SetField("CategoryRisk", dCAssetDef_EQC.CategoryRisk);
                dtSource.Rows[0].SetField("CategoryGroup", dCAssetDef_EQC.CategoryGroup);
                dtSource.Rows[0].SetField("RiskIRVol", dCAssetDef_EQC.RiskIRVol);
                dtSource.Rows[0].SetField("RiskFXVol", dCAssetDef_EQC.RiskFXVol);
                dtSource.Rows[0].SetField("LotSize", dCAssetDef_EQC.LotSize);
                dtSource.Rows[0].SetField("Unit", dCAssetDef_EQC.Unit);
                dtSource.Rows[0].SetField("QuoteType", dCAssetDef_EQC.QuoteType);
                dtSource.Rows[0].SetField("ActivationFlag", dCAssetDef_EQC.ActivationFlag);
                dtSource.Rows[0].SetField("RateInterpolationBasis", dCAssetDef_EQC.RateInterpolationBasis);
                dtSource.Rows[0].SetField("Restricted", dCAssetDef_EQC.Restricted);
                dtSource.Rows[0].SetField("Equity_Asset_Class", dCAssetDef_EQC.Equity_Asset_Class);
                dtSource.Rows[0].SetField("Equity_Risk_Score", dCAssetDef_EQC.Equity_Risk_Score);
                // As with YearBasisbigintTerm, the column AlternatebigintName is filled from
                // AlternateLongName, and the column name must stay as declared.
                dtSource.Rows[0].SetField("AlternatebigintName", dCAssetDef_EQC.AlternateLongName);
                dtSource.Rows[0].SetField("NDF", dCAssetDef_EQC.NDF);
                dtSource.Rows[0].SetField("Denominationcurrency", dCAssetDef_EQC.Denominationcurrency);
                dtSource.Rows[0].SetField("Assetname", dCAssetDef_EQC.Assetname);
                dtSource.Rows[0].SetField("NewlyCreated", dCAssetDef_EQC.NewlyCreated);
                dtSource.Rows[0].SetField("BloombergCode", dCAssetDef_EQC.BloombergCode);
                dtSource.Rows[0].SetField("ISINCode", dCAssetDef_EQC.ISINCode);
                dtSource.Rows[0].SetField("Asset_Group", dCAssetDef_EQC.Asset_Group);
                dtSource.Rows[0].SetField("AssetExemption", dCAssetDef_EQC.AssetExemption);
                dtSource.Rows[0].SetField("FHMon", dCAssetDef_EQC.FHMon);
                dtSource.Rows[0].SetField("FHTue", dCAssetDef_EQC.FHTue);
                dtSource.Rows[0].SetField("FHWed", dCAssetDef_EQC.FHWed);
                dtSource.Rows[0].SetField("FHThr", dCAssetDef_EQC.FHThr);
                dtSource.Rows[0].SetField("RateCurrent", dCAssetDef_EQC.RateCurrent);
                dtSource.Rows[0].SetField("Delisted", dCAssetDef_EQC.Delisted);
                dtSource.Rows[0].SetField("MaturityDate", dCAssetDef_EQC.MaturityDate);
                dtSource.Rows[0].SetField("Suspendedat", dCAssetDef_EQC.Suspendedat);
                dtSource.Rows[0].SetField("Suspended", dCAssetDef_EQC.Suspended);
                dtSource.Rows[0].SetField("Sector", dCAssetDef_EQC.Sector);
                dtSource.Rows[0].SetField("Rejected_YN", dCAssetDef_EQC.Rejected_YN);
                dtSource.Rows[0].SetField("Rejected_At", dCAssetDef_EQC.Rejected_At);
                dtSource.Rows[0].SetField("Rejected_By", dCAssetDef_EQC.Rejected_By);
                dtSource.Rows[0].SetField("PrimaryMarket", dCAssetDef_EQC.PrimaryMarket);
                dtSource.Rows[0].SetField("OpenDate", dCAssetDef_EQC.OpenDate);
                dtSource.Rows[0].SetField("CloseDate", dCAssetDef_EQC.CloseDate);
                dtSource.Rows[0].SetField("MinPrice", dCAssetDef_EQC.MinPrice);
                dtSource.Rows[0].SetField("MaxPrice", dCAssetDef_EQC.MaxPrice);
                dtSource.Rows[0].SetField("IssuePrice", dCAssetDef_EQC.IssuePrice);
                dtSource.Rows[0].SetField("PriceList", dCAssetDef_EQC.PriceList);
                dtSource.Rows[0].SetField("SettlementDate", dCAssetDef_EQC.SettlementDate);
                dtSource.Rows[0].SetField("MaxLotsAllowed", dCAssetDef_EQC.MaxLotsAllowed);
                dtSource.Rows[0].SetField("PublishToSales", dCAssetDef_EQC.PublishToSales);
                dtSource.Rows[0].SetField("ExecutionVenue", dCAssetDef_EQC.ExecutionVenue);
                dtSource.Rows[0].SetField("LTV", dCAssetDef_EQC.LTV);
                dtSource.Rows[0].SetField("Restricted_Nations", dCAssetDef_EQC.Restricted_Nations);
                dtSource.Rows[0].SetField("Divide_Factor", dCAssetDef_EQC.Divide_Factor);
                dtSource.Rows[0].SetField("CreatedAt", dCAssetDef_EQC.CreatedAt);
                dtSource.Rows[0].SetField("CreatedBy", dCAssetDef_EQC.CreatedBy);
                dtSource.Rows[0].SetField("EditedAt", dCAssetDef_EQC.EditedAt);
                dtSource.Rows[0].SetField("EditedBy", dCAssetDef_EQC.EditedBy);
                dtSource.Rows[0].SetField("MarketCapitalisation", dCAssetDef_EQC.MarketCapitalisation);
                dtSource.Rows[0].SetField("SecurityType", dCAssetDef_EQC.SecurityType);

                // The caller receives a table with exactly one row and one column per name
                // declared above, including columns whose property was null (those hold DBNull).
                return dtSource;
            }
            catch
            {
                // A bare throw rethrows the original exception unchanged, so any failure from
                // building or filling the table reaches the caller with its original stack trace.
                throw;
            }
        }

        ////////////////////////////////////////////////////////
        /// Function Name   :   DB_IsColumnExists
        /// <summary>
        ///  Description    :   Function to check whether column exists or not
        /// </summary>
        ////////////////////////////////////////////////////////
        internal Boolean DB_IsColumnExists(string strTblName, string strFieldName)
        {
            // The SQL text is built up piece by piece inside the try block; starting from an empty
            // string keeps the concatenation simple.
            string strSQL = "";
            // The accessor for the common database is stored in the class field objDBAcc rather
            // than in a local, so any other member of this partial class that reads objDBAcc
            // afterwards sees this accessor. The lookup therefore only searches tables in that one
            // database.
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // The array is sized for exactly the two parameters, @strTblName and @strFieldName,
            // that are filled in below.
            IDbDataParameter[] dbparamList = new IDbDataParameter[2];
            // Starting at null lets the finally block tell whether a table was ever returned
            // before disposing it.
            DataTable dtResult = null;
            try
            {
                // SysColumns is joined to SysObjects on their shared ID, and rows are kept only
                // where the object name equals the table name and the column name equals the field
                // name. The NOLOCK hints make the catalog read without taking shared locks. The
                // names are passed as parameters, so they are never spliced into the SQL text.
                strSQL = "SELECT SC.[NAME] [COLUMN_NAME] FROM SysColumns SC WITH (NOLOCK), ";
                strSQL += " SysObjects SO WITH (NOLOCK)";
                strSQL += " WHERE SC.[ID] = SO.[ID]";
                strSQL += " AND SO.[NAME] = @strTblName ";
                strSQL += " AND SC.[NAME] = @strFieldName ";
                dbparamList[0] = objDBAcc.GetINParameter("@strTblName", strTblName, System.Data.DbType.String);
                dbparamList[1] = objDBAcc.GetINParameter("@strFieldName", strFieldName, System.Data.DbType.String);
                // The query is run through the accessor, and its result is held so that only the
                // first row is examined below.
                dtResult = objDBAcc.GetDataTable(strSQL, dbparamList);
                if (dtResult.Rows.Count > 0)
                {
                    // Only the first row is compared, after both sides are trimmed and
                    // upper-cased, so the match does not depend on case or surrounding spaces. For
                    // example, strFieldName " code " becomes "CODE", and a stored name "Code" also
                    // becomes "CODE", so the method returns true. Any mismatch, or an empty
                    // result, returns false.
                    if (dtResult.Rows[0][0].ToString().Trim().ToUpper() == strFieldName.ToUpper().Trim())
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any failure from opening the accessor, building the parameters or running the
                // query is passed on to the caller. The finally block still runs first.
                throw ex;
            }
            finally
            {
                // This runs on both return paths and when an exception is thrown. The null check
                // covers a failure that happens before GetDataTable assigns dtResult.
                if (dtResult != null)
                    dtResult.Dispose();
            }
        }
    }
}
