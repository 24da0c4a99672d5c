/*
 * Exposes rule-schedule operations as a WCF service by passing each call to one data-provider
 * object and reshaping what it returns. Read operations take a rule or master ID, fetch rows
 * through the provider, convert them with the ToList extension into typed contract objects and
 * return an array. Write operations pass contract objects straight through and return the
 * provider's success flag. Every operation catches any exception and rethrows it as a
 * FaultException carrying only the innermost exception's message.
 */
using Pelrorio.Services.RuleSchedule.DataContract;
using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using Pelrorio.Services.RuleSchedule.DB_DataProvider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace Pelrorio.Services.RuleSchedule.Services
{
    /// <summary>
    /// Each member implements IRuleSchedule explicitly, so the operations can be called only
    /// through an IRuleSchedule reference, not through a variable typed as RuleSchedule.
    /// </summary>
    public class RuleSchedule : IRuleSchedule
    {
        /// <summary>
        /// Data provider created by the constructor and shared by every operation on this instance;
        /// all database work goes through it.
        /// </summary>
        DP_RuleSchedule oDB;

        /// <summary>
        /// Default constructor
        /// </summary>
        private RuleSchedule()
        {
            oDB = new DP_RuleSchedule();
        }

        DC_Get_Rule_Info[] IRuleSchedule.Get_Rule_Info(string i_strRuleID)
        {
            System.Data.DataTable ds = new System.Data.DataTable("RuleInfo");

            try
            {
                return oDB.DB_Get_Rule_Info(i_strRuleID).ToList<DC_Get_Rule_Info>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to the root cause, so a
                // database error wrapped in an outer exception still shows its own message; only
                // that text, not the exception type or stack, reaches the client.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_Rule_Schedule[] IRuleSchedule.Get_Rule_Schedule(string i_strRuleID)
        {
            System.Data.DataTable ds = new System.Data.DataTable("RuleSchedule");

            try
            {
                return oDB.DB_Get_Rule_Schedule(i_strRuleID).ToList<DC_Get_Rule_Schedule>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unlike the other lookups, this rule ID is an int, and it is passed unchanged to the
        /// provider.
        /// </summary>
        DC_Get_LastProcess_Schedule_Date[] IRuleSchedule.Get_LastProcess_Schedule_Date(int i_strRuleID)
        {
            System.Data.DataTable ds = new System.Data.DataTable("LastProcess_Schedule_Date");

            try
            {
                return oDB.DB_Get_LastProcess_Shedule_Date(i_strRuleID).ToList<DC_Get_LastProcess_Schedule_Date>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DC_Get_RuleMasterID_List[] IRuleSchedule.Get_RuleMasterID_List(string i_note_MAster_ID, string I_StrFrequency)
        {
            System.Data.DataTable ds = new System.Data.DataTable("RuleMasterID_List");

            try
            {
                return oDB.DB_Get_RuleMasterID_List(i_note_MAster_ID, I_StrFrequency).ToList<DC_Get_RuleMasterID_List>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        bool IRuleSchedule.Save_Rule_Schedule(DC_Rule_Schedule_Matrix i_arr_Rule_Schedule, DC_Schedule_Details[] objSchedule_Details)
        {
            try
            {
                // A false result from the provider becomes a normal false reply; only thrown
                // errors become faults, so callers must check the returned value as well as handle
                // faults.
                if (oDB.DB_Save_Rule_Schedule(i_arr_Rule_Schedule, objSchedule_Details))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Same shape as Save_Rule_Schedule, but routed to the provider's import save method.
        /// </summary>
        bool IRuleSchedule.Import_Save_Rule_Schedule(DC_Rule_Schedule_Matrix i_arr_Rule_Schedule, DC_Schedule_Details[] objSchedule_Details)
        {
            try
            {
                if (oDB.DB_Import_Save_Rule_Schedule(i_arr_Rule_Schedule, objSchedule_Details))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// I_IUDType is passed through untouched with the array, so its meaning is decided by the
        /// provider.
        /// </summary>
        bool IRuleSchedule.Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share(string I_IUDType, DC_I_RuleSchedule[] I_RuleSchedule)
        {
            try
            {
                if (oDB.DB_Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share(I_IUDType, I_RuleSchedule))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Fetches the start and end dates for a rule ID with the same fetch, convert and
        /// fault-wrap steps as Get_Rule_Info.
        /// </summary>
        DC_Get_Start_End_DATE[] IRuleSchedule.Get_Start_End_DATE(string i_strRuleID)
        {
            System.Data.DataTable ds = new System.Data.DataTable();
            try
            {
                return oDB.DB_Get_Start_End_DATE(i_strRuleID).ToList<DC_Get_Start_End_DATE>().ToArray();
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }

        }
    }
}
