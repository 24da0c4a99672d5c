/*
 * Reads and writes general audit-trail records through DB_UCPGeneralAuditTrail. The class has no
 * access modifier, so it is internal to its assembly. The constructor fills the oDB field, but
 * every method declares its own local oDB that hides the field, so each call runs against a fresh
 * data-layer object. The four readers take a from date and a to date as strings, map the returned
 * rows to contract arrays and rethrow exceptions as is.
 */
using System;
using PelroRio.DataContracts.UCPGeneralAuditTrail;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DB_Provider.UCP_GeneralAuditTrail;


namespace PelroRio.Services.UCP_GeneralAuditTrail
{
    class UCP_GeneralAuditTrail : IUCP_GeneralAuditTrail
    {

        /// <summary>
        /// Set in the constructor but hidden in every method below, so nothing here reads it.
        /// </summary>
        DB_UCPGeneralAuditTrail oDB;
        public UCP_GeneralAuditTrail()
        {
            oDB = new DB_UCPGeneralAuditTrail();
        }

        /// <summary>
        /// Insert Data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertData(DB_GeneralAuditTrail data)
        {
            DB_UCPGeneralAuditTrail oDB = new DB_UCPGeneralAuditTrail();
            try
            {
                // Returns the data layer's bool unchanged. This service adds no check of its own
                // on data.
                return oDB.InsertData(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve All Data
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public DB_GeneralAuditTrailRetrieveAll[] RetrieveAllData(string fromDate, string toDate)
        {
            DB_UCPGeneralAuditTrail oDB = new DB_UCPGeneralAuditTrail();
            try
            {

                // The date strings are passed through unparsed, so their format is whatever the
                // data layer accepts. RetrieveLayout, RetrieveFd and RetrieveNML follow the same
                // path.
                return oDB.RetrieveAllData(fromDate, toDate).ToList<DB_GeneralAuditTrailRetrieveAll>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve Layout
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public DB_GeneralAuditTrailRetrieveLayout[] RetrieveLayout(string fromDate, string toDate)
        {
            DB_UCPGeneralAuditTrail oDB = new DB_UCPGeneralAuditTrail();
            try
            {

                // Takes the same range arguments as RetrieveAllData and maps the rows to the
                // layout contract.
                return oDB.RetrieveLayout(fromDate, toDate).ToList<DB_GeneralAuditTrailRetrieveLayout>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve Fd
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public DB_GeneralAuditTrailRetrieveFd[] RetrieveFd(string fromDate, string toDate)
        {
            DB_UCPGeneralAuditTrail oDB = new DB_UCPGeneralAuditTrail();
            try
            {

                return oDB.RetrieveFd(fromDate, toDate).ToList<DB_GeneralAuditTrailRetrieveFd>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Retrieve NML
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public DB_GeneralAuditTrailRetrieveNML[] RetrieveNML(string fromDate, string toDate)
        {
            DB_UCPGeneralAuditTrail oDB = new DB_UCPGeneralAuditTrail();
            try
            {

                return oDB.RetrieveNML(fromDate, toDate).ToList<DB_GeneralAuditTrailRetrieveNML>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
