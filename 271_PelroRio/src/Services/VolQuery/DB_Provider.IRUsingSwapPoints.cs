/*
 * Derives forward interest-rate arrays for a currency pair from USD yield-curve rates, spot quotes
 * and swap points read from the rates and definition databases, and separately turns a quoted
 * equity volatility grid into bid, mid and ask vols for target tenors and strikes. The rate method
 * first loads the USD curve into the shared objIR_SWAP array. It then runs one pass per USD leg of
 * the pair, two for a pair with no USD side. Each pass reads the asset definition, spot and swap
 * points into the same objIR_SWAP elements and hands everything to
 * PELRORIO_GET_IR_FROM_SWAP_POINTS, which fills the work arrays copied out at the end. The
 * volatility method converts vols to total variance, interpolates in time, then across eight
 * strike ratios by spline, or by linear or flat extrapolation outside them.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Data;

using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.VolQuery;
using Math = System.Math;

namespace PelroRio.Services.VolQuery
{
    internal partial class DB_Provider
    {
        /// <summary>
        /// METHOD TO CALCULATE THE INTEREST RATES USING SWAP POINTS
        /// </summary>
        public ProcessStatus PELRORIO_IR_USING_SWAP_POINTS(string CcyPair, string InterpolationMethod, ref double[] IR1, ref double[] IR2, ref double[] Forward_Days, double IR_Day_Count, double Ccy1Basis, double Ccy2Basis, ref double Rate_Interpolation_Basis, string CPFlag, string BSFlag, bool Reverse_Flag, string Entity_Id)
        {
            // This accessor serves only the USD yield-curve read; the finally block drops it, and
            // each pass of the later loop takes a fresh accessor on the definition database.
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objFinIQDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
            DataTable dTable = new DataTable();
            ProcessStatus objProcessStatus = ProcessStatus.PS_SUCCESSFUL;
            
            // One-slot parameter array for the curve query; it is nulled in finally, so every
            // later query allocates a new one before binding.
            IDbDataParameter[] objSqlParamMarketData = new SqlParameter[1];
            StringBuilder cmdText_GetRateFromYieldCurve = new StringBuilder();
            StringBuilder cmdText_GetDataFromAssetDef = new StringBuilder();
            StringBuilder cmdText_CalculateSpotRates = new StringBuilder();

            // Local Storage  Variable Start
            double I3_DecimalRate=0;
            // Filled from the ASSETDEF short-term year basis column and handed by ref to the
            // helper.
            double I4_USD_Basis = 0;
            // Text read from ASSETDEF RATEINTERPOLATIONBASIS; it alone decides whether the
            // swap-point route runs or the method returns CALCULATE_WITHOUT_SWAP_POINTS.
            string I5_Rate_Interpolation_Basis = "";

            // R_All_Rows is the counter shared by every row loop; after a loop it equals the row
            // count, which is how All_Rows (USD curve rows) and Q_All_Rows (swap-point rows) get
            // their values.
            int R_All_Rows = 0;
            int Q_All_Rows = 0;
            int All_Rows = 0;

            string CURRENCYPAIR= "";
            string LEFT_CURRPA = "";
            string RIGHT_CURRPA = "";
            // 0 means USD is on neither side of CcyPair, 1 means USD on the left, 2 means USD on
            // the right.
            Int32 USD_PAIR_FLAG = 0;
            // Number of passes left in the do-while: set to 2 for a pair without USD and forced to
            // 0 for a USD pair, so the decrement after the first pass ends the loop.
            Int32 CP_FLAG_COUNT = 0;
            Int32 GRAB_CP_FLAG = 0;
            double CM_Multiplication_Flag = 0;
            // Work arrays of twice the truncated day count that the helper fills; the final copy
            // takes only indexes 0 to IR_Day_Count. For example, IR_Day_Count 30 gives 60 slots,
            // of which 31 are copied out.
            double[] ARR_IR1 = new double[(int)IR_Day_Count * 2];
            double[] ARR_IR2 = new double[(int)IR_Day_Count * 2];
            int ARR_IR = 0;
            
            try
            {
                // Entity_Id must parse as an integer; a FormatException here is caught below and
                // reported as PS_UNSUCCESSFUL.
                string strUseSpreadForIRCalculation = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("volquery_UseSpreadForIRCalculation", Convert.ToInt32(Entity_Id), "");
                //CM_R =JOIN ASSETDEF A WITH PRICE B ON A.CODE = B.PAIR WHERE A.BASECURRENCY = ?BenchMarkCurrency AND B.BASECURRENCY = ?BenchMarkCurrency AND A.RATESTENOR NE 0.0 ORDER BY A.RATESTENOR
                cmdText_GetRateFromYieldCurve = null;
                cmdText_GetRateFromYieldCurve = new StringBuilder();
                // Only "YES" or "Y", in any case, turns on the spread; the curve's add-on spread
                // is then added to each of bid, ask and mid.
                if (strUseSpreadForIRCalculation.ToUpper() == "YES" || strUseSpreadForIRCalculation.ToUpper() == "Y")
                {
                    // Null rates and tenors become zero, zero-day rows are excluded, and rows come
                    // ascending by tenor, so objIR_SWAP index order matches increasing USD tenor
                    // days.
                    cmdText_GetRateFromYieldCurve.Append("SELECT YCCURRENCY, ISNULL(YCTENORDAYS,'0') AS QUOTED_USD_IR_DAYS, (ISNULL(YCRATEBID,'0') + ISNULL(YCADDONSPREAD,'0'))AS BID_USD_IR,  ");
                    cmdText_GetRateFromYieldCurve.Append(" (ISNULL(YCRATEASK,'0') + ISNULL(YCADDONSPREAD,'0')) AS ASK_USD_IR, (ISNULL(YCRATEMID,'0') + ISNULL(YCADDONSPREAD,'0')) AS MID_USD_IR  FROM ");
                    cmdText_GetRateFromYieldCurve.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
                    cmdText_GetRateFromYieldCurve.Append("..RATESYIELDCURVE with (nolock) WHERE YCCURRENCY = ");
                    cmdText_GetRateFromYieldCurve.Append("@BenchMarkCurrency");
                    cmdText_GetRateFromYieldCurve.Append(" AND YCTENORDAYS <> '0' ORDER BY QUOTED_USD_IR_DAYS ");
                }
                else
                {
                    cmdText_GetRateFromYieldCurve.Append("SELECT YCCURRENCY, ISNULL(YCTENORDAYS,'0') AS QUOTED_USD_IR_DAYS, ISNULL(YCRATEBID,'0') AS BID_USD_IR,  ");
                    cmdText_GetRateFromYieldCurve.Append("ISNULL(YCRATEASK,'0') AS ASK_USD_IR, ISNULL(YCRATEMID,'0') AS MID_USD_IR  FROM ");
                    cmdText_GetRateFromYieldCurve.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
                    cmdText_GetRateFromYieldCurve.Append("..RATESYIELDCURVE with (nolock) WHERE YCCURRENCY = ");
                    cmdText_GetRateFromYieldCurve.Append("@BenchMarkCurrency");
                    cmdText_GetRateFromYieldCurve.Append(" AND YCTENORDAYS <> '0' ORDER BY QUOTED_USD_IR_DAYS ");
                }
                // The benchmark curve is USD for every pair, whichever side of the pair USD is on.
                objSqlParamMarketData[0] = new SqlParameter("@BenchMarkCurrency", "USD");

                dTable = objFinIQDBAccess.GetDataTable(cmdText_GetRateFromYieldCurve.ToString(), objSqlParamMarketData);

                if (dTable != null && dTable.Rows.Count > 0)
                {
                    // Elements are created only when null, so an element left from earlier use is
                    // overwritten field by field rather than replaced.
                    for (R_All_Rows = 0; R_All_Rows < dTable.Rows.Count; R_All_Rows++)
                    {
                        if (objIR_SWAP[R_All_Rows] == null)
                            objIR_SWAP[R_All_Rows] = new IR_SWAP_POINTS();
                        objIR_SWAP[R_All_Rows].Quoted_USD_IR_Days = Convert.ToDouble(dTable.Rows[R_All_Rows]["QUOTED_USD_IR_DAYS"]);
                        objIR_SWAP[R_All_Rows].BID_USD_IR = Convert.ToDouble(dTable.Rows[R_All_Rows]["BID_USD_IR"]);
                        objIR_SWAP[R_All_Rows].ASK_USD_IR = Convert.ToDouble(dTable.Rows[R_All_Rows]["ASK_USD_IR"]);
                        objIR_SWAP[R_All_Rows].MID_USD_IR = Convert.ToDouble(dTable.Rows[R_All_Rows]["MID_USD_IR"]);

                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("Quoted_USD_IR_Days : " + objIR_SWAP[R_All_Rows].Quoted_USD_IR_Days.ToString());
                            oLogger.LogInformationMessage("BID_USD_IR : " + objIR_SWAP[R_All_Rows].BID_USD_IR.ToString());
                            oLogger.LogInformationMessage("ASK_USD_IR : " + objIR_SWAP[R_All_Rows].ASK_USD_IR.ToString());
                            oLogger.LogInformationMessage("MID_USD_IR : " + objIR_SWAP[R_All_Rows].MID_USD_IR.ToString());
                        }
                    }
                    // The loop leaves R_All_Rows equal to the row count, which becomes the USD
                    // curve length passed to the helper.
                    All_Rows = R_All_Rows;
                }
                else
                {

                    // With no curve rows nothing else runs; IR1 and IR2 are left as the caller
                    // passed them.
                    oLogger.LogInformationMessage("FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED TO RETRIEVE DATA FROM DATABASE");
                    return ProcessStatus.PS_UNSUCCESSFUL;
                }
            }
            catch (Exception ex)
            {
                // A failure in this block is logged and the method reports it as unsuccessful.
                oLogger.LogInformationMessage(ex.GetBaseException().Message);
                return ProcessStatus.PS_UNSUCCESSFUL;
            }
            finally
            {
                // Runs on every exit from the try, including the returns, so each reference nulled
                // here is rebuilt before use in the spot-rate loop.
                objFinIQDBAccess = null;
                dTable = null;
                cmdText_GetRateFromYieldCurve = null;
                cmdText_GetDataFromAssetDef = null;
                cmdText_CalculateSpotRates = null;
                objSqlParamMarketData = null;
            }

            #region STRING CONSTRUCTION
            string LeftCcy = "";
            string RightCcy = "";
            string LeftCcyBasisCurr = "";
            string RightCcyBasisCurr = "";
            double I1_USD_BASIS = 0;
            try
            {
                // "USD - JPY" splits on '-' into "USD" and "JPY" after trimming; a pair with no
                // '-' has no second element, and the exception is caught below.
                string[] arr = CcyPair.Split("-".ToCharArray());
                LeftCcy = arr[0].ToString().Trim();
                RightCcy = arr[1].ToString().Trim();

                // initialize these variable for processing later 
                if (string.Compare(LeftCcy, "USD", true) == 0)    // USD - JPY
                {
                    // USD on the left takes the second currency's basis into I1_USD_BASIS; USD on
                    // the right takes the first currency's basis.
                    USD_PAIR_FLAG = 1;
                    I1_USD_BASIS = Ccy2Basis;
                }
                else if (string.Compare(RightCcy, "USD", true) == 0) // JPY - USD
                {
                    USD_PAIR_FLAG = 2;
                    I1_USD_BASIS = Ccy1Basis;
                }
                else if (USD_PAIR_FLAG == 0)
                {
                    // A pair such as "EUR-JPY" is split into the legs "EUR - USD" and "USD - JPY".
                    // Each leg is then replaced by the string makeGoodOrderPair returns through
                    // its ref argument.
                    LEFT_CURRPA = LeftCcy + " - USD";
                    RIGHT_CURRPA = "USD - " + RightCcy;
                    bool sw = false;
                    sw = makeGoodOrderPair(LEFT_CURRPA, ref LeftCcyBasisCurr, false);
                    LEFT_CURRPA = LeftCcyBasisCurr;
                    sw = makeGoodOrderPair(RIGHT_CURRPA, ref RightCcyBasisCurr, false);
                    RIGHT_CURRPA = RightCcyBasisCurr;
                    // Two passes, one per USD leg, with the left leg handled first.
                    CP_FLAG_COUNT = 2;
                }
                // Kept as a double copy of the USD position; 0 marks a pair without USD when
                // GRAB_CP_FLAG is chosen later.
                CM_Multiplication_Flag = USD_PAIR_FLAG;     //Multiplication Flag
            }
            catch
            {
                oLogger.LogInformationMessage(" NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED TO CONSTRUCT STRING, LOGICAL ERROR!! ");
                return ProcessStatus.PS_UNSUCCESSFUL;
            }
            #endregion STRING CONSTRUCTION

            #region SPOT RATE CALCULATION
            // Read once for all passes; "YES" or "Y" keeps the CD.misc2 spread out of the spot bid
            // and ask built below.
            string ExcludeSpotSpreadFromIRCalculations = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Volquery_ExcludeSpotSpreadFromIRCalculations", Convert.ToInt32(Entity_Id), "");


            // One iteration per leg. Every failure inside returns at once, so a pair without USD
            // produces output only when both legs complete.
            do
            {
                try
                {
                    LeftCcy = "";
                    RightCcy = "";

                    objFinIQDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                    dTable = new DataTable();

                    // A USD pair uses CcyPair itself and zeroes the pass count. A pair without USD
                    // uses the current leg and reloads I1_USD_BASIS from Ccy1Basis, which holds
                    // Ccy2Basis on the second pass.
                    if (USD_PAIR_FLAG != 0)
                    {
                        CURRENCYPAIR = CcyPair;
                        CP_FLAG_COUNT = 0;
                    }
                    else
                    {
                        CURRENCYPAIR = LEFT_CURRPA;
                        I1_USD_BASIS = Ccy1Basis;
                    }
                    // The leg is split again because the USD side of this leg, not of the original
                    // pair, picks the queries below.
                    string[] arr = CURRENCYPAIR.Split("-".ToCharArray());
                    LeftCcy = arr[0].ToString().Trim();
                    RightCcy = arr[1].ToString().Trim();

                    //Variable to Verify the buying and selling values '1' signifies USD on left and '2' signifies USD on right side.
                    Int32 USD_on_side = 0;
                    //Variable to Verify the buying and selling values '1' signifies USD on left and '2' signifies USD on right side.
                    if (string.Compare(LeftCcy, "USD", true) == 0)
                    {
                        // USD_on_side selects both the asset code taken from the pair and which
                        // currency's swap points are read.
                        USD_on_side = 1;
                        LeftCcyBasisCurr = CURRENCYPAIR;
                    }
                    else if (string.Compare(RightCcy, "USD", true) == 0)
                    {
                        USD_on_side = 2;
                        RightCcyBasisCurr = CURRENCYPAIR;
                    }
                    // New parameter array, since the finally block or the previous pass left it
                    // null or bound to another query.
                    objSqlParamMarketData = new SqlParameter[1];
                    // With USD on the left, the asset looked up is the last three characters of
                    // the pair, so "USD - JPY" gives "JPY"; with USD on the right, the first
                    // three, so "EUR - USD" gives "EUR".
                    if (USD_on_side == 1)
                    {
                        cmdText_CalculateSpotRates = null;
                        cmdText_CalculateSpotRates = new StringBuilder();
                        cmdText_CalculateSpotRates.Append("SELECT CODE, DECIMALRATE, UPPER(ISNULL(RATEINTERPOLATIONBASIS,'0')) AS RATEINTERPOLATIONBASIS, ISNULL(YEARBASISSHORTTERM,'0') AS USDBASIS FROM ");
                        cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName);
                        cmdText_CalculateSpotRates.Append("..ASSETDEF WITH (NOLOCK) WHERE CODE = Right(");
                        cmdText_CalculateSpotRates.Append("@Currency_Pair");       
                        cmdText_CalculateSpotRates.Append(", 3)");
                        objSqlParamMarketData[0] = new SqlParameter("@Currency_Pair", CURRENCYPAIR);      
                    }
                    else if (USD_on_side == 2)
                    {
                        cmdText_CalculateSpotRates = null;
                        cmdText_CalculateSpotRates = new StringBuilder();
                        cmdText_CalculateSpotRates.Append("SELECT CODE, DECIMALRATE, UPPER(ISNULL(RATEINTERPOLATIONBASIS,'0')) AS RATEINTERPOLATIONBASIS, ISNULL(YEARBASISSHORTTERM,'0') AS USDBASIS FROM ");
                        cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName);
                        cmdText_CalculateSpotRates.Append("..ASSETDEF WITH (NOLOCK) WHERE CODE = Left(");
                        cmdText_CalculateSpotRates.Append("@Currency_Pair");
                        cmdText_CalculateSpotRates.Append(", 3)");
                        objSqlParamMarketData[0] = new SqlParameter("@Currency_Pair", CURRENCYPAIR);        
                    }
                    dTable = objFinIQDBAccess.GetDataTable(cmdText_CalculateSpotRates.ToString(), objSqlParamMarketData);
                    if (dTable != null && dTable.Rows.Count > 0)
                    {
                        // Each iteration reads row 0, so when several ASSETDEF rows match, the
                        // first row's values are the ones kept.
                        for (R_All_Rows = 0; R_All_Rows < dTable.Rows.Count; R_All_Rows++)
                        {
                            I3_DecimalRate = Convert.ToDouble(dTable.Rows[0]["DECIMALRATE"]);
                            I5_Rate_Interpolation_Basis = Convert.ToString(dTable.Rows[0]["RATEINTERPOLATIONBASIS"]);
                            I4_USD_Basis = Convert.ToDouble(dTable.Rows[0]["USDBASIS"]);
                            
                            if (Debug_ini)
                            {
                                oLogger.LogInformationMessage("DecimalRate : " + I3_DecimalRate.ToString());
                                oLogger.LogInformationMessage("RateInterpolationBasis : " + I5_Rate_Interpolation_Basis.ToString());
                                oLogger.LogInformationMessage("USD_BASIS : " + I4_USD_Basis.ToString());
                            }
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED TO RETRIEVE DATA FROM DATABASE");
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }
                    objSqlParamMarketData = null;
                    objSqlParamMarketData = new SqlParameter[1];

                    #endregion SPOT RATE CALCULATION

                    #region VERIFY THE 4 CONDITION OF RATE INTERPOLATION BASIS
                    // Null basis (read as "0"), "DEPO" or empty, in any case, sets
                    // Rate_Interpolation_Basis to 0 and returns CALCULATE_WITHOUT_SWAP_POINTS. IR1
                    // and IR2 are not written, even if a first pass already filled the work
                    // arrays.
                    if (string.Compare(I5_Rate_Interpolation_Basis, "0", true) == 0 || string.Compare(I5_Rate_Interpolation_Basis, "DEPO", true) == 0 || string.Compare(I5_Rate_Interpolation_Basis, "", true) == 0)
                    {
                        Rate_Interpolation_Basis = 0;
                        return ProcessStatus.CALCULATE_WITHOUT_SWAP_POINTS;
                    }
                    else if (string.Compare(I5_Rate_Interpolation_Basis, "SWAP", true) == 0)
                    {
                        Rate_Interpolation_Basis = 1;
                        cmdText_CalculateSpotRates = null;
                        cmdText_CalculateSpotRates = new StringBuilder();
                        // Derived table CA, first half: pairs defined as crosses take their spot
                        // from the two USD legs LR and RR according to the method code. For
                        // example, 'LADRB' gives a bid of LR ask divided by RR bid, and the third
                        // letter of the code is exposed as the divide/multiply column.
                        cmdText_CalculateSpotRates.Append("Select CA.PAIR_BID_RATE,CA.PAIR_ASK_RATE FROM (SELECT case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,CD.Code, CD.Assetorder, ");
                        cmdText_CalculateSpotRates.Append("PAIR_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LADRB' THEN LR.SpotAskQuote / RR.SpotBidQuote WHEN 'LBMRB' THEN LR.SpotBidQuote * RR.SpotBidQuote WHEN 'RBDLA' THEN RR.SpotBidQuote / LR.SpotAskQuote WHEN 'LBDRA' THEN LR.SpotBidQuote / RR.SpotAskQuote END ");
                        // When the spread is not excluded, misc2 is added to the bid and
                        // subtracted from the ask. For example, 1.1000/1.1004 with misc2 0.0001
                        // becomes 1.1001/1.1003.
                        if (ExcludeSpotSpreadFromIRCalculations.ToUpper() =="YES" || ExcludeSpotSpreadFromIRCalculations.ToUpper() == "Y")
                        {
                            cmdText_CalculateSpotRates.Append(" ), ");
                        }
                        else 
                        {
                            cmdText_CalculateSpotRates.Append(" + CD.misc2), ");
                        }

                        cmdText_CalculateSpotRates.Append("PAIR_ASK_RATE = (CASE Ask_Calculation_Method WHEN 'LBDRA' THEN LR.SpotBidQuote / RR.SpotAskQuote WHEN 'LADRB' THEN LR.SpotAskQuote / RR.SpotBidQuote WHEN 'LAMRA' THEN LR.SpotAskQuote * RR.SpotAskQuote WHEN 'RADLB' THEN RR.SpotAskQuote / LR.SpotBidQuote End");  
                        if (ExcludeSpotSpreadFromIRCalculations.ToUpper() == "YES" || ExcludeSpotSpreadFromIRCalculations.ToUpper() == "Y")
                        {
                            cmdText_CalculateSpotRates.Append(" ), ");
                        }
                        else 
                        {
                            cmdText_CalculateSpotRates.Append(" - CD.misc2), ");
                        }

                        cmdText_CalculateSpotRates.Append("LEFT_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LADRB' THEN LR.SpotAskQuote WHEN 'LBMRB' THEN LR.SpotBidQuote WHEN 'RBDLA' THEN RR.SpotBidQuote WHEN 'LBDRA' THEN LR.SpotBidQuote END), ");
                        cmdText_CalculateSpotRates.Append("RIGHT_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LBMRB' THEN RR.SpotBidQuote WHEN 'RBDLA' THEN LR.SpotAskQuote WHEN 'LBDRA' THEN RR.SpotAskQuote END), ");
                        cmdText_CalculateSpotRates.Append("LEFT_ASK_RATE = (CASE Ask_Calculation_Method  WHEN 'LBDRA' THEN LR.SpotBidQuote  WHEN 'LADRB' THEN LR.SpotAskQuote  WHEN 'LAMRA' THEN LR.SpotAskQuote  WHEN 'RADLB' THEN RR.SpotAskQuote  End), ");
                        cmdText_CalculateSpotRates.Append("RIGHT_ASK_RATE = (CASE Ask_Calculation_Method  WHEN 'LADRB' THEN RR.SpotBidQuote WHEN 'LAMRA' THEN RR.SpotAskQuote  WHEN 'RADLB' THEN LR.SpotBidQuote End), ");
                        cmdText_CalculateSpotRates.Append("CD.Left_USD_Pair,SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply, ");
                        cmdText_CalculateSpotRates.Append("SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply, ");
                        cmdText_CalculateSpotRates.Append("CD.Right_USD_Pair FROM ");
                        cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName);
                        cmdText_CalculateSpotRates.Append("..CrossDef CD  WITH (NOLOCK) , ");
                        cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
                        cmdText_CalculateSpotRates.Append("..RatesSpotBidAsk LR WITH (NOLOCK),  ");
                        cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
                        cmdText_CalculateSpotRates.Append("..RatesSpotBidAsk RR WITH (NOLOCK) WHERE CD.AssetCross='Y' AND UPPER(CD.AssetOrder)='STANDARD' AND CD.Left_USD_Pair = LR.PairCode  AND CD.Right_USD_Pair=RR.PairCode ");
                        cmdText_CalculateSpotRates.Append("AND CD.Code IN (");
                        cmdText_CalculateSpotRates.Append("@Currency_Pair");
                        cmdText_CalculateSpotRates.Append(", '");
                        cmdText_CalculateSpotRates.Append("Right(Currency_Pair, 3)");
                        cmdText_CalculateSpotRates.Append(" - ");
                        cmdText_CalculateSpotRates.Append(" Left(Currency_Pair, 3)");
                        // Second half of the UNION: pairs quoted directly take the spot from their
                        // own RatesSpotBidAsk row, rounded to CD.decimalrate.
                        cmdText_CalculateSpotRates.Append("') UNION  SELECT Bid_Calculation_Method, Ask_Calculation_Method,  CD.code, CD.AssetOrder, ROUND(R.SpotBidQuote,CD.decimalrate) ");
                        if (ExcludeSpotSpreadFromIRCalculations.ToUpper() == "YES" || ExcludeSpotSpreadFromIRCalculations.ToUpper() == "Y")
                        {
                            cmdText_CalculateSpotRates.Append(" [PAIR_BID_RATE] , ");
                        }
                        else
                        {

                            cmdText_CalculateSpotRates.Append(" + CD.misc2 [PAIR_BID_RATE], ");
                        }

                        cmdText_CalculateSpotRates.Append(" ROUND(R.SpotAskQuote, CD.decimalrate)");
                        if (ExcludeSpotSpreadFromIRCalculations.ToUpper() == "YES" || ExcludeSpotSpreadFromIRCalculations.ToUpper() == "Y")
                        {
                            // The eight NULLs pad this select to the fourteen columns of the
                            // first, so the UNION lines up; the outer select reads only the two
                            // pair rates.
                            cmdText_CalculateSpotRates.Append(" [PAIR_ASK_RATE], NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL  FROM  ");
                        }
                        else
                        {
                            cmdText_CalculateSpotRates.Append(" - CD.misc2 [PAIR_ASK_RATE], NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL  FROM  ");
                        }
                        cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName);
                        cmdText_CalculateSpotRates.Append("..CrossDef CD  WITH (NOLOCK) , ");
                        cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
                        cmdText_CalculateSpotRates.Append("..RatesSpotBidAsk R WITH (NOLOCK) WHERE CD.AssetCross='N'  AND UPPER(CD.AssetOrder)='STANDARD' AND CD.Code = R.PairCode  AND CD.Code  IN (");
                        cmdText_CalculateSpotRates.Append("@Currency_Pair");
                        cmdText_CalculateSpotRates.Append(", '");
                        cmdText_CalculateSpotRates.Append(" Right(Currency_Pair, 3)");
                        cmdText_CalculateSpotRates.Append(" - ");
                        cmdText_CalculateSpotRates.Append("Left(Currency_Pair, 3)");
                        cmdText_CalculateSpotRates.Append("')) CA");
                        // The leg string is bound as the parameter, so spot rows are read for the
                        // current leg, not the original pair.
                        objSqlParamMarketData[0] = new SqlParameter("@Currency_Pair", CURRENCYPAIR); 
                        dTable = objFinIQDBAccess.GetDataTable(cmdText_CalculateSpotRates.ToString(), objSqlParamMarketData);
                        if (dTable != null && dTable.Rows.Count > 0)
                        {
                            // Spot rows go into the same objIR_SWAP elements from index 0. Mid is
                            // the plain average, so 1.1001 and 1.1003 give 1.1002.
                            for (R_All_Rows = 0; R_All_Rows < dTable.Rows.Count; R_All_Rows++)
                            {
                                if (objIR_SWAP[R_All_Rows] == null)
                                    objIR_SWAP[R_All_Rows] = new IR_SWAP_POINTS();
                                
                                objIR_SWAP[R_All_Rows].BID_Spot = Convert.ToDouble(dTable.Rows[R_All_Rows]["PAIR_BID_RATE"]);
                                objIR_SWAP[R_All_Rows].ASK_Spot = Convert.ToDouble(dTable.Rows[R_All_Rows]["PAIR_ASK_RATE"]);
                                objIR_SWAP[R_All_Rows].MID_Spot = (Convert.ToDouble(dTable.Rows[R_All_Rows]["PAIR_ASK_RATE"]) + Convert.ToDouble(dTable.Rows[R_All_Rows]["PAIR_BID_RATE"])) / 2;
                                if (Debug_ini)
                                {
                                    oLogger.LogInformationMessage("BID_Spot after Calculation: " + objIR_SWAP[R_All_Rows].BID_Spot.ToString());
                                    oLogger.LogInformationMessage("ASK_Spot after Calculation: " + objIR_SWAP[R_All_Rows].ASK_Spot.ToString());
                                    oLogger.LogInformationMessage("MID_Spot after Calculation: " + objIR_SWAP[R_All_Rows].MID_Spot.ToString());
                                }
                            }
                        }
                        else
                        {
                             // No spot row ends the method as unsuccessful, before any swap points
                             // are read.
                             oLogger.LogInformationMessage("Error occurs on SPOT RATE Calculation: ");
                             return ProcessStatus.PS_UNSUCCESSFUL;
                        }
                        objSqlParamMarketData = null;
                        objSqlParamMarketData = new SqlParameter[3];
                        // Swap points come from the curve of the leg's non-USD currency. Rows with
                        // zero or null tenor, or null bid or ask, are dropped, and the rest are
                        // ordered by ascending tenor.
                        if (USD_on_side == 1)
                        {
                            cmdText_CalculateSpotRates = null;
                            cmdText_CalculateSpotRates = new StringBuilder();
                            cmdText_CalculateSpotRates.Append("SELECT YCCURRENCY, YCTENORDAYS AS QUOTED_SWAP_POINTS_DAYS, ISNULL(YCSWAPPOINTSBID,'0') AS  BID_SWAP_POINTS, ");
                            cmdText_CalculateSpotRates.Append("ISNULL(YCSWAPPOINTSASK,'0') AS ASK_SWAP_POINTS , ISNULL(YCSWAPPOINTSMID,'0') AS  MID_SWAP_POINTS, ISNULL(YCADDONSPREAD1,'0') AS BID_SWAP_POINTS_ADDON, ");
                            cmdText_CalculateSpotRates.Append(" ISNULL(YCADDONSPREAD2,'0') AS ASK_SWAP_POINTS_ADDON, ISNULL(YCADDONSPREAD3,'0') AS MID_SWAP_POINTS_ADDON FROM ");
                            cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
                            cmdText_CalculateSpotRates.Append("..RATESYIELDCURVE WITH (NOLOCK) WHERE YCCURRENCY = ");
                            cmdText_CalculateSpotRates.Append("@RightCcy");
                            cmdText_CalculateSpotRates.Append(" AND YCTENORDAYS <> '0' AND YCTENORDAYS is not NULL AND YCSwapPointsBid is not NULL AND YCSwapPointsAsk is not NULL");
                            cmdText_CalculateSpotRates.Append(" ORDER BY QUOTED_SWAP_POINTS_DAYS ASC ");
                            objSqlParamMarketData[0] = new SqlParameter("@RightCcy", RightCcy);    
                        }
                        else if (USD_on_side == 2)
                        {
                            cmdText_CalculateSpotRates = null;
                            cmdText_CalculateSpotRates = new StringBuilder();
                            cmdText_CalculateSpotRates.Append("SELECT YCCURRENCY, YCTENORDAYS AS QUOTED_SWAP_POINTS_DAYS, ISNULL(YCSWAPPOINTSBID,'0') AS  BID_SWAP_POINTS, ");
                            cmdText_CalculateSpotRates.Append("ISNULL(YCSWAPPOINTSASK,'0') AS ASK_SWAP_POINTS , ISNULL(YCSWAPPOINTSMID,'0') AS  MID_SWAP_POINTS, ISNULL(YCADDONSPREAD1,'0') AS BID_SWAP_POINTS_ADDON, ");
                            cmdText_CalculateSpotRates.Append(" ISNULL(YCADDONSPREAD2,'0') AS ASK_SWAP_POINTS_ADDON, ISNULL(YCADDONSPREAD3,'0') AS MID_SWAP_POINTS_ADDON FROM ");
                            cmdText_CalculateSpotRates.Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName);
                            cmdText_CalculateSpotRates.Append("..RATESYIELDCURVE WITH (NOLOCK) WHERE YCCURRENCY = ");
                            cmdText_CalculateSpotRates.Append("@LeftCcy");
                            cmdText_CalculateSpotRates.Append(" AND YCTENORDAYS <> '0' AND YCTENORDAYS is not NULL AND YCSwapPointsBid is not NULL AND YCSwapPointsAsk is not NULL");
                            cmdText_CalculateSpotRates.Append(" ORDER BY QUOTED_SWAP_POINTS_DAYS ASC ");
                            objSqlParamMarketData[0] = new SqlParameter("@LeftCcy", LeftCcy); 
                        }
                        dTable = objFinIQDBAccess.GetDataTable(cmdText_CalculateSpotRates.ToString(), objSqlParamMarketData);
                        if (dTable != null && dTable.Rows.Count > 0)
                        {
                            for (R_All_Rows = 0; R_All_Rows < dTable.Rows.Count; R_All_Rows++)
                            {
                                if (objIR_SWAP[R_All_Rows] == null)
                                    objIR_SWAP[R_All_Rows] = new IR_SWAP_POINTS();
                                // Swap-point row i shares objIR_SWAP element i with USD curve row
                                // i, but each keeps its own day field, since the two curves can
                                // list different tenors.
                                objIR_SWAP[R_All_Rows].Quoted_Swap_Points_Days = Convert.ToDouble(dTable.Rows[R_All_Rows]["QUOTED_SWAP_POINTS_DAYS"]);
                                objIR_SWAP[R_All_Rows].BID_Swap_Points = Convert.ToDouble(dTable.Rows[R_All_Rows]["BID_SWAP_POINTS"]);
                                objIR_SWAP[R_All_Rows].ASK_Swap_Points = Convert.ToDouble(dTable.Rows[R_All_Rows]["ASK_SWAP_POINTS"]);
                                objIR_SWAP[R_All_Rows].MID_Swap_Points = Convert.ToDouble(dTable.Rows[R_All_Rows]["MID_SWAP_POINTS"]);
                                // The three add-on spreads are stored beside the bid, ask and mid
                                // points; null add-ons become zero.
                                objIR_SWAP[R_All_Rows].BID_Swap_Points_AddOn =  Convert.ToDouble(dTable.Rows[R_All_Rows]["BID_SWAP_POINTS_ADDON"]);
                                objIR_SWAP[R_All_Rows].ASK_Swap_Points_AddOn = Convert.ToDouble(dTable.Rows[R_All_Rows]["ASK_SWAP_POINTS_ADDON"]);
                                objIR_SWAP[R_All_Rows].MID_Swap_Points_AddOn = Convert.ToDouble(dTable.Rows[R_All_Rows]["MID_SWAP_POINTS_ADDON"]);
                                
                                if (Debug_ini)
                                {
                                    oLogger.LogInformationMessage("Quoted_Swap_Points_Days : "+objIR_SWAP[R_All_Rows].Quoted_Swap_Points_Days.ToString());
                                    oLogger.LogInformationMessage("BID_Swap_Points : " + objIR_SWAP[R_All_Rows].BID_Swap_Points.ToString());
                                    oLogger.LogInformationMessage("ASK_Swap_Points : " + objIR_SWAP[R_All_Rows].ASK_Swap_Points.ToString());
                                    oLogger.LogInformationMessage("MID_Swap_Points : " + objIR_SWAP[R_All_Rows].MID_Swap_Points.ToString());
                                }
                            }
                            // Q_All_Rows becomes the swap-point row count, which may differ from
                            // All_Rows, the USD curve count.
                            Q_All_Rows = R_All_Rows;
                        }
                        else
                        {
                            oLogger.LogErrorMessage("PELRORIO_IR_USING_SWAP_POINTS. FAILED TO RETRIEVE ALTERNATE CURRENCY DATA FROM DATABASE");
                            return ProcessStatus.PS_UNSUCCESSFUL;
                        }
                        objSqlParamMarketData = null;
                        // Only a pair without USD sets GRAB_CP_FLAG, to 1 on the first pass (count
                        // 2) and to 2 on the second (count 1); a USD pair leaves it 0.
                        if (CM_Multiplication_Flag == 0)
                        {
                            if (CP_FLAG_COUNT == 2)
                                GRAB_CP_FLAG = 1;
                            if (CP_FLAG_COUNT == 1)
                                GRAB_CP_FLAG = 2;
                        }
                        // Both passes write through the same ARR_IR1 and ARR_IR2. The helper also
                        // gets CP_FLAG_COUNT and GRAB_CP_FLAG by value or ref, and these differ
                        // between passes.
                        objProcessStatus = PELRORIO_GET_IR_FROM_SWAP_POINTS(CURRENCYPAIR, Forward_Days, ref I4_USD_Basis, ref I1_USD_BASIS, ref Q_All_Rows, ref All_Rows, ref USD_on_side, ref I3_DecimalRate, InterpolationMethod, ref ARR_IR1, ref ARR_IR2, ref CP_FLAG_COUNT, CPFlag, BSFlag, ref IR_Day_Count, CM_Multiplication_Flag, GRAB_CP_FLAG, Entity_Id);
                        // Only PS_UNSUCCESSFUL stops the method; any other status is kept and
                        // becomes the return value if no later step fails.
                        if (objProcessStatus == ProcessStatus.PS_UNSUCCESSFUL)
                        {
                            oLogger.LogErrorMessage("FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS:FAILED TO CALCULATE INTEREST RATE");
                            return objProcessStatus;
                        }

                    }
                    else
                    {
                        Rate_Interpolation_Basis = 0;
                        return ProcessStatus.CALCULATE_WITHOUT_SWAP_POINTS;
                    }
                    #endregion VERIFY THE 4 CONDITION OF RATE INTERPOLATION BASIS

                    // Pass count example: a pair without USD goes 2 to 1 and loops once more, then
                    // 1 to 0 and stops; a USD pair goes 0 to -1 and stops after one pass.
                    CP_FLAG_COUNT--;             //DECREASE THE LOOP COUNT FOR '2' CALCULATIONS
                    if (CP_FLAG_COUNT > 0)
                    {
                        // The second pass treats the right leg as the current pair and moves
                        // Ccy2Basis into Ccy1Basis, which the next pass loads into I1_USD_BASIS.
                        LEFT_CURRPA = RIGHT_CURRPA;  //ASSIGN THE VALUE OF RIGHT_CURRPA FOR NEXT IR CALCULATION
                        Ccy1Basis = Ccy2Basis;
                    }
                }
                catch
                {
                    // Any exception in a pass, including a missing column or an unconvertible
                    // value, is logged and ends the method as unsuccessful.
                    oLogger.LogErrorMessage(" FUNCTION NAME: PELRORIO_IR_USING_SWAP_POINTS. FAILED DUE TO SOME UNKNOWN ERROR");
                    return ProcessStatus.PS_UNSUCCESSFUL;
                }
            }
            while (CP_FLAG_COUNT > 0);
            //STORING THE TWO CALCULATED ARRAYS IR1 AND IR2 INTO THE MAIN ARRAY
            ARR_IR = 0;
            // The bound is inclusive, so IR1 and IR2 must hold at least IR_Day_Count + 1 entries;
            // a day count of 30 copies indexes 0 through 30.
            for (int All_Row = 0; All_Row <= IR_Day_Count; All_Row++)
            {
                IR1[All_Row] = ARR_IR1[ARR_IR];
                IR2[All_Row] = ARR_IR2[ARR_IR];
                ARR_IR++;

            }
            ARR_IR1 = null;
            ARR_IR2 = null;
            // Returns the status from the last helper call, or PS_SUCCESSFUL if the helper was
            // never reached.
            return objProcessStatus;

        }




        /*
       Function to Calculate the Equity Volatility for all the tenor dates
       =================================================================*/
        public double getEquityVolatility(
            double[] KtoSRatio,
            double[] VolAgainstTenor_bid,
            double[] VolAgainstTenor_mid,
            double[] VolAgainstTenor_ask,
            double[] quotedTenorInDays,
            double dcountTenors,
            double Spot,
            double[] Strike,
            double[] TargetTenorInDays,
            double dTotalTargetTenors,
            ref string interpolationMethod,
            double[] oArrBidVol,
            double[] oArrMidVol,
            double[] oArrAskVol)
        {

            // Takes bid, mid and ask vols quoted at eight strike ratios per tenor and fills the
            // three output arrays with one vol per target tenor and strike. interpolationMethod is
            // passed by ref but only read.
            int loop1 = 0, loop2 = 0;

            //Variables Declarations
            int countTenor = (int)dcountTenors;                //# of quoted tenors by user
            // Both counts are truncated from doubles; each output array and both Strike and
            // TargetTenorInDays need at least totalTenor entries.
            int totalTenor = (int)dTotalTargetTenors;      //# of total DataTenor (Test day(1) +Expiration days)


            double[] arrTvnorm = new double[totalTenor];
            //Normalize the Target Tenor Date to Year
            for (loop1 = 0; loop1 < totalTenor; loop1++)
            {
                // Target tenors become year fractions on a 365-day basis, so 365 days is 1.0 and
                // 91 days is about 0.2493.
                arrTvnorm[loop1] = TargetTenorInDays[loop1] / 365.0;       //Vol is normalised to unity year of 365 days
            }

            //Store the Totalvariance over the different tenor dates
            double[][] totalVarBid = new double[8][];
            double[][] totalVarMid = new double[8][];
            double[][] totalVarAsk = new double[8][];


            // Eight rows, one per strike ratio, by one column per quoted tenor; the fixed eight
            // means KtoSRatio needs eight ascending entries, and index 7 is read as the highest.
            for (loop1 = 0; loop1 < 8; loop1++)
            {
                totalVarBid[loop1] = new double[countTenor];
                totalVarMid[loop1] = new double[countTenor];
                totalVarAsk[loop1] = new double[countTenor];
            }

            double[] arrVol_Bid = new double[8];
            double[] arrVol_Mid = new double[8];
            double[] arrVol_Ask = new double[8];

            double[] arrXij = new double[countTenor];


            for (loop1 = 0; loop1 < countTenor; loop1++)
            {
                // Quoted tenors use the same 365-day basis as the targets, so interpolation in
                // time compares like with like.
                arrXij[loop1] = quotedTenorInDays[loop1] / 365.0;    //Vol is normalised to unity year of 365 days
            }



            double[] arrQuotedStrikes = new double[totalTenor];

            int b = 0;
            /*Calculate the Normalised Strikes*/
            for (b = 0; b < totalTenor; b++)
            {
                // Moneyness of each target, so strike 105 with spot 100 gives 1.05. Division is in
                // doubles, so a zero Spot yields infinite or NaN ratios rather than throwing.
                arrQuotedStrikes[b] = Strike[b] / Spot;
            }

            /*Calculate the TotalVariance across different strike and tenors*/
            for (loop2 = 0; loop2 < countTenor; loop2++)
            {
                for (loop1 = 0; loop1 < 8; loop1++)
                {
                    // Input vols are laid out as one block of eight strikes per quoted tenor, so
                    // each vol array needs 8 times countTenor entries. A vol of 0.20 at 0.5 years
                    // gives a total variance of 0.04 times 0.5, which is 0.02.
                    totalVarBid[loop1][loop2] = VolAgainstTenor_bid[loop1 + loop2 * 8] * VolAgainstTenor_bid[loop1 + loop2 * 8] * arrXij[loop2];
                    totalVarMid[loop1][loop2] = VolAgainstTenor_mid[loop1 + loop2 * 8] * VolAgainstTenor_mid[loop1 + loop2 * 8] * arrXij[loop2];
                    totalVarAsk[loop1][loop2] = VolAgainstTenor_ask[loop1 + loop2 * 8] * VolAgainstTenor_ask[loop1 + loop2 * 8] * arrXij[loop2];
                }
            }



            int loop3 = 0;


            // For each target, each strike row's total variance is interpolated at the target's
            // year fraction. The result does not depend on the loop2 counter, so every pass of
            // that loop computes the same values.
            for (loop3 = 0; loop3 < totalTenor; loop3++)
            {
                for (loop2 = 0; loop2 < countTenor; loop2++)
                {
                    for (loop1 = 0; loop1 < 8; loop1++)
                    {
                        // The interpolated total variance is divided by the target time and
                        // square-rooted back to a vol. For example, 0.035 at 0.75 years gives the
                        // square root of 0.04667, about 0.216; a target time of zero divides by
                        // zero.
                        arrVol_Bid[loop1] = Math.Sqrt(objNumericalFunctions.Linear_Interpolation(arrXij, totalVarBid[loop1], countTenor, countTenor, arrTvnorm[loop3]) / arrTvnorm[loop3]);
                        arrVol_Mid[loop1] = Math.Sqrt(objNumericalFunctions.Linear_Interpolation(arrXij, totalVarMid[loop1], countTenor, countTenor, arrTvnorm[loop3]) / arrTvnorm[loop3]);
                        arrVol_Ask[loop1] = Math.Sqrt(objNumericalFunctions.Linear_Interpolation(arrXij, totalVarAsk[loop1], countTenor, countTenor, arrTvnorm[loop3]) / arrTvnorm[loop3]);

                    }
                }
                //Perform the Interpolation: Linear and Cubic Interpolation
                //For the values below Minimum Input Strike
                if (arrQuotedStrikes[loop3] < KtoSRatio[0])
                {
                    if (string.Compare(interpolationMethod, "Linear", true) == 0)       //Linear
                    {
                        /*Interpolation Formulae is different for Linear and Flat so cannot use the VOLC<TENOR> library fun*/
                        oArrBidVol[loop3] =arrVol_Bid[0] + ((arrQuotedStrikes[loop3] - KtoSRatio[0]) * (arrVol_Bid[0] - arrVol_Bid[1])) / (KtoSRatio[0] - KtoSRatio[1]);
                        // Every branch floors the vol at 0.001, so a steep extrapolation cannot
                        // return zero or a negative vol.
                        oArrBidVol[loop3] = Math.Max(oArrBidVol[loop3], 0.001);

                        oArrMidVol[loop3] = arrVol_Mid[0] + ((arrQuotedStrikes[loop3] - KtoSRatio[0]) * (arrVol_Mid[0] - arrVol_Mid[1])) / (KtoSRatio[0] - KtoSRatio[1]);
                        oArrMidVol[loop3] = Math.Max(oArrMidVol[loop3], 0.001);

                        oArrAskVol[loop3] = arrVol_Ask[0] + ((arrQuotedStrikes[loop3] - KtoSRatio[0]) * (arrVol_Ask[0] - arrVol_Ask[1])) / (KtoSRatio[0] - KtoSRatio[1]);
                        oArrAskVol[loop3] = Math.Max(oArrAskVol[loop3], 0.001);
                    }
                    // Flat reuses the vol at the lowest ratio. A method that is neither "Linear"
                    // nor "Flat" writes nothing for this target, leaving the caller's value in
                    // place.
                    if (string.Compare(interpolationMethod, "Flat", true) == 0)              //Flat
                    {

                        oArrBidVol[loop3] = arrVol_Bid[0];
                        oArrBidVol[loop3] = Math.Max(oArrBidVol[loop3], 0.001);

                        oArrMidVol[loop3] = arrVol_Mid[0];
                        oArrMidVol[loop3] = Math.Max(oArrMidVol[loop3], 0.001);

                        oArrAskVol[loop3] = arrVol_Ask[0];
                        oArrAskVol[loop3] = Math.Max(oArrAskVol[loop3], 0.001);
                    }
                }
                //For the values above Maximum Input Strikes
                else if (arrQuotedStrikes[loop3] > KtoSRatio[7])
                {
                    if (string.Compare(interpolationMethod, "Linear", true) == 0)       //Linear
                    {
                        /*Interpolation Formulae is different for Linear and Flat so cannot use the VOLC<TENOR> library fun*/
                        oArrBidVol[loop3] = arrVol_Bid[7] + ((arrQuotedStrikes[loop3] - KtoSRatio[7]) * (arrVol_Bid[7] - arrVol_Bid[6])) / (KtoSRatio[7] - KtoSRatio[6]);
                        oArrBidVol[loop3] = Math.Max(oArrBidVol[loop3], 0.001);

                        oArrMidVol[loop3] = arrVol_Mid[7] + ((arrQuotedStrikes[loop3] - KtoSRatio[7]) * (arrVol_Mid[7] - arrVol_Mid[6])) / (KtoSRatio[7] - KtoSRatio[6]);
                        oArrMidVol[loop3] = Math.Max(oArrMidVol[loop3], 0.001);

                        oArrAskVol[loop3] = arrVol_Ask[7] + ((arrQuotedStrikes[loop3] - KtoSRatio[7]) * (arrVol_Ask[7] - arrVol_Ask[6])) / (KtoSRatio[7] - KtoSRatio[6]);
                        oArrAskVol[loop3] = Math.Max(oArrAskVol[loop3], 0.001);

                    }
                    if (string.Compare(interpolationMethod, "Flat", true) == 0)              //Flat
                    {

                        // Flat above the range repeats the highest ratio's vol, again floored at
                        // 0.001.
                        oArrBidVol[loop3] = arrVol_Bid[7];
                        oArrBidVol[loop3] = Math.Max(oArrBidVol[loop3], 0.001);



                        oArrMidVol[loop3] = arrVol_Mid[7];
                        oArrMidVol[loop3] = Math.Max(oArrMidVol[loop3], 0.001);

                        oArrAskVol[loop3] = arrVol_Ask[7];
                        oArrAskVol[loop3] = Math.Max(oArrAskVol[loop3], 0.001);
                    }
                }
                //For the values in between Minimum &Maximum Input Strikes
                else
                {
                    // Strikes within the quoted range, edges included, use a cubic spline through
                    // all eight ratio and vol points, applied whatever interpolationMethod says.
                    oArrBidVol[loop3] = objNumericalFunctions.CubicSpline(KtoSRatio, arrVol_Bid, 8, arrQuotedStrikes[loop3]);
                    oArrBidVol[loop3] = Math.Max(oArrBidVol[loop3], 0.001);

                    oArrMidVol[loop3] = objNumericalFunctions.CubicSpline(KtoSRatio, arrVol_Mid, 8, arrQuotedStrikes[loop3]);
                    oArrMidVol[loop3] = Math.Max(oArrMidVol[loop3], 0.001);

                    oArrAskVol[loop3] = objNumericalFunctions.CubicSpline(KtoSRatio, arrVol_Ask, 8, arrQuotedStrikes[loop3]);
                    oArrAskVol[loop3] = Math.Max(oArrAskVol[loop3], 0.001);
                }
            }
            totalVarBid = null;
            totalVarMid = null;
            totalVarAsk = null;
            arrVol_Bid = null;
            arrVol_Mid = null;
            arrVol_Ask = null;
            arrTvnorm = null;
            arrXij = null;
            arrQuotedStrikes = null;
            // The return value is 1 whatever the inputs; all results reach the caller only through
            // the three output arrays.
            return 1;
        }//getEquityVolatility End


    }
}
