/*
 * Provides three volatility computations for a partial VolQuery service: a single-strike FX vol
 * lookup, an iterative strike backsolve from a target yield, and an equity vol interpolation
 * across tenors and strikes. The backsolve first turns the customer yield and margins into a
 * target premium fraction. It then alternates between a vol lookup through PelroRio_VolQuery at
 * the current strike and objDBProvider.Backsolve_BSCall_2T, until the strike moves by no more than
 * 1e-8 or 51 passes have run. With a strike found, it calls PELRORIO_GET_VOL_FROM_STRIKE for bid,
 * mid and ask vols at that strike and hands the result back through ref parameters, together with
 * rates from convertCompoundedToSimple. The Debug_Math field is shared state: the backsolve
 * refreshes it from config on entry, and both FX methods read it to decide whether to log.
 * GetEquityVolatility stands alone; it interpolates total variance across tenors and then a smile
 * across eight strike/spot pillars.
 */
using System;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.VolQuery;

namespace PelroRio.Services.VolQuery
{
    public partial class VolQuery : IVolQuery
    {
        //function which returns the vol from the strike by calling volquery.
        public double PELRORIO_GET_VOL_FROM_STRIKE(string CcyPair, string CPFlag, string TSDFlag, ref double Strike, ref double Expiry, ref double S0, ref double IR1, ref double IR2, ref double CcyBasis1, ref double CcyBasis2, string VIM, string IRIM, ref double FixingDay, ref double ForwardDay, ref double[] Bid_Vol, ref double[] Mid_Vol, ref double[] Ask_Vol, string AP_User, string LogFile, string entity_id, string VolqueryMethodType)
        {
            // Sends one strike through PelroRio_VolQuery_CLS and copies element 0 of the bid, mid
            // and ask vol outputs into the caller's arrays. The result reflects only whether an
            // exception occurred: it is 1 when nothing throws and 0 when anything is caught. On 0
            // the caller's arrays are left as they were, and a null or empty caller array also
            // ends in 0. The ref scalar parameters are read but never reassigned.
            try
            {
                
                String inputVolType = "SMILE"; //Its stated in Cross_vol_getter class that it has used it to call intradayVolDemandService with its volMethodType"SMILE". I am also passing same as Backsolve definition is done on Smile for APAC volquery.
                String inputTSDFlag = "";
                String inputCcyPair = "";
                String inputCPFlag = "";
                String inputSDFlag = "";

                inputTSDFlag = TSDFlag;
                inputCcyPair = CcyPair;
                inputCPFlag = CPFlag;
                inputSDFlag = "STRIKE";

                // Every request array is sized 10, but only slot 0 is filled, matching the single
                // strike sent; the remaining slots stay zero.
                double[] inputSDValue = new double[10];
                inputSDValue[0] = Strike;
                double inputExpiryDays = Expiry;
                double inputSpot = S0;
                double[] inputIR1 = new double[10];
                double[] inputIR2 = new double[10];
                double inputCcy1Basis = CcyBasis1;
                double inputCcy2Basis = CcyBasis2;
                String inputInterpolationMethod = "";
                inputInterpolationMethod = VIM;
                String inputIR_Interpolation_Method = "";
                String inputActivateFlag = "";
                double[] inputFixing_Days = new double[10];
                double[] inputForward_Days = new double[10];
                inputIR_Interpolation_Method = IRIM;

                inputFixing_Days[0] = FixingDay;
                inputForward_Days[0] = ForwardDay;

                double StrikeCount = 1.0;
                double[] Output_Interp_ImpliedVolatilityMid = new double[10];
                double[] Output_Interp_ImpliedVolatilityBid = new double[10];
                double[] Output_Interp_ImpliedVolatilityAsk = new double[10];
                double[] Output_Theo_Prem_PC = new double[10];
                double[] Output_Interp_DeltaSpotMid = new double[10];

                double[] Output_Mid_Vol_PC = new double[10];
                double[] Output_Bid_Vol_PC = new double[10];
                double[] Output_Ask_Vol_PC = new double[10];

                String inputBidAsk_ATMVol_Spread = "DEFAULT";

                double[] Output_Mid_Prem_PC = new double[10];
                double[] Output_Bid_Prem_PC = new double[10];
                double[] Output_Ask_Prem_PC = new double[10];

                double[] Output_Raw_Delta_PC = new double[10];
                double[] Output_Market_Delta_PC = new double[10];
                double[] Output_Gamma_PC = new double[10];
                double[] Output_Vega_PC = new double[10];
                String Output_Forward_Ratio_PC = "";

                String Output_Batch_Count_PC = "";

                double Output_Mid_Delta_Field2 = 0;
                double Output_Identified_Strike_PC = 0;

                // The daily and period arrays get 1000 slots each. Only slot 0 is ever read back,
                // for logging, and all ten arrays are set to null before the method returns.
                double[] Output_DailyVol_10D_Put = new double[1000];
                double[] Output_DailyVol_25D_Put = new double[1000];
                double[] Output_DailyVol_ATM = new double[1000];
                double[] Output_DailyVol_25D_Call = new double[1000];
                double[] Output_DailyVol_10D_Call = new double[1000];
                double[] Output_PeriodVol_10D_Put = new double[1000];
                double[] Output_PeriodVol_25D_Put = new double[1000];
                double[] Output_PeriodVol_ATM = new double[1000];
                double[] Output_PeriodVol_25D_Call = new double[1000];
                double[] Output_PeriodVol_10D_Call = new double[1000];


                //for validation
                inputActivateFlag = "YYYYYYYYYYYYNYY";



                //check if it's call or put and change IRs accordingly
                if (String.Compare(CPFlag, "Call", true) == 0 || String.Compare(CPFlag, "C", true) == 0)
                {
                    // A flag of "Call" or "C", in any case, keeps the rates and bases in the order
                    // given. Any other value, including "Put" or null, takes the else branch.
                    inputIR1[0] = IR1;
                    inputIR2[0] = IR2;

                }
                else
                {
                    // For every non-call flag the two rates and the two currency bases trade
                    // places, so the query sees IR2 and CcyBasis2 in the first slot. For example,
                    // IR1 = 3 and IR2 = 5 become inputIR1[0] = 5 and inputIR2[0] = 3.
                    inputIR1[0] = IR2;
                    inputIR2[0] = IR1;

                    inputCcy1Basis = CcyBasis2;
                    inputCcy2Basis = CcyBasis1;
                }


                String ID_1 = "";
                String ID_2 = "";

                // Only the user id is forwarded as identity; the mode, path, password and session
                // fields go out as empty strings.
                ID_1 = AP_User;
                ID_2 = "";

                String AP_Mode = "";
                String AP_Path = "";
                String AP_Password = "";
                String SS_Time = "";
                String SS_IP = "";
                String SS_OS = "";
                String entityID = entity_id;

                // bankBuySellFlag is fixed at "NO", and the misc inputs and the rate interpolation
                // basis are sent as zeros by ref.
                String bankBuySellFlag = "NO";
                double inputMisc1 = 0;
                double[] inputMisc2 = new double[10];
                double Rate_Interpolation_Basis = 0;

                // Logging depends on the shared Debug_Math field, which this method never sets;
                // when called from the backsolve, the value that method read from config applies.
                if (Debug_Math == true)
                {
                    oLogger.LogInformationMessage("Strike " + Strike.ToString());
                    oLogger.LogInformationMessage("CPFlag " + CPFlag);
                    oLogger.LogInformationMessage("Address of BidVol " + Output_Bid_Vol_PC.ToString());

                    oLogger.LogInformationMessage("Address of MidVol " + Output_Mid_Vol_PC.ToString());
                    oLogger.LogInformationMessage("Address of AskVol " + Output_Ask_Vol_PC.ToString());
                    oLogger.LogInformationMessage("Address of IR1 " + inputIR1.ToString());
                    oLogger.LogInformationMessage("Address of IR2 " + inputIR2.ToString());
                    oLogger.LogInformationMessage("Address of Output_DailyVol_10D_Put " + Output_DailyVol_10D_Put.ToString());
                    oLogger.LogInformationMessage("Address of Output_DailyVol_25D_Put " + Output_DailyVol_25D_Put.ToString());
                    oLogger.LogInformationMessage("Address of Output_DailyVol_ATM " + Output_DailyVol_ATM.ToString());
                    oLogger.LogInformationMessage("Address of Output_DailyVol_25D_Call " + Output_DailyVol_25D_Call.ToString());
                    oLogger.LogInformationMessage("Address of Output_DailyVol_10D_Call " + Output_DailyVol_10D_Call.ToString());
                    oLogger.LogInformationMessage("Address of Output_PeriodVol_10D_Put " + Output_PeriodVol_10D_Put.ToString());
                    oLogger.LogInformationMessage("Address of Output_PeriodVol_25D_Put " + Output_PeriodVol_25D_Put.ToString());
                    oLogger.LogInformationMessage("Address of Output_PeriodVol_ATM " + Output_PeriodVol_ATM.ToString());
                    oLogger.LogInformationMessage("Address of Output_PeriodVol_25D_Call " + Output_PeriodVol_25D_Call.ToString());
                    oLogger.LogInformationMessage("Address of Output_PeriodVol_10D_Call " + Output_PeriodVol_10D_Call.ToString());
                    oLogger.LogInformationMessage("Address of Output_Mid_Prem_PC " + Output_Mid_Prem_PC.ToString());
                    oLogger.LogInformationMessage("Address of Output_Bid_Prem_PC " + Output_Bid_Prem_PC.ToString());
                    oLogger.LogInformationMessage("Address of Output_Ask_Prem_PC " + Output_Ask_Prem_PC.ToString());
                    oLogger.LogInformationMessage("Address of Output_Raw_Delta_PC " + Output_Raw_Delta_PC.ToString());
                    oLogger.LogInformationMessage("Address of Output_Market_Delta_PC " + Output_Market_Delta_PC.ToString());
                    oLogger.LogInformationMessage("Address of Output_Gamma_PC " + Output_Gamma_PC.ToString());
                    oLogger.LogInformationMessage("Address of Output_Vega_PC " + Output_Vega_PC.ToString());
                }



                PelroRio.DataContracts.VolQuery.ProcessStatus bRetVal = PelroRio.DataContracts.VolQuery.ProcessStatus.PS_SUCCESSFUL;

                // The strike travels as inputSDValue[0] with inputSDFlag "STRIKE". The rate arrays
                // and most outputs are passed by ref, and a literal empty string fills the slot
                // right after the call/put flag.
                bRetVal = PelroRio_VolQuery_CLS(inputVolType,inputTSDFlag, inputCcyPair, inputCPFlag, "", inputSDFlag,
                                                inputSDValue, inputExpiryDays, inputSpot, ref inputIR1, ref inputIR2, inputCcy1Basis, inputCcy2Basis,
                                                inputInterpolationMethod, inputIR_Interpolation_Method, inputActivateFlag, inputFixing_Days, inputForward_Days,
                                                StrikeCount, ref Output_Interp_ImpliedVolatilityMid, ref Output_Interp_ImpliedVolatilityBid, ref Output_Interp_ImpliedVolatilityAsk,
                                                ref Output_Theo_Prem_PC, ref Output_Interp_DeltaSpotMid, inputBidAsk_ATMVol_Spread, ref Output_Mid_Vol_PC, ref Output_Bid_Vol_PC,
                                                ref Output_Ask_Vol_PC, ref Output_Mid_Prem_PC, ref Output_Bid_Prem_PC, ref Output_Ask_Prem_PC,
                                                ref Output_Raw_Delta_PC, ref Output_Market_Delta_PC, ref Output_Gamma_PC, Output_Vega_PC,
                                                Output_Forward_Ratio_PC, Output_Batch_Count_PC, ref Output_Mid_Delta_Field2, ref Output_Identified_Strike_PC,
                                                ref Output_DailyVol_10D_Put, ref Output_DailyVol_25D_Put, ref Output_DailyVol_ATM, ref Output_DailyVol_25D_Call,
                                                ref Output_DailyVol_10D_Call, ref Output_PeriodVol_10D_Put, ref Output_PeriodVol_25D_Put, ref Output_PeriodVol_ATM,
                                                ref Output_PeriodVol_25D_Call, ref Output_PeriodVol_10D_Call,
                                                ID_1, ID_2, AP_Mode, AP_Path, AP_Password,
                                                SS_IP, SS_Time, SS_OS, entityID, bankBuySellFlag,
                                                ref inputMisc1, ref inputMisc2, ref Rate_Interpolation_Basis, LogFile,VolqueryMethodType);

                // Only the first element of each output is copied back, so anything the caller
                // holds in Bid_Vol[1] onward keeps its earlier value.
                Bid_Vol[0] = Output_Bid_Vol_PC[0];
                Mid_Vol[0] = Output_Mid_Vol_PC[0];
                Ask_Vol[0] = Output_Ask_Vol_PC[0];

                if (Debug_Math == true)
                {

                    oLogger.LogInformationMessage("Output of Volquery for backsolve");
                    oLogger.LogInformationMessage("Output_Bid_Vol_PC " + Output_Bid_Vol_PC[0].ToString());
                    oLogger.LogInformationMessage(" Output_Bid_Vol_PC " + Output_Mid_Vol_PC[0].ToString());
                    oLogger.LogInformationMessage(" Output_Bid_Vol_PC " + Output_Ask_Vol_PC[0].ToString());
                    oLogger.LogInformationMessage("IR1 " + inputIR1[0].ToString());
                    oLogger.LogInformationMessage("IR2 " + inputIR2[0].ToString());
                    oLogger.LogInformationMessage("inputCcy1Basis " + inputCcy1Basis.ToString());
                    oLogger.LogInformationMessage("inputCcy2Basis " + inputCcy2Basis.ToString());

                    oLogger.LogInformationMessage("Output_DailyVol_10D_Put " + Output_DailyVol_10D_Put[0].ToString());
                    oLogger.LogInformationMessage("Output_DailyVol_25D_Put " + Output_DailyVol_25D_Put[0].ToString());
                    oLogger.LogInformationMessage("Output_DailyVol_ATM " + Output_DailyVol_ATM[0].ToString());
                    oLogger.LogInformationMessage(" Output_DailyVol_25D_Call " + Output_DailyVol_25D_Call[0].ToString());
                    oLogger.LogInformationMessage("Output_DailyVol_10D_Call " + Output_DailyVol_10D_Call[0].ToString());
                    oLogger.LogInformationMessage("Output_PeriodVol_10D_Put " + Output_PeriodVol_10D_Put[0].ToString());
                    oLogger.LogInformationMessage(" Output_PeriodVol_25D_Put " + Output_PeriodVol_25D_Put[0].ToString());
                    oLogger.LogInformationMessage("Output_PeriodVol_ATM " + Output_PeriodVol_ATM[0].ToString());
                    oLogger.LogInformationMessage("Output_PeriodVol_25D_Call " + Output_PeriodVol_25D_Call[0].ToString());
                    oLogger.LogInformationMessage("Output_PeriodVol_10D_Call " + Output_PeriodVol_10D_Call[0].ToString());
                    oLogger.LogInformationMessage("Output_Mid_Prem_PC " + Output_Mid_Prem_PC[0].ToString());
                    oLogger.LogInformationMessage(" Output_Bid_Prem_PC " + Output_Bid_Prem_PC[0].ToString());
                    oLogger.LogInformationMessage("Output_Ask_Prem_PC " + Output_Ask_Prem_PC[0].ToString());
                    oLogger.LogInformationMessage("Output_Raw_Delta_PC " + Output_Raw_Delta_PC[0].ToString());
                    oLogger.LogInformationMessage("Output_Market_Delta_PC " + Output_Market_Delta_PC[0].ToString());
                    oLogger.LogInformationMessage(" Output_Gamma_PC " + Output_Gamma_PC[0].ToString());
                    oLogger.LogInformationMessage("Output_Vega_PC " + Output_Vega_PC[0].ToString());
                    oLogger.LogInformationMessage("Bid_Vol " + Bid_Vol[0].ToString());
                    oLogger.LogInformationMessage("Mid_Vol " + Mid_Vol[0].ToString());
                    oLogger.LogInformationMessage("Ask_Vol " + Ask_Vol[0].ToString());
                }

                Output_DailyVol_10D_Put = null;
                Output_DailyVol_25D_Put = null;
                Output_DailyVol_ATM = null;
                Output_DailyVol_25D_Call = null;
                Output_DailyVol_10D_Call = null;
                Output_PeriodVol_10D_Put = null;
                Output_PeriodVol_25D_Put = null;
                Output_PeriodVol_ATM = null;
                Output_PeriodVol_25D_Call = null;
                Output_PeriodVol_10D_Call = null;

            }
            catch (Exception)
            {
                // Any failure inside the try, including one raised by PelroRio_VolQuery_CLS, is
                // absorbed. It is reported only as a 0 result plus, in debug mode, one log line
                // without exception details.
                if (Debug_Math == true)
                {
                    oLogger.LogInformationMessage("Unknown error while solving in volquery dll");
                }
                return 0;
            }
            // 1 means the query ran and all three vol outputs were written.
            return 1;
        }

