/*
 * WCF service implementation of IUCP_Intersection_Field_Master. Each operation creates its own
 * DB_Intersection, calls one provider method and shapes the result. Reads turn the provider's
 * DataTable into a DC_UCP_Intersection_Field_Master array through the ToList extension. Writes
 * return the provider's boolean. Failures reach the client in two forms: reads use the service
 * exception wrapper, and writes use a FaultException built from the innermost exception's message.
 */
namespace PelroRio.Services.Intersection.Service
{
    #region Namespaces
    using System;
    using System.ServiceModel;
    using PelroRio.SVCLib.Core.Com;
    using Intersection.ServiceContract;
    using DB_Provider;
    using PelroRio.Services.Intersection.DataContract;
    using PelroRio.Services.Intersection.ServiceContract;
    using PelroRio.NDLib.Core.ExtendedMethods;
    #endregion

    internal class UCP_Intersection_Field_Master : IUCP_Intersection_Field_Master
    {
        #region Private Variables

        private DB_Intersection oDB;

        #endregion

        #region DB 

        /// <summary>
        /// Get Intersection Records
        /// </summary>
        /// <returns></returns>
        public DC_UCP_Intersection_Field_Master[] Get_Intersection_Records()
        {
            // A provider created per call means its instance fields are never shared between
            // calls.
            DB_Intersection oDB = new DB_Intersection();

            try
            {

                // The filterless read, including inactive rows, becomes a contract array.
                return oDB.DB_FillIntersectionRecords().ToList<DC_UCP_Intersection_Field_Master>().ToArray();
            }
            catch (Exception ex)
            {
                // Read failures are wrapped in PelroRioServiceException, while the write methods
                // below raise a plain FaultException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        public bool InsertUpdate_Intersection_Records(DC_UCP_Intersection_Field_Master objIntersectionDetails)
        {
            DB_Intersection oDB = new DB_Intersection();

            try
            {
                // Returns the provider's result; false means ExecuteStoredProc reported no success
                // without throwing.
                if (oDB.InsertUpdate_Intersection_Records(objIntersectionDetails))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // GetBaseException walks down to the innermost exception, so the fault text is the
                // lowest-level error message.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_DeleteRecords(string UCIF_Id)
        {
            DB_Intersection oDB = new DB_Intersection();

            try
            {
                // Returns false without touching the database when UCIF_Id holds no parsable
                // integer.
                return oDB.DB_DeleteRecords(UCIF_Id);

            }
            catch (Exception ex)
            {
                // DB_DeleteRecords wraps errors with its own prefix, but GetBaseException skips
                // that wrapper, so the client sees the inner message only.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Fill Intersection Records Based on Conditions
        /// </summary>
        /// <returns></returns>
        public DC_UCP_Intersection_Field_Master[] Fill_Intersection_Records(string Misc1, string Active, string Name)
        {
            DB_Intersection oDB = new DB_Intersection();

            try
            {

                // The three filter strings go to the stored procedure unchanged, and the rows
                // become a contract array.
                return oDB.DB_Fill_Intersection_Records(Misc1,Active,Name).ToList<DC_UCP_Intersection_Field_Master>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        #endregion

    }
}
