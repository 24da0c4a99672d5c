/*
 * Computes FX option volatilities, premiums and Greeks for a currency pair over a list of fixing
 * days, using a vol surface loaded through objDBProvider. The entry method reads entity and global
 * configuration, loads the quoted knots and the holiday and decay settings, then interpolates five
 * pillars (10D and 25D call, ATM, 25D and 10D put) along the time axis into 6000-slot day arrays.
 * For each fixing it reads a vol off the delta axis, either by strike or by delta, derives bid/ask
 * spreads, and asks objDBProvider for premium and Greeks. In TWOWAY mode the whole pass runs
 * twice, once for bid and once for ask.
 */
using PelroRio.DataContracts.VolQuery;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.ServiceModel;

namespace PelroRio.Services.VolQuery
{
    public partial class VolQuery : IVolQuery
    {
        /// <summary>
        /// Returns a ProcessStatus and delivers its results through the ref arrays, each indexed by
        /// fixing position p from 0 to KCount - 1. CoversFixings checks only some of them against
        /// that count. ActivateFlag is read by character position (0, 1 and 5 to 12), so it needs
        /// at least 13 characters. SDFlag decides how SDValue is read: STRIKE treats it as a strike
        /// and DELTA as a delta in percent. PremiumCcyPosition and DeltaCcyPosition are handed on
        /// by ref to the premium call for each fixing.
        /// </summary>
        public ProcessStatus PELRORIO_IGP_CALCULATION(string VolType, string TSDFlag, string CcyPair, double ExpiryDays, string CPFlag, string CBSFlag, string SDFlag, ref double[] SDValue, double S, ref double[] IR1, ref double[] IR2, double Basis, double Basis2, double[] Fixing_Days, double KCount, ref double[] _10DC, ref double[] _25DC, ref double[] Output_ATM_Vol_PC, ref double[] _25DP, ref double[] _10DP, ref double[] Output_Mid_Vol_PC, ref double[] Output_Bid_Vol_PC, ref double[] Output_Ask_Vol_PC, ref double[] Output_Mid_Prem_PC, ref double[] Output_Bid_Prem_PC, ref double[] Output_Ask_Prem_PC, ref double[] Output_Raw_Delta_PC, ref double[] Output_Market_Delta_PC, ref double[] Output_Gamma_PC, ref double[] Output_Vega_PC, string Prem_Ccy, string Delta_Ccy, ref double PremiumCcyPosition, ref double DeltaCcyPosition, ref double[] Output_DailyVol_10D_Put, ref double[] Output_DailyVol_25D_Put, ref double[] Output_DailyVol_ATM, ref double[] Output_DailyVol_25D_Call, ref double[] Output_DailyVol_10D_Call, ref double[] Output_PeriodVol_10D_Put, ref double[] Output_PeriodVol_25D_Put, ref double[] Output_PeriodVol_ATM, ref double[] Output_PeriodVol_25D_Call, ref double[] Output_PeriodVol_10D_Call, string volinterpolationMethodtimeaxis, string ActivateFlag, string LogFile, string BidAsk_ATMVol_Spread, string Staleness_Check, double[] inputForward_Days, string Entity_ID, double isEntityIDConfigValue_Y_or_N, string AP_User, bool UseCompoundedIR, string VolqueryMethodType)
        {
            // Delta produced by the strike-to-vol solvers in the STRIKE branch. It is passed by
            // ref to the premium call, and its absolute value becomes the raw delta output. The
            // DELTA branch does not assign it, so on that path it keeps its earlier value.
            Double deltaBY = 0.0;
            Boolean roundMidVol = false;
            // Default only. The flag above stays false unless DCDDEN_VolRoundingDecimals is
            // configured, and in that case this value is replaced by the configured one.
            int roundMidVolDecimals = 6;

            Boolean roundCrossVol = false;
            int roundCrossVolDecimals = 6;

            string DCDDEN_VolRoundingDecimals = "";
            string DCDDEN_CrossVolRoundingDecimals = "";
            string TRDCTR_VB_Matching_DailyVol = "";
            string VolToUseForExceedingMaxDbTenor = "";
            // True only when GetVolsIfTenorQuoted is "Y" or "YES". It then lets a surface knot
            // that matches the first fixing day be used as is, without time interpolation.
            bool pickQuotedVol = false;
            string GetVolsIfTenorQuoted = "";
            // Starts as "NO" but is overwritten by the Vol_BackwardCompatibilityEnabled setting
            // below, so an unset key leaves it empty. It is compared with "Y"/"YES" in the DELTA
            // branch and passed through to the strike solvers and the premium call.
            string UseSimpleFwdsInVolquery = "NO";
            // Convert.ToInt32 throws a FormatException for non-numeric text, and a null Entity_ID
            // gives 0. The number keys the entity-specific configuration reads and is stored on
            // objDBProvider.
            int entityID = System.Convert.ToInt32(Entity_ID);
            // Reused for the return codes of several objDBProvider calls. The delta-axis method
            // lookups and the smile builder branch on its value.
            Double retValue = 0.0;

            string volqueryDebugWriteConfig = "";
            // Debug_ini is an instance field, so this read switches debug logging for every later
            // use of the same object. Empty, "N" and "NO" turn it off, in any case because the
            // value is upper-cased first. Any other text turns it on.
            volqueryDebugWriteConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages", 0L, "");
            if ((volqueryDebugWriteConfig.ToUpper() == "N") || (volqueryDebugWriteConfig.ToUpper() == "NO") || (volqueryDebugWriteConfig.ToUpper() == ""))
            {
                Debug_ini = false;
            }
            else
            {
                Debug_ini = true;
            }

            // The two rounding keys and the daily-vol matching key are read for this entity. The
            // other three use entity 0 and so are shared by all entities. Each read defaults to an
            // empty string, which the code below treats as unset.
            DCDDEN_VolRoundingDecimals = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_VolRoundingDecimals", (long)entityID, "");
            DCDDEN_CrossVolRoundingDecimals = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_CrossVolRoundingDecimals", (long)entityID, "");
            TRDCTR_VB_Matching_DailyVol = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TRDCTR_VB_Matching_DailyVol", (long)entityID, "");
            VolToUseForExceedingMaxDbTenor = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolToUseForExceedingMaxDbTenor", 0L, "");
            GetVolsIfTenorQuoted = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GetVolsIfTenorQuoted", 0L, "");
            UseSimpleFwdsInVolquery = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Vol_BackwardCompatibilityEnabled", 0L, "");

            if (Debug_ini)
            {
                oLogger.LogInformationMessage("DCDDEN_VolRoundingDecimals Value : " + DCDDEN_VolRoundingDecimals.ToString());
                oLogger.LogInformationMessage("DCDDEN_CrossVolRoundingDecimals Value : " + DCDDEN_CrossVolRoundingDecimals.ToString());
                oLogger.LogInformationMessage("TRDCTR_VB_Matching_DailyVol Value : " + TRDCTR_VB_Matching_DailyVol.ToString());
                oLogger.LogInformationMessage("VolToUseForExceedingMaxDbTenor Value : " + VolToUseForExceedingMaxDbTenor.ToString());
                oLogger.LogInformationMessage("GetVolsIfTenorQuoted Value : " + GetVolsIfTenorQuoted.ToString());
                oLogger.LogInformationMessage("Vol_BackwardCompatibilityEnabled Value : " + UseSimpleFwdsInVolquery.ToString());
            }

            // Assigned before the first objDBProvider query in this method, so those calls run
            // with this entity id set.
            objDBProvider.EntityId = entityID;

            // Flags//01-09-2010 added to round off data received from dependent process.
            if (DCDDEN_VolRoundingDecimals == "")
            {
                roundMidVol = false;
            } 
            else
            {
                roundMidVol = true;
                // A configured value must be an integer, because Convert.ToInt32 throws on
                // anything else. Math.Round later accepts only 0 to 15 decimals and throws outside
                // that range, so the setting must stay inside it.
                roundMidVolDecimals = System.Convert.ToInt32(DCDDEN_VolRoundingDecimals);
            }
            if (DCDDEN_CrossVolRoundingDecimals == "")
            {
                roundCrossVol = false;
            } 
            else
            {
                roundCrossVol = true;
                roundCrossVolDecimals = System.Convert.ToInt32(DCDDEN_CrossVolRoundingDecimals);
            }
            // An unset GetVolsIfTenorQuoted is read as "N". Quoted vols are therefore taken
            // directly only when the key is explicitly "Y" or "YES", in any case.
            if (string.Compare(GetVolsIfTenorQuoted, "", true) == 0)
            {
                GetVolsIfTenorQuoted = "N";
            }
            if (string.Compare(GetVolsIfTenorQuoted, "Y", true) == 0 || string.Compare(GetVolsIfTenorQuoted, "YES", true) == 0)
            {
                pickQuotedVol = true;
            } 
            else
            {
                pickQuotedVol = false;
            }

            ProcessStatus status = ProcessStatus.PS_SUCCESSFUL;
            // These counters are filled by ref by the two database calls below. From then on,
            // expiryDayDefined is used as the number of knots held in objDBProvider.SVs.
            int expiryDayDefined = 0;
            int T5_undefinedExpiry = 0;
            int decayDaysDefined = 0;

            // Both casts truncate toward zero, so ExpiryDays 30.9 becomes slot 30 and KCount 2.5
            // becomes two fixings.
            int expiryDay = (int)ExpiryDays;
            int countOfFixings = (int)KCount;

            // Checks the per-fixing input arrays and the mid-vol output against the fixing count
            // before any database work. A null array passes this check, and the other ref outputs
            // are not checked here.
            if (!CoversFixings(countOfFixings, Fixing_Days, SDValue, IR1, IR2, Output_Mid_Vol_PC))
            {
                oLogger.LogInformationMessage("Fixing count exceeds input arrays : " + countOfFixings.ToString());
                return ProcessStatus.PS_UNSUCCESSFUL;
            }

            // ATM vol in decimals for the current fixing. The smile branches set it, and the
            // premium call may update it by ref before it is scaled into the ATM output.
            double D_ATMVol = 0;
            // Receives the solved delta from the strike solvers by ref. It is later overwritten
            // with the absolute value of deltaBY for the raw delta output.
            double retValue1 = 0;

            int specialDaysDefined = 0;

            string volPublishCheck = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolPublishCheck", 0L, "");

            if (Debug_ini)
            {
                oLogger.LogInformationMessage("VolPublishCheck Value : " + volPublishCheck.ToString());
            }

            bool volPublishCheckValue = false;

            // Unlike the Y/N keys above, an unset VolPublishCheck counts as enabled. Only "N" or
            // "NO" turns the publish check off.
            if ((string.Compare(volPublishCheck, "N", true) == 0) || (string.Compare(volPublishCheck, "NO", true) == 0))
            {
                volPublishCheckValue = false;
            } 
            else
            {
                volPublishCheckValue = true;
            }

            // Loads the surface for the pair. Later code reads objDBProvider.SVs[0] to
            // SVs[expiryDayDefined - 1] on the basis of this call. BidAsk_ATMVol_Spread,
            // Staleness_Check and Entity_ID go in by ref, so the spread mode branched on below is
            // whatever this call leaves. Five statuses stop the method here; any other status
            // carries on.
            status = objDBProvider.PELRORIO_DATABASE_VOLS(TSDFlag, CcyPair, ExpiryDays,
                            ref expiryDayDefined, ref specialDaysDefined, ref BidAsk_ATMVol_Spread, ref Staleness_Check, ref Entity_ID, isEntityIDConfigValue_Y_or_N, volPublishCheckValue, VolqueryMethodType, CPFlag, CBSFlag);

            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NO_DATA_IN_DATABASE) || (status == ProcessStatus.VOLS_NOT_PUBLISHED) || (status == ProcessStatus.VOL_LIFE_EXPIRED) || (status == ProcessStatus.NO_STANDARD_VOL_SURFACE))
            {
                oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DATABASE_VOLS");
               
                return status;
            }

