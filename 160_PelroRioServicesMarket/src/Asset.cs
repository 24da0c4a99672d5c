/*
 * Reads asset definitions from the AssetDef table of the definition database and filters them in
 * memory. GetAssetInfo builds and runs the SELECT, narrowing by ActivationFlag according to
 * _Deactivated. FindAssetInfo and GetAllAsset each call it afresh and then apply DataTable.Select
 * expressions to the result, and GetAllAsset copies the first matching row into a
 * PelroRioAssetInfo. Every public method turns any exception into a FaultException that carries
 * only the innermost exception's message.
 */
using System;
using System.Data.OleDb;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using Microsoft.VisualBasic;


namespace PelroRio.Services.Market
{
    internal class Asset
    {
        /// <summary>
        /// Defaults to Include, and nothing in this class changes it, so GetAssetInfo adds no WHERE
        /// clause and returns active and inactive assets alike.
        /// </summary>
        private EN_ActivationFilter _Deactivated = EN_ActivationFilter.Include;
        DataRow[] dr;

        /// <summary>
        /// Gets the asset information.
        /// </summary>
        /// <returns>DataTable</returns>

        public DataTable GetAssetInfo()
        {
            DataTable dtAsset;
            StringBuilder stbQry;

            IFINIQDBAccess cmbDBAccessor;

            try
            {
                cmbDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
              
                stbQry = new StringBuilder();
                // ID and Code are aliased to AssetId and AssetCode; FindAssetInfo and GetAllAsset
                // filter and read by these aliases, so renaming them breaks both methods.
                stbQry.Append("SELECT ID AssetId,Code AssetCode,LongName,QuotedAgainst");
                stbQry.AppendLine(",DecimalAmount,DecimalRate,YearBasisShortTerm");
                stbQry.AppendLine(",YearBasisLongTerm,SettlementCutOff,SettlementMode");
                stbQry.AppendLine(",AlternateIdentifierAlias,TypeMarket,TypeAsset");
                stbQry.AppendLine(",CategoryRisk,ActivationFlag,LotSize,Unit");
                stbQry.AppendLine(",RateInterpolationBasis,Misc1 ");
                              
                // The ".." qualifier names the table in the definition database under its default
                // schema, which lets the query run from a connection to another database.
                stbQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                            
                // Exclude keeps rows with ActivationFlag 1 and Only keeps rows with 0. Include, or
                // any other value, leaves the query unfiltered.
                switch (_Deactivated)
                {
                    case EN_ActivationFilter.Exclude:
                        stbQry.Append(" WHERE ActivationFlag = 1 ");
                        break;
                    case EN_ActivationFilter.Only:
                        stbQry.Append(" WHERE ActivationFlag = 0 ");
                        break;
                    default:
                        break;
                }
                dtAsset = cmbDBAccessor.GetDataTable(stbQry.ToString());
                return dtAsset;
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the client gets only its
                // message, not the outer exception's type or stack.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                stbQry = null;
                cmbDBAccessor = null;

            }
        }

        /// <summary>
        /// Find the asset information.
        /// </summary>
        /// <returns>DataTable</returns>

        public DataRow[] FindAssetInfo(string i_AssetCode)
        {
            DataRow[] drAsset;
            try
            {
                DataTable dtAssetTable = new DataTable("AssetTable");
                // Builds a DataTable filter expression; for example, "EUR" gives AssetCode =
                // 'EUR'. If nothing matches, Select returns an empty array rather than null.
                drAsset = GetAssetInfo().Select("AssetCode = '" + i_AssetCode + "'");      
                return drAsset;
            }
            catch (Exception ex)
            {
                drAsset = null;
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Gets the first asset matching the given market type, asset type and activation state.
        /// </summary>
        /// <returns>PelroRioAssetInfo</returns>

        public PelroRioAssetInfo GetAllAsset(string i_TypeMarket, string i_TypeAsset, System.Boolean i_ActiveYN)
        {
            DataTable dtAssetTable;
            PelroRioAssetInfo objAssetInfo;
            DataRow[] drAssetInfo;
            string strSelectQry = string.Empty;

            try
            {
                dtAssetTable = new DataTable();
                dtAssetTable = GetAssetInfo();
                // With no rows the filter stays empty, so Select returns every row (none here) and
                // the caller gets a blank PelroRioAssetInfo rather than null.
                if (dtAssetTable.Rows.Count > 0)
                {
                    // For "FX", "CCY" and true, the filter becomes TypeMarket = 'FX' AND TypeAsset
                    // = 'CCY'  AND ActivationFlag = '1'.
                    strSelectQry = "TypeMarket = '" + i_TypeMarket + "' AND TypeAsset = '" + i_TypeAsset + "' ";
                    if (i_ActiveYN)
                    {
                        strSelectQry = strSelectQry + " AND ActivationFlag = '1'";
                    }
                    else
                    {
                        strSelectQry = strSelectQry + " AND ActivationFlag = '0'";
                    }                    
                }

                // Created before the lookup so that a caller with no match still receives an empty
                // object instead of null.
                objAssetInfo = new PelroRioAssetInfo();
                drAssetInfo = dtAssetTable.Select(strSelectQry);
                if ((! (Information.IsNothing(drAssetInfo))) && drAssetInfo.Length > 0)
                {
                    objAssetInfo.AssetID = Convert.ToInt32(drAssetInfo[0]["AssetId"]);
					objAssetInfo.AssetCode = Convert.ToString(drAssetInfo[0]["AssetCode"]);
					objAssetInfo.LongName = Convert.ToString(drAssetInfo[0]["LongName"]);
					objAssetInfo.AlternateAlias = Convert.ToString(drAssetInfo[0]["AlternateIdentifierAlias"]);
					objAssetInfo.QuotedAgainst = Convert.ToString(drAssetInfo[0]["QuotedAgainst"]);
					objAssetInfo.ShortTermBasis = Convert.ToInt32(drAssetInfo[0]["YearBasisShortTerm"]);
					objAssetInfo.LongTermBasis = Convert.ToInt32(drAssetInfo[0]["YearBasisLongTerm"]);
					objAssetInfo.AmtDecimalPlaces = Convert.ToInt32(drAssetInfo[0]["DecimalAmount"]);
					objAssetInfo.IntRateDecimalPlaces = Convert.ToInt32(drAssetInfo[0]["DecimalRate"]);
					objAssetInfo.SettlementCutOff = Convert.ToString(drAssetInfo[0]["SettlementCutOff"]);
					// ExchangeName is filled from the SettlementMode column, not from a column of
					// its own.
					objAssetInfo.ExchangeName = Convert.ToString(drAssetInfo[0]["SettlementMode"]);
					objAssetInfo.TypeAsset = Convert.ToString(drAssetInfo[0]["TypeAsset"]);
					objAssetInfo.TypeMarket = Convert.ToString(drAssetInfo[0]["TypeMarket"]);
                    objAssetInfo.ActivationFlag = Convert.ToBoolean(drAssetInfo[0]["ActivationFlag"]);
                    objAssetInfo.LotSize = Convert.ToDouble(drAssetInfo[0]["LotSize"]);
                    objAssetInfo.Unit = Convert.ToDouble(drAssetInfo[0]["Unit"]);
                    objAssetInfo.CategoryRisk = Convert.ToString(drAssetInfo[0]["CategoryRisk"]);
                    // AssetCategory comes from the Misc1 column selected in GetAssetInfo.
                    objAssetInfo.AssetCategory = Convert.ToString(drAssetInfo[0]["Misc1"]);                               
                }
                return objAssetInfo;
            }
            catch (Exception ex)
            {
                objAssetInfo = null;
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
    
}
