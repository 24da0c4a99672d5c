/*
 * Builds and stores a grid of priced yields for every combination of point offset, currency pair,
 * tenor and barrier percentage requested for an entity. GeneratePublishMatrix first creates the
 * helper objects held in fields of the PremiumCalculations base. It then reads a spot rate and a
 * point shift for each pair and picks the pricer named by the entity's configured pricing model.
 * Each combination becomes one row of an in-memory table with strike, barrier level, spot, both
 * currencies and rounded and raw yields. Only after every row is priced are the stored rows for
 * the requested pairs deleted and the new table written in a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace PelroRio.Service.PremiumCalculations
{
    namespace ServiceFunctions
    {
        public class PublishMatrix : PremiumCalculations
        {
            private DataTable dtMatrixStrike;
            private DataTable dtMatrixPair;
            private DataTable dtMatrixTenor;
            private DataTable dtMatrixTrigger;
            /// <summary>
            /// Supplies the per-entity settings (pricing model, client direction, fixing amounts
            /// and frequencies); it is replaced on every call to GeneratePublishMatrix.
            /// </summary>
            private ConfigurationFunctions oConfig;

            /// <summary>
            /// Each array is one axis of the grid, so the row count is the product of the four
            /// array lengths. If any array is empty there are no combinations, but for a recognised
            /// model the stored rows for the given pairs are still deleted and an empty table is
            /// written. Returns true whenever it finishes without an exception, including when the
            /// model is not recognised and nothing is written.
            /// </summary>
            public bool GeneratePublishMatrix(string Product_ID, string entityID, string[] assetPair, string[] softTenor, string[] points, string[] barrier, string user)
            {
                oAssetFunctions = new AssetFunctions();
                oDBFunctions = new DatabaseFunctions();
                oConfig = new ConfigurationFunctions();
                oPricingFunctions = new PricingFunctions(oMathFunctions, oScheduleGeneration, oDBFunctions, oConfig);
                oUtilityFunctions = new UtilityFunctions();
                oScheduleGeneration = new PelroRio.Services.ScheduleGeneration.ScheduleGeneration();
                oMathFunctions = new MathFunctions();
                oMarketDataFunctions = new MarketDataFunctions(oDBFunctions, oPricingFunctions, oConfig, oAssetFunctions, oMathFunctions, oScheduleGeneration);

                dtMatrixStrike = oDBFunctions.GetMatrixParameters("Strike");
                dtMatrixPair = oDBFunctions.GetMatrixParameters("Pair");
                dtMatrixTenor = oDBFunctions.GetMatrixParameters("Tenor");
                dtMatrixTrigger = oDBFunctions.GetMatrixParameters("Trigger");

                string businessDate = string.Empty;
                // The business date only fills the Published_at column; if the lookup fails,
                // today's date in short format is used instead.
                if (PelroRio.SVCLib.Core.Timezone.PelroRioBusinessDate.GetBusinessDate(Convert.ToInt64(entityID), ref businessDate) != PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                {
                    businessDate = DateTime.Now.ToString("d");
                }

                string pricedYield = string.Empty;
                // Seeded with one null element so the first SelectMany has a prefix to extend;
                // concatenating null with a string yields that string alone.
                IEnumerable<string> combinations = new List<string>() { null };
                List<string> separator = new List<string>() { "," };
                List<string> pointsList = points.ToList();
                List<string> pairList = assetPair.ToList();
                List<string> barrierList = barrier.ToList();
                List<string> tenorList = softTenor.ToList();
                string[] parts = null;

                // Cartesian product in the order point, pair, tenor, barrier with commas between
                // them; e.g. points {10, 20}, pairs {EUR-USD}, tenors {3M}, barriers {90} give
                // "10,EUR-USD,3M,90" and "20,EUR-USD,3M,90". The query is lazy and is only run by
                // the foreach inside the chosen case.
                foreach (List<string> list in new List<List<string>>() { pointsList, separator, pairList, separator, tenorList, separator, barrierList })
                {
                    combinations = combinations.SelectMany(o => list.Select(s => o + s));
                }

                Dictionary<string, double> spotRates = new Dictionary<string, double>();
                Dictionary<string, string> pointShifts = new Dictionary<string, string>();
                // Spot and point shift are fetched once per pair rather than once per combination.
                // A pair listed twice makes Dictionary.Add throw before anything is priced or
                // deleted.
                foreach (string pair in pairList)
                {
                    string leftAsset = oAssetFunctions.GetLeftAsset(pair);
                    string rightAsset = oAssetFunctions.GetRightAsset(pair);
                    spotRates.Add(pair, oMarketDataFunctions.GetFXSpot(leftAsset, rightAsset));
                    pointShifts.Add(pair, oDBFunctions.GetPointShifts(pair));
                }

                // Columns are added without a type, so they hold strings, and the rows below fill
                // them by position, so the order of these Add calls must stay in step with the
                // indexes 0 to 14.
                DataTable dtPublish = new DataTable();
                dtPublish.Columns.Add("GO_pair");
                dtPublish.Columns.Add("Soft_Tenor");
                dtPublish.Columns.Add("Barrier");
                dtPublish.Columns.Add("GO_spot");
                dtPublish.Columns.Add("GO_strike");
                dtPublish.Columns.Add("Depoist_ccy");
                dtPublish.Columns.Add("Alternate_ccy");
                dtPublish.Columns.Add("Rounded_yield");
                dtPublish.Columns.Add("Product_code");
                dtPublish.Columns.Add("Published_at");
                dtPublish.Columns.Add("Pricing_model");
                dtPublish.Columns.Add("GO_Points");
                dtPublish.Columns.Add("Published_Yield");
                dtPublish.Columns.Add("Call_Put");
                dtPublish.Columns.Add("User");

                // The model name must match one of the three case labels exactly; any other value
                // skips both pricing and the database write.
                string pricingModel = oConfig.FXFP_GetPricingModel(Convert.ToInt32(entityID));

                switch (pricingModel)
                {
                    case "BlackScholes":
                        foreach (string combination in combinations)
                        {
                            // parts[0] is the point offset, parts[1] the pair, parts[2] the tenor
                            // and parts[3] the barrier percentage; a value that itself contains a
                            // comma would shift these indexes.
                            parts = combination.ToString().Split(new char[] { ',' });
                            // Strike is spot plus points scaled by the pair's shift: spot 1.1000,
                            // points 25, shift 4 gives 1.1000 + 25 / 10^4 = 1.1025.
                            double strike = spotRates[parts[1]] + Convert.ToDouble(parts[0]) / Math.Pow(10d, Convert.ToDouble(pointShifts[parts[1]]));
                            // The barrier is a percentage of spot: 95 with spot 1.1000 gives 95 ×
                            // 1.1 / 100 = 1.045.
                            double barrierLevel = Convert.ToDouble(parts[3]) * spotRates[parts[1]] / 100d;

                            // The pricer gets the tenor, today's date, the pair, strike, spot and
                            // barrier as strings, plus the entity settings and the pair's left
                            // currency. Pricing uses today's date while Published_at carries the
                            // business date, so the two can differ.
                            pricedYield = FXFPBlackScholesPricer(parts[2], DateTime.Today.ToString("d"), parts[1], oConfig.FXFP_GetClientDirection(Convert.ToInt32(entityID)), strike.ToString(), spotRates[parts[1]].ToString(), "2.9", barrierLevel.ToString(), oConfig.FXFP_GetFixingAmountA(Convert.ToInt32(entityID)), oConfig.FXFP_GetFixingAmountB(Convert.ToInt32(entityID)), oConfig.FXFP_GetSettlementFrequency(Convert.ToInt32(entityID)), oConfig.FXFP_GetFixingFrequency(Convert.ToInt32(entityID)), parts[1].Split(new char[] { '-' })[0].Trim(), "365", "1", "1", entityID, "0");

                            DataRow drPublish = dtPublish.NewRow();
                            drPublish[0] = parts[1];
                            drPublish[1] = parts[2];
                            drPublish[2] = barrierLevel.ToString();
                            drPublish[3] = spotRates[parts[1]].ToString();
                            drPublish[4] = strike.ToString();
                            // Pairs must be written as two currencies joined by a hyphen; without
                            // one, the [1] index on the next line throws.
                            drPublish[5] = parts[1].Split(new char[] { '-' })[0].Trim();
                            drPublish[6] = parts[1].Split(new char[] { '-' })[1].Trim();
                            drPublish[7] = Math.Round(Convert.ToDouble(pricedYield), 2).ToString();
                            drPublish[8] = Product_ID;
                            drPublish[9] = businessDate;
                            drPublish[10] = "Black Scholes";
                            drPublish[11] = parts[0];
                            drPublish[12] = pricedYield;
                            drPublish[13] = entityID;
                            drPublish[14] = user;
                            dtPublish.Rows.Add(drPublish);
                        }
                        // Deleting only after the loop means a failure while pricing any
                        // combination leaves the previously stored matrix for these pairs in
                        // place.
                        foreach (string pair in assetPair)
                        {
                            oDBFunctions.DeletePublishMatrix(pair);
                        }
                        oDBFunctions.UpdatePublishMatrix(dtPublish);
                        break;

                    case "VannaVolga":
                        // Same flow as the BlackScholes case; only the pricer called and the model
                        // label written to column 10 differ.
                        foreach (string combination in combinations)
                        {
                            parts = combination.ToString().Split(new char[] { ',' });
                            double strike = spotRates[parts[1]] + Convert.ToDouble(parts[0]) / Math.Pow(10d, Convert.ToDouble(pointShifts[parts[1]]));
                            double barrierLevel = Convert.ToDouble(parts[3]) * spotRates[parts[1]] / 100d;

                            pricedYield = FXFPVannaVolgaPricer(parts[2], DateTime.Today.ToString("d"), parts[1], oConfig.FXFP_GetClientDirection(Convert.ToInt32(entityID)), strike.ToString(), spotRates[parts[1]].ToString(), "2.9", barrierLevel.ToString(), oConfig.FXFP_GetFixingAmountA(Convert.ToInt32(entityID)), oConfig.FXFP_GetFixingAmountB(Convert.ToInt32(entityID)), oConfig.FXFP_GetSettlementFrequency(Convert.ToInt32(entityID)), oConfig.FXFP_GetFixingFrequency(Convert.ToInt32(entityID)), parts[1].Split(new char[] { '-' })[0].Trim(), "365", "1", "1", entityID, "0");

                            DataRow drPublish = dtPublish.NewRow();
                            drPublish[0] = parts[1];
                            drPublish[1] = parts[2];
                            drPublish[2] = barrierLevel.ToString();
                            drPublish[3] = spotRates[parts[1]].ToString();
                            drPublish[4] = strike.ToString();
                            drPublish[5] = parts[1].Split(new char[] { '-' })[0].Trim();
                            drPublish[6] = parts[1].Split(new char[] { '-' })[1].Trim();
                            drPublish[7] = Math.Round(Convert.ToDouble(pricedYield), 2).ToString();
                            drPublish[8] = Product_ID;
                            drPublish[9] = businessDate;
                            drPublish[10] = "Vanna Volga";
                            drPublish[11] = parts[0];
                            drPublish[12] = pricedYield;
                            drPublish[13] = entityID;
                            drPublish[14] = user;
                            dtPublish.Rows.Add(drPublish);
                        }
                        foreach (string pair in assetPair)
                        {
                            oDBFunctions.DeletePublishMatrix(pair);
                        }
                        oDBFunctions.UpdatePublishMatrix(dtPublish);
                        break;

                    case "Dupire":
                        // Same flow again, using the Dupire pricer and label.
                        foreach (string combination in combinations)
                        {
                            parts = combination.ToString().Split(new char[] { ',' });
                            double strike = spotRates[parts[1]] + Convert.ToDouble(parts[0]) / Math.Pow(10d, Convert.ToDouble(pointShifts[parts[1]]));
                            double barrierLevel = Convert.ToDouble(parts[3]) * spotRates[parts[1]] / 100d;

                            pricedYield = FXFPDupirePricer(parts[2], DateTime.Today.ToString("d"), parts[1], oConfig.FXFP_GetClientDirection(Convert.ToInt32(entityID)), strike.ToString(), spotRates[parts[1]].ToString(), "2.9", barrierLevel.ToString(), oConfig.FXFP_GetFixingAmountA(Convert.ToInt32(entityID)), oConfig.FXFP_GetFixingAmountB(Convert.ToInt32(entityID)), oConfig.FXFP_GetSettlementFrequency(Convert.ToInt32(entityID)), oConfig.FXFP_GetFixingFrequency(Convert.ToInt32(entityID)), parts[1].Split(new char[] { '-' })[0].Trim(), "365", "1", "1", entityID, "0");

                            DataRow drPublish = dtPublish.NewRow();
                            drPublish[0] = parts[1];
                            drPublish[1] = parts[2];
                            drPublish[2] = barrierLevel.ToString();
                            drPublish[3] = spotRates[parts[1]].ToString();
                            drPublish[4] = strike.ToString();
                            drPublish[5] = parts[1].Split(new char[] { '-' })[0].Trim();
                            drPublish[6] = parts[1].Split(new char[] { '-' })[1].Trim();
                            drPublish[7] = Math.Round(Convert.ToDouble(pricedYield), 2).ToString();
                            drPublish[8] = Product_ID;
                            drPublish[9] = businessDate;
                            drPublish[10] = "Dupire";
                            drPublish[11] = parts[0];
                            drPublish[12] = pricedYield;
                            drPublish[13] = entityID;
                            drPublish[14] = user;
                            dtPublish.Rows.Add(drPublish);
                        }
                        foreach (string pair in assetPair)
                        {
                            oDBFunctions.DeletePublishMatrix(pair);
                        }
                        oDBFunctions.UpdatePublishMatrix(dtPublish);
                        break;

                    // An unrecognised model leaves the stored matrix untouched.
                    default:
                        break;
                }

                return true;
            }
        }
    }
}
