/*
 * Exposes mutation-schedule lookups for a note or a template by forwarding each call to one
 * DB_UCP_MutationSchedule instance and turning the returned rows into a contract array with the
 * ToList extension. The constructor creates the provider, and every call on the same service
 * object shares it, so no setup call is needed before any method. Any exception from the query or
 * from the conversion reaches the caller wrapped in PelroRioServiceException.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCP.DB_Provider.UCP_Tabs;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.MutationSchedule
{
    /// <summary>
    /// Service facade over the mutation-schedule provider; every call converts the provider's
    /// result to a contract array and rewraps any failure as PelroRioServiceException.
    /// </summary>
    public class UCP_MutationSchedule : IUCP_MutationSchedule
    {
        /// <summary>
        /// Creating the provider here gives one provider per service instance, and every method
        /// relies on the field being set before it runs.
        /// </summary>
        public UCP_MutationSchedule()
        {
            oDB_UCP_MutationSchedule = new PelroRio.Services.UCP.DB_Provider.UCP_Tabs.DB_UCP_MutationSchedule();
        }

        private PelroRio.Services.UCP.DB_Provider.UCP_Tabs.DB_UCP_MutationSchedule oDB_UCP_MutationSchedule;
        /// <summary>
        /// Passes iNoteMasterId and UCPMODE through unchanged; nothing here checks the mode string,
        /// so an unknown or null value goes straight to the provider.
        /// </summary>
        public PelroRio.DataContracts.UCPCTL.MutatingSchedule[] GetMutationHistory(int iNoteMasterId, string UCPMODE)
        {

            DataTable l_objTab;
            try
            {
                l_objTab = new DataTable();
                return oDB_UCP_MutationSchedule.DB_GetMutationHistory(iNoteMasterId, UCPMODE).ToList<MutatingSchedule>().ToArray();

            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }
        }

        public PelroRio.DataContracts.UCP_Mutation.MutatingFieldsData[] GetMutatingFields(int iTemplateId)
        {
            DataTable lDT_Tab;
            try
            {
                lDT_Tab = new DataTable();
                return oDB_UCP_MutationSchedule.DB_GetMutatingFields(iTemplateId).ToList<PelroRio.DataContracts.UCP_Mutation.MutatingFieldsData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Has the same shape as GetMutatingFields, taking a template id and returning
        /// MutatingFieldsData, but it calls a different provider query.
        /// </summary>
        public PelroRio.DataContracts.UCP_Mutation.MutatingFieldsData[] Get_MetaDataDetails(int iTemplateId)
        {
            DataTable lDT_Tab;
            try
            {
                lDT_Tab = new DataTable();
                return oDB_UCP_MutationSchedule.DB_Get_MetaDataDetails(iTemplateId).ToList<PelroRio.DataContracts.UCP_Mutation.MutatingFieldsData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public PelroRio.DataContracts.UCP_Mutation.Schedule_SubCodes[] GetTemplate_Schedule_SubCodes(int iTemplateId)
        {
            DataTable lDT_Tab;
            try
            {
                lDT_Tab = new DataTable();
                return oDB_UCP_MutationSchedule.DB_GetTemplate_Schedule_SubCodes(iTemplateId).ToList<PelroRio.DataContracts.UCP_Mutation.Schedule_SubCodes>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Forwards the TSM_ScheduleCode array as it is, so a null or empty array reaches the
        /// provider untouched.
        /// </summary>
        public PelroRio.DataContracts.UCP_Mutation.Mutation_Schedule_Codes[] Get_Mutation_Template_ScheduleCodes(int iTemplateId, string[] TSM_ScheduleCode)
        {
            DataTable lDT_Tab;
            try
            {
                lDT_Tab = new DataTable();
                return oDB_UCP_MutationSchedule.DB_Get_Mutation_Template_ScheduleCodes(iTemplateId, TSM_ScheduleCode).ToList<PelroRio.DataContracts.UCP_Mutation.Mutation_Schedule_Codes>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }
}
