/*
 * Turns a portfolio's security list into exposure tables: a merged per-security list, a per-source
 * breakdown, and totals by asset class. Rows of DTSecSource marked "Direct Investment" are valued
 * as quantity times the latest close over totalPortfolioValue. "Mutual Fund Investment" rows take
 * the fund's latest close times the fund units held in portfolioHoldings, scaled by the held
 * security's Perc_to_NAV. All database reads go through a DatabaseFunctions instance created
 * inside each method (retrieveSecurityNames, retrieveAssetInfo, retrieveSecuritiesLatestData), and
 * results are joined back by comparing trimmed ISINs, names or codes in nested loops. The table
 * SecuritywiseExposure returns has the Security_ISIN, Security_Name and Exposure (%) columns that
 * AssetClassExposure reads, so its output can be passed straight in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.Service.PremiumCalculations.Service;

namespace PelroRio.Service.PremiumCalculations 
{
    public partial class PremiumCalculationsMonteCarlo : IPremiumCalculationsMonteCarlo
    {


        /// <summary>
        /// Builds one row per security, merging direct and fund-held exposure to the same security.
        /// Direct rows are added to DTNew first and fund rows after them. Rows with the same
        /// trimmed ISIN, or the same trimmed name when both ISINs are empty, are then summed, and
        /// totals at or below 0.001 are dropped. The result is returned sorted by Exposure (%) from
        /// high to low. Asset class and market cap come from the asset-info lookup and stay empty
        /// when nothing matches.
        /// </summary>
        public DataTable SecuritywiseExposure(DataTable portfolioHoldings, DataTable DTSecSource, double totalPortfolioValue)
        {
            // Working table holding one row per source entry before duplicates are merged. Columns
            // added by name only are string columns.
            DataTable DTNew = new DataTable();
            DTNew.TableName = "dt3";
            DTNew.Columns.Add("Security_Name");
            DTNew.Columns.Add("Security_ISIN");
            // Exposure (%) is typed double so that sums read back from it and the final sort are
            // numeric rather than textual.
            DataColumn col = new DataColumn("Exposure (%)");
            col.DataType = System.Type.GetType("System.Double");
            DTNew.Columns.Add(col);
            DTNew.Columns.Add("Equity_Market_Cap");
            DTNew.Columns.Add("Security_Asset_Class");
            DataRow dr = null;
            // These three lists stay parallel: index i in each refers to the same Direct
            // Investment row, and every array built in the direct section is indexed the same way.
            List<double> DirectPortfolioSecVal = new List<double>();
            List<string> DirectPortfolioSecName = new List<string>();
            List<string> DirectPortfolioSecISIN = new List<string>();
            List<string> MFNames = new List<string>();
            List<string> MFSecISIN = new List<string>();
            List<double> AvailableQty = new List<double>();
            // The flags only count matching rows. A count of zero skips that section's database
            // lookups and output rows entirely.
            int DirectFlag = 0;
            int MFFlag = 0;
            // One instance serves up to six lookups in this method, three for direct holdings and
            // three for fund holdings.
            DatabaseFunctions DBFun = new DatabaseFunctions();

            for (int i = 0; i < DTSecSource.Rows.Count; i++)
            {
                // Source_of_Investment is compared exactly, with no trim or case folding, so a row
                // whose value differs in any way falls through both this pass and the fund pass
                // and is ignored.
                if (Convert.ToString(DTSecSource.Rows[i]["Source_of_Investment"]) == "Direct Investment")
                {
                    double EQ_Qty = Convert.ToDouble(DTSecSource.Rows[i]["EQ_Quantity"]);
                    DirectPortfolioSecVal.Add(EQ_Qty);
                    string Security_Name = Convert.ToString(DTSecSource.Rows[i]["Name_of_Security"]);
                    DirectPortfolioSecName.Add(Security_Name);
                    string Security_ISIN = Convert.ToString(DTSecSource.Rows[i]["Security_ISIN"]);
                    DirectPortfolioSecISIN.Add(Security_ISIN);
                    DirectFlag++;
                }
            }

            if (DirectFlag != 0)
            {
                // Plain copy of the name list into the array form the lookup takes.
                string[] DirectPortSecName = new string[DirectPortfolioSecName.Count];
                for (int i = 0; i < DirectPortfolioSecName.Count; i++)
                {
                    DirectPortSecName[i] = DirectPortfolioSecName[i];
                }

                // Use SAQuery to get Primary Code for the retrieved Security Names
                DataTable dtPrimaryCodes = new DataTable();
                // Security names go in. The LongName and Code columns of the returned rows are
                // matched back to these names further down.
                dtPrimaryCodes = DBFun.retrieveSecurityNames(DirectPortSecName);

                // Use SAQuery to retrieve Asset information
                DataTable dtAssetInfo = new DataTable();
                // Asset info is fetched by ISIN. Rows are matched back on trimmed SA_ISIN, with
                // SA_Long_Name as the key only when the ISIN is empty.
                dtAssetInfo = DBFun.retrieveAssetInfo(DirectPortfolioSecISIN.ToArray());
                // An entry stays null for any security with no matching asset row.
                string[] DirectPortSecAssetClass = new string[DirectPortfolioSecISIN.Count];

                // Every asset row is scanned with no early exit, so when several rows match the
                // same security the last one decides its class.
                for (int i = 0; i < DirectPortfolioSecISIN.Count; i++)
                {
                    string trimedSecIsin = DirectPortfolioSecISIN[i].Trim();
                    string trimmedSecName = DirectPortfolioSecName[i].Trim();
                    for (int j = 0; j < dtAssetInfo.Rows.Count; j++)
                    {
                        string AssetISIN = Convert.ToString(dtAssetInfo.Rows[j]["SA_ISIN"]);
                        AssetISIN = AssetISIN.Trim();
                        string strAssetClass = Convert.ToString(dtAssetInfo.Rows[j]["SA_Asset_Class"]);
                        string strMarketType = Convert.ToString(dtAssetInfo.Rows[j]["SA_Market_Type"]);
                        strAssetClass = strAssetClass.Trim();
                        strMarketType = strMarketType.Trim();
                        string assetLongName = Convert.ToString(dtAssetInfo.Rows[j]["SA_Long_Name"]);
                        assetLongName = assetLongName.Trim();

                        // Equal trimmed ISINs are required first. A non-empty pair is matched on
                        // ISIN alone; only when both are empty does the name decide.
                        if (trimedSecIsin == AssetISIN)
                        {
                            if (trimedSecIsin != "" || AssetISIN != "")
                            {
                                // Class mapping from the (SA_Asset_Class, SA_Market_Type) pair:
                                // EQ/EQ is Equity, UT/EQ Equity Mutual Fund, FI/FI Debt, UT/FI
                                // Debt Mutual Fund, and any other pair, empty values included,
                                // Other. The same mapping repeats in the name branch and in the
                                // fund section.
                                if (strAssetClass == "EQ" && strMarketType == "EQ")
                                {
                                    DirectPortSecAssetClass[i] = "Equity";
                                }
                                else if (strAssetClass == "UT" && strMarketType == "EQ")
                                {
                                    DirectPortSecAssetClass[i] = "Equity Mutual Fund";
                                }
                                else if (strAssetClass == "FI" && strMarketType == "FI")
                                {
                                    DirectPortSecAssetClass[i] = "Debt";
                                }
                                else if (strAssetClass == "UT" && strMarketType == "FI")
                                {
                                    DirectPortSecAssetClass[i] = "Debt Mutual Fund";
                                }
                                else
                                {
                                    DirectPortSecAssetClass[i] = "Other";
                                }
                            }
                            else if (trimedSecIsin == "" || AssetISIN == "")
                            {
                                // Reached only when both ISINs are empty. The trimmed security
                                // name must then equal the trimmed SA_Long_Name.
                                if (trimmedSecName == assetLongName)
                                {
                                    if (strAssetClass == "EQ" && strMarketType == "EQ")
                                    {
                                        DirectPortSecAssetClass[i] = "Equity";
                                    }
                                    else if (strAssetClass == "UT" && strMarketType == "EQ")
                                    {
                                        DirectPortSecAssetClass[i] = "Equity Mutual Fund";
                                    }
                                    else if (strAssetClass == "FI" && strMarketType == "FI")
                                    {
                                        DirectPortSecAssetClass[i] = "Debt";
                                    }
                                    else if (strAssetClass == "UT" && strMarketType == "FI")
                                    {
                                        DirectPortSecAssetClass[i] = "Debt Mutual Fund";
                                    }
                                    else
                                    {
                                        DirectPortSecAssetClass[i] = "Other";
                                    }
                                }
                            }
                        }
                    }
                }

                // Uses the same ISIN-then-name match as the class loop and copies SA_Market_Cap as
                // is, whatever the asset class. An entry stays null when nothing matches.
                string[] DirectPortMarketCap = new string[DirectPortfolioSecISIN.Count];

                for (int i = 0; i < DirectPortfolioSecISIN.Count; i++)
                {
                    string trimedSecIsin = DirectPortfolioSecISIN[i].Trim();
                    string trimedSecName = DirectPortfolioSecName[i].Trim();
                    for (int j = 0; j < dtAssetInfo.Rows.Count; j++)
                    {
                        string AssetISIN = Convert.ToString(dtAssetInfo.Rows[j]["SA_ISIN"]);
                        AssetISIN = AssetISIN.Trim();
                        string strLongName = Convert.ToString(dtAssetInfo.Rows[j]["SA_Long_Name"]);
                        strLongName = strLongName.Trim();
                        string strMarketCap = Convert.ToString(dtAssetInfo.Rows[j]["SA_Market_Cap"]);
                        strMarketCap = strMarketCap.Trim();

                        if (trimedSecIsin == AssetISIN)
                        {
                            if (trimedSecIsin != "" || AssetISIN != "")
                            {
                                DirectPortMarketCap[i] = strMarketCap;
                            }
                            else if (trimedSecIsin == "" || AssetISIN == "")
                            {
                                if (trimedSecName == strLongName)
                                {
                                    DirectPortMarketCap[i] = strMarketCap;
                                }
                            }
                        }
                    }
                }

                // Primary code per security, found by comparing the trimmed name with the trimmed
                // LongName. The last matching row wins, and an unmatched name leaves null in the
                // array passed to the price lookup.
                string[] SecurityCode = new string[DirectPortfolioSecName.Count];

                for (int i = 0; i < DirectPortfolioSecName.Count; i++)
                {
                    for (int j = 0; j < dtPrimaryCodes.Rows.Count; j++)
                    {
                        string name1 = DirectPortfolioSecName[i];
                        string name2 = Convert.ToString(dtPrimaryCodes.Rows[j]["LongName"]);
                        string trimName1 = name1.Trim();
                        name2 = name2.Trim();
                        if (trimName1 == name2)
                        {
                            string strPrimaryCode = Convert.ToString(dtPrimaryCodes.Rows[j]["Code"]);
                            strPrimaryCode = strPrimaryCode.Trim();
                            SecurityCode[i] = strPrimaryCode;
                        }
                    }
                }

                DataTable dtSecuritiesLatestData = new DataTable();
                // Latest prices for these codes. Its SA_Long_Name column is what each code is
                // compared with in the loop below.
                dtSecuritiesLatestData = DBFun.retrieveSecuritiesLatestData(SecurityCode);

                // NAR holds each security's close. An entry left at 0 because no price row matched
                // gives a valuation and exposure of 0, which the 0.001 cut later removes.
                double[] NAR = new double[DirectPortfolioSecName.Count];
                double[] Valuation = new double[DirectPortfolioSecName.Count];

                for (int i = 0; i < SecurityCode.Length; i++)
                {
                    // The table lists the newest closes first. Its first rows, one per code, are
                    // read, or all of them when it holds fewer. The code is compared with the
                    // trimmed SA_Long_Name column of that table.
                    for (int j = 0; j < SecurityCode.Length && j < dtSecuritiesLatestData.Rows.Count; j++)
                    {
                        string strPrimCode = Convert.ToString(dtSecuritiesLatestData.Rows[j]["SA_Long_Name"]);
                        strPrimCode = strPrimCode.Trim();
                        if (SecurityCode[i] == strPrimCode)
                        {
                            // A later matching row overwrites an earlier one.
                            NAR[i] = Convert.ToDouble(dtSecuritiesLatestData.Rows[j]["SA_Close"]);
                        }
                    }
                }

                for (int i = 0; i < DirectPortfolioSecVal.Count; i++)
                {
                    // Valuation is quantity times close; for example, 200 units at a close of 50
                    // give 10000.
                    Valuation[i] = (DirectPortfolioSecVal[i] * NAR[i]);
                }

                for (int i = 0; i < DirectPortfolioSecName.Count; i++) 
                {
                    // Continuing the example, 10000 over a total of 200000, times 100, gives 5. A
                    // totalPortfolioValue of 0 gives Infinity or NaN here, since double division
                    // does not throw.
                    double SecPercentage = (Valuation[i] / totalPortfolioValue) * 100;
                    dr = DTNew.NewRow();
                    dr["Security_Name"] = DirectPortfolioSecName[i];
                    dr["Security_ISIN"] = DirectPortfolioSecISIN[i];
                    dr["Exposure (%)"] = SecPercentage;
                    dr["Equity_Market_Cap"] = DirectPortMarketCap[i];
                    dr["Security_Asset_Class"] = DirectPortSecAssetClass[i];
                    DTNew.Rows.Add(dr);
                }
            }

            // Mutual Fund Investment
            for (int i = 0; i < DTSecSource.Rows.Count; i++)
            {
                // Second pass over the same source rows, this time collecting fund holdings.
                if (Convert.ToString(DTSecSource.Rows[i]["Source_of_Investment"]) == "Mutual Fund Investment")
                {
                    // The fund's ISIN is stored in MFSecISIN and the held security's ISIN in
                    // MFNames. Below, MFNames feeds the asset-info lookup and MFSecISIN feeds the
                    // code lookup.
                    string mfISIN = (Convert.ToString(DTSecSource.Rows[i]["Mutual_Fund_ISIN"])).Trim(); // Mutual_Fund_ISIN
                    string trimSecISIN = (Convert.ToString(DTSecSource.Rows[i]["Security_ISIN"])).Trim(); //Security_ISIN
                    MFSecISIN.Add(mfISIN);
                    MFNames.Add(trimSecISIN);
                    MFFlag++;
                }
            }

            // Values each fund holding as the fund's own latest close times the fund units in
            // portfolioHoldings, over totalPortfolioValue, scaled by the security's Perc_to_NAV.
            if (MFFlag != 0)
            {
                // Use SAQuery to retrieve Asset information for the securities held by the mutual funds
                string[] MFSecsISIN = new string[MFNames.Count];
                for (int i = 0; i < MFSecsISIN.Length; i++)
                {
                    MFSecsISIN[i] = MFNames[i];
                }

                DataTable dtAssetInfo = new DataTable();
                // Asset info for the securities inside the funds, used for the class and market
                // cap of each fund row.
                dtAssetInfo = DBFun.retrieveAssetInfo(MFSecsISIN);

                // Get the security codes for mutual funds.
                string[] MFSecsNames = new string[MFSecISIN.Count];
                for (int i = 0; i < MFSecISIN.Count; i++)
                {
                    MFSecsNames[i] = MFSecISIN[i];
                }

                // Use SAQuery to get Primary Code for the retrieved Security Names
                DataTable dtPrimarySecCodes = new DataTable();
                // Fund ISINs go to the name lookup. Every returned Code is kept untrimmed and in
                // row order, with no matching back to individual funds.
                dtPrimarySecCodes = DBFun.retrieveSecurityNames(MFSecsNames);
                // This array is sized from the rows the lookup returned, not from the number of
                // fund rows. Index k is later used for dtLatestSecDetails rows and
                // AvailableQty entries alike.
                string[] MFSecurityCode = new string[dtPrimarySecCodes.Rows.Count];
                for (int i = 0; i < dtPrimarySecCodes.Rows.Count; i++)
                {
                    MFSecurityCode[i] = Convert.ToString(dtPrimarySecCodes.Rows[i]["Code"]);
                }

                // Get security details for retrieved code
                DataTable dtLatestSecDetails = new DataTable();
                // Latest data for the fund codes. Each row supplies SA_ISIN, SA_Long_Name and
                // SA_Close for one fund.
                dtLatestSecDetails = DBFun.retrieveSecuritiesLatestData(MFSecurityCode);

                // Add quantity for retrieved mutual fund in direct portfolio to a list
                for (int i = 0; i < MFSecurityCode.Length && i < dtLatestSecDetails.Rows.Count; i++)
                {
                    // Row i of dtLatestSecDetails gives the details for one fund. A holding
                    // matches when its stock code equals that row's trimmed long name or ISIN.
                    // The quantities of all matching holdings are added and one total is appended
                    // per row, so AvailableQty[k] lines up with row k of dtLatestSecDetails.
                    double fundQty = 0;
                    for (int j = 0; j < portfolioHoldings.Rows.Count; j++)
                    {
                        string strMFSecurityCode = Convert.ToString(portfolioHoldings.Rows[j]["CEHDF_Stock_Code"]);
                        string SecNameFromList = Convert.ToString(dtLatestSecDetails.Rows[i]["SA_Long_Name"]);
                        string SecISINFromList = Convert.ToString(dtLatestSecDetails.Rows[i]["SA_ISIN"]);

                        if (strMFSecurityCode.Trim() == SecNameFromList.Trim() || strMFSecurityCode.Trim() == SecISINFromList.Trim())
                        {
                            fundQty += Convert.ToDouble(portfolioHoldings.Rows[j]["CEHDF_Available_Qty"]);
                        }
                    }
                    // Appended even when no holding matched, so a fund with no units gets 0 and
                    // its rows get 0 exposure.
                    AvailableQty.Add(fundQty);
                }

                // SecVal is overwritten for each match, not accumulated.
                double SecVal = 0;

                // Each fund row in DTSecSource is paired with every latest-data row whose trimmed
                // SA_ISIN equals its trimmed fund ISIN. Each pair adds its own row to DTNew, so a
                // fund matching two rows yields two rows, which the merge step later sums because
                // they share the Security_ISIN.
                for (int j = 0; j < DTSecSource.Rows.Count; j++)
                {
                    if (Convert.ToString(DTSecSource.Rows[j]["Source_of_Investment"]) == "Mutual Fund Investment")
                    {
                        // k is bounded by AvailableQty.Count, which never exceeds the row count of
                        // dtLatestSecDetails, so Rows[k] is always in range.
                        for (int k = 0; k < AvailableQty.Count; k++)
                        {
                            string String_Name_Of_Mutual_Fund = (Convert.ToString(DTSecSource.Rows[j]["Mutual_Fund_ISIN"])).Trim();
                            string trimed_SA_ISIN = (Convert.ToString(dtLatestSecDetails.Rows[k]["SA_ISIN"])).Trim();

                            // The fund ISIN from DTSecSource and SA_ISIN are both trimmed
                            // before they are compared.
                            if (String_Name_Of_Mutual_Fund == trimed_SA_ISIN)
                            {
                                double String_Close = Convert.ToDouble(dtLatestSecDetails.Rows[k]["SA_Close"]);
                                double String_Prct_To_NAV = Convert.ToDouble(DTSecSource.Rows[j]["Perc_to_NAV"]);
                                // Example: a close of 20 times 500 units is 10000; over a total of
                                // 200000 that is 0.05, and times a Perc_to_NAV of 4 it gives 0.2.
                                // There is no factor of 100 here, so the result is on the same
                                // scale as the direct rows only when Perc_to_NAV is itself a
                                // percentage.
                                SecVal = ((String_Close) * (AvailableQty[k])) / totalPortfolioValue * String_Prct_To_NAV;

                                dr = DTNew.NewRow();
                                // Name and ISIN are copied raw from the source row; the ISIN is
                                // trimmed only when rows are merged.
                                dr["Security_Name"] = DTSecSource.Rows[j]["Name_of_Security"];
                                dr["Security_ISIN"] = DTSecSource.Rows[j]["Security_ISIN"];
                                dr["Exposure (%)"] = SecVal;

                                // Every matching asset row writes into the same pending row, so
                                // the last match wins. With no match, both Equity_Market_Cap and
                                // Security_Asset_Class stay DBNull.
                                for (int i = 0; i < dtAssetInfo.Rows.Count; i++)
                                {
                                    string strAssetISIN = Convert.ToString(dtAssetInfo.Rows[i]["SA_ISIN"]);
                                    string strSecISIN = Convert.ToString(DTSecSource.Rows[j]["Security_ISIN"]);
                                    string strAssetClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                                    string strMarketType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                                    string strMarketCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);

                                    strAssetISIN = strAssetISIN.Trim();
                                    strSecISIN = strSecISIN.Trim();
                                    strAssetClass = strAssetClass.Trim();
                                    strMarketType = strMarketType.Trim();
                                    strMarketCap = strMarketCap.Trim();
                                    if (strAssetISIN == strSecISIN)
                                    {
                                        // Same rule as the direct section: non-empty ISINs match
                                        // on ISIN alone, and two empty ISINs need equal trimmed
                                        // names.
                                        if (strAssetISIN != "" || strSecISIN != "")
                                        {
                                            if (strAssetClass == "EQ" && strMarketType == "EQ")
                                            {
                                                dr["Equity_Market_Cap"] = strMarketCap;
                                                dr["Security_Asset_Class"] = "Equity";
                                            }
                                            else if (strAssetClass == "UT" && strMarketType == "EQ")
                                            {
                                                dr["Equity_Market_Cap"] = strMarketCap;
                                                dr["Security_Asset_Class"] = "Equity Mutual Fund";
                                            }
                                            else if (strAssetClass == "FI" && strMarketType == "FI")
                                            {
                                                dr["Equity_Market_Cap"] = strMarketCap;
                                                dr["Security_Asset_Class"] = "Debt";
                                            }
                                            else if (strAssetClass == "UT" && strMarketType == "FI")
                                            {
                                                dr["Equity_Market_Cap"] = strMarketCap;
                                                dr["Security_Asset_Class"] = "Debt Mutual Fund";
                                            }
                                            else
                                            {
                                                dr["Equity_Market_Cap"] = strMarketCap;
                                                dr["Security_Asset_Class"] = "Other";
                                            }
                                        }
                                        else if (strAssetISIN == "" || strSecISIN == "")
                                        {
                                            string trimSecName = (Convert.ToString(DTSecSource.Rows[j]["Name_of_Security"])).Trim();
                                            string strLongName = (Convert.ToString(dtAssetInfo.Rows[i]["SA_Long_Name"])).Trim();
                                            if (trimSecName == strLongName)
                                            {
                                                if (strAssetClass == "EQ" && strMarketType == "EQ")
                                                {
                                                    dr["Equity_Market_Cap"] = strMarketCap;
                                                    dr["Security_Asset_Class"] = "Equity";
                                                }
                                                else if (strAssetClass == "UT" && strMarketType == "EQ")
                                                {
                                                    dr["Equity_Market_Cap"] = strMarketCap;
                                                    dr["Security_Asset_Class"] = "Equity Mutual Fund";
                                                }
                                                else if (strAssetClass == "FI" && strMarketType == "FI")
                                                {
                                                    dr["Security_Asset_Class"] = "Debt";
                                                }
                                                else if (strAssetClass == "UT" && strMarketType == "FI")
                                                {
                                                    dr["Equity_Market_Cap"] = strMarketCap;
                                                    dr["Security_Asset_Class"] = "Debt Mutual Fund";
                                                }
                                                else
                                                {
                                                    dr["Equity_Market_Cap"] = strMarketCap;
                                                    dr["Security_Asset_Class"] = "Other";
                                                }
                                            }
                                        }
                                    }
                                }
                                // The row is added whether or not any asset info matched.
                                DTNew.Rows.Add(dr);
                            }
                        }
                    }
                }
            }

            // ADD A TEMPORARY DT AND COPY THE DATA FROM DTNEW TO REMOVE THE DUPLICATES
            DataTable DTTemp = new DataTable();
            // Result table with the same columns as DTNew.
            DTTemp.TableName = "FinalSecExp";
            DTTemp.Columns.Add("Security_Name");
            DTTemp.Columns.Add("Security_ISIN");
            // Typed double again, since the final DataView sort runs on this table.
            col = new DataColumn("Exposure (%)");
            col.DataType = System.Type.GetType("System.Double");
            DTTemp.Columns.Add(col);
            DTTemp.Columns.Add("Equity_Market_Cap");
            DTTemp.Columns.Add("Security_Asset_Class");
            DataRow rowDtTemp = null;
            // Per-row accumulators, refilled from row i at the top of each outer pass.
            double temp = 0;
            string strNameOfSec = "";
            string strMarketCapOfSec = "";
            string strSecAsset = "";
            //REMOVE THE DUPLICATES          
            for (int i = 0; i < DTNew.Rows.Count; i++)
            {
                // The name, market cap and class of the first occurrence are the ones kept for a
                // merged security.
                strNameOfSec = Convert.ToString(DTNew.Rows[i]["Security_Name"]);
                string trimmedSecISIN = (Convert.ToString(DTNew.Rows[i]["Security_ISIN"])).Trim();
                temp = Convert.ToDouble(DTNew.Rows[i]["Exposure (%)"]);
                strMarketCapOfSec = Convert.ToString(DTNew.Rows[i]["Equity_Market_Cap"]);
                strSecAsset = Convert.ToString(DTNew.Rows[i]["Security_Asset_Class"]);
                // Only later rows are compared, so the first occurrence absorbs every later
                // duplicate.
                for (int j = i + 1; j < DTNew.Rows.Count; j++)
                {
                    string trimmedSecIsin = ((Convert.ToString(DTNew.Rows[j]["Security_ISIN"])).Trim());
                    string trimmedSecNametr = (Convert.ToString(DTNew.Rows[i]["Security_Name"])).Trim();
                    string trimSecNameWhileRem = (Convert.ToString(DTNew.Rows[j]["Security_Name"])).Trim();
                    if (trimmedSecISIN == trimmedSecIsin)
                    {
                        // Non-empty ISINs merge on ISIN alone; two empty ISINs merge only when the
                        // trimmed names also match. Example: rows with the same ISIN at 2.5 and
                        // 1.0 become one row at 3.5.
                        if (trimmedSecISIN != "" || trimmedSecIsin != "")
                        {
                            temp += Convert.ToDouble(DTNew.Rows[j]["Exposure (%)"]);
                            dr = DTNew.Rows[j];
                            // DTNew's rows were added and never accepted, so Delete removes them
                            // from the collection at once. The rows after j shift down, and j--
                            // makes the loop check the row now at j. The removed rows are also
                            // gone before the outer loop reaches them.
                            dr.Delete();
                            j--;
                        }
                        else if (trimmedSecISIN == "" || trimmedSecIsin == "")
                        {
                            if (trimmedSecNametr == trimSecNameWhileRem)
                            {
                                temp += Convert.ToDouble(DTNew.Rows[j]["Exposure (%)"]);
                                dr = DTNew.Rows[j];
                                dr.Delete();
                                j--;
                            }
                        }
                    }
                }

                //Get rid of low density data
                if (temp > 0.001)
                {
                    // Reached only for totals above 0.001, so zero exposures (unpriced or unheld
                    // securities) and negative totals are dropped.
                    rowDtTemp = DTTemp.NewRow();
                    rowDtTemp["Security_Name"] = strNameOfSec;
                    // The stored ISIN is the trimmed one, unlike in DTNew.
                    rowDtTemp["Security_ISIN"] = trimmedSecISIN;
                    rowDtTemp["Exposure (%)"] = temp;
                    rowDtTemp["Equity_Market_Cap"] = strMarketCapOfSec;
                    rowDtTemp["Security_Asset_Class"] = strSecAsset;
                    DTTemp.Rows.Add(rowDtTemp);
                }
            }

            DataView dv = DTTemp.DefaultView;
            // Sorts the view so that the highest exposure comes first.
            dv.Sort = "Exposure (%) desc";

            // ToTable copies the rows, in view order, into a new table.
            return dv.ToTable();


        }

        /// <summary>
        /// Values holdings the same way as SecuritywiseExposure but keeps rows apart by source.
        /// Each direct security gets one row labelled "Direct Investment", and each fund match gets
        /// one row labelled with Mutual_Fund_Name. There is no asset-class lookup, no merging of
        /// duplicates, no 0.001 cut and no sort, so rows come back in source order, direct rows
        /// first, with zero exposures kept.
        /// </summary>
        public DataTable SecurityExposureBreakdown(DataTable portfolioHoldings, DataTable DTSecSource, double totalPortfolioValue)
        {
            DataTable dtResult = new DataTable();
            dtResult.TableName = "dtResult";
            dtResult.Columns.Add("Security_Name");
            dtResult.Columns.Add("Source_of_Investment");
            dtResult.Columns.Add("Security_ISIN");
            DataColumn col = new DataColumn("Exposure (%)");
            col.DataType = System.Type.GetType("System.Double");
            dtResult.Columns.Add(col);
            DataRow dr = null;

            // Parallel lists for Direct Investment rows: index i in each refers to the same source
            // row.
            List<double> DirectPortfolioSecVal = new List<double>();
            List<string> DirectPortfolioSecName = new List<string>();
            List<string> DirectPortfolioSecISIN = new List<string>();

            List<string> MFSecISIN = new List<string>();
            List<double> AvailableQty = new List<double>();
            int DirectFlag = 0;
            int MFFlag = 0;
            DatabaseFunctions DBFun = new DatabaseFunctions();

            // Exact-string compare of Source_of_Investment; rows with any other value are left out
            // of both sections.
            for (int i = 0; i < DTSecSource.Rows.Count; i++)
            {
                if (Convert.ToString(DTSecSource.Rows[i]["Source_of_Investment"]) == "Direct Investment")
                {
                    double EQ_Qty = Convert.ToDouble(DTSecSource.Rows[i]["EQ_Quantity"]);
                    DirectPortfolioSecVal.Add(EQ_Qty);
                    string Security_Name = Convert.ToString(DTSecSource.Rows[i]["Name_of_Security"]);
                    DirectPortfolioSecName.Add(Security_Name);
                    string Security_ISIN = Convert.ToString(DTSecSource.Rows[i]["Security_ISIN"]);
                    DirectPortfolioSecISIN.Add(Security_ISIN);
                    DirectFlag++;
                }
            }

            if (DirectFlag != 0)
            {
                string[] DirectPortSecName = new string[DirectPortfolioSecName.Count];
                for (int i = 0; i < DirectPortfolioSecName.Count; i++)
                {
                    DirectPortSecName[i] = DirectPortfolioSecName[i];
                }

                // Use SAQuery to get Primary Code for the retrieved Security Names
                DataTable dtPrimaryCodes = new DataTable();
                dtPrimaryCodes = DBFun.retrieveSecurityNames(DirectPortSecName);
                // Holds null for any name that no LongName matches. When several rows match, the
                // last one wins.
                string[] PrimaryCode = new string[DirectPortSecName.Length];
                for (int i = 0; i < DirectPortSecName.Length; i++)
                {
                    for (int j = 0; j < dtPrimaryCodes.Rows.Count; j++)
                    {
                        string strName1 = DirectPortSecName[i];
                        string strName2 = Convert.ToString(dtPrimaryCodes.Rows[j]["LongName"]);
                        string trimName1 = strName1.Trim();
                        strName2 = strName2.Trim();
                        if (trimName1 == strName2)
                        {
                            string strPrimaryCode = Convert.ToString(dtPrimaryCodes.Rows[j]["Code"]);
                            strPrimaryCode = strPrimaryCode.Trim();
                            PrimaryCode[i] = strPrimaryCode;
                        }
                    }

                }

                DataTable dtSecuritiesLatestData = new DataTable();
                // Latest prices keyed by the codes above. Each code is compared with the trimmed
                // SA_Long_Name column of this table.
                dtSecuritiesLatestData = DBFun.retrieveSecuritiesLatestData(PrimaryCode);

                double[] NAR = new double[DirectPortfolioSecName.Count];
                double[] Valuation = new double[DirectPortfolioSecName.Count];

                for (int i = 0; i < PrimaryCode.Length; i++)
                {
                    // The first rows of the latest-data table (newest first), one per code, are
                    // read, or all of them when it holds fewer. If a code finds no match, its
                    // close stays 0 and its exposure is 0.
                    for (int j = 0; j < PrimaryCode.Length && j < dtSecuritiesLatestData.Rows.Count; j++)
                    {
                        string strPrimCode = Convert.ToString(dtSecuritiesLatestData.Rows[j]["SA_Long_Name"]);
                        strPrimCode = strPrimCode.Trim();
                        if (PrimaryCode[i] == strPrimCode)
                        {
                            NAR[i] = Convert.ToDouble(dtSecuritiesLatestData.Rows[j]["SA_Close"]);
                        }
                    }
                }

                for (int i = 0; i < DirectPortfolioSecVal.Count; i++)
                {
                    Valuation[i] = (DirectPortfolioSecVal[i] * NAR[i]);
                }

                for (int i = 0; i < DirectPortfolioSecName.Count; i++)
                {
                    // Example: 200 units at a close of 50, over a total of 200000, give (10000 /
                    // 200000) × 100 = 5.
                    double SecPercentage = (Valuation[i] / totalPortfolioValue) * 100;
                    dr = dtResult.NewRow();
                    dr["Security_Name"] = DirectPortfolioSecName[i];
                    dr["Source_of_Investment"] = "Direct Investment";
                    dr["Security_ISIN"] = DirectPortfolioSecISIN[i];
                    dr["Exposure (%)"] = SecPercentage;
                    dtResult.Rows.Add(dr);
                }
            }

            // Mutual Fund Investment
            for (int i = 0; i < DTSecSource.Rows.Count; i++)
            {

                // Only the fund ISIN is collected here; the security ISIN is read straight from
                // the source row when the output row is built.
                if (Convert.ToString(DTSecSource.Rows[i]["Source_of_Investment"]) == "Mutual Fund Investment")
                {
                    string mfISIN = (Convert.ToString(DTSecSource.Rows[i]["Mutual_Fund_ISIN"])).Trim(); // Mutual_Fund_ISIN

                    MFSecISIN.Add(mfISIN);
                    MFFlag++;
                }
            }


            if (MFFlag != 0)
            {
                // Get the security codes for mutual funds.
                string[] MFSecsNames = new string[MFSecISIN.Count];
                for (int i = 0; i < MFSecISIN.Count; i++)
                {
                    MFSecsNames[i] = MFSecISIN[i];
                }

                // Use SAQuery to get Primary Code for the retrieved Security Names
                DataTable dtPrimarySecCodes = new DataTable();
                // Fund ISINs go to the name lookup, and its Code column, untrimmed, becomes the
                // list of fund codes.
                dtPrimarySecCodes = DBFun.retrieveSecurityNames(MFSecsNames);
                // Index k is shared by dtLatestSecDetails rows and AvailableQty,
                // so both must stay in the same order.
                string[] MFSecurityCode = new string[dtPrimarySecCodes.Rows.Count];
                for (int i = 0; i < dtPrimarySecCodes.Rows.Count; i++)
                {
                    MFSecurityCode[i] = Convert.ToString(dtPrimarySecCodes.Rows[i]["Code"]);
                }

                // Get security details for retrieved code
                DataTable dtLatestSecDetails = new DataTable();
                dtLatestSecDetails = DBFun.retrieveSecuritiesLatestData(MFSecurityCode);

                // Add quantity for retrieved mutual fund in direct portfolio to a list
                for (int i = 0; i < MFSecurityCode.Length && i < dtLatestSecDetails.Rows.Count; i++)
                {
                    double fundQty = 0;
                    for (int j = 0; j < portfolioHoldings.Rows.Count; j++)
                    {
                        string strMFSecurityCode = Convert.ToString(portfolioHoldings.Rows[j]["CEHDF_Stock_Code"]);
                        string SecNameFromList = Convert.ToString(dtLatestSecDetails.Rows[i]["SA_Long_Name"]);
                        string SecISINFromList = Convert.ToString(dtLatestSecDetails.Rows[i]["SA_ISIN"]);

                        // A holding counts when its trimmed CEHDF_Stock_Code equals the row's
                        // trimmed SA_Long_Name or its trimmed SA_ISIN.
                        if (strMFSecurityCode.Trim() == SecNameFromList.Trim() || strMFSecurityCode.Trim() == SecISINFromList.Trim())
                        {
                            fundQty += Convert.ToDouble(portfolioHoldings.Rows[j]["CEHDF_Available_Qty"]);
                        }
                    }
                    AvailableQty.Add(fundQty);
                }

                double SecVal = 0;

                // Each fund row is paired with every latest-data row whose trimmed SA_ISIN equals
                // its trimmed fund ISIN, and each pair yields one output row.
                for (int j = 0; j < DTSecSource.Rows.Count; j++)
                {
                    if (Convert.ToString(DTSecSource.Rows[j]["Source_of_Investment"]) == "Mutual Fund Investment")
                    {
                        for (int k = 0; k < AvailableQty.Count; k++)
                        {
                            string String_Name_Of_Mutual_Fund = (Convert.ToString(DTSecSource.Rows[j]["Mutual_Fund_ISIN"])).Trim();
                            string trimed_SA_ISIN = (Convert.ToString(dtLatestSecDetails.Rows[k]["SA_ISIN"])).Trim();

                            if (String_Name_Of_Mutual_Fund == trimed_SA_ISIN)
                            {
                                double String_Close = Convert.ToDouble(dtLatestSecDetails.Rows[k]["SA_Close"]);
                                double String_Prct_To_NAV = Convert.ToDouble(DTSecSource.Rows[j]["Perc_to_NAV"]);
                                // Example: a close of 20 times 500 units is 10000; divided by
                                // 200000 that is 0.05, and times a Perc_to_NAV of 4 it gives 0.2.
                                // Unlike the direct rows, there is no multiplication by 100.
                                SecVal = ((String_Close) * (AvailableQty[k])) / totalPortfolioValue * String_Prct_To_NAV;

                                dr = dtResult.NewRow();
                                dr["Security_Name"] = DTSecSource.Rows[j]["Name_of_Security"];
                                // Fund rows take the fund's name as their source label rather than
                                // a fixed string.
                                dr["Source_of_Investment"] = DTSecSource.Rows[j]["Mutual_Fund_Name"];
                                dr["Security_ISIN"] = DTSecSource.Rows[j]["Security_ISIN"];
                                dr["Exposure (%)"] = SecVal;
                                dtResult.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            // Direct rows come first, then fund rows, and identical securities are not merged.
            return dtResult;
        }

        /// <summary>
        /// Sums a security-exposure table into three fixed rows: Equity, Fixed Income and Other, in
        /// that order and always present. Each input row is matched to asset info by trimmed ISIN,
        /// or by exact name when both ISINs are empty. Matched rows are classed by the
        /// (SA_Asset_Class, SA_Market_Type) pair, and their Exposure (%) values are added up. Input
        /// rows with no asset-info match add to no bucket, so the three totals can sum to less than
        /// the input.
        /// </summary>
        public DataTable AssetClassExposure(DataTable SecExposure)
        {
            DatabaseFunctions DBFun = new DatabaseFunctions();
            //Add Columns to DataTable to get all the details
            List<string> DirectPortSecISIN = new List<string>();
            // Staging table holding one row per matched (asset row, exposure row) pair, with the
            // class, market type and cap copied untrimmed.
            DataTable dtTempAssetInfo = new DataTable();
            dtTempAssetInfo.TableName = "dtTemp";
            dtTempAssetInfo.Columns.Add("Security_Name");
            dtTempAssetInfo.Columns.Add("Security_ISIN");
            dtTempAssetInfo.Columns.Add("Asset_Class");
            dtTempAssetInfo.Columns.Add("Market_Type");
            dtTempAssetInfo.Columns.Add("Market_Cap");
            DataColumn col = new DataColumn("Exposure (%)");
            col.DataType = System.Type.GetType("System.Double");
            dtTempAssetInfo.Columns.Add(col);
            DataRow dr = null;

            // Get ISIN for all securities
            for (int i = 0; i < SecExposure.Rows.Count; i++)
            {
                // Convert.ToString turns DBNull into an empty string, so Trim never receives null
                // here.
                string Security_ISIN = Convert.ToString(SecExposure.Rows[i]["Security_ISIN"]);
                Security_ISIN = Security_ISIN.Trim();
                DirectPortSecISIN.Add(Security_ISIN);
            }

            // Straight copy of the trimmed ISINs, empty ones included, into the array form the
            // lookup takes.
            string[] DirectPortSecISINWithoutNull = new string[DirectPortSecISIN.Count()];
            for (int i = 0; i < DirectPortSecISIN.Count(); i++)
            {
                DirectPortSecISINWithoutNull[i] = DirectPortSecISIN[i];
            }

            // Get Asset Information for all the securities
            DataTable dtAssetInfo = new DataTable();
            dtAssetInfo = DBFun.retrieveAssetInfo(DirectPortSecISINWithoutNull);

            // Every asset row is tried against every exposure row, with no early exit, and each
            // matching pair adds its own staging row.
            for (int i = 0; i < dtAssetInfo.Rows.Count; i++)
            {
                for (int j = 0; j < SecExposure.Rows.Count; j++)
                {
                    string assetISIN = Convert.ToString(dtAssetInfo.Rows[i]["SA_ISIN"]);
                    string secISIN = Convert.ToString(SecExposure.Rows[j]["Security_ISIN"]);
                    string assetSecName = Convert.ToString(dtAssetInfo.Rows[i]["SA_Long_Name"]);
                    string secExpSecName = Convert.ToString(SecExposure.Rows[j]["Security_Name"]);
                    assetISIN = assetISIN.Trim();
                    secISIN = secISIN.Trim();

                    // ISINs are trimmed before this compare, but the names used in the empty-ISIN
                    // branch are compared untrimmed.
                    if (assetISIN == secISIN)
                    {
                        if (assetISIN != "" || secISIN != "")
                        {
                            string assetClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                            string marketType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                            string marketCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                            double SecExp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);

                            dr = dtTempAssetInfo.NewRow();
                            dr["Security_Name"] = assetSecName;
                            dr["Security_ISIN"] = assetISIN;
                            dr["Asset_Class"] = assetClass;
                            dr["Market_Type"] = marketType;
                            dr["Market_Cap"] = marketCap;
                            dr["Exposure (%)"] = SecExp;
                            dtTempAssetInfo.Rows.Add(dr);
                        }
                        else if (assetISIN == "" || secISIN == "")
                        {
                            if (assetSecName == secExpSecName)
                            {
                                string assetClass = Convert.ToString(dtAssetInfo.Rows[i]["SA_Asset_Class"]);
                                string marketType = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Type"]);
                                string marketCap = Convert.ToString(dtAssetInfo.Rows[i]["SA_Market_Cap"]);
                                double SecExp = Convert.ToDouble(SecExposure.Rows[j]["Exposure (%)"]);

                                dr = dtTempAssetInfo.NewRow();
                                dr["Security_Name"] = assetSecName;
                                // Both ISINs are empty in this branch, so an empty string is
                                // stored.
                                dr["Security_ISIN"] = "";
                                dr["Asset_Class"] = assetClass;
                                dr["Market_Type"] = marketType;
                                dr["Market_Cap"] = marketCap;
                                dr["Exposure (%)"] = SecExp;
                                dtTempAssetInfo.Rows.Add(dr);
                            }
                        }
                    }
                }
            }


            DataTable dtAssetClassExposure = new DataTable();
            dtAssetClassExposure.TableName = "dtResult";
            dtAssetClassExposure.Columns.Add("Asset_Class");
            DataColumn col1 = new DataColumn("Exposure (%)");
            col1.DataType = System.Type.GetType("System.Double");
            dtAssetClassExposure.Columns.Add(col1);
            DataRow dr1 = null;

            double EquityAssetExposure = 0;
            double FixedAssetExposure = 0;
            double OtherAssetExposure = 0;
            // Class and market type are trimmed here, since the staging table keeps them raw.
            // EQ/EQ and UT/EQ add to Equity, FI/FI and UT/FI add to Fixed Income, and anything
            // else, empty values included, adds to Other. Example: staging rows EQ/EQ at 3.5,
            // UT/FI at 2 and one other pair at 1 give Equity 3.5, Fixed Income 2 and Other 1.
            for (int i = 0; i < dtTempAssetInfo.Rows.Count; i++)
            {
                string assetClass = Convert.ToString(dtTempAssetInfo.Rows[i]["Asset_Class"]);
                string marketType = Convert.ToString(dtTempAssetInfo.Rows[i]["Market_Type"]);
                assetClass = assetClass.Trim();
                marketType = marketType.Trim();
                double SecExp = Convert.ToDouble(dtTempAssetInfo.Rows[i]["Exposure (%)"]);
                if ((assetClass == "EQ" && marketType == "EQ") || (assetClass == "UT" && marketType == "EQ"))
                {
                    EquityAssetExposure = EquityAssetExposure + SecExp;
                }
                else if ((assetClass == "FI" && marketType == "FI") || (assetClass == "UT" && marketType == "FI"))
                {
                    FixedAssetExposure = FixedAssetExposure + SecExp;
                }
                else
                {
                    OtherAssetExposure = OtherAssetExposure + SecExp;
                }
            }
            // All three rows are always written, with 0 for a bucket that received nothing, so
            // callers can rely on this fixed order.
            dr1 = dtAssetClassExposure.NewRow();
            dr1["Asset_Class"] = "Equity";
            dr1["Exposure (%)"] = EquityAssetExposure;
            dtAssetClassExposure.Rows.Add(dr1);

            dr1 = dtAssetClassExposure.NewRow();
            dr1["Asset_Class"] = "Fixed Income";
            dr1["Exposure (%)"] = FixedAssetExposure;
            dtAssetClassExposure.Rows.Add(dr1);

            dr1 = dtAssetClassExposure.NewRow();
            dr1["Asset_Class"] = "Other";
            dr1["Exposure (%)"] = OtherAssetExposure;
            dtAssetClassExposure.Rows.Add(dr1);

            return dtAssetClassExposure;
        }
    }
}
