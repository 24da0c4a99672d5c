/*
 * Exposes tranche, reset-date and exchange lookups. Each call goes to the matching method on one
 * DB_UCP_ResetDates_Schedule held per instance, and ToList turns the returned DataTable into an
 * array of data-contract objects. GetTranchData, GetTranchName and GetResetDates return null when
 * the table has no rows, and GetExchange returns null for an empty string. Callers must therefore
 * check for null rather than for an empty result.
 */
using System;
using System.Data;
using PelroRio.Services.UCPResetDatesSchedule.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data.SqlClient;
using PelroRio.DataContract.UCPResetDatesSchedule;

namespace PelroRio.Services.UCPResetDatesSchedule
{
    /// <summary>
    /// Service for tranche, reset-date and exchange lookups on a note. Any failure is rethrown as
    /// PelroRioServiceException.
    /// </summary>
    public class UCP_ResetDates_Schedule : IUCP_ResetDates_Schedule
    {
        /// <summary>
        /// Created once in the constructor and reused by every call on this service instance, so
        /// that helper's scratch fields are shared by those calls.
        /// </summary>
        DB_UCP_ResetDates_Schedule oDB;
        public UCP_ResetDates_Schedule()
        { 
           oDB = new DB_UCP_ResetDates_Schedule(); 
        }
        public Tranch_Data[] GetTranchData(int iNoteMasterID, int EntityID, int iTemplateID)
        {
            DataTable dtGetTranchData = new DataTable();
            try
            {
                dtGetTranchData = oDB.DB_GetTranchData(iNoteMasterID, EntityID, iTemplateID);
                // The row check comes before conversion, so a note with no row gives null rather
                // than an empty array.
                if (dtGetTranchData.Rows.Count > 0)
                {
                    return dtGetTranchData.ToList<Tranch_Data>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public TranchName[] GetTranchName(int iNoteMasterID)
        {
            DataTable dtTanchName = new DataTable();
            try
            {
                dtTanchName = oDB.DB_GetTranchName(iNoteMasterID);
                if (dtTanchName.Rows.Count > 0)
                {
                    return dtTanchName.ToList<TranchName>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);

            }
        }
        /// <summary>
        /// Unlike the other table lookups, there is no row check here: whatever the stored
        /// procedure returns, an empty table included, goes straight to ToList.
        /// </summary>
        public ResetDatesSchedule[] GetResetDatesSchedule(int iNoteMasterID)
        {
            DataTable dtResetDates = new DataTable();
            try
            {
                dtResetDates = oDB.DB_GetResetDateSchedule(iNoteMasterID);
                return dtResetDates.ToList<ResetDatesSchedule>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Maps the template-driven date columns to ResetDates; an empty table gives null.
        /// </summary>
        public ResetDates[] GetResetDates(int iNoteMasterID, int EntityID, int iTemplateID)
        {
            DataTable dtResetDates = new DataTable();
            try
            {
                dtResetDates = oDB.DB_GetResetDates(iNoteMasterID, EntityID, iTemplateID);
                if (dtResetDates.Rows.Count > 0)
                {
                    return dtResetDates.ToList<ResetDates>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string GetExchange(string share)
        {
            string strExchange = "";
            try
            {
                strExchange = oDB.DB_GetExchange(share);
                // The data layer returns an empty string both when no exchange matches and when
                // Long_Name is DBNull, and both cases reach the caller as null.
                if (strExchange == "")
                {
                    return null;
                }
                else
                {
                    return strExchange;
                }

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
    }
}
