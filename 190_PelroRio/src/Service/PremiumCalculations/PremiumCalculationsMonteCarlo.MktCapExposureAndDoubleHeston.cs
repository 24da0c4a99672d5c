/*
 * Computes portfolio exposure breakdowns from a per-security exposure table, and provides the
 * Double Heston pricing, calibration and back-solve entry points of the Monte Carlo premium
 * service. The three breakdown methods follow one pattern. They collect the input's trimmed ISINs,
 * fetch asset data through DatabaseFunctions.retrieveAssetInfo, and join that data back to the
 * input rows by ISIN, or by name when both ISINs are blank. They then sum 'Exposure (%)' into
 * fixed buckets and return a new table. On the pricing side, the string wrapper builds a request
 * for PelroRio_DoubleHestonPricingForGMC, which runs DoubleHestonPricingCalculation; that method
 * may call PelroRio_DoubleHestonCalibration first and then prices through DoubleHestonCalculation.
 * Calibration replaces the class member oLogger, which later DoubleHestonCalculation objects
 * receive in their constructors, so the order of calibration and construction decides which logger
 * they use.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.Service.PremiumCalculations.Service;
using PelroRio.DataContract.PremiumCalculations;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculationsMonteCarlo : IPremiumCalculationsMonteCarlo {
        
        /// <summary>
        /// Returns four rows, Large Cap, Mid Cap, Small Cap and Other, in that order. Each value is
        /// the plain sum of the input's 'Exposure (%)' for equity holdings in that bucket. The sums
        /// are not rescaled, so they add up to the equity share of the portfolio rather than to
        /// 100. SecExposure must have Security_ISIN, Security_Name and 'Exposure (%)' columns. When
        /// no joined row is equity, all four values are 0.
        /// </summary>
        public DataTable EQMktCapExposure1(DataTable SecExposure)
        {
            DatabaseFunctions Dbfun = new DatabaseFunctions();
            DataTable dtAssetInfo = new DataTable();
            List<string> sList = new List<string>();
            // dtTemp holds the joined rows. Name, asset class, market type and market cap come
            // from the asset data, and the exposure comes from the input row. The exposure column
            // is typed Double, so each stored value is numeric.
            DataTable dtTemp = new DataTable() { TableName = "dtTemp" };
            dtTemp.Columns.Add("Security_Name");
            dtTemp.Columns.Add("Security_ISIN");
            dtTemp.Columns.Add("Asset_Class");
            dtTemp.Columns.Add("Market_Type");
            dtTemp.Columns.Add("Market_Cap");
            DataColumn workCol = new DataColumn("Exposure (%)");
            workCol.DataType = System.Type.GetType("System.Double");
            dtTemp.Columns.Add(workCol);
            DataRow dtRow = null;
            // Convert.ToString turns DBNull or null into "", so blank ISINs enter the lookup list
            // as empty strings. Repeated ISINs are kept as repeats, and the list follows the order
            // of the input rows.
            for (int i = 0; i < SecExposure.Rows.Count; i++)
            {
                string ISIN = Convert.ToString(SecExposure.Rows[i]["Security_ISIN"]);
                ISIN = ISIN.Trim();
                sList.Add(ISIN);

            }

            string[] sList1 = new string[sList.Count()];
            for (int i = 0; i < sList.Count(); i++)
            {

                sList1[i] = sList[i].ToString();

            }
            // The asset rows that come back drive the outer loop below. An input row whose ISIN or
            // name matches no asset row adds nothing to any bucket.
            dtAssetInfo = Dbfun.retrieveAssetInfo(sList1);
            // Every asset row is compared with every input row, and each matching pair adds one
            // dtTemp row. An ISIN that appears twice in either table therefore adds its exposure
            // once per matching pair. For example, two input rows with the same ISIN and one asset
            // row give two joined rows.
            for (int i = 0; i < dtAssetInfo.Rows.Count; i++)
            {
                for (int j = 0; j < SecExposure.Rows.Count; j++)
                {
                    string ISIN1 = Convert.ToString(dtAssetInfo.Rows[i]["SA_ISIN"]);
                    string ISIN2 = Convert.ToString(SecExposure.Rows[j]["Security_ISIN"]);
                    string SecName1 = Convert.ToString(dtAssetInfo.Rows[i]["SA_Long_Name"]);
                    string SecName2 = Convert.ToString(SecExposure.Rows[j]["Security_Name"]);
                    ISIN1 = ISIN1.Trim();
                    ISIN2 = ISIN2.Trim();
                    // The match is on ISINs after trimming. Because the two values are already
                    // equal here, the else-if branch below is reached only when both ISINs are
                    // blank.
                    if (ISIN1 == ISIN2)
                    {
                        if (ISIN1 != "" && ISIN2 != "")
                        {
                            string AClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                            string MType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                            string MCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                            // An exposure that is DBNull throws InvalidCastException, and
                            // non-numeric text throws FormatException. Neither is caught in this
                            // method, so one bad input row fails the whole call.
                            double exp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);
                            dtRow = dtTemp.NewRow();
                            // The stored name comes from the asset data (SA_Long_Name), not from
                            // the input's Security_Name.
                            dtRow["Security_Name"] = SecName1;
                            dtRow["Security_ISIN"] = ISIN1;
                            dtRow["Asset_Class"] = AClass;
                            dtRow["Market_Type"] = MType;
                            dtRow["Market_Cap"] = MCap;
                            dtRow["Exposure (%)"] = exp;
                            dtTemp.Rows.Add(dtRow);

                        }
                        else if (ISIN1 == "" || ISIN2 == "")
                        {
                            // This name fallback applies only when both ISINs are blank. The names
                            // are not trimmed and are compared exactly, so case and spacing must
                            // agree.
                            if (SecName1 == SecName2)
                            {
                                string AClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                                string MType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                                string MCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                                double exp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);
                                dtRow = dtTemp.NewRow();
                                dtRow["Security_Name"] = SecName1;
                                dtRow["Security_ISIN"] = "";
                                dtRow["Asset_Class"] = AClass;
                                dtRow["Market_Type"] = MType;
                                dtRow["Market_Cap"] = MCap;
                                dtRow["Exposure (%)"] = exp;
                                dtTemp.Rows.Add(dtRow);

                            }

                        }
                    }
                }

            }
            DataTable dtTemp2 = new DataTable() { TableName = "dtTemp2" };
            dtTemp2.Columns.Add("Market_Cap");
            DataColumn workCol2 = new DataColumn("Exposure (%)");
            workCol2.DataType = System.Type.GetType("System.Double");
            dtTemp2.Columns.Add(workCol2);
            DataRow dtRow2 = null;

            // Only equity holdings pass: asset class EQ or UT with market type EQ, both trimmed.
            // Because && binds tighter than ||, the test reads as (EQ and EQ) or (UT and EQ). The
            // comparison is case-sensitive, so "eq" is excluded.
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                string assetclass = Convert.ToString(dtTemp.Rows[i]["Asset_Class"]);
                string markettype = Convert.ToString(dtTemp.Rows[i]["Market_Type"]);
                assetclass = assetclass.Trim();
                markettype = markettype.Trim();
                if (assetclass == "EQ" && markettype == "EQ" || assetclass == "UT" && markettype == "EQ")
                {
                    string mktcap = Convert.ToString(dtTemp.Rows[i]["Market_Cap"]);
                    double exp = Convert.ToDouble(dtTemp.Rows[i]["Exposure (%)"]);

                    // Trimming lets " Large Cap " reach its bucket, but case and the inner space
                    // must still match the labels below exactly.
                    mktcap = mktcap.Trim();                    
                    dtRow2 = dtTemp2.NewRow();
                    dtRow2["Market_Cap"] = mktcap;
                    dtRow2["Exposure (%)"] = exp;
                    dtTemp2.Rows.Add(dtRow2);
                }
            }
            double LargeCap = 0;
            double MidCap = 0;
            double SmallCap = 0;
            double Other = 0;
            // Any market cap text that is not exactly "Large Cap", "Mid Cap" or "Small Cap",
            // including an empty one, goes to Other. For example, Large 30, Large 10, Mid 20 and a
            // blank 5 give Large 40, Mid 20, Small 0 and Other 5.
            for (int i = 0; i < dtTemp2.Rows.Count; i++)
                {
                if (Convert.ToString(dtTemp2.Rows[i]["Market_Cap"]) == "Large Cap")
                    {
                    LargeCap += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);
                    }
                else if (Convert.ToString(dtTemp2.Rows[i]["Market_Cap"]) == "Mid Cap")
                    {
                    MidCap += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);
                    }
                else if (Convert.ToString(dtTemp2.Rows[i]["Market_Cap"]) == "Small Cap")
                    {
                    SmallCap += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);

                    }
                else 
                    {
                    Other += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);

                    }
                }
            //Result
            DataTable dtResult = new DataTable() { TableName = "dtResult", Columns = { "Market_Cap" } };
            DataColumn workCol3 = new DataColumn("Exposure (%)");
            workCol3.DataType = System.Type.GetType("System.Double");
            dtResult.Columns.Add(workCol3);
            DataRow dtRow3 = null;

            // All four rows are always added in this fixed order, even when a bucket is zero.
            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Large Cap";
            dtRow3["Exposure (%)"] = LargeCap;
            dtResult.Rows.Add(dtRow3);


            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Mid Cap";
            dtRow3["Exposure (%)"] = MidCap;
            dtResult.Rows.Add(dtRow3);

            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Small Cap";
            dtRow3["Exposure (%)"] = SmallCap;
            dtResult.Rows.Add(dtRow3);

            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Other";
            dtRow3["Exposure (%)"] = Other;
            dtResult.Rows.Add(dtRow3);
            return dtResult;
        }
        /// <summary>
        /// This method uses the same join and equity filter as EQMktCapExposure1, but it rescales
        /// the four bucket sums into shares that add up to 100 across the equity holdings.
        /// totalPortfolioValue multiplies both each bucket value and the total, so for any nonzero
        /// value it cancels out of the result.
        /// </summary>
        public DataTable EQMktCapExposure2(DataTable SecExposure,double totalPortfolioValue)
            {
            DatabaseFunctions Dbfun = new DatabaseFunctions();
            DataTable dtAssetInfo = new DataTable();
            List<string> sList = new List<string>();
            DataTable dtTemp = new DataTable() { TableName = "dtTemp" };
            dtTemp.Columns.Add("Security_Name");
            dtTemp.Columns.Add("Security_ISIN");
            dtTemp.Columns.Add("Asset_Class");
            dtTemp.Columns.Add("Market_Type");
            dtTemp.Columns.Add("Market_Cap");
            DataColumn workCol = new DataColumn("Exposure (%)");
            workCol.DataType = System.Type.GetType("System.Double");
            dtTemp.Columns.Add(workCol);
            DataRow dtRow = null;
            for (int i = 0; i < SecExposure.Rows.Count; i++)
                {
                string ISIN = Convert.ToString(SecExposure.Rows[i]["Security_ISIN"]);
                ISIN = ISIN.Trim();
                sList.Add(ISIN);

                }

            string[] sList1 = new string[sList.Count()];
            for (int i = 0; i < sList.Count(); i++)
                {

                sList1[i] = sList[i].ToString();

                }
            dtAssetInfo = Dbfun.retrieveAssetInfo(sList1);
            for (int i = 0; i < dtAssetInfo.Rows.Count; i++)
                {
                for (int j = 0; j < SecExposure.Rows.Count; j++)
                    {
                    string ISIN1 = Convert.ToString(dtAssetInfo.Rows[i]["SA_ISIN"]);
                    string ISIN2 = Convert.ToString(SecExposure.Rows[j]["Security_ISIN"]);
                    string SecName1 = Convert.ToString(dtAssetInfo.Rows[i]["SA_Long_Name"]);
                    string SecName2 = Convert.ToString(SecExposure.Rows[j]["Security_Name"]);
                    ISIN1 = ISIN1.Trim();
                    ISIN2 = ISIN2.Trim();
                    if (ISIN1 == ISIN2)
                        {
                        if (ISIN1 != "" && ISIN2 != "")
                            {
                            string AClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                            string MType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                            string MCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                            double exp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);
                            dtRow = dtTemp.NewRow();
                            dtRow["Security_Name"] = SecName1;
                            dtRow["Security_ISIN"] = ISIN1;
                            dtRow["Asset_Class"] = AClass;
                            dtRow["Market_Type"] = MType;
                            dtRow["Market_Cap"] = MCap;
                            dtRow["Exposure (%)"] = exp;
                            dtTemp.Rows.Add(dtRow);

                            }
                        else if (ISIN1 == "" || ISIN2 == "")
                            {
                            if (SecName1 == SecName2)
                                {
                                string AClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                                string MType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                                string MCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                                double exp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);
                                dtRow = dtTemp.NewRow();
                                dtRow["Security_Name"] = SecName1;
                                dtRow["Security_ISIN"] = "";
                                dtRow["Asset_Class"] = AClass;
                                dtRow["Market_Type"] = MType;
                                dtRow["Market_Cap"] = MCap;
                                dtRow["Exposure (%)"] = exp;
                                dtTemp.Rows.Add(dtRow);

                                }

                            }
                        }
                    }

                }
            DataTable dtTemp2 = new DataTable() { TableName = "dtTemp2" };
            dtTemp2.Columns.Add("Market_Cap");
            DataColumn workCol2 = new DataColumn("Exposure (%)");
            workCol2.DataType = System.Type.GetType("System.Double");
            dtTemp2.Columns.Add(workCol2);
            DataRow dtRow2 = null;

            for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                string assetclass = Convert.ToString(dtTemp.Rows[i]["Asset_Class"]);
                string markettype = Convert.ToString(dtTemp.Rows[i]["Market_Type"]);
                assetclass = assetclass.Trim();
                markettype = markettype.Trim();
                if (assetclass == "EQ" && markettype == "EQ" || assetclass == "UT" && markettype == "EQ")
                    {
                    string mktcap = Convert.ToString(dtTemp.Rows[i]["Market_Cap"]);
                    double exp = Convert.ToDouble(dtTemp.Rows[i]["Exposure (%)"]);

                    mktcap = mktcap.Trim();
                    dtRow2 = dtTemp2.NewRow();
                    dtRow2["Market_Cap"] = mktcap;
                    dtRow2["Exposure (%)"] = exp;
                    dtTemp2.Rows.Add(dtRow2);
                    }
                }
            double TotalLargeCapExposure = 0;
            double TotalMidCapExposure = 0;
            double TotalSmallCapExposure = 0;
            double TotalOtherCapExposure = 0;

            double LargeCapExposureValue = 0;
            double MidCapExposureValue = 0;
            double SmallCapExposureValue = 0;
            double OtherCapExposureValue = 0;

            // totalcapipltny is the combined value of all four buckets. It is the denominator for
            // every share written below.
            double totalcapipltny = 0;
            for (int i = 0; i < dtTemp2.Rows.Count; i++)
                {
                if (Convert.ToString(dtTemp2.Rows[i]["Market_Cap"]) == "Large Cap")
                    {
                    TotalLargeCapExposure += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);
                    }
                else if (Convert.ToString(dtTemp2.Rows[i]["Market_Cap"]) == "Mid Cap")
                    {
                    TotalMidCapExposure += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);
                    }
                else if (Convert.ToString(dtTemp2.Rows[i]["Market_Cap"]) == "Small Cap")
                    {
                    TotalSmallCapExposure += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);

                    }
                else
                    {
                    TotalOtherCapExposure += Convert.ToDouble(dtTemp2.Rows[i]["Exposure (%)"]);

                    }
                }
            // For example, Large 30, Mid 10, Small 0 and Other 10 with a portfolio of 1,000,000
            // give values of 300000, 100000, 0 and 100000. The total is 500000, so the shares
            // become 60, 20, 0 and 20.
            LargeCapExposureValue = (TotalLargeCapExposure * totalPortfolioValue) / 100;
            MidCapExposureValue = (TotalMidCapExposure * totalPortfolioValue) / 100;
            SmallCapExposureValue = (TotalSmallCapExposure * totalPortfolioValue) / 100;
            OtherCapExposureValue = (TotalOtherCapExposure * totalPortfolioValue) / 100;
            // With no equity rows, or with totalPortfolioValue at 0, this total is 0. Each share
            // below is then 0/0 in double arithmetic, which stores NaN rather than throwing.
            totalcapipltny = (TotalLargeCapExposure + TotalMidCapExposure + TotalSmallCapExposure + TotalOtherCapExposure) * totalPortfolioValue / 100;
            //Result
            DataTable dtResult = new DataTable() { TableName = "dtResult", Columns = { "Market_Cap" } };
            DataColumn workCol3 = new DataColumn("Exposure (%)");
            workCol3.DataType = System.Type.GetType("System.Double");
            dtResult.Columns.Add(workCol3);
            DataRow dtRow3 = null;

            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Large Cap";
            dtRow3["Exposure (%)"] = (LargeCapExposureValue/totalcapipltny)*100.00;
            dtResult.Rows.Add(dtRow3);


            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Mid Cap";
            dtRow3["Exposure (%)"] = (MidCapExposureValue/ totalcapipltny) * 100.00;
            dtResult.Rows.Add(dtRow3);

            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Small Cap";
            dtRow3["Exposure (%)"] = (SmallCapExposureValue/ totalcapipltny) * 100.00;
            dtResult.Rows.Add(dtRow3);

            dtRow3 = dtResult.NewRow();
            dtRow3["Market_Cap"] = "Other";
            dtRow3["Exposure (%)"] = (OtherCapExposureValue / totalcapipltny) * 100.00;
            dtResult.Rows.Add(dtRow3);
            return dtResult;
            }
        /// <summary>
        /// Returns three rows, Equity, Debt and Other, each the plain sum of joined exposures in
        /// that class. The join is the same as in the market-cap methods, and no ratio is divided
        /// out here.
        /// </summary>
        public DataTable DebtEquityRatio(DataTable SecExposure)
        {
            DatabaseFunctions Dbfun = new DatabaseFunctions();
            DataTable dtAssetInfo = new DataTable();
            List<string> sList = new List<string>();
            DataTable dtTemp = new DataTable() { TableName = "dtTemp" };
            dtTemp.Columns.Add("Security_Name");
            dtTemp.Columns.Add("Security_ISIN");
            dtTemp.Columns.Add("Asset_Class");
            dtTemp.Columns.Add("Market_Type");
            dtTemp.Columns.Add("Market_Cap");
            DataColumn workCol = new DataColumn("Exposure (%)");
            workCol.DataType = System.Type.GetType("System.Double");
            dtTemp.Columns.Add(workCol);
            DataRow dtRow = null;
            for (int i = 0; i < SecExposure.Rows.Count; i++)
            {
                string ISIN = Convert.ToString(SecExposure.Rows[i]["Security_ISIN"]);
                ISIN = ISIN.Trim();
                sList.Add(ISIN);

            }

            string[] sList1 = new string[sList.Count()];
            for (int i = 0; i < sList.Count(); i++)
            {

                sList1[i] = sList[i].ToString();

            }
            dtAssetInfo = Dbfun.retrieveAssetInfo(sList1);
            for (int i = 0; i < dtAssetInfo.Rows.Count; i++)
            {
                for (int j = 0; j < SecExposure.Rows.Count; j++)
                {
                    string ISIN1 = Convert.ToString(dtAssetInfo.Rows[i]["SA_ISIN"]);
                    string ISIN2 = Convert.ToString(SecExposure.Rows[j]["Security_ISIN"]);
                    string SecName1 = Convert.ToString(dtAssetInfo.Rows[i]["SA_Long_Name"]);
                    string SecName2 = Convert.ToString(SecExposure.Rows[j]["Security_Name"]);
                    ISIN1 = ISIN1.Trim();
                    ISIN2 = ISIN2.Trim();
                    if (ISIN1 == ISIN2)
                    {
                        if (ISIN1 != "" && ISIN2 != "")
                        {
                            string AClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                            string MType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                            string MCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                            double exp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);
                            dtRow = dtTemp.NewRow();
                            dtRow["Security_Name"] = SecName1;
                            dtRow["Security_ISIN"] = ISIN1;
                            dtRow["Asset_Class"] = AClass;
                            dtRow["Market_Type"] = MType;
                            dtRow["Market_Cap"] = MCap;
                            dtRow["Exposure (%)"] = exp;
                            dtTemp.Rows.Add(dtRow);

                        }
                        else if (ISIN1 == "" || ISIN2 == "")
                        {
                            if (SecName1 == SecName2)
                            {
                                string AClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                                string MType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                                string MCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                                double exp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);
                                dtRow = dtTemp.NewRow();
                                dtRow["Security_Name"] = SecName1;
                                dtRow["Security_ISIN"] = "";
                                dtRow["Asset_Class"] = AClass;
                                dtRow["Market_Type"] = MType;
                                dtRow["Market_Cap"] = MCap;
                                dtRow["Exposure (%)"] = exp;
                                dtTemp.Rows.Add(dtRow);

                            }

                        }
                    }
                }

            }
            //Result

            DataTable dtResult = new DataTable() { TableName = "dtResult" };
            dtResult.Columns.Add("Asset_Class");
            DataColumn workCol2 = new DataColumn("Exposure (%)");
            workCol2.DataType = System.Type.GetType("System.Double");
            dtResult.Columns.Add(workCol2);
            DataRow dtRow2 = null;
            double Equity = 0;
            double Debt = 0;
            double Other = 0;
            // Unlike the market-cap methods, every joined row is counted here. The three totals
            // therefore add up to the full exposure of the rows that matched asset data.
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                string assetclass = Convert.ToString(dtTemp.Rows[i]["Asset_Class"]);
                string markettype = Convert.ToString(dtTemp.Rows[i]["Market_Type"]);
                assetclass = assetclass.Trim();
                markettype = markettype.Trim();
                double exp = Convert.ToDouble(dtTemp.Rows[i]["Exposure (%)"]);
                // Equity is EQ or UT with market type EQ; Debt is FI or UT with market type FI.
                // Any other pairing goes to Other, including FI with market type EQ. For example,
                // EQ/EQ 40, UT/FI 25 and FI/EQ 5 give Equity 40, Debt 25 and Other 5.
                if (assetclass == "EQ" && markettype == "EQ" || assetclass == "UT" && markettype == "EQ")
                {
                    Equity += exp;
                }
                else if (assetclass == "FI" && markettype == "FI" || assetclass == "UT" && markettype == "FI")
                {
                    Debt += exp;
                }
                else
                {
                    Other += exp;
                }
            }
            // The rows are always written in the order Equity, Debt, Other, zeros included.
            dtRow2 = dtResult.NewRow();
            dtRow2["Asset_Class"] = "Equity";
            dtRow2["Exposure (%)"] = Equity;
            dtResult.Rows.Add(dtRow2);

            dtRow2 = dtResult.NewRow();
            dtRow2["Asset_Class"] = "Debt";
            dtRow2["Exposure (%)"] = Debt;
            dtResult.Rows.Add(dtRow2);

            dtRow2 = dtResult.NewRow();
            dtRow2["Asset_Class"] = "Other";
            dtRow2["Exposure (%)"] = Other;
            dtResult.Rows.Add(dtRow2);

            return dtResult;
        }
        /// <summary>
        /// String entry point for pricing. It builds a request and returns only the price string.
        /// ConnectionTest must convert with Convert.ToBoolean. "true" or "false" in any case is
        /// accepted, null gives false, and any other text throws. That error, like any other, is
        /// wrapped in PelroRioServiceException. assetClass is not set here, so it keeps the
        /// request's default value. This decides which calibration branch runs in
        /// DoubleHestonPricingCalculation.
        /// </summary>
        public string PelroRio_DoubleHestonPricingForGMCWrapper(string Seeded, string CalibrateY_N, string AP_User, string ConnectionTest, string InitialSpot, string StartDay, string Rate, string DividendYield, string Volatility, string TotalTenor, string NumberOfUnderlyings, string Correlation, string Simulations, string InitExpression, string PathExpression, string PayoffExpression, string CurrencyStr, string GreekListcsv, string AssetList, string Method)
            {
            ADoubleHestonPricingRequest objDoubleHestonRequest = null;
            try
                {
                objDoubleHestonRequest = new ADoubleHestonPricingRequest();
                objDoubleHestonRequest.Seeded = Seeded;
                objDoubleHestonRequest.CalibrateY_N = CalibrateY_N;
                objDoubleHestonRequest.AP_User = AP_User;
                objDoubleHestonRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                objDoubleHestonRequest.InitialSpot = InitialSpot;
                objDoubleHestonRequest.StartDay = StartDay;
                objDoubleHestonRequest.Rate = Rate;
                objDoubleHestonRequest.DividendYield = DividendYield;
                objDoubleHestonRequest.Volatility = Volatility;
                objDoubleHestonRequest.TotalTenor = TotalTenor;
                objDoubleHestonRequest.NumberOfUnderlyings = NumberOfUnderlyings;
                objDoubleHestonRequest.Correlation = Correlation;
                objDoubleHestonRequest.Simulations = Simulations;
                objDoubleHestonRequest.InitExpression = InitExpression;
                objDoubleHestonRequest.PathExpression = PathExpression;
                objDoubleHestonRequest.PayoffExpression = PayoffExpression;
                objDoubleHestonRequest.CurrencyStr = CurrencyStr;
                objDoubleHestonRequest.GreekListcsv = GreekListcsv;
                objDoubleHestonRequest.AssetList = AssetList;
                objDoubleHestonRequest.Method = Method;

                // The response created here is not used. The returned price comes from
                // PelroRio_DoubleHestonPricingForGMC.
                ADoubleHestonPricingResponse objDoubleHestonResponse = new ADoubleHestonPricingResponse();
                // When ConnectionTest is true, the pricing step skips the model and leaves the
                // price as "0.9", so that text is what this method returns. The response's status
                // fields are dropped, and only the price string reaches the caller.
                return PelroRio_DoubleHestonPricingForGMC(objDoubleHestonRequest).DoubleHestonPrice;
                }
            catch (Exception ex)
                {
                // PelroRio_DoubleHestonPricingForGMC already wraps its own errors. An error raised
                // there therefore reaches the caller wrapped twice.
                throw new PelroRioServiceException(ex);
                }
            finally
                {
                objDoubleHestonRequest = null;
                }
            }
        /// <summary>
        /// Builds a per-user logger, runs DoubleHestonCalibration.Calibration1, and reports the
        /// outcome in the response. Calibration1 receives both the request and the response by ref,
        /// so it fills the response directly. When it returns false, RequestStatus is false and
        /// ResponseFlag keeps its default.
        /// </summary>
        public ADoubleHestonCalibrationResponse PelroRio_DoubleHestonCalibration(ADoubleHestonCalibrationRequest ObjDoubleHestonCalibrationRequest)
            {
            try
                {
                ADoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                // This assigns the class member oLogger, so any DoubleHestonCalculation built
                // later on this instance takes this logger. The log file name is prefixed with
                // AP_User and "_". The directory is the directory part of ServiceLogPath in the
                // INI file's LOG section, and LogLevel and WriteLogFileFormat come from the same
                // section.
                oLogger = new PelroRio.NDLib.Core.Com.Logger(ObjDoubleHestonCalibrationRequest.AP_User + "_", "Pelrorio_Math_PelroRio_DoubleHestonCalibration_", "", System.IO.Path.GetDirectoryName(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                                                    false,
                                                                    PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                                                    PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""),
                                                                    true);
                DoubleHestonCalibration DHCalculation = new DoubleHestonCalibration(oLogger);

                if (DHCalculation.Calibration1(ref ObjDoubleHestonCalibrationRequest, ref objDoubleHestonCalibrationResponse))
                    {
                    objDoubleHestonCalibrationResponse.RequestStatus = true;
                    objDoubleHestonCalibrationResponse.ResponseFlag = AProcessStatus.PS_SUCCESSFUL;
                    }
                else
                    {
                    objDoubleHestonCalibrationResponse.RequestStatus = false;
                    }
                return objDoubleHestonCalibrationResponse;
                }
            catch (Exception ex)
                {
                // The callers in this file wrap again, so a calibration error reaching them comes
                // out as a nested PelroRioServiceException.
                throw new PelroRioServiceException(ex);
                }
            finally
                {
                }
            }
        /// <summary>
        /// Runs in two phases. First it may calibrate, depending on CalibrateY_N and assetClass.
        /// Then it prices unless ConnectionTest is set. It returns true or throws; no path returns
        /// false.
        /// </summary>
        public bool DoubleHestonPricingCalculation(ref ADoubleHestonPricingRequest objDoubleHestonRequest, ref ADoubleHestonPricingResponse objDoubleHestonResponse)
            {
            try
                {
                // The fixed price "0.9" is set here, and the pricing phase below is skipped.
                // Calibration still runs according to CalibrateY_N, with ConnectionTest copied
                // into the calibration request.
                if (objDoubleHestonRequest.ConnectionTest)
                    {
                    objDoubleHestonResponse.DoubleHestonPrice = "0.9";
                    }
                // CalibrateY_N is matched exactly and case-sensitively. "Y" or "YES" always
                // calibrates, while "N", "NO" or "" go to the stored-parameter path. Any other
                // value, including null or lower-case "y", skips calibration and goes straight to
                // pricing.
                if (objDoubleHestonRequest.CalibrateY_N == "Y" || objDoubleHestonRequest.CalibrateY_N == "YES")
                {
                    ADoubleHestonCalibrationRequest objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    ADoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                    objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    objDoubleHestonCalibrationRequest.assetList = objDoubleHestonRequest.AssetList;
                    objDoubleHestonCalibrationRequest.AP_User = objDoubleHestonRequest.AP_User;
                    objDoubleHestonCalibrationRequest.ConnectionTest = objDoubleHestonRequest.ConnectionTest;
                    objDoubleHestonCalibrationRequest.Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot);
                    objDoubleHestonCalibrationRequest.TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor);
                    objDoubleHestonCalibrationRequest.StartValues = objDoubleHestonRequest.StartDay;
                    // These four settings are fixed, and every calibration request built in this
                    // file uses the same values.
                    objDoubleHestonCalibrationRequest.DayBasis = 360;
                    objDoubleHestonCalibrationRequest.NumbersOfGeneration = 100;
                    objDoubleHestonCalibrationRequest.NumbersOfPopulation = 25;
                    objDoubleHestonCalibrationRequest.Abscissa2use = 2;
                    objDoubleHestonCalibrationRequest.CurrencyStr = objDoubleHestonRequest.CurrencyStr;
                    objDoubleHestonCalibrationRequest.assetClass = objDoubleHestonRequest.assetClass;

                    // The returned response is ignored. A calibration that reports RequestStatus
                    // false does not stop pricing, and only an exception does.
                    PelroRio_DoubleHestonCalibration(objDoubleHestonCalibrationRequest);

                }
                else if (objDoubleHestonRequest.CalibrateY_N == "N" || objDoubleHestonRequest.CalibrateY_N == "NO" || objDoubleHestonRequest.CalibrateY_N == "")
                {	
                    DatabaseFunctions Dbfun = new DatabaseFunctions();
                        // For FX/FXD and EQ/EQD, the stored-parameter check runs, and calibration
                        // is done only when the stored parameters are missing.
                        if (objDoubleHestonRequest.assetClass=="FX" || objDoubleHestonRequest.assetClass == "FXD")
                          {
                            // FX and FXD check stored parameters with the "DH" key through
                            // CheckIfParameterPresentForCcy. Calibration runs only when that check
                            // returns false.
                            if (!Dbfun.CheckIfParameterPresentForCcy(objDoubleHestonRequest.AssetList, "DH"))
                            {
                                PelroRio_DoubleHestonCalibration(new ADoubleHestonCalibrationRequest { assetList = objDoubleHestonRequest.AssetList, AP_User = objDoubleHestonRequest.AP_User,
                                    ConnectionTest = objDoubleHestonRequest.ConnectionTest, Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot),
                                    TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor), StartValues = objDoubleHestonRequest.StartDay,
                                    DayBasis = 360, NumbersOfGeneration = 100, NumbersOfPopulation = 25, Abscissa2use = 2,
                                    CurrencyStr = objDoubleHestonRequest.CurrencyStr, assetClass = objDoubleHestonRequest.assetClass });
                            }
                        }
                        else if (objDoubleHestonRequest.assetClass == "EQ" || objDoubleHestonRequest.assetClass == "EQD")
                        {
                            // EQ and EQD use the separate CheckIfParameterPresentForCcyEQ lookup,
                            // with the same "DH" key and the same calibrate-if-missing rule.
                            if (!Dbfun.CheckIfParameterPresentForCcyEQ(objDoubleHestonRequest.AssetList, "DH"))
                            {
                                PelroRio_DoubleHestonCalibration(new ADoubleHestonCalibrationRequest { assetList = objDoubleHestonRequest.AssetList, AP_User = objDoubleHestonRequest.AP_User,
                                    ConnectionTest = objDoubleHestonRequest.ConnectionTest, Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot),
                                    TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor), StartValues = objDoubleHestonRequest.StartDay,
                                    DayBasis = 360, NumbersOfGeneration = 100, NumbersOfPopulation = 25, Abscissa2use = 2,
                                    CurrencyStr = objDoubleHestonRequest.CurrencyStr, assetClass = objDoubleHestonRequest.assetClass });
                            }
                        }
                        else
                          {
                        // Any other asset class, including null or empty, calibrates on every call
                        // without a stored-parameter check. Unlike the branches above, CurrencyStr
                        // and assetClass are not copied, so the calibration request keeps its
                        // defaults for them.
                        ADoubleHestonCalibrationRequest objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    ADoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                    objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    objDoubleHestonCalibrationRequest.assetList = objDoubleHestonRequest.AssetList;
                    objDoubleHestonCalibrationRequest.AP_User = objDoubleHestonRequest.AP_User;
                    objDoubleHestonCalibrationRequest.ConnectionTest = objDoubleHestonRequest.ConnectionTest;
                    objDoubleHestonCalibrationRequest.Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot);
                    objDoubleHestonCalibrationRequest.TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor);
                    objDoubleHestonCalibrationRequest.StartValues = objDoubleHestonRequest.StartDay;
                    objDoubleHestonCalibrationRequest.DayBasis = 360;
                    objDoubleHestonCalibrationRequest.NumbersOfGeneration = 100;
                    objDoubleHestonCalibrationRequest.NumbersOfPopulation = 25;
                    objDoubleHestonCalibrationRequest.Abscissa2use = 2;
                    PelroRio_DoubleHestonCalibration(objDoubleHestonCalibrationRequest);
                        }
                }

                // Equals(null) on a bool is always false, so pricing runs exactly when
                // ConnectionTest is false.
                if (objDoubleHestonRequest.ConnectionTest == false || objDoubleHestonRequest.ConnectionTest.Equals(null))
                {
                    // Because this object is built after any calibration above, it receives the
                    // oLogger just assigned by that calibration.
                    DoubleHestonCalculation DHCalculation = new DoubleHestonCalculation(oLogger);

                    // The request's strings are passed through unparsed, and assetClass goes last.
                    // CurrencyStr is not passed to the pricing call.
                    string DHPrice = DHCalculation.getDoubleHestonPricingForGMC(objDoubleHestonRequest.Seeded,
                                                                        objDoubleHestonRequest.InitialSpot,
                                                                        objDoubleHestonRequest.StartDay,
                                                                        objDoubleHestonRequest.Rate,
                                                                        objDoubleHestonRequest.DividendYield,
                                                                        objDoubleHestonRequest.TotalTenor,
                                                                        objDoubleHestonRequest.NumberOfUnderlyings,
                                                                        objDoubleHestonRequest.Correlation,
                                                                        objDoubleHestonRequest.Simulations,
                                                                        objDoubleHestonRequest.InitExpression,
                                                                        objDoubleHestonRequest.PathExpression,
                                                                        objDoubleHestonRequest.PayoffExpression,
                                                                        objDoubleHestonRequest.GreekListcsv,
                                                                        objDoubleHestonRequest.AssetList,
                                                                        objDoubleHestonRequest.Method,
                                                                        objDoubleHestonRequest.assetClass);
                    objDoubleHestonResponse.DoubleHestonPrice = DHPrice;

                }
                // True is returned for connection tests as well. Callers tell the cases apart only
                // through the price text.
                return true;
                }
            catch (Exception ex)
                {
                throw new PelroRioServiceException(ex);
                }
            finally
                {
                }
            }
        /// <summary>
        /// Because DoubleHestonPricingCalculation returns true or throws, a returned response
        /// always carries RequestStatus true and PS_SUCCESSFUL. The request is passed by ref, but
        /// the callee does not replace it.
        /// </summary>
        public ADoubleHestonPricingResponse PelroRio_DoubleHestonPricingForGMC(ADoubleHestonPricingRequest objDoubleHestonRequest)
            {
            ADoubleHestonPricingResponse objDoubleHestonResponse = null;
            try
                {
                objDoubleHestonResponse = new ADoubleHestonPricingResponse();
                if (DoubleHestonPricingCalculation(ref objDoubleHestonRequest, ref objDoubleHestonResponse))
                    {
                    objDoubleHestonResponse.RequestStatus = true;
                    objDoubleHestonResponse.ResponseFlag = AProcessStatus.PS_SUCCESSFUL;
                    }
                else
                    {
                    objDoubleHestonResponse.RequestStatus = false;
                    }
                return objDoubleHestonResponse;
                }
            catch (Exception ex)
                {
                throw new PelroRioServiceException(ex);
                }
            finally
                {
                // The return value was already taken before this finally block runs, so clearing
                // the local does not affect what the caller receives.
                objDoubleHestonResponse = null;
                }
            }
        /// <summary>
        /// Optionally calibrates, then asks DoubleHestonCalculation.SolveForUsingDoubleHeston1 to
        /// solve for solveFor against targetPremium, and returns that call's string. Method
        /// defaults to "DH".
        /// </summary>
        public string BackSolveUsingDoubleHeston(string initExpression, string pathExpression, string payoffExpression,
                                       string CalibrateY_N, string AP_User, string ConnectionTest, string StartDay, string correlationString,
                                       string riskFreeRateString, string divYieldString, string spotList,
                                       string volatility, string totalTenor, string basketSize, string solveFor,
                                       string targetPremium, string varName, string assetList, string solveForRoot,
                                       string iterations, string numsim, string Method = "DH")
            {
            // This object is created before any calibration and outside the try. It keeps the
            // oLogger value held at entry, not the logger a calibration below creates. An
            // exception from this constructor is neither logged nor wrapped.
            DoubleHestonCalculation DHCalculation = new DoubleHestonCalculation(oLogger);
            try
                {
                // Convert.ToInt32 limits iterations and numsim to the int range. Larger counts
                // throw OverflowException before any work is done.
                int iterations1 = Convert.ToInt32(iterations);
                int numsim1 = Convert.ToInt32(numsim);

                // objLog is a separate class member from oLogger. The message joins the inputs
                // with "~", and the "~~" leaves an empty field between varName and assetList.
                // CalibrateY_N, AP_User, ConnectionTest, StartDay and Method are not logged.
                objLog.LogDebugMessage("BackSolveHeston Called with params:" + initExpression + "~" + pathExpression + "~" + payoffExpression + "~" + correlationString +

                                    "~" + riskFreeRateString + "~" + divYieldString + "~" + spotList + "~" + volatility + "~" + totalTenor + "~" + basketSize + "~" + solveFor +
                                    "~" + targetPremium + "~" + varName + "~~" + assetList + "~" + solveForRoot + "~" + iterations + "~" + numsim);
                // CalibrateY_N uses the same exact, case-sensitive values as the pricing path. Any
                // other value skips calibration. The calibration requests built here do not set
                // CurrencyStr or assetClass.
                if (CalibrateY_N == "Y" || CalibrateY_N == "YES") {
                    ADoubleHestonCalibrationRequest objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    ADoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                    objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                    objDoubleHestonCalibrationRequest.assetList = assetList;
                    objDoubleHestonCalibrationRequest.AP_User = AP_User;
                    // ConnectionTest is parsed only where a calibration request is built. Invalid
                    // text fails only when calibration is attempted, and with any other
                    // CalibrateY_N value it is never read.
                    objDoubleHestonCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                    // spotList is parsed as a single double for calibration, while the solver
                    // below receives the unparsed string.
                    objDoubleHestonCalibrationRequest.Spot = Convert.ToDouble(spotList);
                    objDoubleHestonCalibrationRequest.TenorInDays = Convert.ToInt32(totalTenor);
                    objDoubleHestonCalibrationRequest.StartValues = StartDay;
                    objDoubleHestonCalibrationRequest.DayBasis = 360;
                    objDoubleHestonCalibrationRequest.NumbersOfGeneration = 100;
                    objDoubleHestonCalibrationRequest.NumbersOfPopulation = 25;
                    objDoubleHestonCalibrationRequest.Abscissa2use = 2;
                    PelroRio_DoubleHestonCalibration(objDoubleHestonCalibrationRequest);
                }
                else if (CalibrateY_N == "N" || CalibrateY_N == "NO" || CalibrateY_N == "")
                {
                    // This path has no asset-class split and always uses
                    // CheckIfParameterPresentForCcy, even for equity underlyings.
                    DatabaseFunctions Dbfun = new DatabaseFunctions();
                    //proceed further if json file is present or else call the calibration service
                    if (!Dbfun.CheckIfParameterPresentForCcy(assetList, "DH"))
                    {
                        ADoubleHestonCalibrationRequest objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                        ADoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = new ADoubleHestonCalibrationResponse();
                        objDoubleHestonCalibrationRequest = new ADoubleHestonCalibrationRequest();
                        objDoubleHestonCalibrationRequest.assetList = assetList;
                        objDoubleHestonCalibrationRequest.AP_User = AP_User;
                        objDoubleHestonCalibrationRequest.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                        objDoubleHestonCalibrationRequest.Spot = Convert.ToDouble(spotList);
                        objDoubleHestonCalibrationRequest.TenorInDays = Convert.ToInt32(totalTenor);
                        objDoubleHestonCalibrationRequest.StartValues = StartDay;
                        objDoubleHestonCalibrationRequest.DayBasis = 360;
                        objDoubleHestonCalibrationRequest.NumbersOfGeneration = 100;
                        objDoubleHestonCalibrationRequest.NumbersOfPopulation = 25;
                        objDoubleHestonCalibrationRequest.Abscissa2use = 2;
                        PelroRio_DoubleHestonCalibration(objDoubleHestonCalibrationRequest);
                    }
                }
                // CalibrateY_N is also passed to the solver, together with the iteration and
                // simulation counts parsed at the start.
                return DHCalculation.SolveForUsingDoubleHeston1(initExpression, pathExpression, payoffExpression,
                                                     CalibrateY_N,
                                                     correlationString, riskFreeRateString, divYieldString, spotList,
                                                     volatility, totalTenor, basketSize, solveFor, targetPremium, varName,
                    assetList, solveForRoot, iterations1, numsim1, Method);
                }
            catch (Exception ex)
                {
                // The full exception text, stack included, is logged before wrapping. Calibration
                // errors arrive here already wrapped once.
                objLog.LogErrorMessage(ex.ToString());
                throw new PelroRioServiceException(ex);
                }
            }
        }
    }
