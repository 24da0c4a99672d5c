/*
 * Runs product rules for one or more note master IDs over a date range and logs each stage. Each
 * entry point validates the request (FromDate, ToDate and LoginID must be set) and then hands it
 * to ExecuteRuleEngine, which loops over the IDs; ExecuteAllRulesForToday first fills the ID list
 * from the notes scheduled in the range. For every ID, the logger and both database providers are
 * recreated under a per-note log name, the rule master, rule details and schedule data are read,
 * the rules are processed, maturity deals are deactivated and tokens are inserted. The fields
 * oLogger, oDBProviderGetData and oDBProviderExecute are shared state that these calls replace, so
 * afterwards the instance holds whichever ones the last note used.
 */
using PelroRio.DataContracts.RuleEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.RuleEngine.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using System;

namespace PelroRio.Services.RuleEngine
{
    public class RuleEngine : IRuleEngine
    {
        /// <summary>
        /// Reads notes, rules and schedules. It is replaced for every note in ExecuteRuleEngine.
        /// </summary>
        private DBRuleEngineGetData oDBProviderGetData;
        /// <summary>
        /// Processes rules and inserts tokens. It receives the current logger when constructed, so
        /// it is recreated whenever oLogger is.
        /// </summary>
        private DBRuleEngineExecute oDBProviderExecute;
        private Logger oLogger;

        /// <summary>
        /// The log name is the given LoginID; the parameterless constructor uses AUTO instead.
        /// </summary>
        public RuleEngine(string LoginID)
        {
            oLogger = GlobalInternalMethods.InitializeLogger("RuleEngine", LoginID);
            oDBProviderGetData = new DBRuleEngineGetData();
            oDBProviderExecute = new DBRuleEngineExecute(oLogger);
        }

        public RuleEngine()
        {
            oLogger = GlobalInternalMethods.InitializeLogger("RuleEngine", "AUTO");
            oDBProviderGetData = new DBRuleEngineGetData();
            oDBProviderExecute = new DBRuleEngineExecute(oLogger);
        }

        /// <summary>
        /// LogInfoMessage and LogInformationMessage both forward to the logger's information entry.
        /// </summary>
        void IRuleEngine.LogInfoMessage(string LogMessage)
        {
            oLogger.LogInformationMessage(LogMessage);
        }

        void IRuleEngine.LogDebugMessage(string LogMessage)
        {
            oLogger.LogDebugMessage(LogMessage);
        }
        void IRuleEngine.LogInformationMessage(string LogMessage)
        {
            oLogger.LogInformationMessage(LogMessage);
        }

        void IRuleEngine.LogCriticalMessage(string LogMessage)
        {
            oLogger.LogCriticalMessage(LogMessage);
        }

        void IRuleEngine.LogWarningMessage(string LogMessage)
        {
            oLogger.LogWarningMessage(LogMessage);
        }

