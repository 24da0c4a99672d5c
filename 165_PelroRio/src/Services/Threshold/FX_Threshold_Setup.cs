/*
 * Handles threshold setup by sending each call to a DB_ThresholdSetup provider that the
 * constructor creates. Threshold rows are read by RuleID, and rate sets and user names are listed.
 * These three reads check only the row count and return null when there are zero rows. Rule ids
 * come back through a ref array paired with a bool outcome. Saving takes an array of threshold
 * rows in one call, inserting a rule returns the provider's string, and deletes take either a
 * single list string or a rule id. Every method rethrows failures as a FaultException with the
 * innermost exception's message.
 */
using PelroRio.DB_Provider.Threshold_Setup;
using PelroRio.DataContracts.Threshold;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;



namespace PelroRio.Services.Threshold
{
    public class FX_Threshold_Setup : IFX_Threshold_Setup
    {
        /// <summary>
        /// Provider assigned in the constructor and used by every method.
        /// </summary>
        DB_ThresholdSetup oDB;
        public FX_Threshold_Setup()
        {
            oDB = new DB_ThresholdSetup();
        }
        /// <summary>
        /// Reads threshold rows for RuleID; only Rows.Count is tested here, and zero rows give null
        /// rather than an empty array.
        /// </summary>
        public Threshold_Data[] Get_ThresholdData(string RuleID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_Get_ThresholdData(RuleID);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<Threshold_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Lists rate sets as Rateset_Data, returning null when the table has zero rows.
        /// </summary>
        public Rateset_Data[] Get_Rateset()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_Get_Rateset();

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<Rateset_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The provider fills dt through its ref parameter and reports success as a bool. On true
        /// the rows become objThresholdRule and true is returned. On false objThresholdRule is
        /// reset to null rather than left as passed in, so callers should rely on the bool result
        /// before using the array.
        /// </summary>
        public bool Get_Threshold_RuleID(ref Threshold_RuleData[] objThresholdRule)
        {
            DataTable dt = new DataTable();
            try
            {
                if (oDB.DB_Get_Threshold_RuleID(ref dt))
                {
                    objThresholdRule = dt.ToList<Threshold_RuleData>().ToArray();
                    return true;
                }
                else
                {
                    objThresholdRule = null;
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Sends the whole array to the provider in one call, so the bool describes the batch as a
        /// whole, not individual rows.
        /// </summary>
        public bool Save_ThresholdDetails(Threshold_Data[] objThresholdData)
        {
            try
            {

                if (oDB.DB_Save_ThresholdDetails(objThresholdData))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the provider's string for the new rule as is, with no check here.
        /// </summary>
        public string Insert_Threshold_RuleID(Threshold_RuleData objThresholdRule)
        {
            try
            {

                return oDB.DB_Insert_Threshold_RuleID(objThresholdRule);
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// dealeteList is one string passed unchanged; how it names the items to delete is decided
        /// by the provider.
        /// </summary>
        public bool Delete_ThresholdDetails(string dealeteList)
        {
            try
            {

                if (oDB.DB_Delete_ThresholdDetails(dealeteList))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Return type is written out in full as the Threshold contracts' UserName, which the body
        /// refers to by its short name through the using directive; null when there are zero rows.
        /// </summary>
        public PelroRio.DataContracts.Threshold.UserName[] Get_UserName()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_Get_UserName();

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<UserName>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the provider's bool for removing RuleID; faults carry the innermost message like
        /// the other methods.
        /// </summary>
        public bool RemoveRuleID(string RuleID)
        {
            try
            {

                if (oDB.DB_RemoveRuleID(RuleID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
