/*
 * Answers volatility service requests. Each public entry point first builds a logger from the
 * request's user and the LOG ini settings, then creates a DB_Provider and a Numerical_Functions
 * for that request. It validates the request where a validator is called and hands off to a
 * private worker, whose bool result becomes RequestStatus. The main vol query worker reads entity
 * config switches and sends the request through one of two PelroRio_VolQuery_CLS overloads, chosen
 * by VolqueryMethodType. It then copies the filled output arrays, swap points and forward rate
 * from the DB provider, and several instance fields into the response. The other entry points
 * interpolate IR rates, back-solve a strike, interpolate equity vols and run a publish wrapper;
 * providers are cleared in each finally block, but the logger and the other fields stay on the
 * instance between calls.
 */
#region "Namespace"
using System;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Xml.Serialization;

using PelroRio.DataContracts.VolQuery;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
#endregion


namespace PelroRio.Services.VolQuery
{
    public partial class VolQuery : IVolQuery
    {
        /// <summary>
        /// Static, so one value is shared by every instance and every request. Each vol query
        /// request sets it from the "VolqueryWriteDebugMessages" entity config, and it gates the
        /// start and finish messages in the vol query worker.
        /// </summary>
        public static Boolean Debug_ini = false;
        public static  Boolean Debug = false;

        private bool Debug_Math = false;

        /// <summary>
        /// The three swap point arrays are filled after the CLS call from objDBProvider.objIR_SWAP.
        /// Only the first N positions are written per request, N being the number of non-null
        /// entries. The whole 1000-element array is handed to the response.
        /// </summary>
        private double[] MID_Swap_Points = new double[1000];
        private double[] ASK_Swap_Points = new double[1000];
        private double[] BID_Swap_Points = new double[1000];

        /// <summary>
        /// Read after the CLS call and translated from a short code such as "25DCV" into display
        /// text for VolDeltaType. The translated text is written back into this field.
        /// </summary>
        private string lowerQuotedTenor = "";
        /// <summary>
        /// Copied into the response Strike only when inputSDFlag equals "DELTA" exactly.
        /// </summary>
        private double strikefordelta;
        /// <summary>
        /// Overwritten on each vol query from objDBProvider.gbl_ForwardRate once
        /// PelroRio_VolQuery_CLS has returned.
        /// </summary>
        private double ForwardRate;
        /// <summary>
        /// Copied as-is into the response UpperQuotedTenor.
        /// </summary>
        private double upperQuotedTenor;
        private double[] Maturity_DaysDefault = new double[1];

        /// <summary>
        /// Holds the request's TodToSpotDays when the entity config switch
        /// CalAdjustedSpotRateForMismatchSettlementDate is on, and 0 otherwise. It is reset on
        /// every vol query request.
        /// </summary>
        private double Global_todToSpotDays = 0;
        public string strTok1 = new String('\0', 50), strTok2 = new String('\0', 50);
        /// <summary>
        /// Created by LoggerInitialise at the start of every public entry point. Unlike the two
        /// providers below, it is not cleared in the finally blocks.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger;

        /// <summary>
        /// Both providers are built per request with the current logger and set back to null in
        /// each entry point's finally block. A later call therefore always builds fresh ones.
        /// </summary>
        private Numerical_Functions objNumericalFunctions;
        private DB_Provider objDBProvider;
        /// <summary>
        /// Does nothing; all working state is set by the public entry points.
        /// </summary>
        public VolQuery()
        {
        }

        /// <summary>
        /// Reads ServiceLogPath, LogLevel and WriteLogFileFormat from the LOG section of the ini
        /// file and builds a logger under the component name "VolQuery". Path.GetDirectoryName
        /// drops the file name from ServiceLogPath, so only its folder is passed on. An empty
        /// setting gives an empty folder.
        /// </summary>
        private void LoggerInitialise(string User)
        {
            oLogger = new Logger(User, "VolQuery", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), true);
        }

