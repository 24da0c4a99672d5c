/*
 * Builds volatility quotes for every pair of forward day and strike, and checks stored standard
 * volatility surfaces for negative convexity of option premiums across strikes, writing a flag to
 * the database. The publish path loops over forward days and strikes and calls
 * PelroRio_VolQuery_CLS once per point with one-element arrays. It copies element 0 of that call's
 * outputs into jagged response arrays. The check path loads surfaces and interpolated rates
 * through objDBProvider, picks time and delta interpolation methods, then prices options over a
 * strike grid for each tenor and tests second differences of premium. The public check entry
 * creates the objDBProvider and objNumericalFunctions instance fields and clears them in finally,
 * so the private check runs only between those steps.
 */
using System;
using LSS = PelroRio.SVCLib.Core.LSS;
using System.Runtime.Remoting.Lifetime;

using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.VolQuery;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.VolQuery
{
    public partial class VolQuery : IVolQuery
    {

        /// <summary>
        /// Fills response arrays indexed [forward day][strike] and always returns true when no
        /// exception occurs. A failed point shows up only as zeros in its cells. ForwardDays sets
        /// the outer count, so FixingDays and inputTodtoSpot must have at least that many entries.
        /// Any exception, including a null VolqueryMethodType or a short array, is rethrown
        /// wrapped.
        /// </summary>
        private bool PelroRio_VolQuery_PublishWrapper(ref PelroRio_VolQuery_PublishWrapperRequest objVolqueryRequest, ref PelroRio_VolQuery_PublishWrapperResponse objVolqueryResponse)
        {
            try
            {
                // Scratch output buffers handed to PelroRio_VolQuery_CLS by ref. Only element 0 of
                // a few of them is read back, because each call prices a single strike at a single
                // forward day.
                double[] Get_Mid_Vol_PC = new double[1000];
                double[] Get_Ave_Opt_Vol_PC = new double[1000];
                double[] Get_Av_Atm_Vol = new double[1000];
                double[] Get_Max_Opt_Vol_PC = new double[1000];
                double[] Get_Min_Opt_Vol_PC = new double[1000];
                double[] Get_Strike = new double[1000];
                double[] Get_Input_IR_DC_Ccy1 = new double[1000];
                double[] Get_Input_IR_DC_Ccy2 = new double[1000];
                double[] Get_Input_IR_Tenor = new double[1000];
                double[] Get_AtmToSpotBasis = new double[1000];
                double[] Get_Ter_Bid_Vol_PC = new double[1000];
                double[] Get_Ter_Mid_Vol_PC = new double[1000];
                double[] Get_Ter_Ask_Vol_PC = new double[1000];
                double[] Get_RawDelta_PC = new double[1000];
                double[] Get_MktDelta_PC = new double[1000];
                // Empty file name and server time go to every call unchanged, and the received
                // timestamps are reused across all points.
                string strFileName = "";
                string ServerDateTime = "";
                double ReceivedTimestampGreg = 0;
                double ReceivedTimestampMC = 0;
                // These ten buffers are passed only by the method-type "1" call. The other call
                // receives volTenorArray and ptsArray in those positions instead.
                double[] spotVolWidth = new double[2000];
                double[] outSpotVolQ = new double[2000];
                double[] outSpotVol = new double[2000];
                double[] outATMVolQ = new double[2000];
                double[] outATMTol = new double[2000];
                double[] outStrikeTol = new double[2000];
                double[] outWtCurrency = new double[2000];
                double[] outAveCurrency = new double[2000];
                double[] outStrike = new double[2000];
                double[] outStrikeVol = new double[2000];
                double timestamp = 0;
                double[] inputIR1;
                double[] inputIR2;
                double inputMisc1;
                double[] inputMisc2;
                string bankBuySellFlag;
                string inputCustBuySellFlag;
                // This is the scalar ForwardDays argument of every call, fixed at 1. The per-point
                // forward day travels in tempForDays.
                double ForwardDays = 1;
                double Misc2;
                inputIR1 = objVolqueryRequest.inputIR1;
                inputIR2 = objVolqueryRequest.inputIR2;
                bankBuySellFlag = objVolqueryRequest.bankBuySellFlag;
                // A missing bank side defaults to "BUY". The bank side is used only when
                // VolqueryMethodType is "1".
                if (bankBuySellFlag == null)
                {
                    bankBuySellFlag = "BUY";
                }

                // A missing customer side defaults to "BUY". The customer side is used for every
                // other method type.
                inputCustBuySellFlag = objVolqueryRequest.inputCustBuySellFlag;
                if (inputCustBuySellFlag == null)
                {
                    inputCustBuySellFlag = "BUY";
                }

                ForwardDays = 1;
                double[] volTenorArray = new double[2000];
                double[] ptsArray = new double[2000];

                inputMisc1 = objVolqueryRequest.inputMisc1;
                inputMisc2 = objVolqueryRequest.inputMisc2;

                ProcessStatus ErrorFlag = ProcessStatus.PS_SUCCESSFUL;
                // One-element arrays let the single current strike, fixing day and forward day be
                // passed where the callee takes arrays. They are overwritten before each call.
                double[] tempStrike = new double[1];
                double[] tempFixDays = new double[1];
                double[] tempForDays = new double[1];
                double[] tempForDays_noAutoSmoothing = new double[1];

                // Both counts size the whole response. An empty ForwardDays or Strikes yields
                // empty outer or inner arrays and no pricing calls.
                int forwardDaysCount = objVolqueryRequest.ForwardDays.Length;
                int strikeCount = objVolqueryRequest.Strikes.Length;

                // Every output is jagged, one row per forward day and one column per strike. For
                // example, 3 forward days and 4 strikes give 3 rows of 4 zeros before pricing
                // starts.
                objVolqueryResponse.inputIR1 = new double[forwardDaysCount][];
                objVolqueryResponse.inputIR2 = new double[forwardDaysCount][];
                objVolqueryResponse.Output_ATM_Vol_PC = new double[forwardDaysCount][];
                objVolqueryResponse.Output_Bid_Vol_PC = new double[forwardDaysCount][];
                objVolqueryResponse.Output_Ask_Vol_PC = new double[forwardDaysCount][];
                objVolqueryResponse.Output_Mid_Vol_PC = new double[forwardDaysCount][];
                objVolqueryResponse.Output_Raw_Delta_PC = new double[forwardDaysCount][];
                objVolqueryResponse.Output_Market_Delta_PC = new double[forwardDaysCount][];
                for (int kk = 0; kk < forwardDaysCount; kk++)
                {
                    objVolqueryResponse.inputIR1[kk] = new double[strikeCount];
                    objVolqueryResponse.inputIR2[kk] = new double[strikeCount];
                    objVolqueryResponse.Output_ATM_Vol_PC[kk] = new double[strikeCount];
                    objVolqueryResponse.Output_Bid_Vol_PC[kk] = new double[strikeCount];
                    objVolqueryResponse.Output_Ask_Vol_PC[kk] = new double[strikeCount];
                    objVolqueryResponse.Output_Mid_Vol_PC[kk] = new double[strikeCount];
                    objVolqueryResponse.Output_Raw_Delta_PC[kk] = new double[strikeCount];
                    objVolqueryResponse.Output_Market_Delta_PC[kk] = new double[strikeCount];
                }
                // The outer loop walks forward days and the inner loop walks strikes, so calls run
                // row by row. Row i pairs FixingDays[i] with ForwardDays[i].
                for (int i = 0; i < forwardDaysCount; i++)
                {
                    // The fixing day for this row is passed both as the scalar Misc2 and inside
                    // tempFixDays.
                    Misc2 = objVolqueryRequest.FixingDays[i];
                    tempFixDays[0] = objVolqueryRequest.FixingDays[i];
                    tempForDays[0] = objVolqueryRequest.ForwardDays[i];
                    tempForDays_noAutoSmoothing[0] = objVolqueryRequest.ForwardDays[i];
                    // The entity-level setting is looked up with ID_2 as the entity id and "NO" as
                    // the default. It is read again for each forward day, and only "Y" or "YES" in
                    // any letter case enables it.
                    string todtoSpotAdjustedForMismatchSettlement = LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(objVolqueryRequest.ID_2), "NO");
                    if (todtoSpotAdjustedForMismatchSettlement.ToUpper() == "Y" || todtoSpotAdjustedForMismatchSettlement.ToUpper() == "YES")
                    {
                        // Global_todToSpotDays is instance state rather than a local. The value
                        // set here stays in place for every strike call of this forward day.
                        Global_todToSpotDays = objVolqueryRequest.inputTodtoSpot[i];
                    }
                    else
                    {
                        Global_todToSpotDays = 0;
                    }
                    for (int j = 0; j < strikeCount; j++)
                    {
                        // Only the strike changes inside this loop, so the fixing and forward days
                        // stay fixed for the whole row.
                        tempStrike[0] = objVolqueryRequest.Strikes[j];
                        // Method type "1" uses the bank side and the overload that returns spot
                        // and ATM vol detail. Trim lets " 1 " match too.
                        if (objVolqueryRequest.VolqueryMethodType.Trim().Equals("1"))
                        {
                            ErrorFlag = PelroRio_VolQuery_CLS(
                                objVolqueryRequest.inputVolType,
                                objVolqueryRequest.inputTSDFlag,
                                objVolqueryRequest.inputCcyPair,
                                objVolqueryRequest.inputCPFlag,
                                bankBuySellFlag,
                                objVolqueryRequest.inputSDFlag,
                                tempStrike,
                                Misc2,
                                objVolqueryRequest.inputSpot,
                                ref inputIR1,
                                ref inputIR2,
                                objVolqueryRequest.inputCcy1Basis,
                                objVolqueryRequest.inputCcy2Basis,
                                objVolqueryRequest.inputInterpolationMethod,
                                objVolqueryRequest.inputIR_Interpolation_Method,
                                objVolqueryRequest.inputActivateFlag,
                                tempFixDays,
                                tempForDays,
                                ForwardDays,
                                ref Get_Mid_Vol_PC,
                                ref Get_Ter_Bid_Vol_PC,
                                ref Get_Av_Atm_Vol,
                                ref Get_Ter_Mid_Vol_PC,
                                ref Get_Ter_Ask_Vol_PC,
                                objVolqueryRequest.inputBidAsk_ATMVol_Spread,
                                ref Get_Ave_Opt_Vol_PC,
                                ref Get_Min_Opt_Vol_PC,
                                ref Get_Max_Opt_Vol_PC,
                                ref Get_Strike,
                                ref Get_Input_IR_DC_Ccy1,
                                ref Get_Input_IR_DC_Ccy2,
                                ref Get_RawDelta_PC,
                                ref Get_MktDelta_PC,
                                ref Get_Input_IR_Tenor,
                                Get_AtmToSpotBasis,
                                strFileName,
                                ServerDateTime,
                                ref ReceivedTimestampGreg,
                                ref ReceivedTimestampMC,
                                ref spotVolWidth,
                                ref outSpotVolQ,
                                ref outSpotVol,
                                ref outATMVolQ,
                                ref outATMTol,
                                ref outStrikeTol,
                                ref outWtCurrency,
                                ref outAveCurrency,
                                ref outStrike,
                                ref outStrikeVol,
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
                                ref timestamp,
                                objVolqueryRequest.LogFile,
                                objVolqueryRequest.VolqueryMethodType);
                        }
                        else {
                            // Any other method type uses the customer side. This overload also
                            // takes the unsmoothed forward day, the notionals and the adjusted
                            // spread, and it takes no LogFile argument.
                            ErrorFlag = PelroRio_VolQuery_CLS(
                                objVolqueryRequest.inputVolType,
                                objVolqueryRequest.inputTSDFlag,
                                objVolqueryRequest.inputCcyPair,
                                objVolqueryRequest.inputCPFlag,
                                inputCustBuySellFlag,
                                objVolqueryRequest.inputSDFlag,
                                tempStrike,
                                Misc2,
                                objVolqueryRequest.inputSpot,
                                ref inputIR1,
                                ref inputIR2,
                                objVolqueryRequest.inputCcy1Basis,
                                objVolqueryRequest.inputCcy2Basis,
                                objVolqueryRequest.inputInterpolationMethod,
                                objVolqueryRequest.inputIR_Interpolation_Method,
                                objVolqueryRequest.inputActivateFlag,
                                tempFixDays,
                                tempForDays,
                                ForwardDays,
                                ref Get_Mid_Vol_PC,
                                ref Get_Ter_Bid_Vol_PC,
                                ref Get_Av_Atm_Vol,
                                ref Get_Ter_Mid_Vol_PC,
                                ref Get_Ter_Ask_Vol_PC,
                                objVolqueryRequest.inputBidAsk_ATMVol_Spread,
                                ref Get_Ave_Opt_Vol_PC,
                                ref Get_Min_Opt_Vol_PC,
                                ref Get_Max_Opt_Vol_PC,
                                ref Get_Strike,
                                ref Get_Input_IR_DC_Ccy1,
                                ref Get_Input_IR_DC_Ccy2,
                                ref Get_RawDelta_PC,
                                ref Get_MktDelta_PC,
                                ref Get_Input_IR_Tenor,
                                Get_AtmToSpotBasis,
                                strFileName,
                                ServerDateTime,
                                ref ReceivedTimestampGreg,
                                ref ReceivedTimestampMC,
                                ref volTenorArray,
                                ref ptsArray,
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
                                ref timestamp,
                                objVolqueryRequest.VolqueryMethodType,
                                tempForDays_noAutoSmoothing,
                                objVolqueryRequest.notional,
                                objVolqueryRequest.USDNotional,
                                objVolqueryRequest.adjustedSpread);
                        }
                        // A zero status or any of these four named statuses counts as failure for
                        // this point. The point is logged and its cells are left at zero, and
                        // pricing continues with the next strike.
                        if ((ErrorFlag == ProcessStatus.NO_DATA_IN_DATABASE) || (ErrorFlag == ProcessStatus.VOLS_NOT_PUBLISHED) || (ErrorFlag == 0) ||
                            (ErrorFlag == ProcessStatus.VOL_LIFE_EXPIRED) || (ErrorFlag == ProcessStatus.NEGATIVE_VARIANCE))
                        {
                            oLogger.LogInformationMessage("Error in fetching Vol for pair " + objVolqueryRequest.inputCcyPair +
                                " for TenorDays: " + tempForDays[0].ToString() + " For Strike: " + tempStrike[0].ToString());

                            // These cells already hold zero from allocation. Writing zero again
                            // keeps the failure outcome explicit.
                            objVolqueryResponse.inputIR1[i][j] = 0;
                            objVolqueryResponse.inputIR2[i][j] = 0;
                            objVolqueryResponse.Output_ATM_Vol_PC[i][j] = 0;
                            objVolqueryResponse.Output_Bid_Vol_PC[i][j] = 0;
                            objVolqueryResponse.Output_Ask_Vol_PC[i][j] = 0;
                            objVolqueryResponse.Output_Mid_Vol_PC[i][j] = 0;
                            objVolqueryResponse.Output_Raw_Delta_PC[i][j] = 0;
                            objVolqueryResponse.Output_Market_Delta_PC[i][j] = 0;
                        }
                        else
                        {
                            // On success, element 0 of each buffer holds this point's result. Bid
                            // is taken from the min option vol, ask from the max, and mid from the
                            // average.
                            objVolqueryResponse.inputIR1[i][j] = inputIR1[0];
                            objVolqueryResponse.inputIR2[i][j] = inputIR2[0];
                            objVolqueryResponse.Output_ATM_Vol_PC[i][j] = Get_Av_Atm_Vol[0];
                            objVolqueryResponse.Output_Bid_Vol_PC[i][j] = Get_Min_Opt_Vol_PC[0];
                            objVolqueryResponse.Output_Ask_Vol_PC[i][j] = Get_Max_Opt_Vol_PC[0];
                            objVolqueryResponse.Output_Mid_Vol_PC[i][j] = Get_Ave_Opt_Vol_PC[0];
                            objVolqueryResponse.Output_Raw_Delta_PC[i][j] = Get_RawDelta_PC[0];
                            objVolqueryResponse.Output_Market_Delta_PC[i][j] = Get_MktDelta_PC[0];
                        }
                        // Element 0 of the read buffers is cleared after every point, so a later
                        // point whose call leaves a buffer untouched does not show this point's
                        // value.
                        Get_Av_Atm_Vol[0] = 0;
                        Get_Min_Opt_Vol_PC[0] = 0;
                        Get_Max_Opt_Vol_PC[0] = 0;
                        Get_Ave_Opt_Vol_PC[0] = 0;
                        Get_RawDelta_PC[0] = 0;
                        Get_MktDelta_PC[0] = 0;
                        // The rate arrays are also call inputs, so the next call receives 0 in
                        // element 0 of both inputIR1 and inputIR2.
                        inputIR1[0] = 0;
                        inputIR2[0] = 0;
                    }
                }
                // Only the status of the last point priced reaches ResponseFlag. Earlier failures
                // are visible only as zero cells and log lines.
                objVolqueryResponse.ResponseFlag = ErrorFlag;
                oLogger.LogInformationMessage("Program executed successfully! ");

                return true;
            }
            catch (Exception ex)
            {
                // Every exception, including index and null errors from the request arrays, is
                // rethrown as PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public entry for the surface check. It prepares the logger and the two helper fields,
        /// runs the private overload, and sets RequestStatus from that overload's return value.
        /// </summary>
        public PelroRio_VolQuery_VolSurfCheckWrapperResponse PelroRio_VolQuery_VolSurfCheckWrapper(PelroRio_VolQuery_VolSurfCheckWrapperRequest objVolqueryRequest)
        {
            try
            {
                PelroRio_VolQuery_VolSurfCheckWrapperResponse objVolqueryResponse = new PelroRio_VolQuery_VolSurfCheckWrapperResponse();

                // The logger is set up for the calling user before DB_Provider and
                // Numerical_Functions, which both receive it.
                LoggerInitialise(objVolqueryRequest.AP_User);
                objDBProvider = new DB_Provider(oLogger);
                objNumericalFunctions = new Numerical_Functions(oLogger);
                // The private overload also sets RequestStatus itself. This assignment overwrites
                // it with the same outcome taken from the return value.
                if (PelroRio_VolQuery_VolSurfCheckWrapper(ref objVolqueryRequest, ref objVolqueryResponse))
                {
                    objVolqueryResponse.RequestStatus = true;
                }
                else
                {
                    objVolqueryResponse.RequestStatus = false;
                };
                return objVolqueryResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing the fields in finally runs on success and on exception alike, so the
                // next call always builds new helpers.
                objDBProvider = null;
                objNumericalFunctions = null;
            }
        }

        /// <summary>
        /// Checks each standard vol surface tenor in order. It returns false when loading or rate
        /// interpolation fails, or when a database write fails. It returns true when no arbitrage
        /// is found, or when arbitrage is found and its flag is written.
        /// </summary>
        private bool PelroRio_VolQuery_VolSurfCheckWrapper(ref PelroRio_VolQuery_VolSurfCheckWrapperRequest objVolqueryRequest, ref PelroRio_VolQuery_VolSurfCheckWrapperResponse objVolqueryResponse)
        {
            try
            {
                // The caller's spot is overwritten with 100 before any strike or premium is
                // derived, so every strike and price below is relative to a spot of 100.
                objVolqueryRequest.inputSpot = 100;
                
                // These locals shadow any instance members of the same names. The tod-to-spot days
                // come from inputMisc1 and reach the database load only through t3.
                double Global_todToSpotDays = 0;
                double Global_WndIRInt = 0;
                double ForwardDays = 1;
                Global_todToSpotDays = objVolqueryRequest.inputMisc1;
                string volSurfaceArbitrage = "";

                ProcessStatus ResponseFlag = ProcessStatus.PS_SUCCESSFUL;

                string write_debug = "";
                // Debug logging is turned on only by "YES" or "Y" in any case. It is never turned
                // off here, so Debug_ini stays as it was otherwise.
                write_debug = LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages", 0, "");
                if (write_debug.ToUpper() == "YES" || write_debug.ToUpper() == "Y")
                    Debug_ini = true;

                double TSD_Vol = 0;
                int i = 0, j = 0;

                // The values are copied into locals because the load takes several of them by ref.
                // Any changes it makes land in t1, t4 and t5, not in the request.
                string t1 = objVolqueryRequest.ID_3;
                string t2 = objVolqueryRequest.bankBuySellFlag;
                double t3 = Global_todToSpotDays;
                string t4 = objVolqueryRequest.ID_2;
                string t5 = objVolqueryRequest.inputBidAsk_ATMVol_Spread;
                // Setting EntityId from ID_2 comes before the load, so the database provider works
                // against that entity. A non-numeric ID_2 throws, and the exception is wrapped.
                objDBProvider.EntityId = Convert.ToInt32(objVolqueryRequest.ID_2);
                // Loads standard surfaces for the pair into objDBProvider.SVs. The count comes
                // back in i, which later bounds the tenor loop, while j is not used afterwards.
                ResponseFlag = objDBProvider.PELRORIO_DATABASE_VOLS(objVolqueryRequest.inputTSDFlag, objVolqueryRequest.inputCcyPair, objVolqueryRequest.inputExpiryDays[0], ref i, ref j, ref t5, ref t1, ref t4, t3, true, objVolqueryRequest.VolqueryMethodType, objVolqueryRequest.inputCPFlag, t2);

                // A zero status or any of these statuses stops the check with RequestStatus false,
                // so no later step runs on missing surfaces.
                if (ResponseFlag == 0 || ResponseFlag == ProcessStatus.NO_DATA_IN_DATABASE || ResponseFlag == ProcessStatus.VOLS_NOT_PUBLISHED || ResponseFlag == ProcessStatus.VOL_LIFE_EXPIRED || ResponseFlag == ProcessStatus.NO_STANDARD_VOL_SURFACE)
                {
                    oLogger.LogInformationMessage("PELRORIO_DATABASE_VOLS Fail for Pair: " + objVolqueryRequest.inputCcyPair);
                    objVolqueryResponse.RequestStatus = false;
                    objVolqueryResponse.ResponseFlag = ResponseFlag;
                    return false;
                }

                // The first expiry-days entry serves both as the target tenor for rate
                // interpolation and, truncated to int, as an array size.
                TSD_Vol = objVolqueryRequest.inputExpiryDays[0];

                int num_Wnds = Convert.ToInt32(TSD_Vol);
                // VS_Mat takes the larger of num_Wnds and the surface count, so it can hold every
                // loaded maturity. For example, num_Wnds 30 with 12 surfaces gives 30 slots.
                double[] VS_Mat = new double[Math.Max(num_Wnds, i)];
                double[] MidVolatilities = new double[num_Wnds];
                bool NO_SDS_Matches = false;
                string ExpandedPairs = "";
                double[] ExpPairDirection = new double[num_Wnds];
                // The two extra slots give the rate arrays room beyond both sizes. Later reads
                // index them only by surface k, which is below i.
                double[] Wnd_IRCcy1 = new double[Math.Max(num_Wnds, i) + 2];
                double[] Wnd_IRCcy2 = new double[Math.Max(num_Wnds, i) + 2];

                // Slots past the surface count stay at zero in VS_Mat.
                int Global_NumStdVolSrf = i;
                for (int m = 0; m < Global_NumStdVolSrf; m++)
                    VS_Mat[m] = objDBProvider.SVs[m].VS_Mat;

                // Rate interpolation gets the same tenor as both TSD_Vol and ForwardDays.
                ForwardDays = TSD_Vol;

                // Fills Wnd_IRCcy1 and Wnd_IRCcy2 with one rate per surface maturity in VS_Mat.
                // Rates are stored in percent and divided by 100 wherever they are used below.
                ResponseFlag = objDBProvider.PELRORIO_IR_INTERPOLATION(objVolqueryRequest.inputCcyPair, TSD_Vol, ref Wnd_IRCcy1, ref Wnd_IRCcy2, VS_Mat, ForwardDays, objVolqueryRequest.inputIR_Interpolation_Method, objVolqueryRequest.inputCcy1Basis, objVolqueryRequest.inputCcy2Basis, ref Global_WndIRInt, objVolqueryRequest.inputCPFlag, objVolqueryRequest.bankBuySellFlag, ref NO_SDS_Matches, ref ExpandedPairs, ref ExpPairDirection, objVolqueryRequest.ID_2);
                if (ResponseFlag == 0 || ResponseFlag == ProcessStatus.NO_DATA_IN_DATABASE || ResponseFlag == ProcessStatus.VOLS_NOT_PUBLISHED || ResponseFlag == ProcessStatus.VOL_LIFE_EXPIRED || ResponseFlag == ProcessStatus.NO_STANDARD_VOL_SURFACE)
                {
                    oLogger.LogInformationMessage("PELRORIO_IR_INTERPOLATION Fail for Pair: " + objVolqueryRequest.inputCcyPair);
                    objVolqueryResponse.RequestStatus = false;
                    objVolqueryResponse.ResponseFlag = ResponseFlag;
                    return false;
                }
                string interpolationMethod = "";

                string lintTimeInterpolationMethod;
                lintTimeInterpolationMethod = "";

                double lCheck;

                // A non-empty time-axis method stored for the pair and flag takes priority. The
                // request's method is used only when the stored value is empty, compared ignoring
                // case.
                lCheck = objDBProvider.getTimeAxisInterpolationMethod(objVolqueryRequest.inputCcyPair, objVolqueryRequest.inputTSDFlag, ref lintTimeInterpolationMethod);
                if (string.Compare(lintTimeInterpolationMethod, "", true) == 0)
                {
                    interpolationMethod = objVolqueryRequest.inputInterpolationMethod;
                }
                else
                {
                    interpolationMethod = lintTimeInterpolationMethod;
                }

                if (Debug_ini == true)
                {
                    oLogger.LogInformationMessage("interpolation method" + lintTimeInterpolationMethod);
                }

                // Five fixed values travel by ref with the five pillar vols into every volatility
                // lookup.
                double[] Strikes = new double[] { 0.1, 0.25, 0.5, 0.75, 0.9 };
                double[] Volatilities = new double[] { 0, 0, 0, 0, 0 };

                double Vol_ATM;
                double Premium = 0;
                double errorValue;
                // The tolerance handed to each volatility lookup.
                errorValue = 0.00000001;

                bool lUseCorrectFwdSpotRatio;
                string configValue;

                lUseCorrectFwdSpotRatio = false;
                // This setting is passed through unchanged to the volatility lookup.
                configValue = LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Vol_BackwardCompatibilityEnabled", 0, "");
                // Sets lUseCorrectFwdSpotRatio, which each strike-from-delta call and volatility
                // lookup then receives.
                lCheck = objDBProvider.readConfigForBisectionForStrike(objVolqueryRequest.AP_User, ref lUseCorrectFwdSpotRatio);

                if (Debug_ini == true)
                {
                    oLogger.LogInformationMessage("Using matchWithAlexsExe : " + configValue);
                }

                bool useCompoundingForFxFwd;

                string interpolationMethodUsed;
                string volType;
                string activateFlag;
                string deltaInterpolationMethodUsed;
                string deltaConfigValue = "";
                interpolationMethodUsed = "";
                volType = "";
                deltaInterpolationMethodUsed = "";
                activateFlag = "";
                activateFlag = objVolqueryRequest.LogFile;
                int tsdFlag = 5;
                string configsetting = "";

                useCompoundingForFxFwd = false;
                // Sets useCompoundingForFxFwd for the volatility lookups. The returned check value
                // is not examined.
                lCheck = objDBProvider.readConfigUseCompoundedIRinVolquery(ref useCompoundingForFxFwd);


                // LogFile is passed here as the activate flag. The fallback below runs only when
                // this fetch leaves the method empty and does not return 1.
                lCheck = objDBProvider.FetchDeltaAxisInterpolationMethod(activateFlag, objVolqueryRequest.inputCcyPair, objVolqueryRequest.inputTSDFlag, ref deltaInterpolationMethodUsed);
                if (deltaInterpolationMethodUsed == "" && lCheck != 1)
                {
                    // The entity config default is read before the second lookup, and
                    // "CUBICSPLINE" stands in when the config is empty. The lookup result wins
                    // unless it is empty or the lookup returns -1.
                    deltaConfigValue = LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DeltaInterpolationMethod", Convert.ToInt64(objVolqueryRequest.ID_2), "");
                    if (deltaConfigValue == "")
                    {
                        deltaConfigValue = "CUBICSPLINE";
                    }
                    lCheck = objDBProvider.getDeltaAxisInterpolationMethod(activateFlag, objVolqueryRequest.inputCcyPair, objVolqueryRequest.inputTSDFlag, ref deltaInterpolationMethodUsed);
                    if (string.Compare(deltaInterpolationMethodUsed, "", true) == 0 || lCheck == -1)
                    {
                        deltaInterpolationMethodUsed = deltaConfigValue;
                    };
                }


                interpolationMethodUsed = interpolationMethod;
                // The chosen delta interpolation method is what the volatility lookup receives as
                // its volType argument.
                volType = deltaInterpolationMethodUsed;

                if (Debug_ini == true)
                {
                    oLogger.LogInformationMessage("Using timeInterpolationMethod : " + interpolationMethodUsed);
                    oLogger.LogInformationMessage("Using Delta interpolationMethod : " + deltaInterpolationMethodUsed);
                }

                bool ExtrapolateOnDelta;
                {
                    ExtrapolateOnDelta = false;

                    string Se;

                    Se = "";

                    // Only "Y" or "YES" in any case turns on linear extrapolation on delta. Empty
                    // or anything else leaves it off.
                    Se = LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExtrapolateLinearlyOnDelta", 0, "");

                    if (string.Compare(Se, "", true) == 0)
                    {
                        Se = "N";
                    }

                    if (string.Compare(Se, "Y", true) == 0 || string.Compare(Se, "YES", true) == 0)
                        ExtrapolateOnDelta = true;
                    else
                        ExtrapolateOnDelta = false;
                    if (Debug_ini == true)
                    {
                        oLogger.LogInformationMessage("Using ExtrapolateLinearlyOnDelta : " + ExtrapolateOnDelta.ToString());
                    }


                }

                // Neither arbitrage nor arbitrageCounter is reset per tenor. This holds because
                // any detection either ends the loop through break or returns.
                bool arbitrage = true;
                double strikeRate = 0;
                // The strike grid has 50 points unless the surface-check mode reduces it to the 5
                // pillar strikes.
                int dimension = 50;
                double wndTenor = 0;
                double strikeMax = 0, strikeMin = 0;
                double strike25DC = 0, strike25DP = 0;
                int arbitrageCounter = 0;
                int retVal = 0;

                string paNpaFlag = "", deltaConvention = "", typeOfVol = "";

                double lCheck_GetConv;

                // Delta and ATM conventions are fetched once for the pair, with wndTenor still 0
                // at this point, and reused for every tenor.
                lCheck_GetConv = objDBProvider.getConventionTypes(objVolqueryRequest.inputCcyPair, objVolqueryRequest.inputTSDFlag, ref paNpaFlag, ref deltaConvention, ref typeOfVol, wndTenor);
                if (Debug_ini == true)
                {
                    oLogger.LogInformationMessage(" PA_NPA_Flag : " + paNpaFlag + " delta_convention : " + deltaConvention + " atm_convention : " + typeOfVol);
                }

                double[] strikeArray = new double[dimension];
                double[] previousOptionPrice = new double[dimension];
                // Reallocated so the volatility array holds the full grid of 50 even when num_Wnds
                // is smaller.
                MidVolatilities = new double[Math.Max(num_Wnds, dimension)];
                double arbitragePeakFirst = 0, arbitragePeakSecond = 0, finalArbitrageDouble = 0;

                bool checkVolSurface = false;
                checkVolSurface = objVolqueryRequest.CheckVolSurface;

                // The threshold is always negative. A config of "0.05" or "-0.05" both give -0.05,
                // while empty keeps -0.01. A non-numeric value throws.
                double arbitrageCheckValue = -0.01;
                string checkAbitrage = LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ArbitrageCheckValue", Convert.ToInt32(objVolqueryRequest.ID_2), "");
                if (checkAbitrage == "")
                    arbitrageCheckValue = -0.01;
                else
                    arbitrageCheckValue = -1 * Math.Abs(Convert.ToDouble(checkAbitrage));


                // Tenors are checked in stored order. The first tenor showing arbitrage triggers a
                // database write and ends the loop.
                for (int k = 0; k < Global_NumStdVolSrf; k++)
                {
                    // Stored vols are in percent and converted to decimals, for example 12.5 to
                    // 0.125. Index order runs 10-delta call, 25-delta call, ATM, 25-delta put,
                    // 10-delta put.
                    Volatilities[0] = objDBProvider.SVs[k].VS_10DC / 100;
                    Volatilities[1] = objDBProvider.SVs[k].VS_25DC / 100;
                    Volatilities[2] = objDBProvider.SVs[k].VS_ATM / 100;
                    Volatilities[3] = objDBProvider.SVs[k].VS_25DP / 100;
                    Volatilities[4] = objDBProvider.SVs[k].VS_10DP / 100;
                    Vol_ATM = Volatilities[2];

                    wndTenor = objDBProvider.SVs[k].VS_Mat;
                    // The 10-delta call and put strikes bound the grid. Tenor days are divided by
                    // inputCcy1Basis, so 182.5 days with a basis of 365 gives 0.5 years.
                    strikeMax = objDBProvider.GetStrikeFromDelta("C", paNpaFlag, deltaConvention, 0.1, objVolqueryRequest.inputSpot, Wnd_IRCcy1[k] / 100, Wnd_IRCcy2[k] / 100, (wndTenor) / objVolqueryRequest.inputCcy1Basis, Volatilities[0], lUseCorrectFwdSpotRatio);
                    strikeMin = objDBProvider.GetStrikeFromDelta("P", paNpaFlag, deltaConvention, 0.1, objVolqueryRequest.inputSpot, Wnd_IRCcy1[k] / 100, Wnd_IRCcy2[k] / 100, (wndTenor) / objVolqueryRequest.inputCcy1Basis, Volatilities[4], lUseCorrectFwdSpotRatio);

                    // In this mode the grid is exactly the five pillar strikes in pillar order.
                    // With normal smile data this runs from high call strikes to low put strikes.
                    if (checkVolSurface)
                    {
                        strike25DC = objDBProvider.GetStrikeFromDelta("C", paNpaFlag, deltaConvention, 0.25, objVolqueryRequest.inputSpot, Wnd_IRCcy1[k] / 100, Wnd_IRCcy2[k] / 100, (wndTenor) / objVolqueryRequest.inputCcy1Basis, Volatilities[1], lUseCorrectFwdSpotRatio);
                        strikeRate = objDBProvider.GetStrikeFromDelta("C", paNpaFlag, deltaConvention, 0.5, objVolqueryRequest.inputSpot, Wnd_IRCcy1[k] / 100, Wnd_IRCcy2[k] / 100, (wndTenor) / objVolqueryRequest.inputCcy1Basis, Volatilities[2], lUseCorrectFwdSpotRatio);
                        strike25DP = objDBProvider.GetStrikeFromDelta("P", paNpaFlag, deltaConvention, 0.25, objVolqueryRequest.inputSpot, Wnd_IRCcy1[k] / 100, Wnd_IRCcy2[k] / 100, (wndTenor) / objVolqueryRequest.inputCcy1Basis, Volatilities[3], lUseCorrectFwdSpotRatio);

                        strikeArray[0] = strikeMax;
                        strikeArray[1] = strike25DC;
                        strikeArray[2] = strikeRate;
                        strikeArray[3] = strike25DP;
                        strikeArray[4] = strikeMin;
                        // Shrinking dimension keeps the loops below to these five points. With
                        // this mode constant across tenors, it stays 5 for all of them.
                        dimension = 5;
                    }

                    if (Debug_ini == true)
                    {
                        oLogger.LogInformationMessage(" s10DC : " + Volatilities[0].ToString() + " , s25DC : " + Volatilities[1].ToString() + " , ATM : " + Volatilities[2].ToString() + " , s25DP : " + Volatilities[3].ToString() + " , s10DP : " + Volatilities[4].ToString());
                        oLogger.LogInformationMessage(" Tenor : " + wndTenor.ToString());
                        oLogger.LogInformationMessage(" Min Strike : " + strikeMin.ToString());
                        oLogger.LogInformationMessage(" Max Strike : " + strikeMax.ToString());
                    }

                    // The grid ends are set low to high, so the evenly spaced fill below runs
                    // upward from strikeMin.
                    if (checkVolSurface == false)
                    {
                        strikeArray[0] = strikeMin;
                        strikeArray[dimension - 1] = strikeMax;
                    }

                    // Each grid point gets a volatility and then a premium, so the convexity test
                    // below compares premiums at neighbouring strikes.
                    for (int i3 = 0; i3 < dimension; i3++)
                    {
                        if (checkVolSurface == false)
                        {
                            // The spacing is (max - min) / dimension from min. With min 90, max
                            // 110 and 50 points, slot 1 is 90.4 and slot 49, which held 110,
                            // becomes 109.6.
                            strikeArray[i3] = ((strikeArray[dimension - 1] - strikeArray[0]) * i3 / (dimension) + strikeArray[0]);
                            // The volatility lookup receives the tenor in days, while the premium
                            // call below receives it in years.
                            MidVolatilities[i3] = objDBProvider.PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA(strikeArray[i3], objVolqueryRequest.inputSpot, Wnd_IRCcy1[k] / 100, Wnd_IRCcy2[k] / 100, wndTenor, Vol_ATM, ref Premium, objVolqueryRequest.inputCcy1Basis, objVolqueryRequest.inputCcy2Basis, ref Strikes, ref Volatilities, ref tsdFlag, objVolqueryRequest.inputCPFlag, volType, errorValue, objVolqueryRequest.inputTSDFlag, objVolqueryRequest.inputCcyPair, ref VS_Mat, configValue, useCompoundingForFxFwd, ExtrapolateOnDelta, lUseCorrectFwdSpotRatio, interpolationMethodUsed, configsetting, objVolqueryRequest.VolqueryMethodType);
                            // This runs after every lookup, so each next lookup receives
                            // Volatilities in whatever order flipVector leaves them.
                            objNumericalFunctions.flipVector(ref Volatilities);
                        }
                        else
                        {
                            // Pillar mode uses the stored pillar vol directly, matching
                            // strikeArray's pillar order index for index.
                            MidVolatilities[i3] = Volatilities[i3];
                        }
                        // Premiums are priced with the request's call/put flag, spot 100, decimal
                        // rates and the tenor in years.
                        previousOptionPrice[i3] = objDBProvider.PELRORIO_BS_PREMIUM_GREEKS(objVolqueryRequest.inputCPFlag, objVolqueryRequest.inputSpot, strikeArray[i3], Wnd_IRCcy1[k] / 100, Wnd_IRCcy2[k] / 100, wndTenor / objVolqueryRequest.inputCcy1Basis, MidVolatilities[i3], "PREMIUM");

                        if (Debug_ini == true)
                        {
                            oLogger.LogInformationMessage(" Strike Rate : " + strikeArray[i3].ToString());
                            oLogger.LogInformationMessage(" Mid Vol after Calculation : " + MidVolatilities[i3].ToString());
                            oLogger.LogInformationMessage(" Opton Price : " + previousOptionPrice[i3].ToString());
                        }
                    }
                    if (checkVolSurface == true)
                    {
                        // Pillar strikes must not rise from one point to the next. Any rising pair
                        // marks arbitrage at once and skips the convexity test.
                        for (int strikeIndex = 0; strikeIndex < dimension - 1; strikeIndex++)
                        {
                            if (strikeArray[strikeIndex] < strikeArray[strikeIndex + 1])
                            {
                                arbitrageCounter = 1;
                                arbitrage = false;
                                break;
                            }
                        }
                    }
                    if (arbitrage)
                    {
                        for (int i3 = 1; i3 < dimension - 1; i3++)
                        {
                            if (checkVolSurface == false)
                            {
                                // On the even grid this is the second difference of premiums. For
                                // example, premiums 5, 4 and 2.98 give -0.02, which is below -0.01
                                // and counts. Premiums 5, 4 and 3.05 give 0.05, which does not
                                // count.
                                arbitragePeakFirst = (previousOptionPrice[i3 + 1] - previousOptionPrice[i3]) - (previousOptionPrice[i3] - previousOptionPrice[i3 - 1]);
                                finalArbitrageDouble = (arbitragePeakFirst);
                                if (finalArbitrageDouble < arbitrageCheckValue)
                                {
                                    arbitrageCounter++;
                                }
                            }
                            else
                            {
                                // Slopes are divided by the uneven strike gaps. For example,
                                // strikes 110, 105 and 100 with premiums 1, 3 and 6 give slopes
                                // -0.4 and -0.6, a difference of -0.2, and a half-width of -5. The
                                // result is 0.04, so nothing is counted.
                                arbitragePeakFirst = ((previousOptionPrice[i3 + 1] - previousOptionPrice[i3]) / (strikeArray[i3 + 1] - strikeArray[i3])) - ((previousOptionPrice[i3] - previousOptionPrice[i3 - 1]) / (strikeArray[i3] - strikeArray[i3 - 1]));
                                arbitragePeakSecond = (strikeArray[i3 + 1] - strikeArray[i3 - 1]) / 2;
                                finalArbitrageDouble = (arbitragePeakFirst / arbitragePeakSecond);

                                if (finalArbitrageDouble < 0)
                                {
                                    arbitrageCounter++;
                                }
                            }
                            // The scan stops at the first breach, so the logged values describe
                            // that point.
                            if (arbitrageCounter > 0)
                            {
                                break;
                            }
                            if (Debug_ini == true)
                            {
                                oLogger.LogInformationMessage(" Numerator : " + arbitragePeakFirst.ToString());
                                oLogger.LogInformationMessage(" Denominator : " + arbitragePeakSecond.ToString());
                                oLogger.LogInformationMessage(" doublederivative : " + finalArbitrageDouble.ToString());
                                oLogger.LogInformationMessage(" ArbitrageCounter : " + arbitrageCounter.ToString());
                            }
                        }
                    }
                    if (arbitrageCounter != 0)
                    {

                        // Pillar mode records "YES" through InsertArbitrageData. Grid mode records
                        // "NO" through InsertInterpolationMethod, and each logs the tenor and
                        // second-derivative parts.
                        if (checkVolSurface == true)
                        {
                            volSurfaceArbitrage = "YES ; " + wndTenor.ToString() + " ; " + finalArbitrageDouble.ToString() + " ; " + arbitragePeakFirst.ToString() + " ; " + arbitragePeakSecond.ToString();
                            retVal = objDBProvider.InsertArbitrageData("YES", objVolqueryRequest.inputCcyPair);
                            oLogger.LogInformationMessage("Data Inserted for : " + objVolqueryRequest.inputCcyPair);
                            oLogger.LogInformationMessage("Data : " + volSurfaceArbitrage);
                        }
                        else
                        {
                            volSurfaceArbitrage = "NO ; " + wndTenor.ToString() + " ; " + finalArbitrageDouble.ToString() + " ; " + arbitragePeakFirst.ToString() + " ; " + arbitragePeakSecond.ToString();
                            oLogger.LogInformationMessage("Data Inserted for : " + objVolqueryRequest.inputCcyPair);
                            oLogger.LogInformationMessage("Data : " + volSurfaceArbitrage);
                            retVal = objDBProvider.InsertInterpolationMethod("NO", objVolqueryRequest.inputCcyPair);

                        }
                        // A return of 1 counts as a successful write and ends the tenor loop with
                        // success. Any other value returns false with PS_UNSUCCESSFUL.
                        if (retVal == 1)
                        {
                            oLogger.LogInformationMessage("Data Inserted for : " + objVolqueryRequest.inputCcyPair);
                            objVolqueryResponse.RequestStatus = true;
                            objVolqueryResponse.ResponseFlag = ProcessStatus.PS_SUCCESSFUL;
                            break;
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Data Insert error for : " + objVolqueryRequest.inputCcyPair);
                            objVolqueryResponse.RequestStatus = false;
                            objVolqueryResponse.ResponseFlag = ProcessStatus.PS_UNSUCCESSFUL;
                            return false;

                        }
                    }
                }
                // This is reached when no tenor showed arbitrage, when there are no surfaces, or
                // after a successful write. All three report success.
                oLogger.LogInformationMessage("Program executed successfully! ");
                objVolqueryResponse.RequestStatus = true;
                objVolqueryResponse.ResponseFlag = ProcessStatus.PS_SUCCESSFUL;
                return true;

            }
            catch (Exception ex)
            {
                // All failures, including bad config numbers and empty request arrays, surface as
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }

        }
	}
}