            // Reads holiday, special-day and decay-day settings. A decayDaysDefined above zero
            // adds the decay step after each pillar, and volinterpolationMethodtimeaxis may be
            // replaced by ref. Only three statuses are fatal here, so any other code passes
            // through and can become the returned status.
            status = objDBProvider.PELRORIO_HOLIDAYS_SPECIAL_DAYS_V1(TSDFlag, CcyPair, ExpiryDays,
                            ref T5_undefinedExpiry, ref specialDaysDefined, ref decayDaysDefined, ref volinterpolationMethodtimeaxis, LogFile);
            string timeInterpolationMethod;
            // The CUBICSPLINEWSDDECAY setting is interpolated on the time axis as plain
            // CUBICSPLINE. Every other name is used unchanged.
            if (string.Compare(volinterpolationMethodtimeaxis, "CUBICSPLINEWSDDECAY", true) == 0)
            {
                timeInterpolationMethod = "CUBICSPLINE";
            }
            else
            {
                timeInterpolationMethod = volinterpolationMethodtimeaxis;
            }
            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NO_DATA_IN_DATABASE) || (status == ProcessStatus.VOLS_NOT_PUBLISHED))
            {
                oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_HOLIDAYS_SPECIAL_DAYS_V1");
                return status;
            }

            // Normalises the out-of-range policy. Only ZERO, QUOTEDVOL and EXTRAPOLATE are
            // recognised, in any case, and anything else, including empty, becomes ZERO.
            if ((string.Compare(VolToUseForExceedingMaxDbTenor, "ZERO" , true) != 0)
                && (string.Compare(VolToUseForExceedingMaxDbTenor, "QUOTEDVOL" , true) != 0)
                && (string.Compare(VolToUseForExceedingMaxDbTenor, "EXTRAPOLATE" , true) != 0))
            {
                if (string.Compare(VolToUseForExceedingMaxDbTenor , "", true)== 0)
                {
                    VolToUseForExceedingMaxDbTenor = "ZERO";
                } 
                else
                {
                    VolToUseForExceedingMaxDbTenor = "ZERO";
                }
            }

            // Day-indexed working arrays: slot d holds a pillar's vol for day d, so only days 0 to
            // 5999 are usable, and the range checks below enforce this. The *_Period_Vol arrays
            // feed the daily-vol outputs, and the *_Final_Period_Vol arrays feed the period-vol
            // outputs and the per-fixing reads. They are allocated once, so the second TWOWAY pass
            // overwrites the first.
            double[] ATM_Period_Vol = new double[6000];
            double[] _10dCV_Period_Vol = new double[6000];
            double[] _25dCV_Period_Vol = new double[6000];
            double[] _10dPV_Period_Vol = new double[6000];
            double[] _25dPV_Period_Vol = new double[6000];
            double[] _10dPV_Final_Period_Vol = new double[6000];
            double[] ATM_Final_Period_Vol = new double[6000];
            double[] _10dCV_Final_Period_Vol = new double[6000];
            double[] _25dCV_Final_Period_Vol = new double[6000];
            double[] _25dPV_Final_Period_Vol = new double[6000];
            // Five-point smile for the delta-axis step. xDelta holds the delta knots and yVol the
            // vols in decimals. In the STRIKE path, indexes 0 to 4 hold 10D call, 25D call, ATM,
            // 25D put and 10D put; the DELTA path reverses this order for calls.
            double[] xDelta = new double[5];
            double[] yVol = new double[5];

            int lastExecLoop = 0;

            // TWOWAY runs the outer loop twice. Pass 0 builds the ATM curve from BID quotes and
            // fills the bid outputs; pass 1 uses ASK and fills the ask outputs. Any other mode
            // runs once.
            if (string.Compare(BidAsk_ATMVol_Spread, "TWOWAY", true) == 0)
            {
                lastExecLoop = 1;
            }

            for (int loopCount = 0; loopCount <= lastExecLoop; loopCount++)
            {
                // Reset on every pass. lastMatchKnotIndex is the knot whose maturity equals the
                // first fixing day, or -1 if none does. lastKnotIndex counts the knots visited by
                // the scan below.
                int lastMatchKnotIndex = -1;
                int lastKnotIndex = -1;
                double retVal = 0;
                double retVal1 = 0;
                double retVal2 = 0;
                double retVal3 = 0;
                double retVal4 = 0;

                // Scans knots in stored order, and the early break treats that order as ascending
                // maturity. With maturities 7, 30 and 60: a first fixing of 30 stops at y = 1 with
                // lastMatchKnotIndex = 1. A first fixing of 45 stops at y = 2 with no match. A
                // first fixing of 90 runs out with lastKnotIndex = 2. Only Fixing_Days[0] is
                // scanned.
                for (int y = 0; y <= expiryDayDefined - 1; y++)
                {
                    lastKnotIndex++;
                    if (Fixing_Days[0] == objDBProvider.SVs[y].VS_Mat)
                    {
                        lastMatchKnotIndex = y;
                        break;
                    }
                    if (Fixing_Days[0] < objDBProvider.SVs[y].VS_Mat)
                    {
                        break;
                    }
                }

                // Store the directly quoted vols
                if (lastMatchKnotIndex != -1 && pickQuotedVol != false)//10-12-2010 if a vol is explicitly quoted use that and do not interpolate
                {
                    // Quoted vols are written into slot expiryDay, while each fixing reads slot
                    // Fixing_Days_Cnt, so a fixing picks them up where the two days agree. The
                    // check keeps the write inside the 6000 slots. No time-axis interpolation runs
                    // in this branch.
                    if (expiryDay < 0 || expiryDay >= ATM_Final_Period_Vol.Length)
                    {
                        oLogger.LogInformationMessage("Expiry day out of range : " + expiryDay.ToString());
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }
                    _10dCV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_10DC;
                    _25dCV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_25DC;
                    ATM_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_ATM;
                    _25dPV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_25DP;
                    _10dPV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_10DP;
                    if (Debug_ini)
                    {
                        oLogger.LogInformationMessage("expiryDayDefined != -1 && pickQuotedVol == true");
                        oLogger.LogInformationMessage("_10dCV_Final_Period_Vol[T] : " + _10dCV_Final_Period_Vol[expiryDay].ToString());
                        oLogger.LogInformationMessage("_25dCV_Final_Period_Vol[T] : " + _25dCV_Final_Period_Vol[expiryDay].ToString());
                        oLogger.LogInformationMessage("ATM_Final_Period_Vol[T] : " + ATM_Final_Period_Vol[expiryDay].ToString());
                        oLogger.LogInformationMessage("_25dPV_Final_Period_Vol[T] : " + _25dPV_Final_Period_Vol[expiryDay].ToString());
                        oLogger.LogInformationMessage("_10dPV_Final_Period_Vol[T] : " + _10dPV_Final_Period_Vol[expiryDay].ToString());
                    }
                }
                else if (expiryDayDefined != 0)
                {
                    // These four methods share PELRORIO_DAILY_PERIOD_VOLS, called once per pillar
                    // in the order 10D call, 25D call, ATM, 25D put, 10D put. lowerQuotedTenor and
                    // upperQuotedTenor are fields updated by ref on each call. PS_UNSUCCESSFUL,
                    // NEGATIVE_VARIANCE and EXCEED_QUOTED_TENOR stop the method; other statuses
                    // carry on.
                    if (string.Compare(timeInterpolationMethod, "CUBICSPLINE", true) == 0 || string.Compare(timeInterpolationMethod, "POLYNOMIAL", true) == 0 
                        || string.Compare(timeInterpolationMethod, "LINEAR", true) == 0 || string.Compare(timeInterpolationMethod, "2005", true) == 0)
                    {
                        status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("10dCV", ref _10dCV_Period_Vol, ref _10dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DAILY_PERIOD_VOLS for 10DC");
                            return status;
                        }
                        // With decay days configured, PELRORIO_DECAY_DAYS runs on the ATM daily
                        // array after this pillar. The pillar is rebuilt only when both that call
                        // and PELRORIO_INITIALIZE_ZERO report PS_UNSUCCESSFUL. Any other status
                        // from either call returns PS_UNSUCCESSFUL. The same pattern follows each
                        // pillar below.
                        if (decayDaysDefined > 0)
                        {
                            status = objDBProvider.PELRORIO_DECAY_DAYS(ATM_Period_Vol, T5_undefinedExpiry);
                            if (ProcessStatus.PS_UNSUCCESSFUL == status)
                            {
                                status = objDBProvider.PELRORIO_INITIALIZE_ZERO(ref ATM_Period_Vol, ref ATM_Final_Period_Vol, T5_undefinedExpiry);
                                if (ProcessStatus.PS_UNSUCCESSFUL == status)
                                {
                                    status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("10dCV", ref _10dCV_Period_Vol, ref _10dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                    if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                    {
                                        return status;
                                    }
                                }
                                else
                                {
                                    return ProcessStatus.PS_UNSUCCESSFUL;
                                }
                            }
                            else
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                        }

                        status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("25dCV", ref _25dCV_Period_Vol, ref _25dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);

                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DAILY_PERIOD_VOLS for 25DC");
                            return status;
                        }
                        if (decayDaysDefined > 0)
                        {
                            status = objDBProvider.PELRORIO_DECAY_DAYS(ATM_Period_Vol, T5_undefinedExpiry);
                            if (ProcessStatus.PS_UNSUCCESSFUL == status)
                            {
                                status = objDBProvider.PELRORIO_INITIALIZE_ZERO(ref ATM_Period_Vol, ref ATM_Final_Period_Vol, T5_undefinedExpiry);
                                if (ProcessStatus.PS_UNSUCCESSFUL == status)
                                {
                                    status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("25dCV", ref _25dCV_Period_Vol, ref _25dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                    if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                    {
                                        return status;
                                    }
                                }
                                else
                                {
                                    return ProcessStatus.PS_UNSUCCESSFUL;
                                }
                            }
                            else
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                        }
                        // The ATM pillar is given its side explicitly: BID on pass 0 and ASK on
                        // pass 1 in TWOWAY mode, otherwise DEFAULT whatever the configured spread
                        // mode. The wing pillars receive BidAsk_ATMVol_Spread unchanged.
                        if (string.Compare(BidAsk_ATMVol_Spread, "TWOWAY", true) == 0)
                        {
                            if (loopCount == 0)
                            {
                                status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("ATM", ref ATM_Period_Vol, ref ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, "BID", timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                {
                                    oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DAILY_PERIOD_VOLS for TWOWAY ATM");
                                    return status;
                                }
                            }
                            else
                            {
                                status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("ATM", ref ATM_Period_Vol, ref ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, "ASK", timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);

                                if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                {
                                    oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DAILY_PERIOD_VOLS for TWOWAY ATM");
                                    return status;
                                }
                            }
                        }
                        else
                        {
                            status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("ATM", ref ATM_Period_Vol, ref ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, "DEFAULT", timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                            {
                                if (Debug_ini)
                                {
                                    oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DAILY_PERIOD_VOLS for ATM");
                                }
                                return status;
                            }
                            // The ATM decay step follows the wing pattern. In the non-TWOWAY
                            // rebuild, though, only PS_UNSUCCESSFUL is treated as fatal.
                            if (decayDaysDefined > 0)
                            {
                                status = objDBProvider.PELRORIO_DECAY_DAYS(ATM_Period_Vol, T5_undefinedExpiry);
                                if (ProcessStatus.PS_UNSUCCESSFUL == status)
                                {
                                    status = objDBProvider.PELRORIO_INITIALIZE_ZERO(ref ATM_Period_Vol, ref ATM_Final_Period_Vol, T5_undefinedExpiry);
                                    if (ProcessStatus.PS_UNSUCCESSFUL == status)
                                    {
                                        if (string.Compare(BidAsk_ATMVol_Spread, "TWOWAY", true) == 0)
                                        {
                                            if (loopCount == 0)
                                            {
                                                status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("ATM", ref ATM_Period_Vol, ref ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, "BID", timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                                if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                                {
                                                    return status;
                                                }
                                            }
                                            else
                                            {
                                                status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("ATM", ref ATM_Period_Vol, ref ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, "ASK", timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                                if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                                {
                                                    return status;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("ATM", ref ATM_Period_Vol, ref ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, "DEFAULT", timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                            if (ProcessStatus.PS_UNSUCCESSFUL == status)
                                            {
                                                return status;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    return ProcessStatus.PS_UNSUCCESSFUL;
                                }
                            }
                        }

                        status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("25dPV", ref _25dPV_Period_Vol, ref _25dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DAILY_PERIOD_VOLS for 25DP");
                            return status;
                        }
                        if (decayDaysDefined > 0)
                        {
                            status = objDBProvider.PELRORIO_DECAY_DAYS(ATM_Period_Vol, T5_undefinedExpiry);
                            if (ProcessStatus.PS_UNSUCCESSFUL == status)
                            {
                                status = objDBProvider.PELRORIO_INITIALIZE_ZERO(ref ATM_Period_Vol, ref ATM_Final_Period_Vol, T5_undefinedExpiry);
                                if (ProcessStatus.PS_UNSUCCESSFUL == status)
                                {
                                    status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("25dPV", ref _25dPV_Period_Vol, ref _25dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                    if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                    {
                                        return status;
                                    }
                                }
                                else
                                {
                                    return ProcessStatus.PS_UNSUCCESSFUL;
                                }
                            }
                            else
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                        }
                        status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("10dPV", ref _10dPV_Period_Vol, ref _10dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : PELRORIO_DAILY_PERIOD_VOLS for 10DP");
                            return status;
                        }
                        if (decayDaysDefined > 0)
                        {
                            status = objDBProvider.PELRORIO_DECAY_DAYS(ATM_Period_Vol, T5_undefinedExpiry);
                            if (ProcessStatus.PS_UNSUCCESSFUL == status)
                            {
                                status = objDBProvider.PELRORIO_INITIALIZE_ZERO(ref ATM_Period_Vol, ref ATM_Final_Period_Vol, T5_undefinedExpiry);
                                if (ProcessStatus.PS_UNSUCCESSFUL == status)
                                {
                                    status = objDBProvider.PELRORIO_DAILY_PERIOD_VOLS("10dPV", ref _10dPV_Period_Vol, ref _10dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, BidAsk_ATMVol_Spread, timeInterpolationMethod, ref lowerQuotedTenor, ref upperQuotedTenor);
                                    if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                                    {
                                        return status;
                                    }
                                }
                                else
                                {
                                    return ProcessStatus.PS_UNSUCCESSFUL;
                                }
                            }
                            else
                            {
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                        }
                    }
                    else if (string.Compare(timeInterpolationMethod, "FLAT", true) == 0)//15-06-2010 added for flat interpolation.
                    {
                        // Flat interpolation gets ExpiryDays and the TRDCTR_VB_Matching_DailyVol
                        // setting. The arrays go in without ref, so the callee can fill their
                        // contents but not replace them. No decay-day step runs for this method.
                        status = objDBProvider.FLAT_INTERPOLATION("10dCV", _10dCV_Period_Vol, _10dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "N");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : FLAT_INTERPOLATION for 10DC");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION("25dCV", _25dCV_Period_Vol, _25dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "N");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : FLAT_INTERPOLATION for 25DC");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION("ATM", ATM_Period_Vol, ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "N");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : FLAT_INTERPOLATION for ATM");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION("25dPV", _25dPV_Period_Vol, _25dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "N");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : FLAT_INTERPOLATION for 25DP");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION("10dPV", _10dPV_Period_Vol, _10dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "N");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : FLAT_INTERPOLATION for 10DP");
                            return status;
                        }
                    }
                    else if (string.Compare(timeInterpolationMethod, "1BendLinear", true) == 0)
                    {
                        // Same arguments and failure handling as the flat branch, except for the
                        // last argument, which is "Y" here and "N" there.
                        status = objDBProvider.FLAT_INTERPOLATION_1BendLiner("10dCV", _10dCV_Period_Vol, _10dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "Y");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : 1BendLinear for 10DC");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION_1BendLiner("25dCV", _25dCV_Period_Vol, _25dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "Y");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : 1BendLinear for 25DC");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION_1BendLiner("ATM", ATM_Period_Vol, ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "Y");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : 1BendLinear for ATM");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION_1BendLiner("25dPV", _25dPV_Period_Vol, _25dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "Y");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : 1BendLinear for 25DP");
                            return status;
                        }
                        status = objDBProvider.FLAT_INTERPOLATION_1BendLiner("10dPV", _10dPV_Period_Vol, _10dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, TRDCTR_VB_Matching_DailyVol, "Y");
                        if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                        {
                            oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : 1BendLinear for 10DP");
                            return status;
                        }
                    }
                    else if (string.Compare(timeInterpolationMethod, "T5", true) == 0)
                    {
                        // added for T5 forward volatility interpolation
                        if (lastMatchKnotIndex != -1)
                        {
                            // T5 uses the matching knot directly whenever the first fixing equals
                            // a maturity, even when GetVolsIfTenorQuoted is off. As in the quoted
                            // branch, the write goes to slot expiryDay.
                            if (expiryDay < 0 || expiryDay >= ATM_Final_Period_Vol.Length)
                            {
                                oLogger.LogInformationMessage("Expiry day out of range : " + expiryDay.ToString());
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                            _10dCV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_10DC;
                            _25dCV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_25DC;
                            ATM_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_ATM;
                            _25dPV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_25DP;
                            _10dPV_Final_Period_Vol[expiryDay] = objDBProvider.SVs[lastMatchKnotIndex].VS_10DP;
                        }
                        else
                        {
                            // With no match, lastKnotIndex is the first knot beyond the first
                            // fixing, or the last knot. Raising 0 to 1 keeps it past the first
                            // knot, so a 3-day fixing before a 7-day first knot is interpolated
                            // with index 1. T5_TimeVarianceInterpolation gets only the Final
                            // arrays, so under T5 the Period arrays stay at zero.
                            if (lastKnotIndex <= 0)
                            {
                                lastKnotIndex = 1;
                            }
                            status = objDBProvider.T5_TimeVarianceInterpolation("10dCV", _10dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, lastKnotIndex);
                            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                            {
                                oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : T5_TimeVarianceInterpolation for 10DC");
                                return status;
                            }
                            status = objDBProvider.T5_TimeVarianceInterpolation("25dCV", _25dCV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, lastKnotIndex);
                            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                            {
                                oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : T5_TimeVarianceInterpolation for 25DC");
                                return status;
                            }
                            status = objDBProvider.T5_TimeVarianceInterpolation("ATM", ATM_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, lastKnotIndex);
                            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                            {
                                oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : T5_TimeVarianceInterpolation for ATM");
                                return status;
                            }
                            status = objDBProvider.T5_TimeVarianceInterpolation("25dPV", _25dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, lastKnotIndex);
                            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                            {
                                oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : T5_TimeVarianceInterpolation for 25DP");
                                return status;
                            }
                            status = objDBProvider.T5_TimeVarianceInterpolation("10dPV", _10dPV_Final_Period_Vol, ref expiryDayDefined, ref T5_undefinedExpiry, ExpiryDays, lastKnotIndex);
                            if ((status == ProcessStatus.PS_UNSUCCESSFUL) || (status == ProcessStatus.NEGATIVE_VARIANCE) || (status == ProcessStatus.EXCEED_QUOTED_TENOR))
                            {
                                oLogger.LogInformationMessage("Failed because of : " + status.ToString() + " Function : T5_TimeVarianceInterpolation for 10DP");
                                return status;
                            }
                        }
                    }
                }
                // yVol is allocated outside the outer loop, so at this point it holds the previous
                // pass's last smile, or zeros on the first pass. For ATM-only vol types it is
                // flattened to its ATM entry; the per-fixing branches below refill and flatten it
                // again.
                if (string.Compare(VolType, "ATM", true) == 0 || string.Compare(VolType, "ATM-Cross", true) == 0)//15-06-2010 save just ATM vol and set the other 4 vol to the same ATM vol
                {
                    yVol[0] = yVol[2];
                    yVol[1] = yVol[2];
                    yVol[3] = yVol[2];
                    yVol[4] = yVol[2];
                }
                // Small non-zero seeds, reset each pass. The Extrapolate branch replaces them with
                // extrapolated vols, and the STRIKE branch reads them only for a fixing that is
                // still outside the quoted maturities.
                retVal1 = 0.00001;
                retVal2 = 0.00001;
                retVal3 = 0.00001;
                retVal4 = 0.00001;
                retVal = 0.00001;

                // Per-fixing work: clamp or skip days outside the surface, build the five-point
                // smile, read the vol off it by strike or by delta, derive spreads, then compute
                // premium and Greeks and fill the outputs for position p.
                for (int p = 0; p < countOfFixings; p++)
                {
                    int Fixing_Days_Cnt = (int)Fixing_Days[p];
                    // Handles a fixing before the first or after the last quoted maturity. ZERO
                    // clears the fifteen per-fixing outputs for this p and moves straight to the
                    // next fixing. The daily and period day arrays are then not written for that
                    // fixing.
                    if (Fixing_Days_Cnt > objDBProvider.SVs[expiryDayDefined - 1].VS_Mat || Fixing_Days_Cnt < objDBProvider.SVs[0].VS_Mat || expiryDayDefined == 0)
                    {
                        if (string.Compare(VolToUseForExceedingMaxDbTenor,  "ZERO" , true) == 0)
                        {
                            Output_Mid_Vol_PC[p] = 0;
                            Output_Bid_Vol_PC[p] = 0;
                            Output_Ask_Vol_PC[p] = 0;
                            _10DC[p] = 0;
                            _25DC[p] = 0;
                            Output_ATM_Vol_PC[p] = 0;
                            _25DP[p] = 0;
                            _10DP[p] = 0;
                            Output_Mid_Prem_PC[p] = 0;
                            Output_Bid_Prem_PC[p] = 0;
                            Output_Ask_Prem_PC[p] = 0;
                            Output_Raw_Delta_PC[p] = 0;
                            Output_Market_Delta_PC[p] = 0;
                            Output_Gamma_PC[p] = 0;
                            Output_Vega_PC[p] = 0;
                            continue;
                        }
                        else if (string.Compare(VolToUseForExceedingMaxDbTenor, "QUOTEDVOL" , true) == 0)
                        {
                            // QUOTEDVOL clamps the day to the nearer end maturity. With knots from
                            // 7 to 730 days, a fixing of 900 becomes 730 and one of 2 becomes 7.
                            // Every later lookup for this fixing, including the time used for
                            // pricing, then uses that clamped day.
                            if (Fixing_Days_Cnt > objDBProvider.SVs[expiryDayDefined - 1].VS_Mat)
                            {
                                Fixing_Days_Cnt = System.Convert.ToInt32(objDBProvider.SVs[expiryDayDefined - 1].VS_Mat);
                            } 
                            else
                            {
                                Fixing_Days_Cnt = System.Convert.ToInt32(objDBProvider.SVs[0].VS_Mat);
                            }
                        }
                        else if (string.Compare(VolToUseForExceedingMaxDbTenor, "Extrapolate" , true) == 0)
                        {
                            // Extrapolate works in total variance: each knot's vol squared times
                            // its maturity in days, with at most 100 knots in these buffers. The
                            // value Linear_Interpolation returns at the fixing day is divided by
                            // that day and square-rooted, so a returned 11160 at 90 days gives
                            // sqrt(124), about 11.14, in the knots' percent units. Fixing_Days_Cnt
                            // itself is left unchanged.
                            int cnt = 0;
                            double[] y_10dcV = new double[100];
                            double[] y_25dcV = new double[100];
                            double[] y_ATM = new double[100];
                            double[] y_25dpV = new double[100];
                            double[] y_10dpV = new double[100];
                            double[] x = new double[100];

                            for (cnt = 0; cnt < expiryDayDefined; cnt++)
                            {
                                x[cnt] = objDBProvider.SVs[cnt].VS_Mat;
                                y_10dcV[cnt] = objDBProvider.SVs[cnt].VS_10DC * objDBProvider.SVs[cnt].VS_10DC * x[cnt];
                                y_25dcV[cnt] = objDBProvider.SVs[cnt].VS_25DC * objDBProvider.SVs[cnt].VS_25DC * x[cnt];
                                y_ATM[cnt] = objDBProvider.SVs[cnt].VS_ATM * objDBProvider.SVs[cnt].VS_ATM * x[cnt];
                                y_25dpV[cnt] = objDBProvider.SVs[cnt].VS_25DP * objDBProvider.SVs[cnt].VS_25DP * x[cnt];
                                y_10dpV[cnt] = objDBProvider.SVs[cnt].VS_10DP * objDBProvider.SVs[cnt].VS_10DP * x[cnt];
                            }
                            if (expiryDayDefined == 0)
                            {
                                retVal1 = 0;
                                retVal2 = 0;
                                retVal3 = 0;
                                retVal4 = 0;
                                retVal = 0;
                            }
                            else
                            {
                                retVal1 = System.Math.Sqrt(objNumericalFunctions.Linear_Interpolation(x, y_10dcV, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt) / Fixing_Days_Cnt);
                                retVal2 = System.Math.Sqrt(objNumericalFunctions.Linear_Interpolation(x, y_25dcV, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt) / Fixing_Days_Cnt);
                                retVal3 = System.Math.Sqrt(objNumericalFunctions.Linear_Interpolation(x, y_ATM, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt) / Fixing_Days_Cnt);
                                retVal4 = System.Math.Sqrt(objNumericalFunctions.Linear_Interpolation(x, y_25dpV, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt) / Fixing_Days_Cnt);
                                retVal = System.Math.Sqrt(objNumericalFunctions.Linear_Interpolation(x, y_10dpV, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt) / Fixing_Days_Cnt);
                            }
                        }
                    }
                    // Guards every day-indexed read below. A day outside 0 to 5999, such as a far
                    // Extrapolate fixing, fails the whole call with PS_UNSUCCESSFUL rather than
                    // skipping just this fixing.
                    if (Fixing_Days_Cnt < 0 || Fixing_Days_Cnt >= ATM_Final_Period_Vol.Length)
                    {
                        oLogger.LogInformationMessage("Fixing day out of range : " + Fixing_Days_Cnt.ToString());
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }
                    bool bisectionForStrikeEnabled = false;
                    string deltaInterpolationMethod = "";
                    string deltaInterpolationMethodFromConfig = "";
                    string method = "";
                    string interpolationMethod = "";
                    if (string.Compare(SDFlag, "STRIKE", true) == 0)
                    {
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("TSDFlag is : STRIKE");
                        }
                        // A day still outside the quoted maturities can only reach this point
                        // under the Extrapolate policy, and then the smile uses the extrapolated
                        // vols. Otherwise it is read from the Final arrays at the fixing day. Both
                        // sources are in percent and are divided by 100; D_ATMVol keeps the ATM
                        // entry for the solver and the premium step.
                        if (Fixing_Days_Cnt > objDBProvider.SVs[expiryDayDefined - 1].VS_Mat || Fixing_Days_Cnt < objDBProvider.SVs[0].VS_Mat)
                        {
                            yVol[0] = retVal1 / 100;
                            yVol[1] = retVal2 / 100;
                            yVol[2] = retVal3 / 100;
                            D_ATMVol = retVal3 / 100;
                            yVol[3] = retVal4 / 100; ;
                            yVol[4] = retVal / 100; ;
                        }
                        else
                        {
                            yVol[0] = _10dCV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[1] = _25dCV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[2] = ATM_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            D_ATMVol = ATM_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[3] = _25dPV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[4] = _10dPV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                        }
                        if (string.Compare(VolType, "ATM", true) == 0 || string.Compare(VolType, "ATM-Cross", true) == 0)
                        {
                            yVol[0] = yVol[2];
                            yVol[1] = yVol[2];
                            yVol[3] = yVol[2];
                            yVol[4] = yVol[2];
                        }
                        // solve01 and iteration are passed with the smile to the strike solvers
                        // below. xDelta fixes the five delta knots at 0.10, 0.25, 0.50, 0.75 and
                        // 0.90, in line with yVol's order.
                        double solve01 = 0.00000001;
                        int iteration = 5;
                        xDelta[0] = 0.10;
                        xDelta[1] = 0.25;
                        xDelta[2] = 0.50;
                        xDelta[3] = 0.75;
                        xDelta[4] = 0.90;
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("time axis interpolation Completed and before Delta axis interpolation Vols are ");
                            oLogger.LogInformationMessage(" Y[0] : " + yVol[0].ToString());
                            oLogger.LogInformationMessage(" Y[1] : " + yVol[1].ToString());
                            oLogger.LogInformationMessage(" Y[2] : " + yVol[2].ToString());
                            oLogger.LogInformationMessage(" Y[3] : " + yVol[3].ToString());
                            oLogger.LogInformationMessage(" Y[4] : " + yVol[4].ToString());
                        }

                        // Resolving the delta-axis method: the name from
                        // FetchDeltaAxisInterpolationMethod is kept if it is non-empty or the call
                        // returned 1. Otherwise getDeltaAxisInterpolationMethod is tried. If that
                        // leaves an empty name or returns -1, the entity's
                        // DeltaInterpolationMethod setting is used, defaulting to CUBICSPLINE.
                        retValue = objDBProvider.FetchDeltaAxisInterpolationMethod(LogFile, CcyPair, TSDFlag, ref deltaInterpolationMethod);

                        if (deltaInterpolationMethod != "" || retValue == 1)
                        {
                            if (Debug_ini)
                            {
                                oLogger.LogInformationMessage("FetchDeltaAxisInterpolationMethod Delat axis interpolation Method : deltaAxisInterpolationMethod");
                            }
                        }
                        else
                        {
                            deltaInterpolationMethodFromConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DeltaInterpolationMethod", (long)entityID, "");
                            if (deltaInterpolationMethodFromConfig == "")
                            {
                                deltaInterpolationMethodFromConfig = "CUBICSPLINE";
                            }
                            if (Debug_ini)
                            {
                                oLogger.LogInformationMessage("Config od Delta axis interpolation Value is :  " + deltaInterpolationMethodFromConfig.ToString());
                            }
                            retValue = objDBProvider.getDeltaAxisInterpolationMethod(LogFile, CcyPair, TSDFlag, ref deltaInterpolationMethod);
                            if (string.Compare(deltaInterpolationMethod, "", true) == 0 || (retValue == -1))
                            {
                                deltaInterpolationMethod = deltaInterpolationMethodFromConfig;
                            }
                        }
                        // Added for Delta axis interpolaition method choosing

                        method = timeInterpolationMethod;
                        // The time-axis method is parked in method, and timeInterpolationMethod
                        // carries the delta-axis method for now. The solvers below take the delta
                        // method in that argument and the time method in method. It is restored
                        // after the solve; on an exception the method returns, so no restore is
                        // needed.
                        timeInterpolationMethod = deltaInterpolationMethod;
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("timeInterpolation Method : " + method.ToString());
                            oLogger.LogInformationMessage("deltaAxisInterpolation Method : " + deltaInterpolationMethod.ToString());
                        }

                        //Added for Extrapolate Linearily
                        bool LinearlyExtrapolationEnabled = false;
                        string LinearlyExtrapolationValue = "";

                        // Read from the global configuration for each fixing. Empty counts as "N",
                        // and only "Y" or "YES" turns on linear extrapolation across the delta
                        // axis for the solvers.
                        LinearlyExtrapolationValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExtrapolateLinearlyOnDelta", 0L, "");
                        if (string.Compare(LinearlyExtrapolationValue, "", true) == 0)
                        {
                            LinearlyExtrapolationValue = "N";
                        }
                        if (string.Compare(LinearlyExtrapolationValue, "Y", true) == 0 || string.Compare(LinearlyExtrapolationValue, "YES", true) == 0)
                        {
                            LinearlyExtrapolationEnabled = true;
                        } 
                        else
                        {
                            LinearlyExtrapolationEnabled = false;
                        }

                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("Extrapolate Linearly On Delta : " + LinearlyExtrapolationValue.ToString());
                        }
                        // read config value for bisection for strike
                        retValue = objDBProvider.readConfigForBisectionForStrike(AP_User, ref bisectionForStrikeEnabled);
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("UseBisectionForStrike : " + bisectionForStrikeEnabled.ToString());
                        }
                        // T5 passes a reference ATM vol from the surface. When the first fixing
                        // matches a knot, it is that knot's ATM; otherwise it is the knot just
                        // before lastKnotIndex. In the 7/30/60 example, a first fixing of 45 uses
                        // the 30-day ATM. The value is divided by 100 into decimals and stays 0
                        // only when neither index applies.
                        if (string.Compare(method, "T5", true) == 0)
                        {
                            double lastkNotATMVol = 0;
                            if (lastKnotIndex > 0 && lastMatchKnotIndex == -1)
                            {
                                lastkNotATMVol = objDBProvider.SVs[lastKnotIndex -1].VS_ATM / 100;
                            }
                            else if (lastMatchKnotIndex != -1)
                            {
                                lastkNotATMVol = objDBProvider.SVs[lastMatchKnotIndex].VS_ATM / 100;
                            }
                            try
                            {
                                // Any exception from the T5 solver is logged and ends the call
                                // with PS_UNSUCCESSFUL. The solved delta comes back by ref in
                                // retValue1 and is kept in deltaBY for the premium step.
                                Output_Mid_Vol_PC[p] = objDBProvider.PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA_T5(
                                        SDValue[p], S,
                                        IR1[p] / 100, IR2[p] / 100,
                                        Fixing_Days_Cnt, lastkNotATMVol, ref retValue1, Basis,
                                        Basis2, ref xDelta, ref yVol, ref iteration, CPFlag, timeInterpolationMethod,
                                        solve01, TSDFlag, CcyPair, ref inputForward_Days,
                                        UseSimpleFwdsInVolquery, bisectionForStrikeEnabled, method, VolqueryMethodType);
                                deltaBY = retValue1;
                                if (Debug_ini)
                                {
                                    oLogger.LogInformationMessage("Output_Mid_Vol_PC : " + Output_Mid_Vol_PC[p].ToString());
                                    oLogger.LogInformationMessage("delta Calculated from delta axis interpolation : " + deltaBY.ToString());
                                }
                            } 
                            catch (Exception)
                            {
                                oLogger.LogInformationMessage("Error occur while caluclating Delta axis interpolation  : ");
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                        } else
                        {
                            try
                            {
                                string convergenceError = "";
                                string oldMethodToUseValue = "";
                                string deltaAxisColumnName = "";
                                // These two per-pair lookups choose the solver. A setting of "NO"
                                // or "N", or a delta-axis column of ParametricSpline, selects the
                                // NEWMETHOD variant, which takes the smile arrays by value plus an
                                // extra "Strike" argument. Anything else selects the by-ref
                                // variant. Either result is treated as a decimal vol and scaled by
                                // 100 later.
                                oldMethodToUseValue = objDBProvider.ReadMethodToUSeForDeltaAxis(CcyPair);

                                deltaAxisColumnName = objDBProvider.getDeltaAxisInterpolationColumn(CcyPair);

                                if (Debug_ini)
                                {
                                    oLogger.LogInformationMessage("Old Method to USE for Delta axis interploation : " + oldMethodToUseValue.ToString());
                                }
                                if ((String.Compare(oldMethodToUseValue, "NO", true) == 0) || (String.Compare(oldMethodToUseValue, "N", true) == 0) || (String.Compare(deltaAxisColumnName.ToUpper().Trim(), "ParametricSpline".ToUpper().Trim(), true) == 0))
                                {
                                    Output_Mid_Vol_PC[p] = objDBProvider.PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA_NEWMETHOD(
                                     SDValue[p], S,
                                     IR1[p] / 100, IR2[p] / 100,
                                     Fixing_Days_Cnt, D_ATMVol, ref retValue1,
                                     Basis, Basis2, xDelta, yVol,
                                     iteration, CPFlag, timeInterpolationMethod,
                                     solve01, TSDFlag, CcyPair, inputForward_Days, UseSimpleFwdsInVolquery,
                                     UseCompoundedIR,LinearlyExtrapolationEnabled, bisectionForStrikeEnabled , method, convergenceError, VolqueryMethodType, "Strike");
                                }
                                else
                                {
                                    Output_Mid_Vol_PC[p] = objDBProvider.PELRORIO_GETVOLATILITY_USINGSTRIKE_AND_DELTA(
                                    SDValue[p], S,
                                    IR1[p] / 100, IR2[p] / 100,
                                    Fixing_Days_Cnt, D_ATMVol, ref retValue1,
                                    Basis, Basis2, ref xDelta, ref yVol,
                                    ref iteration, CPFlag, timeInterpolationMethod,
                                    solve01, TSDFlag, CcyPair, ref inputForward_Days, UseSimpleFwdsInVolquery,
                                    UseCompoundedIR,LinearlyExtrapolationEnabled , bisectionForStrikeEnabled , method, convergenceError, VolqueryMethodType);
                                }
                                deltaBY = retValue1;
                                if (Debug_ini)
                                {
                                    oLogger.LogInformationMessage("Output_Mid_Vol_PC : " + Output_Mid_Vol_PC[p].ToString());
                                    oLogger.LogInformationMessage("delta Calculated from delta axis interpolation : " + deltaBY.ToString());
                                }
                                if (string.Compare(convergenceError, "Y", true) == 0)
                                {
                                    oLogger.LogErrorMessage("Convergence Error in getDeltaVolSmile");
                                    return ProcessStatus.CONVERGENCE_FAILURE;
                                }
                            }
                            catch (Exception)
                            {
                                // Any exception from either non-T5 solver ends the whole call with
                                // PS_UNSUCCESSFUL, without a log entry.
                                return ProcessStatus.PS_UNSUCCESSFUL;
                            }
                        }
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("Final Mid Vol " + Output_Mid_Vol_PC[p].ToString());
                        }
                        // Restores the time-axis method so later fixings and the second TWOWAY
                        // pass start from it. The convention lookup further down may still replace
                        // it.
                        timeInterpolationMethod = method;
                    }
                    else if (string.Compare(SDFlag, "DELTA", true) == 0)
                    {
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("TSDFlag is : Delta ");
                        }
                        double dDelta;
                        // SDValue holds the delta in percent, so 25 becomes 0.25. The method names
                        // and the bisection flag are reset for each fixing because the smile
                        // builder below fills them by ref.
                        dDelta = SDValue[p] / 100;
                        interpolationMethod = "";
                        method = "";
                        deltaInterpolationMethod = "";
                        bisectionForStrikeEnabled = false;

                        retValue = objDBProvider.readConfigForBisectionForStrike(AP_User, ref bisectionForStrikeEnabled);

                        // For calls the smile is stored in reverse, with the 10D put first and the
                        // 10D call last; puts keep the STRIKE-path order. This path reads the
                        // Final arrays at the fixing day in every case, and the extrapolated vols
                        // are used only by the STRIKE path.
                        if (string.Compare(CPFlag, "CALL", true) == 0 || string.Compare(CPFlag, "C", true) == 0)
                        {
                            yVol[4] = _10dCV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[3] = _25dCV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[2] = ATM_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            D_ATMVol = ATM_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[1] = _25dPV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[0] = _10dPV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                        }
                        else
                        {
                            yVol[0] = _10dCV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[1] = _25dCV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[2] = ATM_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            D_ATMVol = ATM_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[3] = _25dPV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                            yVol[4] = _10dPV_Final_Period_Vol[Fixing_Days_Cnt] / 100;
                        }
                        if (string.Compare(VolType, "ATM", true) == 0 || string.Compare(VolType, "ATM-Cross", true) == 0)
                        {
                            yVol[0] = yVol[2];
                            yVol[1] = yVol[2];
                            yVol[3] = yVol[2];
                            yVol[4] = yVol[2];
                        }
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("time axis interpolation Completed and before Delta axis interpolation Vols are ");
                            oLogger.LogInformationMessage(" Y[0] : " + yVol[0].ToString());
                            oLogger.LogInformationMessage(" Y[1] : " + yVol[1].ToString());
                            oLogger.LogInformationMessage(" Y[2] : " + yVol[2].ToString());
                            oLogger.LogInformationMessage(" Y[3] : " + yVol[3].ToString());
                            oLogger.LogInformationMessage(" Y[4] : " + yVol[4].ToString());
                        }

                        // getDeltaVolSmile_bucketted rebuilds xDelta and yVol by ref, using the
                        // first fixing's rates IR1[0] and IR2[0] for every p. With simple forwards
                        // ("Y"/"YES"), the day count is rescaled by 365 / Basis and "Y" is passed,
                        // so 90 days with Basis 360 gives 91.25. Otherwise raw days and "N" are
                        // passed.
                        if (string.Compare(UseSimpleFwdsInVolquery, "YES", true) == 0 || string.Compare(UseSimpleFwdsInVolquery, "Y", true) == 0)
                        {
                            retValue = objDBProvider.getDeltaVolSmile_bucketted(ref xDelta, ref yVol, CPFlag, TSDFlag, CcyPair, ref method, ref deltaInterpolationMethod, ref interpolationMethod, S, IR1[0] / 100, IR2[0] / 100, Fixing_Days_Cnt * 365 / Basis, "Y", Basis, Basis2, bisectionForStrikeEnabled);
                        }
                        else
                        {
                            retValue = objDBProvider.getDeltaVolSmile_bucketted(ref xDelta, ref yVol, CPFlag, TSDFlag, CcyPair, ref method, ref deltaInterpolationMethod, ref interpolationMethod, S, IR1[0] / 100, IR2[0] / 100, Fixing_Days_Cnt, "N", Basis, Basis2, bisectionForStrikeEnabled);
                        }

                        // Two return codes are handled: -1 ends the call with PS_UNSUCCESSFUL and
                        // -2 with CONVERGENCE_FAILURE. Any other value goes on to read the vol off
                        // the smile.
                        if (retValue == -1)
                        {
                            oLogger.LogInformationMessage("Division by zero when generating vol-delta smile");
                            return ProcessStatus.PS_UNSUCCESSFUL;
                        }

                        if (retValue == -2)
                        {
                            oLogger.LogInformationMessage("Convergence Error in getDeltaVolSmile");
                            return ProcessStatus.CONVERGENCE_FAILURE;
                        }

                        int iteration = 5;

                        // The mid vol is read off the rebuilt five-point smile with a cubic spline
                        // at dDelta. The result is in decimals, like the yVol entries.
                        Output_Mid_Vol_PC[p] = objNumericalFunctions.CubicSpline(xDelta, yVol, iteration, dDelta);

                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("_10dCV_Final_Period_Vol" + yVol[0].ToString());
                            oLogger.LogInformationMessage("25dCV_Final_Period_Vol" + yVol[1].ToString());
                            oLogger.LogInformationMessage("ATM_Final_Period_Vol" + yVol[2].ToString());
                            oLogger.LogInformationMessage("_25dPV_Final_Period_Vol" + yVol[3].ToString());
                            oLogger.LogInformationMessage("_10dPV_Final_Period_Vol" + yVol[4].ToString());
                            oLogger.LogInformationMessage("Output_Mid_Vol_PC " + Output_Mid_Vol_PC[p].ToString());
                        }
                    }
                    // The spreads start at 0 and are filled only in DEFAULT mode. In TWOWAY mode
                    // the bid and ask come from the two separate passes instead.
                    int index1 = 0;
                    double spreadOutBid = 0;
                    double spreadOutAsk = 0;

                    if (Debug_ini)
                    {
                        oLogger.LogErrorMessage("BidAsk_ATMVol_Spread" + BidAsk_ATMVol_Spread);
                        oLogger.LogErrorMessage("csAsk_Spread " + spreadOutAsk.ToString());
                        oLogger.LogErrorMessage("csBid_Spread" + spreadOutBid.ToString());
                    }
                    if (string.Compare(BidAsk_ATMVol_Spread, "DEFAULT", true) == 0)
                    {
                        double[] xMat = new double[expiryDayDefined + 3];
                        // If the first knot marks two-way spreads, the bid and ask spreads are
                        // each interpolated linearly over the knots at the fixing day. Otherwise
                        // VS_Misc1 is interpolated and split evenly: a value of 0.4 gives 0.2 on
                        // each side, and dividing by 100 makes both 0.002. xMat has three spare
                        // slots beyond the knot count.
                        if (string.Compare("TWOWAY", objDBProvider.SVs[0].VS_PSUse, true) == 0)
                        {
                            double[] yBid = new double[expiryDayDefined + 3];
                            double[] yAsk = new double[expiryDayDefined + 3];

                            for (index1 = 0; index1 <= expiryDayDefined - 1; index1++)
                            {
                                xMat[index1] = (double)objDBProvider.SVs[index1].VS_Mat;
                                yBid[index1] = (double)objDBProvider.SVs[index1].VS_PSBid;
                                yAsk[index1] = (double)objDBProvider.SVs[index1].VS_PSAsk;
                            }
                            spreadOutBid = objNumericalFunctions.Linear_Interpolation(xMat, yBid, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt);
                            spreadOutAsk = objNumericalFunctions.Linear_Interpolation(xMat, yAsk, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt);
                            spreadOutBid /= 100;
                            spreadOutAsk /= 100;
                        }
                        else
                        {
                            double csSpread = 0;
                            double[] ySpread;
                            ySpread = new double[expiryDayDefined + 3];
                            for (index1 = 0; index1 <= expiryDayDefined - 1; index1++)
                            {
                                xMat[index1] = objDBProvider.SVs[index1].VS_Mat;
                                ySpread[index1] = objNumericalFunctions.GetDoubleValue(objDBProvider.SVs[index1].VS_Misc1);
                                if (Debug_ini)
                                {
                                    oLogger.LogErrorMessage("xMat " + xMat[index1].ToString());
                                    oLogger.LogErrorMessage("ySpread " + ySpread[index1].ToString());
                                }
                            }
                            csSpread = objNumericalFunctions.Linear_Interpolation(xMat, ySpread, expiryDayDefined, expiryDayDefined, Fixing_Days_Cnt);
                            if (Debug_ini)
                            {
                                oLogger.LogErrorMessage("csSpread " + csSpread.ToString());
                            }
                            spreadOutBid = csSpread / 2;

                            spreadOutAsk = csSpread / 2;
                            spreadOutBid /= 100;
                            spreadOutAsk /= 100;
                            if (Debug_ini)
                            {
                                oLogger.LogErrorMessage("csAsk_Spread " + spreadOutAsk.ToString());
                                oLogger.LogErrorMessage("csBid_Spread" + spreadOutBid.ToString());
                            }
                        }
                    }

                    // Copies the day curves to the daily and period outputs for days 0 through the
                    // last quoted maturity, so those outputs must be at least that long plus one.
                    // Days before the first maturity minus one are zeroed: with a first knot at 7
                    // days, days 0 to 5 are 0 and day 6 onward is copied. This repeats for each
                    // fixing.
                    for (int decayLoopCount = 0; decayLoopCount <= objDBProvider.SVs[expiryDayDefined - 1].VS_Mat; decayLoopCount++)
                    {
                        if (((decayLoopCount + 1) >= objDBProvider.SVs[0].VS_Mat))
                        {
                            // An 'N' at ActivateFlag[12] skips all of these outputs. The check
                            // sits in both branches, so the loop breaks out at day 0.
                            if ('N' == ActivateFlag[12])//do not populate time Adjusted Values
                            {
                                break;
                            }
                            Output_DailyVol_10D_Put[decayLoopCount] = _10dPV_Period_Vol[decayLoopCount];
                            Output_DailyVol_25D_Put[decayLoopCount] = _25dPV_Period_Vol[decayLoopCount];
                            Output_DailyVol_ATM[decayLoopCount] = ATM_Period_Vol[decayLoopCount];
                            Output_DailyVol_25D_Call[decayLoopCount] = _25dCV_Period_Vol[decayLoopCount];
                            Output_DailyVol_10D_Call[decayLoopCount] = _10dCV_Period_Vol[decayLoopCount];
                            Output_PeriodVol_10D_Put[decayLoopCount] = _10dPV_Final_Period_Vol[decayLoopCount];
                            Output_PeriodVol_25D_Put[decayLoopCount] = _25dPV_Final_Period_Vol[decayLoopCount];
                            Output_PeriodVol_ATM[decayLoopCount] = ATM_Final_Period_Vol[decayLoopCount];
                            Output_PeriodVol_25D_Call[decayLoopCount] = _25dCV_Final_Period_Vol[decayLoopCount];
                            Output_PeriodVol_10D_Call[decayLoopCount] = _10dCV_Final_Period_Vol[decayLoopCount];
                        }
                        else
                        {
                            if ('N' == ActivateFlag[12])//do not populate time Adjusted Values
                            {
                                break;
                            }
                            Output_DailyVol_10D_Put[decayLoopCount] = 0;
                            Output_DailyVol_25D_Put[decayLoopCount] = 0;
                            Output_DailyVol_ATM[decayLoopCount] = 0;
                            Output_DailyVol_25D_Call[decayLoopCount] = 0;
                            Output_DailyVol_10D_Call[decayLoopCount] = 0;
                            Output_PeriodVol_10D_Put[decayLoopCount] = 0;
                            Output_PeriodVol_25D_Put[decayLoopCount] = 0;
                            Output_PeriodVol_ATM[decayLoopCount] = 0;
                            Output_PeriodVol_25D_Call[decayLoopCount] = 0;
                            Output_PeriodVol_10D_Call[decayLoopCount] = 0;
                        }
                    }
                    // Call the function for prem,strike,raw delta, mkrt delta gamma vega
                    if (string.Compare(Delta_Ccy, "", true) == 0)
                    {
                        // An empty Delta_Ccy takes the first knot's delta currency. Because the
                        // parameter itself is reassigned, later fixings and passes keep that
                        // value.
                        Delta_Ccy = objDBProvider.SVs[0].VS_DeltaCcy;
                    }
                    double time;
                    // Time in years on a fixed 365-day basis, so 73 days gives 0.2. Basis is not
                    // applied here.
                    time = ((double)Fixing_Days_Cnt) / 365;
                    string mainDomesticCcyShortName;
                    string mainForeignCcyShortName;
                    string convType;
                    mainDomesticCcyShortName = "";
                    mainForeignCcyShortName = "";
                    convType = "";
                    interpolationMethod = "";

                    // Fills the domestic and foreign currency short names and the convention type
                    // for the pair at this fixing day. A LINEAR, CUBICSPLINE or POLYNOMIAL method
                    // returned here replaces timeInterpolationMethod for the premium call and
                    // stays in place for later fixings and the next pass.
                    retValue = objDBProvider.getConventionTypes_bucketted(CcyPair, TSDFlag, ref mainDomesticCcyShortName, ref mainForeignCcyShortName, ref convType, Fixing_Days_Cnt, ref interpolationMethod);

                    if (string.Compare(interpolationMethod, "LINEAR", true) == 0 || string.Compare(interpolationMethod, "CUBICSPLINE", true) == 0 || string.Compare(interpolationMethod, "POLYNOMIAL", true) == 0)
                    {
                        timeInterpolationMethod = interpolationMethod;
                    }
                    string omega = "";
                    // Any CPFlag other than "C" or "CALL" is priced as a put.
                    if (string.Compare(CPFlag, "C", true) == 0 || string.Compare(CPFlag, "CALL", true) == 0)
                    {
                        omega = "C";
                    } 
                    else
                    {
                        omega = "P";
                    }

                    objDBProvider.GeneralDelta(mainDomesticCcyShortName, mainForeignCcyShortName, omega, S, SDValue[p], time, IR1[p] / 100, IR2[p] / 100, Output_Mid_Vol_PC[p]);

                    bisectionForStrikeEnabled = false;
                    // Read again from AP_User's configuration right before the premium call, so
                    // that call gets the current setting whichever branch ran above.
                    retValue = objDBProvider.readConfigForBisectionForStrike(AP_User, ref bisectionForStrikeEnabled);

                    // get the vol and returns the prem, strike, raw delta, market delta, gamma, vega, premiumCcyPosition and DeltaCcyPosition
                    VolPremGreek volPremGreek = objDBProvider.PELRORIO_GETVOLATILITY_PREMIUM_GREEKS(TSDFlag, CcyPair, Prem_Ccy, Delta_Ccy, CPFlag, CBSFlag, SDFlag, SDValue[p], S, Fixing_Days_Cnt, IR1[p] / 100, IR2[p] / 100, Basis, ref D_ATMVol, ref Output_Mid_Vol_PC[p], ref deltaBY, ref spreadOutBid, ref spreadOutAsk, ref PremiumCcyPosition, ref DeltaCcyPosition, timeInterpolationMethod, ActivateFlag, ref inputForward_Days, UseSimpleFwdsInVolquery, VolqueryMethodType, mainDomesticCcyShortName, mainForeignCcyShortName, bisectionForStrikeEnabled);
                    // The premium call above takes D_ATMVol, the mid vol, deltaBY and both spreads
                    // by ref, so from here on the code uses the values it leaves. The raw delta
                    // output is the absolute value scaled by 100, so -0.3 becomes 30.
                    retValue1 = System.Math.Abs(deltaBY);

                    // ActivateFlag positions 0 and 1 switch the ATM vol and the four wing vols.
                    // The wings come straight from the Final arrays, already in percent, while
                    // D_ATMVol is in decimals and is scaled by 100.
                    if ('Y' == ActivateFlag[0])//ATM vol
                    {
                        Output_ATM_Vol_PC[p] = D_ATMVol * 100;
                    }

                    if ('Y' == ActivateFlag[1])
                    {
                        _10DC[p] = _10dCV_Final_Period_Vol[Fixing_Days_Cnt];
                        _25DC[p] = _25dCV_Final_Period_Vol[Fixing_Days_Cnt];
                        _10DP[p] = _10dPV_Final_Period_Vol[Fixing_Days_Cnt];
                        _25DP[p] = _25dPV_Final_Period_Vol[Fixing_Days_Cnt];
                    }

                    // In TWOWAY mode the mid output is zeroed and each pass fills only its own
                    // side, pass 0 the bid and pass 1 the ask, so both are set only after both
                    // passes. Otherwise the decimal mid vol is scaled to percent, and bid and ask
                    // come from volPremGreek.
                    if (string.Compare(BidAsk_ATMVol_Spread, "TWOWAY", true) == 0)
                    {
                        Output_Mid_Vol_PC[p] = 0;
                        if (loopCount == 0)
                        {
                            Output_Bid_Vol_PC[p] = volPremGreek.Bid_Vol * 100;
                        }
                        else
                        {
                            Output_Ask_Vol_PC[p] = volPremGreek.Ask_Vol * 100;
                        }
                    }
                    else
                    {
                        Output_Mid_Vol_PC[p] = Output_Mid_Vol_PC[p] * 100;
                        Output_Bid_Vol_PC[p] = volPremGreek.Bid_Vol * 100;
                        Output_Ask_Vol_PC[p] = volPremGreek.Ask_Vol * 100;
                    }
                    if (SDFlag == "DELTA")
                    {
                        // With SDFlag exactly "DELTA", the strike returned by the premium call
                        // replaces the input delta in SDValue[p], so the caller gets the strike
                        // back in the same array.
                        SDValue[p] = volPremGreek.Strike;
                    }
                    // ActivateFlag positions 5 to 11 each switch one output. Premiums and market
                    // delta are scaled by 100, while gamma and vega are copied unscaled. An output
                    // whose flag is not 'Y' keeps what the caller passed in.
                    if ('Y' == ActivateFlag[5])
                    {
                        Output_Mid_Prem_PC[p] = volPremGreek.Mid_Premium * 100;
                    }
                    if ('Y' == ActivateFlag[6])
                    {
                        Output_Bid_Prem_PC[p] = volPremGreek.Bid_Premium * 100;
                    }
                    if ('Y' == ActivateFlag[7])
                    {
                        Output_Ask_Prem_PC[p] = volPremGreek.Ask_Premium * 100;
                    }
                    if ('Y' == ActivateFlag[8])
                    {
                        Output_Raw_Delta_PC[p] = retValue1 * 100;
                    }
                    if ('Y' == ActivateFlag[9])
                    {
                        Output_Market_Delta_PC[p] = volPremGreek.Market_Delta * 100;
                    }
                    if ('Y' == ActivateFlag[10])
                    {
                        Output_Gamma_PC[p] = volPremGreek.g;
                    }
                    if ('Y' == ActivateFlag[11])
                    {
                        Output_Vega_PC[p] = volPremGreek.v;
                    }
                    // Cross vol types round with the cross-vol decimals and all others with the
                    // mid-vol decimals, each only when its key is configured. With 6 decimals,
                    // 10.1234567 becomes 10.123457. Math.Round rounds exact midpoints to even by
                    // default.
                    if (string.Compare(VolType, "SMILE-Cross", true)== 0 || string.Compare(VolType, "ATM-Cross" ,true) == 0)
                    {
                        if (roundCrossVol)
                        {
                            Output_Mid_Vol_PC[p] = System.Math.Round(Output_Mid_Vol_PC[p], roundCrossVolDecimals);
                            Output_Bid_Vol_PC[p] = System.Math.Round(Output_Bid_Vol_PC[p], roundCrossVolDecimals);
                            Output_Ask_Vol_PC[p] = System.Math.Round(Output_Ask_Vol_PC[p], roundCrossVolDecimals);
                        }
                    } 
                    else if (roundMidVol)
                    {
                        Output_Mid_Vol_PC[p] = System.Math.Round(Output_Mid_Vol_PC[p], roundMidVolDecimals);
                        Output_Bid_Vol_PC[p] = System.Math.Round(Output_Bid_Vol_PC[p], roundMidVolDecimals);
                        Output_Ask_Vol_PC[p] = System.Math.Round(Output_Ask_Vol_PC[p], roundMidVolDecimals);
                    }
                    if (Debug_ini)
                    {
                        // Logs slot 0 of every output array, followed by the current fixing's
                        // three vols.
                        oLogger.LogInformationMessage(" Output_Bid_Vol_PC " + Output_Bid_Vol_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Mid_Vol_PC " + Output_Mid_Vol_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Ask_Vol_PC " + Output_Ask_Vol_PC[0].ToString());
                        oLogger.LogInformationMessage(" IR1 " + IR1[0].ToString());
                        oLogger.LogInformationMessage(" IR2 " + IR2[0].ToString());
                        oLogger.LogInformationMessage(" Output_DailyVol_10D_Put " + Output_DailyVol_10D_Put[0].ToString());
                        oLogger.LogInformationMessage(" Output_DailyVol_25D_Put " + Output_DailyVol_25D_Put[0].ToString());
                        oLogger.LogInformationMessage(" Output_DailyVol_ATM " + Output_DailyVol_ATM[0].ToString());
                        oLogger.LogInformationMessage(" Output_DailyVol_25D_Call " + Output_DailyVol_25D_Call[0].ToString());
                        oLogger.LogInformationMessage(" Output_DailyVol_10D_Call " + Output_DailyVol_10D_Call[0].ToString());
                        oLogger.LogInformationMessage(" Output_PeriodVol_10D_Put " + Output_PeriodVol_10D_Put[0].ToString());
                        oLogger.LogInformationMessage(" Output_PeriodVol_25D_Put " + Output_PeriodVol_25D_Put[0].ToString());
                        oLogger.LogInformationMessage(" Output_PeriodVol_ATM " + Output_PeriodVol_ATM[0].ToString());
                        oLogger.LogInformationMessage(" Output_PeriodVol_25D_Call " + Output_PeriodVol_25D_Call[0].ToString());
                        oLogger.LogInformationMessage(" Output_PeriodVol_10D_Call " + Output_PeriodVol_10D_Call[0].ToString());
                        oLogger.LogInformationMessage(" Output_Mid_Prem_PC " + Output_Mid_Prem_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Bid_Prem_PC " + Output_Bid_Prem_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Ask_Prem_PC " + Output_Ask_Prem_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Raw_Delta_PC " + Output_Raw_Delta_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Market_Delta_PC " + Output_Market_Delta_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Gamma_PC " + Output_Gamma_PC[0].ToString());
                        oLogger.LogInformationMessage(" Output_Vega_PC " + Output_Vega_PC[0].ToString());
                        oLogger.LogInformationMessage("Mid_Volatility_returned " + Output_Mid_Vol_PC[p].ToString());
                        oLogger.LogInformationMessage("Bid_Volatility_returned " + Output_Bid_Vol_PC[p].ToString());
                        oLogger.LogInformationMessage("Ask_Volatility_returned " + Output_Ask_Vol_PC[p].ToString());
                    }
                }
            }
            // Returns the status left by the last database or interpolation call that ran. This
            // can be a non-fatal code from one of those calls rather than PS_SUCCESSFUL.
            return status;
        }

        /// <summary>
        /// Returns false as soon as a non-null array is shorter than count; null arrays are
        /// skipped. For example, count 3 with array lengths 5 and 2 gives false. A count of zero or
        /// less passes every array, and the fixing loop then does not run.
        /// </summary>
        private static bool CoversFixings(int count, params double[][] arrays)
        {
            foreach (double[] values in arrays)
            {
                if (values != null && values.Length < count)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
