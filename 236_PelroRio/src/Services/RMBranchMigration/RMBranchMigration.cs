using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.Services.Static.RMBranchMigration;
using PelroRio.Services.DB_Provider.RMBranchMigration;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContract.RMBranchMigration;

namespace PelroRio.Services.RMBranchMigration
{
    /// <summary>
    /// WCF implementation of IRMBranchMigration. Each operation hands off to DB_RMMigration and
    /// turns any exception into a FaultException that carries only the innermost message, so the
    /// stack trace and exception type stay on the server.
    /// </summary>
    public class RMBranchMigration : IRMBranchMigration
    {
        /// <summary>
        /// A single DB_RMMigration instance per service object. How long it lives depends on the
        /// WCF instancing mode, which is set outside this class.
        /// </summary>
        DB_RMMigration ODB_RMBranchMigration = new DB_RMMigration();

        #region NumberOfTrades
        /// <summary>
        /// this method will return the number of trades of a RM
        /// </summary>
        /// <param name="RMName">RM Name is the primary key</param>
        /// <returns>returns the number of trades</returns>
        public string GetNoOfTradesOfRM(string RMName)
        {
            try
            {
                return ODB_RMBranchMigration.DB_GetNoOfTradesOfRM(RMName);
            }
            catch (Exception Ex)
            {
                // GetBaseException takes the innermost exception, so the client sees the root
                // cause, such as a database error, and not a wrapper.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion

        #region NumberOfCustomerTaggedToRM
        /// <summary>
        /// This method will return the number of customer tagged to a RM
        /// </summary>
        /// <param name="RMName">RM Name is the primary key</param>
        /// <returns>returns the number of customer tagged to a RM</returns>
        public string GetNoCustomerTaggedToRM(string RMName)
        {
            try
            {
                return ODB_RMBranchMigration.DB_GetNoCustomerTaggedToRM(RMName);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion

        #region GetCurrentRMGroupForRM
        /// <summary>
        /// This method will return the current RM group of a RM
        /// </summary>
        /// <param name="RMName">RMName</param>
        /// <param name="RMID">RMID</param>
        /// <returns>returns the current RM group</returns>
        public DC_GetCurrentRMGroupForRM[] GetCurrentRMGroupForRM(string RMName, string RMID)
        {
            try
            {
                // ToList followed by ToArray copies whatever sequence the DB layer returns into an
                // array, because WCF contracts serialize arrays.
                return ODB_RMBranchMigration.DB_GetCurrentRMGroupForRM(RMName,RMID).ToList<DC_GetCurrentRMGroupForRM>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion

        #region GetRMCustomerGroup
        /// <summary>
        /// This method will return RM,Branch,Desk group of a RM
        /// </summary>
        /// <param name="RMName">RMName</param>
        /// <param name="RMID">RMID</param>
        /// <returns>returns the RM,Branch,Desk group</returns>
        public DC_GetCurrentCustGroupForRM[] GetRMCustomerGroup(string RMName, string RMID)
        {
            try
            {
                return ODB_RMBranchMigration.DB_GetRMCustomerGroup(RMName,RMID).ToList<DC_GetCurrentCustGroupForRM>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion

        #region MigrateRMBranchCustomer
        /// <summary>
        /// This method will migrate the RM Branch Customer
        /// </summary>
        /// <param name="_RMCustomerInfo">RMCustomerInfo DataContract</param>
        /// <param name="oDC_InsertNewRMGroup">DC_InsertNewRMGroup DataContract</param>
        /// <returns>returns boolean value</returns>
        public bool MigrateRMBranchCustomer(RMCustomerInfo _RMCustomerInfo, DC_InsertNewRMGroup[] oDC_InsertNewRMGroup)
        {
            try
            {
                // Runs the migration as a single call into the DB layer, passing the group rows to
                // create along with it. Whether it is atomic is decided there, not here.
                return ODB_RMBranchMigration.DB_MigrateRMBranchCustomer(_RMCustomerInfo, oDC_InsertNewRMGroup);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion

    }
}
