using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DealsFreeFormat.DataContract;
using PelroRio.Services.MarketServices;

namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    /// <summary>
    /// Helpers that the other halves of DB_DealsFreeFormat call and that stand nowhere in the code.
    /// </summary>
    public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// The amount as text at the asset's decimal places, with group separators (callers strip the commas).
        /// </summary>
        public string FormatAmountUsingAssetDecimalAmount(string I_strAmount, int I_intDecimals)
        {
            return Convert.ToDouble(I_strAmount.Replace(",", "")).ToString("N" + I_intDecimals);
        }

        /// <summary>
        /// The rate as text at the pair's decimal places, with group separators (callers strip the commas).
        /// </summary>
        public string FormatRateUsingAssetDecimalRate(string I_strRate, int I_intDecimals)
        {
            return Convert.ToDouble(I_strRate.Replace(",", "")).ToString("N" + I_intDecimals);
        }

        /// <summary>
        /// DecimalRate of the pair's CrossDef row, as AssetDefDecimalAmount reads DecimalAmount; 4 when not found.
        /// </summary>
        public double CrossDefDecimalRate(DataTable dtCrossDef, string I_CcyPair)
        {
            double dblDecimalRate = 4;
            try
            {
                if (dtCrossDef.Rows.Count > 0)
                {
                    DataRow[] dr = dtCrossDef.Select("Code = " + "'" + I_CcyPair.Trim().Replace("'", "''") + "'");
                    if (dr != null && dr.Length > 0 && dr[0]["DecimalRate"] != DBNull.Value)
                    {
                        dblDecimalRate = Convert.ToDouble(dr[0]["DecimalRate"]);
                    }
                }
            }
            catch (Exception)
            {
                dblDecimalRate = 4;
            }
            return dblDecimalRate;
        }

        /// <summary>
        /// Customer premium payable from the deal's values, as Calculate_Customer_Premium_Payable does from
        /// a row: premium received less the margin when DCDDEN_CalculatePremPayableFromPremRec is set, else the
        /// interest at maturity less the ordinary interest at market yield plus spread.
        /// </summary>
        private double Calculate_Premium_Payable(double I_dblInterestAtMat, double I_dblMktYield, double I_dblMMSpread, double I_dblNotional,
            int I_intMaturityDays, long I_lngDepoYearBasis, double I_dblPremiumReceivable, double I_dblTotalMarginAmount,
            ConfigsDataContract oConfigsDataContract, SaveDealDataDataContract oSaveDealDataDataContract)
        {
            if (oConfigsDataContract.DCDDEN_CalculatePremPayableFromPremRec)
            {
                return Calculate_Premium_Payable_Amount_FromPremRcvd(I_dblPremiumReceivable, I_dblTotalMarginAmount);
            }
            double dblOrdinaryInterestAmount = Calculate_Ordinary_Interest_Amount(oConfigsDataContract, oSaveDealDataDataContract,
                I_dblMktYield + I_dblMMSpread, I_dblNotional, I_intMaturityDays, I_lngDepoYearBasis,
                Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo), oConfigsDataContract.OrdinaryInterestAmountRoundingMethod);
            return Calculate_Premium_Payable_Amount(I_dblInterestAtMat, dblOrdinaryInterestAmount);
        }

        /// <summary>
        /// Rate of a pair through a third currency: 001's Market service (on its own connection).
        /// </summary>
        private double DB_Get_SimpleCrossRate(string Asset1, string Asset2, IFINIQDBAccess oConn)
        {
            return new Market().DB_GetSimpleCrossRate(Asset1, Asset2);
        }

        /// <summary>
        /// Next FXO deal number on the caller's accessor (inside its transaction): the counter is raised and read
        /// back; a missing row is created with 1; 0 when the raise fails.
        /// </summary>
        public long Get_Next_FX_DealNo(IFINIQDBAccess accessor)
        {
            long lngNextDealFXNo = 0;
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestDealsFXNumber WITH (ROWLOCK) SET DealNumber = DealNumber + 1 WHERE ProductType = 'FXO'");
            if (accessor.ExecuteSQL(sbSQL.ToString()))
            {
                DataTable dtDealNo = accessor.GetDataTable("SELECT DealNumber FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealsFXNumber " + DB_Com_Methods.WNLC() + " WHERE ProductType = 'FXO'");
                if (dtDealNo.Rows.Count > 0)
                {
                    lngNextDealFXNo = Convert.ToInt64(dtDealNo.Rows[0]["DealNumber"]);
                }
                else if (accessor.ExecuteSQL("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealsFXNumber (ProductType, DealNumber) VALUES ('FXO', 1)"))
                {
                    lngNextDealFXNo = 1;
                }
            }
            return lngNextDealFXNo;
        }
    }
}
