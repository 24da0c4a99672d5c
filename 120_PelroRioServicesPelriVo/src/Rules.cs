/*
 * Exposes rule data through the IRules contract. Readers return frequencies, schedules, rule
 * master and detail records, index rule details, placeholder names, identity records and ID lists,
 * and two writers save or delete rules in bulk. Each reader passes its key, such as a templateId
 * or an rmId, unchanged to a matching DB_Rules method, and every call goes through one shared
 * DB_Rules object. The writers take untyped Array parameters and return whatever the data layer
 * gives back.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Every reader in this class follows one pattern: fetch a DataTable from DB_Rules, map it to
    /// typed records, and wrap any failure in PelroRioServiceException so it reaches the client as
    /// a service fault.
    /// </summary>
    class Rules : Pelrorio.Services.Rules.IRules
    {
        /// <summary>
        /// Created once per Rules object and never replaced, so all calls on one instance use the
        /// same data-layer object.
        /// </summary>
        private DB_Rules oDB = new DB_Rules();

        /// <summary>
        /// The public methods keep the DB_ prefix of the data-layer calls they forward to; this one
        /// passes templateId to DB_Get_Distinct_Frequencies and returns Rules_DistinctFrequencies
        /// records.
        /// </summary>
        public Rules_DistinctFrequencies[] DB_Get_Distinct_Frequencies(string templateId)
        {
            Array arrRulesDisFreq = null;
            DataTable dtRulesDisFreq = new DataTable();

            try
            {

                // templateId is not checked for null or empty before the call; the data layer
                // decides what such a value returns.
                dtRulesDisFreq = oDB.DB_Get_Distinct_Frequencies(templateId);

                if (dtRulesDisFreq != null)
                {
                    // Zero rows still pass this test, so an empty table goes through ToList and
                    // only a null table from the data layer gives null; this holds for every
                    // reader in this class.
                    if (dtRulesDisFreq.Rows.Count >= 0)
                    {

                        arrRulesDisFreq = dtRulesDisFreq.ToList<Rules_DistinctFrequencies>().ToArray();
                        return (Rules_DistinctFrequencies[])arrRulesDisFreq;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                // The query and the ToList mapping both run inside try, so failures in either one
                // arrive wrapped.
                throw new PelroRioServiceException(e);

            }



        }

        /// <summary>
        /// The schedule counterpart of the frequency lookup, again keyed by templateId alone and
        /// mapped to Rules_DistinctSchedules.
        /// </summary>
        public Rules_DistinctSchedules[] DB_Get_Distinct_Schedules(string templateId)
        {
            Array arrRulesDisSch = null;
            DataTable dtRulesDisSch = new DataTable();

            try
            {

                dtRulesDisSch = oDB.DB_Get_Distinct_Schedules(templateId);

                if (dtRulesDisSch != null)
                {
                    if (dtRulesDisSch.Rows.Count >= 0)
                    {

                        arrRulesDisSch = dtRulesDisSch.ToList<Rules_DistinctSchedules>().ToArray();
                        return (Rules_DistinctSchedules[])arrRulesDisSch;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);

            }
        }

        /// <summary>
        /// Narrows rule master records by both templateId and freq, sent to the data layer in that
        /// order.
        /// </summary>
        public Rules_RuleMasterRecords[] DB_Get_RuleMasterRecords(string templateId, string freq)
        {
            Array arrRulesRuleMasterRecords = null;
            DataTable dtRulesRuleMasterRecords = new DataTable();

            try
            {

                dtRulesRuleMasterRecords = oDB.DB_Get_RuleMasterRecords(templateId, freq);

                if (dtRulesRuleMasterRecords != null)
                {
                    if (dtRulesRuleMasterRecords.Rows.Count >= 0)
                    {

                        arrRulesRuleMasterRecords = dtRulesRuleMasterRecords.ToList<Rules_RuleMasterRecords>().ToArray();
                        return (Rules_RuleMasterRecords[])arrRulesRuleMasterRecords;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);

            }
        }

        /// <summary>
        /// Takes templateId plus rmId and maps rows to Rules_UDFASFieldName.
        /// </summary>
        public Rules_UDFASFieldName[] DB_Get_UDFASFieldName(string templateId, string rmId)
        {
            Array arrRulesUDFASFieldName = null;
            DataTable dtRulesUDFASFieldName = new DataTable();

            try
            {

                dtRulesUDFASFieldName = oDB.DB_Get_UDFASFieldName(templateId, rmId);

                if (dtRulesUDFASFieldName != null)
                {
                    if (dtRulesUDFASFieldName.Rows.Count >= 0)
                    {

                        arrRulesUDFASFieldName = dtRulesUDFASFieldName.ToList<Rules_UDFASFieldName>().ToArray();
                        return (Rules_UDFASFieldName[])arrRulesUDFASFieldName;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);

            }
        }

        /// <summary>
        /// Keyed only by rmId, with no template ID, and maps rows to Rules_RuleDetailRecords.
        /// </summary>
        public Rules_RuleDetailRecords[] DB_Get_RuleDetailRecords(string rmId)
        {
            Array arrRulesRDR = null;
            DataTable dtRulesRDR = new DataTable();

            try
            {

                dtRulesRDR = oDB.DB_Get_RuleDetailRecords(rmId);

                if (dtRulesRDR != null)
                {
                    if (dtRulesRDR.Rows.Count >= 0)
                    {

                        arrRulesRDR = dtRulesRDR.ToList<Rules_RuleDetailRecords>().ToArray();
                        return (Rules_RuleDetailRecords[])arrRulesRDR;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Sends rmId and actionType to DB_Get_FieldNameForSchedule; rows map to
        /// Rules_ScheduleDisplayName.
        /// </summary>
        public Rules_ScheduleDisplayName[] DB_Get_FieldNameForSchedule(string rmId, string actionType)
        {
            Array arrRulesFieldNameForSchedule = null;
            DataTable dtRulesFieldNameForSchedule = new DataTable();

            try
            {
                dtRulesFieldNameForSchedule = oDB.DB_Get_FieldNameForSchedule(rmId, actionType);

                if (dtRulesFieldNameForSchedule != null)
                {
                    if (dtRulesFieldNameForSchedule.Rows.Count >= 0)
                    {

                        arrRulesFieldNameForSchedule = dtRulesFieldNameForSchedule.ToList<Rules_ScheduleDisplayName>().ToArray();
                        return (Rules_ScheduleDisplayName[])arrRulesFieldNameForSchedule;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);

            }

        }

        /// <summary>
        /// A template-level lookup that maps rows to Rules_IndexRulesDetails.
        /// </summary>
        public Rules_IndexRulesDetails[] DB_Get_IndexRuleDetails(string templateId)
        {
            Array arrRulesIRD = null;
            DataTable dtRulesIRD = new DataTable();

            try
            {

                dtRulesIRD = oDB.DB_Get_IndexRuleDetails(templateId);

                if (dtRulesIRD != null)
                {
                    if (dtRulesIRD.Rows.Count >= 0)
                    {

                        arrRulesIRD = dtRulesIRD.ToList<Rules_IndexRulesDetails>().ToArray();
                        return (Rules_IndexRulesDetails[])arrRulesIRD;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);

            }
        }

        /// <summary>
        /// Takes a single uasmPlaceHolderId and maps rows to Rules_UASM_PlaceHolderName.
        /// </summary>
        public Rules_UASM_PlaceHolderName[] DB_Get_UASM_PlaceHolder(string uasmPlaceHolderId)
        {
            Array arrRulesUASM = null;
            DataTable dtRulesUASM = new DataTable();

            try
            {

                dtRulesUASM = oDB.DB_Get_UASM_PlaceHolder(uasmPlaceHolderId);

                if (dtRulesUASM != null)
                {
                    if (dtRulesUASM.Rows.Count >= 0)
                    {

                        arrRulesUASM = dtRulesUASM.ToList<Rules_UASM_PlaceHolderName>().ToArray();
                        return (Rules_UASM_PlaceHolderName[])arrRulesUASM;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);

            }
        }

        /// <summary>
        /// The only reader here with no parameter; it returns Rules_isIndentity records, the same
        /// type Is_identity_rule_details_source returns.
        /// </summary>
        public Rules_isIndentity[] Is_identity_rule_master_source()
        {
            Array arrRules_isIndentity = null;
            DataTable dtRules_isIndentity = new DataTable();

            try
            {
                dtRules_isIndentity = oDB.DB_Is_identity_rule_master_source();

                if (dtRules_isIndentity != null)
                {
                    if (dtRules_isIndentity.Rows.Count >= 0)
                    {

                        arrRules_isIndentity = dtRules_isIndentity.ToList<Rules_isIndentity>().ToArray();
                        return (Rules_isIndentity[])arrRules_isIndentity;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Returns Rules_RM_Id records for template_id through DB_Get_all_Rm_Ids.
        /// </summary>
        public Rules_RM_Id[] Get_all_Rm_Ids(string template_id)
        {
            Array arrRules_rm_ids = null;
            DataTable dtRules_rm_ids = new DataTable();

            try
            {
                dtRules_rm_ids = oDB.DB_Get_all_Rm_Ids(template_id);

                if (dtRules_rm_ids != null)
                {
                    if (dtRules_rm_ids.Rows.Count >= 0)
                    {

                        arrRules_rm_ids = dtRules_rm_ids.ToList<Rules_RM_Id>().ToArray();
                        return (Rules_RM_Id[])arrRules_rm_ids;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Reads through DB_Get_indexFieldName and maps rows to Rules_UA_Field_Name records.
        /// </summary>
        public Rules_UA_Field_Name[] Get_indexFieldName(string template_id)
        {
            Array arrRules_indexFieldNames = null;
            DataTable dtRules_indexFieldNames = new DataTable();

            try
            {
                dtRules_indexFieldNames = oDB.DB_Get_indexFieldName(template_id);

                if (dtRules_indexFieldNames != null)
                {
                    if (dtRules_indexFieldNames.Rows.Count >= 0)
                    {

                        arrRules_indexFieldNames = dtRules_indexFieldNames.ToList<Rules_UA_Field_Name>().ToArray();
                        return (Rules_UA_Field_Name[])arrRules_indexFieldNames;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Keyed by RD_RM_id and mapped to Rules_RD_RM_id records.
        /// </summary>
        public Rules_RD_RM_id[] Get_all_Rd_Ids(string RD_RM_id)
        {
            Array arrRules_rd_ids = null;
            DataTable dtRules_rd_ids = new DataTable();

            try
            {
                dtRules_rd_ids = oDB.DB_Get_all_Rd_Ids(RD_RM_id);

                if (dtRules_rd_ids != null)
                {
                    if (dtRules_rd_ids.Rows.Count >= 0)
                    {

                        arrRules_rd_ids = dtRules_rd_ids.ToList<Rules_RD_RM_id>().ToArray();
                        return (Rules_RD_RM_id[])arrRules_rd_ids;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Forwards all seven arguments in order and returns the Rules_returnValue object the data
        /// layer builds, not a bool. rd_idList and indexNameList are untyped Array values, so their
        /// element types and lengths are not checked here, and mode goes through as a plain string.
        /// </summary>
        public Rules_returnValue Update_Insert_RuleData(Rules_EachRuleData[] obj, string templateId, string freqName, string loginID, Array rd_idList, Array indexNameList, string mode)
        {
            try
            {
                // On failure the method throws rather than returning any Rules_returnValue.
                return oDB.DB_Update_Insert_RuleData(obj,  templateId,  freqName,  loginID, rd_idList, indexNameList, mode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes name to DB_Is_identity_rule_details_source; the output type and null handling
        /// match Is_identity_rule_master_source.
        /// </summary>
        public Rules_isIndentity[] Is_identity_rule_details_source(string name)
        {
            Array arrRules_IsIndentity = null;
            DataTable dtRules_IsIndentity = new DataTable();

            try
            {
                dtRules_IsIndentity = oDB.DB_Is_identity_rule_details_source(name);

                if (dtRules_IsIndentity != null)
                {
                    if (dtRules_IsIndentity.Rows.Count >= 0)
                    {

                        arrRules_IsIndentity = dtRules_IsIndentity.ToList<Rules_isIndentity>().ToArray();
                        return (Rules_isIndentity[])arrRules_IsIndentity;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// The three arrays are untyped Array values handed to the data layer together with
        /// templateId, with no length or element checks here.
        /// </summary>
        public bool delete_Rule(string templateId, Array rm_idArray, Array rd_idArray, Array indexNameArray)
        {
            try
            {
                // Returns the data layer's success flag; failures surface as
                // PelroRioServiceException, not false.
                return oDB.delete_Rule(templateId, rm_idArray, rd_idArray, indexNameArray);
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
    }
}