        /// <summary>
        /// To Backsole the Strike from the target premium using the percentage Volatility obtained from the Volquery
        /// </summary>
        public double Backsolve_Strike_Using_Iterations_Volquery(double S0, string CPFlag, ref double Q, ref double R, ref double Vol, double T_set, double T_mat, double T_fwd, double FD, double RMMargin, double MMSpread, double PremSpread, double CustomerYield,
                                                string PremSpreadBasedOn, string OptionPremBasedOn, string volType_Bid_Mid_Ask, string CcyPair, string TSDFlag, double Expiry, double CcyBasis1, double CcyBasis2, string VIM, string IRIM, double[] FixingDays, double[] ForwardDays,double volspread, string AP_User, string LogFile,
                                                string EntityID, string VolqueryMethodType, ref double strike)
        {

            // Refreshes the shared Debug_Math flag for this user and log file. This must happen
            // before any logging here or in the nested PELRORIO_GET_VOL_FROM_STRIKE call.
            string debug_str = "";
            double debugConfigResult = objDBProvider.readConfigForDebugWriting(AP_User, LogFile, ref Debug_Math, ref debug_str);

            #region Code to create VolqueryRequest

            String inputVolType = "SMILE"; //Its stated in Cross_vol_getter class that it has used it to call intradayVolDemandService with its volMethodType"SMILE". I am also passing same as Backsolve definition is done on Smile for APAC volquery.
            String inputTSDFlag = "";
            String inputCcyPair = "";
            String inputCPFlag = "";
            String inputBankBuySellFlag = "";
            String inputSDFlag = "";

            inputTSDFlag = TSDFlag;
            inputCcyPair = CcyPair;
            inputCPFlag = CPFlag;
            inputSDFlag = "STRIKE";

            double[] inputSDValue = new double[10];
            // Only "CALL", in any case, takes the call path; every other flag, including "C", is
            // treated as a put and seeds the strike with the inverted spot (S0 = 1.25 gives 0.8).
            // A null CPFlag throws here, because this method has no try/catch. The slot is
            // overwritten on every pass of the loop below, so it only seeds the request.
            if (CPFlag.ToUpper() == "CALL")
            {
                inputSDValue[0] = S0;
            }
            else
            {
                inputSDValue[0] = 1.0 / S0;
            }
            double inputExpiryDays = Expiry;
            double inputSpot = S0;
            // The rate arrays stay all zero in the request. R and Q reach the calculation only
            // through r_c_temp, q_c_temp and the strike solver, not through the loop's vol
            // lookups.
            double[] inputIR1 = new double[10];
            double[] inputIR2 = new double[10];
            double inputCcy1Basis = CcyBasis1;
            double inputCcy2Basis = CcyBasis2;
            String inputInterpolationMethod = "";
            inputInterpolationMethod = VIM;
            String inputIR_Interpolation_Method = "";
            String inputActivateFlag = "";
            double[] inputFixing_Days = new double[10];
            double[] inputForward_Days = new double[10];
            inputIR_Interpolation_Method = IRIM;

            //For Validation
            inputActivateFlag = "YYYYYYYYYYYYYYNN";
            // Only the first fixing and forward day are used, so FixingDays and ForwardDays must
            // each have at least one element or indexing throws.
            inputFixing_Days[0] = FixingDays[0];
            inputForward_Days[0] = ForwardDays[0];

            double StrikeCount = 1.0;
            double[] Output_Interp_ImpliedVolatilityMid = new double[10];
            double[] Output_Interp_ImpliedVolatilityBid = new double[10];
            double[] Output_Interp_ImpliedVolatilityAsk = new double[10];
            double[] Output_Theo_Prem_PC = new double[10];
            double[] Output_Interp_DeltaSpotMid = new double[10];

            String inputBidAsk_ATMVol_Spread = "";
            inputBidAsk_ATMVol_Spread = "DEFAULT";

            String ID_1 = "";
            String ID_2 = "";

            ID_1 = AP_User;
            ID_2 = "";

            String AP_Mode = "";
            String AP_Path = "";
            String SS_Time = "";
            String SS_IP = "";
            String SS_OS = "";
            String ID_3 = "";
            String entityID = EntityID;

            String bankBuySellFlag = "NO";
            double inputMisc1 = 0;
            double[] inputMisc2 = new double[10];
            double Rate_Interpolation_Basis = 0;
            inputMisc2[0] = Convert.ToDouble(0.0);

            // The request is built once and reused on every pass of the strike loop. AP_Password
            // and ID_1 receive empty strings, ID_2 carries the entity id and ID_3 carries "NO".
            // bankBuySellFlag takes the empty inputBankBuySellFlag.
            VolqueryRequest iVolReq = new VolqueryRequest()
            {
                inputVolType = inputVolType,
                inputTSDFlag = inputTSDFlag,
                inputCcyPair = inputCcyPair,
                inputCPFlag = inputCPFlag,
                bankBuySellFlag = inputBankBuySellFlag,
                inputSDFlag = inputSDFlag,
                inputSDValue = inputSDValue,
                inputExpiryDays = inputExpiryDays,
                inputSpot = inputSpot,
                inputIR1 = inputIR1,
                inputIR2 = inputIR2,
                inputCcy1Basis = inputCcy1Basis,
                inputCcy2Basis = inputCcy2Basis,
                inputInterpolationMethod = inputInterpolationMethod,
                inputIR_Interpolation_Method = inputIR_Interpolation_Method,
                inputActivateFlag = inputActivateFlag,
                inputFixing_Days = inputFixing_Days,
                inputForward_Days = inputForward_Days,
                StrikeCount = StrikeCount,
                inputBidAsk_ATMVol_Spread = inputBidAsk_ATMVol_Spread,
                AP_Mode = AP_Mode,
                AP_Path = AP_Path,
                AP_Password = ID_2,
                AP_User = AP_User,
                SS_Time = SS_Time,
                SS_IP = SS_IP,
                SS_OS = SS_OS,
                ID_1 = ID_3,
                ID_2 = entityID,
                ID_3 = bankBuySellFlag,
                inputMisc1 = inputMisc1,
                inputMisc2 = inputMisc2,
                Rate_Interpolation_Basis = Rate_Interpolation_Basis,
                LogFile = LogFile,
                VolqueryMethodType = VolqueryMethodType
            };
            PelroRio.DataContracts.VolQuery.VolqueryResponse oVolResp;
            // A separate VolQuery instance answers the loop's lookups, while the final lookup
            // after the loop runs on this instance.
            VolQuery oVolQuery = new VolQuery();
            #endregion //Code to create volqueryreponse


            // R and Q arrive in percent and are scaled to fractions for the solver; for example, R
            // = 4.5 becomes 0.045.
            double r_c_temp = R / 100;
            double q_c_temp = Q / 100;
            // Convergence tolerance on how far the strike may move between two passes.
            double Precision = 0.00000001;
            int Iterations = 0;
            // EntityID must be numeric text within Int32 range, otherwise Convert.ToInt32 throws
            // and the exception reaches the caller. A null EntityID gives 0.
            long val_EntityID = Convert.ToInt32(EntityID);
            string useRMMarginToCalcScaledUpYield = ""; //Added as part of Backsolve Improvement
            // Entity-level switch read with an empty default. Only "Y", in any case, selects the
            // alternative denominators in the non-principal premAdj formulas.
            useRMMarginToCalcScaledUpYield = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseRMMarginToCalculateScaledUpYield", val_EntityID, "");

            #region Calculations Steps

            // These five inputs are percentages and become fractions here; for example,
            // CustomerYield 8 becomes 0.08. T_mat is used as given. Right after, T_set is rescaled
            // by CcyBasis1 / 365, so 90 with a basis of 360 becomes about 88.77.
            PremSpread = PremSpread / 100;
            FD = FD / 100;
            MMSpread = MMSpread / 100;
            RMMargin = RMMargin / 100;
            CustomerYield = CustomerYield / 100;


            //converting set days to to fractions
            T_set = T_set * CcyBasis1 / 365;

            // cp1 keeps the pair for the final lookup. The _1 arrays receive the looked-up vols,
            // and for puts outputMid_1[0] carries the quoted-terms strike between passes.
            string cp1 = CcyPair;
            double[] Output_Interp_ImpliedVolatilityMid_1 = new double[10];
            double[] Output_Interp_ImpliedVolatilityBid_1 = new double[10];
            double[] Output_Interp_ImpliedVolatilityAsk_1 = new double[10];
            double[] outputMid_1 = new double[10];

            double bankSettDate_1 = 0;
            double clientSettDate = 0;

            double temp1 = 0;
            // Receives R and Q still in percent, with clientSettDate and bankSettDate_1 passed by
            // ref. Those two values later serve as the rates of the final lookup and are written
            // back to R and Q.
            temp1 = objNumericalFunctions.convertCompoundedToSimple(R, Q, ref clientSettDate, ref bankSettDate_1,CcyBasis1,CcyBasis2, T_fwd);
            double premAdj = 0;

            // premAdj is the net yield over T_mat (customer yield less RM margin, MM spread and
            // FD), adjusted for the premium spread; it is later scaled by spot into the premium
            // the solver targets. Example: CustomerYield 0.08, RMMargin 0.01, MMSpread 0.005, FD
            // 0.005 and T_mat 0.25 give a net term of 0.015. With PremSpread 0.001, PREMIUM with
            // PRINCIPAL gives 0.015 / 1.001 = 0.014985.
            if (String.Compare(PremSpreadBasedOn, "PREMIUM", true) == 0)
            {
                // Under PRINCIPAL both sides of the config switch use the same formula, so the
                // flag has no effect on this path.
                if (String.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                {
                    if (String.Compare(useRMMarginToCalcScaledUpYield, "Y", true) == 0)
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD)) / (1 + PremSpread);
                    }
                    else
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD)) / (1 + PremSpread);
                    }
                }
                else
                {
                    // Here the denominator also grows by T_mat times the customer yield. In the
                    // example that is 0.015 / 1.021 = 0.014691 with the flag set. Without the flag
                    // it is 0.015 / 1.0185 = 0.014728, because RMMargin times T_mat (0.0025) is
                    // taken back out.
                    if (String.Compare(useRMMarginToCalcScaledUpYield, "Y", true) == 0)
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD)) / (1 + PremSpread + T_mat * CustomerYield);
                    }
                    else
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD)) / (1 + PremSpread + T_mat * CustomerYield - T_mat * RMMargin);
                    }
                }
            }
            else
            {
                // Any PremSpreadBasedOn other than PREMIUM (case-insensitive) subtracts the spread
                // instead of dividing by it. With PRINCIPAL that is 0.015 - 0.001 = 0.014,
                // whichever way the flag is set.
                if (String.Compare(OptionPremBasedOn, "PRINCIPAL", true) == 0)
                {
                    if (String.Compare(useRMMarginToCalcScaledUpYield, "Y", true) == 0)
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD)) - PremSpread;
                    }
                    else
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD)) - PremSpread;
                    }
                }
                else
                {
                    // Otherwise the difference is divided by one plus the period yield. That gives
                    // 0.014 / 1.02 = 0.013725 with the flag set, or 0.014 / 1.0175 = 0.013759 with
                    // the margin removed from the yield.
                    if (String.Compare(useRMMarginToCalcScaledUpYield, "Y", true) == 0)
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD) - PremSpread) / (1 + (CustomerYield) * T_mat);
                    }
                    else
                    {
                        premAdj = (T_mat * (CustomerYield - RMMargin - MMSpread - FD) - PremSpread) / (1 + (CustomerYield - RMMargin) * T_mat);
                    }
                }
            }

            double PercentPremium = premAdj * 100; //converted to percentage

            //claculation of strike start.
            double K = 0.0; // CREATED AS DOUBLE (ORIGINALLY DECLARED IN MACRO AS LONG)
            // A target of zero or less ends the method at once with 0, leaving strike, Vol, Q and
            // R as the caller passed them.
            if (premAdj <= 0)
            {
                return 0;
            }

            double BSPremium = 0;
            double output_prem = 0;
            // Calls solve in quoted terms, with spot S0 as the first strike. Puts solve as calls
            // on the inverted quote, so spot, starting strike and premium all use 1/S0: S0 = 1.25
            // and premAdj 0.015 give spot 0.8 and BSPremium 0.012. outputMid_1[0] then holds the
            // strike in quoted terms for the vol lookup.
            if (String.Compare(CPFlag, "CALL", true) == 0)
            {
                BSPremium = premAdj * S0;
                K = S0;
                output_prem = S0;
            }
            else
            {
                double BSPPut = 1 / S0;
                K = BSPPut;
                BSPremium = premAdj * BSPPut;
                output_prem = BSPPut;
                outputMid_1[0] = S0;
            }
            if (Debug_Math == true)
            {
                oLogger.LogInformationMessage("BSPremium; " + premAdj.ToString());
            }
            // Strike_Buffer holds the strike from the start of each pass, so the loop can measure
            // how far the solver moved it.
            double Strike_Buffer = 0.0;
            double volRequired = 0.0;

            string volspread_reqd = "";
            // This switch is read for entity 0, not for the request's entity. Only "NO", in any
            // case, zeroes volspread, which otherwise reduces the ASK vol and the final Vol.
            volspread_reqd = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_UseRuleBasedSpreadForVol", 0L, "");
            if (volspread_reqd.ToUpper() == "NO") // if you are not using SDDEN then no need to add any spread. then just pass it blank instead of passing VC.
            {
                volspread = 0;
            }
            // Each pass looks up the vol at the current strike and then solves a new strike from
            // that vol. The loop stops once the strike moves by at most 1e-8, or after 51 passes,
            // because Iterations is tested against 50 after the increment.
            do
            {

                if (Debug_Math == true)
                {
                    oLogger.LogInformationMessage("IterationCount: " + (Iterations).ToString() + 1);
                }

                if (String.Compare(CPFlag, "CALL", true) == 0)
                {
                    Strike_Buffer = K;
                    // The request was built once, before the loop; only its strike slot is
                    // updated on each pass.
                    iVolReq.inputSDValue[0] = K;
                    oVolResp = oVolQuery.PelroRio_VolQuery(iVolReq);
                }
                else
                {
                    // For puts the lookup uses outputMid_1[0], the quoted-terms strike, while K
                    // stays in inverted terms; on the first pass that value is S0 itself.
                    Strike_Buffer = K;
                    iVolReq.inputSDValue[0] = outputMid_1[0];
                    oVolResp = oVolQuery.PelroRio_VolQuery(iVolReq);
                }

                // Only slot 0 of each response array is read, so every vol output in the response
                // must hold at least one element.
                Output_Interp_ImpliedVolatilityBid_1[0] = oVolResp.Output_Bid_Vol_PC[0];
                Output_Interp_ImpliedVolatilityMid_1[0] = oVolResp.Output_Mid_Vol_PC[0];
                Output_Interp_ImpliedVolatilityAsk_1[0] = oVolResp.Output_Ask_Vol_PC[0];



                // Only BID, MID or ASK, in any case, set the vol, and only ASK has volspread taken
                // off. Any other value leaves volRequired at its previous value, which is 0 on the
                // first pass, and a zero vol makes the method return 0 after the loop.
                if (String.Compare(volType_Bid_Mid_Ask, "BID", true) == 0)
                {
                    volRequired = Output_Interp_ImpliedVolatilityBid_1[0];
                }
                else if (String.Compare(volType_Bid_Mid_Ask, "MID", true) == 0)
                {
                    volRequired = Output_Interp_ImpliedVolatilityMid_1[0];
                }
                else if (String.Compare(volType_Bid_Mid_Ask, "ASK", true) == 0)
                {
                    volRequired = Output_Interp_ImpliedVolatilityAsk_1[0] - volspread;
                }
                if (String.Compare(CPFlag, "CALL", true) == 0)
                {
                    // Vols arrive in percent, hence the division by 100. The solver gets the
                    // current K with spot, the fractional rates, T_set, the target premium and
                    // T_fwd, and its result is the strike for the next pass.
                    K = objDBProvider.Backsolve_BSCall_2T(S0, K, r_c_temp, q_c_temp, volRequired / 100, T_set, BSPremium, T_fwd);
                }
                else
                {
                    K = objDBProvider.Backsolve_BSCall_2T(output_prem, K, r_c_temp, q_c_temp, volRequired / 100, T_set, BSPremium, T_fwd);
                    // Inverting the new strike gives the quoted-terms value for the next lookup;
                    // for example, K = 0.85 becomes 1.176471.
                    outputMid_1[0] = 1 / K;
                }
                if (Debug_Math == true)
                {

                    oLogger.LogInformationMessage("requiredVol: " + volRequired.ToString());
                    oLogger.LogInformationMessage("Strike: " + K.ToString());
                }
                Iterations = Iterations + 1;
            } while (Iterations <= 50 && Math.Abs(K - Strike_Buffer) > Precision);

            // If the strike still moves by more than 1e-8 after the last pass, or the vol is zero,
            // strike is set to 0 and the method returns 0 with Vol, Q and R untouched.
            if (Math.Abs(K - Strike_Buffer) > Precision || volRequired == 0)
            {
                strike = 0;
                return 0;
            }
            if (String.Compare(CPFlag, "CALL", true) == 0)
            {
                if(Debug_Math == true)
                {
                    oLogger.LogInformationMessage("Call Strike" + K.ToString());
                }

                strike = K;
            }
            else
            {
                if (Debug_Math == true)
                {
                    oLogger.LogInformationMessage("Put Strike" + (1 / K).ToString());
                }
                // The put strike goes back to quoted terms, so an inverted 0.85 is reported as
                // 1.176471.
                strike = (1 / K);
            }
            #endregion //Calculations Steps
            double theoprem_per;

            // A final lookup at the solved, quoted strike, with bankSettDate_1 going in as IR1 and
            // clientSettDate as IR2. PELRORIO_GET_VOL_FROM_STRIKE swaps these for every flag other
            // than "Call" or "C". Its 1/0 status becomes this method's return value.
            theoprem_per = PELRORIO_GET_VOL_FROM_STRIKE(cp1, CPFlag, TSDFlag, ref strike, ref Expiry, ref S0, ref bankSettDate_1, ref clientSettDate, ref CcyBasis1, ref CcyBasis2,
                        VIM, IRIM, ref FixingDays[0], ref ForwardDays[0], ref Output_Interp_ImpliedVolatilityBid_1, ref Output_Interp_ImpliedVolatilityMid_1, ref Output_Interp_ImpliedVolatilityAsk_1, AP_User,
                        LogFile, EntityID, VolqueryMethodType);

            // Vol is the mid vol from that lookup less volspread, whatever volType_Bid_Mid_Ask
            // chose for the solve. If the lookup failed, the mid slot still holds the value from
            // the loop's last pass.
            Vol = Output_Interp_ImpliedVolatilityMid_1[0] - volspread;
            // Q and R are overwritten with the converted rates, so callers get back the values
            // used in the final lookup, not the ones they passed in.
            Q = bankSettDate_1;
            R = clientSettDate;

            return theoprem_per;
        }

        /// <summary>
        /// This function will return the BidMid and Ask volatality of the target tenors based on the interpolation methodology
        /// </summary>
        /// <param name="KtoSRatio"> Strike-Spot ratio </param>
        /// <param name="VolAgainstTenor_bid">bid volatalities for a series of tenors </param>
        /// <param name="VolAgainstTenor_mid">mid volatalities for a series of tenors </param>
        /// <param name="VolAgainstTenor_ask">ask volatalities for a series of tenors </param>
        /// <param name="quotedTenorInDays"> Series of tenors for which the volatalities are given, Ex: 1D,1W,1M,2M </param>
        /// <param name="Spot"> Spot Price </param>
        /// <param name="Strike"> Strike for which the volatility is requested </param>
        /// <param name="TargetTenorInDays">Tenor for which  volatility to be estimated</param>
        /// <param name="interpolationMethod"> Interpolation methodology can be linear, cubic spline or flat </param>
        /// <returns> Returns the staus based on the execution</returns>
        public ProcessStatus GetEquityVolatility(double[] KtoSRatio, double[] VolAgainstTenor_bid, double[] VolAgainstTenor_mid, double[] VolAgainstTenor_ask, 
                                                    double[] quotedTenorInDays, double dcountTenors, double Spot, double[] Strike, double[] TargetTenorInDays, 
                                                    double dTotalTargetTenors, string interpolationMethod, ref double[] oArrBidVol, ref double[] oArrMidVol, ref double[] oArrAskVol)
        {
           // Each quoted tenor supplies eight vols per side, laid out tenor by tenor, so element i
           // + 8k is pillar i of tenor k. KtoSRatio needs eight entries, with pillar 0 lowest and
           // pillar 7 highest, and the outputs need one slot per target tenor. When the method
           // returns, the status is PS_SUCCESSFUL; bad sizes throw instead.
           PelroRio.DataContracts.VolQuery.ProcessStatus bRetVal = PelroRio.DataContracts.VolQuery.ProcessStatus.PS_SUCCESSFUL;

            int i_temp_loop, k;

            //Number of tenors requested
            int iTargetTenors = Convert.ToInt32(dTotalTargetTenors);

            //number of quoted tenors
            int iQuotedTenors = Convert.ToInt32(dcountTenors);

            double[] Tgt_Years = new double[iTargetTenors];

            //Target Tenors
            for (i_temp_loop = 0; i_temp_loop < iTargetTenors; i_temp_loop++)
            {
                Tgt_Years[i_temp_loop] = TargetTenorInDays[i_temp_loop] / 365;
            }

            // Eight rows, one per strike/spot pillar, each holding the total variance for every
            // quoted tenor.
            double[][] Variance_Bid_Intermediate = new double[8][];
            double[][] Variance_Mid_Intermediate = new double[8][];
            double[][] Variance_Ask_Intermediate = new double[8][];

            for (i_temp_loop = 0; i_temp_loop < 8; i_temp_loop++)
            {
                Variance_Bid_Intermediate[i_temp_loop] = new double[iQuotedTenors];
                Variance_Mid_Intermediate[i_temp_loop] = new double[iQuotedTenors];
                Variance_Ask_Intermediate[i_temp_loop] = new double[iQuotedTenors];

            }


            // These hold vols rather than variances: the square root of interpolated total
            // variance over time, for one target tenor at a time.
            double[] Variance_Bid_Tgt = new double[8];
            double[] Variance_Mid_Tgt = new double[8];
            double[] Variance_Ask_Tgt = new double[8];

            double[] Quoted_Tenors = new double[iQuotedTenors];
            for (i_temp_loop = 0; i_temp_loop < iQuotedTenors; i_temp_loop++)
            {
                Quoted_Tenors[i_temp_loop] = quotedTenorInDays[i_temp_loop] / 365;

            }

            double[] Required_Strikes = new double[iTargetTenors];
            int j_temp_loop = 0;
            
            for (j_temp_loop = 0; j_temp_loop < iTargetTenors; j_temp_loop++)
            {
                // Moneyness of each requested strike; for example, strike 95 on spot 100 gives
                // 0.95. Strike needs one entry per target tenor.
                Required_Strikes[j_temp_loop] = Strike[j_temp_loop] / Spot;

            }

            for (k = 0; k < iQuotedTenors; k++)
            {
                for (i_temp_loop = 0; i_temp_loop < 8; i_temp_loop++)
                {
                    // Total variance is vol squared times years on a 365-day basis. Vol 10 at 30
                    // days gives 100 * 0.082192 = 8.219, and vol 12 at 90 days gives 144 *
                    // 0.246575 = 35.507.
                    Variance_Bid_Intermediate[i_temp_loop][k] = VolAgainstTenor_bid[i_temp_loop + k * 8] * VolAgainstTenor_bid[i_temp_loop + k * 8] * Quoted_Tenors[k];
                    Variance_Mid_Intermediate[i_temp_loop][k] = VolAgainstTenor_mid[i_temp_loop + k * 8] * VolAgainstTenor_mid[i_temp_loop + k * 8] * Quoted_Tenors[k];
                    Variance_Ask_Intermediate[i_temp_loop][k] = VolAgainstTenor_ask[i_temp_loop + k * 8] * VolAgainstTenor_ask[i_temp_loop + k * 8] * Quoted_Tenors[k];
                }
            }


            for (j_temp_loop = 0; j_temp_loop < iTargetTenors; j_temp_loop++)
            {

                // For each pillar, total variance is interpolated across the quoted tenors at the
                // target year and turned back into a vol. If the interpolated value at 60 days
                // were the midpoint 21.863, the vol would be sqrt(21.863 / 0.164384) = 11.53.
                for (k = 0; k < iQuotedTenors; k++)
                {
                    for (i_temp_loop = 0; i_temp_loop < 8; i_temp_loop++)
                    {
                        Variance_Bid_Tgt[i_temp_loop] = Math.Sqrt(objNumericalFunctions.Linear_Interpolation(Quoted_Tenors, Variance_Bid_Intermediate[i_temp_loop], iQuotedTenors, iQuotedTenors, Tgt_Years[j_temp_loop]) / Tgt_Years[j_temp_loop]);
                        Variance_Mid_Tgt[i_temp_loop] = Math.Sqrt(objNumericalFunctions.Linear_Interpolation(Quoted_Tenors, Variance_Mid_Intermediate[i_temp_loop], iQuotedTenors, iQuotedTenors, Tgt_Years[j_temp_loop]) / Tgt_Years[j_temp_loop]);
                        Variance_Ask_Tgt[i_temp_loop] = Math.Sqrt(objNumericalFunctions.Linear_Interpolation(Quoted_Tenors, Variance_Ask_Intermediate[i_temp_loop], iQuotedTenors, iQuotedTenors, Tgt_Years[j_temp_loop]) / Tgt_Years[j_temp_loop]);
                    }
                }


                // Below the lowest ratio, "Linear" extends the line through pillars 0 and 1. With
                // ratios 0.90 and 0.95, vols 12 and 11 and moneyness 0.85, that gives 12 +
                // (-0.05)(1) / (-0.05) = 13. "Flat" reuses pillar 0. Names are matched
                // case-sensitively, and any other name leaves the output slot unchanged.
                if (Required_Strikes[j_temp_loop] < KtoSRatio[0])//Take the Bid/Ask Volatility
                {
                    if (string.Compare(interpolationMethod, "Linear") == 0)
                    {
                        oArrBidVol[j_temp_loop] = Variance_Bid_Tgt[0] + (Required_Strikes[j_temp_loop] - KtoSRatio[0]) * (Variance_Bid_Tgt[0] - Variance_Bid_Tgt[1]) / (KtoSRatio[0]- KtoSRatio[1]);
                        // Each result is floored at 0.001, so a negative extrapolated vol becomes
                        // 0.001.
                        oArrBidVol[j_temp_loop] = Math.Max(oArrBidVol[j_temp_loop], 0.001);

                        oArrMidVol[j_temp_loop] = Variance_Mid_Tgt[0] + (Required_Strikes[j_temp_loop] - KtoSRatio[0]) * (Variance_Mid_Tgt[0] - Variance_Mid_Tgt[1]) / (KtoSRatio[0] - KtoSRatio[1]);
                        oArrMidVol[j_temp_loop] = Math.Max(oArrMidVol[j_temp_loop], 0.001);


                        oArrAskVol[j_temp_loop] = Variance_Ask_Tgt[0] + (Required_Strikes[j_temp_loop] - KtoSRatio[0]) * (Variance_Ask_Tgt[0] - Variance_Ask_Tgt[1]) / (KtoSRatio[0] - KtoSRatio[1]);
                        oArrAskVol[j_temp_loop] = Math.Max(oArrAskVol[j_temp_loop], 0.001);

                    }

                    if (string.Compare(interpolationMethod, "Flat") == 0)
                    {
                        oArrBidVol[j_temp_loop] = Variance_Bid_Tgt[0];
                        oArrBidVol[j_temp_loop] = Math.Max(oArrBidVol[j_temp_loop], 0.001);

                        oArrMidVol[j_temp_loop] = Variance_Mid_Tgt[0];
                        oArrMidVol[j_temp_loop] = Math.Max(oArrMidVol[j_temp_loop], 0.001);

                        oArrAskVol[j_temp_loop] = Variance_Ask_Tgt[0];
                        oArrAskVol[j_temp_loop] = Math.Max(oArrAskVol[j_temp_loop], 0.001);


                    }

                }
                else if (Required_Strikes[j_temp_loop] > KtoSRatio[7])//Take the Bid/Ask Volatility
                {
                    // Above the highest ratio the same rules apply on the other wing: either
                    // extend the line through pillars 6 and 7 or hold pillar 7 flat.
                    if (string.Compare(interpolationMethod, "Linear") == 0)
                    {
                        oArrBidVol[j_temp_loop] = Variance_Bid_Tgt[7] + (Required_Strikes[j_temp_loop] - KtoSRatio[7]) * (Variance_Bid_Tgt[7] - Variance_Bid_Tgt[6]) / (KtoSRatio[7] - KtoSRatio[6]);
                        oArrBidVol[j_temp_loop] = Math.Max(oArrBidVol[j_temp_loop], 0.001);

                        oArrMidVol[j_temp_loop] = Variance_Mid_Tgt[7] + (Required_Strikes[j_temp_loop] - KtoSRatio[7]) * (Variance_Mid_Tgt[7] - Variance_Mid_Tgt[6]) / (KtoSRatio[7] - KtoSRatio[6]);
                        oArrMidVol[j_temp_loop] = Math.Max(oArrMidVol[j_temp_loop], 0.001);


                        oArrAskVol[j_temp_loop] = Variance_Ask_Tgt[7] + (Required_Strikes[j_temp_loop] - KtoSRatio[7]) * (Variance_Ask_Tgt[7] - Variance_Ask_Tgt[6]) / (KtoSRatio[7] - KtoSRatio[6]);
                        oArrAskVol[j_temp_loop] = Math.Max(oArrAskVol[j_temp_loop], 0.001);

                    }

                    if (string.Compare(interpolationMethod, "Flat") == 0)
                    {
                        oArrBidVol[j_temp_loop] = Variance_Bid_Tgt[7];
                        oArrBidVol[j_temp_loop] = Math.Max(oArrBidVol[j_temp_loop], 0.001);

                        oArrMidVol[j_temp_loop] = Variance_Mid_Tgt[7];
                        oArrMidVol[j_temp_loop] = Math.Max(oArrMidVol[j_temp_loop], 0.001);

                        oArrAskVol[j_temp_loop] = Variance_Ask_Tgt[7];
                        oArrAskVol[j_temp_loop] = Math.Max(oArrAskVol[j_temp_loop], 0.001);


                    }
                }
                else
                {

                    // Between the outer pillars the cubic spline through all eight pillars is used
                    // whatever interpolationMethod says, with the same 0.001 floor.
                    oArrBidVol[j_temp_loop] = objNumericalFunctions.CubicSpline(KtoSRatio, Variance_Bid_Tgt, 8, Required_Strikes[j_temp_loop]);
                    oArrBidVol[j_temp_loop] = Math.Max(oArrBidVol[j_temp_loop], 0.001);

                    oArrMidVol[j_temp_loop] = objNumericalFunctions.CubicSpline(KtoSRatio, Variance_Mid_Tgt,8, Required_Strikes[j_temp_loop]);
                    oArrMidVol[j_temp_loop] = Math.Max(oArrMidVol[j_temp_loop], 0.001);

                    oArrAskVol[j_temp_loop] = objNumericalFunctions.CubicSpline(KtoSRatio, Variance_Ask_Tgt,8, Required_Strikes[j_temp_loop]);
                    oArrAskVol[j_temp_loop] = Math.Max(oArrAskVol[j_temp_loop], 0.001);

                }

            }

            return bRetVal;
        }

        #region "Validation"
        /// <summary>
        /// Returns true for every request. Any exception raised inside is wrapped in a
        /// PelroRioServiceException.
        /// </summary>
        bool ValidatePelroRio_VolQuery(ref VolqueryRequest _iVolReq)
        {
            try
            {
                
                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns true for every request. Any exception raised inside is wrapped in a
        /// PelroRioServiceException.
        /// </summary>
        bool ValidatePelroRio_VolQuery_Backsolve(ref VolqueryBacksolveRequest _iVolReq)
        {
            try
            {
                
                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns true for every request. Any exception raised inside is wrapped in a
        /// PelroRioServiceException.
        /// </summary>
        bool ValidatePelroRio_GetEquityVolatility(ref EquityVolatilityRequest _iVolReq)
        {
            try
            {
                
                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        #endregion


    }
}
