using PelroRio.DataContract.PremiumCalculations;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.Services.Market;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
#if MISSING_IN_CODE
        /// <summary>
        /// Get Vol details
        /// </summary>
        /// <param name="ForwwadDay"></param>
        /// <param name="entityID"></param>
        /// <param name="CcyPair"></param>
        /// <param name="User"></param>
        /// <returns></returns>
        public string GetATMVol(string ForwwadDay, string entityID, string CcyPair, string User)
        {
            try
            {
                AF = new AdditionalFunction();
                // The ATM request passes zero spot and strike. The result is read from the book
                // vol output, not from VOL.
                double spot = Convert.ToDouble(0);
                double strike = Convert.ToDouble(0);
                double ForwardExpiry = Convert.ToDouble(ForwwadDay);
                double Tenor = Convert.ToDouble(ForwwadDay);
                double TTE = Convert.ToDouble(0);
                double VOL = 0;
                int EntityID = Convert.ToInt32(entityID);
                string Ask_Tenors = "";
                string ASK_Strikes = "";
                string ASK_Vol = "";
                string Bid_Tenors = "";
                string BID_Strikes = "";
                string BID_Vol = "";
                string MID_Tenors = "";
                string MID_Strikes = "";
                string MID_Vol = "";
                double RetSpot = 0;
                double RetTick = 0;
                double odblVolbook = 0;
                double strAsk = 0;
                double strBid = 0;
                double strMid = 0;
                // Only element 0 of these 1000-slot buffers is set: one expiry, one strike and one
                // booking tenor.
                double[] expirydate = new double[1000];
                expirydate[0] = ForwardExpiry;
                double vol_bid = 0;
                double vol_book = 0;
                double[] strikes = new double[1000];
                strikes[0] = strike;
                double[] bookdate = new double[1000];
                bookdate[0] = Tenor;
                double strVOl = 0;
                double[] returnTenor = new double[1000];
                // This call fills the bid, mid and ask tenor, strike and vol grids, plus spot and
                // tick. The grids are then passed to the vol lookup.
                AF.VolConfig(EntityID, CcyPair, ref Ask_Tenors, ref MID_Tenors, ref Bid_Tenors, ref ASK_Strikes, ref MID_Strikes, ref BID_Strikes, ref ASK_Vol, ref MID_Vol, ref BID_Vol, ref RetSpot, ref RetTick);
                // The side is fixed as a call and BUY.
                AF.PELRORIO_GET_VOL(CcyPair, "Call", MID_Strikes, expirydate, bookdate, ForwardExpiry, strikes, spot, RetSpot, RetTick, BID_Strikes, ASK_Vol, User, entityID, Bid_Tenors, ASK_Strikes, ref vol_bid, ref vol_book, ref VOL, ref TTE, "BUY", MID_Tenors, Ask_Tenors, MID_Vol, BID_Vol, ref strVOl, ref strAsk, ref strBid, ref strMid, ref odblVolbook, ref returnTenor);
                return odblVolbook.ToString();
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
            finally
            {
                // The shared AF field is cleared on every exit. Concurrent calls on the same
                // instance would overwrite each other's AF.
                AF = null;
            }
        }
#endif


#if MISSING_IN_CODE
        /// <summary>
        /// Get Vol details
        /// </summary>
        /// <param name="ForwwadDay"></param>
        /// <param name="entityID"></param>
        /// <param name="CcyPair"></param>
        /// <param name="User"></param>
        /// <returns></returns>
        public string GetStrikeVol(string ForwwadDay, string entityID, string CcyPair, string User, string CallPut, string BankBuySell, string Strike, string Spot)
        {
            try
            {
                AF = new AdditionalFunction();
                double spot = Convert.ToDouble(Spot);
                double strike = Convert.ToDouble(Strike);
                double ForwardExpiry = Convert.ToDouble(ForwwadDay);
                double Tenor = Convert.ToDouble(ForwwadDay);
                double TTE = Convert.ToDouble(0);
                double VOL = 0;
                int EntityID = Convert.ToInt32(entityID);
                string Ask_Tenors = "";
                string ASK_Strikes = "";
                string ASK_Vol = "";
                string Bid_Tenors = "";
                string BID_Strikes = "";
                string BID_Vol = "";
                string MID_Tenors = "";
                string MID_Strikes = "";
                string MID_Vol = "";
                double RetSpot = 0;
                double RetTick = 0;
                double odblVolbook = 0;
                double strAsk = 0;
                double strBid = 0;
                double strMid = 0;
                double[] expirydate = new double[1000];
                expirydate[0] = ForwardExpiry;
                double vol_bid = 0;
                double vol_book = 0;
                double[] strikes = new double[1000];
                strikes[0] = strike;
                double[] bookdate = new double[1000];
                bookdate[0] = Tenor;
                double strVOl = 0;
                double[] returnTenor = new double[1000];
            
                // Spot and tick are loaded first. VolConfig then receives them by ref and may
                // overwrite them.
                AF.getCurrencyPairDetails(CcyPair, ref RetSpot, ref RetTick);
                AF.VolConfig(EntityID, CcyPair, ref Ask_Tenors, ref MID_Tenors, ref Bid_Tenors, ref ASK_Strikes, ref MID_Strikes, ref BID_Strikes, ref ASK_Vol, ref MID_Vol, ref BID_Vol, ref RetSpot, ref RetTick);
                AF.PELRORIO_GET_VOL(CcyPair, CallPut, MID_Strikes, expirydate, bookdate, ForwardExpiry, strikes, spot, RetSpot, RetTick, BID_Strikes, ASK_Vol, User, entityID, Bid_Tenors, ASK_Strikes, ref vol_bid, ref vol_book, ref VOL, ref TTE, BankBuySell, MID_Tenors, Ask_Tenors, MID_Vol, BID_Vol, ref strVOl, ref strAsk, ref strBid, ref strMid, ref odblVolbook, ref returnTenor);
                // This returns the strike vol in VOL, unlike GetATMVol, which returns the book
                // vol.
                return VOL.ToString();
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
            finally
            {
                AF = null;
            }
        }
#endif

      
#if MISSING_IN_CODE
        /// <summary>
        /// This matches GetStrikeVol but returns the vol as a double for internal callers.
        /// </summary>
        public double Double_GetStrikeVol(string ForwwadDay, string entityID, string CcyPair, string User, string CallPut, string BankBuySell, string Strike, string Spot)
        {
            try
            {
                AF = new AdditionalFunction();
                double spot = Convert.ToDouble(Spot);
                double strike = Convert.ToDouble(Strike);
                double ForwardExpiry = Convert.ToDouble(ForwwadDay);
                double Tenor = Convert.ToDouble(ForwwadDay);
                double TTE = Convert.ToDouble(0);
                double VOL = 0;
                int EntityID = Convert.ToInt32(entityID);
                string Ask_Tenors = "";
                string ASK_Strikes = "";
                string ASK_Vol = "";
                string Bid_Tenors = "";
                string BID_Strikes = "";
                string BID_Vol = "";
                string MID_Tenors = "";
                string MID_Strikes = "";
                string MID_Vol = "";
                double RetSpot = 0;
                double RetTick = 0;
                double odblVolbook = 0;
                double strAsk = 0;
                double strBid = 0;
                double strMid = 0;
                double[] expirydate = new double[1000];
                expirydate[0] = ForwardExpiry;
                double vol_bid = 0;
                double vol_book = 0;
                double[] strikes = new double[1000];
                strikes[0] = strike;
                double[] bookdate = new double[1000];
                bookdate[0] = Tenor;
                double strVOl = 0;
                double[] returnTenor = new double[1000];

                AF.getCurrencyPairDetails(CcyPair, ref RetSpot, ref RetTick);
                AF.VolConfig(EntityID, CcyPair, ref Ask_Tenors, ref MID_Tenors, ref Bid_Tenors, ref ASK_Strikes, ref MID_Strikes, ref BID_Strikes, ref ASK_Vol, ref MID_Vol, ref BID_Vol, ref RetSpot, ref RetTick);
                AF.PELRORIO_GET_VOL(CcyPair, CallPut, MID_Strikes, expirydate, bookdate, ForwardExpiry, strikes, spot, RetSpot, RetTick, BID_Strikes, ASK_Vol, User, entityID, Bid_Tenors, ASK_Strikes, ref vol_bid, ref vol_book, ref VOL, ref TTE, BankBuySell, MID_Tenors, Ask_Tenors, MID_Vol, BID_Vol, ref strVOl, ref strAsk, ref strBid, ref strMid, ref odblVolbook, ref returnTenor);
                return VOL;
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
            finally
            {
                // The shared AF field is cleared on every exit, as in the other vol methods.
                AF = null;
            }
        }
#endif

        #region Black Scholes Methods

        /// <summary>
        ///  Get Black Scholes Put price
        /// </summary>
        /// <param name="spot"></param>
        /// <param name="IR1"></param>
        /// <param name="IR2"></param>
        /// <param name="Vol"></param>
        /// <param name="Expiry"></param>
        /// <param name="strike"></param>
        /// <returns></returns>
        public string BSPut(string spot, string IR1, string IR2, string Vol, string Expiry, string strike)
        {
            try
            {
                vanna_volga_functions oBS = new vanna_volga_functions();

                // A blank spot, vol, expiry or strike returns "0" instead of throwing. Blank rates
                // are treated as zero. Null inputs are not caught here.
                if (spot == "" || Vol == "" || Expiry == "" || strike == "")
                {
                    return "0";
                }

                if (IR1 == "")
                {
                    IR1 = "0";
                }
                if (IR2 == "")
                {
                    IR2 = "0";
                }

                return Convert.ToString(oBS.BSPut(Convert.ToDouble(spot), Convert.ToDouble(IR1), Convert.ToDouble(IR2),
                   Convert.ToDouble(Vol), Convert.ToDouble(Expiry), Convert.ToDouble(strike)));
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Get Black Scholes Call price
        /// </summary>
        /// <param name="spot"></param>
        /// <param name="IR1"></param>
        /// <param name="IR2"></param>
        /// <param name="Vol"></param>
        /// <param name="Expiry"></param>
        /// <param name="strike"></param>
        /// <returns></returns>
        public string BSCall(string spot, string IR1, string IR2, string Vol, string Expiry, string strike)
        {
            try
            {
                vanna_volga_functions oBS = new vanna_volga_functions();

                // A blank spot, vol, expiry or strike returns "0" instead of throwing. Blank rates
                // are treated as zero.
                if (spot == "" || Vol == "" || Expiry == "" || strike == "")
                {
                    return "0";
                }

                if (IR1 == "")
                {
                    IR1 = "0";
                }
                if (IR2 == "")
                {
                    IR2 = "0";
                }

                return Convert.ToString(oBS.BSCall(Convert.ToDouble(spot), Convert.ToDouble(IR1), Convert.ToDouble(IR2),
                   Convert.ToDouble(Vol), Convert.ToDouble(Expiry), Convert.ToDouble(strike)));
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
        }
        #endregion

        /// <summary>
        /// Gets the initial spots.
        /// </summary>
        /// <param name="noteMasterID">The note master identifier.</param>
        /// <param name="templateCode">The template code.</param>
        /// <param name="templateDataCSV">The template data CSV.</param>
        /// <returns></returns>
        public string GetInitialSpots(string noteMasterID, string templateCode, string templateDataCSV)
        {
            try
            {
                DataTable dtTemp = null;
                dtTemp = this.oDBFunctions.GetTemplateData(noteMasterID, templateCode);

                // Only the Spot field of the first row is returned, as stored, so a multi-asset
                // note gives its comma-joined spots.
                return (this.oWhatIf.AssignTemplateData(dtTemp, templateCode, templateDataCSV).Rows[0]["Spot"].ToString());
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Gets the spots for NMID.
        /// </summary>
        /// <param name="noteMasterID">The note master identifier.</param>
        /// <param name="templateCode">The template code.</param>
        /// <param name="templateDataCSV">The template data CSV.</param>
        /// <param name="Mode">The mode.</param>
        /// <param name="EntityID">The entity identifier.</param>
        /// <returns></returns>
        public DC_SpotsForNMID[] GetSpotsForNMID(string noteMasterID, string templateCode, string templateDataCSV, string Mode, int EntityID)
        {
            string CurrentDate = string.Empty;
            string FromDate = string.Empty;

            DataTable dtSpotData = new DataTable();
            DataTable spotDataJoin = new DataTable();

            DataTable dtTemp = new DataTable();

            
            try
            {
                this.oUtilityFunctions.GetBusinessDate(EntityID, ref CurrentDate);
                if (string.IsNullOrEmpty(CurrentDate))
                {
                    // The platform's current date-time is the fallback when no business date is
                    // configured for the entity.
                    CurrentDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime().ToString();
                }

                dtTemp = this.oDBFunctions.GetTemplateData(noteMasterID, templateCode);

                string[] strSplitTemplateDataCSV = templateDataCSV.Split(';');
                // The template CSV is split on ';'. Position 0 names the trade-date column and
                // position 2 names the asset column. Position 1 is not read.
                string[] assets = dtTemp.Rows[0][strSplitTemplateDataCSV[2].ToString()].ToString().Split(',');

                string tradeDate = dtTemp.Rows[0][strSplitTemplateDataCSV[0].ToString()].ToString();

                // A null Mode means 365 days back. "tradedate" starts from the note's trade date.
                // Any other value must be an integer day count, or Convert throws.
                if (Mode == null)
                {
                    Mode = "365";
                }

                if(Mode.Equals("tradedate"))
                {
                    FromDate = tradeDate;
                }
                else
                {
                    DateTime oFromDate = Convert.ToDateTime(CurrentDate);
                    oFromDate = oFromDate.AddDays(-Convert.ToInt32(Mode));
                    FromDate = oFromDate.ToString();
                }

                // Each asset adds a Date and Spot column pair, and rows are widened to the longest
                // history. Shorter histories leave empty cells at the bottom.
                for (int i = 0; i < assets.Length; i++)
                {
                    dtSpotData = oDBFunctions.GetTopLastIndexHistory(noteMasterID, FromDate, CurrentDate, assets[i]);

                    // One asset with no history makes the whole call return null, and the partial
                    // table is discarded.
                    if (dtSpotData == null)
                    {
                        return null;
                    }
                    spotDataJoin.Columns.Add("Date" + (i + 1).ToString());
                    spotDataJoin.Columns.Add("Spot" + (i + 1).ToString());

                    if (spotDataJoin.Rows.Count < dtSpotData.Rows.Count)
                    {
                        for (int rowsForJoin = spotDataJoin.Rows.Count; rowsForJoin < dtSpotData.Rows.Count; rowsForJoin++)
                        {
                            spotDataJoin.Rows.Add();
                        }
                    }

                    for (int rowsForData = 0; rowsForData < dtSpotData.Rows.Count; rowsForData++)
                    {
                        // Source column 1 is written as the date and column 0 as the spot. This
                        // order must follow the query's column order.
                        spotDataJoin.Rows[rowsForData][i * 2] = dtSpotData.Rows[rowsForData][1].ToString();
                        spotDataJoin.Rows[rowsForData][(i * 2) + 1] = dtSpotData.Rows[rowsForData][0].ToString();
                    }
                }
                return spotDataJoin.ToList<DC_SpotsForNMID>().ToArray();
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
        }


        /// <summary>
        /// Generate Previous Spots based on given note master ID and dates
        /// </summary>
        /// <param name="noteMasterID">The note master identifier.</param>
        /// <param name="dateFrom">The start date.</param>
        /// <param name="dateTo">The end date.</param>
        /// <returns></returns>
        public DC_SpotsForNMID[] GetSpotsFromNMID(string noteMasterID, string dateFrom, string dateTo)
        {
            string CurrentDate = string.Empty;
            string FromDate = string.Empty;

            DataTable dtSpotData = new DataTable();
            DataTable spotDataJoin = new DataTable();

            try
            {
                // Assets come from the comma-separated Asset column of the note master's first
                // row. A missing note throws on Rows[0].
                string[] assets = this.oDBFunctions.GetNoteMasterData(noteMasterID).Rows[0]["Asset"].ToString().Split(',');                
                FromDate = dateFrom;
                CurrentDate = dateTo;

                for (int i = 0; i < assets.Length; i++)
                {
                    dtSpotData = oDBFunctions.GetTopLastIndexHistory(noteMasterID, FromDate, CurrentDate, assets[i]);

                    // One asset with no history makes the whole call return null.
                    if (dtSpotData == null)
                    {
                        return null;
                    }
                    spotDataJoin.Columns.Add("Date" + (i + 1).ToString());
                    spotDataJoin.Columns.Add("Spot" + (i + 1).ToString());

                    if (spotDataJoin.Rows.Count < dtSpotData.Rows.Count)
                    {
                        for (int rowsForJoin = spotDataJoin.Rows.Count; rowsForJoin < dtSpotData.Rows.Count; rowsForJoin++)
                        {
                            spotDataJoin.Rows.Add();
                        }
                    }

                    for (int rowsForData = 0; rowsForData < dtSpotData.Rows.Count; rowsForData++)
                    {
                        // Source column 1 is written as the date and column 0 as the spot, the
                        // same as GetSpotsForNMID.
                        spotDataJoin.Rows[rowsForData][i * 2] = dtSpotData.Rows[rowsForData][1].ToString();
                        spotDataJoin.Rows[rowsForData][(i * 2) + 1] = dtSpotData.Rows[rowsForData][0].ToString();
                    }
                }
                return spotDataJoin.ToList<DC_SpotsForNMID>().ToArray();
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Calculates the concentration by underlying what if.
        /// </summary>
        /// <param name="isigma">isigma</param>
        /// <param name="idays">The iDays.</param>
        /// <param name="userID">The user identifier.</param>
        /// <returns></returns>
        public string Calculate_Concentration_by_underlyingWhatIf(string isigma, string idays, string userID)
        {
            Dictionary<string, int> finalOutput = new Dictionary<string, int>();
            Dictionary<String, int> aliveProducts = new Dictionary<string, int>();

            // A dedicated logger is used for this run. Errors before the try are not wrapped as
            // service exceptions.
            this.oLogger = new PelroRio.NDLib.Core.Com.Logger(userID, "Concentration_Calc_WhatIf", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);

            string ReturnValue = false.ToString();
            string finalOutputStr = string.Empty;
            
            string nmid = string.Empty;
            string templateCodes = string.Empty;
            string templateSrNos = string.Empty;
            string whatifPrefix = string.Empty;
            string templateCode = string.Empty;
            string anchorPath = string.Empty;
                        
            // An empty sigma gives a zero shock, and an empty day count defaults to one day.
            double sigma = string.IsNullOrEmpty(isigma) ? 0 : Convert.ToDouble(isigma);
            int days = string.IsNullOrEmpty(idays) ? 1 : Convert.ToInt32(idays);
            double underlyingUpSigmaPercent;
            
            try
            {
                DataTable products = this.oDBFunctions.GetConcentration_by_underlying_WhatIf();

                if(products!=null)
                {
                    if (products.Rows.Count > 0)
                    {
                        DateTime StartTime = DateTime.Now;

                        this.oLogger.LogDebugMessage("New Request At " + StartTime.ToString());
                        this.oLogger.LogDebugMessage(products.Rows.Count + " rows found");

                        System.Data.DataView view = new System.Data.DataView(products);
                        DataTable distinctValues = view.ToTable(true, "Underlying");

                        string currentDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(System.DateTime.Now);
                        this.oGMCS = new MonteCarloScenarios(System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "ConcentrationRule");
                        this.oWhatIf = new WhatIfFunctions(oDBFunctions, userID);

                        foreach (System.Data.DataRow underlyingRow in distinctValues.Rows)
                        {
                            try
                            {
                                // The underlying value is placed straight into the filter
                                // expression. A value containing a quote will break the Select
                                // call.
                                System.Data.DataRow[] filteredProducts = products.Select("Underlying = '" + underlyingRow[0]?.ToString() + "'");
                                // The count of live products is all notes on the underlying,
                                // including those skipped later. It is stored next to the
                                // knock-out count.
                                aliveProducts[underlyingRow[0].ToString()] = filteredProducts.Length;

                                string VolatilityValue = this.GetVolInterpolatedString3Point("252", "100.0", underlyingRow[0].ToString());
                                double volatilityNumber = 0;
                                // If the interpolated 252-day ATM vol cannot be parsed, a flat 30
                                // percent is used so the underlying is still stressed.
                                if (!double.TryParse(VolatilityValue, out volatilityNumber))
                                {
                                    this.oLogger.LogErrorMessage("No vol data found for " + underlyingRow[0].ToString() + " considering as 30%");
                                    volatilityNumber = 0.30;
                                }

                                // Daily move is converted to an n-day move by the
                                // square-root-of-time rule over 252 trading days. Example: sigma
                                // 1, vol 0.20, days 20 gives 1 * (20 / 15.875) * 4.472, about 5.63
                                // percent.
                                underlyingUpSigmaPercent = sigma * ((volatilityNumber*100) / System.Math.Sqrt(252)) * System.Math.Sqrt(days);

                                //Resetting the anchor path so it is generated once per underlying and reused by the other notes
                                anchorPath = string.Empty;

                                foreach (DataRow filteredRow in filteredProducts)
                                {
                                    nmid = filteredRow["NM_ID"].ToString();
                                    templateCodes = filteredRow["Template_ID"].ToString();
                                    templateSrNos = filteredRow["Template_Sr_No"].ToString();
                                    templateCode = filteredRow["Template_code"].ToString();
                                    whatifPrefix = filteredRow["What_If_Prefix"].ToString();

                                    DataTable templateData = this.oDBFunctions.GetTemplateData(nmid, templateCode);

                                    this.oLogger.LogDebugMessage("***************** New NM ID *********************");
                                    this.oLogger.LogDebugMessage("Processing NoteMasterID = " + nmid + " for underlying " + underlyingRow[0].ToString());
                                    this.oLogger.LogDebugMessage("Final target upside " + underlyingUpSigmaPercent.ToString());
                                    string[] arrFilter = whatifPrefix.Split(';');
                                    bool filterCorrect = true;
                                    // Every column named in the what-if prefix must exist in the
                                    // template data, or the note is skipped.
                                    foreach(string filt in arrFilter)
                                    {
                                        if(!templateData.Columns.Contains(filt))
                                        {
                                            filterCorrect = false;
                                        }
                                    }

                                    if(!filterCorrect)
                                    {
                                        oLogger.LogErrorMessage("Invalid Whatif prefix data found for NM : " + nmid);
                                        continue;
                                    }

                                    DataTable tempWhatIfData = this.oWhatIf.AssignTemplateData(templateData, templateCode, whatifPrefix);
                                    string TradeDate = tempWhatIfData.Rows[0]["TradeDate"].ToString();

                                    if(string.IsNullOrEmpty(TradeDate))
                                    {
                                        oLogger.LogErrorMessage("ConfigError: Actual Trade date not present ");
                                        continue;
                                    }
                                    string[] strInitialSpot;
                                    string[] assets = tempWhatIfData.Rows[0]["Asset"].ToString().Split(',');

                                    strInitialSpot = new string[assets.Length];

                                    string[] arrInterestRate = new string[assets.Length];
                                    string[] arrVolatility = new string[assets.Length];
                                    string[] arrInitialSpot = new string[assets.Length];
                                    string[] arrInitialSpotBackup = new string[assets.Length];
                                    string[] arrCurrentSpot = new string[assets.Length];
                                    arrInterestRate = tempWhatIfData.Rows[0]["Rate"].ToString().Split(Convert.ToChar(","));
                                    arrVolatility = tempWhatIfData.Rows[0]["Vol"].ToString().Split(Convert.ToChar(","));
                                    arrInitialSpot = tempWhatIfData.Rows[0]["Spot"].ToString().Split(Convert.ToChar(","));
                                    strInitialSpot = tempWhatIfData.Rows[0]["Asset"].ToString().Split(Convert.ToChar(","));

                                    oLogger.LogDebugMessage("arrInterestRate = " + string.Join(",", arrInterestRate));
                                    oLogger.LogDebugMessage("arrVolatility = " + string.Join(",", arrVolatility));
                                    oLogger.LogDebugMessage("arrInitialSpot = " + string.Join(",", arrInitialSpot));
                                    oLogger.LogDebugMessage("arrAsset = " + string.Join(",", strInitialSpot));

                                    // This validates and fills the per-asset arrays from the
                                    // what-if data. Notes that fail the check are skipped
                                    // silently.
                                    if (checkWhatIfSetup(assets, strInitialSpot, arrInterestRate, arrVolatility, arrInitialSpot, arrInitialSpotBackup, arrCurrentSpot, tempWhatIfData))
                                    {
                                        DateTime oTradeDate = System.Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(tempWhatIfData.Rows[0]["TradeDate"].ToString()));
                                        int Tenor = string.IsNullOrEmpty(tempWhatIfData.Rows[0]["Tenor"].ToString()) ? 0 : Convert.ToInt32((tempWhatIfData.Rows[0]["Tenor"].ToString()));

                                        // Only notes traded before today are simulated. Notes
                                        // traded today or later add nothing to the counts.
                                        if (Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(oTradeDate))
                                              < Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)))
                                        {
                                            string strCurrency = this.oDBFunctions.GetCurrencyByNoteMaster(nmid.ToString());
                                            // A missing currency is only logged. The business-day
                                            // count is still requested with an empty currency.
                                            if (string.IsNullOrEmpty(strCurrency))
                                            {
                                                this.oLogger.LogErrorMessage("ConfigError: Currency for " + nmid.ToString() + " not present in NoteMaster ");
                                            }

                                            string NumberOfBusinessDays = this.oScheduleGeneration.GetNumberOfBusinessDaysV2(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(tempWhatIfData.Rows[0]["TradeDate"].ToString()), currentDate.ToString(), strCurrency);

                                            int iBusinessDays = 0;
                                            if (!string.IsNullOrEmpty(NumberOfBusinessDays))
                                            {
                                                iBusinessDays = Convert.ToInt32(NumberOfBusinessDays);                                                
                                            }
                                            else
                                            {
                                                oLogger.LogDebugMessage("ConfigError: GetNumberOfBusinessDays returned null");
                                                continue;
                                            }

                                            string[] strPreviousDate = new string[assets.Length];
                                            // When business days have passed, the start spot for
                                            // each asset is its index value on the current date.
                                            // Otherwise the initial spots from the template are
                                            // used unchanged.
                                            if (iBusinessDays > 0)
                                            {
                                                for (int i = 0; i < assets.Length; i++)
                                                {
                                                    strPreviousDate[i] = oUtilityFunctions.GetIndexValueForGivenDate(strInitialSpot[i].ToString(), currentDate.ToString());
                                                }

                                                // The backup must take the template spots before
                                                // they are used any further. When business days have
                                                // passed, the simulation start comes from
                                                // strPreviousDate, not from this array.
                                                arrInitialSpot.CopyTo(arrInitialSpotBackup, 0);
                                            }
                                            else
                                            {
                                                iBusinessDays = 0;
                                                arrInitialSpot.CopyTo(arrInitialSpotBackup, 0);
                                                arrInitialSpot.CopyTo(strPreviousDate, 0);
                                            }

                                            string strInitExpression = (tempWhatIfData.Rows[0]["InitExpression"] == DBNull.Value ? "" : tempWhatIfData.Rows[0]["InitExpression"]).ToString();
                                            string strPathExpression = (tempWhatIfData.Rows[0]["PathExpression"] == DBNull.Value ? "" : tempWhatIfData.Rows[0]["PathExpression"]).ToString();
                                            string strPayoffExpression = (tempWhatIfData.Rows[0]["PayoffExpression"] == DBNull.Value ? "" : tempWhatIfData.Rows[0]["PayoffExpression"]).ToString();
                                            string strOutputExpression = (tempWhatIfData.Rows[0]["OutputExpression"] == DBNull.Value ? "" : tempWhatIfData.Rows[0]["OutputExpression"]).ToString();

                                            // GenerateSpotPaths takes this by ref and may change
                                            // it, so a fresh copy of days is made for each note.
                                            int noOfPaths = days;

                                            List<string> assetPaths = new List<string>();

                                            for (int underlyingIndex = 0; underlyingIndex < assets.Length; underlyingIndex++)
                                            {
                                                string[] finalPaths;
                                                // This holds one zero per elapsed business day. With
                                                // two or more days they are prepended as placeholder
                                                // history before the simulated segment. With zero or
                                                // one day, only the simulated path is used.
                                                double[] inceptionPaths = new double[iBusinessDays];

                                                // The first asset whose code contains the anchor
                                                // underlying, case-insensitively, generates the
                                                // shared path. Later notes on the same underlying
                                                // reuse it through the exact-match branch below. If
                                                // that first generation fails, anchorPath stays
                                                // empty and the reuse branch appends an empty path.
                                                if (strInitialSpot[underlyingIndex].ToUpper().Contains(underlyingRow[0].ToString().ToUpper()) && anchorPath.Equals(string.Empty))
                                                {
                                                    this.oLogger.LogDebugMessage("Generating for " + strInitialSpot[underlyingIndex].ToString());
                                                    this.oLogger.LogDebugMessage(underlyingRow[0].ToString() + " from  " + strPreviousDate[underlyingIndex] + " to " + Convert.ToDouble(strPreviousDate[underlyingIndex]) * ((100 + underlyingUpSigmaPercent) / 100));
                                                    finalPaths = this.oWhatIf.GenerateSpotPaths(Convert.ToDouble(strPreviousDate[underlyingIndex]), Convert.ToDouble(strPreviousDate[underlyingIndex]), TradeDate, "", ref noOfPaths, "GBM(1)(" + (volatilityNumber * 100) + ")(" + (100 + underlyingUpSigmaPercent) + ")", volatilityNumber, false, strInitialSpot[underlyingIndex] + "," + nmid, "");
                                                    anchorPath = finalPaths[0];

                                                    if (inceptionPaths.Length > 1)
                                                    {
                                                        assetPaths.Add(String.Join<double>(",", inceptionPaths) + "," + anchorPath);
                                                    }
                                                    else
                                                    {
                                                        assetPaths.Add(anchorPath);
                                                    }
                                                }
                                                else if (strInitialSpot[underlyingIndex].Equals(underlyingRow[0].ToString()))
                                                {
                                                    this.oLogger.LogDebugMessage("Reuse for " + strInitialSpot[underlyingIndex].ToString());
                                                    if (inceptionPaths.Length > 1)
                                                    {
                                                        assetPaths.Add(String.Join<double>(",", inceptionPaths) + "," + anchorPath);
                                                    }
                                                    else
                                                    {
                                                        assetPaths.Add(anchorPath);
                                                    }
                                                }
                                                else
                                                {
                                                    this.oLogger.LogDebugMessage("Generating for " + strInitialSpot[underlyingIndex].ToString());
                                                    this.oLogger.LogDebugMessage(underlyingRow[0].ToString() + " from  " + strPreviousDate[underlyingIndex] + " to " + Convert.ToDouble(strPreviousDate[underlyingIndex]) * ((100+underlyingUpSigmaPercent)/100));                                                    
                                                    finalPaths = this.oWhatIf.GenerateSpotPaths(Convert.ToDouble(strPreviousDate[underlyingIndex]), Convert.ToDouble(strPreviousDate[underlyingIndex]), TradeDate, "", ref noOfPaths, "GBM(1)(" + (volatilityNumber * 100) + ")(" + (100 + underlyingUpSigmaPercent) + ")", volatilityNumber, false, strInitialSpot[underlyingIndex] + "," + nmid, "");
                                                    if (inceptionPaths.Length > 1)
                                                    {
                                                        assetPaths.Add(String.Join<double>(",", inceptionPaths) + "," + finalPaths[0]);
                                                    }
                                                    else
                                                    {
                                                        assetPaths.Add(finalPaths[0]);
                                                    }
                                                }
                                            }

                                            // Assets are joined into a nested brace list, one
                                            // inner group per asset, in the same order as the
                                            // Spot, Rate and Vol lists. Example: paths "a" and "b"
                                            // become "{ { a},{b} }".
                                            string path = String.Join("},{", assetPaths);
                                            path = "{ { " + path + "} }";

                                            // Element 1 of the result is read as the knock-out
                                            // count, so a result shorter than two elements throws
                                            // into the per-underlying catch. The simulated horizon
                                            // is capped at the note tenor.
                                            string[] getKO = this.oGMCS.getScenarioNew(path, String.Join(",", strPreviousDate), iBusinessDays.ToString(), String.Join(",", arrInterestRate), String.Join(",", arrVolatility), System.Math.Min(iBusinessDays + days, Tenor).ToString(), strInitialSpot.Length.ToString(), strInitExpression, strPathExpression, strPayoffExpression, strOutputExpression);

                                            if (getKO != null)
                                            {
                                                // A note that does not knock out still creates a
                                                // zero entry for its underlying. The final table
                                                // therefore lists every underlying where at least
                                                // one note reached the simulator.
                                                if (finalOutput.Keys.Contains(underlyingRow[0].ToString()))
                                                {
                                                    if (Convert.ToInt32(getKO[1]) > 0)
                                                    {
                                                        this.oLogger.LogInformationMessage("NM ID " + nmid + " KnockedOut with underlying anchor " + underlyingRow[0].ToString());
                                                        finalOutput[underlyingRow[0].ToString()] = finalOutput[underlyingRow[0].ToString()] + 1;
                                                    }
                                                    else
                                                    {
                                                        this.oLogger.LogInformationMessage("NM ID " + nmid + " not KnockedOut with underlying anchor " + underlyingRow[0].ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    if (Convert.ToInt32(getKO[1]) > 0)
                                                    {
                                                        this.oLogger.LogInformationMessage("NM ID " + nmid + " KnockedOut with underlying anchor " + underlyingRow[0].ToString());
                                                        finalOutput.Add(underlyingRow[0].ToString(), 1);
                                                    }
                                                    else
                                                    {
                                                        finalOutput.Add(underlyingRow[0].ToString(), 0);
                                                        this.oLogger.LogInformationMessage("NM ID " + nmid + " not KnockedOut with underlying anchor " + underlyingRow[0].ToString());
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                this.oLogger.LogErrorMessage("What if output found null");
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex1)
                            {
                                this.oLogger.LogErrorMessage("Error in processing " + nmid);
                                this.oLogger.LogErrorMessage(ex1.ToString());
                            }
                        }

                        finalOutputStr = string.Empty;
                        // The summary string is for logging only, in the form "EURUSD : 2 GBPUSD :
                        // 0 ".
                        finalOutput.Keys.ToList().ForEach(x => { finalOutputStr = finalOutputStr + x.ToString() + " : " + finalOutput[x].ToString() + " "; });
                        DataTable dtUDTData = new DataTable();
                        this.oDBFunctions.DB_GetUDTSchema("UDT_KOCalculation_By_Underlying_WhatIf", ref dtUDTData);

                        foreach (var key in finalOutput.Keys)
                        {
                            DataRow dr = dtUDTData.NewRow();
                            dr["Asset_Name"] = key;
                            // The column name is fixed, but the value reflects whatever sigma and
                            // days were passed in.
                            dr["KnockedOut_Products20Days1Sigma"] = finalOutput[key];
                            dr["Last_Calc_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(StartTime);
                            // Every key in finalOutput was first added to aliveProducts in the
                            // same underlying iteration, so this lookup cannot miss.
                            dr["Alive_Products"] = aliveProducts[key];
                            dtUDTData.Rows.Add(dr);
                            dtUDTData.AcceptChanges();
                        }

                        this.oLogger.LogDebugMessage("Final Output :" + finalOutputStr);
                        this.oLogger.LogDebugMessage("Request End");

                        this.oLogger.LogDebugMessage("Saving data in DB");

                        if (this.oDBFunctions.UpdateConcentration_by_underlying_WhatIf(dtUDTData, userID))
                        {
                            this.oLogger.LogDebugMessage("Saved data in database");
                        }
                        else
                        {
                            this.oLogger.LogErrorMessage("Error in udpating values in database");
                        }
                        // True means the calculation ran, even when the database update failed.
                        // False is returned only when no products were found.
                        ReturnValue = true.ToString();
                    }
                }         
            }
            catch (Exception e)
            {
                objLog.LogErrorMessage(e.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
            return ReturnValue;            
        }

        /// <summary>
        /// The what-if data of a note is usable when its rate, vol and spot lists hold one number for each of
        /// its assets.
        /// </summary>
        private bool checkWhatIfSetup(string[] assets, string[] strInitialSpot, string[] arrInterestRate, string[] arrVolatility, string[] arrInitialSpot,
            string[] arrInitialSpotBackup, string[] arrCurrentSpot, DataTable tempWhatIfData)
        {
            double value;
            if (new[] { strInitialSpot, arrInterestRate, arrVolatility, arrInitialSpot }.Any(list => list.Length != assets.Length)
                || arrInterestRate.Concat(arrVolatility).Concat(arrInitialSpot).Any(text => !double.TryParse(text, out value)))
            {
                oLogger.LogErrorMessage("What-if setup of " + string.Join(",", assets) + " does not hold a rate, vol and spot for each asset");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The note's template (Template_ID of Note_Master), or "False" when the note is not found.
        /// </summary>
        public string GetTemplateIDFromNMID(string NoteMasterID)
        {
            return oDBFunctions.DB_GetTemplateIDFromNMID(NoteMasterID);
        }

        /// <summary>
        /// The back-test's start date and number of test cases from USP_GetStartDateTestCases_Backtest, for the
        /// fixings of the note's asset over its tenor.
        /// </summary>
        public string GetNumberOfTestCasesAndStartDate(string NoteMasterID, string TemplateID, string NumberOfTestcases, string StartDate)
        {
            DataRow note = oDBFunctions.GetNoteMasterData(NoteMasterID).Rows[0];
            return oDBFunctions.DB_GetNumberOfTestCasesAndStartDate(NoteMasterID, NumberOfTestcases, StartDate, note["Asset"].ToString(), note["Tenor"].ToString());
        }
    }
}
