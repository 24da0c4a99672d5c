/*
 * Runs the service's option-pricing and yield operations. Each public operation takes a request
 * contract, builds its response and passes the numbers to a helper engine: AdditionalFunctions,
 * BacksolveFunctions, or the barrier, Heston, FXFP, accumulator or collar pricers. It then copies
 * the helper's outputs back into the response. Most entries first call LoggerInitialise, which
 * stores a new Logger in the shared oLogger field; some then run a Validate* step, and all set
 * RequestStatus from a private worker's bool, while their try/catch blocks rewrap failures as
 * PelroRioServiceException. Workers build their helper on the current oLogger and drop it in
 * finally, and barrier and collar pricing store a settlement-day offset in the shared
 * Global_todToSpotDays field just before calling their engine. ConnectionTest requests get
 * placeholder values instead of engine prices, and string wrappers near the end convert text
 * inputs and feed them to the same entries.
 */
using System;
using PelroRio.DataContracts.Maths;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.ScheduleGeneration;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Implements IPelroRioMath. Its fields are shared by every call on one instance: entries
    /// reassign oLogger and the helper fields instead of passing them along, so a helper always
    /// receives whichever logger the most recent LoggerInitialise stored.
    /// </summary>
    public class PelroRioMath : IPelroRioMath
    {
        /// <summary>
        /// Set by LoggerInitialise and handed to each helper constructed afterwards. CalPremium and
        /// CalYield do not initialise it first, so their helpers get the logger left by an earlier
        /// call on this instance, or null if no call has set one yet.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Created at the start of a calculation worker and normally set back to null in that
        /// worker's finally block, so a fresh instance is built for every calculation.
        /// </summary>
        AdditionalFunctions objAdditionalFunctions;
        /// <summary>
        /// Replaced with a new BacksolveFunctions by the strike backsolve worker and by
        /// BacksolveForStrikeUsingIterations before each solve.
        /// </summary>
        BacksolveFunctions objBacksolveFunctions;
        #region Public Functions
        /// <summary>
        /// Settlement-day offset passed to the barrier and collar engines. Each of those workers
        /// overwrites it before use: with TodToSpotDays from the request when the entity setting
        /// CalAdjustedSpotRateForMismatchSettlementDate is Y or YES, otherwise with 0.
        /// </summary>
        public double Global_todToSpotDays = 0;
        public string strTok1 = new string(new char[50]);
        public string strTok2 = new string(new char[50]);
        /// <summary>
        /// This Method is used to  calculate premium,enhanced yield and total yield for spot 
        /// contract
        /// </summary>
        public CalPremiumAndEnhancedYieldResponse CalPremiumAndEnhancedYield(CalPremiumAndEnhancedYieldRequest objCalPremiumYieldRequest)
        {
            try
            {
                // Replaces oLogger with one named for this operation and the request's EntityID;
                // the worker constructs AdditionalFunctions with this logger, so this call has to
                // come first.
                oLogger = LoggerInitialise(objCalPremiumYieldRequest.EntityID, "Pelrorio_Math_CalPremiumAndEnhancedYield");
                CalPremiumAndEnhancedYieldResponse objCalPremiumYieldResponse = new CalPremiumAndEnhancedYieldResponse();
                // A missing field surfaces as a PelroRioServiceException thrown from the
                // validator, not as RequestStatus false; the catch at the end of this method wraps
                // that exception once more.
                if (Validate_CalPremiumAndEnhancedYield(ref objCalPremiumYieldRequest))
                {
                    // The worker returns true after copying its results or throws, so
                    // RequestStatus is true for every returned response, including one whose
                    // version matched no case.
                    if (CalculatePremiumAndEnhancedYield(ref objCalPremiumYieldRequest, ref  objCalPremiumYieldResponse))
                    { objCalPremiumYieldResponse.RequestStatus = true; }
                    else
                    { objCalPremiumYieldResponse.RequestStatus = false; }
                }
                else
                { objCalPremiumYieldResponse.RequestStatus = false; }

                return objCalPremiumYieldResponse;
            }

            catch (Exception ex)
            {
                // Any failure is wrapped again here, so exceptions that the validator or worker
                // already wrapped reach callers nested inside a second PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Worker for CalPremiumAndEnhancedYield. It reads the logging switch, logs the inputs, and
        /// dispatches on request.version to the V1 or V2 helper. Those helpers return their results
        /// through ref locals, which the worker then copies into the response and logs.
        /// </summary>
        private bool CalculatePremiumAndEnhancedYield(ref CalPremiumAndEnhancedYieldRequest objCalPremiumYieldRequest,
                                          ref CalPremiumAndEnhancedYieldResponse objCalPremiumYieldResponse)
        {
            try
            {
                // The locals start at 0 and are filled through ref arguments; when no switch case
                // runs they stay 0 and reach the response as 0.
                double BS_Premium = 0;
                double BS_Premium_Perc = 0;
                double Annualized_BS_Premium_Enhanced = 0;
                double totalRM_YIELD = 0;
                double customerYield = 0;
                double calculatedPremSpread = 0;
                string Write_MathLogs;
                // Built on the logger that the public entry just set. The configuration value is
                // stored on this helper's Write_math_logs property before the YES test below.
                objAdditionalFunctions = new AdditionalFunctions(oLogger);

               
                // Reads the entity setting Write_Math_DLL_Logs, passing 0 as the second argument.
                objAdditionalFunctions.Write_math_logs = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
                // An empty setting counts as YES, so logging stays on unless the setting holds
                // other text: "No" turns it off, while "" or "yes" turns it on. A null setting
                // compares below the empty string in String.Compare, so it is kept as null and
                // leaves logging off.
                if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                    Write_MathLogs = "YES";
                else
                    Write_MathLogs = objAdditionalFunctions.Write_math_logs;

                // The comparison ignores case, so "Yes" and "yes" also enable these input log
                // lines.
                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("Yield Calculation : Input parameters---- ");
                    oLogger.LogInformationMessage("S0 " + objCalPremiumYieldRequest.S0.ToString());
                    oLogger.LogInformationMessage("Strike " + objCalPremiumYieldRequest.X.ToString());
                    oLogger.LogInformationMessage("OptionDays " + objCalPremiumYieldRequest.OptionDays.ToString());
                    oLogger.LogInformationMessage("DepositDays " + objCalPremiumYieldRequest.DepositDays.ToString());
                    oLogger.LogInformationMessage("Basis1 " + objCalPremiumYieldRequest.Basis1.ToString());
                    oLogger.LogInformationMessage("Basis2 " + objCalPremiumYieldRequest.Basis2.ToString());
                    oLogger.LogInformationMessage("Vol " + objCalPremiumYieldRequest.Vol.ToString());
                    oLogger.LogInformationMessage("IR1 " + objCalPremiumYieldRequest.IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + objCalPremiumYieldRequest.IR2.ToString());
                    oLogger.LogInformationMessage("PremiumSpread " + objCalPremiumYieldRequest.PremiumSpread.ToString());
                    oLogger.LogInformationMessage("BoardRate " + objCalPremiumYieldRequest.BoardRate.ToString());
                    oLogger.LogInformationMessage("MMSpread " + objCalPremiumYieldRequest.MMSpread.ToString());
                    oLogger.LogInformationMessage("RMMargin " + objCalPremiumYieldRequest.RMMargin.ToString());
                    oLogger.LogInformationMessage("CPFlag " + objCalPremiumYieldRequest.CPFlag);
                    oLogger.LogInformationMessage("PremSpreadBasedOn " + objCalPremiumYieldRequest.PremSpreadBasedOn);
                    oLogger.LogInformationMessage("OptionPremBasedOn " + objCalPremiumYieldRequest.OptionPremBasedOn);
                    oLogger.LogInformationMessage("EntityID " + objCalPremiumYieldRequest.EntityID);
                    oLogger.LogInformationMessage("MethodType " + objCalPremiumYieldRequest.MethodType);
                }
                // Only the V1 and V2 versions are handled; for any other value neither helper runs
                // and every output keeps its initial 0.
                switch (objCalPremiumYieldRequest.version)
                {
                    case (ScheduleGeneration.CalPremiumYieldVersion.CalPremiumAndEnhancedYield_V1):
                        // V1 takes EntityID and MethodType but none of the notional-tier inputs.
                        // It fills the four yield refs, while calculatedPremSpread keeps its 0 on
                        // this path.
                        BS_Premium = objAdditionalFunctions.CalPremiumAndEnhancedYield_V1
                                           (objCalPremiumYieldRequest.S0, objCalPremiumYieldRequest.X, objCalPremiumYieldRequest.FwdDays,
                                           objCalPremiumYieldRequest.OptionDays, objCalPremiumYieldRequest.DepositDays, objCalPremiumYieldRequest.Basis1, objCalPremiumYieldRequest.Basis2, objCalPremiumYieldRequest.Vol,
                                           objCalPremiumYieldRequest.IR1, objCalPremiumYieldRequest.IR2, objCalPremiumYieldRequest.PremiumSpread,
                                           objCalPremiumYieldRequest.BoardRate, objCalPremiumYieldRequest.MMSpread, objCalPremiumYieldRequest.RMMargin, objCalPremiumYieldRequest.CPFlag, objCalPremiumYieldRequest.PremSpreadBasedOn, objCalPremiumYieldRequest.OptionPremBasedOn,objCalPremiumYieldRequest.EntityID,
                                                                                   ref BS_Premium_Perc, ref Annualized_BS_Premium_Enhanced, ref totalRM_YIELD, ref customerYield, objCalPremiumYieldRequest.MethodType);
                        break;
                    case (ScheduleGeneration.CalPremiumYieldVersion.CalPremiumAndEnhancedYield_V2):
                        // V2 drops EntityID and MethodType and adds useNotionalTiers,
                        // notionalTiersForPremSpreadIn and premSpreadMultiplier. It is the only
                        // path that writes calculatedPremSpread, through the last ref argument.
                        BS_Premium = objAdditionalFunctions.CalPremiumAndEnhancedYield_V2
                                          (objCalPremiumYieldRequest.S0, objCalPremiumYieldRequest.X, objCalPremiumYieldRequest.FwdDays,
                                          objCalPremiumYieldRequest.OptionDays, objCalPremiumYieldRequest.DepositDays, objCalPremiumYieldRequest.Basis1, objCalPremiumYieldRequest.Basis2, objCalPremiumYieldRequest.Vol,
                                          objCalPremiumYieldRequest.IR1, objCalPremiumYieldRequest.IR2, objCalPremiumYieldRequest.PremiumSpread,
                                          objCalPremiumYieldRequest.BoardRate, objCalPremiumYieldRequest.MMSpread, objCalPremiumYieldRequest.RMMargin, objCalPremiumYieldRequest.CPFlag, objCalPremiumYieldRequest.PremSpreadBasedOn, objCalPremiumYieldRequest.OptionPremBasedOn,
                                                                                  ref BS_Premium_Perc, ref Annualized_BS_Premium_Enhanced, ref totalRM_YIELD, ref customerYield, objCalPremiumYieldRequest.useNotionalTiers,
                                                                                   objCalPremiumYieldRequest.notionalTiersForPremSpreadIn, objCalPremiumYieldRequest.premSpreadMultiplier, ref calculatedPremSpread);
                        break;
                }

                // The response is filled from the ref locals; totalRM_YIELD is published as
                // TotalYield, and the other names carry over unchanged.
                objCalPremiumYieldResponse.BS_Premium_Perc = BS_Premium_Perc;
                objCalPremiumYieldResponse.Annualized_BS_Premium_Enhanced = Annualized_BS_Premium_Enhanced ;
                objCalPremiumYieldResponse.TotalYield = totalRM_YIELD;
                objCalPremiumYieldResponse.CustomerYield = customerYield;
                objCalPremiumYieldResponse.calculatedPremSpread = calculatedPremSpread;


                // Uses the same switch value computed before the calculation, so input and output
                // logging are always on or off together.
                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("Yield calculated successfully : Output parameters---- ");
                    oLogger.LogInformationMessage("BS_Premium_Perc " + objCalPremiumYieldResponse.BS_Premium_Perc.ToString());
                    oLogger.LogInformationMessage("Annualized_BS_Premium_Enhanced " + objCalPremiumYieldResponse.Annualized_BS_Premium_Enhanced.ToString());
                    oLogger.LogInformationMessage("TotalYield " + objCalPremiumYieldResponse.TotalYield.ToString());
                    oLogger.LogInformationMessage("CustomerYield " + objCalPremiumYieldResponse.CustomerYield.ToString());
                    oLogger.LogInformationMessage("calculatedPremSpread " + objCalPremiumYieldResponse.calculatedPremSpread.ToString());
                    oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_V3 Program executed successfully! ");
                }
                // Every path that does not throw ends here with true.
                return true;

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                // Clears the shared helper whether the calculation succeeded or threw, so the next
                // call on this instance builds its own.
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        /// This Method is used to  calculate premium
        /// </summary>
        public CalPremiumAndEnhancedYieldResponse CalPremium(CalPremiumAndEnhancedYieldRequest objCalPremiumRequest)
        {
            try
            {

                // Unlike CalPremiumAndEnhancedYield, this entry calls neither LoggerInitialise nor
                // a validator before the worker, so the request goes straight to the premium
                // helper.
                CalPremiumAndEnhancedYieldResponse objCalPremiumResponse = new CalPremiumAndEnhancedYieldResponse();
                if (CalculatePremium(ref objCalPremiumRequest, ref  objCalPremiumResponse))
                { objCalPremiumResponse.RequestStatus = true; }
                else
                { objCalPremiumResponse.RequestStatus = false; }

                return objCalPremiumResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        
        /// <summary>
        /// Worker for CalPremium. It calls CalPremium_V1 with spot, strike, forward, option and
        /// deposit days, both bases, volatility, both rates, CPFlag, BoardRate and EntityID, then
        /// copies the three ref outputs into the response. The request's PremiumSpread, MMSpread
        /// and RMMargin are not passed on this path.
        /// </summary>
        private bool CalculatePremium(ref CalPremiumAndEnhancedYieldRequest objCalPremiumRequest,
                                      ref CalPremiumAndEnhancedYieldResponse objCalPremiumResponse)
        {
            try
            {
                // Constructed with whatever oLogger the instance holds at this moment, since this
                // path does not create one.
                objAdditionalFunctions = new AdditionalFunctions(oLogger);
                double BS_Premium = 0;
                double BS_Premium_Perc = 0;
                double Annualized_BS_Premium_Enhanced = 0;
                double premium = 0;

                BS_Premium = objAdditionalFunctions.CalPremium_V1
                                           (objCalPremiumRequest.S0, objCalPremiumRequest.X, objCalPremiumRequest.FwdDays,
                                            objCalPremiumRequest.OptionDays,  objCalPremiumRequest.DepositDays, objCalPremiumRequest.Basis1, objCalPremiumRequest.Basis2, objCalPremiumRequest.Vol,
                                            objCalPremiumRequest.IR1, objCalPremiumRequest.IR2, objCalPremiumRequest.CPFlag, objCalPremiumRequest.BoardRate,objCalPremiumRequest.EntityID,
                                           ref BS_Premium_Perc, ref Annualized_BS_Premium_Enhanced, ref premium);

                objCalPremiumResponse.BS_Premium_Perc = BS_Premium_Perc;
                objCalPremiumResponse.Annualized_BS_Premium_Enhanced = Annualized_BS_Premium_Enhanced ;
                // premium is the third ref output of CalPremium_V1; TotalYield and CustomerYield
                // are left at their defaults on this path.
                objCalPremiumResponse.Premium = premium;

                return true;

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        /// This Method is used to  calculate Yield
        /// </summary>
        public CalPremiumAndEnhancedYieldResponse CalYield(CalPremiumAndEnhancedYieldRequest objCalYieldRequest)
        {
            try
            {

                // Like CalPremium, this entry has no logger setup and no validation step before
                // the worker.
                CalPremiumAndEnhancedYieldResponse objCalYieldResponse = new CalPremiumAndEnhancedYieldResponse();
                if (CalculateYield(ref objCalYieldRequest, ref  objCalYieldResponse))
                { objCalYieldResponse.RequestStatus = true; }
                else
                { objCalYieldResponse.RequestStatus = false; }

                return objCalYieldResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Worker for CalYield. CalYield_V1 needs no spot, strike or volatility: it works from the
        /// request's Premium together with the spreads, board rate, margin, both bases and deposit
        /// days, and returns the yields and scaling factor through ref locals.
        /// </summary>
        private bool CalculateYield(ref CalPremiumAndEnhancedYieldRequest objCalYieldRequest,
                                      ref CalPremiumAndEnhancedYieldResponse objCalYieldResponse)
        {
            try
            {
                objAdditionalFunctions = new AdditionalFunctions(oLogger);
                double scalingFactor = 0;
                double totalRM_YIELD = 0;
                double customerYield = 0;
                double premSpreadMultiplierUsed = 0;

                // The argument order differs from the premium helpers: the two BasedOn flags,
                // MethodType and EntityID come first, then the spreads and rates, then Premium,
                // then the refs.
                premSpreadMultiplierUsed = objAdditionalFunctions.CalYield_V1
                                           (objCalYieldRequest.PremSpreadBasedOn, objCalYieldRequest.OptionPremBasedOn, objCalYieldRequest.MethodType,objCalYieldRequest.EntityID,
                                             objCalYieldRequest.PremiumSpread, objCalYieldRequest.BoardRate, objCalYieldRequest.MMSpread,
                                            objCalYieldRequest.RMMargin, objCalYieldRequest.Basis1, objCalYieldRequest.Basis2,
                                              objCalYieldRequest.DepositDays, objCalYieldRequest.Premium,
                                                              ref totalRM_YIELD, ref customerYield, ref scalingFactor);


                objCalYieldResponse.TotalYield = totalRM_YIELD;
                objCalYieldResponse.CustomerYield = customerYield;
                // scalingFactor is written to the response only by this method among the three
                // premium and yield workers above.
                objCalYieldResponse.scalingFactor = scalingFactor;

                return true;

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }
        /// <summary>
        /// This Method is used to  calculate premium,enhanced yield and total yield for spot 
        /// contract
        /// </summary>
        public CalPremiumAndEnhancedYield_Truncate_Response CalPremiumAndEnhancedYield_tr(CalPremiumAndEnhancedYield_Truncate_Request objCalPremiumYield_Truncate_Request)
        {
            try
            {
                // Names the log with the constant user label NOUSER rather than any value from the
                // request.
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_CalPremiumAndEnhancedYield_tr");
                CalPremiumAndEnhancedYield_Truncate_Response objCalPremiumYield_Truncate_Response = new CalPremiumAndEnhancedYield_Truncate_Response();
                // This validator checks the same fields as the untruncated validator and adds
                // config and digits.
                if (ValidateCalEnhancedYield_Truncate(ref objCalPremiumYield_Truncate_Request))
                {
                    // Shares its name with this entry; the two ref arguments select the private
                    // worker overload.
                    if (CalPremiumAndEnhancedYield_tr(ref objCalPremiumYield_Truncate_Request, ref  objCalPremiumYield_Truncate_Response))
                    { objCalPremiumYield_Truncate_Response.RequestStatus = true; }
                    else
                    { objCalPremiumYield_Truncate_Response.RequestStatus = false; }
                }
                else
                { objCalPremiumYield_Truncate_Response.RequestStatus = false; }

                return objCalPremiumYield_Truncate_Response;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Worker for the truncate variant. Unlike the untruncated worker, it has no version
        /// switch. It passes the whole request and response objects to the helper, which writes its
        /// results into the response instead of returning them through ref locals.
        /// </summary>
        private bool CalPremiumAndEnhancedYield_tr(ref CalPremiumAndEnhancedYield_Truncate_Request objCalPremiumYield_Truncate_Request,
                                          ref CalPremiumAndEnhancedYield_Truncate_Response objCalPremiumYield_Truncate_Response)
        {

            try
            {
                double Result = 0;

                // Each output, including BS_Premium_Perc_tr, is set to 0 before the helper runs,
                // so a field the helper leaves untouched is reported as 0 both in the log and in
                // the response.
                objCalPremiumYield_Truncate_Response.BS_Premium_Perc = 0;
                objCalPremiumYield_Truncate_Response.BS_Premium_Perc_tr = 0;
                objCalPremiumYield_Truncate_Response.Annualized_BS_Premium_Enhanced = 0;
                objCalPremiumYield_Truncate_Response.TotalYield = 0;
                objCalPremiumYield_Truncate_Response.CustomerYield = 0;
                objCalPremiumYield_Truncate_Response.calculatedPremSpread = 0;
                objAdditionalFunctions = new AdditionalFunctions(oLogger);

                string Write_MathLogs;

                objAdditionalFunctions.Write_math_logs = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
                if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                    Write_MathLogs = "YES";
                else
                    Write_MathLogs = objAdditionalFunctions.Write_math_logs;

                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_tr Yield Calculation : Input parameters---- ");
                    oLogger.LogInformationMessage("S0 " + objCalPremiumYield_Truncate_Request.S0.ToString());
                    oLogger.LogInformationMessage("Strike " + objCalPremiumYield_Truncate_Request.X.ToString());
                    oLogger.LogInformationMessage("OptionDays " + objCalPremiumYield_Truncate_Request.OptionDays.ToString());
                    oLogger.LogInformationMessage("DepositDays " + objCalPremiumYield_Truncate_Request.DepositDays.ToString());
                    oLogger.LogInformationMessage("Basis1 " + objCalPremiumYield_Truncate_Request.Basis1.ToString());
                    oLogger.LogInformationMessage("Basis2 " + objCalPremiumYield_Truncate_Request.Basis2.ToString());
                    oLogger.LogInformationMessage("Vol " + objCalPremiumYield_Truncate_Request.Vol.ToString());
                    oLogger.LogInformationMessage("IR1 " + objCalPremiumYield_Truncate_Request.IR1.ToString());
                    oLogger.LogInformationMessage("IR2 " + objCalPremiumYield_Truncate_Request.IR2.ToString());
                    // config and digits are logged only on this path; they are the inputs that
                    // separate it from CalPremiumAndEnhancedYield.
                    oLogger.LogInformationMessage("config " + objCalPremiumYield_Truncate_Request.config.ToString());
                    oLogger.LogInformationMessage("digits " + objCalPremiumYield_Truncate_Request.digits.ToString());
                    oLogger.LogInformationMessage("PremiumSpread " + objCalPremiumYield_Truncate_Request.PremiumSpread.ToString());
                    oLogger.LogInformationMessage("BoardRate " + objCalPremiumYield_Truncate_Request.BoardRate.ToString());
                    oLogger.LogInformationMessage("MMSpread " + objCalPremiumYield_Truncate_Request.MMSpread.ToString());
                    oLogger.LogInformationMessage("RMMargin " + objCalPremiumYield_Truncate_Request.RMMargin.ToString());
                    oLogger.LogInformationMessage("CPFlag " + objCalPremiumYield_Truncate_Request.CPFlag);
                    oLogger.LogInformationMessage("PremSpreadBasedOn " + objCalPremiumYield_Truncate_Request.PremSpreadBasedOn);
                    oLogger.LogInformationMessage("OptionPremBasedOn " + objCalPremiumYield_Truncate_Request.OptionPremBasedOn);
                }
                // The response is passed as a reference and filled in place; the output log below
                // reads its fields back after this call returns.
                Result = objAdditionalFunctions.CalPremiumAndEnhancedYield_Truncate(objCalPremiumYield_Truncate_Request, objCalPremiumYield_Truncate_Response);


                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_tr Yield calculated successfully : Output parameters---- ");
                    oLogger.LogInformationMessage("BS_Premium_Perc " + objCalPremiumYield_Truncate_Response.BS_Premium_Perc.ToString());
                    // This line reuses the label BS_Premium_Perc, so the log shows that label
                    // twice: first the plain value, then the _tr value.
                    oLogger.LogInformationMessage("BS_Premium_Perc " + objCalPremiumYield_Truncate_Response.BS_Premium_Perc_tr.ToString());
                    oLogger.LogInformationMessage("Annualized_BS_Premium_Enhanced " + objCalPremiumYield_Truncate_Response.Annualized_BS_Premium_Enhanced.ToString());
                    oLogger.LogInformationMessage("TotalYield " + objCalPremiumYield_Truncate_Response.TotalYield.ToString());
                    oLogger.LogInformationMessage("CustomerYield " + objCalPremiumYield_Truncate_Response.CustomerYield.ToString());
                    oLogger.LogInformationMessage("calculatedPremSpread " + objCalPremiumYield_Truncate_Response.calculatedPremSpread.ToString());
                    oLogger.LogInformationMessage("CalPremiumAndEnhancedYield_tr Program executed successfully! ");
                }
                return true;

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }
        /// <summary>
        /// This method is used to interpolate value between two values in a graph
        /// </summary>
        public BoardRate_InterpolationResponse BoardRateInterpolation(BoardRate_InterpolationRequest objBoardRate_InterpolationRequest)
        {
            try
            {
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_BoardRateInterpolation");
                BoardRate_InterpolationResponse objBoardRate_InterpolationResponse = new BoardRate_InterpolationResponse();
                if (ValidateBoardRateInterpolation(ref objBoardRate_InterpolationRequest))
                {
                    if (BoardRateInterpolation(ref objBoardRate_InterpolationRequest, ref  objBoardRate_InterpolationResponse))
                    { objBoardRate_InterpolationResponse.RequestStatus = true; }
                    else
                    { objBoardRate_InterpolationResponse.RequestStatus = false; }
                }
                else
                { objBoardRate_InterpolationResponse.RequestStatus = false; }

                return objBoardRate_InterpolationResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Worker for BoardRateInterpolation. It chooses an interpolation by MethodUsed and stores
        /// the interpolated value in the response's BoardRate.
        /// </summary>
        private bool BoardRateInterpolation(ref BoardRate_InterpolationRequest objBoardRate_InterpolationRequest,
                                    ref   BoardRate_InterpolationResponse objBoardRate_InterpolationResponse)
        {

            // These setup lines sit before the try, so an exception from the configuration lookup
            // skips this method's catch and finally; the public entry's catch still wraps it.
            string Write_MathLogs;
            objAdditionalFunctions = new AdditionalFunctions(oLogger);

            objAdditionalFunctions.Write_math_logs = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
            if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                Write_MathLogs = "YES";
            else
                Write_MathLogs = objAdditionalFunctions.Write_math_logs;
            try
            {
                // MethodUsed is matched without regard to case, so "linear", "Cubic_Spline" and
                // "flat" are all accepted.
                if (String.Compare(objBoardRate_InterpolationRequest.MethodUsed, "LINEAR", true) == 0)
                {
                    objBoardRate_InterpolationResponse.BoardRate = objAdditionalFunctions.Linear_Interpolation(objBoardRate_InterpolationRequest.X, objBoardRate_InterpolationRequest.Y,
                                                                          objBoardRate_InterpolationRequest.xCount,
                                                                          objBoardRate_InterpolationRequest.yCount, objBoardRate_InterpolationRequest.TgtValue);
                } // LINEAR FUNCTION

                else if (String.Compare(objBoardRate_InterpolationRequest.MethodUsed, "CUBIC_SPLINE", true) == 0)
                {
                    // The cubic spline takes the point count as an int and no y count. If xCount
                    // holds a fractional double, Convert.ToInt32 rounds it to the nearest integer
                    // with halves going to the even neighbour, so 4.5 becomes 4 and 5.5 becomes 6.
                    objBoardRate_InterpolationResponse.BoardRate = objAdditionalFunctions.CubicSpline(objBoardRate_InterpolationRequest.X, objBoardRate_InterpolationRequest.Y,
                                                              Convert.ToInt32(objBoardRate_InterpolationRequest.xCount), objBoardRate_InterpolationRequest.TgtValue);
                } // CUBIC FUNCTION

                else if (String.Compare(objBoardRate_InterpolationRequest.MethodUsed, "FLAT", true) == 0)
                {
                    // Flat takes the same five arguments as linear: the x and y arrays, both
                    // counts and the target value.
                    objBoardRate_InterpolationResponse.BoardRate = objAdditionalFunctions.Flat_Interpolation(objBoardRate_InterpolationRequest.X, objBoardRate_InterpolationRequest.Y,
                                                            objBoardRate_InterpolationRequest.xCount, objBoardRate_InterpolationRequest.yCount, objBoardRate_InterpolationRequest.TgtValue);
                } // FLAT FUNCTION
                else
                {
                    // An unknown or null MethodUsed gives a board rate of 0, and the worker still
                    // returns true.
                    objBoardRate_InterpolationResponse.BoardRate = 0;
                }

                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("BoardRateInterpolation Program executed successfully! ");
                }
                return true;

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        /// This Method is used to convert Annualized IR into compounded IR 
        /// ACTUAL/365 Basis
        /// </summary>        
        public IR_Compounding_YearBasis_Response IR_Compounding_YearBasis(IR_Compounding_YearBasisRequest objIR_Compounding_YearBasisRequest)
        {
            try
            {
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_IR_Compounding_YearBasis");
                IR_Compounding_YearBasis_Response objIR_Compounding_YearBasis_Response = new IR_Compounding_YearBasis_Response();
                if (ValidateIR_Compounding_YearBasis(ref  objIR_Compounding_YearBasisRequest))
                {
                    if (IR_Compounding_YearBasis(ref  objIR_Compounding_YearBasisRequest, ref  objIR_Compounding_YearBasis_Response))
                    { objIR_Compounding_YearBasis_Response.RequestStatus = true; }
                    else
                    { objIR_Compounding_YearBasis_Response.RequestStatus = false; }
                }
                else
                { objIR_Compounding_YearBasis_Response.RequestStatus = false; }

                return objIR_Compounding_YearBasis_Response;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Worker that passes T_day, YearBasis and IR_Annualized, in that order, to
        /// IR_Annualized2Compounding and stores the result in Coumponded_IR.
        /// </summary>
        private bool IR_Compounding_YearBasis(ref  IR_Compounding_YearBasisRequest objIR_Compounding_YearBasisRequest,
                                        ref IR_Compounding_YearBasis_Response objIR_Compounding_YearBasis_Response)
        {
            objAdditionalFunctions = new AdditionalFunctions(oLogger);
            string Write_MathLogs;

            objAdditionalFunctions.Write_math_logs = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
            if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                Write_MathLogs = "YES";
            else
                Write_MathLogs = objAdditionalFunctions.Write_math_logs;

            // The try starts after the logging setup, so only the conversion and its log line fall
            // under this method's catch and finally.
            try
            {
                // The year basis comes from the request; the 365 variant below calls
                // IR_Annualized2Compounding_v2 with the same three arguments.
                objIR_Compounding_YearBasis_Response.Coumponded_IR = objAdditionalFunctions.IR_Annualized2Compounding(objIR_Compounding_YearBasisRequest.T_day,
                                                                            objIR_Compounding_YearBasisRequest.YearBasis, objIR_Compounding_YearBasisRequest.IR_Annualized);

                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage(" IR_Compounding_YearBasis Program executed successfully! ");
                }
                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        /// This Method is used to convert Annualized IR into compounded IR
        /// Comparitor pricing use "365/365". Scaling factor is calcualted using "365/365"
        /// Fwd Pts/IR conversion also uses "365/365"
        /// </summary>        
        public IR_Compounding_365Basis_Response IR_Compounding_365Basis(IR_Compounding_365BasisRequest objIR_Compounding_365BasisRequest)
        {
            try
            {
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_IR_Compounding_365Basis");
                IR_Compounding_365Basis_Response objIR_Compounding_365Basis_Response = new IR_Compounding_365Basis_Response();
                if (ValidateIR_Compounding_365Basis(ref  objIR_Compounding_365BasisRequest))
                {
                    if (IR_Compounding_365Basis(ref  objIR_Compounding_365BasisRequest, ref  objIR_Compounding_365Basis_Response))
                    { objIR_Compounding_365Basis_Response.RequestStatus = true; }
                    else
                    { objIR_Compounding_365Basis_Response.RequestStatus = false; }
                }
                else
                { objIR_Compounding_365Basis_Response.RequestStatus = false; }

                return objIR_Compounding_365Basis_Response;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        

        /// <summary>
        /// Worker for the 365 variant. It differs from the YearBasis worker only in calling
        /// IR_Annualized2Compounding_v2.
        /// </summary>
        private bool IR_Compounding_365Basis(ref  IR_Compounding_365BasisRequest objIR_Compounding_365BasisRequest,
                                      ref IR_Compounding_365Basis_Response objIR_Compounding_365Basis_Response)
        {
            objAdditionalFunctions = new AdditionalFunctions(oLogger);
            string Write_MathLogs;

            objAdditionalFunctions.Write_math_logs = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
            if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                Write_MathLogs = "YES";
            else
                Write_MathLogs = objAdditionalFunctions.Write_math_logs;
            try
            {
                // YearBasis is still passed through here; how _v2 uses it is decided inside that
                // helper.
                objIR_Compounding_365Basis_Response.Coumponded_IR = objAdditionalFunctions.IR_Annualized2Compounding_v2(objIR_Compounding_365BasisRequest.T_day,
                                                                            objIR_Compounding_365BasisRequest.YearBasis, objIR_Compounding_365BasisRequest.IR_Annualized);

                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("IR_Compounding_365Basis Program executed successfully! ");
                }
                return true;

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        /// This method is used to Backsolve Strike Using Iterations
        /// </summary>        
        public Backsolve_Strike_Using_Iterations_Response Backsolve_Strike_Using_Iterations(Backsolve_Strike_Using_Iterations_Request objBacksolve_Strike_Using_Iterations_Request)
        {
            try
            {
                // The logger is named for the request's AP_User, where most other entries use
                // NOUSER or EntityID.
                oLogger = LoggerInitialise(objBacksolve_Strike_Using_Iterations_Request.AP_User, "Pelrorio_Math_Backsolve_Strike_Using_Iterations");
                Backsolve_Strike_Using_Iterations_Response objBacksolve_Strike_Using_Iterations_Response = new Backsolve_Strike_Using_Iterations_Response();
                if (ValidateBacksolve_Strike_Using_Iterations(ref objBacksolve_Strike_Using_Iterations_Request))
                {
                    if (Backsolve_Strike_Using_Iterations(ref objBacksolve_Strike_Using_Iterations_Request, ref  objBacksolve_Strike_Using_Iterations_Response))
                    { objBacksolve_Strike_Using_Iterations_Response.RequestStatus = true; }
                    else
                    { objBacksolve_Strike_Using_Iterations_Response.RequestStatus = false; }
                }
                else
                { objBacksolve_Strike_Using_Iterations_Response.RequestStatus = false; }

                return objBacksolve_Strike_Using_Iterations_Response;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Worker for the strike backsolve. A new BacksolveFunctions runs the iterative solve,
        /// which can change the volatility and the adjusted-spot and tod-to-spot arrays through ref
        /// arguments. The solved strike and the final volatility go into the response.
        /// </summary>
        private bool Backsolve_Strike_Using_Iterations(ref Backsolve_Strike_Using_Iterations_Request objBacksolve_Strike_Using_Iterations_Request,
                                          ref Backsolve_Strike_Using_Iterations_Response objBacksolve_Strike_Using_Iterations_Response)
        {
            // AdditionalFunctions is created here only to hold the logging setting; the solve
            // itself runs in BacksolveFunctions.
            objAdditionalFunctions = new AdditionalFunctions(oLogger);
            string Write_MathLogs;

            objAdditionalFunctions.Write_math_logs = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
            if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                Write_MathLogs = "YES";
            else
                Write_MathLogs = objAdditionalFunctions.Write_math_logs;

            try
            {
                objBacksolveFunctions = new BacksolveFunctions(oLogger);
                double Strike = 0;
                // Copied from the request so the solver can update it by ref. The response reports
                // this local, so when no case runs, the request's volatility passes through
                // unchanged.
                double Volatility = objBacksolve_Strike_Using_Iterations_Request.Vol;
                // These locals refer to the request's own arrays. Element changes the solver makes
                // are therefore visible through the request object too, while a reassignment
                // through ref replaces only the local.
                double[] Adjspot = objBacksolve_Strike_Using_Iterations_Request.Adjspot;
                double[] todToSpotDays = objBacksolve_Strike_Using_Iterations_Request.Todtospot;
                // Only BacksolveForStrike_V3 is handled; for any other version Strike stays 0.
                switch (objBacksolve_Strike_Using_Iterations_Request.Version)
                {
                    
                    case (ScheduleGeneration.BacksolveStrikeVersion.BacksolveForStrike_V3):
                        // The order is positional and must match the solver: Q is passed before R,
                        // FD follows T_fwd, and EntityID sits between the ref arrays and the
                        // notional group.
                        Strike = objBacksolveFunctions.Backsolve_Strike_Using_Iterations
                                            (objBacksolve_Strike_Using_Iterations_Request.S0, objBacksolve_Strike_Using_Iterations_Request.CPFlag, objBacksolve_Strike_Using_Iterations_Request.Q, objBacksolve_Strike_Using_Iterations_Request.R,
                                            ref Volatility, objBacksolve_Strike_Using_Iterations_Request.T_set, objBacksolve_Strike_Using_Iterations_Request.T_mat, objBacksolve_Strike_Using_Iterations_Request.T_fwd, objBacksolve_Strike_Using_Iterations_Request.FD,
                                            objBacksolve_Strike_Using_Iterations_Request.RMMargin, objBacksolve_Strike_Using_Iterations_Request.MMSpread, objBacksolve_Strike_Using_Iterations_Request.PremSpread, objBacksolve_Strike_Using_Iterations_Request.CustomerYield,
                                             objBacksolve_Strike_Using_Iterations_Request.PremSpreadBasedOn, objBacksolve_Strike_Using_Iterations_Request.OptionPremBasedOn, objBacksolve_Strike_Using_Iterations_Request.volType_Bid_Mid_Ask, objBacksolve_Strike_Using_Iterations_Request.CcyPair, objBacksolve_Strike_Using_Iterations_Request.TSDFlag,
                                             objBacksolve_Strike_Using_Iterations_Request.Expiry, objBacksolve_Strike_Using_Iterations_Request.CcyBasis1, objBacksolve_Strike_Using_Iterations_Request.CcyBasis2, objBacksolve_Strike_Using_Iterations_Request.VIM, objBacksolve_Strike_Using_Iterations_Request.IRIM,
                                             objBacksolve_Strike_Using_Iterations_Request.FixingDays, objBacksolve_Strike_Using_Iterations_Request.ForwardDays, objBacksolve_Strike_Using_Iterations_Request.AP_User, ref Adjspot, ref todToSpotDays,
                                              objBacksolve_Strike_Using_Iterations_Request.EntityID,
                                             objBacksolve_Strike_Using_Iterations_Request.notional, objBacksolve_Strike_Using_Iterations_Request.USDNotional, objBacksolve_Strike_Using_Iterations_Request.adjustedSpread, objBacksolve_Strike_Using_Iterations_Request.dailyBasisFactor,
                                             objBacksolve_Strike_Using_Iterations_Request.VolqueryMethodType, objBacksolve_Strike_Using_Iterations_Request.Premium);
                        break;
                }
                objBacksolve_Strike_Using_Iterations_Response.Volatility = Volatility;
                objBacksolve_Strike_Using_Iterations_Response.Strike = Strike;

                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("Backsolve Output Parameters: ");
                    oLogger.LogInformationMessage("Volatility " + objBacksolve_Strike_Using_Iterations_Response.Volatility.ToString());
                    oLogger.LogInformationMessage("Strike " + objBacksolve_Strike_Using_Iterations_Response.Strike.ToString());
                    oLogger.LogInformationMessage("Backsolve_Strike_Using_Iterations Program executed successfully! ");
                }
                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                // Only objAdditionalFunctions is cleared; objBacksolveFunctions keeps the solver
                // until the next backsolve replaces it.
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        ///The CalEnhancedYield Function calcualtes the Enhanced Yield (RM YIELD) Generated on the premium provided by Customer.  It also 
        ///calculates the scaling factor and the amount by which premium is to be Scaled Up (It also calculates addiotional parameters Misc1 and Misc2)
        ///The Scaling factor and Scaled Up Premium would normally be 1 if EnhancedYield goes below RM_MarginLimit in which case no adjustment
        ///is applicable.
        /// </summary>
        public CalEnhancedYield_Response CalEnhancedYield(CalEnhancedYield_Request _igetCalEnhancedYieldRequest)
        {
            try
            {

                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_CalEnhancedYield");
                CalEnhancedYield_Response _oGetCalEnhancedYieldResponse = new CalEnhancedYield_Response();
                if (ValidateCalEnhancedYield(ref  _igetCalEnhancedYieldRequest))
                {
                    if (CalEnhancedYield(ref  _igetCalEnhancedYieldRequest,
                                  ref  _oGetCalEnhancedYieldResponse))
                    { _oGetCalEnhancedYieldResponse.RequestStatus = true; }
                    else
                    { _oGetCalEnhancedYieldResponse.RequestStatus = false; }
                }
                else
                { _oGetCalEnhancedYieldResponse.RequestStatus = false; }
                return _oGetCalEnhancedYieldResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        
        /// <summary>
        /// Worker for CalEnhancedYield. It passes premium, board rate, T_Days, CcyBasis and the
        /// three spreads to AdditionalFunctions.CalEnhancedYield, which fills the yield, scaled-up
        /// premium, scaling factor, Misc1 and Misc2 through refs; those five values are then copied
        /// to the response.
        /// </summary>
        private bool CalEnhancedYield(ref CalEnhancedYield_Request _igetCalEnhancedYieldRequest,
                                     ref CalEnhancedYield_Response _oGetCalEnhancedYieldResponse)
        {

            objAdditionalFunctions = new AdditionalFunctions(oLogger);
            string Write_MathLogs;

            objAdditionalFunctions.Write_math_logs = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
            if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                Write_MathLogs = "YES";
            else
                Write_MathLogs = objAdditionalFunctions.Write_math_logs;

            try
            {
                double Result = 0;
                double Yield = 0;
                double ScaledUpPremium = 0;
                double ScalingFactor = 0;
                double Misc1 = 0;
                double Misc2 = 0;

                // RMMargin is the last input before the five ref outputs, and the ref order is
                // yield, scaled-up premium, scaling factor, Misc1, Misc2.
                Result = objAdditionalFunctions.CalEnhancedYield(_igetCalEnhancedYieldRequest.Premium, _igetCalEnhancedYieldRequest.BoardRate,
                                            _igetCalEnhancedYieldRequest.T_Days, _igetCalEnhancedYieldRequest.CcyBasis,
                                           _igetCalEnhancedYieldRequest.PremiumSpread, _igetCalEnhancedYieldRequest.MMSpread,
                                            _igetCalEnhancedYieldRequest.RMMargin, ref Yield, ref ScaledUpPremium, ref ScalingFactor,
                                     ref Misc1, ref Misc2);


                _oGetCalEnhancedYieldResponse.EnhancedYield = Yield;
                _oGetCalEnhancedYieldResponse.ScaledUpPremium = ScaledUpPremium;
                _oGetCalEnhancedYieldResponse.ScalingFactor =  ScalingFactor;
                _oGetCalEnhancedYieldResponse.Misc1 = Misc1;
                _oGetCalEnhancedYieldResponse.Misc2 = Misc2;

                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("CalEnhancedYield Output Parameters : ");
                    oLogger.LogInformationMessage("ScaledUpPremium " + ScaledUpPremium.ToString());
                    oLogger.LogInformationMessage("ScalingFactor " + ScalingFactor.ToString());
                    oLogger.LogInformationMessage("Misc1 " + Misc1.ToString());
                    oLogger.LogInformationMessage("Misc2 " + Misc2.ToString());
                    oLogger.LogInformationMessage("EnhancedYield " + Yield.ToString());
                    oLogger.LogInformationMessage("CalEnhancedYield Program executed successfully! ");
                }
                return true;

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        ///The Calculate_DCD_Delta Function calculates delta details for DCD trade.
        /// </summary>
        public DeltaCalc_Response DeltaCalc(DeltaCalc_Request _igetDeltaCalcRequest)
        {
            try
            {
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_DeltaCalc");
                DeltaCalc_Response _oGetDeltaCalcResponse = new DeltaCalc_Response();
                // DeltaCalc and DeltaCalculation share this validator and use the same request and
                // response types; only their workers differ.
                if (ValidateDeltaCalc(ref  _igetDeltaCalcRequest))
                {
                    if (DeltaCalc(ref  _igetDeltaCalcRequest,
                                  ref  _oGetDeltaCalcResponse))
                    { _oGetDeltaCalcResponse.RequestStatus = true; }
                    else
                    { _oGetDeltaCalcResponse.RequestStatus = false; }
                }
                else
                { _oGetDeltaCalcResponse.RequestStatus = false; }
                return _oGetDeltaCalcResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        
        /// <summary>
        /// Worker for the DCD delta. CalculateDCD_Delta receives CPFlag, spot and strike, then IR2
        /// before IR1, then volatility, option days, and the two basis inputs DepoYearBasis and
        /// OptionDaysBasisFactor.
        /// </summary>
        private bool DeltaCalc(ref DeltaCalc_Request _igetDeltaCalcRequest,
                              ref DeltaCalc_Response _oGetDeltaCalcResponse)
        {

            objAdditionalFunctions = new AdditionalFunctions(oLogger);
            string Write_MathLogs;

            // Reaches SVCLib.Core.LSS through the enclosing PelroRio namespace; this is the same
            // configuration singleton the other workers read.
            objAdditionalFunctions.Write_math_logs = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
            if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                Write_MathLogs = "YES";
            else
                Write_MathLogs = objAdditionalFunctions.Write_math_logs;
            try
            {
                _oGetDeltaCalcResponse.Delta = objAdditionalFunctions.CalculateDCD_Delta(_igetDeltaCalcRequest.CPFlag,
                                                       _igetDeltaCalcRequest.Spot, _igetDeltaCalcRequest.Strike, _igetDeltaCalcRequest.IR2,
                                                      _igetDeltaCalcRequest.IR1, _igetDeltaCalcRequest.Volatility,
                                                      _igetDeltaCalcRequest.OptionDays, _igetDeltaCalcRequest.DepoYearBasis, _igetDeltaCalcRequest.OptionDaysBasisFactor);

                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("DeltaCalc Program executed successfully! ");
                }
                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }


        /// <summary>
        ///The DeltaCalculation Function calculates delta details for overnight pricing
        /// </summary>
        public DeltaCalc_Response DeltaCalculation(DeltaCalc_Request _igetDeltaCalcRequest)
        {
            try
            {
                // Logged under its own class name. That name is what separates its log files from
                // DeltaCalc's, since both workers write the same success message.
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_DeltaCalculation");
                DeltaCalc_Response _oGetDeltaCalcResponse = new DeltaCalc_Response();
                if (ValidateDeltaCalc(ref  _igetDeltaCalcRequest))
                {
                    if (DeltaCalculation(ref  _igetDeltaCalcRequest,
                                  ref  _oGetDeltaCalcResponse))
                    { _oGetDeltaCalcResponse.RequestStatus = true; }
                    else
                    { _oGetDeltaCalcResponse.RequestStatus = false; }
                }
                else
                { _oGetDeltaCalcResponse.RequestStatus = false; }
                return _oGetDeltaCalcResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Worker for the overnight delta. Calculate_Delta takes the first seven DCD-delta inputs
        /// in the same order, including IR2 before IR1, and leaves out the request's DepoYearBasis
        /// and OptionDaysBasisFactor.
        /// </summary>
        private bool DeltaCalculation(ref DeltaCalc_Request _igetDeltaCalcRequest,
                               ref DeltaCalc_Response _oGetDeltaCalcResponse)
        {

            objAdditionalFunctions = new AdditionalFunctions(oLogger);
            string Write_MathLogs;

            objAdditionalFunctions.Write_math_logs = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Write_Math_DLL_Logs", 0);
            if (String.Compare(objAdditionalFunctions.Write_math_logs, "", true) == 0)
                Write_MathLogs = "YES";
            else
                Write_MathLogs = objAdditionalFunctions.Write_math_logs;

            try
            {
                _oGetDeltaCalcResponse.Delta = objAdditionalFunctions.Calculate_Delta(_igetDeltaCalcRequest.CPFlag,
                                                       _igetDeltaCalcRequest.Spot, _igetDeltaCalcRequest.Strike, _igetDeltaCalcRequest.IR2,
                                                      _igetDeltaCalcRequest.IR1, _igetDeltaCalcRequest.Volatility,
                                                      _igetDeltaCalcRequest.OptionDays);
                if (String.Compare(Write_MathLogs, "YES", true) == 0)
                {
                    oLogger.LogInformationMessage("DeltaCalc Program executed successfully! ");
                }

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        /// <summary>
        ///The perform_Interpolation Function perfroms liner or cubic interpolation.
        /// </summary>
        public perform_Interpolation_Response perform_Interpolation(perform_Interpolation_Request _iperform_Interpolation)
        {
            // Created before the try so it exists for the return; when MethodUsed matches neither
            // branch it comes back with Result at its default.
            perform_Interpolation_Response _operform_Interpolation_res = new perform_Interpolation_Response();
            try
            {
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_perform_Interpolation");
                objAdditionalFunctions = new AdditionalFunctions(oLogger);
                // This comparison is case-sensitive, unlike BoardRateInterpolation, so "linear"
                // matches nothing here. This entry offers no FLAT option and never sets
                // RequestStatus.
                if (String.Compare(_iperform_Interpolation.MethodUsed, "LINEAR") == 0)
                {
                    _operform_Interpolation_res.Result = objAdditionalFunctions.Linear_Interpolation(_iperform_Interpolation.X, _iperform_Interpolation.Y, _iperform_Interpolation.Xcount, _iperform_Interpolation.Ycount,_iperform_Interpolation.TgtValue);
                }
                else if (String.Compare(_iperform_Interpolation.MethodUsed, "CUBIC_SPLINE") == 0)
                {
                    _operform_Interpolation_res.Result = objAdditionalFunctions.CubicSpline(_iperform_Interpolation.X, _iperform_Interpolation.Y, Convert.ToInt32(_iperform_Interpolation.Xcount), _iperform_Interpolation.TgtValue);
                }
                
                return _operform_Interpolation_res;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        #endregion //Public Functions
        #region Private Functions
        /// <summary>
        /// Checks the listed fields in a set order and throws on the first whose ToString result is
        /// null or empty. The catch wraps that Exception, so the caller receives a
        /// PelroRioServiceException whose inner exception carries the field message.
        /// </summary>
        private bool Validate_CalPremiumAndEnhancedYield(ref CalPremiumAndEnhancedYieldRequest objCalPremiumAndEnhancedYieldRequest)
        {
            try
            {
                // The order of the checks decides which message a request with several missing
                // fields gets: spot is checked first and volatility last.
                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.S0.ToString()))
                {
                    throw new Exception("Spot is mandatory. Please fill in SpotRate.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.X.ToString()))
                {
                    throw new Exception("Strike is mandatory. Please fill in strike.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.Basis1.ToString()))
                {
                    throw new Exception("Basis1 is mandatory. Please fill in Basis1.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.Basis2.ToString()))
                {
                    throw new Exception("Basis2 is mandatory. Please fill in Basis2.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.BoardRate.ToString()))
                {
                    throw new Exception("BoardRate is mandatory. Please fill in BoardRate.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.CPFlag.ToString()))
                {
                    throw new Exception("CPFlag is mandatory. Please fill in CPFlag.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.DepositDays.ToString()))
                {
                    throw new Exception("DepositDay field is mandatory. Please fill in DepositDays.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.FwdDays.ToString()))
                {
                    throw new Exception("FwdDays field is mandatory. Please fill in FwdDays.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.IR1.ToString()))
                {
                    throw new Exception("IR1 is mandatory. Please fill in FwdDays.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.IR2.ToString()))
                {
                    throw new Exception("IR2 is mandatory. Please fill in IR2.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.MMSpread.ToString()))
                {
                    throw new Exception("MMSpread is mandatory. Please fill in MMSpread.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.OptionDays.ToString()))
                {
                    throw new Exception("OptionDays field is mandatory. Please fill in OptionDays.");
                }

                if (String.IsNullOrEmpty(objCalPremiumAndEnhancedYieldRequest.Vol.ToString()))
                {
                    throw new Exception("Volatiltiy is mandatory. Please fill in volatility.");
                }

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Called by BoardRateInterpolation before its worker. Returning true lets the worker run,
        /// and an exception raised inside would come back wrapped as PelroRioServiceException.
        /// </summary>
        private bool ValidateBoardRateInterpolation(ref BoardRate_InterpolationRequest _iMathReq)
        {
            try
            {


                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Called by IR_Compounding_YearBasis in the same way before its worker.
        /// </summary>
        private bool ValidateIR_Compounding_YearBasis(ref  IR_Compounding_YearBasisRequest _iMathReq)
        {
            try
            {


                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Called by IR_Compounding_365Basis in the same way before its worker.
        /// </summary>
        private bool ValidateIR_Compounding_365Basis(ref  IR_Compounding_365BasisRequest _iMathReq)
        {
            try
            {

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Called by Backsolve_Strike_Using_Iterations in the same way before the solve.
        /// </summary>
        private bool ValidateBacksolve_Strike_Using_Iterations(ref Backsolve_Strike_Using_Iterations_Request _iMathReq)
        {
            try
            {


                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Called by CalEnhancedYield in the same way before its worker.
        /// </summary>
        private bool ValidateCalEnhancedYield(ref CalEnhancedYield_Request _iMathReq)
        {
            try
            {

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Shared by DeltaCalc and DeltaCalculation.
        /// </summary>
        private bool ValidateDeltaCalc(ref DeltaCalc_Request _iMathReq)
        {
            try
            {

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Runs the same checks as Validate_CalPremiumAndEnhancedYield, but strike is checked after
        /// OptionDays instead of second, and config and digits are checked last.
        /// </summary>
        private bool ValidateCalEnhancedYield_Truncate(ref CalPremiumAndEnhancedYield_Truncate_Request _iMathReq)
        {
            try
            {
                if (String.IsNullOrEmpty(_iMathReq.S0.ToString()))
                {
                    throw new Exception("Spot is mandatory. Please fill in SpotRate.");
                }

                if (String.IsNullOrEmpty(_iMathReq.Basis1.ToString()))
                {
                    throw new Exception("Basis1 is mandatory. Please fill in Basis1.");
                }

                if (String.IsNullOrEmpty(_iMathReq.Basis2.ToString()))
                {
                    throw new Exception("Basis2 is mandatory. Please fill in Basis2.");
                }

                if (String.IsNullOrEmpty(_iMathReq.BoardRate.ToString()))
                {
                    throw new Exception("BoardRate is mandatory. Please fill in BoardRate.");
                }

                if (String.IsNullOrEmpty(_iMathReq.CPFlag.ToString()))
                {
                    throw new Exception("CPFlag is mandatory. Please fill in CPFlag.");
                }

                if (String.IsNullOrEmpty(_iMathReq.DepositDays.ToString()))
                {
                    throw new Exception("DepositDay field is mandatory. Please fill in DepositDays.");
                }

                if (String.IsNullOrEmpty(_iMathReq.FwdDays.ToString()))
                {
                    throw new Exception("FwdDays field is mandatory. Please fill in FwdDays.");
                }

                if (String.IsNullOrEmpty(_iMathReq.IR1.ToString()))
                {
                    throw new Exception("IR1 is mandatory. Please fill in FwdDays.");
                }

                if (String.IsNullOrEmpty(_iMathReq.IR2.ToString()))
                {
                    throw new Exception("IR2 is mandatory. Please fill in IR2.");
                }

                if (String.IsNullOrEmpty(_iMathReq.MMSpread.ToString()))
                {
                    throw new Exception("MMSpread is mandatory. Please fill in MMSpread.");
                }

                if (String.IsNullOrEmpty(_iMathReq.OptionDays.ToString()))
                {
                    throw new Exception("OptionDays field is mandatory. Please fill in OptionDays.");
                }

                if (String.IsNullOrEmpty(_iMathReq.X.ToString()))
                {
                    throw new Exception("Strike is mandatory. Please fill in strike.");
                }

                if (String.IsNullOrEmpty(_iMathReq.Vol.ToString()))
                {
                    throw new Exception("Volatiltiy is mandatory. Please fill in volatility.");
                }
                if (String.IsNullOrEmpty(_iMathReq.config.ToString()))
                {
                    throw new Exception("config is mandatory. Please fill in volatility.");
                }
                if (String.IsNullOrEmpty(_iMathReq.digits.ToString()))
                {
                    throw new Exception("digits is mandatory. Please fill in volatility.");
                }
                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// Entry for the V2 enhanced and total yield. No validation step runs, so the request goes
        /// straight to the worker after the logger is set.
        /// </summary>
        public CalEnhancedYieldAndTotalYield_V2_Response CalEnhancedYieldAndTotalYield_V2(CalEnhancedYieldAndTotalYield_V2_Request objCalEnhancedYieldAndTotalYield_V2_Request)
        {
            try
            {

                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_CalEnhancedYieldAndTotalYield_V2");
                CalEnhancedYieldAndTotalYield_V2_Response objCalEnhancedYieldAndTotalYield_V2_Response = new CalEnhancedYieldAndTotalYield_V2_Response();
               
                    if (CalEnhancedYieldAndTotalYield_Version2(ref objCalEnhancedYieldAndTotalYield_V2_Request,
                                  ref  objCalEnhancedYieldAndTotalYield_V2_Response))
                    { objCalEnhancedYieldAndTotalYield_V2_Response.RequestStatus = true; }
                    else
                    { objCalEnhancedYieldAndTotalYield_V2_Response.RequestStatus = false; }
              
               
                return objCalEnhancedYieldAndTotalYield_V2_Response;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Worker for V2. It passes both RM-margin switches, excludeRMMarginFromInternalCost and
        /// UseRMMarginToCalculateScaledUpYield, before the ref outputs, and copies six outputs to
        /// the response, including TotalYield and optionBasedOn.
        /// </summary>
        private bool CalEnhancedYieldAndTotalYield_Version2(ref CalEnhancedYieldAndTotalYield_V2_Request objCalEnhancedYieldAndTotalYield_V2_Request,
                                     ref CalEnhancedYieldAndTotalYield_V2_Response objCalEnhancedYieldAndTotalYield_V2_Response)
        {

            try
            {
                double Result = 0;
                double Yield = 0;
                double ScaledUpPremium = 0;
                double ScalingFactor = 0;
                double optionBasedOn = 0;
                double Misc2 = 0;
                double TotalYield = 0;
                objAdditionalFunctions = new AdditionalFunctions(oLogger);
                // In this helper both switches come before the ref block. In the non-V2 helper,
                // excludeRMMarginFromInternalCost comes after ref Misc2 and the second switch is
                // absent, so the two argument lists cannot be swapped.
                Result = objAdditionalFunctions.CalEnhancedYieldAndTotalYield_v2(objCalEnhancedYieldAndTotalYield_V2_Request.Premium, objCalEnhancedYieldAndTotalYield_V2_Request.BoardRate,
                                            objCalEnhancedYieldAndTotalYield_V2_Request.T_Days, objCalEnhancedYieldAndTotalYield_V2_Request.CcyBasis,
                                           objCalEnhancedYieldAndTotalYield_V2_Request.PremiumSpread, objCalEnhancedYieldAndTotalYield_V2_Request.MMSpread,
                                            objCalEnhancedYieldAndTotalYield_V2_Request.RMMargin, objCalEnhancedYieldAndTotalYield_V2_Request.excludeRMMarginFromInternalCost, objCalEnhancedYieldAndTotalYield_V2_Request.UseRMMarginToCalculateScaledUpYield, ref Yield, ref ScaledUpPremium, ref ScalingFactor,
                                     ref optionBasedOn, ref Misc2, ref TotalYield);
                objCalEnhancedYieldAndTotalYield_V2_Response.EnhancedYield = Yield;
                objCalEnhancedYieldAndTotalYield_V2_Response.ScaledUpPremium = ScaledUpPremium;
                objCalEnhancedYieldAndTotalYield_V2_Response.ScalingFactor = ScalingFactor;
                // optionBasedOn occupies the fourth ref position, where CalEnhancedYield has
                // Misc1.
                objCalEnhancedYieldAndTotalYield_V2_Response.optionBasedOn = optionBasedOn;
                objCalEnhancedYieldAndTotalYield_V2_Response.Misc2 = Misc2;
                objCalEnhancedYieldAndTotalYield_V2_Response.TotalYield = TotalYield;
               
                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }

        public CalEnhancedYieldAndTotalYieldResponse CalEnhancedYieldAndTotalYield(CalEnhancedYieldAndTotalYieldRequest objCalEnhancedYieldAndTotalYieldRequest)
        {
            try
            {

                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_CalEnhancedYieldAndTotalYield");
                CalEnhancedYieldAndTotalYieldResponse objCalEnhancedYieldAndTotalYieldResponse = new CalEnhancedYieldAndTotalYieldResponse();
                
                    if (CalEnhancedYieldAndTotalYield(ref objCalEnhancedYieldAndTotalYieldRequest,
                                  ref  objCalEnhancedYieldAndTotalYieldResponse))
                    { objCalEnhancedYieldAndTotalYieldResponse.RequestStatus = true; }
                    else
                    { objCalEnhancedYieldAndTotalYieldResponse.RequestStatus = false; }
                
               
                return objCalEnhancedYieldAndTotalYieldResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Worker for the non-V2 version. It calls LoggerInitialise again with the same arguments,
        /// replacing the logger the entry just created, and builds its helper on the new logger.
        /// </summary>
        private bool CalEnhancedYieldAndTotalYield(ref CalEnhancedYieldAndTotalYieldRequest objCalEnhancedYieldAndTotalYieldRequest,
                                     ref CalEnhancedYieldAndTotalYieldResponse objCalEnhancedYieldAndTotalYieldResponse)
        {

            try
            {
                oLogger = LoggerInitialise("NOUSER", "Pelrorio_Math_CalEnhancedYieldAndTotalYield");
                objAdditionalFunctions = new AdditionalFunctions(oLogger);
                double Result = 0;
                double Yield = 0;
                double ScaledUpPremium = 0;
                double ScalingFactor = 0;
                double optionBasedOn = 0;
                double Misc2 = 0;
                double TotalYield = 0;

                // excludeRMMarginFromInternalCost sits between ref Misc2 and ref TotalYield; there
                // is no UseRMMarginToCalculateScaledUpYield input on this path.
                Result = objAdditionalFunctions.CalEnhancedYieldAndTotalYield(objCalEnhancedYieldAndTotalYieldRequest.Premium, objCalEnhancedYieldAndTotalYieldRequest.BoardRate,
                                            objCalEnhancedYieldAndTotalYieldRequest.T_Days, objCalEnhancedYieldAndTotalYieldRequest.CcyBasis,
                                           objCalEnhancedYieldAndTotalYieldRequest.PremiumSpread, objCalEnhancedYieldAndTotalYieldRequest.MMSpread,
                                            objCalEnhancedYieldAndTotalYieldRequest.RMMargin, ref Yield, ref ScaledUpPremium, ref ScalingFactor,
                                             ref optionBasedOn, ref Misc2, objCalEnhancedYieldAndTotalYieldRequest.excludeRMMarginFromInternalCost,
                                            ref TotalYield);
                objCalEnhancedYieldAndTotalYieldResponse.EnhancedYield = Yield;
                objCalEnhancedYieldAndTotalYieldResponse.ScaledUpPremium = ScaledUpPremium;
                objCalEnhancedYieldAndTotalYieldResponse.ScalingFactor = ScalingFactor;
                objCalEnhancedYieldAndTotalYieldResponse.optionBasedOn = optionBasedOn;
                objCalEnhancedYieldAndTotalYieldResponse.Misc2 = Misc2;
                objCalEnhancedYieldAndTotalYieldResponse.TotalYield = TotalYield;

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAdditionalFunctions = null;
            }
        }
        /// <summary>
        /// Builds a Logger from the LOG section of the INI file, stores it in oLogger and returns
        /// it, so callers can use either the return value or the field. User and classname each get
        /// a trailing underscore: NOUSER and Pelrorio_Math_DeltaCalc become NOUSER_ and
        /// Pelrorio_Math_DeltaCalc_.
        /// </summary>
        public PelroRio.NDLib.Core.Com.Logger LoggerInitialise(string User, string classname = "Pelrorio_Math")
        {
            string _serviceLogPath;

            // ServiceLogPath is reduced to its directory part by Path.GetDirectoryName, so
            // logs/service.log becomes logs, and a bare file name with no directory part becomes
            // an empty string.
            _serviceLogPath = PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath");
            _serviceLogPath = System.IO.Path.GetDirectoryName(_serviceLogPath);


            // LogLevel and WriteLogFileFormat come from the same INI section; the remaining
            // arguments are constants passed unchanged on every call.
            oLogger = new PelroRio.NDLib.Core.Com.Logger(
                                                                                User + "_",
                                                                                classname + "_",
                                                                                "",
                                                                                _serviceLogPath,
                                                                                false,
                                                                                PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"),
                                                                                PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"),
                                                                               true);

            return oLogger;
        }
        #endregion

        #region Math Wrapper Testing
        public string BacksolveForStrikeUsingIterations(
                    string Spot, string CPFlag, string IR1, string IR2, string Volatility,
                    string SettlementDays, string MaturityDays, string ForwardDay, string BoardRate,
                    string RM_Margin, string MM_Spread, string Prem_Spread, string CustomerYield, string PremSpreadBasedOn, string OptionPremBasedOn,
                     string volType_Bid_Mid_Ask, string CcyPair, string TSDFlag, string ExpiryDays, string Ccy_Basis1, string Ccy_Basis2, string VIM, string IRIM, string AP_User, string To_Do_Spot, string EntityID,
                    string Notional,
                   string USD_Notional, string AdjustedSpread, string VolqueryMethodType)
        {
            oLogger = LoggerInitialise(AP_User, "Pelrorio_Math_BacksolveForStrikeUsingIterations");
            objBacksolveFunctions = new BacksolveFunctions(oLogger);
                double S0, r, q, Vol, T_set, T_mat, T_fwd, BoardRate1, RMMargin, MMSpread, PremSpread, CustomerYield1, ExpiryDays1, Ccy_Basis1_1, Ccy_Basis2_1;
                // Both 100-element arrays start as zeros. By position they fill the slots where
                // the service worker passes FixingDays and ForwardDays.
                double[] Adjspot = new double[100];
                Adjspot[0] = 0;

                double[] todToSpotDays = new double[100];
                todToSpotDays[0] = 0;

                double Strike = 0, OptionPrice = 0, OutputVolatility = 0;
                // Seeded with zeros for strike, option price and volatility. Together with
                // toDToSpot it fills the two ref array slots where the service worker passes
                // Adjspot and todToSpotDays.
                double[] Output_Backsolve = new double[100];
                Output_Backsolve[0] = Convert.ToDouble(Strike);
                Output_Backsolve[1] = Convert.ToDouble(OptionPrice);
                Output_Backsolve[2] = Convert.ToDouble(OutputVolatility);

                double[] toDToSpot = new double[100];
                // Only the first element carries To_Do_Spot; the remaining 99 stay 0.
                toDToSpot[0] = Convert.ToDouble(To_Do_Spot);

                double notional = Convert.ToDouble(Notional);
                double USDNotional = Convert.ToDouble(USD_Notional);
                double adjustedSpread = Convert.ToDouble(AdjustedSpread);
                // The daily basis factor is 365 divided by the first currency basis: 360 gives
                // about 1.0139 and 365 gives exactly 1.0. A basis of 0 gives positive infinity
                // rather than an exception, because this is double division.
                double dailyBasisFactor = 365.0 / Convert.ToDouble(Ccy_Basis1);

                S0 = Convert.ToDouble(Spot);
                // IR1 becomes r and IR2 becomes q; they are passed in that order as the third and
                // fourth arguments.
                r = Convert.ToDouble(IR1);
                q = Convert.ToDouble(IR2);
                Vol = Convert.ToDouble(Volatility);
                T_set = Convert.ToDouble(SettlementDays);
                T_mat = Convert.ToDouble(MaturityDays);
                T_fwd = Convert.ToDouble(ForwardDay);
                BoardRate1 = Convert.ToDouble(BoardRate);
                RMMargin = Convert.ToDouble(RM_Margin);
                MMSpread = Convert.ToDouble(MM_Spread);
                PremSpread = Convert.ToDouble(Prem_Spread);
                CustomerYield1 = Convert.ToDouble(CustomerYield);
                ExpiryDays1 = Convert.ToDouble(ExpiryDays);
                Ccy_Basis1_1 = Convert.ToDouble(Ccy_Basis1);
                Ccy_Basis2_1 = Convert.ToDouble(Ccy_Basis2);
                // Premium is always 0 on this wrapper path.
                double Premium = 0;

                // BoardRate1 fills the slot where the service worker passes FD, right after T_fwd.
                return objBacksolveFunctions.Backsolve_Strike_Using_Iterations(
                    S0, CPFlag, r, q, ref Vol, T_set, T_mat, T_fwd, BoardRate1, RMMargin, MMSpread, PremSpread, CustomerYield1,
                  PremSpreadBasedOn, OptionPremBasedOn, volType_Bid_Mid_Ask, CcyPair, TSDFlag, ExpiryDays1, Ccy_Basis1_1, Ccy_Basis2_1, VIM, IRIM,
                  Adjspot, todToSpotDays, AP_User, ref Output_Backsolve, ref toDToSpot, EntityID, notional, USDNotional, adjustedSpread, dailyBasisFactor, VolqueryMethodType, Premium).ToString();

            
        }
        #endregion
        #region Object Pricer
        public BarrierResponse PelroRio_BarrierPricing(BarrierRequest objBarrierRequest)
        {
            // Declared outside the try so finally can clear it. The finally runs after the return
            // value has been taken, so the caller still receives the filled response; the same
            // holds for the other entries written this way.
            BarrierResponse objBarrierResponse = null;
            try
            {

                objBarrierResponse = new BarrierResponse();
                oLogger = LoggerInitialise(objBarrierRequest.AP_User, "Pelrorio_Math");

                // BarrierCalculation returns true on every path that does not throw, so
                // RequestStatus is true even when the engine reported an error; the engine's
                // status travels in ResponseFlag.
                if (BarrierCalculation(ref objBarrierRequest, ref objBarrierResponse))
                    objBarrierResponse.RequestStatus = true;
                else
                    objBarrierResponse.RequestStatus = false;

                return objBarrierResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objBarrierResponse = null;
            }
        }
      
        /// <summary>
        /// Worker for barrier pricing. It re-creates the logger, sets Global_todToSpotDays from
        /// entity configuration, then either writes a placeholder connection-test premium or runs
        /// BarrierCalculationWithStealth and copies its many ref outputs into the response.
        /// </summary>
        private bool BarrierCalculation(ref BarrierRequest objBarrierRequest, ref BarrierResponse objBarrierResponse)
        {
            ProcessStatus ResponseFlag;
            PelroRio.Services.Maths.Class.BarrierAdditionalFunction objBarrierAdditionalFunction = null;

            try
            {

                // Replaces the logger the public entry just set; from here on everything,
                // including the barrier helper, logs under this class name.
                oLogger = LoggerInitialise(objBarrierRequest.AP_User, "Pelrorio_Math_BarrierCalculation");
                // Starts as unsuccessful. On the connection-test path it keeps this value and is
                // never copied to the response.
                ResponseFlag = ProcessStatus.PS_UNSUCCESSFUL;

                double OptionPremiumAmount = 0;
                double UnAdjPremiumAmount = 0;
                double AdjPremiumAmount = 0;
                double BID_Spread = 0;
                double ASK_Spread = 0;
                double IR1 = 0;
                double IR2 = 0;
                double VOL_ATM_MID = 0;
                double VOL_25DP_MID = 0;
                double VOL_25DC_MID = 0;
                double Output_MID_Vol = 0;
                double AdjPremiumPrecentage = 0;
                double OptionPremiumPrecentage = 0;
                double UnAdjPremiumPercentage = 0;
                double VannaCost = 0;
                double VegaCost = 0;
                double VolgaCost = 0;
                double WeightedCost = 0;
                double TouchProbability = 0;
                double StealthCharge = 0;
                double StealthApply = 0;
                double Output_BID_Vol = 0;
                double Output_ASK_Vol = 0;
                double Compounded_IR1 = 0;
                double Compounded_IR2 = 0;
                double Vega = 0;
                double Gamma = 0;
                double Delta = 0;

                double VegaPrecentage = 0;
                double VegaAmount = 0;
                double DeltaPrecentage = 0;
                double DeltaAmount = 0;
                


                 objBarrierAdditionalFunction = new PelroRio.Services.Maths.Class.BarrierAdditionalFunction(oLogger);

                // The setting is looked up for the entity in ID_2, so ID_2 must hold an integer
                // string. Otherwise Convert.ToInt32 throws, and the error comes back wrapped as a
                // PelroRioServiceException.
                string CalAdjustedSpotRateForMismatchSettlementDate = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(objBarrierRequest.ID_2), "NO");
                // ToUpper makes the test ignore case, so y, Y, yes and Yes all enable the offset;
                // any other text, including the NO default, sets it to 0.
                if (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y" || CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES")
                    Global_todToSpotDays = (double)objBarrierRequest.TodToSpotDays;
                else
                    Global_todToSpotDays = 0;

                // A connection test makes no market-data or engine call and sets only
                // AdjPremiumAmount.
                if (objBarrierRequest.ConnectionTest == true)
                {
                    // Blank or whitespace model names and the Vanna-Volga spellings VANNAVOLGA,
                    // VANNA VOLGA, VANNA-VOLGA and VV, in any case, give 0.55. For example, vv
                    // gives 0.55 and BS gives 0.50.
                    if (string.IsNullOrWhiteSpace(objBarrierRequest.PricingModel) ||
                        objBarrierRequest.PricingModel.ToUpper() == "VANNAVOLGA" ||
                        objBarrierRequest.PricingModel.ToUpper() == "VANNA VOLGA" ||
                        objBarrierRequest.PricingModel.ToUpper() == "VANNA-VOLGA" ||
                        objBarrierRequest.PricingModel.ToUpper() == "VV")
                    {
                        objBarrierResponse.AdjPremiumAmount = 0.55;
                    }
                    else
                    {
                        objBarrierResponse.AdjPremiumAmount = 0.50;
                    }

                }
                else
                {
                    // Positional call to watch: CurrentDate goes through ToString, and
                    // Compounded_IR2 is passed before Compounded_IR1. The argument
                    // objBarrierRequest.BarrierList = "" assigns an empty string to the request's
                    // BarrierList and passes it, so any list the caller supplied is overwritten.
                    ResponseFlag = objBarrierAdditionalFunction.BarrierCalculationWithStealth
                            (objBarrierRequest.inputFixing_Days, objBarrierRequest.inputForward_Days, objBarrierRequest.SoftTenorCode, objBarrierRequest.CurrentDate.ToString(), objBarrierRequest.inputCcyPair,
                            objBarrierRequest.Rate_Interpolation_Basis, objBarrierRequest.inputSpot, objBarrierRequest.inputSDValue, objBarrierRequest.KIbarrier,
                            objBarrierRequest.KObarrier, objBarrierRequest.LowerBarrier, objBarrierRequest.UpperBarrier, objBarrierRequest.Barrier, objBarrierRequest.Notional,
                            objBarrierRequest.bankBuySellFlag, objBarrierRequest.inputCPFlag, objBarrierRequest.ID_2, objBarrierRequest.inputCcy1Basis, objBarrierRequest.inputCcy2Basis, objBarrierRequest.optiontype, objBarrierRequest.InvestmentCurrency,
                            objBarrierRequest.premiumccy, objBarrierRequest.BarrierSytle, objBarrierRequest.PricingModel, objBarrierRequest.InputVol,
                            objBarrierRequest.InputRR25, objBarrierRequest.InputBF25, objBarrierRequest.MarketValue, objBarrierRequest.InputIR1, objBarrierRequest.InputIR2,
                            objBarrierRequest.AP_User, objBarrierRequest.inputExpiryDays, objBarrierRequest.StrikeCount, ref OptionPremiumAmount,
                            ref UnAdjPremiumAmount, ref AdjPremiumAmount, ref BID_Spread, ref ASK_Spread, ref Vega, ref IR1, ref IR2,
                            ref VOL_ATM_MID, ref VOL_25DP_MID, ref VOL_25DC_MID, ref Output_MID_Vol, ref Gamma, ref Delta,
                            ref Output_BID_Vol, ref Output_ASK_Vol, ref Compounded_IR2, ref Compounded_IR1,
                            ref OptionPremiumPrecentage, ref UnAdjPremiumPercentage, ref AdjPremiumPrecentage,
                            ref VannaCost, ref VegaCost, ref VolgaCost, ref WeightedCost, ref TouchProbability, ref StealthCharge, ref StealthApply, ref DeltaPrecentage, ref DeltaAmount, ref VegaPrecentage,ref VegaAmount,objBarrierRequest.BarrierList = "", objBarrierRequest.Rebate, Global_todToSpotDays);
                    // These four statuses are only logged; the outputs are still copied below and
                    // the method still returns true.
                    if (ResponseFlag == ProcessStatus.PS_UNSUCCESSFUL || ResponseFlag == ProcessStatus.NO_DATA_IN_DATABASE
                        || ResponseFlag == ProcessStatus.VOLS_NOT_PUBLISHED || ResponseFlag == ProcessStatus.VOL_LIFE_EXPIRED)
                    {
                        oLogger.LogInformationMessage("Error:" + ResponseFlag.ToString());
                    }

                    objBarrierResponse.OptionPremiumAmount = OptionPremiumAmount;
                    objBarrierResponse.UnAdjPremiumAmount = UnAdjPremiumAmount;
                    objBarrierResponse.AdjPremiumAmount = AdjPremiumAmount;
                    objBarrierResponse.OptionPremiumPrecentage = OptionPremiumPrecentage;
                    objBarrierResponse.UnAdjPremiumPercentage = UnAdjPremiumPercentage;
                    objBarrierResponse.AdjPremiumPrecentage = AdjPremiumPrecentage;
                    objBarrierResponse.BID_Spread = BID_Spread;
                    objBarrierResponse.ASK_Spread = ASK_Spread;
                    objBarrierResponse.IR1 = IR1;
                    objBarrierResponse.IR2 = IR2;
                    // Only the ATM mid volatility is multiplied by 100, so an engine value of
                    // 0.105 is reported as 10.5; the 25-delta put and call vols pass through
                    // unscaled.
                    objBarrierResponse.VOL_ATM_MID = VOL_ATM_MID * 100;
                    objBarrierResponse.VOL_25DP_MID = VOL_25DP_MID;
                    objBarrierResponse.VOL_25DC_MID = VOL_25DC_MID;
                    objBarrierResponse.Output_MID_Vol = Output_MID_Vol;
                    objBarrierResponse.ResponseFlag = ResponseFlag;
                    objBarrierResponse.Vega = Vega;
                    objBarrierResponse.Gamma = Gamma;
                    objBarrierResponse.Delta = Delta;
                    objBarrierResponse.Output_BID_Vol = Output_BID_Vol;
                    objBarrierResponse.Output_ASK_Vol = Output_ASK_Vol;
                    objBarrierResponse.Compounded_IR1 = Compounded_IR1;
                    objBarrierResponse.Compounded_IR2 = Compounded_IR2;
                    objBarrierResponse.VannaCost = VannaCost;
                    objBarrierResponse.VegaCost = VegaCost;
                    objBarrierResponse.VolgaCost = VolgaCost;
                    objBarrierResponse.WeightedCost = WeightedCost;
                    objBarrierResponse.TouchProbability = TouchProbability;
                    objBarrierResponse.StealthCharge = StealthCharge;
                    objBarrierResponse.StealthApply = StealthApply;
                    objBarrierResponse.VegaPrecentage = VegaPrecentage;
                    objBarrierResponse.VegaAmount = VegaAmount;
                    objBarrierResponse.DeltaPrecentage = DeltaPrecentage;
                    objBarrierResponse.DeltaAmount = DeltaAmount;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objBarrierAdditionalFunction = null;
            }

        }

        #region Heston
        public HestonPricingResponse PelroRio_HestonPricingForGMC(HestonPricingRequest objHestonRequest)
        {
            HestonPricingResponse objHestonResponse = null;
            try
            {
                objHestonResponse = new HestonPricingResponse();
                oLogger = LoggerInitialise(objHestonRequest.AP_User, "Pelrorio_Math_PelroRio_HestonPricingForGMC");
                // HestonPricingCalculation returns true unless it throws, so a response that comes
                // back always has RequestStatus true.
                if (HestonPricingCalculation(ref objHestonRequest, ref objHestonResponse))
                    objHestonResponse.RequestStatus = true;
                else
                    objHestonResponse.RequestStatus = false;

                return objHestonResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objHestonResponse = null;
            }
        }
        #endregion

        #region DoubleHeston
        public DoubleHestonPricingResponse PelroRio_DoubleHestonPricingForGMC(DoubleHestonPricingRequest objDoubleHestonRequest)
        {
            DoubleHestonPricingResponse objDoubleHestonResponse = null;
            try
            {
                objDoubleHestonResponse = new DoubleHestonPricingResponse();
                oLogger = LoggerInitialise(objDoubleHestonRequest.AP_User, "Pelrorio_Math_PelroRio_HestonPricingForGMC");
                // RequestStatus and ResponseFlag PS_SUCCESSFUL are set together. The worker
                // returns true unless it throws, so the else branch leaves ResponseFlag as the
                // worker set it.
                if (DoubleHestonPricingCalculation(ref objDoubleHestonRequest, ref objDoubleHestonResponse))
                {
                    objDoubleHestonResponse.RequestStatus = true;
                    objDoubleHestonResponse.ResponseFlag = ProcessStatus.PS_SUCCESSFUL;
                }
                else
                    objDoubleHestonResponse.RequestStatus = false;

                return objDoubleHestonResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDoubleHestonResponse = null;
            }
        }


        /// <summary>
        /// Builds a DoubleHestonPricingRequest from strings, copying every field as received except
        /// ConnectionTest, and returns only DoubleHestonPrice from the response.
        /// </summary>
        public string PelroRio_DoubleHestonPricingForGMCWrapper(
              string Seeded, string CalibrateY_N, string AP_User, string ConnectionTest, string InitialSpot, string StartDay, string Rate, string DividendYield, string Volatility,
               string TotalTenor, string NumberOfUnderlyings, string Correlation, string Simulations,
               string InitExpression, string PathExpression, string PayoffExpression, string CurrencyStr, string GreekListcsv, string AssetList, string Method)
        {

            DoubleHestonPricingRequest req = null;
            DoubleHestonPricingResponse res = null;


            try
            {


                req = new DoubleHestonPricingRequest();
                req.Seeded = Seeded;
                req.CalibrateY_N = CalibrateY_N;
                req.AP_User = AP_User;
                // Convert.ToBoolean accepts True or False in any case, turns null into false and
                // throws FormatException for anything else, such as Y or 1.
                req.ConnectionTest = Convert.ToBoolean(ConnectionTest);
                req.InitialSpot = InitialSpot;
                req.StartDay = StartDay;
                req.Rate = Rate;
                req.DividendYield = DividendYield;
                req.Volatility =Volatility;
                req.TotalTenor = TotalTenor;
                req.NumberOfUnderlyings = NumberOfUnderlyings;
                req.Correlation = Correlation;
                req.Simulations = Simulations;
                req.InitExpression = InitExpression;
                req.PathExpression = PathExpression;
                req.PayoffExpression = PayoffExpression;
                req.CurrencyStr = CurrencyStr;
                req.GreekListcsv = GreekListcsv;
                req.AssetList = AssetList;
                req.Method = Method;

                res = new DoubleHestonPricingResponse();

                // Replaces the empty response created just above with the one the entry returns.
                res = PelroRio_DoubleHestonPricingForGMC(req);
                string Price = res.DoubleHestonPrice;
                return Price;
            }
            catch (Exception ex)
            {
                // Wraps once more the PelroRioServiceException that the entry method already
                // throws on failure.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                res = null;
                req = null;
            }

        }


        #endregion

        /// <summary>
        /// This private members contains the logic for HestonPricing Calculation.
        /// </summary>
        private bool HestonPricingCalculation(ref PelroRio.DataContracts.Maths.HestonPricingRequest objHestonRequest,
                                          ref PelroRio.DataContracts.Maths.HestonPricingResponse objHestonResponse)
        {

            HestonMonteCarlo objHeston = null;
            try
            {
                // A connection test gets the placeholder string 0.9 and creates no
                // HestonMonteCarlo.
                if (objHestonRequest.ConnectionTest == true)
                {

                    objHestonResponse.HestonPrice = "0.9";
                }
                else
                {
                    objHeston = new HestonMonteCarlo();

                    // The engine returns the price as a string, which is stored unchanged in
                    // HestonPrice.
                    string HestonPriced = objHeston.getHestonPricingForGMC(objHestonRequest.Seeded, objHestonRequest.InitialSpot, objHestonRequest.StartDay, objHestonRequest.Rate,
                                            objHestonRequest.DividendYield, objHestonRequest.TotalTenor,objHestonRequest.NumberOfUnderlyings,objHestonRequest.Correlation,objHestonRequest.Simulations,
                                            objHestonRequest.InitExpression,objHestonRequest.PathExpression,objHestonRequest.PayoffExpression,objHestonRequest.GreekListcsv,objHestonRequest.AssetList,objHestonRequest.Method);

                    objHestonResponse.HestonPrice = HestonPriced;
                }



                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objHeston = null;
               
            }


        }

        /// <summary>
        /// Worker for double Heston: it optionally calibrates, then prices. A connection test sets
        /// a placeholder price but does not return, so the calibration block below still runs for
        /// it and only the final pricing step is skipped.
        /// </summary>
        private bool DoubleHestonPricingCalculation(ref PelroRio.DataContracts.Maths.DoubleHestonPricingRequest objDoubleHestonRequest,
                                         ref PelroRio.DataContracts.Maths.DoubleHestonPricingResponse objDoubleHestonResponse)
        {
            DoubleHestonCalculation objDoubleHeston = null;
            try
            {
                if (objDoubleHestonRequest.ConnectionTest == true)
                {
                    objDoubleHestonResponse.DoubleHestonPrice = "0.9";
                }

                // CalibrateY_N is matched case-sensitively. Y or YES always recalibrates; N, NO or
                // an empty string calibrates only when no DH parameters are stored for AssetList;
                // any other value, including y or null, skips calibration.
                if (objDoubleHestonRequest.CalibrateY_N == "Y" || objDoubleHestonRequest.CalibrateY_N == "YES")
                {
                    PelroRio.DataContracts.Maths.DoubleHestonCalibrationRequest objDoubleHestonCalibrationRequest = new PelroRio.DataContracts.Maths.DoubleHestonCalibrationRequest();
                    PelroRio.DataContracts.Maths.DoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = new PelroRio.DataContracts.Maths.DoubleHestonCalibrationResponse();

                    objDoubleHestonCalibrationRequest = new PelroRio.DataContracts.Maths.DoubleHestonCalibrationRequest();
                    // AssetList serves as the currency-pair key both for calibration and for the
                    // stored-parameter check below.
                    objDoubleHestonCalibrationRequest.CcyPair = objDoubleHestonRequest.AssetList;
                    objDoubleHestonCalibrationRequest.AP_User = objDoubleHestonRequest.AP_User;
                    objDoubleHestonCalibrationRequest.ConnectionTest = objDoubleHestonRequest.ConnectionTest;
                    // The strings are parsed under the current culture. A TotalTenor such as 30.5
                    // throws FormatException, because Convert.ToInt32 on a string accepts only
                    // whole numbers.
                    objDoubleHestonCalibrationRequest.Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot);
                    objDoubleHestonCalibrationRequest.TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor);

                    objDoubleHestonCalibrationRequest.StartValues = objDoubleHestonRequest.StartDay;
                    // Calibration settings are constants: a 360-day basis, 100 generations, 25
                    // population members and abscissa setting 2. The branch below uses the same
                    // values.
                    objDoubleHestonCalibrationRequest.DayBasis = 360;
                    objDoubleHestonCalibrationRequest.NumbersOfGeneration = 100;
                    objDoubleHestonCalibrationRequest.NumbersOfPopulation = 25;
                    objDoubleHestonCalibrationRequest.Abscissa2use = 2;

                    // The calibration entry calls LoggerInitialise, so oLogger afterwards is the
                    // calibration logger, and the pricing step below receives that logger.
                    objDoubleHestonCalibrationResponse = PelroRio_DoubleHestonCalibration(objDoubleHestonCalibrationRequest);

                }
                else if (objDoubleHestonRequest.CalibrateY_N == "N" || objDoubleHestonRequest.CalibrateY_N == "NO" || objDoubleHestonRequest.CalibrateY_N == "")
                {

                    // DBProvider is built on the current logger and asked whether DH parameters
                    // already exist for AssetList; calibration runs only when it answers false.
                    DBProvider objDataccees = new DBProvider(oLogger);
                    if (!objDataccees.CheckIfParameterPresentForCcy(objDoubleHestonRequest.AssetList, "DH"))
                    {
                        PelroRio.DataContracts.Maths.DoubleHestonCalibrationRequest objDoubleHestonCalibrationRequest = new PelroRio.DataContracts.Maths.DoubleHestonCalibrationRequest();
                        PelroRio.DataContracts.Maths.DoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = new PelroRio.DataContracts.Maths.DoubleHestonCalibrationResponse();

                        objDoubleHestonCalibrationRequest = new PelroRio.DataContracts.Maths.DoubleHestonCalibrationRequest();
                        objDoubleHestonCalibrationRequest.CcyPair = objDoubleHestonRequest.AssetList;
                        objDoubleHestonCalibrationRequest.AP_User = objDoubleHestonRequest.AP_User;
                        objDoubleHestonCalibrationRequest.ConnectionTest = objDoubleHestonRequest.ConnectionTest;
                        objDoubleHestonCalibrationRequest.Spot = Convert.ToDouble(objDoubleHestonRequest.InitialSpot);
                        objDoubleHestonCalibrationRequest.TenorInDays = Convert.ToInt32(objDoubleHestonRequest.TotalTenor);

                        objDoubleHestonCalibrationRequest.StartValues = objDoubleHestonRequest.StartDay;
                        objDoubleHestonCalibrationRequest.DayBasis = 360;
                        objDoubleHestonCalibrationRequest.NumbersOfGeneration = 100;
                        objDoubleHestonCalibrationRequest.NumbersOfPopulation = 25;
                        objDoubleHestonCalibrationRequest.Abscissa2use = 2;

                        objDoubleHestonCalibrationResponse = PelroRio_DoubleHestonCalibration(objDoubleHestonCalibrationRequest);

                    }
                }

                // Pricing runs only outside a connection test, and the engine's string result
                // becomes DoubleHestonPrice.
                if (objDoubleHestonRequest.ConnectionTest == false)
                {
                    objDoubleHeston = new DoubleHestonCalculation(oLogger);

                    string DoubleHestonPriced = objDoubleHeston.getDoubleHestonPricingForGMC(objDoubleHestonRequest.Seeded, objDoubleHestonRequest.InitialSpot, objDoubleHestonRequest.StartDay, objDoubleHestonRequest.Rate, objDoubleHestonRequest.DividendYield, objDoubleHestonRequest.TotalTenor, objDoubleHestonRequest.NumberOfUnderlyings, objDoubleHestonRequest.Correlation, objDoubleHestonRequest.Simulations, objDoubleHestonRequest.InitExpression, objDoubleHestonRequest.PathExpression, objDoubleHestonRequest.PayoffExpression, objDoubleHestonRequest.GreekListcsv, objDoubleHestonRequest.AssetList, objDoubleHestonRequest.Method);
                    objDoubleHestonResponse.DoubleHestonPrice = DoubleHestonPriced;
                }

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objDoubleHeston = null;
                
            }

        }

        public BackSolveHestonPricingResponse PelroRio_BackSolveUsingHeston(BackSolveHestonPricingRequest objHestonBackSolveRequest)
        {
            BackSolveHestonPricingResponse objHestonBackSolveResponse = null;
            try
            {
                objHestonBackSolveResponse = new BackSolveHestonPricingResponse();
                oLogger = LoggerInitialise(objHestonBackSolveRequest.AP_User, "Pelrorio_Math_PelroRio_BackSolveUsingHeston");
                if (BackSolveForHestonPricing(ref objHestonBackSolveRequest, ref objHestonBackSolveResponse))
                    objHestonBackSolveResponse.RequestStatus = true;
                else
                    objHestonBackSolveResponse.RequestStatus = false;

                return objHestonBackSolveResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objHestonBackSolveResponse = null;
            }
        }
        
        /// <summary>
        /// Worker that passes every request field as received to
        /// HestonMonteCarlo.SolveForUsingHeston and stores its string result in BackSolveValue. No
        /// ConnectionTest check is made here, so every request runs the solver.
        /// </summary>
        private bool BackSolveForHestonPricing(ref PelroRio.DataContracts.Maths.BackSolveHestonPricingRequest objHestonBackSolveRequest,
                                          ref PelroRio.DataContracts.Maths.BackSolveHestonPricingResponse objHestonBackSolveResponse)
        {
         
            HestonMonteCarlo objHeston = null;
          
            try
            {
                objHeston = new HestonMonteCarlo();

                string BackSolveHeston = objHeston.SolveForUsingHeston(objHestonBackSolveRequest.initExpression,objHestonBackSolveRequest.pathExpression, objHestonBackSolveRequest.payoffExpression, objHestonBackSolveRequest.correlationString,
                    objHestonBackSolveRequest.riskFreeRateString, objHestonBackSolveRequest.divYieldString, objHestonBackSolveRequest.spotList, objHestonBackSolveRequest.volatility, objHestonBackSolveRequest.hardTenor, objHestonBackSolveRequest.basketSize,
                    objHestonBackSolveRequest.solveFor, objHestonBackSolveRequest.targetPremium, objHestonBackSolveRequest.varName, objHestonBackSolveRequest.flatVolYN, objHestonBackSolveRequest.assetList, objHestonBackSolveRequest.solveForRoot, objHestonBackSolveRequest.iterations, objHestonBackSolveRequest.numsim, objHestonBackSolveRequest.Method);
                objHestonBackSolveResponse.BackSolveValue = BackSolveHeston;
                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objHeston = null;
               
            }
        }

        /// <summary>
        /// This Method is used to  Calibrate Heston parameters
        /// </summary>
        public PelroRio.DataContracts.Maths.HestonDECalibritionResponse PelroRio_HestonDECalibration(PelroRio.DataContracts.Maths.HestonDECalibritionRequest objHestonDERequest)
        {
            PelroRio.DataContracts.Maths.HestonDECalibritionResponse objHestonDEResponse = null;
            try
            {
                objHestonDEResponse = new PelroRio.DataContracts.Maths.HestonDECalibritionResponse();
                oLogger = LoggerInitialise(objHestonDERequest.AP_User, "Pelrorio_Math_PelroRio_HestonDECalibration");
                if (HestonDECalculation(ref objHestonDERequest, ref objHestonDEResponse))
                    objHestonDEResponse.RequestStatus = true;
                else
                    objHestonDEResponse.RequestStatus = false;

                return objHestonDEResponse;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objHestonDEResponse = null;
            }


        }
       
        /// <summary>
        /// This private members contains the logic for HestonCalibration Calculation.
        /// </summary>
        private bool HestonDECalculation(ref PelroRio.DataContracts.Maths.HestonDECalibritionRequest objHestonDERequest,
                                         ref PelroRio.DataContracts.Maths.HestonDECalibritionResponse objHestonDEResponse)
        {
            HestonDECalibration objHestonDECali =null;
            try
            {
                // The calibrator is created before the connection-test check, so it is built even
                // when only the placeholder 0.7 is returned.
                objHestonDECali = new HestonDECalibration(oLogger);

                if (objHestonDERequest.ConnectionTest == true)
                {
                    objHestonDEResponse.DECalibratedParams = "0.7";
                }
                else
                {
                    // Passes pair, start values, spot, abscissa setting, day basis, CallsAndPuts,
                    // generation and population counts, crossover ratio and mutation factor; the
                    // engine returns the calibrated parameters as one string.
                    string DECaliParms = objHestonDECali.HestonDE(objHestonDERequest.CcyPair, objHestonDERequest.StartValues, objHestonDERequest.Spot, objHestonDERequest.Abscissa2use,
                                         objHestonDERequest.DayBasis, objHestonDERequest.CallsAndPuts, objHestonDERequest.NumbersOfGenerations, objHestonDERequest.NumbersOfPopulations,
                                         objHestonDERequest.CrossOverRatio, objHestonDERequest.MutationFactor);
                    objHestonDEResponse.DECalibratedParams = DECaliParms;
                }



                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objHestonDECali = null;
            }


        }

        /// <summary>
        /// This Method is used to  Calibrate Heston parameters
        /// </summary>
        public PelroRio.DataContracts.Maths.HestonCuiCalibritionResponse PelroRio_HestonCuiCalibration(PelroRio.DataContracts.Maths.HestonCuiCalibritionRequest objHestonCuiRequest)
        {
            try
            {
                // Here the response is created inside the try and there is no finally block; the
                // worker fills it the same way as in the DE calibration.
                PelroRio.DataContracts.Maths.HestonCuiCalibritionResponse objHestonCuiResponse = new PelroRio.DataContracts.Maths.HestonCuiCalibritionResponse();

                oLogger = LoggerInitialise(objHestonCuiRequest.AP_User, "Pelrorio_Math_PelroRio_HestonCuiCalibration");
                if (HestonCuiCalculation(ref objHestonCuiRequest, ref objHestonCuiResponse))
                    objHestonCuiResponse.RequestStatus = true;
                else
                    objHestonCuiResponse.RequestStatus = false;

                return objHestonCuiResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
        /// <summary>
        /// This private members contains the logic for HestonCalibration Calculation.
        /// </summary>
        private bool HestonCuiCalculation(ref PelroRio.DataContracts.Maths.HestonCuiCalibritionRequest objHestonCuiRequest,
                                          ref PelroRio.DataContracts.Maths.HestonCuiCalibritionResponse objHestonCuiResponse)
        {
            HestonCuiCalibration objHestonCuiCali =null;
            try
            {
                // Same shape as the DE calibration, with placeholder 0.65 and only five inputs: no
                // generation, population, crossover or mutation settings.
                objHestonCuiCali = new HestonCuiCalibration(oLogger);

                if (objHestonCuiRequest.ConnectionTest == true)
                {
                    objHestonCuiResponse.CuiCalibratedParams = "0.65";
                }
                else
                {
                    string CuiCaliParms = objHestonCuiCali.HestonCui(objHestonCuiRequest.CcyPair, objHestonCuiRequest.StartValues, objHestonCuiRequest.Spot,
                                      objHestonCuiRequest.Abscissa2use,objHestonCuiRequest.DayBasis);
                    objHestonCuiResponse.CuiCalibratedParams = CuiCaliParms;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objHestonCuiCali = null;
            }

        }

        #region FXFP Section

        /// <summary>
        /// This Method is used to Price FXFP Pricing
        /// </summary>
        public PelroRio.DataContracts.Maths.FXFPResponse PelroRio_FXFPPricing(PelroRio.DataContracts.Maths.FXFPRequest objFXFPRequest)
        {
            PelroRio.DataContracts.Maths.FXFPResponse objFXFPResponse = null;
            try
            {
                objFXFPResponse = new PelroRio.DataContracts.Maths.FXFPResponse();
                oLogger = LoggerInitialise(objFXFPRequest.AP_User, "Pelrorio_Math_PelroRio_FXFPPricing");
                if (FXFPCalculation(ref objFXFPRequest, ref objFXFPResponse))
                    objFXFPResponse.RequestStatus = true;
                else
                    objFXFPResponse.RequestStatus = false;

                return objFXFPResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXFPResponse = null;

            }
        }

        /// <summary>
        /// This private members contains the logic for PelroRio_FXFPPricing Calculation.
        /// </summary>
        private bool FXFPCalculation(ref PelroRio.DataContracts.Maths.FXFPRequest objFXFPRequest,
                                          ref PelroRio.DataContracts.Maths.FXFPResponse objFXFPResponse)
        {
           
            FXFPPricing objFXFPPricing = null;
            try
            {
                // A connection test gets the placeholder 0.75; otherwise GetFXFP_Price returns the
                // value stored in FXFP_Value.
                if (objFXFPRequest.ConnectionTest == true)
                {
                    objFXFPResponse.FXFP_Value = "0.75";
                }
                else
                {


                    objFXFPPricing = new FXFPPricing(oLogger);

                    // The order is positional: tenor, date, pair and side, one conversion rate,
                    // reference and barrier rates, the two frequencies, investment currency, year
                    // basis, amount, entity, solve target, model, four vega-range template codes,
                    // debug switches, reference price and fixing count.
                    objFXFPResponse.FXFP_Value = objFXFPPricing.GetFXFP_Price(objFXFPRequest.SoftTenorCode, objFXFPRequest.currentDate, objFXFPRequest.assetPair, objFXFPRequest.buySell, objFXFPRequest.conversionRate,
                        objFXFPRequest.referenceRate, objFXFPRequest.barrierRate, objFXFPRequest.settlementFrequency, objFXFPRequest.fixingFrequency, objFXFPRequest.investmentCurrency, objFXFPRequest.yearBasis,
                        objFXFPRequest.TotalInvAmount, objFXFPRequest.EntityID, objFXFPRequest.solveFor, objFXFPRequest.PricingModel, objFXFPRequest.TemplateCode_VegaRangeByCcyPair,
                        objFXFPRequest.TemplateCode_VegaRangeByTenor, objFXFPRequest.TemplateCode_VegaRangeByNotional, objFXFPRequest.TemplateCode_VegaRangeByOption,
                        objFXFPRequest.showDebugMsgYN, objFXFPRequest.debugLogPath, objFXFPRequest.ReferencePrice, objFXFPRequest.no_of_Fixings);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXFPPricing = null;
            }

        }


        public PelroRio.DataContracts.Maths.FXFPBackSolveResponse PelroRio_FXFPBackSolvePricing(PelroRio.DataContracts.Maths.FXFPBackSolveRequest objFXFPBackSolveRequest)
        {
            PelroRio.DataContracts.Maths.FXFPBackSolveResponse objFXFPBackSolveResponse = null;
            try
            {
                objFXFPBackSolveResponse = new PelroRio.DataContracts.Maths.FXFPBackSolveResponse();
                oLogger = LoggerInitialise(objFXFPBackSolveRequest.AP_User, "Pelrorio_Math_PelroRio_FXFPBackSolvePricing");
                if (FXFPBackSolveCalculation(ref objFXFPBackSolveRequest, ref objFXFPBackSolveResponse))
                    objFXFPBackSolveResponse.RequestStatus = true;
                else
                    objFXFPBackSolveResponse.RequestStatus = false;

                return objFXFPBackSolveResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXFPBackSolveResponse = null;

            }
        }

        /// <summary>
        /// This private members contains the logic for PelroRio_FXFPBackSolvePricing Calculation.
        /// </summary>
        private bool FXFPBackSolveCalculation(ref PelroRio.DataContracts.Maths.FXFPBackSolveRequest objFXFPBackSolveRequest,
                                        ref PelroRio.DataContracts.Maths.FXFPBackSolveResponse objFXFPBackSolveResponse)
        {
           
            FXFPPricing objFXFPPricing = null;
            try
            {
                // A connection test gets the placeholder 9. The real path differs from FXFP
                // pricing by taking three conversion rates instead of one.
                if (objFXFPBackSolveRequest.ConnectionTest == true)
                {
                    objFXFPBackSolveResponse.FXFPBackSolve_Value = "9";
                }
                else
                {

                    objFXFPPricing = new FXFPPricing(oLogger);

                    objFXFPBackSolveResponse.FXFPBackSolve_Value = objFXFPPricing.GetFXFP_BackSolve(objFXFPBackSolveRequest.SoftTenorCode, objFXFPBackSolveRequest.currentDate, objFXFPBackSolveRequest.assetPair, objFXFPBackSolveRequest.buySell, objFXFPBackSolveRequest.conversionRate1,
                        objFXFPBackSolveRequest.conversionRate2, objFXFPBackSolveRequest.conversionRate3, objFXFPBackSolveRequest.referenceRate, objFXFPBackSolveRequest.barrierRate, objFXFPBackSolveRequest.settlementFrequency, objFXFPBackSolveRequest.fixingFrequency, objFXFPBackSolveRequest.investmentCurrency, objFXFPBackSolveRequest.yearBasis,
                        objFXFPBackSolveRequest.TotalInvAmount, objFXFPBackSolveRequest.EntityID, objFXFPBackSolveRequest.solveFor, objFXFPBackSolveRequest.PricingModel,
                       objFXFPBackSolveRequest.TemplateCode_VegaRangeByCcyPair, objFXFPBackSolveRequest.TemplateCode_VegaRangeByTenor, objFXFPBackSolveRequest.TemplateCode_VegaRangeByNotional, objFXFPBackSolveRequest.TemplateCode_VegaRangeByOption,
                       objFXFPBackSolveRequest.showDebugMsgYN, objFXFPBackSolveRequest.debugLogPath, objFXFPBackSolveRequest.ReferencePrice, objFXFPBackSolveRequest.no_of_Fixings
                       );

                }

                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXFPPricing = null;
            }

        }

        #endregion

        /// <summary>
        /// This Method is used to Backsolve For FXAccumulators for Strike.
        /// </summary>
        public PelroRio.DataContracts.Maths.FXAccumBackSolveResponse PelroRio_FXAccumBackSolvePricingForStrike(PelroRio.DataContracts.Maths.FXAccumBackSolveRequest objAccumBackSolveRequest)
        {
           
            PelroRio.DataContracts.Maths.FXAccumBackSolveResponse objAccumBackSolveResponse = null;
            try
            {
                objAccumBackSolveResponse = new DataContracts.Maths.FXAccumBackSolveResponse();
                oLogger = LoggerInitialise(objAccumBackSolveRequest.AP_User, "Pelrorio_PelroRio_FXAccumBackSolvePricingForStrike");
                if (FXAccumBackSolveCalculationForStrike(ref objAccumBackSolveRequest, ref objAccumBackSolveResponse))
                    objAccumBackSolveResponse.RequestStatus = true;
                else
                    objAccumBackSolveResponse.RequestStatus = false;

                return objAccumBackSolveResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objAccumBackSolveResponse = null;

            }
        }

        /// <summary>
        /// Worker that passes the full accumulator description to AccumBacksolverforstrike,
        /// including the request's current Strike and PremiumPercentage. The solver returns the
        /// solved strike and fills Delta and Vega by ref.
        /// </summary>
        private bool FXAccumBackSolveCalculationForStrike(ref PelroRio.DataContracts.Maths.FXAccumBackSolveRequest objAccumBackSolveRequest,
                                                          ref PelroRio.DataContracts.Maths.FXAccumBackSolveResponse objAccumBackSolveResponse)
        {
           
            PelroRio.Services.Maths.Class.AccumulatePricing objAccumulatePricing = null;

            try
            {
                objAccumulatePricing = new Class.AccumulatePricing(oLogger);
                double Delta = 0.0, Vega = 0.0;
                objAccumBackSolveResponse.BackSolveStrike = objAccumulatePricing.AccumBacksolverforstrike(objAccumBackSolveRequest.Spot, objAccumBackSolveRequest.Strike, objAccumBackSolveRequest.ExpiryDay,
                    objAccumBackSolveRequest.ForwardDay, objAccumBackSolveRequest.IR1, objAccumBackSolveRequest.IR2, objAccumBackSolveRequest.Volatility, objAccumBackSolveRequest.Notionalperfixing,
                    objAccumBackSolveRequest.SettlementFrequency, objAccumBackSolveRequest.Leverage, objAccumBackSolveRequest.Guarantee, objAccumBackSolveRequest.Barrier, objAccumBackSolveRequest.KOFlag, objAccumBackSolveRequest.KOFrequency,
                    objAccumBackSolveRequest.PremiumPercentage, objAccumBackSolveRequest.Product, ref Delta, ref Vega);

                objAccumBackSolveResponse.Delta = Delta;
                objAccumBackSolveResponse.Vega = Vega;

                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objAccumulatePricing = null;
            }


        }


        /// <summary>
        /// This Method is used to Backsolve For FXAccumulators for Barrier.
        /// </summary>
        public PelroRio.DataContracts.Maths.FXAccumBackSolveResponse PelroRio_FXAccumBackSolvePricingForBarrier(PelroRio.DataContracts.Maths.FXAccumBackSolveRequest objAccumBackSolveRequest)
        {
           
            PelroRio.DataContracts.Maths.FXAccumBackSolveResponse objAccumBackSolveResponse = null;
            try
            {
                objAccumBackSolveResponse = new DataContracts.Maths.FXAccumBackSolveResponse();
                oLogger = LoggerInitialise(objAccumBackSolveRequest.AP_User, "PelroRio_Math_PelroRio_FXAccumBackSolvePricingForBarrier");
                if (FXAccumBackSolveCalculationForBarrier(ref objAccumBackSolveRequest, ref objAccumBackSolveResponse))
                    objAccumBackSolveResponse.RequestStatus = true;
                else
                    objAccumBackSolveResponse.RequestStatus = false;

                return objAccumBackSolveResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objAccumBackSolveResponse = null;

            }
        }

        /// <summary>
        /// Worker for the barrier backsolve, built like the strike version above.
        /// </summary>
        private bool FXAccumBackSolveCalculationForBarrier(ref PelroRio.DataContracts.Maths.FXAccumBackSolveRequest objAccumBackSolveRequest,
                                                               ref PelroRio.DataContracts.Maths.FXAccumBackSolveResponse objAccumBackSolveResponse)
        {
           
            PelroRio.Services.Maths.Class.AccumulatePricing objAccumulatePricing = null;
            try
            {
                objAccumulatePricing = new Class.AccumulatePricing(oLogger);
                double Delta = 0.0, Vega = 0.0;
                // Takes the same inputs as the strike backsolve, in the same order; only the
                // solver method and the response field, BackSolveBarrier, differ.
                objAccumBackSolveResponse.BackSolveBarrier = objAccumulatePricing.AccumBacksolverforbarrier(objAccumBackSolveRequest.Spot, objAccumBackSolveRequest.Strike, objAccumBackSolveRequest.ExpiryDay,
                    objAccumBackSolveRequest.ForwardDay, objAccumBackSolveRequest.IR1, objAccumBackSolveRequest.IR2, objAccumBackSolveRequest.Volatility, objAccumBackSolveRequest.Notionalperfixing,
                    objAccumBackSolveRequest.SettlementFrequency, objAccumBackSolveRequest.Leverage, objAccumBackSolveRequest.Guarantee, objAccumBackSolveRequest.Barrier, objAccumBackSolveRequest.KOFlag, objAccumBackSolveRequest.KOFrequency,
                     objAccumBackSolveRequest.PremiumPercentage, objAccumBackSolveRequest.Product, ref Delta, ref Vega);

                objAccumBackSolveResponse.Delta = Delta;
                objAccumBackSolveResponse.Vega = Vega;

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objAccumulatePricing = null;
            }
        }

        /// <summary>
        /// This Method is used to  calculate FXCollar Pricing
        /// </summary>
        public PelroRio.DataContracts.Maths.FXCollarResponse PelroRio_FXCollarPricing(PelroRio.DataContracts.Maths.FXCollarRequest objFXCollarRequest)
        {
            PelroRio.DataContracts.Maths.FXCollarResponse objFXCollarResponse = null;
            try
            {
                objFXCollarResponse = new PelroRio.DataContracts.Maths.FXCollarResponse();
                // EntityID serves here as the log user name, and the worker converts it to an int
                // for the configuration lookup, so it must be an integer string.
                oLogger = LoggerInitialise(objFXCollarRequest.EntityID, "PelroRio_Math_PelroRio_PelroRio_FXCollarPricing");
                if (FXCollarCalculation(ref objFXCollarRequest, ref objFXCollarResponse))
                    objFXCollarResponse.RequestStatus = true;
                else
                    objFXCollarResponse.RequestStatus = false;

                return objFXCollarResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXCollarResponse = null;

            }
        }

        /// <summary>
        /// Worker for collar pricing. It sets Global_todToSpotDays by the same rule as barrier
        /// pricing, keyed on EntityID, then prices through GetFXCollar_Price and passes the offset
        /// as the last argument.
        /// </summary>
        private bool FXCollarCalculation(ref PelroRio.DataContracts.Maths.FXCollarRequest objFXCollarRequest,
                                         ref PelroRio.DataContracts.Maths.FXCollarResponse objFXCollarResponse)
        {
           
            FXCollar objFXCollarCall = null;
            try
            {
                string CalAdjustedSpotRateForMismatchSettlementDate = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(objFXCollarRequest.EntityID), "NO");
                if (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y" || CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES")
                    Global_todToSpotDays = (double)objFXCollarRequest.TodToSpotDays;
                else
                    Global_todToSpotDays = 0;

                objFXCollarCall = new FXCollar(oLogger);

                objFXCollarResponse.FXCollarPremium = objFXCollarCall.GetFXCollar_Price(objFXCollarRequest.SoftTenorCode, objFXCollarRequest.lowerStrike, objFXCollarRequest.upperStrike, objFXCollarRequest.ProductType,
                    objFXCollarRequest.currentDate, objFXCollarRequest.assetPair, objFXCollarRequest.buySell, objFXCollarRequest.settlementFrequency, objFXCollarRequest.fixingFrequency,
                         objFXCollarRequest.notionalCurrency, objFXCollarRequest.premiumCurrency, objFXCollarRequest.yearBasis, objFXCollarRequest.NotionalPerFix, objFXCollarRequest.EntityID
                        , objFXCollarRequest.solveFor, objFXCollarRequest.no_of_Fixings, objFXCollarRequest.spot,Global_todToSpotDays);

                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXCollarCall = null;
            }

        }

        /// <summary>
        /// This Method is used to Backsolve FXCollar
        /// </summary>
        public PelroRio.DataContracts.Maths.FXCollarBackSolveResponse PelroRio_FXCollarBackSolve(PelroRio.DataContracts.Maths.FXCollarBackSolveRequest objFXCollarBackSolveRequest)
        {
            PelroRio.DataContracts.Maths.FXCollarBackSolveResponse objFXCollarBackSolveResponse = null;
            try
            {
                objFXCollarBackSolveResponse = new PelroRio.DataContracts.Maths.FXCollarBackSolveResponse();
                oLogger = LoggerInitialise(objFXCollarBackSolveRequest.EntityID, "PelroRio_Math_PelroRio_FXCollarBackSolve");
                if (FXCollarBackSolveCalculation(ref objFXCollarBackSolveRequest, ref objFXCollarBackSolveResponse))
                    objFXCollarBackSolveResponse.RequestStatus = true;
                else
                    objFXCollarBackSolveResponse.RequestStatus = false;

                return objFXCollarBackSolveResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXCollarBackSolveResponse = null;

            }
        }

        /// <summary>
        /// Backsolve worker with the same offset rule. GetFXCollar_BackSolve takes a single
        /// UpperorLowerStrike and adds Upfront just before the offset.
        /// </summary>
        private bool FXCollarBackSolveCalculation(ref PelroRio.DataContracts.Maths.FXCollarBackSolveRequest objFXCollarBackSolveRequest,
                                                  ref PelroRio.DataContracts.Maths.FXCollarBackSolveResponse objFXCollarBackSolveResponse)
        {
           
            FXCollar objFXCollarCall = null;
            try
            {
                string CalAdjustedSpotRateForMismatchSettlementDate = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalAdjustedSpotRateForMismatchSettlementDate", Convert.ToInt32(objFXCollarBackSolveRequest.EntityID), "NO");
                if (CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "Y" || CalAdjustedSpotRateForMismatchSettlementDate.ToUpper() == "YES")
                    Global_todToSpotDays = (double)objFXCollarBackSolveRequest.TodToSpotDays;
                else
                    Global_todToSpotDays = 0;

               objFXCollarCall = new FXCollar(oLogger);

                objFXCollarBackSolveResponse.FXCollarBackSolve = objFXCollarCall.GetFXCollar_BackSolve(objFXCollarBackSolveRequest.SoftTenorCode, objFXCollarBackSolveRequest.UpperorLowerStrike, objFXCollarBackSolveRequest.ProductType,
                    objFXCollarBackSolveRequest.currentDate, objFXCollarBackSolveRequest.assetPair, objFXCollarBackSolveRequest.buySell, objFXCollarBackSolveRequest.settlementFrequency, objFXCollarBackSolveRequest.fixingFrequency,
                         objFXCollarBackSolveRequest.notionalCurrency, objFXCollarBackSolveRequest.premiumCurrency, objFXCollarBackSolveRequest.yearBasis, objFXCollarBackSolveRequest.NotionalPerFix, objFXCollarBackSolveRequest.EntityID
                        , objFXCollarBackSolveRequest.solveFor, objFXCollarBackSolveRequest.no_of_Fixings,objFXCollarBackSolveRequest.spot, objFXCollarBackSolveRequest.Upfront, Global_todToSpotDays);

                return true;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objFXCollarCall = null;
            }
        }

        /// <summary>
        /// This Method is used to Backsolve For FXFPDigital.
        /// </summary>
        public PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceResponse PelroRio_DigitalBacksolvePricing(PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceRequest objRequest)
        {
           
            PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceResponse objResponse = null;
            try
            {
                objResponse = new DataContracts.Maths.FXBackSolveForDigitalPriceResponse();
                oLogger = LoggerInitialise(objRequest.AP_User, "Pelrorio_Math_PelroRio_DigitalBacksolvePricing");
                if (FXDigitalBackSolveCalculation(ref objRequest, ref objResponse))
                    objResponse.RequestStatus = true;
                else
                    objResponse.RequestStatus = false;

                return objResponse;
            }
            catch (Exception ex)
            { 
                    throw new PelroRioServiceException(ex);
            }
            finally
            {
                objResponse = null;

            }
        }

        /// <summary>
        /// Worker that calls DigitalBSBackSolve with premium, option and rebate terms, spot, both
        /// barriers plus Barrier and Strike, day counts, rates, volatility, product, bases,
        /// notional, coupon bounds and SolveFor. It returns the solved value and fills Delta and
        /// Vega.
        /// </summary>
        private bool FXDigitalBackSolveCalculation(ref PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceRequest objRequest,
                                                   ref PelroRio.DataContracts.Maths.FXBackSolveForDigitalPriceResponse objResponse)
        {
           
            PelroRio.Services.Maths.Class.BackSolveForBarrier objFXBackSolvePricing = null;
            try
            {
                objFXBackSolvePricing = new PelroRio.Services.Maths.Class.BackSolveForBarrier(oLogger);

                double Delta = 0.0, Vega = 0.0;

                objResponse.BacksolveValue = objFXBackSolvePricing.DigitalBSBackSolve(objRequest.Premium, objRequest.Optiontype, objRequest.Rebate, objRequest.RebateCcy, objRequest.Spot,
                    objRequest.LowerBarrier, objRequest.FixingDays, objRequest.Forwarddays, objRequest.IR1, objRequest.IR2, objRequest.Volatility, objRequest.Product,
                    objRequest.RebatePaidAt, objRequest.UpperBarrier, objRequest.Ccy1Basis, objRequest.Ccy2Basis, objRequest.Notional, objRequest.MinCouponPerc, objRequest.MaxCouponPerc
                    , objRequest.Strike, objRequest.Barrier, objRequest.SolveFor,
                    ref Delta, ref Vega);
                  
                objResponse.Delta = Delta;
                objResponse.Vega = Vega;
                
                return true;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objFXBackSolvePricing = null;
            }
        }

        /// <summary>
        /// This Method is used to  Pricing FXAccumulators.
        /// </summary>
        public PelroRio.DataContracts.Maths.FXAccumPriceResponse PelroRio_AccumPricing(PelroRio.DataContracts.Maths.FXAccumPriceRequest objRequest)
        {
            PelroRio.DataContracts.Maths.FXAccumPriceResponse objResponse = null;
            try
            {
                objResponse = new DataContracts.Maths.FXAccumPriceResponse();
                oLogger = LoggerInitialise(objRequest.AP_User, "Pelrorio_Math_PelroRio_AccumPricing");
                // Unlike the other entries, RequestStatus here follows the engine, because
                // FXAccumPricingCalculation returns AccumPricing's own bool.
                if (FXAccumPricingCalculation(ref objRequest, ref objResponse))
                    objResponse.RequestStatus = true;
                else
                    objResponse.RequestStatus = false;

                return objResponse;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objResponse = null;

            }
        }

        private bool FXAccumPricingCalculation(ref PelroRio.DataContracts.Maths.FXAccumPriceRequest objRequest,
                                               ref PelroRio.DataContracts.Maths.FXAccumPriceResponse objResponse)
        {
           
            PelroRio.Services.Maths.Class.AccumulatePricing objFXAccumulatePricing = null;
            bool Result = false;
            try
            {

                objFXAccumulatePricing = new Class.AccumulatePricing(oLogger);

                double Price = 0.0, Delta = 0.0, Gamma = 0.0, Vega = 0.0;

                // The request's UpperBarrier fills the barrier slot, and the ref outputs come
                // before Product in the argument list.
                Result = objFXAccumulatePricing.AccumPricing(objRequest.Spot, objRequest.Strike, objRequest.ExpiryDay,
                   objRequest.ForwardDay, objRequest.IR1, objRequest.IR2, objRequest.Volatility, objRequest.Notionalperfixing,
                   objRequest.SettlementFrequency, objRequest.Leverage, objRequest.Guarantee, objRequest.UpperBarrier, objRequest.KOFlag,
                   objRequest.KOFrequency, ref Price, ref Delta, ref Vega, objRequest.Product);
                // Price, Delta and Vega are copied whether or not AccumPricing reported success.
                objResponse.Price = Price;
                objResponse.Delta = Delta;
                objResponse.Vega = Vega;

                return Result;
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
            finally
            {
                objFXAccumulatePricing = null;
            }
        }

        #endregion

        #region Stand Alone Dlls for FinCAD

        #region Wrapper
        /// <summary>
        /// Batch wrapper in which each list argument is a semicolon-separated string with one entry
        /// per trade. For each index below totalCount it looks up the pair's currency bases, builds
        /// a BarrierRequest, prices it through PelroRio_BarrierPricing and appends ten result
        /// fields to the returned string.
        /// </summary>
        public string Wrapper_BSBarrierCalculation(string fixingDay, string bankBuySell, string Barrier,
              string KIBarrier, string KOBbarrier, string UpperBarier, string LowerBarrier, string BarrierSytle,
              string CurrencyPair, string Call_PutFlag, string Input_Strike, string InputSpot,
              string InputInvestmentCurrency, string InputNotional, string InputOptionType, string InputPremiumCurrency, string Input_PricingModel, string EntityID,
              string totalCount, double InputBF25 = 0, double InputRR25 = 0, double InputVol = 0, string MarketValue = "YES")
        {
            string return_string = "";

            // The return value is not used; the call matters for its side effect of storing the
            // logger in oLogger, which the Start time line relies on.
            LoggerInitialise(EntityID, "Pelrorio_Math_Wrapper_BSBarrierCalculation");

            DateTime ss = DateTime.Now;
            oLogger.LogInformationMessage("Start time : " + ss.ToString());


            double fixingDay_1 = 0;
            // These two-element day arrays are reused for every trade; only element 0 is set, and
            // element 1 stays 0.
            double[] T_setdays = new double[2];
            double[] T_setdays1 = new double[2];
            double[] T_setdays2 = new double[2];
            // The output arrays hold 2000 entries, so a totalCount above 2000 throws
            // IndexOutOfRangeException once the loop passes index 1999.
            double[] Ir1_1 = new double[2000];
            double[] Ir2_2 = new double[2000];
            double[] Output_MID_Vol = new double[2000];
            double[] OptionPremiumPrecentage = new double[2000];
            double[] touchprob = new double[2000];

            double[] UnAdjPremiumPercentage = new double[2000];
            double[] VolGammaVannaCostPrecentage = new double[2000];

            double[] UnAdjPremiumAmount = new double[2000];
            double[] VolGammaVannaCost = new double[2000];
            double[] StealthApply = new double[2000];
            double[] VegaPrecentage = new double[2000];
            double[] DeltaPrecentage = new double[2000];
            double[] VegaAmount = new double[2000];
            double[] DeltaAmount = new double[2000];

            // totalCount must parse as an int, and each list must have at least that many entries;
            // a shorter list throws IndexOutOfRangeException at its first missing index.
            int TotalCount_1 = Convert.ToInt32(totalCount);
            double DmiviVelrmalization = 0;


            string[] fixingDay_string = new string[TotalCount_1];
            fixingDay_string = fixingDay.Split(';');

            string[] bankBuySell_String = new string[TotalCount_1];
            bankBuySell_String = bankBuySell.Split(';');

            string[] Barrier_String = new string[TotalCount_1];
            Barrier_String = Barrier.Split(';');

            string[] KIBarrier_String = new string[TotalCount_1];
            KIBarrier_String = KIBarrier.Split(';');

            string[] KOBbarrier_String = new string[TotalCount_1];
            KOBbarrier_String = KOBbarrier.Split(';');

            string[] UpperBarier_String = new string[TotalCount_1];
            UpperBarier_String = UpperBarier.Split(';');

            string[] LowerBarrier_String = new string[TotalCount_1];
            LowerBarrier_String = LowerBarrier.Split(';');

            string[] BarrierSytle_String = new string[TotalCount_1];
            BarrierSytle_String = BarrierSytle.Split(';');

            string[] CurrencyPair_String = new string[TotalCount_1];
            CurrencyPair_String = CurrencyPair.Split(';');

            string[] Call_PutFlag_String = new string[TotalCount_1];
            Call_PutFlag_String = Call_PutFlag.Split(';');

            string[] Input_Strike_String = new string[TotalCount_1];
            Input_Strike_String = Input_Strike.Split(';');

            string[] InputSpot_String = new string[TotalCount_1];
            InputSpot_String = InputSpot.Split(';');

            string[] InputInvestmentCurrency_String = new string[TotalCount_1];
            InputInvestmentCurrency_String = InputInvestmentCurrency.Split(';');

            string[] InputNotional_String = new string[TotalCount_1];
            InputNotional_String = InputNotional.Split(';');

            string[] InputOptionType_String = new string[TotalCount_1];
            InputOptionType_String = InputOptionType.Split(';');

            string[] InputPremiumCurrency_String = new string[TotalCount_1];
            InputPremiumCurrency_String = InputPremiumCurrency.Split(';');

            string[] Input_PricingModel_String = new string[TotalCount_1];
            Input_PricingModel_String = Input_PricingModel.Split(';');

            double ccy1BasisForIRIM = 0;
            double ccy2BasisForIRIM = 0;

            // One request object is reused across iterations. Every field it uses is set again on
            // each pass, and each pricing call replaces the response variable.
            PelroRio.DataContracts.Maths.BarrierRequest objPelroRioMathBarrierRequest = new DataContracts.Maths.BarrierRequest();
            PelroRio.DataContracts.Maths.BarrierResponse objPelroRioMathBarrierResponse = new DataContracts.Maths.BarrierResponse();
            DBProvider objDBProvider = new DBProvider(oLogger);

            double Ccy1basis = 0;

            for (int tempcont = 0; tempcont < TotalCount_1; tempcont++)
            {
                // Fills ccy1BasisForIRIM and ccy2BasisForIRIM by ref; they become inputCcy1Basis
                // and inputCcy2Basis below.
                Ccy1basis = objDBProvider.getCurrencyPairDetails(CurrencyPair_String[tempcont], ref ccy1BasisForIRIM, ref ccy2BasisForIRIM);

                fixingDay_1 = Convert.ToDouble(fixingDay_string[tempcont]);

                // The fixing day feeds the expiry, fixing and forward days, and the strike goes
                // into inputSDValue.
                T_setdays[0] = Convert.ToDouble(fixingDay_string[tempcont]);
                T_setdays1[0] = Convert.ToDouble(fixingDay_string[tempcont]);

                T_setdays2[0] = Convert.ToDouble(Input_Strike_String[tempcont]);

                DmiviVelrmalization = Convert.ToDouble(InputSpot_String[tempcont]);

                objPelroRioMathBarrierRequest.AP_Mode = "";
                // Constant values for every trade: user Dealer1, empty soft tenor, rebate 1,
                // strike count 1, no connection test and an RMmargin of 0.
                objPelroRioMathBarrierRequest.AP_User = "Dealer1";
                objPelroRioMathBarrierRequest.Rate_Interpolation_Basis = 0;
                objPelroRioMathBarrierRequest.bankBuySellFlag = bankBuySell_String[tempcont];
                objPelroRioMathBarrierRequest.Barrier = Convert.ToDouble(Barrier_String[tempcont]);
                objPelroRioMathBarrierRequest.BarrierList = "";
                objPelroRioMathBarrierRequest.BarrierSytle = Convert.ToString(BarrierSytle_String[tempcont]);
                objPelroRioMathBarrierRequest.ConnectionTest = false;
                // DateTime.Today is turned into text with the current culture; BarrierCalculation
                // passes that text on to the engine.
                objPelroRioMathBarrierRequest.CurrentDate = Convert.ToString(DateTime.Today);
                objPelroRioMathBarrierRequest.InputBF25 = InputBF25;
                objPelroRioMathBarrierRequest.inputCcyPair = CurrencyPair_String[tempcont];
                objPelroRioMathBarrierRequest.inputCPFlag = Call_PutFlag_String[tempcont];
                objPelroRioMathBarrierRequest.inputExpiryDays = fixingDay_1;
                objPelroRioMathBarrierRequest.inputFixing_Days = T_setdays;
                objPelroRioMathBarrierRequest.inputForward_Days = T_setdays1;
                objPelroRioMathBarrierRequest.InputRR25 = InputRR25;
                objPelroRioMathBarrierRequest.inputSDValue = T_setdays2;
                objPelroRioMathBarrierRequest.inputSpot = DmiviVelrmalization;
                objPelroRioMathBarrierRequest.InputVol = InputVol;
                objPelroRioMathBarrierRequest.InvestmentCurrency = InputInvestmentCurrency_String[tempcont];
                objPelroRioMathBarrierRequest.KIbarrier = Convert.ToDouble(KIBarrier_String[tempcont]);
                objPelroRioMathBarrierRequest.KObarrier = Convert.ToDouble(KOBbarrier_String[tempcont]);
                objPelroRioMathBarrierRequest.LowerBarrier = Convert.ToDouble(LowerBarrier_String[tempcont]);
                objPelroRioMathBarrierRequest.MarketValue = MarketValue;
                objPelroRioMathBarrierRequest.Notional = Convert.ToDouble(InputNotional_String[tempcont]);
                objPelroRioMathBarrierRequest.optiontype = InputOptionType_String[tempcont];
                objPelroRioMathBarrierRequest.premiumccy = InputPremiumCurrency_String[tempcont];
                objPelroRioMathBarrierRequest.PricingModel = Input_PricingModel_String[tempcont];
                objPelroRioMathBarrierRequest.Rebate = 1;
                objPelroRioMathBarrierRequest.inputCcy1Basis = ccy1BasisForIRIM;
                objPelroRioMathBarrierRequest.inputCcy2Basis = ccy2BasisForIRIM;
                objPelroRioMathBarrierRequest.StrikeCount = 1;
                objPelroRioMathBarrierRequest.SoftTenorCode = "";
                objPelroRioMathBarrierRequest.UpperBarrier = Convert.ToDouble(UpperBarier_String[tempcont]);
                objPelroRioMathBarrierRequest.RMmargin = 0;
                // EntityID becomes ID_2, which BarrierCalculation converts to an int for its
                // configuration lookup.
                objPelroRioMathBarrierRequest.ID_2 = EntityID;

                // PelroRio_BarrierPricing re-initialises oLogger, so after the first trade the
                // closing total-time line goes to the logger BarrierCalculation created for
                // Dealer1.
                objPelroRioMathBarrierResponse = PelroRio_BarrierPricing(objPelroRioMathBarrierRequest);

                Ir1_1[tempcont] = objPelroRioMathBarrierResponse.IR1;
                Ir2_2[tempcont] = objPelroRioMathBarrierResponse.IR2;
                Output_MID_Vol[tempcont] = objPelroRioMathBarrierResponse.Output_MID_Vol;
                // Scaled to percentage points, so 0.0123 becomes 1.23.
                OptionPremiumPrecentage[tempcont] = objPelroRioMathBarrierResponse.UnAdjPremiumPercentage * 100;
                StealthApply[tempcont] = objPelroRioMathBarrierResponse.StealthApply;
                // Despite the array's name, this slot holds UnAdjPremiumAmount.
                VolGammaVannaCost[tempcont] = objPelroRioMathBarrierResponse.UnAdjPremiumAmount;
                VegaPrecentage[tempcont] = objPelroRioMathBarrierResponse.VegaPrecentage;
                DeltaPrecentage[tempcont] = objPelroRioMathBarrierResponse.DeltaPrecentage;
                VegaAmount[tempcont] = objPelroRioMathBarrierResponse.VegaAmount;
                DeltaAmount[tempcont] = objPelroRioMathBarrierResponse.DeltaAmount;

                // Each trade adds IR1, IR2, mid vol, premium percent, unadjusted premium amount,
                // delta percent, delta amount, stealth apply, vega percent and vega amount,
                // separated by semicolons and ended by a pipe. Two trades give two pipe-terminated
                // groups, and zero trades give an empty string.
                return_string = return_string + Ir1_1[tempcont].ToString() + ";" + Ir2_2[tempcont].ToString() + ";" + Output_MID_Vol[tempcont].ToString() + ";" + OptionPremiumPrecentage[tempcont].ToString() + ";"
                    + VolGammaVannaCost[tempcont].ToString() + ";" + DeltaPrecentage[tempcont].ToString() + ";" + DeltaAmount[tempcont].ToString() + ";" + StealthApply[tempcont].ToString() + ";" + VegaPrecentage[tempcont].ToString() + ";" + VegaAmount[tempcont].ToString() + "|";

            }
            oLogger.LogInformationMessage("total time : " + (DateTime.Now.TimeOfDay - ss.TimeOfDay).TotalSeconds.ToString());
            return return_string;
        }

        #endregion


        #endregion

        #region DEHeston Calibration



        /// <summary>
        /// This Method is used to  Calibrate Heston parameters
        /// </summary>
        public PelroRio.DataContracts.Maths.DoubleHestonCalibrationResponse PelroRio_DoubleHestonCalibration(PelroRio.DataContracts.Maths.DoubleHestonCalibrationRequest ObjDoubleHestonCalibrationRequest)
        {
            PelroRio.DataContracts.Maths.DoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse = null;
            DoubleHestonCalibration objDoubleHestonDECali = null;
            try
            {
                objDoubleHestonCalibrationResponse = new PelroRio.DataContracts.Maths.DoubleHestonCalibrationResponse();
                // Reached directly and from DoubleHestonPricingCalculation; in both cases it
                // replaces oLogger with one named for calibration.
                oLogger = LoggerInitialise(ObjDoubleHestonCalibrationRequest.AP_User, "Pelrorio_Math_PelroRio_DoubleHestonCalibration");
                 objDoubleHestonDECali = new DoubleHestonCalibration(oLogger);
                // Calibration fills the response by ref and returns a bool. On true, RequestStatus
                // and ResponseFlag PS_SUCCESSFUL are set; otherwise only RequestStatus is set to
                // false, and ResponseFlag keeps whatever the calibrator left.
                if (objDoubleHestonDECali.Calibration(ref ObjDoubleHestonCalibrationRequest, ref objDoubleHestonCalibrationResponse))
                {
                    objDoubleHestonCalibrationResponse.RequestStatus = true;
                    objDoubleHestonCalibrationResponse.ResponseFlag = ProcessStatus.PS_SUCCESSFUL;
                }
                else
                    objDoubleHestonCalibrationResponse.RequestStatus = false;

                return objDoubleHestonCalibrationResponse;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDoubleHestonDECali = null;
               
            }


        }


        #endregion

    }
}