        /// <summary>
        /// Rebuilds the logger and providers under a log name made of LoginID followed by the text
        /// of NoteMasterID, which is just LoginID when NoteMasterID is null. NoteMasterID must hold
        /// IDs, because ExecuteRuleEngine loops over it. Any exception comes back wrapped in
        /// PelroRioServiceException.
        /// </summary>
        void IRuleEngine.ExecuteRules(ExecuteRulesRequest RuleRequest)
        {
            try
            {
                oLogger = GlobalInternalMethods.InitializeLogger("RuleEngine", RuleRequest.LoginID + RuleRequest.NoteMasterID?.ToString());
                oDBProviderGetData = new DBRuleEngineGetData();
                oDBProviderExecute = new DBRuleEngineExecute(oLogger);
                // The whole request is written to the debug log as XML before validation, so
                // rejected requests are logged too.
                oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(RuleRequest, typeof(ExecuteRulesRequest)));
                // ValidateParameters either returns true or throws, so a bad request ends in
                // PelroRioServiceException.
                if (ValidateParameters(RuleRequest))
                {
                    ExecuteRuleEngine(RuleRequest);
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Unlike ExecuteRules, this keeps the logger and providers already on the instance and
        /// returns the engine's result.
        /// </summary>
        bool IRuleEngine.ExecuteAllRules(ExecuteRulesRequest RuleRequest)
        {
            try
            {
                oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(RuleRequest, typeof(ExecuteRulesRequest)));
                if (ValidateParameters(RuleRequest))
                {
                    if (ExecuteRuleEngine(RuleRequest))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        bool IRuleEngine.ExecuteAllRulesForToday(ExecuteRulesRequest RuleRequest)
        {
            try
            {
                if (ValidateParameters(RuleRequest))
                {
                    // The ID list must be null on entry because GetProductsForExecutionToday fills
                    // it. A list supplied by the caller is rejected rather than overwritten.
                    if (RuleRequest.NoteMasterID != null)
                    {
                        throw new Exception("Note master has to be null for Executing all rules for today.");
                    }

                    // For example, a range with notes 11 and 12 scheduled sets NoteMasterID to
                    // {11, 12}. A range with none throws, which reaches the caller as
                    // PelroRioServiceException.
                    if (GetProductsForExecutionToday(ref RuleRequest))
                    {
                        if (ExecuteRuleEngine(RuleRequest))
                            return true;
                        else
                            return false;
                    }
                    else
                        throw new Exception("No products available for execution today.");
                }
                else
                    return false;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Asks the data provider for the note IDs scheduled between FromDate and ToDate. When at
        /// least one comes back, the array is stored in the request, which is passed by ref so the
        /// filled request reaches the caller. An empty array gives false.
        /// </summary>
        private bool GetProductsForExecutionToday(ref ExecuteRulesRequest RuleRequest)
        {
            long[] NoteIds = null;
            try
            {
                NoteIds = oDBProviderGetData.GetNoteMasterDetailsScheduledToday(RuleRequest.FromDate, RuleRequest.ToDate);
                if (NoteIds.Length > 0)
                {
                    RuleRequest.NoteMasterID = new long[NoteIds.Length];
                    RuleRequest.NoteMasterID = NoteIds;
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Processes each note ID in turn and returns true once all are done. An ID whose note
        /// details are not found is logged and skipped rather than treated as a failure.
        /// GetNoteMasterDetails fills strEntityID, which is then passed to ProcessProductRules for
        /// the same note.
        /// </summary>
        private bool ExecuteRuleEngine(ExecuteRulesRequest RuleRequest)
        {
            RuleMaster[] RuleMasterDetails = null;
            RuleDetails[] RuleDetailsDetails = null;
            string strEntityID = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                foreach (long ProductNoteMasterID in RuleRequest.NoteMasterID)
                {
                    // The per-note log name is LoginID_ID, so login abc and note 42 give abc_42.
                    // The providers are rebuilt so that DBRuleEngineExecute writes to this note's
                    // logger.
                    oLogger = GlobalInternalMethods.InitializeLogger("RuleEngine", RuleRequest.LoginID + "_" + ProductNoteMasterID.ToString());
                    oDBProviderGetData = new DBRuleEngineGetData();
                    oDBProviderExecute = new DBRuleEngineExecute(oLogger);
                    if (!oDBProviderGetData.GetNoteMasterDetails(RuleRequest, ProductNoteMasterID, ref strEntityID))
                    {
                        oLogger.LogInformationMessage("Product note master ID: " + ProductNoteMasterID.ToString() + " does not exist");
                        continue;
                    }

                    oLogger.LogInformationMessage("Product rules processing started for note master ID: " + ProductNoteMasterID.ToString());
                    oLogger.LogDebugMessage("Rule Master reading started.");
                    // Rule master and rule details are read with the same filters: note ID, date
                    // range, RuleLevel and RuleBatch.
                    RuleMasterDetails = oDBProviderGetData.GetRuleMaster(ProductNoteMasterID, RuleRequest.FromDate, RuleRequest.ToDate, RuleRequest.RuleLevel, RuleRequest.RuleBatch);
                    oLogger.LogDebugMessage("Rule Master reading completed.");

                    oLogger.LogDebugMessage("Rule Details reading started.");
                    RuleDetailsDetails = oDBProviderGetData.GetRuleDetails(ProductNoteMasterID, RuleRequest.FromDate, RuleRequest.ToDate, RuleRequest.RuleLevel, RuleRequest.RuleBatch);
                    oLogger.LogDebugMessage("Rule Details reading completed.");

                    oLogger.LogDebugMessage("Schedule reading started.");
                    oDBProviderGetData.GetTemplateRulePerScheduleDetails(ProductNoteMasterID, RuleRequest.FromDate, RuleRequest.ToDate, RuleRequest.RuleLevel, RuleRequest.RuleBatch);
                    oLogger.LogDebugMessage("Schedule reading completed.");

                    // Only a null rule master array skips processing. Deal deactivation and token
                    // insertion run only after ProcessProductRules returns true.
                    if (RuleMasterDetails != null)
                    {
                        oLogger.LogDebugMessage("Product rules for Note Master ID: " + ProductNoteMasterID.ToString() + " started.");
                        if (oDBProviderExecute.ProcessProductRules(RuleRequest, RuleMasterDetails, RuleDetailsDetails, strEntityID))
                        {
                            oLogger.LogDebugMessage("Product rules for Note Master ID: " + ProductNoteMasterID.ToString() + " completed.");

                            oLogger.LogDebugMessage("Deal process for Note Master ID: " + ProductNoteMasterID.ToString() + " started.");

                            // Its result only decides whether the completion message is logged;
                            // token insertion follows either way.
                            if (oDBProviderExecute.Deactivate_Deals_For_Maturity_Rules(RuleRequest, RuleMasterDetails))
                            {
                                oLogger.LogDebugMessage("Deal process for Note Master ID: " + ProductNoteMasterID.ToString() + " completed.");
                            }

                            // The entity flag chooses between aggregate and payment tokens. The
                            // dates are passed as DateTime ToString text in the current culture's
                            // format.
                            if (GlobalInternalMethods.InsertAggregateTokenFromRULENG(RuleRequest.LoginID))
                            {
                                if (Insert_Aggregate_Token(ProductNoteMasterID, RuleRequest.FromDate.ToString(), RuleRequest.ToDate.ToString()))
                                {
                                    oLogger.LogDebugMessage("Token insertion for Note Master ID: " + ProductNoteMasterID.ToString() + " completed.");
                                }
                            }
                            else
                            {
                                if (Insert_Payment_Token(ProductNoteMasterID, RuleRequest.FromDate.ToString(), RuleRequest.ToDate.ToString()))
                                {
                                    oLogger.LogDebugMessage("Token insertion for Note Master ID: " + ProductNoteMasterID.ToString() + " completed.");
                                }
                            }
                        }
                        else
                        {
                            oLogger.LogDebugMessage("Product rules for Note Master ID: " + ProductNoteMasterID.ToString() + " not completed.");
                        }
                    }
                    else
                    {
                        oLogger.LogDebugMessage("No Rules available for Note Master ID: " + ProductNoteMasterID.ToString());
                    }
                    oLogger.LogInformationMessage("Product rules processing completed for note master ID: " + ProductNoteMasterID.ToString() + ".");

                }
                // Reached only when every ID was processed or skipped without an exception.
                return true;
            }
            catch (Exception Ex)
            {
                // The base exception's full text, including its stack trace, goes to the
                // information log before the rethrow, so both the log and the caller's wrapper
                // carry it.
                oLogger.LogInformationMessage(Ex.GetBaseException().ToString());
                throw;
            }
            finally
            {
                // After the loop, oLogger is the last note's logger, so the end marker goes there
                // rather than to the logger that wrote the begin marker.
                oLogger.WriteMethodEndDebugSymbol();

                RuleMasterDetails = null;
                RuleDetailsDetails = null;
            }
        }

        /// <summary>
        /// dbTime is two hours after dateTime, so ts.Hours is 2 and the debug line reads Hour: 2
        /// completed. The method then returns true.
        /// </summary>
        public bool TimeLevelFun()
        {
            try
            {
                DateTime dateTime = DateTime.Now;
                DateTime dbTime = DateTime.Now.AddHours(2);
                TimeSpan ts = dbTime.Subtract(dateTime);
                if (ts.Hours >= 1)
                {
                    oLogger.LogDebugMessage("Hour: " + ts.Hours.ToString() + " completed.");
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Thin wrapper over the current execute provider, so tokens use whichever provider and
        /// logger the constructor or the latest ExecuteRuleEngine iteration created.
        /// </summary>
        public bool Insert_Aggregate_Token(long I_strNoteMasterId, string I_strFromDate, string I_strToDate)
        {
            try
            {
                return oDBProviderExecute.DB_Insert_Aggregate_Tokens(I_strNoteMasterId, I_strFromDate, I_strToDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool Insert_Payment_Token(long I_strNoteMasterId, string I_strFromDate, string I_strToDate)
        {
            try
            {
                return oDBProviderExecute.DB_Insert_Payment_Tokens(I_strNoteMasterId, I_strFromDate, I_strToDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks FromDate, then ToDate, then LoginID, and throws on the first one missing. It
        /// returns true only when all three are present and never returns false.
        /// </summary>
        private bool ValidateParameters(ExecuteRulesRequest RuleRequest)
        {
            try
            {
                if (!RuleRequest.FromDate.HasValue)
                {
                    throw new Exception("From Date cannot be blank.");
                }
                if (!RuleRequest.ToDate.HasValue)
                {
                    throw new Exception("To Date cannot be blank.");
                }
                if (string.IsNullOrEmpty(RuleRequest.LoginID))
                {
                    throw new Exception("Login ID cannot be blank.");
                }
                else
                    return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
