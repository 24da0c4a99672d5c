/*
 * Implements the rule-processing service by passing each call to DB_RuleProcessing. It turns the
 * returned DataTable into arrays of contract objects, or into a single DC_RuleDetails for rule
 * expressions. The constructor builds the logger first and hands that same instance to the
 * database class, so both layers write to one log. Each method logs only the exception message and
 * rethrows it wrapped again in PelroRioServiceException. Database errors therefore reach callers
 * wrapped twice, most with full detail already logged by that class.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Service.RuleProcessing
{
    public class RuleProcessing : IRuleProcessing
    {
        #region variables

        private DB_RuleProcessing oDB;
        Logger oLogger = null;
        List<object> NDList = new List<object>();

        #endregion variables

        #region constructor

        public RuleProcessing()
        {
            // oLogger is still null here, so this always builds a new logger from the settings. It
            // must come before the next line, which would otherwise receive a null logger.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_RuleProcessing(oLogger);
        }

        #endregion constructor

        //================================== Fetch Expression ==============
        public DC_RuleDetails fetchRuleExp(string strNoteMasterID)
        {
            try
            {
                DataTable dataTable = new DataTable();
                DC_RuleDetails oRuleDetails = new DC_RuleDetails();
                dataTable = oDB.DB_fetchRuleExp(strNoteMasterID);
                // A null table or one with no rows returns null, not an empty DC_RuleDetails, so
                // callers must check for null.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // Only the first row is read, by column position: 0 code, 1 id, 2 rule, 3
                    // parsed rule, 4 deal-level rule, 5 parsed deal-level rule.
                    oRuleDetails.Template_Code = dataTable.Rows[0][0].ToString();
                    // int.Parse throws FormatException for text that is not a whole number,
                    // including the empty string a DBNull column turns into; the catch below wraps
                    // that error.
                    oRuleDetails.Template_Id = int.Parse(dataTable.Rows[0][1].ToString());
                    oRuleDetails.TemplateRule = dataTable.Rows[0][2].ToString();
                    oRuleDetails.DealLevelRule = dataTable.Rows[0][4].ToString();
                    oRuleDetails.DealLevelRuleParsed = dataTable.Rows[0][5].ToString();
                    oRuleDetails.TemplateRuleParsed = dataTable.Rows[0][3].ToString();
                    return oRuleDetails;
                }
                else
                
                    return null;
                
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged; when the failure came from DB_fetchRuleExp, the inner
                // detail was already logged there.
                oLogger.LogErrorMessage("Error occurred in function 'fetchRuleExp' : " + ex.Message.ToString());
                // Exceptions from oDB arrive here already wrapped, and are wrapped again in a new
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns pending rows for a note, date range, entity and template; GetProcessedEventData
        /// returns the processed rows from the same procedure.
        /// </summary>
        public DC_getPendingEventsData[] GetPendingEventData(string NoteMasterID, string FromDate, string ToDate, String EntityID, String TemplateID)
        {
            try
            {
                DataTable dataTable = new DataTable();
                dataTable = oDB.DB_GetPendingEventData(NoteMasterID, FromDate, ToDate, EntityID, TemplateID);
                // ToList converts the table into DC_getPendingEventsData objects, and ToArray
                // copies them into the array the method returns.
                return dataTable.ToList<DC_getPendingEventsData>().ToArray<DC_getPendingEventsData>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'GetPendingEventData' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Scheme_Template_names[] gettemplate_schedule_names(string template_id)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_gettemplate_schedule_names(template_id);
                return dt.ToList<DC_Scheme_Template_names>().ToArray<DC_Scheme_Template_names>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'gettemplate_schedule_names' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        public SchemeDetails[] getSchemeDetails()
        {
            DataTable dataTable = new DataTable();
            try
            {
                dataTable = oDB.DB_getSchemeCodes();
                return dataTable.ToList<SchemeDetails>().ToArray<SchemeDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'getSchemeDetails' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the templates of the active scheme with this name; an unknown or inactive name
        /// leaves the query with no rows.
        /// </summary>
        public TemplateDetails[] getTemplateDetails(string schemeName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                dataTable = oDB.DB_getTemplateName(schemeName);
                return dataTable.ToList<TemplateDetails>().ToArray<TemplateDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'getTemplateDetails' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        #region Reset Events

        /// <summary>
        /// A no-rules reset comes back as NO_RULES_FOUND without an exception. Other database
        /// failures are logged here for the first time, since DB_ResetEvents does not log them.
        /// </summary>
        public DC_Rule_Reset_Status ResetEvents(String NoteMasterID, String LoginID, String FromDate, String ToDate, string RuleBatch)
        {
            try
            {
                return oDB.DB_ResetEvents(NoteMasterID, LoginID, FromDate, ToDate, RuleBatch);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'ResetEvents' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion

        /// <summary>
        /// DateFilterType is forwarded, but DB_EVTFIX_Process_Detail replaces it with Event Date,
        /// so changing it here has no effect.
        /// </summary>
        public EVTFIX_Process_Details[] EVTFIX_Process_Detail(string Fromdate, string Todate, string Issuer, string Ccy, string Scheme, string Template_Id, string Note_Master_ID, string ND_Entity_ID,string DateFilterType)
        {
            DataTable dataTable = new DataTable();
            try
            {
                dataTable = oDB.DB_EVTFIX_Process_Detail(Fromdate, Todate, Issuer, Ccy, Scheme, Template_Id, Note_Master_ID, ND_Entity_ID,DateFilterType);
                return dataTable.ToList<EVTFIX_Process_Details>().ToArray<EVTFIX_Process_Details>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'EVTFIX_Process_Detail' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// appUser goes to an upper-case comparison in SQL, so it must be passed in upper case or
        /// no entities match.
        /// </summary>
        public EntityDetails[] GetEntityDetails(string appUser)
        {
            DataTable dataTable = new DataTable();
            try
            {
                dataTable = oDB.DB_GetEntityDetails(appUser);
                return dataTable.ToList<EntityDetails>().ToArray<EntityDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'GetEntityDetails' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }




        #region DB Details Fetching Functions

        /// <summary>
        /// Takes the same inputs as GetPendingEventData and returns rows whose status is Process
        /// instead of Pending.
        /// </summary>
        public DC_getProcessedEventsData[] GetProcessedEventData(string NoteMasterID, string FromDate, string ToDate, String EntityID, String TemplateID)
        {
            try
            {
                DataTable dataTable = new DataTable();
                dataTable = oDB.DB_getProcessedEventsData(NoteMasterID, FromDate, ToDate, EntityID, TemplateID);
                return dataTable.ToList<DC_getProcessedEventsData>().ToArray<DC_getProcessedEventsData>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'GetProcessedEventData' : " + ex.Message.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion
    }
}