        /// <summary>
        /// The logger must exist before DB_Provider and Numerical_Functions, because both are built
        /// with it. Any exception reaches the caller wrapped as PelroRioServiceException.
        /// </summary>
        public VolqueryResponse PelroRio_VolQuery(VolqueryRequest objVolqueryRequest)
        {
            try
            {
                VolqueryResponse objVolqueryResponse = new VolqueryResponse();
                // The validator and the worker both log through oLogger, so it is set before
                // anything else runs.
                LoggerInitialise(objVolqueryRequest.AP_User);
                objDBProvider = new DB_Provider(oLogger);
                objNumericalFunctions = new Numerical_Functions(oLogger);

                // The request is passed by ref, so the validator can change it before the worker
                // sees it. A failed validation skips the worker and returns a response with
                // RequestStatus false.
                if (this.ValidatePelroRio_VolQuery(ref objVolqueryRequest))
                {
                    // The worker returns true whenever it finishes without an exception, so
                    // RequestStatus reflects success or failure of the run, not the calculation
                    // status, which travels in ResponseFlag.
                    if (this.PelroRio_VolQuery(ref objVolqueryRequest, ref objVolqueryResponse))
                        objVolqueryResponse.RequestStatus = true;
                    else
                        objVolqueryResponse.RequestStatus = false;
                }
                else
                    objVolqueryResponse.RequestStatus = false;
                return objVolqueryResponse;
            }
            catch (Exception ex)
            {
                // The worker already wraps its exceptions in PelroRioServiceException, so those
                // arrive here wrapped twice.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing the providers means nothing from this request's DB_Provider or
                // Numerical_Functions is reused by the next call on this instance.
                objDBProvider = null;
                objNumericalFunctions = null;
            }
        }

