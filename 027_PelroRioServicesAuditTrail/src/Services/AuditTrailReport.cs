/*
 * Serves audit-trail report queries as service operations: the class implements IAuditTrailReport
 * and reports failures as System.ServiceModel FaultException. Each public method builds a new
 * data-provider object and keeps it in a private field that no other method reads. It forwards its
 * arguments unchanged to the provider's matching query method and copies whatever comes back into
 * an array of the matching data-contract type. Calls share no state and need no particular order.
 * Any exception raised while building the provider, running the query or copying the result is
 * rethrown as a FaultException carrying only the innermost exception's message.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using PelroRio.Services.AuditTrail.DataContract;
using PelroRio.Services.AuditTrail.DB_DataProvider;

namespace PelroRio.Services.AuditTrail.Services
{
    /// <summary>
    /// The public methods implement IAuditTrailReport by name and signature, so renaming one or
    /// changing its parameter list stops it satisfying the interface member unless the interface
    /// changes too. A new report follows the same pattern: declare a provider field, then write a
    /// method of the same shape, keeping the try/catch so the caller still receives a
    /// FaultException rather than a raw exception.
    /// </summary>
    public class AuditTrailReport : IAuditTrailReport
    {
        /// <summary>
        /// Each field here is written by exactly one report method, which assigns a fresh provider
        /// on every call before using it. None of them needs setting up in a constructor, and none
        /// carries data from one call into the next. After a call, the field keeps pointing at that
        /// provider until the same method runs again.
        /// </summary>
        private DP_CommonDataSetup_Rpt oDBCDS;
        private DP_ConfigSettings_Rpt oDBCS;
        private DP_CountrySetupMaster_Rpt oDBCSM;
        private DP_CustGroupAmendment_Rpt oDBCGA;
        private DP_CustomerDetails_THKCUS_Rpt oDBCDT;
        private DP_CustomerGroupCreation_Rpt oDBCGC;
        private DP_CustomerProfile_Rpt oDBCP;
        private DP_Exception_Rules_Setup_Rpt oDBERS;
        private DP_Holiday_Calender_Rpt oDBHC;
        private DP_Langauge_Master_Setup_Rpt oDBLMS;
        private DP_Login_Entity_Map_Rpt oDBLEM;
        private DP_Login_New_Group_Rpt oDBLNG;
        private DP_Login_New_User_Rpt oDBLNU;
        private DP_Login_RM_Mapping_Rpt oDBLRM;
        private DP_RM_CustomerGroup_Mapping_Rpt oDBRCGM;
        private DP_RM_Group_Details_Rpt oDBRGD;
        /// <summary>
        /// Backs DB_LoginRegistration_Rpt. That method's result type is DC_LoginRegistration, even
        /// though this provider type ends in _Rpt.
        /// </summary>
        private DP_LoginRegistration_Rpt oDBLRG;
        private DP_EntityConfigLog_Rpt oDBECL;
        private DP_Entity_Tradable_Pair_Rpt oDBETP;
        private DP_EventMaster_Rpt oDBEM;
        private DP_Book_Details_Rpt oDBBD;
        private DP_Special_Spread_Setup_Rpt oDBSSS;
        private DP_Customer_Type_Entity_Mapping oDBCTE;
        private DP_Validity_Time_Setup_Rpt oDBVTS;
        private DP_CrossDef_Rpt oDBCD;
        private DP_Maturity_Band_Rpt oDBMB;
        private DP_Notional_Band_Rpt oDBNB;
        private DP_Login_Setup_Rpt oDBLS;
        private DP_DealerBookMapping_Rpt oDBDBM;
        private DP_Application_Access_Rpt oDBAA;
        private DP_Asset_Def_Rpt oDBAD;
        private DP_LoginStatusChange_Rpt oDBLSC;
        private DP_EntityLanguageMap_Rpt oDBELM;
        private DP_RMDealer_Setup_Rpt oDRDS;
        private DP_Entity_Master_Rpt oDBEnM;
        private DP_Document_Entity_Rpt oDBDE;
        private DP_Template_Document_Map_Rpt oDBTDM;
        private DP_FinancialAmendment_Rpt oDBFA;
        private DP_CustomerEligibilityLog_Rpt oDBCEL;
        private DP_CustomerProfileSetup_Rpt oDBCPS;
        private DP_LoginDefaultSettings_Rpt oDBLDS;
        private DP_NonFinancialDataEdit_Rpt oDBNFDE;
        private DP_CustomerSSIDefinition_Rpt oDBCSSID;
        /// <summary>
        /// Backs GetAuditReportList, the only operation in this class that takes no parameters.
        /// </summary>
        private DP_AuditReportList oDBARL;
        private DP_LoginStatusMaster_Rpt oDBLSM;

        /// <summary>
        /// The entity is taken as a long here, while several later reports take it as a string;
        /// whichever type a method declares is passed through without conversion. The filter, type,
        /// login, the two date strings and the five flags reach the provider in exactly this order.
        /// Because the flags are all bool, swapping two of them in either list still compiles but
        /// changes which value the provider sees.
        /// </summary>
        public DC_CommonDataSetup_Rpt[] CommonDataSetup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            try
            {
                // A provider object is never reused across calls. Repeated requests for this
                // report each get their own instance, and the previous one is simply dropped from
                // the field.
                oDBCDS = new DP_CommonDataSetup_Rpt();
                // The date range arrives as plain strings and is neither parsed nor checked here,
                // so an empty or malformed date reaches the provider as it is. ToList followed by
                // List.ToArray copies the rows into a new array inside the try, so an error raised
                // while the results are read is wrapped like any other. For example, a provider
                // yielding three rows gives a three-element array, and an empty result gives an
                // empty array, not null.
                return oDBCDS.DB_CommonDataSetup_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CommonDataSetup_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                // GetBaseException follows InnerException to the end of the chain. If an
                // InvalidOperationException wraps a SqlException, the message used is the
                // SqlException's; an exception with no inner exception supplies its own message.
                // Only that text survives: the exception type, the stack trace and the outer
                // messages are all dropped.
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                // The non-generic FaultException goes back to the client as a fault whose reason
                // is that message. Callers therefore see the text but cannot catch by the original
                // exception type.
                throw faultexpobj;
            }
        }
        /// <summary>
        /// There is no filter parameter here, so I_Type comes first, and I_lngEntity is a string.
        /// The ten arguments are forwarded by position, so the provider's parameter list must
        /// follow this same order.
        /// </summary>
        public DC_ConfigSettings_Rpt[] ConfigSettings_Rpt(string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            try
            {
                oDBCS = new DP_ConfigSettings_Rpt();
                // The type argument given to ToList must be the contract type this method returns;
                // otherwise the array produced would not match the declared return type and the
                // code would not compile.
                return oDBCS.DB_ConfigSettings_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_ConfigSettings_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Eleven parameters with a string entity and the filter first. This shape recurs in many
        /// of the reports below.
        /// </summary>
        public DC_CountrySetupMaster_Rpt[] CountrySetupMaster_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            try
            {
                oDBCSM = new DP_CountrySetupMaster_Rpt();
                // The provider method carries the public name with a DB_ prefix. Every argument,
                // including the filter, is handed over untouched.
                return oDBCSM.DB_CountrySetupMaster_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CountrySetupMaster_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                // Nothing is logged before the rethrow, so the only trace of the failure that
                // leaves this method is the message inside the fault.
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same parameter shape as CountrySetupMaster_Rpt. Nothing is adjusted between receiving
        /// the arguments and forwarding them.
        /// </summary>
        public DC_CustGroupAmendment_Rpt[] CustGroupAmendment_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBCGA = new DP_CustGroupAmendment_Rpt();
                return oDBCGA.DB_CustGroupAmendment_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CustGroupAmendment_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                // If the provider constructor itself throws, the fault still carries the innermost
                // message, because construction happens inside the try.
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// The argument order differs from the common one: strLoginID comes third, before the long
        /// entity. Three extra strings, CustomerID, strBranchName and strAppUser, follow the five
        /// flags, fourteen arguments in all. Passing the login and entity in the usual order fails
        /// to compile because of the long, but mixing up the three trailing strings would compile
        /// silently.
        /// </summary>
        public DC_CustomerDetails_THKCUS_Rpt[] CustomerDetails_THKCUS_Rpt(string filter, string I_Type, string strLoginID, long I_lngEntity, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag, string CustomerID, string strBranchName, string strAppUser)
        {
            try
            {


                oDBCDT = new DP_CustomerDetails_THKCUS_Rpt();
                // All fourteen values pass through in the same positions. None is trimmed,
                // defaulted or checked for null before the call.
                return oDBCDT.DB_CustomerDetails_THKCUS_Rpt(filter, I_Type, strLoginID, I_lngEntity, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag, CustomerID, strBranchName, strAppUser).ToList<DC_CustomerDetails_THKCUS_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same eleven-parameter, string-entity shape as CustGroupAmendment_Rpt, forwarded without
        /// change.
        /// </summary>
        public DC_CustomerGroupCreation_Rpt[] CustomerGroupCreation_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {


                oDBCGC = new DP_CustomerGroupCreation_Rpt();
                return oDBCGC.DB_CustomerGroupCreation_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CustomerGroupCreation_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                // The rethrow creates a new exception, so the fault's stack trace starts in this
                // method and says nothing about where inside the provider the failure arose.
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Thirteen parameters, seven of them bool. Actiontype sits between the date strings and
        /// I_blnDateFlag, and I_blnUpdate follows I_blnUpdateNewFlag. Position alone tells these
        /// flags apart: a call passing true, then false as the first two bools sets Actiontype to
        /// true and I_blnDateFlag to false.
        /// </summary>
        public DC_CustomerProfile_Rpt[] CustomerProfile_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool Actiontype, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag, bool I_blnUpdate)
        {
            try
            {


                oDBCP = new DP_CustomerProfile_Rpt();
                // The provider call repeats that exact order. Adding or moving a flag means
                // changing the interface member, this signature and this call together.
                return oDBCP.DB_CustomerProfile_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, Actiontype, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag, I_blnUpdate).ToList<DC_CustomerProfile_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// String entity and eleven parameters, passed straight to the provider's
        /// DB_EntityConfigLog_Rpt.
        /// </summary>
        public DC_EntityConfigLog_Rpt[] EntityConfigLog_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBECL = new DP_EntityConfigLog_Rpt();
                // Each call hands the caller a new array built from a new list, so the collection
                // the provider returned is never exposed directly.
                return oDBECL.DB_EntityConfigLog_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_EntityConfigLog_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Takes a long entity, as do the methods from Holiday_Calender_Rpt through
        /// Login_New_User_Rpt below. A caller therefore cannot send a non-numeric entity to any of
        /// these reports.
        /// </summary>
        public DC_Exception_Rules_Setup_Rpt[] Exception_Rules_Setup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBERS = new DP_Exception_Rules_Setup_Rpt();
                // The flags are forwarded in insert, delete, update-old, update-new order after
                // the date flag, matching every other report in this class.
                return oDBERS.DB_Exception_Rules_Setup_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Exception_Rules_Setup_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                // A FaultException thrown inside the provider is caught here as well and wrapped
                // again. Its reason text carries over as the new message, but any typed detail it
                // held is lost.
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Long-entity shape identical to Exception_Rules_Setup_Rpt, with eleven arguments
        /// forwarded in declaration order.
        /// </summary>
        public DC_Holiday_Calender_Rpt[] Holiday_Calender_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBHC = new DP_Holiday_Calender_Rpt();
                return oDBHC.DB_Holiday_Calender_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Holiday_Calender_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                // Only the message crosses to the client; properties of a database exception that
                // are not part of its message text do not reach the caller.
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Long entity, eleven parameters, forwarded to the provider method of the same name with a
        /// DB_ prefix.
        /// </summary>
        public DC_Langauge_Master_Setup_Rpt[] Langauge_Master_Setup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLMS = new DP_Langauge_Master_Setup_Rpt();
                return oDBLMS.DB_Langauge_Master_Setup_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Langauge_Master_Setup_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Long entity and the standard eleven-argument order.
        /// </summary>
        public DC_Login_Entity_Map_Rpt[] Login_Entity_Map_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLEM = new DP_Login_Entity_Map_Rpt();
                return oDBLEM.DB_Login_Entity_Map_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Login_Entity_Map_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same long-entity shape as Login_Entity_Map_Rpt.
        /// </summary>
        public DC_Login_New_Group_Rpt[] Login_New_Group_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLNG = new DP_Login_New_Group_Rpt();
                return oDBLNG.DB_Login_New_Group_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Login_New_Group_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same long-entity shape; this is the last of the consecutive long-entity reports before
        /// the string-entity ones.
        /// </summary>
        public DC_Login_New_User_Rpt[] Login_New_User_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLNU = new DP_Login_New_User_Rpt();
                return oDBLNU.DB_Login_New_User_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Login_New_User_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Switches back to a string entity. Its type must match the provider's parameter, since no
        /// conversion happens here.
        /// </summary>
        public DC_Login_RM_Mapping_Rpt[] Login_RM_Mapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLRM = new DP_Login_RM_Mapping_Rpt();
                // The filter comes first, ahead of I_Type, as in every eleven-parameter report.
                return oDBLRM.DB_Login_RM_Mapping_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Login_RM_Mapping_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// String entity, eleven parameters, no transformation before the provider call.
        /// </summary>
        public DC_RM_CustomerGroup_Mapping_Rpt[] RM_CustomerGroup_Mapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBRCGM = new DP_RM_CustomerGroup_Mapping_Rpt();
                return oDBRCGM.DB_RM_CustomerGroup_Mapping_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_RM_CustomerGroup_Mapping_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// The public name keeps the provider's DB_ prefix, unlike the reports above, but the
        /// method still only delegates; the result type DC_RM_Group_Details_Rpt has no such prefix.
        /// </summary>
        public DC_RM_Group_Details_Rpt[] DB_RM_Group_Details_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBRGD = new DP_RM_Group_Details_Rpt();
                return oDBRGD.DB_RM_Group_Details_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_RM_Group_Details_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Returns DC_LoginRegistration, so the ToList type argument names that type, while the
        /// provider type itself is DP_LoginRegistration_Rpt. The entity is a long.
        /// </summary>
        public DC_LoginRegistration[] DB_LoginRegistration_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {

            try
            {
                oDBLRG = new DP_LoginRegistration_Rpt();
                // A renamed contract type has to be changed in three places together: the return
                // type, the ToList type argument and the provider's own return type.
                return oDBLRG.DB_LoginRegistration_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_LoginRegistration>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Here the entity parameter is named I_strEntity and is a string. It is forwarded in third
        /// place, just as I_lngEntity is elsewhere.
        /// </summary>
        public DC_Entity_Tradable_Pair_Rpt[] DB_Entity_Tradable_Pair_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBETP = new DP_Entity_Tradable_Pair_Rpt();
                return oDBETP.DB_Entity_Tradable_Pair_Rpt(filter, I_Type, I_strEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Entity_Tradable_Pair_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same string I_strEntity shape as DB_Entity_Tradable_Pair_Rpt.
        /// </summary>
        public DC_EventMaster_Rpt[] DB_EventMaster_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBEM = new DP_EventMaster_Rpt();
                return oDBEM.DB_EventMaster_Rpt(filter, I_Type, I_strEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_EventMaster_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Back to a long entity, and the public name has no DB_ prefix, although the provider
        /// method does.
        /// </summary>
        public DC_Book_Details_Rpt[] Book_Details_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBBD = new DP_Book_Details_Rpt();
                return oDBBD.DB_Book_Details_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Book_Details_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Takes the entity as the string I_strEntity. The other ten arguments follow the usual
        /// order.
        /// </summary>
        public DC_Special_Spread_Setup_Rpt[] DB_Special_Spread_Setup_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBSSS = new DP_Special_Spread_Setup_Rpt();
                return oDBSSS.DB_Special_Spread_Setup_Rpt(filter, I_Type, I_strEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Special_Spread_Setup_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Both the provider type and the contract type lack the _Rpt suffix that most reports use.
        /// The public method takes the provider method's DB_ name and a long entity.
        /// </summary>
        public DC_Customer_Type_Entity_Mapping[] DB_Customer_Type_Entity_Mapping(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBCTE = new DP_Customer_Type_Entity_Mapping();
                return oDBCTE.DB_Customer_Type_Entity_Mapping(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Customer_Type_Entity_Mapping>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Long entity, with the standard order of filter, type, entity, login, dates and flags.
        /// </summary>
        public DC_Validity_Time_Setup_Rpt[] DB_Validity_Time_Setup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBVTS = new DP_Validity_Time_Setup_Rpt();
                return oDBVTS.DB_Validity_Time_Setup_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Validity_Time_Setup_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same long-entity shape as DB_Validity_Time_Setup_Rpt.
        /// </summary>
        public DC_CrossDef_Rpt[] DB_CrossDef_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBCD = new DP_CrossDef_Rpt();
                return oDBCD.DB_CrossDef_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CrossDef_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Long entity and eleven arguments forwarded unchanged.
        /// </summary>
        public DC_Maturity_Band_Rpt[] DB_Maturity_Band_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBMB = new DP_Maturity_Band_Rpt();
                return oDBMB.DB_Maturity_Band_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Maturity_Band_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same shape as DB_Maturity_Band_Rpt, backed by its own provider field.
        /// </summary>
        public DC_Notional_Band_Rpt[] DB_Notional_Band_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBNB = new DP_Notional_Band_Rpt();
                return oDBNB.DB_Notional_Band_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Notional_Band_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Long entity; this is the last long-entity report before DB_DealerBookMapping_Rpt returns
        /// to a string entity.
        /// </summary>
        public DC_Login_Setup_Rpt[] DB_Login_Setup_Rpt(string filter, string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLS = new DP_Login_Setup_Rpt();
                return oDBLS.DB_Login_Setup_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Login_Setup_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// String I_lngEntity, forwarded as text to the provider.
        /// </summary>
        public DC_DealerBookMapping_Rpt[] DB_DealerBookMapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBDBM = new DP_DealerBookMapping_Rpt();
                return oDBDBM.DB_DealerBookMapping_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_DealerBookMapping_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// String entity and the standard eleven-argument order.
        /// </summary>
        public DC_Application_Access_Rpt[] DB_Application_Access_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBAA = new DP_Application_Access_Rpt();
                return oDBAA.DB_Application_Access_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Application_Access_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same string-entity shape as DB_Application_Access_Rpt.
        /// </summary>
        public DC_Asset_Def_Rpt[] DB_Asset_Def_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBAD = new DP_Asset_Def_Rpt();
                return oDBAD.DB_Asset_Def_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Asset_Def_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// No filter argument: ten parameters beginning with I_Type, with a long entity. The
        /// provider method takes the same ten values in the same order.
        /// </summary>
        public DC_LoginStatusChange_Rpt[] DB_LoginStatusChange_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLSC = new DP_LoginStatusChange_Rpt();
                return oDBLSC.DB_LoginStatusChange_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_LoginStatusChange_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same filter-less, ten-parameter shape as DB_LoginStatusChange_Rpt.
        /// </summary>
        public DC_EntityLanguageMap_Rpt[] DB_EntityLanguageMap_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBELM = new DP_EntityLanguageMap_Rpt();
                return oDBELM.DB_EntityLanguageMap_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_EntityLanguageMap_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// The result type DC_RMDealer_Setup has no _Rpt suffix, while the provider type does. The
        /// entity is the string I_strEntity.
        /// </summary>
        public DC_RMDealer_Setup[] DB_RMDealer_Setup_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDRDS = new DP_RMDealer_Setup_Rpt();
                return oDRDS.DB_RMDealer_Setup_Rpt(filter, I_Type, I_strEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_RMDealer_Setup>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Only nine parameters: filter, login, the two date strings and five flags. With neither a
        /// type nor an entity argument, this method cannot pass an entity restriction to its
        /// provider.
        /// </summary>
        public DC_Entity_Master_Rpt[] Entity_Master_Rpt(string filter, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBEnM = new DP_Entity_Master_Rpt();
                return oDBEnM.DB_Entity_Master_Rpt(filter, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Entity_Master_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// The entity parameter is named I_Entity and typed long. Otherwise the usual
        /// eleven-argument order applies.
        /// </summary>
        public DC_Document_Entity_Rpt[] Document_Entity_Rpt(string filter, string I_Type, long I_Entity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBDE = new DP_Document_Entity_Rpt();
                return oDBDE.DB_Document_Entity_Rpt(filter, I_Type, I_Entity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Document_Entity_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same I_Entity long shape as Document_Entity_Rpt.
        /// </summary>
        public DC_Template_Document_Map_Rpt[] Template_Document_Map_Rpt(string filter, string I_Type, long I_Entity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBTDM = new DP_Template_Document_Map_Rpt();
                return oDBTDM.DB_Template_Document_Map_Rpt(filter, I_Type, I_Entity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_Template_Document_Map_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }

        /// <summary>
        /// String entity and eleven arguments passed through unchanged.
        /// </summary>
        public DC_FinancialAmendment_Rpt[] FinancialAmendment_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBFA = new DP_FinancialAmendment_Rpt();
                return oDBFA.DB_FinancialAmendment_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_FinancialAmendment_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same string-entity shape as FinancialAmendment_Rpt.
        /// </summary>
        public DC_CustomerEligibilityLog_Rpt[] CustomerEligibilityLog_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBCEL = new DP_CustomerEligibilityLog_Rpt();
                return oDBCEL.DB_CustomerEligibilityLog_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CustomerEligibilityLog_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// String entity. The blank lines inside the try hold no code, so the provider is built
        /// first thing.
        /// </summary>
        public DC_CustomerProfileSetup_Rpt[] CustomerProfileSetup_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {


                oDBCPS = new DP_CustomerProfileSetup_Rpt();
                return oDBCPS.DB_CustomerProfileSetup_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CustomerProfileSetup_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// String entity and the standard order of filter, type, entity, login, dates and flags.
        /// </summary>
        public DC_LoginDefaultSettings_Rpt[] LoginDefaultSettings_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLDS = new DP_LoginDefaultSettings_Rpt();
                return oDBLDS.DB_LoginDefaultSettings_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_LoginDefaultSettings_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// The public and provider method names use NonFinacial, while the provider and contract
        /// types use NonFinancial. Each spelling has to match its own declaration for the call to
        /// bind.
        /// </summary>
        public DC_NonFinancialDataEdit_Rpt[] NonFinacialDataEdit_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBNFDE = new DP_NonFinancialDataEdit_Rpt();
                return oDBNFDE.DB_NonFinacialDataEdit_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_NonFinancialDataEdit_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// String entity, eleven parameters, forwarded without change.
        /// </summary>
        public DC_CustomerSSIDefinition_Rpt[] CustomerSSIDefinition_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBCSSID = new DP_CustomerSSIDefinition_Rpt();
                return oDBCSSID.DB_CustomerSSIDefinition_Rpt(filter, I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_CustomerSSIDefinition_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Takes no arguments and forwards none. The result is still copied into an array, and
        /// failures are wrapped in the same way as in the reports.
        /// </summary>
        public DC_AuditReportList[] GetAuditReportList()
        {
            try
            {
                oDBARL = new DP_AuditReportList();
                // An empty list from the provider produces an empty array, so callers can iterate
                // the result without a null check.
                return oDBARL.DB_GetAuditReportList().ToList<DC_AuditReportList>().ToArray();

            }
            catch (Exception e)
            {
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
        /// <summary>
        /// Same filter-less, ten-parameter shape as DB_LoginStatusChange_Rpt, with a long entity.
        /// </summary>
        public DC_LoginStatusMaster_Rpt[] DB_LoginStatusMaster_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                oDBLSM = new DP_LoginStatusMaster_Rpt();
                return oDBLSM.DB_LoginStatusMaster_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag).ToList<DC_LoginStatusMaster_Rpt>().ToArray();
            }
            catch (Exception e)
            {
                // The same wrapping as every report above, so all operations in this class fail
                // with a plain FaultException carrying one message.
                FaultException faultexpobj = new FaultException(e.GetBaseException().Message);
                throw faultexpobj;
            }
        }
    }
}
