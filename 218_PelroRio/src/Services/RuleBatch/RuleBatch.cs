/*
 * Implements the rule-batch service by passing each operation to a single DB_RuleBatch created in
 * the constructor. Because of that, every call on one service object shares the accessor cached in
 * that instance. Each operation wraps any exception in a PelroRioServiceException. Results are
 * reshaped for the contract: product details shrink to one string and schedule rows become a
 * ScheduleData array.
 */
using PelroRio.DataClass.RuleBatch;
using PelroRio.DataContracts.RuleBatch;
using PelroRio.SVCLib.Core.Com;
using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.RuleBatch
{
    internal class RuleBatch : IRuleBatch
    {
        DB_RuleBatch oDB;
        public RuleBatch()
        {
            oDB = new DB_RuleBatch();
        }
        public string GetProductDetails(string MinDate, string MaxDate, string Mode)
        {
            try
            {
                // Only the first cell of the first row is returned; an empty result set throws
                // here and reaches the caller as a PelroRioServiceException.
                return oDB.DB_GetProductDetails(MinDate, MaxDate, Mode).Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public ScheduleData[] GetScheduleDetails(long NoteMasterID, string RuleDate)
        {
            try
            {
                // The ToList extension maps the table rows to ScheduleData, and the list is then
                // copied into an array for the contract.
                return oDB.DB_GetScheduleDetails(NoteMasterID, RuleDate).ToList<ScheduleData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public long GetEntityID(string UserID)
        {
            try
            {
                // This goes through the shared DB_RuleBatch, so it may run on an accessor left by
                // an earlier operation.
                return oDB.DB_Get_Entity_ID(UserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }
}
