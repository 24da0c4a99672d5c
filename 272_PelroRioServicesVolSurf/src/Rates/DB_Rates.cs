using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.VolSurf.Common;

namespace PelroRio.Services.VolSurf.Rates
{
    /// <summary>
    /// Data layer of the Rates service: interest rates interpolated on the money rates (by the
    /// Common service's interpolation) and FX spot rates.
    /// </summary>
    internal class DB_Rates
    {
        /// <summary>
        /// The money rate of the currency at Days, interpolated on its money rates (IType "MR",
        /// the default method). A DepoYN of "N" turns the deposit rate into a yield on the
        /// currency's basis.
        /// </summary>
        public double GetInterestRate(string Ccy, long Days, string DepoYN, string SingleRateYN, string BidMidAskBMA, string EntityID)
        {
            DB_Common objDBCommon = new DB_Common();
            InterpolationRequest objInterpolation = new InterpolationRequest
            {
                xvalue = Days, IType = "MR", strCcy1 = Ccy, strCcy2 = "", IMethod = "", SingleRateYN = SingleRateYN ?? "", BidMidAskBMA = BidMidAskBMA ?? ""
            };
            double dblRate = objDBCommon.Interpolation(objInterpolation);
            return DepoYN == null || DepoYN.ToUpper() != "N" ? dblRate : DepoToYield(objDBCommon, Ccy, dblRate, Days);
        }

        /// <summary>
        /// The same rate by the Common service's newer interpolation, which can interpolate swap
        /// points through the USD curve.
        /// </summary>
        public double GetInterestRateUsingVolQueryMethod(string Ccy, long Days, string DepoYN, string SingleRateYN, string BidMidAskBMA, bool blnApplySwapInterpolation, bool blnUSDOnLSet, int intDepoCcyBasis, int intaltCcyBasis, double dblSpotRate)
        {
            DB_Common objDBCommon = new DB_Common();
            Interpolation_NewReq objInterpoNew = new Interpolation_NewReq
            {
                xvalue = Days, IType = "MR", strCcy1 = Ccy, strCcy2 = "", IMethod = "", SingleRateYN = SingleRateYN ?? "", BidMidAskBMA = BidMidAskBMA ?? "",
                blnApplySwapInterpolation = blnApplySwapInterpolation, blnUSDOnLSet = blnUSDOnLSet, intDepoCcyBasis = intDepoCcyBasis, intaltCcyBasis = intaltCcyBasis, dblSpotRate = dblSpotRate
            };
            double dblRate = objDBCommon.Interpolation_New(objInterpoNew);
            return DepoYN == null || DepoYN.ToUpper() != "N" ? dblRate : DepoToYield(objDBCommon, Ccy, dblRate, Days);
        }

        private double DepoToYield(DB_Common objDBCommon, string Ccy, double dblRate, long Days)
        {
            double dblYield = 0;
            if (new BL_Common().DepoToYield_PelroRio(dblRate, Days, objDBCommon.GetBasisForCcy(Ccy), ref dblYield) == 1)
            {
                return dblYield;
            }
            return dblRate;
        }

        /// <summary>
        /// The latest spot rate of CCY1/CCY2: 1 for the same currency, else the latest direct
        /// quote, else the inverse of the latest reverse quote, else 0.
        /// </summary>
        public double GetFxRate(string strCCY1, string strCCY2)
        {
            if (strCCY1 == strCCY2)
            {
                return 1;
            }
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            string strSQL = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE DepositCurrency = @Ccy1 AND AlternateCurrency = @Ccy2 ORDER BY SpotRateId DESC";

            DataTable dtRates = objFINIQDBAccess.GetDataTable(strSQL, new IDbDataParameter[] { objFINIQDBAccess.GetINParameter("@Ccy1", (strCCY1 ?? "").Trim(), DbType.String), objFINIQDBAccess.GetINParameter("@Ccy2", (strCCY2 ?? "").Trim(), DbType.String) });
            if (dtRates.Rows.Count > 0)
            {
                return dtRates.Rows[0].IsNull("CurrencySpotRate") ? 0 : Convert.ToDouble(dtRates.Rows[0]["CurrencySpotRate"]);
            }
            dtRates = objFINIQDBAccess.GetDataTable(strSQL, new IDbDataParameter[] { objFINIQDBAccess.GetINParameter("@Ccy1", (strCCY2 ?? "").Trim(), DbType.String), objFINIQDBAccess.GetINParameter("@Ccy2", (strCCY1 ?? "").Trim(), DbType.String) });
            if (dtRates.Rows.Count > 0 && !dtRates.Rows[0].IsNull("CurrencySpotRate") && Convert.ToDouble(dtRates.Rows[0]["CurrencySpotRate"]) > 0)
            {
                return 1 / Convert.ToDouble(dtRates.Rows[0]["CurrencySpotRate"]);
            }
            return 0;
        }
    }
}