        //==== Start to call vol query for ND Vol Engine ======
        private Boolean PelroRio_VolQuery(ref VolqueryRequest objVolqueryRequest, ref VolqueryResponse objVolqueryResponse)
        {
            // Every output array holds 2000 elements and starts as all zeros.
            // PelroRio_VolQuery_CLS fills the ones passed by ref, and any array not handed to the
            // chosen overload reaches the response still all zero.
            try
            {

                #region Local variables declaration
                double[] Output_10dCall = new Double[2000], Output_25dCall = new Double[2000], Output_10dPut = new Double[2000], Output_25dPut = new Double[2000],
                         Output_ATM_Vol_PC = new Double[2000], Output_Mid_Vol_PC = new Double[2000], Output_Bid_Vol_PC = new Double[2000], Output_Ask_Vol_PC = new Double[2000],
                         Output_Bid_Prem_PC = new Double[2000], Output_Ask_Prem_PC = new Double[2000], Output_Mid_Prem_PC = new Double[2000],
                         Output_Raw_Delta_PC = new Double[2000], Output_Market_Delta_PC = new Double[2000], Output_Gamma_PC = new Double[2000], Output_Vega_PC = new Double[2000], Output_DailyVol = new Double[2000],
                         Output_DailyVol_Bid = new Double[2000], Output_DailyVol_Ask = new Double[2000], Output_PeriodVol_Mid_PC = new Double[2000], Output_PeriodVol_ATM = new Double[2000], Output_PeriodVol_10D_Call = new Double[2000],
                         Output_PeriodVol_10D_Put = new Double[2000], Output_PeriodVol_25D_Call = new Double[2000], Output_PeriodVol_25DPut = new Double[2000], Output_PeriodVol_Bid = new Double[2000], Output_PeriodVol_Ask = new Double[2000],
                         byRefOutput_Raw_Vol = new Double[2000];
                string Output_Vol_Type = "", Output_Quoted_Vol_Type = "";
                double Output_Atm_Period_Vol = 0, Output_Actual_Atm_Period_Vol = 0;
                double Output_IR_Ones = 0;

                // Passed by ref, so PelroRio_VolQuery_CLS may replace either array. Whatever comes
                // back is returned in the response's inputIR1 and inputIR2.
                double[] inputIR1Array = objVolqueryRequest.inputIR1, inputIR2Array = objVolqueryRequest.inputIR2;
                // A null flag becomes "BUY". The bank flag is used when VolqueryMethodType is "1",
                // and the customer flag in every other case.
                string buySellFlag = objVolqueryRequest.bankBuySellFlag == null? "BUY" : objVolqueryRequest.bankBuySellFlag;
                string customerFlag = objVolqueryRequest.inputCustBuySellFlag == null? "BUY" : objVolqueryRequest.inputCustBuySellFlag;

                double inputMisc1;
                double[] inputMisc2;

                #endregion Local variables declaration

                #region Method Code

                // Copied to locals because they go to PelroRio_VolQuery_CLS by ref.
                inputMisc1 = objVolqueryRequest.inputMisc1;
                inputMisc2 = objVolqueryRequest.inputMisc2;



                // ID_2 is converted to an integer and used as the entity key for this switch, with
                // "NO" as the default. A value that cannot be converted throws, which ends up as
                // PelroRioServiceException.
                string CalAdjustedSpotRateForMismatchSettlementDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(objVolqueryRequest.ID_2), "NO");
                // The check is case-insensitive and accepts only "YES" or "Y". For example, "yes"
                // keeps TodToSpotDays, while "NO" or "1" sets Global_todToSpotDays to 0.
                if (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES" || CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y")
                {
                    Global_todToSpotDays = objVolqueryRequest.TodToSpotDays;
                }
                else
                {
                    Global_todToSpotDays = 0;
                }

                ProcessStatus objStatus = ProcessStatus.PS_SUCCESSFUL;

                string TempFlag = "";
                // Looked up for entity 0 with an empty default.
                TempFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages", 0, ""); //"Y" or "N"
                // "NO", "N" (any case) and an empty value turn debug messages off; any other
                // value, such as "Y" or "TRUE", turns them on. Because Debug_ini is static, the
                // setting also affects requests running on other instances.
                if (TempFlag.ToUpper() == "NO" || TempFlag.ToUpper() == "N" || TempFlag == "")
                {
                    Debug_ini = false;
                }
                else
                {
                    Debug_ini = true;
                }


                if (Debug_ini== true)
                {
                    oLogger.LogInformationMessage("Volquery Started for Pair : " + objVolqueryRequest.inputCcyPair.ToString());
                }

                // Only a method type that is exactly "1" after trimming takes the first overload;
                // "01" or "2" take the second, and a null type throws. The first overload also
                // receives LogFile and fills the daily and period vol arrays for bid, ask, mid and
                // each delta point. The second instead fills byRefOutput_Raw_Vol and
                // Output_PeriodVol_Mid_PC and also receives maturity days, notional, USD notional
                // and adjusted spread. Output_Vega_PC is passed without ref: the callee can still
                // fill its elements, but cannot replace the array.
                if (objVolqueryRequest.VolqueryMethodType.Trim().Equals("1"))
                {
                    //Old VQ
                    objStatus = PelroRio_VolQuery_CLS(objVolqueryRequest.inputVolType,
                        objVolqueryRequest.inputTSDFlag,
                        objVolqueryRequest.inputCcyPair,
                        objVolqueryRequest.inputCPFlag,
                        buySellFlag,
                        objVolqueryRequest.inputSDFlag,
                        objVolqueryRequest.inputSDValue,
                        objVolqueryRequest.inputExpiryDays,
                        objVolqueryRequest.inputSpot,
                        ref inputIR1Array,
                        ref inputIR2Array,
                        objVolqueryRequest.inputCcy1Basis,
                        objVolqueryRequest.inputCcy2Basis,
                        objVolqueryRequest.inputInterpolationMethod,
                        objVolqueryRequest.inputIR_Interpolation_Method,
                        objVolqueryRequest.inputActivateFlag,
                        objVolqueryRequest.inputFixing_Days,
                        objVolqueryRequest.inputForward_Days,
                        objVolqueryRequest.StrikeCount,
                        ref Output_10dCall,
                        ref Output_25dCall,
                        ref Output_ATM_Vol_PC,
                        ref Output_25dPut,
                        ref Output_10dPut,
                        objVolqueryRequest.inputBidAsk_ATMVol_Spread,
                        ref Output_Mid_Vol_PC,
                        ref Output_Bid_Vol_PC,
                        ref Output_Ask_Vol_PC,
                        ref Output_Mid_Prem_PC,
                        ref Output_Bid_Prem_PC,
                        ref Output_Ask_Prem_PC,
                        ref Output_Raw_Delta_PC,
                        ref Output_Market_Delta_PC,
                        ref Output_Gamma_PC,
                        Output_Vega_PC,
                        Output_Vol_Type,
                        Output_Quoted_Vol_Type,
                        ref Output_Atm_Period_Vol,
                        ref Output_Actual_Atm_Period_Vol,
                        ref Output_DailyVol_Bid,
                        ref Output_DailyVol_Ask,
                        ref Output_DailyVol,
                        ref Output_PeriodVol_Bid,
                        ref Output_PeriodVol_Ask,
                        ref Output_PeriodVol_10D_Put,
                        ref Output_PeriodVol_25DPut,
                        ref Output_PeriodVol_ATM,
                        ref Output_PeriodVol_25D_Call,
                        ref Output_PeriodVol_10D_Call,
                        objVolqueryRequest.AP_User,
                        objVolqueryRequest.AP_Password,
                        objVolqueryRequest.AP_Mode,
                        objVolqueryRequest.AP_Path,
                        objVolqueryRequest.SS_Time,
                        objVolqueryRequest.SS_IP,
                        objVolqueryRequest.SS_OS,
                        objVolqueryRequest.ID_1,
                        objVolqueryRequest.ID_2,
                        objVolqueryRequest.ID_3,
                        ref inputMisc1,
                        ref inputMisc2,
                        ref Output_IR_Ones,
                        objVolqueryRequest.LogFile,
                        objVolqueryRequest.VolqueryMethodType);
                }
                else
                {
                    //New VQ
                    objStatus = PelroRio_VolQuery_CLS(objVolqueryRequest.inputVolType,
                                             objVolqueryRequest.inputTSDFlag,
                                             objVolqueryRequest.inputCcyPair,
                                             objVolqueryRequest.inputCPFlag,
                                             customerFlag,
                                             objVolqueryRequest.inputSDFlag,
                                             objVolqueryRequest.inputSDValue,
                                             objVolqueryRequest.inputExpiryDays,
                                             objVolqueryRequest.inputSpot,
                                             ref inputIR1Array,
                                             ref inputIR2Array,
                                             objVolqueryRequest.inputCcy1Basis,
                                             objVolqueryRequest.inputCcy2Basis,
                                             objVolqueryRequest.inputInterpolationMethod,
                                             objVolqueryRequest.inputIR_Interpolation_Method,
                                             objVolqueryRequest.inputActivateFlag,
                                             objVolqueryRequest.inputFixing_Days,
                                             objVolqueryRequest.inputForward_Days,
                                             objVolqueryRequest.StrikeCount,
                                             ref Output_10dCall,
                                             ref Output_25dCall,
                                             ref Output_ATM_Vol_PC,
                                             ref Output_25dPut,
                                             ref Output_10dPut,
                                             objVolqueryRequest.inputBidAsk_ATMVol_Spread,
                                             ref Output_Mid_Vol_PC,
                                             ref Output_Bid_Vol_PC,
                                             ref Output_Ask_Vol_PC,
                                             ref Output_Mid_Prem_PC,
                                             ref Output_Bid_Prem_PC,
                                             ref Output_Ask_Prem_PC,
                                             ref Output_Raw_Delta_PC,
                                             ref Output_Market_Delta_PC,
                                             ref Output_Gamma_PC,
                                             Output_Vega_PC,
                                             Output_Vol_Type,
                                             Output_Quoted_Vol_Type,
                                             ref Output_Atm_Period_Vol,
                                             ref Output_Actual_Atm_Period_Vol,
                                             ref byRefOutput_Raw_Vol,
                                             ref Output_PeriodVol_Mid_PC,
                                             objVolqueryRequest.AP_User,
                                             objVolqueryRequest.AP_Password,
                                             objVolqueryRequest.AP_Mode,
                                             objVolqueryRequest.AP_Path,
                                             objVolqueryRequest.SS_Time,
                                             objVolqueryRequest.SS_IP,
                                             objVolqueryRequest.SS_OS,
                                             objVolqueryRequest.ID_1,
                                             objVolqueryRequest.ID_2,
                                             objVolqueryRequest.ID_3,
                                             ref inputMisc1,
                                             ref inputMisc2,
                                             ref Output_IR_Ones,
                                             objVolqueryRequest.VolqueryMethodType,
                                             objVolqueryRequest.inputMaturity_Days,
                                             objVolqueryRequest.notional,
                                             objVolqueryRequest.USDNotional, objVolqueryRequest.adjustedSpread);
                }

                if (objStatus == ProcessStatus.PS_SUCCESSFUL || objStatus == ProcessStatus.PS_SUCCESSFUL || objStatus == ProcessStatus.NO_DATA_IN_DATABASE || objStatus == ProcessStatus.VOLS_NOT_PUBLISHED || objStatus == ProcessStatus.VOL_LIFE_EXPIRED)
                {
                    oLogger.LogInformationMessage("Error:" + objStatus);
                }

                // Reads positions 0 to N-1, N being the count of non-null entries, so it relies on
                // those entries being at the front of objIR_SWAP. More than 1000 of them would
                // raise IndexOutOfRangeException at the fixed-size arrays.
                for (int i = 0; i < objDBProvider.objIR_SWAP.Count(s => s != null); i++)
                {
                    BID_Swap_Points[i] = 0;
                    ASK_Swap_Points[i] = 0;
                    MID_Swap_Points[i] = 0;

                    BID_Swap_Points[i] = objDBProvider.objIR_SWAP[i].BID_Swap_Points;
                    ASK_Swap_Points[i] = objDBProvider.objIR_SWAP[i].ASK_Swap_Points;
                    MID_Swap_Points[i] = objDBProvider.objIR_SWAP[i].MID_Swap_Points;
                }
                // Read from the same DB_Provider instance that was created for this request, after
                // PelroRio_VolQuery_CLS has run.
                ForwardRate = objDBProvider.gbl_ForwardRate;


                //IR slope arrays
                objVolqueryResponse.inputIR1 = inputIR1Array;
                objVolqueryResponse.inputIR2 = inputIR2Array;

                objVolqueryResponse._10dCall = Output_10dCall;
                objVolqueryResponse._25dCall = Output_25dCall;
                objVolqueryResponse._10dPut = Output_10dPut;
                objVolqueryResponse._25dPut = Output_25dPut;

                //ATM volatility parameters by tenor
                objVolqueryResponse.Output_ATM_Vol_PC = Output_ATM_Vol_PC;
                objVolqueryResponse.Output_Bid_Vol_PC = Output_Bid_Vol_PC;
                objVolqueryResponse.Output_Ask_Vol_PC = Output_Ask_Vol_PC;
                objVolqueryResponse.Output_Mid_Vol_PC = Output_Mid_Vol_PC;
                //Delta, gamma and vega parameters
                objVolqueryResponse.Output_Raw_Delta_PC = Output_Raw_Delta_PC;
                objVolqueryResponse.Output_Market_Delta_PC = Output_Market_Delta_PC;
                objVolqueryResponse.Output_Gamma_PC = Output_Gamma_PC;
                objVolqueryResponse.Output_Vega_PC = Output_Vega_PC;

                //Sets outputPrem_Ask_PC
                objVolqueryResponse.Output_Ask_Prem_PC = Output_Ask_Prem_PC;
                //Sets outputPrem_Bid_PC
                objVolqueryResponse.Output_Bid_Prem_PC = Output_Bid_Prem_PC;
                //Sets outputPrem_Mid_PC
                objVolqueryResponse.Output_Mid_Prem_PC = Output_Mid_Prem_PC;

                // This comparison is case-sensitive, so "delta" leaves Strike at its default.
                if (objVolqueryRequest.inputSDFlag == "DELTA")
                {
                    objVolqueryResponse.Strike = strikefordelta;
                }

                // For method type "1" the response gets the daily vol and ATM period vol arrays.
                // Otherwise it gets the raw vol and mid period vol arrays from the second
                // overload.
                if (objVolqueryRequest.VolqueryMethodType.Trim().Equals("1"))
                {
                    objVolqueryResponse.Output_DailyVol = Output_DailyVol;
                    objVolqueryResponse.Output_PeriodVol = Output_PeriodVol_ATM;
                }
                else
                {
                    objVolqueryResponse.Output_DailyVol = byRefOutput_Raw_Vol;
                    objVolqueryResponse.Output_PeriodVol = Output_PeriodVol_Mid_PC;

                }

                // The second overload does not receive these four period vol arrays or the ATM
                // one. On that path they are returned as 2000 zeros.
                objVolqueryResponse.Output_PeriodVol_ATM = Output_PeriodVol_ATM;
                objVolqueryResponse.Output_PeriodVol_10D_Call = Output_PeriodVol_10D_Call;
                objVolqueryResponse.Output_PeriodVol_10D_Put = Output_PeriodVol_10D_Put;
                objVolqueryResponse.Output_PeriodVol_25D_Call = Output_PeriodVol_25D_Call;
                objVolqueryResponse.Output_PeriodVol_25DPut = Output_PeriodVol_25DPut;

                objVolqueryResponse.ForwardRate = ForwardRate;
                objVolqueryResponse.MID_Swap_Points = MID_Swap_Points;
                objVolqueryResponse.ASK_Swap_Points = ASK_Swap_Points;
                objVolqueryResponse.BID_Swap_Points = BID_Swap_Points;

                //Sets volDeltaType
                if (lowerQuotedTenor.ToUpper() == "25DCV")
                {
                    lowerQuotedTenor = "25 Delta Call";
                }
                if (lowerQuotedTenor.ToUpper() == "25DPV")
                {
                    lowerQuotedTenor = "25 Delta Put";
                }
                if (lowerQuotedTenor.ToUpper() == "ATM")
                {
                    lowerQuotedTenor = "ATM";
                }
                if (lowerQuotedTenor.ToUpper() == "10DCV")
                {
                    lowerQuotedTenor = "10 Delta Call";
                }
                if (lowerQuotedTenor.ToUpper() == "10DPV")
                {
                    lowerQuotedTenor = "10 Delta Put";
                }
                objVolqueryResponse.VolDeltaType = lowerQuotedTenor;

                //Sets upperQuotedVol
                objVolqueryResponse.UpperQuotedTenor = upperQuotedTenor;

                // The calculation status reaches the caller only through this field. The method
                // still returns true, even when the status reports no data or unpublished vols.
                objVolqueryResponse.ResponseFlag = objStatus;

                if (Debug_ini == true)
                {
                    oLogger.LogInformationMessage("Program executed successfully! ");
                }
                return true;

                #endregion

            }
            catch (Exception ex)
            {
                // The calling entry point wraps this exception again in another
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);

            }
        }
        //==== End to call vol query for ND Vol Engine ======

        //==== Start to call IR equivalent Vol for ND Vol Engine ======
        public VolqueryIRCaluclationResponse PelroRio_VolQuery_IRCalcualtion(VolqueryIRCaluclationRequest objRequest)
        {
            // Exceptions here are rethrown as they are, not wrapped in PelroRioServiceException
            // like the other entry points.
            VolqueryIRCaluclationResponse objResponse = null;
            // Follows the same logger-then-providers order as the other entry points, but skips
            // validation.
            try
            {
                objResponse = new VolqueryIRCaluclationResponse();
                LoggerInitialise(objRequest.AP_User);
                objDBProvider = new DB_Provider(oLogger);
                objNumericalFunctions = new Numerical_Functions(oLogger);

                // RequestStatus becomes false when the worker sees one of its failure statuses,
                // and true otherwise.
                if (this.PelroRio_IRCalculation(objRequest, objResponse))
                    objResponse.RequestStatus = true;
                else
                    objResponse.RequestStatus = false;

                return objResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The return value was already taken before this finally block ran. Clearing the
                // local does not change what the caller receives.
                objResponse = null;
                objDBProvider = null;
                objNumericalFunctions = null;
            }

        }

        /// <summary>
        /// Interpolates one rate per currency of the pair for the requested expiry through
        /// objDBProvider.PELRORIO_IR_INTERPOLATION. Only element 0 of the three-element arrays is
        /// used, both as the fixing days passed in and as the rates read back.
        /// </summary>
        private bool PelroRio_IRCalculation(VolqueryIRCaluclationRequest objRequest, VolqueryIRCaluclationResponse objResponse)
        {
            ProcessStatus Status = ProcessStatus.PS_UNSUCCESSFUL;
            double[] interestrate1 = new double[3], interestrate2 = new double[3], FixingDays = new double[3];
            // A fixed interpolation type of 1 and an empty interpolation method are passed to the
            // provider.
            double interpolationType = 1;
            string interpolationMethod = "";
            double ntd = 0;
            bool notionalFlag = false;
            double[] maturity_Days = new double[1];
            string irExtrapolationMethod = "LINEAR";

            FixingDays[0] = objRequest.InputForward_Days;
            irExtrapolationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IRExtrapolationMethodToUse", 0, "");

            // The check is case-insensitive, and the matched text is kept as written. For example,
            // "flat" stays "flat", while an empty or unknown config value becomes "LINEAR".
            if (String.Compare(irExtrapolationMethod, "FLAT", true) != 0 &&
                String.Compare(irExtrapolationMethod, "LINEAR", true) != 0)
                irExtrapolationMethod = "LINEAR";

            try
            {
                // Replaces the DB_Provider the entry point just built with a new one on the same
                // logger.
                objDBProvider = new DB_Provider(oLogger);
                // irExtrapolationMethod and maturity_Days go by ref, so the provider may change
                // them. Neither is read back here.
                Status = objDBProvider.PELRORIO_IR_INTERPOLATION(objRequest.InputCcyPair, objRequest.InputExpiryDays, ref interestrate1, ref interestrate2, FixingDays, interpolationType, interpolationMethod, objRequest.InputCcy1Basis, objRequest.InputCcy2Basis, ref ntd, objRequest.InputCPFlag, objRequest.BankBuySellFlag, ref notionalFlag, ref irExtrapolationMethod, ref maturity_Days, objRequest.EntityID);
                // These four statuses make the worker log the status and return false, which gives
                // RequestStatus false. Any other status goes on to copy the rates.
                if (Status == ProcessStatus.PS_UNSUCCESSFUL || Status == ProcessStatus.NO_DATA_IN_DATABASE || Status == ProcessStatus.VOLS_NOT_PUBLISHED || Status == ProcessStatus.VOL_LIFE_EXPIRED)
                {
                    oLogger.LogInformationMessage("Error:" + Status);
                    return false;
                }


                // Only the first interpolated rate of each currency is returned.
                objResponse.IR1 = interestrate1[0];
                objResponse.IR2 = interestrate2[0];

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //==== Start to call vol query for ND Vol Engine ======
        public VolqueryBacksolveResponse PelroRio_VolQuery_Backsolve(VolqueryBacksolveRequest objVolqueryBacksolveRequest)
        {
            try
            {
                VolqueryBacksolveResponse objVolqueryBacksolveResponse = new VolqueryBacksolveResponse();
                LoggerInitialise(objVolqueryBacksolveRequest.AP_User);
                objDBProvider = new DB_Provider(oLogger);
                objNumericalFunctions = new Numerical_Functions(oLogger);


                // The request goes to the validator by ref, and a failed validation skips the
                // worker.
                if (this.ValidatePelroRio_VolQuery_Backsolve(ref objVolqueryBacksolveRequest))
                {
                    if (this.PelroRio_VolQuery_Backsolve(ref objVolqueryBacksolveRequest, ref objVolqueryBacksolveResponse))
                        objVolqueryBacksolveResponse.RequestStatus = true;
                    else
                        objVolqueryBacksolveResponse.RequestStatus = false;
                }
                else
                    objVolqueryBacksolveResponse.RequestStatus = false;
                return objVolqueryBacksolveResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBProvider = null;
                objNumericalFunctions = null;
            }
        }

        //==== Start to call vol BackSolve for ND Vol Engine ======
        private Boolean PelroRio_VolQuery_Backsolve(ref VolqueryBacksolveRequest objVolqueryBacksolveRequest, ref VolqueryBacksolveResponse objVolqueryBacksolveResponse)
        {

            try
            {

                // Vol, Q and R are copied to locals because the back-solver takes them by ref. The
                // values it leaves in them are the ones returned in the response.
                double Vol = objVolqueryBacksolveRequest.Vol;
                double Q = objVolqueryBacksolveRequest.Q;
                double R = objVolqueryBacksolveRequest.R;
                // Starts at 0 and receives the solved strike from
                // Backsolve_Strike_Using_Iterations_Volquery.
                double dStrike = 0;

                Backsolve_Strike_Using_Iterations_Volquery(objVolqueryBacksolveRequest.S0, objVolqueryBacksolveRequest.CPFlag, ref Q, ref R, ref Vol, objVolqueryBacksolveRequest.T_set, objVolqueryBacksolveRequest.T_mat, objVolqueryBacksolveRequest.T_fwd, objVolqueryBacksolveRequest.FD, objVolqueryBacksolveRequest.RMMargin, objVolqueryBacksolveRequest.MMSpread, objVolqueryBacksolveRequest.PremSpread, objVolqueryBacksolveRequest.CustomerYield, objVolqueryBacksolveRequest.PremSpreadBasedOn, objVolqueryBacksolveRequest.OptionPremBasedOn, objVolqueryBacksolveRequest.volType_Bid_Mid_Ask, objVolqueryBacksolveRequest.CcyPair, objVolqueryBacksolveRequest.TSDFlag, objVolqueryBacksolveRequest.Expiry, objVolqueryBacksolveRequest.CcyBasis1, objVolqueryBacksolveRequest.CcyBasis2, objVolqueryBacksolveRequest.VIM, objVolqueryBacksolveRequest.IRIM, objVolqueryBacksolveRequest.FixingDays, objVolqueryBacksolveRequest.ForwardDays, objVolqueryBacksolveRequest.volspread,
                       objVolqueryBacksolveRequest.AP_User, objVolqueryBacksolveRequest.LogFile, objVolqueryBacksolveRequest.EntityID, objVolqueryBacksolveRequest.VolqueryMethodType, ref dStrike);

                objVolqueryBacksolveResponse.Strike = dStrike;
                objVolqueryBacksolveResponse.Vol = Vol;
                objVolqueryBacksolveResponse.Q = Q;
                objVolqueryBacksolveResponse.R = R;

                // This message is logged on every successful run, unlike the vol query worker,
                // which logs only when Debug_ini is set.
                oLogger.LogInformationMessage("Program executed successfully! ");
                return true;

            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
        }

        /// Gets the equity volatility
        public EquityVolatilityResponse PelroRio_GetEquityVOlatility(EquityVolatilityRequest objEquityVolatilityRequest)
        {
            try
            {
                // The logger is created under a fixed user label, not a user taken from the
                // request.
                LoggerInitialise("NOUser_PelroRio_VolQuery_Backsolve");
                objDBProvider = new DB_Provider(oLogger);
                objNumericalFunctions = new Numerical_Functions(oLogger);
                EquityVolatilityResponse objEquityVolatilityResponse = new EquityVolatilityResponse();

                // Validation can change the request, which is passed by ref, and a failed
                // validation skips the worker.
                if (this.ValidatePelroRio_GetEquityVolatility(ref objEquityVolatilityRequest))
                {
                    if (this.PelroRio_EquityVolatility(ref objEquityVolatilityRequest, ref objEquityVolatilityResponse))
                        objEquityVolatilityResponse.RequestStatus = true;
                    else
                        objEquityVolatilityResponse.RequestStatus = false;
                }
                else
                    objEquityVolatilityResponse.RequestStatus = false;
                return objEquityVolatilityResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBProvider = null;
                objNumericalFunctions = null;
            }
        }

        //==== Start to call method for ND Vol Engine ======
        private Boolean PelroRio_EquityVolatility(ref EquityVolatilityRequest objEquityVolatilityRequest, ref EquityVolatilityResponse objEquityVolatilityResponse)
        {

            try
            {
                // Each output array holds 1000 elements and starts as all zeros.
                // GetEquityVolatility fills them with bid, mid and ask vols, one per target tenor.
                double[] oArrBidVol = new double[1000], oArrMidVol = new double[1000], oArrAskVol = new double[1000];

                ProcessStatus objStatus = ProcessStatus.PS_SUCCESSFUL;

                // Takes the strike-to-spot ratios, the bid, mid and ask vols quoted against each
                // tenor, the tenor days and counts, spot, strike, target tenor days and count, and
                // the interpolation method.
                objStatus = GetEquityVolatility(objEquityVolatilityRequest.KtoSRatio,
                                               objEquityVolatilityRequest.VolAgainstTenor_bid,
                                               objEquityVolatilityRequest.VolAgainstTenor_mid,
                                               objEquityVolatilityRequest.VolAgainstTenor_ask,
                                               objEquityVolatilityRequest.quotedTenorInDays,
                                               objEquityVolatilityRequest.dcountTenors,
                                               objEquityVolatilityRequest.Spot,
                                               objEquityVolatilityRequest.Strike,
                                               objEquityVolatilityRequest.TargetTenorInDays,
                                               objEquityVolatilityRequest.dTotalTargetTenors,
                                               objEquityVolatilityRequest.interpolationMethod, ref oArrBidVol, ref oArrMidVol, ref oArrAskVol);
                if (objStatus == ProcessStatus.PS_SUCCESSFUL || objStatus == ProcessStatus.PS_SUCCESSFUL || objStatus == ProcessStatus.NO_DATA_IN_DATABASE || objStatus == ProcessStatus.VOLS_NOT_PUBLISHED || objStatus == ProcessStatus.VOL_LIFE_EXPIRED)
                {
                    oLogger.LogInformationMessage("Error:" + objStatus);
                }

                // The three arrays are returned without the status from GetEquityVolatility; the
                // response carries only RequestStatus. That status is true whenever no exception
                // occurs.
                objEquityVolatilityResponse.oArrBidVol = oArrBidVol;
                objEquityVolatilityResponse.oArrMidVol = oArrMidVol;
                objEquityVolatilityResponse.oArrAskVol = oArrAskVol;

                oLogger.LogInformationMessage("Program executed successfully! ");
                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        //==== End to call method for ND Vol Engine ======

        public PelroRio_VolQuery_PublishWrapperResponse PelroRio_VolQuery_Publish(PelroRio_VolQuery_PublishWrapperRequest objVolqueryRequest)
        {
            try
            {

                PelroRio_VolQuery_PublishWrapperResponse objVolqueryResponse = new PelroRio_VolQuery_PublishWrapperResponse();

                // Same logger-then-providers setup as the other entry points, but there is no
                // validation step before the publish wrapper runs.
                LoggerInitialise(objVolqueryRequest.AP_User);
                objDBProvider = new DB_Provider(oLogger);
                objNumericalFunctions = new Numerical_Functions(oLogger);

                // RequestStatus follows the bool result of PelroRio_VolQuery_PublishWrapper
                // directly.
                if (this.PelroRio_VolQuery_PublishWrapper(ref objVolqueryRequest, ref objVolqueryResponse))
                    objVolqueryResponse.RequestStatus = true;
                else
                    objVolqueryResponse.RequestStatus = false;
                return objVolqueryResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clears the providers just as the other entry points do, leaving the logger on
                // the instance.
                objDBProvider = null;
                objNumericalFunctions = null;
            }

        }

    }//End Class VolQuery
}
