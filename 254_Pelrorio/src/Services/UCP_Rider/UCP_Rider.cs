/*
 * Reads and saves rider rows for a note master through the one DB_UCP_Rider instance created in
 * the constructor. Both methods turn any failure into a FaultException that carries only the
 * innermost exception's message, so the client sees the root error text without the wrapping
 * chain.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.UCP_Rider;
using PelroRio.DB_Provider.UCP_Rider;
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCP_Rider
{
    ///<Summary>Service implementation for Rider tab Services</Summary>
    public class UCP_Rider : IUCP_Rider
    {
        DB_UCP_Rider objRider = null;
        /// <summary>
        /// constructor
        /// </summary>
        public UCP_Rider()
        {
            objRider = new DB_UCP_Rider();
        }

        /// <summary>
        /// Method to Get RiderDetails
        /// </summary>
        public RiderDetails[] DB_GetRiderDetails(int iNoteMasterId)
        {
            try
            {
                return objRider.DB_GetRiderDetails(iNoteMasterId).ToList<RiderDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Save Rider Details
        /// </summary>
        public bool SaveRiderDetails(RiderDetails[] oRiderDetails, int iNoteMasterId, string sUserId)
        {
            DataTable oTable = null;
            try
            {
                // The incoming contract array becomes a DataTable here because the save call takes
                // table rows, not contract objects, together with the note master and user ids.
                oTable = oRiderDetails.ToDataTable<RiderDetails>();
                return objRider.DB_SaveRiderDetails(oTable, iNoteMasterId, sUserId);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

       
    }
}
