/*
 * Implements the help-desk troubleshooting service contract by forwarding each call to
 * DB_Troubleshoot. The list and save calls create a new DB_Troubleshoot per call. The two count
 * calls use the oDB field created with the service object. List results are copied into arrays to
 * match the contract's return types.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;

using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Troubleshoot.DB_Provider;
using PelroRio.Services.Troubleshoot.ServiceContract;
using PelroRio.Services.Troubleshoot.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;





namespace PelroRio.Services.Troubleshoot.Service
{
    /// <summary>
    /// WCF service for help-desk troubleshooting records. Most calls wrap failures in
    /// PelroRioServiceException, but the save call raises a FaultException carrying the base error
    /// message.
    /// </summary>
    class UCP_Troubleshoot_Helpdesk : IUCPTroubleshoot_Helpdesk
    {

        #region "Troubleshoot Helpdesk"

        /// <summary>
        /// One instance per service object, used only by the two count methods.
        /// </summary>
        PelroRio.Services.Troubleshoot.DB_Provider.DB_Troubleshoot oDB = new PelroRio.Services.Troubleshoot.DB_Provider.DB_Troubleshoot();


        /// <summary>
        /// Get Troubleshoot Records
        /// </summary>
        /// <returns></returns>
        public DC_UCP_TroubleshootHelpdesk[] Get_Troubleshoot_Records()
        {
            DB_Troubleshoot _dbBankTransitionReport = new DB_Troubleshoot();
            try
            {
               
                // The database result is copied into an array of contract objects for the caller.
                return _dbBankTransitionReport.DB_FillTroubleshootRecords().ToList<DC_UCP_TroubleshootHelpdesk>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                _dbBankTransitionReport = null;
            }

        }

        /// <summary>
        /// Fill Troubleshoot Records
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Label"></param>
        /// <returns></returns>
        public DC_UCP_TroubleshootHelpdesk[] Fill_Troubleshoot_Records(string Name, string Label)
        {
            DB_Troubleshoot _dbBankTransitionReport = new DB_Troubleshoot();
            try
            {

                // Name and Label are passed unchanged to the database layer as the lookup values.
                return _dbBankTransitionReport.DB_Fill_Troubleshoot_Records(Name, Label).ToList<DC_UCP_TroubleshootHelpdesk>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                _dbBankTransitionReport = null;
            }

        }

        /// <summary>
        /// Insert/Update Troubleshooting Records
        /// </summary>
        /// <param name="objTroubleshootDetails"></param>
        /// <returns></returns>
        public bool InsertUpdate_Troubleshooting_Records(DC_UCP_TroubleshootHelpdesk objTroubleshootDetails)
        {
            DB_Troubleshoot _dbBankTransitionReport = new DB_Troubleshoot();
            try
            {
                // Returns the database layer's boolean result unchanged.
                if (_dbBankTransitionReport.InsertUpdate_Troubleshoot_Records(objTroubleshootDetails))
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
                // GetBaseException returns the innermost exception, so the fault carries the root
                // error message rather than any wrapper text.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Get Troubleshoot Count of Issues
        /// </summary>
        /// <returns></returns>
        public int GetTroubleshootCountofIssues()
        {
            try
            {
                // Returns the total issue count from the shared oDB instance.
                return oDB.DB_Troubleshoot_CountofIssues();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get Troubleshoot Count of UnsolvedIssues
        /// </summary>
        /// <returns></returns>
        public int GetTroubleshootCountofUnsolvedIssues()
        {
            try
            {
                // Returns the unsolved issue count from the same shared instance.
                return oDB.DB_Troubleshoot_UnsolvedIssues();
            }
             catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

    }
}
